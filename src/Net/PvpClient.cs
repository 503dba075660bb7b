/*
 * Serves the popups' PvP needs over the game server. Start subscribes handlers to the Load…
 * message names of EventName; each handler sends a request through NetManager and, in the answer
 * callback, posts the matching Loaded… message with the parsed data. Login fills the shared
 * CachePvp state: account code, name, VIP points and shop lists. Every later request, ranks and
 * mail alike, sends CachePvp.Code, so Login's answer should arrive before they are made.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using JsonFx.Json;
using OSNet;
using UnityEngine;

namespace Mp.Pvp
{
    /// <summary>
    /// Turns the popups' Load… messages into requests to the game server and posts the Loaded…
    /// messages with the answers; keeps the account, its VIP points, the shop values and the mailbox in
    /// CachePvp.
    /// </summary>
    public static class PvpClient
    {
        /// <summary>
        /// The shape of a rank answer: a players list, which starts out empty.
        /// </summary>
        private class RankAnswer
        {
            public List<Player> players = new List<Player>();
        }

        /// <summary>The login answer: the account and the shop values the server runs.</summary>
        private class LoginAnswer : Player
        {
            public List<int> listOrdersGold = new List<int>();
            public List<int> listOrdersGem = new List<int>();
            public List<int> listPromotionsGold = new List<int>();
            public List<int> listPromotionsGem = new List<int>();
            public int serverX2PurchaseGold;
            public int serverX2PurchaseGem;
            public bool serverSaleVipPack;
        }

        /// <summary>
        /// Start must run before any popup posts a Load… message, or nothing handles it;
        /// PopupManager.ShowRankingPopup, for one, posts LoadWorldRank.
        /// </summary>
        public static void Start()
        {
            MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadWorldRank.ToString(), OnLoadWorldRank, true);
            MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadLocalRank.ToString(), OnLoadLocalRank, true);
            MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadFacebookRank.ToString(), OnLoadFacebookRank, true);
            MessageDispatcher.AddListener(EventName.LoadMailBox.LoadMailBox.ToString(), OnLoadMailBox, true);
        }

        /// <summary>Logs in with the account code saved at the last login (a new account when there is none) and saves the answer's.</summary>
        public static void Login()
        {
            // On the first run the "PvpCode" key is missing, and Unity's GetString returns an
            // empty string.
            NetManager.Instance.Request("login", new { code = PlayerPrefs.GetString("PvpCode"), name = CachePvp.Name }, delegate (string answer)
            {
                LoginAnswer login = JsonReader.Deserialize<LoginAnswer>(answer);
                CachePvp.MyInfo = login;
                CachePvp.Code = CachePvp.MyInfo.code;
                // The server's code is stored again, so the next Login sends the same account.
                PlayerPrefs.SetString("PvpCode", CachePvp.Code);
                CachePvp.Name = CachePvp.MyInfo.name;
                CachePvp.FacebookId = CachePvp.MyInfo.facebookId;
                // The VIP points are stored before they are converted, because SetVipLevel takes
                // the level that CachePvp derives from myVipPoint. A level of 1 or more sets each
                // daily bonus to 1.
                CachePvp.myVipPoint = CachePvp.MyInfo.vip;
                VipBonusValue.SetVipLevel(CachePvp.GetVipFromVipPoint(CachePvp.myVipPoint));
                // The cache takes the answer's lists themselves, replacing whatever lists it held
                // before.
                CachePvp.listOrdersGold = login.listOrdersGold;
                CachePvp.listOrdersGem = login.listOrdersGem;
                CachePvp.listPromotionsGold = login.listPromotionsGold;
                CachePvp.listPromotionsGem = login.listPromotionsGem;
                CachePvp.serverX2PurchaseGold = login.serverX2PurchaseGold;
                CachePvp.serverX2PurchaseGem = login.serverX2PurchaseGem;
                GameContext.serverSaleVipPack = login.serverSaleVipPack;
            });
        }

        private static void OnLoadWorldRank(IMessage msg)
        {
            LoadRank("world", EventName.LoadLeaderboard.LoadedWorldRank);
        }

        private static void OnLoadLocalRank(IMessage msg)
        {
            LoadRank("local", EventName.LoadLeaderboard.LoadedLocalRank);
        }

        private static void OnLoadFacebookRank(IMessage msg)
        {
            LoadRank("facebook", EventName.LoadLeaderboard.LoadedFacebookRank);
        }

        /// <summary>
        /// All three leaderboard tabs share this request and differ only in kind and in the reply
        /// name. For example, "local" posts the answer's players under LoadedLocalRank with a delay
        /// of 0.
        /// </summary>
        private static void LoadRank(string kind, EventName.LoadLeaderboard loaded)
        {
            NetManager.Instance.Request("rank", new { code = CachePvp.Code, kind = kind }, delegate (string answer)
            {
                MessageDispatcher.SendMessage(null, loaded.ToString(), JsonReader.Deserialize<RankAnswer>(answer).players, 0f);
            });
        }

        private static void OnLoadMailBox(IMessage msg)
        {
            NetManager.Instance.Request("mailbox", new { code = CachePvp.Code }, delegate (string answer)
            {
                // The raw JSON is kept in CachePvp, and listeners get the object that
                // DataJsonMail.ToJsonObject parses from it.
                CachePvp.FalconMailJson = answer;
                MessageDispatcher.SendMessage(null, EventName.LoadMailBox.LoadedMailBox.ToString(), DataJsonMail.ToJsonObject(answer), 0f);
            });
        }

        /// <summary>Tells the server the mail's rewards were taken.</summary>
        public static void ClaimMail(string id)
        {
            // No callback is passed, so the answer posts no message.
            NetManager.Instance.Request("claimMail", new { code = CachePvp.Code, id = id }, null);
        }

        public static void DeleteMail(string id)
        {
            NetManager.Instance.Request("deleteMail", new { code = CachePvp.Code, id = id }, null);
        }
    }
}
