using UnityEngine;

/// <summary>
/// The timer of a gun on the player's side: while the gun is on, a bullet goes straight up from
/// each of its places through MainScene.Shoot every fireRate seconds.
/// </summary>
public class GunTimer
{
    private float nextShotTime;

    /// <summary>Called each frame with whether the gun is on.</summary>
    public void Fire(bool on, float fireRate, int damage, params Vector3[] from)
    {
        if (on && Time.time >= nextShotTime)
        {
            nextShotTime = Time.time + fireRate;
            foreach (Vector3 place in from)
            {
                MainScene.Instance.Shoot(place, damage);
            }
        }
    }
}
