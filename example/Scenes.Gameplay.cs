using System.Reflection;
using DigitalRuby.ThunderAndLightning;
using PathologicalGames;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The level scenes: "Main" with the newer ship (PlayerInit, PlayerControllerFalcon), the skill
/// button, the boss bar and the lightning weapon; "MainOld" with the older ship (PlayerController,
/// PlayerCollision, PlayerMove). Both load with LoadingSceneManager.LoadSceneMainUI.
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
        PanelBossHealbar bossBar = Add<PanelBossHealbar>(Root("PanelBossHealbar"));
        bossBar.bgHealbar_Filled.transform.SetParent(bossBar.bgHealbar_Border.transform, false);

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
        MainScene main = BuildLevel();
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
    /// anchors, the level and its first wave, the top bar, the effects and their pool.</summary>
    static MainScene BuildLevel()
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

        LevelManager level = Add<LevelManager>(Root("LevelManager"));
        GameObject wave = new GameObject("Wave1");
        wave.transform.SetParent(level.transform, false);
        wave.SetActive(false);
        level.waves.Add(Add<WaveManager>(wave));
        for (int i = 0; i < 2; i++)
        {
            GameObject enemy = new GameObject("Enemy" + i);
            enemy.tag = "Enemy";
            enemy.transform.SetParent(wave.transform, false);
            enemy.transform.localPosition = new Vector3(i == 0 ? -1.5f : 1.5f, 4f, 0f);
            enemy.AddComponent<CircleCollider2D>().radius = 0.5f;
        }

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
        return main;
    }
}
