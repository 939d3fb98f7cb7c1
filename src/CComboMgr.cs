/*
 * Caches combo steps and skills in static dictionaries and chooses which combo starts for a weapon
 * and input key. InitComboMap builds every step from the combo table once, then links next steps
 * in a second pass; GetCombValue finds nothing before it runs. InitComboDictionary groups the
 * starting steps a skill tree can use under a name and a weapon-key string. GetComboByWeaponAndKey
 * fills its group on demand and picks by level, priority, distance and a coin flip. Reset,
 * RefreshData and the Remove methods drop groups so they are rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class CComboMgr
{
    // Cache
    static Dictionary<string, Dictionary<string, List<CCombo>>> m_comboDictionary
        = new Dictionary<string, Dictionary<string, List<CCombo>>>();

    /// <summary>
    /// Steps keyed by combo id, combo index and the skill level stored in the table row. Only
    /// InitComboMap adds to this map.
    /// </summary>
    private static Dictionary<CComboKey, CCombo> m_comboMap = new Dictionary<CComboKey, CCombo>();
    /// <summary>
    /// Skill entries keyed by id and level. GetOrAddCSkillValue hands out clones of these entries,
    /// not the entries themselves.
    /// </summary>
    static Dictionary<CSkillKey, CSkill> m_skillMap = new Dictionary<CSkillKey, CSkill>();

    /// <summary>
    /// Marks that the "self" group is built. Other names count as built when their key exists in
    /// m_comboDictionary.
    /// </summary>
    public static bool  m_hasInit = false;
    static bool m_hasInitComboMap = false;

    public static void InitComboMap()
    {
        if (m_hasInitComboMap)
        {
            return;
        }

        m_hasInitComboMap = true;
        var temp_list = new List<CComboKey>();
        foreach (var pair in ResourceSys.Instance.GetTable<ResComBoList>())
        {
            var value = (ResCombo)pair.Value;

            // When a key's triple is already present, it is not added and the step built for it is
            // dropped, so the first row for a triple wins.
            var key = ObjectPool.PopObject<CComboKey>();
            key.Init(value.ID.ID, value.ID.ComboID, value.SkillLevel);

            CCombo combo = new CCombo(value.ID.ID, value.ID.ComboID, value.SkillLevel);

            if (!m_comboMap.ContainsKey(key))
            {
                m_comboMap.Add(key, combo);
                temp_list.Add(key);
            }
        }

        // Linking waits until every step is in the map, because InitNextAttack finds other steps
        // through GetCombValue.
        for (int i = 0; i < temp_list.Count; i++)
        {
            m_comboMap[temp_list[i]].InitNextAttack();
        }

        temp_list.Clear();
    }

     static public void Reset()
    {
        m_comboDictionary.Clear();
        m_hasInit = false;

        // Keys and stored skills go back to the pool before the map is cleared, so later
        // GetOrAddCSkillValue calls build new entries.
        foreach (var pair in m_skillMap)
        {
            ObjectPool.PushObject(pair.Key);
            ObjectPool.PushObject(pair.Value);
        }
        m_skillMap.Clear();
    }

    static public CCombo GetCombValue(int id, int comboIndex, int currentSkillLevel)
    {
        CCombo combo = null;

        // A new key is built on each call. The lookup works by value because CComboKey overrides
        // Equals and GetHashCode. The result is null when no step has that exact level.
        CComboKey key = new CComboKey(id, comboIndex, currentSkillLevel);
        if (m_comboMap.ContainsKey(key))
        {
            combo = m_comboMap[key];
        }

        return combo;
    }

    static public CSkill GetOrAddCSkillValue(int id, int level = 0)
    {
        CSkill temp = null;
        // On a hit, the pooled key is returned to the pool and a clone of the stored skill is
        // handed out. On a miss, the key stays in the map with temp.Clone() as its value, and temp
        // itself is returned.
        CSkillKey key = ObjectPool.PopObject<CSkillKey>();
        key.Init(id, level);
        if (m_skillMap.ContainsKey(key))
        {
            temp = m_skillMap[key].Clone();
            ObjectPool.PushObject(key);
        }
        else
        {
            temp = ObjectPool.PopObject<CSkill>();
            temp.Init(id, level);
            m_skillMap.Add(key, temp.Clone());
        }

        return temp;
    }

    static public CCombo GetComboByWeaponAndKey(List<PSkillSys.PSkillTree> skill_tree_list,int weaponId, string key, float dis = 0f, string name = "self", bool isInAssaultCD = false)
    {
        // Builds the named group first if it is missing. A non-self group that already exists is
        // kept as it was built.
        InitComboDictionary(skill_tree_list, name);

        CCombo ret = null;
        string keyStr = weaponId + "_" + key;

        var skill = PSkillSys.Instance.GetSkillByWeaponAndKey(skill_tree_list, weaponId, key);
        // A skill found at level 0 blocks the key completely. A missing skill goes on with
        // advancement 0.
        if (skill != null && skill.m_level == 0)
        {
            return ret;
        }
        int adv = skill == null ? 0 : skill.m_adv;

        if (m_comboDictionary.ContainsKey(name) && m_comboDictionary[name].ContainsKey(keyStr))
        {
            List<CCombo> comboList = m_comboDictionary[name][keyStr];
            for (int i = 0; i < comboList.Count; i++)
            {
                CCombo item = comboList[i];
                // Only steps whose required level is at most the advancement count. The first one
                // is taken. A later step replaces it only with higher priority, and a conditioned
                // step only outside monster standby, outside assault cooldown and with dis inside
                // [x, y]. Example: with x 2 and y 5, dis 3 qualifies and dis 6 does not.
                if (adv >= item.m_triggerSkillLevel)
                {
                    if (ret == null)
                    {
                        ret = item;
                    }
                    else
                    {
                        if (item.m_priority > ret.m_priority)
                        {
                            if (item.m_conditonValue != Vector2.zero)
                            {
                                if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_MonsterStandBy)
                                {
                                    if (dis >= item.m_conditonValue.x
                                        && dis <= item.m_conditonValue.y && !isInAssaultCD)
                                    {
                                        ret = item;
                                    }
                                }
                            }
                            else
                            {
                                ret = item;
                            }
                        }
                        else if (item.m_priority == ret.m_priority)
                        {
                            // The int overload of Random.Range returns 0 or 1, so a tied later
                            // step replaces the pick half the time. Ties skip the distance check.
                            if (UnityEngine.Random.Range(0, 2) == 1)
                            {
                                ret = item;
                            }
                        }
                    }
                }
            }
        }
        return ret;
    }
    
    /// <summary>
    /// 移除1v1，3v3技能列表
    /// </summary>
    static public void RemoveOtherCombo()
    {
        // Keys are collected first because removing from a dictionary while enumerating it throws.
        List<string> keysToRemove = new List<string>();
        foreach (var pair in m_comboDictionary)
        {
            if (pair.Key != "self")
            {
                keysToRemove.Add(pair.Key);
            }
        }

        for (int i = 0; i < keysToRemove.Count; i++)
        {
            m_comboDictionary.Remove(keysToRemove[i]);
        }
    }

    /// <summary>
    /// 移除对应技能列表
    /// </summary>
    static public void RemoveComboByName(string name)
    {
        if (m_comboDictionary.ContainsKey(name))
        {
            m_comboDictionary.Remove(name);
        }
    }

    /// <summary>
    /// 内存回收,这个方法没使用，暂时保留
    /// </summary>
    private static void RecoveryData(Dictionary<string, List<CCombo>> dic)
    {
        foreach (List<CCombo> comboList in dic.Values)
        {
            for (int i = 0, imax = comboList.Count; i < imax; i++)
            {
                CCombo ccombo = comboList[i];
                if (ccombo != null)
                {
                    RecoverySingleCombo(ccombo);
                }
            }
        }
    }
    private static void RecoverySingleCombo(CCombo ccombo)
    {
        ccombo.m_nextAttack = null;
        ObjectPool.PushObject(ccombo);
    }


    /// <summary>
    /// 刷新内存（目前用在进化时刷新内存）
    /// </summary>
    static public void RefreshData(List<PSkillSys.PSkillTree> skill_tree_list = null)
    {
        // Clearing the flag makes InitComboDictionary empty and refill the self group.
        m_hasInit = false;
        if (skill_tree_list == null)//使用数据系统里的技能树
        {
            InitComboDictionary(PSkillSys.Instance.m_weaponList, "self");
        }
        else//使用指定的技能树
        {
            InitComboDictionary(skill_tree_list, "self");
        }
    }

    static public CCombo GetComboBySkillLs(List<PSkillSys.PSkillTree> skillTree, int weaponSet, string key)
    {
        // Without a skill tree, the level defaults to 1. With one, it is the found skill's level,
        // or 0 when no skill is found.
        int skillAdv = 1;

        if (skillTree != null)
        {
            var skill = PSkillSys.Instance.GetSkillByWeaponAndKey(skillTree, weaponSet, key);
            skillAdv = skill == null ? 0 : skill.m_level;
        }

        var resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        var comboResList = resourceSys.GetTable<ResComBoList>();

        var rowEnumerator = comboResList.GetEnumerator();
        CCombo retCombo = null;
        while (rowEnumerator.MoveNext())
        {
            ResCombo resCombo = (ResCombo)rowEnumerator.Current.Value;

            // Reads the table directly instead of the caches, building a pooled step for each
            // starting row that matches key and weapon. The first match is kept whatever it needs.
            // A later match replaces it only if its required level is within skillAdv and higher
            // than the current pick's. Example: with skillAdv 3 and matches needing 1, 3 and 4,
            // the pick goes from 1 to 3 and 4 is skipped.
            if (resCombo.Begin == 1)
            {
                if (resCombo.Key != key)
                    continue;
                if (resCombo.NeedWeapon == weaponSet)
                {
                    var combo = ObjectPool.PopObject<CCombo>();
                    combo.Init(resCombo.ID.ID, resCombo.ID.ComboID, skillAdv);

                    if (retCombo == null)   //第一个必然满足
                    {
                        retCombo = combo;
                    }
                    else if (combo.m_triggerSkillLevel <= skillAdv && combo.m_triggerSkillLevel > retCombo.m_triggerSkillLevel)
                    {
                        retCombo = combo;
                    }
                }
                
            }
        }
        return retCombo;
    }

    static void InitComboDictionary(List<PSkillSys.PSkillTree> skill_tree_list, string name = "self")
    {
        // Self is rebuilt only after Reset or RefreshData clears m_hasInit. Any other name is
        // rebuilt only after its group has been removed.
        if (m_hasInit && name == "self" || m_comboDictionary.ContainsKey(name) && name != "self")
        {
            return;
        }

        var resourceSys = ResourceSys.Instance;
        var comboResList = resourceSys.GetTable<ResComBoList>();

        // Only self can get here with an existing group. Its key lists are emptied in place before
        // refilling.
        if (m_comboDictionary.ContainsKey(name))
        {
            m_comboDictionary[name].Clear();
        }

        var rowEnumerator = comboResList.GetEnumerator();
        while (rowEnumerator.MoveNext())
        {
            ResCombo resCombo = (ResCombo)rowEnumerator.Current.Value;
             
            if (resCombo.Begin == 1)
            {
                string key = "";
                int weaponId = 0;

                // Keys "8", "10" and "4" are grouped under weapon 0 whatever weapon the row needs,
                // so GetComboByWeaponAndKey finds them only with weaponId 0.
                if (resCombo.Key == "8" || resCombo.Key == "10" || resCombo.Key == "4")
                {
                    key = "0_" + resCombo.Key;
                    weaponId = 0 ;
                }
                else
                {
                    key = resCombo.NeedWeapon + "_" + resCombo.Key;
                    weaponId = resCombo.NeedWeapon;
                }

                var skill = PSkillSys.Instance.GetSkillByWeaponAndKey(skill_tree_list, weaponId, resCombo.Key);
                int adv = skill == null ? 0 : skill.m_adv;
                // The step comes from the InitComboMap cache at the tree's advancement, so the row
                // is kept only if the map holds that exact id, index and level triple.
                CCombo combo = GetCombValue(resCombo.ID.ID, resCombo.ID.ComboID, adv);
                if (combo != null && combo.m_triggerSkillLevel <= adv)
                {
                    if (m_comboDictionary.ContainsKey(name))
                    {
                        if (m_comboDictionary[name].ContainsKey(key))
                        {
                            m_comboDictionary[name][key].Add(combo);
                        }
                        else
                        {
                            List<CCombo> comboList = new List<CCombo>();
                            comboList.Add(combo);
                            m_comboDictionary[name].Add(key, comboList);
                        }
                    }
                    else
                    {
                        Dictionary<string, List<CCombo>> comboDic = new Dictionary<string, List<CCombo>>();
                        List<CCombo> comboList = new List<CCombo>();
                        comboList.Add(combo);
                        comboDic.Add(key, comboList);
                        m_comboDictionary.Add(name, comboDic);
                    }
                }
            }
        }

        // Only self sets the flag. Other names rely on their dictionary key being present.
        if (name == "self") { m_hasInit = true; }

    }
}
