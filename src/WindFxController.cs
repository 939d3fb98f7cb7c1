/*
 * Applies one circular area hit through the owner's fight logic, centred on the "Effect" child,
 * for the first living creature reported by HandleSkillDamage. m_isDamgeDone then blocks further
 * hits until the object is enabled again.
 */
using UnityEngine;

public class WindFxController : AttackItemCtrl
{
	Transform m_trans;
	Transform m_skillTrans;
	private bool m_isDamgeDone;
    public string m_targetFxName;
    public int m_targetSkillLevel = 0;
	
	void Start()
	{
		base.Start();
		m_trans = transform;
		m_skillTrans = TortaDorUITools.GetTrans(m_trans,"Effect");
		m_isDamgeDone = false;
	}

	void OnEnable()
	{
		m_isDamgeDone = false;
	}

	public void HandleSkillDamage(GameObject hitObject)
	{
		if(!m_isDamgeDone)
		{
			Creature creature = hitObject.GetComponent<Creature>();
			// Hits with no Creature, or with a dead one of any kind, are ignored without using up
			// the single hit.
			if(creature == null || creature.CreatureState == Creature.CreatureGameState.CGS_Death)
			{
				return;
			}
			if(m_fightLogicScript != null && m_fightLogicScript.transform != null)
			{
				m_creatureRotation = m_fightLogicScript.transform.localEulerAngles;
				m_creaturePos = m_fightLogicScript.transform.position;
			}
			m_fightLogicScript.HandleCircleSkillDamage(m_skillTrans, m_damageRadius, 0, m_skillId);
			m_isDamgeDone = true;
		}
	}
}
