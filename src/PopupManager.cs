using System.Collections.Generic;
using UnityEngine;
using com.ootii.Messages;

namespace DorleNoGame.Tools
{
    /// <summary>
    /// Opens and closes the popups kept across scenes: each Show/Hide activates or deactivates the
    /// popup object it holds, and each Is…Active asks whether that object is showing.
    /// </summary>
    public class PopupManager : PersistentSingleton<PopupManager>
    {
        public GameObject popupSync;
        public GameObject popupNotify;
        public GameObject popupClaim;
        public GameObject popupVideoReward;
        public GameObject popupInvite;
        public GameObject popupClan;
        public GameObject popupGloryChest;
        public GameObject popupProfile;
        public GameObject popupRanking;
        public GameObject popupRegister;
        public GameObject popupVipInfo;
        public GameObject popupVip;
        public GameObject popupCongratulationVip;
        public GameObject popupMail;
        public GameObject popupPromotion;
        /// <summary>The message of the notify popup.</summary>
        public UILabel lNotifyMessage;

        private static bool IsActive(GameObject popup)
        {
            return popup != null && popup.activeInHierarchy;
        }

        public bool IsSyncPopupActive() { return IsActive(popupSync); }
        public bool IsNotifyPopupActive() { return IsActive(popupNotify); }
        public bool IsClaimPopupActive() { return IsActive(popupClaim); }
        public bool IsVideoRewardPopupActive() { return IsActive(popupVideoReward); }
        public void HideVideoRewardPopup() { popupVideoReward.SetActive(false); }
        public bool IsInvitePopupActive() { return IsActive(popupInvite); }
        public void HideInvitePopup() { popupInvite.SetActive(false); }
        public bool IsClanPopupActive() { return IsActive(popupClan); }
        public bool IsGloryChestPopupActive() { return IsActive(popupGloryChest); }
        public bool IsProfilePopupActive() { return IsActive(popupProfile); }
        public void HideProfilePopup() { popupProfile.SetActive(false); }
        public bool IsRankingPopupActive() { return IsActive(popupRanking); }
        public void HideRankingPopup() { popupRanking.SetActive(false); }
        public bool IsRegisterPopupActive() { return IsActive(popupRegister); }
        public void HideRegisterPopup() { popupRegister.SetActive(false); }
        public bool IsVipInfoActive() { return IsActive(popupVipInfo); }
        public void HideVipInfo() { popupVipInfo.SetActive(false); }
        public void ShowVipPopup() { popupVip.SetActive(true); }
        public bool IsVipPopupActive() { return IsActive(popupVip); }
        public void HideVipPopup() { popupVip.SetActive(false); }
        public bool IsCongratulationVipActive() { return IsActive(popupCongratulationVip); }
        public void HideCongratulationVip() { popupCongratulationVip.SetActive(false); }
        public bool IsMailPopupActive() { return IsActive(popupMail); }
        public void HideMailPopup() { popupMail.SetActive(false); }
        public void HidePromotionPopup() { popupPromotion.SetActive(false); }

        /// <summary>
        /// Shows the notify popup with the message; data and promotion items describe the offer.
        /// </summary>
        public void ShowNotifyPopup(int id, string data, string message, string url, int type, List<PromotionItem> promotionItems)
        {
            lNotifyMessage.text = message;
            popupNotify.SetActive(true);
        }

        // The toast and the name-register popup of the popups kept across scenes.
        /// <summary>The toast that ShowToast copies for each message.</summary>
        public NotificationText notificationToast;

        /// <summary>Shows a toast with the text; it takes itself away after a moment.</summary>
        public void ShowToast(string text)
        {
            NotificationText toast = Instantiate(notificationToast, transform);
            toast.gameObject.SetActive(true);
            toast.ShowTextNotifiClickButton(text, false);
        }

        /// <summary>Asks the player for a name; from says which screen asked ("pvp").</summary>
        public void ShowRegisterPopup(string from) { popupRegister.SetActive(true); }

        // The claim, ranking and mail popups.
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
