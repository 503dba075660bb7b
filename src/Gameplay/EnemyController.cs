using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// An enemy of a wave: its hit points, the score it gives and the item it drops (typeItem, none
/// when empty). At 0 hit points it is counted as killed, gives its score and its item, and goes. A
/// boss (tag "Boss1") shows the boss bar while it lives and fires enemy bullets straight down.
/// </summary>
public class EnemyController : MonoBehaviour
{
    public int hp = 3;
    public int score = 100;
    public string typeItem;
    /// <summary>The boss's bullet: a UbhBullet with its collider (tag "EnemyBullet") on a child.</summary>
    public GameObject bulletPrefab;
    public float fireRate = 1f;
    public float bulletSpeed = 6f;

    private bool IsBoss { get { return tag == "Boss1"; } }

    void Awake()
    {
        if (IsBoss)
        {
            PanelBossHealbar.Instance.ShowBossHealbar(hp);
            StartCoroutine(Fire());
        }
    }

    private IEnumerator Fire()
    {
        while (true)
        {
            yield return new WaitForSeconds(fireRate);
            UbhBullet bullet = UbhObjectPool.instance.GetBullet(bulletPrefab, transform.position);
            // A bullet that hit the ship has been released already.
            MainScene.Instance.Fly(bullet.transform, Vector3.down * bulletSpeed, () => !bullet.gameObject.activeSelf, () => UbhObjectPool.instance.ReleaseBullet(bullet, false));
        }
    }

    /// <summary>A ship's bullet at the point hits the enemy it touches, if any, while that one still has hit points.</summary>
    public static bool HitAt(Vector3 at, int damage)
    {
        Vector3 size = new Vector3(0.1f, 0.1f, 0f);
        EnemyController enemy = Physics2D.OverlapAreaAll(at - size, at + size).Select(c => c.GetComponent<EnemyController>()).FirstOrDefault(e => e != null && e.hp > 0);
        if (enemy == null)
        {
            return false;
        }
        enemy.TakeDamage(damage);
        return true;
    }

    public void TakeDamage(int damage)
    {
        hp -= damage;
        if (IsBoss)
        {
            PanelBossHealbar.Instance.ChangeBossHealbar(hp);
        }
        if (hp > 0)
        {
            return;
        }
        MainScene.Instance.numEnemyKilled++;
        PanelUITop.Instance.curScore += score;
        if (!string.IsNullOrEmpty(typeItem))
        {
            GameObject item = new GameObject("Item" + typeItem);
            item.tag = "Item";
            item.transform.position = transform.position;
            item.AddComponent<SpriteRenderer>();
            item.AddComponent<CircleCollider2D>().radius = 0.1f;
            item.AddComponent<ItemController>().typeItem = typeItem;
        }
        if (IsBoss)
        {
            PanelBossHealbar.Instance.HideBossHealbar();
            MainScene.Instance.bossDead = true;
        }
        Destroy(gameObject);
    }
}
