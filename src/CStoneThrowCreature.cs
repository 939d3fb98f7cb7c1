/*
 * Sets up a monster-backed creature: it stores the monster data, starts idle and initialises the
 * AI controller.
 */
using UnityEngine;


public class CStoneThrowCreature : Creature
{
	public MonsterData m_monsterData;


    public void Init(MonsterData monsterData)
    {
        m_creatureData = monsterData;
		m_monsterData = monsterData;
        m_creatureGameState = CreatureGameState.CGS_Idle;
        if (m_animMgr != null)
        {
            m_animMgr.PlayIdle(1.0f);
        }
        if (m_fightLogic != null)
        {
            ((AIController)m_fightLogic).Init();
        }
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }
    }

}
