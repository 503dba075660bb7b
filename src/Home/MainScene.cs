using SkyGameKit;
using PathologicalGames;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The level scene's controller.
/// </summary>
public class MainScene : Singleton<MainScene>
{
    /// <summary>Leaves the level through the main loading screen.</summary>
    public void LoadNewSceneFromMain(string sceneName)
    {
        LoadingSceneManager.Instance.LoadSceneMainUI(sceneName);
    }

    // The level scene's screen anchors, its camera, the flags of play, the bullets in flight and the
    // level-complete popup.
    public Transform posAnchorBottom;
    public Transform posAnchorTop;
    public Transform posAnchorLeft;
    public Transform posAnchorRight;
    public Camera cameraTk2d;

    /// <summary>Set by the older ship scripts: the ship may not move / cannot be hit.</summary>
    [HideInInspector] public bool playerStopMove;
    [HideInInspector] public bool playerReloading;
    /// <summary>The next death of the ship is a revival instead of a lost life.</summary>
    [HideInInspector] public bool useRevival;
    [HideInInspector] public bool completeWithoutDying = true;
    [HideInInspector] public bool gameFinished;
    [HideInInspector] public bool gameStopping;
    [HideInInspector] public bool bossDead;
    [HideInInspector] public bool activeSkillIsPlaying;

    /// <summary>The ships' bullet, spawned from the "BulletPool".</summary>
    public Transform bulletPrefab;
    public float bulletSpeed = 12f;
    public PopupGameComplete popupGameComplete;

    /// <summary>A ship's bullet flies straight up from the point; the first enemy it touches takes the damage.</summary>
    public void Shoot(Vector3 from, int damage)
    {
        SpawnPool pool = PoolManager.Pools["BulletPool"];
        Transform bullet = pool.Spawn(bulletPrefab, from, Quaternion.identity);
        Fly(bullet, Vector3.up * bulletSpeed, () => EnemyController.HitAt(bullet.position, damage), () => pool.Despawn(bullet));
    }

    /// <summary>Moves a bullet by the velocity each frame until it hits or leaves the screen; then release takes it back.</summary>
    public void Fly(Transform bullet, Vector3 velocity, Func<bool> hit, Action release)
    {
        StartCoroutine(Flying(bullet, velocity, hit, release));
    }

    private IEnumerator Flying(Transform bullet, Vector3 velocity, Func<bool> hit, Action release)
    {
        while (bullet.position.y < posAnchorTop.localPosition.y + 1f && bullet.position.y > posAnchorBottom.localPosition.y - 1f && !hit())
        {
            bullet.position += velocity * Time.deltaTime;
            yield return null;
        }
        release();
    }

    // The level's results, read by the level-complete popup.
    /// <summary>Seconds the level took.</summary>
    public float timePlayLevel;
    public int numEnemyKilled;
    public int totalEnemyCanDie;

    /// <summary>The rating prompt is offered until the player rates, at most once a day.</summary>
    public bool CanShowPopupRate()
    {
        return !ZaltebexCacheGame.IsAlreadyRate() && ZaltebexCacheGame.GetLastDayRate() != System.DateTime.Now.Day;
    }
}
