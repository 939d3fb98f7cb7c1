/*
 * AI state for a team-instance monster that chooses each update between attacking and chasing its
 * current target. Distances are horizontal and have the target's CharacterController radius
 * subtracted. AssembleData captures the target on entry and sets hpw to the born position.
 * CheckNextState switches to TeamFubenIdle, which then picks the nearest target again, when the
 * target becomes invalid or after more than 5 timer units in this state. It switches to Return
 * when the monster is no longer within chaseRange of hpw.
 */
using UnityEngine;

public class RTTeamFubenAttackState : RTAIBaseState 
{
    /// <summary>
    /// Setting the target also caches its Creature and CharacterController, or clears both for
    /// null.
    /// </summary>
    Transform m_targetTrans
    {
        get
        {
            return _m_targetTrans;
        }
        set
        {
            _m_targetTrans = value;
            if (_m_targetTrans != null)
            {
                m_targetCreature = _m_targetTrans.GetComponent<Creature>();
                m_targetCC = _m_targetTrans.GetComponent<CharacterController>();
            }
            else
            {
                m_targetCreature = null;
                m_targetCC = null;
            }
        }
    }

    Transform _m_targetTrans;

    CharacterController m_targetCC;

    int m_changeTargetTime;    // 激活状态的时间，改变目标的timer是以此时间为起始时间
    RTMonsterData m_rtMonsterData;

    Creature m_targetCreature;

    AttackStatus m_status = AttackStatus.None;

    public enum AttackStatus
    {
        None,
        Attack,
        Chase,
    }

    public RTTeamFubenAttackState(RTObjectAI ctrl)
    {
        m_controller = ctrl;
        m_type = RTObjectAI.StateType.TeamFubenAttack;
    }

    bool CheckNeedChangeTarget()
    {
        return TimerSys.Instance.GetCurrentDateTime() - m_changeTargetTime > 5.0f;
    }

    public override RTAIBaseState CheckNextState()
    {
        RTAIBaseState nextState = null;
        if (CheckDataIllegal() || CheckNeedChangeTarget())
        {
            nextState = m_controller.GetStateByType(RTObjectAI.StateType.TeamFubenIdle);
        }
        else if (!CheckInChaseRange())
        {
            nextState = m_controller.GetStateByType(RTObjectAI.StateType.Return);
        }
        return nextState;
    }

    public override void OnEnter()
    {
        base.OnEnter();
        m_status = AttackStatus.None;
        m_changeTargetTime = TimerSys.Instance.GetCurrentDateTime();
        AssembleData();
        if (CheckDataIllegal())
        {
            // Switches right away when no usable target was found, instead of waiting for
            // CheckNextState.
            m_controller.ChangeState(RTObjectAI.StateType.TeamFubenIdle);
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        m_status = AttackStatus.None;
    }

    protected override void OnUpdateProcess()
    {
        // Status is re-evaluated from the current distance before acting.
        OnCheckRefreshStatus();

        switch (m_status)
        {
            case AttackStatus.Attack:   // 攻击
                OnUpdateStatusAttack();
                break;
            case AttackStatus.Chase:    // 追赶
                OnUpdateStatusChase();
                break;
            case AttackStatus.None:     // 无行为
                break;
        }
    }

    void OnCheckRefreshStatus()
    {
        float distance = GetDistance(m_targetTrans.position, m_controller.m_currentTrans.position);
        // While moving, this can only switch to Attack; if neither band matches, the status is
        // left unchanged.
        if (m_controller.m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)   // 走了
        {
            // Ranged AI types 2 and 3 may attack between the minimum range and the
            // SAFE_DISTANCE-scaled maximum.
            if (distance >= m_rtMonsterData.m_monsterData.m_minAttackDistance &&
                distance <= m_rtMonsterData.m_monsterData.m_maxAttackDistance * SAFE_DISTANCE)
            {
                if (m_rtMonsterData.m_monsterData.m_aiType == 2 ||
                    m_rtMonsterData.m_monsterData.m_aiType == 3)
                {
                    m_controller.m_isRanged = true;
                    ChangeStatus(AttackStatus.Attack);
                    return;
                }
            }

            if (distance <= m_rtMonsterData.m_monsterData.m_initAttackDistance * SAFE_DISTANCE)
            {
                m_controller.m_isRanged = false;
                ChangeStatus(AttackStatus.Attack);
                return;
            }
        }
        else
        {
            // The order matters, because at exactly the minimum distance the chase band wins
            // before the ranged check. With init 2, min 5, max 10 and aiType 2: distance 5 chases,
            // 7 attacks at range, 1 attacks in melee and 12 chases; with aiType 1, 7 chases too.
            if (distance > m_rtMonsterData.m_monsterData.m_initAttackDistance &&
                distance <= m_rtMonsterData.m_monsterData.m_minAttackDistance)
            {
                ChangeStatus(AttackStatus.Chase);
                return;
            }

            if (distance >= m_rtMonsterData.m_monsterData.m_minAttackDistance && 
                distance <= m_rtMonsterData.m_monsterData.m_maxAttackDistance)
            {
                if (m_rtMonsterData.m_monsterData.m_aiType == 2 || 
                    m_rtMonsterData.m_monsterData.m_aiType == 3)
                {
                    m_controller.m_isRanged = true;
                    ChangeStatus(AttackStatus.Attack);
                    return;
                }
            }

            if (distance < m_rtMonsterData.m_monsterData.m_initAttackDistance)
            {
                m_controller.m_isRanged = false;
                ChangeStatus(AttackStatus.Attack);
                return;
            }

            ChangeStatus(AttackStatus.Chase);
        }
    }

    void OnUpdateStatusAttack()
    {
        m_controller.UpdateAttack();
    }

    void OnUpdateStatusChase()
    {
        // AI type 15 never issues a move while in Chase status.
        if (m_rtMonsterData != null && m_rtMonsterData.m_monsterData.m_aiType == 15)
        {
            return;
        }
        m_controller.MoveToPos(m_targetTrans.position);
    }

    protected void ChangeStatus(AttackStatus status)
    {
        if (status == AttackStatus.Attack)
        {
            // ChangeStatus runs on every matching update, not only when the status changes, so
            // this flag and the Idle state below are reapplied each time.
            m_controller.forceAttack = true;
        }

        m_status = status;
        m_controller.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;    // 暂时只能这么设置，不然会出现走路的情况
    }

    bool CheckDataIllegal()
    {
        // The data is illegal when the target or the monster data is missing, or the target can no
        // longer be attacked.
        bool nullCheck = m_targetTrans == null || m_rtMonsterData == null;
        bool attackCheck = false;
        if(m_targetTrans != null)
            attackCheck = TargetSelectSys.CheckTargetCanAttack_Monster(m_targetTrans.gameObject);
        return nullCheck || !attackCheck;
    }

    bool CheckInChaseRange()
    {
        float distance = GetDistance(hpw, m_controller.m_currentTrans.position);
        // Missing table data counts as out of range and sends the monster to Return. The distance
        // from hpw also has the target's radius subtracted, because GetDistance applies it by
        // default.
        if (m_rtMonsterData.m_tableData != null && distance < m_rtMonsterData.m_tableData.chaseRange)
        {
            return true;
        }
        return false;
    }

    void AssembleData()
    {
        Creature targetCrea = m_controller.GetTarget();
        if (targetCrea != null)
        {
            this.m_targetTrans = targetCrea.transform;
            // Monster data and hpw are refreshed only when the creature is an RTMonster with
            // RTMonsterData; with no target nothing is assigned here.
            RTMonster monster = m_controller.m_creature as RTMonster;
            if (monster != null && monster.m_rtObjectData != null)
            {
                m_rtMonsterData = monster.m_rtObjectData as RTMonsterData;
                if (m_rtMonsterData != null)
                {
                    zenrelin.RTBornPos bornPos = m_rtMonsterData.m_tableData.bornPos0;
                    hpw = new Vector3(bornPos.x, bornPos.y, bornPos.z);
                }
            }
        }

    }

    /// <summary>
    /// 此高度的距离，忽略高度
    /// </summary>
    protected float GetDistance(Vector3 pos1, Vector3 pos2, float offset = 0.0f)
    {
        // Heights are zeroed on local copies of the structs, so the caller's vectors stay
        // unchanged.
        pos1.y = 0;
        pos2.y = 0;
        float realOffset = offset;
        //如果是默认值的话
        if (realOffset == 0.0f)
        {
            if (m_targetCC == null)
            {
                m_targetCC = m_targetTrans.GetComponent<CharacterController>();
            }
            if (m_targetCC != null)
            {
                realOffset = m_targetCC.radius * m_targetTrans.localScale.z;
            }
            else
            {
                realOffset = 0.0f;
            }
        }

        float distance = (pos2 - pos1).magnitude - realOffset;
        return distance;
    }
}
