/*
 * Runs a creature's skill timeline. When a skill starts, its configured hit windows, effects,
 * sounds, camera moves, warnings, moves, summons and buffs are copied into per-creature queues.
 * Each copy is stamped with the current game time and has its times scaled by attack speed. Each
 * Update, while the level isn't paused, every queue is checked against the time elapsed since its
 * stamp; entries inside their window fire, and spent ones are dropped. Area hits go through
 * ChooseTargetList and a shape test into DoSkillDamage, which uses up the matching hit window once
 * per defender. ClearAttack and PVPCleanData empty the queues, and subclasses supply targets, lock
 * handling and collider ignoring.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using System.Text.RegularExpressions;

public class FightLogic : TortaDorMonoBehaviour
{
    //在pvp计算中，如果是敌方玩家，则一定为monster，如果是己方玩家，一定为PlayerController
    public bool m_isPVP;
    /// <summary>
    /// Exposed read-only through PressAttackKey; nothing in this class assigns it beyond the empty
    /// initial value.
    /// </summary>
    protected string m_pressAttackKey = "";
    protected CCombo _m_currAttack;
    /// <summary>
    /// Virtual accessor over _m_currAttack. CreateFXByDamageJudgmentType reads its
    /// m_triggerSkillLevel for trap and wind colliders and uses 0 when it is null.
    /// </summary>
    protected virtual CCombo m_currAttack
    {
        get
        {
            return _m_currAttack;
        }
        set
        {
            _m_currAttack = value;
        }
    }

    public string PressAttackKey
    {
        get
        {
            return m_pressAttackKey;
        }
    }

    public Transform weaponTransform;

    public AnimMgr _m_animMgr;


    /// <summary>
    /// Fetches AnimMgr from the same GameObject on the first read when nothing was assigned.
    /// UpdateSuperArmor reads its m_playAnimTime every frame, so the component must exist whenever
    /// a skill is running.
    /// </summary>
    public AnimMgr m_animMgr
    {
        get
        {
            if (_m_animMgr == null)
            {
                _m_animMgr = this.GetComponent<AnimMgr>();
            }
            return _m_animMgr;
        }
        set 
        {
            _m_animMgr = value;
        }
    }

    public Creature _m_creature;

    /// <summary>
    /// Same lazy lookup for the Creature component. Most methods here dereference it without a null
    /// check, so the component must be present on the object.
    /// </summary>
    public Creature m_creature
    {
        get
        {
            if (_m_creature == null)
            {
                _m_creature = this.GetComponent<Creature>();
            }
            return _m_creature;
        }
        set
        {
            _m_creature = value;
        }
    }

    public CSkill m_currentSkill;
    public Transform _m_currentTrans;
    /// <summary>
    /// Falls back to this component's own transform when unset. Every position, parent and target
    /// query in this class goes through it, so assigning another transform changes where effects
    /// attach and where damage shapes are measured from.
    /// </summary>
    public Transform m_currentTrans
    {
        get
        {
            if (_m_currentTrans == null && this.gameObject != null)
            {
                _m_currentTrans = transform;
            }
            return _m_currentTrans;
        }
        set
        {
            _m_currentTrans = value;
        }
    }

    /// <summary>
    /// AddAttackInfoList resets this to false on each call and then sets it to the current skill's
    /// m_isChargeSkillDamage whenever it queues a hit window.
    /// </summary>
    public bool m_isChargeSkill;
    private const string M_SKILL_PREFAB_PATH = "Prefab/SkillItem/";
    private AnimatorStateInfo m_stateInfo;
    private bool m_clearFx;
    protected int m_prepareType;
    /// <summary>
    /// Set from the BossDieBoomTime event payload registered in Start. While it is true,
    /// UpdateAttackEffect leaves any pending bullet time untouched, neither starting nor ending it.
    /// </summary>
    protected bool m_isBoomTime;
    /// <summary>
    /// Backing field for m_currentCampType; this class never assigns it, so it keeps its default
    /// unless a subclass sets it.
    /// </summary>
    protected EnumCampType m_mineCampType;
    /// <summary>
    /// Holds at most one pending bullet time. AddAttackEffect replaces it on each new skill, and it
    /// becomes null when its window ends or when ClearAttack runs for the player.
    /// </summary>
    protected BulletTime m_needBulletTime;
    protected bool m_isTestFx;
    /// <summary>
    /// This class only ever switches the state back to Leisure, in UpdateFightState. Once it is
    /// Leisure, that method stops checking until something else sets Battle.
    /// </summary>
    public FightState m_fightState = FightState.Leisure;
    /// <summary>
    /// Defaults to 1 and is replaced in Start by the account's sex when CAccMgr exists.
    /// AddAttackEffect compares it with the female value to rename male-prefixed effects.
    /// </summary>
    private int m_playerSex = 1;

    /// <summary>
    /// These values are read once, when the component instance is created, so ConstantsData must
    /// already be loaded by then. DoSkillDamage compares player levels with the two ints, and
    /// UpdateFightState uses the float as seconds without a hit.
    /// </summary>
    private int ConstantsData_501080 = (int)ConstantsData.GetValue(501080);
    private int ConstantsData_501521 = (int)ConstantsData.GetValue(501521);
    private float ConstantsData_501106 = ConstantsData.GetValue(501106);

    //是否可以在pvp主线业务中获得普通霸体状态
    public bool m_isPvpSuperArmor { get; private set; }
    //是否可以在普通主线业务中获得普通霸体状态
    public bool m_isNormalSuperArmor { get; private set; }
    //任务战状态所获得霸体状态
    public bool m_isRTPVPSuperArmor { get; private set; }

    /// <summary>
    /// A write-only switch: assigning true clears both ordinary super-armor flags, and assigning
    /// false sets both. The RTPVP super-armor flag is not touched.
    /// </summary>
    public bool m_isSkillInterrupt
    {
        set
        {
            m_isPvpSuperArmor = !value;
            m_isNormalSuperArmor = !value;
        }
    }

    /// <summary>
    /// Caches the AnimMgr, Creature and transform, and sets up the child attack items, before
    /// calling base.Start. The two fty handlers and the BossDieBoomTime handler are registered only
    /// when fty is non-null.
    /// </summary>
    protected void Start()
    {
        m_animMgr = gameObject.GetComponent<AnimMgr>();
        m_creature = gameObject.GetComponent<Creature>();
        m_currentTrans = transform;
        // InitAttackItem searches under m_currentTrans, which the previous line has just set.
        InitAttackItem();

        if (CAccMgr.Instance != null)
        {
            m_playerSex = CAccMgr.Instance.Sex;
        }
        base.Start();
        if (fty != null)
        {
            // The payload p1 must be an int: it is the summon id whose live count drops by one.
            fty.AddHander(EEventType.MonsterCallDeath, (EEventType eventid, object p1, object p2) =>
            {
                HandleMonsterCallDeath((int) p1);
            });

            fty.AddHander(EEventType.BuffClearAfterBossDie, (EEventType eventId, object p1, object p2) =>
            {
                // Type 1 is passed as a raw int; HandleMeshDisappear(true, …) makes the meshes of
                // that type visible again after the boss dies.
                HandleMeshDisappear(true, 1);
            });

            // Registered on the shared EventSys rather than on fty. The payload p1 must be a bool,
            // or the cast throws.
            EventSys.Instance.AddHander(EEventType.BossDieBoomTime, (EEventType eventId, object p1, object p2) =>
            {
                m_isBoomTime = (bool) p1;
            });
        }

        // Cached once at start. The area-damage paths pass its negation as isEnque, so in
        // country-border mode hits are batched and capped, and elsewhere they are queued to the
        // defender at once.
        m_isCourntyBattle = RealTimePVPSys.Instance.CheckIsCountryBorder();
    }

    /// <summary>
    /// Pairs a hit creature with its cloned hit info, so area damage can be collected first and
    /// handed out by ApplySkillDamage with a cap of three.
    /// </summary>
    public class CreatureAttacInfo
    {
        public Creature m_create;
        public CAttackedInfo m_attackInfo;
    }

    //战斗逻辑攻击类型
    public enum DamageJudgmentType
    {
        //武器
        DJT_Weapon = 0,
        //圆形
        DJT_Circle = 1,
        //扇形
        DJT_Sector = 2,
        //矩形
        DJT_Rectangle = 3,
        //作用于技能
        DJT_SkillItem = 4,
        //作用于陷阱技能
        DJT_Trap = 5,
        //风圈技能
        DJT_Wind = 6,
        //单体
        DJT_SingleOne = 7,
    }

    //特效生成方式
    private enum FxPosType
    {
        /// <summary>
        /// Config ints are compared with these values in UpdateAttackEffect. FPT_None is handled
        /// like FPT_Self: the effect is detached into world space at the caster's position.
        /// </summary>
        FPT_None = 0,
        /// <summary>
        /// Stays parented to the caster and moves with it.
        /// </summary>
        FPT_Follow = 1,
        FPT_Self = 2,
        /// <summary>
        /// Parented to the child transform named by the effect's m_boneName, with zero local
        /// offset.
        /// </summary>
        FPT_Bone = 3,
        /// <summary>
        /// Pets attach the effect to their own target; other controllers go through
        /// HandleLockTarget.
        /// </summary>
        FPT_SkillLockTarget = 4,
        /// <summary>
        /// Placed at the lock target with a random ground offset of up to 3 units.
        /// </summary>
        FPT_SkillRandomLockTarget = 5,
        /// <summary>
        /// Unparented and placed 3 units in front of the caster at spawn time.
        /// </summary>
        FPT_TargetForward = 6
    }

    //阵营类型
    public enum EnumCampType
    {
        ECT_None = 0,
         /// <summary>
         /// 玩家方
         /// </summary>
        ECT_Player = 1,
        /// <summary>
        /// 敌方
        /// </summary>
        ECT_Enemy = 2,
        /// <summary>
        /// 双方
        /// </summary>
        ECT_All = 3
    }

    public enum SkillType
    {
        X = 0,
        Skill1 = 1,
        Skill2 = 2,
        Skill3 = 3,
        CallCard = 4,
        Dodge = 5,
        Peerless = 6,
        DefaultSkill = 7,
        QTE = 8,
        Resurrect = 9,
        SwitchWeapon1 = 10,
        SwitchWeapon2 = 11,
    }

    /// <summary>
    /// Read-only view of m_mineCampType.
    /// </summary>
    public EnumCampType m_currentCampType
    {
        get
        {
            return m_mineCampType;
        }
    }

    /// <summary>
    /// In PVP, PVPTeam.self puts effects on the player effect layer, makes this side pick monster
    /// targets, and uses the account's own sex for sounds. Other values use the enemy layer and the
    /// opponent's data.
    /// </summary>
    public PVPTeam m_PVPTeamID = PVPTeam.self;

    /// <summary>
    /// The order within a frame matters. Super armor is refreshed before hit windows are tested,
    /// and hits are resolved before the same frame's effects are spawned. A paused level skips
    /// every step.
    /// </summary>
    protected void Update()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
        {
            return;
        }
        UpdateSuperArmor();
        UpdateCheckFight();
        UpdateAttackEffect();
        FxTest();
        UpdateFightState();
    }

    /// <summary>
    /// The flags follow the animation time every frame. For example, a skill with m_superArmorTime
    /// (0.2, 0.8) gives armor while m_playAnimTime is between 0.2 and 0.8, both ends included.
    /// Charge skills return early and leave the flags as they were last set.
    /// </summary>
    protected void UpdateSuperArmor()
    {
        if (m_currentSkill != null)
        {
            if (m_currentSkill.m_chargeSkillType)
            {
                return;
            }
            m_isNormalSuperArmor = IsInTime(m_animMgr.m_playAnimTime, m_currentSkill.m_superArmorTime.x, m_currentSkill.m_superArmorTime.y);
            m_isPvpSuperArmor = IsInTime(m_animMgr.m_playAnimTime, m_currentSkill.m_pvpSuperArmorTime.x, m_currentSkill.m_pvpSuperArmorTime.y);

            //当在任务战或任务区的时候获得大霸体状态
            if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                // The large super armor is updated only in battle-war or country-border mode.
                // Elsewhere it keeps its last value until the skill ends and the else branch
                // clears it.
                m_isRTPVPSuperArmor = IsInTime(m_animMgr.m_playAnimTime, m_currentSkill.m_rtpvpLargeSuperArmorTime.x, m_currentSkill.m_rtpvpLargeSuperArmorTime.y);
            }
        }
        else
        {
            // With no current skill, the setter turns both ordinary flags off, and the RTPVP flag
            // is cleared as well.
            m_isSkillInterrupt = true;
            m_isRTPVPSuperArmor = false;
        }
    }

    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Each active AttackItemCtrl below the transform is initialised with this object as owner and
    /// default settings. GetComponentsInChildren is called without includeInactive, so inactive
    /// children are skipped.
    /// </summary>
    public void InitAttackItem()
    {
        AttackItemCtrl[] items = m_currentTrans.GetComponentsInChildren<AttackItemCtrl>();
        for (int i = 0; i < items.Length; i++)
        {
            InitAttackItemCrtl(items[i]);
        }
    }

    /// <summary>
    /// Warning shapes arrive as ints from skill config. HandleWarning handles 1 to 3; 0 and unknown
    /// values place nothing.
    /// </summary>
    protected enum WarningType
    {
        //警告类型为没有
        WS_NONE = 0,
        //扇形警告
        WS_Rectangle = 1,
        //线性警告
        WS_Line = 2,
        //圆形警告
        WS_Circle = 3
    }

    //怪物位置移动
    protected enum PosMoveType
    {
        /// <summary>
        /// Position-move types arrive as ints from config. HandlePosMove maps each one to its
        /// handler, ClearMoveInfo resets the matching state, and 0 does nothing.
        /// </summary>
        PST_NONE = 0,
        //移动至自己的目标处
        PST_Target = 1,
        //移动至自己目标的中心处
        PST_TargetCenter = 2,
        //移动至自己目标的背后
        PST_TargetBack = 3,
        /// <summary>
        /// Walks toward the AI target each frame, unlike the teleporting types above.
        /// </summary>
        PST_FollowHero = 4
    }

    //玩家的普通攻击是不响应UI状态的
    protected virtual void HandlePause(bool isPause)
    {

    }

    /// <summary>
    /// The base version only queues hit windows and effects, with no charge percent and attack
    /// speed 1.
    /// </summary>
    protected virtual void PlayAttack()
    {
        AddAttackInfoList();
    }

    public virtual void ClearLockTarget()
    {

    }

    #region  循环攻击(设定x秒触发y此攻击)

    /// <summary>
    /// Builds hit windows for a looping skill. The skill's m_duration is cut into animLength-long
    /// cycles, and each configured hit is copied once per cycle, shifted by one cycle divided by
    /// attack speed. For example, duration 3, animLength 1 and attackSpeedAdd 1.5 give 3 cycles
    /// 0.667 s apart: a hit at (0.3, 0.6) becomes (0.2, 0.4), (0.867, 1.067) and (1.533, 1.733).
    /// </summary>
    protected void AddRepeatedInfoList(CCombo combo, float animLength, float skillPercent = 0, float attackSpeedAdd = 1)
    {
        if (m_currentSkill != null && m_currentSkill.m_attckedInfoList.Count > 0)
        {
            m_creature.HandleTriggeredAttackBuff();
        }

        float skillDuration = combo.m_skill.m_duration;
        // The loop below compares an int with this float, so a fractional count rounds up: 2.5
        // runs j = 0, 1 and 2.
        float repeatTime = skillDuration / animLength;
        float repeatAttackTime = animLength / attackSpeedAdd;

        for (int i = 0; i < m_currentSkill.m_attckedInfoList.Count; i++)
        {
            CAttackedInfo attackedInfo = m_currentSkill.m_attckedInfoList[i];
            Vector2 attackTime = new Vector2(attackedInfo.m_attackTime.x / attackSpeedAdd, attackedInfo.m_attackTime.y / attackSpeedAdd);
            for (int j = 0; j < repeatTime; j++)
            {
                CAttackedInfo info = new CAttackedInfo();
                info.m_attackedInfoid = attackedInfo.m_attackedInfoid;
                // Every copy shares the same start stamp; the per-cycle offset lives only in
                // m_attackTime.
                info.m_SkillStartPlayTime = GameRoot.m_gameTime;
                info.m_AttackerCreatureData = m_creature.m_creatureData;
                info.m_attackTime = new Vector2(attackTime.x + j * repeatAttackTime, attackTime.y + j * repeatAttackTime);
                info.m_attInfo = m_currentSkill.m_attckedInfoList[i].m_attInfo;
                info.m_skillId = m_currentSkill.m_id;
                info.m_isChargeSkillDamage = m_currentSkill.m_isChargeSkillDamage;
                // This second assignment replaces the id copied above, so each entry carries the
                // skill id.
                info.m_attackedInfoid = m_currentSkill.m_id;
                info.m_chargeSkillDamagePercent = skillPercent;
                info.m_AttackerCreature = m_creature;
                // The key is built as skillId_i_j, for example 1001_2_0, so it differs for each
                // configured hit and each cycle.
                info.m_key = m_currentSkill.m_id + "_" + i + "_" + j;
                info.m_repeatTime = attackedInfo.m_repeatTime;

                info.m_attackSpeedAdd = attackSpeedAdd;

                m_currAttInfoList.Add(info);
            }
        }
        // Effects get the same duration, cycle length and speed, so repeated effects line up with
        // the repeated hits.
        AddAttackEffect(skillDuration, animLength, attackSpeedAdd);
    }
    #endregion

    #region 主逻辑相关
    /// <summary>
    /// The live hit windows of the current skill. UpdateCheckFight drops entries once their window
    /// has passed, and GetAttInfoAndRemove records which defenders each entry has already hit.
    /// </summary>
    public List<CAttackedInfo> m_currAttInfoList = new List<CAttackedInfo>();
    /// <summary>
    /// Queues hit windows for a non-looping skill, dividing their times by attackSpeedAdd; at speed
    /// 2, a hit at (0.4, 1.0) becomes (0.2, 0.5). With no current skill the call does nothing, and
    /// effects are not queued either.
    /// </summary>
    protected void AddAttackInfoList(float chargetPercent = 0, float attackSpeedAdd = 1)
    {
        if (m_currentSkill == null)
        {
            return;
        }
        m_isChargeSkill = false;

        if (m_currentSkill.m_attckedInfoList.Count > 0)
        {
            // Attack-triggered buffs fire once per call, and only when the skill has at least one
            // hit configured.
            m_creature.HandleTriggeredAttackBuff();
        }

        for (int i = 0; i < m_currentSkill.m_attckedInfoList.Count; i++)
        {
            CAttackedInfo attackedInfo = m_currentSkill.m_attckedInfoList[i];
            Vector2 attackTime = new Vector2(
                attackedInfo.m_attackTime.x / attackSpeedAdd, 
                attackedInfo.m_attackTime.y / attackSpeedAdd);

            // m_repeatTime 0 means a single hit. A window whose end is at or before 0 is not
            // queued at all.
            if (attackedInfo.m_repeatTime == 0)
            {

                if (attackedInfo.m_attackTime.y > 0)
                {
                    CAttackedInfo info = new CAttackedInfo();
                    info.m_attackedInfoid = attackedInfo.m_attackedInfoid;
                    info.m_SkillStartPlayTime = GameRoot.m_gameTime;
                    info.m_AttackerCreatureData = m_creature.m_creatureData;
                    info.m_attackTime = attackTime;
                    info.m_attInfo = attackedInfo.m_attInfo;
                    info.m_skillId = m_currentSkill.m_id;
                    info.m_isChargeSkillDamage = m_currentSkill.m_isChargeSkillDamage;
                    m_isChargeSkill = m_currentSkill.m_isChargeSkillDamage;
                    info.m_chargeSkillDamagePercent = chargetPercent;
                    info.m_AttackerCreature = m_creature;
                    info.m_key = m_currentSkill.m_id + "_" + i + "_" + 0;

                    info.m_repeatTime = attackedInfo.m_repeatTime;
                    info.m_attackSpeedAdd = attackSpeedAdd;

                    m_currAttInfoList.Add(info);
                }
            }
            else
            {
                // n repeats give n back-to-back windows of the same width. For example, (0.2, 0.5)
                // with 3 repeats yields (0.2, 0.5), (0.5, 0.8) and (0.8, 1.1), each consecutive
                // pair sharing an end point.
                for (int j = 0; j <= attackedInfo.m_repeatTime - 1; j++)
                {
                    CAttackedInfo info = new CAttackedInfo();
                    info.m_attackedInfoid = attackedInfo.m_attackedInfoid;
                    info.m_SkillStartPlayTime = GameRoot.m_gameTime;
                    info.m_AttackerCreatureData = m_creature.m_creatureData;
                    // The width is taken after speed scaling, so faster attacks also shorten the
                    // gaps between repeats.
                    float time = attackTime.y - attackTime.x;
                    info.m_attackTime = new Vector2(
                        attackTime.x + j * time,
                        attackTime.y + j * time);
                    info.m_attInfo = attackedInfo.m_attInfo;
                    info.m_skillId = m_currentSkill.m_id;
                    info.m_isChargeSkillDamage = m_currentSkill.m_isChargeSkillDamage;
                    m_isChargeSkill = m_currentSkill.m_isChargeSkillDamage;
                    info.m_chargeSkillDamagePercent = chargetPercent;
                    info.m_AttackerCreature = m_creature;
                    info.m_key = m_currentSkill.m_id + "_" + i + "_" + j;

                    info.m_repeatTime = attackedInfo.m_repeatTime;
                    info.m_attackSpeedAdd = attackSpeedAdd;
                    m_currAttInfoList.Add(info);
                }
            }
        }
        // Passing duration 1 and anim length 1 makes the cycle count 1, so repeat-flagged effects
        // are copied exactly once, at offset 0.
        AddAttackEffect(1, 1, attackSpeedAdd);
    }

    /// <summary>
    /// Inclusive at both ends: a time exactly equal to Start or end counts as inside.
    /// </summary>
    public bool IsInTime(float t, float Start, float end)
    {
        if (t >= Start && t <= end)
        {
            return true;
        }
        return false;
    }

    //返回与攻击有关的
    public CAttackedInfo GetAttInfoAndRemove(CreatureData defenserCreatureData, int skillId)
    {
        for (int i = 0; i < m_currAttInfoList.Count; i++)
        {
            CAttackedInfo attackInfo = m_currAttInfoList[i];
            if (!attackInfo.m_DefenserCreatureDataList.Contains(defenserCreatureData))
            {
                float  time = GameRoot.m_gameTime - attackInfo.m_SkillStartPlayTime;
                if (IsInTime(time, attackInfo.m_attackTime.x, attackInfo.m_attackTime.y) && attackInfo.m_skillId == skillId)
                {
                    attackInfo.m_DefenserCreatureDataList.Add(defenserCreatureData);
                    return attackInfo;
                }
            }
         }
        return null;
    }

    /// <summary>
    /// Returns m_currentSkill, or null when no skill is running.
    /// </summary>
    public CSkill GetCurrrentSkill()
    {
        if (m_currentSkill != null)
        {
            return m_currentSkill;
        }
        return null;
    }
    #endregion

    #region 自动检测攻击区域
    /// <summary>
    /// Every frame, each open non-weapon window runs its area check through UpdateSkillDamage.
    /// Because DoSkillDamage consumes windows through GetAttInfoAndRemove, a defender standing in
    /// the area for many frames is still hit only once per window.
    /// </summary>
    protected void UpdateCheckFight()
    {
        if (m_currAttInfoList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < m_currAttInfoList.Count; i++)
        {
            CAttackedInfo attackInfo = m_currAttInfoList[i];

            float time = GameRoot.m_gameTime - attackInfo.m_SkillStartPlayTime;
            // For non-player creatures in peerless time, the start stamp moves forward by the
            // frame time, so elapsed time stands still and their windows wait.
            if (!(this is PlayerController) && (m_creature.m_isPeerlessTime))
            {
                attackInfo.m_SkillStartPlayTime += Time.deltaTime;
                m_currAttInfoList[i] = attackInfo;
            }
            else
            {
                // After RemoveAt, the local copy is still tested below, but its elapsed time is
                // already past the end, so IsInTime returns false.
                if (time > attackInfo.m_attackTime.y)
                {
                    m_currAttInfoList.RemoveAt(i);
                    i--;
                }


                if (IsInTime(time, attackInfo.m_attackTime.x, attackInfo.m_attackTime.y)
                && attackInfo.m_attInfo.m_damageScopeType != (int)DamageJudgmentType.DJT_Weapon)
                {
                    // The two scope parameters mean different things per shape; UpdateSkillDamage
                    // maps them.
                    UpdateSkillDamage(attackInfo.m_attInfo.m_damageScopeType, attackInfo.m_attInfo.m_damageScopeParam1, attackInfo.m_attInfo.m_damageScopeParam2, attackInfo.m_skillId);
                }
            }
        }
    }

    /// <summary>
    /// Adds a weapon animation outside a skill start. AddAttackEffect clears this queue when the
    /// next skill has skill weapon animations configured.
    /// </summary>
    public void AddWeaponAnim(SkillWeaponAnim anim)
    {
        m_needSkillWeaponAnim.Add(anim);
    }
    #endregion

    #region 特效
    /// <summary>
    /// Pending effects. Each entry is spawned once when its window opens and is then removed from
    /// the queue.
    /// </summary>
    protected List<CFx> m_needPlayAttackFXList = new List<CFx>();
    /// <summary>
    /// Controllers of effects already spawned. RemoveEndFx drops single entries, and
    /// ClearCurrentFX, ClearAttack and PVPCleanData empty the list.
    /// </summary>
    protected List<AttackItemCtrl> m_currentFX = new List<AttackItemCtrl>();
    /// <summary>
    /// The lists from here on follow one pattern: AddAttackEffect copies configured items into them
    /// stamped with GameRoot.m_gameTime, and UpdateAttackEffect fires and removes them by elapsed
    /// time.
    /// </summary>
    protected List<CSound> m_needPlaySoundList = new List<CSound>();
    protected List<ShakeCamera> m_needShakeCameraList = new List<ShakeCamera>();
    protected List<WeaponAnim> m_needWeaponAnimList = new List<WeaponAnim>();
    protected List<CameraMove> m_needCameraMove = new List<CameraMove>();
    protected List<MeshDisappear> m_needMeshDisappearList = new List<MeshDisappear>();
    protected List<SceneDisappear> m_needSceneDisappearList = new List<SceneDisappear>();
    protected List<BuffTrigger> m_needTriggerBuffList = new List<BuffTrigger>();
    protected List<Warning> m_needWarningList = new List<Warning>();
    protected List<PositionMove> m_needPositionMoveList = new List<PositionMove>();
    protected List<SkillWeaponAnim> m_needSkillWeaponAnim = new List<SkillWeaponAnim>();
    protected List<CallEnemy> m_needCallEnemyList = new List<CallEnemy>();
    /// <summary>
    /// Collider-ignore windows used outside country-border mode; country-border mode uses
    /// m_pvpIngoreColliderList instead. The mode is checked both when windows are queued and when
    /// they are updated.
    /// </summary>
    protected List<IngoreCollider> m_ingoreColliderList = new List<IngoreCollider>();
    protected List<IngoreCollider> m_pvpIngoreColliderList = new List<IngoreCollider>();

    /// <summary>
    /// Polled every frame from Update: M sets the test flag and N clears it.
    /// </summary>
    protected void FxTest()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            m_isTestFx = true;
        }
        else if (Input.GetKeyDown(KeyCode.N))
        {
            m_isTestFx = false;
        }
    }

    /// <summary>
    /// Copies the current skill's presentation data into the pending queues. All times are divided
    /// by attackTimeAdd. Repeat-flagged items are copied once per duration/animLength cycle, offset
    /// by animLength/attackTimeAdd; for example, duration 2, animLength 1 and attackTimeAdd 2 give
    /// two copies 0.5 s apart. m_currentSkill must be set.
    /// </summary>
    private void AddAttackEffect(float duration = 1, float animLength = 1, float attackTimeAdd = 1)
    {
        float repeatAttackTime = animLength / attackTimeAdd;
        float repeatTime = duration / animLength;

        for (int i = 0; i < m_currentSkill.m_cfx.Count; i++)
        {
            // In country-border mode, when CheckIsTeamFuben is false, RTMonsterAI effects are
            // skipped entirely.
            if (RealTimePVPSys.Instance.CheckIsCountryBorder()
                && !RealTimePVPSys.Instance.CheckIsTeamFuben()
                && this is RTMonsterAI)
            {
                continue;
            }
            // The text before the first underscore decides the gender swap: for a female player,
            // "male_hit01" becomes "female_hit01". The new name is written back into the skill's
            // own config entry, so later casts already start from the female name.
            string[] fxType = Regex.Split(m_currentSkill.m_cfx[i].m_fxName, "_");

            if (fxType.Length > 0)
            {
                string prefix = fxType[0];
                if (prefix == "male" && m_playerSex == (int) ProfessionSex.TYPE_SEX_TYPE_FEMALE)
                {
                    m_currentSkill.m_cfx[i].m_fxName = "female" + m_currentSkill.m_cfx[i].m_fxName.Substring(prefix.Length, m_currentSkill.m_cfx[i].m_fxName.Length - prefix.Length);
                }
            }

            // Work continues on a clone, so the per-cast times and stamps never change the config
            // entry.
            CFx fx = m_currentSkill.m_cfx[i].Clone();
            fx.m_isChargeSkillFx = m_currentSkill.m_chargeSkillType;
            fx.m_SkillStartPlayTime = GameRoot.m_gameTime;
            Vector2 time = new Vector2(fx.m_time.x / attackTimeAdd, fx.m_time.y / attackTimeAdd);
            if (fx.m_isRepeat == true)
            {
                for (int j = 0; j < repeatTime; j++)
                {
                    CFx repeatFx = new CFx();
                    repeatFx.m_fxName = fx.m_fxName;
                    repeatFx.m_SkillStartPlayTime = fx.m_SkillStartPlayTime;
                    repeatFx.m_position = fx.m_position;
                    repeatFx.m_isRepeat = true;
                    repeatFx.m_time = new Vector2(
                        time.x + j * repeatAttackTime,
                        time.y + j * repeatAttackTime);
                    repeatFx.m_triggerBuffIdList = fx.m_triggerBuffIdList;
                    repeatFx.m_isChargeSkillFx = m_currentSkill.m_chargeSkillType;
                    repeatFx.m_boneName = fx.m_boneName;
                    // Charge-skill effects get an end time of float.MaxValue, so they never expire
                    // by time; they leave the queue when spawned or cleared.
                    if (repeatFx.m_isChargeSkillFx == true)
                    {
                        repeatFx.m_time.y = float.MaxValue;
                    }
                    m_needPlayAttackFXList.Add(repeatFx);
                }
            }
            else
            {
                fx.m_time = time;
                if (fx.m_isChargeSkillFx == true)
                {
                    // Same open-ended window for a single charge-skill effect.
                    fx.m_time.y = float.MaxValue;
                }
                m_needPlayAttackFXList.Add(fx);
            }
        }

        //音效
        for (int i = 0; i < m_currentSkill.m_sound.Count; i++)
        {
            // In country-border mode, sounds are queued only for the local account's own creature.
            if (RealTimePVPSys.Instance.CheckIsCountryBorder()
                && m_creature != null
                && m_creature.m_rid != CAccMgr.Instance.RID)
            {
                continue;
            }

            CSound tempSound = m_currentSkill.m_sound[i].Clone();
            CSound realSound = new CSound();
            float tempTime = (tempSound.m_beginTime / attackTimeAdd);
            tempSound.m_beginTime = tempTime;
            tempSound.m_SkillStartPlayTime = GameRoot.m_gameTime;

            // A numeric sound name is an id into the battle sound table. If the table has no entry
            // for it, the sound is skipped.
            if (TortaDorTools.IsNumString(tempSound.m_soundName))
            {
                int soundId = int.Parse(tempSound.m_soundName);

                ResBattleSound battleSoundInfo = ResourceSys.Instance.GetEntry<ResBattleSoundList>(soundId) as ResBattleSound;
                if (battleSoundInfo == null)
                {
                    continue;
                }

                System.Random rand = new System.Random();
                // rand.Next(101) returns 0 to 100, so PlayRate 30 passes for 30 of the 101
                // possible values, and PlayRate 101 or more always plays.
                if (rand.Next(101) < battleSoundInfo.PlayRate )
                {
                    int playerSex = CAccMgr.Instance.Sex;
                    // Professions are 1-based in every source here and become a 0-based index into
                    // battleSoundInfo.profession. The local account's profession is the default,
                    // and it is replaced for player monsters, friends, RTPVP players and the PVP
                    // enemy.
                    int profession = CAccMgr.Instance.Profession - 1;

                    if (this is PlayerMonsterAIController && m_creature is CPlayerMonster)
                    {
                        profession = (m_creature as CPlayerMonster).m_profession - 1;
                    }
                    else if (this is FriendPlayerCtrl)
                    {
                        profession = (this as FriendPlayerCtrl).m_cfriend.m_profession - 1;
                    }
                    else if (this is RTPVPPlayerController)
                    {
                        var playerInfo = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
                        if (playerInfo != null)
                        {
                            int sex = CClothesSys.Instance.GetSexByAvatar(playerInfo.Avatar);
                            profession = CClothesSys.Instance.GetProfessionByAvatar(playerInfo.Avatar) - 1;
                        }
                    }
                    else if (this is PVPAIController)
                    {
                        if (m_creature.m_rid != CAccMgr.Instance.RID)
                        {
                            PVPSys.EnemyInfo enemyInfo = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
                            if (enemyInfo != null)
                            {
                                int sex = CClothesSys.Instance.GetSexByAvatar(enemyInfo.base_data.avtar);
                                profession = CClothesSys.Instance.GetProfessionByAvatar(enemyInfo.base_data.avtar) - 1;
                            }
                        }
                    }

                    //根据职业进行音效处理
                    List<string> soundList = new List<string>();
                    // One of the profession's sounds is picked at random. realSound stays nameless
                    // when the roll fails or no sound is listed, and the check below then drops
                    // it.
                    if (battleSoundInfo.profession.Count > 0 
                        && battleSoundInfo.profession[profession].sound.Count > 0)
                    {
                        soundList.AddRange(battleSoundInfo.profession[profession].sound);
                        if (soundList.Count > 0)
                        {
                            int index = rand.Next(soundList.Count);
                            realSound.m_soundName = soundList[index];
                            realSound.m_beginTime = tempTime;
                            realSound.m_SkillStartPlayTime = GameRoot.m_gameTime;
                        }
                    }
                }
                if (string.IsNullOrEmpty(realSound.m_soundName))
                {
                    continue;
                }
            }

            // m_isRepeat is an int flag here: 1 queues one copy per cycle, each at the begin time
            // plus j cycle lengths.
            if (m_currentSkill.m_sound[i].m_isRepeat == 1)
            {
                if (TortaDorTools.IsNumString(m_currentSkill.m_sound[i].m_soundName))
                {
                    for (int j = 0; j < repeatTime; j++)
                    {
                        CSound repeatSound = new CSound();
                        repeatSound.m_SkillStartPlayTime = tempSound.m_SkillStartPlayTime;
                        repeatSound.m_beginTime = realSound.m_beginTime + j * repeatAttackTime;
                        repeatSound.m_soundName = realSound.m_soundName;
                        m_needPlaySoundList.Add(repeatSound);
                    }
                }
                else
                {
                    for (int j = 0; j < repeatTime; j++)
                    {
                        CSound repeatSound = new CSound();
                        repeatSound.m_SkillStartPlayTime = tempSound.m_SkillStartPlayTime;
                        repeatSound.m_beginTime = tempTime + j * repeatAttackTime;
                        repeatSound.m_soundName = tempSound.m_soundName;
                        m_needPlaySoundList.Add(repeatSound);
                    }
                }
            }
            else
            {
                // A non-repeated numeric sound queues the resolved realSound; a plain name queues
                // the clone with its scaled begin time.
                if (TortaDorTools.IsNumString(tempSound.m_soundName))
                {
                    m_needPlaySoundList.Add(realSound);
                }
                else
                {
                    m_needPlaySoundList.Add(tempSound);
                }
            }
        }

        //抖动镜头
        for (int i = 0; i < m_currentSkill.m_shakeCameraList.Count; i++)
        {
            ShakeCamera shakeCamera = m_currentSkill.m_shakeCameraList[i].Clone();
            shakeCamera.m_SkillStartPlayTime = GameRoot.m_gameTime;
            // The shake window is divided as a Vector2, so both its start and its end scale with
            // speed.
            shakeCamera.m_time = shakeCamera.m_time / attackTimeAdd;
            m_needShakeCameraList.Add(shakeCamera);
        }

        //武器动作
        for (int i = 0; i < m_currentSkill.m_weaponAnimList.Count; i++)
        {
            WeaponAnim weaponAnim = m_currentSkill.m_weaponAnimList[i].Clone();
            weaponAnim.m_SkillStartPlayTime = GameRoot.m_gameTime;
            weaponAnim.m_time = weaponAnim.m_time / attackTimeAdd;
            m_needWeaponAnimList.Add(weaponAnim);
        }

        for (int i = 0; i < m_currentSkill.m_cameraMove.Count; i++)
        {
            CameraMove cameraMove = m_currentSkill.m_cameraMove[i].Clone();
            cameraMove.m_SkillStartPlayTime = GameRoot.m_gameTime;
            cameraMove.m_time /= attackTimeAdd;
            m_needCameraMove.Add(cameraMove);
        }

        // Bullet time never starts in world-boss mode, and a new skill replaces any bullet time
        // still pending.
        if (m_currentSkill.m_bulletTime != null && GameState.GetGameType() != GameType.TYPE_WorldBoss)
        {
            m_needBulletTime = m_currentSkill.m_bulletTime.Clone();
            m_needBulletTime.m_SkillStartPlayTime = GameRoot.m_gameTime;
            m_needBulletTime.m_time = m_needBulletTime.m_time / attackTimeAdd;
        }

        for (int i = 0; i < m_currentSkill.m_meshDisappearList.Count; i++)
        {
            MeshDisappear mesh = m_currentSkill.m_meshDisappearList[i].Clone();
            mesh.m_time /= attackTimeAdd;
            mesh.m_SkillStartPlayTime = GameRoot.m_gameTime;
            m_needMeshDisappearList.Add(mesh);
        }

        for (int i = 0; i < m_currentSkill.m_sceneDisappearList.Count; i++)
        {
            SceneDisappear scene = m_currentSkill.m_sceneDisappearList[i].Clone();
            scene.m_time /= attackTimeAdd;
            scene.m_skillStartPlayTime = GameRoot.m_gameTime;
            m_needSceneDisappearList.Add(scene);
        }

        //触发新的buff
        for (int i = 0; i < m_currentSkill.m_buffID.Count; i++)
        {
            // Buff ids are queued without a time; UpdateAttackEffect triggers them on the next
            // frame that is not inside a cut scene.
            BuffTrigger buffTrigger = new BuffTrigger();
            buffTrigger.m_buffId = m_currentSkill.m_buffID[i];
            m_needTriggerBuffList.Add(buffTrigger);
        }

        for (int i = 0; i < m_currentSkill.m_warningList.Count; i++)
        {
            Warning warning = m_currentSkill.m_warningList[i].Clone();
            // The warning's start and end times are both scaled by speed, which also scales the
            // marker's lifetime.
            warning.m_warningStartTime /= attackTimeAdd;
            warning.m_warningEndTime /= attackTimeAdd;
            warning.m_skillStartPlayTime = GameRoot.m_gameTime;
            m_needWarningList.Add(warning);
        }

        for (int i = 0; i < m_currentSkill.m_positionMoveList.Count; i++)
        {
            PositionMove positionMove = m_currentSkill.m_positionMoveList[i].Clone();
            positionMove.m_skillStartPlayTime = GameRoot.m_gameTime;
            positionMove.m_startTime /= attackTimeAdd;
            positionMove.m_endTime /= attackTimeAdd;
            m_needPositionMoveList.Add(positionMove);
        }

        for (int i = 0; i < m_currentSkill.m_skillWeaponAnim.Count; i++)
        {
            // The queue is cleared before each configured item is added. After the loop it holds
            // only what the last item produced, and anything added through AddWeaponAnim is
            // dropped whenever this skill has items.
            m_needSkillWeaponAnim.Clear();
            SkillWeaponAnim tempSkillAnim = m_currentSkill.m_skillWeaponAnim[i].Clone();
            tempSkillAnim.m_skillStartPlayTime = GameRoot.m_gameTime;
            tempSkillAnim.m_isChargeSkill = m_currentSkill.m_chargeSkillType;
            tempSkillAnim.m_startTime /= attackTimeAdd;

            if (tempSkillAnim.m_isRepeat)
            {
                for (int j = 0; j < repeatTime; j++)
                {
                    SkillWeaponAnim repeatSkillAnim = new SkillWeaponAnim();
                    repeatSkillAnim.m_skillStartPlayTime = tempSkillAnim.m_skillStartPlayTime;
                    repeatSkillAnim.m_startTime = tempSkillAnim.m_startTime + j * repeatAttackTime;
                    repeatSkillAnim.m_animName = tempSkillAnim.m_animName;
                    repeatSkillAnim.m_isChargeSkill = m_currentSkill.m_chargeSkillType;
                    m_needSkillWeaponAnim.Add(repeatSkillAnim);
                }
            }
            else 
            {
                m_needSkillWeaponAnim.Add(tempSkillAnim);
            }
        }

        for (int i = 0; i < m_currentSkill.m_callEnemyList.Count; i++)
        {
            CallEnemy callEnemy = m_currentSkill.m_callEnemyList[i].Clone();
            callEnemy.m_startTime /= attackTimeAdd;
            callEnemy.m_skillStartPlayTime = GameRoot.m_gameTime;
            m_needCallEnemyList.Add(callEnemy);
        }

        // For monsters, each cast removes the initial buffs bound to a different skill id. Buffs
        // with trigger id 0 and those of this skill stay. The backward loop keeps the indices
        // valid while removing.
        if (m_creature is CMonster) 
        {
            for (int i = m_creature.m_initBuffList.Count - 1; i >= 0; i--)
            {
                CBuff buff = m_creature.m_initBuffList[i].m_buff;
                if (buff.m_triggerSkillId != 0 && buff.m_triggerSkillId != m_currentSkill.m_id)
                {
                    m_creature.m_initBuffList.Remove(m_creature.m_initBuffList[i]);
                }
            }
        }
        
        // Country-border mode queues the PVP ignore windows; every other mode queues the normal
        // ones.
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            for (int i = m_currentSkill.m_pvpIngoneColliderList.Count - 1; i >= 0; i--)
            {
                IngoreCollider pvpIngoneColliderInfo = m_currentSkill.m_pvpIngoneColliderList[i].Clone();
                pvpIngoneColliderInfo.m_ingoreStarTime /= attackTimeAdd;
                pvpIngoneColliderInfo.m_skillStartPlayTime = GameRoot.m_gameTime;
                m_pvpIngoreColliderList.Add(pvpIngoneColliderInfo);
            }
        }
        else
        {
            for (int i = m_currentSkill.m_ingoneColliderList.Count - 1; i >= 0; i--)
            {
                IngoreCollider appIngoneColliderInfo = m_currentSkill.m_ingoneColliderList[i].Clone();
                appIngoneColliderInfo.m_ingoreStarTime /= attackTimeAdd;
                appIngoneColliderInfo.m_skillStartPlayTime = GameRoot.m_gameTime;
                m_ingoreColliderList.Add(appIngoneColliderInfo);
            }
        }
    }

    /// <summary>
    /// Linear search for an effect name among the skill's configured effects.
    /// </summary>
    private bool HasSameNameSkillFx(List<CFx> skillFx, string name )
    {
        for (int i = 0; i < skillFx.Count; i++)
        {
            if (skillFx[i].m_fxName == name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Per-frame dispatcher for every pending queue. Each entry measures elapsed time from its own
    /// stamp. For non-player creatures in peerless time, the stamps are pushed forward instead,
    /// which pauses them. Most one-shot items use a short window, often 0.1 s, after their start,
    /// and are removed once fired or once their window has passed.
    /// </summary>
    protected void UpdateAttackEffect()
    {
        for (int i = 0; i < m_needPlayAttackFXList.Count; i++)
        {
            CFx tempFx = m_needPlayAttackFXList[i];

            float time = GameRoot.m_gameTime - tempFx.m_SkillStartPlayTime;
            if (!(this is PlayerController) && (m_creature.m_isPeerlessTime))
            {
                // In this loop the stamp shifts by Time.fixedDeltaTime per frame.
                tempFx.m_SkillStartPlayTime += Time.fixedDeltaTime;
                m_needPlayAttackFXList[i] = tempFx;
            }
            else
            {
                // An effect whose window has passed is dropped without being spawned, for example
                // when no frame fell inside it.
                if (time > tempFx.m_time.y)
                {
                    m_needPlayAttackFXList.RemoveAt(i);
                    i--;
                }
                else if (IsInTime(time, tempFx.m_time.x, tempFx.m_time.y))
                {
                    // RTPVP players can have their effects hidden by the realtime PVP data.
                    // Skipped entries stay queued and are retried each frame until their window
                    // passes.
                    if (this is RTPVPPlayerController)
                    {
                        if (RealTimePVPSys.Instance.m_data.CheckPlayerCanShowFX(m_creature.m_rid) == false)
                        {
                            continue;
                        }
                    }

                    string fxName = tempFx.m_fxName;

                    // Effects of other players' pets are skipped while PetSys hides pet effects;
                    // like the case above, they stay queued until their window passes.
                    if (this is PetController)
                    {
                        if ((this as PetController).m_petData.m_masterRoleID != CAccMgr.Instance.RID)
                        {
                            if (PetSys.Instance != null && PetSys.Instance.m_petCanShowFX == false)
                            {
                                continue;
                            }
                        }
                    }

                    // Players at level 30 or more, and RTPVP players, load a variant with "_di"
                    // appended while in RTPVP state; "fx01" becomes "fx01_di".
                    if ((m_creature is CPlayer && m_creature.m_creatureData.m_level >= 30)
                        || m_creature is CRTPVPPlayer)
                    {
                        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
                        {
                            fxName += "_di";
                        }
                    }

                    GameObject fx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, fxName, RessStorgeType.RST_Never);
                    // If the asset is missing, the entry stays queued and is retried every frame
                    // until its window passes.
                    if (fx == null)
                    {
                        continue;
                    }
                    // This one named asset gets its box collider reset to a fixed center and size
                    // after instantiation.
                    if (fxName == "shijieboss_skill01")
                    {
                        TortaDorTools.SetActive(fx, true);
                        BoxCollider bc = fx.GetComponentInChildren<BoxCollider>();
                        if (bc != null)
                        {
                            bc.center = new Vector3(0.07f, -2.59f, -0.05f);
                            bc.size = new Vector3(16.0f, 19.46f, 9.06f);
                        }
                    }

                    Transform maTrans = fx.transform;
                    // The effect is parented and zeroed first, so position types that keep this
                    // parent start at the caster's origin.
                    maTrans.parent = m_currentTrans;
                    maTrans.localPosition = Vector3.zero;
                    maTrans.localEulerAngles = Vector3.zero;

                    // Layer mapping: in PVP by team, card AI gets the player effect layer, and AI
                    // gets the enemy effect layer unless the effect is already on NoneIngore.
                    // RTObjectAI gets the enemy layer. Guild-war player monsters get the enemy
                    // layer and other player monsters their own layer, while RTPVP players are
                    // split by friendship.
                    if (m_isPVP)
                    {
                        int layer = m_currentTrans.gameObject.layer;
                        if (m_PVPTeamID == PVPTeam.self)
                        {
                            layer = LayerMask.NameToLayer(Constants.PLAY_FX_LAYER);
                        }
                        else
                        {
                            layer = LayerMask.NameToLayer(Constants.ENEMY_FX_LAYER);
                        }
                        WindowRoot.SetLayer(fx, layer);
                    }
                    else if (this is CardAIController)
                    {
                        WindowRoot.SetLayer(fx, LayerMask.NameToLayer(Constants.PLAY_FX_LAYER));
                    }
                    else if (this is AIController)
                    {
                        if (fx.layer != LayerMask.NameToLayer("NoneIngore"))
                        {
                            WindowRoot.SetLayer(fx, LayerMask.NameToLayer(Constants.ENEMY_FX_LAYER));
                        }
                    }
                    else if (this is RTObjectAI)
                    {
                        WindowRoot.SetLayer(fx, LayerMask.NameToLayer(Constants.ENEMY_FX_LAYER));
                    }
                    else
                    {
                        if (this is PlayerMonsterAIController
                            && (GameState.m_currentGameType == GameType.TYPE_GuildWarAttackCity || GameState.m_currentGameType == GameType.TYPE_GuildWarBattle))
                        {
                            WindowRoot.SetLayer(fx, LayerMask.NameToLayer(Constants.ENEMY_FX_LAYER));
                        }
                        else if (this is PlayerMonsterAIController)
                        {
                            WindowRoot.SetLayer(fx, gameObject.layer);
                        }
                        else if (this is RTPVPPlayerController)
                        {
                            if (RealTimePVPSys.Instance.m_data.CheckIsFriend(m_creature.m_rid) == false)
                            {
                                WindowRoot.SetLayer(fx, LayerMask.NameToLayer(Constants.ENEMY_FX_LAYER));
                            }
                            else
                            {
                                WindowRoot.SetLayer(fx, LayerMask.NameToLayer(Constants.PLAY_FX_LAYER));
                            }
                        }
                        else 
                        {
                            WindowRoot.SetLayer(fx, LayerMask.NameToLayer(Constants.PLAY_FX_LAYER));
                        }
                        
                    }

                    // Position types arrive as ints and are compared with FxPosType. FPT_None and
                    // FPT_Self unparent the effect, which keeps the world position just set.
                    switch (tempFx.m_position)
                    {
                        case (int)FxPosType.FPT_None:
                        case (int)FxPosType.FPT_Self:
                            maTrans.parent = null;
                            break;
                        case (int)FxPosType.FPT_Follow:
                            maTrans.parent = m_currentTrans;
                            break;
                        case (int)FxPosType.FPT_Bone:
                            maTrans.parent = TortaDorUITools.GetTrans(m_currentTrans, tempFx.m_boneName);
                            maTrans.localPosition = Vector3.zero;
                            maTrans.localEulerAngles = Vector3.zero;
                            break;
                        case (int)FxPosType.FPT_SkillLockTarget:
                            // Pets attach the effect to their own target. Other controllers use
                            // the AI lock-target path, which does nothing without an AIController
                            // and a current target.
                            if (this is PetController)
                            {
                                var target = (this as PetController).GetTarget();
                                if (target != null)
                                {
                                    maTrans.parent = target.transform;
                                    maTrans.localPosition = Vector3.zero;
                                    maTrans.localEulerAngles = Vector3.zero;
                                }
                            }
                            else
                            {
                                HandleLockTarget(maTrans, (int)FxPosType.FPT_SkillLockTarget);
                            }
                            break;
                        case (int)FxPosType.FPT_SkillRandomLockTarget:
                            HandleLockTarget(maTrans, (int)FxPosType.FPT_SkillRandomLockTarget, 3.0f);
                            break;
                        case (int)FxPosType.FPT_TargetForward:
                            maTrans.parent = null;
                            // Local position equals world position here, because the parent was
                            // cleared on the line above.
                            maTrans.localPosition = m_currentTrans.position + m_currentTrans.forward * 3.0f;
                            maTrans.localEulerAngles = Vector3.zero;
                            break;
                    }

                    // A child named RoundAreaRandomFx has its component set up before the effect
                    // is activated.
                    Transform trans = TortaDorUITools.GetTrans(fx.transform, "RoundAreaRandomFx");
                    if (trans != null)
                    {
                        TortaDorTools.GetOrAddComponent<RoundAreaRandomFx>(trans.gameObject).Init();
                    }

                    TortaDorTools.SetActive(fx, true);
                    // Skills with hit data wire the effect's colliders per damage shape. Skills
                    // without hit data still give every box collider an AttackCollision. With no
                    // current skill the effect is shown inactive.
                    if (m_currentSkill != null && m_currentSkill.m_attckedInfoList.Count != 0)
                    {
                        CreateFXByDamageJudgmentType(fx, tempFx, m_currentSkill);
                    }
                    else if (m_currentSkill != null)
                    {
                        AttackItemCtrl skillFxCtrl = TortaDorTools.GetOrAddComponent<AttackItemCtrl>(fx);
                        BoxCollider[] boxCollider = fx.GetComponentsInChildren<BoxCollider>(true);
                        for (int j = 0; boxCollider != null && j < boxCollider.Length; j++)
                        {
                            TortaDorTools.GetOrAddComponent<AttackCollision>(boxCollider[j].gameObject).Init(tempFx.m_isDisappear);
                        }
                        // The controller's lifetime is the window length: a window of (0.3, 1.1)
                        // gives 0.8.
                        InitAttackItemCrtl(skillFxCtrl, tempFx.m_time.y - tempFx.m_time.x, tempFx.m_position, tempFx.m_isDisappear, null, m_currentSkill.m_id);
                        m_currentFX.Add(skillFxCtrl);

                    }
                    else
                    {
                        TortaDorUITools.SetActive(fx.transform, false);
                    }

                    // Spawned once: the entry leaves the queue right after creation.
                    m_needPlayAttackFXList.RemoveAt(i);
                    i--;
                }
            }
        }

        for (int i = 0; i < m_needPlaySoundList.Count; i++)
        {

            CSound tempSound = m_needPlaySoundList[i];

            float time = GameRoot.m_gameTime - tempSound.m_SkillStartPlayTime;
            if (!(this is PlayerController) && (m_creature.m_isPeerlessTime))
            {
                tempSound.m_SkillStartPlayTime += Time.fixedDeltaTime;
                m_needPlaySoundList[i] = tempSound;
            }
            else
            {
                // Sounds have a 0.1 s window after m_beginTime; if no frame falls inside it, the
                // sound is dropped.
                if (time > tempSound.m_beginTime + 0.1f)
                {
                    m_needPlaySoundList.RemoveAt(i);
                    i--;
                }
                else if (IsInTime(time, tempSound.m_beginTime, tempSound.m_beginTime + 0.1f))
                {
                    // The sex used for voice choice depends on the caster. Player monsters and
                    // friends carry their own; the player uses the account's, or in PVP the
                    // opponent's when on the other team. RTPVP players use the account's when self
                    // and the avatar's otherwise, and all other casters pass -1 with no transform.
                    if (m_creature is CPlayerMonster)
                    {
                        SoundManager.instance.PlayGameStateSound(tempSound.m_soundName, (m_creature as CPlayerMonster).m_sex);
                    }
                    else if (this is FriendPlayerCtrl)
                    {
                        var sex = (this as FriendPlayerCtrl).m_cfriend.m_sex;
                        SoundManager.instance.PlayGameStateSound(tempSound.m_soundName, sex);
                    }
                    else if (this is PlayerController)
                    {
                        int sex = 1;
                        if (!m_isPVP || m_PVPTeamID == PVPTeam.self)
                        {
                            sex = CAccMgr.Instance.Sex;
                        }
                        else
                        {
                            sex = GameRoot.GetGameSystem<PVPSys>().getPVPPlayerSex();
                        }

                        SoundManager.instance.PlayGameStateSound(tempSound.m_soundName, sex);
                    }
                    else if (this is RTPVPPlayerController)
                    {
                        CRTPVPPlayerData temData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_creature.m_rid);
                        if (temData != null)
                        {
                            if (temData.m_isSelf == true)
                            {
                                SoundManager.instance.PlayGameStateSound(tempSound.m_soundName, CAccMgr.Instance.Sex);
                            }
                            else
                            {
                                int sex = CClothesSys.Instance.GetSexByAvatar(temData.Avatar);
                                // Other RTPVP players also pass their own transform to the sound
                                // call.
                                SoundManager.instance.PlayGameStateSound(tempSound.m_soundName, sex, false, m_currentTrans);
                            }
                        }

                    }
                    else
                    {
                        SoundManager.instance.PlayGameStateSound(tempSound.m_soundName, -1, false, null);
                    }
                    m_needPlaySoundList.RemoveAt(i);
                    i--;
                }
            }
        }

        // In RTPVP state, camera shake, camera moves and bullet time are skipped. Their queues are
        // left as they are and are processed again once the state ends.
        if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            for (int i = 0; i < m_needShakeCameraList.Count; i++)
            {
                ShakeCamera tempShakeCamera = m_needShakeCameraList[i];

                float time = GameRoot.m_gameTime - tempShakeCamera.m_SkillStartPlayTime;
                if (!(this is PlayerController) && (m_creature.m_isPeerlessTime))
                {
                    tempShakeCamera.m_SkillStartPlayTime += Time.fixedDeltaTime;
                    m_needShakeCameraList[i] = tempShakeCamera;
                }
                else
                {
                    if (time > tempShakeCamera.m_time.y)
                    {
                        m_needShakeCameraList.RemoveAt(i);
                        i--;
                    }
                    else if (IsInTime(time, tempShakeCamera.m_time.x, tempShakeCamera.m_time.x + 0.1f))
                    {
                        // The shake stays queued until m_time.y, so this event fires on every
                        // frame during the first 0.1 s after m_time.x. The duration it sends is y
                        // minus x.
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ShakeCamera, tempShakeCamera.m_time.y - tempShakeCamera.m_time.x, tempShakeCamera.m_value);
                    }
                }
            }

            // Iterates backwards so removals don't shift entries not yet visited. m_hasMove makes
            // each drag start only once, and passing m_time.y sends a drag of 0, which returns the
            // camera.
            for (int i = m_needCameraMove.Count - 1; i >= 0; i--)
            {
                if (!(this is PlayerController) && (m_creature.m_isPeerlessTime))
                {
                    m_needCameraMove[i].m_SkillStartPlayTime += Time.deltaTime;
                }
                else
                {
                    float time = GameRoot.m_gameTime - m_needCameraMove[i].m_SkillStartPlayTime;
                    if (time >= m_needCameraMove[i].m_time.y)
                    {
                        m_needCameraMove.Remove(m_needCameraMove[i]);
                        EventSys.Instance.AddEventNow(EEventType.DragCamera, 1, 0.0f);
                    }
                    else if (m_needCameraMove[i].m_hasMove == false && IsInTime(time, m_needCameraMove[i].m_time.x, m_needCameraMove[i].m_time.y))
                    {
                        m_needCameraMove[i].m_hasMove = true;
                        EventSys.Instance.AddEventNow(EEventType.DragCamera, 1, m_needCameraMove[i].m_distanceLerp);
                    }
                }
            }

            // Only PlayerController applies bullet time. timeScale is set during the one-frame
            // window after m_time.x and set back to 1 once m_time.y passes.
            if (m_needBulletTime != null && m_isBoomTime == false)
            {
                if (!(this is PlayerController) && (m_creature.m_isPeerlessTime))
                {
                    m_needBulletTime.m_SkillStartPlayTime += Time.fixedDeltaTime;
                }
                else if (this is PlayerController)
                {
                    float time = GameRoot.m_gameTime - m_needBulletTime.m_SkillStartPlayTime;
                    if (time >= m_needBulletTime.m_time.y)
                    {
                        Time.timeScale = 1;
                        m_needBulletTime = null;
                    }
                    else if (IsInTime(time, m_needBulletTime.m_time.x, m_needBulletTime.m_time.x + Time.deltaTime))
                    {
                        Time.timeScale = m_needBulletTime.m_timeScale;
                    }
                }
            }
        }


        for (int i = 0; i < m_needWeaponAnimList.Count; i++)
        {

            WeaponAnim tempWeaponAnim = m_needWeaponAnimList[i];

            float time = GameRoot.m_gameTime - tempWeaponAnim.m_SkillStartPlayTime;
            // Weapon animations fire once, on the first frame after elapsed time passes m_time.x,
            // and are then removed.
            if (time > tempWeaponAnim.m_time.x)
            {
                fty.AddEventNow(EEventType.WeaponAnim, tempWeaponAnim.m_time, tempWeaponAnim.m_state);
                m_needWeaponAnimList.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < m_needMeshDisappearList.Count; i++)
        {
            MeshDisappear meshDisappear = m_needMeshDisappearList[i];
            float time = GameRoot.m_gameTime - meshDisappear.m_SkillStartPlayTime;
            // During [x, x+0.1] the meshes of m_type are hidden on each frame; once y is reached
            // they are shown again and the entry is removed.
            if (time >= m_needMeshDisappearList[i].m_time.y)
            {
                HandleMeshDisappear(true, m_needMeshDisappearList[i].m_type);
                m_needMeshDisappearList.RemoveAt(i);
                i--;
            }
            else if (IsInTime(time, m_needMeshDisappearList[i].m_time.x, m_needMeshDisappearList[i].m_time.x + 0.1f))
            {
                HandleMeshDisappear(false, m_needMeshDisappearList[i].m_type);
            }
        }

        for (int i = 0; i < m_needSceneDisappearList.Count; i++)
        {
            SceneDisappear sceneDisappear = m_needSceneDisappearList[i];
            float time = GameRoot.m_gameTime - sceneDisappear.m_skillStartPlayTime;
            // Scene culling works the same way: the start event is queued through AddEvent during
            // the first 0.1 s, and the end event is sent at once when y is reached.
            if (time >= m_needSceneDisappearList[i].m_time.y)
            {
                fty.AddEventNow(EEventType.CullingCameraEnd, null, null);
                m_needSceneDisappearList.RemoveAt(i);
                i--;
            }
            else if (IsInTime(time, m_needSceneDisappearList[i].m_time.x, m_needSceneDisappearList[i].m_time.x + 0.1f))
            {
                fty.AddEvent(EEventType.CullingCameraStart, null, null);
            }
        }
        // Triggered buffs wait while a cut scene runs and stay queued until it ends.
        if(!CutSceneSys.Instance.CheckIsInCutScene())
        { 
            // The i--, i++ step leaves i at 0, so each pass handles the first entry and removes
            // it, until the list is empty.
            for (int i = 0; i < m_needTriggerBuffList.Count; i--, i++)
            {
                CBuff buff = new CBuff(m_needTriggerBuffList[i].m_buffId);
                if (m_creature != null && m_currentSkill != null)
                {
                    buff.m_triggerSkillId = m_currentSkill.m_id;
                    Creature parentCreature = m_creature;
                    // Buffs cast by a pet are applied as coming from the pet's master.
                    if (m_creature is PetCreature)
                    {
                        parentCreature = (m_creature as PetCreature).m_masterCreature;
                    }
                    BuffData data = new BuffData(parentCreature, parentCreature, buff, parentCreature, BuffCauseType.Skill, 0, false, BuffData.EnumCenterType.ECT_FromCreature);

                    CBuffSys.Instance.HandleConditionTriggerBuff(data);
                }

                m_needTriggerBuffList.Remove(m_needTriggerBuffList[i]);
            }
        }

        // Warnings with target type 3 wait for HandleLockTarget, which places them at the lock
        // position. All others fire once their start time passes and are then removed.
        for (int i = 0; i < m_needWarningList.Count; i++)
        {
            Warning warning = m_needWarningList[i];
            if (GameRoot.m_gameTime - warning.m_skillStartPlayTime > m_needWarningList[i].m_warningStartTime 
                && m_needWarningList[i].m_warningTarget != 3)
            {
                HandleWarning(m_needWarningList[i].m_warningTarget, m_needWarningList[i].m_warningType, m_needWarningList[i].m_scaleX, m_needWarningList[i].m_scaleY, m_needWarningList[i].m_warningStartTime, m_needWarningList[i].m_warningEndTime);
                m_needWarningList.Remove(m_needWarningList[i]);
                i--;
            }
        }

        // A move runs on every frame inside its window. Once the window has passed, the move
        // target and position reset, MonsterSkillPosMoveEnd fires, per-type state is cleared, and
        // the entry is removed.
        for (int i = 0; i < m_needPositionMoveList.Count; i++)
        {
            PositionMove positionMove = m_needPositionMoveList[i];
            float time = GameRoot.m_gameTime - positionMove.m_skillStartPlayTime;
            if (IsInTime(time, m_needPositionMoveList[i].m_startTime, m_needPositionMoveList[i].m_endTime))
            {
                HandlePosMove(m_needPositionMoveList[i].m_targetType);
            }

            if (time > m_needPositionMoveList[i].m_endTime)
            {
                m_posMoveTargetPos = Vector3.zero;
                m_posMoveTarget = null;
                fty.AddEventNow(EEventType.MonsterSkillPosMoveEnd, m_creature, null);
                ClearMoveInfo(m_needPositionMoveList[i].m_targetType);
                m_needPositionMoveList.Remove(m_needPositionMoveList[i]);
                i--;
            }
        }

        // Skill weapon animations fire once their start time passes. For skills with
        // m_isLoopSkillLockTarget, each one also raises ChangeSkillTarget.
        for (int i = 0; i < m_needSkillWeaponAnim.Count; i++)
        {
            float startTime = m_needSkillWeaponAnim[i].m_startTime;
            SkillWeaponAnim tempSkillWeaponAnim = m_needSkillWeaponAnim[i];
            float time = GameRoot.m_gameTime - tempSkillWeaponAnim.m_skillStartPlayTime;

            if (time >= m_needSkillWeaponAnim[i].m_startTime)
            {
                WeaponController.WeaponAnimInfo animInfo = new WeaponController.WeaponAnimInfo(m_needSkillWeaponAnim[i].m_animName, m_creature);
                fty.AddEventNow(EEventType.SkillWeaponAnim, animInfo, m_needSkillWeaponAnim[i].m_isChargeSkill);
                m_needSkillWeaponAnim.RemoveAt(i);

                if ( m_currentSkill != null && m_currentSkill.m_isLoopSkillLockTarget)
                {
                    fty.AddEventNow(EEventType.ChangeSkillTarget, null, null);
                }
                i--;
            }
        }

        // Summons spawn once their start time passes, and each entry is removed after spawning.
        for (int i = 0; i < m_needCallEnemyList.Count; i++)
        {
            CallEnemy callEnemy = m_needCallEnemyList[i];
            float time = GameRoot.m_gameTime - callEnemy.m_skillStartPlayTime;
            if (time >= m_needCallEnemyList[i].m_startTime)
            {
                HandleSkillCallEnemy(callEnemy.m_id, callEnemy.m_startPos, callEnemy);
                m_needCallEnemyList.Remove(m_needCallEnemyList[i]);
                i--;
            }
        }

        // Colliders are ignored during the first 0.1 s after the start time and restored once the
        // end time passes. Between those two points nothing is sent.
        for (int i = m_ingoreColliderList.Count - 1; i >= 0; i--)
        {
            IngoreCollider ingoreColliderInfo = m_ingoreColliderList[i];
            float time = GameRoot.m_gameTime - ingoreColliderInfo.m_skillStartPlayTime;
            if (IsInTime(time, ingoreColliderInfo.m_ingoreStarTime, ingoreColliderInfo.m_ingoreStarTime + 0.1f))
            {
                HandleIngoreCollider(true);
            }
            else if (time > ingoreColliderInfo.m_ingoreEndTime)
            {
                HandleIngoreCollider(false);
                m_ingoreColliderList.Remove(m_ingoreColliderList[i]);
            }
        }

        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            for (int i = m_pvpIngoreColliderList.Count - 1; i >= 0; i--)
            {
                IngoreCollider ingoreColliderInfo = m_pvpIngoreColliderList[i];
                float time = GameRoot.m_gameTime - ingoreColliderInfo.m_skillStartPlayTime;
                if (IsInTime(time, ingoreColliderInfo.m_ingoreStarTime, ingoreColliderInfo.m_ingoreStarTime + 0.1f))
                {
                    HandleIngoreCollider(true);
                }
                else if (time > ingoreColliderInfo.m_ingoreEndTime)
                {
                    HandleIngoreCollider(false);
                    m_pvpIngoreColliderList.Remove(m_pvpIngoreColliderList[i]);
                }
            }
        }
    }

    /// <summary>
    /// Maps each summon id to the number of live summons with that id. HandleSkillCallEnemy raises
    /// the count and the MonsterCallDeath handler lowers it.
    /// </summary>
    public Dictionary<int,int> m_hasCalledEnemyDic = new Dictionary<int, int>();
    /// <summary>
    /// Maps each summoned creature to the game time it appeared; DeleteFirstTimeEnemy picks the
    /// smallest value.
    /// </summary>
    public Dictionary<Creature,float> calledEnemyTimeDic = new Dictionary<Creature, float>();

    /// <summary>
    /// The entry is removed when the count reaches 0, so a missing id means none are alive. Unknown
    /// ids are ignored.
    /// </summary>
    private void HandleMonsterCallDeath(int id)
    {
        if (m_hasCalledEnemyDic.ContainsKey(id))
        {
            m_hasCalledEnemyDic[id]--;
            if (m_hasCalledEnemyDic[id] == 0)
            {
                m_hasCalledEnemyDic.Remove(id);
            }
        }
    }

    /// <summary>
    /// Returns true unless more than maxNum are counted: with maxNum 2, counts 0 to 2 pass and 3
    /// fails. HandleSkillCallEnemy calls it after counting the new summon, so the third summon of
    /// that id triggers removal of the oldest one.
    /// </summary>
    public bool CanCallThisTypeEnemy(int id, int maxNum)
    {
        if (m_hasCalledEnemyDic.ContainsKey(id))
        {
            if (m_hasCalledEnemyDic[id] <= maxNum)
            {
                return true;
            }
            return false;
        }
        else
            return true;
    }

    /// <summary>
    /// Drops entries whose creature has been destroyed, removes the live creature summoned earliest
    /// and raises HideCallEnemy for it. With no live entries the event still fires, with a null
    /// creature. The per-id counts are not changed here.
    /// </summary>
    public void DeleteFirstTimeEnemy()
    {
        float firstTime = float.PositiveInfinity;
        Creature waitDelCreature = null ;
        List<Creature> deadList = new List<Creature>();

        foreach (var v in calledEnemyTimeDic)
        {
            // Unity objects compare equal to null after they are destroyed, which is how dead
            // summons are found.
            if (v.Key == null)
            {
                deadList.Add(v.Key);
                continue;
            }
            if (v.Value < firstTime)
            {
                firstTime = v.Value;
                waitDelCreature = v.Key;
            }
        }

        for (int i = 0; i < deadList.Count; i++)
        {
            calledEnemyTimeDic.Remove(deadList[i]);
        }
        if (waitDelCreature != null)
        {
            calledEnemyTimeDic.Remove(waitDelCreature);
        }

        EventSys.Instance.AddEventNow(EEventType.HideCallEnemy , waitDelCreature , null);
      
    }

    /// <summary>
    /// Spawns a summon. It builds MonsterData at the caster's level, instantiates the prefab, adds
    /// the AI controller for its AI type and copies pass, batch and type from the caster. It then
    /// registers the summon with GameTargetManager, places it and initialises it with the duration
    /// and type from callEnemy.
    /// </summary>
    public void HandleSkillCallEnemy(int enemyId, int enemyPos, CallEnemy callEnemy)
    {
        MonsterData monData = new MonsterData(enemyId, m_creature.m_creatureData.m_level);

        GameObject monPrefab = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monData.m_modelPath, RessStorgeType.RST_Never, monData.m_type == (int)PointType.PT_NPC);
        monPrefab.SetActive(true);
        TortaDorTools.GetOrAddComponent<AnimMgr>(monPrefab);
        if (TortaDorUITools.GetTrans(monPrefab.transform, "MeshRenderer") != null)
        {
            ShaderController shaderController  = TortaDorTools.GetOrAddComponent<ShaderController>(monPrefab);
            shaderController.StartTransparent(false);
        }

        // AI types not listed here get no controller from this method.
        switch (monData.m_aiType)
        {
            case (int)AIId.AI_melee:
                TortaDorTools.GetOrAddComponent<MeleeAIController>(monPrefab);
                break;
            case (int)AIId.AI_ranged:
                TortaDorTools.GetOrAddComponent<RangedAIController>(monPrefab).m_isCanNotMove = false;
                break;
            case (int)AIId.AI_boss:
                TortaDorTools.GetOrAddComponent<BossAIController>(monPrefab);
                break;
            case (int)AIId.AI_stance:
                TortaDorTools.GetOrAddComponent<StanceAIController>(monPrefab);
                break;
        }
        TortaDorTools.InitMonsterAnimator(monPrefab, monPrefab.name, PlayerAnimatorType.All);
        CMonster tempMonster = TortaDorTools.GetOrAddComponent<CMonster>(monPrefab);
        Creature creature = TortaDorTools.GetOrAddComponent<Creature>(monPrefab);
        creature.pass = m_creature.pass;
        creature.batch = m_creature.batch;
        creature.type = m_creature.type;
        Transform trans = monPrefab.transform;

        GameTargerData target = new GameTargerData();
        target.pass = m_creature.pass;
        target.batch = m_creature.batch;
        target.m_creature = creature;
        GameTargetManager.CreateInstance().insert(target);

        // InitGBPosition gives a default position, which enemyPos 0 or 1 then replaces; any other
        // value keeps it.
        GameState.instance.m_currentGame.m_gameTool.InitGBPosition(monPrefab);

        switch (enemyPos)
        {
            case 0:
                // Position 0 requires an AIController with a current target on this transform.
                GameObject curTarget = m_currentTrans.GetComponent<AIController>().GetCurTarget();
                trans.position = curTarget.transform.position;
                break;
            case 1:
                trans.position = m_currentTrans.position;
                break;
        }

        // Every summon gets a random ground offset of up to 3 units, whatever its position type.
        Vector2 randomCircle = Vector2.zero + UnityEngine.Random.insideUnitCircle * 3;
        trans.position += new Vector3(randomCircle.x, 0, randomCircle.y);
        tempMonster.Init(monData, m_creature.pass, m_creature.batch, true, callEnemy.m_duration, callEnemy.m_type);
        callEnemy.m_parentCreature = m_creature;
        callEnemy.m_currentCreature = creature;
        // Counts how many summons of this id are alive, for CanCallThisTypeEnemy.
        if (m_hasCalledEnemyDic.ContainsKey(callEnemy.m_id))
        {
            m_hasCalledEnemyDic[callEnemy.m_id] = m_hasCalledEnemyDic[callEnemy.m_id] + 1;
        }
        else
        {
            m_hasCalledEnemyDic.Add(callEnemy.m_id, 1);
        }

        if (!calledEnemyTimeDic.ContainsKey(creature))
        {
            calledEnemyTimeDic.Add(creature ,GameRoot.m_gameTime);
        }

        //召唤boss的情况
        if (monData.m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            // Summons at boss quality or above are also registered as bosses.
            GameTargetManager.CreateInstance().AddBoss(tempMonster);
        }


        // Checked after the new summon has been counted, so the limit includes it.
        if (!CanCallThisTypeEnemy(enemyId , callEnemy.m_maxNum))
        {
           DeleteFirstTimeEnemy();
        }
    }

    /// <summary>
    /// Moves an effect to the AI's current target, adding a random ground offset of up to radius
    /// for the random type. It then fires every pending warning at that transform, which empties
    /// the warning queue. Without an AIController or a target nothing happens, and the effect stays
    /// where it was.
    /// </summary>
    private void HandleLockTarget(Transform trans, int type, float radius = 1)
    {
        AIController ctrl = m_currentTrans.GetComponent<AIController>();
        if (ctrl == null)
        {
            return;
        }

        GameObject curTarget = ctrl.GetCurTarget();
        if (curTarget == null)
        {
            return;
        }

        trans.parent = null;
        trans.position = curTarget.transform.position;

        if (type == (int)FxPosType.FPT_SkillRandomLockTarget)
        {
            Vector2 randomCircle = Vector2.zero + UnityEngine.Random.insideUnitCircle * radius;
            trans.position += new Vector3(randomCircle.x, 0, randomCircle.y);
        }

        //警告
        for (int i = 0; m_needWarningList != null && i < m_needWarningList.Count; i--,i++)
        {
            // The loop header keeps i at 0, so each pass takes the first warning and removes it
            // until none remain. Unlike in UpdateAttackEffect, type 3 warnings are included and
            // placed at trans.
            HandleWarning(m_needWarningList[i].m_warningTarget, m_needWarningList[i].m_warningType, m_needWarningList[i].m_scaleX, m_needWarningList[i].m_scaleY, m_needWarningList[i].m_warningStartTime, m_needWarningList[i].m_warningEndTime, trans);
            m_needWarningList.Remove(m_needWarningList[i]);
        }
    }

    /// <summary>
    /// Position moves never run in PVP.
    /// </summary>
    private void HandlePosMove(int targetType)
    {
        if (m_isPVP)
            return;
        switch (targetType)
        {
            case (int)PosMoveType.PST_Target:
                HandlePosMoveTarget();
                break;
            case (int)PosMoveType.PST_TargetCenter:
                HandlePosMoveTargetCenter();
                break;
            case (int)PosMoveType.PST_TargetBack:
                HandlePosMoveTargetBack();
                break;
            case (int)PosMoveType.PST_FollowHero:
                HandleFollowHero();
                break;
        }
    }

    AIController m_followHeroCont;
    /// <summary>
    /// Works only for AI controllers. It turns toward the current AI target and moves forward by
    /// m_moveSpeed times fixedDeltaTime on each frame of the move window. The controller stays
    /// cached until ClearMoveInfo resets it.
    /// </summary>
    private void HandleFollowHero()
    {
        if (this is AIController)
        {
            if (m_followHeroCont == null)
            {
                m_followHeroCont = m_currentTrans.GetComponent<AIController>();
            }
            if (m_followHeroCont == null)
                return;

            m_posMoveTarget = m_followHeroCont.GetCurTarget();
            if (m_posMoveTarget == null)
                return;

            SetQuaterniton(m_currentTrans.transform.position, m_posMoveTarget.transform.position);

            m_currentTrans.rotation = m_creature.m_quaternion;

            if (m_currentSkill != null)
            {
                Vector3 dir = m_currentTrans.TransformDirection(Vector3.forward * m_currentSkill.m_moveSpeed);
                m_creature.HandleMove(dir * Time.fixedDeltaTime);               
            }
        }
    }

    /// <summary>
    /// Height is ignored. The old rotation is kept when the points are within about 0.003 units
    /// horizontally, since LookRotation of a near-zero vector has no direction.
    /// </summary>
    public void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
    {
        fromVect.y = 0;
        toVect.y = 0;
        if ((toVect - fromVect).sqrMagnitude > 0.00001)
        {
            m_creature.m_quaternion = Quaternion.LookRotation(toVect - fromVect);
        }
    }

    //移动至自己目标的中心处
    private void HandlePosMoveTargetCenter()
    {
        // Players look for monster targets and monsters for player targets; other creature types
        // leave focusTarget null.
        CAutoFocusTarget focusTarget = null;

        if (m_creature.type == PointType.PT_Player)
        {
            focusTarget = CAutoFocusTarget.m_monsterTarget;
        }
        else if (m_creature.type == PointType.PT_Monster)
        {
            focusTarget = CAutoFocusTarget.m_playerTarget;
        }

        if (m_currentSkill != null)
        {
            // Jumps straight to the center target object within the skill distance, if there is
            // one.
            GameObject go = focusTarget.GetCenterTargetObject(m_currentTrans, m_currentSkill.m_skillDistance);
            if (go != null)
            {
                m_currentTrans.position = go.transform.position;
            }
        }
    }

    /// <summary>
    /// Returns the current target of an AIController or RTObjectAI on this transform; it is null
    /// for other controllers or when there is no target.
    /// </summary>
    private GameObject GetAITagetGB()
    {
        GameObject go = null;
        //初始化一个有目标的AI，当本次的skill还没有移动完的时候可能没有目标，记录下上一次的目标
        if (this is AIController)
        {
            go = m_currentTrans.GetComponent<AIController>().GetCurTarget();
        }
        else if (this is RTObjectAI)
        {
            Creature target = m_currentTrans.GetComponent<RTObjectAI>().GetTarget();
            if (target != null)
            {
                go = target.gameObject;
            }
        }
        return go;
    }

    /// <summary>
    /// Destination of the current position move; it is reset to zero when a move ends.
    /// </summary>
    private Vector3 m_posMoveTargetPos = Vector3.zero;

    //移动至自己的目标处
    private void HandlePosMoveTarget()
    {

        // Teleports onto the target on every frame of the window. If a ColliderBox-tagged collider
        // lies within 1 unit of the target, the caster stops 1 unit short, along the line from the
        // caster: a caster at (0,0,0) and a target at (5,0,0) give (4,0,0).
        m_posMoveTarget = GetAITagetGB();

        if (m_posMoveTarget == null)
        {
            return;
        }

        m_posMoveTargetPos = m_posMoveTarget.transform.position;
        fty.AddEventNow(EEventType.MonsterSkillPosMoveStart, m_creature);

        Collider[] dirColliders = Physics.OverlapSphere(m_posMoveTargetPos, 1);
        bool containWall = false;
        for (int i = 0; i < dirColliders.Length; i++)
        {
            if (dirColliders[i].tag == "ColliderBox")
            {
                containWall = true;
            }
        }

        if (!containWall)
        {
            m_currentTrans.position = m_posMoveTargetPos;
        }
        else
        {
            Vector3 ss = (m_posMoveTargetPos - m_currentTrans.transform.position);
            m_posMoveTargetPos -= ss.normalized;
            m_currentTrans.position = m_posMoveTargetPos;
        }
    }

    //移动至自己目标的背后
    private void HandlePosMoveTargetBack()
    {
        // The point one unit behind the target is picked only once per move; later frames reuse
        // that target and point until ClearMoveInfo.
        if (m_posMoveTarget == null)
        {
            m_posMoveTarget = GetAITagetGB();

            if (m_posMoveTarget != null)
            {
                m_posMoveTargetPos = m_posMoveTarget.transform.position - m_posMoveTarget.transform.forward;
                fty.AddEventNow(EEventType.MonsterSkillPosMoveStart, m_creature);
            }
        }

        if (m_posMoveTarget != null)
        {
            // When CanMoveToTargetPos finds a ColliderBox or Door within 2 units of that point,
            // the caster is placed there, 0.3 units up, facing the target, and the method stops.
            if (!CanMoveToTargetPos(m_posMoveTargetPos))
            {
                m_currentTrans.position = m_posMoveTargetPos + new Vector3(0, 0.3f, 0);
                m_currentTrans.LookAt(m_posMoveTarget.transform.position);
                return;
            }

            RandomSelectTargetPos(m_posMoveTarget.transform, m_currentTrans);
        }
    }

    /// <summary>
    /// First tries the point one unit in front of the target, then the point one unit short of the
    /// target along the caster's line. Whichever point first has an obstacle nearby becomes the
    /// place to stand, facing the target. If neither does, the caster goes onto the target's
    /// position, raised 0.3.
    /// </summary>
    private void RandomSelectTargetPos(Transform targetTrans, Transform currentTrans)
    {
        if (targetTrans == null || currentTrans == null)
            return;

        m_posMoveTargetPos = m_posMoveTarget.transform.position + m_posMoveTarget.transform.forward;
        if (!CanMoveToTargetPos(m_posMoveTargetPos))
        {
            m_currentTrans.position = m_posMoveTargetPos + new Vector3(0, 0.3f, 0);
            m_currentTrans.LookAt(m_posMoveTarget.transform.position);
            return;
        }

        Vector3 ss = m_posMoveTarget.transform.position - m_currentTrans.transform.position;
        m_posMoveTargetPos = m_posMoveTarget.transform.position - ss.normalized;

        if (!CanMoveToTargetPos(m_posMoveTargetPos))
        {
            m_currentTrans.position = m_posMoveTargetPos + new Vector3(0, 0.3f, 0);
            m_currentTrans.LookAt(m_posMoveTarget.transform.position);
        }
        else
        {
            m_currentTrans.position = m_posMoveTarget.transform.position + new Vector3(0, 0.3f, 0);
        }
    }

    /// <summary>
    /// Returns true as soon as any collider within 2 units is tagged ColliderBox or is on the Door
    /// layer, and false when there is none.
    /// </summary>
    private bool CanMoveToTargetPos(Vector3 targetPos)
    {
        Collider[] dirColliders = Physics.OverlapSphere(targetPos, 2);
        for (int i = 0; i < dirColliders.Length; i++)
        {
            if (dirColliders[i].CompareTag("ColliderBox") || dirColliders[i].gameObject.layer == LayerMask.NameToLayer("Door"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Per-type reset. The center type keeps no state, so it clears nothing.
    /// </summary>
    private void ClearMoveInfo(int type)
    {
        switch (type)
        {
            case (int)PosMoveType.PST_Target:
                m_posMoveTargetPos = Vector3.zero;
                m_posMoveTarget = null;
                break;
            case (int)PosMoveType.PST_TargetCenter:
                
                break;
            case (int)PosMoveType.PST_TargetBack:
                m_posMoveTargetPos = Vector3.zero;
                m_posMoveTarget = null;
                break;
            case (int)PosMoveType.PST_FollowHero:
                m_followHeroCont = null;
                break;
        }
    }

    /// <summary>
    /// Target of the current position move; it is null between moves.
    /// </summary>
    private GameObject m_posMoveTarget;

    /// <summary>
    /// Set in Start from CheckIsCountryBorder; the area-damage paths pass its negation as isEnque.
    /// </summary>
    public bool m_isCourntyBattle = false;
    /// <summary>
    /// Places a warning marker. Target 0 is the caster, 1 the AI target, and 3 the given transform
    /// (only for AI or RTObjectAI). Any other target, or a missing transform, places nothing. The
    /// marker lasts end minus start seconds, so 0.5 to 1.5 gives 1 s.
    /// </summary>
    private void HandleWarning(int target, int type, float scaleX, float scaleY, float warningStartTime, float warningEndTime, Transform targetTrans = null)
    {
        Vector3 pos = Vector3.zero;
        Vector3 scale = Vector3.one;
        Transform selectTargetTrans = null;

        //标明警告放置的地点
        if (target == 0)
        {
            selectTargetTrans = m_currentTrans;
        }
        else if (target == 1)
        {
            GameObject go = GetAITagetGB();
            if (go != null)
            {
                selectTargetTrans = go.transform;
            }
        }
        else if (target == 3)
        {
            if (this is AIController || this is RTObjectAI)
            {
                selectTargetTrans = targetTrans;
            }
        }

        if (selectTargetTrans == null)
        {
            return;
        }

        switch (type)
        {
            // Rectangle: raised 0.1, width scaleX, depth scaleY, height scale 1.
            case (int)WarningType.WS_Rectangle:
                pos = new Vector3(selectTargetTrans.position.x, selectTargetTrans.position.y + 0.1f, selectTargetTrans.position.z);
                scale = new Vector3(scaleX, 1, scaleY);
                InitWarningObject(pos, selectTargetTrans.rotation, scale, "Warning_Rectangle", warningEndTime - warningStartTime);
                break;
            // Circle: uniform scale scaleX, then moved forward by scaleY along the target's facing
            // in InitWarningObject.
            case (int)WarningType.WS_Circle:
                pos = new Vector3(selectTargetTrans.position.x, selectTargetTrans.position.y + 0.1f, selectTargetTrans.position.z);
                scale = new Vector3(scaleX, scaleX, scaleX);
                InitWarningObject(pos, selectTargetTrans.rotation, scale, "Warning_Circle", warningEndTime - warningStartTime, selectTargetTrans, scaleY);
                break;
            // Line: raised 1.7, one unit ahead, and stretched to scaleX along its forward axis.
            case (int)WarningType.WS_Line:
                pos = new Vector3(selectTargetTrans.position.x, selectTargetTrans.position.y + 1.7f, selectTargetTrans.position.z) + selectTargetTrans.forward;
                scale = new Vector3(1, 1, scaleX);
                InitWarningObject(pos, selectTargetTrans.rotation, scale, "Warning_Line", warningEndTime - warningStartTime);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Instantiates the named map element, applies the pose and scale, and shifts it by offSet
    /// along offSetTrans.forward. It then activates it and starts WarningController for duration
    /// with the caster. Under IsOverSeaSmallIOSPrePublish it returns right after instantiation,
    /// without placing or activating the object.
    /// </summary>
    private void InitWarningObject(Vector3 pos, Quaternion rot, Vector3 scale, string warningName, float duration, Transform offSetTrans = null, float offSet = 0)
    {
        GameObject warning = (GameObject) ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, warningName, RessStorgeType.RST_Never);
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
        {
            return;
        }
        if (offSetTrans != null)
        {
            pos += offSetTrans.forward * offSet;
        }

        warning.transform.position = pos;
        warning.transform.rotation = rot;
        warning.transform.localScale = scale;
        TortaDorTools.SetActive(warning, true);
        TortaDorTools.GetOrAddComponent<WarningController>(warning).Init(duration, m_creature);
    }

    /// <summary>
    /// Makes monster-type meshes visible again; weapon nodes follow through HandleMeshDisappear.
    /// </summary>
    public void CheckWeaponMeshRendener()
    {
        //恢复角色、武器
        HandleMeshDisappear(true, (int)EnumMeshDisappearType.EMDT_Monster);
    }

    //添加人物隐身类型
    public void ClearMeshDisappear()
    {
        // Clears both kinds of hide: the meshes and the HUD elements.
        HandleMeshDisappear(true, (int)EnumMeshDisappearType.EMDT_Monster);
        HandleMeshDisappear(true, (int)EnumMeshDisappearType.EMDT_HudUI);
    }

    /// <summary>
    /// Applies the visibility for the given type to every highlight renderer of the creature. The
    /// HUD type also toggles the BannerPos and Root_node children. Weapon nodes follow unless the
    /// creature is in a Strop state or fight jump, or a cut scene runs.
    /// </summary>
    public void HandleMeshDisappear(bool isVisible, int type)
    {


        for (int i = 0; i < m_creature.m_highLightList.Count; i++)
        {
            if (m_creature.m_highLightList[i] != null)
            {
                m_creature.m_highLightList[i].HandleSkinnedMeshRenderer(isVisible, type);
            }
        }
        if (type == (int)EnumMeshDisappearType.EMDT_HudUI)
        {
            //血条隐现
            Transform banners = TortaDorUITools.GetTrans(m_currentTrans, "BannerPos");
            if (banners != null)
            {
                NGUITools.SetActive(banners.gameObject, isVisible);
            }

            Transform rootNode = TortaDorUITools.GetTrans(m_currentTrans, "Root_node");
            if (rootNode != null)
            {
                NGUITools.SetActive(rootNode.gameObject, isVisible);
            }
        }
        if (m_creature.CreatureState != Creature.CreatureGameState.CGS_Strop &&
        m_creature.CreatureState != Creature.CreatureGameState.CGS_Strop_Start 
        && !CutSceneSys.Instance.CheckIsInCutScene() && m_creature.CreatureState != Creature.CreatureGameState.CGS_Fight_Jump)
        {
            ShowWeaponNode(isVisible);
        }
    }

    /// <summary>
    /// Player only. The nodes are found under the player from GameTargetManager, and each side is
    /// toggled only when the current weapon object has a prefab for that side.
    /// </summary>
    private void ShowWeaponNode(bool showWeapon)
    {
        if (m_creature != null && m_creature is CPlayer)
        {
            Transform tempTrans = GameTargetManager.CreateInstance().GetPlayer().transform;

            Transform weaponRight = TortaDorUITools.GetTrans(tempTrans, "weaponNodeRight");
            Transform weaponLeft = TortaDorUITools.GetTrans(tempTrans, "weaponNodeLeft");
            WeaponObject weaponObject = this.transform.GetComponent<AnimatorControllerMgr>().GetCurrentUseWeaponObject();

            if (weaponObject != null && weaponObject.m_weaponLeftPrefab!=null) 
            {
                NGUITools.SetActive(weaponLeft.gameObject, showWeapon);
            }
            if (weaponObject!=null && weaponObject.m_weaponRightPrefab != null) 
            {
                NGUITools.SetActive(weaponRight.gameObject , showWeapon);
            }
        }
    }

    /// <summary>
    /// Drops a single effect that has ended, so ClearCurrentFX will not touch it later.
    /// </summary>
    public void RemoveEndFx(AttackItemCtrl fx)
    {
        if (m_currentFX.Contains(fx))
        {
            m_currentFX.Remove(fx);
        }
    }

    /// <summary>
    /// Only effects flagged m_isDisapperrAfterDie that are not traps get SetActiveParticle, and
    /// skill items only when m_isRemove is set. The list is emptied in every case.
    /// </summary>
    public void ClearCurrentFX()
    {
        for (int i = 0; i < m_currentFX.Count; i++)
        {
            if (m_currentFX[i] == null)
            {
                continue;
            }
            if (m_currentFX[i].m_isDisapperrAfterDie && !(m_currentFX[i] is TrapFxController))
            {
                if (!(m_currentFX[i] is SkillItemCtrl) || m_currentFX[i].m_isRemove == true)
                {
                    m_currentFX[i].SetActiveParticle();
                }
            }
        }
        m_currentFX.Clear();
    }

    /// <summary>
    /// Dispatches by shape. param1 and param2 mean radius and angle for the circle and sector, and
    /// width and length for the rectangle. Skill-item, trap and wind shapes do nothing here; their
    /// effects are wired in CreateFXByDamageJudgmentType.
    /// </summary>
    protected void UpdateSkillDamage(int type, float param1, float param2, int skillid)
    {
        switch (type)
        {
            case (int)DamageJudgmentType.DJT_Circle:
                HandleCircleSkillDamage(m_currentTrans, param1, param2, skillid);
                break;
            case (int)DamageJudgmentType.DJT_Sector:
                // param2 is scaled by the Float0_5 constant before use, because the sector test
                // compares it with the angle on one side of forward.
                HandleSectorSkillDamage(m_currentTrans, param1, param2 * ConstantNumValue.Float0_5.m_value, skillid);
                break;
            case (int)DamageJudgmentType.DJT_Rectangle:
                HandleRectangleSkillDamage(m_currentTrans.position, param1, param2, skillid);
                break;
            case (int)DamageJudgmentType.DJT_SkillItem:
            case (int)DamageJudgmentType.DJT_Trap:
            case (int)DamageJudgmentType.DJT_Wind:
                break;
            case (int)DamageJudgmentType.DJT_SingleOne:
                HandleSingleOneSkillDamage(m_currentTrans.position, param1, param2, skillid);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The first matching branch wins. The player side, NPCs and non-PVP card AIs take monster
    /// targets, and player-monster card AIs supply their own list. Enemy-side AIs take player
    /// targets (traps take both), player monsters take players, and RTObjectAI takes both RTPVP
    /// enemies and friends. A caster that matches no branch gets an empty list.
    /// </summary>
    protected virtual List<GameObject> ChooseTargetList()
    {
        List<GameObject> gbList = new List<GameObject>();

        if (((!m_isPVP && this is PlayerController) || (m_isPVP && m_creature.m_fightLogic.m_PVPTeamID == PVPTeam.self)))
        {
            gbList = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        }
        else if (m_creature.type == PointType.PT_NPC)
        {
            gbList = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        }
        else if (this is PlayerMonsterCardAIController)
        {
            return (this as PlayerMonsterCardAIController).GetTargetList();
        }
        else if (this is CardAIController && !(this is PVPCardAIController))
        {
            gbList = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        }
        else if ((!m_isPVP && this is AIController) || (m_isPVP && (m_creature.m_fightLogic.m_PVPTeamID == 0)))
        {
            if (this is TrapAIController)
            {
                gbList.AddRange(CAutoFocusTarget.m_playerTarget.GetTargetList());
                gbList.AddRange(CAutoFocusTarget.m_monsterTarget.GetTargetList());
            }
            else
            {
                gbList = CAutoFocusTarget.m_playerTarget.GetTargetList();
            }
        }
        else if (m_creature is CPlayerMonster)
        {
            gbList = CAutoFocusTarget.m_playerTarget.GetTargetList();
        }
        else if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle && m_creature is CPlayerMonster)
        {
            gbList = CAutoFocusTarget.m_playerTarget.GetTargetList();
        }
        else if (this is RTObjectAI)
        {
            gbList.AddRange(RealTimePVPSys.Instance.m_data.GetEnemyGBLs(false));
            gbList.AddRange(RealTimePVPSys.Instance.m_data.GetFriendGBLs(false));
        }

        return gbList;
    }

    //矩形技能范围类型的伤害

    protected void HandleRectangleSkillDamage(Vector3 positoin, float width, float length, int skillId)
    {
        // The rectangle extends forward from the caster. a and d are the left and right corners at
        // half the width, and b and c lie length plus the target's radius ahead, so large targets
        // reach in sooner. For width 4, length 6 and radius 0.5, the corners sit 2 units to each
        // side and the far edge 6.5 units ahead.
        List<GameObject> gbList = ChooseTargetList();

        Quaternion quaternion = transform.rotation;
        Vector3 a = m_currentTrans.position +
            (quaternion * Vector3.left) * width * ConstantNumValue.Float0_5.m_value;
        Vector3 d = m_currentTrans.position + (quaternion * Vector3.right) * width * ConstantNumValue.Float0_5.m_value;

        // Clears the batch, so ApplySkillDamage sees only this call's hits.
        ClearSkillDamage();
        for (int i = 0; i < gbList.Count; i++)
        {
            GameObject target = gbList[i];

            // In PVP every candidate is hit without a shape test; DoSkillDamage still requires an
            // open, unused window.
            if (m_isPVP)
            {
                Creature hitCreature = target.GetComponent<Creature>();
                DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition,null,skillId);
            }
            else
            {
                CharacterController tempController = target.GetComponent<CharacterController>();
                float radius = 0;
                if (tempController != null)
                {
                    // The controller radius is scaled by the target's z scale.
                    radius = tempController.radius * target.transform.localScale.z;
                }
                Vector3 b = a + (quaternion * Vector3.forward) * (length + radius);
                Vector3 c = d + (quaternion * Vector3.forward) * (length + radius);
                if (IsInRect(target.transform.position, b, c, d, a))
                {
                    Creature hitCreature = target.GetComponent<Creature>();
                    DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition,null,skillId, !m_isCourntyBattle);
                }
            }
        }

        ApplySkillDamage();
    }

    //单体技能范围类型的伤害（锁定技能目标）
    protected virtual void HandleSingleOneSkillDamage(Vector3 positoin, float width, float length, int skillId)
    {
        
    }

    //判断无序点是否在无序矩形框内，是返回true,不是返回false
    //（无序可以是顺时针或逆时针）
    float Multiply(float p1x, float p1y, float p2x, float p2y, float p0x, float p0y)
    {
        // Cross product of (p1 − p0) and (p2 − p0). Its sign tells which side of the line through
        // p0 and p2 the point p1 lies on, and it is zero on the line.
        return ((p1x - p0x) * (p2y - p0y) - (p2x - p0x) * (p1y - p0y));
    }

    //v0,v1,v2,v3是顺时针或者逆时针的四个点
    public bool IsInRect(Vector3 point, Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3)
    {
        // Works on X and Z only; height is ignored. The point is inside when it lies between edges
        // v0–v1 and v3–v2 and also between v3–v0 and v2–v1, and a point on an edge gives 0, which
        // counts as inside. With v0 (0,0), v1 (0,1), v2 (1,1), v3 (1,0), the point (0.5,0.5) gives
        // products −0.25 and −0.25, so true; (2,0.5) gives 2 for the first pair, so false.
        float pX = point.x;
        float pY = point.z;

        float v0x = v0.x;
        float v0y = v0.z;

        float v1x = v1.x;
        float v1y = v1.z;

        float v2x = v2.x;
        float v2y = v2.z;

        float v3x = v3.x;
        float v3y = v3.z;

        //点P和点V0 点V1组成的Xmult的数值乘以点P和点V1 点V2组成的Xmult的数值,如果点P在任意直线上，则值都为0（不为零）
        if (Multiply(pX, pY, v0x, v0y, v1x, v1y) * Multiply(pX, pY, v3x, v3y, v2x, v2y) <= 0
            && Multiply(pX, pY, v3x, v3y, v0x, v0y) * Multiply(pX, pY, v2x, v2y, v1x, v1y) <= 0)
        {
            return true;
        }
        return false;
    }

    //圆形技能范围类型的伤害
    public void HandleCircleSkillDamage(Transform attTrans, float radius, float angle, int skillid = 0)
    {
        // Clears the batch before the scan.
        ClearSkillDamage();

        List<GameObject> gbList = ChooseTargetList();

        // The circle test compares Get2MonsterDis with radius; the angle parameter plays no part
        // here.
        if (m_currentTrans != null)
        {
            for (int i = 0; i < gbList.Count; i++)
            {
                GameObject target = gbList[i];

                if (m_isPVP)
                {
                    Creature hitCreature = target.GetComponent<Creature>();
                    DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition, null, skillid);
                }
                else if (TortaDorTools.Get2MonsterDis(attTrans, target.transform) < radius)
                {
                    Creature hitCreature = target.GetComponent<Creature>();
                    DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition,null,skillid, !m_isCourntyBattle);
                }
            }
        }

        ApplySkillDamage();
    }

    //扇形技能范围类型的伤害
    protected virtual void HandleSectorSkillDamage(Transform attTrans, float radius, float angle, int skillId)
    {
        // A target is hit when it is within radius and the angle between forward and the direction
        // to it is below angle; angle 45 therefore covers a 90° wedge.
        ClearSkillDamage();

        List<GameObject> gbList = ChooseTargetList();

        for (int i = 0; i < gbList.Count; i++)
        {
            GameObject target = gbList[i];

            if (m_isPVP)
            {
                Creature hitCreature = target.GetComponent<Creature>();
                DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition,null,skillId);
            }
            else if (TortaDorTools.Get2MonsterDis(attTrans, target.transform) < radius)
            {
                Vector3 targetVector3 = target.transform.position - m_currentTrans.position;
                Vector3 myVector = m_currentTrans.forward;
                if (Vector3.Angle(targetVector3, myVector) < angle)
                {
                    Creature hitCreature = target.GetComponent<Creature>();
                    DoSkillDamage(hitCreature, target, m_currentTrans.localEulerAngles, m_currentTrans.localPosition,null,skillId, !m_isCourntyBattle);
                }
            }
        }

        ApplySkillDamage();
    }

    /// <summary>
    /// Hits collected between ClearSkillDamage and ApplySkillDamage when isEnque is false.
    /// </summary>
    private List<CreatureAttacInfo> m_attackInfoList = new List<CreatureAttacInfo>();

    protected void ClearSkillDamage()
    {
        m_attackInfoList.Clear();
    }

    /// <summary>
    /// Hands at most three collected hits to their creatures. For the player, a locked RTPVP target
    /// among them is moved to the front so it is always included: with five hits and the target
    /// fifth, it becomes first, followed by the next two in collection order.
    /// </summary>
    protected void ApplySkillDamage()
    {
        if (m_attackInfoList.Count > 0)
        {

            if (this is PlayerController)
            {
                CreatureAttacInfo info = null;
                Creature create = (this as PlayerController).TargetCreature;
                if (create != null && create is CRTPVPPlayer)
                {
                    for (int i = 0; i < m_attackInfoList.Count; i++)
                    {
                        if (m_attackInfoList[i].m_create.m_rid == create.m_rid)
                        {
                            info = m_attackInfoList[i];
                            break;
                        }
                    }
                }

                if (info != null)
                {
                    m_attackInfoList.Remove(info);
                    m_attackInfoList.Insert(0, info);
                }
            }

            int damageNum = m_attackInfoList.Count >= 3 ? 3 : m_attackInfoList.Count;

            if (damageNum > 3)
            {
                m_attackInfoList.Sort((CreatureAttacInfo a, CreatureAttacInfo b) => { return b.m_create.m_hurtLevel - a.m_create.m_hurtLevel; });
            }

            CreatureAttacInfo cInfo = null;
            for (int i = 0; i < damageNum; i++)
            {
                cInfo = m_attackInfoList[i];
                cInfo.m_create.AttInfoList.Enqueue(cInfo.m_attackInfo);
            }
        }
    }

    /// <summary>
    /// Rejects invalid, disabled, card and pet targets and, in country-border mode, stealthed
    /// players and players below the level limits. It then takes an open, unused hit window for the
    /// defender through GetAttInfoAndRemove and builds a clone with direction data. isEnque true
    /// queues the clone to the creature at once; false adds it to the batch for ApplySkillDamage.
    /// Returns the clone, or null when the target was filtered or no window is open.
    /// </summary>
    public CAttackedInfo DoSkillDamage(Creature hitCreature, GameObject target, Vector3 rotate, Vector3 pos, Transform rotateTran = null, int skillID = 0, bool isEnque = true)
    {
        if (hitCreature == null || hitCreature.enabled == false)
            return null;

        if (m_currentTrans == null || target == null || hitCreature == null)
        {
            return null;
        }
        if (hitCreature is CCardCreture)
        {
            return null;
        }

        if (hitCreature is PetCreature)
        {
            return null;
        }

        // The level limits come from the ConstantsData values cached at creation; RTObjectAI
        // attackers skip these checks.
        if (hitCreature.m_creatureData is PlayerData && !(this is RTObjectAI) && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            //隐身目标不会受到攻击
            if (hitCreature is CPlayer && (hitCreature as CPlayer).m_isStealth)
            {
                return null;
            }

            //60没到的普通玩家
            if (!(hitCreature is CKingStatueCreature) && 
                (hitCreature.m_creatureData as PlayerData).m_level < ConstantsData_501080)
                return null;

            //当前是低于60的玩家发了技能
            if ((m_creature.m_creatureData as PlayerData) != null && (m_creature.m_creatureData as PlayerData).m_level < ConstantsData_501080)
                return null;

            //不满100的玩家砍王座的时候不能掉血
            if (hitCreature is CKingStatueCreature && m_creature is CPlayer && m_creature.m_creatureData.m_level < ConstantsData_501521)
                return null;

        }

        CAttackedInfo tempAttackedInfo = GetAttInfoAndRemove(hitCreature.m_creatureData, skillID);
        if (tempAttackedInfo != null)
        {
            CAttackedInfo attackInfo = tempAttackedInfo.Clone();
            // The attack direction comes from the y rotation: 90° gives (1, 0, 0) and 0° gives (0,
            // 0, 1).
            float y = rotate.y * Mathf.Deg2Rad;
            Vector3 direction = new Vector3(Mathf.Sin(y), 0, Mathf.Cos(y));

            attackInfo.m_attackDir = direction;
            attackInfo.m_dirFromAttToDefenser = (target.transform.position - m_currentTrans.position).normalized;
            // 180° when the defender faces the attacker, 0° when it is hit from behind.
            attackInfo.m_attackAngle = Vector3.Angle(attackInfo.m_dirFromAttToDefenser, target.transform.forward);

            // The pull point lies 2 units ahead of pos. A target within 0.5 of it gets no pull;
            // otherwise the pull vector runs from the target to that point, jittered by up to 1
            // unit.
            Vector3 adsorption = pos + direction.normalized * 2.0f;
            if (Vector3.Magnitude(adsorption - target.transform.position) < 0.5f)
            {
                attackInfo.m_adsorptionDir = Vector3.zero;
            }
            else
            {
                Vector2 circle = UnityEngine.Random.insideUnitCircle * 1;
                adsorption.x += circle.x;
                adsorption.z += circle.y;
                direction = adsorption - target.transform.position;
                attackInfo.m_adsorptionDir = direction;
            }

            if (rotateTran != null)
            {
                attackInfo.m_rotateTran = rotateTran;
            }

            if (isEnque)
            { 
                hitCreature.AttInfoList.Enqueue(attackInfo);
            }
            else
            {
                CreatureAttacInfo cInfo = new CreatureAttacInfo();
                cInfo.m_attackInfo = attackInfo;
                cInfo.m_create = hitCreature;
                m_attackInfoList.Add(cInfo);
            }

            // In country-border mode, both sides' last fight time is refreshed, and
            // UpdateFightState uses it to leave the battle state.
            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                m_creature.LastFightTime = Time.realtimeSinceStartup;
                hitCreature.LastFightTime = m_creature.LastFightTime;

                if (m_creature.m_rid == CAccMgr.Instance.RID && hitCreature is CRTPVPPlayer)
                {
                    CSkill skill = new CSkill(skillID, 0);
                }
            }
            return attackInfo;
        }
        return null;
    }

    //动态监测状态检测逻辑
    private void UpdateFightState()
    {
        // Runs only for the local player, in country-border mode, while in battle. After
        // ConstantsData_501106 seconds of real time without a hit, the state returns to Leisure, a
        // chat line is posted, and the current lock is released.
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() == false ||
            m_fightState == FightState.Leisure || m_creature.m_rid != CPlayer.Instance.m_rid)
            return;

        if (m_fightState == FightState.Battle && Time.realtimeSinceStartup - m_creature.LastFightTime > ConstantsData_501106)
        {
            m_fightState = FightState.Leisure;
            string temString = TextData.GetText(EnumText.CountryBorderOutFightState);
            CChatSys.Instance.AddChatSystemChannelInfo(temString);

            var controller = this as PlayerController;
            if (controller == null || controller.TargetCreature == null)
                return;

            // RTObject targets use a different unlock event, which carries the creature; the other
            // event carries player data.
            if (controller.TargetCreature is RTObject)
            {
                EventSys.Instance.AddEvent(EEventType.Country_Die_removeLock, controller.TargetCreature);
                return;
            }

            CRTPVPPlayerData playData = KingStatueSys.Instance.GetPlayDataFromCreature(controller.TargetCreature);
            EventSys.Instance.AddEvent(EEventType.Country_remove_lock, playData);
        }
    }
    #endregion

    #region 特效
    /// <summary>
    /// For each hit entry of the skill, wires the spawned effect by that entry's damage shape. Trap
    /// and wind effects attach their collider to the first sphere collider and pass the first hit
    /// entry. Skill items put SkillCollision on each box collider and strip other AttackItemCtrl
    /// components. Other shapes make every box collider an AttackCollision, and the controller is
    /// then initialised and added to m_currentFX.
    /// </summary>
    private void CreateFXByDamageJudgmentType(GameObject gb, CFx cfx, CSkill curSkill)
    {
        for (int i = 0; i < curSkill.m_attckedInfoList.Count; i++)
        {
            int DamageType = curSkill.m_attckedInfoList[i].m_attInfo.m_damageScopeType;
            switch (DamageType)
            {
                case (int)DamageJudgmentType.DJT_Trap:
                    TrapFxController fx = null;
                    SphereCollider[] sphere = gb.GetComponentsInChildren<SphereCollider>(true);
                    for (int j = 0; sphere != null && j < sphere.Length; j++)
                    {
                        // The controller is created only once, and only when the effect's name
                        // appears in the skill's configured effects.
                        if (fx == null && HasSameNameSkillFx(curSkill.m_cfx, cfx.m_fxName))
                        {
                            fx = TortaDorTools.GetOrAddComponent<TrapFxController>(gb);
                            TrapFxCollider trapFxCollider = TortaDorTools.GetOrAddComponent<TrapFxCollider>(sphere[j].gameObject);
                            // The trigger skill level comes from the current combo, or is 0
                            // without one.
                            if (!NullUtil.IsNull(m_currAttack))
                            {
                              trapFxCollider.Init(m_creature, cfx.m_triggerBuffIdList, cfx.m_fxName, m_currAttack.m_triggerSkillLevel, curSkill.m_attckedInfoList[0] ,GetCurrentClientKey());
                            }
                            else
                            {
                              trapFxCollider.Init(m_creature, cfx.m_triggerBuffIdList, cfx.m_fxName, 0, curSkill.m_attckedInfoList[0], GetCurrentClientKey());
                            }
                        }
                        if (fx != null)
                        {
                            InitAttackItemCrtl(fx, cfx.m_time.y - cfx.m_time.x, cfx.m_position, cfx.m_isDisappear, cfx.m_triggerBuffIdList, curSkill.m_id, cfx.m_isThroughResist, null, false, curSkill.m_attckedInfoList[0].m_attInfo.m_damageScopeParam1);
                            m_currentFX.Add(fx);
                        }
                    }
                    break;
                case (int)DamageJudgmentType.DJT_SkillItem:
                    SkillItemCtrl skillFx = null;
                    BoxCollider[] cds = gb.GetComponentsInChildren<BoxCollider>(true);
                    for (int j = 0; cds != null && j < cds.Length; j++)
                    {
                        if (HasSameNameSkillFx(curSkill.m_cfx, cfx.m_fxName))
                        {
                            if (skillFx == null)
                            {
                                skillFx = TortaDorTools.GetOrAddComponent<SkillItemCtrl>(gb);
                            }
                            TortaDorTools.GetOrAddComponent<SkillCollision>(cds[j].gameObject);
                            cds[j].gameObject.GetComponent<SkillCollision>().Init(m_creature, cfx.m_triggerBuffIdList);
                            // In PVP, skill ids inside this range have each box collider widened
                            // to 8 by 2 by 8.
                            if (m_isPVP && curSkill.m_id >= 11200 && m_currentSkill.m_id < 11300)
                            {
                                cds[j].size = new Vector3(8f, 2f, 8f);
                            }
                        }
                    }

                    // When more than one AttackItemCtrl sits on the object, every one that is not
                    // a SkillItemCtrl is destroyed, so a single controller drives it.
                    AttackItemCtrl[] items = gb.GetComponents<AttackItemCtrl>();
                    if (items.Length > 1)
                    {
                        for (int j = items.Length - 1; j >= 0; j--)
                        {
                            if (!(items[j] is SkillItemCtrl))
                            {
                                GameObject.Destroy(items[j]);
                            }
                        }
                    }

                    if (skillFx != null)
                    {
                        InitAttackItemCrtl(skillFx, cfx.m_time.y - cfx.m_time.x, cfx.m_position, cfx.m_isDisappear, null, curSkill.m_id, cfx.m_isThroughResist, null, false, 1, cfx.m_isRemove);
                        m_currentFX.Add(skillFx);
                    }
                    else if (skillFx == null)
                    {
                        AttackItemCtrl itemCtrl = TortaDorTools.GetOrAddComponent<AttackItemCtrl>(gb);
                        if (itemCtrl != null)
                        {
							InitAttackItemCrtl(itemCtrl, cfx.m_time.y - cfx.m_time.x);
                        }
                        m_currentFX.Add(itemCtrl);
                    }
                    break;
                case (int)DamageJudgmentType.DJT_Wind:
                    WindFxController wind = null;
                    SphereCollider[] sp = gb.GetComponentsInChildren<SphereCollider>(true);
                    for (int j = 0; sp != null && j < sp.Length; j++)
                    {
                        if (wind == null && HasSameNameSkillFx(curSkill.m_cfx, cfx.m_fxName))
                        {
                            wind = TortaDorTools.GetOrAddComponent<WindFxController>(gb);
                            WindFxCollider windFxCollider = TortaDorTools.GetOrAddComponent<WindFxCollider>(sp[j].gameObject);
                            if (!NullUtil.IsNull(m_currAttack))
                            {
                                windFxCollider.Init(m_creature, cfx.m_triggerBuffIdList, cfx.m_fxName, m_currAttack.m_triggerSkillLevel, curSkill.m_attckedInfoList[0], GetCurrentClientKey());
                            }
                            else
                            {
                                windFxCollider.Init(m_creature, cfx.m_triggerBuffIdList, cfx.m_fxName, 0, curSkill.m_attckedInfoList[0], GetCurrentClientKey());
                            }
                        }
                        if (wind != null)
                        {
                            InitAttackItemCrtl(wind, cfx.m_time.y - cfx.m_time.x, cfx.m_position, cfx.m_isDisappear, cfx.m_triggerBuffIdList, curSkill.m_id, cfx.m_isThroughResist, null, false, curSkill.m_attckedInfoList[0].m_attInfo.m_damageScopeParam1);
                            m_currentFX.Add(wind);
                        }
                    }
                    break;
                default:
                    // The default case covers the weapon, circle, sector, rectangle and single
                    // shapes.
                    AttackItemCtrl attackCtrl = TortaDorTools.GetOrAddComponent<AttackItemCtrl>(gb);
                    BoxCollider[] boxCollider = gb.GetComponentsInChildren<BoxCollider>(true);
                    for (int j = 0; boxCollider != null && j < boxCollider.Length; j++)
                    {
                        TortaDorTools.GetOrAddComponent<AttackCollision>(boxCollider[j].gameObject).Init(cfx.m_isDisappear);
                    }
                    InitAttackItemCrtl(attackCtrl, cfx.m_time.y - cfx.m_time.x, cfx.m_position, cfx.m_isDisappear, cfx.m_triggerBuffIdList, curSkill.m_id);
                    m_currentFX.Add(attackCtrl);
                    break;
            }
        }
    }

    /// <summary>
    /// The owner passed to Init is this logic. destoryTime is the effect window length, so (0.3,
    /// 1.1) gives 0.8.
    /// </summary>
    protected virtual void InitAttackItemCrtl(AttackItemCtrl atc, float destoryTime = -1, int moveType = 0, int destoryAfterHit = 0,
        List<int> buffIdList = null, int skillid = 0, bool throughResist = false, Creature buffCreature = null, bool isChargeSkillFx = false, float damgeRadius = 1f, bool isRemove = false)
    {
        atc.Init(this, destoryTime, moveType, destoryAfterHit, null, skillid, throughResist, buffCreature, isChargeSkillFx, damgeRadius, isRemove);
    }


    /// <summary>
    /// The base key is 0; it is passed to trap and wind colliders.
    /// </summary>
    protected virtual int GetCurrentClientKey()
    {
        return 0;
    }

    /// <summary>
    /// Drops the current skill. Unless the creature is dying, live skill items or traps keep every
    /// pending queue, so their timelines carry on. Otherwise the queues are emptied, with hidden
    /// meshes restored first. For the player, it also resets the camera drag and shake, bullet
    /// time, time scale, charge state and weapon visibility.
    /// </summary>
    public virtual void ClearAttack(bool isDeath = false)
    {
        m_currentSkill = null;
        bool canClear = true;
        if (!isDeath)
        {
            for (int i = 0; i < m_currentFX.Count; i++)
            {
                if (this.m_currentFX[i] is SkillItemCtrl || this.m_currentFX[i] is TrapFxController)
                {
                    canClear = false;
                }
            }
        }

        if (canClear == true)
        {
            m_currAttInfoList.Clear();
            m_needPlayAttackFXList.Clear();
            m_needPlaySoundList.Clear();
            m_needShakeCameraList.Clear();
            CheckMeshDisappearBeforeClear();
            m_needSceneDisappearList.Clear();
            m_needPositionMoveList.Clear();
            m_needSkillWeaponAnim.Clear();
            m_needWarningList.Clear();
            m_needTriggerBuffList.Clear();
        }
        ClearCurrentFX();

        if (this is PlayerController)
        {
            m_needCameraMove.Clear();
            EventSys.Instance.AddEventNow(EEventType.DragCamera, 1, 0.0f);
            EventSys.Instance.AddEventNow(EEventType.ShakeCamera, 0.0f, 0.0f);
            m_needBulletTime = null;
            Time.timeScale = 1;
            PlayerController tempController = this as PlayerController;
            if (tempController != null)
            {
                tempController.ResetChargetState();
            }
            CheckWeaponMeshRendener();
        }

        // In a cut scene, both raw hide types are shown again.
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            HandleMeshDisappear(true, ConstantNumValue.Int2.m_value);
            HandleMeshDisappear(true, ConstantNumValue.Int1.m_value);
        }
    }

    //pvp战斗结束的时候清理所有信息
    public void PVPCleanData()
    {
        // Clears everything without the skill-item check, and calls SetActiveParticle on every
        // live effect.
        m_currentSkill = null;

        m_currAttInfoList.Clear();
        m_needPlayAttackFXList.Clear();
        m_needPlaySoundList.Clear();
        m_needShakeCameraList.Clear();
        CheckMeshDisappearBeforeClear();
        m_needSceneDisappearList.Clear();
        m_needPositionMoveList.Clear();
        m_needSkillWeaponAnim.Clear();
        m_needWarningList.Clear();
        m_needTriggerBuffList.Clear();
        
        for (int i = 0; i < m_currentFX.Count; i++)
        {
            m_currentFX[i].SetActiveParticle();
        }
        m_currentFX.Clear();
    }

    //清理之前判断是否有渐隐武器
    private void CheckMeshDisappearBeforeClear()
    {
        // Restores visibility for each pending hide before dropping it; otherwise a hide already
        // applied would stay in force.
        for (int i = 0; i < m_needMeshDisappearList.Count; i++)
        {
            HandleMeshDisappear(true, m_needMeshDisappearList[i].m_type);
        }
        m_needMeshDisappearList.Clear();
    }

    public virtual void ChangeLockTargetType(Creature target, bool forceInit = false)
    {

    }

    protected virtual void HandleIngoreCollider(bool isIngone)
    {

    }

    /// <summary>
    /// Pushes the caster clear of walls and enemies. It casts a ray of safeDistance along the world
    /// forward, back, left and right axes, in that order. A direction whose first relevant hit is a
    /// ColliderBox is skipped. If an enemy-layer hit comes first and overlaps (horizontal distance
    /// below both radii), the caster is placed at the enemy's radius from its center on the
    /// caster's side. If nothing relevant is hit, the caster moves safeDistance that way, and the
    /// first direction that acts ends the method.
    /// </summary>
    protected void SpecailProcessPlayPos(float selfRadius, float safeDistance, string enemyLayer)
    {
        if (directionList == null)
        {
            directionList = new List<Vector3>();
            directionList.Add(Vector3.forward);
            directionList.Add(Vector3.back);
            directionList.Add(Vector3.left);
            directionList.Add(Vector3.right);
        }

        for (int i = 0, length = directionList.Count; i < length; i++)
        {
            RaycastHit[] hitList = Physics.RaycastAll(m_currentTrans.position, directionList[i], safeDistance);
            bool tagHit = false;
            Transform enemyTransform = null;

            for (int j = 0; j < hitList.Length; j++)
            {
                if (hitList[j].transform.CompareTag("ColliderBox"))
                {
                    tagHit = true;
                    break;
                }

                if (hitList[j].transform.gameObject.layer == LayerMask.NameToLayer(enemyLayer))
                {
                    enemyTransform = hitList[j].transform;
                    break;
                }
            }

            if (!tagHit)
            {
                if (enemyTransform != null)
                {
                    CharacterController controller = enemyTransform.GetComponent<CharacterController>();
                    if (controller != null)
                    {
                        float enemyRadius = controller.radius;
                        if (TortaDorTools.Get2DDistance(m_currentTrans.position, enemyTransform.position, TortaDorTools.AxleType.y) < selfRadius + enemyRadius)
                        {
                            // Objects named long_ use half their radius.
                            if (enemyTransform.name == "long_")
                            {
                                enemyRadius = enemyRadius * 0.5f;
                            }
                            Vector3 enemyDir = m_currentTrans.position - enemyTransform.position;
                            m_currentTrans.position = enemyTransform.position + (enemyDir.normalized * enemyRadius);
                            return;
                        }
                    }
                }
                else
                {
                    m_currentTrans.position = m_currentTrans.position + directionList[i] * safeDistance;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Built on first use and then reused.
    /// </summary>
    private List<Vector3> directionList = null;
    #endregion
}
