// Stand-in for PathologicalGames' PoolManager: pools by name, each spawning copies of its prefabs.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool
    {
        public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

        public Transform Spawn(string prefabName, Vector3 position, Quaternion rotation) => ((GameObject)Object.Instantiate(prefabs[prefabName].gameObject, position, rotation)).transform;
    }
}
