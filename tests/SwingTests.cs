/*
 * Tests the swing batting flow. Clicking HIT starts a swing, a SwingBatsman animation event names
 * the hit code, and the SwingBat and SwingBall collision scores it into BatScript.ScoreCount and
 * launches a flying ball that the cameras follow. Other animation events drive the home run
 * celebration, the strike and ball calls and the scenery, and the TutorialCheck pref decides
 * whether the slower tutorial pitching runs. The helpers chain one scripted swing and count
 * literal occurrences in the printed output.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SwingTests
{
    static BatScript Bat() { return Object.FindObjectOfType<BatScript>(); }
    /// <summary>
    /// Regex.Escape makes the count match the text literally, so the colon and brackets need no
    /// escaping.
    /// </summary>
    static int Count(string printed, string what) { return Regex.Matches(printed, Regex.Escape(what)).Count; }

    /// <summary>A later run (tutorial done) on level 1, bowling started.</summary>
    static void Bowling()
    {
        // With TutorialCheck set to 1, B4 shows two pitches within 10 s. Without it, the first
        // pitch waits until about 12 s.
        Game.Ground(1, ("TutorialCheck", 1));
        Game.Start();
    }

    static string Swing(string hitCode)
    {
        // The event must come before the collision, because the hit code it names decides how the
        // collision scores.
        return Game.Do("click HIT", "event SwingBatsman " + hitCode, "collide SwingBat SwingBall");
    }

    [Fact]
    public void B1_EachBallScoresOnceByItsHitCode()
    {
        Bowling();
        Game.Throw();
        Game.Do("event SwingBatsman SelectRandHITPOSITION");
        // The random pick sets HitNum to a value from 1 to 6.
        Assert.InRange(Object.FindObjectOfType<BatsManHit>().HitNum, 1, 6);
        // A right hit scores 2. It hides the pitched ball and launches FlyingBallBody with
        // positive x velocity, and the ball camera follows that body.
        Assert.Contains("right hit", Swing("RightHit"));
        Assert.Equal(2, Bat().ScoreCount);
        Assert.False(Game.Find("Ball(Clone)").activeSelf);
        GameObject body = Game.Find("FlyingBallBody");
        Assert.True(body.GetComponent<Rigidbody>().velocity.x > 0);
        Assert.Same(body, Game.Get<Ball2MoveCamera>("BallCamera").Player);
        // A second swing and contact on the same ball adds nothing.
        Game.Do("click HIT", "collide SwingBat SwingBall", "event SwingBatsman ToggleCollider");
        Assert.Equal(2, Bat().ScoreCount);
        Game.Do("wait 4");
        Assert.False(body.activeSelf);

        int shots = GOBallOne.ShotsRemainingINT;
        Game.Throw();
        // A home run adds its 5 points only after about 2 s, taking the score from 2 to 7, and
        // grants two extra shots.
        Assert.Contains("home run hit", Swing("HomeRunHit"));
        Game.Do("wait 1.9");
        Assert.Equal(2, Bat().ScoreCount);
        Game.Do("wait 0.2");
        Assert.Equal(7, Bat().ScoreCount);
        Assert.Equal(shots + 2, GOBallOne.ShotsRemainingINT);

        Game.Throw();
        // A foul ball scores nothing and shows FoulFrame.
        Assert.Contains("FOUL BALL", Swing("LeftFoulHit"));
        Game.Do("wait 1.1");
        Assert.Equal(7, Bat().ScoreCount);
        Assert.True(Game.Find("FoulFrame").activeSelf);
    }

    [Fact]
    public void B2_HomeRunCelebrationAndItsAnimationEvents()
    {
        Bowling();
        Game.Throw();
        string printed = Swing("HomeRunHit") + Game.Do("wait 2.1");
        GameObject cheer = Game.Find("CheerCamera");
        Assert.True(cheer.activeSelf);
        Vector3 toLeader = Game.Find("CheerGirlLeaderCUBE").transform.position - cheer.transform.position;
        // The cheer camera turns to face the leader, with the two unit directions compared within
        // 0.01.
        Assert.True(Vector3.Distance(cheer.transform.forward, toLeader * (1 / toLeader.magnitude)) < 0.01f);
        Assert.Equal(3, Count(printed, ": CheerGO"));
        Assert.Contains("[sound] SwingBat: AudienceHomeRun", printed);
        Assert.Contains("[sound] CheerCamera: DanceMusic", printed);
        Assert.True(Game.Find("HomeRunFrame").activeSelf);

        Game.Find("HIT").SetActive(false);
        // CameraOff hands back to the main camera and re-enables HIT and the arrow, even though
        // HIT was hidden above.
        Game.Do("event CheerCamera CameraOff");
        Assert.False(cheer.activeSelf);
        Assert.True(Game.Find("MainCamera").activeSelf);
        Assert.True(Game.Find("HIT").activeSelf);
        Assert.True(Game.Find("ArrowCUBE").activeSelf);

        for (int i = 1; i <= 3; i++) Game.Find("Girl" + i).transform.position = new Vector3(9, 9, 9);
        // Each BackToCubePosN event returns only GirlN to CubePosiN and leaves the other girls
        // where they are.
        Game.Do("event Dancers BackToCubePos2");
        Assert.Equal(Game.Find("CubePosi2").transform.position, Game.Find("Girl2").transform.position);
        Assert.Equal(new Vector3(9, 9, 9), Game.Find("Girl3").transform.position);
        Game.Do("event Dancers BackToCubePos3", "event Dancers BackToCubePos1");
        Assert.Equal(Game.Find("CubePosi1").transform.position, Game.Find("Girl1").transform.position);
        Assert.Equal(Game.Find("CubePosi3").transform.position, Game.Find("Girl3").transform.position);
        Game.Do("event HomeRunFrame FrameSetFalse", "event TapAnim turnonTappy");
        Assert.False(Game.Find("HomeRunFrame").activeSelf);
        Assert.True(Game.Find("tappywappy").activeSelf);
        Game.Do("event TapAnim TurnYourselfOff");
        Assert.False(Game.Find("TapAnim").activeSelf);
    }

    [Fact]
    public void B3_StrikeAndBallAreCalledForEveryBall()
    {
        Bowling();
        Game.Throw();
        // A swing that hits gets no strike or ball call.
        Swing("SlowFront");
        string printed = Game.Do("event SwingBatsman CheckStrike");
        Assert.DoesNotContain("STRIKE", printed);
        Assert.DoesNotContain("BALL", printed);
        Game.Throw();
        // A swing with no bat contact is called a strike.
        Assert.Contains("STRIKE", Game.Do("click HIT", "event SwingBatsman ToggleCollider", "event SwingBatsman CheckStrike"));
        Game.Throw();
        // A ball with no swing is called a ball each time.
        Assert.Contains("BALL", Game.Do("event SwingBatsman CheckStrike"));
        Game.Throw();
        Assert.Contains("BALL", Game.Do("event SwingBatsman CheckStrike"));
    }

    [Fact]
    public void B4_TutorialPitchesLateHitsBySwingAndIsSaved()
    {
        Game.Ground(1);
        Game.Start();
        // In the tutorial, the first pitch comes between 11.7 s and 12.2 s, and two more follow in
        // the next 14.2 s.
        string printed = Game.Do("wait 11.7");
        Assert.DoesNotContain("ThrowGO", printed);
        printed = Game.Do("wait 0.5");
        Assert.Equal(1, Count(printed, "Bowler: ThrowGO"));
        Assert.Equal(2, Count(Game.Do("wait 14.2"), "Bowler: ThrowGO"));

        Game.Ground(1);
        Game.Start();
        Game.Throw();
        // In the tutorial the HIT click alone lands the hit between 0.1 s and 0.25 s later, with
        // no collision command needed. It scores 1 and saves TutorialCheck as 1.
        printed = Game.Do("click HIT", "wait 0.1");
        Assert.DoesNotContain("BatHitSound", printed);
        printed = Game.Do("wait 0.15");
        Assert.Contains("[sound] SwingBat: BatHitSound", printed);
        Assert.NotNull(Game.Find("FlyingBall(Clone)"));
        printed = Game.Do("event SwingBatsman SelectRandHITPOSITION", "wait 2.1");
        Assert.Equal(3, Count(printed, ": CheerGO"));
        Assert.Equal(1, Bat().ScoreCount);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialCheck"));

        Game.Ground(1);
        Game.Start();
        Game.Throw();
        // On the next run, with the saved flag, the random hit position on contact gives a home
        // run.
        Assert.Contains("home run hit", Game.Do("click HIT", "event SwingBatsman SelectRandHITPOSITION", "collide SwingBat SwingBall"));

        Bowling();
        Assert.Equal(2, Count(Game.Do("wait 10"), "Bowler: ThrowGO"));
    }

    [Fact]
    public void B5_CamerasAndSceneryFollowTheirTargets()
    {
        Bowling();
        Game.Throw();
        Swing("SlowFront");
        Game.Do("wait 0.5");
        Vector3 offset = Game.Find("BallCamera").transform.position - Game.Find("FlyingBallBody").transform.position;
        // The ball camera holds an offset of (0, 2, -3) from the flying ball.
        Assert.True(Vector3.Distance(new Vector3(0, 2, -3), offset) < 0.001f);
        Assert.True(Game.Find("FlyingBallBody").transform.position.z < -1);

        Transform watcher = Game.Find("MachineWatcher").transform;
        Vector3 toMachine = Game.Find("BallingMachine").transform.position - watcher.position;
        Assert.True(Vector3.Distance(watcher.forward, toMachine * (1 / toMachine.magnitude)) < 0.01f);

        Transform crowd = Game.Find("CrowdCamera").transform;
        Vector3 before = crowd.forward;
        // The crowd camera turns as the batsman moves on the horizontal axis.
        Game.Do("axis Horizontal 1", "wait 1");
        Assert.NotEqual(before, crowd.forward);

        Game.Do("mouse 1280 720");
        // A mouse position of 1280 by 720 places the Spectator at (0.5, 3.5, -5).
        Assert.Equal(new Vector3(0.5f, 3.5f, -5), Game.Find("Spectator").transform.position);

        Quaternion turn = Game.Find("Fan").transform.rotation;
        Game.Do("wait 0.1");
        Assert.NotEqual(turn, Game.Find("Fan").transform.rotation);

        // The bowler's IK pass looks at the batsman with full weight.
        Game.Do("event Bowler OnAnimatorIK 0");
        Assert.Equal(Game.Find("Batsman").transform.position, Game.Get<Animator>("Bowler").lookAtPosition);
        Assert.Equal(1, Game.Get<Animator>("Bowler").lookAtWeight);
    }
}
