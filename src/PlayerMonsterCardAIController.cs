/*
 * Card AI for PVP creatures whose side comes from a team. Start marks the controller as PVP,
 * registers it as its Creature's fight logic and turns off root motion before the base start.
 * SetTeam puts the object on the Player or Enemy layer and camp. Target lookups use the opposing
 * auto-focus list: monsters for the own team, players otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerMonsterCardAIController : CardAIController 
{
    public override void Init()
    {
        base.Init();
    }

    void Start()
    {
        m_isPVP = true;
        m_creature = transform.GetComponent<Creature>();
        m_creature.m_fightLogic = this;

        transform.GetComponent<Animator>().applyRootMotion = false;

        base.Start();
    }

	public void SetTeam(PVPTeam team)
	{
		m_PVPTeamID = team;

		if(team == PVPTeam.self)
		{
			WindowRoot.SetLayer(gameObject, LayerMask.NameToLayer("Player"));
			m_mineCampType = FightLogic.EnumCampType.ECT_Player;
		}
		else
		{
			WindowRoot.SetLayer(gameObject, LayerMask.NameToLayer("Enemy"));
			m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
		}
	}

	protected override void InitTarget()
	{
		if(m_PVPTeamID == PVPTeam.self)
        {
			// The first entry of the opposing list becomes both the move target and the cast
			// target, so that list must not be empty here.
			m_targetGB = m_castTarget = CAutoFocusTarget.m_monsterTarget.GetTargetList()[0];
			m_targetCreature = m_castTargetCreature = m_castTarget.GetComponent<Creature>();
			m_targetTrans = m_targetGB.transform;
		}
		else
        {
			m_targetGB = m_castTarget = CAutoFocusTarget.m_playerTarget.GetTargetList()[0];
			m_targetCreature = m_castTargetCreature = m_castTarget.GetComponent<Creature>();
			m_targetTrans = m_targetGB.transform;
		}
	}

	public List<GameObject> GetTargetList()
	{
		if(m_PVPTeamID == PVPTeam.self)
		{
			return CAutoFocusTarget.m_monsterTarget.GetTargetList();
		}
		else
        {
			return CAutoFocusTarget.m_playerTarget.GetTargetList();
		}
	}
}
