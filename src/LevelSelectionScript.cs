/*
 * Saves the chosen level and the easy or hard mode in PlayerPrefs and statics, then loads a scene
 * in the background behind a loading bar. A level button sets the level number and ball count and
 * shows the mode panel. A mode button saves Mode and calls LoadingScreenON, which picks build
 * index 1 and starts the loading coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour
{
    

    public static int levelSelectedNum;

    public AsyncOperation ao;
	public Slider loadingBar;

	public GameObject loadingScreenDialogue;

    /// <summary>
    /// Selects the scene for LoadSceneWithProgressBar: 1 loads build index 1 and 2 loads index 0.
    /// LoadingScreenON sets it to 1.
    /// </summary>
    int mycall;
    
    public GameObject easyHardPanel;

	IEnumerator LoadSceneWithProgressBar(){
        yield return new WaitForSeconds(0.1f);
        if(mycall==1)
        {
		    ao = SceneManager.LoadSceneAsync(1);
        }
        else if(mycall==2)
        {
            print("call2");
            ao = SceneManager.LoadSceneAsync(0);
        }
		// While activation is held back, Unity stops progress at 0.9. The bar can fill while the
		// new scene stays hidden.
		ao.allowSceneActivation = false;
		while (ao.isDone==false) {
			// The added 0.1 makes the bar read 1.0 when progress reaches its 0.9 ceiling; for
			// example, 0.45 shows as 0.55.
			loadingBar.value = ao.progress+0.1f;
			if (ao.progress==0.9f) {
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
    public void LoadingScreenON()
    {
        mycall=1;
		// WaitForSeconds uses scaled time, so a time scale left at zero would stall the coroutine.
		Time.timeScale = 1f;
		loadingScreenDialogue.gameObject.SetActive(true);//Enable this only when u r having ONLY 2 SCENES
		StartCoroutine(LoadSceneWithProgressBar());
    }
    public void Level1()
    {
        levelSelectedNum=1;
		// Every level method follows this pattern. The ball count falls from 5 at level 1 to 1
		// from level 5 onward.
		GOBallOne.remainingBallsCount=5;
		PlayerPrefs.SetInt("LevelNo",1);
		if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }
    public void Level2()
    {
        levelSelectedNum=2;
		GOBallOne.remainingBallsCount=4;
		PlayerPrefs.SetInt("LevelNo",2);
			if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }
    public void Level3()
    {
        levelSelectedNum=3;
		GOBallOne.remainingBallsCount=3;
		PlayerPrefs.SetInt("LevelNo",3);
		print("clicked...");
			if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }
    public void Level4()
    {
        levelSelectedNum=4;
		GOBallOne.remainingBallsCount=2;
		PlayerPrefs.SetInt("LevelNo",4);
			if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }
     public void Level5()
    {
        levelSelectedNum=5;
		GOBallOne.remainingBallsCount=1;
		PlayerPrefs.SetInt("LevelNo",5);
			if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }
    public void Level6()
    {
		
        levelSelectedNum=6;
		GOBallOne.remainingBallsCount=1;
		PlayerPrefs.SetInt("LevelNo",6);
		if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }
    public void Level7()
    {
        levelSelectedNum=7;
		GOBallOne.remainingBallsCount=1;
		PlayerPrefs.SetInt("LevelNo",7);
			if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }
    public void Level8()
    {
        levelSelectedNum=8;
		GOBallOne.remainingBallsCount=1;
		PlayerPrefs.SetInt("LevelNo",8);
			if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }
     public void Level9()
    {
		
        levelSelectedNum=9;
		GOBallOne.remainingBallsCount=1;
		PlayerPrefs.SetInt("LevelNo",9);
			if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }
    public void Level10()
    {
        levelSelectedNum=10;
		GOBallOne.remainingBallsCount=1;
		PlayerPrefs.SetInt("LevelNo",10);
		
			if(easyHardPanel)
        {
            easyHardPanel.SetActive(true);
        }
    }


    public void EasyButtonClicked()
    {
        // Easy is stored as Mode 0 and hard as Mode 1 before loading starts.
        PlayerPrefs.SetInt("Mode",0);
        LoadingScreenON();
        
    }

    public void HardButtonClicked()
    {
        PlayerPrefs.SetInt("Mode",1);

        LoadingScreenON();

    }



}
