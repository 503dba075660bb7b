using OSNet;

namespace Mp.Pvp
{
    /// <summary>
    /// Tells the game server the player's ship is in place and the match may start.
    /// </summary>
    public class CSPlayerReady
    {
        public void Send(bool showLoading)
        {
            NetManager.Instance.Send(this, showLoading);
        }
    }
}
