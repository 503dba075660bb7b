using I2.MiniGames;
using UnityEngine;

/// <summary>
/// Home's lucky wheel, extra-modes menu, co-op popup, halloween event popups and lucky-box cell.
/// </summary>
public static partial class Scenes
{
    static void BuildRewards(PopupManagerDortalor popups, HomeScene scene)
    {
        // Row prefabs are assets, not scene objects: kept active under a closed root.
        GameObject prefabs = Root("Prefabs");
        prefabs.SetActive(false);
        void AsPrefab(Component prefab)
        {
            prefab.transform.SetParent(prefabs.transform, false);
            prefab.gameObject.SetActive(true);
        }

        // The wheel's ten slots, each a reward with its element; the stopped wheel's reward event
        // goes to PopupLuckyWheel.OnSpinReward.
        PopupLuckyWheel luckyWheel = Add<PopupLuckyWheel>(scene.popupLuckyWheel);
        // The tutorial hand starts hidden; the popup shows it to a player who has not seen it.
        GetField<Animator>(luckyWheel, "tutAnimator").gameObject.SetActive(false);
        PrizeWheel wheel = GetField<PrizeWheel>(luckyWheel, "prizeWheel");
        for (int i = 1; i <= 10; i++)
        {
            GameObject slot = Child(wheel.gameObject, "Slot" + i);
            wheel.mRewards.Add(slot.AddComponent<MiniGame_Reward>());
            Add<LuckyWheelElement>(slot);
        }
        GetField<MiniGame_Controller>(luckyWheel, "minigameController")._Game = wheel;
        wheel._OnReward.AddListener(luckyWheel.OnSpinReward);

        Add<PopupExtra>(scene.popupExtra);
        Add<CoOpModeManager>(Root("CoOpModeManager"));

        PopupHalloween halloween = Add<PopupHalloween>(popups.popupHalloween);
        AsPrefab(GetField<ElementExchange>(Add<PanelExchange>(GetField<GameObject>(halloween, "panelExchange")), "elementPrefab"));
        AsPrefab(GetField<ElementAccumulated>(Add<PanelAccumulated>(GetField<GameObject>(halloween, "panelAccumulated")), "elementPrefab"));

        Add<PopupBuyEventItem>(popups.popupBuyEventItem);
        foreach ((string name, BuyType buyType, int price, int candy) in new[] { ("BuyCandyGold", BuyType.Gold, 1000, 5), ("BuyCandyGem", BuyType.Gem, 10, 10) })
        {
            BuyEventItem offer = Add<BuyEventItem>(Child(popups.popupBuyEventItem, name));
            SetField(offer, "targetItemType", ItemType.Candy);
            SetField(offer, "targetItemAmount", candy);
            SetField(offer, "buyType", buyType);
            SetField(offer, "buyResourceRequire", price);
            offer.OnChangeTargetItemType();
            offer.OnChangeItemAmount();
            offer.OnChangeBuyType();
            offer.OnChangeResourceRequire();
        }

        Add<LuckyBoxItem>(Child(scene.popupLuckyBox_Invi, "LuckyBoxItem"));
    }
}
