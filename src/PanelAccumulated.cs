/*
 * Builds the list of milestone rows from the accumulated sheet on Start and keeps the accumulated
 * total label current. It subscribes to OnChangeResourceAmount after building the rows and
 * unsubscribes on destroy. Messages that carry another event name are ignored.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using com.ootii.Messages;

public class PanelAccumulated : MonoBehaviour {
    [SerializeField] ElementAccumulated elementPrefab;
    [SerializeField] Transform listElementsTrans;
    [SerializeField] UILabel lAccumulatedresources;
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
        lAccumulatedresources.text = ZaltebexCacheGame.GetEventAccumulatedResources(eventName).ToString();
        // Entries are fetched by id i+1, so ids must run from 1 to Count without gaps. The same id
        // becomes the row's claim index.
        for (int i = 0; i < HalloweenAccumulatedSheet.GetDictionary().Count; i++)
        {
            ElementAccumulated element = Instantiate(elementPrefab, listElementsTrans);
            // Rows stack 127 units apart starting at y=46, so the third row (i=2) sits at y=-208.
            element.transform.localPosition = new Vector3(0, 46 - i * 127, 0);
            element.CreateItem(HalloweenAccumulatedSheet.Get(i + 1).name, HalloweenAccumulatedSheet.Get(i + 1).amount, HalloweenAccumulatedSheet.Get(i + 1).requirement, eventName, i + 1);
        }
    }

    void OnChangeResourceAmount(IMessage msg)
    {
        // Data carries the event name passed by the sender and is cast to string.
        if(eventName.Equals((string)msg.Data))
        {
            lAccumulatedresources.text = ZaltebexCacheGame.GetEventAccumulatedResources(eventName).ToString();
        }
    }
}
