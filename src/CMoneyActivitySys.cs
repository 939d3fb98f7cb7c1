/*
 * Keeps the client-side state for the gold, exp, equip and three ProectGirl activities. It loads
 * the activity table once into a dictionary keyed by type*1000+level, tracks a remaining count and
 * a cooldown expiry per type, and answers red-point and open-day checks from that state. Server
 * cooldown data comes in through SaveNetCDTime, either on the first OpenMoneyActivityMainWindow
 * call or at the daily 5 AM reset. Each saved cooldown schedules a timer that later refreshes the
 * UI and re-evaluates red points. CheckTypeInCD both reads and prunes m_CDTimeDic, so every
 * red-point check also drops expired entries.
 */
using tortador;
using zenrelin;
using System;
using System.Collections.Generic;

public class CMoneyActivitySys : ISystem
{
    /// <summary>
    /// Assigned in Init from the system GameRoot registered, so it stays null until Init has run.
    /// </summary>
    public static CMoneyActivitySys Instance;

    /// <summary>
    /// Together with m_activityLevel this forms the key getCurActivityItem looks up. It also picks
    /// which counter updateCurActivityFightTime changes and which cooldown AddCurActivityCD()
    /// starts.
    /// </summary>
    private ActivityType m_activityType = ActivityType.Activity_Gold;

    private ActivityType m_saoDangActivityType = ActivityType.Activity_Gold;

    private int m_activityLevel = 1;

    /// <summary>
    /// Key is type*1000+level, so type 2 level 3 is stored under 2003. Only ReadStaticData fills
    /// it.
    /// </summary>
    private Dictionary<int, CMoneyActivityItem> m_activityList = new Dictionary<int, CMoneyActivityItem>();
    /// <summary>
    /// Maps a level to the ID of the first type-6 table row seen for that level.
    /// </summary>
    private Dictionary<int, int> m_teamFubenActivityDic = new Dictionary<int, int>();

    /// <summary>
    /// Holds an absolute expiry per type, in the units of TimerSys.GetCurrentDateTimeLong.
    /// CheckTypeInCD removes an entry once it has expired or the type has no count left.
    /// </summary>
    public Dictionary<ActivityType, long> m_CDTimeDic = new Dictionary<ActivityType, long>();
    
    /// <summary>
    /// Filled from the sweep response by saveSangDangData. m_vipPlusList below runs parallel to it,
    /// index for index.
    /// </summary>
    public List<CSItem> m_saoDangItemList = new List<CSItem>();
    public List<CSItem> m_vipPlusList = new List<CSItem>();//扫荡VIP加成

    /// <summary>
    /// These six counters hold the server's per-type times value. setActivityFightTime overwrites
    /// them, updateCurActivityFightTime adds to them, and a value of 0 or less makes CheckTypeInCD
    /// drop that type's cooldown.
    /// </summary>
    private int m_curGoldRemainTime;

    private int m_curExpRemainTime;

    private int m_curBeautifulGirlOneRemainTime;

    private int m_curBeautifulGirlTwoRemainTime;

    private int m_curBeautifulGirlThreeRemainTime;

    private int m_curEquipRemainTime;

    /// <summary>
    /// Becomes true once the main window has fetched cooldown data. ResetAt5AM sets it back to
    /// false so the next window open fetches again.
    /// </summary>
    private bool m_isRequstCDTime = false;

    /// <summary>
    /// Sweep reward multiplier. saveSangDangData never leaves it below 1.
    /// </summary>
    private int m_rewardTimes = 1;

    public override void Init()
    {
        // Instance is set before the static data loads, so both are in place before the 5 AM
        // handler registered below can run.
        Instance = GameRoot.GetGameSystem<CMoneyActivitySys>();
        ReadStaticData();

        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, delegate(EEventType eventid, object p1, object p2)
        {
            ResetAt5AM();
        });
        base.Init();
        m_isControlUpdate = true;
    }

    /// <summary>
    /// Clears only per-session state. The loaded tables, m_saoDangActivityType and m_rewardTimes
    /// are left as they are.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_activityType = ActivityType.Activity_Gold;
        m_activityLevel = 1;
        m_curGoldRemainTime = 0;
        m_curExpRemainTime = 0;
        m_curBeautifulGirlOneRemainTime = 0;
        m_curBeautifulGirlTwoRemainTime = 0;
        m_curBeautifulGirlThreeRemainTime = 0;
        m_curEquipRemainTime = 0;
        m_CDTimeDic.Clear();
        m_saoDangItemList.Clear();
        m_vipPlusList.Clear();
        m_isRequstCDTime = false;
    }
    public void ResetAt5AM()
    {
        // Asks the server for fresh cooldowns and counts. All local state is replaced inside the
        // response callback, not when the request is sent.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME, null,
                        (SCPackage msg) =>
                        {
                            // Clearing before saving means a type the server no longer reports
                            // cannot keep an old expiry.
                            m_CDTimeDic.Clear();
                            SaveNetCDTime(msg.body.activityGetCDtimeRsp.CDTimes);
                            // Setting the flag to false makes the next OpenMoneyActivityMainWindow
                            // request data again instead of trusting what was cached before the
                            // reset.
                            SetRequstCDTime(false);
                            // The third argument says whether the player's level reaches the
                            // unlock level of that function.
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint,EnumFunctionID.NorthStation,CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.NorthStation));
                            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Rescue));
                        }, null, true, false, new CNetSendOption(), true);
    }
    public void ReadStaticData()
    {
        // Both tables are cleared first, so calling this again rebuilds them rather than failing
        // on the Add of an existing key.
        m_activityList.Clear();
        m_teamFubenActivityDic.Clear();
        foreach (var kv in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResActivityList>())
        {
            CMoneyActivityItem item = new CMoneyActivityItem((Activity)kv.Value);
            // For example, a row with type 1 and maplevel 1 gets key 1001. Two rows with the same
            // type and level would make Add throw.
            int key = item.m_type * 1000 + item.m_level;
            m_activityList.Add(key, item);
            if (item.m_type == 6)
            {
                // Only the first type-6 row for a level is kept, so later duplicates are ignored.
                if(!m_teamFubenActivityDic.ContainsKey(item.m_level))
                    m_teamFubenActivityDic.Add(item.m_level, item.m_ID);
            }
        }
    }

    public int GetTeamFubenActivityIDByLevel(int level)
    {
        if (m_teamFubenActivityDic.ContainsKey(level))
            return m_teamFubenActivityDic[level];
        // Unknown levels fall back to the level-1 entry. If no level-1 row exists, the indexer
        // throws KeyNotFoundException.
        return m_teamFubenActivityDic[1];
    }

    public void setSaoDangActivityType(ActivityType type)
    {
        m_saoDangActivityType = type;
    }
    public ActivityType getSaoDangActivityType()
    {
        return m_saoDangActivityType;
    }

    public void setSelectActivityType(ActivityType type)
    {
        m_activityType = type;
    }

    public ActivityType getSelectActivityType()
    {
        return m_activityType;
    }

    public void setSelectActivityLevel(int level)
    {
        m_activityLevel = level;
    }

    public int getSelectActivityLevel()
    {
        return m_activityLevel;
    }

    public Dictionary<int, CMoneyActivityItem> getActivityList()
    {
        return m_activityList;
    }

    public CMoneyActivityItem getActivityItem(int type, int level)
    {
        // Uses the same type*1000+level key as ReadStaticData and throws KeyNotFoundException when
        // the pair is not in the table.
        return m_activityList[type * 1000 + level];
    }

    public CMoneyActivityItem getCurActivityItem()
    {
        int key = (int)m_activityType;
        // The selected type is cast to its int value and combined with the selected level, exactly
        // as getActivityItem does.
        return m_activityList[key * 1000 + m_activityLevel];
    }

    /// <summary>
    /// Types outside the six handled cases are ignored without an error.
    /// </summary>
    public void setActivityFightTime(ActivityType activityType, int time)
    {
        switch (activityType)
        {
            case ActivityType.Activity_Gold:
                m_curGoldRemainTime = time;
                break;
            case ActivityType.Activity_Exp:
                m_curExpRemainTime = time;
                break;
            case ActivityType.Activity_ProectGirlOne:
                m_curBeautifulGirlOneRemainTime = time;
                break;
            case ActivityType.Activity_ProectGirlTwo:
                m_curBeautifulGirlTwoRemainTime = time;
                break;
            case ActivityType.Activity_ProectGirlThree:
                m_curBeautifulGirlThreeRemainTime = time;
                break;
            case ActivityType.Activity_Equip:
                m_curEquipRemainTime = time;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The three resource activities share one constant and the three ProectGirl ones share
    /// another. Any other type costs 0.
    /// </summary>
    public int getSaoDangDiamondNeed(ActivityType type)
    {
        int diamondNeed = 0;
        switch (type)
        {
            case ActivityType.Activity_Gold:
            case ActivityType.Activity_Exp:
            case ActivityType.Activity_Equip:
                diamondNeed = (int)ConstantsData.GetValue(80048);
                break;
            case ActivityType.Activity_ProectGirlOne:
            case ActivityType.Activity_ProectGirlTwo:
            case ActivityType.Activity_ProectGirlThree:
                diamondNeed = (int)ConstantsData.GetValue(80049);
                break;
            default:
                diamondNeed = 0;
                break;
        }
        return diamondNeed;
    }

    public int getActivityFightTimeByType(ActivityType type)
    {
        // Types outside the six handled cases report 0, which the red-point checks treat as no
        // count left.
        int time = 0;
        switch (type)
        {
            case ActivityType.Activity_Gold:
                time = m_curGoldRemainTime;
                break;
            case ActivityType.Activity_Exp:
                time = m_curExpRemainTime;
                break;
            case ActivityType.Activity_ProectGirlOne:
                time = m_curBeautifulGirlOneRemainTime;
                break;
            case ActivityType.Activity_ProectGirlTwo:
                time = m_curBeautifulGirlTwoRemainTime;
                break;
            case ActivityType.Activity_ProectGirlThree:
                time = m_curBeautifulGirlThreeRemainTime;
                break;
            case ActivityType.Activity_Equip:
                time = m_curEquipRemainTime;
                break;
            default:
                time = 0;
                break;
        }
        return time;
    }

    public int getCurActivityFightTime()
    {
        return getActivityFightTimeByType(m_activityType);
    }

    /// <summary>
    /// Adds the delta to the counter of the selected type, so a negative value consumes it.
    /// Unhandled types are left unchanged.
    /// </summary>
    public void updateCurActivityFightTime(int time)
    {
        switch (m_activityType)
        {
            case ActivityType.Activity_Gold:
                m_curGoldRemainTime += time;
                break;
            case ActivityType.Activity_Exp:
                m_curExpRemainTime += time;
                break;
            case ActivityType.Activity_ProectGirlOne:
                m_curBeautifulGirlOneRemainTime += time;
                break;
            case ActivityType.Activity_ProectGirlTwo:
                m_curBeautifulGirlTwoRemainTime += time;
                break;
            case ActivityType.Activity_ProectGirlThree:
                m_curBeautifulGirlThreeRemainTime += time;
                break;
            case ActivityType.Activity_Equip:
                m_curEquipRemainTime += time;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Overwrites any earlier expiry, so only the latest cooldown for a type is kept.
    /// </summary>
    public void AddCDTimeQueue(ActivityType type, long time)
    {
        if (!m_CDTimeDic.ContainsKey(type))
            m_CDTimeDic.Add(type, time);
        else
            m_CDTimeDic[type] = time;
    }

    /// <summary>
    /// Stores an expiry of now plus the configured length. It also schedules a timer for that same
    /// length, which assumes the constant and the timestamp use the same units.
    /// </summary>
    public void AddCurActivityCD()
    {
        long cureentTimeLong = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        float cdTime = 0;
        switch (m_activityType)
        {
            case ActivityType.Activity_Gold:
            case ActivityType.Activity_Exp:
            case ActivityType.Activity_Equip:
                {    
                    cdTime = ConstantsData.GetValue(80047);
                    long needTime = cureentTimeLong + (long)cdTime;
                    AddCDTimeQueue(m_activityType, needTime); 
                    // The lambda reads m_activityType when the timer fires, not when it is
                    // scheduled. The refresh event therefore carries whichever type is selected at
                    // that moment.
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_MoneyActivityMainWindowRefresh, m_activityType);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint,EnumFunctionID.NorthStation, checkRedPointOfSouthNorth());
                    }, cdTime);
                }
                break;
            case ActivityType.Activity_ProectGirlOne:
            case ActivityType.Activity_ProectGirlTwo:
            case ActivityType.Activity_ProectGirlThree:
                {
                    cdTime = ConstantsData.GetValue(80019);
                    long needTime = cureentTimeLong + (long)cdTime;
                    AddCDTimeQueue(m_activityType, needTime);
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_BeautyActivityMainWindowRefresh, m_activityType);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, checkRedPointOfJiuMei());
                    }, cdTime);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// leftTime is the remaining length the server reported. The expiry is computed from the
    /// current local time.
    /// </summary>
    public void AddCurActivityCD(ActivityType activityType,int leftTime)
    {
        long cureentTimeLong = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        long needTime = cureentTimeLong + leftTime;
        AddCDTimeQueue(activityType, needTime);
        switch (m_activityType)
        {
            case ActivityType.Activity_Gold:
            case ActivityType.Activity_Exp:
            case ActivityType.Activity_Equip:
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_MoneyActivityMainWindowRefresh, m_activityType);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.NorthStation, checkRedPointOfSouthNorth());

                    }, leftTime);
                }
                break;
            case ActivityType.Activity_ProectGirlOne:
            case ActivityType.Activity_ProectGirlTwo:
            case ActivityType.Activity_ProectGirlThree:
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_BeautyActivityMainWindowRefresh, m_activityType);
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, checkRedPointOfJiuMei());

                    }, leftTime);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reports whether a cooldown is still running, and removes an entry once it no longer matters.
    /// </summary>
    public bool CheckTypeInCD(ActivityType type)
    {
        long curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        if (m_CDTimeDic.ContainsKey(type))
        {
            // With no count left, no cooldown is reported: the entry is dropped and false is
            // returned.
            if (getActivityFightTimeByType(type) <= 0)
            {
                m_CDTimeDic.Remove(type);
                return false;
            }
            // With expiry 1000 and curTime 990 the difference is 10, so the type is still in
            // cooldown. At curTime 1000 or later the entry is removed.
            if (m_CDTimeDic[type] - curTime > 0)
            {
                return true;
            }
            else
            {
                m_CDTimeDic.Remove(type);
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    public int GetCDTimeByType(ActivityType type)
    {
        long curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        // Precondition: the type must be present, otherwise KeyNotFoundException is thrown. Check
        // CheckTypeInCD first. An expired entry that has not been pruned yet gives a value of 0 or
        // less.
        return (int)(m_CDTimeDic[type] - curTime);
    }

    public bool CheckIsRequstCDTimeFromNet()
    {
        return m_isRequstCDTime;
    }

    public void SetRequstCDTime(bool isRec)
    {
        m_isRequstCDTime = isRec;
    }

    public void SaveNetCDTime(List<ActivityCD> cdTimeList)
    {
        // Every listed type gets its count overwritten. Types the list leaves out keep their old
        // count.
        for (int i = 0; i < cdTimeList.Count; i++)
        {
            ActivityCD cdTimeInfo = cdTimeList[i];
            setActivityFightTime((ActivityType)cdTimeInfo.type, cdTimeInfo.times);
            // A CDTime of 0 means no cooldown, so no entry or timer is created for it.
            if(cdTimeInfo.CDTime != 0)
            AddCurActivityCD((ActivityType)cdTimeInfo.type, cdTimeInfo.CDTime);
        }
    }
    //南北活动检查红点
    public bool checkRedPointOfSouthNorth()
    {
        // The function unlock level gates all three checks. Below it the result is false, whatever
        // the counts are.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.NorthStation))
        { 
            if (checkRedPointOfGoldActivity())
	        {
                return true;
	        }
            if (checkRedPointOfExpActivity())
            {
                return true;
            }
            if (checkRedPointOfEquipActivity())
            {
                return true;
            }
        }
        return false;
    }
    //检查金币加档红点
    public bool checkRedPointOfGoldActivity()
    {
        // A red point needs three things: the level limit of the gold table row is reached, the
        // type is not in cooldown, and the count is above 0. The CheckTypeInCD call may also prune
        // the entry.
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        //判断是否达到条件   不在挑战时间中  活动挑战次数大于零
        if (CAccMgr.Instance.Level >= ((Activity)resSys.GetEntry<ResActivityList>(10101)).levellimit && !CheckTypeInCD(ActivityType.Activity_Gold) && getActivityFightTimeByType(ActivityType.Activity_Gold) > 0)
        {
            return true;
        }
        return false;
    }
    //检查装备试炼红点
    public bool checkRedPointOfEquipActivity()
    {
        // Same three conditions as the gold check, taken from the equip table row and the
        // Activity_Equip counter.
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        if (CAccMgr.Instance.Level >= ((Activity)resSys.GetEntry<ResActivityList>(10701)).levellimit && !CheckTypeInCD(ActivityType.Activity_Equip) && getActivityFightTimeByType(ActivityType.Activity_Equip) > 0)
        {
            return true;
        }
        return false;
    }
    //检查经验加档红点
    public bool checkRedPointOfExpActivity()
    {
        // Same three conditions as the gold check, taken from the exp table row and the
        // Activity_Exp counter.
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        if (CAccMgr.Instance.Level >= ((Activity)resSys.GetEntry<ResActivityList>(10201)).levellimit && !CheckTypeInCD(ActivityType.Activity_Exp) && getActivityFightTimeByType(ActivityType.Activity_Exp) > 0)
        { 
            return true;
        }
        return false;
    }
    /// <summary>
    /// Events of the previous weekday run until 5 AM today. Day 1 (Monday) maps back to 7, and
    /// day 0 (Sunday, as DayOfWeek gives it) to 6.
    /// </summary>
    private bool checkLastDayFiveIsArrive(string containDays,int day,int hour)
    {
        // For example, with containDays "135", day 4 and hour 3, lastDay is 3, which the string
        // contains, and 3 < 5, so the result is true. At hour 6 the result is false.
        int lastDay = 0;
        if (day == 1)
        {
            lastDay = 7;
        }
        else if (day == 0)
        {
            lastDay = 6;
        }
        else
        {
            lastDay = day - 1;
        }
        // string.Contains matches a substring, so any occurrence of the digit in containDays
        // counts.
        return containDays.Contains(lastDay.ToString()) && hour < 5;
    }
    //检查营救机制是否开启
    public bool checkIsOpenOfJiuMei(int index)
    {
        // Uses the local clock from DateTime.Now, not TimerSys, so this result follows the device
        // time.
        DateTime curTime = DateTime.Now;
        int day = (int)curTime.DayOfWeek;
        int hour = curTime.Hour;
        // An index of 0, 1 or 2 reads the level-1 row of type 3, 4 or 5, that is keys 3001, 3002
        // or 3003. Any other index throws if the key is missing.
        CMoneyActivityItem activityInfo = getActivityItem(3 + index, 1);
        // The activity is open from 5 AM on a listed day until 5 AM the following day.
        if ((activityInfo.m_dayStart.Contains(day.ToString()) && hour >= 5) || checkLastDayFiveIsArrive(activityInfo.m_dayStart, day, hour))
        {
            return true;
        }
        return false;
    }
    //检查营救活动红点
    public bool checkRedPointOfJiuMei()
    {
        // Returns true as soon as any of the three activities qualifies. Below the Rescue unlock
        // level the result is false.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Rescue))
        {
            if (CheckRedPointOfSingleJiuMei(ActivityType.Activity_ProectGirlOne))
            {
                return true;
            }

            if (CheckRedPointOfSingleJiuMei(ActivityType.Activity_ProectGirlTwo))
            {
                return true;
            }

            if (CheckRedPointOfSingleJiuMei(ActivityType.Activity_ProectGirlThree))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 检查单个美人红点
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool CheckRedPointOfSingleJiuMei(ActivityType type)
    {
        // Same three-part rule as the resource checks. The level limit comes from
        // GetJiuMeiLevelByFunction.
        if (CAccMgr.Instance.Level >= GetJiuMeiLevelByFunction(type) && !CheckTypeInCD(type) && getActivityFightTimeByType(type) > 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 检查单个美人功能开启等级
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetJiuMeiLevelByFunction(ActivityType type)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        Activity BeautyPInfo1 = (Activity)resSys.GetEntry<ResActivityList>(10301);
        Activity BeautyPInfo2 = (Activity)resSys.GetEntry<ResActivityList>(10401);
        Activity BeautyPInfo3 = (Activity)resSys.GetEntry<ResActivityList>(10501);
        if (type == ActivityType.Activity_ProectGirlOne)
        {
            return BeautyPInfo1.levellimit;
        }
        if (type == ActivityType.Activity_ProectGirlTwo)
        {
            return BeautyPInfo2.levellimit;
        }
        if (type == ActivityType.Activity_ProectGirlThree)
        {
            return BeautyPInfo3.levellimit;
        }
        // For any other type the result is -1, so the level comparison in
        // CheckRedPointOfSingleJiuMei passes at any non-negative level.
        return -1;
    }
    /// <summary>
    /// 保存扫荡推送下来的数据
    /// </summary>
    /// <param name="msg"></param>
    public void saveSangDangData(SCActivitySweepRsp msg)
    {
        // Both lists are rebuilt on every response. A rewardTimes of 0 or less is stored as 1.
        m_saoDangItemList.Clear();
        m_vipPlusList.Clear();
        m_rewardTimes = msg.rewardTimes < 1 ? 1 : msg.rewardTimes;
        // The response list itself is kept rather than a copy, and getSaoDangDropItemList hands
        // that same list to callers.
        m_saoDangItemList = msg.items;
        // Each dropped item gets a VIP entry at the same index with the same id. num comes from
        // the matching VIP award and stays 0 when there is none. With duplicate ids the last match
        // wins.
        for (int i = 0; i < m_saoDangItemList.Count; i++)
        {
            CSItem item = new CSItem();
            item.id = m_saoDangItemList[i].id;
            item.num = 0;
            for (int j = 0; j < msg.vipawardItems.Count; j++)
            {
                if (msg.vipawardItems[j].id == m_saoDangItemList[i].id)
                {
                    item.num = msg.vipawardItems[j].num;
                }
            }
            m_vipPlusList.Add(item);
        }
    }
    /// <summary>
    /// 获取扫荡翻倍数
    /// </summary>
    /// <returns></returns>
    public int GetSaoDangRewardsTimes()
    {
        return m_rewardTimes;
    }


    /// <summary>
    /// Returns the live list, so changes made by a caller show up in later reads.
    /// </summary>
    public List<CSItem> getSaoDangDropItemList()
    {
        return m_saoDangItemList;
    }
    public List<CSItem> getSaoDangVipPlusList()
    {
        return m_vipPlusList;
    }
    public int getSaoDangSelectKey(ActivityType type, Dictionary<int, CMoneyActivityItem> m_saoDangActivityList)
    {
        // Returned only when the argument is null.
        int defaultKey = 1001;
        // For example, type 1 gives a keyBase of 1001. Entries must have consecutive keys keyBase,
        // keyBase+1, ... up to Count-1, otherwise the indexer throws.
        int keyBase = 1000 * (int)type + 1;
        if (m_saoDangActivityList != null)
        {
            for (int i = 0; i < m_saoDangActivityList.Count; i++)
            {
                // Returns the key just below the first entry whose level limit exceeds the
                // player's level. With limits 10, 20, 30 and level 25, the loop stops at i=2 and
                // returns 1002. Below the first limit, i is 0 and the result is keyBase-1.
                if (CAccMgr.Instance.Level < m_saoDangActivityList[keyBase + i].m_levelLimit)
                {
                    return keyBase + i - 1;
                }
            }
            //如果最高等级已经大于
            if (CAccMgr.Instance.Level >= m_saoDangActivityList[keyBase + m_saoDangActivityList.Count - 1].m_levelLimit)
                return keyBase + m_saoDangActivityList.Count - 1;
        }

        // When every limit is met, the branch above returns the last key. With the same limits and
        // level 35, that is 1003.
        return defaultKey;
    }
    public void OpenMoneyActivityMainWindow(int openId = 0)
    {
        // The first open waits for the server response and opens the window from its callback.
        // Later opens reuse the cached data until ResetAt5AM clears the flag.
        if (!CheckIsRequstCDTimeFromNet())
        {
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME, null,
                            (SCPackage msg) =>
                            {
                                GameRoot.GetGameSystem<CMoneyActivitySys>().SaveNetCDTime(msg.body.activityGetCDtimeRsp.CDTimes);
                                GameRoot.GetGameSystem<CMoneyActivitySys>().SetRequstCDTime(true);
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_main_ui_window, true, openId);
                            }, null, true, false, true);
        }
        else {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_main_ui_window, true, openId);
        }
    }

    /// <summary>
    /// Per-row snapshot of an Activity table entry, plus the count fields the constructor
    /// initialises from constants.
    /// </summary>
    public class CMoneyActivityItem
    {
        public int m_ID;
        public int m_type;
        public int m_level;
        public string m_name;
        public int m_levelLimit;
        public string m_dayStart;
        public int m_timeLimit;
        public int m_CP;
        public int m_consume;
        public string m_icon;
        public List<zenrelin.ActivityCondition> m_levelCondition;
        public string m_mapInformation;
        public string m_mapName;
        public int m_totalBatch;
        public int m_dropId;
        public int m_dropNum;
        public int m_monsterLevel;
        public int m_difficulty;
        public bool m_isCanFight;
        public int m_curRemainTime;
        public int m_curFinishPass;
        public int m_getGold;
        public List<zenrelin.Item> m_dropList = new List<zenrelin.Item>();
        /// <summary>
        /// Both defaults are replaced as soon as the constructor has run: m_totalTime becomes
        /// m_curRemainTime.
        /// </summary>
        public int m_totalTime = 2;
        public int m_totalGold = 500000;

        public CMoneyActivityItem(Activity activityInfo)
        {
            m_ID = activityInfo.ID;
            m_type = activityInfo.type;
            m_level = activityInfo.maplevel;
            m_name = activityInfo.name;
            m_levelLimit = activityInfo.levellimit;
            m_dayStart = activityInfo.timestart;
            m_CP = activityInfo.CP;
            m_consume = activityInfo.consume;
            m_icon = activityInfo.icon;
            m_levelCondition = new List<zenrelin.ActivityCondition>();
            m_mapName = activityInfo.mapname;
            // Types 1, 2 and 7 (and anything at or below 2) read their starting count from one
            // constant. All other types read it from a second constant.
            if (m_type <= 2 || m_type == 7)
            {
                m_curRemainTime = (int)ConstantsData.GetValue(80004);
            }
            else
            {
                m_curRemainTime = (int)ConstantsData.GetValue(80003);
            }
            m_totalTime = m_curRemainTime;
            m_timeLimit = activityInfo.timelimit;
            m_mapInformation = activityInfo.mapinformation;
            m_totalBatch = activityInfo.batch;
            // Requires at least one entry in the item list, otherwise indexing [0] throws.
            m_dropId = activityInfo.item[0].id;
            m_dropNum = activityInfo.item[0].num;
            m_monsterLevel = activityInfo.monsterlevel;
            m_difficulty = activityInfo.IDmainlandDifficulty;
            // The conditions and drops are copied into new lists, so clearing or adding to them
            // does not change the table's own lists.
            for (int i = 0; i < activityInfo.condition.Count; i++)
            {
                m_levelCondition.Add(activityInfo.condition[i]);
            }
            for (int i = 0; i < activityInfo.item.Count; i++)
            {
                m_dropList.Add(activityInfo.item[i]);
            }
        }

        /// <summary>
        /// Runs on garbage collection, at a time the code cannot control.
        /// </summary>
        ~CMoneyActivityItem()
        {
            m_levelCondition.Clear();
        }
    }

}
