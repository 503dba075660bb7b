// Stand-in for Uni Bullet Hell: a bullet component and the pool that gives bullets and takes released ones back.
using System.Collections.Generic;
using UnityEngine;

public class UbhBullet : MonoBehaviour
{
}

public class UbhObjectPool : MonoBehaviour
{
    static UbhObjectPool pool;
    readonly Dictionary<GameObject, List<UbhBullet>> made = new Dictionary<GameObject, List<UbhBullet>>();

    /// <summary>The scene's pool; one is made when there is none.</summary>
    public static UbhObjectPool instance
    {
        get
        {
            if (pool == null) pool = FindObjectOfType<UbhObjectPool>() ?? new GameObject("UbhObjectPool").AddComponent<UbhObjectPool>();
            return pool;
        }
    }

    /// <summary>A bullet of the prefab at the position: a released one again, else a new one.</summary>
    public UbhBullet GetBullet(GameObject prefab, Vector3 position)
    {
        if (!made.TryGetValue(prefab, out List<UbhBullet> bullets)) made[prefab] = bullets = new List<UbhBullet>();
        UbhBullet bullet = bullets.Find(b => b != null && !b.gameObject.activeSelf);
        if (bullet == null)
        {
            bullet = Instantiate(prefab, transform).GetComponent<UbhBullet>();
            bullets.Add(bullet);
        }
        bullet.transform.position = position;
        bullet.gameObject.SetActive(true);
        return bullet;
    }

    /// <summary>The bullet leaves play: destroyed, or hidden to be shot again.</summary>
    public void ReleaseBullet(UbhBullet bullet, bool destroy = false)
    {
        if (destroy) Destroy(bullet.gameObject);
        else bullet.gameObject.SetActive(false);
    }
}
