/*
 * Shows one exchange row that trades event resources for a reward, up to a fixed number of times.
 * CreateItem loads this index's persisted use count and shows it as used/quantity. Each successful
 * click deducts the requirement from the spendable balance and broadcasts OnChangeResourceAmount.
 * It then raises and saves the use count and grants the reward through the item reward popup.
 */
using UnityEngine;

public class ElementExchange : MonoBehaviour {
	[SerializeField] UISprite sRewardIcon;
    string rewardName;
    [SerializeField] UILabel lRewardAmount;
    int rewardAmount;
    [SerializeField] UILabel lQuantity;
    int quantity;
    /// <summary>
    /// In-memory copy of the persisted use count, loaded in CreateItem and raised on each exchange.
    /// </summary>
    int usedTime;
    [SerializeField] UILabel lRequirement;
    int requirement;

    string eventName;
    int index;
    
    public void CreateItem(string rewardName, int rewardAmount, int quantity, int requirement, string eventName, int index)
    {
        this.rewardName = rewardName;
        sRewardIcon.spriteName = HangarValue.ItemSpriteName[rewardName];
        this.rewardAmount = rewardAmount;
        if (rewardAmount == 0)
        {
            lRewardAmount.gameObject.SetActive(false);
        }
        else
        {
            lRewardAmount.gameObject.SetActive(true);
            lRewardAmount.text = rewardAmount.ToString();
        }
        // Reads with the eventName parameter, because the eventName field is assigned only at the
        // end of this method.
        usedTime = ZaltebexCacheGame.GetExchangeUsedTimesOfEvent(eventName, index);
        this.quantity = quantity;
        lQuantity.text = usedTime + "/" + quantity;
        this.requirement = requirement;
        lRequirement.text = requirement.ToString();

        this.eventName = eventName;
        this.index = index;
    }

    public void OnClickBtnExchange()
    {
        TCore.SoundManager.PlayClickButton();
		// With quantity 3 and usedTime 3, no further exchange is allowed.
		if (usedTime >= quantity)
		{
			PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.no_available_exchange, false, 1.8f, 0.1f);		
		}
		else if (ZaltebexCacheGame.GetEventResources(eventName) < requirement)
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_not_enough_resources, false, 1.8f, 0.1f);
        }
        else
        {
            // The negated requirement deducts the price from the balance that GetEventResources
            // reports.
            ZaltebexCacheGame.AddEventResources(eventName, -requirement);
			com.ootii.Messages.MessageDispatcher.SendMessage(this, "OnChangeResourceAmount", eventName, 0);
			// The counter and label advance first and are then saved, so 1/3 becomes 2/3.
			usedTime += 1;
            lQuantity.text = usedTime + "/" + quantity;
            ZaltebexCacheGame.SetExchangeUsedTimesOfEvent(eventName, index, usedTime);

            PopupManagerDortalor.Instance.ShowItemRewardPopup();
            PopupItemReward popupShowItemReward = PopupManagerDortalor.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"].GetComponent<PopupItemReward>();
            popupShowItemReward.ShowListItem(1);
            GameContext.AddGiftToPlayer(rewardName, rewardAmount, "Event_" + eventName, "ElementExchange");
            popupShowItemReward.ShowOneItem(1, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);        
        }
    }
}
