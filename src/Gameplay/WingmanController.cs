using UnityEngine;

/// <summary>
/// The older ship's wingmen, on its ship: while told to fire, a bullet goes straight up from each
/// of the two places beside the ship (where PlayerInit puts the newer ship's wingmen) at the rate
/// of the ship's main gun.
/// </summary>
public class WingmanController : MonoBehaviour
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
        gun.Fire(IsShooting, mainGun.FireRate, 1, transform.position + PlayerInit.LeftWingmanPlace, transform.position + PlayerInit.RightWingmanPlace);
    }

    public void WingmanStartShoot() { IsShooting = true; }
    public void WingmanStopShoot() { IsShooting = false; }
}
