/*
 * Chooses a target for the team-dungeon auto-fight, with no center or distance limits. A locked
 * target is kept while it is alive and can be attacked, whatever its distance. Otherwise the
 * nearest attacked monster is locked. With no target, when RealTimeTeamFubenSys reports a next
 * trigger more than 1 unit away, a navmesh move to it, marked m_isFindTriggerDoor, is appended to
 * the parent and the search completes. Only PlayerControllerBase owners can search; others never
 * complete. The chosen target reaches the parent through TransferDataToParent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 多人副本的搜索敌人目标
/// </summary>
public class GoalTeamFubenSearchTarget : GoalBase
{
    public Creature m_targetCreature;
    public FightLogic m_controller;

    public GoalTeamFubenSearchTarget(Transform ownerTrans, GoalBase parentGoal = null, Action<GoalBase> completeCB = null)
    {
        m_trans = ownerTrans;
        GoalType = GoalTypeEnum.TeamFubenSearchTarget;
        m_parentGoal = parentGoal;
        CompleteCallBack = completeCB;
    }

    public override void Activate()
    {
        base.Activate();
        if (m_trans != null && m_controller == null)
        {
            // Terminate clears m_controller, so it is found again on a later activation.
            m_controller = m_trans.GetComponent<FightLogic>();
        }
    }

    public override GoalStatusEnum Process()
    {
        ActivateIfNot();
        if (m_trans == null || m_controller == null)
        {
            // With no transform or no FightLogic component, the goal fails without searching.
            m_status = GoalStatusEnum.Failed;
            return m_status;
        }

        Search();
        return base.Process();
    }

    public override List<object> TransferData()
    {
        List<object> data = new List<object>();
        // Unlike the border search, no center point is passed to the next sibling.
        data.Add(m_targetCreature == null ? null : m_targetCreature.transform);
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
        // A finished goal does not search again until its status changes.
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
        return false;
    }

    private bool SearchTargetForPlayer()
    {
        PlayerControllerBase controller = m_controller as PlayerControllerBase;

        Creature playerTargetCreature = null;
        if (controller.TargetCreature != null && controller.TargetCreature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            // A dead lock is cleared so the monster search below can replace it.
            controller.ClearLockTarget();
            playerTargetCreature = null;
        }
        else if (controller.TargetCreature != null && TargetSelectSys.CheckTargetCanAttack_Player(controller.TargetCreature))
        {
            m_targetCreature = controller.TargetCreature;
            return true;
        }

        // When a stored target can still be attacked, this block is skipped and, since
        // m_targetCreature is set, the method returns false.
        if (m_targetCreature == null || !TargetSelectSys.CheckTargetCanAttack_Player(m_targetCreature))
        {
            List<Creature> monsterList = TargetSelectSys.SearchAttackedMonsterGBList();
            playerTargetCreature = TargetSelectSys.SearchNearstGBInGBList(m_trans, monsterList, false);
            if (playerTargetCreature != null)
            {
                m_targetCreature = playerTargetCreature;

                // Locking through the controller means the next search keeps this target through
                // the branch above.
                controller.ChangeLockTargetType(m_targetCreature, true);
                return true;
            }
        }

        if (m_targetCreature == null)
        {
            TriggerCollider nt = RealTimeTeamFubenSys.Instance.CheckNextTriggerExist();
            if (nt != null)
            {
                // The distance comes from Get2DDistance with the y axle option, between the owner
                // and the trigger.
                float nextTriggerDis = TortaDorTools.Get2DDistance(m_trans.position, nt.transform.position, TortaDorTools.AxleType.y);

                // A trigger 0.8 away queues nothing, and neither does a missing parent; the method
                // returns false and the search stays unfinished.
                if (m_parentGoal != null && nextTriggerDis > 1f)
                {
                    GoalNavmeshMovePos goalMove = new GoalNavmeshMovePos(m_trans, nt.transform.position, true);
                    // The move is flagged m_isFindTriggerDoor so it can be told apart from a move
                    // toward a monster.
                    goalMove.m_isFindTriggerDoor = true;
                    m_parentGoal.AddSubGoal(goalMove);
                    return true;
                }
            }
        }

        return false;
    }
}
