using System.Linq;
using com.ootii.Messages;
using SkyGameKit;
using UnityEngine;
using Xunit;

public class HangarTests
{
    static Transform OpenAircraftPicker()
    {
        PopupManagerDortalor popups = Singleton<PopupManagerDortalor>.Instance;
        popups.ShowSelectAircraftPopup(SelectDeviceHandler.OpenSelectFromType.FromHome, false);
        PlayerLoop.Step();
        return popups.popupSelectAircraft.transform;
    }

    static AircraftItem Item(AircraftTypeEnum type)
    {
        return Object.FindObjectsOfType<AircraftItem>().First(i => i.AircraftType == type);
    }

    static string Sprite(Component owner, string path)
    {
        return owner.transform.Find(path).GetComponent<UISprite>().spriteName;
    }

    static string Label(Component owner, string path)
    {
        return owner.transform.Find(path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void AircraftItemShowsTheSavedRankAndItsTapSendsHangarItemChanged()
    {
        TestGame.Start(() => PlayerPrefs.SetInt("SpaceShipRank_FuryOfAres", (int)Rank.A));
        OpenAircraftPicker();
        AircraftItem item = Item(AircraftTypeEnum.FuryOfAres);
        Assert.Equal("aircraft3_e3_idle_0", Sprite(item, "sIcon"));
        Assert.Equal("hangar_rank_A", Sprite(item, "sRank"));
        Assert.Equal("hangar_rank_C", Sprite(Item(AircraftTypeEnum.BataFD), "sRank"));

        object sent = null;
        MessageHandler listener = m => sent = m.Data;
        MessageDispatcher.AddListener("OnHangarItemChanged", listener);
        item.GetComponent<UIButton>().OnClick();
        Assert.Same(item, sent);

        // While the focus overlay shows, a tap sends nothing.
        sent = null;
        item.ShowFocusEffect();
        item.GetComponent<UIButton>().OnClick();
        MessageDispatcher.RemoveListener("OnHangarItemChanged", listener);
        Assert.Null(sent);
        TestGame.NoErrors();
    }

    [Fact]
    public void PickerRowsTakeTheirSavedStateAndATapFocusesTheRowAndShowsItsSkills()
    {
        TestGame.Start(() =>
        {
            PlayerPrefs.SetInt("SpaceShipIsUnlocked_2", 1);
            PlayerPrefs.SetInt("SpaceShipUserSelected", (int)AircraftTypeEnum.SkyWraith);
            PlayerPrefs.SetInt("SpaceShipRank_BataFD", (int)Rank.A);
        });
        OpenAircraftPicker();
        Assert.Equal(BaseSelectItem.ItemStage.Normal, Item(AircraftTypeEnum.BataFD).Stage);
        Assert.Equal("hangar_item_BG3", Sprite(Item(AircraftTypeEnum.SkyWraith), "sBG"));
        Assert.True(Item(AircraftTypeEnum.FuryOfAres).transform.Find("sLocked").gameObject.activeSelf);
        Assert.DoesNotContain(Object.FindObjectsOfType<AircraftItem>(), i => i.AircraftType == AircraftTypeEnum.CandyPine);
        // On opening, the selected ship's row has the focus and the skill panel shows its skills.
        Assert.True(Item(AircraftTypeEnum.SkyWraith).transform.Find("sLockedAndSelected").gameObject.activeSelf);
        PanelSkillUIManager panel = TestGame.Find<PanelSkillUIManager>();
        Assert.Equal("Skill10", Sprite(panel, "sRankC"));

        Item(AircraftTypeEnum.BataFD).GetComponent<UIButton>().OnClick();
        Assert.True(Item(AircraftTypeEnum.BataFD).transform.Find("sLockedAndSelected").gameObject.activeSelf);
        Assert.False(Item(AircraftTypeEnum.SkyWraith).transform.Find("sLockedAndSelected").gameObject.activeSelf);
        Assert.Equal("Skill9", Sprite(panel, "sRankC"));
        Assert.Equal(new[] { false, false, false, true, true },
            new[] { "sRankC", "sRankB", "sRankA", "sRankS", "sRankSS" }.Select(s => panel.transform.Find(s + "/mask").gameObject.activeSelf));

        // Candy Pine, hidden while locked, shows at the next opening once unlocked.
        Singleton<PopupManagerDortalor>.Instance.HideSelectAircraftPopup();
        CacheGame.SetSpaceShipIsUnlocked((int)AircraftTypeEnum.CandyPine, 1);
        OpenAircraftPicker();
        Assert.Equal(BaseSelectItem.ItemStage.Normal, Item(AircraftTypeEnum.CandyPine).Stage);
        TestGame.NoErrors();
    }

    [Fact]
    public void AircraftItemLookFollowsItsStageAndRank()
    {
        TestGame.Start();
        OpenAircraftPicker();
        AircraftItem item = Item(AircraftTypeEnum.MacBird);
        GameObject locked = item.transform.Find("sLocked").gameObject;
        GameObject focus = item.transform.Find("sLockedAndSelected").gameObject;

        item.SetAsSelected();
        Assert.Equal("hangar_item_BG3", Sprite(item, "sBG"));
        item.ShowFocusEffect();
        Assert.True(focus.activeSelf);
        item.HideFocusEffect();
        Assert.False(focus.activeSelf);
        item.SetAsLocked();
        Assert.Equal(BaseSelectItem.ItemStage.Locked, item.Stage);
        Assert.Equal("hangar_item_BG", Sprite(item, "sBG"));
        Assert.True(locked.activeSelf);
        Assert.True(item.gameObject.activeSelf);
        item.SetAsNormal();
        Assert.False(locked.activeSelf);

        item.SetRank(Rank.SS);
        Assert.Equal("aircraft6_e5_idle_0", Sprite(item, "sIcon"));
        Assert.Equal("hangar_rank_SS", Sprite(item, "sRank"));

        // The picker opened Candy Pine locked: it is hidden instead of showing the lock.
        Assert.DoesNotContain(Object.FindObjectsOfType<AircraftItem>(), i => i.AircraftType == AircraftTypeEnum.CandyPine);
    }

    [Fact]
    public void SkillPanelShowsTheShipsRankSkillsAndTheTappedSkillsInfo()
    {
        TestGame.Start(() => PlayerPrefs.SetInt("SpaceShipRank_SkyWraith", (int)Rank.B));
        OpenAircraftPicker();
        TestGame.Tap("PanelSkillUIManager.LoadSkills", "SkyWraith");
        PanelSkillUIManager panel = TestGame.Find<PanelSkillUIManager>();
        Assert.Equal(new[] { "Skill10", "Skill1", "Skill5", "Skill3", "Skill6" },
            new[] { "sRankC", "sRankB", "sRankA", "sRankS", "sRankSS" }.Select(s => Sprite(panel, s)));
        Assert.Equal(new[] { false, false, true, true, true, false },
            new[] { "sRankC", "sRankB", "sRankA", "sRankS", "sRankSS", "sRankSSS" }.Select(s => panel.transform.Find(s + "/mask").gameObject.activeSelf));

        TestGame.Tap("PanelSkillUIManager.OnClickBtnSkillA");
        GameObject info = panel.transform.Find("panelSkillInfo").gameObject;
        Assert.True(info.activeSelf);
        Assert.Equal("Skill5", Sprite(info.transform, "sActiveIcon"));
        Assert.Equal("Speed Fire", Label(info.transform, "lSkillName"));
        Assert.Equal("A", Label(info.transform, "lRankInfo"));
        Assert.Equal("info_skill_5_speed_fire", Label(info.transform, "lDes"));

        TestGame.Tap("PanelSkillUIManager.ClosePopup");
        Assert.False(info.activeSelf);
    }

    [Fact]
    public void CongratulationsShowsTheNewAircraftAndBackHidesIt()
    {
        TestGame.Start();
        PanelCongratulations panel = OpenAircraftPicker().Find("PanelCongratulations").GetComponent<PanelCongratulations>();
        panel.ShowPanelAircraft(AircraftTypeEnum.MacBird, Rank.S, PanelCongratulations.CongraType.NewRank);
        Assert.True(panel.gameObject.activeInHierarchy);
        Assert.True(panel.transform.Find("aircraftAnimations").gameObject.activeSelf);
        Assert.Equal("aircraft6_e4_idle_0", Sprite(panel, "aircraftAnimations/sAircraft"));
        Assert.Equal("Mac Bird", Label(panel, "lName"));
        Assert.Equal("rank_S", Sprite(panel, "sRank"));
        Assert.Equal("Glow_S", Sprite(panel, "sGlowRank"));
        Assert.Equal("panel_congrat_new_rank_aircraft", Label(panel, "lMessage"));

        TestGame.Tap("PanelCongratulations.OnClickBtnBack");
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void CongratulationsGlowFallsBackForRankCAndHidesForALowWingman()
    {
        TestGame.Start();
        PopupManagerDortalor popups = Singleton<PopupManagerDortalor>.Instance;
        popups.ShowSelectWingmanPopup(WingmanPosType.None, SelectDeviceHandler.OpenSelectFromType.FromHome, false);
        PanelCongratulations panel = popups.popupSelectWingman.transform.Find("PanelCongratulations").GetComponent<PanelCongratulations>();
        GameObject glow = panel.transform.Find("sGlowRank").gameObject;

        panel.ShowPanelWingman(WingmanTypeEnum.Lazer, Rank.C, PanelCongratulations.CongraType.NewItem);
        Assert.Equal("Lazer", Label(panel, "lName"));
        Assert.Equal("wingman3_e1_idle_0", Sprite(panel, "wingmanAnimations/sWingman"));
        Assert.Equal("panel_congrat_new_drone", Label(panel, "lMessage"));
        Assert.False(glow.activeSelf);
        panel.ShowPanelWingman(WingmanTypeEnum.Lazer, Rank.SSS, PanelCongratulations.CongraType.NewRank);
        Assert.True(glow.activeSelf);
        Assert.Equal("Glow_SSS", Sprite(panel, "sGlowRank"));
        Assert.Equal("rank_SSS", Sprite(panel, "sRank"));

        panel.ShowPanelAircraft(AircraftTypeEnum.BataFD, Rank.C, PanelCongratulations.CongraType.NewItem);
        Assert.Equal("Glow_B", Sprite(panel, "sGlowRank"));
        Assert.Equal("panel_congrat_new_aircraft", Label(panel, "lMessage"));
    }
}
