/*
 * Spawns enemy bullets from the "EnemyBullet" pool and caches each spawned transform's
 * EnemyBulletData in dict. A pooled instance that is spawned again only has its power updated,
 * with no new GetComponent. The pool is looked up on the first spawn. DespawnBullet only removes
 * the cache entry.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;

/// <summary>
/// 统一生成敌人子弹用于子弹伤害叠加，减少性能消耗
/// </summary>
public class EnemyBulletSpawn
{
    public static SpawnPool bulletPool;

    public static Transform _Tran;
    public static EnemyBulletData _Data;

    public static Dictionary<Transform, EnemyBulletData> dict = new Dictionary<Transform, EnemyBulletData>();

    public static void SpwanBullet(string bName, Vector3 v, int p)
    {
        if (bulletPool == null)
        {
            bulletPool = PoolManager.Pools["EnemyBullet"];
        }
        
        _Tran = bulletPool.Spawn(bName, v, Quaternion.identity);
        if (dict.ContainsKey(_Tran))
        {
            dict[_Tran].power = p;
        }
        else
        {
            // First spawn of this instance: the bullet prefab must carry EnemyBulletData, or
            // setting power fails.
            _Data = _Tran.GetComponent<EnemyBulletData>();
            _Data.power = p;
            dict.Add(_Tran, _Data); 
        }
    }

    public static void DespawnBullet(Transform t)
    {
        // Removes the cache entry only; a key that is not present is simply ignored.
        dict.Remove(t);
    }
}
