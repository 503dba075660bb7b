/*
 * Plays the Main and MainOld levels frame by frame. It checks the ship's fly-in, dragging, guns,
 * lives, items, active skill, the first boss and the lightning weapon against game time in
 * seconds. Level starts the game in normal mode, asks for the scene and steps until it is active,
 * so every time in a test counts from the scene's start; Unlocked and WaveStarted are points on
 * that clock. Touch puts a tagged collider at a spot, usually the ship's, and that is how hits and
 * pickups are caused. Bullets turns the pooled bullets in flight into one string, so a whole
 * volley is compared at once. Main's ship is reached through PlayerInit's Aircraft, MainOld's
 * through PlayerController.
 */
using System;
using System.Linq;
using DigitalRuby.ThunderAndLightning;
using PathologicalGames;
using SkyGameKit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameplayTests
{
    // The ship arrives 1.38 s after the level starts; controls unlock 1.5 s later, the first wave
    // 3 s after arrival.
    const float Unlocked = 3.1f, WaveStarted = 4.5f;

    /// <summary>
    /// GameContext.modeGamePlay is set inside the start callback and prepare runs after it, so
    /// prepare can change the mode or other saved state before the game comes up. The loop then
    /// steps single frames until the named scene is active.
    /// </summary>
    static void Level(string scene, Action prepare = null)
    {
        TestGame.Start(() =>
        {
            GameContext.modeGamePlay = GameContext.ModeGamePlay.Normal;
            prepare?.Invoke();
        });
        TestGame.Tap("LoadingSceneManager.LoadSceneMainUI", scene);
        while (SceneManager.GetActiveScene().name != scene) PlayerLoop.Step();
    }

    /// <summary>
    /// Makes a GameObject named and tagged tag with a 0.3-radius circle collider; the game reacts
    /// to it as to a hit or pickup of that tag at that spot.
    /// </summary>
    static GameObject Touch(string tag, Vector3 at, Transform parent = null)
    {
        GameObject go = new GameObject(tag);
        go.tag = tag;
        // Parenting comes before the position and keeps no world position, so at is still the
        // world position whatever the parent's transform is.
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.position = at;
        go.AddComponent<CircleCollider2D>().radius = 0.3f;
        return go;
    }

    /// <summary>
    /// The player's ship in the Main scene; MainOld tests reach theirs through PlayerController
    /// instead.
    /// </summary>
    static Aircraft Ship() { return TestGame.Find<PlayerInit>().Aircraft; }

    /// <summary>The bullets in flight by their x, left to right, e.g. "-0.8:1 0:2 0.8:1".</summary>
    static string Bullets()
    {
        // GetComponentsInChildren without includeInactive skips inactive objects, so despawned
        // pool bullets do not count. Rounding x to 0.1 puts bullets at nearly the same x under one
        // key.
        return string.Join(" ", PoolManager.Pools["BulletPool"].GetComponentsInChildren<SpriteRenderer>()
            .GroupBy(b => Math.Round(b.transform.position.x, 1)).OrderBy(g => g.Key).Select(g => g.Key + ":" + g.Count()));
    }

    [Fact]
    public void FlyInShowsTheTopBarUnlocksControlsStartsAllGunsAndAsksForTheFirstWave()
    {
        Level("Main");
        // At 0.1 s the ship is still below y -6.5, flying in from under the screen.
        PlayerLoop.Run(0.1f);
        Assert.Equal("3", PanelUITop.Instance.lLife.text);
        Assert.Equal("0", PanelUITop.Instance.lCoin.text);
        Aircraft ship = Ship();
        Assert.True(ship.transform.position.y < -6.5f);
        // At 2.7 s the ship has stopped at y -4.6, but controls and guns wait until 2.88 s.
        PlayerLoop.Run(2.6f);
        Assert.Equal(-4.6f, ship.transform.position.y, 3);
        Assert.True(ship.aircraftIsStopMove);
        Assert.False(ship.IsShootingMainWeapon);
        // At 3.1 s, past 2.88 s, the ship moves, is not reloading and fires every gun.
        PlayerLoop.Run(0.4f);
        Assert.False(ship.aircraftIsStopMove);
        Assert.False(ship.aircraftIsReloading);
        Assert.True(ship.IsShootingMainWeapon && ship.IsShootingSecondWeapon);
        Assert.True(TestGame.Find<PlayerInit>().LeftWingman.IsShootingMainWeapon);
        // Main gun and second weapon from the ship, a wingman on each side.
        Assert.Equal("-0.8:1 0:2 0.8:1", Bullets());
        // No wave yet: it is due at 4.38 s and exists by 4.6 s.
        Assert.Null(TestGame.Find<WaveManager>());
        PlayerLoop.Run(1.5f);
        Assert.Equal("Wave1", TestGame.Find<WaveManager>().name);
        TestGame.NoErrors();
    }

    [Fact]
    public void DragMovesTheShipByTheSpeedSettingInsideTheScreen()
    {
        Level("Main");
        PlayerLoop.Run(0.5f);
        // Before the controls unlock, a drag leaves the ship at x 0.
        Program.Drag(200, 0);
        Assert.Equal(0f, Ship().transform.position.x, 3);
        PlayerLoop.Run(Unlocked);
        // 5 frames of 0.4 x 0.6 units, each followed by 0.5 * 8 * 0.02 * (0.5 * 1.38 + 1), the saved speed's default.
        Program.Drag(200, 300);
        Assert.Equal(0.270f, Ship().transform.position.x, 2);
        Assert.Equal(-4.194f, Ship().transform.position.y, 2);
        // A drag far past the edges stops at the bounds, x -3.39 and y -5.9, instead of following
        // the finger.
        Program.Drag(-4000, -4000);
        Assert.Equal(-3.6f + 0.21f, Ship().transform.position.x, 3);
        Assert.Equal(-6.4f + 0.5f, Ship().transform.position.y, 3);
        TestGame.NoErrors();
    }

    [Fact]
    public void OlderShipShowsTheTopBarFiresAllGunsAndFollowsTheDragFromTheFirstPress()
    {
        Level("MainOld");
        PlayerLoop.Run(Unlocked);
        Assert.Equal("3", PanelUITop.Instance.lLife.text);
        Assert.Equal("0", PanelUITop.Instance.lCoin.text);
        Assert.Equal("-0.8:1 0:2 0.8:1", Bullets());
        // From the first press, a drag of (100, 200) moves the older ship by 1.5 and 3 units from
        // x 0, y -4.6.
        Program.Drag(100, 200);
        Transform ship = TestGame.Find<PlayerController>().transform;
        Assert.Equal(1.5f, ship.position.x, 3);
        Assert.Equal(-4.6f + 3f, ship.position.y, 3);
        TestGame.NoErrors();
    }

    [Fact]
    public void EnemyBulletCostsTheOlderShipALifeThenShieldsIt()
    {
        Level("MainOld");
        PlayerLoop.Run(WaveStarted);
        MainScene main = MainScene.Instance;
        // UbhBullet sits on the parent and the tagged collider is its child, so the check below
        // expects the hit to deactivate the parent object.
        GameObject bullet = new GameObject("Bullet");
        bullet.AddComponent<UbhBullet>();
        Touch("EnemyBullet", new Vector3(0f, -4.6f, 0f), bullet.transform);
        PlayerLoop.Step();
        Assert.Equal(2, PanelUITop.Instance.curLife);
        Assert.Equal("2", PanelUITop.Instance.lLife.text);
        Assert.False(bullet.activeSelf);
        Assert.True(TestGame.Find<PlayerController>().GetComponent<TweenAlpha>().enabled);
        // The hit starts a reload: the ship blinks through TweenAlpha and completeWithoutDying is
        // cleared.
        Assert.True(main.playerReloading);
        Assert.False(main.completeWithoutDying);
        // A second hit during the reload costs no life and shows the shield instead; by 2.7 s
        // after the first hit, both reload and shield are over.
        Touch("Enemy", new Vector3(0f, -4.6f, 0f));
        PlayerLoop.Run(0.6f);
        Assert.Equal(2, PanelUITop.Instance.curLife);
        Assert.True(TestGame.Find<PlayerController>().shieldObj.activeSelf);
        PlayerLoop.Run(2.1f);
        Assert.False(main.playerReloading);
        Assert.False(TestGame.Find<PlayerController>().shieldObj.activeSelf);
        TestGame.NoErrors();
    }

    [Fact]
    public void LastLifeLostLosesTheGameAndHidesTheOlderShip()
    {
        Level("MainOld");
        PlayerLoop.Run(WaveStarted);
        // With one life left, a collider tagged Boss3 on the ship takes that last life.
        PanelUITop.Instance.curLife = 1;
        Touch("Boss3", new Vector3(0f, -4.6f, 0f));
        PlayerLoop.Step();
        PlayerController ship = TestGame.Find<PlayerController>();
        Assert.Equal(0, PanelUITop.Instance.curLife);
        Assert.Equal(GameStateType.Lose, SgkSingleton<LevelManagerCore>.Instance.GameState);
        Assert.False(ship.GetComponent<SpriteRenderer>().enabled);
        Assert.False(ship.GetComponent<CircleCollider2D>().enabled);
        Assert.False(ship.GetComponent<PlayerShoot>().IsShooting);
        Assert.False(ship.wingmanControllerIns.IsShooting);
        // The loss also slows time to half.
        Assert.Equal(0.5f, Time.timeScale);
        TestGame.NoErrors();
    }

    [Fact]
    public void HitsCostTheAircraftALifeEachOutsideReloadingAndTheLastPausesTheGame()
    {
        Level("Main");
        PlayerLoop.Run(WaveStarted);
        // Off the enemies' line, so that the level goes on.
        Program.Drag(2000, 0);
        Aircraft ship = Ship();
        PlayerInit player = TestGame.Find<PlayerInit>();
        // The first hit costs one of three lives and starts the reload.
        Touch("Enemy", ship.transform.position);
        PlayerLoop.Step();
        Assert.Equal(2, player.Life);
        Assert.Equal("2", PanelUITop.Instance.lLife.text);
        Assert.True(ship.aircraftIsReloading);
        Assert.True(ship.GetComponent<TweenAlpha>().enabled);
        // During the reload this bullet costs nothing and shieldReloadObj shows instead.
        Touch("EnemyBullet", ship.transform.position);
        PlayerLoop.Run(0.6f);
        Assert.Equal(2, player.Life);
        Assert.True(ship.shieldReloadObj.activeSelf);
        PlayerLoop.Run(2.1f);
        Assert.False(ship.aircraftIsReloading);
        // Each Hazzard hit comes 2.7 s after the last, no earlier than the 0.6 + 2.1 s the reload
        // was seen to last above, so both count: 2 - 2 = 0.
        for (int i = 0; i < 2; i++)
        {
            Touch("Hazzard", ship.transform.position);
            PlayerLoop.Run(2.7f);
        }
        Assert.Equal(0, player.Life);
        // The aircraft ends in Pause where the older ship ends in Lose; either way it is hidden
        // and stopped.
        Assert.Equal(GameStateType.Pause, SgkSingleton<LevelManagerCore>.Instance.GameState);
        Assert.False(ship.GetComponent<SpriteRenderer>().enabled);
        Assert.True(ship.aircraftIsStopMove);
        Assert.False(ship.IsShootingMainWeapon);
        TestGame.NoErrors();
    }

    [Fact]
    public void ItemsGiveGemsCoinsPowerWeaponsSpeedAndLife()
    {
        Level("MainOld");
        PlayerLoop.Run(Unlocked);
        // Off the enemies' line, so that the level stays still.
        Program.Drag(200, 0);
        Vector3 at = TestGame.Find<PlayerController>().transform.position;
        // All six items are touched in the same frame at the ship's spot; typeItem is set before
        // that frame runs.
        foreach (string type in new[] { "Gem", "CoinGold", "PowerUp", "Lazer", "Life", "SpeedShot" })
            Touch("Item", at).AddComponent<ItemController>().typeItem = type;
        PlayerLoop.Step();
        PlayerShoot guns = TestGame.Find<PlayerShoot>();
        // One gem, three coins, power level 2 instead of 1, the laser gun, and a fourth life on
        // top of three.
        Assert.Equal(1, CacheGame.GetTotalGem());
        Assert.Equal(3, PanelUITop.Instance.curCoin);
        Assert.Equal(2, guns.PowerLevel);
        Assert.Equal(PlayerShoot.TypeBulletGun.Lazer, guns.CurrentGun);
        Assert.Equal(4, PanelUITop.Instance.curLife);
        Assert.Equal(4, CacheGame.GetNumberAchievementAchieved("CollectItem"));
        Assert.Null(TestGame.Find<ItemController>());
        // The speed shot fires all guns every 0.1 s for 6 s: 10 rows in flight, then 6 rows 0.2 s apart.
        PlayerLoop.Run(1f);
        // The middle x carries two bullets per row, as at the level's start, hence 10, 20 and 10.
        Assert.Equal("2.2:10 3:20 3.8:10", Bullets());
        PlayerLoop.Run(5.1f);
        // The laser is still on 6.1 s after the pickups and gone by 10.1 s.
        Assert.Equal(PlayerShoot.TypeBulletGun.Lazer, guns.CurrentGun);
        PlayerLoop.Run(4f);
        Assert.Equal("2.2:6 3:12 3.8:6", Bullets());
        Assert.Equal(PlayerShoot.TypeBulletGun.MainWeapon, guns.CurrentGun);
        // The next level starts without the power-up.
        TestGame.Tap("LoadingSceneManager.LoadSceneMainUI", "MainOld");
        PlayerLoop.Run(Unlocked + 0.1f);
        Assert.Equal(1, TestGame.Find<PlayerShoot>().PowerLevel);
        TestGame.NoErrors();
    }

    [Fact]
    public void ActiveSkillRunsUsesAChargeAndCoolsDown()
    {
        Level("Main");
        // At 6 s, past the wave start, the skill panel shows two charges and a live button.
        PlayerLoop.Run(6f);
        PanelSkillController panel = TestGame.Find<PanelSkillController>();
        Assert.Equal("2", panel.lNumSkill.text);
        Assert.True(panel.colliderButton.enabled);
        TestGame.Tap("PanelSkillController.BtnUseSkill");
        Assert.Equal("1", panel.lNumSkill.text);
        Assert.False(panel.colliderButton.enabled);
        // The second tap comes while the button's collider is off and changes nothing.
        TestGame.Tap("PanelSkillController.BtnUseSkill");
        Assert.Equal("1", panel.lNumSkill.text);
        Assert.Equal("btn_skill_d", panel.sBG.spriteName);
        Assert.True(EffectList.Instance.timeSpherescreen.activeSelf);
        Assert.Equal(1, CacheGame.GetNumberAchievementAchieved("UseTimeSphere"));
        Assert.Equal(1, CacheGame.GetNumberDailyQuestAchieved("UseTimeSphereEasy"));
        // The time sphere screen is off 5.1 s after the tap, the cooldown fill is near half at
        // 10.1 s, and the button is back by 15.3 s.
        PlayerLoop.Run(5.1f);
        Assert.False(EffectList.Instance.timeSpherescreen.activeSelf);
        PlayerLoop.Run(5f);
        Assert.InRange(panel.sfadeCoolDown.fillAmount, 0.4f, 0.6f);
        PlayerLoop.Run(5.2f);
        Assert.True(panel.colliderButton.enabled);
        Assert.Equal("btn_skill", panel.sBG.spriteName);
        // From one charge, ChangeUsingSkillNumber(1) on the ship brings the label back to 2.
        Ship().ChangeUsingSkillNumber(1);
        Assert.Equal("2", panel.lNumSkill.text);
        TestGame.NoErrors();
    }

    [Fact]
    public void BossBarFollowsTheBossHitPointsItsBulletsCostLivesAndItsDeathWinsTheLevelAndFliesTheShipOff()
    {
        Level("Main");
        PlayerLoop.Run(5.8f);
        // At 5.8 s the first boss is on screen, already hit but alive, and the bar's fill is hp
        // over 30; 15 hp, for example, fills 0.5.
        PanelBossHealbar bar = TestGame.Find<PanelBossHealbar>();
        EnemyController boss = TestGame.Find<EnemyController>();
        Assert.Equal("Boss1", boss.tag);
        Assert.True(bar.bgHealbar_Border.activeSelf);
        Assert.InRange(boss.hp, 1, 29);
        Assert.Equal(boss.hp / 30f, bar.bgHealbar_Filled.fillAmount, 3);
        // Off its line while it fires, then back under its bullets.
        Program.Drag(2000, 0);
        PlayerLoop.Run(2f);
        Program.Drag(-2000, 0);
        PlayerLoop.Run(5f);
        // Back under the boss's line, the guns finish it: the boss object is gone, the bar is
        // cleared and one life was lost to its bullets.
        Assert.Null(TestGame.Find<EnemyController>());
        Assert.False(bar.bgHealbar_Border.activeSelf);
        Assert.Equal(0f, bar.bgHealbar_Filled.fillAmount);
        Assert.True(MainScene.Instance.bossDead);
        Assert.Equal(2, TestGame.Find<PlayerInit>().Life);
        Assert.Equal(GameStateType.Win, SgkSingleton<LevelManagerCore>.Instance.GameState);
        // The win stops the guns and flies the ship off.
        PlayerLoop.Run(5.3f);
        Assert.False(Ship().IsShootingMainWeapon || TestGame.Find<PlayerInit>().RightWingman.IsShootingMainWeapon);
        Assert.True(Ship().aircraftIsStopMove);
        // 5.3 s after the win, the ship is 16.8 units above its -4.6 line.
        Assert.Equal(-4.6f + 16.8f, Ship().transform.position.y, 3);
        TestGame.NoErrors();
    }

    [Fact]
    public void LightningStrikesUpToThreeCollidersInItsAreaEachCycle()
    {
        Level("Main");
        PlayerLoop.Run(WaveStarted);
        // Two extra enemies give the bolts targets besides the wave's own.
        GameObject extra = Touch("Enemy", new Vector3(0f, 2f, 0f));
        Touch("Enemy", new Vector3(0f, 3f, 0f));
        LightningWeapon weapon = TestGame.Find<LightningWeapon>();
        // true includes inactive bolts, which are switched off between strikes.
        LightningBoltPrefabScript[] bolts = weapon.GetComponentsInChildren<LightningBoltPrefabScript>(true);
        PlayerLoop.Run(0.6f);
        // 0.6 s later every bolt is out, one of them on the extra enemy, and bolt 2's tracker ends
        // at that bolt's destination.
        Assert.All(bolts, b => Assert.True(b.gameObject.activeSelf));
        Assert.Contains(bolts, b => b.Destination == extra);
        Assert.Equal(bolts[2].Destination.transform, bolts[2].GetComponent<LightningBoltTransformTrackerScript>().EndTarget);
        // The bolts go out within 0.5 s, and the next cycle has struck again by 3 s after that.
        PlayerLoop.Run(0.5f);
        Assert.All(bolts, b => Assert.False(b.gameObject.activeSelf));
        PlayerLoop.Run(3f);
        Assert.True(bolts[0].gameObject.activeSelf);
        TestGame.NoErrors();
    }
}
