using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;
using Mp.Pvp;
using UnityEngine;

/// <summary>
/// A rank list: on its Loaded… message shows its scroll view and binds its pooled rows to the
/// players in rank order, each sliding in after the one above.
/// </summary>
public abstract class RankListPopulator<TRow> : MonoBehaviour where TRow : MonoBehaviour
{
    public EventName.LoadLeaderboard loadedRank;
    public GameObject scrollView;
    public UIScrollView draggablePanel;
    public UITable table;
    public List<TRow> itemsPool = new List<TRow>();
    public float rowHeight = 120f;

    protected List<Player> players = new List<Player>();
    private int nextDataIndex;

    /// <summary>Gives the row its place in the pool and in the data, and the player's data.</summary>
    protected abstract void SetRow(TRow row, int itemNumber, int dataIndex);

    /// <summary>Slides the row in, after the rows above it.</summary>
    protected abstract void TweenAppear(TRow row, int index);

    private void Awake()
    {
        MessageDispatcher.AddListener(loadedRank.ToString(), OnLoadedRank, true);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(loadedRank.ToString(), OnLoadedRank, true);
    }

    /// <summary>The list is hidden with the popup, until its tab loads again.</summary>
    private void OnDisable()
    {
        scrollView.SetActive(false);
    }

    private void OnLoadedRank(IMessage msg)
    {
        players = new List<Player>(msg.Data as List<Player> ?? new List<Player>());
        players.Sort((a, b) => a.ranking.CompareTo(b.ranking));
        scrollView.SetActive(true);
        for (int i = 0; i < itemsPool.Count; i++)
        {
            if (i < players.Count)
            {
                itemsPool[i].gameObject.SetActive(true);
                Bind(i, i);
                TweenAppear(itemsPool[i], i);
            }
            else
            {
                itemsPool[i].gameObject.SetActive(false);
            }
        }
        nextDataIndex = Mathf.Min(itemsPool.Count, players.Count);
    }

    private void Bind(int itemNumber, int dataIndex)
    {
        TRow row = itemsPool[itemNumber];
        row.transform.localPosition = new Vector3(0f, -dataIndex * rowHeight, 0f);
        SetRow(row, itemNumber, dataIndex);
    }

    public IEnumerator ItemIsInvisible(int itemNumber)
    {
        yield return null;
        if (nextDataIndex < players.Count)
        {
            Bind(itemNumber, nextDataIndex);
            nextDataIndex++;
        }
    }

    public void itemClicked(int dataIndex)
    {
        Debug.Log("Rank clicked: " + dataIndex);
    }

    public void itemIsPressed(int dataIndex, bool isDown)
    {
        Debug.Log("Rank pressed: " + dataIndex + " " + isDown);
    }
}
