using UnityEngine;

/// <summary>
/// The reward panel of the lucky box; isShowed is true while it is open.
/// </summary>
public class PanelReward : MonoBehaviour
{
    public static bool isShowed;

    void OnEnable() { isShowed = true; }
    void OnDisable() { isShowed = false; }
}
