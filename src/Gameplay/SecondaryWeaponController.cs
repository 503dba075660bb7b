using UnityEngine;

/// <summary>
/// The older ship's secondary weapon: told when to fire and stop; it fires nothing here.
/// </summary>
public class SecondaryWeaponController : MonoBehaviour
{
    public void SecondaryWeaponStartShoot() { }
    public void SecondaryWeaponStopShoot() { }
}
