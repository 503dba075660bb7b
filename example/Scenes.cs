using System.Collections.Generic;
using System.Reflection;
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;
using DigitalRuby.ThunderAndLightning;
using EasyMobile;
using Firebase.RemoteConfig;
using GameServerStandIn;
using GiftCodeService;
using I2.MiniGames;
using Newtonsoft.Json.Linq;
using OSNet;
using OfferWallServer;
using PathologicalGames;
using System;
using System.IO;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The scene builders: each creates the scene's root objects and adds the components Unity would
/// load for it; the stand-in fills their references.
/// </summary>
public static class Scenes
{
    public const string First = "Init";

    public static void Register()
    {
        SceneManager.Register(First, BuildInit);
        SceneManager.Register("Home", BuildHome);
        SceneManager.Register("SelectLevel", BuildSelectLevel);
        RegisterLevels();
        RegisterGameplay();
    }

    static GameObject Root(string name)
    {
        return new GameObject(name);
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component
    {
        return SceneWiring.Add<T>(go);
    }

    /// <summary>Sets a serialized field as the scene's inspector holds it.</summary>
    static void SetField(object owner, string field, object value)
    {
        owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
    }

    /// <summary>A serialized field's value as the scene holds it.</summary>
    internal static T GetField<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>The buttons the scenes wire to handlers: Type.Method to the handler's field that holds its button, or to Type.field of another component.</summary>
    internal static readonly Dictionary<string, string> wiredButtons = new Dictionary<string, string>();

    /// <summary>Wires the button that the handler's field holds to the handler: a tap goes through it.</summary>
    static void Wire(string handler, string buttonField)
    {
        wiredButtons[handler] = buttonField;
    }

    /// <summary>The persistent managers, kept across scenes; then Home.</summary>
    static void BuildInit()
    {
        Add<PopupManager>(Root("PopupManager"));
        BuildPvpPopups();
        Add<OsAdsManager>(Root("OsAdsManager"));
        BuildStore();
        BuildOfferWall();
        SceneManager.LoadScene("Home");
    }

    static void BuildHome()
    {
        Add<LoadingSceneManager>(Root("Loading"));
        PopupManagerDortalor popups = Add<PopupManagerDortalor>(Root("PopupManagerDortalor"));
        Add<PopupShop>(popups.popupShop);
        Add<ExitPopup>(popups.popupExitGame);
        Add<PopupItemReward>(popups.popupItemReward);
        BuildHangar(popups);
        BuildShop(popups);
        BuildGiftCode(popups);
        Add<PanelCoinGem>(Root("PanelCoinGem"));
        GameObject home = Root("HomeScene");
        HomeScene scene = Add<HomeScene>(home);
        scene.btnLuckyWheelObj.SetActive(true);
        scene.popupDailyLoginObj = scene.scripDailyLogin.gameObject;
        Add<ButtonTopRightHome>(scene.dailyLoginBtn);
        Add<ButtonTopRightHome>(scene.btnOfferWallObj);
        Add<HomeButton>(Root("HomeButton"));
        BuildRewards(popups, scene);
    }

    static void BuildSelectLevel()
    {
        BuildLevelSelect();
    }

    // The level scenes: "Main" with the newer ship (PlayerInit, PlayerControllerFalcon), the skill
    // button and the lightning weapon; "MainOld" with the older ship (PlayerController,
    // PlayerCollision, PlayerMove). Both hold three waves and the boss bar, and load with
    // LoadingSceneManager.LoadSceneMainUI.

    // A 720 x 1280 screen seen by a 2D camera at 100 pixels a unit: 7.2 x 12.8 units.
    const float HalfWidth = 3.6f, HalfHeight = 6.4f;

    static void RegisterGameplay()
    {
        SceneManager.Register("Main", BuildMain);
        SceneManager.Register("MainOld", BuildMainOld);
    }

    static void BuildMain()
    {
        BuildLevel();
        PlayerManager players = Add<PlayerManager>(Root("PlayerManager"));
        GameObject player = players.playerCampaign.gameObject;
        Add<PlayerControllerFalcon>(player);
        player.SetActive(true);
        Add<PanelSkillController>(Root("PanelSkill"));
        Wire("PanelSkillController.BtnUseSkill", "colliderButton");

        LightningWeapon lightning = Add<LightningWeapon>(Root("LightningWeapon"));
        lightning.topLeft.transform.position = new Vector3(-HalfWidth, HalfHeight, 0f);
        lightning.bottomRight.transform.position = new Vector3(HalfWidth, 0f, 0f);
        var bolts = new LightningBoltPrefabScript[3];
        var trackers = new LightningBoltTransformTrackerScript[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject bolt = new GameObject("LightningBolt" + i);
            bolt.transform.SetParent(lightning.transform, false);
            bolt.SetActive(false);
            bolts[i] = bolt.AddComponent<LightningBoltPrefabScript>();
            trackers[i] = bolt.AddComponent<LightningBoltTransformTrackerScript>();
        }
        SetField(lightning, "lightningBoltPrefab", bolts);
        SetField(lightning, "tracker", trackers);
    }

    static void BuildMainOld()
    {
        // The first wave's enemies drop a life and a speed shot, one enemy of the second wave a coin.
        MainScene main = BuildLevel("Life", "SpeedShot", "CoinGold");
        GameObject ship = Root("Player");
        ship.tag = "Player";
        CircleCollider2D collider = ship.AddComponent<CircleCollider2D>();
        collider.isTrigger = true;
        collider.radius = 0.4f;
        ship.AddComponent<SpriteRenderer>();
        TweenAlpha blink = ship.AddComponent<TweenAlpha>();
        blink.to = 0.3f;
        blink.duration = 0.2f;
        blink.enabled = false;
        Add<PlayerShoot>(ship);
        Add<PlayerCollision>(ship);
        PlayerController controller = Add<PlayerController>(ship);
        controller.wingmanControllerIns = Add<WingmanController>(ship);
        controller.secondaryWeaponControllerIns = Add<SecondaryWeaponController>(ship);

        // PlayerMove takes the presses on a collider that covers the screen.
        GameObject touchArea = Root("PlayerMove");
        touchArea.AddComponent<BoxCollider>().size = new Vector3(2 * HalfWidth, 2 * HalfHeight, 1f);
        PlayerMove move = Add<PlayerMove>(touchArea);
        move.tk2dCameraMain = main.cameraTk2d.GetComponent<tk2dCamera>();
        move.planeUse = ship;
    }

    /// <summary>What both level scenes hold: the loading screen, MainScene with its camera and
    /// anchors, the level and its waves, the bullets' pool, the top bar, the effects and their
    /// pool, the boss bar and the level-complete popup; items are what Enemy0, Enemy1 and Enemy3
    /// drop.</summary>
    static MainScene BuildLevel(params string[] items)
    {
        Array.Resize(ref items, 3);
        Add<LoadingSceneManager>(Root("Loading"));
        MainScene main = Add<MainScene>(Root("MainScene"));
        main.posAnchorBottom.localPosition = new Vector3(0f, -HalfHeight, 0f);
        main.posAnchorTop.localPosition = new Vector3(0f, HalfHeight, 0f);
        main.posAnchorLeft.localPosition = new Vector3(-HalfWidth, 0f, 0f);
        main.posAnchorRight.localPosition = new Vector3(HalfWidth, 0f, 0f);
        Camera camera = main.cameraTk2d;
        camera.orthographicSize = HalfHeight;
        camera.tag = "MainCamera";
        Add<tk2dCamera>(camera.gameObject);
        Add<ShakeCamera>(camera.gameObject);

        // Three waves in the ship's line of fire: two enemies, two enemies, the boss.
        LevelManager level = Add<LevelManager>(Root("LevelManager"));
        GameObject wave1 = Wave(level, "Wave1"), wave2 = Wave(level, "Wave2");
        Enemy(wave1, "Enemy0", -0.3f, 3f).typeItem = items[0];
        Enemy(wave1, "Enemy1", 0.3f, 4f).typeItem = items[1];
        Enemy(wave2, "Enemy2", 0f, 4f);
        Enemy(wave2, "Enemy3", 0.6f, 3f).typeItem = items[2];
        EnemyController boss = Enemy(Wave(level, "Wave3"), "Boss", 0f, 4f);
        boss.tag = "Boss1";
        boss.GetComponent<CircleCollider2D>().radius = 0.8f;
        boss.hp = 30;
        boss.score = 1000;
        boss.bulletPrefab.AddComponent<UbhBullet>();
        GameObject shot = Child(boss.bulletPrefab, "EnemyBullet");
        shot.tag = "EnemyBullet";
        shot.AddComponent<CircleCollider2D>().radius = 0.15f;
        shot.AddComponent<SpriteRenderer>();
        main.bulletPrefab.gameObject.AddComponent<SpriteRenderer>();
        main.bulletPrefab.gameObject.SetActive(false);
        Add<SpawnPool>(Root("BulletPool"));

        Add<PanelUITop>(Root("PanelUITop"));
        Add<GetDataShopToMain>(Root("GetDataShopToMain"));
        Add<ChangeBackground>(Root("Background"));
        Add<SpawnPool>(Root("ExplosionPool"));
        EffectList effects = Add<EffectList>(Root("EffectList"));
        foreach (FieldInfo field in typeof(EffectList).GetFields())
        {
            if (field.FieldType != typeof(Transform)) continue;
            Transform prefab = (Transform)field.GetValue(effects);
            prefab.gameObject.AddComponent<ParticleSystem>();
            prefab.gameObject.SetActive(false);
        }
        effects.activeSkillText.AddComponent<ParticleSystem>();
        PanelBossHealbar bossBar = Add<PanelBossHealbar>(Root("PanelBossHealbar"));
        bossBar.bgHealbar_Filled.transform.SetParent(bossBar.bgHealbar_Border.transform, false);
        BuildLevelComplete(main);
        return main;
    }

    /// <summary>A wave of the level, off until the level starts it.</summary>
    static GameObject Wave(LevelManager level, string name)
    {
        GameObject wave = Child(level.gameObject, name, false);
        level.waves.Add(Add<WaveManager>(wave));
        return wave;
    }

    static EnemyController Enemy(GameObject wave, string name, float x, float y)
    {
        GameObject enemy = Child(wave, name);
        enemy.tag = "Enemy";
        enemy.transform.localPosition = new Vector3(x, y, 0f);
        enemy.AddComponent<CircleCollider2D>().radius = 0.6f;
        enemy.AddComponent<SpriteRenderer>();
        return Add<EnemyController>(enemy);
    }

    // The hangar's parts of the Home scene: the aircraft picker with its aircraft items, skill panel
    // and congratulations panel, and a congratulations panel inside the wingman picker.
    static void BuildHangar(PopupManagerDortalor popups)
    {
        GameObject aircraftPicker = popups.popupSelectAircraft;
        for (int type = (int)AircraftTypeEnum.BataFD; type <= (int)AircraftTypeEnum.TwilightX; type++)
        {
            GameObject item = Child(aircraftPicker, "AircraftItem" + type);
            Child(item, "sBG").AddComponent<UISprite>();
            Child(item, "sIcon").AddComponent<UISprite>();
            Child(item, "sRank").AddComponent<UISprite>();
            Child(item, "sLocked").SetActive(false);
            Child(item, "sLockedAndSelected").SetActive(false);
            item.AddComponent<UIButton>();
            AircraftItem aircraftItem = Add<AircraftItem>(item);
            SetField(aircraftItem, "aircraftType", (AircraftTypeEnum)type);
        }

        PanelSkillUIManager skills = Add<PanelSkillUIManager>(Child(aircraftPicker, "PanelSkill"));
        string[] ranks = { "sRankC", "sRankB", "sRankA", "sRankS", "sRankSS", "sRankSSS" };
        UISprite[] skillSprites = new UISprite[ranks.Length];
        UISprite[] skillMasks = new UISprite[ranks.Length];
        for (int i = 0; i < ranks.Length; i++)
        {
            skillSprites[i] = GetField<UISprite>(skills, ranks[i]);
            skillMasks[i] = Child(skillSprites[i].gameObject, "mask").AddComponent<UISprite>();
        }
        SetField(skills, "skillSprites", skillSprites);
        SetField(skills, "skillMasks", skillMasks);
        // The skill's detail (icon, circle, name, rank, description) sits inside the info popup.
        Transform info = GetField<GameObject>(skills, "panelSkillInfo").transform;
        foreach (string part in new[] { "sActiveIcon", "lSkillName", "lRankInfo", "lDes" })
            GetField<Component>(skills, part).transform.SetParent(info, false);
        GetField<GameObject>(skills, "circleAround").transform.SetParent(info, false);
        GetField<GameObject>(skills, "circleAround").SetActive(true);
        Add<PopupSelectAircraft>(aircraftPicker);

        GameObject congratulations = Child(aircraftPicker, "PanelCongratulations");
        congratulations.SetActive(false);
        Add<PanelCongratulations>(congratulations);
        GameObject wingmanCongratulations = Child(popups.popupSelectWingman, "PanelCongratulations");
        wingmanCongratulations.SetActive(false);
        Add<PanelCongratulations>(wingmanCongratulations);
    }

    // The level scenes: level select (stars, difficulty, unlocks), the end of a won level and the end
    // of the tutorial level.
    /// <summary>Stars needed to unlock the first level of each group of 7 (levels 7, 14, ... 63).</summary>
    static readonly List<int> UnlockStars = new List<int> { 12, 27, 42, 57, 72, 87, 102, 117, 132 };

    static void RegisterLevels()
    {
        SceneManager.Register("FinishTutorial", BuildFinishTutorial);
    }

    static void BuildLevelSelect()
    {
        Add<LoadingSceneManager>(Root("Loading"));
        Add<PopupManagerDortalor>(Root("PopupManagerDortalor"));
        MSLManager stars = Add<MSLManager>(Root("MSLManager"));
        SetField(stars, "unlockStarsList", new List<int>(UnlockStars));
        Add<ChangeDifficultCampaign>(Root("ChangeDifficultCampaign"));
        Add<LockedLevelButton>(Root("LevelMap"));
        Wire("PopupUnlockLevel.OnClickBtnUnlock", "btnUnlock");
    }

    /// <summary>
    /// What a level scene holds for its end: the level-complete popup and the popups it opens.
    /// </summary>
    static void BuildLevelComplete(MainScene main)
    {
        PopupManagerDortalor popups = Add<PopupManagerDortalor>(Root("PopupManagerDortalor"));
        Add<PopupShop>(popups.popupShop);
        Add<PopupItemReward>(popups.popupItemReward);
        Add<PopupRate>(popups.popupRate);
        PopupEndGameVideo video = Add<PopupEndGameVideo>(popups.popupVideoEndgame);
        video.listItemReward = new PopupEndGameVideo.ListItemReward[3];
        for (int i = 0; i < video.listItemReward.Length; i++)
        {
            GameObject item = new GameObject("Item" + (i + 1));
            item.transform.SetParent(video.transform, false);
            video.listItemReward[i] = new PopupEndGameVideo.ListItemReward { sItem = item.AddComponent<UISprite>(), lValue = item.AddComponent<UILabel>() };
        }
        Add<PanelCoinGem>(popups.panelCoinGem);

        PopupGameComplete win = main.popupGameComplete;
        Add<PaneFirstRewards>(win.panelFirstRewardsLevel).typeShow = PaneFirstRewards.TypeShowPaneFirstRewards.PopupGameComplete;
        win.btnVideoAdsSpr.gameObject.AddComponent<Animator>().enabled = false;
        win.btnVideoAdsSpr.gameObject.AddComponent<TweenPosition>();
        Wire("PopupGameComplete.ButtonVideoAds", "btnVideoAdsBox");
    }

    static void BuildFinishTutorial()
    {
        Add<LoadingSceneManager>(Root("Loading"));
        Add<MainScene>(Root("MainScene"));
        PopupFinishTutorial popup = Add<PopupFinishTutorial>(Root("PopupFinishTutorial"));
        popup.panelNPC.SetActive(true);
    }

    // The remote config and the offer wall: their settings, the offer-wall server stand-in, and the
    // first scene's objects with the prefabs the wall is built from.
    public static OfferWallBackend offerWallServer;

    /// <summary>Settings: the remote-config file a fetch reads; the offer-wall server's port and offers file.</summary>
    public static void StartOfferWall(JObject settings, string dir)
    {
        FirebaseRemoteConfig.SettingsFile = Path.Combine(dir, (string)settings["remoteConfig"]);
        offerWallServer = new OfferWallBackend((int)settings["offerWallPort"], OfferWallBackend.ReadFile(Path.Combine(dir, (string)settings["offerWallData"])));
    }

    /// <summary>Remote config, the offer-wall client and controller, and this game's own missions; all kept across scenes.</summary>
    static void BuildOfferWall()
    {
        Add<FireBaseRemote>(Root("FireBaseRemote"));
        Add<RestAPIClient>(Root("RestAPIClient"));
        OfferWallController wall = Add<OfferWallController>(Root("OfferWallController"));
        // Started after the controller, which gives the client the saved device id.
        Add<MissionInClientsController>(Root("MissionInClientsController"));
        // Prefabs are active objects kept under an inactive holder: out of play until instantiated.
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        prefabs.transform.SetParent(wall.transform, false);
        Add<Canvas>(Prefab(wall.gameObject, "canvasPrefab", prefabs));
        Add<EventSystem>(Prefab(wall.gameObject, "eventSystem", prefabs));
        OfferWallPanel(Prefab(wall.gameObject, "panelVertical", prefabs), Orientation.Vertical, prefabs);
        OfferWallPanel(Prefab(wall.gameObject, "panelHorizontal", prefabs), Orientation.Horizontal, prefabs);
    }

    /// <summary>The panel (UIHandler) with its prefabs: the game's bar with a mission template, and the claim notice.</summary>
    static void OfferWallPanel(GameObject panel, Orientation orientation, GameObject prefabs)
    {
        UIHandler handler = Add<UIHandler>(panel);
        SetField(handler, "orientation", orientation);
        GameObject bar = Prefab(panel, "AppBar", prefabs);
        Add<AppHandler>(bar);
        UIMissionCreater creater = Add<UIMissionCreater>(bar);
        UnityEngine.Object.DestroyImmediate(bar.transform.Find("appRect").gameObject);
        SetField(creater, "appRect", bar.GetComponent<RectTransform>());
        GameObject mission = bar.transform.Find("mission").gameObject;
        mission.SetActive(true);
        MissionHandler missionHandler = Add<MissionHandler>(mission);
        mission.transform.Find("buttonEarn").gameObject.AddComponent<Image>();
        Wire("MissionHandler.ClickButton", "buttonEarn");
        SetField(missionHandler, "spriteClaimedButton", Art("btn_done"));
        SetField(missionHandler, "spriteUnFinishButton", new[] { Art("btn_earn"), Art("btn_earn_pressed") });
        SetField(missionHandler, "spriteUnClaimButton", new[] { Art("btn_claim"), Art("btn_claim_pressed") });
        Add<DialogController>(Prefab(panel, "dialog", prefabs));
    }

    /// <summary>The blank object the scene wiring gave the owner's field, made a prefab.</summary>
    static GameObject Prefab(GameObject owner, string field, GameObject prefabs)
    {
        GameObject go = owner.transform.Find(field).gameObject;
        go.transform.SetParent(prefabs.transform, false);
        go.SetActive(true);
        return go;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    // The game server and gift-code service the example starts (from gameserver.json and
    // giftcodes.json; a test may set its own first), and the mail, claim, ranking and gift-code popups.
    public static GameServer gameServer;
    public static GiftCodeServer giftCodeServer;

    /// <summary>Starts the gift-code service on the port of the settings (the remote config links the game to it) and connects to the game server.</summary>
    static void StartServers()
    {
        string dir = AppContext.BaseDirectory;
        JObject settings = JObject.Parse(File.ReadAllText(Path.Combine(dir, "settings.json")));
        if (giftCodeServer == null)
        {
            giftCodeServer = GiftCodeServer.FromFile((int)settings["giftCodePort"], Path.Combine(dir, (string)settings["giftCodes"]));
        }
        if (gameServer == null)
        {
            gameServer = GameServer.FromFile(Path.Combine(dir, (string)settings["gameServer"]));
        }
        NetManager.Instance.Connect(gameServer);
    }

    /// <summary>The popups kept by PopupManager: claim, ranking (three rank lists) and mail.</summary>
    static void BuildPvpPopups()
    {
        StartServers();
        PopupManager manager = UnityEngine.Object.FindObjectOfType<PopupManager>();
        BuildClaimPopup(manager.popupClaim);
        BuildRankingPopup(manager.popupRanking);
        BuildMailPopup(manager.popupMail);
    }

    static void BuildGiftCode(PopupManagerDortalor popups)
    {
        Add<PopupGiftCode>(popups.popupGiftCode);
    }

    /// <summary>Puts the value in a wired reference, dropping the blank the wiring made.</summary>
    static void Use<T>(ref T field, T value) where T : UnityEngine.Object
    {
        UnityEngine.Object blank = field;
        if (blank is Component c) blank = c.gameObject;
        if (blank != null) UnityEngine.Object.Destroy(blank);
        field = value;
    }

    static T Widget<T>(GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    static void BuildClaimPopup(GameObject popupClaim)
    {
        PopupClaim claim = Add<PopupClaim>(popupClaim);
        claim.listRewardParticle = new List<GameObject>();
        claim.listRewardSprite = new List<UISprite>();
        claim.listRewardLabel = new List<UILabel>();
        claim.listTweenPosition = new List<TweenPosition>();
        claim.listTweenAlpha = new List<TweenAlpha>();
        for (int i = 0; i < 3; i++)
        {
            GameObject reward = Child(popupClaim, "Reward" + i, false);
            claim.listRewardParticle.Add(reward);
            claim.listRewardSprite.Add(reward.AddComponent<UISprite>());
            claim.listRewardLabel.Add(Widget<UILabel>(reward, "Amount"));
            TweenPosition move = reward.AddComponent<TweenPosition>();
            move.to = new Vector3(0f, 300f, 0f);
            claim.listTweenPosition.Add(move);
            TweenAlpha fade = reward.AddComponent<TweenAlpha>();
            fade.to = 0f;
            claim.listTweenAlpha.Add(fade);
        }
    }

    static void BuildRankingPopup(GameObject popupRanking)
    {
        PopupLeaderboard leaderboard = Add<PopupLeaderboard>(popupRanking);
        InfiniteListPopulator world = Add<InfiniteListPopulator>(popupRanking);
        BuildRankList(world, leaderboard.scrollviewWorld);
        InfiniteListPopulator local = Add<InfiniteListPopulator>(popupRanking);
        local.loadedRank = EventName.LoadLeaderboard.LoadedLocalRank;
        BuildRankList(local, leaderboard.scrollviewLocal);
        InfiniteListPopulatorFacebook friends = Add<InfiniteListPopulatorFacebook>(popupRanking);
        Use(ref friends.scrollView, leaderboard.scrollviewFacebook);
        Use(ref friends.draggablePanel, leaderboard.scrollviewFacebook.AddComponent<UIScrollView>());
        Use(ref friends.table, Widget<UITable>(leaderboard.scrollviewFacebook, "Table"));
        for (int i = 0; i < 5; i++)
        {
            InfiniteItemBehaviorFacebook row = Add<InfiniteItemBehaviorFacebook>(Child(friends.table.gameObject, "Row" + i, false));
            Use(ref row.listPopulator, friends);
            Use(ref row.panel, leaderboard.scrollviewFacebook.AddComponent<UIPanel>());
            row.sMedals = Medals(row.gameObject);
            friends.itemsPool.Add(row);
        }
    }

    static void BuildRankList(InfiniteListPopulator list, GameObject scrollView)
    {
        Use(ref list.scrollView, scrollView);
        Use(ref list.draggablePanel, scrollView.AddComponent<UIScrollView>());
        Use(ref list.table, Widget<UITable>(scrollView, "Table"));
        UIPanel panel = scrollView.AddComponent<UIPanel>();
        for (int i = 0; i < 5; i++)
        {
            InfiniteItemBehavior row = Add<InfiniteItemBehavior>(Child(list.table.gameObject, "Row" + i, false));
            Use(ref row.listPopulator, list);
            Use(ref row.panel, panel);
            row.sMedals = Medals(row.gameObject);
            list.itemsPool.Add(row);
        }
    }

    static UISprite[] Medals(GameObject row)
    {
        UISprite[] medals = new UISprite[5];
        for (int i = 0; i < medals.Length; i++) medals[i] = Widget<UISprite>(row, "Medal" + i);
        return medals;
    }

    static void BuildMailPopup(GameObject popupMail)
    {
        InfiniteListPopupMail list = Add<InfiniteListPopupMail>(popupMail);
        GameObject scrollView = Child(popupMail, "ScrollView");
        UIPanel panel = scrollView.AddComponent<UIPanel>();
        Use(ref list.draggablePanel, scrollView.AddComponent<UIScrollView>());
        for (int i = 0; i < 4; i++)
        {
            InfiniteItemPopupMail row = Add<InfiniteItemPopupMail>(Child(scrollView, "Mail" + i, false));
            Use(ref row.listPopulator, list);
            Use(ref row.panel, panel);
            row.lMessage.width = 600;
            row.sAwards = new UISprite[3];
            row.sAwardsFade = new GameObject[3];
            row.lAwards = new UILabel[3];
            for (int j = 0; j < 3; j++)
            {
                row.sAwards[j] = Widget<UISprite>(row.gameObject, "Award" + j);
                row.sAwardsFade[j] = Child(row.gameObject, "AwardFade" + j, false);
                row.lAwards[j] = Widget<UILabel>(row.gameObject, "AwardAmount" + j);
            }
            list.itemsPoolPopupMail.Add(row);
        }
    }

    // Home's lucky wheel, extra-modes menu, co-op popup, and halloween event popups.
    static void BuildRewards(PopupManagerDortalor popups, HomeScene scene)
    {
        // Row prefabs are assets, not scene objects: kept active under a closed root.
        GameObject prefabs = Root("Prefabs");
        prefabs.SetActive(false);
        void AsPrefab(Component prefab)
        {
            prefab.transform.SetParent(prefabs.transform, false);
            prefab.gameObject.SetActive(true);
        }

        // The wheel's ten slots, each a reward with its element; the stopped wheel's reward event
        // goes to PopupLuckyWheel.OnSpinReward.
        PopupLuckyWheel luckyWheel = Add<PopupLuckyWheel>(scene.popupLuckyWheel);
        // The tutorial hand starts hidden; the popup shows it to a player who has not seen it.
        GetField<Animator>(luckyWheel, "tutAnimator").gameObject.SetActive(false);
        PrizeWheel wheel = GetField<PrizeWheel>(luckyWheel, "prizeWheel");
        for (int i = 1; i <= 10; i++)
        {
            GameObject slot = Child(wheel.gameObject, "Slot" + i);
            wheel.mRewards.Add(slot.AddComponent<MiniGame_Reward>());
            Add<LuckyWheelElement>(slot);
        }
        GetField<MiniGame_Controller>(luckyWheel, "minigameController")._Game = wheel;
        wheel._OnReward.AddListener(luckyWheel.OnSpinReward);
        Wire("PopupLuckyWheel.ShowPopupLuckyWheel", "HomeScene.btnLuckyWheelObj");

        Add<PopupExtra>(scene.popupExtra);
        Add<CoOpModeManager>(Root("CoOpModeManager"));

        PopupHalloween halloween = Add<PopupHalloween>(popups.popupHalloween);
        AsPrefab(GetField<ElementExchange>(Add<PanelExchange>(GetField<GameObject>(halloween, "panelExchange")), "elementPrefab"));
        AsPrefab(GetField<ElementAccumulated>(Add<PanelAccumulated>(GetField<GameObject>(halloween, "panelAccumulated")), "elementPrefab"));

        Add<PopupBuyEventItem>(popups.popupBuyEventItem);
        foreach ((string name, BuyType buyType, int price, int candy) in new[] { ("BuyCandyGold", BuyType.Gold, 1000, 5), ("BuyCandyGem", BuyType.Gem, 10, 10) })
        {
            BuyEventItem offer = Add<BuyEventItem>(Child(popups.popupBuyEventItem, name));
            SetField(offer, "targetItemType", ItemType.Candy);
            SetField(offer, "targetItemAmount", candy);
            SetField(offer, "buyType", buyType);
            SetField(offer, "buyResourceRequire", price);
            offer.OnChangeTargetItemType();
            offer.OnChangeItemAmount();
            offer.OnChangeBuyType();
            offer.OnChangeResourceRequire();
        }
    }

    // The shop's part of the scenes: the store and the purchase handler kept across scenes, and the
    // shop and pack popups of Home.
    /// <summary>EasyMobile's runtime object (it starts the store) and the purchase handler.</summary>
    static void BuildStore()
    {
        Add<EM_Manager>(Root("EasyMobile"));
        Add<IAPCallbackManager>(Root("IAPCallbackManager"));
    }

    /// <summary>The shop's tabs and the pack popups on PopupManagerDortalor's popup objects, and the home's pack buttons.</summary>
    static void BuildShop(PopupManagerDortalor popups)
    {
        PopupShop shop = popups.popupShop.GetComponent<PopupShop>();
        shop.panelUpgradeScript = Add<ItemUpgradeManager>(shop.panelUpgrade);
        Add<ToolTipShop>(Children(shop.panelUpgrade.transform, "ToolTipShop", 1, false)[0]);

        PopupIAP gold = Add<PopupIAP>(shop.panelIAPGold);
        gold.listPosOrigi = new List<Vector3>();
        gold.listPack = Children(gold.transform, "PackGold", 6, true);
        gold.listItemSaleAllPack = Badges(gold.listPack, "SaleX2Gold");
        gold.listIconGem = Children(gold.transform, "IconGem", 7, false);
        gold.listIconVip = Children(gold.transform, "IconVip", 7, true);
        gold.objInfinityPack.SetActive(true);

        PopupIAPGem gem = Add<PopupIAPGem>(shop.panelIAPGem);
        gem.listPosOrigi = new List<Vector3>();
        gem.listPack = Children(gem.transform, "PackGem", 6, true);
        gem.listItemSaleAllPack = Badges(gem.listPack, "SaleX2Gem");

        Add<PopupStarterPack>(popups.popupStarterPack).btnBuyPack.SetActive(true);
        Add<PopupVipPack>(popups.popupVipPack);
        Add<PopupPremiumPack>(popups.popupPremiumPack);
        Add<PopupQuestOpenIAP>(popups.popupQuestOpenIAP);
        PopupSaleGoldGem sale = Add<PopupSaleGoldGem>(popups.popupSaleGoldGem);
        int[] golds = { 2000, 12000, 25000, 60000, 170000, 400000 };
        int[] gems = { 80, 450, 1000, 2500, 2000, 7000 };
        int[] vipPoints = { 1, 5, 10, 20, 50, 100 };
        sale.listItemGoldSale = new PopupSaleGoldGem.ItemGoldSale[6];
        sale.listItemGemSale = new PopupSaleGoldGem.ItemGemSale[6];
        for (int i = 0; i < 6; i++)
        {
            sale.listItemGoldSale[i] = new PopupSaleGoldGem.ItemGoldSale { numGoldBeforeSale = golds[i], nameSpriteItemShow = "IAP_gold" + (i + 1), numVipPoint = vipPoints[i] };
            sale.listItemGemSale[i] = new PopupSaleGoldGem.ItemGemSale { numGemBeforeSale = gems[i], nameSpriteItemShow = "IAP_gem" + (i + 1), numVipPoint = vipPoints[i] };
        }

        Add<PanelBtnPack>(Root("PanelBtnPack"));
        Wire("PopupManagerDortalor.ShowStarterPackPopup", "PanelBtnPack.btnStarterPack");
        Wire("PopupManagerDortalor.ShowVipPackPopup", "PanelBtnPack.btnVipPack");
    }

    /// <summary>A closed x2 badge on each pack, moving with it.</summary>
    static GameObject[] Badges(GameObject[] packs, string name)
    {
        GameObject[] badges = new GameObject[packs.Length];
        for (int i = 0; i < packs.Length; i++) badges[i] = Child(packs[i], name + (i + 1), false);
        return badges;
    }

    /// <summary>Blank children of the parent, as the scene lays them out one under another; each carries a sprite.</summary>
    static GameObject[] Children(Transform parent, string name, int count, bool active)
    {
        GameObject[] list = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            list[i] = new GameObject(name + (i + 1));
            list[i].transform.SetParent(parent, false);
            list[i].transform.localPosition = new Vector3(0f, -150f * i, 0f);
            list[i].AddComponent<UISprite>();
            list[i].SetActive(active);
        }
        return list;
    }
}

/// <summary>
/// The level map's button of a locked level: its onClick (an NGUI EventDelegate holding the level
/// number) opens the unlock popup.
/// </summary>
public class LockedLevelButton : MonoBehaviour
{
    public void OnClick(int level)
    {
        MSLManager.Instance.PopupUnlockLevel.ShowPopup(level);
    }
}
