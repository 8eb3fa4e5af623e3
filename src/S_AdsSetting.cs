/// <summary>
/// Holds the rewarded-video button waiting for its reward.
/// </summary>
public static class S_AdsSetting
{
    public static S_Rewardedvideo reward_obj;
}
