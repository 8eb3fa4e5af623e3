// Stand-in for the Google Mobile Ads SDK and its ad network, which are not here: one rewarded video,
// ready unless a test says otherwise, that counts as watched to the end when shown and pays its
// reward to the callback it was given.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class Reward { }

    public class RewardedAd
    {
        /// <summary>Whether the network has a video to give; only a test sets it false.</summary>
        public static bool available = true;
        bool shown;

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, string> adLoadCallback)
        {
            if (available) adLoadCallback(new RewardedAd(), null);
            else adLoadCallback(null, "No fill");
        }

        public bool CanShowAd() { return available && !shown; }

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            shown = true;
            userRewardEarnedCallback(new Reward());
        }
    }
}
