/*
 * Drives an NPC creature: spawning, a short spawn invincibility, HP reporting, death and a stun
 * system. Init registers it with the focus target lists and sets one second of invincibility.
 * While that invincibility lasts, Update drains the attack queue and skips the base update. Damage
 * to m_currentPABodyValue can trigger SetCollapse, which sets a stun time that gets shorter on
 * repeat. UpdateCollapse then counts that time down, refills the value and plays a wake-up skill.
 * The NPC's death ends the level as a failure.
 */
using UnityEngine;
using System.Collections;

public class CNpcPeople:Creature 
{
    public MonsterData m_monsterData;
    AttackItemCtrl m_collapseFX = null;
    /// <summary>
    /// Seconds of spawn invincibility left; Init resets it to 1.
    /// </summary>
    float m_invincibleLeftTime = 1f;
    float m_leftCollapseTime = 0;
    float m_lastCollapseDuration = 0;
    /// <summary>
    /// Starts at -MaxValue so the first collapse is always far over 30 seconds from the last and
    /// gets the full 10 seconds.
    /// </summary>
    float m_lastCollapseTime = -float.MaxValue;

    void Start()
    {
        base.Start();
     }

    //bind CreatureData
    public void Init(MonsterData monsterData)
    {
        m_creatureData = monsterData;
        m_monsterData = monsterData;
        // Posts an HP UI update only for qualities from BQ_BOSS up to, but not including,
        // BOSS_MIN_QUALITY.
        if (m_monsterData.m_quality >= (int)BOSS_QUALITY.BQ_BOSS && monsterData.m_quality < Constants.BOSS_MIN_QUALITY)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
        }

        CAutoFocusTarget.m_playerTarget.Add(gameObject);
        CAutoFocusTarget.m_friendIncludeSelfTarget.Add(gameObject);
        m_creatureGameState = Creature.CreatureGameState.CGS_Idle;
        //播放待机动画
        if (m_animMgr != null)
        {
        	m_animMgr.PlayIdle(1.0f);   
        } 
        if (m_fightLogic != null)
        {
            ((AIController)m_fightLogic).Init(); 
        }    
        if (m_currentTrans == null)
        {
            m_currentTrans = transform;
        }
        TurnOffHighLight();
        ClearAttackedInfo();
        AddFx("fx_chushen_01", 5f, m_currentTrans, Vector3.zero, false);
        m_isInvincible = true;
        m_invincibleLeftTime = 1f;
    }
 
    void OnDestroy()
    {
        base.OnDestroy();
    }

    new void Update()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }
        // While invincible, the stun countdown and the base update are both skipped for the frame.
        if (CheckInvincible())
            return;
		UpdateCollapse();
        base.Update();
    }

    protected override void UpdateHurt()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdatePlayerHP, false);

        //战报---npc的数据
        int monsterID = ((MonsterData)GameTargetManager.CreateInstance().GetNPC().m_creatureData).m_ID;
        // HP percent is computed from GetNPC() rather than this instance, then passed to
        // CFightInfoSys for the fight report.
        int monsterPercent = (int)(GameTargetManager.CreateInstance().GetNPC().m_creatureData.m_currentHP / GameTargetManager.CreateInstance().GetNPC().m_creatureData.m_maxHP * 100);
        GameRoot.GetGameSystem<CFightInfoSys>().addNPCID(monsterID, monsterPercent);

        base.UpdateHurt();
    }

    protected override void HandleDieAnimEnd()
    {
        // The lose window opens two seconds after the death animation ends.
        StartCoroutine("DelayShowWindow");

        CAutoFocusTarget.m_playerTarget.Remove(this.gameObject);
        CAutoFocusTarget.m_friendIncludeSelfTarget.Remove(this.gameObject);
        GameTargetManager.CreateInstance().erase(key);

        m_creatureGameState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = CreatureGameState.CGS_Death;

        // Sets the level state to NPC death and immediately raises LevelFail with the NPC-death
        // reason.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_NPCDie, true);

        EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_NPCDie);

        base.HandleDieAnimEnd();
    }
   
    IEnumerator DelayShowWindow()
    {
        yield return new WaitForSeconds(2f);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true);
        GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop(); //清空所有物品掉落
    }

    protected override void UpdateHurtPABodyValue(float value)
    {
        // Returns without applying damage when the creature has no maximum value and its quality
        // is below BOSS_MIN_QUALITY.
        if (m_monsterData.m_maxPABodyValue <= 0 && m_monsterData.m_quality < Constants.BOSS_MIN_QUALITY)
            return;

        if (m_creatureData.m_currentHP <= 0 || m_creatureGameState == Creature.CreatureGameState.CGS_Death)
            return;

        // Damage is ignored during a collapse, so the value cannot go further negative.
        if (IsCollapse)
            return;
        m_monsterData.m_currentPABodyValue -= value;
        if (m_monsterData.m_currentPABodyValue <= 0)
        {
            SetCollapse();
        }

        base.UpdateHurtPABodyValue(value);
    }

    private void SetCollapse()
    {
    	if (m_fightLogic.m_isNormalSuperArmor)
            return;
        // Repeat collapses within 30 seconds last 0.6 times the previous one. Example: a 10 second
        // collapse, then 6 seconds, then 3.6 seconds. A gap of 30 seconds or more resets it to 10.
        if (GameRoot.m_gameTime - m_lastCollapseTime < 30f)
        {
            m_leftCollapseTime = m_lastCollapseDuration * 0.6f;
            
        }
        else
        {
            m_leftCollapseTime = 10f;
        }
        m_lastCollapseDuration = m_leftCollapseTime;
        m_lastCollapseTime = GameRoot.m_gameTime;

        m_creatureGameState = CreatureGameState.CGS_Collapse;
        m_fightLogic.ClearAttack(false);


        // Places the stun effect 0.2 units below the top of the CharacterController.
        float height = m_currentTrans.GetComponent<CharacterController>().height - 0.2f;
        m_collapseFX = AddFx("boss_xuanyun", m_leftCollapseTime, m_currentTrans, new Vector3(0, height, 0), false);
    }

    private void UpdateCollapse()
    {
        if (IsCollapse)
        {
            AnimatorStateInfo animatorState = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            m_leftCollapseTime -= Time.deltaTime;
            // Refills the value in a straight line over the collapse. Example: max 100, duration
            // 10, 4 seconds left gives 100 / 10 * 6 = 60.
            m_monsterData.m_currentPABodyValue = m_monsterData.m_maxPABodyValue / m_lastCollapseDuration * (m_lastCollapseDuration - m_leftCollapseTime);
            if (m_leftCollapseTime <= 0)
            {
                // Snaps to the full maximum at the end of the collapse, then the wake-up skill
                // runs.
                m_monsterData.m_currentPABodyValue = m_monsterData.m_maxPABodyValue;
                gameObject.GetComponent<NpcAIController>().PlayWakeUpSkill();
            }
        }
        else
        {
            if (m_collapseFX != null)
            {
                m_collapseFX.SetActiveParticle();
            }
        }
    }
    protected override void HandleResurrect()
    {
        base.HandleResurrect();
    }


    private bool CheckInvincible()
    {
        
        if (m_isInvincible)
        {
            // Takes at most one queued attack each frame into m_currAttackedInfo, so hits queued
            // during invincibility are drained.
            if (m_attackedInfoList.Count > 0)
            {
                m_currAttackedInfo = m_attackedInfoList.Dequeue();
            }
            
            m_invincibleLeftTime -= Time.deltaTime;

            if (m_invincibleLeftTime <= 0)
            {
                m_isInvincible = false; 
            }
        }
       
        return m_isInvincible;
    }
    /// <summary>
    /// Restores HP to the maximum, sets the given state and adds the NPC back to both focus target
    /// lists, which HandleDieAnimEnd removed it from.
    /// </summary>
    public void SetState(Creature.CreatureGameState state)
    {
        m_creatureData.m_currentHP = (long)m_creatureData.m_maxHP;
        m_creatureGameState = state;
		CAutoFocusTarget.m_playerTarget.Add(this.gameObject);
        CAutoFocusTarget.m_friendIncludeSelfTarget.Add(this.gameObject);

    }
}
