using UnityEngine;

/// <summary>
/// The hangar's parts of the Home scene: the aircraft items, the skill panel and the
/// congratulations panel inside the aircraft picker, and a congratulations panel inside the
/// wingman picker.
/// </summary>
public static partial class Scenes
{
    static void BuildHangar(PopupManagerDortalor popups)
    {
        Transform aircraftPicker = popups.popupSelectAircraft.transform;
        for (int type = (int)AircraftTypeEnum.BataFD; type <= (int)AircraftTypeEnum.TwilightX; type++)
        {
            GameObject item = HangarChild(aircraftPicker, "AircraftItem" + type);
            HangarChild(item.transform, "sBG").AddComponent<UISprite>();
            HangarChild(item.transform, "sIcon").AddComponent<UISprite>();
            HangarChild(item.transform, "sRank").AddComponent<UISprite>();
            HangarChild(item.transform, "sLocked").SetActive(false);
            HangarChild(item.transform, "sLockedAndSelected").SetActive(false);
            item.AddComponent<UIButton>();
            AircraftItem aircraftItem = Add<AircraftItem>(item);
            SetField(aircraftItem, "aircraftType", (AircraftTypeEnum)type);
        }

        PanelSkillUIManager skills = Add<PanelSkillUIManager>(HangarChild(aircraftPicker, "PanelSkill"));
        string[] ranks = { "sRankC", "sRankB", "sRankA", "sRankS", "sRankSS", "sRankSSS" };
        UISprite[] skillSprites = new UISprite[ranks.Length];
        UISprite[] skillMasks = new UISprite[ranks.Length];
        for (int i = 0; i < ranks.Length; i++)
        {
            skillSprites[i] = GetField<UISprite>(skills, ranks[i]);
            skillMasks[i] = HangarChild(skillSprites[i].transform, "mask").AddComponent<UISprite>();
        }
        SetField(skills, "skillSprites", skillSprites);
        SetField(skills, "skillMasks", skillMasks);
        // The skill's detail (icon, circle, name, rank, description) sits inside the info popup.
        Transform info = GetField<GameObject>(skills, "panelSkillInfo").transform;
        foreach (string part in new[] { "sActiveIcon", "lSkillName", "lRankInfo", "lDes" })
            GetField<Component>(skills, part).transform.SetParent(info, false);
        GetField<GameObject>(skills, "circleAround").transform.SetParent(info, false);
        GetField<GameObject>(skills, "circleAround").SetActive(true);

        GameObject congratulations = HangarChild(aircraftPicker, "PanelCongratulations");
        congratulations.SetActive(false);
        Add<PanelCongratulations>(congratulations);
        GameObject wingmanCongratulations = HangarChild(popups.popupSelectWingman.transform, "PanelCongratulations");
        wingmanCongratulations.SetActive(false);
        Add<PanelCongratulations>(wingmanCongratulations);
    }

    static GameObject HangarChild(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }
}
