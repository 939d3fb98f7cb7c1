/*
 * Runs an AI opponent in PVP using the player controller's own input events. Start links this
 * controller to its creature, takes the opposing target list and registers a handler that fires a
 * release-skill message after a charged skill. Each Update, when the level state and the
 * creature's condition allow it, the controller faces the first target and picks a ready unlocked
 * skill or a normal attack. It also tries to summon a card whenever PVPState reports the summon
 * cooldown as ready. Init must be called to set the team, camp and which of the three skills are
 * unlocked.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPAIController : PlayerController 
{
    List<GameObject> m_target;

    /// <summary>
    /// Unlock flags for skills 1 to 3, filled by Init from the player's level.
    /// </summary>
    bool[] m_skillUnlocked = new bool[3];

    /// <summary>
    /// Number reported to PVPState for the next summon, starting at 1 and increasing after each
    /// summon.
    /// </summary>
    int summon_index = 1;

    float m_delay;
    float m_startTime;

	void Start () 
    {
        m_isPVP = true;
        m_creature = transform.GetComponent<Creature>();
        m_creature.m_fightLogic = this;
        // A player-type creature fights the monster list, and any other type fights the player
        // list.
        m_target = FindEnemy();
        transform.GetComponent<Animator>().applyRootMotion = false;
        base.Start();
        m_delay = Random.Range(0, 1);
        m_startTime = GameRoot.m_gameTime;

        // 采集时间后释放技能
        EventSys.Instance.AddHander(EEventType.ChargeSkillStart, (EEventType eventId, object p1, object p2) =>
        {
            Creature target = (Creature)p2;
            // The event is broadcast, so only charges of this controller's own creature are
            // handled.
            if (m_creature != target)
            {
                return;
            }

            float remainTime = (float)p1;
            if (remainTime > 0)
            {
                // The wait is the remaining charge time times EC_ChargeTimeCoef; no release is
                // scheduled when nothing remains.
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn, null);
                }, remainTime * ConstantsData.GetValue(EnumConstants.EC_ChargeTimeCoef));
            }
        });
	}

    void Update() 
    {
        if (CheckCanAttack())
        {
            // Only skill choice depends on PVPDontControlState; card summoning is still attempted.
            if (!m_creature.PVPDontControlState())
            ChooseSkill();
            TrySummonCard();
        }
        base.Update();  
	}

    public void Init(PVPTeam id, int level)
    {
        m_PVPTeamID = id;

        for(int i=0; i<3; i++)
            m_skillUnlocked[i] = level >= PSkillSys.Instance.skill_unlock_level[1+i];

        switch (id)
        {
            case PVPTeam.enemy:
                m_mineCampType = FightLogic.EnumCampType.ECT_Enemy;
                break;
            case PVPTeam.self:
                m_mineCampType = FightLogic.EnumCampType.ECT_Player;
                break;
        }
    }

    List<GameObject> FindEnemy()
    {
        if (m_creature.type == PointType.PT_Player)
        {
            return CAutoFocusTarget.m_monsterTarget.GetTargetList();

        }
        return CAutoFocusTarget.m_playerTarget.GetTargetList();
    }


    bool CheckCanAttack()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_None
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_CountDown
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PVPLose)
        {
            return false;
        }

        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen)
        {
            return false;
        }

        return true;
    }

    bool CheckCanPlaySkill(string key)
    {
        int skillID = 0;
        // Consumable skills that can still be used count as ready even while on cooldown; other
        // skills are ready only when their key is absent from the cooldown table.
        if (int.TryParse(key, out skillID) && IsConsumeSkill(skillID) && IsCanUseConsuemSkill(skillID))
        {
            return true;
        }
        return !m_coolDownSkillDic.ContainsKey(key);
    }

    protected void SetTransRotate(Transform selfTrans)
    {
        if (m_target.Count <= 0)
            return;
        Vector3 dis = m_target[0].transform.position - selfTrans.position;
        // Facing is kept horizontal, and a near-zero offset is skipped so that LookRotation never
        // gets a zero vector.
        dis.y = 0;
        if (dis.sqrMagnitude > 0.00001f)
        {
            Quaternion rotat = Quaternion.LookRotation(dis);
            selfTrans.transform.rotation = rotat;
        }
    }

    void ChooseSkill()
    {
        SetTransRotate(this.transform);

        // Index 3 stands for a normal attack and is never marked, so the reroll loop below ends on
        // a ready skill or on 3.
        bool[] cd_judge = new bool[4];
        int skill_num = 0;

        if (CheckCanPlaySkill("1") && m_skillUnlocked[0])
        {
            cd_judge[0] = true;
            skill_num += 1;
        }
        if (CheckCanPlaySkill("2") && m_skillUnlocked[1])
        {
            cd_judge[1] = true;
            skill_num += 1;
        }
        if (CheckCanPlaySkill("3") && m_skillUnlocked[2])
        {
            skill_num += 1;
            cd_judge[2] = true;
        }

        // Falls back to a normal attack when no skill is ready or the random delay since the last
        // choice hasn't passed.
        if (skill_num == 0 || GameRoot.m_gameTime - m_startTime < m_delay)
        {
            base.HandleEvent(SkillMessageType.NormalAttack);
            return;
        }
        m_startTime = GameRoot.m_gameTime;
        m_delay = Random.Range(0, 1);

        // Example: with only skill 1 ready, each roll ends on 0 or 3, so Skill01 and a normal
        // attack are equally likely.
        int random = Random.Range(0, 4);
        while(!cd_judge[random] && random != 3)
            random = Random.Range(0, 4);
        
        switch (random)
        {
            case 0: 
                base.HandleEvent(SkillMessageType.Skill01);
                break;
            case 1:
                base.HandleEvent(SkillMessageType.Skill02);
                break;
            case 2:
                base.HandleEvent(SkillMessageType.Skill03);
                break;
            case 3:
                base.HandleEvent(SkillMessageType.NormalAttack);
                break;
            default:
                break;
        }

    }

    public int GetSummonedCardIndex()
    {
        return summon_index;
    }

    void TrySummonCard()
    {
        // PVPState tracks the summon cooldown per team; a summon is attempted on every frame it
        // reports ready.
        PVPState state = (PVPState)GameRoot.Instance.GetState(JalvoLiaStateType.PVPState);
        if (state.CheckPVPSummonCardCD(m_PVPTeamID))
        {
            CallCardCreature(0);
        } 
    }
    void CallCardCreature(int index)
    {
        // Always summons the first card of the enemy team's callable list, and only when that list
        // has entries.
        if (index < CCardSys.Instance.GetCanCallCardLs(PVPTeam.enemy).Count)
        {
            PVPState state = (PVPState)GameRoot.Instance.GetState(JalvoLiaStateType.PVPState);
            // The summon number is recorded before it is incremented, so the first summon reports
            // 1.
            state.SetSummonCardIndex(summon_index);

            EventSys.Instance.AddEventNow(EEventType.UI_Msg_CallCard, CCardSys.Instance.GetCanCallCardLs(PVPTeam.enemy)[index], m_creature);
            summon_index++;
        }
    }
}
