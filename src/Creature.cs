/*
 * Serves as the shared base for game characters: it holds a creature's game state, works through
 * the hits queued against it, plays the matching animations and moves it each frame. Update runs a
 * fixed pipeline. UpdateAttacked removes at most one queued CAttackedInfo per frame, computes
 * damage, applies the hit reaction through UpdateHardByType and may end in HandleDeath; UpdateAnim
 * then turns the new CreatureGameState into AnimMgr calls. LateUpdate applies walking, zipline
 * travel behind the helper transform tempTrans, and ground height snapping. Buff reactions travel
 * as EventSys broadcasts registered in Start, and after a boss dies StartBoomTime, UpdateBoomTime
 * and DelayShowVictory lead to the victory animation and the level end window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using tortador;

/// <summary>
/// Subclasses such as CPlayer, CMonster, CRTPVPPlayer, CNpcPeople and RTObject are told apart with
/// `is` checks throughout this class rather than through overrides, so adding a creature kind means
/// checking every such branch.
/// </summary>
public class Creature : TortaDorMonoBehaviour 
{
    /// <summary>
    /// These integer values are compared against CDamageInfo.CHard.m_hardType in UpdateHardByType
    /// and HandleMove, so they must stay in step with the numbers stored in the damage data.
    /// </summary>
    public enum HitType
    {
        HT_None = 0,        //无动作
        HT_ShowAttackedAnim = 1,       //直接播放受击动画
        HT_BeatBack = 2,       //击退击落
        HT_BeatDown = 3,
        HT_BeatFloating = 4,   //击飞(完全无反抗权)
        HT_Adsorption = 5,     //吸附  攻击者位移带动被攻击者位移 
        HT_Rotate = 6,          //旋转击飞 
        HT_RotateMoveDown = 7,  //逐渐下坠至原地面
        HT_BossBeatBack = 8,    //击退击落
        HT_BossBeatFloating = 9,//击飞(完全无反抗权)
        HT_AdsorptionTime = 10,  //吸附时间
        HT_AdsorptionEffectTime = 11,//特效吸附时间
    }
    /// <summary>
    /// The first six members take their values from CreatureData constants. Comparisons such as
    /// `&gt;= SuperLarge` in IngoreAnyBuffEffect and HandleHitType, and `&gt; Large` in
    /// GetDamageHard, depend on the numeric order of those constants.
    /// </summary>
    public enum CreatuerShape
    {
        Small = CreatureData.Shape_Small,
        Middle = CreatureData.Shape_Middle,
        Large = CreatureData.Shape_Large,
        WorldBossModel = CreatureData.WorldBossModel,
        PlayerModel = CreatureData.PlayerModel,
        SuperLarge = CreatureData.SuperLarge,
        NormalAttackedLarge = 7,    //普通攻击下是大怪 
    };
    //角色数据
    public CreatureData m_creatureData;

    #region 状态

    /// <summary>
    /// The value is held in m_creatureGameState and changed through CreatureState. UpdateAnim acts
    /// only while this value differs from AnimMgr.AnimState, and DontControlState groups the values
    /// that block walking.
    /// </summary>
    public enum CreatureGameState
    {
        CGS_None = 0,
        CGS_Idle = 1,               //站立
        CGS_Move = 2,               //移动
        CGS_Patrol = 3,             //巡逻
        CGS_Fight = 4,              //战斗
        CGS_Attacked = 5,           //被攻击
        CGS_Death = 6,              //死亡
        CGS_Dodge = 7,              //闪避
        CGS_Resurrect = 8,          //复活
        CGS_Invincible = 9,         //无敌
        CGS_Collapse = 10,          //塌方
        CGS_Dizziness = 11,         //眩晕
        CGS_Victory = 12,           //获胜
        CGS_InScene = 13,           //出场Icreature
        CGS_Login1 = 14,            //陆沉登场1
        CGS_Login2 = 15,            //陆沉登场2
        CGS_QTE = 16,               //触发QTE
        CGS_Frozen   = 17,          //冰冻 
        CGS_Strop_Start = 18,
        CGS_Strop = 19,
        CGS_Strop_End = 20,   //滑索
        CGS_Stand = 21,       //站着
        CGS_Standby = 22,     //什么也不干 主要用于剧情,动画什么都不播
        CGS_Fish_SitDown = 23,//钓鱼坐下
        CGS_Fish_Cast = 24,   //抛竿
        CGS_Fish_Stand = 25,  //钓鱼站起
        CGS_Fish_Risetothebait = 26,  //等鱼咬钩
        CGS_Fish_Stop = 27,   //收竿
        CGS_Fish_Finishup = 28, //钓鱼收工
        CGS_Fish_StopStand = 29,//怪物站着停止钓鱼
        CGS_Transfering = 30, //传送中
        CGS_Dispapper = 31,
        CSG_ZixiaJinGong = 32,      //紫霞仙子进攻
        CSG_ZixiaPaiShou = 33,      //紫霞仙子排首
        CSG_ZixiaZhaoShou = 34,     //紫霞仙子召首
        CSG_EatPeachSitDown = 35,   // 吃桃坐下等待标记
        CSG_EatPeach = 36,          //吃桃中
        CSG_EatPeachUp = 37,        //吃桃起身
        CGS_RandomAnimal = 38,      //随机动作
        CGS_MainCityPrepare = 39,   //主城准备期
        CGS_Fight_Jump = 40,        //角色在战斗中跳跃
        CGS_Statue_Fail = 41,       //紫金王座挑战失败
        CGS_Casual = 42,            //主城动作
        CGS_ZeroVelocity = 43,      //同步：停止(只同步位置和朝向)
    };

    public enum EnumDefIgnoreType
    {
        EDGT_None = 0,
        EDGT_Pysical = 1,
        EDGT_Magic = 2,
    }

    /// <summary>
    /// This is the backing field for CreatureState. Writes should go through the property so that
    /// CheckCountryPrepare sees every change, while the per-frame readers read the field directly.
    /// </summary>
    protected CreatureGameState m_creatureGameState = CreatureGameState.CGS_Idle;

    [HideInInspector]
    public AnimMgr _m_animMgr = null;
    /// <summary>
    /// Lazy accessor: while nothing is cached it searches m_currentTrans and its children for an
    /// AnimMgr and caches the first one found. A failed search leaves the cache null, so every
    /// later read searches again until one exists; Start also assigns the cache directly.
    /// </summary>
    public AnimMgr m_animMgr
    {
        get 
        {
            if (_m_animMgr == null && m_currentTrans != null)
                _m_animMgr = m_currentTrans.GetComponentInChildren<AnimMgr>();
            return _m_animMgr;
        }
        set { _m_animMgr = value; }
    }

    [HideInInspector]
    public FightLogic _m_fightLogic = null;
    /// <summary>
    /// Same lazy pattern as m_animMgr, for the FightLogic component. Many methods call through this
    /// without a null check, so a creature without FightLogic relies on the guarded paths only.
    /// </summary>
    public FightLogic m_fightLogic
    {
        get 
        {
            if (_m_fightLogic == null && m_currentTrans != null)
                _m_fightLogic = m_currentTrans.GetComponentInChildren<FightLogic>();
            return _m_fightLogic;
        }
        set { _m_fightLogic = value; }
    }

    /// <summary>
    /// The wing animator is driven from UpdateAnim before the AnimMgr and FightLogic null check, so
    /// wings follow the state even when the body has no animation manager.
    /// </summary>
    public WingAnimMgr m_wingAnimMgr;

    [HideInInspector]
    protected Transform _m_currentTrans = null;
    /// <summary>
    /// 有缺陷先只能访问不能修改(注意千万别写入这个值不然怪会下天坑)
    /// </summary>
    protected Transform m_currentTrans
    {
        get
        {
            // Falls back to the creature's own transform unless m_destroyed is set, so after
            // destruction the cached transform is no longer refilled.
            if(_m_currentTrans == null && !m_destroyed && transform != null)
                _m_currentTrans = transform;
            return _m_currentTrans;
        }
        set
        {
            _m_currentTrans = value;
        }
    }

    [HideInInspector]
    CharacterController _m_characterController = null;
    /// <summary>
    /// Lazy lookup of the CharacterController in m_currentTrans or its children.
    /// DisableCharacterController is applied only at the moment the controller is first found, so
    /// changing that flag later does not change an already cached controller.
    /// </summary>
    public CharacterController m_characterController
    {
        get 
        {
            if (_m_characterController == null && m_currentTrans != null)
            {
                _m_characterController = m_currentTrans.GetComponentInChildren<CharacterController>();
                if (_m_characterController != null)
                {
                    // An inverted flag: with DisableCharacterController true the controller is
                    // found and cached but starts disabled.
                    _m_characterController.enabled = !DisableCharacterController;
                }
            }
                
            return _m_characterController;
        }
        set { _m_characterController = value; }
    }


    #endregion

    #region 属性

    /// <summary>
    /// The attack being handled in the current frame. It is set by Peek or Dequeue in
    /// UpdateAttacked and DealAttInfoList, then read by UpdateHardByType, HandleMove, HandleRotate
    /// and OpenHighLight, so those methods see the last processed hit even on frames when the queue
    /// is empty.
    /// </summary>
    protected CAttackedInfo m_currAttackedInfo;

    /// <summary>
    /// Remaining knockback distance. HandleMove removes a share of it each frame, HandleHitType
    /// runs the move only while it is at least 0.1, and IsMovingBack treats it as active only above
    /// 0.1.
    /// </summary>
    protected float m_leftMoveDistance;

    /// <summary>
    /// Seconds of spin left for HT_Rotate. HandleRotate lowers it by Time.fixedDeltaTime on each
    /// call, and the spin stops once it drops below 0.1.
    /// </summary>
    protected float m_leftRotateTime;

    /// <summary>
    /// Time left for the HT_RotateMoveDown pull toward m_skillRotateAbsorbCenter, counted down by
    /// HandleRotateAbsorbDown in the same per-call way as m_leftRotateTime.
    /// </summary>
    protected float m_leftRotateAbsorbDown;

    /// <summary>
    /// Time left for the HT_AdsorptionTime pull toward a point in front of the attacker.
    /// HandleAbsorbTime lowers it by Time.deltaTime.
    /// </summary>
    protected float m_leftAdsorptionTime;

    /// <summary>
    /// Time left for the HT_AdsorptionEffectTime pull toward m_effectTrans. HandleEffectAbsorbTime
    /// counts it down by Time.deltaTime.
    /// </summary>
    protected float m_leftEffectAdsorptionTime;
    
    /// <summary>
    /// While this flag is true, UpdateAttacked still removes one queued attack per frame but only
    /// shows an "Invincible" or plain popup: no damage, hit reaction or death check follows.
    /// UpdateResurrect sets it for three seconds after a revival.
    /// </summary>
    protected bool m_isInvincible;

    /// <summary>
    /// Takes the same drain path as m_isInvincible, but for creatures that are not player-side it
    /// shows a popup built with different flags.
    /// </summary>
    protected bool m_isCallEnemyInvincible; //狼人召唤形态下无敌
    
    private bool m_isCriticaled;

    private bool m_isMiss;

    //眩晕
    protected int m_dizzinessNum;
    /// <summary>
    /// While true, UpdateAttacked will not return a creature from CGS_Attacked to idle. It is set
    /// and cleared only through SetDizziness and reset by InitState and HandleDeath.
    /// </summary>
    protected bool m_isDizziness;

    protected float m_lastFightTime;

    public float LastFightTime
    {
        get { return m_lastFightTime; }
        set { m_lastFightTime = value; }
    }

    /// <summary>
    /// Compared against PT_Player, PT_PlayerEnemy, PT_HideMonster and PT_Trap to choose victory,
    /// boom time, death animation and disappearance behaviour.
    /// </summary>
    public PointType type;

    public int batch;               // 所属批次

    public int pass;                // 所属关数

    public int m_cutSceneBatch;     //所属剧情批次

    // 滑索
    public bool m_isInStrop; // 为true表示正在滑索

    public bool m_isTombInvincible;//边境墓碑无敌

    /// <summary>
    /// Number of revivals still available. InitResurrectBuff counts the init buffs that carry the
    /// CanResurrect condition, and HandleResubuff uses one per revival and refuses once it reaches
    /// zero.
    /// </summary>
    private int m_resurrectBuffNum = 0;

    /// <summary>
    /// Throttle for the player's generic hit voice. It is set when the voice plays and cleared by a
    /// timer after Player_HitSoundIntervalTime, so rapid hits within that window stay silent.
    /// </summary>
    bool m_isInHitTime = false;

    /// <summary>
    /// Compared with CAccMgr.Instance.RID in several places to tell whether this creature is the
    /// local player's own character.
    /// </summary>
    public long m_rid;              //该对象的rid。(一般只有玩家和伙伴有值，其他为0)

    /// <summary>
    /// Mirrors the frozen state. SetFrozen writes it, and while it is true GetDamageHard returns no
    /// hit reaction.
    /// </summary>
    protected bool m_isFrozen = false;

    public int m_fight;

    /// <summary>
    /// Guards the one-time computation inside IngoreAnyBuffEffect. Once it is set, the cached
    /// result is never recomputed, even if the shape changes later.
    /// </summary>
    protected bool m_hasInitIngoreAnyBuffEffect = false;

    /// <summary>
    /// Start resets this so that the next InitResurrectBuff call recounts the resurrect buffs.
    /// </summary>
    public bool m_isInitResurrectBuff = false;

    public int m_profession;

    public Creature m_cardOwnerCreature;

    /// <summary>
    /// A non-null mount changes several paths: UpdateAnim plays the mount variants of idle, move
    /// and casual, HandleAnimalMove skips walking, LateUpdate skips height snapping, and
    /// CheckCountryPrepare reports mount status changes.
    /// </summary>
    public SceneObject MountSo;

    /// <summary>
    /// Read only when the lazy m_characterController getter first finds the controller; it decides
    /// whether that controller starts enabled.
    /// </summary>
    public bool DisableCharacterController;

    /// <summary>
    /// Any non-zero value makes GetDamageHard return a blank hard setting, so the creature takes
    /// damage without knockback or hit animation.
    /// </summary>
    public int m_rageType;

    protected float m_bornTime;

    protected float m_lastCheckTime;

    public EnumDefIgnoreType m_currentDefIgnoreType;

    /// <summary>
    /// Limit for the current preparation, in milliseconds; UpdateCountryPrepareTime multiplies the
    /// seconds it has counted by 1000 before comparing.
    /// </summary>
    private float countryPreapareTimeLimit;

    /// <summary>
    /// 是否无视Buff效果（龙控、点击加速，受击移动减少）
    /// </summary>
    private bool _m_ingoreAnyBuffEffect = false;
    /// <summary>
    /// Computed on the first read and cached. It is true for a CMonster or CKingStatueCreature
    /// whose shape is at least SuperLarge, and for an RTObject that has monster data, is not of the
    /// RT Monster type, and whose monster shape is at least SuperLarge.
    /// </summary>
    public bool IngoreAnyBuffEffect
    {
        get
        {
            if (!m_hasInitIngoreAnyBuffEffect)
            {
                m_hasInitIngoreAnyBuffEffect = true;

                bool isBossShape_monster = (this is CMonster) && ((this as CMonster).m_monsterData.m_shape >= (int)CreatuerShape.SuperLarge);
                bool isBossShape_kingStatue = (this is CKingStatueCreature) && ((this as CKingStatueCreature).m_creatureData.m_shape >= (int)CreatuerShape.SuperLarge);
                bool isBossShape_country = false;
                if (this is RTObject)
                {
                    RTObject rtObj = this as RTObject;
                    // Trace: an RTObject with null monster data, or one whose m_rtType is Monster,
                    // gets false; any other gets true only when its monster data shape is
                    // SuperLarge or above.
                    isBossShape_country = (rtObj.m_rtObjectData.m_monsterData == null || rtObj.m_rtType == RTObjectMainMgr.RTObjectType.Monster) ? false : (rtObj.m_rtObjectData.m_monsterData.m_shape >= (int)CreatuerShape.SuperLarge);
                }

                _m_ingoreAnyBuffEffect = isBossShape_monster || isBossShape_kingStatue || isBossShape_country;
            }
            return _m_ingoreAnyBuffEffect;
        }
    }

    /// <summary>
    /// A counter rather than a flag, so several sources can switch large super armor on at once; it
    /// counts as active only while above zero.
    /// </summary>
    private int m_largeSuperArmorNum = 0;       //控制大号霸体,需要大于0
    protected bool m_isLargetSuperArmor//是否霸体或者大号霸体
    {
        get
        {
            // The real-time PVP super armor counts only in battle war or on the country border,
            // and only when the FightLogic's m_isRTPVPSuperArmor flag is set.
            bool isRTSuperArmor = (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder() ) && m_fightLogic != null && m_fightLogic.m_isRTPVPSuperArmor;
            // The non-short-circuit `|` combines two bools that are already computed; the result
            // is true when either the counter is positive or the RT PVP armor applies.
            return (m_largeSuperArmorNum > 0) | isRTSuperArmor;
        }
    }

    public int m_hurtLevel;

    /// <summary>
    /// Holds the ids of init buffs that can revive this creature, filled by InitResurrectBuff. The
    /// setter is private, so outside code only reads it.
    /// </summary>
    public List<int> m_ownResurrectBuffLs { get; private set; }

    public bool CountryPreparing { get { return m_country_isPreparing; } }

    #region 塌方状态

    protected bool m_isCollapse = false;

    /// <summary>
    /// Setting true raises BossCollapseStart, saves the current shape into m_initShape and forces
    /// Small; setting false raises BossCollapseEnd and restores the saved shape. Each true must be
    /// followed by false before the next true, because every true overwrites the saved shape.
    /// </summary>
    public bool IsCollapse
    {
        get { return m_isCollapse; }
        set
        {
            m_isCollapse = value;
            if (m_isCollapse)
            {
                EventSys.Instance.AddEventNow(EEventType.BossCollapseStart, null, null);

                // The saved shape is what the false branch puts back; without it the creature
                // would stay Small after the collapse ends.
                m_initShape = m_creatureData.m_shape;
                m_creatureData.m_shape = (int)CreatuerShape.Small;
            }
            else
            {
                EventSys.Instance.AddEventNow(EEventType.BossCollapseEnd, null, null);

                m_creatureData.m_shape = m_initShape;
            }
        }
    }

    #endregion
    #endregion

    public bool GetTombInvincilbe()
    {
        return m_isTombInvincible;
    }

    public bool GetInvincilbe()
    {
        return m_isInvincible;
    }

    /// <summary>
    /// UpdateResurrect and its timer write the same field, so a value set here can be overwritten
    /// three seconds after a revival.
    /// </summary>
    public void SetIsInvincible(bool isInvincible)
    {
        m_isInvincible = isInvincible;
    }

    public Transform GetObjectTransform()
    {
        return m_currentTrans;
    }

    /// <summary>
    /// Start assigns m_currentTrans first so that the lazy component getters below resolve against
    /// this object, then registers the event handlers, builds the highlight list and resets
    /// per-life state.
    /// </summary>
    protected void Start() 
    {
        m_currentTrans = transform;

        // Reading m_characterController in the condition runs its lazy lookup, which caches the
        // controller and applies DisableCharacterController; the empty body does not change that.
        if (m_characterController == null)
        {
        }
            
        // Direct assignment replaces whatever the lazy getters may already have cached; the lookup
        // covers this object and its children, which match m_currentTrans after the line above.
        m_animMgr = GetComponentInChildren<AnimMgr>();
        m_fightLogic = GetComponentInChildren<FightLogic>();

        if (EventSys.Instance != null)
        {
            // fty is set only when EventSys.Instance exists; the handlers below are then
            // registered partly on fty and partly on EventSys.Instance.
            fty = GameRoot.GetGameSystem<EventSys>();
        }

        // Every creature registers its own handlers, so each broadcast reaches all living
        // creatures. The hit, crit, dodge, QTE and card handlers compare the creature arguments
        // with `this` before acting.
        if (fty != null)
        {
            /* 添加游戏暂停关闭监听 */
            fty.AddHander(EEventType.GamePause, (eventId, p1, p2) => { HandlePause((bool)p1); });

            fty.AddHander(EEventType.UI_Msg_PeerlessBegin, (eventId, p1, p2) => { HandPeerless(); });
            fty.AddHander(EEventType.UI_Msg_PeerlessEnd, (eventId, p1, p2) => { HandPeerlessEnd(); });
            // The event arguments are cast directly, so senders must pass a Creature as p1 (and,
            // where used, as p2) or the cast throws.
            fty.AddHander(EEventType.QTEStart, (eventid, p1, p2) => { HandleQTEStart((Creature)p1); }); 
            fty.AddHander(EEventType.QTESkillAttacked, (eventId, p1, p2) => { HandleQTEAttacked((Creature)p1, (Creature)p2); });
            fty.AddHander(EEventType.FriendHelpFightBegin, (eventId, p1, p2) => { HandPeerless(true); });
            fty.AddHander(EEventType.FriendHelpFightEnd, (eventId, p1, p2) => { HandPeerlessEnd(true); });
            // Hit, crit and dodge broadcasts carry the attacker and defender; SendHitBuffEvt,
            // SendCritBuffEvt and SendDodgeBuffEvt raise them from the defender's side so that the
            // attacker's handler can fire its own buffs.
            fty.AddHander(EEventType.TiggerHitBuff, (eventId, p1, p2) => { HandleHitBuffEvt((Creature)p1, (Creature)p2);});
            fty.AddHander(EEventType.TriggetCritBuff, (eventId, p1, p2) => { HandleCritBuffEvt((Creature)p1, (Creature)p2);});
            fty.AddHander(EEventType.TriggerDodgeBuff, (eventId, p1, p2) => { HandleDodgeBuffEvt((Creature)p1, (Creature)p2); });
            fty.AddHander(EEventType.TriggerTimeReachBuff, (eventId, p1, p2) => { HandleTimeReachBuff((Creature)p1); });
            fty.AddHander(EEventType.TriggerCallCardBuff, (eventId, p1, p2) => { HandleTriggerCallCardBuff((Creature)p1, (int)p2); });

            // Unlike the creature-specific handlers, this one has no identity check, so every
            // creature evaluates its HPChange buffs on each HP return event.
            EventSys.Instance.AddHander(EEventType.TriggerHPReturnBuff, (eventId, p1, p2) =>
                HandleTriggerHPReturn()
                );

            // Only a CPlayer reacts. PlayInseneEnd runs first and reaches HandleTriggerBuff
            // through HandlePlayInSceneAnimEnd, so the default skill buffs queued afterward by
            // InitPlayerDefaultSkill wait in m_defaultSkillList for a later HandleTriggerBuff
            // call.
            EventSys.Instance.AddHander(EEventType.SceneTriggerInScene, (eventId, p1, p2) => {
                if (this is CPlayer)
                {
                    //摆pose播触发buff
                    PlayInseneEnd();
                    InitPlayerDefaultSkill(this);
                }
                });

            // Resets both the Default and the Dissolve render queues on the FightLogic.
            // HandPeerlessEnd raises this event from the player so that every creature restores
            // its materials at once.
            EventSys.Instance.AddHander(EEventType.ClearMeshDisapper, (eventId, p1, p2) =>
            {
                if (m_fightLogic != null)
                {
                    m_fightLogic.HandleMeshDisappear(true, (int)RenderQueueManager.RenderQueue.Default);
                    m_fightLogic.HandleMeshDisappear(true, (int)RenderQueueManager.RenderQueue.Dissolve);
                }
            });
        }

        // Collects the ShaderController components under this object so that OpenHighLight can
        // flash them on hit.
        InitHighLightList();
        InitState();
        
        // 城门血量阶段效果
        if (this is CMonster && (m_creatureData as MonsterData).m_quality >= Constants.BOSS_MIN_QUALITY)
        {
            // On first use the door ratio stored from earlier calls is 0, so the call here only
            // shows the first door stage when HP is at or above 0.7 of its maximum; the staged
            // changes come from CheckDeath after hits.
            CheckGuildFuBenCityDoor();
        }

        // Cleared here rather than at declaration so that a reused object starts a new life with
        // no pending default skill buffs.
        m_defaultSkillList.Clear();

        m_curRandomAnimalName = "";

        // The random-animation pool starts with a single "standby" entry, so CGS_RandomAnimal
        // plays that clip unless a subclass adds names.
        m_randomAninLs.Clear();
        m_randomAninLs.Add("standby");

        // Lets the next InitResurrectBuff call recount the revival buffs for this life.
        m_isInitResurrectBuff = false;

        // Caches the AI components that HandleMove hands collisions to; it looks only at this
        // object, not its children.
        InitGetCompent();
    }

    /// <summary>
    /// The list is emptied on every call. It is refilled, and m_resurrectBuffNum reset, only while
    /// m_isInitResurrectBuff is false, which Start guarantees for the first call of each life.
    /// </summary>
    public void InitResurrectBuff()
    {
        if (m_ownResurrectBuffLs == null)
            m_ownResurrectBuffLs = new List<int>();
        else
            m_ownResurrectBuffLs.Clear();

        if (!m_isInitResurrectBuff)
        {
            m_isInitResurrectBuff = true;
            m_resurrectBuffNum = 0;

            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                CBuff buff = m_initBuffList[i].m_buff;
                // Example: with three init buffs of which two carry the CanResurrect condition for
                // this creature, m_resurrectBuffNum becomes 2 and the list holds those two buff
                // ids.
                if (CBuffSys.Instance.IsInCondition(buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_CanResurrect, this))
                {
                    m_resurrectBuffNum++;
                    m_ownResurrectBuffLs.Add(buff.m_id);
                }
            }
        }
    }

    /// <summary>
    /// Called from Start and open to overrides. On the country border the current invincibility is
    /// kept, everywhere else it is cleared; dizziness and freeze are always cleared.
    /// </summary>
    protected virtual void InitState()
    {
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            m_isInvincible = false;
        }
        m_isDizziness = false;
        m_isFrozen = false;
    }

    /// <summary>
    /// Clears the random animation list, then hands over to the base class's teardown.
    /// </summary>
    protected void OnDestroy()
    {
        m_randomAninLs.Clear();
        base.OnDestroy();
    }

    /// <summary>
    /// Routes through CreatureState so that CheckCountryPrepare runs; assigning the field directly
    /// would skip it.
    /// </summary>
    public void SetCreatureState(CreatureGameState gameState)
    {
        CreatureState = gameState;
    }

    /*
        主城准备期信息设置
    */
    public void StartCountryPrepare(int inputType)
    {
        // Switching to another preparation type first ends the current one as not finished;
        // starting the same type again only resets the timer. EndCountryPrepare does nothing when
        // no preparation is running.
        if (inputType != m_country_prepareType)
            EndCountryPrepare(false);

        // Weapons stay hidden for the whole preparation; EndCountryPrepare shows them again.
        showWeapon(false);

        m_country_prepareType = inputType;
        m_country_isPreparing = true;
        // The timer starts from zero and is advanced in UpdateCountryPrepareTime, which Update
        // skips while the level is paused.
        m_country_prepareTime = 0;

        // Each branch picks a limit in milliseconds. Cave and boss preparations read fixed
        // constants; the 101, BANGJUN and GOLD types prefer the collection time from the UI temp
        // data pool; every other type reads the constant at EC_MS_BandustBeginTime plus the type
        // value.
        if (m_country_prepareType == (int)Constants.CountryPreparePro.CPT_CAVE)
        {
            countryPreapareTimeLimit = ConstantsData.GetValue((int)EnumConstants.EC_MS_CaveBeginTime);
        }
        else if (m_country_prepareType == (int)Constants.CountryPreparePro.CPT_BOSS)
        {
            countryPreapareTimeLimit = ConstantsData.GetValue((int)EnumConstants.EC_MS_BOSS_AwardPrepareTime);
        }
        else if( m_country_prepareType == 101 || m_country_prepareType == (int)Constants.CountryPreparePro.CPT_BANGJUN || m_country_prepareType == (int)Constants.CountryPreparePro.CPT_GOLD)
        {
            // If no collection data is stored, the branch falls back to the offset constant. For
            // example, type 3 reads the constant at EC_MS_BandustBeginTime + 3.
            TaskCollectionWindow.CollectShowData dat = UITempDataPool.GetData(EnumUITempData.ETD_CollectionData) as TaskCollectionWindow.CollectShowData;
            if(dat != null)
            {
                countryPreapareTimeLimit = dat.collectTime;
            }
            else
            {
                countryPreapareTimeLimit = ConstantsData.GetValue((int)EnumConstants.EC_MS_BandustBeginTime + m_country_prepareType);
            }
        }
        else
            countryPreapareTimeLimit = ConstantsData.GetValue((int)EnumConstants.EC_MS_BandustBeginTime + m_country_prepareType);

        EventSys.Instance.AddEvent(EEventType.Country_Player_Prepare_Start, this, null);

        if (this is CPlayer)
        {
            // Only the player-controlled CPlayer tells the UI; the input type is cast to
            // CountryPrepareType for that message.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_CountryPrepare, (CountryPrepareType)inputType);
        }
            
    }
    public CreatureGameState GetCreatureGameState()
    {
        return m_creatureGameState;
    }

    /// <summary>
    /// Called from the CreatureState setter with the state about to be set, before the field
    /// changes. Moving, becoming invincible, freezing, dizziness and death interrupt a preparation
    /// as unfinished; freezing, dizziness and death also report a mount status change.
    /// </summary>
    protected void CheckCountryPrepare(CreatureGameState creatureState)
    {
        if (m_country_isPreparing)
        {
            switch (creatureState)
            {
                case CreatureGameState.CGS_Move:
                case CreatureGameState.CGS_Invincible:
                case CreatureGameState.CGS_Frozen:
                case CreatureGameState.CGS_Dizziness:
                case CreatureGameState.CGS_Death:

                    EndCountryPrepare(false);
                    break;
            }
        }

        if (MountSo != null)
        {
            switch (creatureState)
            {
                case CreatureGameState.CGS_Frozen:
                case CreatureGameState.CGS_Dizziness:
                case CreatureGameState.CGS_Death:
                    // For the local player the mount change goes out as a self event and the
                    // method returns; any other mounted creature is reported to SceneManager by
                    // rid instead.
                    if (m_rid == CAccMgr.Instance.RID)
                    {
                        EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false, true);
                        return;
                    }
                    SceneManager.Instance.HandleMountStausPlayerChangeInCountry(m_rid, false, false);
                    break;
            }
        }
    }

	//自身结束播放时通知切换角色动作开始战斗
	public void EndCountryPrepare(bool isFinish)
	{
		// Does nothing unless a preparation is running. The flag is cleared first, so the
		// CreatureState assignment below re-enters CheckCountryPrepare without calling this method
		// again.
		if (m_country_isPreparing)
		{
			m_country_isPreparing = false;

			showWeapon(true);

			EventSys.Instance.AddEventNow(EEventType.Coutnry_Player_Prepare_Finish, this, isFinish);

			// Only a completed preparation returns the creature to idle; an interrupted one leaves
			// the state to whatever caused the interruption.
			if (isFinish)
			{
				CreatureState = CreatureGameState.CGS_Idle;
			}
		}
	}

	public void SetDizziness(bool isDizziness, CBuff buff = null)
	{
		// 在野外boss来袭下 怪物boss不允许被眩晕 
		if (GameState.m_currentGameType == GameType.TYPE_WorldBoss && this is CMonster)
			return;

		// Peerless time blocks both setting and clearing; large super armor blocks only setting,
		// so dizziness can still be cleared while armored.
		if (m_isPeerlessTime || (m_isLargetSuperArmor && isDizziness))
			return;

		// The flag is stored even for a dead creature, but the state is left alone so that death
		// is never replaced by idle or dizziness.
		m_isDizziness = isDizziness;
		if (CreatureState != CreatureGameState.CGS_Death)
		{
			if (!m_isDizziness)
			{
				CreatureState = CreatureGameState.CGS_Idle;
			}
			else
			{
				if (m_fightLogic != null)
				{
					// Any running attack is stopped before the state changes, so a skill cannot
					// keep playing under the dizzy animation.
					m_fightLogic.ClearAttack(false);
				}
				CreatureState = CreatureGameState.CGS_Dizziness;
				if (m_fightLogic != null)
					m_fightLogic.ClearMeshDisappear();
			}
		}
	}

    /// <summary>
    /// Same guards and order as SetDizziness. Freezing works by stopping the animator, which
    /// UpdateAnim does when it sees CGS_Frozen.
    /// </summary>
    public void SetFrozen(bool isFrozen)
    {
        // 在野外boss来袭下 怪物boss不允许被冰冻 
        if (GameState.m_currentGameType == GameType.TYPE_WorldBoss && this is CMonster)
            return;

        if (m_isPeerlessTime || (m_isLargetSuperArmor && isFrozen))
            return;

        m_isFrozen = isFrozen;
        if (CreatureState != CreatureGameState.CGS_Death)
        {
            // Unfreezing resets the animator speed to 1 because the frozen state left it at 0.
            if (!m_isFrozen)
            {
                CreatureState = CreatureGameState.CGS_Idle;
                m_animMgr.m_animator.speed = 1;
            }
            else
            {
                if (m_fightLogic != null)
                {
                    m_fightLogic.ClearAttack(false);
                }
                CreatureState = CreatureGameState.CGS_Frozen;
                if (m_fightLogic != null)
                    m_fightLogic.ClearMeshDisappear();
            }
        }
    }

    /// <summary>
    /// Each true raises the count and each false lowers it, so calls must come in pairs. Example:
    /// two effects set true (count 2), one sets false (count 1), and the creature is still armored.
    /// </summary>
    public bool LargeSuperArmor 
    {
        get
        {
            return m_isLargetSuperArmor;
        }

        set
        {
            if (value)
            {
                ++m_largeSuperArmorNum;
            }
            else
            {
                --m_largeSuperArmorNum;
            }
        }
    }


    /// <summary>
    /// The setter replaces the whole queue object, so a reference taken earlier will no longer see
    /// new attacks.
    /// </summary>
    public Queue<CAttackedInfo> AttInfoList
    {
        get { return m_attackedInfoList; }
        set { m_attackedInfoList = value; }
    }

    /// <summary>
    /// Virtual, so an override that does not call the base setter also skips CheckCountryPrepare.
    /// The check runs before the store so that it sees the incoming state.
    /// </summary>
    public virtual CreatureGameState CreatureState
    {
        get { return m_creatureGameState; }
        set {
            CheckCountryPrepare(value);
            m_creatureGameState = value;
        }
        
    }

    /// <summary>
    /// The order inside Update matters: attacks are handled before UpdateAnim, so a state change
    /// caused by a hit is animated in the same frame, and UpdateResurrect runs after UpdateAnim, so
    /// the resurrection clip has started before the state returns to idle.
    /// </summary>
    protected void Update() 
    {
        // While the level is paused nothing below runs, including the preparation timer and the
        // pause-frame countdown.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)  //暂停时不处理
            return;
        
        // Once the escorted NPC has died, every other creature is forced to idle on each frame.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie && !(this is CNpcPeople))
        {
            CreatureState = CreatureGameState.CGS_Idle;
        }

        UpdateAttacked();
        UpdateAnim();
        UpdateBoomTime();
        UpdateResurrect();
        UpdateRandomAnimalState();
        UpdateStropEnd();
        UpdatePauseFrame();
        UpdateCountryPrepareTime();
    }

    /// <summary>
    /// Example: with a limit of 3000, a preparation finishes after three seconds of unpaused
    /// frames, when the seconds multiplied by 1000 reach the limit.
    /// </summary>
    private void UpdateCountryPrepareTime()
    {
        if (m_country_isPreparing)
        {
            m_country_prepareTime += Time.deltaTime;

            if (m_country_prepareTime * 1000 >= countryPreapareTimeLimit)
                EndCountryPrepare(true);
        }
    }

    /// <summary>
    /// Monsters of quality 6 skip walking, zipline travel and height correction entirely.
    /// </summary>
    protected void LateUpdate()
    {
        if (this is CMonster && (this as CMonster).m_monsterData.m_quality == 6)
        {
            //BOSS没有射线, 只有布袋神射线
            return;
        }

        HandleAnimalMove();
        HandleAnimalStrop();
        // Ground snapping is skipped while dead, on or dropping off a zipline, and while mounted,
        // so those states keep the height they set themselves.
        if (m_creatureGameState != CreatureGameState.CGS_Death && CreatureState != CreatureGameState.CGS_Strop && CreatureState != CreatureGameState.CGS_Strop_End && MountSo == null)
            CorrectHeightApply(m_currentTrans);
    }

    //处理游戏暂停关闭的功能
    protected override void HandlePause(bool isPause)
    {
        // Pausing freezes the animator and zeroes m_speed. Resuming sets the speed to the fixed
        // value 6.525 whatever it was before, and both branches do nothing when the AnimMgr has no
        // animator.
        if (isPause)
        {
            if (m_animMgr.m_animator != null)
            {
                m_animMgr.m_animator.speed = 0;
                m_speed = 0;
            }
        }
        else
        {
            if (m_animMgr.m_animator != null)
            {
                m_animMgr.m_animator.speed = 1;
                m_speed = 6.525f;
            }
        }
    }

    /// <summary>
    /// Empty hook that subclasses may override.
    /// </summary>
    protected virtual void UpdateRandomAnimalState()
    {
    }

    /// <summary>
    /// 每帧播动画
    /// </summary>
    protected void UpdateAnim()
    {
        // While a jump trigger is active, only a creature in CGS_Fight_Jump keeps updating its
        // animation; all others hold their current clip.
        if(JumpTriggerBoxColider.isJumping && m_creatureGameState != CreatureGameState.CGS_Fight_Jump)
        {
            return;
        }

        // Placed before the null check so that wings follow the state even without a body
        // animation manager.
        if (m_wingAnimMgr != null)
        {
            //播翅膀动作（独立播放，不影响角色主体动作状态OCS）
            m_wingAnimMgr.PlayWingAnim(m_creatureGameState);
        }

        if (m_animMgr == null || m_fightLogic == null)
        {
            return;
        }

        // The switch runs only while the game state differs from the AnimMgr's AnimState; states
        // with an empty case play nothing here.
        if (m_creatureGameState != m_animMgr.AnimState)
        {
            switch (m_creatureGameState)
            {
                case CreatureGameState.CGS_Idle:
                    // Mounted variants build the animation name prefix from the mount's resource
                    // id and pass a speed of 1.
                    if (this.MountSo != null)
                        m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre((this.MountSo as SceneMount).m_data.m_mountInfo.m_resID), 1);
                    else
                        m_animMgr.PlayIdle();
                    break;
                case CreatureGameState.CGS_Move:
                    if(this.MountSo != null)
                        m_animMgr.PlayMoveInMount(MountSys.GetAnimalNamePre((this.MountSo as SceneMount).m_data.m_mountInfo.m_resID), 1); 
                    else
                        PlayeRunAnim();
                    break;
                case CreatureGameState.CGS_Patrol:
                    break;
                case CreatureGameState.CGS_Fight:
                    break;
                case CreatureGameState.CGS_Attacked:
                    break;
                case CreatureGameState.CGS_Death:
                    HandleDieAnim();
                    break;
                case CreatureGameState.CGS_Dodge:
                    break;
                case CreatureGameState.CGS_Resurrect:
                    // Reviving clears the local controller's skill cooldowns and start times, so
                    // every skill is ready again after resurrection.
                    m_animMgr.PlayResurrection();

                    if (m_fightLogic is PlayerController)
                    {
                        PlayerController pc = m_fightLogic as PlayerController;
                        pc.m_coolDownSkillDic.Clear();
                        pc.ClearSkillStartTime();
                    }
                    break;
                case CreatureGameState.CGS_Invincible:
                    break;
                case CreatureGameState.CGS_Collapse:
                    break;
                case CreatureGameState.CGS_Dizziness:
                    m_animMgr.PlayDizziness();
                    break;
                case CreatureGameState.CGS_Victory:
                    {
                        // In PVP only the PT_Player side plays victory; this return leaves the
                        // whole of UpdateAnim for the other side.
                        if (m_fightLogic.m_isPVP)
                        {
                            if (type != PointType.PT_Player)
                            {
                                return;
                            }
                        }

                        // Victory sequence: move the player into position, stop attacks, play the
                        // clip with PlayVictoryEnd as its end callback, then start the weapon
                        // animation, the camera move and the victory sound.
                        SetPlayerBeforePlayAnim();
                        m_fightLogic.ClearAttack(false);
                        m_animMgr.PlayVictory();
                        // When the clip ends, PlayVictoryEnd opens the level end window through
                        // ShowLevelEndWindow.
                        m_animMgr.PlayVictoryEnd = PlayVictoryEnd;

                        int weaponSet = EquipSys.Instance.GetCurMainWeaponSet();
                        // The camera path name comes from GetStringAnimName, which uses the local
                        // account's sex and weapon set, and ResetCamera is registered below as the
                        // callback that restores the camera.
                        EventSys.Instance.AddEventNow(EEventType.MoveCamera, GetStringAnimName(), false);
                        HandleWeaponAnim(weaponSet);
                        // The SoundManager's own AudioSource is stopped so that the victory sound
                        // is not layered over the current music.
                        AudioSource audio = SoundManager.instance.GetComponent<AudioSource>();
                        if (audio != null) audio.Stop();
                        SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Victory);
                        MoveCameraEvent.m_callBack = ResetCamera;
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
                    }
                    break;
                case CreatureGameState.CGS_InScene:
                    // The end callback is assigned before the clip starts so that its completion
                    // cannot be missed.
                    m_animMgr.PlayInsceneEnd = PlayInseneEnd;
                    m_animMgr.PlayInscene();
                    break;
                case CreatureGameState.CGS_Login1:
                    break;
                case CreatureGameState.CGS_Login2:
                    break;
                case CreatureGameState.CGS_QTE:
                    m_animMgr.PlayIdle();
                    break;
                case CreatureGameState.CGS_Frozen:
                    // Freezing stops the animator; SetFrozen(false) puts the speed back to 1.
                    m_animMgr.m_animator.speed = 0;
                    break;

                case CreatureGameState.CGS_Strop:   //滑索
                    // Starting a zipline hides the shadow and starts a looping sound, which the
                    // CGS_Strop_End case stops.
                    m_animMgr.playStrop();
                    HideShadow(false);
                    SoundManager.instance.PlaySceneSoundLoop(EnumSceneSoundType.Scene_strop_loop);
                    break;
                case CreatureGameState.CGS_Strop_End:// 滑索 下落
                    // HandlePlayStropEnd blocks the landing search for the length of the drop
                    // animation.
                    HandlePlayStropEnd();
                    SoundManager.instance.StopSceneSoundLoop(EnumSceneSoundType.Scene_strop_loop);
                    break;
                case CreatureGameState.CGS_Transfering:
                    m_animMgr.PlayIdle();  // 传送站立
                    break;
                case CreatureGameState.CGS_Dispapper:
                    // Only hidden monsters play the disappear clip; PlayDisapearEnd destroys the
                    // object when it finishes.
                    if (type == PointType.PT_HideMonster)
                    {
                        m_animMgr.PlayDisapearEndEnd = PlayDisapearEnd;
                        m_animMgr.PlayDisapper(1);
                    }
                    break;
                case CreatureGameState.CGS_RandomAnimal:
                    if (m_randomAninLs.Count > 0)
                    {
                        // Reseeding the shared UnityEngine.Random from the current date time
                        // affects every later Random call in the game, not just this pick;
                        // Range(0, Count) returns an index from 0 to Count - 1.
                        UnityEngine.Random.seed = TimerSys.Instance.GetCurrentDateTime();
                        int ran = UnityEngine.Random.Range(0, m_randomAninLs.Count);
                        if (ran < m_randomAninLs.Count)
                        {
                            m_curRandomAnimalName = m_randomAninLs[ran];
                            m_animMgr.PlayRandomAnimation(CreatureGameState.CGS_RandomAnimal, m_randomAninLs[ran], 1);
                        }
                    }
                    break;
                case CreatureGameState.CGS_Fight_Jump:
                    m_animMgr.PlayAnimation(CreatureGameState.CGS_Fight_Jump);
                    SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_jump);
                    break;
                case CreatureGameState.CGS_Statue_Fail:
                    m_animMgr.PlayAnimation(CreatureGameState.CGS_Statue_Fail);
                    break;
                case CreatureGameState.CGS_Casual:
                    if (this.MountSo != null)
                        m_animMgr.PlayCasualInMount(MountSys.GetAnimalNamePre((this.MountSo as SceneMount).m_data.m_mountInfo.m_resID), 1);
                    else
                        m_animMgr.PlayCasual();
                    break;
            }
        }
    }

    private void PlayeRunAnim()
    {
        bool isStickMove = false;
        // The stick-move run is used for the PPO_SaoDao profession with weapon set 5. The local
        // player reads its account and equipment, while a real-time PVP player reads its own
        // profession and weapon data.
        if (this is CPlayer)
        {
            if (CAccMgr.Instance.Profession == (int)PlayerProfessionOp.PPO_SaoDao && EquipSys.Instance.GetCurMainWeaponSet() == 5)
            {
                isStickMove = true;
            }
        }
        else if (this is CRTPVPPlayer)
        {
            // Other creature kinds always get the normal run.
            CRTPVPPlayer rtPlayer = this as CRTPVPPlayer;
            if (rtPlayer.m_profession == (int)PlayerProfessionOp.PPO_SaoDao && rtPlayer.m_weapon.m_tableData.@set == 5)
            {
                isStickMove = true;
            }
        }

        m_animMgr.PlayMove(1, isStickMove);
    }

    /// <summary>
    /// Builds a camera path name from the local account's sex and main weapon set. Example: a
    /// female account with set 3 gets "nv_shuangdao_shengli"; sets with no case, such as 2, leave
    /// only "nan_" or "nv_".
    /// </summary>
    private string GetStringAnimName()
    {
        int sex = CAccMgr.Instance.Sex;
        int weaponSet = EquipSys.Instance.GetCurMainWeaponSet();

        string animName = "nan_";
        if (sex == (int)PlayerSexOp.PSO_Female)
        {
            animName = "nv_";
        }

        switch (weaponSet)
        {
            case 1:
                animName += "gunzi_shengli";
                break;
            case 3:
                animName += "shuangdao_shengli";
                break;
            case 4:
                animName += "gong_shengli";
                break;
            case 5:
                animName += "quantao_shengli";
                break;
            case 6:
                animName += "shuangqiang_shengli";
                break;
        }
        return animName;
    }

    /// <summary>
    /// Weapon animation skills are looked up by weapon set times this value plus one; for example
    /// set 4 gives skill id 4001.
    /// </summary>
    private const int weaponAnimIndex = 1000;

    private void HandleWeaponAnim(int weaponSet)
    {
        // GetOrAddCSkillValue returns the skill for that id; each of its weapon animations is
        // stamped with the current game time, marked as not charged, and added to the FightLogic
        // as a clone.
        CSkill skill = CComboMgr.GetOrAddCSkillValue(weaponSet * weaponAnimIndex + 1, 0);
        for (int i = 0; i < skill.m_skillWeaponAnim.Count; i++)
        {
            SkillWeaponAnim weaponAnim = skill.m_skillWeaponAnim[i];
            // The stamp is written on the shared skill entry before Clone() is called, so the
            // clone starts at the current game time.
            weaponAnim.m_skillStartPlayTime = GameRoot.m_gameTime;
            weaponAnim.m_isChargeSkill = false;
            m_fightLogic.AddWeaponAnim(weaponAnim.Clone());
        }
    }

    /// <summary>
    /// Shows or hides the child named "shadow" when there is one. Both showing and hiding then
    /// schedule a lift 0.1 seconds later, 0.56 units for a female account and 0.2 otherwise, based
    /// on the local account's sex rather than this creature's.
    /// </summary>
    public void HideShadow(bool isEnable)
    {
        Transform shadowTrans = TortaDorUITools.GetTrans(m_currentTrans, "shadow");
        if (shadowTrans != null)
        {
            NGUITools.SetActive(shadowTrans.gameObject, isEnable);
        }

        // 隐藏影子 抬高一段位置
        if (CAccMgr.Instance.Sex == (int)PlayerSexOp.PSO_Female)
            TimerSys.Instance.AddTimerEventByLeftTime(()=> {m_currentTrans.position += new Vector3(0, 0.56f, 0);}, 0.1f);
        else
            TimerSys.Instance.AddTimerEventByLeftTime(()=> {m_currentTrans.position += new Vector3(0, 0.2f, 0);}, 0.1f);
    }

    private void UpdateResurrect()
    {
        // Runs on the first frame in CGS_Resurrect while not invincible. It grants invincibility,
        // returns to idle and forces AnimState to idle, so UpdateAnim does not replay any clip for
        // the idle change.
        if (m_creatureGameState == CreatureGameState.CGS_Resurrect && !m_isInvincible)
        {
            m_isInvincible = true;
            CreatureState = CreatureGameState.CGS_Idle;
            m_animMgr.AnimState = CreatureGameState.CGS_Idle;
            // Invincibility ends three seconds later through a timer, whatever state the creature
            // is in by then.
            TimerSys.Instance.AddTimerEventByLeftTime(()=>{m_isInvincible = false;}, 3);
        }
    }

    /// <summary>
    /// Plays a three-second "knife_invincible" effect on this creature; it matches the three
    /// seconds of invincibility given after a revival.
    /// </summary>
    public void AddCountryResurrectFx()
    {
        AddFx("knife_invincible", 3, m_currentTrans, Vector3.zero);
    }

    // 滑索 起点位置

    private bool m_isFindStropEndPos = false;
    /// <summary>
    /// The landing collider found near the end of a zipline; it is kept after use and checked again
    /// by later zipline ends.
    /// </summary>
    private GameObject m_stropEndObj = null;
    private bool m_isStropEnd = false;

    /// <summary>
    /// Length of the drop animation; the landing search and descent wait this long before they
    /// start.
    /// </summary>
    private const float StropDownAnimDuration = 0.72f;
    private const float StropLandingSpeed = 35f;

    /// <summary>
    /// Called when CGS_Strop_End begins. Setting both flags makes UpdateStropEnd skip the search
    /// and the descent until the timer clears them after StropDownAnimDuration.
    /// </summary>
    private void HandlePlayStropEnd()
    {
        m_animMgr.playStropDown();
        m_isFindStropEndPos = true;
        m_isStropEnd = true;
        TimerSys.Instance.AddTimerEventByLeftTime(() => {
            m_isFindStropEndPos = false;
            m_isStropEnd = false;
        }, StropDownAnimDuration);
    }

    // 滑索结束后找一个寻路点
    private const float StropEndHeight = 0.3f;
    /// <summary>
    /// Each frame in CGS_Strop_End it finds a "huasuo"-tagged collider within 10 units, lowers the
    /// creature toward it, and plays the landing once the gap is within StropEndHeight.
    /// </summary>
    private void UpdateStropEnd()
    {
        if (m_creatureGameState == CreatureGameState.CGS_Strop_End)
        {
            // 滑索终点查找
            if (!m_isFindStropEndPos)
            {
                // Every matching collider overwrites the previous one, so the last "huasuo"
                // collider in the overlap result wins; once one is found, the search flag stays
                // set.
                Collider[] colliders = Physics.OverlapSphere(m_currentTrans.position, 10);
                for (int i = 0; i < colliders.Length; i++)
                {
                    if (colliders[i].CompareTag("huasuo"))
                    {
                        m_isFindStropEndPos = true;
                        m_stropEndObj = colliders[i].gameObject;
                    }
                } 
            }

            // m_isStropEnd is true during the drop animation and after landing, so the descent
            // runs only between those two points.
            if (m_stropEndObj != null && !m_isStropEnd)
            {
                // 计算下落速度
                if (m_currentTrans.position.y - m_stropEndObj.transform.position.y > StropEndHeight)
                {
                    Vector3 pos = m_currentTrans.position;
                    // The fall step grows slightly with frame time. At about 60 frames per second
                    // (delta 0.0167) the step is 0.0167 * (35 + 0.33), roughly 0.59 units per
                    // frame.
                    pos.y -= Time.deltaTime * (StropLandingSpeed + Time.deltaTime * 20);
                    // Clamping stops the creature from passing below the landing point on a large
                    // step.
                    if (pos.y < m_stropEndObj.transform.position.y)
                    {
                        pos.y = m_stropEndObj.transform.position.y;
                    }
                    m_currentTrans.position = pos;
                }
                else
                {
                    // PlayStropEnd runs when the landing clip finishes; setting m_isStropEnd
                    // afterwards keeps this branch from starting the landing again.
                    m_animMgr.PlayStropEndEnd = PlayStropEnd;
                    m_animMgr.playStropEnd();

                    SoundManager.instance.PlaySceneSound(EnumSceneSoundType.Scene_strop_land);

                    m_isStropEnd = true;
                }
            }
        }
    }

    /// <summary>
    /// Landing callback. It returns the level to the monster stand-by state and the creature to
    /// idle, restores the CharacterController, camera, weapon and shadow, clears the zipline flag
    /// and announces StropEnd.
    /// </summary>
    private void PlayStropEnd()
    {
        // The level state changes before the creature returns to idle, so the next UpdateAttacked
        // sees MonsterStandBy.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_MonsterStandBy, true);
        CreatureState = CreatureGameState.CGS_Idle;

        if(GameState.GetGameType() != GameType.TYPE_Defend)
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true);
        
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI, true, true);
        // HandleStrop disables this controller partway along the first segment; it is only enabled
        // again here.
        m_currentTrans.GetComponent<CharacterController>().enabled = true;
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, (int)DragCamera.DragCamera_PlayerFollow, 0f);
        showWeapon(true);

        // The flag is cleared on the player held by GameTargetManager, not on this creature, so
        // the next zipline start runs HandleStrop's setup again.
        GameTargetManager.CreateInstance().GetPlayer().m_isInStrop = false;

        HideShadow(true);

        EventSys.Instance.AddEvent(EEventType.StropEnd, null, null);

        //播放完飞索时检查是否需门
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.AutoAttackSearchStropTrigger, false);
    }

    /// <summary>
    /// Needs both the FightLogic and the transform. The weapon nodes are found under the
    /// FightLogic's transform and the weapon object comes from an AnimatorControllerMgr on this
    /// object; a missing manager leaves the weapons unchanged.
    /// </summary>
    public void showWeapon(bool isShow) 
    {
        if (m_fightLogic != null && m_currentTrans != null)
        {
            Transform weaponTrans = m_fightLogic.m_currentTrans;
            Transform weaponRightTrans = TortaDorUITools.GetTrans(weaponTrans, "weaponNodeRight");
            Transform weaponLeftTrans = TortaDorUITools.GetTrans(weaponTrans, "weaponNodeLeft");

            AnimatorControllerMgr animMgr = m_currentTrans.GetComponent<AnimatorControllerMgr>();
            if (animMgr != null)
            {
                WeaponObject atkWeapon = animMgr.GetCurrentUseWeaponObject();

                // Only the sides that actually have a weapon prefab are toggled, so a one-handed
                // weapon leaves the empty node untouched.
                if (atkWeapon.m_weaponLeftPrefab != null)
                {
                    NGUITools.SetActive(weaponLeftTrans.gameObject, isShow);
                }
                if (atkWeapon.m_weaponRightPrefab != null)
                {
                    NGUITools.SetActive(weaponRightTrans.gameObject, isShow);
                }
            }
        }
    }

    /// <summary>
    /// End callback for the victory clip, registered in UpdateAnim.
    /// </summary>
    private void PlayVictoryEnd() 
    {
        ShowLevelEndWindow();
    }

    /// <summary>
    /// Copies the position, rotation and field of view of MoveCameraEvent's current camera onto the
    /// main camera after the victory camera move.
    /// </summary>
    private void ResetCamera()
	{
        Camera.main.transform.position = MoveCameraEvent.GetCurrentCamera().transform.position;
        Camera.main.transform.rotation = MoveCameraEvent.GetCurrentCamera().transform.rotation;
		Camera.main.fieldOfView = MoveCameraEvent.GetCurrentCamera().fieldOfView;
	}

    /// <summary>
    /// End of the entry animation. The creature returns to idle, and the player then starts the
    /// level flow while a player-like partner only reports that its entry is over.
    /// </summary>
    private void PlayInseneEnd()
    {
        CreatureState = CreatureGameState.CGS_Idle;
        if (this is CPlayer)
        {
            fty.AddEventNow(EEventType.PlayerInSceneForXJ);
            
            // Guild war battles stop here, so the default skill buffs are not fired and
            // TriggerBatch is not set.
            if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
            {
                return;
            }
            // Outside team dungeons, the route recorder is set up and, when no plot handles the
            // player entry, the scene trigger for the current pass is raised.
            if (GameState.GetGameType() != GameType.TYPE_TeamFuBen)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.InitFindWayByRecord);
                // 没有剧情的走现在的方式, 没有移动功能
                if (!CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene))
                {
                    // This local variable shadows the creature's own pass field and reads the pass
                    // from the GameState instead.
                    int pass = (GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState).m_state.pass;
                    //触发出场触发关卡内容
                    fty.AddEventNow(EEventType.SceneTrigger, pass);
                }
            }

            // Fires the queued default skill buffs and announces that the entry is over, then
            // marks the opening trigger batch as 1.
            HandlePlayInSceneAnimEnd(this);
            SceneTriggerSys.Instance.TriggerBatch = 1;  //开场标志为1

        }
        else if (this is CPlayerMonster)
        {
            // A player monster only reports its entry as finished in team dungeons and guild war
            // battles.
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            {
                fty.AddEventNow(EEventType.FriendInSceneOver, true);
            }
            else if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
            {
                fty.AddEventNow(EEventType.GuildWar_EnemyInSceneOver);
            }
        }
    }

    /// <summary>
    /// 额外触发 普攻7的Buff
    /// </summary>
    public void InitPlayerDefaultSkill(Creature creature, int weaponSet = 1)
    {
        // Only a CPlayer argument qualifies, and the combo lookup uses this creature's skill tree
        // with key "7".
        if (creature is CPlayer)
        {
            CCombo combo = null;
            // On the country border the weaponSet argument is used, defaulting to 1; elsewhere the
            // own team uses the equipped main weapon set with owner "self".
            if (RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                //国战里面特殊处理
                combo = CComboMgr.GetComboByWeaponAndKey(
                m_creatureData.m_skill_tree_list, weaponSet, "7",
                0, "self");
            }
            else
            {
            
                if (m_fightLogic.m_PVPTeamID == PVPTeam.self)
                {
                    combo = CComboMgr.GetComboByWeaponAndKey(
                        m_creatureData.m_skill_tree_list, EquipSys.Instance.GetCurMainWeaponSet(), "7",
                        0, "self");
                }
                else
                {
                    // The enemy side uses the main weapon set from the PVP enemy's equipment,
                    // falls back to set 1 when there is none, and uses the creature's name as the
                    // owner key.
                    PVPSys.EnemyInfo info = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
                    EquipData mainWeapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, info.data, true);

                    int set = 1;
                    if (mainWeapon != null)
                    {
                        set = mainWeapon.m_tableData.set;
                    }

                    combo = CComboMgr.GetComboByWeaponAndKey(
                        m_creatureData.m_skill_tree_list, set, "7",
                        0, m_creatureData.m_name);
                }
            }
            

            if (combo != null)
            {
                // One BuffData is queued per buff id on the combo's skill; when the skill tree
                // gives a non-zero level for the skill, that level is stored on the buff.
                for (int i = 0; i < combo.m_skill.m_buffID.Count; i++)
                {
                    CBuff buff =
                        new CBuff(combo.m_skill.m_buffID[i]);

                    //为了显示伤害值.技能等级
                    if (combo.m_skill != null)
                    {
                        int level = PSkillSys.Instance.GetSkillLvById(m_creatureData.m_skill_tree_list, combo.m_skill.m_id);
                        if (level != 0)
                            buff.m_skillLevel = level;
                    }

                    // 独立于m_initBuffList 触发了就直接删除 不参与m_initBuffList循环 所以现在无需区分
                    BuffData buffData = new BuffData(
                        this, this, buff, null, BuffCauseType.None,
                        0, false, BuffData.EnumCenterType.ECT_FromCreature, 0);
                    // Queued here and fired once by HandleTriggerBuff.
                    m_defaultSkillList.Add(buffData);
                }
            }
        }
    }

    /// <summary>
    /// Passes each queued default buff to CBuffSys when that system exists and then empties the
    /// list, so each queued buff is handled at most once.
    /// </summary>
    public void HandleTriggerBuff()
    {
        for (int i = 0; i < m_defaultSkillList.Count; i++)
        {
            if (CBuffSys.Instance != null)
                CBuffSys.Instance.HandleConditionTriggerBuff(m_defaultSkillList[i], false);
        }

        m_defaultSkillList.Clear();
    }

    /// <summary>
    /// Fires the queued buffs first, then raises the PVP or the normal entry-over event; PVP
    /// returns right after its own event.
    /// </summary>
    public void HandlePlayInSceneAnimEnd(Creature creature)
    {
        //应该放播完后
        HandleTriggerBuff();
        if (m_fightLogic.m_isPVP)
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerPVPInSceneOver);
            return;
        }

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerInSceneOver);
        return;
    }

    //攻击受击信息    
    protected virtual void UpdateAttacked()
    {
        // A dead creature (hidden monsters excepted) throws away any queued attacks and motion
        // counters every frame.
        if (type != PointType.PT_HideMonster && m_creatureGameState == CreatureGameState.CGS_Death)
        {
            ClearAttackedInfo();
            return;
        }

        // `&&` binds tighter than `||`: the player-death, NPC-death and time-over states clear
        // attacks for every creature, while monster stand-by outside a cutscene clears them only
        // for creatures that are not a NoBoneCreatureBroken, CPlayer, CTrapCreature or
        // HiddenAIController.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver ||
            (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy 
                && !CutSceneSys.Instance.CheckIsInCutScene()) 
                && !((this is NoBoneCreatureBroken))    //无骨怪
                && !((this is CPlayer))
           && !(this is CTrapCreature)
           && !((m_fightLogic != null) && (m_fightLogic is HiddenAIController))
           )
        {
            ClearAttackedInfo();
            return;
        }

        // Sealed tombstones that may not yet be attacked drop their hits. Other monsters only Peek
        // at the next hit, so the AI can focus on an attacking player before DealAttInfoList
        // removes it.
        if (this is CMonster)
        {
            if (!CBaseGameType.m_isCanAttackNextTombStone && CBaseGameType.m_sealTombStoneList.Contains(this as CMonster))
            {
                ClearAttackedInfo();
                return;
            }
            if (m_attackedInfoList.Count > 0)
            {
                m_currAttackedInfo = m_attackedInfoList.Peek();

                //判断是否需要设置怪物为玩家攻击目标
                if (m_currAttackedInfo.m_AttackerCreature is CPlayer && m_fightLogic is AIController)
                {
                    var aiController = m_fightLogic as AIController;
                    aiController.CheckNeedFocusPlayer();
                }
            }

        }
        
        // BOSS战斗状态 请求 无敌 冲突
        if (m_isInvincible || m_isCallEnemyInvincible)
        {
            // One attack is removed per frame and only a popup is shown: CPlayer and
            // CPlayerMonster always show "Invincible", CRTPVPPlayer only against players of
            // another, ungrouped country, and the summon-invincible case uses its own flags.
            if (m_attackedInfoList.Count > 0)
            {
                m_currAttackedInfo = m_attackedInfoList.Dequeue();
                if (this is CPlayer)
                {
                    DamagePopup damageInfo = ObjectPool.PopObject<DamagePopup>();
                    damageInfo.Init(-1, false, false, false,false, (int)zenrelin.ResPopupNum.Invincible, false, false, false, m_currAttackedInfo.m_AttackerCreature, false, true);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damageInfo);
                    return;
                }
                else if (this is CRTPVPPlayer)
                {
                    CRTPVPPlayerData info = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
                    // A CRTPVPPlayer hit by its own country or group shows nothing; control falls
                    // through to the return below, which still ends the frame without damage.
                    if (info != null && info.m_countryId != CAccMgr.Instance.CountryType && !CountryWarSys.Instance.CheckPlayerIsSameGroup(CAccMgr.Instance.CountryType, info.m_countryId,CAccMgr.Instance.Level, info.Level))
                    {
                        DamagePopup damageInfo = ObjectPool.PopObject<DamagePopup>();
                        damageInfo.Init(-1, false, false, false, false, (int)zenrelin.ResPopupNum.Invincible, false, false, false, m_currAttackedInfo.m_AttackerCreature, false, true);
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damageInfo);
                        return;
                    }
                }
                else if (this is CPlayerMonster)
                {
                    //新手伙伴 是特殊的玩家设置
					DamagePopup damageInfo = ObjectPool.PopObject<DamagePopup>();
					damageInfo.Init(-1, false, false, false,false, (int)zenrelin.ResPopupNum.Invincible, false, false, false, m_currAttackedInfo.m_AttackerCreature, false, true);
					GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damageInfo);
					return;
                }
                else if (m_isCallEnemyInvincible)
                {
                    DamagePopup damageInfo = ObjectPool.PopObject<DamagePopup>();
                    damageInfo.Init(-1, false, true, false, false, (int)zenrelin.ResPopupNum.Invincible, false, false, true, m_currAttackedInfo.m_AttackerCreature, false, false);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damageInfo);
                    return;
                }
                else
                {
                    // Other creatures show the Normal2 popup when the current damage type is 1 and
                    // the Normal popup otherwise.
                    if (EquipSys.Instance.GetCurrentDamageType() == 1)
                    {
                        DamagePopup damageInfo = ObjectPool.PopObject<DamagePopup>();
                        damageInfo.Init(-1, false, m_creatureData is MonsterData, IsCollapse, false, (int)zenrelin.ResPopupNum.Normal2, false, false, false, m_currAttackedInfo.m_AttackerCreature, false, false);
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damageInfo);
                        return;
                    }
                    DamagePopup damageInfo1 = ObjectPool.PopObject<DamagePopup>();
                    damageInfo1.Init(-1, false, m_creatureData is MonsterData, IsCollapse, false, (int)zenrelin.ResPopupNum.Normal, false, false, false, m_currAttackedInfo.m_AttackerCreature, false, false);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damageInfo1);
                    return;
                }
            }
            // Returning here skips the hit reaction and DealAttInfoList for invincible creatures,
            // even when the queue is empty.
            return;
        }

        // Beauty broken objects, shanzhai doors and boneless broken creatures are never knocked
        // about and never return from CGS_Attacked here.
        if (!(this is CBeautyGrilBroken) && !(this is ShanZhaiDoorCreature) && !(this is NoBoneCreatureBroken))
        {
            HandleHitType();

            //攻击恢复
            if (m_creatureGameState == CreatureGameState.CGS_Attacked)
            {               
                // Reads the current state of animator layer 0.
                AnimatorStateInfo asi = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
                // Recovery happens after 90% of the clip has played, once all knockback and pull
                // counters are spent and the creature is not dizzy. Example: a 1.2 second clip
                // recovers after 1.08 seconds of play time.
                if (m_animMgr.m_playAnimTime > asi.length * 0.9f 
                    && !IsMovingBack() && !IsRotate() && !IsIdleRotate() && !IsIdleAdsorptionTime() && !IsIdleEffectAdsorptionTime() && !m_isDizziness)
                {
                    HandleAttackedEndWhenPeerless();
                    CreatureState = CreatureGameState.CGS_Idle;
                    // A creature that was knocked into the air gets a stand-up delay drawn between
                    // 0.3 and 1 second after recovering.
                    if (m_hasBeenBeatFloating)
                    {
                        m_hasBeenBeatFloating = false;
                        m_standUpBehaviourTime = GameRoot.m_gameTime + Random.Range(0.3f, 1f);
                    }
                }
            }
        }
        
        // Damage for the next queued attack is applied after the recovery check in the same frame.
        DealAttInfoList();
    }

    /// <summary>
    /// Virtual so that subclasses can replace the damage path. It handles one attack per call, so
    /// three queued hits land over three frames.
    /// </summary>
    protected virtual void DealAttInfoList()
    {
        if (m_attackedInfoList.Count > 0)
        {
            // Dequeuing here commits the attack even if a later check discards it.
            m_currAttackedInfo = m_attackedInfoList.Dequeue();
            HandleAttackedWhenPeerless();

            if (this is CPlayer)
            {
                // A player hit during peerless time loses the attack entirely: it was dequeued but
                // no damage is applied.
                if (m_isPeerlessTime)
                    return;
                // Hits from trap monsters are recorded by id for the fight statistics.
                if (m_currAttackedInfo.m_AttackerCreatureData is MonsterData
                    && (m_currAttackedInfo.m_AttackerCreatureData as MonsterData).m_aiType == (int)MonsterAI.MonsterAIType.MAT_Trap)
                {
                    //记录触发的陷阱ID
                    GameRoot.GetGameSystem<CFightInfoSys>().AddHurtTrapID((m_currAttackedInfo.m_AttackerCreatureData as MonsterData).m_ID);
                }
            }
            
            // -1 marks an attack that deals no damage; the check below then returns before buffs,
            // HP changes and the death check.
            int attackValue = -1;

            FightType fightType = FightType.TYPE_None;
            if (CFightInfoSys.Instance != null)
            {
                fightType = CFightInfoSys.Instance.getFightType();
            }
            int activityType = 0;
            if (CMoneyActivitySys.Instance != null)
            {
                activityType = CMoneyActivitySys.Instance.getCurActivityItem().m_type;
            }

            // In the protect-girl activity, real players (not partner monsters) deal no damage
            // when activity type 5 meets damage type 1 or type 4 meets damage type 0; only a
            // Normal2 or Normal popup appears.
            if (fightType == FightType.TYPE_Activity_Protect_Girl && activityType == 5 && EquipSys.Instance.GetCurrentDamageType() == 1 && m_currAttackedInfo.m_AttackerCreatureData is PlayerData && !(m_currAttackedInfo.m_AttackerCreatureData is PlayerMonsterData))
            {
                attackValue = -1;
                DamagePopup damageInfo1 = ObjectPool.PopObject<DamagePopup>();
                damageInfo1.Init(-1, false, m_creatureData is MonsterData, IsCollapse, false, (int)zenrelin.ResPopupNum.Normal2, false, false, false, null);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damageInfo1);
            }
            else if (fightType == FightType.TYPE_Activity_Protect_Girl && activityType == 4 && EquipSys.Instance.GetCurrentDamageType() == 0 && m_currAttackedInfo.m_AttackerCreatureData is PlayerData && !(m_currAttackedInfo.m_AttackerCreatureData is PlayerMonsterData))
            {
                attackValue = -1;
                DamagePopup damageInfo = ObjectPool.PopObject<DamagePopup>();
                damageInfo.Init(-1, false, m_creatureData is MonsterData, IsCollapse, false, (int)zenrelin.ResPopupNum.Normal, false, false, false, null);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdateDamagePopup, this, damageInfo);
            }
            else if (fightType == FightType.TYPE_Activity_Protect_Girl && activityType == 5 && m_currAttackedInfo.m_AttackerCreatureData is PlayerData && !(m_currAttackedInfo.m_AttackerCreatureData is PlayerMonsterData) && GameState.GetGameType() == GameType.TYPE_BeautyGirl2)
            {
                // countryCardBonus counts fighting cards of country 4 in steps of ConstantNumValue.Int1. Damage
                // is multiplied by countryCardBonus + Int1: with Int1 at 1, two such cards triple it.
                int countryCardBonus = 0;
                // This branch is reached only when the first branch failed, so for activity type 5
                // it handles hits with a damage type other than 1.
                for (int i = 0; i < CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count; i++)
                {
                    if (CCardSys.Instance.GetEnableCardByID(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self)[i]).m_country == 4)
                    {
                        countryCardBonus += ConstantNumValue.Int1.m_value;
                    }
                }
                // The multiplier applies to the value from CalculateDamageValue without the popup
                // or flag arguments used by the other branches.
                attackValue = (countryCardBonus + ConstantNumValue.Int1.m_value) * CAttackDamageCaculate.Instance.CalculateDamageValue(m_currAttackedInfo, this, false);
            }
            else if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                DamagePopup damageInfo = null;
                // In real-time PVP the damage is calculated with a popup reference and the RT
                // flag, and HP is not subtracted locally later on.
                attackValue = CAttackDamageCaculate.Instance.CalculateDamageValue(m_currAttackedInfo, this, ref damageInfo, true);
				
				// Landing a hit removes the attacker's invisibility.
				CRTPVPPlayerData atkRtData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_currAttackedInfo.m_AttackerCreature.m_rid);
				if (atkRtData != null && atkRtData.Invisible)
				{
					atkRtData.Invisible = false;
				}

                // Damage from the local player or the local player's pet is recorded against this
                // creature's rid and shows its HP bar.
                if ((m_currAttackedInfo.m_AttackerCreatureData is PlayerData && !(m_currAttackedInfo.m_AttackerCreatureData is RTPVPPlayerData))
                    || (m_currAttackedInfo.m_AttackerCreatureData is PetData && (m_currAttackedInfo.m_AttackerCreatureData as PetData).m_masterRoleID == CAccMgr.Instance.RID))
                {
                    CBattleFieldData.Instance.AddAttDamage(m_rid, attackValue);

                    CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
                    if (data != null)
                    {
                        data.IsShowHP = true;
                        data.m_createLoadingController.SendUpdateHPMessage();
                    }
                }
                else if (m_currAttackedInfo.m_AttackerCreature is RTObject && m_creatureData is PlayerData && !(m_creatureData is RTPVPPlayerData))
                {
                    // Damage dealt by an RTObject to a local, non-RT player data creature is
                    // recorded as monster damage.
                    CBattleFieldData.Instance.AddRTMonsterAttDamage(m_rid, attackValue);

                    CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
                    if (data != null)
                    {
                        data.IsShowHP = true;
                        data.m_createLoadingController.SendUpdateHPMessage();
                    }
                }
            }
            else
            {
                DamagePopup damagePop = null;
                // The world boss elude flag is passed on, and the same check also keeps the HP
                // change below from happening.
                attackValue = CAttackDamageCaculate.Instance.CalculateDamageValue(m_currAttackedInfo, this, ref damagePop, false, IsWorldBossElude(m_currAttackedInfo));
            }

            // The player's lock target switches to whoever hit it.
            if (m_fightLogic is PlayerController)
            {
                m_fightLogic.ChangeLockTargetType(m_currAttackedInfo.m_AttackerCreature, false);
            }
            // Nothing else happens for zero-effect hits: no buffs, no HP change, no death check.
            if (attackValue == -1)
            {
                return;
            }

            if (!(this is CNpcPeople))
            {              
                // A player attacker hitting a monster, or a CPlayer that is not PT_Player, adds to
                // the combo counter.
                if (m_currAttackedInfo.m_AttackerCreatureData is PlayerData && (this is CMonster || (this is CPlayer && type != PointType.PT_Player)))
                {
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AddComboPopup, false, null);
                }
            }
            if (this is CPlayer && CFightInfoSys.Instance != null)
            {
                CFightInfoSys.Instance.addHeroHurtedTime();
            }

            // These three run before HP is reduced. TriggerDamageBuff may replace a pet attacker
            // with its master, so the hit-buff event and the pause frame then refer to the master.
            TriggerDamageBuff(m_currAttackedInfo);

            // 触发自身被击中改善混伤buff
            SendHitBuffEvt(m_currAttackedInfo);

            // 触发打击顿帧
            TriggerPauseFrame(m_currAttackedInfo);

            // Monsters lose HP locally except in world boss mode, where the damage is only added
            // to the player's world boss total. Bosses in guild destroy, guild boss and
            // attack-city modes also report the damage to their mode's system.
            if (this is CMonster)
            {
                switch (GameState.GetGameType())
                {
                    case GameType.TYPE_GuildDestroy:
                    case GameType.TYPE_GuildKillBoss:
                        if ((this as CMonster).m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
                            GameRoot.GetGameSystem<CFightInfoSys>().AddDamageToBossHP(attackValue);

                        m_creatureData.m_currentHP -= attackValue;
                        break;
                    case GameType.TYPE_WorldBoss:
                        WorldBossSys.Instance.AddSelfDamamge(attackValue);
                        break;
                    case GameType.TYPE_GuildWarAttackCity:
                        if ((this as CMonster).m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
                        {
                            CGuildWarSys.Instance.AddSelfDamamge(attackValue);
                        }

                        m_creatureData.m_currentHP -= attackValue;
                        break;
                    default:
                        m_creatureData.m_currentHP -= attackValue;
                        break;
                }
            }
            else if (!RealTimePVPSys.Instance.CheckIsRTPVPState() && !IsWorldBossElude(m_currAttackedInfo))
            {
                // Other creatures lose HP unless real-time PVP is on (the server sets HP through
                // SyncDamage and SyncHp) or the hit is a world boss elude.
                m_creatureData.m_currentHP -= attackValue;
            }

            // 血量改变触发
            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate(){
                   HandleTriggerHPBuff();
               }
               , 2);

            // HP-ratio buffs are checked at once, against the new HP.
            HandleTriggerHPModifiedBuff(this);

            //剧情战斗中限制最低血量
            if (CutSceneSys.Instance.CheckIsInCutScene() && GameRoot.Instance.CheckNowIsInFight())
            {
                // Example: a player with 5000 maximum HP cannot drop below 1000 during a cutscene
                // fight.
                if (this is CPlayer)
                {
                    if (m_creatureData.m_currentHP <= (int)((float)m_creatureData.m_maxHP * 0.2f))
                        m_creatureData.m_currentHP = (int)((float)m_creatureData.m_maxHP * 0.2f);
                }
                else if (this is CMonster)
                {
                    // A monster with a DragonAIController keeps at least 1% of its maximum, so
                    // 200000 maximum HP gives a floor of 2000.
                    if ((this as CMonster).m_fightLogic is DragonAIController)
                    {
                        if (m_creatureData.m_currentHP <= (int)((float)m_creatureData.m_maxHP * 0.01f))
                            m_creatureData.m_currentHP = (int)((float)m_creatureData.m_maxHP * 0.01f);
                    }
                }
            }

            //开启高亮
            if (!(this is ShanZhaiDoorCreature))
            {
                OpenHighLight();
            }

            // Empty when the attack lists no hit sounds.
            string hitSound = GetRandomDamageSound(m_currAttackedInfo.m_attInfo);
            if (this is CPlayer)
            {
                if (string.IsNullOrEmpty(hitSound))
                {
                    // With no sound of its own, a player hit plays the generic voice entry 105 at
                    // most once per Player_HitSoundIntervalTime.
                    if (!m_isInHitTime)
                    {
                        m_isInHitTime = true;
                        TimerSys.Instance.AddTimerEventByLeftTime(()=> {m_isInHitTime = false;}, ConstantsData.GetValue((int)EnumConstants.Player_HitSoundIntervalTime));
                        int sex = (!m_fightLogic.m_isPVP || m_fightLogic.m_PVPTeamID == PVPTeam.self) ? CAccMgr.Instance.Sex : GameRoot.GetGameSystem<PVPSys>().getPVPPlayerSex();
                        PlayDieHitSound(105);
                    }
                }
                else
                {
                    SoundManager.instance.PlayGameStateSound(hitSound);
                }
                // The camera shakes on player hits only outside real-time PVP.
                if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
                {
                    //单机 房间关下有问题
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ShakeCamera, 0.33f, 0.41f);
                }
            }
            else
            {
                // Non-player hit sounds are played at this creature's position.
                SoundManager.instance.PlayGameStateSound(hitSound, -1, false, m_currentTrans);
            }

			//玩家触发QTE
			if (fightType == FightType.TYPE_Fuben && this is CMonster && m_currAttackedInfo.m_AttackerCreatureData is PlayerData && !CutSceneSys.Instance.CheckIsInCutScene() && CPlayer.GetSelf().m_level >= ConstantsData.GetValue((int)EnumConstants.EC_QTEOpenLevel))
			{
				// QTE prompts need a dungeon fight, a monster hit by a player outside a cutscene,
				// and a player level at least EC_QTEOpenLevel.
				MonsterData data = m_creatureData as MonsterData;
				// The window is set by two fractions of maximum HP. Example: 10000 HP with
				// fractions 0.5 and 0.2 triggers only while current HP is between 2000 and 5000,
				// both ends excluded.
				int maxListenHp = (int)(data.m_maxHP * ConstantsData.GetValue((int)EnumConstants.EC_QTETriggerMaxHp));
				int minListenHp = (int)(data.m_maxHP * ConstantsData.GetValue((int)EnumConstants.EC_QTETriggerMinHp));
				if (data.m_isTriggerQTE && data.m_currentHP < maxListenHp && data.m_currentHP > minListenHp)
				{
                    // When the tutorial needs a QTE it is forced; otherwise it is rolled with
                    // EC_QteTrggerRate, except in the two beauty girl modes.
                    if (NewPlayerGuideSys.Instance.IsNeedTriggerSp(NewPlayerGuideConditionSpType.TriggerQTE))
                    {
                        CQTESys.Instance.SetQTEState(true);
                        fty.AddEventNow(EEventType.QTETrigger, this);
                    }
                    else if (GameState.GetGameType() != GameType.TYPE_BeautyGirl1 && GameState.GetGameType() != GameType.TYPE_BeautyGirl2 && IsInRate(ConstantsData.GetValue((int)EnumConstants.EC_QteTrggerRate)))
					{
						fty.AddEventNow(EEventType.QTETrigger, this);
					}
				}
			}

			// Hit reaction, hurt hooks and the PA body damage come after the HP change, and the
			// death check comes last so that a revival buff can still act.
			UpdateHard();
			UpdateHurt();
			// The attack's PA body damage is scaled by Float1 plus the attacker's own
			// m_paBodyDamage.
			UpdateHurtPABodyValue(m_currAttackedInfo.m_attInfo.m_PABodyDamage * (ConstantNumValue.Float1.m_value + m_currAttackedInfo.m_AttackerCreature.m_creatureData.m_paBodyDamage));

            CheckDeath(m_currAttackedInfo);
        }
    }

    /// <summary>
    /// 死亡检测
    /// </summary>
    /// <param name="attackInfo"></param>
    protected virtual void CheckDeath(CAttackedInfo attackInfo)
    {
        // Card creatures never die through this check.
        if (this is CCardCreture)
        {
            return;
        }

        // Outside real-time PVP, a lethal hit first tries a revival buff; HandleDeath runs only if
        // none applies.
        if (m_creatureData.m_currentHP <= 0
            && !RealTimePVPSys.Instance.CheckIsRTPVPState() 
            && !HandleResubuff()
        )
        {
            HandleDeath();
        }

        // On the country border, a lethal hit forces the damage to be sent at once, and the local
        // player resets its kill info.
        if (m_creatureData.m_currentHP <= 0 && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            EventSys.Instance.AddEventNow(EEventType.RTPVP_ForceSendDamage);
            if (this is CPlayer)
            {
                CCountryBorderPVPSys.Instance.ResetKillInfo();
            }
        }

        // 城门血量阶段效果
        if (this is CMonster)
        {
            // Boss-quality monsters update the city gate stage after every hit.
            if ((this as CMonster).m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
                CheckGuildFuBenCityDoor();
        }
    }

    protected string GetRandomDamageSound(CDamageInfo damageInfo)
    {
        // An empty sound list returns an empty string, which the hit sound code treats as having
        // no sound of its own.
        if (damageInfo.m_hitSounds.Count == 0)
        {
            return "";
        }

        // Range with int bounds excludes the upper bound, so the index is always valid.
        int hitSoundIndex = Random.Range(0, damageInfo.m_hitSounds.Count);
        return damageInfo.m_hitSounds[hitSoundIndex];
    }

    private bool HandleResubuff()
    {
        // The first init buff with the revival condition is used, if revivals remain and the mode
        // is neither a guild war battle, an attack-city fight nor real-time PVP. Example: with one
        // revival left, the first lethal hit revives and the second kills.
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (CBuffSys.Instance.IsInCondition(m_initBuffList[i].m_buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_CanResurrect, this)
                && m_resurrectBuffNum > 0
                && GameState.GetGameType() != GameType.TYPE_GuildWarBattle
                && GameState.GetGameType() != GameType.TYPE_GuildWarAttackCity
                && !RealTimePVPSys.Instance.CheckIsRTPVPState()
                )
            {
                // One revival is used up before the buff is applied.
                m_resurrectBuffNum--;
                AddTriggerTempBuff(m_initBuffList[i], this, this, this, this, BuffCauseType.None);

                if (m_fightLogic != null)
                {
                    m_fightLogic.ClearAttack(false);
                }

                // The flag stays up for two frames and is then cleared by the timer.
                m_hasTriggeredResuBuffThisFrame = true;
                TimerSys.Instance.AddFrameEvtByLeftFrame(()=> m_hasTriggeredResuBuffThisFrame = false, 2);
                // True tells CheckDeath and HandleDeath that the creature lives on.
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Empty hook; subclasses decide how a buff revival restores HP.
    /// </summary>
    public virtual void HandleBuffResurrect(float percent = 0f, bool isBuff = false)
    {
        
    }

    /// <summary>
    /// Decides whether the current hit may move or animate the creature.
    /// </summary>
    protected virtual void UpdateHard()
    {
        // In real-time PVP the server drives hit reactions, so nothing happens locally.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            return;

        // Doors, traps, dizzy or frozen creatures and large super armor all ignore hit reactions.
        if (!(this is ShanZhaiDoorCreature) && !(this is CTrapCreature) &&
            m_creatureGameState != CreatureGameState.CGS_Dizziness &&
            m_creatureGameState != CreatureGameState.CGS_Frozen &&
            !m_isLargetSuperArmor)                                  //霸体可以无视buff
        {
            UpdateHardByType();
        }
    }

    /// <summary>
    /// Game time at which stand-up behaviour may begin after an air hit; set in UpdateAttacked when
    /// the creature recovers.
    /// </summary>
    public float m_standUpBehaviourTime;
    /// <summary>
    /// Set when an air hit plays floating up, cleared on recovery, when the stand-up delay is
    /// chosen.
    /// </summary>
    protected bool m_hasBeenBeatFloating;
    private int m_lastHitType;
    private bool m_hasTriggeredResuBuffThisFrame;

    /// <summary>
    /// Buff-driven override of the hit reaction. When it is set, UpdateHardByType(true) and
    /// HandleMove use the stored type, value and direction instead of the current attack's.
    /// </summary>
    private bool mBuffSkillDamage = false;
    private int mBuffhardType;
    private float mBuffhardValue;
    private Vector3 mBuffDamageDir = Vector3.zero;

    /// <summary>
    /// Stores the override used by the next buff-driven UpdateHardByType call and by HandleMove
    /// while isSkillDamage stays true.
    /// </summary>
    public void SetBuffDamageType(int type, float value, Vector3 dir, bool isSkillDamage)
    {
        mBuffhardType = type;
        mBuffhardValue = value;
        mBuffDamageDir = dir;
        mBuffSkillDamage = isSkillDamage;
    }

    /// <summary>
    /// Clears the override so that HandleMove goes back to deriving the type and direction from the
    /// current attack.
    /// </summary>
    public void ResetBuffDamageType()
    {
        mBuffhardType = 0;
        mBuffhardValue = 0;
        mBuffDamageDir = Vector3.zero;
        mBuffSkillDamage = false;
    }

    /// <summary>
    /// With isBuff and an active override the buff values are used; otherwise the hard type, value
    /// and direction come from the current attack via GetDamageHard.
    /// </summary>
    public void UpdateHardByType(bool isBuff = false)
    {
        int hardType = 0;
        float hardValue = 0;
        Vector3 dir = Vector3.zero;

        if (mBuffSkillDamage && isBuff)
        {
            hardType = mBuffhardType;
            hardValue = mBuffhardValue;
            dir = mBuffDamageDir;
        }
        else
        {
            // A normal hit clears any leftover override so that a stale buff direction cannot
            // steer this knockback.
            if (mBuffSkillDamage)
                ResetBuffDamageType();
            CDamageInfo.CHard damageHard = GetDamageHard(m_currAttackedInfo.m_attInfo, m_currAttackedInfo.m_AttackerCreature);
            hardType = damageHard.m_hardType;
            hardValue = damageHard.m_hardValue;
            dir = m_currAttackedInfo.m_attackDir;
        }

        // Types with no case here, including HT_None, change nothing.
        switch (hardType)
        {
            case (int)HitType.HT_BeatBack://击退
            case (int)HitType.HT_BossBeatBack://BOSS击退
                // During a spin or an absorb-down pull, knockback is cancelled and the state and
                // animation stay as they are.
                if (IsInRotateState())
                {
                    m_leftMoveDistance = 0;
                }
                else
                {
                    // HandleMove consumes this distance over the following frames.
                    m_leftMoveDistance = hardValue;

                    // The plain hit clip is skipped mid-air so that floating up or down keeps
                    // playing; seal tombstones never play it.
                    if (!m_animMgr.m_currentStateName.Contains("floatingup") 
                        && !m_animMgr.m_currentStateName.Contains("floatingdown")
                        && !(m_fightLogic is SealTombStoneAIController))
                    {
                        m_animMgr.PlayNoramlAttacked(true);
                    }

                    // Every reacting branch enters CGS_Attacked and stops any attack in progress,
                    // which is what lets UpdateAttacked's recovery return the creature to idle.
                    CreatureState = CreatureGameState.CGS_Attacked;
                    m_fightLogic.ClearAttack(false);
                }
                break;
            case (int)HitType.HT_BeatFloating:  //击飞
            case (int)HitType.HT_Adsorption:    //吸附
            case (int)HitType.HT_BossBeatFloating://BOSS击飞
                if (IsInRotateState())
                {
                    m_leftMoveDistance = 0;
                }
                else
                {
                    m_leftMoveDistance = hardValue;

                    // A creature already falling replays floating down rather than being thrown up
                    // again.
                    if (m_animMgr.m_currentStateName.Contains("floatingdown"))
                    {
                        m_animMgr.PlayFloatingDown();
                    }
                    else
                    {
                        // Wood targets, seal tombstones and dragons take the knockback distance
                        // but never play floating up.
                        if (!(m_fightLogic is WoodTargetAIController)
                            && !(m_fightLogic is SealTombStoneAIController)
                            && !(m_fightLogic is DragonAIController))
                        {
                            m_animMgr.PlayFloatingUp();
                            // Looking at position minus the attack direction turns the creature to
                            // face back along the attack.
                            m_currentTrans.LookAt(m_currentTrans.position - dir);

                            m_hasBeenBeatFloating = true;   // 记录击飞状态
                        }  
                    }

                    CreatureState = CreatureGameState.CGS_Attacked;
                    m_fightLogic.ClearAttack(false);
                }
                break;
            case (int)HitType.HT_Rotate:    //旋转击飞
                // The spin time is the hard value minus the attack's m_attackTime.x; for example
                // 1.5 and 0.3 give 1.2 seconds.
                m_leftRotateTime = GetHardTypeValue(hardValue, m_currAttackedInfo);

                if (m_animMgr.m_currentStateName.Contains("floatingdown"))
                {
                    m_animMgr.PlayFloatingDown();
                }
                else
                {
                    if (!(m_fightLogic is WoodTargetAIController)
                        && !(m_fightLogic is SealTombStoneAIController))
                    {
                        m_animMgr.PlayFloatingUp();
                        m_hasBeenBeatFloating = true;   // 记录击飞状态

                    }
                }

                CreatureState = CreatureGameState.CGS_Attacked;
                m_fightLogic.ClearAttack(false);
                break;
            case (int)HitType.HT_RotateMoveDown://持续下坠
                // An absorb-down hit that arrives during an absorb-down pull cancels the pull
                // instead of extending it.
                if (IsIdleRotate())
                {
                    m_leftRotateAbsorbDown = 0;
                }
                else
                {
                    // The pull centre is updated only when the attack provides a rotate transform;
                    // otherwise the previous centre stays.
                    m_leftRotateAbsorbDown = GetHardTypeValue(hardValue, m_currAttackedInfo);
                    m_animMgr.PlayNoramlAttacked(true);

                    CreatureState = CreatureGameState.CGS_Attacked;
                    m_fightLogic.ClearAttack(false);

                    if (m_currAttackedInfo.m_rotateTran != null)
                    {
                        m_skillRotateAbsorbCenter = m_currAttackedInfo.m_rotateTran;
                    }
                }
                break;
            case (int)HitType.HT_AdsorptionTime://吸附时间
                if (IsIdleRotate())
                {
                    m_leftAdsorptionTime = 0;
                }
                else
                {
                    // The remaining time is reduced by the attack time, while the full hard value
                    // is kept in m_adsorptionTime as the divisor HandleAbsorbTime uses to size
                    // each step.
                    m_leftAdsorptionTime = GetHardTypeValue(hardValue, m_currAttackedInfo);
                    m_adsorptionTime = hardValue;

                    m_animMgr.PlayNoramlAttacked(true);

                    CreatureState = CreatureGameState.CGS_Attacked;
                    m_fightLogic.ClearAttack(false);

                    if (m_currAttackedInfo.m_rotateTran != null)
                    {
                        m_skillRotateAbsorbCenter = m_currAttackedInfo.m_rotateTran;
                    }
                    // The pull target is the attacker's transform; HandleAbsorbTime aims at a
                    // point in front of it.
                    m_targetPlayerTrans = m_currAttackedInfo.m_AttackerCreature.m_currentTrans;
                }
                break;
            case (int)HitType.HT_AdsorptionEffectTime:
                if (IsIdleRotate())
                {
                    m_leftEffectAdsorptionTime = 0;
                }
                else
                {
                    // Same pattern as the timed pull, but toward an effect transform. As there,
                    // the remaining time is shortened by the attack time and the full value is
                    // kept as the step divisor.
                    m_leftEffectAdsorptionTime = GetHardTypeValue(hardValue, m_currAttackedInfo);
                    m_effectAdsorptionTime = hardValue;

                    m_animMgr.PlayNoramlAttacked(true);

                    CreatureState = CreatureGameState.CGS_Attacked;
                    m_fightLogic.ClearAttack(false);

                    if (m_currAttackedInfo.m_rotateTran != null)
                    {
                        m_effectTrans = m_currAttackedInfo.m_rotateTran;
                    }
                }
                break;

            // During a spin or absorb-down this type does nothing at all, returning before the
            // state change.
            case (int)HitType.HT_ShowAttackedAnim://直接播放受击动画
                if (IsInRotateState())
                {
                    return;
                }
                else
                {
                    if (!m_animMgr.m_currentStateName.Contains("floatingdown") && !(m_fightLogic is SealTombStoneAIController))
                    {
                        m_animMgr.PlayNoramlAttacked(true);
                    }

                    CreatureState = CreatureGameState.CGS_Attacked;
                    m_fightLogic.ClearAttack(false);
                }
                break;
        }
    }

    /// <summary>
    /// Subtracts the x component of the attack's timing from the hard value; with no attack info
    /// the value is returned unchanged.
    /// </summary>
    private float GetHardTypeValue(float value, CAttackedInfo attackedInfo)
    {
        if (attackedInfo != null)
        {
            return value - attackedInfo.m_attackTime.x;
        }
        return value;
    }

    public void CheckGuildFuBenCityDoor()
    {
        // Acts only in the guild destroy mode and needs the three "Citygate_Attackdoor" children
        // and "fx_attackdoor" under this creature.
        if (GameState.GetGameType() == GameType.TYPE_GuildDestroy)
        {
            float hpRatio = (float)(m_creatureData.m_currentHP / m_creatureData.m_maxHP);
            // At or above 0.7 the first gate stage is shown on every call; the lower stages switch
            // only when the ratio crosses 0.7 or 0.3 downward compared with the ratio stored on
            // the previous call.
            if (hpRatio >= 0.7)
            {
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "Citygate_Attackdoor1").gameObject, true);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "Citygate_Attackdoor2").gameObject, false);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "Citygate_Attackdoor3").gameObject, false);
            }
            else if (hpRatio < 0.7 && m_lastDoorHPRatio >= 0.7f)
            {
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "Citygate_Attackdoor1").gameObject, false);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "Citygate_Attackdoor2").gameObject, true);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "Citygate_Attackdoor3").gameObject, false);

                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "fx_attackdoor").gameObject, true);
                // Invoke calls closeAttackDoorEffect by name after two seconds, so renaming that
                // method breaks the effect shut-off.
                Invoke("closeAttackDoorEffect", 2);
            }
            else if (hpRatio < 0.3 && m_lastDoorHPRatio >= 0.3f)
            {
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "Citygate_Attackdoor1").gameObject, false);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "Citygate_Attackdoor2").gameObject, false);
                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "Citygate_Attackdoor3").gameObject, true);

                NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "fx_attackdoor").gameObject, true);
                Invoke("closeAttackDoorEffect", 2);
            }

            // Stored so that the next call can tell whether a threshold has just been crossed.
            m_lastDoorHPRatio = hpRatio;
        }
    }

    /// <summary>
    /// Target of the two-second Invoke in CheckGuildFuBenCityDoor.
    /// </summary>
    void closeAttackDoorEffect()
    {
        NGUITools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "fx_attackdoor").gameObject, false);
    }

    int m_guildDoorHPLevel = 0;
    /// <summary>
    /// Starts at 0, so the first call cannot see a downward crossing.
    /// </summary>
    float m_lastDoorHPRatio = 0.0f;

    /// <summary>
    /// Empties the attack queue and zeroes every motion counter, which also makes the IsMovingBack,
    /// IsRotate and the other motion checks false.
    /// </summary>
    protected void ClearAttackedInfo()
    {
        m_attackedInfoList.Clear();
        m_leftMoveDistance = 0;
        m_leftRotateTime = 0;
        m_leftRotateAbsorbDown = 0;
        m_leftAdsorptionTime = 0;
        m_leftEffectAdsorptionTime = 0;
    }

    /// <summary>
    /// Empty hooks called on every damaging hit and on death animation events; subclasses fill them
    /// in.
    /// </summary>
    protected virtual void UpdateHurt()
    { 
    }

    protected virtual void UpdateHurtPABodyValue(float value)
    {
    }

    protected virtual void HandleDieAnimEnd()
    {
       
    }

    protected virtual void HandleResurrect()
    {
        
    }

    /// <summary>
    /// Treats the player, friends and player monsters as the player side for super armor and
    /// knockback rules.
    /// </summary>
    private bool CheckIsPlayer(Creature creature)
    {
        if (creature is CPlayer ||creature  is CFriend || creature is CPlayerMonster )     
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Between two player-side creatures the PVP super armor flag decides; any other attacker
    /// checks the normal super armor flag.
    /// </summary>
    private bool CheckIsSuperArmor(Creature attackerCreature)
    {
        //如果是PLAYER 打 PLAYER
        if (CheckIsPlayer(this) && CheckIsPlayer(attackerCreature))
        {
            return m_fightLogic.m_isPvpSuperArmor;
        }
        //如果是MONSTER打PLAYER
        return m_fightLogic.m_isNormalSuperArmor;
    }

    /// <summary>
    /// Works through the exemptions in order and returns the CHard as constructed for any creature
    /// that takes no reaction; only the end of the method picks a shape-based reaction from the
    /// damage info.
    /// </summary>
    private CDamageInfo.CHard GetDamageHard(CDamageInfo damageInfo, Creature attackerCreature)
    {
        CDamageInfo.CHard damageHard = new CDamageInfo.CHard();

        //监测受击动画抖动
        if (this is CMonster && (this as CMonster).m_monsterData.m_shape > (int)CreatuerShape.Large)     //超过第3个挡分为大型怪
        {
            //第7个挡播受击
            if ((this as CMonster).m_monsterData.m_shape == (int)CreatuerShape.NormalAttackedLarge)    
            {
                // Above the Large shape only the NormalAttackedLarge monster shape plays a hit
                // clip; other large monsters return a blank reaction.
                damageHard.m_hardType = (int)HitType.HT_ShowAttackedAnim;
            }

            return damageHard;
        }

        // The same large-shape rule applies to real-time objects through their monster data.
        if (this is RTObject && (this as RTObject).m_rtObjectData.m_monsterData.m_shape > (int)CreatuerShape.Large)     //超过第3个挡分为大型怪
        {
            //第7个挡播受击
            if ((this as RTObject).m_monsterData.m_shape == (int)CreatuerShape.NormalAttackedLarge)
            {
                damageHard.m_hardType = (int)HitType.HT_ShowAttackedAnim;
            }

            return damageHard;
        }

        // Bosses in a cutscene take no hit reaction.
        if (m_fightLogic is BossAIController && CutSceneSys.Instance.CheckIsInCutScene())
        {
            return damageHard;
        }
        
        // Super armor, a rage type, or being frozen each return a blank reaction.
        if (CheckIsSuperArmor(attackerCreature))
        {
            return damageHard;
        }

        if (m_rageType != 0)
        {
            return damageHard;
        }

        if (m_isFrozen)
        {
            return damageHard;
        }

        // In PVP the PVP knockback values are used but the type is forced to 0, which matches no
        // case in UpdateHardByType, so no reaction plays.
        if (m_fightLogic.m_isPVP)
        {
            damageHard = damageInfo.m_PVPHard;
            damageHard.m_hardType = 0;
            return damageHard;
        }

        // Player-side against player-side outside the PVP flag keeps the PVP hard value with its
        // own type.
        if (CheckIsPlayer(this) && CheckIsPlayer(attackerCreature))
        {
            //被玩家击退不播放受击动作
            damageHard = damageInfo.m_PVPHard;
            return damageHard;
        }
        //被怪物打回去不播放受击
        if (this is CMonster)
        {
            // Stone throwers and wood targets only play the hit clip, and spiders get HT_None.
            if (m_fightLogic is StoneThrowerAIController)
            {
                damageHard.m_hardType = (int)HitType.HT_ShowAttackedAnim;
                return damageHard;
            }

            if ((this as CMonster).m_monsterData.m_type == (int)MonsterTable.MTType.SPIDER) //蜘蛛怪
            {
                damageHard.m_hardType = (int)HitType.HT_None;
                return damageHard;
            }

            if(m_fightLogic is WoodTargetAIController)
            {
                damageHard.m_hardType = (int)HitType.HT_ShowAttackedAnim;
                return damageHard;
            }
        }
        else if (this is CBeautyGrilBroken || this is NoBoneCreatureBroken)
        {
            damageHard.m_hardType = (int)HitType.HT_ShowAttackedAnim;
            return damageHard;
        }

        // A collapsed creature always uses the small-shape reaction, whatever its shape.
        if (IsCollapse)
        {
            damageHard = damageInfo.m_smallHard;
        }
        else
        {
            // Shapes without a case, including Large's bigger siblings, keep the blank CHard.
            switch (m_creatureData.m_shape)
            {
                case (int)CreatuerShape.Small:
                    damageHard = damageInfo.m_smallHard;
                    break;
                case (int)CreatuerShape.Middle:
                    damageHard = damageInfo.m_middleHard;
                    break;
                case (int)CreatuerShape.Large:
                    damageHard = damageInfo.m_largeHard;
                    break;
                // The player model shape reacts like a small creature.
                case (int)CreatuerShape.PlayerModel:
                    damageHard = damageInfo.m_smallHard;
                    break;
            }
        }

        return damageHard;
    }

    /// <summary>
    /// Death handling. It tries a revival first, then splits into real players, NPC monsters, other
    /// monsters and player monsters. Each branch may return early; the branches that fall through
    /// clear buffs and set the death state.
    /// </summary>
    public virtual void HandleDeath()
    {
        // CheckDeath has usually tried this already; calling it again here also covers direct
        // calls to HandleDeath.
        if (HandleResubuff())
            return;

        if (m_fightLogic == null)
            return;

        // If this creature started the current QTE, the QTE is ended and reported.
        if (CQTESys.Instance != null && CQTESys.Instance.GetTriggeredCreature() == this)
        {
            fty.AddEventNow(EEventType.QTEEnd);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_Qte, null);
        }

        m_isDizziness = false;
        m_isFrozen = false;
        // true is passed here, where every other ClearAttack call in this class passes false.
        m_fightLogic.ClearAttack(true);

        // Real players, not partner player monsters. A completed level ignores the death.
        if (m_creatureData is PlayerData && !(m_creatureData is PlayerMonsterData))
        {
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
            {
                return;
            }

            CreatureState = CreatureGameState.CGS_Death;

            // When the PVP enemy player dies the local side wins, so boom time starts and the rest
            // is skipped.
            if (m_fightLogic.m_isPVP)
            {
                if (type == PointType.PT_PlayerEnemy)
                {
                    StartBoomTime();
                    return;
                }
            }

            // Death voice entry 104, chosen by profession in PlayDieHitSound.
            PlayDieHitSound(104);

            // The coroutine is started by name, so the method name must stay in step with this
            // string.
            StartCoroutine("WairForDeathNum");

            if (RealTimePVPSys.Instance != null)
            {
                // The level-failed flow runs unless the game is in real-time PVP of the
                // battlefield, country border or team dungeon type.
                if (!RealTimePVPSys.Instance.CheckIsRTPVPState() ||
                (RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_BattleField
                &&
                RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder
                &&
                RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben
                ))
                {
                    GameState.SetLevelStateType(GameState.ELevelStateType.Level_PlayerDie, true);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, false);
                    GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.MoveCamera, "body_siwang", false);
                    StartCoroutine("PlayLoseSounds");
                }

                // In real-time PVP the controller is disabled and the lock on this player is
                // removed.
                if (RealTimePVPSys.Instance.CheckIsRTPVPState())
                {
                    //移除血条等信息
                    m_characterController.enabled = false;

                    CRTPVPPlayerData rtPlayerData = KingStatueSys.Instance.GetPlayDataFromCreature(this);
                    EventSys.Instance.AddEventNow(EEventType.Country_remove_lock, rtPlayerData);
                }
            }
        }
        else if (m_creatureData is MonsterData)
        {
            // An NPC monster dying means an escort failure: the level goes to the NPC-death state,
            // the camera and UI react, and a level failure is reported.
            if ((m_creatureData as MonsterData).m_isNpc)
            {
                SoundManager.instance.PlayGameStateSound((m_creatureData as MonsterData).m_deadVoise);

                if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
                {
                    return;
                }

                CreatureState = CreatureGameState.CGS_Death;
                GameState.SetLevelStateType(GameState.ELevelStateType.Level_NPCDie, true);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.NPCMoveCamera, "body_siwang", false);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);

                //NPC死亡声音
                SoundManager.instance.PlayGameStateSound((m_creatureData as MonsterData).m_deadVoise);
                //错误上报
                EventSys.Instance.AddEventNow(EEventType.LevelFail, DataEyeSys.EnumLevelFailError.ELTE_NPCDie);
                StartCoroutine("PlayLoseSounds");
            }
            else
            {
                SoundManager.instance.PlayGameStateSound((m_creatureData as MonsterData).m_deadVoise);

                // Normal monsters outside team dungeons, and not beauty broken objects or traps,
                // are counted as kills and may drop items; monsters summoned by a skill are
                // skipped.
                if (GameState.GetGameType() != GameType.TYPE_TeamFuBen && !(this is CBeautyGrilBroken) && !(this is CTrapCreature))
                {
                    CMonster monster = this as CMonster;
                    if (monster != null)
                    {
                        if (!monster.IsSkillCallEnemy())
                        {
                            // addKillMonsterID returns true when the kill is newly accepted; only
                            // then is a drop checked. Bosses in guild attack-city mode never drop
                            // here.
                            if (CFightInfoSys.Instance != null && CFightInfoSys.Instance.addKillMonsterID((m_creatureData as MonsterData).m_ID, type == PointType.PT_HideMonster))
                            {
                                if (GameState.GetGameType() != GameType.TYPE_GuildAttackCity || (m_creatureData as MonsterData).m_quality < Constants.BOSS_MIN_QUALITY)
                                {
                                    if (!LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
                                        GameRoot.GetGameSystem<DropItemsMgr>().CheckDrop((m_creatureData as MonsterData).m_ID, (m_creatureData as MonsterData).m_level, m_currentTrans.position);
                                }
                            }

                            // The creature is removed from auto-targeting even when the kill
                            // counts for no drop.
                            CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);
                        }
                    }
                }

                bool isBoss = (m_creatureData as MonsterData).m_quality >= Constants.BOSS_MIN_QUALITY;

                if (isBoss)
                {
                    // A boss that dies after the player has died changes nothing, and the return
                    // also skips the death state and buff clearing below.
                    if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
                    {
                        return;
                    }

                    // The boss is removed before the count checks below, so a count of zero means
                    // this was the last boss.
                    GameTargetManager.CreateInstance().RemoveBoss((CMonster)this);
                    if (GameState.m_currentGameType != GameType.TYPE_TeamFuBen)
                    {
                        RenderSettings.fog = true;
                    }

                    // Buffs are cleared after the last boss dies, except in team dungeons.
                    if(GameState.GetGameType() != GameType.TYPE_TeamFuBen && GameTargetManager.CreateInstance().GetBoss().Count <= 0)
                    {
                        EventSys.Instance.AddEventNow(EEventType.BuffClearAfterBossDie);
                    }
                    //如果是女神贡品副本就不播慢镜头,因为女神连续播boss，播慢镜头显示有问题
                    if (GameState.GetGameType() != GameType.TYPE_BeautyGirl2 && GameState.GetGameType() != GameType.TYPE_TeamFuBen)
                    {
                        // Boom time starts when no bosses remain, or when any remaining boss was
                        // summoned by a skill.
                        if (GameTargetManager.CreateInstance().GetBoss().Count <= 0)
                        {
                            StartBoomTime();
                            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
                        }
                        else
                        {
                            List<Creature> listBoss = GameTargetManager.CreateInstance().GetBoss();
                            bool bBoss = false;
                            for (int i = 0; i < listBoss.Count; ++i)
                            {
                                if ((listBoss[i] as CMonster).IsSkillCallEnemy() == true)
                                {
                                    bBoss = true;
                                }
                            }

                            if ( bBoss == true )
                            {
                                StartBoomTime();
                                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BoomTimeUI);
                            }
                        }
                    }
                }

                // Every normal monster that gets this far is marked dead, boss or not.
                CreatureState = CreatureGameState.CGS_Death;

                // The tutorial receives 1 for a boss kill and 2 otherwise, together with the
                // monster id.
                TriggerNewPlayerKillMonsterGuide(isBoss ? 1 : 2, (m_creatureData as MonsterData).m_ID);
            }
        }
        else if (m_creatureData is PlayerMonsterData && !(m_creatureData is RTPVPPlayerData))
        {
            // A partner's death is ignored once the player has died.
            SoundManager.instance.PlayGameStateSound((m_creatureData as PlayerMonsterData).m_deadVoise);

            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
            {
                return;
            }

            CreatureState = CreatureGameState.CGS_Death;
        }


        // Every path that reaches here clears buffs, which includes all real players outside PVP
        // that reached this point.
        ClearCurrrentBuffList();

        // Team dungeon kills add score by monster quality.
        if (this is CMonster && GameState.GetGameType() == GameType.TYPE_TeamFuBen)
            GameRoot.GetGameSystem<CTeamFuBenSys>().AddKillMosnterScore((m_creatureData as MonsterData).m_quality);

    }

    public void ClearCurrentBuff()
    { 
         ClearCurrrentBuffList();
    }

    /// <summary>
    /// Picks the profession entry at index m_profession - 1 and one of its first four sounds at
    /// random. Example: m_profession 2 uses profession[1] and plays sound[0] to sound[3].
    /// </summary>
    private void PlayDieHitSound(int id)
    {
        string sound = "";
        ResBattleSound resBattleSound = ResourceSys.Instance.GetEntry<ResBattleSoundList>(id) as ResBattleSound;
        if (resBattleSound != null)
        {
            // An entry with no profession rows plays nothing.
            if (resBattleSound.profession.Count == 0)
                return;
            for (int i = 0; i < resBattleSound.profession.Count; ++i)
            {
                if (i + 1 == m_profession)
                {
                    // Range(0, 4) gives 0 to 3, so each profession row needs at least four sounds.
                    int xran = UnityEngine.Random.Range(0, 4);
                    sound = resBattleSound.profession[i].sound[xran];
                }
            }
            // With no matching profession the sound stays empty and that empty name is passed on.
            SoundManager.instance.PlayGameStateSound(sound);
        }
    }
    /// <summary>
    /// Empties the init buff list, raises BuffDieClear with 2 and resets the move speed to 1.
    /// </summary>
    public void RTPVPClearBuff()
    {
        m_initBuffList.Clear();
        fty.AddEventNow(EEventType.BuffDieClear, this, 2);
        m_animMgr.m_moveSpeed = 1.0f;
    }

    protected void ClearCurrrentBuffList()
    {
        // Unity's overloaded equality makes this false once the object is destroyed, so no cleanup
        // runs on a destroyed creature.
        if(this != null)
        {
            m_initBuffList.Clear();
            EventSys.Instance.AddEventNow(EEventType.BuffDieClear, this, BuffRemoveType.Type0);

            if (this is CPlayer && m_creatureData != null)
            {
                // The player's attribute buffs are removed too, with the country border flag
                // passed along.
                CAttributeDataMgr.RemoveBuff((PlayerData)m_creatureData, RealTimePVPSys.Instance.CheckIsCountryBorder());
            }


            // In PVP the player's buffs are also cleared from CBuffSys.
            if (this is CPlayer && m_fightLogic != null && m_fightLogic.m_isPVP)//是玩家且是PVP
            {
                CBuffSys.Instance.ClearBuff(false);
            }
        }
        
    }

    /// <summary>
    /// Passes the kill kind and id to the tutorial as strings, and only when the KillMonster
    /// condition is waiting.
    /// </summary>
    private void TriggerNewPlayerKillMonsterGuide(int type, int id)
    {
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.KillMonster))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.KillMonster, new string[]{type.ToString(), id.ToString()});
        }
    }

    /// <summary>
    /// Hides the main play window 0.2 seconds after a player's death.
    /// </summary>
    private IEnumerator WairForDeathNum()
    {
        yield return new WaitForSeconds(0.2f);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window,false, 0);
    }

    /// <summary>
    /// Plays the lose sound one second later; started by name from HandleDeath.
    /// </summary>
    private IEnumerator PlayLoseSounds()
    {
        yield return new WaitForSeconds(1.0f);
        SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Lose);
    }

    /// <summary>
    /// Chooses how death looks. NPCs and area bosses play the clip with HandleDieAnimEnd as
    /// callback, RT PVP players only play the clip, and everyone else leaves the target lists and
    /// either plays the clip or ends at once.
    /// </summary>
    private void HandleDieAnim()
    { 
        if (this is CNpcPeople || (this is RTAreaBoss))
        {
            m_animMgr.PlayDeathEnd = new AnimMgr.AnimMgrDelegate(HandleDieAnimEnd);
            m_animMgr.PlayDeath();
        }
        else if (this is CRTPVPPlayer)
        {
            m_animMgr.PlayDeath();
        }
        else
        {
            // Non-player creatures leave auto-focus and are erased from GameTargetManager by their
            // key.
            if (!(this is CPlayer))
            {
                if (CAutoFocusTarget.m_monsterTarget.GetTargetList().Contains(this.gameObject))
                {
                    CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);
                }

                GameTargetManager.CreateInstance().erase(key);
            }
            // Players, enemies, traps, broken objects, partners, cutscene creatures and bosses
            // that are neither bombers nor spiders play the death clip.
            if (type == PointType.PT_Player || type == PointType.PT_PlayerEnemy || type == PointType.PT_Trap ||
                this is CPlayer || 
                this is CBroken || 
                ((this is CMonster) && ((this as CMonster).m_monsterData.m_quality >= Constants.BOSS_MIN_QUALITY) && ((this as CMonster).m_monsterData.m_aiType != (int)MonsterAI.MonsterAIType.MAT_BomberMan) && ((this as CMonster).m_monsterData.m_type != (int)MonsterTable.MTType.SPIDER )) ||
                this is CPlayerMonster ||
                this is CCutSceneCreature )
            {
                
                if (m_animMgr != null)
                {
                    m_animMgr.PlayDeathEnd = new AnimMgr.AnimMgrDelegate(HandleDieAnimEnd);
                    m_animMgr.PlayDeath();
                }

                // Player deaths in world boss and attack-city modes are announced for those modes.
                if (GameState.GetGameType() == GameType.TYPE_WorldBoss && this is CPlayer)
                {
                    EventSys.Instance.AddEventNow(EEventType.WorldBossHeroDie);
                }
                else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && (this is CPlayer))
                {
                    EventSys.Instance.AddEventNow(EEventType.GuildWar_AttackCityPlayerDie);
                }
            }
            else if (CutSceneSys.Instance.CheckIsInCutScene())
            {
                // In a cutscene, the monster with id 61048 plays its clip, or ends at once when it
                // has no animation manager, and raises the cutscene death trigger either way.
                if ((this as CMonster).m_monsterData.m_ID == 61048)//是老师触发怪
                {
                    if (m_animMgr != null)
                    {
                        m_animMgr.PlayDeath();

                        fty.AddEventNow(EEventType.CutSceneTrigger, CutSceneTriggerType.MonsterDeath, new CutSceneTriggerData_MonsterDeath(this.transform.name));
                    }
                    else
                    {
                        HandleDieAnimEnd();
                        fty.AddEventNow(EEventType.CutSceneTrigger, CutSceneTriggerType.MonsterDeath, new CutSceneTriggerData_MonsterDeath(this.transform.name));
                    }
                }
                else
                {
                    // Non-boss monsters in a cutscene end at once and raise the trigger; bosses in
                    // a cutscene do nothing here.
                    if ((this as CMonster).m_monsterData.m_quality < Constants.BOSS_MIN_QUALITY)
                    {
                        HandleDieAnimEnd();
                        fty.AddEventNow(EEventType.CutSceneTrigger, CutSceneTriggerType.MonsterDeath, new CutSceneTriggerData_MonsterDeath(this.transform.name));
                    }
                }
            }
            else
            {
                // Outside a cutscene, remaining creatures end without a clip.
                HandleDieAnimEnd();
            }
        }
    }

    //移动
    [SerializeField]
    public Quaternion m_quaternion;

    /// <summary>
    /// Forward speed used for walking and skill movement. HandlePause and the peerless handlers
    /// overwrite it.
    /// </summary>
    private float _m_speed;
    public float m_speed
    {
        get { return _m_speed; }
        set { _m_speed = value; }
    }
   
    /// <summary>
    /// 控制角色位移
    /// </summary>
    protected virtual bool HandleAnimalMove()
    {
        // After the level completes the speed is zeroed, so walking stops even if the state stays
        // Move.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            m_speed = 0;
        }

        // CGS_Move is not among the DontControlState states, so for a walking creature that check
        // always passes.
        if (!DontControlState() && CreatureState == CreatureGameState.CGS_Move)
        {
            // A mounted player on nav-agent auto attack only turns here, and not while looking at
            // a door; the mount is not moved by this method.
            if (m_fightLogic is PlayerController && GameRoot.GetGameSystem<AutoAttackSys>().m_isUseNavAgent && (this is CPlayer) && MountSo != null)
            {
                if (GameRoot.GetGameSystem<AutoAttackSys>().m_currentAAT == AutoAttackSys.AutoAttackType.AAT_HalfAuto
                    || GameRoot.GetGameSystem<AutoAttackSys>().m_currentAAT == AutoAttackSys.AutoAttackType.AAT_Auto)
                {
                    if (GameRoot.GetGameSystem<AutoAttackSys>().m_lookingDoor == false)// 法师副本法门自动攻击看门时，不能移动
                    {
                        m_currentTrans.rotation = m_quaternion;      //人物转向
                    }
                }
            }
            else if (MountSo == null)
            {
                //国战中的自动攻击恢复
                if (RealTimePVPSys.Instance.CheckIsBattleWar() || RealTimePVPSys.Instance.CheckIsCountryBorder())
                {
                    // In battle war and on the country border, small turns are smoothed and large
                    // ones snap.
                    float angle = Quaternion.Angle(m_currentTrans.rotation, m_quaternion);
                    // 180 / 8 gives 22.5 degrees.
                    if (angle <= 180.0f / 8)
                    {
                        // Slerp with delta times 20 covers about a third of the remaining angle
                        // per frame at 60 frames per second.
                        m_currentTrans.rotation = Quaternion.Slerp(m_currentTrans.rotation, m_quaternion, Time.deltaTime * 20);      //人物转向  
                    }
                    else
                    {
                        m_currentTrans.rotation = m_quaternion;      //人物转向 
                    }
                }
                else
                {
                    m_currentTrans.rotation = m_quaternion;      //人物转向 
                }
            }

            if (MountSo == null)
            {
                // The step is speed times m_moveSpeedAdd along the facing. Example: 6.525 times
                // 1.2 gives 7.83 units per second, then multiplied by the frame time.
                Vector3 dir = m_currentTrans.TransformDirection(Vector3.forward * m_speed * m_creatureData.m_moveSpeedAdd);     //方向
                HandleMove(dir * Time.deltaTime);//速度
            }

            return true;
        }

        if (m_fightLogic is PlayerControllerBase)
        {
            PlayerControllerBase pb = m_fightLogic as PlayerControllerBase;
            // Skill movement for non-PVP player controllers in the fight state uses m_speed
            // without m_moveSpeedAdd and sets the rotation after moving.
            if (pb.m_isSkillMove && m_creatureGameState == CreatureGameState.CGS_Fight && !pb.m_isPVP)
            {
                //技能位移
                Vector3 dir = m_currentTrans.TransformDirection(Vector3.forward * m_speed);     //方向
                HandleMove(dir * Time.deltaTime);//速度
                m_currentTrans.rotation = m_quaternion;
            }
        }

        // True only when the walking branch ran.
        return false;
    }

    /// <summary>
    /// 滑索移动
    /// </summary>
    protected void HandleAnimalStrop()
    {
        // No zipline travel after the level completes or while it is paused.
        if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause)
            return;

        // Zipline speed is fixed at 10.
        HandleStrop(10f);
    }

    public static void CorrectHeight(Transform trans, float deltaHeight = 0f, string layer = "Ground", float dis = 100f)
    {
        // The ray starts 2 units above the transform and points straight down for dis units on the
        // named layer only.
        Ray yray = new Ray(trans.position + new Vector3(0f, 2f, 0f), new Vector3(0f, -1, 0f));
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(yray, out hit, dis, 1 << LayerMask.NameToLayer(layer)))
        {
            Vector3 pos = trans.position;
            // With a hit, the height snaps to the ground plus deltaHeight; with no hit the
            // position is unchanged. Example: a creature at y 3.4 over ground at y 3 ends at y 3.
            pos.y = hit.point.y + deltaHeight;
            trans.position = pos;
        }
    }

    /// <summary>
    /// Virtual so that subclasses can change how their height is corrected.
    /// </summary>
    protected virtual void CorrectHeightApply(Transform trans, float deltaHeight = 0f, string layer = "Ground", float dis = 100f)
    {
        CorrectHeight(trans, deltaHeight, layer, dis);
    }

    private float GetFriction()
    {
        return -50;                                     //向下的摩擦力大小
    }

    //被攻击行为
    protected void HandleHitType()
    {
        // Spiders, bombers and monsters of SuperLarge shape or larger are never moved by hits.
        if (m_creatureData is MonsterData)
        {
            if ((m_creatureData as MonsterData).m_type == (int)MonsterTable.MTType.SPIDER
                || (m_creatureData as MonsterData).m_aiType == (int)MonsterAI.MonsterAIType.MAT_BomberMan
                || (m_creatureData as MonsterData).m_shape >= (int)CreatuerShape.SuperLarge)  //蜘蛛怪不被攻击位移
            return;
        }

        //被攻击移动或位移判断
        if (!(m_fightLogic is WoodTargetAIController) && 
            !(m_fightLogic is SealTombStoneAIController) && 
            !(m_fightLogic is DragonAIController) && 
            m_leftMoveDistance >= 0.1f)
        {
            // Wood targets, seal tombstones and dragons skip knockback movement but still have
            // their counters.
            HandleMove();
        }

        // Each motion runs only while its counter is at least 0.1, so tiny remainders are dropped.
        if (m_leftRotateTime >= 0.1f)
        {
            HandleRotate();
        }

        if (m_leftRotateAbsorbDown >= 0.1f)
        {
            HandleRotateAbsorbDown();
        }

        if (m_leftAdsorptionTime >= 0.1f)
        {
            HandleAbsorbTime();
        }
        if (m_leftEffectAdsorptionTime >= 0.1f)
        {
            HandleEffectAbsorbTime();
        }

        // Those three AI types plus traps skip the floating up and down animation chain.
        if (!(m_fightLogic is WoodTargetAIController)
            && !(m_fightLogic is SealTombStoneAIController) 
            && !(m_fightLogic is TrapAIController)
            && !(m_fightLogic is DragonAIController)
            )
        {
            HandleFloating();
        }
    }

    /// <summary>
    /// Centre for the absorb-down pull, taken from the attack's rotate transform.
    /// </summary>
    private Transform m_skillRotateAbsorbCenter;
    /// <summary>
    /// Attacker transform for the timed pull.
    /// </summary>
    private Transform m_targetPlayerTrans;
    /// <summary>
    /// Full pull duration, used as the divisor that sets each step's size.
    /// </summary>
    private float m_adsorptionTime;
    /// <summary>
    /// Effect transform for the effect pull, with m_effectAdsorptionTime as its divisor.
    /// </summary>
    private Transform m_effectTrans;
    private float m_effectAdsorptionTime;
    private Transform m_skillRotateCenterTransform;

    /// <summary>
    /// 技能吸附 吸附时间逻辑
    /// </summary>
    void HandleRotateAbsorbDown()
    {
        // Counted down by the fixed timestep on each call, so the pull lasts a number of calls,
        // not a span of real time. With a 0.02 fixed step, 1.2 seconds lasts 60 calls.
        m_leftRotateAbsorbDown -= Time.fixedDeltaTime;
        if (m_skillRotateAbsorbCenter != null)
        {            
            Vector3 cenVec = m_skillRotateAbsorbCenter.position - m_currentTrans.transform.position;
            // cenVec is not normalized, so the step is 1% of the current gap: 4 units away gives
            // 0.04.
            MoveDir(cenVec, 0.01f);

            // If the step ends within 0.5 of a "ColliderBox", it is undone.
            if (IsMoveHitBox(m_currentTrans, 0.5f))
            {
                MoveDir(cenVec, -0.01f);
            }
        }
    }

    /// <summary>
    /// 技能吸附 吸附时间逻辑
    /// </summary>
    void HandleAbsorbTime()
    {
        // Counted in real frame time.
        m_leftAdsorptionTime -= Time.deltaTime;
        if (m_targetPlayerTrans != null)
        {
            // The target point sits in front of the attacker at EC_AdsorptionTime times
            // TIME_RATIO.
            Vector3 dirTrgPos = m_targetPlayerTrans.position + m_targetPlayerTrans.forward * ConstantsData.GetValue((int)EnumConstants.EC_AdsorptionTime) * Constants.TIME_RATIO;
            // The distance is divided by the number of frames in the pull. Example: 3 units, 0.5
            // seconds and 0.02 second frames give s = 3 / 25 = 0.12.
            float s = TortaDorTools.Get2DDistance(dirTrgPos, m_currentTrans.transform.position, TortaDorTools.AxleType.y) / (m_adsorptionTime / Time.deltaTime);

            Vector3 cenVec = dirTrgPos - m_currentTrans.transform.position;
            // A step that runs into a "ColliderBox" is reversed with the same factor.
            MoveDir(cenVec, s);

            if (IsMoveHitBox(m_currentTrans, 0.5f))
            {
                MoveDir(cenVec, -s);
            }
        }
    }

    /// <summary>
    /// 技能吸附 吸附时间逻辑
    /// </summary>
    void HandleEffectAbsorbTime()
    {
        // Same stepping as HandleAbsorbTime, aimed at the effect transform's position.
        m_leftEffectAdsorptionTime -= Time.deltaTime;
        if (m_effectTrans != null)
        {
            Vector3 dirTrgPos = m_effectTrans.position;
            float s = TortaDorTools.Get2DDistance(dirTrgPos, m_currentTrans.transform.position, TortaDorTools.AxleType.y) / (m_effectAdsorptionTime / Time.deltaTime);

            Vector3 cenVec = dirTrgPos - m_currentTrans.transform.position;
            MoveDir(cenVec, s);

            if (IsMoveHitBox(m_currentTrans, 0.5f))
            {
                MoveDir(cenVec, -s);
            }
        }
    }

    /// <summary>
    /// True when any collider within the radius is tagged "ColliderBox"; other colliders do not
    /// block.
    /// </summary>
    bool IsMoveHitBox(Transform trans, float radius)
    {
        Collider[] colliders = Physics.OverlapSphere(trans.position, radius);
        bool bMove = false;
        for (int i = 0; i < colliders.Length; ++i)
        {
            if (colliders[i].tag == "ColliderBox")
            {
                bMove = true;
            }
        }
        return bMove;
    }

    /// <summary>
    /// 执行击飞旋转运动
    /// </summary>
    void HandleRotate()
    {
        // Like the absorb-down pull, it is counted by the fixed timestep per call.
        m_leftRotateTime -= Time.fixedDeltaTime;
        if (m_currAttackedInfo.m_rotateTran != null)
        {
            // Circles the attack's rotate point by 5 degrees per call around the up axis and pulls
            // in by 2% of the gap.
            m_currentTrans.RotateAround(m_currAttackedInfo.m_rotateTran.position, Vector3.up, 5);

            Vector3 cenVec = m_currAttackedInfo.m_rotateTran.transform.position - m_currentTrans.transform.position;
            MoveDir(cenVec, 0.02f);

            //遇到ColliderBox阻挡
            Collider[] colliders = Physics.OverlapSphere(m_currentTrans.position, 1);
            bool bMove = false;
            for (int i = 0; i < colliders.Length; ++i)
            {
                if (colliders[i].tag == "ColliderBox")
                {
                    bMove = true;
                }
            }
            // Near a "ColliderBox", only the rotation is undone; the pull step stays.
            if (bMove)
            {
                m_currentTrans.RotateAround(m_currAttackedInfo.m_rotateTran.position, Vector3.up, -5);
            }
        }
    }

    /// <summary>
    /// Eases the remaining knockback distance away along a direction chosen by the hard type; the
    /// buff override, when set, supplies both the type and the direction.
    /// </summary>
    private void HandleMove()
    {
        Vector3 dir = Vector3.zero;
        float time = 1f;

        int hardType;

        // The override's direction is used as stored, and the switch below does not replace it.
        if (mBuffSkillDamage)
        {
            hardType = mBuffhardType;
            dir = mBuffDamageDir;
        }
        else
        {
            hardType = GetDamageHard(m_currAttackedInfo.m_attInfo, m_currAttackedInfo.m_AttackerCreature).m_hardType;
        }

        // Knockback and adsorption use factor 10, air hits factor 3; types without a case move
        // nothing while their distance is still consumed.
        switch (hardType)
        {
            case (int)HitType.HT_BeatBack:  //击退
                if(!mBuffSkillDamage)
                    dir = m_currAttackedInfo.m_attackDir;
                time = 10;
                break;
            case (int)HitType.HT_BeatFloating:  //击飞
                if (!mBuffSkillDamage)
                    dir = m_currAttackedInfo.m_attackDir;
                time = 3;
                break;
            case (int)HitType.HT_Adsorption:    //吸附
                if (!mBuffSkillDamage)
                    dir = m_currAttackedInfo.m_adsorptionDir;
                time = 10;
                break;
            case (int)HitType.HT_BossBeatBack: //BOSS击退
                if (!mBuffSkillDamage)
                    dir = m_currAttackedInfo.m_dirFromAttToDefenser;
                time = 10;
                break;
            case (int)HitType.HT_BossBeatFloating: //BOSS击飞
                if (!mBuffSkillDamage)
                    dir = m_currAttackedInfo.m_dirFromAttToDefenser;
                time = 3;
                break;
        }

        // The offset is the remaining distance times delta times the factor. Example: 2 units,
        // 0.02 seconds and factor 10 give 0.4, leaving 1.6; the next frame takes 0.32.
        float offset = Mathf.Lerp(0, m_leftMoveDistance, Time.deltaTime * time);
        m_leftMoveDistance -= offset;
        MoveDir(dir, offset);
    }

    /// <summary>
    /// The hand-written rotation turns moveDir by the inverse of the creature's yaw, and
    /// TransformDirection turns it back. For a creature turned only about y the result is moveDir
    /// with its y part dropped: (0, 5, 2) with distance 0.5 becomes (0, 0, 1).
    /// </summary>
    public void MoveDir(Vector3 moveDir, float distance)
    {
        //将世界方向分解为人物朝向方向进行偏移
        float rotateAngle = m_currentTrans.localEulerAngles.y * Mathf.Deg2Rad;         //人物朝向转角
        float xMove = moveDir.x;
        float zMove = moveDir.z;

        Vector3 localDir = new Vector3(xMove * Mathf.Cos(rotateAngle) - zMove * Mathf.Sin(rotateAngle),
                                       0, xMove * Mathf.Sin(rotateAngle) + zMove * Mathf.Cos(rotateAngle));         //方向(本地检测)
        Vector3 dir = m_currentTrans.TransformDirection(localDir);         //方向(世界)

        // The scaled step goes through HandleMove, so obstacle checks and AI collision handling
        // still apply.
        HandleMove(dir * distance);
    }
    // -------------滑索用到的参数----------------
    public List<Transform> m_pointTransList = new List<Transform>();    //滑索道路上的点
    /// <summary>
    /// One entry per segment, filled when a zipline starts.
    /// </summary>
    public List<float> m_moveTimeList = new List<float>();              //每段滑索路上的时间
    public float m_lastDistance = 100f;                                 //与上个转折点的距离   
    public Vector3 m_lastPos = Vector3.zero;                             //上个点的位置

    /// <summary>
    /// Distance at which the helper counts as having reached a point.
    /// </summary>
    private const float Min_DistanceToChangePoint = 0.2f;
    private const float stropAccelation = 1f;

    /// <summary>
    /// Empties both lists so that the next zipline start rebuilds them.
    /// </summary>
    public void ClearStropPara()
    {
        m_pointTransList.Clear();
        m_moveTimeList.Clear();
    }

    /// <summary>
    /// Runs only in the two zipline states. The first call sets up the route; later calls move the
    /// helper tempTrans and the creature toward point curLinePointNum.
    /// </summary>
    public void HandleStrop(float speed)
    {
        if (CreatureState != CreatureGameState.CGS_Strop && CreatureState != CreatureGameState.CGS_Strop_End)
            return;
        
        // m_isInStrop marks that setup is done. It is set only when at least two points were
        // found, so with fewer points the setup runs again on every frame.
        if (m_isInStrop == false)          //第一次滑索
        {
            curLinePointNum = 0;
            m_pointTransList.Clear();
            m_moveTimeList.Clear();
            startTime = 0f;

            // Creates a helper object under the creature's parent, at the parent's origin and with
            // unit scale.
            if (TortaDorUITools.GetTrans(m_currentTrans.parent, "tempTans") == null)
            {
                GameObject tempObj = new GameObject();
                tempTrans = tempObj.transform;
                tempTrans.parent = m_currentTrans.parent;
                tempTrans.name = "tempTrans";
                tempTrans.localScale = Vector3.one;
                tempTrans.localPosition = Vector3.zero;
            }

            GameState state = GameRoot.Instance.GetState(JalvoLiaStateType.GameState) as GameState;
            CBaseGameType.state currentState = state.getCurrentState();

            // Batches of the previous pass index are searched from 0 upward, and the first batch
            // with line points is used.
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(currentState.pass - 1);
            for (int batch = 0; batch <= maxBatch; batch++)
            {
                m_pointTransList = state.m_currentGame.m_gameTool.getLinePointByPassBatch(currentState.pass - 1, batch); //等同于.GetLocationListByBatch(currentState.pass - 1, batch);
                if (m_pointTransList.Count > 0)
                {
                    break;
                }
            }

            if (m_pointTransList.Count > 1)
            {
                m_isInStrop = true;
                for (int i = 0; i < m_pointTransList.Count - 1; i++)
                {
                    // Each segment time is measured from the current position to the first point.
                    float distance = Vector3.Magnitude(transform.position - m_pointTransList[curLinePointNum].position);
                    float time = distance / (speed * (1 + i / 10)); 	// 减速滑索
                    m_moveTimeList.Add(time);
                }
            }
        }

        //已经进入新点
        if (m_pointTransList.Count > 1 && curLinePointNum < m_pointTransList.Count)
        {
            // The first frame snaps to point 0, faces point 1 when it is not on the same spot, and
            // puts the helper at the same pose.
            if (curLinePointNum <= 0)
            {
                curLinePointNum = 1;
                m_currentTrans.position = m_pointTransList[curLinePointNum - 1].position;
                if ((m_pointTransList[curLinePointNum].position - m_currentTrans.position).sqrMagnitude > 0.00001f)
                {
                    m_currentTrans.rotation = Quaternion.LookRotation(m_pointTransList[curLinePointNum].position - m_currentTrans.position);
                }
                m_lastPos = m_currentTrans.position;
                tempTrans.position = new Vector3(m_currentTrans.position.x, m_currentTrans.position.y, m_currentTrans.position.z);
                tempTrans.rotation = new Quaternion(m_currentTrans.rotation.x, m_currentTrans.rotation.y, m_currentTrans.rotation.z, m_currentTrans.rotation.w);
            }
            else
            {
                // A point counts as reached when the helper is within 0.2 of it, or when the
                // helper starts moving away from it. Example: gaps 0.5, 0.3 and 0.35 move on at
                // 0.35.
                float distance = Vector3.Magnitude(tempTrans.position - m_pointTransList[curLinePointNum].position);
                if (distance <= Min_DistanceToChangePoint || m_lastDistance < distance)
                {
                    curLinePointNum++;
                    m_lastDistance = 100f;
                }
                else
                {
                    m_lastDistance = distance;
                }

                // Once the helper is more than 5 units into the first segment, the controller is
                // disabled so that it cannot block the ride; PlayStropEnd enables it again.
                if (curLinePointNum == 1)
                {
                    if (Vector3.Magnitude(tempTrans.position - m_pointTransList[curLinePointNum - 1].position) > 5) 
                    {
                        m_currentTrans.GetComponent<CharacterController>().enabled = false; 
                    }
                }
            }

            // Past the last point there is nothing left to follow.
            if (curLinePointNum >= m_pointTransList.Count)
                return;

            //调整一下几点参数
            if ((curLinePointNum == m_pointTransList.Count - 1) &&
                GameTargetManager.CreateInstance().GetPlayer().CreatureState == CreatureGameState.CGS_Strop)
            {
                // Reaching the last segment while the player is still in CGS_Strop switches the
                // player to the drop, moves the camera, removes the "handle_wood" prop and resets
                // the pet position.
                EventSys.Instance.AddEventNow(EEventType.MoveCameraState, false);
                GameTargetManager.CreateInstance().GetPlayer().SetCreatureState(CreatureGameState.CGS_Strop_End);
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, (int)DragCamera.DragCamera_StropMove, 7f);

                Transform trans = TortaDorUITools.GetTrans(GameTargetManager.CreateInstance().GetPlayer().transform, "handle_wood");

                if (trans != null)
                {
                    ResourceAdaptImp.Instance.Destroy(RessType.RT_MapElement, "handle_wood", trans.gameObject);
                }

                EventSys.Instance.AddEventNow(EEventType.PetResetPos);
            }

            // The helper moves along the current segment; the start time grows each frame and
            // drives the speed-up in StropOneLine.
            StropOneLine(tempTrans.position, m_pointTransList[curLinePointNum].position, 0, speed);
            startTime += Time.deltaTime;
        }
    }

    // -----------------------------------------------------------------------------------
    // 滑索
    // 起始点为fromVect 终点为toVect 滑索移动速度为speed
    // 说明:tempTrans 是一个静态的参照物，MainPlayer 在滑索路线上前进始终跟随在 tempTrans 
    //      后位移但不能超过 tempTrans 位移量，并先后达到转折点
    //      其中tempTrans 移动的速度 譬如: Vector3.forward * a   a 为速度标量值

    public float startTime = 0f;
    /// <summary>
    /// Index into m_pointTransList of the point being approached; 0 means the route has not been
    /// entered yet.
    /// </summary>
    public int curLinePointNum = 0;

    /// <summary>
    /// Helper transform that leads along the route; the creature copies its rotation.
    /// </summary>
    public Transform tempTrans = null;
    /// <summary>
    /// Moves the helper and the creature one frame toward toVect. The speed and turning mode depend
    /// on whether the helper is still farther from the final point than the last segment's length
    /// minus one.
    /// </summary>
    public void StropOneLine(Vector3 fromVect, Vector3 toVect, int speedRatio, float speed)
    {
        if (tempTrans == null)
            return;

        // 修正静态点反转 保证MainPlayer跟随正常
        Quaternion targetQuaternion = tempTrans.rotation;

        // Only the horizontal part sets the facing, and a segment under about 0.32 units keeps the
        // helper's current rotation.
        Vector3 towardVect = toVect - fromVect;
        towardVect.y = 0; // height no gain
        if (towardVect.sqrMagnitude > 0.1f)
        {
            targetQuaternion = Quaternion.LookRotation(towardVect.normalized);
        }

        float faceSpeed = 0f;
        Vector3 moveTestVector;		// 唯一点位移
        // Far from the end the speed rises as speed + startTime (10 + 2 = 12 after two seconds);
        // turns under 10 degrees close faster, and only turns under 90 degrees happen at all.
        if (Vector3.Magnitude(tempTrans.position - m_pointTransList[m_pointTransList.Count - 1].position) >= Vector3.Magnitude(m_pointTransList[m_pointTransList.Count - 2].position - m_pointTransList[m_pointTransList.Count - 1].position) - 1)
        {
            // 快速接近终点 修正tempTrans 用于对齐角度
            faceSpeed = speed + 1 * startTime;
            Vector3 m_TestDir = tempTrans.TransformDirection(Vector3.forward);
            m_TestDir.y = 0; // height no gain
            float result = Vector3.Dot(m_TestDir.normalized, towardVect.normalized);
            if (result > 0)
            {
                if (Mathf.Abs(Mathf.Acos(result) * Mathf.Rad2Deg) > 10)//角度超过10度使用大角度系数
                {
                    tempTrans.rotation = Quaternion.Slerp(tempTrans.rotation, targetQuaternion, Time.deltaTime);
                }
                else
                {
                    tempTrans.rotation = Quaternion.Slerp(tempTrans.rotation, targetQuaternion, Time.deltaTime * 3 * (1 + 1 * startTime / 100));
                }
            }
        }
        else
        {
            // Near the end, speed is a fixed 8 and the helper turns quickly toward the segment.
            faceSpeed = 8f;
            tempTrans.rotation = Quaternion.Slerp(tempTrans.rotation, targetQuaternion, Time.deltaTime * 20);
        }

        // On inner segments the creature moves along the segment line; on the last it moves along
        // its own facing.
        moveTestVector = m_currentTrans.TransformDirection(Vector3.forward * faceSpeed);
        if (curLinePointNum < m_pointTransList.Count - 1)
        {
            moveTestVector = (m_pointTransList[curLinePointNum].position - m_pointTransList[curLinePointNum - 1].position).normalized * faceSpeed;
        }
        // The creature stops moving within 1 unit of the final point, while the helper keeps
        // going.
        if (Vector3.Magnitude(m_currentTrans.position - m_pointTransList[m_pointTransList.Count - 1].position) > 1f)
        {
            m_currentTrans.rotation = tempTrans.rotation; // 人物角度主动对拢
            m_currentTrans.position += moveTestVector * Time.deltaTime;
        }

        tempTrans.position += tempTrans.TransformDirection(Vector3.forward * faceSpeed) * Time.deltaTime;
    }

    /// <summary>
    /// Moves the parent down by the controller height times the x scale plus 0.5 when getting on,
    /// and up by the same amount when getting off. Example: height 2 and scale 1.5 give 3.5. Calls
    /// must pair or the parent drifts.
    /// </summary>
    public void setHeightWhenStrop(bool isStrop)
    {
        float height = transform.GetComponent<CharacterController>().height * transform.localScale.x + 0.5f;
        if (isStrop)
        {
            transform.parent.localPosition = transform.parent.localPosition + new Vector3(0, -height, 0);
        }
        else
        {
            transform.parent.localPosition = transform.parent.localPosition + new Vector3(0, height, 0);
        }
    }

    private AIController m_aiController;
    private PlayerMonsterAIController m_playerMonsterAIController;
    private RTObjectAI m_rtObjectAI;

    /// <summary>
    /// Looked up on this object only; a null result sends collisions to the other controllers in
    /// HandleMove.
    /// </summary>
    private void InitGetCompent()
    {
        m_aiController = GetComponent<AIController>();
        m_playerMonsterAIController = GetComponent<PlayerMonsterAIController>();
        m_rtObjectAI = GetComponent<RTObjectAI>();
    }

    /// <summary>
    /// 判断下一步是否和碰撞体重叠（触发器除外）
    /// </summary>
    private bool CheckNextPosTriggerCollider(Vector3 pos, Vector3 dir)
    {
        // Casts from the current position along dir for the step length plus one; only non-trigger
        // colliders with the collider box tag count as blocking.
        RaycastHit[] hits_pos = Physics.RaycastAll(m_currentTrans.position, dir, 1 + dir.magnitude);

        if (hits_pos != null)
        {
            for (int i = 0; i < hits_pos.Length; ++i)
            {
                if (hits_pos[i].transform.CompareTag(Constants.COLLDIERBOX_TAG) && !hits_pos[i].transform.GetComponent<Collider>().isTrigger)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 移动方法
    /// </summary>
    /// <param name="pos"></param>
    public void HandleMove(Vector3 pos)
    {
        // Player-like creatures are blocked by monsters tagged enemy or boss and by non-trigger
        // collider boxes; on the SkillIngoreBlock layer nothing is checked.
        if (this is CPlayer || this is CNpcPeople || this is CRTPVPPlayer)
        {
            bool bMove = false;
            Transform tran = null;

            if (m_currentTrans.gameObject.layer != LayerMask.NameToLayer("SkillIngoreBlock"))
            {
                float magnitude = Vector3.Magnitude(pos);
                // The ray starts 1 unit above the feet and reaches one unit past the step.
                RaycastHit[] hits = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1, 0), pos, magnitude + 1);
                for (int i = 0; hits != null && i < hits.Length; ++i)
                {
                    RaycastHit hit = hits[i];

                    // `&&` binds before `||`: either a tagged monster with a CMonster component,
                    // or a non-trigger collider that is tagged as a box or untagged and named
                    // "ColliderBox".
                    if ((hit.transform.CompareTag(Constants.ENEMY_TAG) || hit.transform.CompareTag(Constants.BOSS_TAG)) && hit.transform.GetComponent<CMonster>() != null ||
                        (hit.transform.CompareTag(Constants.COLLDIERBOX_TAG) || hit.transform.CompareTag("Untagged") && hit.transform.name.Contains("ColliderBox")) && !hit.transform.GetComponent<Collider>().isTrigger)
                    {
                        bMove = true;
                        tran = hit.transform;
                        break;
                    }
                }
            }
            
            if (!bMove)
            {
                // The player moves through the CharacterController, so its own collisions apply;
                // NPCs and RT PVP players move the transform directly.
                if (this is CPlayer)
                {
                    m_characterController.Move(pos);
                }
                else
                {
                    m_currentTrans.position += pos;
                }
            }
            else
            {
                if (this is CPlayer)
                {
                    // A blocked player drops the move outside the normal level state in team
                    // dungeons. Otherwise the move itself is dropped too, and only the handling
                    // below changes state.
                    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen &&
                        GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Normal)
                        return;

                    if (m_creatureGameState == CreatureGameState.CGS_Move)
                    {
                        // During country border auto fight the player stops, and a collider box
                        // that is not an RTObject asks the goal system to change movement method.
                        if (RealTimePVPSys.Instance != null && 
                            RealTimePVPSys.Instance.CheckIsCountryBorder() &&
                            TargetSelectSys.EnableAutoFightInCountryBorder)
                        {
                            CreatureState = CreatureGameState.CGS_Idle;
                            if (tran.GetComponent<RTObject>() == null)
                            {
                                if (tran.CompareTag(Constants.COLLDIERBOX_TAG))
                                {
                                    GoalMgrSys.Instance.AddEvent(GoalMessageType.CountryBoardAutoFight_ChangeMoveMethod, GoalMgrSys.GetSelfCtrlGoalKey());
                                    return;
                                }
                            }
                        }
                        else if (AutoAttackSys.instance != null && AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None && !RealTimePVPSys.Instance.CheckIsCountryBorder())
                        {
                            // 自动攻击下遇到方尖碑消失目标 立即设置状态 
                            if (!AutoAttackStateAttack.m_isInSkillAction)
                            {
                                // During auto attack outside the border, unless a skill is
                                // running, the player stops and returns to searching.
                                CreatureState = CreatureGameState.CGS_Idle;
                                AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateSearch);
                            }
                        }
                        else
                        {
                            // 在NavMesh上面的碰撞体，导航内部会有碰撞处理，避免LookingTarget时表现有问题
                            if (SceneManager.Instance != null && SceneManager.Instance.IsSelfNavMove())
                            {
                                // Under self navigation the controller moves through the obstacle
                                // and leaves the collision to the nav mesh.
                                m_characterController.Move(pos);
                                return;
                            }
                        }
                    }
                }
                else if (m_aiController != null)
                {
                    // Blocked NPCs and RT PVP players hand the obstacle to the AIController.
                    m_aiController.HandleHitCollider(tran);
                }
            }
        }
        else if (this is CCardCreture)
        {
            // Card creatures are blocked only by non-trigger collider boxes.
            float magnitude = Vector3.Magnitude(pos);
            RaycastHit[] hits = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1, 0), pos, magnitude + 1);
            bool bMove = false;
            Transform tran = null;
            for (int i = 0; hits != null && i < hits.Length; ++i)
            {
                if (hits[i].transform.CompareTag(Constants.COLLDIERBOX_TAG) && !hits[i].transform.GetComponent<Collider>().isTrigger)
                {
                    bMove = true;
                    tran = hits[i].transform;
                    break;
                }
            }
            // A free move also tells the AIController that nothing was hit.
            if (!bMove)
            {
                m_currentTrans.position += pos;
                if (m_aiController != null)
                    m_aiController.HandleHitCollider();
            }
            else
            {
                if (m_creatureGameState == CreatureGameState.CGS_Move && m_aiController != null)
                {
                    m_aiController.HandleHitCollider(tran);
                }
            }
        }
        else
        {
            // Everything else is also blocked by players when it is a monster or partner, unless
            // its AI is a saboteur.
            float magnitude = Vector3.Magnitude(pos);
            RaycastHit[] hits = Physics.RaycastAll(m_currentTrans.position + new Vector3(0, 1, 0), pos, magnitude + 1);
            bool bMove = false;
            Transform tran = null;
            for (int i = 0; hits != null && i < hits.Length; ++i)
            {
                RaycastHit hit = hits[i];
                if (hit.transform.CompareTag(Constants.COLLDIERBOX_TAG) && !hit.transform.GetComponent<Collider>().isTrigger)
                {
                    bMove = true;
                    tran = hits[i].transform;
                    break;
                }
                else if (hit.transform.CompareTag(Constants.PLAYER_TAG))
                {
                    if ((this is CMonster || this is CPlayerMonster) && !(m_fightLogic is SaboteursAIController))
                    {
                        bMove = true;
                        tran = hits[i].transform;
                        break;
                    }
                }
            }
            // Free moves again report no hit to the AIController.
            if (!bMove)
            {
                m_currentTrans.position += pos;
                if (m_aiController != null)
                {
                    m_aiController.HandleHitCollider();
                }
            }
            else
            {
                // Blocked creatures react only while walking. Guild war battles and team dungeons
                // prefer the player-monster AI, and real-time PVP uses RTObjectAI.
                if (m_creatureGameState == CreatureGameState.CGS_Move)
                {
                    if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                    {
                        if (m_playerMonsterAIController)
                            m_playerMonsterAIController.HandleHitCollider(tran);
                        else
                            m_aiController.HandleHitCollider(tran);
                        return;
                    }
                    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
                    {
                        if (m_playerMonsterAIController)
                            m_playerMonsterAIController.HandleHitCollider(tran);
                        else
                            m_aiController.HandleHitCollider(tran);
                        return;
                    }
                    if (GameState.GetGameType() == GameType.TYPE_RTPVP)
                    {
                        if (m_rtObjectAI != null)
                        {
                            m_rtObjectAI.HandleHitCollider(tran);

                            //车需要额外恢复
                            if (m_rtObjectAI is RTBusinessCarAI)
                            {
                                // A business car is moved anyway after the AI has handled the hit.
                                m_currentTrans.position += pos;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Other modes send the obstacle to the AIController.
                        m_aiController.HandleHitCollider(tran);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 击飞击落起身后动作切换
    /// </summary>
    protected void HandleFloating()
    {
        if (m_animMgr.m_animator != null)
        {
            // Example: with a 1.0 second clip, floating up switches to floating down at 0.7
            // seconds, and floating down switches to standing up at 0.7 seconds.
            AnimatorStateInfo asi = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            //击飞到一定帧播击落动作
            if (m_animMgr.m_currentStateName.Contains("floatingup") && m_animMgr.m_playAnimTime >= asi.length * 0.7f)
            {
                m_animMgr.PlayFloatingDown();
            }

            //击落到一定帧播起身动作
            if (m_animMgr.m_currentStateName.Contains("floatingdown") && m_animMgr.m_playAnimTime >= asi.length * 0.7f)
            {
                m_animMgr.PlayStandUp();
            }
        }
    }

    /// <summary>
    /// States in which walking input is ignored; HandleAnimalMove tests it before moving.
    /// </summary>
    public bool DontControlState()
    {
        return CreatureState == CreatureGameState.CGS_Fight || 
                CreatureState == CreatureGameState.CGS_Death || 
                CreatureState == CreatureGameState.CGS_Attacked || 
                CreatureState == CreatureGameState.CGS_Dodge ||
                CreatureState == CreatureGameState.CGS_Victory ||
                CreatureState == CreatureGameState.CGS_Dizziness ||
                CreatureState == CreatureGameState.CGS_Frozen ||
                CreatureState == CreatureGameState.CGS_Strop ||
                CreatureState == CreatureGameState.CGS_Strop_End ||
                CreatureState == CreatureGameState.CGS_Transfering;
    }

    // 国战专用
    public bool PVPDontControlState()
    {
        // A smaller set for national war: only death, victory, dizziness and freezing block
        // control.
        return CreatureState == CreatureGameState.CGS_Death || CreatureState == CreatureGameState.CGS_Victory ||
                CreatureState == CreatureGameState.CGS_Dizziness || CreatureState == CreatureGameState.CGS_Frozen;
    }

    //被攻击状态
    public bool IsMovingBack()
    {
        // These checks use a strict > 0.1 while HandleHitType moves at >= 0.1, so a value of
        // exactly 0.1 still moves but no longer counts as busy for recovery.
        return m_leftMoveDistance > 0.1f;
    }

    public bool IsRotate()
    {
        return m_leftRotateTime > 0.1f;
    }

    public bool IsIdleRotate()
    {
        return m_leftRotateAbsorbDown > 0.1f;
    }

    public bool IsIdleAdsorptionTime()
    {
        return m_leftAdsorptionTime > 0.1f;
    }

    public bool IsIdleEffectAdsorptionTime()
    {
        return m_leftEffectAdsorptionTime > 0.1f;
    }

    /// <summary>
    /// Covers the spin and the absorb-down pull, which cancel new knockback.
    /// </summary>
    private bool IsInRotateState()
    {
        if (IsRotate() || IsIdleRotate())
        {
            return true;
        }
        return false;
    }


    //boom time
    private static float m_boomTimeBegin;

    //防止死亡开启多个协程
    private bool m_hasStartCoroutine = false;

    //开启boom
    protected void StartBoomTime()
    {
        // Boom time is never used in world boss mode.
        if (GameState.m_currentGameType == GameType.TYPE_WorldBoss)
            return;

        // Attack-city fights sync the boss HP and end the mode instead.
        if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            CGuildWarSys.Instance.SendAttackCitySyncBossHPReq();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.GuildWar_AttackCityGameEnd);
            return;
        }

        // A level that has already ended, failed or timed out does not start boom time again.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
        {
            return;
        }
        if (GameState.m_currentGameType != GameType.TYPE_GuildDestroy)
        {
            // The start time is static, so the player's UpdateBoomTime sees the time set by
            // whichever creature died; slow motion is 10% speed.
            m_boomTimeBegin = Time.realtimeSinceStartup;
            Time.timeScale = 0.1f;
            fty.AddEventNow(EEventType.MoveCamera, "boss_siwang", false);
            EventSys.Instance.AddEventNow(EEventType.BossDieBoomTime, true);
        }

        // In non-PVP fights, the remaining focused normal monsters are counted as kills and may
        // drop at this creature's position, then the focus list is emptied.
        if (!m_fightLogic.m_isPVP)
        {
            //遇到boss死亡取消自动拾取装备
            List<GameObject> monsterLs = CAutoFocusTarget.m_monsterTarget.GetTargetList();
            for (int i = 0; i < monsterLs.Count; ++i)
            {
                GameObject monster = monsterLs[i];
                CreatureData creatureData = monster.GetComponent<Creature>().m_creatureData;
                CMonster cMonster = monster.GetComponent<CMonster>();
                if (cMonster != null && !cMonster.IsSkillCallEnemy())
                {
                    if ((creatureData as MonsterData).m_quality < Constants.BOSS_MIN_QUALITY && GameRoot.GetGameSystem<CFightInfoSys>().addKillMonsterID((creatureData as MonsterData).m_ID, type == PointType.PT_HideMonster))
                    {
                        GameRoot.GetGameSystem<DropItemsMgr>().CheckDrop((creatureData as MonsterData).m_ID, (creatureData as MonsterData).m_level, this.m_currentTrans.position);
                    }
                }
            }
            CAutoFocusTarget.m_monsterTarget.Clear();	// 玩家死亡时自动化战斗会进入流程清场

            if (GameState.GetGameType() == GameType.TYPE_ActivityExp)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ShowKillMonsterNum);
            }

            // The complete state is what UpdateBoomTime waits for.
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);

            //全明星讨伐boss模式，boss血量全无时调用victory后把本方血量发给对方
            if (GameState.GetGameType() == GameType.TYPE_GuildKillBoss || GameState.GetGameType() == GameType.TYPE_GuildAttackCity || GameState.GetGameType() == GameType.TYPE_GuildDestroy)
            {
                GameRoot.GetGameSystem<CFightInfoSys>().SetDamageToBossHP(GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel().m_BossRemainHP);
            }

            //常规增加怪物掉落物（包括杀死所有怪物的被动技能随机增加怪物掉落道具）
            GameRoot.GetGameSystem<CFightInfoSys>().HandleTimeForVictoryNow();
        }
        else
        {
            // PVP only marks the level complete.
            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
        }
    }

    //boom时间到检查
    protected void UpdateBoomTime()
    {
        // Only the local side's CPlayer runs the countdown.
        if (!(this is CPlayer) || (m_fightLogic != null && m_fightLogic.m_isPVP && type == PointType.PT_PlayerEnemy))
            return;

        if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
            return;

        // In non-world-boss modes the victory coroutine starts once per creature, guarded by
        // m_hasStartCoroutine.
        if (GameState.GetGameType() != GameType.TYPE_WorldBoss)
        {
            if (m_hasStartCoroutine)
                return;

            // Real time is used because time is slowed; example: begin at 100.0, fires at 104.0.
            // Guild destroy never sets the begin time, so the check uses the last stored value,
            // which is 0 until some boom sets it.
            if (4 - (Time.realtimeSinceStartup - m_boomTimeBegin) <= 0)
            {
                m_hasStartCoroutine = true;
                // Normal time resumes before the coroutine, so its three-second wait runs at
                // normal speed.
                Time.timeScale = 1f;
                StartCoroutine("DelayShowVictory");
            }
        }
    }

    /// <summary>
    /// Ends the boom, lets a boss-death plot play out, hides the fight window, destroys the
    /// remaining focused monsters and enters victory, which UpdateAnim turns into the victory clip.
    /// </summary>
    IEnumerator DelayShowVictory()
    {
        yield return new WaitForSeconds(3f);
        EventSys.Instance.AddEventNow(EEventType.BossDieBoomTime, false);

        if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            if (!m_fightLogic.m_isPVP)
                EventSys.Instance.AddEventNow(EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_BossDie);

            // Polls every 0.1 seconds until no plot is playing.
            while ( CPlotSys.Instance.CheckIsPlayingPlot() )
            {
                yield return new WaitForSeconds(0.1f);
            }


            if (m_fightLogic.m_isPVP)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, false, 0);
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, false, 0);
            }
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, false, 0);
        }
        
        // Destroys the objects that are still listed for auto-focus.
        List<GameObject> monsterLs = CAutoFocusTarget.m_monsterTarget.GetTargetList();
        for (int i = 0; i < monsterLs.Count; ++i)
        {
            ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, monsterLs[i]);
        }

        // Entering victory makes UpdateAnim start the victory clip, whose end callback opens the
        // level end window.
        CreatureState = CreatureGameState.CGS_Victory;
    }

    private void ShowLevelEndWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, false, 0);
        // PVP shows nothing here apart from hiding chat.
        if (!m_fightLogic.m_isPVP)
        {
            FightType fightType = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
            // Activity fights use the money victory window; team dungeons show the PVP result
            // window; real-time PVP shows the level end window.
            switch (fightType)
            {
                case FightType.TYPE_Activity_Money:
                case FightType.TYPE_Activity_Equip:
                case FightType.TYPE_Activity_Protect_Girl:
                case FightType.TYPE_Activity_Exp:
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_victory_ui_window, RessType.RT_FightWindow, true);
                    break;
                default:
                    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_result_ui_window, RessType.RT_FightWindow, true, 100);
                    }
                    else if (RealTimePVPSys.Instance.CheckIsRTPVPState())
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, true, 1);
                    }
                    else
                    {
                        // Other fights clear the value drops and let CFightInfoSys show its own
                        // window.
                        GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
                        GameRoot.GetGameSystem<CFightInfoSys>().showLevelEndWindow();
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Rebuilds the list after the model's children change.
    /// </summary>
    public void UpdateHighLightList()
    {
        m_highLightList.Clear();
        InitHighLightList();
    }

    public void InitHighLightList()
    {
        ShaderController[] highLights = transform.GetComponentsInChildren<ShaderController>();
        for (int i = 0; i < highLights.Length; ++i)
        {
            // Duplicates are skipped so that repeated calls do not flash the same shader twice.
            if (!m_highLightList.Contains(highLights[i]))
            {
                m_highLightList.Add(highLights[i]);
            }
        }
    }

    protected virtual void OpenHighLight()
    {
        // When the guard HP title is shown, hits do not flash or spawn hit effects.
        if (CountryWarSys.Instance != null && CountryWarSys.Instance.CheckShowGuardHPTitle(true))
            return;

        for (int i = 0; i < m_highLightList.Count; ++i)
        {
            m_highLightList[i].HightLightOn();
        }

        // Hit effects play only when the attack names one; stone-like AIs use a fixed stone
        // effect.
        if (!string.IsNullOrEmpty(m_currAttackedInfo.m_attInfo.m_hitFx))
        {
            if (m_fightLogic is SealTombStoneAIController)
            {
                AddFx("fx_shitouhit_effect", 0.5f, TortaDorUITools.GetTrans(m_currentTrans, "fyt_stone_hushi_01"), Vector3.zero);
            }
            else if (m_fightLogic is BeautyGrilBrokenAIController)
            {
                AddFx("fx_shitouhit_effect", 0.5f, m_currentTrans, new Vector3(0, 1f, 0));
            }
            else if (m_fightLogic is DragonAIController)
            {
                // Dragons attach the effect to a named bone and show nothing when it is missing.
                Transform boneTran = TortaDorUITools.GetTrans(m_currentTrans, "Bone073asd");
                if (boneTran != null)
                {
                    AddFx(m_currAttackedInfo.m_attInfo.m_hitFx, 0.5f, boneTran, Vector3.zero);
                }
            }
            else
            {
                // Other creatures use the spine bone "Bip001 Spine1"; without it no effect
                // appears.
                Transform trans = TortaDorUITools.GetTrans(m_currentTrans, "Bip001 Spine1");
                if (trans != null)
                {
                    AddFx(m_currAttackedInfo.m_attInfo.m_hitFx, 0.5f, trans, Vector3.zero);
                }
            }
        }
    }

    protected void TurnOffHighLight()
    {
        for (int i = 0; i < m_highLightList.Count; ++i)
        {
            m_highLightList[i].HightLightDown();
        }
    }

    /// <summary>
    /// Spawns a skill item effect, places it relative to the parent and then detaches it unless
    /// follow is true, so by default it stays in world space. It returns null when the asset is
    /// missing.
    /// </summary>
    public AttackItemCtrl AddFx(string name, float time, Transform parent, Vector3 postion = default(Vector3), bool follow = false)
    {
        GameObject monster = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never) as GameObject;
        if (monster == null)
        {
            return null;
        }
        monster.SetActive(true);
        Transform itemTrans = monster.transform;
        // Parenting first lets the local position and rotation be relative to the parent.
        itemTrans.parent = parent;
        itemTrans.localPosition = postion;
        itemTrans.localEulerAngles = Vector3.zero;

        if (!follow) itemTrans.parent = null;

        TortaDorTools.SetActive(monster, true);
        AttackItemCtrl atkItemCtrl = itemTrans.GetComponent<AttackItemCtrl>();
        if (atkItemCtrl == null)
            atkItemCtrl = monster.AddComponent<AttackItemCtrl>();
        // AttackItemCtrl is given the lifetime; one is added if the prefab has none.
        atkItemCtrl.Init(null, time);
        return atkItemCtrl;
    }

    //PeerlessTime
    public bool m_isPeerlessTime = false;		//无双状态
    /// <summary>
    /// Speed saved when peerless begins and restored at the end only for a creature that is moving.
    /// </summary>
    public float m_lastSpeed = 0;
    protected bool m_isQTEState;
    /// <summary>
    /// Enemy-side creatures, and the player during friend help, are frozen with their speed saved
    /// and fog turned off.
    /// </summary>
    private void HandPeerless(bool friendHelp = false)
    {
        if (this is CMonster || this is CNpcPeople || this is CCardCreture || this is CPlayerMonster || this is CTrapCreature || (friendHelp && this is CPlayer))
        {
            m_isPeerlessTime = true;
            //暂停动画，速度为0
            m_animMgr.m_animator.speed = 0;
            m_lastSpeed = m_speed;
            m_speed = 0;
            RenderSettings.fog = false;
        }

        // During friend help the player is reset to idle with its skill interrupted, its debuffs
        // cleared, and a saved speed of 0.
        if (friendHelp && this is CPlayer)
        {
            CreatureState = CreatureGameState.CGS_Idle;
            m_fightLogic.m_isSkillInterrupt = true;
            m_fightLogic.m_currAttInfoList.Clear();
            m_fightLogic.ClearAttack(false);
            m_lastSpeed = 0;


            CBuffSys.Instance.ClearCreatureDeBuff(this);
        }

        // Monsters switch to the dissolve render queue.
        if (this is CMonster)
        {
            m_fightLogic.HandleMeshDisappear(true, (int)RenderQueueManager.RenderQueue.Dissolve);
        }
    }

    /// <summary>
    /// Unfreezes the same creature kinds and always includes CPlayer; the speed comes back only for
    /// creatures still in CGS_Move.
    /// </summary>
    private void HandPeerlessEnd(bool friendHelp = false)
    {
        if (this is CMonster || this is CNpcPeople || this is CCardCreture || this is CPlayerMonster || this is CTrapCreature ||
            this is CPlayer)
        {
            m_isPeerlessTime = false;
            m_animMgr.m_animator.speed = 1;
            if (CreatureState == CreatureGameState.CGS_Move)
            {
                m_speed = m_lastSpeed;
            }

            if (this is CMonster)
            {
                m_fightLogic.HandleMeshDisappear(true, (int)RenderQueueManager.RenderQueue.Dissolve);
            }

            // The player's ClearMeshDisapper event makes every creature reset both render queues
            // through its Start handler.
            if (this is CPlayer)
            {
                EventSys.Instance.AddEventNow(EEventType.ClearMeshDisapper);
            }

            m_fightLogic.HandleMeshDisappear(true, (int)RenderQueueManager.RenderQueue.Default);
            RenderSettings.fog = true;
        }
    }

    /// <summary>
    /// A frozen enemy hit during peerless gets animator speed 1 so that the hit clip plays, and its
    /// skill and knockback are cancelled. World boss mode and cutscenes are left alone.
    /// </summary>
    private void HandleAttackedWhenPeerless()
    {
        if (GameState.m_currentGameType == GameType.TYPE_WorldBoss || CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }

        if (((this is CMonster || this is CPlayerMonster ) && m_isPeerlessTime) ||
            (this is CNpcPeople && m_isPeerlessTime))
        {
            m_fightLogic.m_isSkillInterrupt = true;
            m_fightLogic.m_currAttInfoList.Clear();
            m_fightLogic.ClearAttack(false);
            m_leftMoveDistance = 0;
            m_animMgr.m_animator.speed = 1;
        }
    }

    /// <summary>
    /// When such a creature recovers from the hit, the animator is stopped again.
    /// </summary>
    private void HandleAttackedEndWhenPeerless()
    {
        if (((this is CMonster || this is CPlayerMonster) && m_isPeerlessTime) || 
            (this is CNpcPeople && m_isPeerlessTime))
        {
            m_animMgr.m_animator.speed = 0;
        }
    }

    /// <summary>
    /// Draws a value between the Float0 and Float1 constants and succeeds when it is at or below
    /// rate.
    /// </summary>
    private bool IsInRate(float rate)
    {
        if (UnityEngine.Random.Range((float)(ConstantNumValue.Float0.m_value), (float)(ConstantNumValue.Float1.m_value)) <= rate)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the named creature adds the QTE marker, and not while a plot is playing.
    /// </summary>
    private void HandleQTEStart(Creature creature)
    {
        if (this == creature)
        {
			if (CPlotSys.Instance.CheckIsPlayingPlot())
				return;

            GameObject markerObject = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_qte_tishi_juese_01", RessStorgeType.RST_Never) as GameObject;
            if (markerObject != null)
            {
                Transform markerTrans = markerObject.transform;
                // The marker sits 0.7 above the collider height times the y scale. Example: height
                // 2 and scale 1.5 give 3.7 above the feet.
                float boxCollHeight = collider.bounds.size.y;
                float scale = transform.localScale.y;
                float realHeight = boxCollHeight * scale;
                Vector3 postion = new Vector3(transform.position.x, transform.position.y + realHeight + 0.7f, transform.position.z);
                markerTrans.position = postion;
                markerTrans.localEulerAngles = Vector3.zero;

                // The marker is parented to the creature after being placed, so it follows it.
                markerTrans.parent = m_currentTrans;
                TortaDorTools.GetOrAddComponent<EffectController>(markerObject).Init(this);
                WindowRoot.SetLayer(markerObject, LayerMask.NameToLayer("Enemy"));
                NGUITools.SetActive(markerObject, true);

                // Each particle system gets a RenderQueueController.
                ParticleSystem[] particleList = markerObject.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < particleList.Length; ++i)
                {
                    if (particleList[i].gameObject != null)
                    {
                        TortaDorTools.GetOrAddComponent<RenderQueueController>(particleList[i].gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// When this creature is the QTE target, the attacking player's data handles its rage; the
    /// attacker's data must be PlayerData.
    /// </summary>
    private void HandleQTEAttacked(Creature playerCreature, Creature creature)
    {
        if (creature == this)
        {
            (playerCreature.m_creatureData as PlayerData).DealRageWhenQte();
        }
    }
    
    public Transform GetCurrentTransform()
    {
        return m_currentTrans;
    }

    /// <summary>
    /// Timer-condition buffs whose id matches are applied to this creature only.
    /// </summary>
    private void HandleTriggerCallCardBuff(Creature creature, int id)
    {
        if (this == creature)
        {
            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                BuffData buffObj = m_initBuffList[i];
                if (CBuffSys.Instance.IsInCondition(buffObj.m_buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_Timer, this) && buffObj.m_buff.m_id == id)
                {
                    AddTriggerTempBuff(buffObj, this, this, this, this, BuffCauseType.None);
                }
            }
        }
    }



    #region 触发buff

    /// <summary>
    /// Runs on every creature for every hit broadcast; only the attacker continues.
    /// </summary>
    private void HandleHitBuffEvt(Creature attCreature, Creature defCreature)
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        if (attCreature == this)
        {
            if (m_fightLogic != null)
            {
                // Player controllers retarget onto the defender, and an RTPVPPlayerController
                // stops before any buffs.
                if (m_fightLogic is PlayerController)
                {
                    //修改锁定目标（狼人之类的 逻辑）
                    m_fightLogic.ChangeLockTargetType(defCreature, false);
                }
                else if (m_fightLogic is RTPVPPlayerController)
                {
                    return;
                }

                // 国战状态变更
                if (RealTimePVPSys.Instance.CheckIsCountryBorder() && m_rid == CPlayer.Instance.m_rid
                    && m_fightLogic.m_fightState == FightState.Leisure)
                {
                    // The local player's first hit on the border switches it to fighting, points
                    // its pet at the target and posts a chat line.
                    m_fightLogic.m_fightState = FightState.Fight;

                    string strInfo = TextData.GetText(EnumText.CountryBorderInFightState);
                    PetSys.Instance.NotifyPetSetTarget(m_rid, defCreature, true);
                    CChatSys.Instance.AddChatSystemChannelInfo(strInfo);
                }
            }

            // Hook for subclasses to break stealth when attacking.
            TriggerAttackInterruptStealth();

            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                BuffData buffObj = m_initBuffList[i];
                // Only buffs carried by this creature fire.
                if (buffObj.m_carrierCreature != this) continue;

                Creature cer = this;
                Creature tagCre = this;
                Creature fromCre = this;
                // An effect target of 1 means the buff lands on the defender.
                if (buffObj.m_buff.m_effectTarget == 1)
                    tagCre = defCreature;

                if (CBuffSys.Instance.IsInCondition(buffObj.m_buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_HitRate, tagCre))
                {
                    AddTriggerTempBuff(buffObj, this, cer, tagCre, fromCre);
                }
            }
        }
    }

    public virtual void TriggerAttackInterruptStealth()
    {

    }

    /// <summary>
    /// Broadcasts the hit so the attacker's HandleHitBuffEvt runs, then fires this creature's own
    /// HitMe buffs, aimed at the attacker when the effect target is 1.
    /// </summary>
    protected void SendHitBuffEvt(CAttackedInfo currAttackedInfo)
    {
        fty.AddEventNow(EEventType.TiggerHitBuff, currAttackedInfo.m_AttackerCreature, this);

        // Being hit also moves the local border player into fight state.
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && m_fightLogic != null && m_rid == CPlayer.Instance.m_rid
            && m_fightLogic.m_fightState == FightState.Leisure)
        {
            m_fightLogic.m_fightState = FightState.Fight;

            string strInfo = TextData.GetText(EnumText.CountryBorderInFightState);
            PetSys.Instance.NotifyPetSetTarget(m_rid, currAttackedInfo.m_AttackerCreature, true);
            CChatSys.Instance.AddChatSystemChannelInfo(strInfo);
        }

        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (m_initBuffList[i].m_carrierCreature != this) continue;
            CBuff buff = m_initBuffList[i].m_buff;
            Creature cer = this;
            Creature tagCre = this;
            Creature fromCre = this;
            if (buff.m_effectTarget == 1)
                tagCre = currAttackedInfo.m_AttackerCreature;

            if (CBuffSys.Instance.IsInCondition(buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_HitMe, tagCre))
            {
                AddTriggerTempBuff(m_initBuffList[i], this, cer, tagCre, fromCre);
            }
        }
    }

    /// <summary>
    /// Fires this creature's own buffs with the Attacking condition, each applied to itself.
    /// </summary>
    public void HandleTriggeredAttackBuff()
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        for (int i = 0; i < m_initBuffList.Count; i++)
        {
            if (m_initBuffList[i].m_carrierCreature != this) continue;
            CBuff buff = m_initBuffList[i].m_buff;
            if (CBuffSys.Instance.IsInCondition(buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_Attacking, this))
            {
                AddTriggerTempBuff(m_initBuffList[i], this, this, this, this);
            }
            
        }
    }

    /// <summary>
    /// Runs two frames after damage and fires the HPMinus buffs carried by this creature.
    /// </summary>
    protected void HandleTriggerHPBuff()
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            if (m_initBuffList[i].m_carrierCreature != this) continue;
            CBuff buff = m_initBuffList[i].m_buff;
            if (CBuffSys.Instance.IsInCondition(buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_HPMinus, this))
            {
                AddTriggerTempBuff(m_initBuffList[i], this, this, this, this, BuffCauseType.None);
            }
        }
    }

    /// <summary>
    /// Fires HPModified buffs when HP has moved by at least one condition step since the last
    /// firing.
    /// </summary>
    public void HandleTriggerHPModifiedBuff(Creature creature)
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        if (this != creature)
            return;

        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            BuffData buffObj = m_initBuffList[i];
            CBuff buff = buffObj.m_buff;

            if (CBuffSys.Instance.IsInCondition(buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_Modified, this))
            {
                // Ratio of current to maximum HP.
                float vlaue = (float)(creature.m_creatureData.m_currentHP / m_creatureData.m_maxHP);
                if (Mathf.Abs(vlaue - buffObj.m_currentEffectValue) >= CBuffSys.Instance.GetConditionValue(buff,(int)CBuffSys.CBuffConditionType.CBCT_Modified))
                {
                    buffObj.m_lastEffectValue = buffObj.m_currentEffectValue;
                    // The stored value is rounded to the nearest step. Example: step 0.1 and ratio
                    // 0.46 give (int)(4.6 + 0.5) = 5, so 0.5.
                    buffObj.m_currentEffectValue = CBuffSys.Instance.GetConditionValue(buff, (int)CBuffSys.CBuffConditionType.CBCT_Modified) * (int)((vlaue / CBuffSys.Instance.GetConditionValue(buff, (int)CBuffSys.CBuffConditionType.CBCT_Modified)) + 0.5f);
                    AddTriggerTempBuff(buffObj, this, this, this,this,BuffCauseType.None);
                }
            }
        }
    }

    /// <summary>
    /// The attacker fires its HitCrit buffs, with the condition checked for the chosen target.
    /// </summary>
    private void HandleCritBuffEvt(Creature attCreature, Creature defCreature)
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        if (attCreature == this)
        {
            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                BuffData buffObj = m_initBuffList[i];
                if (buffObj.m_carrierCreature != this) continue;
                Creature cer = this;
                Creature tagCre = this;
                if (buffObj.m_buff.m_effectTarget == 1)
                    tagCre = defCreature;
                if (CBuffSys.Instance.IsInCondition(buffObj.m_buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_HitCrit, tagCre))
                {
                    AddTriggerTempBuff(buffObj, this, cer, tagCre, this);
                }
            }
        }
    }

    /// <summary>
    /// The defender broadcasts the crit and fires its AttackCrit buffs; the condition is checked
    /// for this creature while the buff lands on tagCre.
    /// </summary>
    public void SendCritBuffEvt(CAttackedInfo currAttackedInfo)
    {
        fty.AddEventNow(EEventType.TriggetCritBuff, currAttackedInfo.m_AttackerCreature, this);

        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            BuffData buffObj = m_initBuffList[i];
            if (buffObj.m_carrierCreature != this) continue;
            Creature tagCre = this;
            if (buffObj.m_buff.m_effectTarget == 1)
                tagCre = currAttackedInfo.m_AttackerCreature;
            if (CBuffSys.Instance.IsInCondition(buffObj.m_buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_AttackCrit, this))
            {
                AddTriggerTempBuff(buffObj, this, this, tagCre, this);
            }
        }
    }

    /// <summary>
    /// 到达某个时间后触发buff
    /// </summary>
    /// <param name="targetCreature"></param>
    private void HandleTimeReachBuff(Creature targetCreature)
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        // Only the named creature acts, and buffs are fired whatever their carrier.
        if (this != targetCreature) return;
        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            BuffData buffObj = m_initBuffList[i];
            // Buffs without the online condition are skipped.
            if (!CBuffSys.Instance.IsInCondition(buffObj.m_buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_OnLine, this)) continue;
            AddTriggerTempBuff(buffObj, this, this, this, this);
        }
    }

    /// <summary>
    /// The attacker fires HitDodge buffs, with the condition checked for itself.
    /// </summary>
    private void HandleDodgeBuffEvt(Creature attCreature, Creature defCreature)
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        if (attCreature == this)
        {
            for (int i = 0; i < m_initBuffList.Count; ++i)
            {
                BuffData buffObj = m_initBuffList[i];
                if (buffObj.m_carrierCreature != this) continue;
                Creature tagCre = this;
                if (buffObj.m_buff.m_effectTarget == 1)
                    tagCre = defCreature;
                if (CBuffSys.Instance.IsInCondition(buffObj.m_buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_HitDodge, this))
                {
                    AddTriggerTempBuff(buffObj, this, this, tagCre, this);
                }
            }
        }
    }

    /// <summary>
    /// The defender broadcasts the dodge and fires DodgeHit buffs, aimed at the attacker when the
    /// effect target is 1.
    /// </summary>
    public void SendDodgeBuffEvt(CAttackedInfo currAttackedInfo)
    {
        fty.AddEventNow(EEventType.TriggerDodgeBuff, currAttackedInfo.m_AttackerCreature, this);

        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            BuffData buffObj = m_initBuffList[i];
            if (buffObj.m_carrierCreature != this) continue;
            Creature tagCre = this;
            if (buffObj.m_buff.m_effectTarget == 1)
                tagCre = currAttackedInfo.m_AttackerCreature;
            if (CBuffSys.Instance.IsInCondition(buffObj.m_buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_DodgeHit, tagCre))
            {
                AddTriggerTempBuff(buffObj, this, this, tagCre, this);
            }
        }
    }

    /// <summary>
    /// Fires HPChange buffs on every creature for each HP return broadcast.
    /// </summary>
    private void HandleTriggerHPReturn()
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() && this is CRTPVPPlayer)
            return;

        for (int i = 0; i < m_initBuffList.Count; ++i)
        {
            BuffData buffObj = m_initBuffList[i];
            if (CBuffSys.Instance.IsInCondition(buffObj.m_buff.mConditions, (int)CBuffSys.CBuffConditionType.CBCT_HPChange, this))
            {
                AddTriggerTempBuff(buffObj, this, this, this, this);
            }
        }
    }
#endregion

    /// <summary>
    /// Collects the non-zero buff ids named by the attack and adds them to this creature, caused by
    /// damage.
    /// </summary>
    protected void TriggerDamageBuff(CAttackedInfo currAttackedInfo)
    {
        List<CDamageInfo.TriggerBuff> buffIdList = currAttackedInfo.m_attInfo.mTriggerBuffList;
        List<int> buffList = new List<int>();

        for (int i = 0; i < buffIdList.Count; i++)
        {
            CDamageInfo.TriggerBuff triggerBuff = buffIdList[i];
            if (triggerBuff.m_id != 0)
                buffList.Add(triggerBuff.m_id);
        }

        // Attacks with no buffs return before the pet substitution below.
        if (buffList.Count == 0)
            return;

        //PetCreature类型是不分攻守双方 所以无论是PetCreature攻击还是被攻击需要转到到PetCreature的父类上
        if (currAttackedInfo.m_AttackerCreature is PetCreature)
        {
            PetCreature petCreature = currAttackedInfo.m_AttackerCreature as PetCreature;
            // This changes the shared attack info, so later steps for this hit see the master as
            // attacker.
            currAttackedInfo.m_AttackerCreature = petCreature.m_masterCreature;
        }

        CBuffSys.Instance.AddBuffToBuffSys(buffList, this, BuffCauseType.Damage, currAttackedInfo.m_attInfo, currAttackedInfo.m_AttackerCreature);
    }
    
    /// <summary>
    /// Empty in this class; buff triggers do nothing unless a subclass overrides it.
    /// </summary>
    protected virtual void AddTriggerTempBuff(BuffData buffObj, Creature selfCre, Creature carrierCre, Creature targetCre, Creature fromCre, BuffCauseType causeType = BuffCauseType.None)
    {
        
    }

    /// <summary>
    /// Removes every buff with this id that came from a skill.
    /// </summary>
    public void RemoveSkillBuffById(int id)
    {
        for (int i = 0; i < m_initBuffList.Count;i++ )
        {
            if (m_initBuffList[i].m_buff.m_id == id &&m_initBuffList[i].m_buff.m_triggerSkillId != 0)
            {
                m_initBuffList.Remove(m_initBuffList[i]);
                // Stepping the index back keeps the next item from being skipped after a removal.
                // Example: two neighbouring matches are both removed.
                i--;
            }
        }
    }

    /// <summary>
    /// End of the disappear clip: destroy the prefab and remove the creature from the target lists.
    /// </summary>
    private void PlayDisapearEnd()
    {
        ResourceAdaptImp.Instance.Destroy(RessType.RT_MonsterPrefab, m_currentTrans.gameObject);
        GameTargetManager.CreateInstance().erase(key);
        CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);
    }

    #region 新手引导 第一个剧情玩家 设置到指定位置
    /// <summary>
    /// In the tutorial, a pending teleport trigger moves the player before the victory clip.
    /// </summary>
    public void SetPlayerBeforePlayAnim()
    {
        if (SceneTriggerSys.Instance.HasTriggerByType((int)CPlotTrigger.SubType.TeleportPlayerPos, 0) && this is CPlayer)
        {
            EventSys.Instance.AddEventNow(EEventType.TriggerMovePlayerPos);
        }
    }

    #endregion



    /// <summary>
    /// Applies a server damage result: optional revival buff, then the HP value, then HP bar and UI
    /// updates.
    /// </summary>
    public void SyncDamage(Creature attCreture, DamageInfo di)
    {
        if (di.relive != 0)
        {
            CBuffSys.Instance.AddSyncBuff(di.relive, this);
        }

        m_creatureData.SetValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total, di.curHP, AttrChangeType.Attack);

        CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
        if (data != null)
        {
            data.m_createLoadingController.SendUpdateHPMessage();

            // The local player at zero HP who is not yet dead is reported as a death.
            if (data.m_rid == CAccMgr.Instance.RID && di.curHP <= 0
                && data.m_player.CreatureState != CreatureGameState.CGS_Death)
            {
                EventSys.Instance.AddEventNow(EEventType.RTBattle_AddDeathPeople, data.m_rid);
            }

            if (attCreture != null)
            {
                // The attacker's invisibility ends when its hit is synced.
                CRTPVPPlayerData playerPvpData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(attCreture.m_rid);

                if (playerPvpData != null && playerPvpData.Invisible)
                {
                    playerPvpData.Invisible = false;
                }
            }
        }

        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);

    }

    /// <summary>
    /// Sets HP from the server; exactly 0 reports a death whatever the current state.
    /// </summary>
    public void SyncHp(Creature attCreture, long hp)
    {
        m_creatureData.SetValue(CreatureAttributeType.CurrentHP, CreatureAttributeValueType.Total, hp, AttrChangeType.Attack);

        CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(m_rid);
        if (data != null)
        {
            data.m_createLoadingController.SendUpdateHPMessage(); 
            if (hp == 0)
            {
                EventSys.Instance.AddEventNow(EEventType.RTBattle_AddDeathPeople, data.m_rid);
            }
        }

        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, true);
    }

    /// <summary>
    /// Applies a server attribute change, with an optional revival buff first.
    /// </summary>
    public void SyncBuffChangeAttr(AttrChangedInfo aci)
    {
        if (aci.relive != 0)
        {
            CBuffSys.Instance.AddSyncBuff(aci.relive, this);
        }
        m_creatureData.SetValue((CreatureAttributeType)aci.attrType, (CreatureAttributeValueType)aci.valueType, aci.curValue, AttrChangeType.None);
    }

    /// <summary>
    /// Uses the local player's equipment; subclasses override it for other creatures.
    /// </summary>
    public virtual float GetCurrentWeaponAttackDistance()
    {
        return EquipSys.Instance.GetCurrentWeaponAttackDistance();
    }

    /// <summary>
    /// 触发受击顿帧
    /// </summary>
    protected void TriggerPauseFrame(CAttackedInfo attackedInfo)
    {
        // Hit-stop is off in world boss, team dungeon and both PVP modes.
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss ||
            GameState.GetGameType() == GameType.TYPE_TeamFuBen ||
            GameState.GetGameType() == GameType.TYPE_RTPVP ||
            GameState.GetGameType() == GameType.TYPE_PVP)
        {
            return;
        }

        // Attacks with a pause time under float.Epsilon do not pause.
        if (attackedInfo == null || attackedInfo.m_attInfo.mPauseFrameTime < float.Epsilon)
            return;

        // The attacker is paused, not the creature that was hit, and only when it is not already
        // paused.
        Creature target = attackedInfo.m_AttackerCreature;
        if (target != null && !target.IsPauseFrameState())
        {
            target.OnPauseFrame(attackedInfo.m_attInfo.mPauseFrameTime, attackedInfo.m_skillId);
        }
    }

    /// <summary>
    /// Set by OnPauseFrame and cleared by UpdatePauseFrame.
    /// </summary>
    private bool isPauseFrameState = false;
    /// <summary>
    /// Remaining pause time in seconds.
    /// </summary>
    private float mPauseFrameTime = 0;
    /// <summary>
    /// Animator speed saved before the pause and restored after it.
    /// </summary>
    private float mPauseFrameAnimSpeed = 1f;
    private const float PauseFrameShakeCamera = 0.5f;

    public bool IsPauseFrameState()
    {
        return isPauseFrameState;
    }

    /// <summary>
    /// Stops the animator for the duration and shakes the camera at strength 0.5. Example: 0.1
    /// seconds at 60 frames per second holds about six frames.
    /// </summary>
    public void OnPauseFrame(float duration, int skilid = 0)
    {
        isPauseFrameState = true;
        mPauseFrameTime = duration;
        // The saved speed is put back when the pause ends.
        mPauseFrameAnimSpeed = m_animMgr.m_animator.speed;
        m_animMgr.m_animator.speed = 0;

        EventSys.Instance.AddEventNow(EEventType.PauseFrame, duration, skilid);
        EventSys.Instance.AddEventNow(EEventType.ShakeCamera, duration, PauseFrameShakeCamera);
    }

    /// <summary>
    /// Counts the pause down with Update and restores the animator when it runs out or the level
    /// completes.
    /// </summary>
    public void UpdatePauseFrame()
    {
        if (isPauseFrameState)
        {
            mPauseFrameTime -= Time.deltaTime;
            // The end event is raised once when time runs out.
            if (mPauseFrameTime < float.Epsilon)
            {
                isPauseFrameState = false;
                m_animMgr.m_animator.speed = mPauseFrameAnimSpeed;
                EventSys.Instance.AddEventNow(EEventType.PauseFrameEnd);
            }

            // 战斗胜利 正常播放动画
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
            {
                // Victory ends any pause immediately and clears the remaining time.
                isPauseFrameState = false;
                mPauseFrameTime = 0;
                m_animMgr.m_animator.speed = mPauseFrameAnimSpeed;
                EventSys.Instance.AddEventNow(EEventType.PauseFrameEnd);
            }
        }
    }

    /// <summary>
    /// True only for a player in world boss mode with attack info; such hits pass the elude flag to
    /// the damage calculation and leave HP unchanged.
    /// </summary>
    private bool IsWorldBossElude(CAttackedInfo info)
    {
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss && info != null && this is CPlayer)
        {
            return true;
        }
        return false;
    }

    /*
        是否主城准备中
    */
    public bool IsCountryPreparing()
    {
        // Same value as CountryPreparing.
        return m_country_isPreparing;
    }

    /// <summary>
    /// Seconds counted so far, compared in milliseconds.
    /// </summary>
    private float m_country_prepareTime = 0;
    protected bool m_country_isPreparing = false;
    /// <summary>
    /// The active preparation type; a new type ends the old preparation first.
    /// </summary>
    public int m_country_prepareType = 0;

    /// <summary>
    /// Every buff trigger handler scans this list, and InitResurrectBuff reads it to count
    /// revivals.
    /// </summary>
    public List<BuffData> m_initBuffList = new List<BuffData>();                   //创建角色时所带的buff

    /// <summary>
    /// Names for CGS_RandomAnimal; Start resets it to a single "standby".
    /// </summary>
    protected List<string> m_randomAninLs = new List<string>();
    protected string m_curRandomAnimalName = "";

    /// <summary>
    /// Key used to erase the creature from GameTargetManager; -1 until set.
    /// </summary>
    public int key = -1;

    /// <summary>
    /// Filled by attackers through AttInfoList and drained by UpdateAttacked, one attack per frame.
    /// </summary>
    protected Queue<CAttackedInfo> m_attackedInfoList = new Queue<CAttackedInfo>();

    /// <summary>
    /// Shape saved during a collapse and restored when it ends.
    /// </summary>
    private int m_initShape = CreatureData.Shape_Small;

    public bool m_needSyncState = true;
    /// <summary>
    /// ShaderControllers flashed on hit.
    /// </summary>
    public List<ShaderController> m_highLightList = new List<ShaderController>();
    private float _m_speedBonus = 1f;
    /// <summary>
    /// For the local player, the setter also passes the new bonus and the current state to the
    /// real-time PVP move system.
    /// </summary>
    public float m_speedBonus
    {
        get { return _m_speedBonus; }
        set 
        { 
            _m_speedBonus = value;
            // Other creatures only store the value.
            if (m_rid == CAccMgr.Instance.RID)
            {
                RealTimePVPSys.Instance.m_move.ChangeSpeedBonus(_m_speedBonus, m_creatureGameState);
            }
        }
    }
    public float m_attBuffCoef = 1f;
    public float m_defBuffCoef = 1f;
    /// <summary>
    /// Default skill buffs queued by InitPlayerDefaultSkill and cleared by HandleTriggerBuff.
    /// </summary>
    private List<BuffData> m_defaultSkillList = new List<BuffData>();
}
