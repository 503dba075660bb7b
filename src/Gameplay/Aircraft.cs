using System;
using SkyGameKit;
using UnityEngine;

/// <summary>
/// The player's aircraft in a level: whether it may move and whether it is reloading (shielded
/// after a lost life), its two weapons, and its active skill with the charges left. A lethal
/// contact while it can be hit costs the ship a life through PlayerControllerFalcon.PlayerDie.
/// While a weapon fires, it sends a bullet straight up from the aircraft every fireRate seconds.
/// </summary>
public class Aircraft : MonoBehaviour
{
    // The same lethal tags as the older PlayerCollision.
    private static readonly string[] lethalTags =
    {
        "EnemyBullet", "Enemy", "Boss1", "Boss2", "Boss3", "Boss4", "Boss5", "LazeNhen", "Hazzard",
        "Boss2MissileExplosion", "Boss4SpiderSilk", "FXEnemy305_Bonangluong"
    };

    [HideInInspector] public bool aircraftIsStopMove;
    [HideInInspector] public bool aircraftIsReloading;
    public GameObject shieldReloadObj;
    public AircraftTypeEnum AircraftType;

    [SerializeField] private int usingSkillNumber = 2;
    [SerializeField] private float usingSkillTime = 5f;
    [SerializeField] private float usingSkillCountdownTime = 10f;
    [SerializeField] private float fireRate = 0.2f;
    private readonly GunTimer mainWeapon = new GunTimer();
    private readonly GunTimer secondWeapon = new GunTimer();

    /// <summary>Raised with the charges left whenever they change.</summary>
    public event Action<int> onUsingSkillNumberChange;

    public bool IsShootingMainWeapon { get; private set; }
    public bool IsShootingSecondWeapon { get; private set; }
    public bool IsUsingActiveSkill { get; private set; }

    public int UsingSkillNumber { get { return usingSkillNumber; } }
    public float UsingSkillTime { get { return usingSkillTime; } }
    public float UsingSkillCountdownTime { get { return usingSkillCountdownTime; } }
    public float FireRate { get { return fireRate; } }

    void Update()
    {
        mainWeapon.Fire(IsShootingMainWeapon, fireRate, 1, transform.position);
        secondWeapon.Fire(IsShootingSecondWeapon, fireRate, 1, transform.position);
    }

    public void ShootMainWeapon() { IsShootingMainWeapon = true; }
    public void StopShootMainWeapon() { IsShootingMainWeapon = false; }
    public void ShootSecondWeapon() { IsShootingSecondWeapon = true; }
    public void StopShootSecondWeapon() { IsShootingSecondWeapon = false; }

    public void ChangeUsingSkillNumber(int change)
    {
        usingSkillNumber += change;
        if (onUsingSkillNumberChange != null)
        {
            onUsingSkillNumberChange(usingSkillNumber);
        }
    }

    /// <summary>The active skill runs for UsingSkillTime; the caller spends the charge.</summary>
    public void UseActiveSkill()
    {
        IsUsingActiveSkill = true;
        this.Delay(usingSkillTime, () => IsUsingActiveSkill = false);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (Array.IndexOf(lethalTags, col.tag) < 0)
        {
            return;
        }
        if (!MainScene.Instance.gameFinished
            && !aircraftIsReloading
            && !MainScene.Instance.gameStopping
            && SgkSingleton<LevelManagerCore>.Instance.GameState == GameStateType.Play
            && !MainScene.Instance.bossDead)
        {
            GetComponentInParent<PlayerControllerFalcon>().PlayerDie();
        }
    }
}
