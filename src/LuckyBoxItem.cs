/*
 * Displays one lucky box reward with its icon, its amount and an optional highlight effect, and
 * exposes the amount through Amount.
 */
using UnityEngine;

public class LuckyBoxItem : MonoBehaviour
{
    int amount;
    public int Amount { get { return amount; } }
    [SerializeField] UISprite sIcon;
    [SerializeField] UILabel lAmount;
    [SerializeField] GameObject isValueableEffect;
    public void CreateItem(string rewardName, int amount, bool isValueable)
    {
        this.amount = amount;
        // rewardName must be a key of ItemSpriteName, or the lookup throws.
        sIcon.spriteName = HangarValue.ItemSpriteName[rewardName];
        lAmount.text = amount + "";
        isValueableEffect.SetActive(isValueable);
    }
}
