using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the items a reward gives: ShowListItem lays out the slots, ShowOneItem fills one
/// (numbered from 1) with the item and its amount.
/// </summary>
public class PopupItemReward : MonoBehaviour
{
    public List<UILabel> lItems = new List<UILabel>();

    public void ShowListItem(int count)
    {
        while (lItems.Count < count)
        {
            GameObject slot = new GameObject("Item" + (lItems.Count + 1));
            slot.transform.SetParent(transform, false);
            lItems.Add(slot.AddComponent<UILabel>());
        }
        for (int i = 0; i < lItems.Count; i++)
        {
            lItems[i].text = string.Empty;
            lItems[i].gameObject.SetActive(i < count);
        }
    }

    public void ShowOneItem(int index, GameContext.TypeItemInPopupItemReward type, int amount)
    {
        lItems[index - 1].text = type + " x" + amount;
    }
}
