/*
 * Gives a monster a skill tree and picks which opening combo it uses. MonsterComboSkill.Init fills
 * a PMonsterSkillSys from server skill data or from a PlayerData tree list, then hands that same
 * instance to CMonsterComboMgr. On its first query the combo manager lazily builds a table of
 * opening combos keyed "weapon_key" from the combo config, filtered by the skill levels in that
 * tree. Each query then picks one combo by skill level, priority, distance and a coin flip.
 * PMonsterSkillSys keeps per-weapon skill trees plus separate QTE and dodge slots, and answers
 * level lookups from them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MonsterComboSkill : MonoBehaviour
{

	public CMonsterComboMgr m_comboMgr = new CMonsterComboMgr();
	public PMonsterSkillSys m_skillMgr = new PMonsterSkillSys();

	public void Init(List<tortador.SkillInfo> skills, PlayerData playerData = null)
	{
		// The tree must be filled before the combo manager uses it, because InitComboDictionary
		// reads skill levels from m_skillMgr only once and caches the result.
		m_skillMgr.Init();
		m_skillMgr.InitPSkill(skills, false, playerData);
		m_comboMgr.m_skillMgr = m_skillMgr;
	}

}

public class CMonsterComboMgr
{
	// combo字典
	Dictionary<string, List<CCombo>> m_comboDictionary = new Dictionary<string, List<CCombo>>();

	/// <summary>
	/// Set once InitComboDictionary has run; RefreshData clears it together with the dictionary so
	/// the table is rebuilt from the current skill tree.
	/// </summary>
	private bool m_hasInit = false;

	/// <summary>
	/// Replaced by MonsterComboSkill.Init with the component's own skill system, so both objects
	/// read the same trees.
	/// </summary>
	public PMonsterSkillSys m_skillMgr = new PMonsterSkillSys();

	/*
		根据武器id 和触发键 找到最符合的那个combo*/
	public CCombo GetComboByWeaponAndKey(int weaponId, string key, float dis)
	{

		// Builds the table on the first call only.
		InitComboDictionary();

		CCombo combo = null;
		string k = weaponId + "_" + key;
		PSkillSys.PSkill skill = m_skillMgr.GetSkillByWeaponAndKey(weaponId, key);
		// Filtering here compares against the skill's m_level, while the table build compared
		// against m_adv; a missing skill counts as 0.
		int skillAdv = skill == null ? 0 : skill.m_level;

		if(m_comboDictionary.ContainsKey(k))
		{
			List<CCombo> list = m_comboDictionary[k];

			for (int i = 0; i < list.Count; ++i)
			{
				CCombo c = list[i];

				// The list is walked in order. The first eligible combo is taken. A later one with
				// higher priority replaces it only if its distance range holds, or always when it
				// has no range. An equal-priority one replaces it with even odds, and a lower one
				// never does. Example: for [A priority 1, B priority 3 range (2,5)], dis 4 gives B
				// and dis 6 keeps A.
				if (skillAdv >= c.m_triggerSkillLevel)
				{
					if (combo == null)
					{
						combo = c;
					}
					else if (c.m_priority > combo.m_priority)
					{
						if (c.m_conditonValue != Vector2.zero)
						{
							// The range is inclusive at both ends; Vector2.zero means the combo
							// has no distance condition.
							if (dis >= c.m_conditonValue.x && dis <= c.m_conditonValue.y)//判断距离
							{
								combo = c;
							}
						}
						else
						{
							if (c.m_nextAttack == null)
							{
								// This writes into the cached CCombo held in the dictionary, so
								// the inherited follow-up stays on it for later calls too.
								c.m_nextAttack = combo.m_nextAttack;//如果下一个不存在，使用默认
							}
							combo = c;
						}
					}
					else if (c.m_priority == combo.m_priority && UnityEngine.Random.Range(0, 2) == 1)
					{
						// Integer Random.Range excludes its maximum, so it yields 0 or 1 and a tie
						// is replaced half the time.
						combo = c;
					}
				}
				
			}
		}

		// Null when the key has no entry or no combo meets the skill level.
		return combo;
	}

	public void RefreshData()
	{
		m_hasInit = false;
		m_comboDictionary.Clear();
		// Rebuilds at once rather than waiting for the next query.
		InitComboDictionary();
	}
	void InitComboDictionary()
	{
		if (m_hasInit)
		{
			return;
		}
		
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		
		if(resSys == null)
		{
			// Fallback for when ResourceSys is not registered with GameRoot: it looks for a scene
			// object with that name, and if none exists GetComponent is called on null and throws.
			resSys = GameObject.Find("ResourceSys").GetComponent<ResourceSys>();
		}

		Dictionary<object, ProtoBuf.IExtensible> resMap = resSys.GetTable<zenrelin.ResComBoList>();
		
		foreach(var kvp in resMap)
		{
			zenrelin.ResCombo resCombo = (zenrelin.ResCombo)kvp.Value;

			// 是否作为起手式
			if(resCombo.Begin == 1)
			{
				string k;// 假技能冒充真的技能名
				int skillId;// 武器id
				// Combos with key "8", "10" or "4" are filed under weapon 0 whatever their
				// NeedWeapon, and their skill is looked up on weapon 0 too, so queries for these
				// keys must pass weaponId 0.
				if ((resCombo.Key == "8") || (resCombo.Key == "10")|| (resCombo.Key == "4"))
				{
					k = "0" + "_" + resCombo.Key;
					skillId = 0;// id等于0
				}
				else
				{
					k = resCombo.NeedWeapon + "_" + resCombo.Key;
					skillId = resCombo.NeedWeapon;
				}
				
				PSkillSys.PSkill skill = m_skillMgr.GetSkillByWeaponAndKey(skillId, resCombo.Key);
				int skillAdv = skill == null ? 0 : skill.m_adv;

				if(m_comboDictionary.ContainsKey(k))
				{
					List<CCombo> list = m_comboDictionary[k];

					// Combos whose trigger level exceeds the current m_adv are left out of the
					// table; since the table is built once, a later level gain only shows after
					// RefreshData.
					CCombo combo = new CCombo(resCombo.ID.ID, resCombo.ID.ComboID, skillAdv);
					if(combo.m_triggerSkillLevel <= skillAdv)
					{
						list.Add(combo);
					}
				}
				else
				{
					// The list for a key is created only once a combo passes the filter, so keys
					// with no eligible combo are absent from the dictionary.
					CCombo c = new CCombo(resCombo.ID.ID, resCombo.ID.ComboID, skillAdv);
					if (c.m_triggerSkillLevel <= skillAdv)
					{
						List<CCombo> l = new List<CCombo>();
						l.Add(c);
						m_comboDictionary.Add(k, l);
					}
				}
			}
		}
		
		// Set even when nothing was added, so an empty result is not re-read until RefreshData.
		m_hasInit = true;
	}

}



public class PMonsterSkillSys : ISystem
{
	/// <summary>
	/// Makes GetUnlockLevel scan the level-up table only once per instance.
	/// </summary>
	private bool is_get_unlock_level = false;

	/// <summary>
	/// Slot indices into index_to_key: 0 to 5 are tree slots, 6 is the QTE slot and 7 the dodge
	/// slot, which are kept outside the trees.
	/// </summary>
	public static int PEERLESS_INDEX = 4;
	public static int PASSIVE_INDEX = 5;
	public static int QTE_INDEX = 6;
    public static int DODGE_INDEX = 7;
    /// <summary>
    /// KeyToIndex searches only the first six entries, so keys "8" and "5" never map to a tree slot
    /// and are routed separately by AddSkill.
    /// </summary>
    public static string[] index_to_key = { "X", "1", "2", "3", "6", "7", "8","5" };
	/// <summary>
	/// One entry per tree slot, filled by GetUnlockLevel; -1 means no level-up row gave that slot a
	/// level.
	/// </summary>
	public int[] skill_unlock_level = { -1, -1, -1, -1, -1, -1 };
    public int[] skill_max_level = { -1, -1, -1, -1, -1, -1 };
    /// <summary>
    /// AddSkill compares the player level against index 0 for QTE and index 1 for dodge, giving
    /// level 1 at or above it and 0 below.
    /// </summary>
    public int[] qte_dodge_unlock_lv = new int[2] ;//0QTE1闪避解锁，1闪避QTE解锁
    private string[] weapon_nameIcon = { "tittle_skill_dd", "tittle_skill_ys", "tittle_skill_sr", "tittle_skill_dd", "tittle_skill_ys", "tittle_skill_sr" };
    private string[] weapon_icon = { "ico_skill_dd", "ico_skill_ys", "ico_skill_sr", "ico_skill_dd", "ico_skill_ys", "ico_skill_sr" };
    public int m_remainSkillPoint;
    public long m_addPointTime;
    public int m_buyTimes;
    public List<PSkillSys.PSkillTree> m_weaponList = new List<PSkillSys.PSkillTree>();
    public PSkillSys.PPSkill m_qteSkill = new PSkillSys.PPSkill();
    public PSkillSys.PPSkill m_dodgeSkill = new PSkillSys.PPSkill();
    public PSkillSys.PSkillTree m_currentTree;
    /// <summary>
    /// A read-once value: GetJustLvlUpedSkillId returns it and resets it to 0, so a second call
    /// returns 0 until the next level-up.
    /// </summary>
    private int m_justLvlUpedSkillId = 0;
    public int GetJustLvlUpedSkillId()
    {
        int skillid = m_justLvlUpedSkillId;
        m_justLvlUpedSkillId = 0;
        return skillid;
    }

    public override void Init()
    {
        base.Init();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    public override void Release()
    {
        base.Release();
    }




    //向ui加入技能
    private void AddSkill(int skill_id, int skill_level, string key)
    {
        bool is_weapon_exsit = false;
        ResourceSys m_sys = GameRoot.GetGameSystem<ResourceSys>();
        // Relies on the "skill_weapon_map" map built in InitPSkill, so AddSkill only works after
        // those GenMap calls.
        zenrelin.ResCombo res_combo = (zenrelin.ResCombo)m_sys.GetEntryFromMap("skill_weapon_map", skill_id);
        zenrelin.ResSkill res_skill = (zenrelin.ResSkill)m_sys.GetEntry<zenrelin.ResSkillList>(skill_id);
		int weapon_id = res_combo.NeedWeapon;
        // QTE and dodge keys give -1 here, but both branches below return before the index is
        // used.
        int skill_index = KeyToIndex(key);
        if (key == index_to_key[QTE_INDEX])//特殊处理QTE
        {
            if (CPlayer.GetSelf().m_level >= qte_dodge_unlock_lv[0])
            {
                m_qteSkill.data = new PSkillSys.PSkill(skill_id, 1, QTE_INDEX,0);
            }
            else
            {
                m_qteSkill.data = new PSkillSys.PSkill(skill_id, 0, QTE_INDEX,0);
            }
            return;
        }
        else if (key == index_to_key[DODGE_INDEX])//特殊处理闪避
        {
            if (CPlayer.GetSelf().m_level >= qte_dodge_unlock_lv[1])
            {
                m_dodgeSkill.data = new PSkillSys.PSkill(skill_id, 1, DODGE_INDEX,0);
            }
            else
            {
                m_dodgeSkill.data = new PSkillSys.PSkill(skill_id, 0, DODGE_INDEX,0);
            }
            return;
        }
      
        //寻找skill应该放置的位置
        for (int i = 0; i < m_weaponList.Count; ++i)
        {
            PSkillSys.PSkillTree weaponTree = m_weaponList[i];
            // Every tree with this weapon id gets the skill in that slot, overwriting whatever was
            // there.
            if (weaponTree.m_id == weapon_id)//如果已经包含
            {
                weaponTree.m_skillList[skill_index].data = new PSkillSys.PSkill(skill_id, skill_level, skill_index,0);
                is_weapon_exsit = true;
            }

        }
        //如果不存在则试图是否能通过，构造后添加
        if (is_weapon_exsit == false)
        {
            PSkillSys.PSkillTree new_weapon = new PSkillSys.PSkillTree(weapon_id);
            // A new tree is kept only when PSkillTree reports it available; otherwise the skill is
            // dropped.
            if (new_weapon.m_available)
            {
                new_weapon.m_skillList[skill_index].data = new PSkillSys.PSkill(skill_id, skill_level, skill_index,0);
                m_weaponList.Add(new_weapon);
            }
        }
    }


    public void RefreshData()
    {
        for (int i = 0; i < m_weaponList.Count; ++i)
        {
            // Each tree recomputes from its skill data; InitPSkill ends with this call in both of
            // its branches.
            m_weaponList[i].UpdateData();
        }
    }

    //初始化解锁等级列表
    void GetUnlockLevel()
    {
        if (is_get_unlock_level == false)
        {
            is_get_unlock_level = true;
        }
        else
        {
            return;
        }
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> skill_table = sys.GetTable<zenrelin.ResPlayerSkillLevelUpList>();
        int max_level_sofar = 0;
        foreach (var data in skill_table)
        {
            zenrelin.PlayerSkillLevelUp skill_level_up = (zenrelin.PlayerSkillLevelUp)(data.Value);
            // Each table row is a player level (its ID) with six slot entries. A slot's unlock
            // level is the ID of the first row, in enumeration order, that gives it a level above
            // 0.
            for (int i = 0; i < 6; ++i)
            {
                if (skill_level_up.skill[i].level > 0 && skill_unlock_level[i] == -1)
                {
                    skill_unlock_level[i] = skill_level_up.ID;
                }
                // max_level_sofar is raised while i is 0, so for i from 1 to 5 the test still
                // passes and all six max levels come from one row, the highest ID seen so far.
                // Example: rows ID 10 then 20 leave row 20's levels.
                if (skill_level_up.ID >= max_level_sofar)
                {
                    max_level_sofar = skill_level_up.ID;
                    skill_max_level[i] = skill_level_up.skill[i].level;
                }
            }

        }
    }

    //技能点协议
    public void SetPoint(tortador.SCSkillUpdataUIRsp body)
    {
        m_remainSkillPoint = body.skillpoint;

        // Turns the relative delay into an absolute time: nextaddsecs 120 at current time 1000
        // gives 1120.
        m_addPointTime = body.nextaddsecs + TimerSys.Instance.GetCurrentDateTime();//转换为时间戳
    }
    public void SendGetSkillpointMsg()//消息
    {
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_UPDATAUI, null,
            (msg) =>
            {
                // Responses without SkillUpdataUIRsp are ignored, and the combat value event fires
                // only after the points are stored.
                if (msg.body != null && msg.body.SkillUpdataUIRsp != null)
                {
                    SetPoint(msg.body.SkillUpdataUIRsp);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.SkillSys);
                }
            }
         );
    }


    /// <summary>
    /// 初始化技能树
    /// </summary>
    /// <param name="skills">Skills.</param>
    public void InitPSkill(List<tortador.SkillInfo> skills, bool is_first, PlayerData playerData = null)
    {
		if (playerData != null) {
			// Adopts the PlayerData list object itself, so later changes to m_weaponList show
			// through playerData too; skills is not read in this branch.
			m_weaponList = playerData.m_skill_tree_list;
		}else{
			List<tortador.SkillInfo> serverSkillList = skills;

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        // These maps back AddSkill and the lookups below: SkillID to combo, (NeedWeapon, Key) to
        // combo IDs, and NeedWeapon to its combos.
        resSys.GenMap<zenrelin.ResComBoList>("skill_weapon_map", "SkillID");
        resSys.GenMap<zenrelin.ResComBoList>("weapon_key_map", "NeedWeapon", "Key");
        resSys.GenMap<zenrelin.ResComBoList>("weapon_map", "NeedWeapon");

        Dictionary<object, ProtoBuf.IExtensible> localMap = resSys.GetTable<zenrelin.ResComBoList>();


        // Each key is a NeedWeapon value and becomes one candidate tree.
        System.Collections.ArrayList keylist = resSys.GetKeysFromMap("weapon_map", null);

        //遍历keylist, 其中N就是技能的NeedWeapon
        bool lastOneFlag = false;

        GetUnlockLevel();

        for (int i = 0; i < keylist.Count; ++i)
        {
            int N = (int)keylist[i];
			for (int j = 0; j < 8; ++j)
            {
                // After the first weapon, slots 6 and 7 (QTE and dodge) are skipped, so they are
                // filled once, from the first weapon key.
                if (j > 5 && lastOneFlag)
                {
                    continue;
                }
                
                int skillLevel = 0;//目前技能等级
                int skillId = 0;
                List<object> listWeaponkeylist = new List<object>();
                zenrelin.ResCombo resCombo = null;

                bool hitFlag = false;

				// QTE candidates are looked up under weapon 0, while dodge candidates use the
				// current weapon.
				listWeaponkeylist = resSys.GetListFromMap("weapon_key_map", j == 6 ? 0 : N, index_to_key[j]);
                if(listWeaponkeylist == null)
                {
                    continue;
                }
                for (int k = 0; k < listWeaponkeylist.Count; ++k)
                {
                    zenrelin.ResComboID resComboID = (zenrelin.ResComboID)listWeaponkeylist[k];
                    zenrelin.ResCombo temp = (zenrelin.ResCombo)resSys.GetEntry<zenrelin.ResComBoList>(resComboID);
                    // The first candidate always sets skillId. For QTE and dodge the loop breaks
                    // there, so they take the first listed combo without checking server data.
                    if (temp.SkillID < skillId || skillId == 0)
                    {
                        skillId = temp.SkillID;
                        resCombo = temp;
                        if (j >= 6)
                        {
                            break;
                        }
                    }
                    // For tree slots the owned skill wins: a candidate whose SkillID is in the
                    // server list is taken with the server level and ends the search. Otherwise
                    // the lowest SkillID seen is added at level 0. Example: candidates 1001 and
                    // 1003, with the server owning 1003 at level 4, give 1003 level 4; with no
                    // match they give 1001 level 0.
                    for (int m = 0; m < serverSkillList.Count; ++m)
                    {
                        tortador.SkillInfo serverSkill = serverSkillList[m];
                        if (serverSkill.id == temp.SkillID)
                        {
                            resCombo = temp;
                            skillLevel = serverSkill.lev;
                            hitFlag = true;
                            break;
                        }
                    }
                    if (hitFlag)
                    {
                        break;
                    }
                }

                AddSkill(resCombo.SkillID, skillLevel, index_to_key[j]);
            }
            lastOneFlag = true;
        }
		}

        RefreshData();
    }

    private int KeyToIndex(string key)
    {
        // Covers tree slots 0 to 5 only and returns -1 for any other key.
        for (int i = 0; i < 6; ++i)
        {
            if (key == index_to_key[i])
            {
                return i;
            }
        }
        return -1;
    }

    public void SkillLevelUp(tortador.SCLevupSkillRsp body)
    {
        // Works on m_currentTree, which must be assigned before this call. Each slot matching the
        // id gets a new PSkill at the server level, and skill points are re-requested.
        for (int i = 0; i < m_currentTree.m_skillList.Length; ++i)
        {
            PSkillSys.PPSkill skill = m_currentTree.m_skillList[i];
            if (skill.data != null && skill.data.m_id == body.id)
            {
                m_justLvlUpedSkillId = body.id;
                skill.data = new PSkillSys.PSkill(skill.data.m_id, body.lev, skill.data.m_index,0);

                SendGetSkillpointMsg();//申请技能点
            }
        }
    }

    //返回可用技能人士指针
    public PSkillSys.PSkill GetSkillById(int id)
    {
        // Searches only m_currentTree, not m_weaponList or the QTE and dodge slots.
        for (int i = 0; i < m_currentTree.m_skillList.Length; ++i)
        {
            PSkillSys.PPSkill skill = m_currentTree.m_skillList[i];
            if (skill.data != null && skill.data.m_id == id)
            {
                return skill.data;
            }
        }
        return null;
    }

    //查询技能的等级
    public int GetSkillLvById(int id)
    {
        // The current main weapon set id picks the tree; if several trees share it, the last one
        // wins.
        int res_combo_id = EquipSys.Instance.GetCurMainWeaponSet();
        PSkillSys.PSkillTree curTree = null;
        for (int i = 0; i < m_weaponList.Count; ++i)
        {
            PSkillSys.PSkillTree weaponTree = m_weaponList[i];
            if (weaponTree.m_id == res_combo_id)
            {
                curTree = weaponTree;
            }
        }

        //有可能没有curTree

        if (curTree == null)
        {
            // Returns 0 before the QTE, dodge or config fallback checks, so those are reached only
            // while a matching tree exists.
            return 0;
        }

        for (int i = 0; i < curTree.m_skillList.Length; ++i)
        {
            PSkillSys.PPSkill skill = curTree.m_skillList[i];
            if (skill.data != null && skill.data.m_id == id)
            {
                return skill.data.m_level;
            }
        }

        //QTE
        if (m_qteSkill.data != null && m_qteSkill.data.m_id == id)
        {
            return m_qteSkill.data.m_level;
        }
        if (m_dodgeSkill.data != null && m_dodgeSkill.data.m_id == id)
        {
            return m_dodgeSkill.data.m_level;
        }
        ResourceSys resouceSys = GameRoot.GetGameSystem<ResourceSys>();
        // Fallback: gets the skill's weapon and key from config and searches that weapon's tree.
        zenrelin.ResCombo combo = (zenrelin.ResCombo)resouceSys.GetEntryFromMap("skill_weapon_map", id);

        if (combo == null)
        {
            return 0;
        }

        PSkillSys.PSkill skillData = GetSkillByWeaponAndKey(combo.NeedWeapon, combo.Key);

        if (skillData == null)
        {
            return 0;
        }
        
        return skillData.m_level;
    }
    
    public PSkillSys.PSkill GetSkillByWeaponAndKey(int weapon,string key)
    {
        for (int i = 0; i < m_weaponList.Count; ++i)
        {
            PSkillSys.PSkillTree weaponTree = m_weaponList[i];
            if (weaponTree.m_id == weapon)
            {
                for (int j = 0; j < weaponTree.m_skillList.Length; ++j)
                {
                    PSkillSys.PPSkill skill = weaponTree.m_skillList[j];
                    // The scan stops with null at the first slot whose data is null, so later
                    // slots in that tree are not searched.
                    if (skill.data == null)
                    {
                        return null;
                    }
                    if (skill.data.m_key == key)
                    {
                        return skill.data;
                    }
                }
            }
        }
        return null;
    }

    public int GetWeaponLevelById(int id)
    {
        for (int i = 0; i < m_weaponList.Count; ++i)
        {
            PSkillSys.PSkillTree weaponTree = m_weaponList[i];
            if (weaponTree.m_id == id)
            {
                // The first tree with the id wins; returns 0 when no tree has it.
                return weaponTree.m_level;
            }
        }
        return 0;
    }

}
