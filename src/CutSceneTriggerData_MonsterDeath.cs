/*
 * Monster-death trigger built from either ids or names. Each constructor fills only its own list,
 * in argument order, and leaves the other list null; both set m_type to MonsterDeath.
 */
using System.Collections.Generic;

public class CutSceneTriggerData_MonsterDeath : CutSceneTriggerData {
	public List<string> m_names;
	public List<int> 	m_ids;
	
	public CutSceneTriggerData_MonsterDeath(params int[] ids)
	{
		m_ids 	= new List<int>();
		for(int i = 0; i < ids.Length; i++)
			m_ids.Add(ids[i]);		
		
		m_type  = CutSceneTriggerType.MonsterDeath;
	}
	public CutSceneTriggerData_MonsterDeath(params string[] names)
	{
		m_names = new List<string>();
		for(int i = 0; i < names.Length; i++)
			m_names.Add(names[i]);
		
		m_type  = CutSceneTriggerType.MonsterDeath;		
	}
}
