/*
 * Builds exchange rows from the exchange sheet on Start and keeps the spendable resource label
 * current. The label is refreshed whenever an OnChangeResourceAmount message names this panel's
 * event.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using com.ootii.Messages;

public class PanelExchange : MonoBehaviour {
    [SerializeField] ElementExchange elementPrefab;
    [SerializeField] Transform listElementsTrans;
    [SerializeField] UILabel lTotalresources;
    [SerializeField] string eventName = "Halloween_2018";

    private void Start()
    {
        InitElements();
        MessageDispatcher.AddListener("OnChangeResourceAmount", OnChangeResourceAmount, true);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener("OnChangeResourceAmount", OnChangeResourceAmount, true);
    }

    void InitElements()
    {
        lTotalresources.text = ZaltebexCacheGame.GetEventResources(eventName).ToString();
        // Ids 1 to Count are fetched, and each id is also the row's index, the key under which its
        // use count is saved.
        for(int i = 0; i < HalloweenExchangeSheet.GetDictionary().Count; i++)
        {
            ElementExchange element = Instantiate(elementPrefab, listElementsTrans);
            // Spacing is y = 46 - 127*i, so the second row sits at y=-81.
            element.transform.localPosition = new Vector3(0, 46 - i * 127, 0);
            element.CreateItem(HalloweenExchangeSheet.Get(i + 1).name, HalloweenExchangeSheet.Get(i + 1).amount, HalloweenExchangeSheet.Get(i + 1).quantity, HalloweenExchangeSheet.Get(i + 1).requirement, eventName, i + 1);
        }
    }

    void OnChangeResourceAmount(IMessage msg)
    {
        // Only messages whose data equals this panel's event name trigger a reread.
        if (eventName.Equals((string)msg.Data))
        {
            lTotalresources.text = ZaltebexCacheGame.GetEventResources(eventName).ToString();
        }
    }
}
