/*
 * Closes the cheer camera view and hands play back. CameraOff hides this object, stops BatScript
 * from re-aiming it, and re-enables the aiming arrow. Only on its first call does it turn the main
 * camera back on and, when GOBallOne.IncrementFlag is set, show the mode's play bar. In time mode
 * with IncrementFlag set, every call sets the static StartTime flag.
 */
using UnityEngine;

public class CheerCameraScript : MonoBehaviour
{
    public GameObject mainCamera;
    public GameObject TimeBar;
    public BatScript BatObj;
    bool onetime;
    public AudioClip DanceMusic;
    public AudioSource asource;
    public GOBallOne GoBallObj;
    public GameObject HitButton;
    public ThrowBallScript ThrowBallObj;
    public GameObject ArcadeGamePlayBar;
    // Use this for initialization

    void Start () 
    {
        BatObj = FindObjectOfType<BatScript>();
        onetime = false;
        asource = GetComponent<AudioSource>();
        Invoke("PlayMusic",1f);
        // Start runs when the object first becomes active, so the dance clip begins with the first
        // cheer.
        asource.PlayOneShot(DanceMusic);
        GoBallObj = FindObjectOfType<GOBallOne>();
        ThrowBallObj = FindObjectOfType<ThrowBallScript>();
    }

    // Update is called once per frame
    void Update ()
    {
    }

    void PlayMusic()
    {
    }

    public void CameraOff()
    {
        gameObject.SetActive(false);
        BatObj.CamOnFlag = false;
        GoBallObj.ArrowCUBE.gameObject.SetActive(true);
        GoBallObj.ArrowAnim.enabled = true;

        // onetime is never cleared here, so later calls skip the camera and bar setup and reach
        // only the timer check below.
        if (onetime == false)
        {
            mainCamera.gameObject.SetActive(true);
            if (ThrowBallObj.tutorialNum == 1)
            {
                // The hit button returns only once the tutorial is marked finished (tutorialNum
                // 1).
                HitButton.gameObject.SetActive(true);
            }
            if (GoBallObj.IncrementFlag == true)
            {
                if (MainMenuScript.modeNum == 0)
                {
                    ArcadeGamePlayBar.gameObject.SetActive(true);
                }
                else if (MainMenuScript.modeNum == 1)
                {
                    TimeBar.gameObject.SetActive(true);
                    GOBallOne.StartTime = true;
                }
            }
            
            onetime = true;
        }

        if (GoBallObj.IncrementFlag == true)//Time mode
        {
            if (MainMenuScript.modeNum == 1)//Time mode
            {
                GOBallOne.StartTime = true;
            }
            
        }

    }
}
