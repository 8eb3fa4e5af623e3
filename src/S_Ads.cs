using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads and shows the rewarded video; the reward goes to S_AdsSetting.reward_obj.
/// </summary>
public class S_Ads : MonoBehaviour
{
    public static S_Ads instance;
    public string rewardedAdUnitId;
    RewardedAd rewardedAd;

    private void Awake()
    {
        instance = this;
        LoadRewardedVideo();
    }

    void LoadRewardedVideo()
    {
        RewardedAd.Load(rewardedAdUnitId, new AdRequest(), (ad, error) => rewardedAd = ad);
    }

    /// <summary>
    /// False when no rewarded video is ready; otherwise shows it and loads the next one.
    /// </summary>
    public bool ShowRewardedVideo()
    {
        if (rewardedAd == null || !rewardedAd.CanShowAd())
        {
            return false;
        }
        rewardedAd.Show(reward => S_AdsSetting.reward_obj.RewardSuccess());
        LoadRewardedVideo();
        return true;
    }
}
