using UnityEngine;

/// <summary>
/// The hangar's parts of the Home scene: the aircraft picker with its aircraft items, skill panel
/// and congratulations panel, and a congratulations panel inside the wingman picker.
/// </summary>
public static partial class Scenes
{
    static void BuildHangar(PopupManagerDortalor popups)
    {
        GameObject aircraftPicker = popups.popupSelectAircraft;
        for (int type = (int)AircraftTypeEnum.BataFD; type <= (int)AircraftTypeEnum.TwilightX; type++)
        {
            GameObject item = Child(aircraftPicker, "AircraftItem" + type);
            Child(item, "sBG").AddComponent<UISprite>();
            Child(item, "sIcon").AddComponent<UISprite>();
            Child(item, "sRank").AddComponent<UISprite>();
            Child(item, "sLocked").SetActive(false);
            Child(item, "sLockedAndSelected").SetActive(false);
            item.AddComponent<UIButton>();
            AircraftItem aircraftItem = Add<AircraftItem>(item);
            SetField(aircraftItem, "aircraftType", (AircraftTypeEnum)type);
        }

        PanelSkillUIManager skills = Add<PanelSkillUIManager>(Child(aircraftPicker, "PanelSkill"));
        string[] ranks = { "sRankC", "sRankB", "sRankA", "sRankS", "sRankSS", "sRankSSS" };
        UISprite[] skillSprites = new UISprite[ranks.Length];
        UISprite[] skillMasks = new UISprite[ranks.Length];
        for (int i = 0; i < ranks.Length; i++)
        {
            skillSprites[i] = GetField<UISprite>(skills, ranks[i]);
            skillMasks[i] = Child(skillSprites[i].gameObject, "mask").AddComponent<UISprite>();
        }
        SetField(skills, "skillSprites", skillSprites);
        SetField(skills, "skillMasks", skillMasks);
        // The skill's detail (icon, circle, name, rank, description) sits inside the info popup.
        Transform info = GetField<GameObject>(skills, "panelSkillInfo").transform;
        foreach (string part in new[] { "sActiveIcon", "lSkillName", "lRankInfo", "lDes" })
            GetField<Component>(skills, part).transform.SetParent(info, false);
        GetField<GameObject>(skills, "circleAround").transform.SetParent(info, false);
        GetField<GameObject>(skills, "circleAround").SetActive(true);
        Add<PopupSelectAircraft>(aircraftPicker);

        GameObject congratulations = Child(aircraftPicker, "PanelCongratulations");
        congratulations.SetActive(false);
        Add<PanelCongratulations>(congratulations);
        GameObject wingmanCongratulations = Child(popups.popupSelectWingman, "PanelCongratulations");
        wingmanCongratulations.SetActive(false);
        Add<PanelCongratulations>(wingmanCongratulations);
    }
}
