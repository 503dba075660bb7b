/*
 * Fills and animates one row of a scrolling leaderboard list from a Player record, and reports
 * back to its InfiniteListPopulator. SetData picks one of two layouts from
 * PopupManager.Instance.isRankPVP, then fills the rank frame, the medals, the name, the avatar,
 * the levels and the flag. TweenAppear slides the row in from the left and fades it in with a
 * per-row delay. While the list's draggable panel moves vertically, Update tests whether the row
 * is still on screen and starts the populator's coroutine when it scrolls out. The avatar comes in
 * two steps: SetData shows the default sprite, starts a download if the picture is not cached and
 * stores the id, and OnRefreshAvatar later swaps in the cached sprite when the RefreshAvatar
 * message arrives. SetData and the tween callbacks share tempColor and tempVector3, so SetData
 * cancels any running tween before it writes them.
 */
using System;
using com.ootii.Messages;
using I2.Loc;
using Mp.Pvp;
using DorleNoGame.Tools;
using UnityEngine;

public class InfiniteItemBehavior : MonoBehaviour
{
    public UILabel lNumber;

    /// <summary>
    /// Shown only for rankings 1 to 3, with its sprite name chosen from the three top-frame
    /// constants; other rankings show sSmallFrame and the lNumber label instead.
    /// </summary>
    public UISprite sBigFrame;

    public UISprite sSmallFrame;

    public UI2DSprite sAvatar;

    /// <summary>
    /// Its sprite name switches between "status_offline" and "status_online" from player.offline.
    /// </summary>
    public UISprite sStatusOffline;

    /// <summary>
    /// Both VIP icons are hidden when the VIP level derived from the player's VIP points is 0.
    /// </summary>
    public UISprite sVipIcon;

    public UISprite sVipIconPVP;

    //PvP-0
    public string facebookID;

    /// <summary>
    /// Tested by CheckVisibility against the panel's clip area; its sprite marks the local player's
    /// own row.
    /// </summary>
    public UISprite backgroundSprite;

    /// <summary>
    /// The clipping panel whose IsVisible decides when the row counts as scrolled out.
    /// </summary>
    public UIPanel panel;

    public InfiniteListPopulator listPopulator;

    /// <summary>
    /// Passed to ItemIsInvisible when the row leaves view, while itemDataIndex is passed on clicks
    /// and presses.
    /// </summary>
    public int itemNumber;

    public int itemDataIndex;

    public Color spriteColor = default;

    public Color spritePressedColor = default;

    /// <summary>
    /// Starts true, so the first change CheckVisibility reports is the row becoming invisible.
    /// </summary>
    private bool isVisible = true;

    /// <summary>
    /// Scratch color whose alpha is written by SetData (1) and by the fade tween (0 to 1); a tween
    /// still running would overwrite what SetData sets, hence the cancel in SetData.
    /// </summary>
    private Color tempColor = new Color(1f, 1f, 1f, 1f);

    /// <summary>
    /// Fully transparent white, applied to every widget before the fade-in starts.
    /// </summary>
    private Color hideColor = new Color(1f, 1f, 1f, 0f);

    /// <summary>
    /// Reused position buffer, written by SetData and by the slide tween's update callback.
    /// </summary>
    private Vector3 tempVector3 = Vector3.zero;

    private Vector3 tempVector3Table = Vector3.zero;

    private BoxCollider thisCollider;

    //PvP-0
    public GameObject item;
    public UILabel lName;
    public UILabel lLevel;
    public UILabel lStars;
    public UISprite sFlag;

    //PvP-1
    public GameObject itemPVP;
    public UISprite sFlagPVP;
    public UILabel lNamePVP;
    public UILabel lElo;
    public UILabel lWinrate;
    public UILabel lMedalRank;
    public UISprite sMedalRank;
    /// <summary>
    /// Medal slots; SetData activates the first 3, 4 or 5 by rank code and hides the rest.
    /// </summary>
    public UISprite[] sMedals;

    //PvP-0
    private const string PVP_TOP1_SPRITE_NAME = "PVP_top1_frame";
    private const string PVP_TOP2_SPRITE_NAME = "PVP_top2_frame";
    private const string PVP_TOP3_SPRITE_NAME = "PVP_top3_frame";
    private const string PVP_YOU_SPRITE_NAME = "player_BG_onleaderboad_you";
    private const string PVP_OTHER_SPRITE_NAME = "player_BG_onleaderboad";
    private const string MEDAL_ENABLE_SPRITE = "PVP_rank_medal_1";
    private const string MEDAL_DISABLE_SPRITE = "PVP_rank_medal_0";
    /// <summary>
    /// The listener is registered with the same name, handler and flag that OnDestroy removes it
    /// with; these must match, or the dispatcher keeps calling a destroyed row.
    /// </summary>
    private void Awake()
    {
        MessageDispatcher.AddListener(EventName.LoadProfile.RefreshAvatar.ToString(), this.OnRefreshAvatar, true);
        thisCollider = this.GetComponent<BoxCollider>();
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(EventName.LoadProfile.RefreshAvatar.ToString(), this.OnRefreshAvatar, true);
    }

    /// <summary>
    /// Ignores the message content and reads the cache again by the stored id; if the picture is
    /// still missing, nothing changes until the next broadcast.
    /// </summary>
    private void OnRefreshAvatar(IMessage msg)
    {
        if (!string.IsNullOrEmpty(this.facebookID))
        {
            if (CacheAvatarManager.Instance.dictImageDownloaded.ContainsKey(this.facebookID))
            {
                if (this.sAvatar != null)
                {
                    this.sAvatar.sprite2D = CacheAvatarManager.Instance.dictImageDownloaded[this.facebookID];
                }
            }
        }
    }

    /// <summary>
    /// Forces unit scale when the row first becomes active.
    /// </summary>
    private void Start()
    {
        this.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public bool verifyVisibility()
    {
        // Checks the big frame, while CheckVisibility checks the background, so an inactive frame
        // on rows ranked below three can affect this result.
        return this.panel.IsVisible(this.sBigFrame);
    }

    /// <summary>
    /// Visibility is only tested while the panel has vertical momentum, so a row moved out of view
    /// in any other way is not reported until the next drag.
    /// </summary>
    private void Update()
    {
        if (Mathf.Abs(this.listPopulator.draggablePanel.currentMomentum.y) > 0f)
        {
            CheckVisibility();
        }
    }

    /// <summary>
    /// Click and press are forwarded with the data index, so the populator can map them back to its
    /// player list.
    /// </summary>
    private void OnClick()
    {
        this.listPopulator.itemClicked(this.itemDataIndex);
    }

    private void OnPress(bool isDown)
    {
        this.listPopulator.itemIsPressed(this.itemDataIndex, isDown);
    }

    public void SetData(Player player)
    {
        // Only one of the two layouts is active at a time: itemPVP for ranked PvP, item otherwise.
        // Widgets of both layouts are still filled below.
        if (PopupManager.Instance.isRankPVP)
        {
            itemPVP.SetActive(true);
            item.SetActive(false);
        }
        else
        {
            itemPVP.SetActive(false);
            item.SetActive(true);
        }
        // The icon name uses the level minus one, so VIP 3 gives "Icon__VIP_2".
        int vip = CachePvp.GetVipFromVipPoint(player.vip);
        if (vip == 0)
        {
            this.sVipIcon.gameObject.SetActive(false);
            sVipIconPVP.gameObject.SetActive(false);
        }
        else
        {
            this.sVipIcon.gameObject.SetActive(true);
            sVipIconPVP.gameObject.SetActive(true);
            this.sVipIcon.spriteName = "Icon__VIP_" + (vip - 1);
            sVipIconPVP.spriteName = "Icon__VIP_" + (vip - 1);
        }
        // The row may be recycled while TweenAppear is still running; cancelling first stops the
        // slide and fade from moving or hiding the freshly filled row. Then x is snapped to 0 and
        // y and z are kept.
        LeanTween.cancel(base.gameObject);
        this.tempVector3.x = 0f;
        this.tempVector3.y = this.transform.localPosition.y;
        this.tempVector3.z = this.transform.localPosition.z;
        this.transform.localPosition = this.tempVector3;
        // Alpha goes back to 1 so a row reused mid-fade is fully opaque.
        this.tempColor.a = 1f;
        this.lNumber.color = this.tempColor;
        this.sBigFrame.color = this.tempColor;
        this.sSmallFrame.color = this.tempColor;
        this.sAvatar.color = this.tempColor;
        this.sVipIcon.color = this.tempColor;
        sVipIconPVP.color = this.tempColor;
        this.lName.color = this.tempColor;
        this.lLevel.color = this.tempColor;
        this.lStars.color = this.tempColor;
        this.sFlag.color = this.tempColor;

        //PvP-1
        sFlagPVP.color = tempColor;
        lNamePVP.color = tempColor;
        lElo.color = tempColor;
        lWinrate.color = tempColor;
        lMedalRank.color = tempColor;
        sMedalRank.color = tempColor;

        sStatusOffline.color = tempColor;

        for (int i = 0; i < sMedals.Length; i++)
        {
            sMedals[i].color = tempColor;
        }
        string code = player.playerLevel.code;
        int key = CachePvp.dictionaryRank[code];
        // Number of medal slots shown: BRONZE 3, SILVER 4, any other code 5.
        int starSpawn = 3;
        int medalEnable = player.playerLevel.medal;
        if (code == "BRONZE")
        {
            starSpawn = 3;
        }
        else if (code == "SILVER")
        {
            starSpawn = 4;
        }
        else
        {
            starSpawn = 5;
        }
        // For example, SILVER with medal 2 and five slots: slots 0 and 1 get the enabled sprite, 2
        // and 3 the disabled one, and slot 4 is hidden.
        for (int i = 0; i < sMedals.Length; i++)
        {
            if (i < starSpawn)
            {
                sMedals[i].gameObject.SetActive(true);
                if (i < medalEnable)
                {
                    sMedals[i].spriteName = MEDAL_ENABLE_SPRITE;
                }
                else
                {
                    sMedals[i].spriteName = MEDAL_DISABLE_SPRITE;
                }
            }
            else
            {
                sMedals[i].gameObject.SetActive(false);
            }
        }
        sStatusOffline.spriteName = (player.offline ? "status_offline" : "status_online");
        lWinrate.text = "Win: " + player.GetWinrateText();
        lElo.text = "Elo: " + player.playerLevel.elo.ToString();
        // The rank number is both cast to MedalRankTitle for the label and used in the sprite
        // name; a value of 2 gives "PVP_rank_2" and the enum member name for 2.
        int value = CachePvp.dictionaryRank[player.playerLevel.code];
        MedalRankTitle title = (MedalRankTitle)value;
        this.lMedalRank.text = title.ToString() + " " + player.playerLevel.name;
        this.sMedalRank.spriteName = "PVP_rank_" + value;

        this.backgroundSprite.color = this.tempColor;
        // Rankings 1 to 3 get a big frame and no number; every other value, including 0 or
        // negatives, falls to the numbered small frame.
        if (player.ranking == 1)
        {
            this.lNumber.gameObject.SetActive(false);
            this.sBigFrame.spriteName = PVP_TOP1_SPRITE_NAME;
            this.sBigFrame.gameObject.SetActive(true);
            this.sSmallFrame.gameObject.SetActive(false);
        }
        else if (player.ranking == 2)
        {
            this.lNumber.gameObject.SetActive(false);
            this.sBigFrame.spriteName = PVP_TOP2_SPRITE_NAME;
            this.sBigFrame.gameObject.SetActive(true);
            this.sSmallFrame.gameObject.SetActive(false);
        }
        else if (player.ranking == 3)
        {
            this.lNumber.gameObject.SetActive(false);
            this.sBigFrame.spriteName = PVP_TOP3_SPRITE_NAME;
            this.sBigFrame.gameObject.SetActive(true);
            this.sSmallFrame.gameObject.SetActive(false);
        }
        else
        {
            this.sBigFrame.gameObject.SetActive(false);
            this.lNumber.gameObject.SetActive(true);
            this.lNumber.text = player.ranking.ToString();
            this.sSmallFrame.gameObject.SetActive(true);
        }
        // The default avatar is set first so a recycled row never keeps the previous player's
        // picture while a download is pending.
        this.sAvatar.sprite2D = CacheAvatarManager.Instance.defaultAvatar;
        // The local player's row is found by comparing codes, and its name and picture id come
        // from CachePvp rather than from the Player record.
        if (player.code.Equals(CachePvp.Code))
        {
            this.backgroundSprite.spriteName = PVP_YOU_SPRITE_NAME;
            // A name that is empty or only whitespace falls back to "ID: " plus the player code.
            if (string.IsNullOrEmpty(CachePvp.Name) || CachePvp.Name.Trim().Equals(string.Empty))
            {
                this.lName.text = "ID: " + player.code;
                this.lNamePVP.text = this.lName.text;
            }
            else
            {
                this.lName.text = CachePvp.Name.ToUpper();
                this.lNamePVP.text = this.lName.text;
            }
            // A cached picture is shown at once; otherwise a 135×135 picture download is started,
            // and OnRefreshAvatar applies it when the cache announces it.
            if (!string.IsNullOrEmpty(CachePvp.FacebookId))
            {
                if (CacheAvatarManager.Instance.dictImageDownloaded.ContainsKey(CachePvp.FacebookId))
                {
                    this.sAvatar.sprite2D = CacheAvatarManager.Instance.dictImageDownloaded[CachePvp.FacebookId];
                }
                else
                {
                    string url = "https://graph.facebook.com/" + CachePvp.FacebookId + "/picture?type=small&width=135&height=135";
                    CacheAvatarManager.Instance.DownloadImageFormUrl(url, CachePvp.FacebookId);
                }
                //PvP-0
                this.facebookID = CachePvp.FacebookId;
            }
            else
            {
                // Cleared so OnRefreshAvatar cannot apply the id left over from this row's
                // previous player.
                facebookID = string.Empty;
            }
        }
        else
        {
            this.backgroundSprite.spriteName = PVP_OTHER_SPRITE_NAME;
            if (string.IsNullOrEmpty(player.name) || player.name.Trim().Equals(string.Empty))
            {
                lName.text = "ID: " + player.code;
                lNamePVP.text = lName.text;
            }
            else
            {
                lName.text = player.name.ToUpper();
                lNamePVP.text = lName.text;
            }
            if (!string.IsNullOrEmpty(player.facebookId))
            {
                if (CacheAvatarManager.Instance.dictImageDownloaded.ContainsKey(player.facebookId))
                {
                    this.sAvatar.sprite2D = CacheAvatarManager.Instance.dictImageDownloaded[player.facebookId];
                }
                else
                {
                    string url2 = "https://graph.facebook.com/" + player.facebookId + "/picture?type=small&width=135&height=135";
                    CacheAvatarManager.Instance.DownloadImageFormUrl(url2, player.facebookId);
                }
            }

            //PvP-0
            this.facebookID = player.facebookId;
        }
        // The decoded array needs at least six entries: even indices are levels, shown minus one
        // and clamped to 0..63 (10 shows 9, 70 shows 63, 0 shows 0), and odd indices are star
        // counts shown as they are.
        int[] levelValues = PvpUtil.LevelValueDecode(player.levelValue);
        this.lLevel.text = I2.Loc.ScriptLocalization.level + ": " + Mathf.Max(0, Mathf.Min(levelValues[0] - 1, 63)) + ", " + Mathf.Max(0, Mathf.Min(levelValues[2] - 1, 63)) + ", " + Mathf.Max(0, Mathf.Min(levelValues[4] - 1, 63));
        this.lStars.text = I2.Loc.ScriptLocalization.star + ": " + levelValues[1] + ", " + levelValues[3] + ", " + levelValues[5];
        // The flag sprite name is the country code lowercased, so "VN" looks up "vn".
        this.sFlag.spriteName = player.country.ToLower();
        sFlagPVP.spriteName = player.country.ToLower();
    }

    /// <summary>
    /// Parameter i staggers rows by i/10 seconds (row 3 starts after 0.3 s). The row starts at x =
    /// -150 fully transparent, then slides to x = 0 over 0.3 s and fades to alpha 1 over 0.5 s.
    /// Both tweens ignore time scale, so they still run while the game is paused.
    /// </summary>
    public void TweenAppear(int i, Vector3 vt3, UITable table)
    {
        this.tempVector3.x = -150f;
        this.tempVector3.y = vt3.y;
        this.tempVector3.z = vt3.z;
        this.transform.localPosition = this.tempVector3;

        sVipIcon.color = this.hideColor;
        sVipIconPVP.color = this.hideColor;
        this.sSmallFrame.color = this.hideColor;
        this.lNumber.color = this.hideColor;
        this.sBigFrame.color = this.hideColor;
        this.sAvatar.color = this.hideColor;
        this.lName.color = this.hideColor;
        this.lLevel.color = this.hideColor;
        this.lStars.color = this.hideColor;
        this.sFlag.color = this.hideColor;
        this.backgroundSprite.color = this.hideColor;

        sFlagPVP.color = this.hideColor;
        lNamePVP.color = this.hideColor;
        lElo.color = this.hideColor;
        lWinrate.color = this.hideColor;
        lMedalRank.color = this.hideColor;
        sMedalRank.color = this.hideColor;
        sStatusOffline.color = hideColor;

        for (int j = 0; j < sMedals.Length; j++)
        {
            sMedals[j].color = hideColor;
        }
        // Each frame also pins the table's x to 0 while keeping its y and z.
        LeanTween.value(base.gameObject, -150f, 0f, 0.3f).setDelay(i / 10f).setEase(LeanTweenType.easeOutBack).setOnUpdate(delegate (float x)
        {
            this.tempVector3.x = x;
            this.tempVector3.y = vt3.y;
            this.tempVector3.z = vt3.z;
            base.transform.localPosition = this.tempVector3;
            this.tempVector3Table.x = 0f;
            this.tempVector3Table.y = table.transform.localPosition.y;
            this.tempVector3Table.z = table.transform.localPosition.z;
            table.transform.localPosition = this.tempVector3Table;
        }).setIgnoreTimeScale(true);
        // The fade writes the shared tempColor, so every widget listed here gets the same alpha on
        // each tick.
        LeanTween.value(base.gameObject, 0f, 1f, 0.5f).setDelay(i / 10f).setEase(LeanTweenType.easeOutBack).setOnUpdate(delegate (float alpha)
        {
            this.tempColor.a = alpha;
            this.lNumber.color = this.tempColor;
            this.sBigFrame.color = this.tempColor;
            this.sSmallFrame.color = this.tempColor;
            this.sAvatar.color = this.tempColor;
            this.lName.color = this.tempColor;
            this.lLevel.color = this.tempColor;
            this.lStars.color = this.tempColor;
            this.sFlag.color = this.tempColor;
            this.backgroundSprite.color = this.tempColor;

            this.sVipIcon.color = this.tempColor;
            this.sVipIconPVP.color = this.tempColor;

            //PvP - 1
            sFlagPVP.color = tempColor;
            lNamePVP.color = tempColor;
            lElo.color = tempColor;
            lWinrate.color = tempColor;
            lMedalRank.color = tempColor;
            sMedalRank.color = tempColor;

            sStatusOffline.color = tempColor;

            for (int j = 0; j < sMedals.Length; j++)
            {
                sMedals[j].color = tempColor;
            }
        }).setIgnoreTimeScale(true);
    }

    /// <summary>
    /// Only the change to invisible is reported; becoming visible again just updates the flag. The
    /// coroutine runs on this behaviour, so it stops if this row is deactivated.
    /// </summary>
    private void CheckVisibility()
    {
        bool visible = this.panel.IsVisible(this.backgroundSprite);
        if (visible != this.isVisible)
        {
            this.isVisible = visible;
            if (!this.isVisible)
            {
                base.StartCoroutine(this.listPopulator.ItemIsInvisible(this.itemNumber));
            }
        }
    }
}
