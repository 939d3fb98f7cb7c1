/*
 * Stationary monster AI that chooses its attack form from distance alone. Between minimum and
 * maximum range it attacks as ranged, closer than initial attack distance it attacks in melee, and
 * otherwise it stands by. The ranged test comes first, so where the two ranges overlap the ranged
 * form wins.
 */
using UnityEngine;

//---------------------------------------------------------
//					站桩怪AI控制
//---------------------------------------------------------
public class StanceAIController : AIController
{
    //播放远程技能的时间点
    private float PlayRangedSkillTime;
    //播放远程技能开始时间
    private float PlayRangedStartTime;

    //---------------------------------------------------------
    //					设置怪物的AI行为
    //---------------------------------------------------------
    protected override void SetAIState(float distance)
    {
        //设置释放远程技能
        if ((distance >= m_monsterData.m_minAttackDistance) 
            && (distance <= m_monsterData.m_maxAttackDistance))
        {
            m_isRanged = true;
            ChangeAIState(AI_State.AS_AttackHero);
        }
        //设置释放近身技能
        else if (distance < m_monsterData.m_initAttackDistance)
        {
            m_isRanged = false;

            ChangeAIState(AI_State.AS_AttackHero);
        }
        else
        {
            ChangeAIState(AI_State.AS_StandBy);
        }

        base.SetAIState(distance);
    }

    protected override void HandleAttack()
    {
        // Attacks wait until CanGoToNext allows the next action.
        if (CanGoToNext() == false)
        {
            return;
        }

        PlayAttack();
        base.HandleAttack();
    }
}
