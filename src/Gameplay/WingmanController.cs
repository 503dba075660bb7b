using UnityEngine;

/// <summary>
/// The older ship's wingmen, on its ship: while told to fire, a bullet goes straight up from each
/// of the two places beside the ship (where PlayerInit puts the newer ship's wingmen) every
/// fireRate seconds, the main gun's rate.
/// </summary>
public class WingmanController : MonoBehaviour
{
    public bool IsShooting { get; private set; }

    public float fireRate = 0.2f;
    private readonly GunTimer gun = new GunTimer();

    void Update()
    {
        gun.Fire(IsShooting, fireRate, 1, transform.position + new Vector3(-0.8f, -0.3f, 0f), transform.position + new Vector3(0.8f, -0.3f, 0f));
    }

    public void WingmanStartShoot() { IsShooting = true; }
    public void WingmanStopShoot() { IsShooting = false; }
}
