/*
 * AI state that walks the creature back to the first born position in its table data, then hands
 * over to TeamFubenIdle in team-instance scenes or Idle elsewhere. OnEnter clears the target and
 * starts the move, and each update restarts it if the creature dropped to Idle before arriving.
 * CheckNextState snaps the creature onto the exact spot once IsGetPosition reports arrival along
 * the stored direction.
 */
using UnityEngine;

public class RTReturnState : RTAIBaseState
{
    Vector3 m_bornPos = Vector3.zero;
    Vector3 m_moveDirection = Vector3.zero;

    public RTReturnState(RTObjectAI ctrl)
    {
        m_controller = ctrl;
        m_type = RTObjectAI.StateType.Return;
    }

    RTObjectAI.StateType GetCurIdleType()
    {
        RTObject rtObject = m_controller.m_creature as RTObject;
        if (rtObject != null && rtObject.m_rtObjectData != null
            && rtObject.m_rtObjectData.m_rtObjectSceneType == RTObjectData.RTObjectSceneType.TeamFuben)
        {
            return RTObjectAI.StateType.TeamFubenIdle;
        }
        return RTObjectAI.StateType.Idle;
    }

    public override RTAIBaseState CheckNextState()
    {
        if (IsGetPosition(m_controller.m_currentTrans.position, m_bornPos, m_moveDirection))
        {
            m_controller.m_currentTrans.position = m_bornPos;
            return m_controller.GetStateByType(GetCurIdleType());
        }
        return null;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_controller.ResetTarget();

        RTObject rtObject = m_controller.m_creature as RTObject;
        if (rtObject != null && rtObject.m_rtObjectData != null 
            && rtObject.m_rtObjectData.m_tableData != null)
        {
            zenrelin.RTBornPos bornPos = rtObject.m_rtObjectData.m_tableData.bornPos0;
            m_bornPos = new Vector3(bornPos.x, bornPos.y, bornPos.z);
            // The direction is flattened after normalizing, so it is horizontal but shorter than 1
            // when the born point lies at a different height.
            m_moveDirection = (m_bornPos - m_controller.m_currentTrans.position).normalized;
            m_moveDirection.y = 0;
            m_controller.MoveToPos(m_bornPos);
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        m_moveDirection = Vector3.zero;
    }

    protected override void OnUpdateProcess()
    {
        if (m_controller.m_creature.CreatureState == Creature.CreatureGameState.CGS_Idle)
        {
            m_moveDirection = (m_bornPos - m_controller.m_currentTrans.position).normalized;
            m_moveDirection.y = 0;
            m_controller.MoveToPos(m_bornPos);
        }
    }
}
