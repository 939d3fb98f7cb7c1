/*
 * AI for a summoned card creature in real-time PVP that fights in the enemy camp and targets its
 * summoner. Init falls back to the PVP system's player controller when no summoner was assigned.
 * SetAIState is a chain of exits. Lifetime expiry destroys the creature, and a pending stop or no
 * available skill does nothing. An illegal target, or one beyond cast distance, means moving;
 * otherwise it attacks.
 */
using UnityEngine;

public class RTPVPCardAIController : CardAIController
{
    public PlayerControllerBase m_summoner = null;

    public override void Init()
    {
        base.Init();
        if (m_summoner == null)
        {
            m_summoner = RealTimePVPSys.Instance.m_playerController;
        }

        SetCurTarget(m_summoner.gameObject);
        InitStartPos();

        m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
    }

    protected override void SetAIState(float distance)
    {
        // Lifetime is measured from m_bornTime against the configured card creature lifetime; once
        // exceeded nothing else runs.
        if ((GameRoot.m_gameTime - m_bornTime) > (ConstantsData.GetValue(EnumConstants.EC_CardCreatureLifeTime)))
        {
            DestroyCardCreature();
            return;
        }

        if (m_stopLeftTime > 0f)
        {
            return;
        }

        if (m_currentSkill == null)
        {
            GetCurrentSkill();
        }

        if (m_currentSkill == null)
        {
            return;
        }

        // Only target-type skills set their own range; any other skill keeps the previous
        // m_castDistance.
        if (m_currentSkill.m_targetType == (int)TargetType.Target)
        {
            m_castDistance = m_currentSkill.m_skillDistance;
        }

        if (!CheckTargetLegal())
        {
            ChangeAIState(AI_State.AS_MoveToPosition);
            return;
        }

        if ((GetDistance(m_currentTrans.position, m_castTarget.transform.position, m_castTargetScale)) > m_castDistance)
        {
            ChangeAIState(AI_State.AS_MoveToPosition);
        }
        else if ((GetDistance(m_currentTrans.position, m_castTarget.transform.position, m_castTargetScale)) <= m_castDistance)
        {
            ChangeAIState(AI_State.AS_AttackHero);
        }
    }

    protected override void InitTarget()
    {
    }
}
