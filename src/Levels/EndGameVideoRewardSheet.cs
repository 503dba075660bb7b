using System.Collections.Generic;

namespace Sheet
{
    /// <summary>
    /// The rewards of the end-game video, one row per world and show ("World1Show3"), from
    /// Data/EndGameVideoRewardSheet.json; the two lists hold the gifts' types and amounts in order.
    /// </summary>
    public class EndGameVideoRewardSheet
    {
        public List<string> typeGiftList;
        public List<int> numGiftList;

        static Dictionary<string, EndGameVideoRewardSheet> rows;

        public static EndGameVideoRewardSheet Get(string key)
        {
            if (rows == null)
            {
                rows = SheetData.Load<string, EndGameVideoRewardSheet>("EndGameVideoRewardSheet");
            }
            return rows[key];
        }
    }
}
