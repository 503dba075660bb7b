/*
 * Fills the skill row for one aircraft and shows a detail popup for a tapped skill. LoadSkills
 * must run first: it stores the aircraft type that every click handler reads, sets each rank
 * slot's sprite from the skill ids in AircraftSheet and masks the slots the saved rank has not
 * reached. Each OnClickBtnSkill handler moves the highlight icon onto its slot, copies that slot's
 * sprite, fills in the name, rank letter and description for that rank and opens panelSkillInfo.
 * ClosePopup hides it again.
 */
using UnityEngine;

public class PanelSkillUIManager : MonoBehaviour {
    [SerializeField] UISprite sRankC;
    [SerializeField] UISprite sRankB;
    [SerializeField] UISprite sRankA;
    [SerializeField] UISprite sRankS;
    [SerializeField] UISprite sRankSS;
    [SerializeField] UISprite sRankSSS;

    [SerializeField] GameObject panelSkillInfo;
    [SerializeField] UISprite sActiveIcon;
    [SerializeField] GameObject circleAround;
    [SerializeField] UILabel lSkillName;
    [SerializeField] UILabel lRankInfo;
    [SerializeField] UILabel lDes;
    /// <summary>
    /// Ordered C, B, A, S, SS; the click handlers use indices 0 to 4 for those ranks.
    /// </summary>
    [SerializeField] UISprite[] skillSprites;
    [SerializeField] UISprite[] skillMasks;
    /// <summary>
    /// Written only by LoadSkills; before that call it holds the enum's default value.
    /// </summary>
    AircraftTypeEnum aircraftType;

    #region Public method
    public void LoadSkills(AircraftTypeEnum aircraftType)
    {
        this.aircraftType = aircraftType;
        int type = (int)aircraftType;
        // Slot sprites are named "Skill" followed by the skill id stored for that rank.
        sRankC.spriteName = "Skill" + AircraftSheet.Get(type).skill_rank_c; 
        sRankB.spriteName = "Skill" + AircraftSheet.Get(type).skill_rank_b;
        sRankA.spriteName = "Skill" + AircraftSheet.Get(type).skill_rank_a;
        sRankS.spriteName = "Skill" + AircraftSheet.Get(type).skill_rank_s;
        sRankSS.spriteName = "Skill" + AircraftSheet.Get(type).skill_rank_ss;

        int rank = (int)CacheGame.GetSpaceShipRank(aircraftType);

        for (int i = 0; i < skillMasks.Length; i++)
        {
            // A mask covers slot i when i is at least the rank's number and below 5; with rank
            // value 2, slots 2, 3 and 4 are masked, 0 and 1 stay clear, and masks from index 5 on
            // stay hidden.
            skillMasks[i].gameObject.SetActive(i >=  rank && i < 5);
        }
    }

    public void OnClickBtnSkillC()
    {
        Debug.LogError("OnClickBtnSkillC");
        sActiveIcon.transform.position = skillSprites[0].transform.position;
        sActiveIcon.spriteName = skillSprites[0].spriteName;
        // Only x follows the icon so the circle keeps its own height; assigning a Vector2 sets z
        // to 0.
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        // The skill id for this rank is the key into SkillsSheet for the display name.
        lSkillName.text = SkillsSheet.Get(AircraftSheet.Get((int)aircraftType).skill_rank_c).name;
        lRankInfo.text = "C";
        lDes.text = AircraftSkillInfo.GetSkillDes(aircraftType, Rank.C);
        panelSkillInfo.SetActive(true);
    }

    public void OnClickBtnSkillB()
    {
        sActiveIcon.transform.position = skillSprites[1].transform.position;
        sActiveIcon.spriteName = skillSprites[1].spriteName;
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        lSkillName.text = SkillsSheet.Get(AircraftSheet.Get((int)aircraftType).skill_rank_b).name;
        lRankInfo.text = "B";
        lDes.text =  AircraftSkillInfo.GetSkillDes(aircraftType, Rank.B);
        panelSkillInfo.SetActive(true);
    }

    public void OnClickBtnSkillA()
    {
        sActiveIcon.transform.position = skillSprites[2].transform.position;
        sActiveIcon.spriteName = skillSprites[2].spriteName;
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        lSkillName.text = SkillsSheet.Get(AircraftSheet.Get((int)aircraftType).skill_rank_a).name;
        lRankInfo.text = "A";
        lDes.text = AircraftSkillInfo.GetSkillDes(aircraftType, Rank.A);
        panelSkillInfo.SetActive(true);
    }

    public void OnClickBtnSkillS()
    {
        sActiveIcon.transform.position = skillSprites[3].transform.position;
        sActiveIcon.spriteName = skillSprites[3].spriteName;
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        lSkillName.text = SkillsSheet.Get(AircraftSheet.Get((int)aircraftType).skill_rank_s).name;
        lRankInfo.text = "S";
        lDes.text = AircraftSkillInfo.GetSkillDes(aircraftType, Rank.S);
        panelSkillInfo.SetActive(true);
    }

    public void OnClickBtnSkillSS()
    {
        sActiveIcon.transform.position = skillSprites[4].transform.position;
        sActiveIcon.spriteName = skillSprites[4].spriteName;
        circleAround.transform.position = new Vector2(sActiveIcon.transform.position.x, circleAround.transform.position.y);
        lSkillName.text = SkillsSheet.Get(AircraftSheet.Get((int)aircraftType).skill_rank_ss).name;
        lRankInfo.text = "SS";
        lDes.text = AircraftSkillInfo.GetSkillDes(aircraftType, Rank.SS);
        panelSkillInfo.SetActive(true);
    }

    public void OnClickBtnSkillSSS()
    {

    }

    public void ClosePopup()
    {
        Debug.LogError("ClosePopup");
        panelSkillInfo.SetActive(false);
    }

    #endregion
}
