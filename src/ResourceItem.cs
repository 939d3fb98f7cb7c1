using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A loaded resource in ResourceMgr: the source object (in its container), how long it is kept,
/// the instances cloned from it, and for pooled kinds how many instances are alive and how long it
/// has gone unused.
/// </summary>
public class ResourceItem
{
    public OBContainer m_obContainer;

    public RessStorgeType m_storgeType;

    public List<Object> m_instanceList = new List<Object>();

    /// <summary>Live pooled instances made from this resource.</summary>
    public int m_refCount;

    /// <summary>Seconds the resource has had no live instance.</summary>
    public float m_unuseTime;

    public ResourceItem(Object ob, RessStorgeType storgeType)
    {
        m_obContainer = new OBContainer(ob);
        m_storgeType = storgeType;
    }
}
