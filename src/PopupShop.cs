/*
 * Runs the shop popup, which holds an upgrade panel and two purchase panels for gold and gems,
 * each with a highlight on its tab button. ShowPanelInShop turns on exactly one panel and its
 * matching highlight, and the tab buttons call it with a fixed panel. SetShowGlowBtnShop compares
 * upgrade prices against the player's coins and broadcasts GlowBtnUpgradeEvent. BackButton runs
 * that check before hiding the shop, except in the LevelTryPlane scene, where it loads Home
 * instead.
 */
using System.Collections.Generic;
using com.ootii.Messages;
using TCore;
using I2.Loc;
using UnityEngine;
using UnityEngine.Purchasing;
using SkyGameKit;
using UnityEngine.SceneManagement;
using EasyMobile;
using DG.Tweening;
using Firebase.Analytics;
using Sirenix.OdinInspector;
using DorleNoGame.Tools;

public class PopupShop : Singleton<PopupShop>
{
    public GameObject popupShopObjInvi;
    public GameObject panelUpgrade;
    public GameObject panelIAPGold;
    public GameObject panelIAPGem;

    public ItemUpgradeManager panelUpgradeScript;
    public GameObject glowSelectBtnUpgrade, glowSelectBtnIAPGold, glowSelectBtnIAPGem;

    /// <summary>
    /// Holds the prices that SetShowGlowBtnShop compares against the coin total; that method clears
    /// the list before calling ShowStartInfo.
    /// </summary>
    public List<int> listPriceShop = new List<int>();

    void Awake()
    {
        // Calls the Singleton base's Awake, which this method hides.
        base.Awake();
    }

    public void ChangeWhenOpenShop()
    {
    }
    
    public void SetShowGlowBtnShop()
    {
        bool showGlow = false;
        
        // Only prices added after this clear, during ShowStartInfo, are checked; with an empty
        // list the loop is skipped and the glow is turned off.
        listPriceShop.Clear();
        
        panelUpgradeScript.ShowStartInfo();
        for (int i = 0; i < listPriceShop.Count; i++)
        {
            // One affordable price is enough: with prices 300 and 900 and 500 coins, the first
            // price sets the glow and ends the loop.
            if (listPriceShop[i] <= CacheGame.GetTotalCoin())
            {
                showGlow = true;
                break;
            }
        }
        
        // The event goes out after 0.2 seconds of unscaled time, so it still fires when the time
        // scale is zero.
        LeanTween.delayedCall(0.2f, () =>
        {
            if (showGlow)
            {
                MessageDispatcher.SendMessage(this, "GlowBtnUpgradeEvent", true, 0);
            }
            else
            {
                MessageDispatcher.SendMessage(this, "GlowBtnUpgradeEvent", false, 0);
            }
        }).setIgnoreTimeScale(true);
    }

    public void BackButton()
    {
        SoundManager.PlayClickButton();
        if(SceneManager.GetActiveScene().name == "LevelTryPlane"){
            MainScene.Instance.LoadNewSceneFromMain("Home");
        }else{
            SetShowGlowBtnShop();
            PopupManagerDortalor.Instance.HideShopPopup();
            // Outside Home, SelectLevel and PVPMain, the top panel's coin label is reset with
            // SetTextCoin(0) if that panel exists.
            if ((SceneManager.GetActiveScene().name != "Home") && (SceneManager.GetActiveScene().name != "SelectLevel"))
            {
                if (SceneManager.GetActiveScene().name != "PVPMain")
                {
                    if (PanelUITop.Instance != null)
                    {
                        PanelUITop.Instance.SetTextCoin(0);
                    }
                }
            }
        }
    }

    public void Upgrade_Button()
    {
        SoundManager.PlayClickButton();
        ShowPanelInShop(TypePanelShowInShop.Upgrade);
    }

    public void IAP_Gold_Button()
    {
        SoundManager.PlayClickButton();
        ShowPanelInShop(TypePanelShowInShop.IapGold);
    }

    public void IAP_Gem_Button()
    {
        SoundManager.PlayClickButton();
        ShowPanelInShop(TypePanelShowInShop.IapGem);
    }

    /// <summary>
    /// Defaults to the upgrade panel; only the Upgrade case refreshes its content through
    /// ShowStartInfo.
    /// </summary>
    public void ShowPanelInShop(TypePanelShowInShop typeShow = TypePanelShowInShop.Upgrade)
    {
        switch (typeShow)
        {
            case TypePanelShowInShop.Upgrade:
                panelUpgrade.SetActive(true);
                panelIAPGold.SetActive(false);
                panelIAPGem.SetActive(false);
                panelUpgradeScript.ShowStartInfo();

                glowSelectBtnUpgrade.SetActive(true);
                glowSelectBtnIAPGold.SetActive(false);
                glowSelectBtnIAPGem.SetActive(false);
                break;
            case TypePanelShowInShop.IapGold:
                panelUpgrade.SetActive(false);
                panelIAPGold.SetActive(true);
                panelIAPGem.SetActive(false);

                glowSelectBtnUpgrade.SetActive(false);
                glowSelectBtnIAPGold.SetActive(true);
                glowSelectBtnIAPGem.SetActive(false);
                break;
            case TypePanelShowInShop.IapGem:
                panelUpgrade.SetActive(false);
                panelIAPGold.SetActive(false);
                panelIAPGem.SetActive(true);

                glowSelectBtnUpgrade.SetActive(false);
                glowSelectBtnIAPGold.SetActive(false);
                glowSelectBtnIAPGem.SetActive(true);
                break;
        }
    }
}
