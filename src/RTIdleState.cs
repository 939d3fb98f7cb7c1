/*
 * Idle behaviour for border monsters. On entry it clears the target and snaps the object to its
 * born position. Each tick it moves to Attack once a target has been assigned. Otherwise, every 5
 * seconds, a random draw may start Patrol.
 */
using UnityEngine;
using zenrelin;

public class RTIdleState : RTAIBaseState
{
    /** 加载时间计时 */
    protected float m_startTime;

    public RTIdleState(RTObjectAI ctrl)
    {
        this.m_controller = ctrl;
        this.m_type = RTObjectAI.StateType.Idle;
    }

    public override RTAIBaseState CheckNextState()
    {
        if (this.m_controller.GetTarget() != null)
        {
            return this.m_controller.GetStateByType(RTObjectAI.StateType.Attack);
        }
        return null;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_startTime = 0f;

        // Because the target is cleared on entry, only a target assigned afterwards through
        // SetCurTarget triggers Attack.
        this.m_controller.ResetTarget();

        RTObject rtObject = m_controller.m_creature as RTObject;
        if (rtObject != null && rtObject.m_rtObjectData != null && rtObject.m_rtObjectData.m_tableData != null)
        {
            RTBornPos rtBornPos0 = rtObject.m_rtObjectData.m_tableData.bornPos0;
            hpw = new Vector3(rtBornPos0.x, rtBornPos0.y, rtBornPos0.z);
            this.m_controller.m_currentTrans.position = hpw;
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        m_startTime = 0f;
    }

    protected override void OnUpdateProcess()
    {
        m_startTime += Time.deltaTime;
        if (m_startTime > 5.0f)
        {
            m_startTime = 0f;
            // Integer Range(0, 101) yields 0 to 100, so rnd runs from 0.00 to 1.00. Patrol starts
            // for 50 of the 101 values, those above 0.5.
            float rnd = Random.Range(0, 101) / 100.0f;
            if (rnd > 0.5f)
            {
                this.m_controller.ChangeState(RTObjectAI.StateType.Patrol);
            }

        }
    }
}
