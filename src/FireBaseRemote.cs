/*
 * Reads game settings from Firebase Remote Config and copies them into the game's static caches.
 * Awake checks Firebase dependencies. When they are available, InitializeFirebase registers
 * in-code defaults for every key and starts a fetch. FetchComplete activates fetched values only
 * on a successful fetch, and then DisplayData pushes them into CachePvp, CacheFireBase and
 * RestAPIClient. Each Get method reads one key and falls back to the same hard-coded value
 * registered as its default. CachePvp.isFetchFirebase is the shared signal that this startup
 * sequence has finished, whether or not anything was fetched.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Firebase;
using Firebase.RemoteConfig;
using Firebase.Extensions;
using DorleNoGame.Tools;
using UnityEngine;

public class FireBaseRemote : PersistentSingleton<FireBaseRemote>
{
    const int kMaxLogSize = 16382;
    public bool isFirebaseInitialized = false;

    #region "PARM" 

    /// <summary>
    /// Remote Config key names. InitializeFirebase registers a default under each key, and the Get
    /// methods below read them back by these exact strings, so renaming a value here changes which
    /// remote key is read.
    /// </summary>
    public const string FALCON_ANDROID_SPEND = "falcon_android_spend";
    public const string FALCON_ANDROID_NOT_SPEND = "falcon_android_not_spend";

    /// <summary>
    /// The three constants that follow are the values this key is expected to hold;
    /// InitializeFirebase registers the 20usd one as its default.
    /// </summary>
    public const string FALCON_AB_VIP_PACKAGE = "falcon_ab_price"; //<20usd,40,prediction >
    public const string FALCON_AB_VIP_PACKAGE_20USD = "20usd";
    public const string FALCON_AB_VIP_PACKAGE_40USD = "40usd";
    public const string FALCON_AB_VIP_PACKAGE_PREDICTION = "prediction";

    public const string FALCON_AB_TIME_VIPPACK = "falcon_vip_pack_limited_time_test"; //<number active minutes>
    public const string FALCON_AB_TIME_COWNDOWN_SHOWADS = "falcon_interads_time_cowndown"; //<number s>
    public const string FALCON_AB_TIME_RATION_SHOWADS = "falcon_ratio_show_inter_ads"; //<number > <0-100>

    public const string FALCON_URL_PVP = "falcon_url_pvp"; // <string - url of pvp server>
    public const string FALCON_CAN_PLAY_PVP = "falcon_can_play_pvp"; // <number > <1 or 0 - on/off>	
    public const string FALCON_LEVEL_UNLOCK_PVP = "falcon_level_unlock_pvp"; // <number level >	
    public const string FALCON_LEVEL_UNLOCK_PLAYERINFO = "falcon_level_unlock_playerinfo"; // <number level >	
    //DDOS
    public const string FALCON_URL_PVP_DDOS = "falcon_url_pvp_servers"; // <string - url of pvp server>
    public const string FALCON_URL_TXT_INDEX_DDOS = "falcon_url_txt_index_ddos"; //

    public const string FALCON_URL_ASSET_BUNDLE = "falcon_url_asset_bundle"; // <string - url of asset_bundle server>

    public const string FALCON_URL_OFFERWALL = "falcon_url_offerwall";
    public const string FALCON_LEVEL_UNLOCK_OFFERWALL = "falcon_level_unlock_offerwall"; // <number level >	
    public const string FALCON_VERSION_UNLOCK_OFFERWALL = "falcon_version_unlock_offerwall"; // <number level >	

    public const string FALCON_AB_STARTER_PACKAGE = "falcon_starter_pack_price"; //<1usd,2usd,prediction >
    public const string FALCON_AB_STARTER_PACKAGE_1USD = "1usd";
    public const string FALCON_AB_STARTER_PACKAGE_2USD = "2usd";
    public const string FALCON_AB_STARTER_PACKAGE_PREDICTION = "prediction";

    public const string FALCON_URL_GIFTCODE = "falcon_url_giftcode";

    public const string FALCON_MAX_GEM_DROP_1DAY = "falcon_max_gem_drop_1day";
    public const string FALCON_MAX_CARD_DROP_1DAY = "falcon_max_card_drop_1day";

    public const string FALCON_NUMLEVEL_WHEN_GET_POWERUP = "falcon_numLevel_When_Get_PowerUp"; // <0-4>
    public const string FALCON_TEST_3LEVEL_FIRST = "falcon_test_3level_first"; //<a-3level back parallax-4level no back,c no test >
    public const string FALCON_TEST_LEVEL_BOSS = "falcon_test_level_boss"; // <a: vẫn 10 màn > <b: bay lên toạ độ ( 0,1) sau 10 màn rồi xuất lí riêng>
    public const string FALCON_TEST_BUY_GOLD_BY_GEM = "falcon_test_buy_gold_by_gem"; // <0: tat 1:on >
    public const string FALCON_DAY_FINISH_EVENT = "falcon_day_finish_event";

    #endregion 
    bool UIEnabled = true;
    string logText = string.Empty;
    Vector2 controlsScrollViewVector = Vector2.zero;
    Vector2 scrollViewVector = Vector2.zero;

    // When the app starts, check to make sure that we have
    // the required dependencies to use Firebase, and if not,
    // add them if possible.
    Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;



    /// <summary>
    /// base.Awake runs first so the persistent singleton is set up before the asynchronous
    /// dependency check begins.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // ContinueWithOnMainThread runs the continuation on Unity's main thread, so
        // InitializeFirebase and the cache writes it leads to happen there and not on a worker
        // thread.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task =>
        {
            dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {
                InitializeFirebase();
            }
            else
            {
                // When dependencies are unavailable, no fetch ever runs, so the flag that
                // FetchComplete would set is set here instead; either way it ends up true once
                // startup is over.
                CachePvp.isFetchFirebase = true;
                Debug.LogError(
                  "Could not resolve all Firebase dependencies: " + dependencyStatus);
            }
        });

    }

    /// <summary>
    /// Registers defaults, marks Firebase as initialized and starts the first fetch. It runs only
    /// after dependencies report Available.
    /// </summary>
    private void InitializeFirebase()
    {
        System.Collections.Generic.Dictionary<string, object> defaults =
       new System.Collections.Generic.Dictionary<string, object>();
        // These are the values that are used if we haven't fetched data from the
        // server
        // yet, or if we ask for values that the server doesn't have:
        defaults.Add(FALCON_ANDROID_SPEND, false);
        defaults.Add(FALCON_ANDROID_NOT_SPEND, false);
        defaults.Add(FALCON_AB_VIP_PACKAGE, FALCON_AB_VIP_PACKAGE_20USD);
        defaults.Add(FALCON_AB_STARTER_PACKAGE, FALCON_AB_STARTER_PACKAGE_1USD);

        // Numeric defaults are stored as ints, but every getter reads StringValue and parses it,
        // so any remote value for these keys must be plain integer text.
        defaults.Add(FALCON_AB_TIME_VIPPACK, 0);
        defaults.Add(FALCON_AB_TIME_COWNDOWN_SHOWADS, 60);
        defaults.Add(FALCON_AB_TIME_RATION_SHOWADS, 101);

        defaults.Add(FALCON_URL_ASSET_BUNDLE, "https://storage.googleapis.com/data.game.example/");

        defaults.Add(FALCON_URL_OFFERWALL, "http://203.0.113.10:9090/gamebackend-restapi/v1/rest");
        defaults.Add(FALCON_LEVEL_UNLOCK_OFFERWALL, 100);
        defaults.Add(FALCON_VERSION_UNLOCK_OFFERWALL, 100);

        defaults.Add(FALCON_URL_PVP, "http://203.0.113.20:9988/game-server/");
        defaults.Add(FALCON_CAN_PLAY_PVP, 1);
        defaults.Add(FALCON_LEVEL_UNLOCK_PVP, 6);
        defaults.Add(FALCON_LEVEL_UNLOCK_PLAYERINFO, 5);
        //DDOS
        defaults.Add(FALCON_URL_PVP_DDOS, "http://203.0.113.20:9988/game-server/");
        defaults.Add(FALCON_URL_TXT_INDEX_DDOS, "https://storage.googleapis.com/data.game.example/server.txt");


        defaults.Add(FALCON_URL_GIFTCODE, "http://backend.game.example:8686/game-backend");


        defaults.Add(FALCON_MAX_GEM_DROP_1DAY, 20);
        defaults.Add(FALCON_MAX_CARD_DROP_1DAY, 10);


        defaults.Add(FALCON_NUMLEVEL_WHEN_GET_POWERUP, 3);
        defaults.Add(FALCON_TEST_3LEVEL_FIRST, "c");
        defaults.Add(FALCON_TEST_LEVEL_BOSS, "a");
        defaults.Add(FALCON_TEST_BUY_GOLD_BY_GEM, 1);
        defaults.Add(FALCON_DAY_FINISH_EVENT, 4);


        // Defaults must be registered before FetchDataAsync, so that GetValue returns these
        // values, and not empty strings, while the fetch is pending or if it fails.
        FirebaseRemoteConfig.SetDefaults(defaults);
        Debug.Log("RemoteConfig configured and ready!");

        // The flag is set before the fetch finishes; it means defaults are in place, not that
        // server values are active.
        isFirebaseInitialized = true;
        FetchDataAsync();

    }

    // Display the currently loaded data.  If fetch has been called, this will be
    // the data fetched from the server.  Otherwise, it will be the defaults.
    // Note:  Firebase will cache this between sessions.
    public void DisplayData()
    {
        // Runs only from FetchComplete after ActivateFetched, so the getters called here see the
        // newly activated values. The caches are filled first, then the offer wall URL is pushed,
        // and the ready event is logged last.
        SetNewData();


        // This pushes the resolved URL straight into RestAPIClient.Instance instead of caching it,
        // so that client must exist by the time a fetch succeeds.
        GetUrlOfferWall();

        FalconFirebaseLogger.MaxLevel = CacheGame.GetMaxLevel("Normal");

        FirebaseLogSpaceWar.LogOtherEvent("InitFirebaseCompleted");
    }

    /// <summary>
    /// Copies each remote value into a CachePvp or CacheFireBase field once, so other code reads
    /// those cached values instead of querying Remote Config. A getter that throws on unparsable
    /// text stops the copying at that point.
    /// </summary>
    void SetNewData()
    {
        CachePvp.RequireLevelPlayPvp = GetLevelUnlockModePvP();
        CachePvp.CanPlayPvp = GetPvpCanPlay();
        CachePvp.RequireLevelPlayerInfo = GetLevelUnlockPlayerInfo();
        CacheFireBase.GetListSeverPvp = GetListSeverPvp();
        CacheFireBase.GetUrlTxtDdos = GetUrlTxtDdos();
        CacheFireBase.GetUrlGiftCode = GetUrlGiftCode();
        CacheFireBase.GetUrlAssetBundle = GetUrlAssetBundle();
        CacheFireBase.GetLevelUnlockOfferWall = GetLevelUnlockOfferWall();
        CacheFireBase.GetVersionUnlockOfferWall = GetVersionUnlockOfferWall();
        CacheFireBase.GetTimeShowVipPack = GetTimeShowVipPack();
        CacheFireBase.GetTimeCownDownShowAds = GetTimeCownDownShowAds();
        CacheFireBase.GetRationShowAds = GetRationShowAds();
        CacheFireBase.GetMaxGemDropOneDay = GetMaxGemDropOneDay();
        CacheFireBase.GetMaxCardDropOneDay = GetMaxCardDropOneDay();
        CacheFireBase.GetNumLevelAdd_When_GetPowerUp = GetNumLevelAdd_When_GetPowerUp();
        CacheFireBase.GetType3LevelFirst = GetType3LevelFirst();
        CacheFireBase.GetTypeTestLevelBoss = GetTypeTestLevelBoss();
        CacheFireBase.GetTypeBuyGold = GetTypeBuyGold();
        CacheFireBase.GetDayFinishEvent = GetDayFinishEvent();


        // Flushes pending PlayerPrefs changes to disk at once instead of waiting for Unity to save
        // on quit.
        PlayerPrefs.Save();

        Debug.Log("<color=#00ff00>canPlayPvp:" + CachePvp.CanPlayPvp + "</color>");
        Debug.Log("<color=#00ff00>RequireLevelPlayPvp:" + CachePvp.RequireLevelPlayPvp + "</color>");
        Debug.Log("<color=#00ff00>RequireLevelPlayerInfo:" + CachePvp.RequireLevelPlayerInfo + "</color>");
    }

    //Data key config firebase
    public int GetDayFinishEvent()
    {
        // Each numeric getter follows the same pattern: an empty StringValue returns the
        // hard-coded fallback, and otherwise the text goes through int.Parse. Example for this
        // key: remote "7" returns 7, and empty returns 4. Text such as "7.5" or "abc" makes
        // int.Parse throw FormatException, and a value beyond int range throws OverflowException.
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_DAY_FINISH_EVENT).StringValue))
            return 4;
        else return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_DAY_FINISH_EVENT).StringValue);
    }
    /// <summary>
    /// The string getters return the remote text unchanged, with no trimming or URL validation; the
    /// fallback equals the default registered in InitializeFirebase.
    /// </summary>
    public String GetListSeverPvp()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_URL_PVP_DDOS).StringValue))
            return "http://203.0.113.20:9988/game-server/";
        else return FirebaseRemoteConfig.GetValue(FALCON_URL_PVP_DDOS).StringValue;
    }
    public String GetUrlTxtDdos()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_URL_TXT_INDEX_DDOS).StringValue))
            return "https://storage.googleapis.com/data.game.example/server.txt";
        else return FirebaseRemoteConfig.GetValue(FALCON_URL_TXT_INDEX_DDOS).StringValue;
    }
    public String GetUrlGiftCode()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_URL_GIFTCODE).StringValue))
            return "http://backend.game.example:8686/game-backend";
        else return FirebaseRemoteConfig.GetValue(FALCON_URL_GIFTCODE).StringValue;
    }
    public String GetUrlAssetBundle()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_URL_ASSET_BUNDLE).StringValue))
            return "https://storage.googleapis.com/data.game.example/";
        else return FirebaseRemoteConfig.GetValue(FALCON_URL_ASSET_BUNDLE).StringValue;
    }

    /// <summary>
    /// Returns the raw variant letter; the registered default is "c".
    /// </summary>
    public string GetType3LevelFirst()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_TEST_3LEVEL_FIRST).StringValue))
            return "c";
        else
            return FirebaseRemoteConfig.GetValue(FALCON_TEST_3LEVEL_FIRST).StringValue;
    }

    public string GetTypeTestLevelBoss()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_TEST_LEVEL_BOSS).StringValue))
            return "a";
        else
            return FirebaseRemoteConfig.GetValue(FALCON_TEST_LEVEL_BOSS).StringValue;
    }

    public int GetTypeBuyGold()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_TEST_BUY_GOLD_BY_GEM).StringValue))
            return 1;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_TEST_BUY_GOLD_BY_GEM).StringValue);
    }
    /// <summary>
    /// The value is an integer flag copied to CachePvp.CanPlayPvp; any nonzero text parses as
    /// given, and empty falls back to 1.
    /// </summary>
    public int GetPvpCanPlay()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_CAN_PLAY_PVP).StringValue))
            return 1;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_CAN_PLAY_PVP).StringValue);
    }

    //Start FALCON_UNLOCK_MODE_PVP

    public int GetLevelUnlockModePvP()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_LEVEL_UNLOCK_PVP).StringValue))
            return 6;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_LEVEL_UNLOCK_PVP).StringValue);
    }

    #region "Offer wall"
    /// <summary>
    /// Resolves the offer wall base URL with the same empty-string fallback as the getters, but
    /// hands it to RestAPIClient instead of returning it.
    /// </summary>
    private void GetUrlOfferWall()
    {
        string url;
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_URL_OFFERWALL).StringValue))
            url = "http://203.0.113.10:9090/gamebackend-restapi/v1/rest";
        else
            url = FirebaseRemoteConfig.GetValue(FALCON_URL_OFFERWALL).StringValue;

        RestAPIClient.Instance.UpdateBaseUrl(url);
    }

    public int GetLevelUnlockOfferWall()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_LEVEL_UNLOCK_OFFERWALL).StringValue))
            return 100;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_LEVEL_UNLOCK_OFFERWALL).StringValue);
    }

    public int GetVersionUnlockOfferWall()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_VERSION_UNLOCK_OFFERWALL).StringValue))
            return 100;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_VERSION_UNLOCK_OFFERWALL).StringValue);
    }
    #endregion


    public int GetLevelUnlockPlayerInfo()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_LEVEL_UNLOCK_PLAYERINFO).StringValue))
            return 5;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_LEVEL_UNLOCK_PLAYERINFO).StringValue);
    }
    //Start FALCON_VIP_PACK_LIMITED_TIME_TEST

    public int GetTimeShowVipPack()
    {
        // Empty falls back to 0, the same as the registered default.
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_AB_TIME_VIPPACK).StringValue))
            return 0;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_AB_TIME_VIPPACK).StringValue);
    }
    //End FALCON_VIP_PACK_LIMITED_TIME_TEST

    //Start FALCON_INTERADS_TIME_COWNDOWN

    public int GetTimeCownDownShowAds()
    {
        // Remote "30" returns 30; empty returns 60.
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_AB_TIME_COWNDOWN_SHOWADS).StringValue))
            return 60; // 60s
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_AB_TIME_COWNDOWN_SHOWADS).StringValue);
    }

    public int GetRationShowAds()
    {
        // Empty falls back to 101, the registered default; the parsed value is not clamped to any
        // range.
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_AB_TIME_RATION_SHOWADS).StringValue))
            return 101;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_AB_TIME_RATION_SHOWADS).StringValue);
    }

    public int GetMaxGemDropOneDay()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_MAX_GEM_DROP_1DAY).StringValue))
            return 20;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_MAX_GEM_DROP_1DAY).StringValue);
    }

    public int GetMaxCardDropOneDay()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_MAX_CARD_DROP_1DAY).StringValue))
            return 10;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_MAX_CARD_DROP_1DAY).StringValue);
    }


    public int GetNumLevelAdd_When_GetPowerUp()
    {
        if (string.IsNullOrEmpty(FirebaseRemoteConfig.GetValue(FALCON_NUMLEVEL_WHEN_GET_POWERUP).StringValue))
            return 3;
        else
            return int.Parse(FirebaseRemoteConfig.GetValue(FALCON_NUMLEVEL_WHEN_GET_POWERUP).StringValue);
    }

    //End FALCON_INTERADS_TIME_COWNDOWN
    #region "AB TEST"

    /// <summary>
    /// 1: 20usd, 2: 40usd, 3: prediction
    /// </summary>
    /// <returns></returns>
    public int GetVipPackType()
    {
        // Returns 1 whatever the remote value of FALCON_AB_VIP_PACKAGE is; by the summary's
        // mapping, 1 is the 20usd option.
        return 1;
    }

    /// <summary>
    /// 1: 1usd, 2: 2usd, 3: prediction
    /// </summary>
    /// <returns></returns>
    public int GetStarterPackType()
    {
        // Returns 1 without reading FALCON_AB_STARTER_PACKAGE; by the summary, 1 is the 1usd
        // option.
        return 1;
    }
    #endregion

    /// <summary>
    /// Diagnostic only: it logs every known key and then only the keys that start with
    /// "config_test_s".
    /// </summary>
    public void DisplayAllKeys()
    {
        Debug.Log("Current Keys:");

        IEnumerable<string> keys = FirebaseRemoteConfig.Keys;
        foreach (string key in keys)
        {
            Debug.Log("    " + key);
        }

        Debug.Log("GetKeysByPrefix(\"config_test_s\"):");
        keys = FirebaseRemoteConfig.GetKeysByPrefix("config_test_s");
        foreach (string key in keys)
        {
            Debug.Log("    " + key);
        }
    }



    // Start a fetch request.
    public Task FetchDataAsync()
    {

        Debug.Log("Fetching data...");
        // A cache expiration of TimeSpan.Zero asks Remote Config to go to the server on every call
        // instead of serving a cached fetch, which makes throttling by the service more likely.
        System.Threading.Tasks.Task fetchTask = FirebaseRemoteConfig.FetchAsync(TimeSpan.Zero);
        // FetchComplete runs on the main thread whatever the task's outcome; the returned task
        // finishes only after FetchComplete does.
        return fetchTask.ContinueWithOnMainThread(FetchComplete);
    }

    void FetchComplete(Task fetchTask)
    {
        // These task checks only log. Order matters because IsCompleted is also true for canceled
        // and faulted tasks; the actual decision is taken from Info.LastFetchStatus below.
        if (fetchTask.IsCanceled)
        {
            Debug.Log("Fetch canceled.");
        }
        else if (fetchTask.IsFaulted)
        {
            Debug.Log("Fetch encountered an error.");
        }
        else if (fetchTask.IsCompleted)
        {
            Debug.Log("Fetch completed successfully!");
        }

        // Info describes the most recent fetch. Only Success leads to activation and cache
        // updates; Failure and Pending leave the previously active values, or the defaults, in
        // place.
        var info = FirebaseRemoteConfig.Info;
        switch (info.LastFetchStatus)
        {
            case LastFetchStatus.Success:
                // Fetched values stay inactive until ActivateFetched is called, so DisplayData
                // must come after it.
                FirebaseRemoteConfig.ActivateFetched();
                Debug.Log(String.Format("Remote data loaded and ready (last fetch time {0}).",
                                        info.FetchTime));
                DisplayData();

                break;
            // Only the Error and Throttled failure reasons are logged; any other reason falls
            // through silently.
            case LastFetchStatus.Failure:
                switch (info.LastFetchFailureReason)
                {
                    case FetchFailureReason.Error:
                        Debug.Log("Fetch failed for unknown reason");
                        break;
                    case FetchFailureReason.Throttled:
                        Debug.Log("Fetch throttled until " + info.ThrottledEndTime);
                        break;
                }
                break;
            case LastFetchStatus.Pending:
                Debug.Log("Latest Fetch call still pending.");
                break;
        }
        // Set after the switch, so it becomes true on success, on failure and on pending, once
        // DisplayData has returned.
        CachePvp.isFetchFirebase = true;
    }
}
