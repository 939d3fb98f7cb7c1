/*
 * Auto-fight agent for team dungeons. It follows the same list-rewriting loop as the border agent,
 * but it has no center or patrol range, and its search child is GoalTeamFubenSearchTarget. An
 * attack starts only once the distance is at most the weapon range minus m_autoFightDistanceCoef.
 * Reaching the target uses a navmesh move from 5 units away or more and a straight move when
 * closer. While moving toward a distant target, it drops that target when an attacked monster is
 * much closer. Activation and Terminate set and clear the same border auto-fight flag and UI event
 * as the border agent.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GoalTeamFubenAutoFight : GoalCompsite
{
    private Transform _m_targetTrans;
    /// <summary>
    /// Assigning a non-null target records its RTObject recovery sequence for later attackability
    /// checks. A target without RTObject keeps the previous sequence.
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
    private long m_saveTargetRecoverySeq;
    /// <summary>
    /// 小于攻击距离,离开后自动追击的距离,
    /// </summary>
    public float m_autoFightDistanceCoef = 3f;
    public GoalTeamFubenAutoFight(Transform selfTrans)
    {
        m_trans = selfTrans;
        GoalType = GoalTypeEnum.TeamFubenAutoFightAgent;
    }

    private bool IsCanWork()
    {
        return true;
    }

    public override void Activate()
    {
        base.Activate();
        if (m_trans != null)
        {
            // UpdateSubGoals and RefreshTarget use m_controller, so it is found before the search
            // goal is created.
            m_controller = m_trans.GetComponent<PlayerController>();
        }

        TargetSelectSys.EnableAutoFightInCountryBorder = true;
        EventSys.Instance.AddEventNow(EEventType.CountryBoardAutoFightUIRefresh, TargetSelectSys.EnableAutoFightInCountryBorder);

        // Unlike the border agent, no center point is recorded; target choice here has no area
        // limit.
        StartSearch();
    }

    public override GoalStatusEnum Process()
    {
        if (IsCanWork())
        {
            ActivateIfNot();

            if (m_trans != null)
            {
                // The list is rewritten before it is processed, so a newly pushed goal runs in the
                // same call.
                UpdateSubGoals();

                ProcessSubGoals();
            }
        }

        // The return value is Active in every case; completion from StopPlayerAllCtrlGoals shows
        // only in m_status.
        return GoalStatusEnum.Active;
    }

    //被底下的目标使用
    public override void HandleEvent(GoalMessageType eventID, System.Object p1, System.Object p2)
    {
        base.HandleEvent(eventID, p1, p2);

        switch (eventID)
        {
            case GoalMessageType.CountryBoardAutoFight_ChangeMoveMethod:
                {
                    if (m_list.Count > 0)
                    {
                        if (m_list[0].GoalType == GoalTypeEnum.MoveToPos)
                        {

                            GoalMovePos gmp = m_list[0] as GoalMovePos;
                            // The old move is read before it is popped and terminated; the navmesh
                            // replacement keeps its destination and stop flag.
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
                            // Unlike the border agent, this does not set IngorePatrolDiance; with
                            // no locked creature, the search goal is left at the front.
                            PopSubGoal(0);
                            
                            if (m_controller.TargetCreature != null)
                            {
                                m_targetTrans = m_controller.TargetCreature.transform;
                                GoalPlayerSimpleAttack goalAtk = new GoalPlayerSimpleAttack(m_trans, m_targetTrans);
                                PushSubGoalFront(0, goalAtk);
                            }
                        }
                    }
                }
                break;

        }
    }

    public override void RecieveDataFromChild(GoalTypeEnum childType, List<object> obList)
    {
        if (obList != null && obList.Count > 0)
        {
            // Only the team-dungeon search child updates the target; a non-Transform or null first
            // item leaves it unchanged.
            if (childType == GoalTypeEnum.TeamFubenSearchTarget)
            {
                if (obList[0] is Transform)
                {
                    m_targetTrans = obList[0] as Transform;
                }
            }
        }
    }

    public override void Terminate()
    {
        base.Terminate();
        TargetSelectSys.EnableAutoFightInCountryBorder = false;
        EventSys.Instance.AddEventNow(EEventType.CountryBoardAutoFightUIRefresh, TargetSelectSys.EnableAutoFightInCountryBorder);
    }

    public void StartSearch()
    {
        CreateSearchGoal();
    }

    private void CreateSearchGoal()
    {
        // Any running move or attack is terminated; the looping search goal becomes the only
        // child.
        RemoveAllSubGoals();
        GoalTeamFubenSearchTarget searchGoal = new GoalTeamFubenSearchTarget(m_trans, this);
        searchGoal.m_isLoop = true;
        AddSubGoal(searchGoal);
    }

    private void UpdateSubGoals()
    {
        if (m_list.Count > 0)
        {
            if (m_list[0].GoalType == GoalTypeEnum.MoveToPos ||
                    m_list[0].GoalType == GoalTypeEnum.NavmehsMoveToPos)
            {
                // Moves that cannot be stopped are not touched until they finish.
                if (m_list[0].IsCanStop)
                {
                    UpdateMoveGoal();
                }
            }
            else if (m_list[0].GoalType == GoalTypeEnum.SimplePlayerAttack)
            {
                UpdateAttackGoal();
            }
            else if (m_list[0].GoalType == GoalTypeEnum.TeamFubenSearchTarget)
            {
                // There is no dead-target branch here; a dead target is handled by the search
                // child, which clears the lock.
                if (m_targetTrans != null
                    && !m_controller.IsCurrentHard() //failsafe
                    && TargetSelectSys.CheckTargetCanAttack_Player(m_targetTrans.gameObject, m_saveTargetRecoverySeq))
                {
                    float dis = TortaDorTools.Get2MonsterDis(m_trans, m_targetTrans);
                    // With weapon range 6 and coef 3, the attack starts at a distance of 3 or
                    // less. At 4 the straight move is chosen because 4 is under 5; at 10 the
                    // navmesh move is chosen.
                    if (dis <= EquipSys.Instance.GetCurrentWeaponAttackDistance() - m_autoFightDistanceCoef)
                    {
                        GoalPlayerSimpleAttack goalAtk = new GoalPlayerSimpleAttack(m_trans, m_targetTrans);
                        PushSubGoalFront(0, goalAtk);
                    }
                    else
                    {
                        if (dis >= 5f)
                        {
                            GoalNavmeshMovePos goalNav = new GoalNavmeshMovePos(m_trans, m_targetTrans.position, true);
                            PushSubGoalFront(0, goalNav);
                        }
                        else
                        {
                            GoalMovePos goalMove = new GoalMovePos(m_trans, m_targetTrans.position, true);
                            PushSubGoalFront(0, goalMove);
                        }
                    }
                }
            }
            
        }
    }

    private void UpdateAttackGoal()
    {
        // There is no range leash: the attack is popped only when the target is gone or can no
        // longer be attacked, and the search goal resumes.
        if (m_targetTrans == null || !TargetSelectSys.CheckTargetCanAttack_Player(m_targetTrans.gameObject, m_saveTargetRecoverySeq))
        {
            PopSubGoal(0);
        }
    }

    private void UpdateMoveGoal()
    {
        // When the target is lost, the move is left to finish on its own.
        if (m_targetTrans != null && TargetSelectSys.CheckTargetCanAttack_Player(m_targetTrans.gameObject, m_saveTargetRecoverySeq))
        {
            if (m_list[0].GoalType == GoalTypeEnum.MoveToPos)
            {
                (m_list[0] as GoalMovePos).RefreshPos(m_targetTrans.position);
            }
            else if (m_list[0].GoalType == GoalTypeEnum.NavmehsMoveToPos)
            {
                (m_list[0] as GoalNavmeshMovePos).RefreshPos(m_targetTrans.position);
            }

            float targetDis = TortaDorTools.Get2MonsterDis(m_trans, m_targetTrans);
            float atkDistance = EquipSys.Instance.GetCurrentWeaponAttackDistance();
            
            //太远距离不满足要求再搜一次
            if (targetDis > 2 * atkDistance)
            {
                //判断是否有比寻找到的目标更近的目标，如果有，则立即移动到那里
                List<Creature> monsterList = TargetSelectSys.SearchAttackedMonsterGBList();
                // Only monsters returned by SearchAttackedMonsterGBList are considered, and a
                // monster that is the current target is skipped.
                Creature nearestTarget = TargetSelectSys.SearchNearstGBInGBList(m_trans, monsterList, false);
                if (nearestTarget != null && nearestTarget.transform != m_targetTrans)
                {
                    float nearestDis = TortaDorTools.Get2MonsterDis(m_trans, nearestTarget.transform);
                    // With range 6, a target 20 away is over 12, so a monster 8 away (under 10)
                    // wins. The lock is cleared and the move popped, so the search goal behind it
                    // chooses again.
                    if (nearestDis < targetDis * 1/2f)
                    {
                        PlayerControllerBase controller = m_controller;
                        if (controller.TargetCreature != null)
                        {
                            controller.ClearLockTarget();
                        }                        
                        PopSubGoal(0);
                    }
                }
            }
            else if(targetDis <= atkDistance - m_autoFightDistanceCoef)
            {
                // The move toward the target turns into an attack at the same reduced threshold
                // used when the search first picks it.
                PopSubGoal(0);
                GoalPlayerSimpleAttack goalAtk = new GoalPlayerSimpleAttack(m_trans, m_targetTrans);
                PushSubGoalFront(0, goalAtk);
            }
        }
    }
}
