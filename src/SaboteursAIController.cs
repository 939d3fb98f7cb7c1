/*
 * AI for a monster that attacks at once and then chases for one more attack. Until its first
 * attack has played, SetAIState keeps requesting an attack. After that it follows the target and,
 * within initial attack distance, switches to attack a single time. Following faces the target and
 * moves at the monster's move speed.
 */
using UnityEngine;

public class SaboteursAIController : AIController
{
    private const float Min_Move_Distance = 0.5f;

    private bool m_isDeathAttack;
    private float m_attackDistance;
    private bool m_isRealAttack;

    public override void Init()
    {
        base.Init();
        m_attackDistance = m_monsterData.m_minAttackDistance;
        m_isRealAttack = false;
        m_isDeathAttack = false;
        m_attackDistance = 0f;
    }

    protected override void SetAIState(float distance)
    {
        base.SetAIState(distance);

        if (!m_isDeathAttack)
        {
            ChangeAIState(AI_State.AS_AttackHero);
        }
        else
        {
            if (GetDistance(m_currentTrans.position, m_targetTrans.position, 0.0f) < m_monsterData.m_initAttackDistance)
            {
                // m_isRealAttack lets this second attack be requested only once; later ticks in
                // range choose no new state here.
                if (!m_isRealAttack)
                {
                    m_isRealAttack = true;
                    ChangeAIState(AI_State.AS_AttackHero);
                }
            }

            else
            {
                ChangeAIState(AI_State.AS_FollowHero);
            }
        }
    }

    protected override void HandleAttack()
    {
        if (CanGoToNext() == false)
        {
            return;
        }
        ++m_attackNum;
        PlayAttack();
        // Marks that the opening attack has happened, which moves SetAIState into its chase
        // branch.
        m_isDeathAttack = true;
        base.HandleAttack();
    }


    protected override void HandleFollowing()
    {
        base.HandleFollowing();
        SetQuaterniton(m_currentTrans.position, m_targetTrans.position);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = m_monsterData.m_moveSpeed;
    }
}
