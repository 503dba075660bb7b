namespace Mp.Pvp
{
    /// <summary>A player as the game server sends it, in ranks and as a mail's sender.</summary>
    public class Player
    {
        public string code = string.Empty;
        public string name = string.Empty;
        public string facebookId = string.Empty;
        public int vip;
        public int ranking;
        public bool offline;
        public string country = string.Empty;
        /// <summary>Levels and stars of the three difficulties, packed (PvpUtil.LevelValueDecode).</summary>
        public long levelValue;
        public int win;
        public int lose;
        public PlayerLevel playerLevel = new PlayerLevel();

        /// <summary>Wins in percent of the games played, e.g. "75%"; "0%" before the first game.</summary>
        public string GetWinrateText()
        {
            int total = win + lose;
            return (total == 0 ? 0 : win * 100 / total) + "%";
        }
    }

    /// <summary>The PvP rank: its code (a key of CachePvp.dictionaryRank), the medals won in it, elo and sub-rank name.</summary>
    public class PlayerLevel
    {
        public string code = "BRONZE";
        public int medal;
        public int elo;
        public string name = string.Empty;
    }
}
