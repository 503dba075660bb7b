/// <summary>
/// The world or local rank list, of InfiniteItemBehavior rows.
/// </summary>
public class InfiniteListPopulator : RankListPopulator<InfiniteItemBehavior>
{
    /// <summary>
    /// The base Awake subscribes under loadedRank's name, so this list fills on the LoadedWorldRank
    /// message.
    /// </summary>
    public InfiniteListPopulator()
    {
        loadedRank = EventName.LoadLeaderboard.LoadedWorldRank;
    }

    /// <summary>
    /// dataIndex indexes the players sorted by ranking. itemNumber is the pooled row's slot.
    /// </summary>
    protected override void SetRow(InfiniteItemBehavior row, int itemNumber, int dataIndex)
    {
        row.itemNumber = itemNumber;
        row.itemDataIndex = dataIndex;
        row.SetData(players[dataIndex]);
    }

    protected override void TweenAppear(InfiniteItemBehavior row, int index)
    {
        // Starts the row from the position Bind just gave it.
        row.TweenAppear(index, row.transform.localPosition, table);
    }
}
