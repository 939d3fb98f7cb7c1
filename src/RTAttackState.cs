/*
 * Drives a monster that has a target. Each tick, the state switches to Return when the target is
 * missing or cannot be attacked, or when the monster is farther than the chase range from hpw.
 * Otherwise it chooses Attack or Chase from the horizontal distance to the target. It then either
 * runs the controller's attack logic or moves toward the target. OnEnter gathers the target, the
 * monster data and hpw, so the controller's target must already be set when this state is entered.
 */
using UnityEngine;
using zenrelin;

public class RTAttackState : RTAIBaseState
{
    public enum AttackStatus
    {
        None,
        Attack,     // 攻击
        Chase       // 追击
    }

    private RTMonsterData m_rtMonsterData = null;

    private Transform _m_targetTrans = null;

    /// <summary>
    /// The setter caches the target's Creature component, so the transform and the creature are
    /// always replaced together.
    /// </summary>
    private Transform m_targetTrans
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
            }
            else
            {
                m_targetCreature = null;
            }
        }
    }

    /** 目标角色 */
    private Creature m_targetCreature = null;

    /** 状态 */
    private AttackStatus m_status = AttackStatus.None;

    public RTAttackState(RTObjectAI ctrl)
    {
        this.m_controller = ctrl;
        this.m_type = RTObjectAI.StateType.Attack;
    }

    /// <summary>
    /// Either an invalid target or leaving the chase range leads to Return; the range check runs
    /// only after the data check has passed.
    /// </summary>
    public override RTAIBaseState CheckNextState()
    {
        RTAIBaseState nextState = null;

        if (CheckDataIllegal())
        {
            nextState = this.m_controller.GetStateByType(RTObjectAI.StateType.Return);
        }

        else if (!this.CheckInChaseRange())
        {
            nextState = this.m_controller.GetStateByType(RTObjectAI.StateType.Return);
        }

        return nextState;
    }

    public override void OnEnter()
    {
        base.OnEnter();

        m_status = AttackStatus.None;
        this.AssembleData();
        // If no usable target or data was found, the state switches to Return from inside its own
        // OnEnter. That runs this state's OnLeave straight away.
        if (CheckDataIllegal())
        {
            this.m_controller.ChangeState(RTObjectAI.StateType.Return);
        }
    }

    public override void OnLeave()
    {
        m_status = AttackStatus.None;
        // hpw is cleared here, so the next OnEnter must reload it through AssembleData.
        hpw = Vector3.zero;
    }

    protected override void OnUpdateProcess()
    {
        // The status is re-derived from the current distance every tick before it is acted on.
        this.OnCheckRefreshStatus();

        switch (this.m_status)
        {
            case AttackStatus.None:
                break;
            case AttackStatus.Attack:
                this.OnUpdateStatusAttack();
                break;
            case AttackStatus.Chase:
                this.OnUpdateStatusChase();
                break;
        }
    }

    private bool IsFarAIType()
    {
        // Only aiType 2 or 3 may attack from the band between the minimum and maximum attack
        // distances. Any other type must get within the initial attack distance.
        return this.m_rtMonsterData.m_monsterData.m_aiType == 2 || this.m_rtMonsterData.m_monsterData.m_aiType == 3;
    }

    private void OnCheckRefreshStatus()
    {
        float distance = GetDistance(this.m_targetTrans.position, this.m_controller.m_currentTrans.position);
        if (this.m_controller.m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
        {
            // While moving, the limits are scaled by SAFE_DISTANCE (0.8) so the monster stops a
            // little inside its range. For example, with an initial attack distance of 2, a moving
            // melee monster switches to Attack only at 1.6 or less. Otherwise it keeps its current
            // status and keeps moving.
            if (distance >= m_rtMonsterData.m_monsterData.m_minAttackDistance && distance <= m_rtMonsterData.m_monsterData.m_maxAttackDistance * SAFE_DISTANCE)
            {
                if (this.IsFarAIType())
                {
                    this.m_controller.m_isRanged = true;
                    this.ChangeStatus(AttackStatus.Attack);
                    return;
                }
            }
            if (distance <= this.m_rtMonsterData.m_monsterData.m_initAttackDistance * SAFE_DISTANCE)
            {
                this.m_controller.m_isRanged = false;
                this.ChangeStatus(AttackStatus.Attack);
            }
        }
        else
        {
            // The stationary case uses unscaled limits. Example with init 2, min 5, max 10: at
            // distance 3 the monster chases. At 7, a far type attacks at range while any other
            // type falls through to Chase. At 1, it makes a melee attack. A distance of exactly 5
            // matches this first branch, so the monster chases.
            if (distance > this.m_rtMonsterData.m_monsterData.m_initAttackDistance && distance <= this.m_rtMonsterData.m_monsterData.m_minAttackDistance)
            {
                this.ChangeStatus(AttackStatus.Chase);
                return;
            }
            if (distance >= this.m_rtMonsterData.m_monsterData.m_minAttackDistance && distance <= this.m_rtMonsterData.m_monsterData.m_maxAttackDistance)
            {
                if (this.IsFarAIType())
                {
                    this.m_controller.m_isRanged = true;
                    this.ChangeStatus(AttackStatus.Attack);
                    return;
                }
            }
            if (distance < this.m_rtMonsterData.m_monsterData.m_initAttackDistance)
            {
                this.m_controller.m_isRanged = false;
                this.ChangeStatus(AttackStatus.Attack);
            }
            else
            {
                this.ChangeStatus(AttackStatus.Chase);
            }
        }
    }

    private void OnUpdateStatusAttack()
    {
        this.m_controller.UpdateAttack();
    }

    private void OnUpdateStatusChase()
    {
        this.m_controller.MoveToPos(m_targetTrans.position);
    }

    protected void ChangeStatus(AttackStatus status)
    {
        // Entering Attack sets forceAttack, which lets GetCurrentSkill skip idle (zero) entries
        // when the creature has a rage type.
        if (status == AttackStatus.Attack)
        {
            m_controller.forceAttack = true;
        }
        m_status = status;
        // Resetting to idle stops any chase movement, so the next MoveToPos or attack starts from
        // a standing creature.
        this.m_controller.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
    }

    /** 检查数据是否合法 */
    private bool CheckDataIllegal()
    {
        // Data counts as illegal when the target or the monster data is missing, or when
        // TargetSelectSys reports that the target cannot be attacked.
        bool isTargetIllegal = m_targetTrans == null || m_rtMonsterData == null;
        bool canBeAttacked = false;
        if (m_targetTrans != null)
        {
            canBeAttacked = TargetSelectSys.CheckTargetCanAttack_Monster(m_targetTrans.gameObject);
        }

        return isTargetIllegal || (!canBeAttacked);
    }

    /** 是否还在追逐范围内 */
    private bool CheckInChaseRange()
    {
        // Distance is measured from hpw, not from the target, so chase range limits how far the
        // monster strays from home. GetDistance still subtracts the target's collider radius here.
        // Missing table data counts as out of range and leads to Return.
        float distance = GetDistance(hpw, this.m_controller.m_currentTrans.position);
        if (m_rtMonsterData.m_tableData != null && distance < m_rtMonsterData.m_tableData.chaseRange)
        {
            return true;
        }
        return false;
    }

    /** 数据组国 */
    private void AssembleData()
    {
        Creature creature = this.m_controller.GetTarget();
        if (creature != null)
        {
            m_targetTrans = creature.transform;

            // If the creature is not an RTMonster carrying RTMonsterData, m_rtMonsterData keeps
            // its previous value. On first entry that value is null, which makes CheckDataIllegal
            // send the state to Return.
            RTMonster rtMonster = m_controller.m_creature as RTMonster;
            if (rtMonster != null && rtMonster.m_rtObjectData != null)
            {
                m_rtMonsterData = rtMonster.m_rtObjectData as RTMonsterData;

                if (m_rtMonsterData != null)
                {
                    RTBornPos rtBornPos0 = m_rtMonsterData.m_tableData.bornPos0;
                    hpw = new Vector3(rtBornPos0.x, rtBornPos0.y, rtBornPos0.z);
                }
            }
        }
    }

    /// <summary>
    /// Returns horizontal distance, because y is zeroed, minus an offset. A zero offset means the
    /// target's CharacterController radius times its z scale is used, so the result is the distance
    /// to the target's edge. Example: points 5 apart with radius 0.5 and scale 2 give 4. This
    /// requires m_targetTrans to be set.
    /// </summary>
    protected float GetDistance(Vector3 pos1,Vector3 pos2,float offset = 0.0f)
    {
        pos1.y = 0;
        pos2.y = 0;
        float finalOffset = offset;
        if (finalOffset == 0.0f)
        {
            CharacterController cc = this.m_targetTrans.GetComponent<CharacterController>();
            if (cc != null)
            {
                finalOffset = cc.radius * this.m_targetTrans.localScale.z;
            }
            else
            {
                finalOffset = 0;
            }
        }
        return (pos2 - pos1).magnitude - finalOffset;
    }
}
