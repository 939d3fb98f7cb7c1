/*
 * Trap monster AI that stays idle until its pass is triggered, then stands up when the target
 * comes close and attacks up to a configured count. Start subscribes to the trap-trigger event; a
 * matching pass number enables attacking and announces the trap. SetAIState runs only for
 * attack-type traps that have started. Within initial attack distance, it first plays a one-second
 * stand-up, then attacks or stands by depending on the remaining count. SetCurrentStay and
 * ResetSKillNum restart or refill it.
 */
using UnityEngine;

public class TrapAIController : AIController
{
    private bool b_isDie;
    private bool b_isStopAttack;
    private bool m_isStartAttack;

    private CTrapCreature m_trapCreature;

    //已经露出
    private bool m_isStandUp;
    //已经到达了攻击次数
    private bool m_isReachAttackNum;
    //当前攻击的次数
    private int m_skillNum;
    //第一次检测是否站起
    private bool m_isFirstStandUp;
    
    public Transform trans;

    protected void Start()
    {
        m_trapCreature = GetComponent<CTrapCreature>();
        m_isReachAttackNum = false;
        m_skillNum = 0;
        trans = transform;
        base.Start();

        EventSys.Instance.AddHander(EEventType.TrapTrigger,
                   delegate(EEventType eventId, object p1, object p2) { HandleTriggerTrap((int)p1); });
    }

    protected override void SetAIState(float distance)
    {
        // Without an attack type and a trigger, even the base AI step is skipped.
        if (m_trapCreature.IsAttackType() && m_isStartAttack)
        {
            if (TortaDorTools.Get2DDistance(m_trapCreature.transform.position, m_targetTrans.position, TortaDorTools.AxleType.y) < m_trapCreature.m_monsterData.m_initAttackDistance)
            {
                if (!m_trapCreature.m_isStandUp)
                {
                    // m_isFirstStandUp makes the stand-up start only once; until HandleStandUpEnd
                    // sets m_isStandUp, the trap picks no state while in range.
                    if (m_isFirstStandUp == false)
                    {
                        m_isFirstStandUp = true;
                        HandleStandUp();
                    }
                }
                else
                {
                    if (IsCanSkill())
                    {
                        ChangeAIState(AI_State.AS_AttackHero);
                    }
                    else
                    {
                        ChangeAIState(AI_State.AS_StandBy);
                    }
                }
            }
            else
            {
                if (m_monsterData.m_type != (int)EnumMonsterType.EMT_PartialMonsterAoiTrap)//单位类型为陷阱怪物时，不会影响到ai行为
                {
                    ChangeAIState(AI_State.AS_StandBy);
                }
            }

            base.SetAIState(distance);
        }
    }

    private void HandleStandUp()
    {
        if (m_animMgr != null)
        {
            m_animMgr.m_animator.Play("standup", 0, 0);

            SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_TrapStandUp);
        }

        // HandleStandUpEnd is scheduled one second after the current game time.
        new CutSceneTimeDate(HandleStandUpEnd, GameRoot.m_gameTime, 1f);
    }

    private void HandleStandUpEnd()
    {
        m_trapCreature.m_isStandUp = true;
        m_creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
        ChangeAIState(AI_State.AS_StandBy);
    }

    protected void Update()
    {
        base.Update();
    }

    protected override void HandleAttack()
    {
        if (CanGoToNext() == false)
        {
            return;
        }

        // Traps of type 11 hold fire while the level is in its monster stand-by state.
        if (m_trapCreature != null && m_trapCreature.m_type == 11 && GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy)
        {

            return;
        }

        if (m_isStartAttack == false)
            return;

        PlayAttack();
        // Counted after playing, so IsCanSkill compares attacks already made with m_attackNum.
        ++m_skillNum;
    }

    //是否可以释放攻击
    private bool IsCanSkill()
    {
        if (m_monsterData.m_attackNum == 0)//为0时表示可以无限释放
        {
            return true;
        }
        else
        {
            // For example, with m_attackNum 3 attacks are allowed while m_skillNum is 0, 1 or 2.
            if (m_skillNum < m_monsterData.m_attackNum)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    private void HandleTriggerTrap(int pass)
    {
        // Only the trap whose creature pass equals the event's pass starts attacking.
        if (m_creature.pass == pass)
        {
            m_isStartAttack = true;
			if(m_trapCreature != null)
			{
				EventSys.Instance.AddEventNow(EEventType.SceneTriggerTrapCreature,m_trapCreature,pass);
			}
        }
    }

    public void SetCurrentStay(bool state)
    {
        // Sets whether the trap may attack and clears the count so the attack limit starts over.
        m_isStartAttack = state;
        m_skillNum = 0;
    }

    public void ResetSKillNum()
    {
        m_skillNum = 0;
    }
}
