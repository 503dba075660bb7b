/*
 * Runs the offer wall against an OfferWallBackend on a free local port, with the Firebase remote
 * config read from a temp file whose offer-wall URL points at that port. xUnit builds a new
 * instance for each test. The constructor writes the config and prepares a saved-data path, Serve
 * starts the backend, Start begins a game that loads the saved data and config, and Dispose puts
 * back the statics the tests change. Missions are found by the text of their name label, and Click
 * presses one and runs 0.2 seconds.
 */
using System;
using System.IO;
using System.Linq;
using Firebase.RemoteConfig;
using OfferWallServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OfferWallTests : IDisposable
{
    const string Patrol = "com.example.starpatrol", Raiders = "com.example.skyraiders";
    /// <summary>
    /// Read once, before any test changes Application.advertisingId, so Dispose and the tracking
    /// test can put the real id back.
    /// </summary>
    static readonly string Id = Application.advertisingId;
    readonly int port;
    readonly string remoteConfig = Path.GetTempFileName(), saved = Path.GetTempFileName();
    OfferWallBackend server;

    public OfferWallTests()
    {
        // Each instance gets its own port, so the URL written below matches the backend this
        // instance serves.
        port = TestGame.FreePort();
        // Path.GetTempFileName creates the file empty, so it is deleted at once and the test's
        // first Start has no earlier session to load.
        File.Delete(saved);
        // Points the offer-wall URL at this instance's port, unlocks the wall at level 0 and
        // version 1, and sets the PvP level to 8, which the first test reads back.
        File.WriteAllText(remoteConfig, "{ \"falcon_url_offerwall\": \"http://127.0.0.1:" + port + "/gamebackend-restapi/v1/rest\", "
            + "\"falcon_level_unlock_offerwall\": 0, \"falcon_version_unlock_offerwall\": 1, \"falcon_level_unlock_pvp\": 8 }");
    }

    public void Dispose()
    {
        // xUnit calls Dispose after each test. The unlock values go back to 100 and the PvP level
        // to 6, the defaults the failed-fetch test expects, and the orientation returns to
        // portrait after the landscape check.
        server?.Dispose();
        FirebaseRemoteConfig.SettingsFile = null;
        AndroidJavaObject.installedPackages.Clear();
        AndroidJavaObject.installReferrer = null;
        Application.advertisingId = Id;
        Screen.orientation = ScreenOrientation.Portrait;
        CacheFireBase.GetLevelUnlockOfferWall = CacheFireBase.GetVersionUnlockOfferWall = 100;
        CachePvp.RequireLevelPlayPvp = 6;
        File.Delete(remoteConfig);
        File.Delete(saved);
    }

    OfferWallBackend Serve(OfferWallData data = null)
    {
        // The backend is kept in the field so Dispose can stop it. Passing data reuses an earlier
        // backend's state, as the offline-mission test does; otherwise offerwall.json from the
        // test output folder is read.
        return server = new OfferWallBackend(port, data ?? OfferWallBackend.ReadFile(Path.Combine(AppContext.BaseDirectory, "offerwall.json")));
    }

    /// <summary>A fresh start of the game, with the saved data of the last session, and the remote config.</summary>
    void Start(string settings = "remote", Action prepare = null)
    {
        TestGame.Start(() =>
        {
            PlayerPrefs.Load(saved);
            // "remote" selects the temp config, and any other value, null included, is used as
            // given, so null starts with no config file.
            FirebaseRemoteConfig.SettingsFile = settings == "remote" ? remoteConfig : settings;
            // Cleared so each test can see the fetch reach its end. prepare runs last and can
            // override any of these settings.
            CachePvp.isFetchFirebase = false;
            Application.openedUrls.Clear();
            prepare?.Invoke();
        });
        PlayerLoop.Run(0.5f);
    }

    /// <summary>
    /// transform.Find returns null for a missing child, so a wrong name fails here with a
    /// NullReferenceException.
    /// </summary>
    static Text Label(Component owner, string name) { return owner.transform.Find(name).GetComponent<Text>(); }

    static MissionHandler Mission(string name)
    {
        // First throws when no mission on screen has that name, including a mission whose game was
        // left off the wall.
        return UnityEngine.Object.FindObjectsOfType<MissionHandler>().First(m => Label(m, "nameOfMission").text == name);
    }

    static void Click(string mission)
    {
        Mission(mission).ClickButton();
        PlayerLoop.Run(0.2f);
    }

    [Fact]
    public void RemoteConfigAtStartLandsInTheCachesAndHandsTheOfferWallUrlOn()
    {
        // A normal start copies the config into the caches and saves its URL as BaseUrl. The
        // level-add value of 3 is checked even though the written config has no key for it.
        Serve();
        Start();
        Assert.True(CachePvp.isFetchFirebase);
        Assert.Equal(8, CachePvp.RequireLevelPlayPvp);
        Assert.Equal(0, CacheFireBase.GetLevelUnlockOfferWall);
        Assert.Equal(3, CacheFireBase.GetNumLevelAdd_When_GetPowerUp);
        Assert.Equal("http://127.0.0.1:" + port + "/gamebackend-restapi/v1/rest", PlayerPrefs.GetString("BaseUrl"));
        TestGame.NoErrors();
    }

    [Fact]
    public void FailedFetchKeepsTheDefaultsAndStillEnds()
    {
        // The device is removed from the backend and no config file is given. The fetch still
        // ends, the unlock level keeps its default of 100, BaseUrl holds a built-in address, and
        // the backend still has no device for this game.
        Serve().data.devices.RemoveAll(d => d.gamePackage == Application.identifier);
        Start(settings: null);
        Assert.True(CachePvp.isFetchFirebase);
        Assert.Equal(100, CacheFireBase.GetLevelUnlockOfferWall);
        Assert.Equal("http://203.0.113.10:9090/gamebackend-restapi/v1/rest", PlayerPrefs.GetString("BaseUrl"));
        Assert.DoesNotContain(server.data.devices, d => d.gamePackage == Application.identifier);
    }

    [Fact]
    public void UnknownDeviceIsRegisteredAndTheHomeButtonShows()
    {
        Serve().data.devices.RemoveAll(d => d.gamePackage == Application.identifier);
        // With tracking limited the phone gives no id: nothing is kept, and the next start asks again.
        Application.advertisingId = string.Empty;
        Start();
        Assert.False(PlayerPrefs.HasKey("GAID"));
        // Quitting ends the session between the two starts. The second start has the real id,
        // saves it as GAID, registers the device and shows the Home button, since the unlock level
        // is 0.
        Application.Quit();
        Application.advertisingId = Id;
        Start();
        Assert.Equal(Application.advertisingId, PlayerPrefs.GetString("GAID"));
        Assert.NotNull(server.FindDevice(Application.advertisingId, Application.identifier));
        Assert.True(OfferWallController.Instance.isHasOfferWall);
        Assert.True(TestGame.Find<HomeScene>().btnOfferWallObj.activeSelf);
    }

    [Fact]
    public void HomeButtonStaysHiddenBelowTheUnlockLevel()
    {
        // The rewritten config raises the unlock level to 5 and has no PvP key. The wall is still
        // available, but the Home button stays hidden.
        File.WriteAllText(remoteConfig, "{ \"falcon_url_offerwall\": \"http://127.0.0.1:" + port + "/rest\", \"falcon_level_unlock_offerwall\": 5, \"falcon_version_unlock_offerwall\": 1 }");
        Serve();
        Start();
        Assert.True(OfferWallController.Instance.isHasOfferWall);
        Assert.False(TestGame.Find<HomeScene>().btnOfferWallObj.activeSelf);
    }

    [Fact]
    public void OpenWallShowsOneBarPerGameWithItsMissions()
    {
        Serve();
        Start();
        // The wall shows the two games from offerwall.json, each with its done and total missions.
        // Each icon sprite is named by its URL, and the mission buttons read CLAIM, GO and INSTALL
        // in the order FindObjectsOfType returns them.
        TestGame.Tap("OfferWallController.ShowOfferWall");
        PlayerLoop.Run(0.2f);
        AppHandler[] bars = UnityEngine.Object.FindObjectsOfType<AppHandler>();
        Assert.Equal(new[] { "Star Patrol", "Sky Raiders" }, bars.Select(b => Label(b, "appName").text));
        Assert.Equal(new[] { "0/2", "0/1" }, bars.Select(b => Label(b, "process").text));
        Assert.Equal("http://127.0.0.1:" + port + "/icons/star_patrol.png", bars[0].transform.Find("icon").GetComponent<Image>().sprite.name);
        Assert.Equal(new[] { "CLAIM", "GO", "INSTALL" }, UnityEngine.Object.FindObjectsOfType<MissionHandler>().Select(m => Label(m, "textInButton").text));
        TestGame.NoErrors();

        // In landscape (either side) the bars stand side by side, in a container as wide as they are.
        Screen.orientation = ScreenOrientation.LandscapeRight;
        // A second Start in the same test reopens the wall in landscape. There the bars sit at x
        // 216 and 666, 450 apart, and the container is 640 + 450 = 1090 wide.
        Start();
        TestGame.Tap("OfferWallController.ShowOfferWall");
        PlayerLoop.Run(0.2f);
        RectTransform[] wide = UnityEngine.Object.FindObjectsOfType<AppHandler>().Select(b => b.GetComponent<RectTransform>()).ToArray();
        Assert.Equal(new[] { 216f, 666f }, wide.Select(b => b.anchoredPosition.x));
        Assert.Equal(640 + 450, wide[0].parent.GetComponent<RectTransform>().sizeDelta.x);
    }

    [Fact]
    public void GamesInstalledBySomeoneElseAreLeftOffTheWall()
    {
        // Sky Raiders is already installed with no install from this game recorded, so only Star
        // Patrol's bar is shown.
        AndroidJavaObject.installedPackages.Add(Raiders);
        Serve();
        Start();
        TestGame.Tap("OfferWallController.ShowOfferWall");
        PlayerLoop.Run(0.2f);
        Assert.Equal(new[] { "Star Patrol" }, UnityEngine.Object.FindObjectsOfType<AppHandler>().Select(b => Label(b, "appName").text));
    }

    [Fact]
    public void MissionButtonsInstallCheckClaimAndClose()
    {
        Serve();
        Start();
        TestGame.Tap("OfferWallController.ShowOfferWall");
        PlayerLoop.Run(0.2f);

        // The first click on an install mission opens the store with this game's id as the
        // percent-encoded utm_source referrer, saves the package's _InstallByThis flag as 1 and
        // turns the button to CHECK. A second click while the game is still not installed turns it
        // back to INSTALL.
        Click("Install Sky Raiders");
        Assert.Equal("market://details?id=" + Raiders + "&referrer=utm_source%3D" + Application.identifier, Application.openedUrls.Last());
        Assert.Equal(1, PlayerPrefs.GetInt(Raiders + "_InstallByThis"));
        Assert.Equal("CHECK", Label(Mission("Install Sky Raiders"), "textInButton").text);

        Click("Install Sky Raiders");
        Assert.Equal("INSTALL", Label(Mission("Install Sky Raiders"), "textInButton").text);

        // Star Patrol's install mission is the one ready to claim. Clicking it claims item 1 on
        // the backend for this device, marks the mission DONE and opens a dialog naming the 500
        // reward.
        Click("Install Star Patrol");
        Assert.Contains(1, server.FindDevice(Application.advertisingId, Application.identifier).itemsClaimed);
        Assert.Equal("DONE", Label(Mission("Install Star Patrol"), "textInButton").text);
        Assert.Equal("Congratulation! You just received 500", Label(TestGame.Find<DialogController>(), "text").text);

        // Close removes the whole wall UI.
        TestGame.Tap("UIHandler.Close");
        Assert.Null(TestGame.Find<UIHandler>());
        TestGame.NoErrors();
    }

    [Fact]
    public void ClaimOfAnUnfinishedMissionIsRefused()
    {
        Serve();
        Start();
        TestGame.Tap("OfferWallController.ShowOfferWall");
        PlayerLoop.Run(0.2f);
        // The button is forced into its claim state on an unfinished mission. The backend refuses,
        // so nothing is claimed, the button stays CLAIM and no dialog opens.
        Mission("Pass level 10").SwitchButtonState(ButtonState.Claim);
        Click("Pass level 10");
        Assert.Empty(server.FindDevice(Application.advertisingId, Application.identifier).itemsClaimed);
        Assert.Equal("CLAIM", Label(Mission("Pass level 10"), "textInButton").text);
        Assert.Null(TestGame.Find<DialogController>());
    }

    [Fact]
    public void OwnMissionsAreSentOncePerCodeKeptOfflineAndResentAtStart()
    {
        // The install referrer names Star Patrol, which the backend records as this device's
        // source.
        AndroidJavaObject.installReferrer = Patrol;
        OfferWallData data = Serve().data;
        Start();
        // level_5 is completed twice but sent once: its saved flag is 1, and the backend lists it
        // a single time below.
        MissionInClientsController.Instance.CompleteMission("level_5");
        PlayerLoop.Run(0.2f);
        MissionInClientsController.Instance.CompleteMission("level_5");
        PlayerLoop.Run(0.2f);
        Device device = server.FindDevice(Application.advertisingId, Application.identifier);
        Assert.Equal(Patrol, device.sourceInstalled);
        Assert.Equal(1, PlayerPrefs.GetInt("offerWall_MissionCompleted_level_5"));

        // With the backend stopped, level_10 cannot be sent and is saved under
        // MissionCompleteWhenNoInternet instead.
        server.Dispose();
        MissionInClientsController.Instance.CompleteMission("level_10");
        PlayerLoop.Run(0.2f);
        Assert.Equal("level_10", PlayerPrefs.GetString("MissionCompleteWhenNoInternet"));
        Application.Quit();

        // The new backend serves the same data object, so device still refers to the entry checked
        // below. The next start resends level_10 after level_5.
        Serve(data);
        Start();
        Assert.Equal(new[] { "level_5", "level_10" }, device.missionsCompleted);
        Assert.Equal(1, PlayerPrefs.GetInt("offerWall_MissionCompleted_level_10"));
    }
}
