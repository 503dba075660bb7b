/*
 * Opens the aircraft picker from Home and checks how each AircraftItem row reflects saved
 * PlayerPrefs: lock, selection, icon, rank and whether the row appears at all. Item, Sprite and
 * Label look up rows and their child widgets by path; Transform.Find gives null for a wrong path,
 * so a renamed child fails with a null reference. The skill panel is checked for the focused ship,
 * a row click then moves the focus, and the picker is reopened after an unlock.
 */
using System.Linq;
using SkyGameKit;
using UnityEngine;
using Xunit;

public class HangarTests
{
    static void OpenAircraftPicker()
    {
        TestGame.Tap("PopupManagerDortalor.ShowSelectAircraftPopup", "FromHome", "false");
    }

    static AircraftItem Item(AircraftTypeEnum type)
    {
        // Object is UnityEngine.Object here; First throws if no row of that type is shown.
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
    public void PickerRowsTakeTheirSavedStateAndATapFocusesTheRowAndShowsItsSkills()
    {
        TestGame.Start(() =>
        {
            PlayerPrefs.SetInt("SpaceShipIsUnlocked_2", 1);
            PlayerPrefs.SetInt("SpaceShipUserSelected", (int)AircraftTypeEnum.SkyWraith);
            PlayerPrefs.SetInt("SpaceShipRank_SkyWraith", (int)Rank.B);
            PlayerPrefs.SetInt("SpaceShipRank_FuryOfAres", (int)Rank.A);
        });
        OpenAircraftPicker();
        Assert.Equal(BaseSelectItem.ItemStage.Normal, Item(AircraftTypeEnum.BataFD).Stage);
        Assert.Equal("hangar_item_BG3", Sprite(Item(AircraftTypeEnum.SkyWraith), "sBG"));
        Assert.True(Item(AircraftTypeEnum.FuryOfAres).transform.Find("sLocked").gameObject.activeSelf);
        Assert.Equal("aircraft3_e3_idle_0", Sprite(Item(AircraftTypeEnum.FuryOfAres), "sIcon"));
        Assert.Equal("hangar_rank_A", Sprite(Item(AircraftTypeEnum.FuryOfAres), "sRank"));
        // Candy Pine is still locked and has no row at all.
        Assert.DoesNotContain(Object.FindObjectsOfType<AircraftItem>(), i => i.AircraftType == AircraftTypeEnum.CandyPine);
        // On opening, the selected ship's row has the focus and the skill panel shows its skills up to its rank.
        Assert.True(Item(AircraftTypeEnum.SkyWraith).transform.Find("sLockedAndSelected").gameObject.activeSelf);
        PanelSkillUIManager panel = TestGame.Find<PanelSkillUIManager>();
        // Slots C to SS show five skill icons; masks sit on A, S and SS, which are above Sky
        // Wraith's rank B, and not on SSS.
        Assert.Equal(new[] { "Skill10", "Skill1", "Skill5", "Skill3", "Skill6" },
            new[] { "sRankC", "sRankB", "sRankA", "sRankS", "sRankSS" }.Select(s => Sprite(panel, s)));
        Assert.Equal(new[] { false, false, true, true, true, false },
            new[] { "sRankC", "sRankB", "sRankA", "sRankS", "sRankSS", "sRankSSS" }.Select(s => panel.transform.Find(s + "/mask").gameObject.activeSelf));

        // Skill A's info shows Skill5, Speed Fire, the rank letter and the description key.
        TestGame.Tap("PanelSkillUIManager.OnClickBtnSkillA");
        GameObject info = panel.transform.Find("panelSkillInfo").gameObject;
        Assert.True(info.activeSelf);
        Assert.Equal("Skill5", Sprite(info.transform, "sActiveIcon"));
        Assert.Equal("Speed Fire", Label(info.transform, "lSkillName"));
        Assert.Equal("A", Label(info.transform, "lRankInfo"));
        Assert.Equal("info_skill_5_speed_fire", Label(info.transform, "lDes"));
        TestGame.Tap("PanelSkillUIManager.ClosePopup");
        Assert.False(info.activeSelf);

        // Clicking a row moves the focus, and the skill panel with it, to BataFD.
        Item(AircraftTypeEnum.BataFD).GetComponent<UIButton>().OnClick();
        Assert.True(Item(AircraftTypeEnum.BataFD).transform.Find("sLockedAndSelected").gameObject.activeSelf);
        Assert.False(Item(AircraftTypeEnum.SkyWraith).transform.Find("sLockedAndSelected").gameObject.activeSelf);
        Assert.Equal("Skill9", Sprite(panel, "sRankC"));

        // Candy Pine, hidden while locked, shows at the next opening once unlocked.
        Singleton<PopupManagerDortalor>.Instance.HideSelectAircraftPopup();
        CacheGame.SetSpaceShipIsUnlocked((int)AircraftTypeEnum.CandyPine, 1);
        OpenAircraftPicker();
        Assert.Equal(BaseSelectItem.ItemStage.Normal, Item(AircraftTypeEnum.CandyPine).Stage);
        TestGame.NoErrors();
    }
}
