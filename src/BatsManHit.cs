/*
 * Drives the batsman's swing and decides where a hit ball goes. BatScript reads HitNum when the
 * bat touches the ball. Either the public direction methods or SelectRandHITPOSITION sets it.
 * HitTrigger plays the swing and flips the bat collider. In the tutorial (tutorialNum 0), if a
 * ball is in flight, HitTrigger also forces a hit itself 0.2 s later. SelectRandHITPOSITION ends
 * the tutorial with a scripted home run and cheer; otherwise it draws a random direction.
 */
using UnityEngine;

public class BatsManHit : MonoBehaviour
{
    public AudioClip BatSwingSound;
    public AudioSource audis;
    public bool BatSwingFlag;
    public Animator BatAnim;
    public int HitNum;
    public GameObject BatGameObject;
    public Collider BatCollider;
    public BatScript BatObj;
    public Transform MachinePosition;
    public GOBallOne GoBallObj;
    public ThrowBallScript ThrowBallObj;
    public HitPositionScript HitPosObj;

    // Use this for initialization
    void Start()
    {
        BatAnim = GetComponent<Animator>();
        audis = GetComponent<AudioSource>();
        BatCollider = BatGameObject.GetComponent<Collider>();
        // Inverts the collider's scene setting; HitTrigger inverts it again on each swing, and
        // ToggleCollider only switches it off.
        BatCollider.enabled = !BatCollider.enabled;
        BatObj = FindObjectOfType<BatScript>();
        ThrowBallObj = FindObjectOfType<ThrowBallScript>();
        GoBallObj = FindObjectOfType<GOBallOne>();
        HitPosObj = FindObjectOfType<HitPositionScript>();
        BatSwingFlag = false;
    }


    void tutorialHIT()
    {
        // Launches without any real collision, using the home-run value 2500 toward wherever
        // HitBallPositionParent currently faces.
        HitPosObj.hitBall2(2500);
        BatObj.audi.PlayOneShot(BatObj.BatHitSound);
    }


    public void HitTrigger()
	{
		BatAnim.SetTrigger ("HITBall");
        audis.PlayOneShot(BatSwingSound);
        BatCollider.enabled = !BatCollider.enabled;
        BatSwingFlag = true;
        
        // The hit flag is set before the delayed launch, so any later CheckStrike call prints
        // nothing for this pitch.
        if(ThrowBallObj.tutorialNum==0 && GoBallObj.ballthrownFlag)
        {
            BatObj.BatHitFlag = true;
            Invoke("tutorialHIT", 0.2f);
        }
            
	
	}

    public void SlowFront()
    {
        HitNum = 1;
    }

    public void HomeRunHit()
    {
        HitNum = 2;
    }

    public void RightHit()
    {
        HitNum = 3;
    }

    public void LeftHit()
    {
        HitNum = 4;
    }

    public void LeftHomeRunHit()
    {
        HitNum = 5;
    }

    public void RightHomeRunHit()
    {
        HitNum = 6;
    }
    public void LeftFoulHit()
    {
        HitNum = 7;
    }
    public void RightFoulHit()
    {
        HitNum = 8;
    }

    /// <summary>
    /// Only turns the collider off; if it is already off, nothing happens.
    /// </summary>
    public void ToggleCollider()
    {

        if (BatCollider.enabled)
        {
            print("toggle chala");
            BatCollider.enabled = !BatCollider.enabled;
        }
        
    }


    void CheerTutorialDance()
    {
        BatObj.audi.PlayOneShot(BatObj.HomeRunSound, 0.7f);
        BatObj.CheerCamera.gameObject.SetActive(true);
        BatObj.CamOnFlag = true;
        BatObj.CheerCamera.transform.LookAt(BatObj.CheerGirlLeaderCUBE.transform.position);
        BatObj.AnimGirl1.SetTrigger("CheerGO");
        BatObj.AnimGirl2.SetTrigger("CheerGO");
        BatObj.AnimGirl3.SetTrigger("CheerGO");

        BatObj.audi.PlayOneShot(BatObj.AudienceHomeRun, 1f);
        BatObj.HomeRunFrame.gameObject.SetActive(true);
        // The tutorial reward is 1 point, against 5 from BatScript.CheerLeaderDance, and it grants
        // no extra shots.
        BatObj.ScoreCount += 1;
    }



    public void SelectRandHITPOSITION()
    {

        // In the tutorial pass, HitNum is fixed at 2 and aimed at the home-run marker, and normal
        // time scale is restored. The cheer is scheduled at 2 s. Completion is recorded both in
        // tutorialNum and in PlayerPrefs, so the branch runs once per tutorial.
        if (ThrowBallObj.tutorialNum == 0)
        {
            print("homerunhit hona chahiye");
            HitNum = 2;
            BatObj.HitBallPositionParent.LookAt(BatObj.HomeRunPos.transform.position);
            Time.timeScale = 1;
            GoBallObj.PointHand.gameObject.SetActive(false);
            Invoke("CheerTutorialDance", 2f);
            ThrowBallObj.tutorialNum = 1;
            PlayerPrefs.SetInt("TutorialCheck",1);
    }
        else
        {
            // The integer overload excludes its upper bound, so only 1 to 6 are drawn; the foul
            // values 7 and 8 come only from LeftFoulHit and RightFoulHit.
            HitNum = Random.Range(1, 7);// 1 2 3 4 5 6
            print("Hit Position: " + HitNum);
        }


    }

    public void CheckStrike()
    {

        // A swing with no hit prints STRIKE, and no swing and no hit prints BALL. Once the bat has
        // hit this ball, nothing is printed.
        if (BatSwingFlag == true && BatObj.BatHitFlag == false)
        {

            print("STRIKE");
        }
        else if (BatSwingFlag == false && BatObj.BatHitFlag == false)
        {
            print("BALL");

        }

    }



}
