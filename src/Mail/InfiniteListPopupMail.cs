using System.Collections;
using System.Collections.Generic;
using com.ootii.Messages;
using Mp.Pvp;
using UnityEngine;

/// <summary>
/// The mailbox list: asks for the mailbox when it opens; on LoadedMailBox binds its pooled rows to
/// the mails with SetData and stacks them by their heights. A row that scrolls out of view takes the
/// next mail that has no row. It also keeps the cached mailbox and the server told of claims and
/// deletes.
/// </summary>
public class InfiniteListPopupMail : MonoBehaviour
{
    public UIScrollView draggablePanel;
    /// <summary>The pooled rows, by item number.</summary>
    public List<InfiniteItemPopupMail> itemsPoolPopupMail = new List<InfiniteItemPopupMail>();
    /// <summary>Height, expanded flag and y of each mail, by data index.</summary>
    public List<float> itemsPoolPopupMailHeight = new List<float>();
    public List<bool> itemsPoolPopupMailClickReadmore = new List<bool>();
    public List<float> itemsPoolPopupMailPositionY = new List<float>();

    private const float ROW_HEIGHT = 254f;
    private List<FalconMail> mails = new List<FalconMail>();
    private int nextDataIndex;

    private void Awake()
    {
        MessageDispatcher.AddListener(EventName.LoadMailBox.LoadedMailBox.ToString(), OnLoadedMailBox, true);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener(EventName.LoadMailBox.LoadedMailBox.ToString(), OnLoadedMailBox, true);
    }

    private void OnEnable()
    {
        MessageDispatcher.SendMessage(EventName.LoadMailBox.LoadMailBox.ToString());
    }

    private void OnLoadedMailBox(IMessage msg)
    {
        DataJsonMail data = msg.Data as DataJsonMail;
        mails = data == null ? new List<FalconMail>() : data.data;
        itemsPoolPopupMailHeight.Clear();
        itemsPoolPopupMailClickReadmore.Clear();
        itemsPoolPopupMailPositionY.Clear();
        float y = 0f;
        for (int i = 0; i < mails.Count; i++)
        {
            itemsPoolPopupMailHeight.Add(ROW_HEIGHT);
            itemsPoolPopupMailClickReadmore.Add(false);
            itemsPoolPopupMailPositionY.Add(y);
            y -= ROW_HEIGHT;
        }
        for (int i = 0; i < itemsPoolPopupMail.Count; i++)
        {
            if (i < mails.Count)
            {
                Bind(itemsPoolPopupMail[i], i, i);
            }
            else
            {
                itemsPoolPopupMail[i].gameObject.SetActive(false);
            }
        }
        nextDataIndex = Mathf.Min(itemsPoolPopupMail.Count, mails.Count);
    }

    private void Bind(InfiniteItemPopupMail row, int itemNumber, int dataIndex)
    {
        row.itemNumber = itemNumber;
        row.itemDataIndex = dataIndex;
        row.isDeleted = false;
        row.isOpened = itemsPoolPopupMailClickReadmore[dataIndex];
        row.transform.localPosition = new Vector3(0f, itemsPoolPopupMailPositionY[dataIndex], 0f);
        row.SetData(mails[dataIndex]);
    }

    /// <summary>The row showing the mail at the data index, or null.</summary>
    public InfiniteItemPopupMail GetItemByDataIndex(int dataIndex)
    {
        foreach (InfiniteItemPopupMail row in itemsPoolPopupMail)
        {
            if (row.gameObject.activeSelf && row.itemDataIndex == dataIndex)
            {
                return row;
            }
        }
        return null;
    }

    public IEnumerator ItemIsInvisible(int itemNumber)
    {
        yield return null;
        if (nextDataIndex < mails.Count)
        {
            Bind(itemsPoolPopupMail[itemNumber], itemNumber, nextDataIndex);
            nextDataIndex++;
        }
    }

    public void itemClicked(int dataIndex)
    {
        Debug.Log("Mail clicked: " + dataIndex);
    }

    public void itemIsPressed(int dataIndex, bool isDown)
    {
        Debug.Log("Mail pressed: " + dataIndex + " " + isDown);
    }

    public void DeleteFalconMailWithId(string id, int dataIndex)
    {
        DataJsonMail data = DataJsonMail.ToJsonObject(CachePvp.FalconMailJson);
        data.data.RemoveAll(m => m.id == id);
        CachePvp.FalconMailJson = data.ToJson();
        PvpClient.DeleteMail(id);
    }

    /// <summary>The mail's rewards are taken from its claim button: it shows as claimed from now on.</summary>
    public void SetClaimedFalconMailWithId(string id)
    {
        ChangeCachedMail(id, true);
        PvpClient.ClaimMail(id);
    }

    /// <summary>The mail's rewards are taken on a link or shop visit.</summary>
    public void SetReceivedFalconMailWithId(string id)
    {
        ChangeCachedMail(id, false);
        PvpClient.ClaimMail(id);
    }

    private static void ChangeCachedMail(string id, bool claimButton)
    {
        DataJsonMail data = DataJsonMail.ToJsonObject(CachePvp.FalconMailJson);
        foreach (FalconMail mail in data.data)
        {
            if (mail.id == id)
            {
                mail.hasClaimed = 1;
                if (claimButton)
                {
                    mail.action = 4;
                }
            }
        }
        CachePvp.FalconMailJson = data.ToJson();
    }
}
