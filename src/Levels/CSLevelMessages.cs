using OSNet;

namespace Mp.Pvp
{
    /// <summary>
    /// Tells the game server how a level ended.
    /// </summary>
    public class CSLogEndLevel
    {
        public int level;
        public int result;
        public float timePlay;
        public int difficult;
        public string stars;

        public CSLogEndLevel(int level, int result, float timePlay, int difficult, string stars)
        {
            this.level = level;
            this.result = result;
            this.timePlay = timePlay;
            this.difficult = difficult;
            this.stars = stars;
        }
    }

    /// <summary>
    /// Tells the game server the stars the player rated the game with.
    /// </summary>
    public class CSRateStar
    {
        public int star;

        public CSRateStar(int star)
        {
            this.star = star;
        }
    }
}
