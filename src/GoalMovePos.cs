/*
 * Moves a transform that has a FightLogic in a straight line toward m_targetPos and reports when
 * it arrives. Activate records the starting horizontal direction and finds the controller.
 * StartMove then either turns a PlayerController to face the target and sets it to CGS_Move at
 * speed 6, or hands the target to RTObjectAI.MoveToPos. Each Process fails if the transform or
 * controller is missing, drops to InActive when the creature has stopped moving, and tests arrival
 * with IsGetPosition against the recorded direction.
 */
using UnityEngine;

public class GoalMovePos : GoalBase
{
    FightLogic m_controller;

    Vector3 m_targetPos = Vector3.zero;
    /// <summary>
    /// Normalized before y is zeroed, so its length falls below 1 when the target is at a different
    /// height.
    /// </summary>
    Vector3 m_orginalDir = Vector3.zero;

    public GoalMovePos(Transform ownerTrans, Vector3 targetPos, bool canStop = true)
    {
        m_targetPos = targetPos;
        m_trans = ownerTrans;

        GoalType = GoalTypeEnum.MoveToPos;
        m_canStop = canStop;
    }

    public override void Activate()
    {
        base.Activate();

        if (m_trans != null)
        {
            m_orginalDir = (m_targetPos - m_trans.position).normalized;
            m_orginalDir.y = 0;
            m_controller = m_trans.GetComponent<FightLogic>();
        }

        StartMove();
    }

    public override GoalStatusEnum Process()
    {
        ActivateIfNot();
        if (m_trans == null || m_controller == null)
        {
            m_status = GoalStatusEnum.Failed;
            return m_status;
        }

        // InActive is set before the arrival check, so the same call can still end as Completed.
        if (m_controller.m_creature.CreatureState != Creature.CreatureGameState.CGS_Move)
        {
            m_status = GoalStatusEnum.InActive;
        }

        CheckReachPos();

        return base.Process();
    }

    public override void Terminate()
    {
        // The creature is idled only if it is still moving. GoalMgrSys.IsLineRoadFind, raised by
        // StartMove for players, is cleared here.
        if (m_controller != null && m_controller.m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
        {
            m_controller.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
            CheckIsPlayerSelf();
        }

        m_targetPos = Vector3.zero;
        m_orginalDir = Vector3.zero;
        m_controller = null;
        GoalMgrSys.IsLineRoadFind = false;
    }

    public void CheckReachPos()
    {
        if (m_status == GoalStatusEnum.Completed)
        {
            return;
        }

        if (m_trans != null && IsGetPosition(m_trans.position, m_targetPos, m_orginalDir))
        {
            m_status = GoalStatusEnum.Completed;
            if (m_controller.m_creature.CreatureState == Creature.CreatureGameState.CGS_Move)
            {
                m_controller.m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                CheckIsPlayerSelf();
            }
        }
    }

    void CheckIsPlayerSelf()
    {
        if (m_controller is PlayerController)
        {
            // Tells the move system the player has stopped: zero speed and bonus with the new idle
            // state, the same call GoalNavmeshMovePos makes when it stops.
            RealTimePVPSys.Instance.m_move.GetDirection(Vector3.one, 0, 0, m_controller.m_creature.CreatureState, true, m_trans.position);
        }
    }

    public override void HandleEvent(GoalMessageType eventID, object p1, object p2)
    {
        if (eventID == GoalMessageType.StopPlayerMoveGoals)
        {
            m_status = GoalStatusEnum.Completed;
        }
    }

    public void RefreshPos(Vector3 targetPos)
    {
        m_targetPos = targetPos;
        // Only the target changes; m_orginalDir is recomputed only by Activate.
        m_status = GoalStatusEnum.InActive;
    }

    void StartMove()
    {
        if (m_controller != null)
        {
            if (m_controller is PlayerController)
            {
                GoalMgrSys.IsLineRoadFind = true;
                PlayerMove();
            }
            else if (m_controller is RTObjectAI)
            {
                RTObjectMove();
            }
        }
    }

    void PlayerMove()
    {
        PlayerController playerCtrl = m_controller as PlayerController;
        if (playerCtrl.CanMove())
        {
            Vector3 pos = m_trans.position;
            Vector3 target = m_targetPos;
            pos.y = 0;
            target.y = 0;
            // Skips LookRotation for a near-zero horizontal offset, i.e. squared length at most
            // 0.00001 (about 0.003 units).
            if ((target - pos).sqrMagnitude > 0.00001f)
            {
                playerCtrl.m_creature.m_quaternion = Quaternion.LookRotation(target - pos);
            }
            playerCtrl.SetQuaterniton(m_trans.position,m_targetPos);
            if (playerCtrl.m_isSkillMove && playerCtrl.GetCurrrentSkill() != null)
            {
                playerCtrl.m_creature.m_speed = playerCtrl.GetCurrrentSkill().m_moveSpeed;
            }
            else
            {
                playerCtrl.m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
                playerCtrl.m_creature.m_speed = 6f;
            }
        }
        else
        {
            // A player that cannot move leaves the goal InActive without setting any state or
            // speed.
            m_status = GoalStatusEnum.InActive;
        }
    }

    void RTObjectMove()
    {
        RTObjectAI aiCtrl = m_controller as RTObjectAI;
        aiCtrl.MoveToPos(m_targetPos);
    }

    protected bool IsGetPosition(Vector3 pos,Vector3 targetPos,Vector3 dir,int needCheckAngelLv = 0)
    {
        Vector3 curredir = targetPos - pos;
        Vector3 normalizeDir = curredir.normalized;
        normalizeDir.y = 0;
        float angel = Mathf.Acos(Vector3.Dot(normalizeDir,dir))*Mathf.Rad2Deg;
        float distance = curredir.magnitude;
        // Arrived when within 0.05, or when within 3 and the direction to the target has turned at
        // least the limit away from the starting direction. For example, overshooting flips the
        // direction by about 180°, and drifting 10° off the line also counts at the default 5°
        // limit.
        if (distance < 0.05 || (distance < 3 && angel >= GetAngelLimit(needCheckAngelLv)))
        {
            return true;
        }
        return false;
    }

    int GetAngelLimit(int needCheckAngelLv)
    {
        // Level 0 gives 5°, level 1 gives 90°, and any other level gives 0, which makes any
        // distance under 3 count. Calls in this class use the default 0.
        if (needCheckAngelLv == 0)
        {
            return 5;
        }

        if (needCheckAngelLv == 1)
        {
            return 90;
        }

        return 0;
    }

    public Vector3 GetTargetPos()
    {
        return m_targetPos;
    }
}
