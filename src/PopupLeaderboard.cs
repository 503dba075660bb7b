/*
 * Controls the leaderboard popup, which has world, local and Facebook tabs, each backed by a
 * scroll view, plus a PVP variant chosen by PopupManager.Instance.isRankPVP. A tab click records
 * the chosen board in loadRank, hides the other two scroll views and broadcasts the matching Load
 * message. The class also listens to those Load messages, showing the loading indicator and
 * marking the selected tab sprite. Any Loaded or LoadedCache message hides the indicator.
 * Listeners are added in Awake and removed in OnDestroy, and each enable hides all rows and sets
 * the title.
 */
using Facebook.Unity;
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using DG.Tweening;
using I2.Loc;
using com.ootii.Messages;
using Firebase.Analytics;

public class PopupLeaderboard : PersistentSingleton<PopupLeaderboard>
{
    /// <summary>
    /// Atlas sprite names for a selected and an unselected tab button.
    /// </summary>
    private const string SELECTED_SPRITE_NAME = "PVP_local_titler_a";
    private const string UNSELECTED_SPRITE_NAME = "PVP_local_titler_d";

    public GameObject loading;
    public UILabel lTitle;
    public GameObject scrollviewWorld;
    public GameObject scrollviewLocal;
    public GameObject scrollviewFacebook;
    [SerializeField]
    private UISprite sBtnWorld;
	[SerializeField]
	private UISprite sBtnLocal;
	[SerializeField]
	private UISprite sBtnFacebook;

    /// <summary>
    /// Possible loadRank values, with a separate key per board for PVP and non-PVP, so switching
    /// mode never matches the previous key.
    /// </summary>
    private string RANK_WORLD = "world";
    private string RANK_LOCAL = "local";
	private string RANK_FACEBOOK = "facebook";
    private string RANK_WORLD_PVP = "world_pvp";
    private string RANK_LOCAL_PVP = "local_pvp";
    private string RANK_FACEBOOK_PVP = "facebook_pvp";

    /// <summary>
    /// Starts empty so that the first click on any tab passes the already-loaded check.
    /// </summary>
    public string loadRank = string.Empty;

    protected override void Awake()
    {
        base.Awake();
        // The Load handlers react to these messages no matter who sends them, so the tab highlight
        // and loading indicator update even when the load is not started by a click here.
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadWorldRank.ToString(), OnLoadWorldRank, true);
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadLocalRank.ToString(), OnLoadLocalRank, true);
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadFacebookRank.ToString(), OnLoadFacebookRank, true);
        // All six Loaded messages, fresh or cached, share one handler that only hides the loading
        // indicator.
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadedWorldRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadedLocalRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadedFacebookRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadedCacheWorldRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadedCacheLocalRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadedCacheFacebookRank.ToString(), OnLoadedRank, true);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadWorldRank.ToString(), OnLoadWorldRank, true);
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadLocalRank.ToString(), OnLoadLocalRank, true);
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadFacebookRank.ToString(), OnLoadFacebookRank, true);
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadedWorldRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadedLocalRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadedFacebookRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadedCacheWorldRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadedCacheLocalRank.ToString(), OnLoadedRank, true);
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadedCacheFacebookRank.ToString(), OnLoadedRank, true);
    }

    private void OnEnable()
    {
        // Rows sit under each scroll view's first child. Every row is hidden so that no old
        // entries show before new data loads.
        for (int i = 0; i < scrollviewWorld.transform.GetChild(0).childCount; i++)
        {
            scrollviewWorld.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < scrollviewLocal.transform.GetChild(0).childCount; i++)
        {
            scrollviewLocal.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
        }
        for (int i = 0; i < scrollviewFacebook.transform.GetChild(0).childCount; i++)
        {
            scrollviewFacebook.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
        }

        // The title prefix follows the PVP flag as it stands at enable time.
        if (PopupManager.Instance.isRankPVP)
        {
            lTitle.text = "PVP " + ScriptLocalization.leaderboard;
        }
        else
        {
            lTitle.text = ScriptLocalization.leaderboard;
        }
    }

    private void OnLoadedRank(IMessage msg)
    {
        if (loading != null) loading.SetActive(false);
    }

    private void OnLoadWorldRank(IMessage msg)
    {
        if (loading != null) loading.SetActive(true);

        // Data of 1 sets loadRank outright, while any other value or null sets it only if it
        // differs. Either way loadRank ends as the world key for the current mode.
        if (msg.Data != null && (int)msg.Data == 1)
        {
            if (!PopupManager.Instance.isRankPVP)
            {
                loadRank = RANK_WORLD;
            }
            else
            {
                loadRank = RANK_WORLD_PVP;
            }
        }
        else
        {
            if (!PopupManager.Instance.isRankPVP)
            {
                if (!loadRank.Equals(RANK_WORLD))
                {
                    loadRank = RANK_WORLD;
                }
            }
            else
            {
                if (!loadRank.Equals(RANK_WORLD_PVP))
                {
                    loadRank = RANK_WORLD_PVP;
                }
            }

        }

        // Only sBtnWorld is null-checked, and the other two tab sprites are set under that same
        // check.
        if (sBtnWorld != null)
        {
            sBtnWorld.spriteName = PopupLeaderboard.SELECTED_SPRITE_NAME;
            sBtnLocal.spriteName = PopupLeaderboard.UNSELECTED_SPRITE_NAME;
			sBtnFacebook.spriteName = PopupLeaderboard.UNSELECTED_SPRITE_NAME;
        }
    }

    private void OnLoadLocalRank(IMessage msg)
    {
        // Here the tab sprites change only when a loading object is assigned.
        if (loading != null)
        {
            loading.SetActive(true);
            sBtnWorld.spriteName = PopupLeaderboard.UNSELECTED_SPRITE_NAME;
            sBtnLocal.spriteName = PopupLeaderboard.SELECTED_SPRITE_NAME;
            sBtnFacebook.spriteName = PopupLeaderboard.UNSELECTED_SPRITE_NAME;
        }
    }

	private void OnLoadFacebookRank(IMessage msg)
	{
		if (loading != null)
		{
			loading.SetActive(true);
            sBtnWorld.spriteName = PopupLeaderboard.UNSELECTED_SPRITE_NAME;
            sBtnLocal.spriteName = PopupLeaderboard.UNSELECTED_SPRITE_NAME;
			sBtnFacebook.spriteName = PopupLeaderboard.SELECTED_SPRITE_NAME;
        }
	}

	public void OnClickBtnWorld()
    {
        // Returns early when loadRank already matches. In non-PVP mode, a first World click sets
        // "world" and sends; a second click sends nothing.
        if (PopupManager.Instance.isRankPVP)
        {
            if (loadRank.Equals(RANK_WORLD_PVP)) return;
            loadRank = RANK_WORLD_PVP;
        }
        else
        {
            if (loadRank.Equals(RANK_WORLD)) return;
            loadRank = RANK_WORLD;
        }

        // Only the other two scroll views are hidden; this method does not activate the world
        // view.
        scrollviewLocal.SetActive(false);
		scrollviewFacebook.SetActive(false);
        // Sent without data, so OnLoadWorldRank takes its non-1 branch and finds loadRank already
        // set.
        MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadWorldRank.ToString());
    }

    public void OnClickBtnLocal()
    {
        if (PopupManager.Instance.isRankPVP)
        {
            if (loadRank.Equals(RANK_LOCAL_PVP)) return;
            loadRank = RANK_LOCAL_PVP;
        }
        else
        {
            if (loadRank.Equals(RANK_LOCAL)) return;
            loadRank = RANK_LOCAL;
        }

        scrollviewFacebook.SetActive(false);
        scrollviewWorld.SetActive(false);
        // Like the world case, the local view itself is not activated here.
        MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadLocalRank.ToString());
    }

	public void OnClickBtnFacebook()
	{
        if (PopupManager.Instance.isRankPVP)
        {
            if (loadRank.Equals(RANK_FACEBOOK_PVP)) return;
            loadRank = RANK_FACEBOOK_PVP;
        }
        else
        {
            if (loadRank.Equals(RANK_FACEBOOK)) return;
            loadRank = RANK_FACEBOOK;
        }

        scrollviewLocal.SetActive(false);
        scrollviewWorld.SetActive(false);
        // OnLoadFacebookRank receives this and marks the Facebook tab as selected.
        MessageDispatcher.SendMessage(EventName.LoadLeaderboard.LoadFacebookRank.ToString());
    }

    public void OnClickClosePopup()
    {
        // Closing goes through PopupManager rather than deactivating this object directly.
        PopupManager.Instance.HideRankingPopup();
    }
}
