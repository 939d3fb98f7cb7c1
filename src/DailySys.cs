/*
 * Keeps the client-side model of daily activities. A server snapshot is pulled and merged with
 * table rows that need no attempt count. Each entry then gets a state from its progress, player
 * level, guild level, time windows and one special ID. Entries live in m_datas: key 0 holds every
 * entry by ID, and other keys group the same DailyStatus objects by table type. m_pushDatas holds
 * the entries flagged for the main window. Server pushes, level and guild changes, a one-minute
 * timer and the 5 AM reset all go through CheckStateAndUpdateTask, which re-sorts changed groups
 * and raises UI events; claimed activity-point rewards and red-point flags are derived from the
 * same lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using zenrelin;

#region 日常数据

/// <summary>
/// Holds one activity's table row, server progress and computed state. When the ID has no table
/// row, the constructor leaves m_res null and progress and state at their defaults, and AddData
/// treats that as a rejected entry.
/// </summary>
public class DailyStatus
{
    public List<int> m_disappearTasks = new List<int>(); // 会消失的任务ID
    public int m_progress;
    public DailyStateType m_state;
    public ResCampaign m_res;

    public DailyStatus()
    {
    }

    public DailyStatus(int id, int progress, DailyStateType state)
    {
        m_res = ResourceSys.Instance.GetEntry <ResCampaignList>(id) as ResCampaign;
        if (m_res == null)
        {
            return;
        }
        m_progress = progress;
        m_state = state;
        // Progress alone can mark an entry finished here, e.g. attentNum 3 and progress 3;
        // CheckDailyState later recomputes the state from scratch.
        if (m_progress >= m_res.attentNum)
        {
            m_state = DailyStateType.DST_Finished;
        }

        // taskDisappear is a comma-separated ID list; pieces that don't parse as integers are
        // skipped, so "5,7,x" yields 5 and 7.
        if(!string.IsNullOrEmpty(m_res.taskDisappear))
        {
            foreach(string taskidstr in m_res.taskDisappear.Split(new char[1]{','}))
            {
                int itaskid = 0;
                if(int.TryParse(taskidstr,out itaskid))
                {
                    m_disappearTasks.Add(itaskid);
                }
            }
        }
    }

    /// <summary>
    /// Returns the attempts remaining, e.g. attentNum 5 and progress 2 give 3, or -1 for rows
    /// without a positive attentNum; m_res must be set.
    /// </summary>
    public int GetLeftTime()
    {
        if (m_res.attentNum <= 0)
        {
            return -1;
        }
        return (m_res.attentNum - m_progress);
    }
}

#endregion

public class DailySys : ISystem
{
    public static DailySys Instance;
    /// <summary>
    /// Value of TimerSys.GetCurrentDateTime at the last window-triggered pull; 0 means no pull yet,
    /// which forces ShowDailyWindow to fetch.
    /// </summary>
    private int refreshTime;
    /// <summary>
    /// Activity-point reward IDs already claimed; InitData replaces it with the server's list and
    /// ActiveGetReward appends to it.
    /// </summary>
    public List<int> m_hasRecReward = new List<int>();
    public List<DailyStatus> m_pushDatas = new List<DailyStatus>();
    /// <summary>
    /// Time.realtimeSinceStartup of the last periodic time-window check in SysUpdate.
    /// </summary>
    private float lastCheckTime;
    /// <summary>
    /// A DailyStatus sits under key 0 and under its type key as the same object, so a state set
    /// through one view shows in the other.
    /// </summary>
    public TortaDorDictionary<int, TortaDorDictionary<int, DailyStatus>> m_datas = new TortaDorDictionary<int, TortaDorDictionary<int, DailyStatus>>();
    /// <summary>
    /// Entries with time windows, registered by CheckDailyState so SysUpdate can re-check them as
    /// the clock moves.
    /// </summary>
    private TortaDorDictionary<int, DailyStatus> m_needCheckTimeDaily = new TortaDorDictionary<int, DailyStatus>();
    /// <summary>
    /// Entries re-checked only when CheckDailyStateWhenOpenWindow runs; CheckSpecialDailyState adds
    /// to it.
    /// </summary>
    private TortaDorDictionary<int, DailyStatus> m_needCheckWhenOpenWnd = new TortaDorDictionary<int, DailyStatus>();

    public override void Init()
    {
        base.Init();
        Instance = this;

        // Server pushes of activity-count changes are merged incrementally by UpdateData rather
        // than by a full reload.
        CNetSys.Instance.registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVE_TIMES_CHANGE, new NetMsgCallBack((msg) =>
        {
            UpdateData(msg);
        }));

        m_isControlUpdate = true;
        EventSys.Instance.AddHander(EEventType.GuildLevelChange, OnGuildLevelChange);
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, OnPlayerLevelChange);

        // 5点清除
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, OnReset5AM);
    }

    /// <summary>
    /// 打开日常界面
    /// </summary>
    public void ShowDailyWindow()
    {
        // Reuses cached data if the last pull was at most 300 TimerSys time units ago. Otherwise
        // the window opens only after fresh data arrives, and refreshTime is stamped in that
        // callback.
        if (refreshTime == 0 || TimerSys.Instance.GetCurrentDateTime() - refreshTime > 300)
        {
            PullDailyData(() =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.daily_ui_window, true, 0);
                TaskYesFindSys.Instance.RefreshData();
                refreshTime = TimerSys.Instance.GetCurrentDateTime();
            });
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.daily_ui_window, true, 0);
        }
    }

    #region 网络
    /// <summary>
    /// 拉取每日任务数据
    /// </summary>
    public void PullDailyData(Action cb = null)
    {
        // Sends a request with no body; the callback rebuilds all state through InitData and then
        // calls cb, which runs even when InitData returned early on an empty response.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_DAY_ACTIVE_INFO, null, (msg) =>
        {
            InitData(msg);
            if (cb != null)
            {
                cb();
            }
        });
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    /// <param name="msg"></param>
    private void InitData(tortador.SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.activeTimesRsp == null)
        {
            return;
        }
        tortador.SCActiveTimesRsp info = msg.body.activeTimesRsp;

        // Holds the server's list itself, not a copy.
        m_hasRecReward = info.hasRecReward;

        // Every collection is cleared first so the rebuild doesn't mix old and new entries.
        m_pushDatas.Clear();
        m_datas.Clear();
        m_needCheckTimeDaily.Clear();
        m_needCheckWhenOpenWnd.Clear();

        var dailyInfo = new TortaDorDictionary<int, DailyStatus>();
        // Key 0 is created before any AddData call so every entry lands in this all-entries map.
        m_datas.Add(0, dailyInfo);

        // 没有检测服务器初始化
        foreach (var v in ResourceSys.Instance.GetTable<ResCampaignList>().Values)
        {
            ResCampaign temp = v as ResCampaign;
            // Rows with no positive attentNum have no server counter, so they are seeded with
            // progress -1; a server item with the same ID later only overwrites the progress.
            if (temp.attentNum <= 0)
            {
                tortador.activeTimesItem item = new tortador.activeTimesItem();
                item.active_id = temp.ID;
                item.times = -1;
                AddData(item);
            }
        }

        for (int i = 0; i < info.activeTimes.Count; ++i)
        {
            AddData(info.activeTimes[i]);
        }

        // 检测状态
        for (int i = 0; i < dailyInfo.Count; ++i)
        {
            // States are computed only after all items are merged, because CheckDailyState reads
            // the final progress.
            DailyStatus data = dailyInfo.GetValue(i);
            CheckDailyState(data);
        }

        // 排序
        for (int i = 0; i < m_datas.Count; ++i)
        {
            // Each group, including key 0, is ordered by SortData's state-first rules.
            SortData(m_datas.GetKey(i));
        }

        // Lower priority values come first in the main-window list.
        m_pushDatas.Sort((a, b) =>
        {
            return a.m_res.priority - b.m_res.priority;
        });

        EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateMainWinTask);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshDailyWindow);
    }

    /// <summary>
    /// 每日任务跟新
    /// </summary>
    /// <param name="msg"></param>
    private void UpdateData(tortador.SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.activeTimesRsp == null)
        {
            return;
        }
        tortador.SCActiveTimesRsp info = msg.body.activeTimesRsp;
        if (info.activeTimes != null)
        {
            // If nothing is loaded yet, GetAllData starts a full pull and this push is dropped in
            // favour of that pull.
            TortaDorDictionary<int, DailyStatus> datas = GetAllData();
            if (datas == null)
            {
                return;
            }
            // The size before merging shows whether AddData created new entries, and only that
            // case needs the push list re-sorted.
            int count = datas.Count;
            DailyStatus data;
            TortaDorDictionary<int, DailyStatus> updateData = new TortaDorDictionary<int, DailyStatus>();
            for (int i = 0; i < info.activeTimes.Count; ++i)
            {
                data = AddData(info.activeTimes[i]);
                if(data != null)
                {
                    updateData.Add(data.m_res.ID, data); 
                }
            }
            if (updateData.Count > 0)
            {
                // Only the entries in this message are re-evaluated, whatever their current state.
                CheckStateAndUpdateTask(DailyStateType.DST_Unkonw, updateData);

                if (datas.Count > count) // 新增
                {
                    m_pushDatas.Sort((a, b) =>
                    {
                        return a.m_res.priority - b.m_res.priority;
                    });
                }
            }
        }
    }

    /// <summary>
    /// 添加每日任务进度信息
    /// </summary>
    /// <param name="dataItem"></param>
    private DailyStatus AddData(tortador.activeTimesItem dataItem)
    {
        // Two IDs are filtered by runtime switches: 37 while RTVoiceChatSys.ScreenHost is set, and
        // 40 while RealTimeTeamFubenSys.RTTeamFubenOpen is false. A null return tells callers the
        // item was skipped.
        if (RTVoiceChatSys.ScreenHost && dataItem.active_id == 37)
        {
            return null;
        }
        //------组队大乱斗开关----------------
        if(dataItem.active_id == 40 && !RealTimeTeamFubenSys.Instance.RTTeamFubenOpen)
        {
            return null;
        }
        TortaDorDictionary<int, DailyStatus> dailyInfo;
        // Creates key 0 if absent so AddData works on an empty model.
        if (!m_datas.TryGetValue(0, out dailyInfo))
        {
            dailyInfo = new TortaDorDictionary<int, DailyStatus>();
            m_datas.Add(0, dailyInfo);
        }
        DailyStatus daily;
        if (!dailyInfo.TryGetValue(dataItem.active_id, out daily))
        {
            // New entries get state DST_Unkonw, or Finished from the constructor; callers must run
            // CheckDailyState to set the real state.
            daily = new DailyStatus(dataItem.active_id, dataItem.times, DailyStateType.DST_Unkonw);
            if (daily.m_res != null)
            {
                TortaDorDictionary<int, DailyStatus> data;
                if (!m_datas.TryGetValue(daily.m_res.type, out data))
                {
                    data = new TortaDorDictionary<int, DailyStatus>();
                    m_datas.Add(daily.m_res.type, data);
                }
                // The same object is inserted into its type group and into key 0.
                data.Add(daily.m_res.ID, daily);
                dailyInfo.Add(daily.m_res.ID, daily);
                if (daily.m_res.taskShow == 1)
                {
                    m_pushDatas.Add(daily);
                }
            }
            else
            {
                return null;
            }
        }
        else
        {
            // For a known ID only progress changes; the caller must refresh the state and sort
            // order.
            daily.m_progress = dataItem.times;
        }
        return daily;
    }

    /// <summary>
    /// Runs the deferred checks collected in m_needCheckWhenOpenWnd, without forcing a window
    /// refresh when nothing changed.
    /// </summary>
    public void CheckDailyStateWhenOpenWindow()
    {
        if (m_needCheckWhenOpenWnd.Count > 0)
        {
            CheckStateAndUpdateTask(DailyStateType.DST_Unkonw, m_needCheckWhenOpenWnd, false);
        }
    }

    /// <summary>
    /// 检测日常状态
    /// </summary>
    /// <param name="daily"></param>
    private void CheckDailyState(DailyStatus daily)
    {
        // Starts from CanGoahead and applies the first matching rule in this order, so a finished
        // entry reports Finished even when the player's level is below openLevelID.
        daily.m_state = DailyStateType.DST_CanGoahead;
        if (daily.m_res.attentNum > 0 && daily.m_progress >= daily.m_res.attentNum)
        {
            daily.m_state = DailyStateType.DST_Finished;
        }
        else if (CAccMgr.Instance.Level < daily.m_res.openLevelID)
        {
            daily.m_state = DailyStateType.DST_LowLevel;
        }
        else if (GuildSys.Instance.GetMyGuildLevel() < daily.m_res.openGuildLevel)
        {
            daily.m_state = DailyStateType.DST_LowGuildLevel;
        }
        else if (daily.m_res.time.Count > 0)
        {
            // Entries with time windows are registered for the periodic SysUpdate recheck before
            // the window test runs.
            if (!m_needCheckTimeDaily.ContainsKey(daily.m_res.ID))
            {
                m_needCheckTimeDaily.Add(daily.m_res.ID, daily);
            }
            if (!IsInTime(daily.m_res))
            {
                daily.m_state = DailyStateType.DST_NotInTime;
            }
        }
        // 根据特殊活动逻辑检测状态
        if (daily.m_state == DailyStateType.DST_CanGoahead)
        {
            // Special rules can only change entries that passed every generic check.
            CheckSpecialDailyState(daily);
        }
    }

    private bool CheckSpecialDailyState(DailyStatus daily)
    {
        if (daily.m_res.ID == 41) // 循环任务检测
        {
            // ID 41 is kept in m_needCheckWhenOpenWnd so its state is refreshed whenever the
            // open-window check runs.
            if (!m_needCheckWhenOpenWnd.ContainsKey(41))
            {
                m_needCheckWhenOpenWnd.Add(41, daily);
            }
            // The entry counts as finished unless TaskSys reports the week loop total as accepted;
            // the return value tells whether the state was changed.
            if (TaskSys.Instance.GetWeekLoopTotal().m_state != TaskStateType.TST_Accepted)
            {
                daily.m_state = DailyStateType.DST_Finished;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 排序(sortbyvalue会排序两次)
    /// </summary>
    private void SortData(int type)
    {
        // Sorts the group stored under type in place; types that are absent are ignored.
        if (m_datas.ContainsKey(type))
        {
            m_datas[type].SortByValue((a, b) =>
            {
                // States are ordered by numeric enum value. Within a state, LowLevel entries rank
                // by required level, LowGuildLevel entries by required guild level, and the rest
                // by the table's order field; e.g. two LowLevel entries needing 30 and 20 sort as
                // 20, 30.
                if (a.m_state != b.m_state)
                {
                    return (int)a.m_state - (int)b.m_state;
                }
                else if (a.m_state == DailyStateType.DST_LowLevel)
                {
                    return a.m_res.openLevelID - b.m_res.openLevelID;
                }
                else if (a.m_state == DailyStateType.DST_LowGuildLevel)
                {
                    return a.m_res.openGuildLevel - b.m_res.openGuildLevel;
                }
                return a.m_res.order - b.m_res.order;
            });
        }
    }

    /// <summary>
    /// 判断当前时间是否在活动时间内
    /// </summary>
    /// <returns></returns>
    public bool IsInTime(ResCampaign data)
    {
        // A missing time list, or a first window from 0 to 0, means the activity is always open.
        if (data.time == null || data.time.Count < 1 || ((data.time[0].startTime == 0) && (data.time[0].endTime == 0)))
        {
            return true;
        }
        DateTime currentTime = TimerSys.Instance.GetCurrentDate();
        // Windows are in seconds since midnight: 12:30:00 gives 45000, which falls inside a window
        // from 43200 to 46800; the end second itself is excluded.
        int nowTime = currentTime.Hour * 3600 + currentTime.Minute * 60 + currentTime.Second;
        bool isInTime = false;
        for (int i = 0; i < data.time.Count; i++)
        {
            // Only the first window containing the current time is considered.
            if (data.time[i].startTime <= nowTime && data.time[i].endTime > nowTime)
            {
                // When the row lists task IDs, being inside the window is not enough: TaskSys must
                // also report the task tied to this window as complete.
                if (data.taskID != null && data.taskID.Count > 0 && !CheckCanFinishTask(data))
                {
                    isInTime = false;
                    break;
                }
                isInTime = true;
                break;
            }
        }
        return isInTime;
    }

    /// <summary>
    /// 根据当前时间获取TaskID
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public int GetNowTaskId(ResCampaign data)
    {
        DateTime currentTime = TimerSys.Instance.GetCurrentDate();
        int nowTime = currentTime.Hour * 3600 + currentTime.Minute * 60 + currentTime.Second;
        // taskID is indexed in step with time, so window i uses taskID[i]; 0 means no window
        // contains now or that window has no task entry.
        for (int i = 0; i < data.time.Count; i++)
        {
            if (data.time[i].startTime <= nowTime && data.time[i].endTime > nowTime && data.taskID.Count > i)
            {
                return data.taskID[i];
            }
        }
        return 0;
    }

    /// <summary>
    /// 检测完成任务是否完成
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public bool CheckCanFinishTask(ResCampaign data)
    {
        // False when no task applies to the current time.
        int id = GetNowTaskId(data);
        if (id == 0)
        {
            return false;
        }
        return TaskSys.Instance.CheckIDComplete(id);

    }

    /// <summary>
    /// 检测状态并更新任务列表
    /// </summary>
    private void CheckStateAndUpdateTask(DailyStateType stateType, TortaDorDictionary<int, DailyStatus> datas = null, bool forceUpdateWnd = true)
    {
        // With no explicit set, every entry under key 0 is checked. DST_Unkonw matches every
        // entry, and any other value restricts the pass to entries currently in that state.
        TortaDorDictionary<int, DailyStatus> tempData;
        if (datas != null)
        {
            tempData = datas;
        }
        else if (!m_datas.TryGetValue(0, out tempData))
        {
            return;
        }

        HashSet<int> change = new HashSet<int>();
        for (int i = 0, max = tempData.Count; i < max; ++i)
        {
            DailyStatus daily = tempData.GetValue(i);
            if (stateType == DailyStateType.DST_Unkonw || daily.m_state == stateType)
            {
                var preState = daily.m_state;
                CheckDailyState(daily);
                // Only types whose entries actually changed state are re-sorted.
                if (daily.m_state != preState)
                {
                    change.Add(daily.m_res.type);
                }
            }
        }

        foreach (var v in change)
        {
            SortData(v);
        }
        if (change.Count > 0)
        {
            // Key 0 is re-sorted whenever any group changed, since it holds every entry.
            SortData(0);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateMainWinTask);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshDailyWindow);
        }
        else
        {
            // With no state change, TaskSys is asked to refresh daily task progress, and the
            // window refresh depends on forceUpdateWnd.
            TaskSys.Instance.CheckUpdateDailyTaskProgress();
            if (forceUpdateWnd)
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshDailyWindow);
            }
        }
    }

    private void OnGuildLevelChange(EEventType eventId, object p1, object p2)
    {
        // When the guild level changes, only entries blocked by guild level are re-checked.
        CheckStateAndUpdateTask(DailyStateType.DST_LowGuildLevel);
    }

    private void OnPlayerLevelChange(EEventType eventId, object p1, object p2)
    {
        // Only entries blocked by player level are re-checked.
        CheckStateAndUpdateTask(DailyStateType.DST_LowLevel, null, true);
    }

    private void OnReset5AM(EEventType eventId, object p1, object p2)
    {
        // Empties the model so readers see nothing until the new pull rebuilds it; GetAllData also
        // starts a pull in the meantime.
        m_hasRecReward.Clear();
        m_pushDatas.Clear();
        m_datas.Clear();

        PullDailyData(null);
    }

    #region 活跃度

    /// <summary>
    /// Claims activity-point reward id. On success the ID is recorded as claimed and its rewards
    /// are shown in the reward window before ac runs. On failure, if failAc is given, the data is
    /// pulled again and failAc runs after the reload.
    /// </summary>
    public void ActiveGetReward(int id, Action ac, Action failAc)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.activeGetRewardReq = new tortador.CSActiveGetRewardReq();
        body.activeGetRewardReq.id = id;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_GET_ACTIVE_REWARD, body, (msg) =>
        {
            m_hasRecReward.Add(id);
            // Reward amounts come from the local table row for id, not from the response.
            ActiveReward RewardData = ResourceSys.Instance.GetEntry<ResActiveRewardList>(id) as ActiveReward;
            List<RewardItem> items = new List<RewardItem>();
            for (int i = 0; i < RewardData.reward.Count; ++i)
            {
                zenrelin.Item item = RewardData.reward[i];
                items.Add(new RewardItem(item.id, item.num));
            }

            HandleTaskResultWindow.m_cbk = null;
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", items));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0);
            if (ac != null)
            {
                ac.Invoke();
            }
        }, () =>
        {
            if (failAc != null)
            {
                PullDailyData(failAc); // 日常状态发生了变化
            }
        }, true, false, null, true, false);
    }

    /// <summary>
    /// 获取完成任务次数
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetFinishTimes(int id)
    {
        // Returns 0 when nothing is loaded or the ID is unknown; entries seeded without a server
        // counter report -1.
        DailyStatus data;
        if (m_datas.Count > 0 && m_datas[0].TryGetValue(id, out data))
        {
            return data.m_progress;
        }
        return 0;
    }

    /// <summary>
    /// 获取日常任务状态
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public DailyStateType GetState(int id)
    {
        // Unknown IDs and an empty model both read as CanGoahead.
        DailyStatus data;
        if (m_datas.Count > 0 && m_datas[0].TryGetValue(id, out data))
        {
            return data.m_state;
        }
        return DailyStateType.DST_CanGoahead;
    }

    /// <summary>
    /// 获取完成次数string
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetProgressStr(int id)
    {
        DailyStatus data;
        if (m_datas.Count > 0 && m_datas[0].TryGetValue(id, out data))
        {
            // Formats as "(progress/attentNum)", e.g. "(2/5)", and returns an empty string when
            // the ID isn't loaded.
            return "(" + data.m_progress + "/" + data.m_res.attentNum + ")";
        }
        return "";
    }

    /// <summary>
    /// 是否领取
    /// </summary>
    /// <param name="id">领取活跃度奖励id</param>
    /// <returns></returns>
    public bool CheckHasGetReward(int id)
    {
        if (m_hasRecReward == null)
        {
            return false;
        }
        return m_hasRecReward.Contains(id);
    }

    /// <summary>
    /// 日常界面红点
    /// </summary>
    /// <returns></returns>
    public bool CheckDailyRedPoint()
    {
        // Relies on key 0 being sorted by state. It scans entries whose state value is 0, returns
        // true for the first one with a positive attentNum, and stops at the first entry in any
        // other state.
        if (m_datas.Count > 0)
        {
            var datas = m_datas[0];
            for (int i = 0, l = datas.Count; i < l; ++i)
            {
                var value = datas.GetValue(i);
                if (value.m_state == 0)
                {
                    if(value.m_res.attentNum > 0)
                    {
                        return true;
                    }                   
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 日常按钮红点
    /// </summary>
    /// <returns></returns>
    public bool ShowDailyBtnRedPoint()
    {
        // Any retrievable task from the previous period lights the button first.
        if(null != TaskYesFindSys.Instance)
        {
            List<TaskYesFindItem> temp = TaskYesFindSys.Instance.GetCanFindTaskList();
            if(null != temp && temp.Count > 0)
            {
                return true;
            }
        }
        int totalActivePoint = Instance.GetTotalActivePoint();
        // Rewards are walked in table order, and the walk stops at the first one needing more
        // points than the total. E.g. with 60 points and thresholds 20, 40 and 80, only the first
        // two are checked, and an unclaimed one among them returns true.
        foreach (var v in ResourceSys.Instance.GetTable<ResActiveRewardList>())
        {
            ActiveReward reward = v.Value as ActiveReward;
            if (reward != null)
            {
                if (totalActivePoint < reward.num)
                {
                    break;
                }
                if (!CheckHasGetReward(reward.ID))
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// 总活跃度
    /// </summary>
    /// <returns></returns>
    public int GetTotalActivePoint()
    {
        // Sums activePoint times progress, e.g. 10 points over 3 completions adds 30; entries with
        // progress 0 or the seeded -1 add nothing.
        int point = 0;
        if (m_datas.Count > 0)
        {
            var datas = m_datas[0];
            for (int i = 0, l = datas.Count; i < l; ++i)
            {
                var value = datas.GetValue(i);
                if (value.m_progress > 0)
                {
                    point += value.m_res.activePoint * value.m_progress;
                }
            }
        }
        return point;
    }

    #endregion

    /// <summary>
    /// 获得全部任务数据
    /// </summary>
    /// <returns></returns>
    public TortaDorDictionary<int, DailyStatus> GetAllData()
    {
        // Returns null while nothing is loaded, and starts a pull in that case.
        if (m_datas.Count > 0)
        {
            return m_datas[0];
        }
        PullDailyData();
        return null;
    }

    #endregion

    #region 帮助方法

    public override void SysUpdate()
    {
        base.SysUpdate();
        // Every 60 real-time seconds, entries with time windows are re-evaluated so their states
        // follow the clock without a server message.
        if (Time.realtimeSinceStartup - lastCheckTime >= 60)
        {
            lastCheckTime = Time.realtimeSinceStartup;
            CheckStateAndUpdateTask(DailyStateType.DST_Unkonw, m_needCheckTimeDaily, false);
        }

    }
    /// <summary>
    /// 清理
    /// </summary>
    public override void Reset()
    {
        // Drops all cached state, including the time-window and open-window watch lists.
        base.Reset();
        m_hasRecReward.Clear();
        m_datas.Clear();
        m_needCheckTimeDaily.Clear();
        m_needCheckWhenOpenWnd.Clear();
        m_pushDatas.Clear();
    }

    /// <summary>
    /// 王者雕像活动是否开启
    /// </summary>
    public bool KingStatueIsActive()
    {
        // Looks up entry 33 and tests only its first time window. A window from 0 to 0 means
        // always active, and unlike IsInTime the end second counts as inside.
        TortaDorDictionary<int, DailyStatus> dailyInfo = null;
        if(m_datas.TryGetValue(0, out dailyInfo))
        {
            DailyStatus KingStatue = null;
            if(dailyInfo!=null && dailyInfo.TryGetValue(33, out KingStatue))
            {
                if (KingStatue.m_res.time[0].startTime == 0 && KingStatue.m_res.time[0].endTime == 0) 
                {
                    return true;
                }
                DateTime currentTime = TimerSys.Instance.GetCurrentDate();
                int nowTime = currentTime.Hour * 3600 + currentTime.Minute * 60 + currentTime.Second;
                if (KingStatue!=null && KingStatue.m_res!=null && nowTime >= KingStatue.m_res.time[0].startTime && nowTime <= KingStatue.m_res.time[0].endTime) 
                {
                    return true;
                }
            }
        }
        return false;
    }

    #endregion

    

}
