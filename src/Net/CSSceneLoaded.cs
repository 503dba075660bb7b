using OSNet;

namespace Mp.Pvp
{
    /// <summary>
    /// Tells the game server which scene the player is in.
    /// </summary>
    public class CSSceneLoaded
    {
        public int scene;

        public CSSceneLoaded(int scene)
        {
            this.scene = scene;
        }

        public void Send(bool showLoading)
        {
            NetManager.Instance.Send(this, showLoading);
        }
    }
}
