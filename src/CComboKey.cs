/*
 * Lets dictionaries find cached combos by combo id, combo index and skill level, and cached skills
 * by skill id and level. Each class has a no-argument constructor plus Init so it can be reused
 * from the object pool, and both compare by field values.
 */
using UnityEngine;
/// <summary>
/// 资源实体申明
/// </summary>
public class CComboKey
{
	public int m_id;
	public int m_comboIndex;
	public int m_currentSkillLevel;
	public CComboKey()
	{

	}
	public CComboKey(int id, int comboIndex, int currentSkillLevel)
	{
		Init(id, comboIndex, currentSkillLevel);
	}

	public void Init(int id, int comboIndex, int currentSkillLevel)
	{
		m_id = id;
		m_comboIndex = comboIndex;
		m_currentSkillLevel = currentSkillLevel;
	}

	public override int GetHashCode()
	{
		// Example: id 5, index 2 and level 3 give 50000 + 2000 + 3 = 52003. Distinct keys can
		// share a hash, and Equals then compares all three fields.
		return m_id * 10000 + m_comboIndex * 1000 + m_currentSkillLevel;
	}

	public bool Equals(CComboKey obj)
	{
		return obj.m_id == m_id && obj.m_comboIndex == m_comboIndex && obj.m_currentSkillLevel == m_currentSkillLevel;
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
			return false;
		CComboKey combo = obj as CComboKey;
		if (combo == null)
			return false;

		return Equals(combo);
	}
}

public class CSkillKey
{
	public int m_id;
	public int m_level;
	public CSkillKey()
	{
	}
	public CSkillKey(int id, int level)
	{
		Init(id, level);
	}

	public void Init(int id, int level)
	{
		m_id = id;
		m_level = level;
	}

	public override int GetHashCode()
	{
		// Example: id 12 at level 4 gives 12004.
		return m_id * 1000 + m_level;
	}

	public bool Equals(CSkillKey obj)
	{
		return obj.m_id == m_id && obj.m_level == m_level;
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
			return false;
		CSkillKey combo = obj as CSkillKey;
		if (combo == null)
			return false;

		return Equals(combo);
	}
}
