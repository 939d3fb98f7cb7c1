/*
 * Holds one step of a combo chain, read from the combo table by combo id and combo index. Init
 * copies the row's fields, fetches the step's skill through CComboMgr.GetOrAddCSkillValue and
 * takes its starting total time from that skill. InitNextAttack runs after the steps exist,
 * linking the next step through CComboMgr.GetCombValue and adding that step's time. Clone copies
 * every field into a pooled instance.
 */
using UnityEngine;

public class CCombo
{
	/// <summary>
	/// Distance window for the step: x is the minimum and y the maximum after VALUE_RATIO scaling.
	/// It stays zero, which CComboMgr reads as no condition, unless the row holds exactly two
	/// condition values.
	/// </summary>
	public Vector2 m_conditonValue;
	public int m_id { get; private set; }
	public int m_comboIndex { get; private set; }
	public int m_skillID { get; private set; }
	public CSkill m_skill { get; private set; }
	//需求武器ID
	public int m_weaponID { get; private set; }
	//触发CDKEY
	public string m_triggerKey { get; private set; }
	public bool m_isRoot { get; private set; }
	//优先级
	public int m_priority { get; private set; }
	//下一继续攻击招式
	public int m_nextAttackIndex { get; private set; }
	//下一继续攻击招式
	public CCombo m_nextAttack { get; set; }
	//触发技能等级
	public int m_triggerSkillLevel { get; private set; }
	//总时间
	public float m_totalTime { get; private set; }
	//派系等级
	public int m_level { get; private set; }
	//CD KEY
	public int m_clientKey { get; private set; }
	// 清楚CDKEY个数
	public int m_iscleanKey = -1;
	public CCombo()
	{

	}
	public CCombo(int id, int comboIndex, int currentSkillLevel)
	{
		Init(id, comboIndex, currentSkillLevel);
	}

	public void Init(int id, int comboIndex, int currentSkillLevel)
	{
		// When no row matches, Init returns early and every field keeps its earlier or default
		// value.
		zenrelin.ResCombo res_combo = (zenrelin.ResCombo)ResourceSys.Instance.GetEntry<zenrelin.ResComBoList>(new zenrelin.ResComboID(id, comboIndex));
		if(res_combo == null)
			return;
		m_id = res_combo.ID.ID;
		m_comboIndex = res_combo.ID.ComboID;
		m_skillID = res_combo.SkillID;
		m_skill = CComboMgr.GetOrAddCSkillValue(m_skillID , currentSkillLevel);
		m_weaponID = res_combo.NeedWeapon;
		m_triggerKey = res_combo.Key;
		m_isRoot = res_combo.Begin == 1;
		m_priority = res_combo.Priority;
		m_triggerSkillLevel = res_combo.SkillLevel;
		m_nextAttackIndex = res_combo.NextSkill;
		m_totalTime = m_skill.m_hardTime.y;
		m_level = res_combo.Level;
		m_iscleanKey = res_combo.Iscleankey;
		if (res_combo.Conditon.Count == 2)
		{
			m_conditonValue = TortaDorTools.ListToVect2(res_combo.Conditon);
			m_conditonValue.x *= Constants.VALUE_RATIO;
			m_conditonValue.y *= Constants.VALUE_RATIO;
		}

	}

	public void InitNextAttack()
	{
		if (m_nextAttackIndex != 0)
		{
			// The next step is looked up at this step's own skill level, so it is found only if
			// the combo map holds that exact id, index and level.
			CCombo temp = CComboMgr.GetCombValue(m_id, m_nextAttackIndex, m_skill.m_level);
			if (temp != null && m_skill.m_level >= temp.m_triggerSkillLevel)//只有达到技能id基础上的要求，才可达到继续攻击的条件
			{
				m_nextAttack = temp;
				// With 0.5 here and 0.8 on the next step, this becomes 1.3. The 0.8 includes later
				// steps only if the next step's InitNextAttack ran first.
				m_totalTime += m_nextAttack.m_totalTime;
				// For a charge skill, every skill further down the linked chain is flagged for
				// charge damage.
				if(m_skill.m_chargeSkillType)//蓄力技能设置伤害
				{
					CCombo free = m_nextAttack;
					while (free != null)
					{
						(free.m_skill).m_isChargeSkillDamage = true;
						free = free.m_nextAttack;
					}
				}
				
			}
		}
	}

	public void SetClientKey(int key)
	{
		m_clientKey = key;
	}

	public CCombo Clone()
	{
		CCombo comb = ObjectPool.PopObject<CCombo>();
		comb.m_id = m_id;
		comb.m_comboIndex = m_comboIndex;
		comb.m_skillID = m_skillID;
		// The copy shares m_skill and m_nextAttack with this step, so changes to those objects
		// show through both.
		comb.m_skill = m_skill;
		comb.m_weaponID = m_weaponID;
		comb.m_triggerKey = m_triggerKey;
		comb.m_isRoot = m_isRoot;
		comb.m_priority = m_priority;
		comb.m_triggerSkillLevel = m_triggerSkillLevel;
		comb.m_nextAttackIndex = m_nextAttackIndex;
		comb.m_totalTime = m_totalTime;
		comb.m_level = m_level;
		comb.m_iscleanKey = m_iscleanKey;
		comb.m_nextAttack = m_nextAttack;
		comb.m_totalTime = m_totalTime;
		comb.m_conditonValue = m_conditonValue;
		comb.m_clientKey = m_clientKey;
		return comb;
	}
}
