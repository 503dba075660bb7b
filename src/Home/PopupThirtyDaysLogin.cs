using UnityEngine;

/// <summary>
/// The thirty-day login popup, which follows the daily login once all its gifts are claimed.
/// </summary>
public class PopupThirtyDaysLogin : MonoBehaviour
{
    /// <summary>Opens once a session, at the home screen's start.</summary>
    public void CheckToAutoShowPopup()
    {
        if (GameContext.showPopupDailyLogin)
        {
            GameContext.showPopupDailyLogin = false;
            ShowPopup();
        }
    }

    public void ShowPopup()
    {
        gameObject.SetActive(true);
    }
}
