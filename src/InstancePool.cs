using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 实例池: keeps the instances given back (inactive) by resource key so the next load reuses one
/// instead of making a new one. The owner (ResourceAdaptImp) says how instances are made,
/// destroyed, reused and put away.
/// </summary>
public class InstancePool
{
    private class PooledInstance
    {
        public InstanceObject m_instance;
        public float m_recycleTime;
    }

    private int m_maxCacheNum = 0;
    private Func<RessKey, InstanceObject> m_createCB;
    private Action<InstanceObject, bool> m_destroyCB;
    private Action<InstanceObject> m_reuseCB;
    private Action<InstanceObject> m_recycleCB;

    private Dictionary<RessKey, List<PooledInstance>> m_inactiveDic = new Dictionary<RessKey, List<PooledInstance>>();

    /// <summary>
    /// maxCacheNum is the most instances kept per key (0: none are kept, each one given back is
    /// destroyed).
    /// </summary>
    public void Init(int maxCacheNum, Func<RessKey, InstanceObject> createCB, Action<InstanceObject, bool> destroyCB,
        Action<InstanceObject> reuseCB, Action<InstanceObject> recycleCB)
    {
        m_maxCacheNum = maxCacheNum;
        m_createCB = createCB;
        m_destroyCB = destroyCB;
        m_reuseCB = reuseCB;
        m_recycleCB = recycleCB;
    }

    /// <summary>
    /// An instance of key: a kept one when there is one (unless forceInit), else a new one.
    /// </summary>
    public InstanceObject LoadInstanceObject(RessKey key, bool forceInit = false)
    {
        List<PooledInstance> list;
        if (!forceInit && m_inactiveDic.TryGetValue(key, out list))
        {
            while (list.Count > 0)
            {
                PooledInstance pooled = list[list.Count - 1];
                list.RemoveAt(list.Count - 1);
                // Skips instances destroyed while they were kept.
                if (pooled.m_instance.m_GameObject != null)
                {
                    if (m_reuseCB != null)
                    {
                        m_reuseCB(pooled.m_instance);
                    }
                    return pooled.m_instance;
                }
            }
        }
        return m_createCB == null ? null : m_createCB(key);
    }

    /// <summary>
    /// Gives an instance back: kept for reuse, or destroyed when forceDestroy is set or the key
    /// already keeps as many as it may.
    /// </summary>
    public void UnloadInstanceObject(RessKey key, InstanceObject instanceObject, bool forceDestroy = false, bool immediate = false)
    {
        if (instanceObject == null)
        {
            return;
        }

        List<PooledInstance> list;
        if (!m_inactiveDic.TryGetValue(key, out list))
        {
            list = new List<PooledInstance>();
            m_inactiveDic.Add(key, list);
        }

        // The same object given back twice is kept once.
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].m_instance.m_GameObject == instanceObject.m_GameObject)
            {
                return;
            }
        }

        if (forceDestroy || list.Count >= m_maxCacheNum)
        {
            if (m_destroyCB != null)
            {
                m_destroyCB(instanceObject, immediate);
            }
            return;
        }

        if (m_recycleCB != null)
        {
            m_recycleCB(instanceObject);
        }
        PooledInstance pooled = new PooledInstance();
        pooled.m_instance = instanceObject;
        pooled.m_recycleTime = Time.realtimeSinceStartup;
        list.Add(pooled);
    }

    /// <summary>
    /// Destroys the kept instances that have not been reused for maxCacheTime seconds.
    /// </summary>
    public void DestroyInstanceObjectByTime(float maxCacheTime)
    {
        float now = Time.realtimeSinceStartup;
        foreach (List<PooledInstance> list in m_inactiveDic.Values)
        {
            for (int i = list.Count - 1; i >= 0; --i)
            {
                if (now - list[i].m_recycleTime >= maxCacheTime)
                {
                    InstanceObject instance = list[i].m_instance;
                    list.RemoveAt(i);
                    if (m_destroyCB != null)
                    {
                        m_destroyCB(instance, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Destroys the kept instances of every key not in saveRessDic.
    /// </summary>
    public void SoftClear(Dictionary<RessKey, ResourceItem> saveRessDic)
    {
        List<RessKey> removeKeys = new List<RessKey>();
        foreach (KeyValuePair<RessKey, List<PooledInstance>> kv in m_inactiveDic)
        {
            if (saveRessDic != null && saveRessDic.ContainsKey(kv.Key))
            {
                continue;
            }
            for (int i = 0; i < kv.Value.Count; ++i)
            {
                if (m_destroyCB != null)
                {
                    m_destroyCB(kv.Value[i].m_instance, true);
                }
            }
            removeKeys.Add(kv.Key);
        }
        for (int i = 0; i < removeKeys.Count; ++i)
        {
            m_inactiveDic.Remove(removeKeys[i]);
        }
    }
}
