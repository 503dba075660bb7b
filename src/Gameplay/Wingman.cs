using UnityEngine;

/// <summary>
/// A wingman beside the ship; while told to fire its main weapon, a bullet goes straight up from
/// its place every fireRate seconds, the main gun's rate.
/// </summary>
public class Wingman : MonoBehaviour
{
    public bool IsShootingMainWeapon { get; private set; }

    [SerializeField] private float fireRate = 0.2f;
    private readonly GunTimer gun = new GunTimer();

    void Update()
    {
        gun.Fire(IsShootingMainWeapon, fireRate, 1, transform.position);
    }

    public void ShootMainWeapon() { IsShootingMainWeapon = true; }
    public void StopShootMainWeapon() { IsShootingMainWeapon = false; }
}
