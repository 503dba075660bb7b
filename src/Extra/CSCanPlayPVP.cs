using OSNet;

namespace Mp.Pvp
{
    /// <summary>
    /// Asks the game server whether the player may enter PvP; the reply is the GoToPVP message.
    /// </summary>
    public class CSCanPlayPVP
    {
        public void Send(bool showLoading)
        {
            NetManager.Instance.Send(this, showLoading);
        }
    }
}
