// Stand-in for SG.ResourceManager (the SG object pool that ships with the loop scroll views): named pools of inactive copies of a prefab.
using System.Collections.Generic;
using UnityEngine;

namespace SG
{
    public class ResourceManager : MonoBehaviour
    {
        class Pool
        {
            public GameObject prefab;
            public PoolInflationType inflation;
            public int total;
            public readonly Stack<GameObject> free = new Stack<GameObject>();
        }

        static ResourceManager instance;
        readonly Dictionary<string, Pool> pools = new Dictionary<string, Pool>();
        readonly Dictionary<GameObject, string> owners = new Dictionary<GameObject, string>();

        public static ResourceManager Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("ResourceManager");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<ResourceManager>();
                }
                return instance;
            }
        }

        /// <summary>Makes the pool (prefab given, or loaded from Resources by the pool's name) with <paramref name="size"/> ready copies.</summary>
        public void InitPool(string poolName, int size, PoolInflationType type = PoolInflationType.INCREMENT, GameObject prefab = null)
        {
            if (pools.ContainsKey(poolName)) return;
            if (prefab == null) prefab = Resources.Load<GameObject>(poolName);
            if (prefab == null) { Debug.LogError("ResourceManager: no prefab for pool " + poolName); return; }
            var pool = new Pool { prefab = prefab, inflation = type };
            pools[poolName] = pool;
            Grow(poolName, pool, size);
        }

        /// <summary>A copy from the pool (made when the pool is empty), activated when <paramref name="autoActive"/>.</summary>
        public GameObject GetObjectFromPool(string poolName, GameObject prefab = null, bool autoActive = true, int autoCreate = 0)
        {
            if (!pools.ContainsKey(poolName)) InitPool(poolName, autoCreate, PoolInflationType.INCREMENT, prefab);
            if (!pools.TryGetValue(poolName, out var pool)) return null;
            while (pool.free.Count > 0 && pool.free.Peek() == null) pool.free.Pop();
            if (pool.free.Count == 0) Grow(poolName, pool, pool.inflation == PoolInflationType.DOUBLE ? Mathf.Max(1, pool.total) : 1);
            var go = pool.free.Pop();
            go.transform.SetParent(null, false);
            if (autoActive) go.SetActive(true);
            return go;
        }

        /// <summary>Puts a pooled copy back (inactive, under the manager); an object from no pool is destroyed.</summary>
        public static void ReturnObjectToPool(GameObject go)
        {
            if (go == null) return;
            if (instance == null || !instance.owners.TryGetValue(go, out var name) || !instance.pools.TryGetValue(name, out var pool))
            {
                Destroy(go);
                return;
            }
            if (pool.free.Contains(go)) return;
            go.SetActive(false);
            go.transform.SetParent(instance.transform, false);
            pool.free.Push(go);
        }

        void Grow(string poolName, Pool pool, int count)
        {
            for (int i = 0; i < count; i++)
            {
                var go = Instantiate(pool.prefab, transform, false);
                go.name = pool.prefab.name;
                go.SetActive(false);
                owners[go] = poolName;
                pool.free.Push(go);
                pool.total++;
            }
        }
    }
}
