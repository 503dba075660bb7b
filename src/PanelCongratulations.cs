/*
 * Shows a congratulation panel for a newly obtained aircraft or wingman, or for a new rank of one.
 * Each Show method plays the matching animation, fills the shared name, rank, glow and message
 * widgets, then activates the panel. The back button only hides it. Because both Show methods
 * write the same widgets, the panel reflects whichever call came last.
 */
using UnityEngine;
using I2.Loc;

public class PanelCongratulations : MonoBehaviour {
    public enum CongraType
    {
        NewItem,
        NewRank
    }

    [SerializeField] AircraftAnimations aircraftAnimations;
    [SerializeField] WingmanAnimations wingmanAnimations;
    [SerializeField] UILabel lName;
    [SerializeField] UISprite sRank;
    [SerializeField] UISprite sGlowRank;
    [SerializeField] UILabel lMessage;

    public void ShowPanelAircraft(AircraftTypeEnum aircraftType, Rank rank, CongraType congraType)
    {
        aircraftAnimations.PlayAnimations(aircraftType, rank);
        // The enum value doubles as the sheet key for the display name.
        lName.text = AircraftSheet.Get((int)aircraftType).name;
        sRank.spriteName = HangarValue.RankSpriteName[rank];
        
        // Rank C falls back to the "Glow_B" sprite, and the glow is shown here
        // even if the drone version hid it.
        sGlowRank.gameObject.SetActive(true);
        // The comparison uses the enum's underlying values, so only ranks whose value is above C
        // get a glow sprite named after them.
        if (rank > Rank.C)
        {
            sGlowRank.spriteName = "Glow_" + rank.ToString();
        }
        else
        {
            sGlowRank.spriteName = "Glow_B";
        }

        if (congraType == CongraType.NewRank)
        {
            lMessage.text = ScriptLocalization.panel_congrat_new_rank_aircraft;
        }
        else if (congraType == CongraType.NewItem)
        {
            lMessage.text = ScriptLocalization.panel_congrat_new_aircraft;
        }

        // Activating last means the panel appears with every widget already filled.
        gameObject.SetActive(true);
    }

    public void ShowPanelWingman(WingmanTypeEnum wingmanType, Rank rank, CongraType congraType)
    {
        wingmanAnimations.PlayAnimations(wingmanType, rank);
        // Same sheet lookup as the aircraft version, keyed by the wingman enum value.
        lName.text = WingmanSheet.Get((int)wingmanType).name;
        sRank.spriteName = HangarValue.RankSpriteName[rank];

        // Unlike the aircraft version, the glow is hidden for low ranks; the aircraft version shows
        // it again.
        if (rank > Rank.C)
        {
            sGlowRank.gameObject.SetActive(true);
            sGlowRank.spriteName = "Glow_" + rank.ToString();
        }
        else
        {
            sGlowRank.gameObject.SetActive(false);
        }

        if (congraType == CongraType.NewRank)
        {
            lMessage.text = ScriptLocalization.panel_congrat_new_rank_drone;
        }
        else if (congraType == CongraType.NewItem)
        {
            lMessage.text = ScriptLocalization.panel_congrat_new_drone;
        }

        gameObject.SetActive(true);
    } 


    public void OnClickBtnBack()
    {
        gameObject.SetActive(false); 
    }
     
}
