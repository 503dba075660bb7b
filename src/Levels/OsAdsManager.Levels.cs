using AdNetwork;

namespace DorleNoGame.Tools
{
    /// <summary>
    /// Full-screen ads shown between scenes.
    /// </summary>
    public partial class OsAdsManager
    {
        public enum LocationClickInterstitial { btn_Inter_RetryWin, btn_Inter_NextWin }

        public void ShowInterstitialAds(LocationClickInterstitial location)
        {
            Advertisement.ShowInterstitial(location.ToString());
        }
    }
}
