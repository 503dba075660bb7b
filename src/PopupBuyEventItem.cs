/*
 * Shows the event resource total inside the buy popup. The total is read once in Awake and again
 * on each OnChangeResourceAmount message for this event while the popup is enabled.
 */
using UnityEngine;
using com.ootii.Messages;

public class PopupBuyEventItem : MonoBehaviour {
    [SerializeField] UILabel lTotalItem;
    [SerializeField] string eventName = "Halloween_2018";

    void Awake () {
        lTotalItem.text = ZaltebexCacheGame.GetEventResources(eventName).ToString();
    }

    void OnEnable()
    {
        // Because it listens only while enabled, a change made while the popup is hidden stays
        // unseen until a later message arrives.
        MessageDispatcher.AddListener("OnChangeResourceAmount", OnChangeResourceAmount, true);
    }

    void OnDisable()
    {
        MessageDispatcher.RemoveListener("OnChangeResourceAmount", OnChangeResourceAmount, true);
    }

    void OnChangeResourceAmount(IMessage msg)
    {
        if (eventName.Equals((string)msg.Data))
        {
            lTotalItem.text = ZaltebexCacheGame.GetEventResources(eventName).ToString();
        }
    }

    public void OnClickBtnBack()
    {
        TCore.SoundManager.PlayClickButton();
        gameObject.SetActive(false);
    }
}
