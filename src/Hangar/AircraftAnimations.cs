using UnityEngine;

/// <summary>
/// The big aircraft of a hangar panel: shows the idle frame of one aircraft at one rank.
/// </summary>
public class AircraftAnimations : MonoBehaviour
{
    [SerializeField] UISprite sAircraft;

    public void PlayAnimations(AircraftTypeEnum aircraftType, Rank rank)
    {
        // Same frame names as the hangar item's icon, e.g. "aircraft2_e3_idle_0".
        sAircraft.spriteName = "aircraft" + (int)aircraftType + "_e" + (int)rank + "_idle_0";
        gameObject.SetActive(true);
    }
}
