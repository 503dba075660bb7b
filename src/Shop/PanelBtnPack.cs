using SkyGameKit;
using UnityEngine;

/// <summary>
/// The home screen's buttons of the one-time packs; a pack's button hides once the pack is bought.
/// </summary>
public class PanelBtnPack : Singleton<PanelBtnPack>
{
    public GameObject btnStarterPack;
    public GameObject btnVipPack;

    void Start()
    {
        ShowButtonStart();
    }

    public void ShowButtonStart()
    {
        btnStarterPack.SetActive(CacheGame.GetPurchasedStarterPack() == 0);
        btnVipPack.SetActive(CacheGame.GetPurchasedVIPPack() == 0);
    }
}
