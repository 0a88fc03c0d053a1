/*
 * Keeps per-name lists of objects parented under this component and hands out positioned,
 * activated ones, reusing an inactive object before creating another. SpawnText and SpawnParticle
 * both go through Spawn, which reads the PoolItems entry for the name and then starts a timer by
 * its despawn type. Destroy takes the object out of its list and destroys it, Time and AnimOut
 * only deactivate it, and None leaves it active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public enum AdvancedPoolItemType
{
    Text, Image, Particle, Anim
}

public enum AdvancedPoolItemDespawnType
{
    Time,
    AnimOut,
    Destroy,
    None
}

[Serializable]
public class AdvancedPoolItem
{
    public string PoolName;
    public GameObject Prefab;
    public AdvancedPoolItemType ItemType;
    public AdvancedPoolItemDespawnType DespawnType;
    public float DespawnTime = 1f;
}

/// <summary>
/// Spawns pooled floating texts and particles under its own transform. A pool name with no entry
/// in PoolItems gets a plain object named after the pool.
/// </summary>
public class AdvancedPoolManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static AdvancedPoolManager Instance;

    public List<AdvancedPoolItem> PoolItems = new List<AdvancedPoolItem>();

    private Dictionary<string, List<GameObject>> _pools = new Dictionary<string, List<GameObject>>();

    void Awake()
    {
        Instance = this;
    }

    public GameObject SpawnText(string poolName, string text, Vector3 localPos)
    {
        var go = Spawn(poolName, AdvancedPoolItemType.Text, localPos);
        var txt = go.GetComponent<Text>();
        if (txt != null)
        {
            txt.text = text;
        }
        return go;
    }

    public GameObject SpawnParticle(string poolName, Vector3 localPos)
    {
        return Spawn(poolName, AdvancedPoolItemType.Particle, localPos);
    }

    private GameObject Spawn(string poolName, AdvancedPoolItemType itemType, Vector3 localPos)
    {
        // With no matching entry, a new default is built on each call: no prefab, Time despawn and
        // 1 second, so such an object hides itself after one second.
        var poolItem = PoolItems.FirstOrDefault(x => x.PoolName == poolName) ??
                       new AdvancedPoolItem { PoolName = poolName, ItemType = itemType };
        List<GameObject> pool;
        if (!_pools.TryGetValue(poolName, out pool))
        {
            pool = new List<GameObject>();
            _pools[poolName] = pool;
        }

        // An inactive object of the pool is reused before a new one is made.
        var go = pool.FirstOrDefault(x => x != null && !x.activeSelf);
        if (go == null)
        {
            if (poolItem.Prefab != null)
            {
                go = Instantiate(poolItem.Prefab);
            }
            else
            {
                // Only a Text pool without a prefab gets a Text component; other types stay empty
                // objects.
                go = new GameObject(poolName);
                if (poolItem.ItemType == AdvancedPoolItemType.Text)
                {
                    go.AddComponent<Text>().raycastTarget = false;
                }
            }
            go.transform.SetParent(transform);
            pool.Add(go);
        }
        go.transform.localPosition = localPos;
        go.SetActive(true);

        if (poolItem.DespawnType == AdvancedPoolItemDespawnType.Destroy)
        {
            // Removing it first keeps the list to reusable objects, so no later Spawn can pick one
            // that is about to be destroyed.
            pool.Remove(go);
            Observable.Timer(TimeSpan.FromSeconds(poolItem.DespawnTime)).Subscribe(_ => Destroy(go));
        }
        else if (poolItem.DespawnType != AdvancedPoolItemDespawnType.None)
        {
            Observable.Timer(TimeSpan.FromSeconds(poolItem.DespawnTime)).Subscribe(_ =>
            {
                if (go != null) go.SetActive(false);
            });
        }
        return go;
    }
}
