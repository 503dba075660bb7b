using UnityEngine;

/// <summary>
/// The older ship's secondary weapon, on its ship: while told to fire, a bullet goes straight up
/// from the ship at the rate of the ship's main gun.
/// </summary>
public class SecondaryWeaponController : MonoBehaviour
{
    public bool IsShooting { get; private set; }

    private PlayerShoot mainGun;
    private readonly GunTimer gun = new GunTimer();

    void Start()
    {
        mainGun = GetComponent<PlayerShoot>();
    }

    void Update()
    {
        gun.Fire(IsShooting, mainGun.FireRate, 1, transform.position);
    }

    public void SecondaryWeaponStartShoot() { IsShooting = true; }
    public void SecondaryWeaponStopShoot() { IsShooting = false; }
}
