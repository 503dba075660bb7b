/*
 * Shows one milestone reward row that can be claimed once the event's accumulated resource total
 * reaches its requirement. CreateItem stores the reward, requirement, event name and index, then
 * draws the button state. The click handler first checks whether this index was already claimed,
 * then whether the accumulated total is high enough. Only after both checks pass does it record
 * the claim and grant the reward, so a later click finds the row claimed.
 */
using UnityEngine;

public class ElementAccumulated : MonoBehaviour {
	[SerializeField] UISprite sRewardIcon;
	string rewardName;
    [SerializeField] UILabel lRewardAmount;
    int rewardAmount;
    [SerializeField] UILabel lRequirement;
    int requirement;
    [SerializeField] UILabel lClaim;
    [SerializeField] UISprite sBtnClaim;

    string eventName;
    int index;

    /// <summary>
    /// Must run before any click, because the click handler reads the fields set here. A
    /// rewardAmount of 0 hides the amount label.
    /// </summary>
    public void CreateItem(string rewardName, int rewardAmount, int requirement, string eventName, int index)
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
        this.requirement = requirement;
        lRequirement.text = requirement.ToString();
        this.eventName = eventName;
        this.index = index;

        UpdateBtnClaimUI();
    }

    /// <summary>
    /// The claimed flag is read from the persisted cache rather than from a field, so the button
    /// reflects claims saved earlier.
    /// </summary>
    void UpdateBtnClaimUI()
    {
        if(ZaltebexCacheGame.IsAlreadyClaimAccumulatedOfEvent(eventName, index))
        {
            lClaim.text = I2.Loc.ScriptLocalization.claimed;
            sBtnClaim.spriteName = "btn_green_off";
        }
        else
        {
            lClaim.text = I2.Loc.ScriptLocalization.claim;
            sBtnClaim.spriteName = "btn_green_on";
        }
    }

    public void OnClickBtnClaim()
    {
        TCore.SoundManager.PlayClickButton();
        if (ZaltebexCacheGame.IsAlreadyClaimAccumulatedOfEvent(eventName, index))
        {
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_claimed_reward, false, 1.8f, 0.1f);
        }
        else if (ZaltebexCacheGame.GetEventAccumulatedResources(eventName) < requirement)
        {
            // The accumulated total is compared, not the spendable balance; a requirement of 100
            // with 99 accumulated lands here.
            PopupManagerDortalor.Instance.ShowTextNotifiToast(I2.Loc.ScriptLocalization.notifi_not_enough_resources, false, 1.8f, 0.1f);
        }
        else
        {            
            // The claim is saved before the reward is granted, and the button is redrawn to its
            // claimed look at once.
            ZaltebexCacheGame.SetAlreadyClaimAccumulatedOfEvent(eventName, index);
            UpdateBtnClaimUI();

            // The popup is opened and sized for one entry. AddGiftToPlayer then runs, and the item
            // type and count it leaves in GameContext are shown.
            PopupManagerDortalor.Instance.ShowItemRewardPopup();
            PopupItemReward popupShowItemReward = PopupManagerDortalor.Instance.popupsDictionary["POPUP_SHOW_ITEM_REWARD"].GetComponent<PopupItemReward>();
            popupShowItemReward.ShowListItem(1);
            GameContext.AddGiftToPlayer(rewardName, rewardAmount, "Event_" + eventName, "ElementAccumulated");
            popupShowItemReward.ShowOneItem(1, GameContext.typeItemPopupItemReward, GameContext.numItemPopupItemReward);
        }
    }
}
