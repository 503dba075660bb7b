/*
 * Drives one mission row: its label, reward text and one action button whose look and click
 * behaviour follow a ButtonState. UpdateInfoOfMission stores the MissionInfo and picks the
 * starting state. ClickButton then opens the store or the game, asks RestAPIClient to refresh the
 * wall, or asks it to claim the reward. Install and Go clicks broadcast the package to every
 * started handler, and RestAPIClient's claim event moves the matching row to Done.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionHandler : MonoBehaviour
{

    public static event System.Action< string > OnRewardClaimed = delegate { };

    /// <summary>
    /// Static, so one click reaches every MissionHandler subscribed in Start; each one compares the
    /// package against its own mission.
    /// </summary>
    public static event System.Action< string > OnCheckingMission = delegate { };

    [SerializeField]
    private Text nameOfMission;

    [SerializeField]
    private Text reward;

    [SerializeField]
    private Button buttonEarn;

    [SerializeField]
    private Text textInButton;

    [SerializeField]
    private Sprite spriteClaimedButton;

    [SerializeField]
    private Sprite[] spriteUnFinishButton;

    [SerializeField]
    private Sprite[] spriteUnClaimButton;

    //market://details?id=
    readonly string urlPre = "market://details?id=";

    //&referrer=utm_source%3Dinvaders.os.galaxy.space.shooter.attack.classic
    readonly string urlSource = "&referrer=utm_source%3D";

    private string urlOnGooglePlay;

    MissionInfo missionInfo;

    ButtonState stateOfButton;

    private void Start()
    {
        OnCheckingMission += CheckingMission;
        RestAPIClient.OnRewardClaimed += OnRewardClaim;
    }

    private void OnDestroy()
    {
        OnCheckingMission -= CheckingMission;
        RestAPIClient.OnRewardClaimed -= OnRewardClaim;
    }

    /// <summary>
    /// RestAPIClient raises its claim event with the game package first and the mission code
    /// second. Both must match this row before it reports the reward and turns to Done.
    /// </summary>
    private void OnRewardClaim(string packageName , string code)
    {
        // not for this mission
        if(! missionInfo.packageName.Equals(packageName))
        {
            return;
        }

        // not for this mission
        if(! missionInfo.code.Equals(code))
        {
            return;
        }

        OnRewardClaimed(missionInfo.reward);

        SwitchButtonState(ButtonState.Done);
    }

    private void CheckingMission(string packageName)
    {
        // Uses Contains rather than equality, so a row also switches when its package name is a
        // substring of the broadcast name.
        if(packageName.Contains(missionInfo.packageName))
        {
            SwitchButtonState(ButtonState.Check);
        }
    }

    public void UpdateInfoOfMission(MissionInfo info)
    {
            missionInfo = info;

            // default is active
            buttonEarn.interactable = true;

            nameOfMission.text = info.name;

            reward.text = string.Format("Earn {0}", info.reward);

            // An unfinished mission starts in the state named by its command text; Enum.Parse is
            // case-sensitive here and throws when the text names no ButtonState member.
            if (!info.isFinish)
            {
                SwitchButtonState((ButtonState)System.Enum.Parse(typeof(ButtonState), info.command));
            }
            else if (!info.isClaimed)
            {
                SwitchButtonState(ButtonState.Claim);
            }
            else
            {
                SwitchButtonState(ButtonState.Done);
            }

            // Example: game com.x.y and this app com.a.b give the prefix, com.x.y, the referrer
            // part, then com.a.b, so the store visit carries this app's identifier as its source.
            urlOnGooglePlay = string.Format("{0}{1}{2}{3}", urlPre, missionInfo.packageName, urlSource, Application.identifier);
    }

    public void ClickButton()
    {
        if(stateOfButton == ButtonState.Install)
        {
            // Broadcasting before leaving the app switches every row for this package to Check,
            // ready for a refresh on return.
            OnCheckingMission(missionInfo.packageName);
            Application.OpenURL(urlOnGooglePlay);

            // This flag makes RestAPIClient keep offering the game after it is installed, instead
            // of dropping it as installed by someone else.
            string keyInstallGame = string.Format(RestAPIClient.keyInstallByThis , missionInfo.packageName);

            PlayerPrefs.SetInt(keyInstallGame, 1);

        }
        else if(stateOfButton == ButtonState.Go)
        {
            OnCheckingMission(missionInfo.packageName);

            OpenApp(missionInfo.packageName);
        }
        else if(stateOfButton == ButtonState.Check)
        {
            RestAPIClient.Instance.GetOfferWallInfo(false);
        }
        else 
        {
            RestAPIClient.Instance.PutMissionClaimed(missionInfo.code , missionInfo.packageName);
        }
    }

    public void SwitchButtonState(ButtonState state)
    {
        stateOfButton = state;

        textInButton.text = state.ToString().ToUpper();

        if(state == ButtonState.Install)
        {
            // The label reads OPEN for an already installed game while the state stays Install, so
            // a click still opens the store page and sets the install flag.
            if(CheckInstallingGameController.IsAppInstalled(missionInfo.packageName))
            {
                textInButton.text = "OPEN";
            }
        }

        // SpriteState is a struct, so the copy edited below only takes effect once assigned back
        // after the switch. Each sprite array needs at least two entries: normal at index 0,
        // pressed at index 1.
        SpriteState spriteState = new SpriteState();
        spriteState = buttonEarn.spriteState;

        switch (state)
        {
            case ButtonState.Install:
            case ButtonState.Go:
                buttonEarn.GetComponent<Image>().sprite = spriteUnFinishButton[0];
                spriteState.pressedSprite = spriteUnFinishButton[1];
                break;
            case ButtonState.Check:
            case ButtonState.Claim:
                buttonEarn.GetComponent<Image>().sprite = spriteUnClaimButton[0];
                spriteState.pressedSprite = spriteUnClaimButton[1];
                break;
            case ButtonState.Done:
                buttonEarn.GetComponent<Image>().sprite = spriteClaimedButton;
                buttonEarn.interactable = false;
                break;
        }
        buttonEarn.spriteState = spriteState;
    }

    void OpenApp(string packageName)
    {
        bool lookupFailed = false;
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;

        //if the app is installed, no errors. Else, doesn't get past next line
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", packageName);
        }
        catch (System.Exception)
        {
            lookupFailed = true;
        }

        // A failed lookup or a null intent sends the player to the store page; urlOnGooglePlay
        // must already be built by UpdateInfoOfMission.
        if(lookupFailed)
        {
            Application.OpenURL(urlOnGooglePlay);
        }
        else if (launchIntent == null)
        {
            Application.OpenURL(urlOnGooglePlay);
        }
        else
        {
            //override activity
            ca.Call("startActivity", launchIntent);
        }

        up.Dispose();
        ca.Dispose();
        packageManager.Dispose();

        if (launchIntent != null)
        {
            launchIntent.Dispose();
        }
    }
}
