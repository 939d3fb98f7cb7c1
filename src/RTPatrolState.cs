/*
 * Patrols around the born position in a cycle. From None the state goes to Go, walking to a random
 * point; then to Stand, pausing 2 seconds; then to Back, returning to hpw. On arrival it snaps to
 * hpw and switches to Idle. CheckNextState switches to Attack whenever the controller has a
 * target.
 */
using zenrelin;
using UnityEngine;

public class RTPatrolState : RTAIBaseState
{
    public enum PatrolStatus
    {
        None,
        /** 开始 */
        Go,
        /** 顿足 */
        Stand,
        /** 返回 */
        Back
    }

    /** 当前状态 */
    private PatrolStatus m_status;

    /** 顿足时间 */
    private float m_standTime;
    /** 目标点 */
    private Vector3 m_targetPos = Vector3.zero;
    /** 方向 */
    private Vector3 m_moveDirection = Vector3.zero;

    public RTPatrolState(RTObjectAI ctrl)
    {
        m_controller = ctrl;
        m_type = RTObjectAI.StateType.Patrol;
    }

    public override RTAIBaseState CheckNextState()
    {
        if (m_controller.GetTarget() != null)
        {
            return m_controller.GetStateByType(RTObjectAI.StateType.Attack);
        }
        return null;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_status = PatrolStatus.None;
        m_standTime = 0f;
        m_moveDirection = Vector3.zero;
    }

    public override void OnLeave()
    {
        base.OnLeave();
        m_status = PatrolStatus.None;
        m_standTime = 0f;
        m_targetPos = Vector3.zero;
        m_moveDirection = Vector3.zero;
    }

    protected override void OnUpdateProcess()
    {
        switch (this.m_status)
        {
            case PatrolStatus.None:
                this.OnUpdateStatusNone();
                break;
            case PatrolStatus.Go:
                this.OnUpdateStatusGo();
                break;
            case PatrolStatus.Stand:
                this.OnUpdateStatusStand();
                break;
            case PatrolStatus.Back:
                this.OnUpdateStatusBack();
                break;
        }
    }

    /** 不在巡逻状态,开始巡逻,进入巡逻地点 */
    private void OnUpdateStatusNone()
    {
        this.GoPatrol();
    }

    /** 巡逻 */
    private void OnUpdateStatusGo()
    {
        // Arrival is decided by TortaDorTools.IsGetPosition from the current position, the target
        // and the move direction.
        if (IsGetPosition(m_controller.m_currentTrans.position, m_targetPos, m_moveDirection))
        {
            this.StandPatrol();
        }
    }

    /** 顿足 */
    void OnUpdateStatusStand()
    {
        m_standTime += Time.deltaTime;
        if (m_standTime > 2.0f)
        {
            this.BackPatrol();
        }
    }

    /** 返回 */
    void OnUpdateStatusBack()
    {
        if (IsGetPosition(this.m_controller.m_currentTrans.position, m_targetPos, m_moveDirection))
        {
            // The monster is placed exactly on hpw before Idle, and Idle's OnEnter places it there
            // again.
            this.m_controller.m_currentTrans.position = hpw;
            this.EndPatrol();
        }
    }

    void GoPatrol()
    {
        m_status = PatrolStatus.Go;
        RTObject rtObject = m_controller.m_creature as RTObject;
        if (rtObject != null && rtObject.m_rtObjectData != null && rtObject.m_rtObjectData.m_tableData != null)
        {
            // x runs from -1 to 1 in steps of 0.02. The generator is then reseeded from the
            // current time plus the object's resource id, so only z_temp1, from 0 to 1, is drawn
            // after the reseed.
            float x = Random.Range(0, 101) / 100f * 2f - 1f;
            Random.seed = TimerSys.Instance.GetCurrentDateTime() + rtObject.m_rtObjectData.m_ID.m_resID.id;
            float z_temp1 = Random.Range(0, 101) / 100f;
            Vector3 pos = new Vector3(x + z_temp1 / 4f, 0f, z_temp1 * x);
            m_moveDirection = pos.normalized;
            // The range is 0.8 to 1.3 times patrolRange. Example: x 0.5 and z_temp1 0.4 give the
            // direction (0.6, 0, 0.2) normalized and a range of 1.0 times patrolRange. With x and
            // z_temp1 both 0 the direction is zero and the target is hpw itself.
            float range = (z_temp1 * 0.5f + SAFE_DISTANCE) * rtObject.m_rtObjectData.m_tableData.patrolRange;
            RTBornPos rtBornPos0 = rtObject.m_rtObjectData.m_tableData.bornPos0;
            hpw = new Vector3(rtBornPos0.x, rtBornPos0.y, rtBornPos0.z);
            m_targetPos = hpw + (m_moveDirection * range);
            this.m_controller.MoveToPos(m_targetPos);
        }
    }

    void BackPatrol()
    {
        m_status = PatrolStatus.Back;
        m_targetPos = hpw;
        m_moveDirection = (m_targetPos - this.m_controller.m_currentTrans.position).normalized;
        // The height is dropped after normalizing, so this direction can be shorter than unit
        // length.
        m_moveDirection.y = 0;
        this.m_controller.MoveToPos(m_targetPos);
    }

    void StandPatrol()
    {
        m_status = PatrolStatus.Stand;
        // Setting idle stops the movement started by GoPatrol.
        this.m_controller.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }

    void EndPatrol()
    {
        m_status = PatrolStatus.None;
        m_moveDirection = Vector3.zero;
        this.m_controller.ChangeState(RTObjectAI.StateType.Idle);
    }
}
