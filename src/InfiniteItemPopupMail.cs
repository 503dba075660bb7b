/*
 * Drives one pooled row of a scrolling mail list. SetData fills the row from a FalconMail: sender,
 * avatar, VIP badge, date, up to three reward icons and the message text. It also chooses which
 * action buttons show. The InfiniteListPopupMail populator owns the shared per-data-index lists of
 * row heights, Y positions and read-more flags, and this row writes into them. Expanding or
 * collapsing the message changes the row height, and Reposition then restacks this row and every
 * later one. Button handlers move the row between its action, delete-confirm and claimed states
 * and report deletes and claims back to the populator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.ootii.Messages;
using DorleNoGame.Tools;
using SkyGameKit;
using TCore;
using UnityEngine;

/// <summary>
/// Each instance is one recycled row, so every piece of per-mail state (avatar, buttons, fades,
/// heights) must be reset in SetData, or the previous mail's look carries over.
/// </summary>
public class InfiniteItemPopupMail : MonoBehaviour
{
    /// <summary>
    /// Also the widget tested for visibility against the clipping panel. Its height is 234 when
    /// collapsed and grows by the message's extra height when expanded.
    /// </summary>
    public UISprite sBackground;
    /// <summary>
    /// Its Y size is kept 20 units taller than sBackground (254 against 234) in both collapsed and
    /// expanded layouts, and the same value is stored as the row height in the populator.
    /// </summary>
    public BoxCollider boxCollider;
    public UISprite sStarSystem;
    public UISprite sSmallFrame;
    public UI2DSprite sAvatar;
    public UILabel lName;
    public UILabel lDate;
    public UISprite sVipIcon;
    public GameObject buttonReadmore;
    public GameObject buttonReadless;
    public UILabel lMessage;
    /// <summary>
    /// sAwards, sAwardsFade and lAwards are parallel reward slots. SetData loops lAwards with the
    /// length of sAwards, so lAwards must have at least as many entries.
    /// </summary>
    public UISprite[] sAwards;
    /// <summary>
    /// Overlays shown on every reward slot once the mail's gifts are claimed, and hidden while
    /// hasClaimed is 0.
    /// </summary>
    public GameObject[] sAwardsFade;
    public UILabel[] lAwards;
    /// <summary>
    /// SetData, ButtonDelete and bNoConfirmDelete switch the buttons below as a group: the action
    /// buttons, the delete button and the Yes/No delete-confirm pair.
    /// </summary>
    public GameObject buttonDelete;
    public GameObject buttonClaim;
    public GameObject buttonClaimed;
    public GameObject buttonGoUrl;
    public GameObject buttonGoShop;
    public GameObject buttonDoNoThing;
    public GameObject buttonYesConfirm;
    public GameObject buttonNoConfirm;

    /// <summary>
    /// Owner of the shared lists this row reads and writes by itemDataIndex: heights, Y positions
    /// and read-more flags.
    /// </summary>
    public InfiniteListPopupMail listPopulator;
    /// <summary>
    /// Set to an empty string for system mails, so OnRefreshAvatar leaves the default avatar in
    /// place.
    /// </summary>
    public string facebookID;
    /// <summary>
    /// Clipping panel used by CheckVisibility and verifyVisibility to decide whether the background
    /// is on screen.
    /// </summary>
    public UIPanel panel;
    
    /// <summary>
    /// Index of this row within the populator's pool (itemsPoolPopupMail). It is used to find this
    /// row's own transform and to report the row as invisible.
    /// </summary>
    public int itemNumber;
    /// <summary>
    /// Index of the mail in the populator's data-ordered lists. It is the key for heights,
    /// positions, read-more flags and deletion.
    /// </summary>
    public int itemDataIndex;
    /// <summary>
    /// Expanded state of the message. SetData reads it to choose between the full-height layout and
    /// the fixed 43-unit clamped layout.
    /// </summary>
    public bool isOpened;
    /// <summary>
    /// While set, SetData only deactivates the row and fills nothing.
    /// </summary>
    public bool isDeleted;

    /// <summary>
    /// Sprite names in the UI atlas for each reward kind. SetData picks one per reward key, and for
    /// planes, drones and equipment it picks one per item value.
    /// </summary>
    private const string COIN_GIFT_SPRITE_NAME = "icon_coin";
    private const string GEM_GIFT_SPRITE_NAME = "icon_daily_quest_gem";
    private const string POWER_UP_GIFT_SPRITE_NAME = "icon_powerup";
    private const string EMP_GIFT_SPRITE_NAME = "icon_dailyquest_enegy";
    private const string LIFE_GIFT_SPRITE_NAME = "icon_life";
    private const string PLANE1_GIFT_SPRITE_NAME = "hangar_main1";
    private const string PLANE2_GIFT_SPRITE_NAME = "hangar_main3";
    private const string PLANE3_GIFT_SPRITE_NAME = "hangar_main2";
    private const string PLANE4_GIFT_SPRITE_NAME = "hangar_main_xmas_2";
    private const string PLANE5_GIFT_SPRITE_NAME = "hangar_main_xmas_1";
    private const string PLANE6_GIFT_SPRITE_NAME = "hangar_main5";
    private const string PLANE7_GIFT_SPRITE_NAME = "hangar_main4";
    private const string DRONE1_GIFT_SPRITE_NAME = "hangar_drone_1";
    private const string DRONE2_GIFT_SPRITE_NAME = "hangar_drone_2";
    private const string DRONE3_GIFT_SPRITE_NAME = "hangar_drone_3";
    private const string DRONE4_GIFT_SPRITE_NAME = "hangar_drone_4";
    private const string DRONE5_GIFT_SPRITE_NAME = "hangar_drone_5";
    private const string SUPER_WEAPON_1_GIFT_SPRITE_NAME = "hangar_2ndWp_B";
    private const string SUPER_WEAPON_2_GIFT_SPRITE_NAME = "hangar_2ndWp_S";
    private const string SUPER_WEAPON_3_GIFT_SPRITE_NAME = "hangar_2ndWp_R";
    private const string SUPER_WEAPON_4_GIFT_SPRITE_NAME = "hangar_2ndWp_E";
    private const string CARD_A0 = "card_A0";
    private const string CARD_A1 = "card_A1";
    private const string CARD_A2 = "card_A2";
    private const string CARD_A3 = "card_A3";
    private const string CARD_A4 = "card_A4";
    private const string CARD_A5 = "card_A5";
    private const string CARD_D0 = "card_D0";
    private const string CARD_D1 = "card_D1";
    private const string CARD_D2 = "card_D2";
    private const string CARD_D3 = "card_D3";
    private const string CARD_D4 = "card_D4";
    private const string CARD_D5 = "card_D5";
    private const string ITEM_VIP_POINT = "item_VIPpoint";
    private const string ITEM_TICKET = "icon_ticket";
    private const string ITEM_PREMIUM_PACK = "item_premium_pack";

    /// <summary>
    /// Starts true, so the first visibility check that finds the row off screen counts as a change
    /// and frees the row.
    /// </summary>
    private bool isVisible = true;
    /// <summary>
    /// The mail last passed to SetData. The button handlers read its id, action and items, and
    /// change its hasConfirm and hasClaimed flags in place.
    /// </summary>
    private FalconMail m_FalconMail;
    /// <summary>
    /// Message label height measured after layout, with a floor of 43. It sets the expanded row
    /// size.
    /// </summary>
    private int maxHeight;

    private void Awake()
    {
        // The listener lets a row whose avatar was still downloading swap the picture in later. It
        // is registered for the row's whole life and removed in OnDestroy with the same arguments.
        MessageDispatcher.AddListener(EventName.LoadProfile.RefreshAvatar.ToString(), OnRefreshAvatar, true);
    }

    private void OnDestroy()
    {
        // Removing with the same name, handler and flag stops the dispatcher from calling back
        // into a destroyed row.
        MessageDispatcher.RemoveListener(EventName.LoadProfile.RefreshAvatar.ToString(), OnRefreshAvatar, true);
    }

    /// <summary>
    /// Reacts to any avatar refresh, not only this row's. It uses the cached picture only if this
    /// row's sender id is now present in the cache.
    /// </summary>
    private void OnRefreshAvatar(IMessage msg)
    {
        if (!string.IsNullOrEmpty(this.facebookID) && CacheAvatarManager.Instance.dictImageDownloaded.ContainsKey(this.facebookID) && this.sAvatar != null)
        {
            this.sAvatar.sprite2D = CacheAvatarManager.Instance.dictImageDownloaded[this.facebookID];
        }
    }

    private void Start()
    {
        // Resets scale to 1 when the row first runs, whatever scale it had when it was created.
        this.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// This reports whether the background sprite lies inside the clipping panel. It is the same
    /// test CheckVisibility uses.
    /// </summary>
    public bool verifyVisibility()
    {
        return this.panel.IsVisible(this.sBackground);
    }

    private void Update()
    {
        // Checks visibility only while the draggable panel has vertical momentum, so rows do no
        // panel test while the list is still.
        if (Mathf.Abs(this.listPopulator.draggablePanel.currentMomentum.y) > 0.0f)
        {
            this.CheckVisibility();
        }
    }

    private void OnClick()
    {
        // Click and press events are forwarded with the data index, not the pool index, so the
        // populator can tell which mail was touched.
        this.listPopulator.itemClicked(this.itemDataIndex);
    }

    private void OnPress(bool isDown)
    {
        this.listPopulator.itemIsPressed(this.itemDataIndex, isDown);
    }

    /// <summary>
    /// Called for a newly assigned or recycled row. The order matters: avatar and name first, then
    /// action buttons, then the confirm override, then rewards, then the message layout that sets
    /// the row height.
    /// </summary>
    public void SetData(FalconMail fm, int oldIndex = -1)
    {
        // A deleted row is hidden and left untouched until isDeleted is cleared.
        if (this.isDeleted)
        {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);

        if (fm.player != null)
        {
            // Logs the sender's VIP level, derived from VIP points, for any mail that has a
            // player.
            Debug.Log("player.vip : " + CachePvp.GetVipFromVipPoint(fm.player.vip));
        }

        // The badge is shown only for a nonzero VIP level. The sprite suffix is one less than the
        // level, so level 3 uses "Icon__VIP_2".
        if (fm.player == null || CachePvp.GetVipFromVipPoint(fm.player.vip) == 0)
        {
            this.sVipIcon.gameObject.SetActive(false);
        }
        else
        {
            this.sVipIcon.gameObject.SetActive(true);
            this.sVipIcon.spriteName = "Icon__VIP_" + (CachePvp.GetVipFromVipPoint(fm.player.vip) - 1);
        }

        this.m_FalconMail = fm;
        // The default avatar goes on first, so a recycled row never keeps the previous sender's
        // picture while a download is pending.
        this.sAvatar.sprite2D = CacheAvatarManager.Instance.defaultAvatar;
        // A sender counts as a player only when a player object exists and its code is non-empty.
        // Any other mail is shown as SYSTEM with the star icon.
        if (fm.player != null && !string.IsNullOrEmpty(fm.player.code))
        {
            this.facebookID = fm.player.facebookId;
            // User FB
            if ((CacheAvatarManager.Instance != null) && !string.IsNullOrEmpty(fm.player.facebookId))
            {
                // A cached picture is used at once. Otherwise a download of a 135x135 Graph API
                // picture starts, and OnRefreshAvatar applies it when the RefreshAvatar message
                // arrives.
                if (CacheAvatarManager.Instance.dictImageDownloaded.ContainsKey(fm.player.facebookId))
                {
                    this.sAvatar.sprite2D = CacheAvatarManager.Instance.dictImageDownloaded[fm.player.facebookId];
                }
                else
                {
                    string url = "https://graph.facebook.com/" + fm.player.facebookId + "/picture?type=small&width=135&height=135";
                    CacheAvatarManager.Instance.DownloadImageFormUrl(url, fm.player.facebookId);
                }
            }
            this.lName.text = fm.player.name;
            this.sStarSystem.gameObject.SetActive(false);
        }
        else
        {
            this.facebookID = string.Empty;
            this.lName.text = "SYSTEM";
            this.sStarSystem.gameObject.SetActive(true);
        }

        // eventTime is milliseconds since the Unix epoch, so adding it to that base gives the mail
        // time. For example, 86,400,000 lands exactly one day after the epoch and is shown as
        // day/month/year.
        DateTime sDate = DateTime.ParseExact("1970-01-01", "yyyy-MM-dd", CultureInfo.InvariantCulture);
        DateTime mailDate = sDate.AddMilliseconds(fm.eventTime);
        this.lDate.text = mailDate.ToString("dd/MM/yyyy");

        // Gifts
        for (int i = 0; i < this.sAwards.Length; i++)
        {
            // All reward slots are hidden first, so only the rewards of the current mail show.
            this.sAwards[i].gameObject.SetActive(false);
            this.lAwards[i].gameObject.SetActive(false);
        }
        
        // Actions -1, 1 and 2 leave no reward button. Each of them shows one of the do-nothing,
        // open-URL or go-to-shop buttons after every action and confirm button is cleared.
        if (fm.action == -1 || fm.action == 1 || fm.action == 2)
        {
            this.buttonClaim.SetActive(false);
            this.buttonGoUrl.SetActive(false);
            this.buttonGoShop.SetActive(false);
            this.buttonClaimed.SetActive(false);
            this.buttonDoNoThing.SetActive(false);
            this.buttonYesConfirm.SetActive(false);
            this.buttonNoConfirm.SetActive(false);
            if (fm.action == -1)
            {
                this.buttonDoNoThing.SetActive(true);
            }
            else if (fm.action == 1)
            {
                this.buttonGoUrl.SetActive(true);
            } 
            else if (fm.action == 2)
            {
                this.buttonGoShop.SetActive(true);
            }
        }
        else if (fm.action == 3 || fm.action == 4)
        {
            this.buttonClaim.SetActive(false);
            this.buttonGoUrl.SetActive(false);
            this.buttonGoShop.SetActive(false);
            this.buttonClaimed.SetActive(false);
            this.buttonDoNoThing.SetActive(false);
            this.buttonYesConfirm.SetActive(false);
            this.buttonNoConfirm.SetActive(false);
            if (fm.action == 3)
            {
                this.buttonClaim.SetActive(true);
            }
            else if (fm.action == 4)
            {
                this.buttonClaimed.SetActive(true);
            }
        }

        // Runs after the action branch so a pending delete confirmation takes over. Delete is
        // hidden and only the Yes/No pair stays, the state ButtonDelete creates by setting
        // hasConfirm to 1.
        this.buttonDelete.SetActive(fm.hasConfirm != 1);
        if (fm.hasConfirm == 1)
        {
            this.buttonClaim.SetActive(false);
            this.buttonGoUrl.SetActive(false);
            this.buttonGoShop.SetActive(false);
            this.buttonClaimed.SetActive(false);
            this.buttonDoNoThing.SetActive(false);
            this.buttonYesConfirm.SetActive(true);
            this.buttonNoConfirm.SetActive(true);
        }

        // Claim gifts
        if (fm.items != null && fm.items.Count > 0)
        {
            // The fade overlays mirror hasClaimed: 0 clears them, and any other value covers every
            // slot.
            if (fm.hasClaimed == 0)
            {
                for (int i = 0; i < this.sAwardsFade.Length; i++)
                {
                    this.sAwardsFade[i].SetActive(false);
                }
            }
            else
            {
                for (int i = 0; i < this.sAwardsFade.Length; i++)
                {
                    this.sAwardsFade[i].SetActive(true);
                }
            }
            int index = 0;
            foreach (ItemVolumeFalconMail item in fm.items)
            {
                // Only the first three rewards get a slot. index still advances for every item, so
                // an item with an unknown key still uses up one of the three slots while leaving
                // it hidden.
                if (index < 3)
                {
                    switch (item.key)
                    {
                        // Countable rewards (coins, gems, power-ups, lives, cards, VIP points,
                        // tickets, premium packs) show an icon plus the item value as a count
                        // label.
                        case (int)ConstantsItem.GIFT_COIN_KEY:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = COIN_GIFT_SPRITE_NAME;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.GEM_KEY:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = GEM_GIFT_SPRITE_NAME;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();
                            }
                            break;
                        case (int)ConstantsItem.POWER_UP_DAMAGE_KEY:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = POWER_UP_GIFT_SPRITE_NAME;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();
                            }
                            break;
                        case (int)ConstantsItem.POWER_UP_PRODUCE_KEY:
                            {
                                // Both power-up keys share one icon. Only the count tells them
                                // apart.
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = POWER_UP_GIFT_SPRITE_NAME;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();
                            }
                            break;
                        case (int)ConstantsItem.GIFT_LIFE_KEY:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = LIFE_GIFT_SPRITE_NAME;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();
                            }
                            break;
                        // For planes, drones and equipment, item.value selects which sprite to
                        // show rather than a quantity, so the count label is hidden.
                        case (int)ConstantsItem.PLANE_KEY:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].gameObject.SetActive(false);

                                // Plane values 0 to 6 map to seven hangar sprites. The sprite
                                // numbers do not follow the value order: value 1 uses hangar_main3
                                // and value 2 uses hangar_main2.
                                switch (item.value)
                                {
                                    case 0:
                                        {
                                            this.sAwards[index].spriteName = PLANE1_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 1:
                                        {
                                            this.sAwards[index].spriteName = PLANE2_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 2:
                                        {
                                            this.sAwards[index].spriteName = PLANE3_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 3:
                                        {
                                            this.sAwards[index].spriteName = PLANE4_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 4:
                                        {
                                            this.sAwards[index].spriteName = PLANE5_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 5:
                                        {
                                            this.sAwards[index].spriteName = PLANE6_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 6:
                                        {
                                            this.sAwards[index].spriteName = PLANE7_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                            }
                            break;
                        case (int)ConstantsItem.DRONE_KEY:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].gameObject.SetActive(false);

                                // Drone values 0 to 4 map in order to hangar_drone_1 through
                                // hangar_drone_5.
                                switch (item.value)
                                {
                                    case 0:
                                        {
                                            this.sAwards[index].spriteName = DRONE1_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 1:
                                        {
                                            this.sAwards[index].spriteName = DRONE2_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 2:
                                        {
                                            this.sAwards[index].spriteName = DRONE3_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 3:
                                        {
                                            this.sAwards[index].spriteName = DRONE4_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 4:
                                        {
                                            this.sAwards[index].spriteName = DRONE5_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;

                        case (int)ConstantsItem.EQUIPMENT_KEY:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].gameObject.SetActive(false);

                                // Equipment values 0 to 3 map to the four second-weapon sprites.
                                switch (item.value)
                                {
                                    case 0:
                                        {
                                            this.sAwards[index].spriteName = SUPER_WEAPON_1_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 1:
                                        {
                                            this.sAwards[index].spriteName = SUPER_WEAPON_2_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 2:
                                        {
                                            this.sAwards[index].spriteName = SUPER_WEAPON_3_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    case 3:
                                        {
                                            this.sAwards[index].spriteName = SUPER_WEAPON_4_GIFT_SPRITE_NAME;
                                        }
                                        break;
                                    default:
                                        break;
                                }

                            }
                            break;
                        // Card keys each have their own sprite. The count label shows item.value.
                        case (int)ConstantsItem.CARD_A0:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_A0;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_A1:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_A1;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_A2:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_A2;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_A3:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_A3;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_A4:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_A4;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_A5:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_A5;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_D0:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_D0;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_D1:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_D1;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_D2:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_D2;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_D3:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_D3;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_D4:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_D4;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.CARD_D5:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = CARD_D5;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.VIP_POINT_KEY:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = ITEM_VIP_POINT;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.TICKET_KEY:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = ITEM_TICKET;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        case (int)ConstantsItem.ID_PREMIUM_PACK_ITEM:
                            {
                                this.sAwards[index].gameObject.SetActive(true);
                                this.sAwards[index].spriteName = ITEM_PREMIUM_PACK;

                                this.lAwards[index].gameObject.SetActive(true);
                                this.lAwards[index].text = item.value.ToString();

                            }
                            break;
                        default:
                            break;
                    }
                }
                index++;
            }

        }

        // The layout branch sets the row height. It is recorded in the populator's height list at
        // itemDataIndex, which Reposition later reads.
        this.lMessage.text = fm.message;
        if (this.isOpened)
        {
            this.buttonReadmore.SetActive(false);
            this.buttonReadless.SetActive(true);
            this.lMessage.overflowMethod = UILabel.Overflow.ResizeHeight;
            // An expanded label resizes to its text only after layout, so the height is measured
            // one frame later in Wait1Frame.
            base.StartCoroutine(this.Wait1Frame());
        }
        else
        {
            this.buttonReadmore.SetActive(true);
            this.buttonReadless.SetActive(false);
            // Collapsed rows clamp the message to a 43-unit box with an ellipsis. They give the
            // collider 254 and the background 234, and record 254 as the row height.
            this.lMessage.overflowMethod = UILabel.Overflow.ClampContent;
            this.lMessage.overflowEllipsis = true;
            this.lMessage.height = 43;
            this.boxCollider.size = new Vector3(this.boxCollider.size.x, 254f, this.boxCollider.size.z);
            this.sBackground.height = 234;
            this.listPopulator.itemsPoolPopupMailHeight[this.itemDataIndex] = 254f;
        }
    }

    /// <summary>
    /// Acts only when visibility changes between calls, so a row that stays off screen is reported
    /// once.
    /// </summary>
    private void CheckVisibility()
    {
        bool currentVisibility = this.panel.IsVisible(this.sBackground);
        if (currentVisibility != this.isVisible)
        {
            this.isVisible = currentVisibility;

            //Update these item's datas
            if (!this.isVisible)
            {
                // The populator's ItemIsInvisible coroutine runs on this row's MonoBehaviour, so
                // it stops if this row is disabled or destroyed.
                base.StartCoroutine(this.listPopulator.ItemIsInvisible(this.itemNumber));
            }
        }
    }

    /// <summary>
    /// Stores the expanded flag in the populator at this data index, so a row filled later for the
    /// same mail can restore it. The height is then measured after the label resizes.
    /// </summary>
    public void ButtonReadmore()
    {
        this.isOpened = true;
        this.listPopulator.itemsPoolPopupMailClickReadmore[this.itemDataIndex] = this.isOpened;
        this.buttonReadmore.SetActive(false);
        this.buttonReadless.SetActive(true);
        this.lMessage.overflowMethod = UILabel.Overflow.ResizeHeight;
        base.StartCoroutine(this.Wait1Frame());
    }

    /// <summary>
    /// Waits for the end of the frame so the ResizeHeight label has its final height. All sizes are
    /// offsets from the collapsed 43/254/234 layout. For a label of 100, the collider and stored
    /// row height become 311 and the background 291. A label shorter than 43 is floored to 43,
    /// which gives the collapsed sizes.
    /// </summary>
    private IEnumerator Wait1Frame()
    {
        yield return new WaitForEndOfFrame();
        this.maxHeight = Mathf.Max(43, this.lMessage.height);
        this.boxCollider.size = new Vector3(this.boxCollider.size.x, this.maxHeight - 43 + 254, this.boxCollider.size.z);
        this.sBackground.height = 234 + this.maxHeight - 43;
        this.listPopulator.itemsPoolPopupMailHeight[this.itemDataIndex] = this.maxHeight - 43 + 254;
        // Restacking is required because the row's height changed, so every later row must move.
        this.Reposition();
    }

    /// <summary>
    /// Walks the data lists from this row to the end. It starts at this row's current Y and
    /// subtracts each stored height in turn. For example, starting at -500 with heights 311 then
    /// 254, the rows land at -500, -811 and -1065. Pooled rows that exist are moved, and every Y
    /// position is recorded even for mails with no live row.
    /// </summary>
    private void Reposition()
    {
        // The starting Y comes from the pool by itemNumber, while the loop advances by data index,
        // so the two indices must refer to the same row.
        float currentPosition = this.listPopulator.itemsPoolPopupMail[this.itemNumber].transform.localPosition.y;
        for (int index = this.itemDataIndex; index < this.listPopulator.itemsPoolPopupMailPositionY.Count; index++)
        {
            if (this.listPopulator.GetItemByDataIndex(index) != null)
            {
                this.listPopulator.GetItemByDataIndex(index).transform.localPosition = new Vector3(0f, currentPosition, 0f);
            }
            this.listPopulator.itemsPoolPopupMailPositionY[index] = currentPosition;
            currentPosition = currentPosition - this.listPopulator.itemsPoolPopupMailHeight[index];
        }
    }

    /// <summary>
    /// Collapsing uses fixed sizes, so unlike ButtonReadmore it can restack at once without waiting
    /// a frame.
    /// </summary>
    public void ButtonReadless()
    {
        this.isOpened = false;
        this.listPopulator.itemsPoolPopupMailClickReadmore[this.itemDataIndex] = this.isOpened;
        this.buttonReadmore.SetActive(true);
        this.buttonReadless.SetActive(false);
        this.lMessage.overflowMethod = UILabel.Overflow.ClampContent;
        this.lMessage.overflowEllipsis = true;
        this.lMessage.height = 43;
        this.boxCollider.size = new Vector3(this.boxCollider.size.x, 254f, this.boxCollider.size.z);
        this.sBackground.height = 234;
        this.listPopulator.itemsPoolPopupMailHeight[this.itemDataIndex] = 254f;
        this.Reposition();
    }

    /// <summary>
    /// The populator removes the mail by id and data index. The row is then marked deleted so any
    /// later SetData hides it.
    /// </summary>
    public void bYesConfirmDelete()
    {
        this.listPopulator.DeleteFalconMailWithId(this.m_FalconMail.id, this.itemDataIndex);
        this.isDeleted = true;
        // The mailbox reload message is sent a frame later. yield return null resumes on the next
        // frame, after the delete call has returned.
        base.StartCoroutine(this.WaitEndFrame());
    }

    /// <summary>
    /// Cancels a pending delete by clearing hasConfirm on the stored mail. It then rebuilds the
    /// same action buttons SetData would show, with Delete visible again.
    /// </summary>
    public void bNoConfirmDelete()
    {
        this.m_FalconMail.hasConfirm = 0;
        if (this.m_FalconMail.action == -1 || this.m_FalconMail.action == 1 || this.m_FalconMail.action == 2)
        {
            this.buttonClaim.SetActive(false);
            this.buttonGoUrl.SetActive(false);
            this.buttonGoShop.SetActive(false);
            this.buttonClaimed.SetActive(false);
            this.buttonDoNoThing.SetActive(false);
            this.buttonYesConfirm.SetActive(false);
            this.buttonNoConfirm.SetActive(false);

            this.buttonDelete.SetActive(true);
            if (this.m_FalconMail.action == -1)
            {
                this.buttonDoNoThing.SetActive(true);
            }
            else if (this.m_FalconMail.action == 1)
            {
                this.buttonGoUrl.SetActive(true);
            }
            else if (this.m_FalconMail.action == 2)
            {
                this.buttonGoShop.SetActive(true);
            }
        }
        else if (this.m_FalconMail.action == 3 || this.m_FalconMail.action == 4)
        {
            this.buttonClaim.SetActive(false);
            this.buttonGoUrl.SetActive(false);
            this.buttonGoShop.SetActive(false);
            this.buttonClaimed.SetActive(false);
            this.buttonDoNoThing.SetActive(false);
            this.buttonYesConfirm.SetActive(false);
            this.buttonNoConfirm.SetActive(false);

            this.buttonDelete.SetActive(true);
            if (this.m_FalconMail.action == 3)
            {
                this.buttonClaim.SetActive(true);
            }
            else if (this.m_FalconMail.action == 4)
            {
                this.buttonClaimed.SetActive(true);
            }
        }


    }
    /// <summary>
    /// Puts the row into the confirm state by setting hasConfirm to 1 on the stored mail, so a
    /// later SetData with that mail object shows the same Yes/No pair.
    /// </summary>
    public void ButtonDelete()
    {
        this.m_FalconMail.hasConfirm = 1;
        this.buttonClaim.SetActive(false);
        this.buttonGoUrl.SetActive(false);
        this.buttonGoShop.SetActive(false);
        this.buttonClaimed.SetActive(false);
        this.buttonDoNoThing.SetActive(false);
        this.buttonDelete.SetActive(false);
        this.buttonYesConfirm.SetActive(true);
        this.buttonNoConfirm.SetActive(true);
    }

    private IEnumerator WaitEndFrame()
    {
        yield return null;
        // Broadcasts LoadedMailBox with the mail JSON cached in CachePvp, converted to a JSON
        // object, with zero delay.
        MessageDispatcher.SendMessage(this.gameObject, EventName.LoadMailBox.LoadedMailBox.ToString(), DataJsonMail.ToJsonObject(CachePvp.FalconMailJson), 0f);
    }

    /// <summary>
    /// Reports the claim to the populator by mail id. It then fades every slot, swaps Claim for
    /// Claimed and opens the claim popup with the mail's items.
    /// </summary>
    public void ButtonClaim()
    {
        this.listPopulator.SetClaimedFalconMailWithId(this.m_FalconMail.id);
        for (int i = 0; i < this.sAwardsFade.Length; i++)
        {
            this.sAwardsFade[i].SetActive(true);
        }

        this.buttonClaim.SetActive(false);
        this.buttonClaimed.SetActive(true);
        PopupManager.Instance.ShowClaimPopup(m_FalconMail.items);
    }

    /// <summary>
    /// Only mails with action 1 open their URL. The mail id is stored in CachePvp.falconMailId
    /// first, so OnApplicationPause can grant the rewards when the app resumes.
    /// </summary>
    public void ButtonGoUrl()
    {
        if (this.m_FalconMail.action == 1)
        {
            CachePvp.falconMailId = this.m_FalconMail.id;
            Application.OpenURL(m_FalconMail.url);
        }
    }

    /// <summary>
    /// Every row receives this, but only the row whose mail id matches the pending id acts on
    /// resume. The pending id is cleared before the grant, so a second resume does nothing.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (!pause && CachePvp.falconMailId.Equals(this.m_FalconMail.id))
        {
            CachePvp.falconMailId = string.Empty;
            // Rewards are granted only when the mail has items and hasClaimed is 0. Setting
            // hasClaimed to 1 here stops a repeat grant for this mail object.
            if (this.m_FalconMail.items != null && this.m_FalconMail.items.Count > 0 && this.m_FalconMail.hasClaimed == 0)
            {
                this.listPopulator.SetReceivedFalconMailWithId(this.m_FalconMail.id);
                for (int i = 0; i < this.sAwardsFade.Length; i++)
                {
                    this.sAwardsFade[i].SetActive(true);
                }
                this.m_FalconMail.hasClaimed = 1;
                PopupManager.Instance.ShowClaimPopup(m_FalconMail.items);
            }
        }
    }

    /// <summary>
    /// Opens the shop on the upgrade panel when the shop instance exists, and logs the click. It
    /// then clears any pending URL mail id so a later resume grants nothing.
    /// </summary>
    public void ButtonShop()
    {
        SoundManager.PlayShowPopup();
        PopupManagerDortalor.Instance.ShowShopPopup();
        if (PopupShop.Instance != null) 
        {
            PopupShop.Instance.ShowPanelInShop(TypePanelShowInShop.Upgrade);
        }
        FirebaseLogSpaceWar.LogClickButton("Upgrade");
        
        CachePvp.falconMailId = string.Empty;
        // Uses the same grant rule as the resume path: unclaimed mails with items are reported as
        // received, faded, marked claimed and shown in the claim popup.
        if (this.m_FalconMail.items != null && this.m_FalconMail.items.Count > 0 && this.m_FalconMail.hasClaimed == 0)
        {
            this.listPopulator.SetReceivedFalconMailWithId(this.m_FalconMail.id);
            for (int i = 0; i < this.sAwardsFade.Length; i++)
            {
                this.sAwardsFade[i].SetActive(true);
            }
            this.m_FalconMail.hasClaimed = 1;
            PopupManager.Instance.ShowClaimPopup(m_FalconMail.items);
        }
    }
}
