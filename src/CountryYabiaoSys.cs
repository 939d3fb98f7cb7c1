/*
 * Keeps the client's state for the country escort run and drives its window. Init must run first:
 * it groups a resource table's departure times by country, sorts each list by time, fills five
 * icon names by quality, and registers the rob event and three server pushes. PullCarData fetches
 * the player's own escort record (m_data) once, unless forced, before the window opens. Later
 * pushes replace m_data and drop a cached car whose uid no longer matches. SysUpdate calls
 * CheckNotice about once a second so that one prompt can appear after the player's car has
 * started.
 */
using System;
using System.Collections.Generic;
using tortador;

/// <summary>
/// 国家押镖系统
/// </summary>
public class CountryYaBiaoSys : ISystem
{
    //测试用
    int seq = 0;

    /// <summary>
    /// Keyed by country; each list holds seconds-since-midnight departures sorted ascending in
    /// Init, which the first-later-entry scans in GetNextDepartureTimeRes and IsInYunBiaoTime rely
    /// on.
    /// </summary>
    private Dictionary<int, List<zenrelin.ResDepartureTime>> m_departureTimeMap = new Dictionary<int, List<zenrelin.ResDepartureTime>>();
    /// <summary>
    /// Filled in Init with five entries, so index = quality - 1; an empty string keeps the index
    /// aligned when a quality has no task item entry.
    /// </summary>
    private List<string> m_paomadengIconList = new List<string>();
    public static CountryYaBiaoSys Instance = null;
    /// <summary>
    /// 下次发车时间
    /// </summary>
    /// <param name="timeSec"></param>
    /// <returns></returns>
    public zenrelin.ResDepartureTime GetNextDepartureTimeRes(out int timeSec)
    {
        DateTime now = TimerSys.Instance.GetCurrentDate();
        // Seconds since midnight, on the same scale as ResDepartureTime.time.
        int nowSec = now.Hour * 3600 + now.Minute * 60 + now.Second;
        List<zenrelin.ResDepartureTime> resList;
        // Because the list is sorted, the first entry later than now is the next departure today.
        if (m_departureTimeMap.TryGetValue(CCountrySys.Instance.m_countryInfo.m_country, out resList))
        {
            for (int i = 0; i < resList.Count; i++)
            {
                if (nowSec < resList[i].time)
                {
                    // The result is on the realtimeSinceStartup clock: with nowSec 36000, a
                    // departure at 37800 and realtime 500, timeSec = 500 + 1800 = 2300.
                    timeSec = (int)UnityEngine.Time.realtimeSinceStartup + resList[i].time - nowSec;
                    return resList[i];
                }
            }
        }
        // TryGetValue leaves resList null when the player's country has no entry, so the result is
        // null with timeSec 0.
        if (resList == null)
        {
            timeSec = 0;
            return null;
        }
        // Every departure today has passed, so the count wraps to tomorrow's first one: nowSec
        // 80000 and first time 36000 give realtime + 36000 + 6400.
        timeSec = (int)UnityEngine.Time.realtimeSinceStartup + resList[0].time + (86400 - nowSec);
        return resList[0];
    }
    /// <summary>
    /// Read from the constants table in Init; StartYaBiao and AddTestCar use it as the escort task
    /// id.
    /// </summary>
    public static int TaskID;
    public SCEscortUserInfo m_data;
    /// <summary>
    /// Zeroed by Reset and set on every pull, but OnUserInfoPush updates it only for a nonzero car
    /// id, so it keeps the last real car after a run ends.
    /// </summary>
    int m_lastCarId = 0;
    public int LastCardId
    {
        get { return m_lastCarId; }
    }
    private RTBusinessCarData _carData;
    /// <summary>
    /// Null while no record is loaded; otherwise the car is looked up by m_data.car_id and cached.
    /// A null lookup is retried on the next read, and the cache is cleared by Reset or by a push
    /// naming another car.
    /// </summary>
    public RTBusinessCarData m_carData
    {
        get
        {
            if (m_data == null)
            {
                return null;
            }
            if (_carData == null)
            {
                _carData = RealTimeMonsterSys.Instance.GetRTBusinessCarData(m_data.car_id);
            }
            return _carData;
        }
    }
    public override void Init()
    {
        base.Init();
        Instance = this;
        TaskID = (int)ConstantsData.GetValue(81104);

        m_departureTimeMap.Clear();
        // Each row is grouped under its country; rows are appended in table order and sorted
        // afterwards.
        foreach (ProtoBuf.IExtensible res in ResourceSys.Instance.GetTable<zenrelin.ResDepartureTimeList>().Values)
        {
            zenrelin.ResDepartureTime item = res as zenrelin.ResDepartureTime;
            List<zenrelin.ResDepartureTime> resList;
            if (!m_departureTimeMap.TryGetValue(item.country, out resList))
            {
                resList = new List<zenrelin.ResDepartureTime>();
                m_departureTimeMap.Add(item.country, resList);
            }
            resList.Add(item);
        }
        foreach (List<zenrelin.ResDepartureTime> resList in m_departureTimeMap.Values)
        {
            // Ascending by time; the subtraction cannot overflow for values within one day.
            resList.Sort((zenrelin.ResDepartureTime a, zenrelin.ResDepartureTime b) =>
            {
                return a.time - b.time;
            });
        }

        m_paomadengIconList.Clear();
        zenrelin.TaskItemID taskItemID = new zenrelin.TaskItemID();
        taskItemID.type = 7;
        // Asks for task items of type 7 with qualities 1 to 5.
        for (int i = 0; i < 5; i++)
        {
            taskItemID.quality = i + 1;
            zenrelin.ResTaskItem res = ResourceSys.Instance.GetEntry
                <zenrelin.ResTaskItemsList>(taskItemID) as zenrelin.ResTaskItem;
            if (res != null)
            {
                m_paomadengIconList.Add(res.icon);
            }
            else
            {
                m_paomadengIconList.Add("");
            }
        }

        // The start and finished pushes share one handler because each carries a full user record.
        EventSys.Instance.AddHander(EEventType.CountryYabiaoRob, OnCarRob);
        
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ESCORT_START_NOTIFY, OnUserInfoPush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ESCORT_FINISHED_NOTIFY, OnUserInfoPush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_ESCORT_NOTIFY, OnNewRTBusinessCarPush);
    }
    public override void Reset()
    {
        // Clearing m_hasPullData makes the next PullCarData ask the server again. Starting
        // m_checkTime at -3 delays the first CheckNotice by about four seconds.
        base.Reset();
        m_hasPullData = false;
        m_data = null;
        _carData = null;
        m_lastCarId = 0;
        m_checkTime = -3f;
    }
    /// <summary>
    /// 重置运镖数据
    /// </summary>
    public void ResetSelfData()
    {
        // Needs m_data to be loaded; it writes into the current record rather than creating one.
        m_data.car_id = 0;
        m_data.quality = 1;
        m_data.is_safe = false;
    }
    /// <summary>
    /// 是否显示运镖界面
    /// </summary>
    /// <param name="isOpen"></param>
    public void ShowYaBiaoMainWindow(bool isOpen)
    {
        if (isOpen)
        {
            // The window opens only after the escort data and then the guard data have arrived.
            // Its three callbacks are wired again on every open.
            PullCarData(() =>
            {
                GuildSys.Instance.PullYabiaoGuardData(() =>
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(
                                TortaDorWindowEnum.yabiao_ui_window,
                                true, 0);
                    HandleCountryYaBiaoWindow window = GetYaBiaoMainWindow();
                    if (window != null)
                    {
                        window.m_actionOnRefreshCar = RefreshCarQuality;
                        window.m_actionOnBuyInsurance = BuyInsurance;
                        window.m_actionOnStartYaBiao = StartYaBiao;
                    }
                });
            });
            
        }
        else
        {
            // Closing needs no data, so it happens at once.
            TortaDorWindowMgr.Instance.SetWindowStatus(
                        TortaDorWindowEnum.yabiao_ui_window,
                        isOpen, 0);
        }
    }
    private HandleCountryYaBiaoWindow GetYaBiaoMainWindow()
    {
        WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(
            TortaDorWindowEnum.yabiao_ui_window);
        // Null when the window is not loaded; every caller checks for it.
        if (NullUtil.IsNull(root))
        {
            return null;
        }
        return root as HandleCountryYaBiaoWindow;
    }
    /// <summary>
    /// 拉取押镖数据
    /// </summary>
    /// <param name="forcePull">是否强制拉取数据，true:每次都会从服务器拉取数据，false:只拉一次</param>
    private bool m_hasPullData = false;
    public void PullCarData(Action cb, bool forcePull = false)
    {
        // With cached data the callback runs at once, before PullCarData returns.
        if (m_hasPullData && !forcePull)
        {
            if (cb != null)
            {
                cb();
            }
            return;
        }
        CSPackageBody send = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ESCORT_INFO, send, (SCPackage msg) =>
        {
            // An empty reply is turned into a zeroed record, so m_data is never null after a pull;
            // car_id 0 means no car.
            if (msg.body.escortInfo == null)
            {
                msg.body.escortInfo = new SCEscortInfo();
                msg.body.escortInfo.userInfo = new SCEscortUserInfo();
                msg.body.escortInfo.userInfo.car_id = 0;
                msg.body.escortInfo.userInfo.quality = 0;
                msg.body.escortInfo.userInfo.start_time = 0;
            }
            m_data = msg.body.escortInfo.userInfo;
            m_lastCarId = m_data.car_id;
            RealTimeMonsterSys.Instance.CreateBCCreature_FromSvr(msg.body.escortInfo.cars);
            // Set only after m_data is stored, so a cached call never sees a missing record.
            m_hasPullData = true;
            if (cb != null)
            {
                cb();
            }
        }, null, false, false, null, true);
    }
    /// <summary>
    /// 刷新押镖品质
    /// </summary>
    /// <param name="useDiamond">是否使用钻石刷新，true:使用钻石刷新,false:使用免费刷新次数</param>
    private void RefreshCarQuality(bool useDiamond, bool isShowWnd = false, bool isOrange = false, Action cb = null)
    {
        CSPackageBody send = new CSPackageBody();
        send.escortRefreshQuality = new CSEscortRefreshQuality();
        send.escortRefreshQuality.is_diamond = useDiamond;
        send.escortRefreshQuality.is_orange = isOrange;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ESCORT_REFRESH_QUALITY, send, (SCPackage msg) =>
        {
            // Without a refresh result nothing changes and no callback runs.
            if (msg.body.escortRefreshQuality != null)
            {
                // With a callback, only the quality is stored; the window is not told.
                if(cb != null)
                {
                    m_data.quality = msg.body.escortRefreshQuality.quality;
                    cb();
                }
                else
                {
                    // With isShowWnd the window refreshes at once, without the marquee.
                    if (isShowWnd)
                    {
                        m_data.quality = msg.body.escortRefreshQuality.quality;
                        HandleCountryYaBiaoWindow window = GetYaBiaoMainWindow();
                        if (window != null)
                        {
                            window.OnRefreshSuccess();
                        }
                    }
                    else
                    {
                        // Otherwise a marquee plays from the old to the new quality as 0-based
                        // indices; 2 → 4 passes 3 and 1. The window refreshes when it ends.
                        int preQuality = m_data.quality;
                        m_data.quality = msg.body.escortRefreshQuality.quality;
                        TaskCollectionWindow.ShowPaomadeng(ConstantsData.GetValue(501097),
                            TextData.GetText(2000288),
                            m_data.quality - 1,
                            preQuality - 1,
                            7, ((bool suc) =>
                            {
                                HandleCountryYaBiaoWindow window = GetYaBiaoMainWindow();
                                if (window != null)
                                {
                                    window.OnRefreshSuccess();
                                }
                            }));
                    }
                }
            }
        });
    }
    /// <summary>
    /// 购买保险
    /// </summary>
    private void BuyInsurance()
    {
        CSPackageBody send = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_ESCORT_BUY_INSURANCE, send, (SCPackage msg) =>
        {
           // Any reply marks the car insured; the reply body is not read.
           m_data.is_safe = true;
           HandleCountryYaBiaoWindow window = GetYaBiaoMainWindow();
           if (window != null)
           {
               window.OnBuyInsuranceSuccess();
           }
        });
    }
    /// <summary>
    /// 开始押镖
    /// </summary>
    private void StartYaBiao()
    {
        // Only an offered escort task is taken (as the window's insurance and refresh check); one
        // already held is not taken a second time.
        if (TaskSys.Instance.HasTask(TaskID) != TaskStateType.TST_Accept_Able)
        {
            return;
        }
        // The window closes only after the accept request answers.
        TaskSys.Instance.SendTaskAcceptReq(TaskID, () =>
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(
                        TortaDorWindowEnum.yabiao_ui_window,
                        false, 0);
        });
    }
    private void OnCarRob(EEventType eventId, object p1, object p2)
    {
        RTBusinessCarData data = p1 as RTBusinessCarData;
        // Only a robbed car that is the player's own replaces the cache, so m_carData returns the
        // robbed data.
        if (m_data != null && data.m_uid == m_data.car_id)
        {
            _carData = data;
        }
    }
    private void OnUserInfoPush(SCPackage msg)
    {
        if (msg.body.escortUserNotify != null)
        {
            // The record is replaced whole, not merged.
            m_data = msg.body.escortUserNotify;
            // A cached car for another uid is dropped so the next m_carData read looks it up
            // again.
            if (_carData != null && _carData.m_uid != m_data.car_id)
            {
                _carData = null;
            }
            // A record with car_id 0 leaves the last car id in place.
            if (m_data.car_id != 0)
            {
                m_lastCarId = m_data.car_id;
            }
        }
    }
    public bool IsInYunBiaoTime()
    {
        DateTime nowDate = TimerSys.Instance.GetCurrentDate();
        int nowSec = nowDate.Hour * 3600 + nowDate.Minute * 60 + nowDate.Second;
        // No time at or before 18030 seconds past midnight counts, whatever the table holds.
        if (nowSec <= 18030)
        {
            return false;
        }
        List<zenrelin.ResDepartureTime> resList;
        if (m_departureTimeMap.TryGetValue(CCountrySys.Instance.m_countryInfo.m_country, out resList))
        {
            for (int i = 0; i < resList.Count; i++)
            {
                // True only while some departure for the player's country is still ahead today.
                if (nowSec < resList[i].time)
                {
                    return true;
                }
            }
        }
        return false;
    }
    private void OnNewRTBusinessCarPush(SCPackage msg)
    {
        // Expects the push to carry escortNotify; cars are created from its list.
        RealTimeMonsterSys.Instance.CreateBCCreature_FromSvr(msg.body.escortNotify.cars);
    }
    /// <summary>
    /// 开启护送回应
    /// </summary>
    public void OnStartGuardSuccess()
    {
        HandleCountryYaBiaoWindow window = GetYaBiaoMainWindow();
        if (window != null)
        {
            window.OnStartGuardSuccess();
        }
    }
    /// <summary>
    /// 增加测试用押镖车
    /// </summary>
    public void AddTestCar()
    {
        // Builds a fake server push and feeds it through the same handler as a real one.
        SCPackage SCData = new SCPackage();
        SCData.body = new SCPackageBody();
        SCData.body.escortNotify = new SCEscortNotify();

        EscortCarInfo item = new EscortCarInfo();
        // seq is pre-incremented, so test ids start at 2001 and rise by one.
        item.car_id = 2000 + ++seq;
        item.name = "testCar_" + seq;
        item.is_safe = seq % 2 == 0 ? true : false;
        item.start_time = TimerSys.Instance.GetCurrentDateTime();
        // In an enemy city the car belongs to that map's country. Otherwise it becomes the
        // player's own car, with a new record, a test task and the notice armed.
        if (CCountryBorderPVPSys.Instance.IsInEnemyCity)
        {
            item.country = CCountryBorderPVPSys.Instance.CountryMapID;
        }
        else
        {
            item.country = CCountrySys.Instance.m_countryInfo.m_country;
            item.rid = CAccMgr.Instance.RID;
            item.name = "myTestCar_" + seq;
            m_data = new SCEscortUserInfo();
            m_data.car_id = item.car_id;
            m_data.hp = item.hp;
            m_data.is_safe = item.is_safe;
            m_data.quality = item.quality;
            m_data.start_time = item.start_time;

            m_lastCarId = m_data.car_id;
            TaskSys.Instance.AddTestTask(TaskID, 0);
            m_hasNotice = false;

        }
        // The int overload excludes the upper bound, so quality is 1 to 4.
        item.quality = UnityEngine.Random.Range(1, 5);
        zenrelin.ResCar res = ResourceSys.Instance.GetEntry
                <zenrelin.ResCarList>(item.quality) as zenrelin.ResCar;
        // HP comes from the car table row for that quality.
        item.hp = res.HP;
        SCData.body.escortNotify.cars.Add(item);
        OnNewRTBusinessCarPush(SCData);
    }
    public void OnCreateCarData(RTBusinessCarData data)
    {
        // Needs m_data to be loaded. Only the player's own car is cached; its start time is copied
        // and the notice armed.
        if (data.m_uid == m_data.car_id)
        {
            _carData = data;
            m_data.start_time = data.m_startTime;
            m_hasNotice = false;
        }
    }
    /// <summary>
    /// Time since the last check; SysUpdate adds deltaTime and fires when it reaches one second.
    /// </summary>
    private float m_checkTime = -3f;
    /// <summary>
    /// Starts true, so no prompt shows until OnCreateCarData or AddTestCar sets it false.
    /// </summary>
    private bool m_hasNotice = true;
    private void CheckNotice()
    {
        // Checks run only after loading has finished and in the main city, guild territory or a
        // country border.
        if (!HandleLoadingWindow.m_loadingOver || 
            (SceneManager.Instance.m_curSceneType != SceneType.MainCity &&
            SceneManager.Instance.m_curSceneType != SceneType.GuildTerritory &&
            !RealTimePVPSys.Instance.CheckIsCountryBorder()))
        {
            return;
        }
        // Needs a start time in the past and no fishing window open. m_hasNotice is set first, so
        // the prompt shows once per arming.
        if (!m_hasNotice && m_data != null && m_data.start_time > 0 &&
            m_data.start_time < TimerSys.Instance.GetCurrentDateTime() &&
            !TortaDorWindowMgr.Instance.CheckWindowOpen(
            TortaDorWindowEnum.fishing_ui_window))
        {
            m_hasNotice = true;
            HandleErrorWindow.CheckResetData(true);
            HandleErrorWindow.m_contentStr =
                TextData.GetText(2000006);
            HandleErrorWindow.m_okCallBack = (_p1, _p2) =>
            {
                // Instance.m_data is read when OK is pressed, so it guards whatever car id the
                // record holds then.
                GoalMgrSys.Instance.GuardRTBusinessCar(Instance.m_data.car_id);
            };
            HandleErrorWindow.m_countdown = (int)ConstantsData.GetValue(501339);
            TortaDorWindowMgr.Instance.SetWindowStatus(
                TortaDorWindowEnum.error_ui_window,
                RessType.RT_CommonWindow, true, 112);
            HandleErrorWindow.m_countdown = (int)ConstantsData.GetValue(501339);
        }
    }
    public override void SysUpdate()
    {
        base.SysUpdate();
        m_checkTime += UnityEngine.Time.deltaTime;
        if (m_checkTime >= 1f)
        {
            CheckNotice();
            // Reset to zero instead of subtracting, so any overshoot past one second is dropped.
            m_checkTime = 0;
        }
    }
}
