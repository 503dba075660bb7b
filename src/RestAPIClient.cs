/*
 * Singleton client for the offer-wall backend: it runs web requests as coroutines and reports
 * results through static events and public fields. The base URL lives in PlayerPrefs, Start stores
 * the install source once, and FirstRequestToServer resolves the advertising ID into deviceID
 * before the first fetch. A fetch answered with code 1 becomes either a yes/no availability flag
 * or the appInfo list with icons. Code 103 registers this device and package, then fetches again.
 * Completion, claim and install calls report success through their own events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class RestAPIClient : MonoBehaviour
{
    protected static RestAPIClient _instance;

    // use this variable for checking if this singleton has been initialized
    protected bool _enabled = false;

    /// <summary>
    /// Carries an app's index in appInfo and its downloaded icon, so listeners can update the
    /// matching row.
    /// </summary>
    public static event System.Action<int , Sprite> OnIconLoaded = delegate { };

    /// <summary>
    /// Raised only by a foreground fetch: true when at least one app remains after filtering.
    /// </summary>
    public static event System.Action<bool> OnOfferWallLoaded = delegate { };

    /// <summary>
    /// Arguments are the mission's game package, then the mission code.
    /// </summary>
    public static event System.Action<string ,string> OnRewardClaimed = delegate { };

    public static event System.Action OnInstallComplete = delegate { };

    /// <summary>
    /// Carries the completed mission code after the server accepts the PUT, whatever the response
    /// body says.
    /// </summary>
    public static event System.Action<string> OnMissionCompletePutSuccess = delegate { };

    //true if has offerwall info
    public static event System.Action<bool> WhenHasOfferWall = delegate { };

    public static event System.Action<string> WhenHasDeviceID = delegate { };

    /// <summary>
    /// Rebuilt on each foreground fetch; one entry per game, in the order its first visible offer
    /// arrived.
    /// </summary>
    public List<AppInfo> appInfo;

    /// <summary>
    /// Parallel to appInfo: the mission count of the app at the same index.
    /// </summary>
    public List<int> numberOfMissionEachApp;

    public string[] urlDemoIcon;

    //--------//
    //Content-Type: application/x-www-form-urlencoded
    private const string content_type_key = "Content-Type";
    /// <summary>
    /// Sent on the PUT requests so the server reads form.data as url-encoded fields.
    /// </summary>
    private const string content_type_value = "application/x-www-form-urlencoded";
    //deviceId: ABC123XYZ==
    private const string device_id_key = "deviceId";
    //package: package name of this game
    private const string package_key = "package";
    //installedFrom: facebook
    private const string package_source_key = "installedFrom";
    //code: banner
    private const string mission_name_key = "code";
    //gameMission: package name of the game of the mission
    private const string game_mission_key = "gameMission";

    /// <summary>
    /// PlayerPrefs key caching the advertising ID; it is written only when the ID is non-empty.
    /// </summary>
    private const string key_GAID = "GAID";

    /// <summary>
    /// Format for a per-package PlayerPrefs flag, e.g. com.x.y_InstallByThis; MissionHandler sets
    /// it on an Install click and the filters here keep offers for games carrying it.
    /// </summary>
    public const string keyInstallByThis = "{0}_InstallByThis";

    private string baseURL = "http://203.0.113.10:9090/gamebackend-restapi/v1/rest";

    /// <summary>
    /// Once this key exists, its stored URL replaces the field's initial value at every Awake, so a
    /// URL saved by UpdateBaseUrl persists between runs.
    /// </summary>
    private const string keyBaseUrl = "BaseUrl";

    /// <summary>
    /// Advertising ID placed in the requests; while it is empty every public request method returns
    /// without sending.
    /// </summary>
    public string deviceID;

    /// <summary>
    /// Install source from UtmHelper, mirrored in the SourcePackgage preference that
    /// MissionInClientsController also reads.
    /// </summary>
    private string sourcePackage = string.Empty;
    
    /// <summary>
    /// Returns the scene's instance, or adds this component to a new GameObject when none is found.
    /// </summary>
    public static RestAPIClient Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<RestAPIClient>();
                if (_instance == null)
                {
                    GameObject go = new GameObject();
                    _instance = go.AddComponent<RestAPIClient>();
                }
            }
            return _instance;
        }
    }
    protected virtual void Awake()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        // While there is already another instance of this singleton in our scene, we destroy our self.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.transform.gameObject);
            _enabled = true;
        }
        else if (this != _instance)
        {
            Destroy(this.gameObject);
        }

        if( ! PlayerPrefs.HasKey(keyBaseUrl))
        {
            PlayerPrefs.SetString(keyBaseUrl, baseURL);
        }

        baseURL = PlayerPrefs.GetString(keyBaseUrl);
    }

    private void Start()
    {
        // The source is looked up only on the first run; a null result is stored as empty, and
        // later runs read the stored value instead.
        if (!PlayerPrefs.HasKey("SourcePackgage"))
        {
            sourcePackage =  UtmHelper.GetUTMInfo();
            if (sourcePackage == null)
            {
                sourcePackage = string.Empty;
            }
            PlayerPrefs.SetString("SourcePackgage", sourcePackage);
        }
        else 
        {
            sourcePackage = PlayerPrefs.GetString("SourcePackgage");
        }
    }

    public void UpdateBaseUrl(string baseUrl)
    {
        // Only a changed URL is saved and triggers a background fetch; passing the current one
        // does nothing.
        if(! baseURL.Equals(baseUrl))
        {
            baseURL = baseUrl;

            PlayerPrefs.SetString(keyBaseUrl, baseURL);

            GetOfferWallInfo();
        }
    }

    public void FirstRequestToServer()
    {
        if(!PlayerPrefs.HasKey(key_GAID))
        {
            Application.RequestAdvertisingIdentifierAsync(
            (string advertisingId, bool trackingEnabled, string error) =>
            {
                // An empty id (tracking limited or the request failed) is not kept, so a later
                // start asks again.
                if (!string.IsNullOrEmpty(advertisingId))
                {
                    PlayerPrefs.SetString(key_GAID, advertisingId);
                }

                // deviceID may be empty here; the event still fires, but GetOfferWallInfo then
                // returns without a request.
                deviceID = advertisingId;
                WhenHasDeviceID(deviceID);
                GetOfferWallInfo();
            }
        );
        }
        else 
        {
            deviceID = PlayerPrefs.GetString(key_GAID);
            WhenHasDeviceID(deviceID);
            GetOfferWallInfo();
        }
    }

    public void GetOfferWallInfo(bool isInBackground = true)
    {
        if (string.IsNullOrEmpty(deviceID) || deviceID == string.Empty)
        {
            return;
        }
        StartCoroutine(GetOfferWallInfo(deviceID, Application.identifier, isInBackground));
    }

    IEnumerator GetOfferWallInfo(string deviceid, string packageName, bool isInBackground = false)
    {
        // Example: deviceId D and this app com.a.b give
        // {base}/offerwall-clients/device/D/package/com.a.b.
        string url = string.Format("{0}/offerwall-clients/device/{1}/package/{2}", baseURL, deviceid, packageName);
        WWW www = new WWW(url);
        yield return www;
        // A transport error or empty body reports false through WhenHasOfferWall;
        // OnOfferWallLoaded is not raised on these paths, even for a foreground fetch.
        if (www.error != null)
        {
            Debug.Log(www.error);
            WhenHasOfferWall(false);
        }
        else
        {
            if (www.text.Equals(string.Empty))
            {
                WhenHasOfferWall(false);
                yield break;
            }
            RequesterInfo result = JsonFx.Json.JsonReader.Deserialize<RequesterInfo>(www.text);
            // Code 1 carries the data; code 103 leads to CreateOfferWall, which registers this
            // device and package and then fetches again; any other code reports no offer wall.
            if (result.code == 1)
            {
                if(isInBackground)
                {
                    HandleOfferWallInfoInBackground(result.data);
                }
                else 
                {
                    HandleOfferWallInfo(result.data);
                }
            }
            else if (result.code == 103)
            {
                StartCoroutine(CreateOfferWall(deviceid, packageName, sourcePackage, isInBackground));
            }
            else
            {
                Debug.Log(result.message);
                WhenHasOfferWall(false);
            }
        }
    }

    private void HandleOfferWallInfoInBackground(ClientDataOfferWall data)
    {
        bool hasOfferWall  = false;

         // Only visible offers whose mission code is install can make the result true, and the
         // loop stops at the first one that does; other mission codes never count.
         for (int i = 0; i < data.offerWalls.Length; i++)
            {

                // who can install this game (who can click button Play)
                if(data.offerWalls[i].invisibled)
                {
                    continue;
                }

                // this is game check mission
                if (data.offerWalls[i].mission.code == "install")
                {
                    // complete but not claim yet
                    if (data.offerWalls[i].finished)
                    {
                        // A finished install offer is enough here; the claimed flag is not
                        // checked.
                        hasOfferWall = true;
                        break;
                    }

                    // An already installed game still counts when this player started its install
                    // from the wall, shown by this flag.
                    string keyInstallGame = string.Format(keyInstallByThis , data.offerWalls[i].game.package);
                    // game not install yet, or install by this player !
                    if( ( !  CheckInstallingGameController.IsAppInstalled(data.offerWalls[i].game.package ) || PlayerPrefs.HasKey(keyInstallGame) ) )
                    {
                        hasOfferWall = true;
                        break;
                    }
                }
            }

        WhenHasOfferWall(hasOfferWall);
    }

    IEnumerator GetIconGame(List< string > lstAvatarURL)
    {
        // Downloads run one at a time. Index i matches appInfo because HandleOfferWallInfo keeps
        // listUrl parallel to it, and an empty URL is skipped, leaving that app's icon null.
        for ( int i = 0; i < lstAvatarURL.Count; i++)
        {
            if(lstAvatarURL[i] == null || lstAvatarURL[i].Equals(string.Empty))
            {
                continue;
            }
            WWW www = new WWW(lstAvatarURL[i]);
            yield return www;

            // The whole texture becomes the sprite, with its pivot at the bottom-left corner.
            Sprite ava = Sprite.Create(www.texture , new Rect (0 , 0 , www.texture.width , www.texture.height) , new Vector2(0, 0) );
            appInfo[i].icon = ava;
            OnIconLoaded(i , ava);
        }
    }

    void HandleOfferWallInfo(ClientDataOfferWall data)
    {

        // Both lists are replaced, not cleared, so references held from an earlier fetch keep the
        // old data.
        appInfo = new List<AppInfo>();
        numberOfMissionEachApp = new List<int>();

        int indexNeedAdd = -1;

        List < string > listUrl = new List<string>();

        for (int i = 0; i < data.offerWalls.Length; i++)
        {
            indexNeedAdd = -1;

            // who can install this game (who can click button Play)
            if(data.offerWalls[i].invisibled)
            {
                continue;
            }

            // A linear search by package groups the offers per game. Example: offers A1, B1, A2
            // give appInfo [A with 2 missions, B with 1] and listUrl [urlA, urlB]; only an app's
            // first offer supplies its name and avatar URL.
            for (int j = 0; j < appInfo.Count; j++)
            {
                if (appInfo[j].packageName == data.offerWalls[i].game.package)
                {
                    indexNeedAdd = j;
                    break;
                }
            }

            MissionInfo newMission = new MissionInfo( data.offerWalls[i].mission.name , 
                                                        data.offerWalls[i].mission.reward , 
                                                        data.offerWalls[i].finished , 
                                                        data.offerWalls[i].claimed , 
                                                        data.offerWalls[i].mission.command , 
                                                        data.offerWalls[i].game.package , 
                                                        data.offerWalls[i].mission.rewardKind , 
                                                        data.offerWalls[i].mission.code);

            if (indexNeedAdd < 0)
            {
                List<MissionInfo> newList = new List<MissionInfo>();
                newList.Add(newMission);
                AppInfo app = new AppInfo(null, data.offerWalls[i].game.name, newList, data.offerWalls[i].game.package, data.offerWalls[i].invisibled);
                appInfo.Add(app);

                listUrl.Add( data.offerWalls[i].game.avatarUrl );
            }
            else
            {
                appInfo[indexNeedAdd].missions.Add(newMission);
            }
        }

        for (int i = 0; i < appInfo.Count; )
        {
            // haven't finish yet --> check install
           if( ! appInfo[i].missions[0].isFinish )
           {
                    // Runs only when the app's first mission is unfinished; the key is the same
                    // per-package install flag as keyInstallByThis.
                    string key = string.Format("{0}_InstallByThis" ,  appInfo[i].packageName );

                    //app installed  and not install by this player --> remove
                    if( CheckInstallingGameController.IsAppInstalled(appInfo[i].packageName) && (! PlayerPrefs.HasKey(key)) )
                    {
                         // A game installed without the flag is dropped together with its URL at
                         // the same index, keeping the lists parallel; i is not advanced because
                         // the next app has moved into slot i.
                         Debug.Log("App Installed By some one else");
                         appInfo.RemoveAt(i);

                         listUrl.RemoveAt(i);
                        
                         continue;
                    }
           }
               
            // Counts are added only for kept apps, so numberOfMissionEachApp stays index-aligned
            // with appInfo.
            numberOfMissionEachApp.Add(appInfo[i].missions.Count);

            i++;
        }

        // The coroutine stops at its first download, so the event below fires first and apps
        // appear with null icons until OnIconLoaded arrives.
        StartCoroutine(GetIconGame(listUrl));

        if(appInfo.Count > 0)
        {
            OnOfferWallLoaded(true);
        }
        else 
        {
            OnOfferWallLoaded(false);
        }
    }


    IEnumerator CreateOfferWall(string deviceid, string packageName , string packageSource , bool isInBackground = false)
    {
        // Registers this device, app package and install source. Code 1 is followed by a fresh
        // fetch in the same background or foreground mode, and 103 posts again.
        string url = string.Format("{0}/offerwall-clients", baseURL);
        WWWForm form = new WWWForm();
        form.AddField(device_id_key, deviceid);
        form.AddField(package_key, packageName);
        form.AddField(package_source_key, packageSource);
        WWW www = new WWW(url, form);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
            WhenHasOfferWall(false);
        }
        else
        {
            if (www.text.Equals(string.Empty))
            {
                WhenHasOfferWall(false);
                yield break;
            }
            RequesterInfo result = JsonFx.Json.JsonReader.Deserialize<RequesterInfo>(www.text);
            if (result.code == 1)
            {
                GetOfferWallInfo(isInBackground);
            }
            else if (result.code == 103)
            {
                StartCoroutine(CreateOfferWall(deviceid, packageName, sourcePackage, isInBackground));
            }
            else
            {
                Debug.Log(result.message);
                WhenHasOfferWall(false);
            }
        }
    }

    public void PutMissionComplete(string nameOfMission)
    {
        // Returns silently without a device ID; MissionInClientsController keeps the code queued
        // and resends it at its next Start.
        if (string.IsNullOrEmpty(deviceID) || deviceID == string.Empty)
        {
            return;
        }
        StartCoroutine(CoroutinePutMissionCompleted(deviceID, Application.identifier, nameOfMission));
    }

    IEnumerator CoroutinePutMissionCompleted(string deviceid, string packageName, string nameOfMission)
    {
        string url = string.Format("{0}/offerwall-clients/device/{1}/package/{2}/mission/completed", baseURL , deviceid, packageName);

        WWWForm form = new WWWForm();
        form.AddField(mission_name_key, nameOfMission);

        // The using declaration disposes the request when the coroutine runs to its end.
        using var put_request = UnityWebRequest.Put(url, form.data);
        put_request.SetRequestHeader(content_type_key, content_type_value);
        yield return put_request.SendWebRequest();
        // Any non-error HTTP reply counts as success; the body is only logged.
        if (put_request.isNetworkError || put_request.isHttpError)
        {
            Debug.Log(put_request.error);
        }
        else
        {
            Debug.Log("Upload complete!: " + put_request.downloadHandler.text);
            OnMissionCompletePutSuccess(nameOfMission);
        }
    }

    public void PutMissionClaimed(string nameOfMission , string packageGameMission)
    {
        if (string.IsNullOrEmpty(deviceID) || deviceID == string.Empty)
        {
            return;
        }
        StartCoroutine(CoroutinePutMissionClaimed(deviceID, Application.identifier, nameOfMission, packageGameMission));
    }

    IEnumerator CoroutinePutMissionClaimed(string deviceid, string packageName, string nameOfMission, string gameMission)
    {
        string url = string.Format("{0}/offerwall-clients/device/{1}/package/{2}/mission/claimed", baseURL , deviceid, packageName);

        WWWForm form = new WWWForm();
        form.AddField(mission_name_key, nameOfMission);
        // A missing package is sent as an empty field.
        if (gameMission == null)
        {
            gameMission = string.Empty;
        }
        form.AddField(game_mission_key, gameMission);

        using var put_request = UnityWebRequest.Put(url, form.data);
        put_request.SetRequestHeader(content_type_key, content_type_value);
        yield return put_request.SendWebRequest();
        if (put_request.isNetworkError || put_request.isHttpError)
        {
            Debug.Log(put_request.error);
        }
        else
        {
            ResultWhenPostOrPut result = JsonFx.Json.JsonReader.Deserialize<ResultWhenPostOrPut>(put_request.downloadHandler.text);
            // Unlike the completion PUT, a claim succeeds only when the body's code is 1.
            if (result.code == 1)
            {
                OnRewardClaimed(gameMission , nameOfMission);
            }
            else
            {
                Debug.Log(result.message);
            }
        }
    }

    /// <summary>
    /// Reports that this app was installed, with its install source; a null source is sent empty.
    /// </summary>
    public void PostMissionInstall(string sourcePackage)
    {
        if (string.IsNullOrEmpty(deviceID) || deviceID == string.Empty)
        {
            return;
        }
        if (sourcePackage == null)
        {
            sourcePackage = string.Empty;
        }
        StartCoroutine(CoroutinePostMissionInstall(deviceID, Application.identifier, sourcePackage));
    }

    IEnumerator CoroutinePostMissionInstall(string deviceid, string packageName, string sourcePackage)
    {
        string url = string.Format("{0}/offerwall-clients/install", baseURL);
        WWWForm form = new WWWForm();
        form.AddField(device_id_key, deviceid);
        form.AddField(package_key, packageName);
        form.AddField(package_source_key, sourcePackage);
        WWW www = new WWW(url, form);
        yield return www;
        if (www.error != null)
        {
            Debug.Log(www.error);
        }
        else
        {
            if (www.text.Equals(string.Empty))
            {
                yield break;
            }
            ResultWhenPostOrPut result = JsonFx.Json.JsonReader.Deserialize<ResultWhenPostOrPut>(www.text);
            if (result.code == 1)
            {
                // On code 1 the install mission is marked complete directly through
                // PutMissionComplete, outside MissionInClientsController's queue.
                PutMissionComplete("install");
                OnInstallComplete();
            }
        }
    }

}
