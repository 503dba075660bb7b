/*
 * Builds and refreshes the offer wall's list of app bars from RestAPIClient data. Start requests
 * the data and subscribes to the icon-loaded, offer-wall-loaded and reward-claimed events, and
 * OnDestroy unsubscribes them. Each load result goes to ResetUI. On failure ResetUI raises
 * WhenNoMission. On success it destroys the old bars and lays out new ones horizontally or
 * vertically by the serialized orientation. A claimed reward shows a dialog and requests the data
 * again, and regaining app focus also requests it.
 */
using System;
using UnityEngine;
using DG.Tweening;
using DorleNoGame.Tools;
using System.Collections.Generic;

public class UIHandler : MonoBehaviour
{
    [SerializeField]
    GameObject AppBar;
    [SerializeField]
    RectTransform container;

    /// <summary>
    /// Starts with an empty handler, so the event is non-null even before anyone subscribes.
    /// </summary>
    public static event Action WhenNoMission = () => { };


    int[] numberOfmission = { 2, 3, 3, 4 };
    string[] nameOfApp = { "Squadron 1943", "Falcon Squad", "Metal Wings", "Galaxy Shooter" };
    string[] packageNames = { "com.os.wars.squadron", "com.os.galaxy.alien.shooter", "invaders.os.galaxy.space.shooter.attack.classic", "com.alien.shooter.galaxy.attack" };
    int[] rewardList = { 200, 500, 300, 100, 600, 1000, 2300, 1230, 2330, 5050 };
    [SerializeField]
    Sprite[] icons;
    bool[] boolArray = { true, false };
    [SerializeField]
    float offset_between_app = 10;
    [SerializeField]
    float firstPosX = 300;
    [SerializeField]
    float firstPosY;
    [SerializeField]
    Orientation orientation;

    List<RectTransform> lstApps;
    [SerializeField]
    GameObject dialog;

    List<MissionInfo[]> lstMissionAllApp;
    void Start()
    {
        RestAPIClient.Instance.GetOfferWallInfo(false);
        RestAPIClient.OnIconLoaded += UpdateIcon;
        RestAPIClient.OnOfferWallLoaded += ResetUI;
        MissionHandler.OnRewardClaimed += OnRewardClaimed;


    }

    /// <summary>
    /// The dialog is parented to this object, centred, given a fixed 720 by 90 size and handed the
    /// reward text; then the wall data is requested again with true.
    /// </summary>
    private void OnRewardClaimed(string reward)
    {
        GameObject prefabCanvas = Instantiate(dialog);
        prefabCanvas.GetComponent<RectTransform>().parent = gameObject.GetComponent<RectTransform>();
        prefabCanvas.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        prefabCanvas.GetComponent<RectTransform>().sizeDelta = new Vector2(720, 90);
        prefabCanvas.transform.localScale = Vector3.one;
        prefabCanvas.GetComponent<DialogController>().SetText(reward);

        RestAPIClient.Instance.GetOfferWallInfo(true);
    }

    /// <summary>
    /// Relies on lstApps being in the same order as RestAPIClient.Instance.appInfo, which the build
    /// loops keep by adding bar i for appInfo[i]; the icon is taken from that AppInfo.
    /// </summary>
    private void UpdateIcon(int index, Sprite icon)
    {
        lstApps[index].GetComponent<AppHandler>().UpdateIcon(RestAPIClient.Instance.appInfo[index]);
    }

    /// <summary>
    /// Old bars are destroyed before new ones are built, so repeated loads don't stack duplicate
    /// bars; lstApps stays null until the first build with at least one app.
    /// </summary>
    public void ResetUI(bool isLoaded)
    {
        if (!isLoaded)
        {
            WhenNoMission?.Invoke();
            return;
        }

        if (lstApps != null)
        {
            for (int i = 0; i < lstApps.Count; i++)
            {
                Destroy(lstApps[i].gameObject);
            }
            lstApps.Clear();


        }
        CreateApps(RestAPIClient.Instance.appInfo.Count, RestAPIClient.Instance.numberOfMissionEachApp, RestAPIClient.Instance.appInfo);
    }

    /// <summary>
    /// numberOfMission[i] is the mission count for app i, so it needs at least numberOfApp entries,
    /// as does appInfo.
    /// </summary>
    public void CreateApps(int numberOfApp,  List<int> numberOfMission, List<AppInfo> appInfo)
    {
        if (orientation == Orientation.Horizontal)
        {
            CreateAppHorizontal(numberOfApp, numberOfMission, appInfo);
        }
        else
        {
            CreateAppVertical(numberOfApp, numberOfMission, appInfo);
        }
    }

    private void CreateAppHorizontal(int numberOfApp,  List<int> numberOfMission, List<AppInfo> appInfo)
    {

        // An empty build raises WhenNoMission, just as a failed load does in ResetUI.
        if (numberOfApp <= 0 || appInfo.Count <= 0)
        {
            WhenNoMission?.Invoke();
            Debug.Log("No Mission");
            return;
        }
        lstApps = new List<RectTransform>();
        // Fixed layout values replace the serialized ones here. Bar i sits at x = 216 + 450·i and
        // y = -239, so three apps land at x 216, 666 and 1116.
        offset_between_app = 450;
        firstPosX = 216;
        firstPosY = -239;
        float width = 640;

        for (int i = 0; i < numberOfApp; i++)
        {
            GameObject app = Instantiate(AppBar);
            app.GetComponent<RectTransform>().parent = container;
            app.transform.localScale = Vector3.one;
            app.GetComponent<AppHandler>().UpdateAppInfoToUI(appInfo[i]);
            app.GetComponent<UIMissionCreater>().CreateMission(numberOfMission[i], appInfo[i].missions, orientation);
            app.GetComponent<RectTransform>().anchoredPosition = new Vector2(firstPosX + offset_between_app * i, firstPosY);
            lstApps.Add(app.GetComponent<RectTransform>());
        }

        // The width is 640 for the first bar plus 450 for each further bar; for example, 3 apps
        // give 640 + 900 = 1540, and the height is kept.
        float containerWidth = Mathf.Abs(width + offset_between_app * (numberOfApp - 1));
        container.sizeDelta = new Vector2(containerWidth, container.sizeDelta.y);
    }

    private void CreateAppVertical(int numberOfApp,  List<int> numberOfMission, List<AppInfo> appInfo)
    {
        if (numberOfApp <= 0 || appInfo.Count <= 0)
        {
            WhenNoMission?.Invoke();
            return;
        }
        lstApps = new List<RectTransform>();
        for (int i = 0; i < numberOfApp; i++)
        {
            GameObject app = Instantiate(AppBar);
            app.GetComponent<RectTransform>().parent = container;
            app.transform.localScale = Vector3.one;


            app.GetComponent<AppHandler>().UpdateAppInfoToUI(appInfo[i]);
            app.GetComponent<UIMissionCreater>().CreateMission(numberOfMission[i], appInfo[i].missions, orientation);


            // Each later bar is placed below the previous one, using that bar's sizeDelta.y as it
            // stands after CreateMission has sized it.
            if (i == 0)
            {
                app.GetComponent<RectTransform>().anchoredPosition = new Vector2(firstPosX, firstPosY);
            }
            else
            {
                float height = lstApps[i - 1].sizeDelta.y;
                float previousPosY = lstApps[i - 1].anchoredPosition.y;
                // firstPosY is added on every step, not only the first. With firstPosY 0, offset
                // 10 and bars 300 tall, the bars land at y 0, -310 and -620.
                app.GetComponent<RectTransform>().anchoredPosition = new Vector2(firstPosX, firstPosY + previousPosY - height - offset_between_app);
            }

            lstApps.Add(app.GetComponent<RectTransform>());
        }



        // The height reaches the bottom of the last bar; for example, y -620 and height 300 give
        // |-620 - 300| = 920, and the width is set to 0.
        float containerHeight = Mathf.Abs(lstApps[numberOfApp - 1].anchoredPosition.y - lstApps[numberOfApp - 1].sizeDelta.y);
        container.sizeDelta = new Vector2(0, containerHeight);
    }

    void OnDestroy()
    {
        RestAPIClient.OnIconLoaded -= UpdateIcon;
        RestAPIClient.OnOfferWallLoaded -= ResetUI;
        MissionHandler.OnRewardClaimed -= OnRewardClaimed;
    }

    /// <summary>
    /// Regaining focus, for example after returning from another app, triggers a fresh request.
    /// </summary>
    private void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            RestAPIClient.Instance.GetOfferWallInfo(false);
        }
    }

    /// <summary>
    /// Destroying the parent also destroys this handler, and once no UIHandler exists ShowOfferWall
    /// can open a new wall.
    /// </summary>
    public void Close()
    {
        Destroy(transform.parent.gameObject);
        PopupManager.Instance.HidePromotionPopup();
    }
}
