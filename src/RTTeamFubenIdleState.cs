/*
 * Idle state for a team-instance monster that scans for something to attack on every update.
 * OnUpdateProcess picks the nearest attackable creature in the team-instance list within the table
 * chaseRange, or at any range when the monster lacks table data, and sets it as the AI target.
 * CheckNextState moves to TeamFubenAttack once a target exists. OnEnter clears the target; when
 * the AI has m_needResetToBornPos set, it also teleports the monster to its born position once and
 * clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class RTTeamFubenIdleState : RTAIBaseState
{
    RTObjectData m_rtObjectData;
    float m_startTime;		// 激活状态的时间，改变目标的timer是以此时间为起始时间

    public RTTeamFubenIdleState(RTObjectAI ctrl)
    {
        m_controller = ctrl;
        m_type = RTObjectAI.StateType.TeamFubenIdle;
        // Object data is cached only for RTMonster creatures; otherwise it stays null and the
        // range limit is skipped.
        RTMonster rtMonster = m_controller.m_creature as RTMonster;
        if (rtMonster != null)
        {
            m_rtObjectData = rtMonster.m_rtObjectData;
        }
    }

    public override RTAIBaseState CheckNextState()
    {       
        if (m_controller.GetTarget() != null)
        {
            return m_controller.GetStateByType(RTObjectAI.StateType.TeamFubenAttack);
        }
        return null;
    }

    public override void OnEnter()
    {
         base.OnEnter();
         m_controller.ResetTarget();
         RTMonsterAI temAI = m_controller as RTMonsterAI;
         if (temAI != null && temAI.m_needResetToBornPos)
         {
             temAI.m_needResetToBornPos = false;
             RTObject rtObject = m_controller.m_creature as RTObject;
             if (rtObject != null && rtObject.m_rtObjectData != null
                 && rtObject.m_rtObjectData.m_tableData != null)
             {
                 zenrelin.RTBornPos bornPos = rtObject.m_rtObjectData.m_tableData.bornPos0;
                hpw = new Vector3(bornPos.x, bornPos.y, bornPos.z);
                 m_controller.m_currentTrans.position = hpw;
             }
         }

    }

    public override void OnLeave() 
    {
        base.OnLeave();
        
    }

    protected override void OnUpdateProcess()
    {
        List<Creature> teamList = RealTimePVPSys.Instance.m_data.GetAllCreatureLsForTeamFubenMonster();
        float minDistance = float.MaxValue;
        Creature minCreature = null;
        for (int i = 0; i < teamList.Count; i++)
        {
            if (teamList[i] != null && TargetSelectSys.CheckTargetCanAttack_Monster(teamList[i].gameObject))
            {
                // Uses full 3D distance without a radius, unlike the attack state. Example:
                // attackable creatures 8 and 12 away with chaseRange 10 yield the one at 8; on a
                // tie the earlier list entry wins.
                float tDistance = Vector3.Distance(m_controller.transform.position, teamList[i].transform.position);
                if (m_rtObjectData == null || m_rtObjectData.m_tableData == null
                    || tDistance < m_rtObjectData.m_tableData.chaseRange)
                {
                    if (tDistance < minDistance)
                    {
                        minDistance = tDistance;
                        minCreature = teamList[i];
                    }
                }
            }
        }

        // When no candidate is found, no target is set.
        if (minCreature != null)
        {
            m_controller.SetCurTarget(minCreature);
        }
    }
}
