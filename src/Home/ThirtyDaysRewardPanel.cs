using UnityEngine;

/// <summary>
/// The reward panel of the thirty-day login; isShowed is true while it is open.
/// </summary>
public class ThirtyDaysRewardPanel : MonoBehaviour
{
    public static bool isShowed;

    void OnEnable() { isShowed = true; }
    void OnDisable() { isShowed = false; }
}
