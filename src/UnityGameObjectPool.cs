using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools scene objects by name (e.g. the "label_crown" name labels) so they can be reused instead
/// of destroyed. A pushed object is deactivated and kept; a pool holds at most MaxPerKey objects
/// and refuses more.
/// </summary>
public static class UnityGameObjectPool
{
    public const int MaxPerKey = 64;

    private static Dictionary<string, Stack<GameObject>> s_pools = new Dictionary<string, Stack<GameObject>>();

    /// <summary>Keeps the object for reuse; false when it is null or the pool is full.</summary>
    public static bool PushObject(string key, GameObject go)
    {
        if (go == null || key == null)
        {
            return false;
        }
        Stack<GameObject> pool;
        if (!s_pools.TryGetValue(key, out pool))
        {
            pool = new Stack<GameObject>();
            s_pools.Add(key, pool);
        }
        if (pool.Count >= MaxPerKey || pool.Contains(go))
        {
            return false;
        }
        go.SetActive(false);
        pool.Push(go);
        return true;
    }

    /// <summary>A pooled object of the key, activated, or null when none is left.</summary>
    public static GameObject PopObject(string key)
    {
        Stack<GameObject> pool;
        if (key == null || !s_pools.TryGetValue(key, out pool))
        {
            return null;
        }
        while (pool.Count > 0)
        {
            GameObject go = pool.Pop();
            if (go != null)
            {
                go.SetActive(true);
                return go;
            }
        }
        return null;
    }

    public static void Clear()
    {
        s_pools.Clear();
    }
}
