using UnityEngine;
using Xunit;

public class BuildTests
{
    [Fact]
    public void ObjectiveDialogShowsAfterThreeSecondsAndPausesTime()
    {
        Game.Ground(2);
        Assert.False(Game.Find("ObjectiveDialog").activeSelf);
        Game.Do("wait 2.4");
        Assert.True(Game.Find("ObjectiveDialog").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Hit 3 Successful Shot on 6 balls", Game.Do("screen"));
    }
}
