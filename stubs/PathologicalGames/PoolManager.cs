// Stand-in for PathologicalGames PoolManager: named spawn pools that instantiate a prefab or reuse a despawned copy.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// Spawn ignores the rotation argument here; PoolManager's Spawn sets both position and
    /// rotation.
    /// </summary>
    public static class PoolManager
    {
        /// <summary>The pools of the scene by name; a SpawnPool adds itself when it wakes.</summary>
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = string.Empty;
        readonly List<Transform> despawned = new List<Transform>();
        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

        void Awake()
        {
            if (poolName == string.Empty) poolName = name;
            PoolManager.Pools[poolName] = this;
        }

        void OnDestroy()
        {
            if (PoolManager.Pools.TryGetValue(poolName, out SpawnPool pool) && pool == this) PoolManager.Pools.Remove(poolName);
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            Transform inst = despawned.Find(t => t != null && prefabOf[t] == prefab);
            if (inst != null) despawned.Remove(inst);
            else
            {
                inst = Instantiate(prefab, transform);
                prefabOf[inst] = prefab;
            }
            inst.position = pos;
            inst.gameObject.SetActive(true);
            return inst;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            instance.SetParent(transform);
            if (!despawned.Contains(instance)) despawned.Add(instance);
        }
    }
}
