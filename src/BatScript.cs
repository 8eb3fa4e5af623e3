/*
 * Runs the bat side of a pitch. When the bat collides with a Ball-tagged object, it hides the
 * thrown clone and plays the hit sound. On the first contact only, it aims HitBallPositionParent
 * at one of eight target markers chosen by BatsManHit.HitNum and launches through
 * HitPositionScript.hitBall2 with a per-direction value. Ordinary hits add 2 to ScoreCount at
 * once, home runs schedule a sound and CheerLeaderDance, and fouls schedule the foul frame. Update
 * copies ScoreCount into the current mode's text field and keeps the cheer camera aimed while
 * CamOnFlag is set.
 */
using UnityEngine.UI;
using UnityEngine;

public class BatScript : MonoBehaviour
{
    public Text TimeScore;
    public GameObject FOULframe;
    public GameObject HomeRunFrame;

    public AudioClip StrikeSound;
    public AudioClip BallSound;
    public AudioClip AudienceHomeRun;
    public AudioClip AudienceSimpleShot;
    public AudioClip HomeRunSound;
    public AudioClip iplHooter;

    public Animator AnimGirl1;
    public Animator AnimGirl2;
    public Animator AnimGirl3;
    public Transform CheerGirlLeaderCUBE; //for Girl camera
    public GameObject CheerCamera;
   
    public GameObject CameraCube;
    public Text DisplayScoreText;
    /// <summary>
    /// Running score: +2 at contact for slow front, left or right hits, +5 from each
    /// CheerLeaderDance, +1 from BatsManHit's tutorial cheer.
    /// </summary>
    public int ScoreCount=0;
    /// <summary>
    /// Set on any bat collision and by BatsManHit during the tutorial; BatsManHit.CheckStrike reads
    /// it to tell a hit from a strike or ball.
    /// </summary>
    public bool BatHitFlag;
    public AudioClip BatHitSound;
    public AudioSource audi;

    public HitPositionScript HitPosObj;
    public GOBallOne BallCloneOBJ;
    public Transform HitBallPositionParent;
    public GameObject hitReference;
    public GameObject SlowFrontPos;
    public GameObject HomeRunPos;
    public GameObject LeftHitPos;
    public GameObject RightHitPos;
    public GameObject LeftHomeRunPos;
    public GameObject RightHomeRunPos;
    public GameObject LeftFoulPos;
    public GameObject RightFoulPos;
    public BatsManHit BatsManOBj;
    /// <summary>
    /// Ball contacts counted by OnCollisionEnter; only the value 1 lets a contact choose a
    /// direction and score.
    /// </summary>
    public int count;
    public GOBallOne GoBallObj;
    /// <summary>
    /// While true, Update re-aims the cheer camera every frame; CheerLeaderDance sets it and
    /// CheerCameraScript.CameraOff clears it.
    /// </summary>
    public bool CamOnFlag;



    void Start () {

        // Both this field and BallCloneOBJ receive the same first GOBallOne found in the scene.
        GoBallObj = FindObjectOfType<GOBallOne>();
        BallCloneOBJ = FindObjectOfType<GOBallOne>();
        BatsManOBj = FindObjectOfType<BatsManHit>();
        HitPosObj = FindObjectOfType<HitPositionScript>();
        audi = GetComponent<AudioSource>();
        count = 0;
        ScoreCount = 0;
        BatHitFlag = false;
        CamOnFlag = false;


    }

    // Update is called once per frame
    void Update()
    {

            // Mode 0 and mode 1 write to different text fields; any other modeNum leaves both
            // unchanged.
            if (MainMenuScript.modeNum==0)
            {
                DisplayScoreText.text = "Score: " + ScoreCount.ToString();
            }
            else if (MainMenuScript.modeNum == 1)
            {
               TimeScore.text = "Score: " + ScoreCount.ToString();
            }

        if (CamOnFlag)
        {
            CheerCamera.transform.LookAt(CheerGirlLeaderCUBE.transform.position);
        }


    }

   
   



    /// <summary>
    /// Invoked 2 s after a home-run contact. In mode 0 it grants two extra shots through the static
    /// GOBallOne counter. In any mode it adds 5 to the score, fires the three dancer triggers and
    /// shows the home-run frame.
    /// </summary>
    public void CheerLeaderDance()
    {
        if (MainMenuScript.modeNum == 0)
        {
            GOBallOne.ShotsRemainingINT += 2;
        }
        else if (MainMenuScript.modeNum == 1)
        {
            
        }

        CheerCamera.gameObject.SetActive(true);
        CamOnFlag = true;

        // Aimed here as well, so the camera already faces the leader on its first active frame,
        // before Update takes over.
        CheerCamera.transform.LookAt(CheerGirlLeaderCUBE.transform.position);
        AnimGirl1.SetTrigger("CheerGO");
        AnimGirl2.SetTrigger("CheerGO");
        AnimGirl3.SetTrigger("CheerGO");

        audi.PlayOneShot(AudienceHomeRun,1f);
        HomeRunFrame.gameObject.SetActive(true);
        ScoreCount += 5;
    }

    public void HomeRunSoundEffect()
    {
        audi.PlayOneShot(HomeRunSound,0.7f);
    }

    void CallFoul()
    {
        FOULframe.gameObject.SetActive(true);
    }

    void OnCollisionEnter(Collision col)
    {

        BatHitFlag = true;
        // Runs before the tag check, so a collision with any object hides the arrow and counts as
        // a bat hit.
        GoBallObj.ArrowCUBE.gameObject.SetActive(false);

        if (col.gameObject.CompareTag("Ball"))
        {
           
            // Only the first ball contact since the throw (count == 1) chooses a direction and
            // scores. Later contacts only hide the clone and play the hit sound.
            count += 1;
            BallCloneOBJ.ballClone.gameObject.SetActive(false);
            audi.PlayOneShot(BatHitSound);
           
            // Every branch also requires count == 1, so a repeat contact launches nothing and adds
            // nothing. A HitNum outside 1 to 8 does the same. For example, HitNum 2 on first
            // contact aims at HomeRunPos, calls hitBall2(2500), plays the sound at 1.5 s and adds
            // 5 at 2 s.
            if (BatsManOBj.HitNum == 1 && count == 1)
            {
                print("slow Front");
                HitBallPositionParent.LookAt(SlowFrontPos.transform.position);
                HitPosObj.hitBall2(1000);
                ScoreCount += 2;

            }
            

            else if (BatsManOBj.HitNum == 2 && count == 1)
            {
                print("home run hit");
                HitBallPositionParent.LookAt(HomeRunPos.transform.position);
                HitPosObj.hitBall2(2500);
                // Invoke works by method name, so home-run points arrive through CheerLeaderDance
                // 2 s after contact, not at contact time.
                Invoke("HomeRunSoundEffect", 1.5f);
                Invoke("CheerLeaderDance", 2f);
            }

            else if (BatsManOBj.HitNum == 3 && count == 1)
            {
                print("right hit");
                HitBallPositionParent.LookAt(RightHitPos.transform.position);
                HitPosObj.hitBall2(1200);
                ScoreCount += 2;
            }
            else if (BatsManOBj.HitNum == 4 && count == 1)
            {
                print("left hit");
                HitBallPositionParent.LookAt(LeftHitPos.transform.position);
                HitPosObj.hitBall2(1200);
                ScoreCount += 2;
            }
            else if (BatsManOBj.HitNum == 5 && count == 1)
            {
                print("Left home run hit");
                HitBallPositionParent.LookAt(LeftHomeRunPos.transform.position);
                HitPosObj.hitBall2(2200);
                Invoke("HomeRunSoundEffect", 1.5f);
                Invoke("CheerLeaderDance", 2f);
            }
            else if (BatsManOBj.HitNum == 6 && count == 1)
            {
                print("Right home run hit");
                HitBallPositionParent.LookAt(RightHomeRunPos.transform.position);
                HitPosObj.hitBall2(2200);
                Invoke("HomeRunSoundEffect", 1.5f);
                Invoke("CheerLeaderDance", 2f);
            }
            else if (BatsManOBj.HitNum == 7 && count == 1)
            {
                // Foul directions (HitNum 7 and 8) use the lowest launch value, 800, add no score
                // and show the foul frame after 1 s.
                HitBallPositionParent.LookAt(LeftFoulPos.transform.position);
                HitPosObj.hitBall2(800);
                print("FOUL BALL");
                Invoke("CallFoul", 1f);
            }
            else if (BatsManOBj.HitNum == 8 && count == 1)
            {
                HitBallPositionParent.LookAt(RightFoulPos.transform.position);
                HitPosObj.hitBall2(800);
                print("FOUL BALL");
                Invoke("CallFoul", 1f);
            }

        }
    }

  
    
}
