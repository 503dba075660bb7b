using UnityEngine;

/// <summary>
/// A wingman beside the ship; it fires its main weapon while told to.
/// </summary>
public class Wingman : MonoBehaviour
{
    public bool IsShootingMainWeapon { get; private set; }

    public void ShootMainWeapon() { IsShootingMainWeapon = true; }
    public void StopShootMainWeapon() { IsShootingMainWeapon = false; }
}
