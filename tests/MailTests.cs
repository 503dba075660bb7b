/*
 * Runs the mailbox against a GameServer built from a JSON text of four players and three mails
 * addressed to P2. PvpGame.Start hands that server to the game through Scenes.gameServer and logs
 * in as P2 before the game starts. OpenMailbox shows the mail popup and returns its pooled rows.
 * Mail reads a mail back from the server's P2 box, so tests can see what claims and deletes
 * changed there. Start builds a new server from Data unless one is passed, so mail changes do not
 * carry between tests.
 */
using System.Linq;
using DorleNoGame.Tools;
using GameServerStandIn;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>Starts the game logged in to a game server holding the players and mail below.</summary>
public static class PvpGame
{
    /// <summary>
    /// Single-quoted JSON. The three mails differ by action and by whether they carry a sender,
    /// items or a url. eventTime is in milliseconds, so 86400000 is one day after the Unix epoch,
    /// which the first row's date label shows.
    /// </summary>
    public const string Data = @"{
  'players': [
    { 'code': 'P1', 'name': 'Nova', 'vip': 120, 'country': 'US', 'levelValue': 260, 'win': 3, 'lose': 1, 'friends': [],
      'playerLevel': { 'code': 'DIAMOND', 'medal': 4, 'elo': 2100, 'name': 'I' } },
    { 'code': 'P2', 'name': 'Orion', 'vip': 0, 'offline': true, 'country': 'VN', 'levelValue': 0, 'win': 1, 'lose': 1, 'friends': ['P4'],
      'playerLevel': { 'code': 'SILVER', 'medal': 2, 'elo': 1500, 'name': 'II' } },
    { 'code': 'P3', 'name': 'Vega', 'vip': 0, 'country': 'US', 'levelValue': 0, 'win': 0, 'lose': 0, 'friends': [],
      'playerLevel': { 'code': 'GOLD', 'medal': 1, 'elo': 1800, 'name': 'III' } },
    { 'code': 'P4', 'name': 'Lyra', 'vip': 0, 'country': 'US', 'levelValue': 0, 'win': 0, 'lose': 0, 'friends': [],
      'playerLevel': { 'code': 'BRONZE', 'medal': 0, 'elo': 900, 'name': 'I' } }
  ],
  'mails': [
    { 'id': 'gift', 'to': 'P2', 'player': null, 'eventTime': 86400000, 'action': 3, 'hasConfirm': 0, 'hasClaimed': 0,
      'items': [ { 'key': 1, 'value': 300 }, { 'key': 14, 'value': 4 }, { 'key': 32, 'value': 1 }, { 'key': 2, 'value': 9 } ],
      'message': 'A gift for you. It comes with a long letter that takes more than two lines of the mailbox to read, so that Read more has something to show, and then some more words to be sure.', 'url': '' },
    { 'id': 'link', 'to': 'P2', 'player': { 'code': 'P1', 'name': 'Nova', 'vip': 120 }, 'eventTime': 172800000, 'action': 1, 'hasConfirm': 0, 'hasClaimed': 0,
      'items': [ { 'key': 3, 'value': 2 } ], 'message': 'Visit our page.', 'url': 'http://127.0.0.1:9/page' },
    { 'id': 'news', 'to': 'P2', 'player': null, 'eventTime': 259200000, 'action': -1, 'hasConfirm': 0, 'hasClaimed': 0,
      'items': [], 'message': 'News.', 'url': '' }
  ]
}";

    public static GameServer Start(GameServer server = null)
    {
        // A server passed in is reused. Otherwise a new one parses Data, so every call without one
        // starts with all three mails unclaimed and in place.
        server ??= new GameServer(Data);
        TestGame.Start(() =>
        {
            // Runs inside the setup callback, so the server, the P2 login code and the cleared
            // mail cache are set before the game's first frame.
            Scenes.gameServer = server;
            PlayerPrefs.SetString("PvpCode", "P2");
            CachePvp.FalconMailJson = string.Empty;
            CachePvp.falconMailId = string.Empty;
        });
        // A second of frames runs before the server is returned to the test.
        PlayerLoop.Run(1f);
        return server;
    }

    public static JObject Mail(GameServer server, string id)
    {
        // FirstOrDefault gives null once a mail is gone from P2's box, which the delete test
        // checks.
        return server.Mailbox("P2").FirstOrDefault(m => (string)m["id"] == id);
    }

    public static InfiniteItemPopupMail[] OpenMailbox()
    {
        PersistentSingleton<PopupManager>.Instance.ShowMailPopup();
        PlayerLoop.Run(0.2f);
        // Rows come from the popup's pool, so the array can be longer than the mail count; spare
        // rows are inactive.
        return TestGame.Find<InfiniteListPopupMail>().itemsPoolPopupMail.ToArray();
    }
}

public class MailTests
{
    [Fact]
    public void MailboxShowsTheMailAndReadMoreRestacksTheRows()
    {
        PvpGame.Start();
        InfiniteItemPopupMail[] rows = PvpGame.OpenMailbox();
        // The pool holds four rows for three mails, so the last is hidden. Of the gift's four
        // items three show icons, and the value 9 appears in no expected row or total.
        Assert.Equal(new[] { true, true, true, false }, rows.Select(r => r.gameObject.activeSelf));
        Assert.Equal("SYSTEM", rows[0].lName.text);
        Assert.Equal("02/01/1970", rows[0].lDate.text);
        Assert.Equal(new[] { "icon_coin", "card_A4", "item_premium_pack" }, rows[0].sAwards.Select(s => s.spriteName));
        Assert.True(rows[0].buttonClaim.activeSelf);
        Assert.Equal("Nova", rows[1].lName.text);
        Assert.Equal("Icon__VIP_4", rows[1].sVipIcon.spriteName);
        Assert.True(rows[1].buttonGoUrl.activeSelf);
        // Rows are 254 apart, which puts the third at -508.
        Assert.Equal(-508f, rows[2].transform.localPosition.y);

        // Read more grows the first row by its message's height beyond 43. A message 100 high
        // gives a background of 100 - 43 + 234 = 291 and moves the second row to -(100 - 43 + 254)
        // = -311. One frame runs before measuring, while Read less restores -254 without one.
        TestGame.Tap("InfiniteItemPopupMail.ButtonReadmore");
        PlayerLoop.Step();
        Assert.True(rows[0].lMessage.height > 43);
        Assert.Equal(rows[0].lMessage.height - 43 + 234, rows[0].sBackground.height);
        Assert.Equal(-(rows[0].lMessage.height - 43 + 254), rows[1].transform.localPosition.y);
        TestGame.Tap("InfiniteItemPopupMail.ButtonReadless");
        Assert.Equal(-254f, rows[1].transform.localPosition.y);
        TestGame.NoErrors();
    }

    [Fact]
    public void ClaimShowsTheRewardsAndConfirmGrantsThemOnce()
    {
        GameServer server = PvpGame.Start();
        PvpGame.OpenMailbox();
        // Claim opens the reward popup with three amounts but grants nothing yet: gold is still 0.
        TestGame.Tap("InfiniteItemPopupMail.ButtonClaim");
        PopupManager popups = PersistentSingleton<PopupManager>.Instance;
        Assert.True(popups.IsClaimPopupActive());
        PopupClaim claim = TestGame.Find<PopupClaim>();
        Assert.Equal(new[] { "300", "4", "1" }, claim.listRewardLabel.Select(l => l.text));
        Assert.Equal(0, CacheGame.GetTotalCoin());

        // Confirm is tapped twice to show the rewards land once: 300 gold, no gems, 4 cards and
        // the premium pack flag. On the server the mail moves to hasClaimed 1 and action 4.
        TestGame.Tap("PopupClaim.GetRewardConfirm");
        TestGame.Tap("PopupClaim.GetRewardConfirm");
        Assert.Equal(300, CacheGame.GetTotalCoin());
        Assert.Equal(0, CacheGame.GetTotalGem());
        Assert.Equal(4, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.MacBird));
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyPurchasePremiumPack"));
        Assert.Equal(1, (int)PvpGame.Mail(server, "gift")["hasClaimed"]);
        Assert.Equal(4, (int)PvpGame.Mail(server, "gift")["action"]);
        // The claim popup closes by itself within 3.1 seconds.
        PlayerLoop.Run(3.1f);
        Assert.False(popups.IsClaimPopupActive());
    }

    [Fact]
    public void DeleteAsksFirstThenRemovesTheMail()
    {
        GameServer server = PvpGame.Start();
        InfiniteItemPopupMail[] rows = PvpGame.OpenMailbox();
        // The first Delete only swaps the row to its confirm buttons. No brings back the claim
        // button, and the server still holds the gift.
        TestGame.Tap("InfiniteItemPopupMail.ButtonDelete");
        Assert.True(rows[0].buttonYesConfirm.activeSelf);
        TestGame.Tap("InfiniteItemPopupMail.bNoConfirmDelete");
        Assert.True(rows[0].buttonClaim.activeSelf);
        Assert.NotNull(PvpGame.Mail(server, "gift"));

        // Delete then Yes removes the gift on the server. After one frame the rows restack: the
        // link mail's sender moves to the first row with its delete button, and the third row goes
        // inactive with two mails left.
        TestGame.Tap("InfiniteItemPopupMail.ButtonDelete");
        TestGame.Tap("InfiniteItemPopupMail.bYesConfirmDelete");
        PlayerLoop.Step();
        Assert.Null(PvpGame.Mail(server, "gift"));
        Assert.Equal("Nova", rows[0].lName.text);
        Assert.True(rows[0].buttonDelete.activeSelf);
        Assert.False(rows[2].gameObject.activeSelf);
    }

    [Fact]
    public void LinkMailPaysOutWhenTheGameResumes()
    {
        GameServer server = PvpGame.Start();
        InfiniteItemPopupMail[] rows = PvpGame.OpenMailbox();
        // Called on the second row directly. It opens the mail's url, and the claim popup appears
        // only after the next frame.
        rows[1].ButtonGoUrl();
        Assert.Contains("http://127.0.0.1:9/page", Application.openedUrls);
        Assert.False(PersistentSingleton<PopupManager>.Instance.IsClaimPopupActive());
        PlayerLoop.Step();
        Assert.True(PersistentSingleton<PopupManager>.Instance.IsClaimPopupActive());
        // Confirm grants 2 power-ups, marks the link mail claimed on the server and clears the
        // cached mail id.
        TestGame.Tap("PopupClaim.GetRewardConfirm");
        Assert.Equal(2, CacheGame.GetTotalItemPowerUp());
        Assert.Equal(1, (int)PvpGame.Mail(server, "link")["hasClaimed"]);
        Assert.Equal(string.Empty, CachePvp.falconMailId);
    }
}
