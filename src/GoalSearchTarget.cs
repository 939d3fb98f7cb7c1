/*
 * Picks an enemy for the owner and marks the goal Completed on success. A player-controlled owner
 * keeps its locked target when that target is alive, can be attacked and is within patrolDistance
 * of the center. Otherwise it takes the nearest enemy player within searchDistance, and failing
 * that the lowest-HP attacked monster within the same radius. With no target and the owner outside
 * the search radius, it appends a move back to the center on the parent and still completes. An
 * RTObjectAI owner finds nothing. The result goes to the next sibling through TransferData and to
 * the parent through TransferDataToParent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 搜索敌人的目标
/// </summary>
public class GoalSearchTarget : GoalBase
{
    public Creature m_targetCreature;
    public FightLogic m_controller;
    /// <summary>
    /// 本目标随父目标传入的中心
    /// </summary>
    public Vector3 m_centerPoint = Vector3.zero;
    /// <summary>
    /// searchDistance bounds new targets around the center; patrolDistance bounds how far the
    /// locked target may be and still be kept.
    /// </summary>
    public float searchDistance = ConstantsData.GetValue(501223);
    public float patrolDistance = ConstantsData.GetValue(501224);

    public GoalSearchTarget(Transform ownerTrans, GoalBase parentGoal = null, Action<GoalBase> completeCB = null)
    {
        m_trans = ownerTrans;
        GoalType = GoalTypeEnum.SearchTarget;
        m_parentGoal = parentGoal;
        CompleteCallBack = completeCB;
        if (m_trans != null)
        {
            // The center is fixed where the owner stands when this object is built. A looping goal
            // is re-used, so it keeps that center across cycles.
            m_centerPoint = m_trans.position; 
        }
    }

    public override void Activate()
    {
        base.Activate();
        // Terminate clears m_controller, so Activate looks it up again if this goal is activated
        // again.
        if (m_trans != null && m_controller == null)
        {
            m_controller = m_trans.GetComponent<FightLogic>();
        }
    }

    public override GoalStatusEnum Process()
    {
        ActivateIfNot();
        // With no transform or no FightLogic component, the goal fails without searching.
        if (m_trans == null || m_controller == null)
        {
            m_status = GoalStatusEnum.Failed;
            return m_status;
        }

        Search();
        return base.Process();
    }

    public override List<object> TransferData()
    {
        List<object> data = new List<object>();
        // The next sibling receives [target transform or null, center]; the parent receives only
        // the transform.
        data.Add(m_targetCreature == null ? null : m_targetCreature.transform);
        data.Add(m_centerPoint);
        return data;
    }

    public override List<object> TransferDataToParent()
    {
        List<object> data = new List<object>();
        data.Add(m_targetCreature == null ? null : m_targetCreature.transform);
        return data;
    }


    public void Search()
    {
        // A goal that has already finished does not search again until its status is reset.
        if (m_status == GoalStatusEnum.Completed || m_status == GoalStatusEnum.Failed)
        {
            return;
        }
        //搜索敌人
        if (SearchTarget())
        {
            m_status = GoalStatusEnum.Completed;
        }
    }

    //被底下的目标使用
    public override void HandleEvent(GoalMessageType eventID, System.Object p1, System.Object p2)
    {
        base.HandleEvent(eventID, p1, p2);
    }

    public override void Terminate()
    {
        base.Terminate();
        m_targetCreature = null;
        m_controller = null;
        IngorePatrolDiance = false;
    }

    private bool SearchTarget()
    {
        if (m_controller is PlayerControllerBase)
        {
            return SearchTargetForPlayer();
        }
        else if (m_controller is RTObjectAI)
        {
            return SearchTargetForRTObject();
        }
        return false;
    }

    private bool SearchTargetForPlayer()
    {
        PlayerControllerBase controller = m_controller as PlayerControllerBase;
        
        Creature playerTargetCreature = null;
        // A locked target that has died is unlocked, and the search falls through to look for a
        // new one.
        if (controller.TargetCreature != null && controller.TargetCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            controller.ClearLockTarget();
            playerTargetCreature = null;
        }
        else if (controller.TargetCreature != null && TargetSelectSys.CheckTargetCanAttack_Player(controller.TargetCreature))
        {
            if (CheckTargetInPatrolRange(controller.TargetCreature.gameObject, patrolDistance, m_centerPoint))
            {
                m_targetCreature = controller.TargetCreature;
                return true;
            }
            else
            {
                // An out-of-range lock marks the goal Failed, but the search goes on. A later
                // success still returns true, and Search then overwrites the status with
                // Completed.
                m_status = GoalStatusEnum.Failed;
                controller.ClearLockTarget();
            }
        }

        // When a stored target can still be attacked, this block is skipped, the last check fails,
        // and the method returns false.
        if (m_targetCreature == null || !TargetSelectSys.CheckTargetCanAttack_Player(m_targetCreature))
        {
            List<Creature> playerGBList = TargetSelectSys.Instance.SearchEnemyPlayerList();
            playerTargetCreature = TargetSelectSys.SearchNearstGBInGBList(m_trans, playerGBList, true);
            if (playerTargetCreature != null)
            {
                // An enemy player beyond searchDistance is dropped, and the search falls back to
                // monsters.
                if (!CheckTargetInPatrolRange(playerTargetCreature.gameObject, searchDistance, m_centerPoint)) 
                { playerTargetCreature = null; }
            }
            if (playerTargetCreature == null)
            {
                playerTargetCreature = TargetSelectSys.SearchHPLeastAttackedMonsterGBInPatrol(m_trans, m_centerPoint, searchDistance);
            }

            if (playerTargetCreature != null)
            {
                // This check covers the monster result as well. On success the target is locked on
                // the controller through ChangeLockTargetType.
                if (CheckTargetInPatrolRange(playerTargetCreature.gameObject, searchDistance, m_centerPoint))
                {
                    m_targetCreature = playerTargetCreature;
                    
                    controller.ChangeLockTargetType(m_targetCreature, true);
                    return true;
                }
                else
                {
                    m_status = GoalStatusEnum.Failed;
                }
            }
        }

        if (m_targetCreature == null)
        {
            // Under the auto-fight agent, the move is appended after this search goal. Then
            // [Search, Move] drains to [Move, Search] because the search goal loops.
            if (!CheckTargetInPatrolRange(m_trans.gameObject, searchDistance, m_centerPoint))
            {
                if (m_parentGoal != null)
                {
                    m_parentGoal.AddSubGoal(new GoalMovePos(m_trans, m_centerPoint, true));
                }
                return true;
            }
        }

        return false;
    }

    private bool SearchTargetForRTObject()
    {
        // RTObjectAI owners never find a target, so their search goal stays unfinished.
        return false;
    }
}
