/*
 * Sells event resource units for gold or gems, using an offer whose item, amount, currency and
 * price are set in the inspector. Inspector change callbacks copy each edited field into its icon
 * or label, so the shown offer matches the serialized values. On a buy click the balance of the
 * chosen currency is checked. If it covers the price, the currency is deducted, the event resource
 * is increased, an OnChangeResourceAmount message carrying the event name tells listening panels
 * to refresh, and a toast reports the gain. Otherwise a purchase popup for the missing currency
 * opens.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using com.ootii.Messages;

public class BuyEventItem : MonoBehaviour {
	[SerializeField] UISprite sIconTargetItem;
	[SerializeField] UISprite sIconBuyResource;
	[SerializeField] UILabel lItemAmount;
	[SerializeField] UILabel lResourceRequire;
	/// <summary>
	/// Odin calls the named method whenever this field is edited in the inspector, so each string
	/// must match a handler method below.
	/// </summary>
	[SerializeField, OnValueChanged("OnChangeTargetItemType")] ItemType targetItemType;
	[SerializeField, OnValueChanged("OnChangeItemAmount")] int targetItemAmount;
	[SerializeField, OnValueChanged("OnChangeBuyType")] BuyType buyType;
    [SerializeField, OnValueChanged("OnChangeResourceRequire")] int buyResourceRequire;
    [SerializeField] string eventName = "Halloween_2018";

    public void OnChangeTargetItemType()
    {
        // The enum's name is the dictionary key, so an item type missing from ItemSpriteName
        // throws KeyNotFoundException.
        sIconTargetItem.spriteName = HangarValue.ItemSpriteName[targetItemType.ToString()];
    }
    public void OnChangeItemAmount()
    {
        lItemAmount.text = targetItemAmount.ToString();
    }
    public void OnChangeBuyType()
	{
		// None leaves the resource icon as it was.
		switch (buyType)
		{
			case BuyType.None:
				break;
			case BuyType.Gold:
				sIconBuyResource.spriteName = HangarValue.BuyResourceSpriteName[BuyType.Gold];
				break;
			case BuyType.Gem:
				sIconBuyResource.spriteName = HangarValue.BuyResourceSpriteName[BuyType.Gem];
				break;
		}
	}
    public void OnChangeResourceRequire()
    {
        lResourceRequire.text = buyResourceRequire.ToString();
    }

    public void OnClickBtnBuy()
    {
        TCore.SoundManager.PlayClickButton();
        // None does nothing; the sound has already played.
        switch (buyType)
        {
            case BuyType.None:
                break;
            case BuyType.Gold:
                // The comparison is >=, so an exact balance is enough: 500 coins against a price
                // of 500 buys and leaves 0.
                if (CacheGame.GetTotalCoin() >= buyResourceRequire)
                {
                    // The negated price subtracts the cost from the coin total.
                    PanelCoinGem.Instance.AddCoinTop(-buyResourceRequire, "Event", "unknown");
                    ZaltebexCacheGame.AddEventResources(eventName, targetItemAmount);
                    // The message is sent after the resource is added, so listeners that reread
                    // the count see the new value.
                    MessageDispatcher.SendMessage(this, "OnChangeResourceAmount", eventName, 0);

					// The reward amount is spliced into the localized text in place of the
					// %{reward} token.
					PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + targetItemAmount + " Candy"), true, 1.8f, 0.1f);
				}
                else
                {
                    PopupManagerDortalor.Instance.ShowQuestOpenIAPPopup(ResourceType.Gold);
                }
                break;
            case BuyType.Gem:
                if (CacheGame.GetTotalGem() >= buyResourceRequire)
                {
                    PanelCoinGem.Instance.AddGemTop(-buyResourceRequire, "Event", "unknown");
                    ZaltebexCacheGame.AddEventResources(eventName, targetItemAmount);
                    MessageDispatcher.SendMessage(this, "OnChangeResourceAmount", eventName, 0);
					
					PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.Notifi_HaveReceived_ChangeKey.Replace("%{reward}", " +" + targetItemAmount + " Candy"), true, 1.8f, 0.1f);
				}
                else
                {
                    PopupManagerDortalor.Instance.ShowQuestOpenIAPPopup(ResourceType.Gem);
                }
                    break;
        }
    }
}
