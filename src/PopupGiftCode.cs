/*
 * Redeems a gift code typed by the player. ButtonSubmit builds a lookup URL and a success-report
 * URL from the base URL and the input, then starts GetDataServer, which fetches JSON and parses it
 * into GiftCodeData. CallBackGiftCode branches on the reply's code. On 1 it grants each listed
 * gift through AddGiftToPlayer, gathers the line each grant leaves in notifiGetOneTypeGift into
 * one toast, and posts to the success URL. On 100, 101 or 102 it shows an error toast.
 */
using I2.Loc;
using JsonFx.Json;
using DorleNoGame.Tools;
using SkyGameKit;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class PopupGiftCode : MonoBehaviour
{
    /// <summary>
    /// Holds the last parsed server reply; it is set only in GetDataServer after a request without
    /// errors.
    /// </summary>
    public PopupGiftCode.GiftCodeData giftCodeData
    {
        get;
        set;
    }

    private void Start()
    {
        // Replaces the serialized default of linkHttpRemote, so submits made after Start use this
        // URL.
        this.linkHttpRemote = CacheFireBase.GetUrlGiftCode;
    }

    private void OnEnable()
    {
        // Each time the popup is shown, the input is submitted, cleared and deselected, so it
        // opens with an empty, unfocused field.
        this.uiInputScript.Submit();
        this.uiInputScript.value = string.Empty;
        this.uiInputScript.isSelected = false;
    }

    public void ButtonSubmit()
    {
        Debug.Log("linkGiftCode: " + this.linkHttpRemote);
        // Submits are ignored while the popup manager is not ready to show a notification.
        if (!PopupManagerDortalor.Instance.readyShowNotifi)
        {
            return;
        }
        // Codes need at least six characters. For example, "ABCDE" (length 5) only shows the
        // enter-gift-code toast and sends nothing.
        if (this.uiInputScript.value.Length > 5)
        {
            this.textGet = this.linkHttpRemote + "/rest/giftcode/" + this.uiInputScript.value;
            // The redeemer id after "/by/" is FBGetUserID when that returns non-null, otherwise
            // CachePvp.MyInfo.code.
            if (SocialManager.Instance.FBGetUserID() != null)
            {
                this.textUpSuccess = string.Concat(new string[]
                {
                    this.linkHttpRemote,
                    "/rest/giftcode/",
                    this.uiInputScript.value,
                    "/by/",
                    SocialManager.Instance.FBGetUserID()
                });
            }
            else
            {
                this.textUpSuccess = this.linkHttpRemote + "/rest/giftcode/" + this.uiInputScript.value + "/by/" + CachePvp.MyInfo.code;
            }
            // StartCoroutine runs GetDataServer up to its first yield before returning. By then
            // the coroutine has copied textUpSuccess and sent its request, before the input below
            // is cleared.
            base.StartCoroutine("GetDataServer", this.textGet);
            this.uiInputScript.Submit();
            this.uiInputScript.value = string.Empty;
            this.uiInputScript.isSelected = false;
        }
        else
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_enter_giftcode, false, 1.31f, 0.1f);
        }
    }

    public void BackButton()
    {
        TCore.SoundManager.PlayClickButton();
        base.gameObject.SetActive(false);
    }

    private IEnumerator GetDataServer(string textGet)
    {
        // The success link of this code, kept while the lookup runs, as a second submit changes
        // the field.
        string textUpSuccess = this.textUpSuccess;
        using (UnityWebRequest www = UnityWebRequest.Get(textGet))
        {
            yield return www.SendWebRequest();
            // Network and HTTP errors both end in the same network-error toast and skip the
            // callback.
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_network_error, false, 1.31f, 0.1f);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                // JsonFx fills GiftCodeData's code, message and data fields from the reply by
                // name.
                this.giftCodeData = JsonReader.Deserialize<PopupGiftCode.GiftCodeData>(www.downloadHandler.text);
                // Restores this lookup's success link, so CallBackGiftCode reports the code that
                // was actually looked up even if another submit overwrote the field meanwhile.
                this.textUpSuccess = textUpSuccess;
                this.CallBackGiftCode(this.giftCodeData);
            }
        }
    }

    private IEnumerator UpSuccessToServer(string textPost)
    {
        // The redemption is carried in the URL. The form holds one fixed field, and the result is
        // only logged, never shown to the player.
        WWWForm form = new WWWForm();
        form.AddField("myField", "myData");
        using (UnityWebRequest www = UnityWebRequest.Post(textPost, form))
        {
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log("Form upload complete!");
            }
        }
    }

    private void CallBackGiftCode(PopupGiftCode.GiftCodeData giftCodeData)
    {
        // Codes other than 1, 100, 101 and 102 match no case, so they produce no toast and no
        // grant.
        switch (giftCodeData.code)
        {
            case 1:
                Debug.Log("Length: " + giftCodeData.data);
                Debug.Log("Length: " + giftCodeData.data.Length);
                // With an empty data array nothing is granted or shown, yet the success link below
                // is still posted.
                if (giftCodeData.data.Length > 0)
                {
                    // The %{reward} placeholder becomes a space and each gift's line is appended
                    // after it. For example, two gifts keep the toast up for 1.31 + 2 × 0.5 = 2.31
                    // seconds.
                    string text = ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " ");
                    for (int i = 0; i < giftCodeData.data.Length; i++)
                    {
                        this.AddGiftToPlayer(giftCodeData.data[i].giftName, giftCodeData.data[i].giftNumber);
                        // AddGiftToPlayer leaves its text in notifiGetOneTypeGift, so this append
                        // must come after that call.
                        text += this.notifiGetOneTypeGift;
                    }
                    PopupManagerDortalor.Instance.ShowTextNotifiToast(text, true, 1.31f + giftCodeData.data.Length * 0.5f, 0.1f);
                }
                // Posted after the gifts are granted locally; the outcome of the post does not
                // change the grants.
                base.StartCoroutine("UpSuccessToServer", this.textUpSuccess);
                break;
            case 100:
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_giftcode_notfound, false, 1.31f, 0.1f);
                break;
            case 101:
                PopupManagerDortalor.Instance.ShowTextNotifiToast("The giftcode is unpublished", false, 1.31f, 0.1f);
                break;
            case 102:
                PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_giftcode_used, false, 1.31f, 0.1f);
                break;
        }
    }

    private void AddGiftToPlayer(string giftType, int numGift)
    {
        // Reset first, so an unrecognized giftType grants nothing and adds nothing to the toast.
        this.notifiGetOneTypeGift = string.Empty;
        switch (giftType)
        {
            case "RemoveAds":
                CacheGame.SetUsedInapp(1);
                // A remove-ads grant adds no line to the toast.
                this.notifiGetOneTypeGift = string.Empty;
                break;
            case "Gold":
                // The currency is added only when PanelCoinGem.Instance exists, but the toast line
                // is written either way.
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(numGift, "GiftCode", "unknown");
                }
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " gold";
                break;
            case "Gem":
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(numGift, "GiftCode", "unknown");
                }
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " gem";
                break;
            case "PowerUp":
                // Item counts are read, raised by numGift and written back.
                CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + numGift);
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " PowerUp Item";
                break;
            case "EMP":
                CacheGame.SetTotalItemActiveSkill(CacheGame.GetTotalItemActiveSkill() + numGift);
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " Skill Item";
                break;
            case "Life":
                CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + numGift);
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " Life Item";
                break;
            case "Plane":
                // For Plane and Wingman, numGift is the id to unlock and select, not a count; the
                // shown name comes from the sheet entry for that id.
                CacheGame.SetSpaceShipIsUnlocked(numGift, 1);
                CacheGame.SetSpaceShipUserSelected(numGift);
                this.notifiGetOneTypeGift = Environment.NewLine + "Unlock " + AircraftSheet.Get(numGift).name;
                break;
            case "Wingman":
                CacheGame.SetWingManIsUnlocked(numGift, 1);
                CacheGame.SetWingManLeftUserSelected(numGift);
                this.notifiGetOneTypeGift = Environment.NewLine + "Unlock " + WingmanSheet.Get(numGift).name;
                break;
            case "InfinityPack":
                CacheGame.SetBuyInfinityPack(1);
                this.notifiGetOneTypeGift = Environment.NewLine + " InfinityPack";
                break;
            case "VipPoint":
                CachePvp.myVipPoint += numGift;
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " VipPoint";
                break;
            case "LuckywheelTicket":
                ZaltebexCacheGame.AddSpinTickets(numGift);
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " Tickets";
                break;
            case "CardAircraft1":
                // Each card case adds numGift to the stored count for one fixed aircraft type,
                // passing "GiftCode" and the type name. For example, 3 cards with 5 stored gives
                // 8.
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.BataFD, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.BataFD) + numGift, "GiftCode", string.Empty, AircraftTypeEnum.BataFD.ToString());
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " " + AircraftTypeEnum.BataFD.ToString() + " cards";
                break;
            case "CardAircraft2":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.SkyWraith, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.SkyWraith) + numGift, "GiftCode", string.Empty, AircraftTypeEnum.SkyWraith.ToString());
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " " + AircraftTypeEnum.SkyWraith.ToString() + " cards";
                break;
            case "CardAircraft3":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.FuryOfAres, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.FuryOfAres) + numGift, "GiftCode", string.Empty, AircraftTypeEnum.FuryOfAres.ToString());
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " " + AircraftTypeEnum.FuryOfAres.ToString() + " cards";
                break;
            case "CardAircraft6":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.MacBird, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.MacBird) + numGift, "GiftCode", string.Empty, AircraftTypeEnum.MacBird.ToString());
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " " + AircraftTypeEnum.MacBird.ToString() + " cards";
                break;
            case "CardAircraft7":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.TwilightX, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.TwilightX) + numGift, "GiftCode", string.Empty, AircraftTypeEnum.TwilightX.ToString());
                this.notifiGetOneTypeGift = Environment.NewLine + numGift + " " + AircraftTypeEnum.TwilightX.ToString() + " cards";
                break;
            case "PremiumPack":
                ZaltebexCacheGame.SetAlreadyPurchasePremiumPack(true);
                // Expiry is seven days from the device's local clock at the moment of redemption.
                ZaltebexCacheGame.SetPremiumPackExpiredTime(DateTime.Now.AddDays(7.0));
                this.notifiGetOneTypeGift = Environment.NewLine + "Premium Pack";
                break;
        }
    }

    /// <summary>
    /// Serialized default base URL; Start overwrites it.
    /// </summary>
    public string linkHttpRemote = "http://rewards.example:8686/service";

    public UIInput uiInputScript;

    private string linkHttpPost;

    /// <summary>
    /// Lookup URL: base, then "/rest/giftcode/", then the typed code.
    /// </summary>
    private string textGet;

    /// <summary>
    /// Lookup URL plus "/by/" and the redeemer id; posted only after a reply with code 1.
    /// </summary>
    private string textUpSuccess;

    /// <summary>
    /// Line produced by the latest AddGiftToPlayer call. It starts with a newline, so each gift
    /// sits on its own toast line.
    /// </summary>
    private string notifiGetOneTypeGift;

    /// <summary>
    /// Shape of the JSON reply: code selects the outcome in CallBackGiftCode, and data lists gifts
    /// by name and number.
    /// </summary>
    public class GiftCodeData
    {
        public class Data
        {
            public string giftName;

            /// <summary>
            /// A count for most gift names, but an id for Plane and Wingman.
            /// </summary>
            public int giftNumber;
        }

        public int code;

        public string message;

        public PopupGiftCode.GiftCodeData.Data[] data;
    }
}
