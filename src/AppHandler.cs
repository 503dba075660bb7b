/*
 * Fills one app row of the offer wall from an AppInfo: icon, name, a claimed/total mission
 * counter, and a highlight colour on the title bar while any mission is finished but not yet
 * claimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class AppHandler : MonoBehaviour
{
    [SerializeField]
    private Image icon;

    [SerializeField]
    private Text appName;

    [SerializeField]
    private Text process;

    [SerializeField]
    private Image tittleBar;

    [SerializeField]
    private Color canClaimColor;

    public void UpdateAppInfoToUI(AppInfo appInfo)
    {

        icon.sprite = appInfo.icon;
        appName.text = appInfo.name;

        int countOfRewardClaim = 0;

        // Example: three missions, one finished and claimed, one finished and unclaimed, one open,
        // so the title bar takes canClaimColor and the counter reads 1/3.
        for(int i = 0; i < appInfo.missions.Count; i++)
        {
            if(appInfo.missions[i].isFinish && ! appInfo.missions[i].isClaimed)
            {
                tittleBar.color = canClaimColor;
            }

            if(appInfo.missions[i].isFinish && appInfo.missions[i].isClaimed)
            {
                countOfRewardClaim ++;
            }
        }
        process.text = string.Format("{0}/{1}", countOfRewardClaim, appInfo.missions.Count);
    }

    public void UpdateIcon(AppInfo appInfo)
    {
        icon.sprite = appInfo.icon;
    }
}
