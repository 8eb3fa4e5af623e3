/*
 * Runs the batting scene. The player is moved along one axis between two boundary transforms. Shot
 * buttons, keypad keys or an auto-picked shot become an animator trigger plus a short window in
 * which the bat collider is enabled. After each hit, CheckLevelComplete raises a hit counter and
 * tests it, or shot tallies, against the selected level's goal, then saves the next unlock. Shared
 * state is held in public fields behind the static instance, which WicketHit uses to hide the hook
 * image and set isOut.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Static handle to this scene's manager; Awake sets it only while it is still null.
    /// </summary>
    public static LevelManager instance;

    [SerializeField]
    Player player;
    public Animator playerAnim;
    /// <summary>
    /// Working copy of the player's position. Only its z changes each frame before it is written
    /// back whole, so x and y keep their Awake values.
    /// </summary>
    Vector3 tempPlayerPosition;
    public float playerSpeed;


    public BoxCollider batCollider;
    /// <summary>
    /// Seconds between a shot starting and EndHit disabling the bat collider.
    /// </summary>
    public float disableBatColliderTime;
    public bool isHitState;
    public bool isButtonPressed;
    /// <summary>
    /// Set by StartHit and checked by every shot listener, so each listener ignores input while it
    /// is true.
    /// </summary>
    public bool isHitOnce;
    public PhysicMaterial bouncyMaterial;
    public PhysicMaterial bouncyAfterMaterial;
    public GameObject currentBall;
    public Button cutshot, drive, defense, sweep, hook;
    public Button easyModeButton;
    public Transform playerBoundryRight;
    public Transform playerBoundryLeft;
    public Transform[] wicketsTransform;
    Transform[] wicketsTransformSave;
    public Transform ballingMachine;

    public Slider slider;
    public Image sliderHookImage;

    public bool isBatCollided;
    /// <summary>
    /// True for three seconds after a shot started while the ball was between 5 and 10 units from
    /// the bat.
    /// </summary>
    public bool isEarly;
    /// <summary>
    /// Name of the last shot triggered, the same string as its animator trigger.
    /// </summary>
    public string shotPlayed;

    //normal
    public GameObject wicketPosition;
    public GameObject wicketPrefab;
    public Text pointsHittedText;
    public int pointsHitted;
    public int ballHittedCount;

    //animations
    public ParticleSystem perfectParticles;
    public Animator perfectAnim;
    public Animator outAnim;
    public Animator missAnim;
    public Animator umpireAnim;
    public bool isOut;

    //level dependent ( values)
    public int sweepCount, driveCount, hookCount, defenseCount, cutshotCount;
    public int[] val1;
    public int[] val2;

    //level dependent (Toggling)
    public int sweepShow, driveShow, hookShow, defenseShow, cutshotShow;
    public int totalBallShow;
    public bool sweepShowCheck, driveShowCheck, hookShowCheck, defenseShowCheck, cutshotShowCheck;

    //Count Update
    public Text sweepText, driveText, hookText, defenseText, cutshotText;
    public Text sweepText2, driveText2, hookText2, defenseText2, cutshotText2;
    public Text[] shots1;
    public Text[] shots2;
    public Text recommendedShotText;
    public Text readyGoBall;
    public GOBallOne goBallOne;

    //Player Material
    public Material[] playerMaterials;
    public Texture[] playerPadTex;

    public bool isRevived;
    public bool isReviveable;

    public Text levelText;

    /// <summary>
    /// Registers the singleton and wires each UI button to its listener. It then caches the player
    /// and its animator, records the start position that PlayerMovement builds on, spawns the
    /// wicket at the marker, and skins every player material with the pad texture picked by
    /// GOBallOne.CountryStaticSelec.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance == this)
        {
            Destroy(gameObject);
        }

        cutshot.onClick.AddListener(CutShotListener);
        drive.onClick.AddListener(DriveListener);
        defense.onClick.AddListener(DefenseListener);
        sweep.onClick.AddListener(SweepListener);
        hook.onClick.AddListener(HookListener);

        easyModeButton.onClick.AddListener(EasyModeListener);

        player = FindObjectOfType<Player>();
        playerAnim = player.GetComponent<Animator>();
        tempPlayerPosition = player.transform.position;
        // The spawned wicket is not stored; WicketHit later respawns the same prefab at this
        // marker.
        Instantiate(wicketPrefab, this.wicketPosition.transform.position, wicketPosition.transform.rotation);

        for (int i = 0; i < playerMaterials.Length; i++)
        {
            // The static selection must be a valid index into playerPadTex, because every material
            // uses it.
            playerMaterials[i].SetTexture("_MainTex", playerPadTex[GOBallOne.CountryStaticSelec]);
        }

        levelText.text = LevelSelectionScript.levelSelectedNum.ToString();
    }

    /// <summary>
    /// IsWalking follows both legacy Input axes, so vertical input alone starts the walk animation
    /// even though PlayerMovement reads only the horizontal axis.
    /// </summary>
    private void Update()
    {
        float x = Input.GetAxisRaw("Horizontal");
        float y = Input.GetAxisRaw("Vertical");

        if (x != 0 || y != 0)
        {
            playerAnim.SetBool("IsWalking", true);
        }
        else
        {
            playerAnim.SetBool("IsWalking", false);
        }

        PlayerMovement();
        InputHandle();
    }

    /// <summary>
    /// Keypad 1 to 5 map to sweep, drive, cutshot, hook and defense. Each key calls the same
    /// listener as its button, so the isHitOnce guard still applies.
    /// </summary>
    void InputHandle()
    {
        if (Input.GetKeyDown(KeyCode.Keypad1))
        {
            SweepListener();
        }
        if (Input.GetKeyDown(KeyCode.Keypad2))
        {
            DriveListener();
        }
        if (Input.GetKeyDown(KeyCode.Keypad3))
        {
            CutShotListener();
        }
        if (Input.GetKeyDown(KeyCode.Keypad4))
        {
            HookListener();
        }
        if (Input.GetKeyDown(KeyCode.Keypad5))
        {
            DefenseListener();
        }
    }

    /// <summary>
    /// All five shot listeners follow one pattern: fire the trigger, record shotPlayed and open the
    /// hit window, but only while no shot has been taken.
    /// </summary>
    void CutShotListener()
    {
        if (!isHitOnce)
        {
            playerAnim.SetTrigger("cutshot");
            shotPlayed = "cutshot";
            StartHit();
        }
    }

    void DriveListener()
    {
        if (!isHitOnce)
        {
            playerAnim.SetTrigger("drive");
            shotPlayed = "drive";
            StartHit();
        }
    }

    void DefenseListener()
    {
        if (!isHitOnce)
        {
            playerAnim.SetTrigger("defense");
            shotPlayed = "defense";
            StartHit();
        }
    }

    void SweepListener()
    {
        if (!isHitOnce)
        {
            playerAnim.SetTrigger("sweep");
            shotPlayed = "sweep";
            StartHit();
        }
    }

    void HookListener()
    {
        if (!isHitOnce)
        {
            playerAnim.SetTrigger("hook");
            shotPlayed = "hook";
            StartHit();
        }
    }

    /// <summary>
    /// Chooses the shot from goBallOne.shotValue: 1 gives sweep or drive, 2 defense, 3 cutshot, and
    /// 4 or 5 hook.
    /// </summary>
    void EasyModeListener()
    {
        if (!isHitOnce)
        {
            switch (goBallOne.shotValue)
            {
                case 1:
                    // The integer overload of Random.Range excludes its max, so this returns 0 or
                    // 1 with equal odds.
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        playerAnim.SetTrigger("sweep");
                        shotPlayed = "sweep";
                    }
                    else
                    {
                        playerAnim.SetTrigger("drive");
                        shotPlayed = "drive";
                    }
                    break;

                case 2:
                    playerAnim.SetTrigger("defense");
                    shotPlayed = "defense";
                    break;

                case 3:
                    playerAnim.SetTrigger("cutshot");
                    shotPlayed = "cutshot";
                    break;

                case 4:
                    playerAnim.SetTrigger("hook");
                    shotPlayed = "hook";
                    break;

                case 5:
                    playerAnim.SetTrigger("hook");
                    shotPlayed = "hook";
                    break;
            }

            // StartHit runs even if shotValue matches no case; the window then opens with no
            // trigger fired and shotPlayed left from the previous shot.
            StartHit();
        }
    }

    /// <summary>
    /// Opens the hit window: it marks the shot taken, enables the bat collider and schedules
    /// EndHit. A ball that exists before any bat collision and lies strictly between 5 and 10 units
    /// away counts as early. That sets isEarly for 3 seconds and shows the hook slider at 0.22 for
    /// 2 seconds. For example, a ball 7 units away is early, while one at 4 or at 10 is not.
    /// </summary>
    void StartHit()
    {
        isHitOnce = true;
        isHitState = true;
        batCollider.enabled = true;
        isButtonPressed = true;
        if (currentBall != null && !isBatCollided)
        {
            if (Vector3.Distance(batCollider.transform.position, currentBall.transform.position) > 5 && Vector3.Distance(batCollider.transform.position, currentBall.transform.position) < 10)
            {
                Debug.DrawLine(batCollider.transform.position, currentBall.transform.position, Color.red, 4);
                print("EARly...");
                isEarly = true;
                // Invoke finds methods by name string, so renaming DisableEarly, DisableHook or
                // EndHit silently stops these timers.
                Invoke("DisableEarly", 3);


                instance.sliderHookImage.gameObject.SetActive(true);
                instance.slider.value = 0.22f;
                Invoke("DisableHook", 2);
            }
        }
        Invoke("EndHit", disableBatColliderTime);
    }

    /// <summary>
    /// Closes the hit window; the flip turns StartHit's true back to false.
    /// </summary>
    void EndHit()
    {
        batCollider.enabled = false;
        isHitState = !isHitState;
    }

    /// <summary>
    /// Hides the hook image and clears isBatCollided, which lets StartHit run the early check
    /// again.
    /// </summary>
    void DisableHook()
    {
        instance.sliderHookImage.gameObject.SetActive(false);
        instance.isBatCollided = false;
    }

    void DisableEarly()
    {
        isEarly = false;
    }

    /// <summary>
    /// Moves the player along world z by horizontal input times playerSpeed per second. For
    /// example, speed 4, input 1 and a frame of 0.02 s add 0.08. The result is clamped between the
    /// right boundary's z as minimum and the left's as maximum, so right must not exceed left.
    /// </summary>
    void PlayerMovement()
    {
        tempPlayerPosition.z += CF2Input.GetAxisRaw("Horizontal") * playerSpeed * Time.deltaTime;

        tempPlayerPosition.z = Mathf.Clamp(tempPlayerPosition.z, playerBoundryRight.position.z, playerBoundryLeft.position.z);

        player.transform.position = tempPlayerPosition;

    }

    /// <summary>
    /// Resumes time, closes the revive dialog and refills the remaining balls from a per-level
    /// table: 3 for levels 0 to 2, 4 for 3 and 4, 5 for 5, 7 for 6 to 8, 8 for 9 and 18 for 10. A
    /// level outside 0 to 10 leaves the count unchanged, but the text is still refreshed.
    /// </summary>
    public void LevelRevive()
    {
        Time.timeScale = 1;
        goBallOne.reviveDialog.SetActive(false);
        isRevived = true;
        print("level no " + LevelSelectionScript.levelSelectedNum);
        switch (LevelSelectionScript.levelSelectedNum)
        {
            case 0:
                GOBallOne.remainingBallsCount = 3;
                break;
            case 1:
                GOBallOne.remainingBallsCount = 3;
                break;
            case 2:
                GOBallOne.remainingBallsCount = 3;
                break;
            case 3:
                GOBallOne.remainingBallsCount = 4;
                break;
            case 4:
                GOBallOne.remainingBallsCount = 4;
                break;
            case 5:
                GOBallOne.remainingBallsCount = 5;
                break;
            case 6:
                GOBallOne.remainingBallsCount = 7;
                break;
            case 7:
                GOBallOne.remainingBallsCount = 7;
                break;
            case 8:
                GOBallOne.remainingBallsCount = 7;
                break;
            case 9:
                GOBallOne.remainingBallsCount = 8;
                break;
            case 10:
                GOBallOne.remainingBallsCount = 18;
                break;
        }
        goBallOne.remainingBallsText.text = GOBallOne.remainingBallsCount.ToString();
        print("rmng bal end " + GOBallOne.remainingBallsCount);
    }

    /// <summary>
    /// Counts one more hit, then tests the selected level's goal. Levels 1 to 3 need 1, 3 and 5
    /// total hits; levels 4 to 10 need minimum tallies of two shot types. On success it calls
    /// LevelComplete, raises the saved unlock and sets WinFlag. Each later call while the goal
    /// stays met repeats this.
    /// </summary>
    public void CheckLevelComplete()
    {
        instance.ballHittedCount += 1;
        switch (LevelSelectionScript.levelSelectedNum)
        {
            case 1:
                if (instance.ballHittedCount >= 1)
                {
                    GameManager.instance.LevelComplete();
                    // Raising only when lower keeps a higher earlier unlock; replaying level 1
                    // with 5 saved leaves 5.
                    if (PlayerPrefs.GetInt("unlocklevel") < 2)
                    {
                        PlayerPrefs.SetInt("unlocklevel", 2);
                    }
                    goBallOne.WinFlag = true;
                }
                break;

            case 2:
                if (instance.ballHittedCount >= 3)
                {
                    GameManager.instance.LevelComplete();
                    if (PlayerPrefs.GetInt("unlocklevel") < 3)
                    {
                        PlayerPrefs.SetInt("unlocklevel", 3);
                    }
                    goBallOne.WinFlag = true;
                }
                break;

            case 3:
                if (instance.ballHittedCount >= 5)
                {
                    GameManager.instance.LevelComplete();
                    if (PlayerPrefs.GetInt("unlocklevel") < 4)
                    {
                        PlayerPrefs.SetInt("unlocklevel", 4);
                    }
                    goBallOne.WinFlag = true;
                }
                break;

            case 4:
                // This class only reads the shot tallies and never increments them.
                if (instance.sweepCount >= 1 && instance.hookCount >= 3)
                {
                    GameManager.instance.LevelComplete();
                    if (PlayerPrefs.GetInt("unlocklevel") < 5)
                    {
                        PlayerPrefs.SetInt("unlocklevel", 5);
                    }
                    goBallOne.WinFlag = true;
                }
                break;

            case 5:
                if (instance.defenseCount >= 2 && instance.hookCount >= 3)
                {
                    GameManager.instance.LevelComplete();
                    if (PlayerPrefs.GetInt("unlocklevel") < 6)
                    {
                        PlayerPrefs.SetInt("unlocklevel", 6);
                    }
                    goBallOne.WinFlag = true;
                }
                break;

            case 6:
                if (instance.cutshotCount >= 2 && instance.hookCount >= 4)
                {
                    GameManager.instance.LevelComplete();
                    if (PlayerPrefs.GetInt("unlocklevel") < 7)
                    {
                        PlayerPrefs.SetInt("unlocklevel", 7);
                    }
                    goBallOne.WinFlag = true;
                }
                break;

            case 7:
                if (instance.driveCount >= 2 && instance.hookCount >= 5)
                {
                    GameManager.instance.LevelComplete();
                    if (PlayerPrefs.GetInt("unlocklevel") < 8)
                    {
                        PlayerPrefs.SetInt("unlocklevel", 8);
                    }
                    goBallOne.WinFlag = true;
                }
                break;

            case 8:
                if (instance.sweepCount >= 2 && instance.cutshotCount >= 5)
                {
                    GameManager.instance.LevelComplete();
                    if (PlayerPrefs.GetInt("unlocklevel") < 9)
                    {
                        PlayerPrefs.SetInt("unlocklevel", 9);
                    }
                    goBallOne.WinFlag = true;
                }
                break;

            case 9:
                if (instance.defenseCount >= 4 && instance.cutshotCount >= 6)
                {
                    GameManager.instance.LevelComplete();
                    if (PlayerPrefs.GetInt("unlocklevel") < 10)
                    {
                        PlayerPrefs.SetInt("unlocklevel", 10);
                    }
                    goBallOne.WinFlag = true;
                }
                break;

            // The last level has nothing further to unlock, so only completion and WinFlag are
            // set.
            case 10:
                if (instance.cutshotCount >= 5 && instance.hookCount >= 10)
                {
                    GameManager.instance.LevelComplete();
                    goBallOne.WinFlag = true;
                }
                break;

        }
    }

}
