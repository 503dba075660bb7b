using UnityEngine;

/// <summary>
/// The big wingman of a hangar panel: shows the idle frame of one wingman at one rank.
/// </summary>
public class WingmanAnimations : MonoBehaviour
{
    [SerializeField] UISprite sWingman;

    public void PlayAnimations(WingmanTypeEnum wingmanType, Rank rank)
    {
        // Named like the aircraft's frames, e.g. "wingman2_e3_idle_0".
        sWingman.spriteName = "wingman" + (int)wingmanType + "_e" + (int)rank + "_idle_0";
        gameObject.SetActive(true);
    }
}
