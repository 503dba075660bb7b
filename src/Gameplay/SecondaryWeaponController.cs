using UnityEngine;

/// <summary>
/// The older ship's secondary weapon, on its ship: while told to fire, a bullet goes straight up
/// from the ship every fireRate seconds, the main gun's rate.
/// </summary>
public class SecondaryWeaponController : MonoBehaviour
{
    public bool IsShooting { get; private set; }

    public float fireRate = 0.2f;
    private readonly GunTimer gun = new GunTimer();

    void Update()
    {
        gun.Fire(IsShooting, fireRate, 1, transform.position);
    }

    public void SecondaryWeaponStartShoot() { IsShooting = true; }
    public void SecondaryWeaponStopShoot() { IsShooting = false; }
}
