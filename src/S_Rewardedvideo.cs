/*
 * Stores a reward key, asks S_Ads to play a rewarded video, and shows a fallback dialog if it
 * returns false. RewardSuccess later reads that key to run the matching reward, such as unlocking
 * a level or reviving.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
public class S_Rewardedvideo : MonoBehaviour {


	public GameObject NovideoAvlaible_Dialog;
	/// <summary>
	/// Static, so every instance shares one key and the latest ShowRewardedVideo call wins.
	/// </summary>
	private static string Name;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void RewardSuccess()
    {

		
		// Unset or unmatched keys do nothing.
		if (Name == null)
		{
			return;
		}

        switch (Name)
		{
			case "earncoin":
				print("earncoins:");
				break;
			case "player1":
				print("player1>>>>>>>>>" + gameObject.name);
				break;
			case "LevelUn":
				MainMenuScript.mms.UnLevel();
				break;
			case "ReviveLevel":
				print("doneee");
                LevelManager.instance.LevelRevive();

				break;
			default:
				break;
		}
	}

	public void ShowRewardedVideo(string RewardName)
	{
		Name = RewardName;
		S_AdsSetting.reward_obj = this;
		if (!S_Ads.instance.ShowRewardedVideo())
		{
			if (NovideoAvlaible_Dialog != null)
			{
				NovideoAvlaible_Dialog.SetActive(true);
			}
		}

	}
}
