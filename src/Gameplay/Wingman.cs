using UnityEngine;

/// <summary>
/// A wingman beside the ship; while told to fire its main weapon, a bullet goes straight up from
/// its place at the rate of its aircraft's main gun.
/// </summary>
public class Wingman : MonoBehaviour
{
    public bool IsShootingMainWeapon { get; private set; }

    private Aircraft aircraft;
    private readonly GunTimer gun = new GunTimer();

    void Start()
    {
        aircraft = GetComponentInParent<Aircraft>();
    }

    void Update()
    {
        gun.Fire(IsShootingMainWeapon, aircraft.FireRate, 1, transform.position);
    }

    public void ShootMainWeapon() { IsShootingMainWeapon = true; }
    public void StopShootMainWeapon() { IsShootingMainWeapon = false; }
}
