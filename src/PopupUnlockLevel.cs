/*
 * Shows how many stars a level needs against the player's total, and lets the player unlock it
 * when the total is enough. ShowPopup stores the level and sets up the labels and button, so it
 * must run before OnClickBtnUnlock.
 */
using UnityEngine;

public class PopupUnlockLevel : MonoBehaviour
{
    const string BTN_UNLOCK_ENABLE_SPRITE = "btn_buy_by_gold";
    const string BTN_UNLOCK_DISABLE_SPRITE = "IAP_btn_dollar_d";

    [SerializeField] UILabel lTitle;
    [SerializeField] UILabel lNumStarLeft;
    [SerializeField] UILabel lNumStarRight;
    [SerializeField] UIButton btnUnlock;
    [SerializeField] UISprite sBtnUnlock;

    int levelUnlock = 0;

    public void ShowPopup(int level)
    {
        levelUnlock = level;
        this.gameObject.SetActive(true);
        lTitle.text = "Level " + level;

        int totalStar = MSLManager.Instance.TotalStars;
        // Integer division maps each block of seven levels to one entry, e.g. level 14 or 20 gives
        // index 1, so level must be at least 7.
        int unlockStars = MSLManager.Instance.UnlockStarsList[level / 7 - 1];
        lNumStarLeft.text = totalStar + "";
        lNumStarRight.text = "/" + unlockStars;

        // Having exactly the required stars counts as enough.
        if (totalStar < unlockStars)
        {
            lNumStarLeft.color = Color.red;
            btnUnlock.enabled = false;
            sBtnUnlock.spriteName = BTN_UNLOCK_DISABLE_SPRITE;
        }
        else
        {
            lNumStarLeft.color = Color.green;
            btnUnlock.enabled = true;
            sBtnUnlock.spriteName = BTN_UNLOCK_ENABLE_SPRITE;
        }
    }

    public void OnClickBtnClose()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClickBtnUnlock()
    {
        this.gameObject.SetActive(false);
        //Unlock level here
        ZaltebexCacheGame.SetAlreadyUnlockLevel(levelUnlock, CacheGame.GetDifficultCampaign());
        MSLManager.Instance.ShowUnlockLevelEffect();
    }


}
