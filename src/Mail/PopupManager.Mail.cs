using System.Collections.Generic;
using com.ootii.Messages;

namespace DorleNoGame.Tools
{
    /// <summary>The claim, ranking and mail popups.</summary>
    public partial class PopupManager
    {
        /// <summary>True while the ranking popup shows the PvP ranks.</summary>
        public bool isRankPVP;

        /// <summary>Shows the claim popup with the rewards; GetRewardConfirm grants them.</summary>
        public void ShowClaimPopup(List<ItemVolumeFalconMail> items)
        {
            popupClaim.SetActive(true);
            popupClaim.GetComponent<PopupClaim>().GetReward(items);
        }
        public void HideClaimPopup() { popupClaim.SetActive(false); }

        /// <summary>Shows the ranking popup on the world tab, loaded afresh.</summary>
        public void ShowRankingPopup()
        {
            popupRanking.SetActive(true);
            MessageDispatcher.SendMessage(this, EventName.LoadLeaderboard.LoadWorldRank.ToString(), 1, 0f);
        }
        public void ShowMailPopup() { popupMail.SetActive(true); }
    }
}
