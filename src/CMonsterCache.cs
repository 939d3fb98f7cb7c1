using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Remembers the monster models (and their hit effects) preloaded for the current level, so that
/// ForceClear can unload them once they are no longer needed (e.g. after a team dungeon pass).
/// </summary>
public class CMonsterCache
{
    private static CMonsterCache s_instance;

    public static CMonsterCache Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new CMonsterCache();
            }
            return s_instance;
        }
    }

    private List<string> m_models = new List<string>();
    private List<string> m_effects = new List<string>();

    public void AddCache(string modelName, List<string> fxNames = null)
    {
        if (!string.IsNullOrEmpty(modelName) && !m_models.Contains(modelName))
        {
            m_models.Add(modelName);
        }
        if (fxNames == null)
        {
            return;
        }
        for (int i = 0; i < fxNames.Count; i++)
        {
            if (!string.IsNullOrEmpty(fxNames[i]) && !m_effects.Contains(fxNames[i]))
            {
                m_effects.Add(fxNames[i]);
            }
        }
    }

    /// <summary>
    /// Unloads every remembered model and effect that has no live instance left, and forgets all
    /// of them.
    /// </summary>
    public void ForceClear()
    {
        for (int i = 0; i < m_models.Count; i++)
        {
            RemoveIfUnused(RessType.RT_MonsterPrefab, m_models[i]);
        }
        for (int i = 0; i < m_effects.Count; i++)
        {
            RemoveIfUnused(RessType.RT_SkillItem, m_effects[i]);
        }
        m_models.Clear();
        m_effects.Clear();
    }

    private static void RemoveIfUnused(RessType type, string name)
    {
        ResourceItem item = ResourceMgr.GetResourceItem(new RessKey(type, name));
        if (item == null || item.m_storgeType == RessStorgeType.RST_Always)
        {
            return;
        }
        for (int i = 0; i < item.m_instanceList.Count; i++)
        {
            if (item.m_instanceList[i] != null)
            {
                return;
            }
        }
        if (item.m_refCount > 0)
        {
            return;
        }
        ResourceMgr.Remove(type, name);
    }
}
