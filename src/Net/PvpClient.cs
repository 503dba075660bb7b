using System.Collections.Generic;
using com.ootii.Messages;
using JsonFx.Json;
using OSNet;

namespace Mp.Pvp
{
    /// <summary>
    /// Turns the popups' Load… messages into requests to the game server and posts the Loaded…
    /// messages with the answers; keeps the account and the mailbox in CachePvp.
    /// </summary>
    public static class PvpClient
    {
        private class RankAnswer
        {
            public List<Player> players = new List<Player>();
        }

        public static void Start()
        {
            MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadWorldRank.ToString(), OnLoadWorldRank, true);
            MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadLocalRank.ToString(), OnLoadLocalRank, true);
            MessageDispatcher.AddListener(EventName.LoadLeaderboard.LoadFacebookRank.ToString(), OnLoadFacebookRank, true);
            MessageDispatcher.AddListener(EventName.LoadMailBox.LoadMailBox.ToString(), OnLoadMailBox, true);
        }

        /// <summary>Logs in with the saved account code (a new account when it is empty).</summary>
        public static void Login()
        {
            NetManager.Instance.Request("login", new { code = CachePvp.Code, name = CachePvp.Name }, delegate (string answer)
            {
                CachePvp.MyInfo = JsonReader.Deserialize<Player>(answer);
                CachePvp.Code = CachePvp.MyInfo.code;
                CachePvp.Name = CachePvp.MyInfo.name;
                CachePvp.FacebookId = CachePvp.MyInfo.facebookId;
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
                CachePvp.FalconMailJson = answer;
                MessageDispatcher.SendMessage(null, EventName.LoadMailBox.LoadedMailBox.ToString(), DataJsonMail.ToJsonObject(answer), 0f);
            });
        }

        /// <summary>Tells the server the mail's rewards were taken.</summary>
        public static void ClaimMail(string id)
        {
            NetManager.Instance.Request("claimMail", new { code = CachePvp.Code, id = id }, null);
        }

        public static void DeleteMail(string id)
        {
            NetManager.Instance.Request("deleteMail", new { code = CachePvp.Code, id = id }, null);
        }
    }
}
