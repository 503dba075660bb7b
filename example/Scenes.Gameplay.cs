using System.Reflection;
using DigitalRuby.ThunderAndLightning;
using PathologicalGames;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level scenes: "Main" with the newer ship (PlayerInit, PlayerControllerFalcon), the skill
/// button and the lightning weapon; "MainOld" with the older ship (PlayerController,
/// PlayerCollision, PlayerMove). Both hold three waves and the boss bar, and load with
/// LoadingSceneManager.LoadSceneMainUI.
/// </summary>
public static partial class Scenes
{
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
        // One enemy of the second wave drops a coin.
        MainScene main = BuildLevel("CoinGold");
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
    /// pool, the boss bar and the level-complete popup.</summary>
    static MainScene BuildLevel(string item = null)
    {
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
        Enemy(wave1, "Enemy0", -0.3f, 3f);
        Enemy(wave1, "Enemy1", 0.3f, 4f);
        Enemy(wave2, "Enemy2", 0f, 4f);
        Enemy(wave2, "Enemy3", 0.6f, 3f).typeItem = item;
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
}
