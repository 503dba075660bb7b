using UnityEngine;

/// <summary>
/// The older ship's secondary weapon: it fires while told to.
/// </summary>
public class SecondaryWeaponController : MonoBehaviour
{
    public bool IsShooting { get; private set; }

    public void SecondaryWeaponStartShoot() { IsShooting = true; }
    public void SecondaryWeaponStopShoot() { IsShooting = false; }
}
