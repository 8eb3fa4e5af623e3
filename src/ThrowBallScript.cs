/*
 * Drives this object's Animator. It fires the ThrowGO trigger on a timer and turns the head toward
 * BATSMAN on each IK pass. While TutorialCheck is 0, the first throw waits 15 seconds, and throws
 * then repeat every 4 seconds after a further 10. Otherwise throws start after 1 second and repeat
 * every 5.
 */
using UnityEngine;

public class ThrowBallScript : MonoBehaviour
{
    Animator anim;
    public GameObject SpeedText;
    public Transform BATSMAN;

    public int tutorialNum;
    bool tutorialRepeatStarted;
    // Start is called before the first frame update
    void Start()
    {
        anim=GetComponent<Animator>();

        tutorialNum=PlayerPrefs.GetInt("TutorialCheck",0);

        print(tutorialNum);

        if(tutorialNum==0)
        {
            Invoke("PitchAnimationSTART",15);
        }
        else {
            InvokeRepeating("PitchAnimationSTART",1,5);
        }

    }
    void OnAnimatorIK()
    {
        // Unity calls OnAnimatorIK only when IK Pass is enabled on the animator layer.
        anim.SetLookAtWeight(1);
        anim.SetLookAtPosition(BATSMAN.transform.position);
    }
    // Update is called once per frame
    void Update()
    {

    }

    public void GetSetGo()
    {
        
        
    }

    public void PitchAnimationSTART()
    {
        if(anim)
        {

            if(tutorialNum==0 && !tutorialRepeatStarted)
            {
                 // The flag keeps the repeating calls from scheduling another repeat.
                 tutorialRepeatStarted=true;
                 InvokeRepeating("PitchAnimationSTART",10,4);
            }
        anim.SetTrigger("ThrowGO");
        }
    }

    public void SpeedTextSetFalse()
    {
        if(SpeedText)
        {
        SpeedText.gameObject.SetActive(false);
        }
    }
}
