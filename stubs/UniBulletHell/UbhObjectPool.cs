// Stand-in for Uni Bullet Hell: a bullet component and the pool that takes released bullets back.
using UnityEngine;

public class UbhBullet : MonoBehaviour
{
}

public class UbhObjectPool : MonoBehaviour
{
    static UbhObjectPool pool;

    /// <summary>The scene's pool; one is made when there is none.</summary>
    public static UbhObjectPool instance
    {
        get
        {
            if (pool == null) pool = FindObjectOfType<UbhObjectPool>() ?? new GameObject("UbhObjectPool").AddComponent<UbhObjectPool>();
            return pool;
        }
    }

    /// <summary>The bullet leaves play: destroyed, or hidden to be shot again.</summary>
    public void ReleaseBullet(UbhBullet bullet, bool destroy = false)
    {
        if (destroy) Destroy(bullet.gameObject);
        else bullet.gameObject.SetActive(false);
    }
}
