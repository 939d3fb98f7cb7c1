/*
 * Keeps the player attacking one target. Each Process fails when owner, controller or target
 * components are missing, completes when the target is dead, and otherwise picks a skill while the
 * target is attackable. When the target is out of range it ends once no skill action is running.
 * ChooseSkill turns the player toward the target and, once SKILL_INTERVAL (1 s) has passed,
 * requests the first of skills "1", "2" and "3" that TargetSelectSys reports playable. A
 * SearchTarget sibling through RecieveData, or a RefreshTarget call, can swap the target; both
 * re-read its FightLogic and Creature.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoalPlayerSimpleAttack : GoalBase
{
    public Transform m_targetTrans;
    public PlayerController m_controller;
    public FightLogic m_targetController;
    const float SKILL_INTERVAL = 1;

    public GoalPlayerSimpleAttack(Transform ownerTrans, Transform targetTrans)
    {
        m_trans = ownerTrans;
        m_targetTrans = targetTrans  ;

        GoalType = GoalTypeEnum.SimplePlayerAttack;
    }

    /// <summary>
    /// Grows by deltaTime on every Process that gets past the checks, including ticks spent out of
    /// range, and is reset only when ChooseSkill reaches the interval.
    /// </summary>
    float m_skillCountTime = 0;
    Creature m_targetCreature;

    public override void Activate()
    {
        base.Activate();
        if (m_trans != null)
        {
            m_controller = m_trans.GetComponent<PlayerController>();
        }
        if (m_targetTrans != null)
        {
            m_targetController = m_targetTrans.GetComponent<FightLogic>();
            m_targetCreature = m_targetTrans.GetComponent<Creature>();
        }
    }

    public override GoalStatusEnum Process()
    {
        ActivateIfNot();
        if (m_trans == null || m_controller == null || m_targetTrans == null || m_targetController == null || m_targetCreature == null)
        {
            m_status = GoalStatusEnum.Failed;
            return m_status;
        }
        // Death is read from the target's FightLogic creature, not from m_targetCreature.
        if (m_targetController.m_creature.CreatureState == Creature.CreatureGameState.CGS_Death)
        {
            m_status = GoalStatusEnum.Completed;
            return m_status;
        }

        m_skillCountTime += Time.deltaTime;
        //判断距离是否足够释放技能
        if (TargetSelectSys.CheckTargetCanAttack_Player(m_targetCreature)) //当玩家自己在技能释放范围内时    
        {
            ChooseSkill();
        }
        else if (!TargetSelectSys.m_isInSkillAction)
        {
            m_status = GoalStatusEnum.Completed;
        }

        // Returns m_status directly rather than going through base.Process.
        return m_status;
    }

    public override void RecieveData(GoalTypeEnum brotherType, List<object> list)
    {
        if (list != null && list.Count > 0)
        {
            if (brotherType == GoalTypeEnum.SearchTarget)
            {
                if (list[0] is Transform)
                {
                    // The transform is swapped together with the target's controller and creature,
                    // as in RefreshTarget.
                    m_targetTrans = list[0] as Transform;
                    m_targetController = m_targetTrans.GetComponent<FightLogic>();
                    m_targetCreature = m_targetTrans.GetComponent<Creature>();
                }
            }
        }
    }

    public void RefreshTarget(Transform targetTrans)
    {
        m_targetTrans = targetTrans;
        // With a null transform the previous controller and creature stay, but Process then fails
        // on the null transform.
        if (m_targetTrans != null)
        {
            m_targetController = m_targetTrans.GetComponent<FightLogic>();
            m_targetCreature = m_targetTrans.GetComponent<Creature>();
        }
        m_status = GoalStatusEnum.InActive;
    }

    public override void HandleEvent(GoalMessageType eventID, object p1, object p2)
    {
        base.HandleEvent(eventID, p1, p2);
     }

    void ChooseSkill()
    {
        TargetSelectSys.SetRotate(m_trans, m_targetTrans);
        //玩家已经在释放技能，并且该技能正在做 则不切换新的技能
        if (m_controller != null && m_controller.m_currentSkill != null && m_controller.PressAttackKey != "")
        {
            return;
        }
        float distance = 0;
        if (m_targetTrans != null)
        {
            distance = TortaDorTools.Get2MonsterDis(m_trans, m_targetTrans);
        }
        else
        {
            distance = 0;
        }

        // Skill requests come at most once per second. If none of the three skills is playable,
        // the timer is still reset and nothing is sent.
        if (m_skillCountTime >= SKILL_INTERVAL)
        {
            m_skillCountTime = 0;

            if (TargetSelectSys.CheckCanPlaySkill("1"))
            {
                // The interrupt is sent with AddEventNow, while the attack request goes through
                // AddEvent.
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Skill01);
            }
            else if (TargetSelectSys.CheckCanPlaySkill("2"))
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Skill02);
            }
            else if (TargetSelectSys.CheckCanPlaySkill("3"))
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Skill03);
            }
        }
        else
        {
            // Between skill requests the goal fails if a normal attack at this distance is not
            // possible and no skill action is running; with no target the distance checked is 0.
            if (!TargetSelectSys.CheckPlayerNormalAttack(distance) && !TargetSelectSys.m_isInSkillAction)
            {
                m_status = GoalStatusEnum.Failed;
            }
        }
    }
}
