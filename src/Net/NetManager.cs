using System;
using GameServerStandIn;
using JsonFx.Json;
using Mp.Pvp;
using UnityEngine;

namespace OSNet
{
    /// <summary>
    /// The connection to the game server. While no server is reached it is offline, and what is
    /// sent is dropped.
    /// </summary>
    public class NetManager
    {
        private static NetManager instance;
        public static NetManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new NetManager();
                }
                return instance;
            }
        }

        private bool connected;

        public bool IsOnline()
        {
            return connected;
        }

        /// <summary>Hands the message to the game server under its type's name; no answer comes back.</summary>
        public void Send(object message, bool showLoading)
        {
            Request(message.GetType().Name, message, null);
        }

        // Requests to the game server: once connected, each goes to the server and its answer comes
        // back to the caller.
        private GameServer server;

        /// <summary>Connects to the game server, starts the PvP client and logs in.</summary>
        public void Connect(GameServer gameServer)
        {
            server = gameServer;
            connected = true;
            PvpClient.Start();
            PvpClient.Login();
        }

        /// <summary>Sends a request of the type; onAnswer gets the answer's JSON. Dropped while not connected.</summary>
        public void Request(string type, object body, Action<string> onAnswer)
        {
            if (!connected)
            {
                Debug.Log("Not connected, dropped " + type);
                return;
            }
            server.Send(type, JsonWriter.Serialize(body), onAnswer);
        }
    }
}
