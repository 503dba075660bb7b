using System.Collections;
using com.ootii.Messages;
using UnityEngine;

/// <summary>
/// The aircraft picker; openSelectFromType is where it was opened from. Each time it opens, every
/// row shows and takes its state from the saved data, and the selected ship's row gets the focus; a
/// tapped row ("OnHangarItemChanged") gets it the same way. The skill panel shows the focused ship's
/// skills.
/// </summary>
public class PopupSelectAircraft : SelectDeviceHandler
{
    public static OpenSelectFromType openSelectFromType;

    private AircraftItem[] aircraftItems;
    private PanelSkillUIManager panelSkillUIManager;

    private void Awake()
    {
        aircraftItems = GetComponentsInChildren<AircraftItem>(true);
        panelSkillUIManager = GetComponentInChildren<PanelSkillUIManager>(true);
        MessageDispatcher.AddListener("OnHangarItemChanged", OnHangarItemChanged, true);
    }

    private void OnDestroy()
    {
        MessageDispatcher.RemoveListener("OnHangarItemChanged", OnHangarItemChanged, true);
    }

    private void OnEnable()
    {
        StartCoroutine(LoadItemStates());
    }

    /// <summary>
    /// Waits one frame, because on the first opening the rows wake after the popup.
    /// </summary>
    private IEnumerator LoadItemStates()
    {
        yield return null;
        AircraftTypeEnum selected = CacheGame.GetSpaceShipUserSelected();
        foreach (AircraftItem item in aircraftItems)
        {
            // A row hidden while locked (Candy Pine, Radiant Star) shows again once unlocked.
            item.gameObject.SetActive(true);
            if (item.AircraftType == selected)
                item.SetAsSelected();
            else if (CacheGame.GetSpaceShipIsUnlocked((int)item.AircraftType) == 1)
                item.SetAsNormal();
            else
                item.SetAsLocked();
        }
        Focus(System.Array.Find(aircraftItems, item => item.AircraftType == selected));
    }

    private void OnHangarItemChanged(IMessage message)
    {
        Focus((AircraftItem)message.Data);
    }

    private void Focus(AircraftItem tapped)
    {
        foreach (AircraftItem item in aircraftItems)
        {
            if (item == tapped)
                item.ShowFocusEffect();
            else
                item.HideFocusEffect();
        }
        panelSkillUIManager.LoadSkills(tapped.AircraftType);
    }
}
