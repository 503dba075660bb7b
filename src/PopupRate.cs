/*
 * Drives the rate-the-game popup. Either rating choice marks the game as rated and reports a star
 * value to the PvP server. The five-star choice closes the popup and opens the store listing,
 * while the other choice shows a thanks popup instead. ShowPopupRate records the day of the prompt
 * and counts how many times it has been shown.
 */
using UnityEngine;
using SkyGameKit;
using DorleNoGame.Tools;
using DorleNoGame;
using I2.Loc;
using TCore;

public class PopupRate : MonoBehaviour {

    [SerializeField] GameObject popupThanks;

    public void OnClick14Stars()
    {
        ZaltebexCacheGame.SetAlreadyRate();
        ShowPopupThanks();
        // request rate star to pvp server
        CachePvp.Instance.LogStarRateToServer(1);
    }

    public void OnClick5Stars()
    {
        ZaltebexCacheGame.SetAlreadyRate();
        gameObject.SetActive(false);
        // request rate star to pvp server
        CachePvp.Instance.LogStarRateToServer(5);
        // Opens the game's store page through the market URL scheme.
        Application.OpenURL("market://details?id=com.example.shooter");       
    }

    public void PressButtonBack()
    {
        gameObject.SetActive(false);
    }

    void ShowPopupThanks()
    {       
        popupThanks.gameObject.SetActive(true);
    }

    public void ClosePopupThanks()
    {
        gameObject.SetActive(false);
    }

    private bool IsTheSameDay()
    {
        return System.DateTime.Now.Day.Equals(ZaltebexCacheGame.GetLastDayRate());
    }

    public void ShowPopupRate()
    {
        gameObject.SetActive(true);
        // Each showing stores the current day and increments the stored show count by one.
        ZaltebexCacheGame.SetLastDayRate();
        ZaltebexCacheGame.SetDayCountRate(ZaltebexCacheGame.GetDayCountRate() + 1);
    }  
}
