/*
 * Opens the ranking popup in a PVP game and checks its world, local and friends tabs. ShownRows
 * returns only the active InfiniteItemBehavior rows under a scroll view, since
 * GetComponentsInChildren skips inactive objects, so hidden pooled rows are not counted. Each tab
 * shows a loading state first, so tests wait 0.2 s after opening or switching before reading rows.
 */
using System.Linq;
using com.ootii.Messages;
using DorleNoGame.Tools;
using UnityEngine;
using Xunit;

public class LeaderboardTests
{
    static InfiniteItemBehavior[] ShownRows(GameObject scrollView)
    {
        return scrollView.GetComponentsInChildren<InfiniteItemBehavior>();
    }

    [Fact]
    public void OpeningShowsLoadingThenTheWorldRanksInOrder()
    {
        PvpGame.Start();
        PersistentSingleton<PopupManager>.Instance.ShowRankingPopup();
        PopupLeaderboard popup = TestGame.Find<PopupLeaderboard>();
        // Right after opening, the loading cover is up; 0.2 s later it is gone and four world rows
        // are in rank order.
        Assert.True(popup.loading.activeSelf);
        Assert.Equal("leaderboard", popup.lTitle.text);
        PlayerLoop.Run(0.2f);
        Assert.False(popup.loading.activeSelf);
        InfiniteItemBehavior[] rows = ShownRows(popup.scrollviewWorld);
        Assert.Equal(new[] { "NOVA", "VEGA", "ORION", "LYRA" }, rows.Select(r => r.lName.text));
        Assert.Equal("PVP_top1_frame", rows[0].sBigFrame.spriteName);
        Assert.Equal("4", rows[3].lNumber.text);
        Assert.Equal("Diamond I", rows[0].lMedalRank.text);
        Assert.Equal(4, rows[0].sMedals.Count(m => m.spriteName == "PVP_rank_medal_1"));
        Assert.Equal("Win: 75%", rows[0].lWinrate.text);
        Assert.Equal("Elo: 2100", rows[0].lElo.text);
        Assert.Equal("level: 3, 0, 0", rows[0].lLevel.text);
        Assert.Equal("player_BG_onleaderboad_you", rows[2].backgroundSprite.spriteName);
        Assert.Equal(4, rows[2].sMedals.Count(m => m.gameObject.activeSelf));
        // By 1.2 s the last row has settled at x 0.
        PlayerLoop.Run(1f);
        Assert.Equal(0f, rows[3].transform.localPosition.x);
        TestGame.NoErrors();
    }

    [Fact]
    public void LocalAndFriendsTabsShowTheirOwnRanks()
    {
        PvpGame.Start();
        PersistentSingleton<PopupManager>.Instance.ShowRankingPopup();
        PlayerLoop.Run(0.2f);
        PopupLeaderboard popup = TestGame.Find<PopupLeaderboard>();
        // Local shows only ORION; friends shows ORION and LYRA on the Facebook list, which uses
        // its own row type.
        TestGame.Tap("PopupLeaderboard.OnClickBtnLocal");
        PlayerLoop.Run(0.2f);
        Assert.False(popup.scrollviewWorld.activeSelf);
        Assert.Equal(new[] { "ORION" }, ShownRows(popup.scrollviewLocal).Select(r => r.lName.text));
        TestGame.Tap("PopupLeaderboard.OnClickBtnFacebook");
        PlayerLoop.Run(0.2f);
        Assert.False(popup.scrollviewLocal.activeSelf);
        Assert.Equal(new[] { "ORION", "LYRA" }, popup.scrollviewFacebook.GetComponentsInChildren<InfiniteItemBehaviorFacebook>().Select(r => r.lName.text));
    }

    [Fact]
    public void TheOpenTabAsksNothingAgainAndCloseHidesThePopup()
    {
        PvpGame.Start();
        PopupManager popups = PersistentSingleton<PopupManager>.Instance;
        popups.ShowRankingPopup();
        PlayerLoop.Run(0.2f);
        // The listener is on only around the tap, so asked counts just what tapping the already
        // open world tab sends, which is nothing.
        int asked = 0;
        MessageHandler count = msg => asked++;
        MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadWorldRank.ToString(), count);
        TestGame.Tap("PopupLeaderboard.OnClickBtnWorld");
        MessageDispatcher.RemoveListener(EventName.LoadLeaderboard.LoadWorldRank.ToString(), count);
        Assert.Equal(0, asked);
        TestGame.Tap("PopupLeaderboard.OnClickClosePopup");
        Assert.False(popups.IsRankingPopupActive());
    }
}
