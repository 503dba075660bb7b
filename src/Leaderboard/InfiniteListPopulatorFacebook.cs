/// <summary>
/// The friends rank list, of InfiniteItemBehaviorFacebook rows.
/// </summary>
public class InfiniteListPopulatorFacebook : RankListPopulator<InfiniteItemBehaviorFacebook>
{
    /// <summary>
    /// The base Awake listens under this name, so the friends list fills on LoadedFacebookRank and
    /// not on the world rank message.
    /// </summary>
    public InfiniteListPopulatorFacebook()
    {
        loadedRank = EventName.LoadLeaderboard.LoadedFacebookRank;
    }

    /// <summary>
    /// The row learns its pool slot and its data index, so its scroll callbacks can refer back to
    /// both.
    /// </summary>
    protected override void SetRow(InfiniteItemBehaviorFacebook row, int itemNumber, int dataIndex)
    {
        row.itemNumber = itemNumber;
        row.itemDataIndex = dataIndex;
        row.SetData(players[dataIndex]);
    }

    protected override void TweenAppear(InfiniteItemBehaviorFacebook row, int index)
    {
        // index is the row's order, so each row slides in after the ones above it.
        row.TweenAppear(index, row.transform.localPosition, table);
    }
}
