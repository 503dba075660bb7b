using System;
using System.Collections.Generic;
using System.IO;
using DorleNoGame.Tools;
using GameServerStandIn;
using GiftCodeService;
using Newtonsoft.Json.Linq;
using OSNet;
using UnityEngine;

/// <summary>
/// The game server and gift-code service the example starts (from gameserver.json and
/// giftcodes.json; a test may set its own first), and the mail, claim, ranking and gift-code popups.
/// </summary>
public static partial class Scenes
{
    public static GameServer gameServer;
    public static GiftCodeServer giftCodeServer;

    /// <summary>Starts the gift-code service on the port of the settings (the remote config links the game to it) and connects to the game server.</summary>
    static void StartServers()
    {
        string dir = AppContext.BaseDirectory;
        JObject settings = JObject.Parse(File.ReadAllText(Path.Combine(dir, "settings.json")));
        if (giftCodeServer == null)
        {
            giftCodeServer = GiftCodeServer.FromFile((int)settings["giftCodePort"], Path.Combine(dir, (string)settings["giftCodes"]));
        }
        if (gameServer == null)
        {
            gameServer = GameServer.FromFile(Path.Combine(dir, (string)settings["gameServer"]));
        }
        NetManager.Instance.Connect(gameServer);
    }

    /// <summary>The popups kept by PopupManager: claim, ranking (three rank lists) and mail.</summary>
    static void BuildPvpPopups()
    {
        StartServers();
        PopupManager manager = UnityEngine.Object.FindObjectOfType<PopupManager>();
        BuildClaimPopup(manager.popupClaim);
        BuildRankingPopup(manager.popupRanking);
        BuildMailPopup(manager.popupMail);
    }

    static void BuildGiftCode(PopupManagerDortalor popups)
    {
        Add<PopupGiftCode>(popups.popupGiftCode);
    }

    /// <summary>Puts the value in a wired reference, dropping the blank the wiring made.</summary>
    static void Use<T>(ref T field, T value) where T : UnityEngine.Object
    {
        UnityEngine.Object blank = field;
        if (blank is Component c) blank = c.gameObject;
        if (blank != null) UnityEngine.Object.Destroy(blank);
        field = value;
    }

    static T Widget<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    static void BuildClaimPopup(GameObject popupClaim)
    {
        PopupClaim claim = Add<PopupClaim>(popupClaim);
        claim.listRewardParticle = new List<GameObject>();
        claim.listRewardSprite = new List<UISprite>();
        claim.listRewardLabel = new List<UILabel>();
        claim.listTweenPosition = new List<TweenPosition>();
        claim.listTweenAlpha = new List<TweenAlpha>();
        for (int i = 0; i < 3; i++)
        {
            GameObject reward = Child(popupClaim, "Reward" + i, false);
            claim.listRewardParticle.Add(reward);
            claim.listRewardSprite.Add(reward.AddComponent<UISprite>());
            claim.listRewardLabel.Add(Widget<UILabel>(reward, "Amount"));
            TweenPosition move = reward.AddComponent<TweenPosition>();
            move.to = new Vector3(0f, 300f, 0f);
            claim.listTweenPosition.Add(move);
            TweenAlpha fade = reward.AddComponent<TweenAlpha>();
            fade.to = 0f;
            claim.listTweenAlpha.Add(fade);
        }
    }

    static void BuildRankingPopup(GameObject popupRanking)
    {
        PopupLeaderboard leaderboard = Add<PopupLeaderboard>(popupRanking);
        InfiniteListPopulator world = Add<InfiniteListPopulator>(popupRanking);
        BuildRankList(world, leaderboard.scrollviewWorld);
        InfiniteListPopulator local = Add<InfiniteListPopulator>(popupRanking);
        local.loadedRank = EventName.LoadLeaderboard.LoadedLocalRank;
        BuildRankList(local, leaderboard.scrollviewLocal);
        InfiniteListPopulatorFacebook friends = Add<InfiniteListPopulatorFacebook>(popupRanking);
        Use(ref friends.scrollView, leaderboard.scrollviewFacebook);
        Use(ref friends.draggablePanel, leaderboard.scrollviewFacebook.AddComponent<UIScrollView>());
        Use(ref friends.table, Widget<UITable>(leaderboard.scrollviewFacebook, "Table"));
        for (int i = 0; i < 5; i++)
        {
            InfiniteItemBehaviorFacebook row = Add<InfiniteItemBehaviorFacebook>(Child(friends.table.gameObject, "Row" + i, false));
            Use(ref row.listPopulator, friends);
            Use(ref row.panel, leaderboard.scrollviewFacebook.AddComponent<UIPanel>());
            row.sMedals = Medals(row.gameObject);
            friends.itemsPool.Add(row);
        }
    }

    static void BuildRankList(InfiniteListPopulator list, GameObject scrollView)
    {
        Use(ref list.scrollView, scrollView);
        Use(ref list.draggablePanel, scrollView.AddComponent<UIScrollView>());
        Use(ref list.table, Widget<UITable>(scrollView, "Table"));
        UIPanel panel = scrollView.AddComponent<UIPanel>();
        for (int i = 0; i < 5; i++)
        {
            InfiniteItemBehavior row = Add<InfiniteItemBehavior>(Child(list.table.gameObject, "Row" + i, false));
            Use(ref row.listPopulator, list);
            Use(ref row.panel, panel);
            row.sMedals = Medals(row.gameObject);
            list.itemsPool.Add(row);
        }
    }

    static UISprite[] Medals(GameObject row)
    {
        UISprite[] medals = new UISprite[5];
        for (int i = 0; i < medals.Length; i++) medals[i] = Widget<UISprite>(row, "Medal" + i);
        return medals;
    }

    static void BuildMailPopup(GameObject popupMail)
    {
        InfiniteListPopupMail list = Add<InfiniteListPopupMail>(popupMail);
        GameObject scrollView = Child(popupMail, "ScrollView");
        UIPanel panel = scrollView.AddComponent<UIPanel>();
        Use(ref list.draggablePanel, scrollView.AddComponent<UIScrollView>());
        for (int i = 0; i < 4; i++)
        {
            InfiniteItemPopupMail row = Add<InfiniteItemPopupMail>(Child(scrollView, "Mail" + i, false));
            Use(ref row.listPopulator, list);
            Use(ref row.panel, panel);
            row.lMessage.width = 600;
            row.sAwards = new UISprite[3];
            row.sAwardsFade = new GameObject[3];
            row.lAwards = new UILabel[3];
            for (int j = 0; j < 3; j++)
            {
                row.sAwards[j] = Widget<UISprite>(row.gameObject, "Award" + j);
                row.sAwardsFade[j] = Child(row.gameObject, "AwardFade" + j, false);
                row.lAwards[j] = Widget<UILabel>(row.gameObject, "AwardAmount" + j);
            }
            list.itemsPoolPopupMail.Add(row);
        }
    }
}
