/*
 * Shows the three first-clear rewards for the current level and, in game-complete mode, also adds
 * them to the player's stored totals. OnEnable reads the current level's row from
 * LevelClearRewardSheet and passes each type/value pair to ShowGift, which fills one slot's icon,
 * count label and done marker. When typeShow is PopupGameComplete, the same three pairs then go to
 * GetGiftByType, which adds each amount to the matching total. This runs on every enable, so each
 * enable in PopupGameComplete mode grants the rewards again.
 */
using UnityEngine;
using SkyGameKit;

public class PaneFirstRewards : MonoBehaviour
{
    /// <summary>
    /// Chosen per panel through typeShow: PopupSelectLevel only previews the rewards, while
    /// PopupGameComplete shows them as done and grants them.
    /// </summary>
    public enum TypeShowPaneFirstRewards
    {
        PopupSelectLevel=0,
        PopupGameComplete=1
    }
    /// <summary>
    /// Slot 1, 2 and 3 read TypeGift1/ValueGift1, TypeGift2/ValueGift2 and TypeGift3/ValueGift3 of
    /// the reward row, in that order.
    /// </summary>
    public UISprite sGift1;
    public UISprite sGift2;
    public UISprite sGift3;

    public UILabel lNumGift1;
    public UILabel lNumGift2;
    public UILabel lNumGift3;

    /// <summary>
    /// Done markers, switched on or off by ShowGift according to typeShow and the level reached.
    /// </summary>
    public GameObject sGift1Done;
    public GameObject sGift2Done;
    public GameObject sGift3Done;

    /// <summary>
    /// Controls both how the done markers are set and whether OnEnable grants the rewards.
    /// </summary>
    public TypeShowPaneFirstRewards typeShow;

    void OnEnable()
    {
        // The current level is read at enable time, and the row is fetched again for each field,
        // so all six lookups must resolve to the same level.
        ShowGift(LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).TypeGift1, LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).ValueGift1, sGift1, lNumGift1, sGift1Done);
        ShowGift(LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).TypeGift2, LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).ValueGift2, sGift2, lNumGift2, sGift2Done);
        ShowGift(LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).TypeGift3, LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).ValueGift3, sGift3, lNumGift3, sGift3Done);

        // Runs after all three slots are displayed, so the labels show the row values and not the
        // totals.
        if (typeShow == TypeShowPaneFirstRewards.PopupGameComplete)
        {
            GetGiftByType(LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).TypeGift1, LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).ValueGift1);
            GetGiftByType(LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).TypeGift2, LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).ValueGift2);
            GetGiftByType(LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).TypeGift3, LevelClearRewardSheet.Get(CacheGame.GetCurrentLevel()).ValueGift3);
        }
    }

    /// <summary>
    /// The label gets the raw amount. In game-complete mode the done marker is always shown. In
    /// select-level mode it is hidden only when the current level equals the max level of the
    /// current difficulty campaign. For example, with a max of 20, level 20 hides the marker and
    /// level 12 shows it.
    /// </summary>
    private void ShowGift(string typeGift,int numGift,UISprite sShowGift,UILabel lShowGift,GameObject sGiftDone)
    {
        lShowGift.text = numGift.ToString();
        if (typeShow == TypeShowPaneFirstRewards.PopupGameComplete)
        {
            sGiftDone.SetActive(true);
        }
        else
        {
            if (CacheGame.GetCurrentLevel() == CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign()))
            {
                sGiftDone.SetActive(false);
            }
            else
            {
                sGiftDone.SetActive(true);
            }
        }
        // Matching is exact and case-sensitive on the sheet's type string. A type not listed here
        // leaves the sprite's previous spriteName unchanged, so the slot may show a stale icon.
        switch (typeGift)
        {
            case "Gold":
                sShowGift.spriteName = "icon_coin";
                break;
            case "Gem":
                sShowGift.spriteName = "icon_daily_quest_gem";
                break;
            case "PowerUp":
                sShowGift.spriteName = "icon_dailyquest_powerup";
                break;
            case "ActiveSkill":
                sShowGift.spriteName = "icon_dailyquest_time";
                break;
            case "Life":
                sShowGift.spriteName = "icon_dailyquest_life";
                break;
            case "AircraftGeneralCard":
                sShowGift.spriteName = "card_A0";
                break;
            case "Aircraft1Card":
                sShowGift.spriteName = "card_A1";
                break;
            case "Aircraft2Card":
                sShowGift.spriteName = "card_A2";
                break;
            case "Aircraft3Card":
                sShowGift.spriteName = "card_A3";
                break;
            case "Aircraft6Card":
                sShowGift.spriteName = "card_A6";
                break;
            case "Aircraft7Card":
                sShowGift.spriteName = "card_A7";
                break;
            case "WingmanGeneralCard":
                sShowGift.spriteName = "card_D0";
                break;
            case "Wingman1Card":
                sShowGift.spriteName = "card_D1";
                break;
            case "Wingman2Card":
                sShowGift.spriteName = "card_D2";
                break;
            case "Wingman3Card":
                sShowGift.spriteName = "card_D3";
                break;
            case "Wingman4Card":
                sShowGift.spriteName = "card_D4";
                break;
            case "Wingman5Card":
                sShowGift.spriteName = "card_D5";
                break;
        }
    }

    /// <summary>
    /// Each case reads the current total, adds numGift and writes the sum back. A type that is not
    /// listed grants nothing and raises no error.
    /// </summary>
    private void GetGiftByType(string typeGift,int numGift)
    {
        switch (typeGift)
        {
            case "Gold":
                // The total is stored before logging, so the log and the panel refresh both run
                // after the balance has changed.
                CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + numGift);
                // Records gold income with source "FirstTimeMission" and a level tag such as
                // "level7" for level 7.
                FirebaseLogSpaceWar.LogGoldIn(numGift, "FirstTimeMission", "level" + CacheGame.GetCurrentLevel());
                // PanelCoinGem may be absent from the scene. When it is present, the display is
                // refreshed with an amount of 0, because the coins are already added above.
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddCoinTop(0, "unknown", "unknown");
                }
               
                break;
            // Same pattern as Gold, but for gems, with its own log call and a gem display refresh.
            case "Gem":
                CacheGame.SetTotalGem(CacheGame.GetTotalGem() + numGift);
                FirebaseLogSpaceWar.LogGemIn(numGift, "FirstTimeMission", "level" + CacheGame.GetCurrentLevel());
                if (PanelCoinGem.Instance != null)
                {
                    PanelCoinGem.Instance.AddGemTop(0, "unknown", "unknown");
                }
                break;
            // Power-up, active-skill and life items only change the stored count and send no
            // income log.
            case "PowerUp":
                CacheGame.SetTotalItemPowerUp(CacheGame.GetTotalItemPowerUp() + numGift);
                break;
            case "ActiveSkill":
                CacheGame.SetTotalItemActiveSkill(CacheGame.GetTotalItemActiveSkill() + numGift);
                break;
            case "Life":
                CacheGame.SetTotalItemLife(CacheGame.GetTotalItemLife() + numGift);
                break;
            // Card grants go through ZaltebexCacheGame with source "FirstTimeMission". The
            // per-ship setters also take the enum name as an extra string.
            case "AircraftGeneralCard":
                ZaltebexCacheGame.SetSpaceShipGeneralCards(ZaltebexCacheGame.GetSpaceShipGeneralCards() + numGift, "FirstTimeMission", string.Empty);
                break;
            case "Aircraft1Card":
                // Each "AircraftNCard" string is tied to one AircraftTypeEnum value here and to
                // sprite card_AN in ShowGift, so a new card type needs a case in both switches.
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.BataFD, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.BataFD) + numGift, "FirstTimeMission", string.Empty, AircraftTypeEnum.BataFD.ToString());
                break;
            case "Aircraft2Card":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.SkyWraith, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.SkyWraith) + numGift, "FirstTimeMission", string.Empty, AircraftTypeEnum.SkyWraith.ToString());
                break;
            case "Aircraft3Card":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.FuryOfAres, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.FuryOfAres) + numGift, "FirstTimeMission", string.Empty, AircraftTypeEnum.FuryOfAres.ToString());
                break;
            case "Aircraft6Card":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.MacBird, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.MacBird) + numGift, "FirstTimeMission", string.Empty, AircraftTypeEnum.MacBird.ToString());
                break;
            case "Aircraft7Card":
                ZaltebexCacheGame.SetSpaceShipCards(AircraftTypeEnum.TwilightX, ZaltebexCacheGame.GetSpaceShipCards(AircraftTypeEnum.TwilightX) + numGift, "FirstTimeMission", string.Empty, AircraftTypeEnum.TwilightX.ToString());
                break;
            case "WingmanGeneralCard":
                ZaltebexCacheGame.SetWingmanGeneralCards(ZaltebexCacheGame.GetWingmanGeneralCards() + numGift, "FirstTimeMission", string.Empty);
                break;
            // Wingman cards follow the same pattern as aircraft cards, using WingmanTypeEnum and
            // the card_DN sprites.
            case "Wingman1Card":
                ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.GatlingGun, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.GatlingGun) + numGift, "FirstTimeMission", string.Empty, WingmanTypeEnum.GatlingGun.ToString());
                break;
            case "Wingman2Card":
                ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.AutoGatlingGun, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.AutoGatlingGun) + numGift, "FirstTimeMission", string.Empty, WingmanTypeEnum.AutoGatlingGun.ToString());
                break;
            case "Wingman3Card":
                ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.Lazer, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.Lazer) + numGift, "FirstTimeMission", string.Empty, WingmanTypeEnum.Lazer.ToString());
                break;
            case "Wingman4Card":
                ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.DoubleGalting, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.DoubleGalting) + numGift, "FirstTimeMission", string.Empty, WingmanTypeEnum.DoubleGalting.ToString());
                break;
            case "Wingman5Card":
                ZaltebexCacheGame.SetWingmanCards(WingmanTypeEnum.HomingMissile, ZaltebexCacheGame.GetWingmanCards(WingmanTypeEnum.HomingMissile) + numGift, "FirstTimeMission", string.Empty, WingmanTypeEnum.HomingMissile.ToString());
                break;
        }
    }
}
