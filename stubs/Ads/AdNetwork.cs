// Stand-in for the ad network under the game's OsAdsManager: a rewarded video is always ready and finishes at once.
using System;
using System.Collections.Generic;

namespace AdNetwork
{
    public static class Advertisement
    {
        /// <summary>Placements shown, in order (recorded only).</summary>
        public static readonly List<string> shown = new List<string>();
        public static bool IsRewardedVideoReady() { return true; }
        public static void ShowRewardedVideo(string placement, Action onRewarded, Action onClosed)
        {
            shown.Add(placement);
            onRewarded?.Invoke();
            onClosed?.Invoke();
        }
        public static void ShowInterstitial(string placement) { shown.Add(placement); }
    }
}
