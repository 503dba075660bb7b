// Stand-in for the game's PvP/game server behind Mp.Pvp and OSNet: answers login, rank, mailbox and PvP-entry requests and takes the client's messages, in-process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GameServerStandIn
{
    /// <summary>
    /// Keeps the players and mail it is given. Players are JSON objects as the client reads them
    /// (code, name, facebookId, vip, offline, country, levelValue, win, lose, playerLevel{code, medal,
    /// elo, name}) plus "friends" (player codes). Mail addressed "to" a code goes to that player; mail
    /// to "*" is copied into each account's mailbox when it logs in. "shop" holds the shop values the
    /// login answer carries beside the account (listOrdersGold/Gem, listPromotionsGold/Gem,
    /// serverX2PurchaseGold/Gem, serverSaleVipPack); those left out keep the client's defaults.
    /// </summary>
    public class GameServer
    {
        readonly List<JObject> players = new List<JObject>();
        readonly List<JObject> broadcast = new List<JObject>();
        readonly Dictionary<string, List<JObject>> mailboxes = new Dictionary<string, List<JObject>>();
        readonly JObject shop;
        /// <summary>The account the connection last logged in as; the client's messages are about it.</summary>
        string session;
        /// <summary>The client's messages that change nothing here, as "type json".</summary>
        public readonly List<string> received = new List<string>();

        public GameServer(string json)
        {
            JObject data = JObject.Parse(json);
            foreach (JObject p in data["players"] ?? new JArray()) players.Add(p);
            foreach (JObject m in data["mails"] ?? new JArray())
            {
                string to = (string)m["to"] ?? "*";
                if (to == "*") broadcast.Add(m);
                else Mailbox(to).Add(m);
            }
            shop = (JObject)data["shop"] ?? new JObject();
        }

        public static GameServer FromFile(string path)
        {
            return new GameServer(File.ReadAllText(path));
        }

        /// <summary>The mail kept for a player.</summary>
        public List<JObject> Mailbox(string code)
        {
            if (!mailboxes.TryGetValue(code, out List<JObject> box)) mailboxes[code] = box = new List<JObject>();
            return box;
        }

        public JObject Player(string code)
        {
            return players.FirstOrDefault(p => (string)p["code"] == code);
        }

        /// <summary>Time a request and its answer take on the network, in seconds.</summary>
        public float latency = 0.1f;

        /// <summary>Takes a request as the network brings it; the answer comes back after the latency, on the frame loop.</summary>
        public void Send(string type, string json, Action<string> reply)
        {
            string answer = Answer(type, json);
            PlayerLoop.After(latency, true, () => reply?.Invoke(answer));
        }

        /// <summary>Answers one request of the given type with its JSON body; the answer is JSON.</summary>
        public string Answer(string type, string json)
        {
            JObject request = JObject.Parse(json);
            string code = (string)request["code"] ?? string.Empty;
            switch (type)
            {
                case "login":
                    JObject answer = (JObject)Login(code, request).DeepClone();
                    answer.Merge(shop);
                    return answer.ToString(Formatting.None);
                case "rank":
                    return new JObject { ["players"] = Rank((string)request["kind"], code) }.ToString(Formatting.None);
                case "mailbox":
                    return new JObject { ["data"] = new JArray(Mailbox(code).Select(m => m.DeepClone())) }.ToString(Formatting.None);
                case "claimMail":
                    foreach (JObject m in Mailbox(code).Where(m => (string)m["id"] == (string)request["id"]))
                    {
                        m["hasClaimed"] = 1;
                        if ((int?)m["action"] == 3) m["action"] = 4;
                    }
                    return "{}";
                case "deleteMail":
                    Mailbox(code).RemoveAll(m => (string)m["id"] == (string)request["id"]);
                    return "{}";
                case "canPlayPvp":
                    return new JObject { ["canPlay"] = Player(code) != null }.ToString(Formatting.None);
                case "CSLogIAP":
                    Player(session)["vip"] = (int)Player(session)["vip"] + (int)request["vipPoint"];
                    return "{}";
                case "CSUpdatePlayer":
                    Player(session)["maxLevel"] = request["maxLevel"];
                    Player(session)["vip"] = request["vipPoint"];
                    Player(session)["premiumPack"] = request["premiumPack"];
                    return "{}";
                default:
                    if (!type.StartsWith("CS")) return "{\"error\":\"unknown request\"}";
                    received.Add(type + " " + json);
                    return "{}";
            }
        }

        /// <summary>An unknown or empty code opens a new account, which gets the mail sent to everyone.</summary>
        JObject Login(string code, JObject request)
        {
            JObject player = Player(code);
            if (player == null)
            {
                if (string.IsNullOrEmpty(code)) code = "P" + (1001 + players.Count);
                player = new JObject
                {
                    ["code"] = code,
                    ["name"] = (string)request["name"] ?? string.Empty,
                    ["facebookId"] = string.Empty,
                    ["vip"] = 0,
                    ["offline"] = false,
                    ["country"] = (string)request["country"] ?? "US",
                    ["levelValue"] = 0,
                    ["win"] = 0,
                    ["lose"] = 0,
                    ["playerLevel"] = new JObject { ["code"] = "BRONZE", ["medal"] = 0, ["elo"] = 1000, ["name"] = "I" },
                    ["friends"] = new JArray()
                };
                players.Add(player);
                foreach (JObject m in broadcast) Mailbox(code).Add((JObject)m.DeepClone());
            }
            session = code;
            return player;
        }

        /// <summary>World: everyone; local: the player's country; facebook: the player and friends. By elo, ranked from 1.</summary>
        JArray Rank(string kind, string code)
        {
            JObject me = Player(code);
            IEnumerable<JObject> chosen = players;
            if (kind == "local")
            {
                string country = me == null ? string.Empty : (string)me["country"];
                chosen = players.Where(p => (string)p["country"] == country);
            }
            else if (kind == "facebook")
            {
                List<string> friends = me == null ? new List<string>() : me["friends"].Select(f => (string)f).ToList();
                chosen = players.Where(p => p == me || friends.Contains((string)p["code"]));
            }
            var ranked = new JArray();
            int ranking = 1;
            foreach (JObject p in chosen.OrderByDescending(p => (int)p["playerLevel"]["elo"]))
            {
                JObject row = (JObject)p.DeepClone();
                row["ranking"] = ranking++;
                ranked.Add(row);
            }
            return ranked;
        }
    }
}
