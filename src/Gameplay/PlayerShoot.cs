using SkyGameKit;
using UnityEngine;

/// <summary>
/// The older ship's guns: which gun fires, whether it fires, its power (raised by power-up items)
/// and the speed-shot boost. A super weapon fires for its duration, then the main weapon again.
/// While it fires, a bullet goes straight up every FireRate seconds with the power as its damage.
/// </summary>
public class PlayerShoot : MonoBehaviour
{
    public enum TypeBulletGun { MainWeapon, HomingMissile, Lazer, WindSlash }

    public TypeBulletGun CurrentGun { get; private set; }
    public bool IsShooting { get; private set; }
    public int PowerLevel { get; private set; }
    public bool SpeedShot { get; private set; }

    public float fireRate = 0.2f;

    /// <summary>The time between shots of all the ship's guns: half of fireRate while the speed
    /// shot lasts.</summary>
    public float FireRate { get { return SpeedShot ? fireRate / 2f : fireRate; } }

    private Coroutine superWeaponEnd;
    private Coroutine speedShotEnd;
    private readonly GunTimer gun = new GunTimer();

    void Update()
    {
        gun.Fire(IsShooting, FireRate, PowerLevel, transform.position);
    }

    public void StopAllGun()
    {
        IsShooting = false;
    }

    /// <summary>Power is 1 plus the power-ups picked up in this level.</summary>
    public void SetDataWeaponSystem()
    {
        PowerLevel = 1 + GameContext.numItemPowerGet;
    }

    public void SetBulletGun(TypeBulletGun type)
    {
        CurrentGun = type;
        IsShooting = true;
    }

    public void SetMissleGun(float duration) { SetSuperWeapon(TypeBulletGun.HomingMissile, duration); }
    public void SetLazerGun(float duration) { SetSuperWeapon(TypeBulletGun.Lazer, duration); }
    public void SetWindSlash(float duration) { SetSuperWeapon(TypeBulletGun.WindSlash, duration); }

    public void SetChangeSpeedShot(float duration)
    {
        SpeedShot = true;
        if (speedShotEnd != null) StopCoroutine(speedShotEnd);
        speedShotEnd = this.Delay(duration, () => SpeedShot = false);
    }

    private void SetSuperWeapon(TypeBulletGun type, float duration)
    {
        SetBulletGun(type);
        if (superWeaponEnd != null) StopCoroutine(superWeaponEnd);
        superWeaponEnd = this.Delay(duration, () =>
        {
            if (CurrentGun == type) CurrentGun = TypeBulletGun.MainWeapon;
        });
    }
}
