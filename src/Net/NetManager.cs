namespace OSNet
{
    /// <summary>
    /// The connection to the game server. While no server is reached it is offline, and what is
    /// sent is dropped.
    /// </summary>
    public partial class NetManager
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
    }
}
