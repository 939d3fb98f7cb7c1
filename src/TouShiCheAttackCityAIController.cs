/*
 * Stone thrower that damages the boss rather than acting by itself. Init finds the Boss-tagged
 * object and the attack effect child. It computes damage from the player's physical attack times a
 * rate built from the guild dungeon's monster level and two constants. HandleAttackAnimal plays
 * the current skill animation and shows the effect. After 2.5 seconds it subtracts the damage from
 * the boss, reports it to the HP UI and fight info, and kills the boss at zero HP; the effect is
 * hidden after 4.8 seconds.
 */
using UnityEngine;

//攻击玩家的投石车
public class TouShiCheAttackCityAIController : AIController
{
    private Quaternion m_currentDirection;
    public float m_storePowerTime = 0f;
    protected Creature m_targetCreature;

    private GameObject m_bossGB = null;

    private int damageValue = 150000;

    private Transform m_attackEffect = null;

    public override void Init()
    {
        base.Init();
        float ranAngel = Random.Range(-180, 180);
        m_currentDirection = Quaternion.AngleAxis(ranAngel, Vector3.up);
        m_bossGB = GameObject.FindGameObjectWithTag("Boss");
        m_attackEffect = TortaDorUITools.GetTrans(m_currentTrans, "fx_toushiche_attack_gc");
        
		if (m_bossGB != null )
		{
			m_targetCreature = m_bossGB.GetComponent<Creature>();
		}


        //投石车伤害=投石车基础物理攻击*（等级*系数）+系数2

        GuildSys.CGuildFuBenLevel FuBenInfo = GuildSys.Instance.getCurFightGuildFuBenLevel();

        // Level 1 is used when no guild dungeon level is available.
        int monsterLv = 1;

        if (FuBenInfo != null)
        {
            monsterLv = FuBenInfo.m_monsterLevel;
        }

        float rate = monsterLv * ConstantsData.GetValue(220034) + ConstantsData.GetValue(220039);

        // Damage is physical attack times rate, truncated toward zero when cast to int; this
        // replaces the initial damageValue.
        damageValue = (int)((float)CPlayer.GetSelf().m_physicalAttack * rate);
    }

    protected override void SetAIState(float distance)
    {
        m_currentAiState = AI_State.AS_StandBy;
        base.SetAIState(distance);
    }

    public void HandleAttackAnimal()
    {
		GetCurrentSkill();

        // A pending stop ends the call before any animation or effect is shown.
        if (m_stopLeftTime > 0f)
        {
            return;
        }

        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Fight;

        TortaDorUITools.SetActive(m_attackEffect, true);
        

        // If no boss was found at Init, it is looked up again. Finding none returns before damage
        // or the effect hide is scheduled.
        if (m_bossGB == null)
        {
            m_bossGB = GameObject.FindGameObjectWithTag("Boss");
            if (m_bossGB != null)
            {
                m_targetCreature = m_bossGB.GetComponent<Creature>();
            }
            else
            {
                return;
            }
        }

        if (m_targetCreature != null)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                m_targetCreature.m_creatureData.m_currentHP -= damageValue;
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, m_targetCreature);
                GameRoot.GetGameSystem<CFightInfoSys>().AddDamageToBossHP(damageValue);
                if (m_targetCreature.m_creatureData.m_currentHP <= 0)
                {
                    m_targetCreature.HandleDeath();
                }
            }, 2.5f);
        }

        // Invoke finds hideAttackEffect by its name string, so the method name must stay in step
        // with it.
        Invoke("hideAttackEffect", 4.8f);
    }

    private void hideAttackEffect()
    {
        TortaDorUITools.SetActive(m_attackEffect, false);
    }
}
