/*
 * Keeps a player character fighting on its own around an anchor point. Activate finds the
 * PlayerController, raises the border auto-fight flag and posts a UI refresh event, then records
 * the player's position as the center and seeds a looping search sub-goal. Each Process call first
 * rewrites the front of the sub-goal list from the current target and distances (UpdateSubGoals),
 * then lets the composite base run that front goal. The search child hands its find back through
 * RecieveDataFromChild into m_targetTrans. Attack and move goals are pushed in front of the search
 * goal and popped when the target is lost or the player leaves the patrol area, so the search goal
 * comes back to the front.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 自动战斗代理保障agent维持自动战斗状态（如果有更细致的自动战斗分别组合的话，还是应该放在子goal里面用agent管理）
/// </summary>
public class GoalAutoFightAgent : GoalCompsite
{
    private Transform _m_targetTrans;
    /// <summary>
    /// Assigning a non-null target also records its RTObject recovery sequence, which is passed
    /// with the target to every CheckTargetCanAttack_Player call below. If the target has no
    /// RTObject, the previously recorded sequence is kept.
    /// </summary>
    public Transform m_targetTrans
    {
        set
        {
            _m_targetTrans = value;
            if (m_targetTrans != null)
            {
                RTObject rt = TortaDorTools.GetComponent<RTObject>(m_targetTrans.gameObject);
                if (rt != null)
                {
                    m_saveTargetRecoverySeq = rt.m_recoverySeq;
                }
            }
        }
        get
        {
            return _m_targetTrans;
        }
    }

	public Creature m_targetCreature;
    public PlayerController m_controller;

    private bool m_isSetCenterPoint = false;
    /// <summary>
    /// Anchor of the patrol area. StartSearch sets it from the player's position, and it is the
    /// destination whenever the player is sent back.
    /// </summary>
    public Vector3 m_centerPoint = Vector3.zero;
    private long m_saveTargetRecoverySeq;

    /// <summary>
    /// Radius around m_centerPoint that a target must be inside to be chased; while attacking, the
    /// player itself must stay inside it. It is read from the constants table when the object is
    /// created.
    /// </summary>
    public float patrolDistance = ConstantsData.GetValue(501224);

    /// <summary>
    /// Only stores the owner and the goal type; the controller lookup and the search goal wait for
    /// Activate.
    /// </summary>
    public GoalAutoFightAgent(Transform selfTrans)
    {
        m_trans = selfTrans;
        GoalType = GoalTypeEnum.AutoFightAgent;   
    }

    private bool IsCanWork()
    { 
        return true;
    }

    public override void Activate()
    {
        base.Activate();
        // UpdateSubGoals and the event handlers use m_controller, so it has to be found here
        // before they run.
        if (m_trans != null)
        {
            m_controller = m_trans.GetComponent<PlayerController>();
        }

        // The flag is raised here and cleared in Terminate; the event carries the new value so
        // listeners can refresh the auto-fight UI.
        TargetSelectSys.EnableAutoFightInCountryBorder = true;
        EventSys.Instance.AddEventNow(EEventType.CountryBoardAutoFightUIRefresh, TargetSelectSys.EnableAutoFightInCountryBorder);

        // Comes after base.Activate because StartSearch clears and rebuilds the whole sub-goal
        // list.
        StartSearch();
    }

	public override GoalStatusEnum Process()
    {
        if (IsCanWork())
        {
            ActivateIfNot();

            if (m_trans != null)
            {
                // The list is rewritten before it runs, so a goal pushed by UpdateSubGoals is
                // processed in the same call.
                UpdateSubGoals();

                ProcessSubGoals();
            }
        }

        // The return value is Active in every case. A completion set by StopPlayerAllCtrlGoals
        // shows only in m_status.
        return GoalStatusEnum.Active;
    }

    //被底下的目标使用
    public override void HandleEvent(GoalMessageType eventID, System.Object p1, System.Object p2)
    {
        // The base forwards the event to the current front child first; the agent reacts
        // afterwards.
        base.HandleEvent(eventID, p1, p2);

        switch (eventID)
        {
            case GoalMessageType.CountryBoardAutoFight_ChangeMoveMethod:
                {
                    if (m_list.Count > 0)
                    {
                        if (m_list[0].GoalType == GoalTypeEnum.MoveToPos)
                        {
                           
                            // The old move is read before PopSubGoal because popping terminates
                            // it. The navmesh replacement keeps the same destination and the same
                            // stop flag.
                            GoalMovePos gmp = m_list[0] as GoalMovePos;
                            GoalNavmeshMovePos gnp = new GoalNavmeshMovePos(m_trans, gmp.GetTargetPos(), gmp.IsCanStop);
                            PopSubGoal(0);
                            PushSubGoalFront(0, gnp);
                        }
                    }
                }
                break;
            case GoalMessageType.StopPlayerAllCtrlGoals:
                {
                    //将当前agent设为完成状态
                    m_status = GoalStatusEnum.Completed;
                }
                break;
            case GoalMessageType.CountryBoardAutoFight_RefreshTarget:
                {
                    if (m_list.Count > 0)
                    {
                        if (m_list[0].GoalType == GoalTypeEnum.MoveToPos)
                        {
                            // The move goal is removed even when no creature is locked, which
                            // leaves the search goal at the front.
                            PopSubGoal(0);

                            if (m_controller.TargetCreature != null)
                            {
                                m_targetTrans = m_controller.TargetCreature.transform;
                                GoalPlayerSimpleAttack goalAtk = new GoalPlayerSimpleAttack(m_trans, m_targetTrans);
                                // The flag stays set until CreateSearchGoal copies it into a new
                                // search goal, or until the search branch of UpdateSubGoals clears
                                // it.
                                IngorePatrolDiance = true;
                                PushSubGoalFront(0, goalAtk);
                            }
                        }
                    }
                }
                break;
            case GoalMessageType.StopPlayerMoveGoals:
                break;
            case GoalMessageType.PlayerBackToCenterPoint:
                {
                    if (m_list.Count > 0)
                    {
                        // A front search goal is not popped, so it stays queued behind the move
                        // home.
                        if (m_list[0].GoalType == GoalTypeEnum.MoveToPos || m_list[0].GoalType == GoalTypeEnum.NavmehsMoveToPos || m_list[0].GoalType == GoalTypeEnum.SimplePlayerAttack)
                        {
                            PopSubGoal(0);
                        }
                    }
                    // IsCanStop is false, so UpdateSubGoals will not retarget this move; it runs
                    // until it finishes on its own.
                    GoalMovePos goalMove = new GoalMovePos(m_trans, m_centerPoint, false);
                    PushSubGoalFront(0, goalMove);
                    if (m_controller != null)
                    {
                        m_controller.ClearLockTarget();
                    }
                }
                break;
        }
    }

    public override void RecieveDataFromChild(GoalTypeEnum childType, List<object> obList)
    {
        if (obList != null && obList.Count > 0)
        {
            if (childType == GoalTypeEnum.SearchTarget)
            {
                // Only SearchTarget children update the target. A null first item fails the
                // is-check, so the previous target is kept.
                if (obList[0] is Transform)
                {
                    m_targetTrans = obList[0] as Transform;
                }
            }
        }
    }

    public override void Terminate()
    {
        // The base Terminate terminates and removes all sub-goals before the flag is lowered.
        base.Terminate();
        TargetSelectSys.EnableAutoFightInCountryBorder = false;
        EventSys.Instance.AddEventNow(EEventType.CountryBoardAutoFightUIRefresh, TargetSelectSys.EnableAutoFightInCountryBorder);
    }

    public void StartSearch()
    {
        // Re-anchors the patrol area where the player stands now, so every restart, including one
        // after a target dies, moves the center.
        m_centerPoint = m_trans.position;
        CreateSearchGoal();
    }

    private void CreateSearchGoal()
    {
        // Any running move or attack goal is terminated here; the search goal becomes the only
        // child.
        RemoveAllSubGoals();
        GoalSearchTarget searchGoal = new GoalSearchTarget(m_trans, this);
        // m_isLoop makes ProcessSubGoals put the finished search goal back at the end of the list
        // instead of dropping it.
        searchGoal.m_isLoop = true;
        searchGoal.IngorePatrolDiance = IngorePatrolDiance;
        AddSubGoal(searchGoal);

        // The new search goal has already copied the flag, so clearing it here limits the effect
        // to one search.
        IngorePatrolDiance = false; //只影响一次
    }

    private void UpdateSubGoals()
    {
        if (m_list.Count > 0)
        {
            if (m_list[0].GoalType == GoalTypeEnum.MoveToPos ||
                    m_list[0].GoalType == GoalTypeEnum.NavmehsMoveToPos)
            {
                // Moves that cannot be stopped, such as the return to center, are left alone until
                // they finish.
                if (m_list[0].IsCanStop)
                {
                    UpdateMoveGoal();
                }
            }
            else if (m_list[0].GoalType == GoalTypeEnum.SimplePlayerAttack)
            {
                UpdateAttackGoal();
            }
            else if (m_list[0].GoalType == GoalTypeEnum.SearchTarget)
            {
                // The hard-state check keeps the agent from pushing a new goal while the
                // controller reports IsCurrentHard.
                if (m_targetTrans != null 
                    && !m_controller.IsCurrentHard() //failsafe
                    && TargetSelectSys.CheckTargetCanAttack_Player(m_targetTrans.gameObject, m_saveTargetRecoverySeq))
                {
                    // A target outside patrolDistance of the center leaves the list unchanged, and
                    // the search goal keeps running.
                    if (TargetSelectSys.CheckTargetInPatrolRange(m_targetTrans.gameObject, patrolDistance, m_centerPoint, false))
                    {
                        IngorePatrolDiance = false;
                        // With a weapon range of 3, a target 2.5 away gets an attack goal at once;
                        // a target 8 away gets a stoppable move toward its current position, which
                        // UpdateMoveGoal keeps refreshing.
                        if (TortaDorTools.Get2MonsterDis(m_trans, m_targetTrans) <= EquipSys.Instance.GetCurrentWeaponAttackDistance())
                        {
                            GoalPlayerSimpleAttack goalAtk = new GoalPlayerSimpleAttack(m_trans, m_targetTrans);
                            PushSubGoalFront(0, goalAtk);
                        }
                        else
                        {
                            GoalMovePos goalMove = new GoalMovePos(m_trans, m_targetTrans.position, true);
                            PushSubGoalFront(0, goalMove);
                        }
                    }
                }
                else if (m_targetTrans != null && m_targetTrans.gameObject != null && TortaDorTools.GetComponent<Creature>(m_targetTrans.gameObject).CreatureState == Creature.CreatureGameState.CGS_Death)
                {
                    // Reached only when the first test failed. A dead target is cleared and the
                    // search restarts, which also re-anchors the center.
                    m_targetTrans = null;
                    StartSearch();
                }
            }
        }
    }

    private void UpdateAttackGoal()
    {
        // Popping the attack lets the search goal behind it resume on the next call.
        if (m_targetTrans == null || !TargetSelectSys.CheckTargetCanAttack_Player(m_targetTrans.gameObject, m_saveTargetRecoverySeq))
        {
            PopSubGoal(0);
        }
        else
        {
            // This check uses the player's own position, not the target's. Leaving the radius
            // swaps the attack for a move home that cannot be stopped and clears the lock.
            if (!CheckTargetInPatrolRange(m_trans.gameObject, patrolDistance, m_centerPoint))
            {
                PopSubGoal(0);
                GoalMovePos gmp = new GoalMovePos(m_trans, m_centerPoint, false);
                PushSubGoalFront(0, gmp);
                if (m_controller != null)
                {
                    m_controller.ClearLockTarget();
                }
            }
        }
    }

    private void UpdateMoveGoal()
    {
        // When there is no target or it can no longer be attacked, the move is left unchanged.
        if (m_targetTrans != null && TargetSelectSys.CheckTargetCanAttack_Player(m_targetTrans.gameObject, m_saveTargetRecoverySeq))
        {
            // Each call the move is pointed at the target's latest position, and it becomes an
            // attack once the target is within weapon range.
            if (CheckTargetInPatrolRange(m_targetTrans.gameObject, patrolDistance, m_centerPoint))
            {
                if (m_list[0].GoalType == GoalTypeEnum.MoveToPos)
                {
                    (m_list[0] as GoalMovePos).RefreshPos(m_targetTrans.position);
                }
                else if (m_list[0].GoalType == GoalTypeEnum.NavmehsMoveToPos)
                {
                    (m_list[0] as GoalNavmeshMovePos).RefreshPos(m_targetTrans.position);
                }

                if (TortaDorTools.Get2MonsterDis(m_trans, m_targetTrans) <= EquipSys.Instance.GetCurrentWeaponAttackDistance())
                {
                    PopSubGoal(0);
                    GoalPlayerSimpleAttack goalAtk = new GoalPlayerSimpleAttack(m_trans, m_targetTrans);
                    PushSubGoalFront(0, goalAtk);
                }
            }
            else
            {
                // A target outside the patrol range does not end the move. It is turned back to
                // the center only when the player is more than half the radius away from it: with
                // patrolDistance 20, a player 12 away is redirected and one 8 away is not.
                if (Vector3.Distance(m_centerPoint, m_trans.transform.position) > patrolDistance/2f)
                {
                    if (m_list[0].GoalType == GoalTypeEnum.MoveToPos)
                    {
                        (m_list[0] as GoalMovePos).RefreshPos(m_centerPoint);
                    }
                    else if (m_list[0].GoalType == GoalTypeEnum.NavmehsMoveToPos)
                    {
                        (m_list[0] as GoalNavmeshMovePos).RefreshPos(m_centerPoint);
                    }
                }
                // The lock is cleared in both cases, so the controller stops holding an
                // out-of-range target.
                if (m_controller != null)
                {
                    m_controller.ClearLockTarget();
                }                    
            }
        }
    }
}
