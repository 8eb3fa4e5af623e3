/*
 * Drives the menu and in-game UI: it pauses and resumes play, shows a loading screen while a scene
 * loads in the background, records the chosen country, advances to the next level and saves the
 * username. Country buttons hide every highlight object and player model, then show the chosen
 * pair and store the country index in a static field on GOBallOne. The loading methods set mycall,
 * restore Time.timeScale to 1 and start a coroutine that picks the scene from mycall. NextLevel
 * reads the static level number and the stored "Mode" to call the matching LevelSelectionScript
 * methods.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LoadScenesScript : MonoBehaviour
{
    //country Selection
    public GameObject PakBig;
    /// <summary>
    /// Highlight objects, one per country; setFalseSmall hides all six and each Select method then
    /// shows its own.
    /// </summary>
    public GameObject WIBig;
    public GameObject IndiaBig;
    public GameObject AusBig;
    public GameObject BanglaBig;
    public GameObject EngBig;

    // player models for selection
    public GameObject pakistanModel;
    /// <summary>
    /// Player models; DisableAllModels touches all six, so every one must be assigned before it
    /// runs.
    /// </summary>
    public GameObject englandModel;
    public GameObject indiaModel;
    public GameObject westIndiesModel;
    public GameObject bangladeshModel;
    public GameObject australiaModel;


    /// <summary>
    /// Background load started by LoadSceneWithProgressBar and polled each frame for progress.
    /// </summary>
    public AsyncOperation ao;
    public Slider loadingBar;
    public GameObject loadingScreenDialogue;
    public GameObject PauseDialogue;
    public AudioClip ButtonClick;

    public AudioSource asourse;

    public GOBallOne GoBallObj;

    //country select
    public Text countryText;
    //Level Select
    public InputField usernameInput;
    public Text usernameLevelSelection;
    public GameObject LevelSelectionPanel;


    /// <summary>
    /// Picks the scene in LoadSceneWithProgressBar: 1 loads build index 1 and 2 loads build index
    /// 0; NextLevel sets 3.
    /// </summary>
    int mycall = 0;

    public LevelSelectionScript lsScript;
    // Start is called before the first frame update
  
    void Start()
    {
        // Button clicks are played through this AudioSource, so the GameObject needs one.
        asourse = GetComponent<AudioSource>();
        // Stops the device screen from dimming or sleeping while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Found once here; ReturnTimeScaleandStartShoot depends on it, so a GOBallOne must exist
        // in the scene at Start.
        GoBallObj = FindObjectOfType<GOBallOne>();
        // intially set the pakistan model active by default
        if (pakistanModel)
        {
            // The Unity null check above skips this when no models are assigned; otherwise
            // Pakistan shows by default.
            DisableAllModels();
            pakistanModel.SetActive(true);
        } 
    }

    void DisableAllModels()
    {
        pakistanModel.SetActive(false);
        englandModel.SetActive(false);
        indiaModel.SetActive(false);
        westIndiesModel.SetActive(false);
        bangladeshModel.SetActive(false);
        australiaModel.SetActive(false);
    }

    /// <summary>
    /// A time scale of 0 freezes time-scaled movement and timers until PauseButtonOFF sets it back
    /// to 1.
    /// </summary>
    public void PauseButtonOn()
    {
        asourse.PlayOneShot(ButtonClick);
        PauseDialogue.gameObject.SetActive(true);
        Time.timeScale = 0;
    }
   
        public void PauseButtonOFF()
    {
        asourse.PlayOneShot(ButtonClick);
        PauseDialogue.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Loads build index 1 at once, with no loading screen.
    /// </summary>
    public void RestartLevel()
    {
        asourse.PlayOneShot(ButtonClick);
        Application.LoadLevel(1);
    }
    public void HomeButton()
    {
        asourse.PlayOneShot(ButtonClick);
        Application.LoadLevel(0);
    }

    //SELECT COUNTRY
    IEnumerator LoadSceneWithProgressBar()
    {
        // This wait runs on scaled time, which is why each caller sets Time.timeScale to 1 before
        // starting the coroutine; at 0 it would never end.
        yield return new WaitForSeconds(0.1f);
        if (mycall == 1)
        {
            ao = SceneManager.LoadSceneAsync(1);
        }
        else if (mycall == 2)
        {
            print("call2");
            ao = SceneManager.LoadSceneAsync(0);
        }
        // With activation held, Unity stops progress at 0.9 and does not switch scenes until it is
        // allowed.
        ao.allowSceneActivation = false;
        while (!ao.isDone)
        {
            // Adding 0.1 maps the 0 to 0.9 load range onto 0.1 to 1.0; a progress of 0.45 shows
            // 0.55 and 0.9 shows a full bar.
            loadingBar.value = ao.progress + 0.1f;
            if (ao.progress == 0.9f)
            {
                // Progress at 0.9 means loading has finished, so activation is released; the scene
                // then switches and isDone ends the loop.
                ao.allowSceneActivation = true;
            }

            yield return null;
        }
    }
    public void LoadingScreenON()
    {
        mycall = 1;
        Time.timeScale = 1;
        loadingScreenDialogue.gameObject.SetActive(true);
        StartCoroutine(LoadSceneWithProgressBar());
    }
    //timer based gameplay loading
    public void LoadingScreenONTimer()
    {
        mycall = 1;
        Time.timeScale = 1;
        loadingScreenDialogue.gameObject.SetActive(true);
        // Set before the load starts; the field is static, so it survives the scene change for the
        // loaded scene to read.
        MainMenuScript.modeNum = 1;
        StartCoroutine(LoadSceneWithProgressBar());
    }

    public void homeCALL()
    {
        Time.timeScale = 1;
        // Mode 2 sends the coroutine to build index 0.
        mycall = 2;
        loadingScreenDialogue.gameObject.SetActive(true);
        StartCoroutine(LoadSceneWithProgressBar());
    }

    public void setFalseSmall() {
        PakBig.gameObject.SetActive(false);

        IndiaBig.gameObject.SetActive(false);

        AusBig.gameObject.SetActive(false);

        BanglaBig.gameObject.SetActive(false);

        WIBig.gameObject.SetActive(false);

        EngBig.gameObject.SetActive(false);
    }

    public void SelectPAK()
    {
        setFalseSmall();
        PakBig.gameObject.SetActive(true);
        // Country indices: 0 Pakistan, 1 England, 2 India, 3 West Indies, 4 Bangladesh, 5
        // Australia. The field is static, so it persists into the next loaded scene.
        GOBallOne.CountryStaticSelec = 0;

        // update text for selection
        countryText.text = "PAKISTAN";

        // update 3d model for selected player
        DisableAllModels();
        pakistanModel.SetActive(true);
    }
    public void SelectENG()
    {
        setFalseSmall();
        EngBig.gameObject.SetActive(true);

        GOBallOne.CountryStaticSelec = 1;

        // update text for selection
        countryText.text = "ENGLAND";

        // update 3d model for selected player
        DisableAllModels();
        englandModel.SetActive(true);
    }
    public void SelectIndia()
    {
        setFalseSmall();
        IndiaBig.gameObject.SetActive(true);

        GOBallOne.CountryStaticSelec = 2;

        // update text for selection
        countryText.text = "INDIA";

        // update 3d model for selected player
        DisableAllModels();
        indiaModel.SetActive(true);
    }
    public void SelectWI()
    {
        setFalseSmall();
        WIBig.gameObject.SetActive(true);

        GOBallOne.CountryStaticSelec = 3;
        // update text for selection
        countryText.text = "WEST INDIES";

        // update 3d model for selected player
        DisableAllModels();
        westIndiesModel.SetActive(true);
    }
    public void SelectBangla()
    {
        setFalseSmall();
        BanglaBig.gameObject.SetActive(true);

        GOBallOne.CountryStaticSelec = 4;

        // update text for selection
        countryText.text = "BANGLADESH";

        // update 3d model for selected player
        DisableAllModels();
        bangladeshModel.SetActive(true);
    }
    public void SelectAUS()
    {
        setFalseSmall();
        AusBig.gameObject.SetActive(true);

        GOBallOne.CountryStaticSelec = 5;

        // update text for selection
        countryText.text = "AUSTRALIA";

        // update 3d model for selected player
        DisableAllModels();
        australiaModel.SetActive(true);
    }
    public void ReturnTimeScaleandStartShoot()
    {
        // Undoes the time scale of 0 set by PauseButtonOn before shooting resumes.
        Time.timeScale = 1;
        GoBallObj.StartShootingBalls();
    }

    //Select Next Level in Level Completed Dialogue
    public void NextLevel()
    {
        mycall = 3;
        // Level n moves on to Level(n+1) and then re-applies the saved difficulty. For example,
        // after level 3 it calls Level4 and then EasyButtonClicked when "Mode" is 0. Levels
        // outside 1 to 9 change nothing, and a "Mode" other than 0 or 1 sets no difficulty.
        if (LevelSelectionScript.levelSelectedNum == 1)
        {
            lsScript.Level2();
            // GetInt returns 0 for a missing key, so with no saved mode this takes the easy
            // branch.
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                lsScript.EasyButtonClicked();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                lsScript.HardButtonClicked();
            }
        }
        else if (LevelSelectionScript.levelSelectedNum == 2)
        {
            lsScript.Level3();
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                lsScript.EasyButtonClicked();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                lsScript.HardButtonClicked();
            }
        }

        else if (LevelSelectionScript.levelSelectedNum == 3)
        {
            lsScript.Level4();
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                lsScript.EasyButtonClicked();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                lsScript.HardButtonClicked();
            }
        }

        else if (LevelSelectionScript.levelSelectedNum == 4)
        {
            lsScript.Level5();
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                lsScript.EasyButtonClicked();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                lsScript.HardButtonClicked();
            }
        }

        else if (LevelSelectionScript.levelSelectedNum == 5)
        {
            lsScript.Level6();
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                lsScript.EasyButtonClicked();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                lsScript.HardButtonClicked();
            }
        }

        else if (LevelSelectionScript.levelSelectedNum == 6)
        {
            lsScript.Level7();
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                lsScript.EasyButtonClicked();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                lsScript.HardButtonClicked();
            }
        }

        else if (LevelSelectionScript.levelSelectedNum == 7)
        {
            lsScript.Level8();
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                lsScript.EasyButtonClicked();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                lsScript.HardButtonClicked();
            }
        }

        else if (LevelSelectionScript.levelSelectedNum == 8)
        {
            lsScript.Level9();
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                lsScript.EasyButtonClicked();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                lsScript.HardButtonClicked();
            }
        }

        else if (LevelSelectionScript.levelSelectedNum == 9)
        {
            lsScript.Level10();
            if (PlayerPrefs.GetInt("Mode") == 0)
            {
                lsScript.EasyButtonClicked();
            }
            else if (PlayerPrefs.GetInt("Mode") == 1)
            {
                lsScript.HardButtonClicked();
            }
        }
    }

    //Level Selecton
    public void CountrySelectNext()
    {
        // The name is saved first and then read back for the level-selection label, so the label
        // shows the stored value.
        PlayerPrefs.SetString("username",usernameInput.text);
        usernameLevelSelection.text = PlayerPrefs.GetString("username", string.Empty);
    }

    public void CountrySelectBack()
    {
       
        
    }
}
