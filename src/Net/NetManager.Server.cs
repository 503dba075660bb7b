using System;
using GameServerStandIn;
using JsonFx.Json;
using Mp.Pvp;
using UnityEngine;

namespace OSNet
{
    /// <summary>
    /// Requests to the game server: once connected, each goes to the server and its answer comes
    /// back to the caller.
    /// </summary>
    public partial class NetManager
    {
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
