/*
 * Drives the player's life cycle through timed sequences: the fly-in at level start, the victory
 * exit, and death with revival, respawn or game over. Two shared MainScene flags carry this state
 * to other scripts: playerStopMove blocks drag movement in PlayerMove, and playerReloading blocks
 * hazard deaths in PlayerCollision. Each sequence sets these flags when it begins and clears them
 * when control returns. Timings are chained through Delay and DOTween callbacks instead of
 * per-frame checks. wingmanControllerIns and secondaryWeaponControllerIns are used without null
 * checks, so they must be assigned from outside before any sequence reaches them.
 */
using DG.Tweening;
using PathologicalGames;
using SkyGameKit;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public GameObject shieldObj;
    private ParticleSystem shieldParticleSystem;

    /// <summary>
    /// These hold the off-screen spawn point and the resting point for the fly-in, both derived
    /// from the bottom anchor in PlayerStart.
    /// </summary>
    private Vector3 posReloadInstance;
    private Vector3 posStartTarget;
    private Transform transform_Cache;
    private SpriteRenderer spritePlayer;
    private CircleCollider2D collider2DIns;

    public GameObject fx_Duoi;
    /// <summary>
    /// This alpha tween is switched on for the post-death blink and off again when protection ends.
    /// </summary>
    private TweenAlpha tweenAlphaDie;

    private PlayerShoot playerShootIns;


    [HideInInspector]
    public WingmanController wingmanControllerIns;
    [HideInInspector]
    public SecondaryWeaponController secondaryWeaponControllerIns;


    void Start()
    {
        transform_Cache = this.transform;
        playerShootIns = this.GetComponent<PlayerShoot>();

        collider2DIns = this.GetComponent<CircleCollider2D>();
        spritePlayer = this.GetComponent<SpriteRenderer>();
        tweenAlphaDie = this.GetComponent<TweenAlpha>();

        shieldParticleSystem = shieldObj.GetComponent<ParticleSystem>();

        PlayerStart();
    }
    /// <summary>
    /// The fly-in starts 1.8 units below the bottom anchor and tweens to 1.8 above it over 1.38 s.
    /// For example, a bottom anchor at y = -5 gives a start of -6.8 and a target of -3.2. Movement
    /// and hit detection stay locked until 1.5 s after the tween ends, and the first wave starts 3
    /// s after it, about 4.38 s from the call.
    /// </summary>
    private void PlayerStart()
    {
        posStartTarget = new Vector3(
            Singleton<MainScene>.Instance.posAnchorBottom.localPosition.x,
            Singleton<MainScene>.Instance.posAnchorBottom.localPosition.y + 1.8f,
            0);
        posReloadInstance = new Vector3(
            Singleton<MainScene>.Instance.posAnchorBottom.localPosition.x,
            Singleton<MainScene>.Instance.posAnchorBottom.localPosition.y - 1.8f,
            0);
        transform_Cache.localPosition = posReloadInstance;
        Singleton<MainScene>.Instance.playerStopMove = true;
        Singleton<MainScene>.Instance.playerReloading = true;
        // Guns stay off during the fly-in and are re-armed with the main weapon once the ship is
        // in place.
        playerShootIns.StopAllGun();
        this.Delay(0.5f, () =>
        {
            TCore.SoundManager.SoundPlayerShow();
        });
        transform.DOMove(posStartTarget, 1.38f).OnComplete(() =>
        {
            this.Delay(0.5f, () =>
            {
                // These callbacks can fire after the player is disabled, so each checks
                // activeInHierarchy first. The background call also checks that ChangeBackground
                // exists.
                if (this.gameObject.activeInHierarchy && Singleton<ChangeBackground>.Instance != null)
                {
                    Singleton<ChangeBackground>.Instance.SetSpeedMoveBackGround(Singleton<ChangeBackground>.Instance.speedBgReady, Singleton<ChangeBackground>.Instance.speedDecorReady, 3.6f);
                }
            });

            this.Delay(1.5f, () =>
            {
                if (this.gameObject.activeInHierarchy)
                {
                    playerShootIns.SetDataWeaponSystem();
                    playerShootIns.SetBulletGun(PlayerShoot.TypeBulletGun.MainWeapon);
                    // Clearing both flags hands control to the player and makes hazards lethal
                    // again.
                    Singleton<MainScene>.Instance.playerReloading = false;
                    Singleton<MainScene>.Instance.playerStopMove = false;

                    Pool_EffectStartLevel();
                    wingmanControllerIns.WingmanStartShoot();
                    secondaryWeaponControllerIns.SecondaryWeaponStartShoot();
                }

            });

            this.Delay(3, () =>
            {
                if (this.gameObject.activeInHierarchy)
                {
                    // Waves begin only after the player has had control for 1.5 s.
                    SgkSingleton<LevelManagerCore>.Instance.NextWave();
                }

            });
        });
    }

    /// <summary>
    /// This fixed world position is used by both the start-level and victory effects, regardless of
    /// where the player is.
    /// </summary>
    private Vector3 posFxVic = new Vector3(0, 2, 0);
    /// <summary>
    /// Victory timeline from the call: PlayerShoot's guns stop at 1 s, and the effect and win sound
    /// play at 1.6 s. At 3.6 s all shooting stops, control locks and the ship flies 16.8 units up
    /// over 1.6 s. Between 1 s and 3.6 s, wingmen and secondary weapons are still firing.
    /// </summary>
    public void PlayerWin()
    {
        this.Delay(1 * 1f, () =>
        {
            playerShootIns.StopAllGun();
        });
        this.Delay(1f * 1.6f, () =>
        {
            Pool_EffectVictory();
            TCore.SoundManager.PlayGameWinText();
        });
        this.Delay(3.6f, () =>
        {
            // playerReloading also keeps hazards from killing the player during the exit flight.
            Singleton<MainScene>.Instance.playerStopMove = true;
            Singleton<MainScene>.Instance.playerReloading = true;
            playerShootIns.StopAllGun();
            wingmanControllerIns.WingmanStopShoot();
            secondaryWeaponControllerIns.SecondaryWeaponStopShoot();

            Vector3 posTarget = new Vector3(transform.localPosition.x, transform.localPosition.y + 16.8f, 0);

            transform.DOMove(posTarget, 1.6f).OnComplete(() =>
            {

            });
        });

    }
    /// <summary>
    /// A death first spends a pending revival, which costs no life; otherwise a life is removed and
    /// the current wave's name is logged. Both paths then branch on curLife as read after that
    /// step. Above zero, the player respawns in place with 2.6 s of protection; otherwise the level
    /// is lost. A revival that reaches the respawn branch still sets completeWithoutDying to false.
    /// </summary>
    public void PlayerDie()
    {
        if (Singleton<MainScene>.Instance.useRevival)//hoi sinh
        {
            TCore.SoundManager.SoundPlayerShow();
            Singleton<MainScene>.Instance.useRevival = false;
            Singleton<MainScene>.Instance.playerStopMove = false;
            // If the level has left Playing, it is pushed back to Playing, which the hazard gate
            // in PlayerCollision also requires.
            if (SgkSingleton<LevelManagerCore>.Instance.GameState != GameStateType.Playing)
            {
                SgkSingleton<LevelManagerCore>.Instance.OnGameStateChange.Invoke(GameStateType.Playing);
            }
            wingmanControllerIns.WingmanStartShoot();
            secondaryWeaponControllerIns.SecondaryWeaponStartShoot();
        }
        else //kt thua
        {
            TCore.SoundManager.SoundPlayerDie();
            
            WaveManager curWave = SgkSingleton<LevelManagerCore>.Instance.GetCurrentWave() as WaveManager;
            FirebaseLogSpaceWar.LogUserDead(curWave.name);  //log tu nao kt thua

            Singleton<PanelUITop>.Instance.SetTextLife(-1);
        }
        if (Singleton<PanelUITop>.Instance.curLife > 0)
        {
            Pool_EffectPlayerDieOneLife();
            tweenAlphaDie.enabled = true;
            tweenAlphaDie.ResetToBeginning();
            collider2DIns.enabled = true;
            spritePlayer.enabled = true;

            fx_Duoi.SetActive(true);
            playerShootIns.SetBulletGun(PlayerShoot.TypeBulletGun.MainWeapon);
            // This starts the protection window: hazards are ignored until the 2.6 s callback
            // clears the flag, and the shield is visible from 0.5 s until then.
            Singleton<MainScene>.Instance.playerReloading = true;
            Singleton<MainScene>.Instance.completeWithoutDying = false;
            Singleton<ShakeCamera>.Instance.DoShake();
            // Restores normal speed. The game-over branch below is where this code lowers it to
            // 0.5.
            Time.timeScale = 1f;
            this.Delay(0.5f, () =>
            {
                shieldObj.SetActive(true);
            });
            this.Delay(2.6f, () =>
            {
                Singleton<MainScene>.Instance.playerReloading = false;
                tweenAlphaDie.enabled = false;
                spritePlayer.color = Color.white;
                shieldObj.SetActive(false);
            });

        }
        else
        {
            // Lose is invoked only while the state is still Playing, so a later call after the
            // loss does not raise it again.
            if (SgkSingleton<LevelManagerCore>.Instance.GameState == GameStateType.Playing)
            {
                SgkSingleton<LevelManagerCore>.Instance.OnGameStateChange.Invoke(GameStateType.Lose);
            }

            playerShootIns.StopAllGun();
            collider2DIns.enabled = false;
            spritePlayer.enabled = false;
            fx_Duoi.SetActive(false);
            Singleton<MainScene>.Instance.playerReloading = true;
            Singleton<MainScene>.Instance.playerStopMove = true;
            // Runs the game at half speed while the final effect plays. In this code it is reset
            // to 1 only in the respawn branch above.
            Time.timeScale = 0.5f;
            Debug.Log("<color=#ff33cc>Change timeScale = " + Time.timeScale + "</color>");
            Singleton<ShakeCamera>.Instance.DoShake();
            Pool_EffectPlayerDieAllLife();
            wingmanControllerIns.WingmanStopShoot();
            secondaryWeaponControllerIns.SecondaryWeaponStopShoot();
        }
    }

    /// <summary>
    /// The death, start and victory effects call Play(true), which also plays child particle
    /// systems. None of these clones are parented to the player.
    /// </summary>
    public void Pool_EffectPlayerDieOneLife()
    {
        if (Singleton<EffectList>.Instance.playerDie != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.playerDie, this.transform.position, Quaternion.identity);
            clone.GetComponent<ParticleSystem>().Play(true);
        }
    }
    public void Pool_EffectPlayerDieAllLife()
    {
        if (Singleton<EffectList>.Instance.playerDieAllLife != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.playerDieAllLife, this.transform.position, Quaternion.identity);
            clone.GetComponent<ParticleSystem>().Play(true);
        }
    }
    public void Pool_EffectStartLevel()
    {
        if (Singleton<EffectList>.Instance.fxStartLevel != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.fxStartLevel, posFxVic, Quaternion.identity);
            clone.GetComponent<ParticleSystem>().Play(true);
        }
    }
    public void Pool_EffectVictory()
    {
        if (Singleton<EffectList>.Instance.fxVictory != null)
        {
            Transform clone = PoolManager.Pools["ExplosionPool"].Spawn(Singleton<EffectList>.Instance.fxVictory, posFxVic, Quaternion.identity);
            clone.GetComponent<ParticleSystem>().Play(true);
        }
    }
}
