using com.ootii.Messages;
using JsonFx.Json;
using OSNet;

namespace Mp.Pvp
{
    /// <summary>
    /// Asks the game server whether the player may enter PvP; the answer is posted as the GoToPVP
    /// message, or DisablePopupExtra when the server refuses.
    /// </summary>
    public class CSCanPlayPVP
    {
        private class Answer
        {
            public bool canPlay;
        }

        public void Send(bool showLoading)
        {
            NetManager.Instance.Request("canPlayPvp", new { code = CachePvp.Code }, delegate (string answer)
            {
                EventName.PopupExtra reply = JsonReader.Deserialize<Answer>(answer).canPlay ? EventName.PopupExtra.GoToPVP : EventName.PopupExtra.DisablePopupExtra;
                MessageDispatcher.SendMessage(null, reply.ToString(), null, 0f);
            });
        }
    }
}
