using UnityEngine;

/// <summary>
/// One instance of a loaded resource: the key it was made from and its GameObject. Pooled kinds
/// (ResourceMgr.IsNeedFreeRessType) go back to the ResourceAdaptImp pool when destroyed; other
/// kinds are destroyed outright.
/// </summary>
public class InstanceObject
{
    public RessKey m_ressKey;

    public GameObject m_GameObject;

    public InstanceObjectState m_state = InstanceObjectState.Active;

    public InstanceObject()
    {
    }

    public InstanceObject(RessType ressType, string ressName, GameObject gb)
    {
        m_ressKey = new RessKey(ressType, ressName);
        m_GameObject = gb;
    }

    /// <summary>
    /// Gives the instance back: to the pool for pooled kinds, otherwise the GameObject is destroyed.
    /// </summary>
    public void Destroy()
    {
        if (m_ressKey != null && ResourceMgr.IsNeedFreeRessType(m_ressKey.m_type))
        {
            ResourceAdaptImp.Instance.DestroyInstance(this);
            return;
        }
        if (m_GameObject != null)
        {
            Object.Destroy(m_GameObject);
            m_GameObject = null;
        }
        m_state = InstanceObjectState.Inactive;
    }
}
