/*
 * Runs one batting level: on start it labels the chosen country, fills in the per-level shot goals
 * on the LevelManager, and three seconds later shows the level objective, sets the ball budget and
 * pauses the game. Once StartShootingBalls is called, a repeating timer starts a coroutine every
 * nine seconds. Each run picks one of five deliveries, aims this object at that delivery's target,
 * runs a 3-2-1 countdown and throws a new ball. Each throw lowers the shared ball count. At zero,
 * endgame is scheduled five seconds later and, depending on WinFlag, either shows the completion
 * dialog and stops the throws or opens the revive dialog and freezes time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the thrower object. Its transform is turned toward the chosen target for each delivery,
/// and its forward direction becomes the thrown ball's flight direction.
/// </summary>
public class GOBallOne : MonoBehaviour
{
    public GameObject LevelFailedDialogueBox;
    public GameObject LevelCompleteDialogueBox;
    public GameObject ObjectiveDialogueBox;
    public Text objectiveText;
    /// <summary>
    /// Pool of end-of-level remarks. endgame draws only indexes 0 to 3 from it, so it needs at
    /// least four entries and any beyond the fourth are never shown.
    /// </summary>
    public string[] remarkTextValue;
    public Text remarksText;

    public Text countryName;

    /// <summary>
    /// Static, so it keeps its value across scene loads. Start turns 0 to 5 into a country label
    /// and leaves countryName unchanged for any other value.
    /// </summary>
    public static int CountryStaticSelec;

    /// <summary>
    /// ballTargets, ballTargetCircles and selectedBallForce are indexed in parallel by the delivery
    /// number minus one, which runs from 0 to 4, so each needs at least five entries.
    /// </summary>
    public GameObject[] ballTargets;
    public GameObject[] ballTargetCircles;
    public float[] selectedBallForce;
    public float ballForce;
    private int randomBallNo;
    public GameObject Ball;
    public GameObject ballClone;
    public Transform ParentPos;
    /// <summary>
    /// Balls left in this level. It is static, so one value is shared by every instance.
    /// ShowObjective sets it per level, ThrowBall lowers it, and it never goes below 0.
    /// </summary>
    public static int remainingBallsCount;
    public Text remainingBallsText;
    private AudioSource audioSource;
    public GameObject MyHitButton;
    public GameObject PointHand;
    public Animator ArrowAnim;
    public GameObject ArrowCUBE;
    public Text totalAmount;
    public int totalamountpref;
    public Text score2text;
    public Text reward2text;
    public GameObject GameEndDialogue;
    public GameObject GameOverHeader;
    public GameObject TimeUpHeader;
    public AudioClip Strikecall;
    public AudioClip BallCall;
    public GameObject timeBar;
    public GameObject ArcadeBar;

    public Text ShotsRemaining;
    public static int ShotsRemainingINT;

    public GameObject HomeRunFrame;
    public GameObject StrikeFrame;
    public GameObject BallFrame;
    private LightmapData[] lightmaps;
    public Text TimeText;
    float TimerCount;
    public GameObject SpeedTextGameObject;
    public Text SpeedText;

    public GameObject DummyBall;
    public BatScript BatOBJ;
    public ThrowBallScript ThrowBallOBJ;
    public BatsManHit BatsManOBJ;
    public ValidHitZoneScript ValidZoneObj;
    int minutes;
    bool FinishGameFlag = false;
    public static bool StartTime;
    bool gameoverFLAG = false;
    public bool IncrementFlag = false;
    public bool ballthrownFlag = false;
    public CheerCameraScript CheerCamObj;
    /// <summary>
    /// Read by endgame to choose between the completion dialog and the revive path. Nothing in this
    /// class sets it.
    /// </summary>
    public bool WinFlag;
    public GameObject leftCloth, rightCloth, testCapsule;
    public Text objectivText;
    public Text objSmallOne, objSmallTwo;
    public Text objCountOne, objCountTwo;
    public int[] val1, val2;
    public GameObject reviveDialog;
    /// <summary>
    /// Set when endgame has been queued after the ball count reaches zero, and cleared by back two
    /// seconds after that endgame runs.
    /// </summary>
    public bool isRev;
    /// <summary>
    /// Delivery number, 1 to 5, of the ball currently being shown or thrown, copied from
    /// randomBallNo.
    /// </summary>
    public int shotValue;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        // Reset because the field is static and would otherwise carry the previous level's count
        // into this one.
        remainingBallsCount = 0;
        // Keeps the device screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        CheerCamObj = FindObjectOfType<CheerCameraScript>();
        gameoverFLAG = false;
        StartTime = false;
        // Set before the Invoke below, because Invoke waits in scaled time and would never fire if
        // timeScale were still 0.
        Time.timeScale = 1;
        FinishGameFlag = false;     
        switch (CountryStaticSelec)
        {
            case 0:
                countryName.text = "PAK";
                break;
            case 1:
                countryName.text = "ENG";
                break;
            case 2:
                countryName.text = "IND";
                break;
            case 3:
                countryName.text = "WI";
                break;
            case 4:
                countryName.text = "BAN";
                break;
            case 5:
                countryName.text = "AUS";
                break;
        }
        // Delayed three seconds, while ShowSmallObjective runs at once, so the HUD goal lines are
        // already set when the objective box appears.
        Invoke("ShowObjective", 3f);
        ShowSmallObjective();
    }

    /// <summary>
    /// Sets up the in-game goal HUD for the selected level, 1 to 10. Every object in shots1 and
    /// shots2 is hidden, then one or two text lines are shown with their goal counts. Levels 1 to 3
    /// use a single count of successful shots, while levels 4 to 10 pair two shot types, such as
    /// level 6 with 2 cut shots and 4 hook shots. Any other level number changes nothing.
    /// </summary>
    private void ShowSmallObjective()
    {
        switch (LevelSelectionScript.levelSelectedNum)
        {
            case 1:
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }
                // For levels 1 to 3, sweepText carries the plain successful-shot goal held in
                // totalBallShow rather than a sweep goal. objSmallTwo and its parent are hidden
                // because only one line is used.
                LevelManager.instance.sweepText.gameObject.SetActive(true);
                LevelManager.instance.totalBallShow = 1;
                LevelManager.instance.sweepText.text = "Hit " + 1 + " Successful Shot";
                objSmallTwo.gameObject.SetActive(false);
                objSmallTwo.transform.parent.gameObject.SetActive(false);
                break;
            case 2:
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }
                LevelManager.instance.sweepText.gameObject.SetActive(true);
                LevelManager.instance.totalBallShow = 3;
                LevelManager.instance.sweepText.text = "Hit " + 3 + " Successful Shot";
                objSmallTwo.gameObject.SetActive(false);
                objSmallTwo.transform.parent.gameObject.SetActive(false);
                break;
            case 3:
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }
                LevelManager.instance.sweepText.gameObject.SetActive(true);
                LevelManager.instance.totalBallShow = 5;
                LevelManager.instance.sweepText.text = "Hit " + 5 + " Successful Shot";
                objSmallTwo.gameObject.SetActive(false);
                objSmallTwo.transform.parent.gameObject.SetActive(false);
                break;
            case 4:
                // From level 4 on, each level sets two text lines and stores both targets in the
                // matching LevelManager fields.
                LevelManager.instance.sweepText.text = "Hit " + 1 + " Sweep Shots";
                LevelManager.instance.hookText2.text = "Hit " + 3 + " Hook Shots";
                LevelManager.instance.sweepShow = 1;
                LevelManager.instance.hookShow = 3;
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }
                LevelManager.instance.sweepText.gameObject.SetActive(true);
                LevelManager.instance.hookText2.gameObject.SetActive(true);
                break;
            case 5:
                LevelManager.instance.defenseText.text = "Hit " + 2 + " defense Shots";
                LevelManager.instance.hookText2.text = "Hit " + 3 + " Hook Shots";
                LevelManager.instance.defenseShow = 2;
                LevelManager.instance.hookShow = 3;
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }
                LevelManager.instance.defenseText.gameObject.SetActive(true);
                LevelManager.instance.hookText2.gameObject.SetActive(true);
                break;
            case 6:
                LevelManager.instance.cutshotText.text = "Hit " + 2 + " cut Shots";
                LevelManager.instance.hookText2.text = "Hit " + 4 + " Hook Shots";
                LevelManager.instance.cutshotShow = 2;
                LevelManager.instance.hookShow = 4;
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }

                LevelManager.instance.cutshotText.gameObject.SetActive(true);
                LevelManager.instance.hookText2.gameObject.SetActive(true);
                break;
            case 7:
                LevelManager.instance.driveText.text = "Hit " + 2 + " drive Shots";
                LevelManager.instance.hookText2.text = "Hit " + 5 + " Hook Shots";
                LevelManager.instance.driveShow= 2;
                LevelManager.instance.hookShow = 5;
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }

                LevelManager.instance.driveText.gameObject.SetActive(true);
                LevelManager.instance.hookText2.gameObject.SetActive(true);
                break;
            case 8:
                LevelManager.instance.sweepText.text = "Hit " + 2 + " sweep Shots";
                // Levels 8 and 9 put the cut-shot goal on cutshotText2, while levels 6 and 10 use
                // cutshotText.
                LevelManager.instance.cutshotText2.text = "Hit " + 5 + " cut Shots";
                LevelManager.instance.sweepShow = 2;
                LevelManager.instance.cutshotShow = 5;
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }

                LevelManager.instance.sweepText.gameObject.SetActive(true);
                LevelManager.instance.cutshotText2.gameObject.SetActive(true);
                break;
            case 9:
                LevelManager.instance.defenseText.text = "Hit " + 4 + " defense Shots";
                LevelManager.instance.cutshotText2.text = "Hit " + 6 + " cut Shots";
                LevelManager.instance.defenseShow = 4;
                LevelManager.instance.cutshotShow = 6;
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }

                LevelManager.instance.defenseText.gameObject.SetActive(true);
                LevelManager.instance.cutshotText2.gameObject.SetActive(true);
                break;
            case 10:
                LevelManager.instance.cutshotText.text = "Hit " + 5 + " cut Shots";
                LevelManager.instance.hookText2.text = "Hit " + 10 + " hook Shots";
                LevelManager.instance.cutshotShow = 5;
                LevelManager.instance.hookShow = 10;
                for (int i = 0; i < LevelManager.instance.shots1.Length; i++)
                {
                    LevelManager.instance.shots1[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < LevelManager.instance.shots2.Length; i++)
                {
                    LevelManager.instance.shots2[i].gameObject.SetActive(false);
                }

                LevelManager.instance.cutshotText.gameObject.SetActive(true);
                LevelManager.instance.hookText2.gameObject.SetActive(true);
                break;
        }

    }
    /// <summary>
    /// Shows the objective box and sets the ball budget for the selected level. For example, level
    /// 7 asks for 2 drives and 5 hooks from 15 balls, so remainingBallsCount becomes 15. A level
    /// outside 1 to 10 leaves the objective text unchanged and the count at the 0 set in Start.
    /// </summary>
    public void ShowObjective()
    {
        ObjectiveDialogueBox.gameObject.SetActive(true);
        switch (LevelSelectionScript.levelSelectedNum)
        {
            case 1:
                objectiveText.text = "Hit 1 Successful Shot on 5 balls";
                remainingBallsCount = 5;
                break;
            case 2:
                objectiveText.text = "Hit 3 Successful Shot on 6 balls";
                remainingBallsCount = 6;
                break;
            case 3:
                objectiveText.text = "Hit 5 Successful Shot on 7 balls";
                remainingBallsCount = 7;
                break;
            case 4:
                objectiveText.text = "Hit 1 Sweep and 3 Hook Shot on 8 balls";
                remainingBallsCount = 8;
                break;
            case 5:
                objectiveText.text = "Hit 2 Defense and 3 Hook Shot on 9 balls";
                remainingBallsCount = 9;
                break;
            case 6:
                objectiveText.text = "Hit 2 Cutshot and 4 Hook Shot on 10 balls";
                remainingBallsCount = 10;
                break;
            case 7:
                objectiveText.text = "Hit 2 Drive and 5 Hook Shot on 15 balls";
                remainingBallsCount = 15;
                break;
            case 8:
                objectiveText.text = "Hit 2 Sweep and 5 Cutshot on 12 balls";
                remainingBallsCount = 12;
                break;
            case 9:
                objectiveText.text = "Hit 4 Defense and 6 Cutshot on 15 balls";
                remainingBallsCount = 15;
                break;
            case 10:
                objectiveText.text = "Hit 5 Cutshot and 10 Hook Shot on 18 balls";
                remainingBallsCount = 18;
                break;
        }
        remainingBallsText.text = remainingBallsCount.ToString();
        // Freezes scaled time behind the objective box. Timers and WaitForSeconds delays stay
        // paused until timeScale is raised again.
        Time.timeScale = 0;
    }
    void FixedUpdate()
    {

    }

    private void Update()
    {
    }

    public void GetRandHitBallForce()
    {
    }

    public void InstantiateBall()
    {
    }
    /// <summary>
    /// Queued by ThrowBall to run five seconds after the ball count reaches zero.
    /// </summary>
    public void endgame()
    {
        if (WinFlag)
        {
            LevelCompleteDialogueBox.gameObject.SetActive(true);
            // The level is won, so the repeating throws and the pick already counting down stop.
            CancelInvoke("SelectRandomBallF");
            StopAllCoroutines();
            DisablePreviousBallTargetCircle();
            LevelManager.instance.readyGoBall.text = string.Empty;
            // With int arguments the upper bound is excluded, so this yields 1 to 4 and an index
            // of 0 to 3.
            remarksText.text = remarkTextValue[Random.Range(1, 5) - 1];
        }
        else
        {
            print("km " + remainingBallsCount);
            // Loss path: opens the revive dialog, flags it on the LevelManager and stops scaled
            // time, which also halts the repeating throw timer until time resumes.
            reviveDialog.SetActive(true);
            LevelManager.instance.isReviveable = true;
            Time.timeScale = 0;
        }
    }
    /// <summary>
    /// Only opens the level-failed box.
    /// </summary>
    public void lfail()
    {
        LevelFailedDialogueBox.gameObject.SetActive(true);
    }
    public void StartShootingBalls()
    {
        // First delivery comes after 1 second, then one every 9 seconds. A delivery's build-up
        // takes 8 seconds, so the next one starts about 1 second after each throw.
        InvokeRepeating("SelectRandomBallF", 1f, 9f);
    }
    void SelectRandomBallF()
    {
        StartCoroutine(ShowAndThrowBall());
    }
    /// <summary>
    /// One delivery: choose the delivery number, show its hint and target circle, count down, then
    /// throw.
    /// </summary>
    IEnumerator ShowAndThrowBall()
    {
        DisablePreviousBallTargetCircle();
        // The int overload excludes 6, so the delivery number is 1 to 5. Numbers 4 and 5 both
        // recommend a hook.
        randomBallNo = Random.Range(1, 6);
        shotValue = randomBallNo;
        switch (randomBallNo)
        {
            case 1:
                LevelManager.instance.recommendedShotText.text = "Drive | Sweep";
                break;
            case 2:
                LevelManager.instance.recommendedShotText.text = "Defensive";
                break;
            case 3:
                LevelManager.instance.recommendedShotText.text = "Cutshot";
                break;
            case 4:
                LevelManager.instance.recommendedShotText.text = "Hook";
                break;
            case 5:
                LevelManager.instance.recommendedShotText.text = "Hook";
                break;
        }
        // Facing the target sets transform.forward, which ThrowBall uses as the ball's direction.
        transform.LookAt(ballTargets[randomBallNo - 1].transform.position);
        ballTargetCircles[randomBallNo - 1].gameObject.SetActive(true);
        ballForce = selectedBallForce[randomBallNo - 1];
        // Waits 2.8 + 3 × 1.4 + 1 = 8 seconds of scaled time in all before the throw.
        yield return new WaitForSeconds(2.8f);
        LevelManager.instance.readyGoBall.text = "3";
        yield return new WaitForSeconds(1.4f);
        LevelManager.instance.readyGoBall.text = "2";
        yield return new WaitForSeconds(1.4f);
        LevelManager.instance.readyGoBall.text = "1";
        yield return new WaitForSeconds(1.4f);
        LevelManager.instance.readyGoBall.text = string.Empty;
        yield return new WaitForSeconds(1f);
        ThrowBall();
    }

    void ThrowBall()
    {
        // The shot and bat-contact flags are cleared for each new ball, so a hit on the previous
        // ball does not count for this one. The older bat's per-ball state is cleared the same way.
        LevelManager.instance.isHitOnce = false;
        LevelManager.instance.isBatCollided = false;
        ballthrownFlag = true;
        BatOBJ.count = 0;
        BatOBJ.BatHitFlag = false;
        BatsManOBJ.BatSwingFlag = false;
        // The ball is spawned at ParentPos and then recorded as the LevelManager's current ball.
        ballClone = Instantiate(Ball, ParentPos.position, ParentPos.rotation);

        // Registers the new ball's sphere collider with both cloth pieces so they react to it. The
        // new array replaces any earlier pair, so only the latest ball affects the cloth.
        leftCloth.GetComponent<Cloth>().sphereColliders = new ClothSphereColliderPair[] { new ClothSphereColliderPair(ballClone.GetComponent<SphereCollider>()) };
        rightCloth.GetComponent<Cloth>().sphereColliders = new ClothSphereColliderPair[] { new ClothSphereColliderPair(ballClone.GetComponent<SphereCollider>()) };
        LevelManager.instance.currentBall = ballClone;
        // Launch speed is fixed at 15 units per second along the facing set in ShowAndThrowBall.
        ballClone.GetComponent<Rigidbody>().velocity = transform.forward * 15f;
        if (remainingBallsCount > 0)
            remainingBallsCount--;
        remainingBallsText.text = remainingBallsCount.ToString();
        print("rmng balls " + remainingBallsCount);
        // The repeating throws keep coming after the count reaches zero until a won endgame stops
        // them. The decrement above is guarded, so the count stays at 0 and this branch is entered
        // on every later throw.
        if (remainingBallsCount == 0)
        {
            DisablePreviousBallTargetCircle();
            // For example, endgame runs 5 seconds after the throw that reached zero, and back
            // clears isRev at 7 seconds. That is before the next throw at 9 seconds, so each later
            // throw queues endgame again.
            if(!isRev)
            {
                print("endgame invoke");
                Invoke("endgame", 5);
                isRev = true;
                Invoke("back", 7f);
            }
        }
    }
    /// <summary>
    /// Reopens the endgame scheduling in ThrowBall for the next throw.
    /// </summary>
    void back()
    {
        isRev = false;
    }
    /// <summary>
    /// Hides every active target circle, so at most the newly chosen one shows.
    /// </summary>
    void DisablePreviousBallTargetCircle()
    {
        for (int i = 0; i < ballTargetCircles.Length; i++)
        {
            if (ballTargetCircles[i].activeSelf)
            {
                ballTargetCircles[i].SetActive(false);
            }
        }
    }
}
