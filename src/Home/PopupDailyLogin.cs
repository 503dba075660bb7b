using UnityEngine;

/// <summary>
/// The daily-login popup for the first days of play.
/// </summary>
public class PopupDailyLogin : MonoBehaviour
{
    public UILabel lDay;

    /// <summary>Makes the current day's gift ready to claim when it has not been yet, and shows the day.</summary>
    public void SetDataStartPopup()
    {
        int day = CacheGame.GetTotalDayLogin();
        if (CacheGame.GetStatusClaimDailyLogin(day) == 0)
        {
            CacheGame.SetStatusClaimDailyLogin(day, 2);
        }
        lDay.text = day.ToString();
    }
}
