/*
 * Runs the ground scene end to end through the Game harness. Each test loads a level with
 * Game.Ground or by clicking through the menus, starts play with Game.Start, and then feeds throws
 * and command strings (clicks, keys, axes, collisions, triggers, waits) to Game.Do. It then checks
 * scene objects, LevelManager and GOBallOne fields, PlayerPrefs, and the printed [anim] and
 * [sound] lines that Game.Do returns. The helpers above the tests read UI text and visibility,
 * list the active goal labels, and chain one throw with a scripted hit, so the timings and counts
 * asserted here pin the game's rules.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GroundTests
{
    static string Text(string name) { return Game.Get<Text>(name).text; }
    /// <summary>
    /// Uses activeInHierarchy, so an object counts as hidden when any parent is inactive, unlike
    /// the activeSelf checks used elsewhere.
    /// </summary>
    static bool Shown(string name) { return Game.Find(name).activeInHierarchy; }
    /// <summary>
    /// The scene's GOBallOne carries the per-ball shotValue, the target circles, WinFlag and the
    /// remark texts the tests read.
    /// </summary>
    static GOBallOne Bowling() { return Object.FindObjectOfType<GOBallOne>(); }

    /// <summary>
    /// Joins both LevelManager goal label lists (shots1 first, then shots2) and keeps only the
    /// labels whose own active flag is set. On level 4 this yields sweepText then hookText2, in
    /// that order.
    /// </summary>
    static string[] Goals()
    {
        LevelManager m = LevelManager.instance;
        return m.shots1.Concat(m.shots2).Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();
    }

    /// <summary>Lets the given balls come, then the 5 s to endgame.</summary>
    static void RunOut(int balls)
    {
        // The 5.1 s wait falls in the window that G2 pins: the revive dialog is still hidden 4.8 s
        // after the last ball and shown at 5.2 s.
        for (int i = 0; i < balls; i++) Game.Throw();
        Game.Do("wait 5.1");
    }

    static string Hit(string shot)
    {
        // The order matters. G5 shows that a ValidHitZone trigger before the bat collision does
        // not count, so the click comes first, then bat contact, then the zone. The printed output
        // of the throw and of the commands is returned as one string.
        return Game.Throw() + Game.Do("click " + shot, "collide Ball(Clone) Bat", "trigger Ball(Clone) ValidHitZone");
    }

    [Fact]
    public void G1_LevelStartShowsNumberBadgeGoalsThenTheObjectiveWithTimePaused()
    {
        Game.Ground(4);
        // Level 4 sets the number, the country badge and the pad texture before any play.
        Assert.Equal("4", Text("levelText"));
        Assert.Equal("PAK", Text("countryName"));
        Assert.Equal("PadPAK", LevelManager.instance.playerMaterials[0].GetTexture("_MainTex").name);
        Assert.Equal(new[] { "sweepText", "hookText2" }, Goals());
        Assert.Equal("Hit 1 Sweep Shots", Text("sweepText"));
        Assert.Equal("Hit 3 Hook Shots", Text("hookText2"));
        // The objective dialog appears only after about 2.4 s and stops time by setting timeScale
        // to 0.
        Assert.False(Shown("ObjectiveDialog"));
        Game.Do("wait 2.4");
        Assert.True(Shown("ObjectiveDialog"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Hit 1 Sweep and 3 Hook Shot on 8 balls", Text("objectiveText"));
        Assert.Equal("8", Text("remainingBallsText"));

        // Level 2 has a single goal, shown with a general shot-count text, and no second small
        // objective.
        Game.Ground(2);
        Assert.Equal(new[] { "sweepText" }, Goals());
        Assert.Equal("Hit 3 Successful Shot", Text("sweepText"));
        Assert.False(Shown("SmallObjectiveTwo"));
    }

    [Fact]
    public void G2_OkStartsABallEveryNineSecondsThenEndgame()
    {
        Game.Ground(1);
        // Starting play sets timeScale back to 1, which every later throw relies on.
        Game.Start();
        Assert.Equal(1, Time.timeScale);
        Game.Do("wait 1.1");
        GOBallOne game = Bowling();
        Assert.True(Shown("TargetCircle" + game.shotValue));
        // The target circle and the recommended text both come from shotValue, which runs from 1
        // to 5. For example, shotValue 4 shows TargetCircle4 and "Hook".
        Assert.Equal(new[] { "Drive | Sweep", "Defensive", "Cutshot", "Hook", "Hook" }[game.shotValue - 1], Text("recommendedShotText"));
        Game.Do("wait 2.9");
        Assert.Equal("3", Text("readyGoBall"));
        Game.Throw();
        GameObject ball = Game.Find("Ball(Clone)");
        Assert.Same(ball, LevelManager.instance.currentBall);
        // Level 1 has five balls, so the count reads 4 after the first throw and 0 after the four
        // more thrown below.
        Assert.Equal("4", Text("remainingBallsText"));
        // Each new ball's collider is wired in as the first sphere collider of both cloths.
        Assert.Same(ball.GetComponent<SphereCollider>(), Game.Get<Cloth>("leftCloth").sphereColliders[0].first);
        Assert.Same(ball.GetComponent<SphereCollider>(), Game.Get<Cloth>("rightCloth").sphereColliders[0].first);
        Game.Do("wait 0.5");
        Assert.InRange(ball.transform.position.z, 11, 14);
        for (int i = 0; i < 4; i++) Game.Throw();
        Assert.Equal("0", Text("remainingBallsText"));
        // After the last ball, no target circle stays lit.
        Assert.All(game.ballTargetCircles, c => Assert.False(c.activeSelf));
        Game.Do("wait 4.8");
        Assert.False(Shown("ReviveDialog"));
        Game.Do("wait 0.4");
        Assert.True(Shown("ReviveDialog"));
    }

    [Fact]
    public void G3_ShotsPlayOncePerBallOpenTheBatAndMarkEarlySwings()
    {
        Game.Ground(1);
        Game.Start();
        Game.Throw();
        // The Keypad4 key plays a hook on this ball. The later Sweep click and Keypad1 print no
        // second batsman animation, so only one shot plays per ball. A swing 0.7 s after the throw
        // is marked early, and the timing slider is set to 0.22.
        string printed = Game.Do("wait 0.7", "key Keypad4", "click Sweep", "key Keypad1");
        Assert.Contains("[anim] Batsman: hook", printed);
        Assert.DoesNotContain("Batsman: sweep", printed);
        Assert.Contains("EARly...", printed);
        Assert.True(LevelManager.instance.batCollider.enabled);
        Assert.True(Shown("TimingMarker"));
        Assert.Equal(0.22f, Game.Get<Slider>("TimingSlider").value);
        // The bat collider is open for less than one second after the swing, and the timing marker
        // is gone within two.
        Game.Do("wait 1");
        Assert.False(LevelManager.instance.batCollider.enabled);
        Game.Do("wait 1");
        Assert.False(Shown("TimingMarker"));

        Game.Throw();
        // Clicking Easy plays the recommended shot for the current shotValue, and even at 0.2 s it
        // is not marked early.
        printed = Game.Do("wait 0.2", "click Easy");
        string[] recommended = { "sweep|drive", "defense", "cutshot", "hook", "hook" };
        Assert.Matches("Batsman: (" + recommended[Bowling().shotValue - 1] + ")", printed);
        Assert.DoesNotContain("EARly", printed);
        Assert.True(LevelManager.instance.batCollider.enabled);
    }

    [Fact]
    public void G4_AxisMovesTheBatsmanBetweenTheBoundariesWhileWalking()
    {
        Game.Ground(1);
        Game.Start();
        Transform batsman = Game.Find("Batsman").transform;
        // An axis value of 1 moves the batsman along z to between 0.9 and 1.2 in 0.5 s, sets
        // IsWalking, and stops him at 1.5. Holding -1 for 3 s stops him at -1.5.
        string printed = Game.Do("axis Horizontal 1", "wait 0.5");
        Assert.InRange(batsman.position.z, 0.9f, 1.2f);
        Assert.Contains("[anim] Batsman: IsWalking = True", printed);
        Game.Do("wait 1");
        Assert.Equal(1.5f, batsman.position.z);
        Assert.Contains("[anim] Batsman: IsWalking = False", Game.Do("axis Horizontal 0"));
        Game.Do("axis Horizontal -1", "wait 3");
        Assert.Equal(-1.5f, batsman.position.z);
    }

    [Fact]
    public void G5_AHitBallCountsOnceAndWinsTheLevel()
    {
        Game.Ground(1);
        Game.Start();
        Game.Throw();
        // Passing ValidHitZone without bat contact leaves the hit count at 0.
        Game.Do("click Drive", "trigger Ball(Clone) ValidHitZone");
        Assert.Equal(0, LevelManager.instance.ballHittedCount);
        // Bat contact followed by two zone triggers counts one hit and one drive, which is enough
        // to complete level 1.
        string printed = Game.Do("collide Ball(Clone) Bat", "trigger Ball(Clone) ValidHitZone", "trigger Ball(Clone) ValidHitZone");
        Assert.Equal(1, LevelManager.instance.ballHittedCount);
        Assert.Equal(1, LevelManager.instance.driveCount);
        Assert.Contains("[sound] GameManager: levelComplete", printed);
        // After this win unlocklevel reads 10, while the menu run below, which starts from 1, ends
        // at 2.
        Assert.Equal(10, PlayerPrefs.GetInt("unlocklevel"));
        Assert.True(Bowling().WinFlag);
        RunOut(4);
        Assert.True(Shown("LevelCompleteDialog"));
        // The remark shown is one of GOBallOne's remark texts.
        Assert.Contains(Text("remarksText"), Bowling().remarkTextValue);
        Assert.False(Shown("ReviveDialog"));

        Game.New(("unlocklevel", 1));
        Game.Do("click Play", "click Career", "click Next", "click Level1", "click Easy", "wait 1");
        Game.Start();
        Game.Throw();
        // A hook that touches the bat but never reaches ValidHitZone does not count.
        Game.Do("click Hook", "collide Ball(Clone) Bat");
        Game.Throw();
        // A ball that reaches LateShot before ValidHitZone is reported late and does not complete
        // the level.
        printed = Game.Do("trigger Ball(Clone) LateShot", "trigger Ball(Clone) ValidHitZone");
        Assert.Contains("LAte Shot", printed);
        Assert.DoesNotContain("levelComplete", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("unlocklevel"));
        // The cutshot hit completes level 1 here and raises unlocklevel from 1 to 2.
        Hit("Cutshot");
        Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));
    }

    [Fact]
    public void ShotKindLevelsWinOnlyByTheirShots()
    {
        Game.Ground(4);
        Game.Start();
        // Level 4 needs 1 sweep and 3 hooks, so three hooks plus a drive leave it unwon until the
        // sweep lands.
        string printed = Hit("Hook") + Hit("Hook") + Hit("Hook") + Hit("Drive");
        Assert.Equal(3, LevelManager.instance.hookCount);
        Assert.False(Bowling().WinFlag);
        Assert.DoesNotContain("levelComplete", printed);
        Assert.Contains("levelComplete", Hit("Sweep"));
        Assert.True(Bowling().WinFlag);
    }

    [Fact]
    public void G6_LateBallShowsTheMissUnlessTheSwingWasEarly()
    {
        Game.Ground(1);
        Game.Start();
        Game.Throw();
        // With no swing, the ball reaching LateShot at 1.3 s plays the miss animation and sets the
        // slider to 0.9. The marker clears within 2.1 s.
        string printed = Game.Do("wait 1.3", "trigger Ball(Clone) LateShot");
        Assert.Contains("[anim] missAnim: Miss", printed);
        Assert.True(Shown("TimingMarker"));
        Assert.Equal(0.9f, Game.Get<Slider>("TimingSlider").value);
        Game.Do("wait 2.1");
        Assert.False(Shown("TimingMarker"));
        Game.Throw();
        // A swing before the ball reaches LateShot suppresses the miss animation.
        Assert.DoesNotContain("Miss", Game.Do("wait 0.7", "click Cutshot", "wait 0.6", "trigger Ball(Clone) LateShot"));
    }

    [Fact]
    public void G6_GroundBatAndZonesChangeTheBallTheyTouch()
    {
        Game.Ground(1);
        Game.Start();
        Game.Throw();
        GameObject ball = Game.Find("Ball(Clone)");
        Game.Do("collide Ball(Clone) Ground");
        // Ground contact swaps in bouncyAfterMaterial and turns off the trail.
        Assert.Same(LevelManager.instance.bouncyAfterMaterial, ball.GetComponent<SphereCollider>().material);
        Assert.False(ball.GetComponent<TrailRenderer>().enabled);
        // SizeZone shrinks only a ball tagged HardBallChange, down to a radius of 0.001.
        ball.tag = "HardBallChange";
        Game.Do("trigger Ball(Clone) SizeZone");
        Assert.Equal(0.001f, ball.GetComponent<SphereCollider>().radius);
        ball.tag = "HardBall";
        Game.Do("click Hook", "collide Ball(Clone) Bat");
        // Bat contact clears the ball's tag.
        Assert.Equal("Untagged", ball.tag);

        Game.Throw();
        ball = Game.Find("Ball(Clone)");
        // An untouched ball keeps its HardBall tag through 7.9 s. By 8.1 s its radius is back to
        // 0.25 and it is untagged.
        Game.Do("wait 7.9");
        Assert.Equal("HardBall", ball.tag);
        Game.Do("wait 0.2");
        Assert.Equal(0.25f, ball.GetComponent<SphereCollider>().radius);
        Assert.Equal("Untagged", ball.tag);
    }

    [Fact]
    public void G7_BallOnTheWicketIsOutAndANewWicketStands()
    {
        Game.Ground(1);
        Game.Start();
        Game.Throw();
        GameObject wicket = Game.Find("Wicket(Clone)");
        // A ball on the wicket plays both out animations and the outHit sound and sets isOut. It
        // frees the first three child rigidbodies and leaves the fourth kinematic.
        string printed = Game.Do("collide Wicket(Clone) Ball(Clone)");
        Assert.Contains("[anim] umpireAnim: Out", printed);
        Assert.Contains("[anim] outAnim: Out", printed);
        Assert.Contains("[sound] GameManager: outHit", printed);
        Assert.True(LevelManager.instance.isOut);
        Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(i => wicket.transform.GetChild(i).GetComponent<Rigidbody>().isKinematic));
        Game.Do("wait 3.1");
        // Unity's overloaded == reports the old wicket as destroyed after 3.1 s, and a fresh
        // standing wicket replaces it.
        Assert.True(wicket == null);
        GameObject fresh = Game.Find("Wicket(Clone)");
        Assert.True(fresh.GetComponent<Collider>().enabled);
        Assert.True(fresh.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void G8_ReviveOfferCountsDownInPausedTimeThenFails()
    {
        Game.Ground(1);
        Game.Start();
        RunOut(5);
        Assert.True(Shown("ReviveDialog"));
        Assert.Equal(0, Time.timeScale);
        Game.Do("wait 2.5");
        // The revive countdown runs while timeScale is 0. Its bar is about half full at 2.5 s, and
        // the level fails near 5 s.
        Assert.InRange(Game.Get<Image>("ReviveBar").fillAmount, 0.4f, 0.6f);
        Assert.False(Shown("LevelFailedDialog"));
        Game.Do("wait 2.6");
        Assert.True(Shown("LevelFailedDialog"));

        Game.Ground(1);
        Game.Start();
        RunOut(5);
        // Watching the video revives once. When the three extra balls run out, the next revive
        // dialog only times out into failure.
        Game.Do("click WatchVideo");
        RunOut(3);
        Assert.True(Shown("ReviveDialog"));
        Game.Do("wait 5.2");
        Assert.True(Shown("LevelFailedDialog"));

        Game.Ground(1);
        // With no rewarded ad available, WatchVideo leads to NoVideoDialog instead of the failure
        // dialog.
        GoogleMobileAds.Api.RewardedAd.available = false;
        Game.Start();
        RunOut(5);
        Game.Do("click WatchVideo", "wait 6");
        Assert.True(Shown("NoVideoDialog"));
        Assert.False(Shown("LevelFailedDialog"));
    }

    [Fact]
    public void G9_ReviveVideoResumesWithTheLevelsExtraBalls()
    {
        Game.Ground(2);
        Game.Start();
        // Level 2 has six balls, and the revive gives it three more.
        RunOut(6);
        Game.Do("click WatchVideo");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("ReviveDialog"));
        Assert.Equal("3", Text("remainingBallsText"));
        Game.Throw();
        Assert.Equal("2", Text("remainingBallsText"));
    }

    [Fact]
    public void G10_PauseResumeRestartHomeAndNextLevel()
    {
        Game.Ground(2);
        Game.Start();
        Game.Do("click Pause");
        Assert.True(Shown("PauseDialog"));
        // While paused, waiting does not advance Time.time.
        float clock = Time.time;
        Game.Do("wait 1");
        Assert.Equal(clock, Time.time);
        Game.Do("click Resume");
        Assert.False(Shown("PauseDialog"));
        Assert.Equal(1, Time.timeScale);
        LevelManager before = LevelManager.instance;
        // Restart reloads the scene with a new LevelManager on the same level.
        Game.Do("click Pause", "click Restart", "wait 0.1");
        Assert.NotSame(before, LevelManager.instance);
        Assert.Equal("2", Text("levelText"));
        Game.Do("click Pause", "click Home", "wait 0.1");
        Assert.Equal(0, Engine.sceneIndex);

        Game.New(("unlocklevel", 10));
        // Choosing Hard stores Mode 1. NextLevel keeps that mode and loads level 2.
        Game.Do("click Play", "click Career", "click Next", "click Level1", "click Hard", "wait 1");
        Game.Start();
        Hit("Drive");
        RunOut(4);
        Game.Do("click NextLevel", "wait 0.3");
        Assert.Equal("2", Text("levelText"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));

        Game.Ground(1);
        Game.Start();
        Hit("Drive");
        RunOut(4);
        // Home from level complete shows Loading first and reaches scene 0 within 0.3 s.
        Game.Do("click Home");
        Assert.True(Shown("Loading"));
        Game.Do("wait 0.3");
        Assert.Equal(0, Engine.sceneIndex);
    }
}
