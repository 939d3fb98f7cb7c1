/*
 * Drives auto-fight charge-skill state in country-border PvP and supplies static target searches
 * and attackability checks for auto combat. Init subscribes handlers to the event system and then
 * InitParam resets the shared flags. A charge start records its duration and, when auto-fight is
 * on, schedules a timer that releases the skill button. SysUpdate releases a held charge when
 * auto-fight is off and the player is not touching the button. The monster searches all start from
 * SearchAttackedMonsterGBList and then pick the nearest target, the lowest-HP target, or targets
 * in range. The attack checks layer on CheckTargetNormalAttackedStatus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Single live instance is published through Instance when Init runs; several flags are static, so
/// every caller shares them whatever instance exists.
/// </summary>
public class TargetSelectSys : ISystem
{
    /// <summary>Quality of a task's mineral (param_1 of a completeType 83 task); gold is orange, 5.</summary>
    public enum TaskMineralQuality
    {
        Huangjin = 5,
    }

    /// <summary>
    /// Assigned in Init only, so it stays null until the event system has initialised this system.
    /// </summary>
    public static TargetSelectSys Instance;
    /// <summary>
    /// Static flag set when a charge starts in the country border and cleared whenever that charge
    /// is released.
    /// </summary>
    public static bool m_isInSkillAction = false;
    /// <summary>
    /// True from an accepted charge start until a release path clears it; both the release timer
    /// and SysUpdate check it before sending a release.
    /// </summary>
    private bool m_hasChargetStart = false;
    private float m_chargetTotalDuration = 0.0f;
    /// <summary>
    /// Cleared by the ChargeSkillEnd handler; while it is true, SysUpdate will not force a release.
    /// </summary>
    public bool m_playerTouchChargetSkillBtn = false;
    /// <summary>
    /// Written by HandleInterruptAutoAttack; while it is true, the scheduled charge release does
    /// nothing.
    /// </summary>
    public bool m_isPlayerCtrl = false;

    /// <summary>
    /// Read by HandleChargeSkillStart to decide whether to schedule a release, by SysUpdate to
    /// decide whether to force one, and by HandleCountryBoardAutoFight as the current state;
    /// InitParam sets it to false.
    /// </summary>
    public static bool EnableAutoFightInCountryBorder = false;
    /// <summary>
    /// Within this class it is only written by InitParam, which sets it to false.
    /// </summary>
    public static bool DeathBeforeAutoStatus = false;
    private const int m_memoryTime = 10;
    /// <summary>
    /// Backing counter; InitParam sets it to 0, so the first id handed out afterwards is 1.
    /// </summary>
    private long _m_rtMonsterRidGenerator = 0;
    public long RtMonsterRidGenerator
    {
        // Pre-increment makes every read return a fresh id: after the setter stores 5, the next
        // two reads return 6 and then 7. Merely reading the property consumes an id.
        get { return ++_m_rtMonsterRidGenerator; }
        set { _m_rtMonsterRidGenerator = value; }
    }

    public class MemoryPlayerInfo
    {
        public long m_rid;
        public int m_lastFocusTime;
        public MemoryPlayerInfo(long rid, int focusTime)
        {
            m_rid = rid;
            m_lastFocusTime = focusTime;
        }
    }

    /// <summary>
    /// Handlers are registered on every call, so calling Init twice would attach duplicate
    /// handlers; Reset avoids this by calling InitParam only.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        EventSys.Instance.AddHander(EEventType.ChargeSkillStart, HandleChargeSkillStart);
        // Ending a charge only clears the touch flag; the charge flags are left for SysUpdate or
        // the timer to clear.
        EventSys.Instance.AddHander(EEventType.ChargeSkillEnd, (EEventType eventId, System.Object p1, System.Object p2) =>
        {
            m_playerTouchChargetSkillBtn = false;
        });
        EventSys.Instance.AddHander(EEventType.CountryBoardAutoFight, (EEventType eventId, System.Object p1, System.Object p2) =>
        {
            // The payload is unboxed as bool, so any other payload type throws here.
            HandleCountryBoardAutoFight((bool)p1);
        });

        //加入这个事件处理，是为了打断战斗
        EventSys.Instance.AddHander(EEventType.InterruptAutoAttack, (EEventType eventId, System.Object p1, System.Object p2) =>
        {
            HandleInterruptAutoAttack((bool)p1);
        });
        // Moving to a building, collection point or RT monster, a manual move, a stop request and
        // a weapon change all end the self auto goal in the same way.
        EventSys.Instance.AddHander(EEventType.CGG_HANDLE_MOVE_TO_BUILDING, (EEventType eventId, System.Object p1, System.Object p2) => { HandleInteruptSelfAutoAction(); });
        EventSys.Instance.AddHander(EEventType.CGG_HANDLE_MOVE_TO_COLLECTION, (EEventType eventId, System.Object p1, System.Object p2) => { HandleInteruptSelfAutoAction(); });
        EventSys.Instance.AddHander(EEventType.CGG_HANDLE_MOVE_TO_RTMONSTER, (EEventType eventId, System.Object p1, System.Object p2) => { HandleInteruptSelfAutoAction(); });
        EventSys.Instance.AddHander(EEventType.CGG_HANDLE_MOVE, (EEventType eventId, System.Object p1, System.Object p2) => { HandleInteruptSelfAutoAction(); });
        EventSys.Instance.AddHander(EEventType.PlayerStopAutoGoal, (EEventType eventId, System.Object p1, System.Object p2) => { HandleInteruptSelfAutoAction(); });
        EventSys.Instance.AddHander(EEventType.WeaponChange, (EEventType eventId, System.Object p1, System.Object p2) => { HandleInteruptSelfAutoAction(); });
        EventSys.Instance.AddHander(EEventType.UI_Msg_ClothesChangeRefresh, (EEventType eventId, System.Object p1, System.Object p2) =>
        {
            // The type test comes first so a non-int payload is ignored instead of throwing on the
            // unbox; only a value of exactly 0 stops the auto goal.
            if((p1 is int) && ((int)p1) == 0)
            {
                HandleInteruptSelfAutoAction();
            }
        });
        // Runs last so the shared flags start from their defaults once the handlers are in place.
        InitParam();
    }

    /// <summary>
    /// Restores the flags through InitParam without touching the event subscriptions made in Init.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        InitParam();
    }

    /// <summary>
    /// Per-frame guard. The PvP system is null-checked here, whereas the event handlers below
    /// assume it exists.
    /// </summary>
    public override void SysUpdate()
    {
        //如果在国境线开启了辅助作战闯关完，就不会关闭掉辅助作战并进入到国境线，而是一直在这待着，如果此时按大招键就会出现大招一直在放的情况，所以暂时在这加点特殊处理
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder() && !EnableAutoFightInCountryBorder)
        {
            // A charge that began while the player held the button is released only after the
            // ChargeSkillEnd handler has cleared the touch flag.
            if (m_hasChargetStart && !m_playerTouchChargetSkillBtn)
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn);
                m_isInSkillAction = false;
                m_hasChargetStart = false;
            }
        }
    }

    /// <summary>
    /// Static fields are reset as well, so a reset on this instance also affects static readers.
    /// The touch flag is not reset here.
    /// </summary>
    public void InitParam()
    {
        m_isPlayerCtrl = false;
        m_isInSkillAction = false;
        m_hasChargetStart = false;
        _m_rtMonsterRidGenerator = 0;
        m_chargetTotalDuration = 0.0f;
        EnableAutoFightInCountryBorder = false;
        DeathBeforeAutoStatus = false;
    }

    /// <summary>
    /// The payload is unboxed as float. The duration is stored even when it is zero or negative,
    /// but in that case the flags stay unchanged and no release is scheduled.
    /// </summary>
    private void HandleChargeSkillStart(EEventType eventId, System.Object p1, System.Object p2)
    {
        // 非国境线的按键不触发自动战斗状态设置
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            return;
        }
        m_chargetTotalDuration = (float)p1;
        if (m_chargetTotalDuration > 0)
        {
            m_hasChargetStart = true;
            m_isInSkillAction = true;
            if (EnableAutoFightInCountryBorder)
            {
                // Example: with p1 = 2.0 and a coefficient of 0.5, the release fires 1.0 later.
                // When it fires it re-checks the flags, so it does nothing if SysUpdate or an
                // interrupt already released the charge or the player has taken control.
                TimerSys.Instance.AddTimerEventByLeftTime(delegate
                {
                    if (m_hasChargetStart && !m_isPlayerCtrl)
                    {
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn);
                        m_isInSkillAction = false;
                        m_hasChargetStart = false;
                    }
                }, m_chargetTotalDuration * ConstantsData.GetValue(EnumConstants.EC_ChargeTimeCoef));

            }
        }
    }

    /// <summary>
    /// Requests a new auto-fight state. In the country border, a self that cannot attack gets a tip
    /// and an early return, whether enabling or disabling. The flag itself is not written here, so
    /// the comparison depends on the goal system or other code updating it.
    /// </summary>
    private void HandleCountryBoardAutoFight(bool isEnable)
    {
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            if (!RealTimePVPSys.Instance.m_data.CheckSelfCanAttack())
            {
                WindowRoot.ShowTips(182098);
                return;
            }
        }

        // Acts only when the request differs from the current flag: enabling starts the self
        // auto-fight goal, and disabling also clears the current RT monster kill id before
        // stopping the goal.
        if (EnableAutoFightInCountryBorder != isEnable)
        {
            if (isEnable)
            {
                GoalMgrSys.Instance.StartSelfAutoFightGoal();
            }
            else
            {
                TaskSys.Instance.m_curKillRTMonsterId = 0;
                GoalMgrSys.Instance.StopSelfAutoGoal();
            }
        }
    }
    //####################################面向玩家的方法------------开始
    private void HandleInterruptAutoAttack(bool playerCtrl)
    {
        //目前只做国境线
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            return;
        }

        // Stored even when false, so a later interrupt without player control lets the scheduled
        // charge release work again.
        m_isPlayerCtrl = playerCtrl;
        if (playerCtrl)
        {
            // Passing false stops auto-fight only if the flag says it is running; the UI attack
            // state is then cleared.
            HandleCountryBoardAutoFight(false);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Clear);
        }

        //玩家主动打断时，需要终止充能型技能，但是打断技能是不需要的
        if (m_isPlayerCtrl && m_hasChargetStart)
        {
            // The charge flag is left set here, so SysUpdate's own release condition can still see
            // it.
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ReleaseSkillBtn);
            m_isInSkillAction = false;
        }
    }

    //####################################面向玩家的方法------------结束
    private void HandleInteruptSelfAutoAction()
    {
        // Unconditional, so the move, stop, weapon and clothes events end the auto goal in any
        // mode, not only in the country border.
        GoalMgrSys.Instance.StopSelfAutoGoal();
    }
    //目标搜索方法
    public static Creature SearchNearstGBInGBList(Transform selfTrans, List<Creature> gbList, bool bossPrior = true)
    {
        float minDistance = float.MaxValue;
        Creature retGB = null;
        for (int i = 0; i < gbList.Count; ++i)
        {
            if (bossPrior && gbList[i] is RTAreaBoss)
            {
                retGB = gbList[i];
                break;
            }

            float d = (selfTrans.position - gbList[i].transform.position).magnitude;
            if (d < minDistance)
            {
                retGB = gbList[i];
                minDistance = d;
            }
        }
        return retGB;
    }

    /// <summary>
    /// Same nearest-by-distance scan as the Creature overload, without any boss priority; an empty
    /// list returns null.
    /// </summary>
    public static GameObject SearchNearstGBInGBList(Transform selfTrans, List<GameObject> gbList)
    {
        float minDistance = float.MaxValue;
        GameObject retGB = null;
        for (int i = 0; i < gbList.Count; ++i)
        {
            float d = (selfTrans.position - gbList[i].transform.position).magnitude;
            if (d < minDistance)
            {
                retGB = gbList[i];
                minDistance = d;
            }
        }
        return retGB;
    }

    /// <summary>
    /// Copies the auto-focus monster target list and keeps only creatures of the listed types. A
    /// missing Creature component fails every type test and is skipped, so null never reaches the
    /// invincibility checks. List order follows the focus target list.
    /// </summary>
    public static List<Creature> SearchAttackedMonsterGBList()
    {
        List<Creature> retList = new List<Creature>();
        List<GameObject> allCerGBAroundList = new List<GameObject>();
        allCerGBAroundList.AddRange(CAutoFocusTarget.m_monsterTarget.GetTargetList());
        for (int i = 0; i < allCerGBAroundList.Count; ++i)
        {
            Creature c = TortaDorTools.GetComponent<Creature>(allCerGBAroundList[i]);
            if (!(c is CMonster))
                if (!(c is ShanZhaiDoorCreature))
                    if (!(c is CBeautyGrilBroken))
                        if (!(c is NoBoneCreatureBroken))
                            if (!(c is CPlayerMonster))
                                if (!(c is RTMonster))
                                    if (!(c is RTCountryWarCreature))
                                        if (!(c is RTBusinessCar))
                                            if (!(c is RTAreaBoss))
                                                continue;

            //国战无敌、打宝无敌玩家不进入自动作战列表
            if (c.GetInvincilbe()) continue;
            if (c.GetTombInvincilbe()) continue;

            retList.Add(c);
        }
        return retList;
    }


    /// <summary>
    /// Returns the GameObject of the nearest filtered monster, or null when none qualify.
    /// </summary>
    public static GameObject SearchNearestAttackedMonsterGB(Transform selfTrans)
    {
        float minDistance = float.MaxValue;
        GameObject retGB = null;

        List<Creature> allCerGBAroundList = SearchAttackedMonsterGBList();
        for (int i = 0; i < allCerGBAroundList.Count; ++i)
        {
            float d = (selfTrans.position - allCerGBAroundList[i].transform.position).magnitude;
            if (d < minDistance)
            {
                retGB = allCerGBAroundList[i].gameObject;
                minDistance = d;
            }
        }
        return retGB;
    }

    //在巡逻半径内搜寻最近的怪物
    public static GameObject SearchNearestAttackedMonsterGBInPatrol(Transform selfTrans, Vector3 centerPoint, float range)
    {
        float minDistance = float.MaxValue;
        GameObject retGB = null;

        List<Creature> allCerGBAroundList = SearchAttackedMonsterGBList();
        for (int i = 0; i < allCerGBAroundList.Count; ++i)
        {
            // The ignore flag is passed as false, so the range test is always applied and the
            // bound is strict: a target exactly at range is excluded.
            if (CheckTargetInPatrolRange(allCerGBAroundList[i].gameObject, range, centerPoint, false))
            {
                float d = Vector3.Distance(selfTrans.position, allCerGBAroundList[i].transform.position);
                if (d < minDistance)
                {
                    retGB = allCerGBAroundList[i].gameObject;
                    minDistance = d;
                }
            }
        }
        return retGB;
    }

    /// <summary>
    /// Chooses the patrol-range RTObject with the lowest integer HP percent and breaks ties by
    /// distance to self. Non-RTObject and dead entries are skipped. Starting from float.MaxValue
    /// means the first valid candidate is always taken.
    /// </summary>
    public static Creature SearchHPLeastAttackedMonsterGBInPatrol(Transform selfTrans, Vector3 centerPoint, float range)
    {
        Creature retGB = null;
        float minHPPercent = float.MaxValue;
        float dstToPlayer = float.MaxValue;
        int hpPercent = 0;

        List<Creature> allCerGBAroundList = SearchAttackedMonsterGBList();
        for (int i = 0; i < allCerGBAroundList.Count; ++i)
        {
            if (CheckTargetInPatrolRange(allCerGBAroundList[i].gameObject, range, centerPoint, false))
            {
                RTObject rtObj = allCerGBAroundList[i] as RTObject;
                if (rtObj == null || rtObj.CreatureState == Creature.CreatureGameState.CGS_Death) continue;
                // A self treasure area boss ends the search at once, whatever the HP of targets
                // already scanned.
                if (rtObj is RTAreaBoss && (rtObj as RTAreaBoss).IsSelfTreasureMonster())
                {
                    retGB = rtObj;
                    break;
                }
                //计算百分比时需要先确定以哪个血量计算
                if (rtObj.m_rtType == RTObjectMainMgr.RTObjectType.CountryWarCreature)
                {
                    // Country war creatures take their max HP from their RT object data, and the
                    // double division is truncated by the cast. Example: 37 of 120 gives 30.83,
                    // stored as 30.
                    hpPercent = (int)((double)rtObj.m_monsterData.m_currentHP / (rtObj.m_rtObjectData as RTCountryCreatureData).m_maxHP * 100);
                }
                else
                {
                    hpPercent = (int)(rtObj.m_monsterData.m_currentHP / rtObj.m_monsterData.m_maxHP * 100);
                }

                if (hpPercent < minHPPercent)
                {
                    retGB = allCerGBAroundList[i];
                    minHPPercent = hpPercent;
                    dstToPlayer = Vector3.Distance(selfTrans.position, allCerGBAroundList[i].transform.position);
                }
                else if (hpPercent == minHPPercent)
                {
                    float d = Vector3.Distance(selfTrans.position, allCerGBAroundList[i].transform.position);
                    if (d < dstToPlayer)
                    {
                        retGB = allCerGBAroundList[i];
                        dstToPlayer = d;
                    }
                }
            }
        }

        return retGB;
    }

    //方法 目标是指玩家自己的朝向
    public static void SetRotate(Transform selfTrans, Transform targetTrans)
    {
        Vector3 dst = targetTrans.position - selfTrans.position;
        dst.y = 0f;
        Quaternion rotation = selfTrans.rotation;
        if (dst.sqrMagnitude > 0.3f)//防止自己作为目标时，选中自己脚下的目标
        {
            rotation = Quaternion.LookRotation(dst);
        }
        Creature selfCreature = selfTrans.GetComponent<Creature>();
        if (selfCreature != null)
        {
            selfCreature.m_quaternion = rotation;
        }
    }

    //在攻击范围内的所有怪物
    public static List<GameObject> SearchMonsterGBListInAttackDisatance(Transform selfTrans, float attackDistance)
    {
        List<GameObject> results = new List<GameObject>();
        if (selfTrans == null)
            return results;
        List<Creature> cMonsterLs = SearchAttackedMonsterGBList();
        Vector3 selfPos = selfTrans.position;
        for (int i = 0; i < cMonsterLs.Count; ++i)
        {
            CharacterController characterController = cMonsterLs[i].transform.GetComponent<CharacterController>();
            float targetDistance;

            if (characterController == null)
            {
                targetDistance = Vector3.Distance(cMonsterLs[i].transform.position, selfPos);
            }
            else
            {
                targetDistance = Vector3.Distance(cMonsterLs[i].transform.position, selfPos) - (characterController).radius;
            }

            if (targetDistance <= attackDistance)
            {
                results.Add(cMonsterLs[i].gameObject);
            }
        }
        return results;
    }

    /// <summary>
    /// Instance method because it reads the level thresholds loaded into instance fields. It merges
    /// PvP enemy creatures with king-statue enemies and skips dead or statue-failed ones and any
    /// without player data. Low-level or invisible players are skipped, and statues are skipped
    /// when own level is too low or the statue is inactive.
    /// </summary>
    public List<Creature> SearchEnemyPlayerList()
    {
        List<Creature> results = new List<Creature>();
        List<Creature> playerGroup = RealTimePVPSys.Instance.m_data.GetEnemyCreatureLs(false);
        playerGroup.AddRange(KingStatueSys.Instance.m_kingStatueMgr.GetEnemyCreatureLs(false));

        // Count is cached once; the list is not modified inside the loop.
        for (int ii = 0, count = playerGroup.Count; ii < count; ++ii)
        {
            if (playerGroup[ii].CreatureState != Creature.CreatureGameState.CGS_Death
                && playerGroup[ii].CreatureState != Creature.CreatureGameState.CGS_Statue_Fail)
            {
                CRTPVPPlayerData playerData = KingStatueSys.Instance.GetPlayDataFromCreature(playerGroup[ii]);
                if (playerData != null)
                {
                    if (playerData.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player &&
                        (playerGroup[ii].m_creatureData.m_level < ConstantsData_501080
                        || playerData.Invisible == true))
                    {
                        continue;
                    }
                    else if (playerData.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue &&
                        (CAccMgr.Instance.Level < ConstantsData_501521 || DailySys.Instance.KingStatueIsActive() == false))
                    {
                        continue;
                    }

                    results.Add(playerGroup[ii]);
                }
            }
        }
        return results;
    }

    /// <summary>
    /// Both thresholds are read from ConstantsData once, when this object is constructed, so later
    /// constant changes are not seen by this instance.
    /// </summary>
    int ConstantsData_501080 = (int)ConstantsData.GetValue(501080);
    int ConstantsData_501521 = (int)ConstantsData.GetValue(501521);

    //判定方法
    public static bool CheckTargetCanAttack_Player(Creature targetCreature, long recoverySeq = -1)
    {
        if (targetCreature == null)
        {
            return false;
        }
       
        if (!CheckTargetNormalAttackedStatus(targetCreature))
        {
            return false;
        }

        CRTPVPPlayerData playerData = KingStatueSys.Instance.GetPlayDataFromCreature(targetCreature);
        if (playerData != null)
        {
            if (playerData.Invisible || playerData.m_isInSafeArea || CountryWarSys.Instance.CheckPlayerIsSameGroup(CAccMgr.Instance.CountryType, playerData.m_countryId, CAccMgr.Instance.Level, playerData.Level))
            { 
                return false;//隐形无敌的玩家不允许被攻击，自己同国战阵营，也同样 
            }
        }

        if (playerData != null && playerData.m_playerType == CRTPVPPlayerData.EnumPlayerType.EPG_KingStatue && DailySys.Instance.KingStatueIsActive() == false)
        {
            return false; //到了时间选后不允许再中断自动作战
        }

        RTObject rtObj = targetCreature as RTObject;
        if (rtObj != null)
        {
            if (rtObj.m_rtType == RTObjectMainMgr.RTObjectType.CountryWarCreature)//国战副本中的单位有特别的处理方式
            {
                RTCountryWarCreature countryWarCreature = rtObj as RTCountryWarCreature;
                return countryWarCreature.m_rtCountryCreatureData.m_countryWarGroup != CountryWarSys.Instance.SelfCountryGroup;
            }
            else if (recoverySeq >= 0)
            {
                return (rtObj.m_recoverySeq == recoverySeq);
            }
        }
        return true;
    }

    /// <summary>
    /// A null object returns false, and a missing Creature component becomes null, which the
    /// Creature overload also rejects.
    /// </summary>
    public static bool CheckTargetCanAttack_Player(GameObject targetGB, long recoverySeq = -1)
    {
        if (targetGB == null)
        {
            return false;
        }
        return CheckTargetCanAttack_Player(TortaDorTools.GetComponent<Creature>(targetGB), recoverySeq);
    }

    /// <summary>
    /// Lighter than the player check: after the normal state test, only invisibility of a PvP
    /// record with the same rid blocks the attack; camp and safe area are not consulted.
    /// </summary>
    public static bool CheckTargetCanAttack_Monster(GameObject targetGB, long recoverySeq = -1)
    {
        if (!CheckTargetNormalAttackedStatus(targetGB)) return false;

        Creature creature = TortaDorTools.GetComponent<Creature>(targetGB);
        if (creature != null)
        {
            CRTPVPPlayerData data = RealTimePVPSys.Instance.m_data.GetPlayerByRid(creature.m_rid);
            if (data != null && data.Invisible) return false;
        }

        return true;
    }
    /// <summary>
    /// 正常的非战斗状态的校验方式
    /// </summary>
    private static bool CheckTargetNormalAttackedStatus(GameObject targetGB)
    {
        if (targetGB == null || !CheckTargetNormalAttackedStatus(targetGB.GetComponent<Creature>()))
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Rejects null creatures, objects whose name contains "trigger", inactive objects, and the
    /// death, disappear and statue-fail states.
    /// </summary>
    private static bool CheckTargetNormalAttackedStatus(Creature targetCreature)
    {
        if (targetCreature == null
            || targetCreature.gameObject.name.Contains("trigger") || NGUITools.GetActive(targetCreature.gameObject) == false  
            || (targetCreature.gameObject.name.Contains("trigger") == false && (targetCreature.CreatureState == Creature.CreatureGameState.CGS_Death
             || targetCreature.CreatureState == Creature.CreatureGameState.CGS_Dispapper
             || targetCreature.CreatureState == Creature.CreatureGameState.CGS_Statue_Fail)))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Picks an attack from the main weapon and the distance and posts it through AddEvent. For
    /// knife, handgun and glove, a distance above the minimum and up to the maximum charges, at or
    /// below the minimum attacks normally, and beyond the maximum returns false. Example with a
    /// minimum of 2 and a maximum of 6: 4 charges, 1.5 attacks, 7 fails.
    /// </summary>
    public static bool CheckPlayerNormalAttack(float distance)
    {
        int curWeaponType = EquipSys.Instance.GetCurMainWeaponSet();
        switch (curWeaponType)
        {
            case CRoleProperty.EWEAPON_KINDID_KINIFE:
                {
                    if (distance > ConstantsData.GetValue(EnumConstants.EC_KnifeChargeMinDis) && distance <= ConstantsData.GetValue(EnumConstants.EC_KnifeChargeMaxDis))
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Charge);
                        return true;
                    }
                    else if (distance <= ConstantsData.GetValue(EnumConstants.EC_KnifeChargeMinDis))
                    {

                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack);
                        return true;
                    }
                    break;
                }

            case CRoleProperty.EWEAPON_KINDID_SHOUQIANG:
                {
                    // The handgun case reads the double-knife distance constants.
                    if (distance > ConstantsData.GetValue(EnumConstants.EC_DoubleKnifeMinDis) && distance <= ConstantsData.GetValue(EnumConstants.EC_DoubleKnifeMaxDis))
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Charge);
                        return true;
                    }
                    else if (distance <= ConstantsData.GetValue(EnumConstants.EC_DoubleKnifeMinDis))
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack);
                        return true;
                    }
                    break;
                }

            // The three ranged weapons never charge; they attack normally up to the equipped
            // weapon's attack distance.
            case CRoleProperty.EWEAPON_KINDID_LIAOZIQIANG:
            case CRoleProperty.EWEAPON_KINDID_WEIWOGEQIANG:
            case CRoleProperty.EWEAPON_KINDID_SILENTSNIPER:
                {
                    if (distance <= EquipSys.Instance.GetCurrentWeaponAttackDistance())
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack);
                        return true;
                    }
                    break;
                }

            case CRoleProperty.EWEAPON_KINDID_GLOVE:
                {
                    if (distance > ConstantsData.GetValue(EnumConstants.EC_GloveChargeMinDis) && distance <= ConstantsData.GetValue(EnumConstants.EC_GloveChargeMaxDis))
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.Charge);
                        return true;
                    }
                    else if (distance <= ConstantsData.GetValue(EnumConstants.EC_GloveChargeMinDis))
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack);
                        return true;
                    }
                    break;
                }

        }
        // Unlisted weapon types, or distances outside every band, post no event.
        return false;
    }

    /// <summary>
    /// Without a PvP record for our own RID the result is false, because the CPlayer fallback only
    /// runs inside that branch. The controller is fetched or added, then a cooling-down key, or a
    /// key with no combo for the current main weapon, gives false.
    /// </summary>
    public static bool CheckCanPlaySkill(string triggeKey)
    {
        bool retFlag = false;
        CRTPVPPlayerData playerData;
        Transform selfTransform = null;
        playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        if (playerData != null)
        {
            if (playerData.m_player != null)
            {
                selfTransform = playerData.m_player.transform;
            }
            if (selfTransform == null && CPlayer.GetSelf().m_player != null)
            {
                selfTransform = CPlayer.GetSelf().m_player.transform;
            }
        }
        if(selfTransform == null)
        {
            return false;
        }
        PlayerController pc = TortaDorTools.GetOrAddComponent<PlayerController>(selfTransform.gameObject);
        if (pc.m_autoAttackCoolDownSkillDic.ContainsKey(triggeKey))//技能在CD
        {
            retFlag = false;
        }
        else if (CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, EquipSys.Instance.GetCurMainWeaponSet(), triggeKey, 0, "self", false) == null)//没有这个技能
        {
            retFlag = false;
        }
        else if (pc != null)
        {
            // int.Parse throws on a non-numeric key; it is reached only after a combo was found
            // for that key.
            if (pc.IsCanUseConsuemSkill(int.Parse(triggeKey)))
            {
                retFlag = true;
            }
            else
            {
                retFlag = false;
            }
        }

        return retFlag;
    }

    /// <summary>
    /// With the ignore flag set, it returns true without reading gb; otherwise a distance strictly
    /// below range is required.
    /// </summary>
    public static bool CheckTargetInPatrolRange(GameObject gb, float range, Vector3 centerPoint, bool IngorePatrolDiance)
    {
        if (IngorePatrolDiance)
        {
            return true;
        }
        else
        {
            if (Vector3.Distance(gb.transform.position, centerPoint) < range)
                return true;
        }
        return false;
    }
}
