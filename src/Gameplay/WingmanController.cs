using UnityEngine;

/// <summary>
/// The older ship's wingmen: they fire while told to.
/// </summary>
public class WingmanController : MonoBehaviour
{
    public bool IsShooting { get; private set; }

    public void WingmanStartShoot() { IsShooting = true; }
    public void WingmanStopShoot() { IsShooting = false; }
}
