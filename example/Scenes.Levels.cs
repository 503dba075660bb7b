using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level scenes: level select (stars, difficulty, unlocks), the end of a won level and the end
/// of the tutorial level.
/// </summary>
public static partial class Scenes
{
    /// <summary>Stars needed to unlock the first level of each group of 7 (levels 7, 14, ... 63).</summary>
    static readonly List<int> UnlockStars = new List<int> { 12, 27, 42, 57, 72, 87, 102, 117, 132 };

    static void RegisterLevels()
    {
        SceneManager.Register("FinishTutorial", BuildFinishTutorial);
    }

    static void BuildLevelSelect()
    {
        Add<LoadingSceneManager>(Root("Loading"));
        Add<PopupManagerDortalor>(Root("PopupManagerDortalor"));
        MSLManager stars = Add<MSLManager>(Root("MSLManager"));
        SetField(stars, "unlockStarsList", new List<int>(UnlockStars));
        Add<ChangeDifficultCampaign>(Root("ChangeDifficultCampaign"));
        Add<LockedLevelButton>(Root("LevelMap"));
        Wire("PopupUnlockLevel.OnClickBtnUnlock", "btnUnlock");
    }

    /// <summary>
    /// What a level scene holds for its end: the level-complete popup and the popups it opens.
    /// </summary>
    static void BuildLevelComplete(MainScene main)
    {
        PopupManagerDortalor popups = Add<PopupManagerDortalor>(Root("PopupManagerDortalor"));
        Add<PopupShop>(popups.popupShop);
        Add<PopupItemReward>(popups.popupItemReward);
        Add<PopupRate>(popups.popupRate);
        PopupEndGameVideo video = Add<PopupEndGameVideo>(popups.popupVideoEndgame);
        video.listItemReward = new PopupEndGameVideo.ListItemReward[3];
        for (int i = 0; i < video.listItemReward.Length; i++)
        {
            GameObject item = new GameObject("Item" + (i + 1));
            item.transform.SetParent(video.transform, false);
            video.listItemReward[i] = new PopupEndGameVideo.ListItemReward { sItem = item.AddComponent<UISprite>(), lValue = item.AddComponent<UILabel>() };
        }
        Add<PanelCoinGem>(popups.panelCoinGem);

        PopupGameComplete win = main.popupGameComplete;
        Add<PaneFirstRewards>(win.panelFirstRewardsLevel).typeShow = PaneFirstRewards.TypeShowPaneFirstRewards.PopupGameComplete;
        win.btnVideoAdsSpr.gameObject.AddComponent<Animator>().enabled = false;
        win.btnVideoAdsSpr.gameObject.AddComponent<TweenPosition>();
        Wire("PopupGameComplete.ButtonVideoAds", "btnVideoAdsBox");
    }

    static void BuildFinishTutorial()
    {
        Add<LoadingSceneManager>(Root("Loading"));
        Add<MainScene>(Root("MainScene"));
        PopupFinishTutorial popup = Add<PopupFinishTutorial>(Root("PopupFinishTutorial"));
        popup.panelNPC.SetActive(true);
    }
}

/// <summary>
/// The level map's button of a locked level: its onClick (an NGUI EventDelegate holding the level
/// number) opens the unlock popup.
/// </summary>
public class LockedLevelButton : MonoBehaviour
{
    public void OnClick(int level)
    {
        MSLManager.Instance.PopupUnlockLevel.ShowPopup(level);
    }
}
