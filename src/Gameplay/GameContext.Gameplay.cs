/// <summary>
/// What a level counts while it runs, and the names of the achievements and daily quests it feeds.
/// </summary>
public static partial class GameContext
{
    public enum TypeItemAchievements { CollectItem, UseTimeSphere }
    public enum TypeItemDailyQuest { UseTimeSphereEasy }

    /// <summary>Power-up items picked up in this level.</summary>
    public static int numItemPowerGet;
}
