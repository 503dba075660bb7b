/*
 * Wraps the ad network's rewarded-video and interstitial calls. Callbacks queue in two lists until
 * a show takes them, so each callback belongs to exactly one rewarded show.
 */
using System;
using System.Collections.Generic;
using AdNetwork;

namespace DorleNoGame.Tools
{
    /// <summary>
    /// Shows rewarded videos through the ad network. Listeners added before a show are called once
    /// when that video ends, then forgotten.
    /// </summary>
    public class OsAdsManager : PersistentSingleton<OsAdsManager>
    {
        /// <summary>
        /// Each member's name is sent verbatim as the placement name, so renaming a member changes
        /// the string the ad network receives.
        /// </summary>
        public enum LocationClickVideo { btn_video_Top, btn_video_LuckyWheel, btn_video_EndGame, btn_video_X2CoinWin }

        private readonly List<Action> rewardedListeners = new List<Action>();
        private readonly List<Action> closedListeners = new List<Action>();

        public bool isRewardedVideoAvailable()
        {
            return Advertisement.IsRewardedVideoReady();
        }

        public void AddRewardedListenner(Action callback)
        {
            rewardedListeners.Add(callback);
        }

        public void AddClosedListenner(Action callback)
        {
            closedListeners.Add(callback);
        }

        public void ShowRewardedAds(LocationClickVideo location)
        {
            // The copies are taken before the lists are cleared, so the lambdas keep this show's
            // listeners. A listener added while this video plays waits for the next show. Both
            // lists are emptied whether or not the ad network then shows a video.
            Action[] rewarded = rewardedListeners.ToArray();
            Action[] closed = closedListeners.ToArray();
            rewardedListeners.Clear();
            closedListeners.Clear();
            Advertisement.ShowRewardedVideo(location.ToString(),
                () => { foreach (Action listener in rewarded) listener(); },
                () => { foreach (Action listener in closed) listener(); });
        }

        // Full-screen ads shown between scenes.
        public enum LocationClickInterstitial { btn_Inter_RetryWin, btn_Inter_NextWin }

        public void ShowInterstitialAds(LocationClickInterstitial location)
        {
            // The placement is the member's name, for example "btn_Inter_NextWin".
            Advertisement.ShowInterstitial(location.ToString());
        }
    }
}
