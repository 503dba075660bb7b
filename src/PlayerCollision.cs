/*
 * Turns the player's 2D trigger contacts into game outcomes. Items are despawned and routed
 * through PlayerTriggerItem, while hazard tags call PlayerController.PlayerDie. Item pickups run
 * before, and apart from, the game-state gate. Hazard deaths only count while MainScene reports no
 * finish, no reload, no stop and no dead boss, and LevelManagerCore is in Playing. Each pickup
 * pairs a pooled particle effect, usually a sound, and a reward written to CacheGame, PanelUITop
 * or PlayerShoot. Every Pool_Effect method draws from the shared "ExplosionPool" and does nothing
 * when EffectList has no prefab assigned.
 */
using PathologicalGames;
using SkyGameKit;
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{    
    private PlayerShoot playerShootIns;
    private PlayerController playerControllerIns;

    /// <summary>
    /// Both sibling components are cached once here. They must sit on the same GameObject, or the
    /// first collision or pickup dereferences null.
    /// </summary>
    void Start()    {
        playerShootIns = this.GetComponent<PlayerShoot>();
        playerControllerIns = this.GetComponent<PlayerController>();        
    }
    private void OnTriggerEnter2D(Collider2D col)    {
        // Items are handled outside the state check below, so pickups still register when that
        // gate is closed. Item objects then fall through to the hazard switch, but no case matches
        // "Item", so nothing more happens.
        if (col.tag == "Item")
        {
            // Every Item-tagged collider needs an ItemController; a missing one makes the next
            // line throw.
            ItemController itemIns = col.GetComponent<ItemController>();
            itemIns.Despawn();
            PlayerTriggerItem(itemIns.typeItem);
        }
        // playerReloading works as invulnerability here. PlayerController sets it during the
        // fly-in, for 2.6 s after a non-final death, on game over and during the victory exit, so
        // no hazard can kill the player in those windows.
        if (!Singleton<MainScene>.Instance.gameFinished
            && !Singleton<MainScene>.Instance.playerReloading
            && !Singleton<MainScene>.Instance.gameStopping
            && SgkSingleton<LevelManagerCore>.Instance.GameState == GameStateType.Playing
            && !Singleton<MainScene>.Instance.bossDead)
        {
            switch (col.tag)
            {
                case "EnemyBullet":
                    Debug.Log("Player Trigger EnemyBullet");
                    // In the bullet case the playerDie effect is spawned here, unparented.
                    // PlayerDie spawns the same prefab again through Pool_EffectPlayerDieOneLife
                    // when a life remains.
                    Pool_EffectPlayerDie();
                    playerControllerIns.PlayerDie();
                    // The bullet's collider sits on a child of the object carrying UbhBullet, so
                    // the pool entry is looked up through the parent. A parentless collider, or a
                    // parent without UbhBullet, is left alone.
                    UbhBullet bullet = col.transform.parent != null ? col.transform.parent.GetComponent<UbhBullet>() : null;
                    if (bullet != null)
                    {
                        UbhObjectPool.instance.ReleaseBullet(bullet, false);
                    }
                    break;
                // The remaining hazard tags only log and call PlayerDie. Unmatched tags are
                // ignored, so a new hazard needs its own tag case here.
                case "Enemy":
                    Debug.Log("Player Trigger Enemy");
                    playerControllerIns.PlayerDie();
                    break;
                case "Boss1":
                        Debug.Log("Player Trigger Boss1");
                        playerControllerIns.PlayerDie();
                    break;
                case "Boss2":
                    Debug.Log("Player Trigger Boss2");
                    playerControllerIns.PlayerDie();
                    break;
                case "Boss3":
                    Debug.Log("Player Trigger Boss3");
                    playerControllerIns.PlayerDie();
                    break;
                case "Boss4":
                    Debug.Log("Player Trigger Boss4");
                    playerControllerIns.PlayerDie();
                    break;
                case "Boss5":
                    Debug.Log("Player Trigger Boss5");
                    playerControllerIns.PlayerDie();
                    break;
                case "LazeNhen":
                    Debug.Log("Player Trigger LazeNhen");
                    playerControllerIns.PlayerDie();
                    break;
                case "Hazzard":
                    Debug.Log("Player Trigger Hazzard");
                    playerControllerIns.PlayerDie();
                    break;
                case "Boss2MissileExplosion":
                    Debug.Log("Player Trigger Boss2MissileExplosion");
                    playerControllerIns.PlayerDie();
                    break;
                case "Boss4SpiderSilk":
                    Debug.Log("Player Trigger Boss4SpiderSilk");
                    playerControllerIns.PlayerDie();
                    break;
                case "FXEnemy305_Bonangluong":
                    Debug.Log("Player Trigger FXEnemy305_Bonangluong");
                    playerControllerIns.PlayerDie();
                    break;
            }
        }
    }
    /// <summary>
    /// Applies the reward for one item type. An unknown string matches no case and does nothing.
    /// Gem and the four coin types skip the CollectItem achievement counter, which each of the
    /// other seven item types raises by one.
    /// </summary>
    public void PlayerTriggerItem(string typeItem)
    {
        switch (typeItem)
        {
            case "Gem":
                Pool_EffectTriggerGem();
                TCore.SoundManager.SoundGetCoinSmall();
                // Read-modify-write of the stored gem total, one gem per pickup; for example, a
                // stored 41 becomes 42.
                CacheGame.SetTotalGem(CacheGame.GetTotalGem() + 1);
                break;
            // Coins pass a per-tier amount to the top panel: 5 for diamond, 3 for gold, 2 for
            // silver and 1 for copper. Gold, silver and copper share the same coin effect.
            case "CoinDiamond":
                Pool_EffectTriggerDiamond();
                Singleton<PanelUITop>.Instance.SetTextCoin(5);
                break;
            case "CoinGold":
                Pool_EffectTriggerCoin();
                Singleton<PanelUITop>.Instance.SetTextCoin(3);
                break;
            case "CoinSilver":
                Pool_EffectTriggerCoin();
                Singleton<PanelUITop>.Instance.SetTextCoin(2);
                break;
            case "CoinCopper":
                Pool_EffectTriggerCoin();
                Singleton<PanelUITop>.Instance.SetTextCoin(1);
                break;
            case "PowerUp":
                TCore.SoundManager.SoundPlayer_Item();
                Pool_EffectTriggerPowerUp();
                // Power-ups raise a shared GameContext count and then re-run PlayerShoot's weapon
                // setup, the same call PlayerController makes when the ship finishes its fly-in.
                GameContext.numItemPowerGet++;
                playerShootIns.SetDataWeaponSystem();
                // Achievement progress is keyed by the enum member's name string. The stored count
                // is read, raised by one and written back, so 9 becomes 10.
                CacheGame.SetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString(), CacheGame.GetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString()) + 1);

                break;
            // TimeSphere only gives feedback and counts toward the achievement; it changes no
            // other state in this method.
            case "TimeSphere":
                TCore.SoundManager.SoundPlayer_Item();
                Pool_EffectTriggerItem();
                CacheGame.SetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString(), CacheGame.GetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString()) + 1);

                break;
            // The three timed weapons, HomingMissile, Lazer and WindSlash, take their length from
            // GetDataShopToMain.superWeaponDuration, while SpeedShot passes a fixed 6f.
            case "HomingMissile":
                TCore.SoundManager.SoundPlayer_Item();
                Pool_EffectTriggerItem();
                playerShootIns.SetMissleGun(Singleton<GetDataShopToMain>.Instance.superWeaponDuration);
                CacheGame.SetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString(), CacheGame.GetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString()) + 1);

                break;
            case "Lazer":
                TCore.SoundManager.SoundPlayer_Item();
                Pool_EffectTriggerItem();
                playerShootIns.SetLazerGun(Singleton<GetDataShopToMain>.Instance.superWeaponDuration);
                CacheGame.SetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString(), CacheGame.GetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString()) + 1);

                break;
            case "Life":
                TCore.SoundManager.SoundPlayer_Item();
                Pool_EffectTriggerItem();
                // Passes +1 to the same life setter that PlayerDie calls with -1 on a death
                // without revival.
                Singleton<PanelUITop>.Instance.SetTextLife(1);
                CacheGame.SetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString(), CacheGame.GetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString()) + 1);

                break;
            case "SpeedShot":
                TCore.SoundManager.SoundPlayer_Item();
                Pool_EffectTriggerItem();
                playerShootIns.SetChangeSpeedShot(6f);
                CacheGame.SetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString(), CacheGame.GetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString()) + 1);

                break;
            case "WindSlash":
                TCore.SoundManager.SoundPlayer_Item();
                Pool_EffectTriggerItem();
                playerShootIns.SetWindSlash(Singleton<GetDataShopToMain>.Instance.superWeaponDuration);
                CacheGame.SetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString(), CacheGame.GetNumberAchievementAchieved(GameContext.TypeItemAchievements.CollectItem.ToString()) + 1);

                break;
        }
    }
    //effect
    public void Pool_EffectTriggerItem()
    {
        // Spawns at the player's position and parents the clone to the player, so the effect
        // travels with the ship. The Gem, Coin, Diamond, PowerUp and Sock variants follow the same
        // pattern with a different EffectList prefab.
        if (Singleton<EffectList>.Instance.playerTriggerItem != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.playerTriggerItem, this.transform.position, Quaternion.identity);
            clone.SetParent(this.transform);
            // The prefab needs a ParticleSystem on its root, otherwise GetComponent returns null
            // and Play throws.
            clone.GetComponent<ParticleSystem>().Play();
        }
    }
    public void Pool_EffectTriggerGem()
    {
        if (Singleton<EffectList>.Instance.playerTriggerGem != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.playerTriggerGem, this.transform.position, Quaternion.identity);
            clone.SetParent(this.transform);
            clone.GetComponent<ParticleSystem>().Play();
        }
    }
    public void Pool_EffectTriggerCoin()
    {
        if (Singleton<EffectList>.Instance.playerTriggerCoin != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.playerTriggerCoin, this.transform.position, Quaternion.identity);
            clone.SetParent(this.transform);
            clone.GetComponent<ParticleSystem>().Play();
        }
    }
    public void Pool_EffectTriggerDiamond()
    {
        if (Singleton<EffectList>.Instance.playerTriggerDiamond != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.playerTriggerDiamond, this.transform.position, Quaternion.identity);
            clone.SetParent(this.transform);
            clone.GetComponent<ParticleSystem>().Play();
        }
    }
    public void Pool_EffectTriggerPowerUp()
    {
        if (Singleton<EffectList>.Instance.playerTriggerPowerUp != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.playerTriggerPowerUp, this.transform.position, Quaternion.identity);
            clone.SetParent(this.transform);
            clone.GetComponent<ParticleSystem>().Play();
        }
    }
    public void Pool_EffectPlayerDie()
    {
        // Unlike the pickup effects, the death effect is not parented, so it stays where the hit
        // happened while the player respawns or moves on.
        if (Singleton<EffectList>.Instance.playerDie != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.playerDie, this.transform.position, Quaternion.identity);
            clone.GetComponent<ParticleSystem>().Play();
        }
    }
    public void Pool_EffectTriggerSock()
    {
        if (Singleton<EffectList>.Instance.playerTriggerSock != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.playerTriggerSock, this.transform.position, Quaternion.identity);
            clone.SetParent(this.transform);
            clone.GetComponent<ParticleSystem>().Play();
        }
    }
}
