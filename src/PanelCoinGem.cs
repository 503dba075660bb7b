using SkyGameKit;
using UnityEngine;

/// <summary>
/// The coin and gem bar at the top of the home screen.
/// </summary>
public class PanelCoinGem : Singleton<PanelCoinGem>
{
    public UILabel lCoin;
    public UILabel lGem;
    public GameObject glowBtnIapGold;
    public GameObject glowBtnIapGem;

    void Start()
    {
        AddCoinTop(0, string.Empty, string.Empty);
        AddGemTop(0, string.Empty, string.Empty);
    }

    /// <summary>Adds the amount to the saved coins and shows the total; source and id are for the logs.</summary>
    public void AddCoinTop(int amount, string source, string id)
    {
        CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + amount);
        lCoin.text = CacheGame.GetTotalCoin().ToString();
    }

    public void AddGemTop(int amount, string source, string id)
    {
        CacheGame.SetTotalGem(CacheGame.GetTotalGem() + amount);
        lGem.text = CacheGame.GetTotalGem().ToString();
    }

    /// <summary>Lights the button of the shop tab that is open: gold or gem.</summary>
    public void ShowGlowButtonIapGold()
    {
        glowBtnIapGold.SetActive(true);
        glowBtnIapGem.SetActive(false);
    }

    public void ShowGlowButtonIapGem()
    {
        glowBtnIapGold.SetActive(false);
        glowBtnIapGem.SetActive(true);
    }
}
