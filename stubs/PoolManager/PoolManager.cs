// Stand-in for PoolManager (PathologicalGames) (not the real library): PoolManager.Pools["p"] is
// created on first use; Spawn reuses a despawned instance of the same prefab (SetActive(true) ->
// OnEnable) or instantiates one, placed at pos/rot; Despawn deactivates it (OnDisable) and moves it
// back to the root for reuse, after a delay in scaled time when one is given. Instances destroyed
// meanwhile (scene change, Destroy) are forgotten.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        void Reset()
        {
            foreach (var pool in pools.Values) EngineHost.FrameTick -= pool.Tick;
            pools.Clear();
        }

        public SpawnPool this[string poolName]
        {
            get
            {
                EngineHost.OnReset -= Reset;
                EngineHost.OnReset += Reset;
                SpawnPool pool;
                if (!pools.TryGetValue(poolName, out pool)) pools[poolName] = pool = new SpawnPool { poolName = poolName };
                return pool;
            }
        }
    }

    public class SpawnPool
    {
        public string poolName;
        // Despawned instances per prefab name, and every spawned instance.
        readonly Dictionary<string, List<Transform>> despawned = new Dictionary<string, List<Transform>>();
        readonly Dictionary<Transform, string> spawned = new Dictionary<Transform, string>();
        // Timed despawns: instance -> seconds left.
        readonly Dictionary<Transform, float> timers = new Dictionary<Transform, float>();

        public Transform Spawn(GameObject prefab)
        {
            return Spawn(prefab, prefab.transform.position, prefab.transform.rotation);
        }

        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
        {
            List<Transform> free;
            if (!despawned.TryGetValue(prefab.name, out free)) despawned[prefab.name] = free = new List<Transform>();
            free.RemoveAll(t => t == null);
            Transform inst;
            if (free.Count > 0)
            {
                inst = free[free.Count - 1];
                free.RemoveAt(free.Count - 1);
                inst.position = pos;
                inst.rotation = rot;
                inst.gameObject.SetActive(true);
            }
            else
            {
                inst = Object.Instantiate(prefab, pos, rot).transform;
            }
            spawned[inst] = prefab.name;
            timers.Remove(inst);
            return inst;
        }

        public void Despawn(Transform instance)
        {
            string prefabName;
            if (instance == null || !spawned.TryGetValue(instance, out prefabName))
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " has not been spawned by this pool");
                return;
            }
            spawned.Remove(instance);
            timers.Remove(instance);
            instance.gameObject.SetActive(false);
            instance.SetParent(null);
            despawned[prefabName].Add(instance);
        }

        public void Despawn(Transform instance, float seconds)
        {
            EngineHost.FrameTick -= Tick;
            EngineHost.FrameTick += Tick;
            timers[instance] = seconds;
        }

        internal void Tick()
        {
            if (timers.Count == 0) return;
            foreach (var t in new List<Transform>(timers.Keys))
            {
                float left = timers[t] - Time.deltaTime;
                if (t == null) timers.Remove(t);
                else if (left > 0f) timers[t] = left;
                else Despawn(t);
            }
        }
    }
}
