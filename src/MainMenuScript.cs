/*
 * Runs the main menu. It sets textures on two materials, reads saved level progress and the
 * removead flag from PlayerPrefs, and opens level entries up to the unlocked count, marking the
 * next one with its second child. Button handlers play a click sound, then toggle panels or load
 * scenes. UnLevel raises the saved unlock count by one. Awake stores the instance in the static
 * mms.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public static MainMenuScript mms;


    public AudioClip ButtonClick;
    public AudioSource asourse;

    public GameObject ModeSelectionGO;
    public GameObject Page1GO;

	public GameObject ExitDialogueBox;
	

	public GameObject RateUsDialogueBox;

    public static int modeNum;

	public GameObject RemoveAdButton;

    public GameObject[] LevelsArray;

	int levelunlockint;

	public GameObject menuLight; 

	public GameObject playerSelectionScreen;
	public GameObject watchVideoToUnlock;
	public GameObject particleYellow;
	public Material pmat1,pmat2;
	public Texture ptex1,ptex2;
	public GameObject[] levelUnlockImages;

	void Awake()
	{
		mms=this;
	}
    // Start is called before the first frame update
    void Start()
    {

		pmat1.SetTexture("_MainTex",ptex1);
		pmat2.SetTexture("_MainTex",ptex2);
		
		Time.timeScale=1;

		asourse=GetComponent<AudioSource>();

		// A stored removead of 1 hides the button, and ShowRemoveAdButton leaves it hidden.
		if(PlayerPrefs.GetInt("removead")==1)
		{
			RemoveAdButton.gameObject.SetActive(false);
		}
         modeNum=0; //Mode Selection 

		 //Get the level he has unlocked
	   levelunlockint=PlayerPrefs.GetInt("unlocklevel");
		print("int "+ levelunlockint);
		// A zero means no progress was saved; stores 1 and opens level 1 below.
		if(levelunlockint==0)
		{
			PlayerPrefs.SetInt("unlocklevel",1);
			levelunlockint=1;
		}
		 
         // Hides the first levelunlockint entries; for example, a stored 3 hides indexes 0, 1 and
         // 2.
         for(int i=0;i<levelunlockint;i++)
         {
             LevelsArray[i].gameObject.SetActive(false);
         }

		 StartCoroutine(ShowRemoveAdButton());
		 // The second child of every entry is hidden first, so only the one chosen next stays
		 // shown.
		 for(int i=0;i<LevelsArray.Length;i++)
		 {
			 LevelsArray[i].transform.GetChild(1).gameObject.SetActive(false);
		 }
		 print("int2 "+PlayerPrefs.GetInt("unlocklevel"));
		 // Indexes by the stored count, so with 3 unlocked the marker goes on index 3, the first
		 // entry left visible.
		 LevelsArray[PlayerPrefs.GetInt("unlocklevel")].transform.GetChild(1).gameObject.SetActive(true);
		 print("int3 "+PlayerPrefs.GetInt("unlocklevel"));
		 
    }

	/// <summary>
	/// Shows the remove-ad button after 1.5 seconds unless removead is 1, and shows the menu light
	/// one second after that.
	/// </summary>
	IEnumerator ShowRemoveAdButton()
	{
		yield return new WaitForSeconds(1.5f);
		if(PlayerPrefs.GetInt("removead")!=1)
		{
			RemoveAdButton.SetActive(true);
		}
		yield return new WaitForSeconds(1f);
		menuLight.SetActive(true);
		
	}


	public void UnLevel()
	{
		// Defaults to 1 when nothing is stored. For example, 4 hides index 4, saves 5 and shows
		// the marker on index 5.
		int unlocknum=PlayerPrefs.GetInt("unlocklevel",1);
		if(unlocknum<10)
		{
			LevelsArray[unlocknum].gameObject.SetActive(false);
			unlocknum=unlocknum+1;
			PlayerPrefs.SetInt("unlocklevel",unlocknum);
			LevelsArray[unlocknum].transform.GetChild(1).gameObject.SetActive(true);
		}
	}

	
    public void ArcadeModeButton()
    {
        asourse.PlayOneShot(ButtonClick);
        modeNum=0;
        // modeNum is static, so its value survives the scene change.
        Application.LoadLevel(1);
    }


    public void TimerModeButton()
    {
        asourse.PlayOneShot(ButtonClick);
        modeNum=1;
        Application.LoadLevel(1);
    }



    public void ModeSelectionEnable()
    {
        asourse.PlayOneShot(ButtonClick);
        Page1GO.gameObject.SetActive(false);
        ModeSelectionGO.gameObject.SetActive(true);
    }


    public void ModeSelectionDisable()
    {
        asourse.PlayOneShot(ButtonClick);
        ModeSelectionGO.gameObject.SetActive(false);
        Page1GO.gameObject.SetActive(true);
    }

    public void ExitEnable()
    {
    asourse.PlayOneShot(ButtonClick);
        ExitDialogueBox.gameObject.SetActive(true);
    }

    public void ExitDisable()
    {
        asourse.PlayOneShot(ButtonClick);
        ExitDialogueBox.gameObject.SetActive(false);    
    }

    public void ExitYesButton()
    {
        Application.Quit();
    }


    public void RateUsDialogueEnable()
    {
        asourse.PlayOneShot(ButtonClick);
        RateUsDialogueBox.gameObject.SetActive(true);
    }

    public void RateUsDialogueDisable()
    {
        asourse.PlayOneShot(ButtonClick);
        RateUsDialogueBox.gameObject.SetActive(false);
    }

    public void PlayButtonClickSound()
    {
        asourse.PlayOneShot(ButtonClick);
    }


	public void GotoHome()
	{
		SceneManager.LoadScene(0);
	}

}
