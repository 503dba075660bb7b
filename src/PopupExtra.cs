/*
 * Drives the extra-modes popup, which leads to PvP, Endless, Co-op and a time-limited Halloween
 * event. OnEnable fills the highest-wave, win-rate and rank labels, decides whether the Halloween
 * panel shows, and subscribes to two dispatcher messages that OnDisable unsubscribes. Entering PvP
 * is a two-step handshake: the first valid click sends a CSCanPlayPVP request and sets
 * waitFromServer. A GoToPVP message that arrives while that flag is set unlocks canGoToPVP and
 * routes the player to registration or the PVPMain scene. After that, later clicks route directly
 * without asking the server again.
 */
using DorleNoGame;
using DorleNoGame.Tools;
using OSNet;
using Mp.Pvp;
using System.Collections.Generic;
using I2.Loc;
using TCore;
using SkyGameKit;
using com.ootii.Messages;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class PopupExtra : MonoBehaviour
{
    [SerializeField] UILabel lHighestWave;
    public UILabel lWinrate;
    public UILabel lRank;
    [SerializeField] GameObject popupLoadingPvP;
    public UILabel lProgress;
    public UI2DSprite sProgress;
    public GameObject sProgressBackground;
    public GameObject panelHalloween;
    public UILabel lEndsInHLW;
    /// <summary>
    /// True from the moment a CSCanPlayPVP request is sent until the popup is disabled or a
    /// DisablePopupExtra message arrives; OnGoToPVP ignores replies while it is false, and the PvP
    /// button will not send a second request while it is true.
    /// </summary>
    bool waitFromServer = false;
    /// <summary>
    /// Set only by an accepted GoToPVP reply and never reset in this class, so once it is true
    /// every later PvP click that passes the earlier gates skips the server request.
    /// </summary>
    bool canGoToPVP = false;
    void OnEnable()
    {
        // Subscriptions made here are removed in OnDisable, so the popup reacts to these messages
        // only while it is active.
        MessageDispatcher.AddListener(EventName.PopupExtra.GoToPVP.ToString(), OnGoToPVP, true);
        MessageDispatcher.AddListener(EventName.PopupExtra.DisablePopupExtra.ToString(), OnDisablePopupExtra, true);
        // group win rate
        lHighestWave.text = ScriptLocalization.highest_wave.Replace("%{wave_number}", string.Empty+CacheGame.GetMaxWavesEndlessReached());
        lWinrate.text = ScriptLocalization.win_rate.Replace("%{percent_number}", CachePvp.GetWinrateText());
        lRank.text = ScriptLocalization.rank + ": " + CachePvp.Ranking;

        // time limit halloween event
        CheckShowHalloweenUI();
    }

    void CheckShowHalloweenUI()
    {
        // The event end is a fixed base date plus the remote day count, so raising
        // GetDayFinishEvent by one extends the event by one day.
        System.DateTime dayFinishEvent = new System.DateTime(2018, 11, 1, 0, 0, 0).AddDays(CacheFireBase.GetDayFinishEvent);
        Debug.LogError("Pvp Datetime: " + CachePvp.dateTime + ", Datetime.Now: " + System.DateTime.Now);
        // Both the server-cached time and the device clock must be before the end; if either has
        // reached it, the panel is hidden.
        if (CachePvp.dateTime<dayFinishEvent && System.DateTime.Now < dayFinishEvent)
        {
            panelHalloween.SetActive(true);
            // The label inserts the raw day count into a fixed month/day/year text instead of
            // formatting dayFinishEvent.
            lEndsInHLW.text = ScriptLocalization.end_in.Replace("%{time}", "11/"+ CacheFireBase.GetDayFinishEvent + "/2018");
        }
        else
        {
            panelHalloween.SetActive(false);
        }
    }

    void OnDisable()
    {
        // Clearing the pending flag here means a popup that closes mid-request sends a fresh
        // request the next time PvP is pressed.
        waitFromServer = false;
        MessageDispatcher.RemoveListener(EventName.PopupExtra.GoToPVP.ToString(), OnGoToPVP, true);
        MessageDispatcher.RemoveListener(EventName.PopupExtra.DisablePopupExtra.ToString(), OnDisablePopupExtra, true);
    }
    void OnDisablePopupExtra(IMessage msg)
    {
        // Cancels a pending request, so a GoToPVP reply that arrives afterwards does nothing.
        waitFromServer = false;
    }
    void OnGoToPVP(IMessage msg)
    {
        // Only a reply to a request sent from this popup is acted on. The routing below mirrors
        // the canGoToPVP branch in OnClickBtnPvP: an empty name opens registration, otherwise the
        // player is synced and PVPMain loads.
        if (waitFromServer)
        {
            canGoToPVP = true;
            if (CachePvp.Name == string.Empty)
            {
                PopupManager.Instance.ShowRegisterPopup("pvp");
            }
            else
            {
                PvpUtil.SendUpdatePlayer();
                SceneManager.LoadScene("PVPMain");
            }
        }
    }
    //UI event
	public void OnClickBtnBack () {
        TCore.SoundManager.PlayClickButton();
        gameObject.SetActive (false);
	}
    public void OnClickBtnPvP()
    {
        Debug.Log("canPlayPVP extra: " + CachePvp.CanPlayPvp);
        Debug.Log("RequireLevelPvP extra: " + CachePvp.RequireLevelPlayPvp);
        // Offline ends in a toast.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_network_not_found, duration: 1.5f, fadeDuration: 0.1f);
            return;
        }
        // The normal-mode max level must exceed the requirement. For example, with
        // RequireLevelPlayPvp 10, level 10 is blocked and level 11 passes.
        if (CacheGame.GetMaxLevel("Normal") <= CachePvp.RequireLevelPlayPvp)
        {
            PopupManager.Instance.ShowToast(ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", CachePvp.RequireLevelPlayPvp.ToString()));
            return;
        }
        if (CacheGame.GetTotalCoin() < 100)
        {
            // The first time gold is below 100, a notify popup offers a video for 300 gold, built
            // as one promotion item with index 1 and volume 300. The flag is then set, so later
            // attempts only show the more-gold toast.
            if (CachePvp.isShowPopupVideo)
            {
                PopupManager.Instance.ShowToast(ScriptLocalization.notifi_pvp_more_gold);
            }
            else
            {
                CachePvp.isShowPopupVideo = true;
                List<PromotionItem> promotionItems = new List<PromotionItem>();
                PromotionItem promotionItem = new PromotionItem();
                promotionItem.itemIndex = 1;
                promotionItem.volume = 300;
                promotionItems.Add(promotionItem);
                PopupManager.Instance.ShowNotifyPopup(0, "21", "Xem video ngắn để nhận 300 vàng", string.Empty, 0, promotionItems);
            }
            return;
        }
        if (CachePvp.CanPlayPvp == 1)
        {
            // Even with device internet, PvP needs the NetManager connection.
            if (!NetManager.Instance.IsOnline())
            {
                PopupManager.Instance.ShowToast(ScriptLocalization.notifi_pvp_disconnect_server);
            }
            else if (canGoToPVP)
            {
                if (CachePvp.Name == string.Empty)
                {
                    PopupManager.Instance.ShowRegisterPopup("pvp");
                }
                else
                {
                    PvpUtil.SendUpdatePlayer();
                    SceneManager.LoadScene("PVPMain");
                }
            }
            else if (!waitFromServer)
            {
                waitFromServer = true;
                new CSCanPlayPVP().Send(false);
            }
        }
        else
        {
            PopupManager.Instance.ShowToast(ScriptLocalization.notifi_pvp_coming_soon);
            return;
        }
    }
    public void OnClickBtnHalloween()
    {
        TCore.SoundManager.PlayClickButton();
        // The mode is set before the event popup opens, so that popup starts in Events mode.
        GameContext.modeGamePlay = GameContext.ModeGamePlay.Events;
        PopupManagerDortalor.Instance.ShowHalloweenPopup();
    }
    void OnConnectSuccessed()
    {
        SceneManager.LoadScene("UIPVP");
    }
    void OnConnectFailed()
    {
        PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_failed_to_connect, duration: 1.5f, fadeDuration: 0.1f);
    }
    public void OnClickBtnEndless()
    {
        TCore.SoundManager.PlayClickButton();
        // The requirement is more than 6 cleared levels on the three-difficulty track: 6 shows the
        // unlock toast and 7 opens level select. The toast's number is the same literal 6.
        if (CacheGame.GetMaxLevel3Difficult() > 6)
        {
            GameContext.modeGamePlay = GameContext.ModeGamePlay.EndLess;
            gameObject.SetActive(false);
            PopupManagerDortalor.Instance.ShowSelectLevelPopup();
        }
        else
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_unlock_by_level.Replace("%{level_number}", 6 + string.Empty)
                , duration: 1.38f, fadeDuration: 0.1f);
        }
    }
    public void OnClickBtnCoOp()
    {
        TCore.SoundManager.PlayClickButton();
        // The popup closes and the mode switches to CoOp even when no CoOpModeManager exists, in
        // which case no co-op popup appears.
        gameObject.SetActive(false);
        GameContext.modeGamePlay = GameContext.ModeGamePlay.CoOp;
        if (CoOpModeManager.Instance != null)
        {
            CoOpModeManager.Instance.coopPopupObj.SetActive(true);
        }
    }
}
