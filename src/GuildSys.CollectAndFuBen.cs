/*
 * Drives four guild features from shared state in m_data and the private fields of this partial
 * class: the booty red point, the timed collect event, the guild creation window and the guild
 * dungeon chapters. For the collect event, InitGuildCollect reads constants and task rows first;
 * server pushes then update m_data.m_guildInfo and set notice flags, and UpdateGuildCollect reads
 * those flags later to open the start or result window. For the dungeon, InitFuBenStaticData must
 * build _levelList and _chapterList before SaveNetData, because UpdateLevelStatus indexes both.
 * Chapter progress is always kept in element 0 of each chapter's status and percent lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GuildSys : ISystem
{
    /// <summary>
    /// Takes the local account's role ID out of the request list of the first booty entry whose
    /// itemid matches, then stops. If no entry matches, nothing changes.
    /// </summary>
    private void OnAllocBooty(int itemID)
    {
        for (int i = 0; i < m_data.m_bootyData.Count; i++)
        {
            if (m_data.m_bootyData[i].itemid == itemID)
            {
                m_data.m_bootyData[i].reqRole.Remove(CAccMgr.Instance.RID);
                break;
            }
        }
    }
    private void OnApplyClicked()
    {
        // Applies for whichever booty entry m_bootyIndex currently selects.
        ApplyBooty(m_bootyIndex);
    }
    private void OnIcoClicked(int index, Transform trans, Transform cam)
    {
        // The index is a position in the request list of the selected booty entry, so the caller's
        // icon order must match reqRole order.
        int role_id = (int)(m_data.m_bootyData[m_bootyIndex].reqRole[index]);
        ShowWatchUI(role_id, trans, cam);
    }
    /// <summary>
    /// Raises two events: one carrying the result of CheckGuildRedPoint for the main city guild
    /// icon, and one asking the guild UI to handle its red points again.
    /// </summary>
    public void CheckBootyRedPoint()
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());
        EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui, null, null);
    }
    /// <summary>
    /// Returns false when data is missing or the player has already applied for booty. Otherwise it
    /// returns true as soon as any non-null entry has num above zero. An empty list gives false.
    /// </summary>
    public bool CanBootyRedPoint()
    {
        if (m_data == null || m_data.m_bootyData == null)
            return false;
        if (IsSelfAppliedBooty() > 0)
            return false;
        for (int i = 0; i < m_data.m_bootyData.Count; i++)
        {
            tortador.ZlpInfo data = m_data.m_bootyData[i];
            if (data == null)
                continue;
            if (data.num > 0)
                return true;
        }
        return false;
    }

    #region guildCollect

    /// <summary>
    /// Holds the collect-type tasks gathered by InitGuildCollect, in ascending ID order. This is
    /// the live list, so callers who change it also change it for this class.
    /// </summary>
    public List<zenrelin.Task> m_guildCollectTaskLine
    {
        get
        {
            return _m_guildCollectTaskLine;
        }
    }
    /// <summary>
    /// Each entry is compared with seconds elapsed since midnight in
    /// IsGuildCollectOpenTimeCrossDay, so an entry of 72000 means the slot starts at 20:00:00.
    /// </summary>
    public List<int> m_guildCollectOpenTimeCfg
    {
        get
        {
            return _m_guildCollectOpenTimeCfg;
        }
    }

    //-1 no open
    public int m_guildOpenTimeID
    {
        // Gives back the stored slot index only when it is below the config count. For example,
        // with 3 configured slots, a stored 3 gives -1, and missing guild info also gives -1.
        get
        {
            if (m_data.m_guildInfo != null)
            {
                if (m_data.m_guildInfo.collect_time_id < _m_guildCollectOpenTimeCfg.Count)
                {
                    return m_data.m_guildInfo.collect_time_id;
                }
            }
            return -1;
        }
    }

    /// <summary>
    /// The end time is the server-pushed open time plus the configured opening duration. Without
    /// guild info it is 0, which makes IsGuildCollectOpen report closed.
    /// </summary>
    public int m_guildCollectEndTime
    {
        get
        {
            if (m_data.m_guildInfo != null)
            {
                return m_data.m_guildInfo.collection_open_real_time + m_guildCollectOpeningTime;
            }
            return 0;
        }
    }

    public bool m_isGuildCollectOpenedToday
    {
        // With no guild info this reports true, so SetGuildCollectTime skips its same-day check in
        // that case.
        get
        {
            if (m_data.m_guildInfo != null)
            {
                return m_data.m_guildInfo.today_collected == 1;
            }
            return true;
        }
    }
    /// <summary>
    /// Set once from constants in InitGuildCollect and added to the open time to get the end time.
    /// </summary>
    public int m_guildCollectOpeningTime { get; private set; }

    /// <summary>
    /// Reads the join level and duration, then reads slot times from consecutive constant IDs
    /// starting at GuildCollectOpenTimeBase. At most m_pullGuildNum slots are read, and reading
    /// stops at the first value that is not positive. Example: base+0 is 43200, base+1 is 72000 and
    /// base+2 is 0, so the result is two slots. Finally it collects every TT_GuildCollect task from
    /// the task table.
    /// </summary>
    private void InitGuildCollect()
    {
        m_guildCollectJoinLv = (int)ConstantsData.GetValue(EnumConstants.GuildCollectJoinLevel);
        m_guildCollectOpeningTime = (int)ConstantsData.GetValue(EnumConstants.GuildCollectOpeningTime);
        _m_guildCollectOpenTimeCfg.Clear();
        int openTimeCfg;
        for (int i = 0; i < m_pullGuildNum; i++)
        {
            openTimeCfg = (int)ConstantsData.GetValue(GuildCollectOpenTimeBase + i);
            // Stopping here keeps the slot list a contiguous prefix, so any positive value after a
            // zero is ignored.
            if (openTimeCfg <= 0) break;
            _m_guildCollectOpenTimeCfg.Add(openTimeCfg);
        }
        _m_guildCollectTaskLine.Clear();
        Dictionary<object, ProtoBuf.IExtensible>.Enumerator ite = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResTaskList>().GetEnumerator();
        while (ite.MoveNext())
        {
            // Every row of this table is expected to be a zenrelin.Task; a row of any other type
            // would make task null.
            zenrelin.Task task = ite.Current.Value as zenrelin.Task;
            if (task.type == (int)EnumTaskType.TT_GuildCollect)
            {
                _m_guildCollectTaskLine.Add(task);
            }
        }
        // Subtracting IDs gives ascending order. For example, IDs 305, 301, 302 become 301, 302,
        // 305.
        _m_guildCollectTaskLine.Sort((x, y) => { return x.ID - y.ID; });
    }
    /// <summary>
    /// Clears the pending result notice, the notice-shown flag and the saved close data, so no
    /// popup from earlier survives.
    /// </summary>
    private void ResetGuildCollect()
    {
        m_needNoticeGuildCollectResult = false;
        m_noticedGuildCollect = false;
        m_savedGuildCollectResultData = null;
    }
    /// <summary>
    /// Clears the same three fields as ResetGuildCollect.
    /// </summary>
    private void ResetGuildCollectAt5AM()
    {
        m_needNoticeGuildCollectResult = false;
        m_noticedGuildCollect = false;
        m_savedGuildCollectResultData = null;
    }

    /// <summary>
    /// Marks the collect event as used today, but only locally, so m_isGuildCollectOpenedToday
    /// turns true before the server sends any update.
    /// </summary>
    public void OnGuildCollectOpen()
    {
        if (m_data.m_guildInfo != null)
        {
            m_data.m_guildInfo.today_collected = 1;
        }
    }

    /// <summary>
    /// A single package may carry both a status push and a close push. The status push is handled
    /// first. DataChange stores the new slot index. NoticeOpen stores the real open time, which
    /// moves m_guildCollectEndTime. Both refresh the related windows.
    /// </summary>
    private void OnGuildCollectPush(tortador.SCPackage msg)
    {
        if (msg != null && msg.body != null)
        {
            if (msg.body.guildCollectStatuPush != null)
            {
                tortador.SCGuildCollectStatuPush scNtf = msg.body.guildCollectStatuPush;
                switch (scNtf.type)
                {
                    case (int)EnumGuildCollectPushType.GuildCollectPushType_DataChange:
                        if (m_data.m_guildInfo != null)
                        {
                            m_data.m_guildInfo.collect_time_id = scNtf.time_id;
                            RefreshGuildCollectRelateWnd();
                        }
                        break;
                    case (int)EnumGuildCollectPushType.GuildCollectPushType_NoticeOpen:
                        if (m_data.m_guildInfo != null)
                        {
                            m_data.m_guildInfo.collection_open_real_time = scNtf.time;
                            RefreshGuildCollectRelateWnd();
                            // The main window task panel is refreshed only while the collect task
                            // line is in the accepted state.
                            if (TaskSys.Instance.GetGuildCollectLine().m_state == TaskStateType.TST_Accepted)
                            {
                                EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateMainWinTask);
                            }
                        }
                        break;
                }
            }
            // On close, the open time is reset to 0. Players below the join level get no result
            // notice and no refresh.
            if (msg.body.guildCollectClosePush != null)
            {
                if (m_data.m_guildInfo != null)
                {
                    m_data.m_guildInfo.collection_open_real_time = 0;
                }
                if (CanJoinGuildCollect())
                {
                    // Clearing this flag lets UpdateGuildCollect show the opening popup again the
                    // next time the event opens.
                    m_noticedGuildCollect = false;
                    m_savedGuildCollectResultData = msg.body.guildCollectClosePush;
                    // UpdateGuildCollect acts on this flag, so the result window opens there and
                    // not here.
                    m_needNoticeGuildCollectResult = true;
                    RefreshGuildCollectRelateWnd();
                    if (TaskSys.Instance.GetGuildCollectLine().m_state == TaskStateType.TST_Accepted)
                    {
                        EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateMainWinTask);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Fails at once when the player's job may not set the time or the index is outside the slot
    /// list. It also fails when the event is not marked as used today and today's time has passed
    /// the chosen slot. Example: slot 72000 (20:00) at 21:00 gives 75600 &gt; 72000, so the request
    /// is rejected with a tip.
    /// </summary>
    public void SetGuildCollectTime(int index, System.Action<bool> cb)
    {
        if (!CanSetGuildCollect() || index >= m_guildCollectOpenTimeCfg.Count)
        {
            if (cb != null) cb(false);
            return;
        }
        if (!m_isGuildCollectOpenedToday && IsGuildCollectOpenTimeCrossDay(index))
        {
            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_TodayHaveOpened));
            if (cb != null) cb(false);
            return;
        }
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.guildSetCollectionTimeReq = new tortador.CSGuildSetCollectionTimeReq();
        body.guildSetCollectionTimeReq.id = index;
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_SET_COLLECTION_TIME, body, (tortador.SCPackage msg) =>
        {
            // cb(true) is called only for a reply with errno 0, after the new slot index is stored
            // locally. The second lambda passes false to cb.
            if (msg != null && msg.head.errno == 0)
            {
                if (m_data.m_guildInfo != null)
                {
                    m_data.m_guildInfo.collect_time_id = index;
                }
                if (cb != null) cb(true);
            }
        }, () =>
        {
            if (cb != null) cb(false);
        });
    }

    /// <summary>
    /// Compares the account level with the join level loaded in InitGuildCollect; an equal level is
    /// enough.
    /// </summary>
    public bool CanJoinGuildCollect()
    {
        return CAccMgr.Instance.Level >= m_guildCollectJoinLv;
    }

    /// <summary>
    /// The event counts as open while its end time is later than the current time from TimerSys, in
    /// the same units as the pushed open time.
    /// </summary>
    public bool IsGuildCollectOpen()
    {
        return m_guildCollectEndTime > TimerSys.Instance.GetCurrentDateTime();
    }

    /// <summary>
    /// Compares whole seconds since midnight with the slot value, and only a strictly later time
    /// counts. Example: 20:30:15 gives 20*3600+30*60+15 = 73815, which is past a 72000 slot. An
    /// index outside the list is treated as already passed.
    /// </summary>
    public bool IsGuildCollectOpenTimeCrossDay(int cfgIndex)
    {
        if (cfgIndex < m_guildCollectOpenTimeCfg.Count)
        {
            DateTime dt = TimerSys.Instance.GetCurrentDate();
            return dt.Hour * 3600 + dt.Minute * 60 + dt.Second > m_guildCollectOpenTimeCfg[cfgIndex];
        }
        return true;
    }

    /// <summary>
    /// The result goes negative once the end time is over.
    /// </summary>
    public int GetGuildCollectLeftTime()
    {
        return m_guildCollectEndTime - TimerSys.Instance.GetCurrentDateTime();
    }

    /// <summary>
    /// This always returns false, so the collect event adds nothing to red points.
    /// </summary>
    public bool CheckGuildCollectRedPoint()
    {
        return false;
    }

    /// <summary>
    /// In menu mode the text depends on state: an in-progress text while open, an ended text if
    /// already used today, and otherwise the slot time as HH:MM. Outside menu mode a countdown text
    /// with the slot time is used. Without a valid slot, menu mode shows the level-limit text with
    /// "-/-" and other mode returns an empty string.
    /// </summary>
    public string GetGuildCollectOpenTimeStr(bool isMenu)
    {
        string openTimeStr = string.Empty;
        if (m_data.m_guildInfo != null && m_guildOpenTimeID >= 0)
        {
            // Indexing is in range here because m_guildOpenTimeID was checked to be zero or more,
            // and it is only zero or more when the stored ID is below the slot count.
            int openTime = m_guildCollectOpenTimeCfg[m_data.m_guildInfo.collect_time_id];
            if (isMenu)
            {
                if (IsGuildCollectOpen())
                {
                    openTimeStr = TortaDorString.LinkString("[0eef48]", TextData.GetText(EnumText.ET_HaveInStarHeart));
                }
                else if (m_isGuildCollectOpenedToday)
                {
                    openTimeStr = TortaDorString.LinkString("[f82b2b]", TextData.GetText(EnumText.ET_GuildCollectHaveEnded));
                }
                else
                {
                    openTimeStr = TortaDorString.LinkString("[0eef48]", TextData.GetText(EnumText.ET_OpenWill, TortaDorTools.GetTimeStrHourMin(openTime)));
                }
            }
            else
            {
                openTimeStr = TortaDorString.LinkString("[0eef48]", TextData.GetText(EnumText.ET_WillOpenedCountDown, TortaDorTools.GetTimeStrHourMin(openTime)));
            }
        }
        else
        {
            if (isMenu)
                openTimeStr = TortaDorString.LinkString("[0eef48]", TextData.GetText(EnumText.ET_MeunLevelDayLimit), "-/-");
        }
        return openTimeStr;
    }
    /// <summary>
    /// Compares the numeric job value, so every job whose enum value is not above vice_master may
    /// set the collect time.
    /// </summary>
    public bool CanSetGuildCollect()
    {
        return (int)GetGuildMyJob() <= (int)GuildJob.vice_master;
    }
    /// <summary>
    /// Refreshes the collect window if it is loaded. It rebuilds the activity list only while the
    /// guild menu is showing that tab.
    /// </summary>
    private void RefreshGuildCollectRelateWnd()
    {
        HandleGuildCollectWindow hew = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.caiji_ui_window, "") as HandleGuildCollectWindow;
        if (hew != null)
        {
            hew.ResetTimeAndBtn();
        }
        HandleGuildMenuWindow guilWnd = GetGuildMenuWindow();
        if (guilWnd != null && guilWnd.m_curScrollView == GuildScrollViewType.GSVT_Activity)
        {
            ShowActivityList();
        }
    }
    /// <summary>
    /// Does nothing until loading has finished and the player is in the main city, the guild
    /// territory or a country border scene. The start popup opens once per opening, guarded by
    /// m_noticedGuildCollect, and not while fishing is open or assets are missing.
    /// </summary>
    private void UpdateGuildCollect()
    {
        if (!HandleLoadingWindow.m_loadingOver) return;
        if (SceneManager.Instance.m_curSceneType != SceneType.MainCity && SceneManager.Instance.m_curSceneType != SceneType.GuildTerritory && !RealTimePVPSys.Instance.CheckIsCountryBorder()) return;
        if (!m_noticedGuildCollect && TaskSys.Instance.GetGuildCollectLine().m_state != TaskStateType.TST_Unknow &&
            IsGuildCollectOpen() && CanJoinGuildCollect() && DownLoadSys.Instance.CheckIsAssetsReady() && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fishing_ui_window))
        {
            m_noticedGuildCollect = true;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.caiji_ui_window, true);
        }
        if (m_needNoticeGuildCollectResult)
        {
            // The pending flag is cleared even when no close data was saved, so a missing result
            // never retries.
            m_needNoticeGuildCollectResult = false;
            if (m_savedGuildCollectResultData != null)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.caiji_end_ui_window, true);
            }
        }
    }
    #endregion
    #region 公会创建界面
    /// <summary>
    /// The window callback wires the create handler and shows the gold and diamond costs when
    /// showing. When hiding, it only clears the window's delegates. Nothing is done if the window
    /// cannot be found.
    /// </summary>
    private void ShowCreateGuildWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_create_ui_window, RessType.RT_Window, show, 0, "", () =>
        {
            HandleGuildCreateWindow hGuildCreateWindow = GetGuildCreateWindow();
            if (NullUtil.IsNull(hGuildCreateWindow))
            {
                return;
            }
            if (show == true)
            {
                hGuildCreateWindow.m_onCreateClicked = CreateGuild;
                int createNeedGold = (int)ConstantsData.GetValue(EnumConstants.EC_CreateGuildGold);
                int createNeedDiamond = (int)ConstantsData.GetValue(EnumConstants.EC_CreateGuildDiamond);
                hGuildCreateWindow.RefreshWindow(createNeedGold, createNeedDiamond);
            }
            else
            {
                hGuildCreateWindow.ClearDelegate();
            }
        });
    }
    /// <summary>
    /// The name is checked only when creating a new guild: result 1 means an illegal name and 2 a
    /// name that is too long. Type 1 needs enough gold and type 2 enough diamonds; any other type
    /// skips both cost checks.
    /// </summary>
    private void CreateGuild(string name, int type, bool createNew)
    {
        if (createNew)
        {
            int nameEligibleChecked = CheckGuildNameIsEligible(name);
            if (nameEligibleChecked == 1)
            {
                WindowRoot.ShowTips(TextData.GetText(EnumText.ET_CHRNAMEILLEGAL));
                return;
            }
            else if (nameEligibleChecked == 2)
            {
                WindowRoot.ShowTips(TextData.GetText(EnumText.ET_GuildNameTooLong));
                return;
            }
        }
        if (type == 1 && !CheckCreateGuildGoldEnough())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, (int)EnumText.ET_MISSION_GOLD);
            return;
        }
        if (type == 2 && !CheckCreateGuildDiamondEnough())
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.money_notenough_ui_window, true, (int)EnumText.ET_MISSION_DIAMOND);
            return;
        }
        SendCreateGuild(name, type, createNew, delegate (tortador.SCPackage msg)
        {
            // After the reply arrives, the guild-joined handling runs and a flag is set so the
            // success tip is shown later.
            OnHaveGuild();
            m_needShowCreateSucTips = true;
        });
    }
    /// <summary>
    /// Returns null when the window is not loaded or is not a HandleGuildCreateWindow, so callers
    /// need only one null check.
    /// </summary>
    private HandleGuildCreateWindow GetGuildCreateWindow()
    {
        WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_create_ui_window);
        if (NullUtil.IsNull(window))
        {
            return null;
        }
        HandleGuildCreateWindow createWindow = window as HandleGuildCreateWindow;
        if (NullUtil.IsNull(createWindow))
        {
            return null;
        }
        return createWindow;
    }
    #endregion

    #region 公会副本
    /// <summary>
    /// Levels are keyed by cityIndex*keyNum+stage; with keyNum as K, city 3 stage 2 is stored under
    /// 3K+2. A repeated city and stage pair makes Dictionary.Add throw. Because the indices are
    /// integers, the chapter test only passes when cityIndex equals chapterNum, so each chapter
    /// holds exactly one city. Rows must arrive with cities 1, 2, 3 and so on in order for every
    /// city to get a chapter.
    /// </summary>
    public void InitFuBenStaticData()
    {
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> data = resourceSys.GetTable<zenrelin.ResGongHuiMapList>();
        Dictionary<int, Dictionary<int, int>> tmpcityListInEachChapter = new Dictionary<int, Dictionary<int, int>>(); //key :章节index   value : <cityIndex,1>
        _chapterList.Clear();
        _levelList.Clear();
        int chapterNum = 1;
        foreach (System.Collections.Generic.KeyValuePair<object, ProtoBuf.IExtensible> row in data)
        {
            CGuildFuBenLevel tmpLevel = new CGuildFuBenLevel(row.Value as zenrelin.ResGongHuiMap);
            _levelList.Add(tmpLevel.m_cityIndex * keyNum + tmpLevel.m_stage, tmpLevel);
            // Example: rows city1/stage1, city1/stage2, city2/stage1. The first row creates
            // chapter 1 and moves chapterNum to 2. The second row fails the test and only enters
            // _levelList. The third row creates chapter 2. So only the first level seen for each
            // city gets m_chapterId, and the chapter's open level and CP come from that level.
            if (tmpLevel.m_cityIndex <= chapterNum && tmpLevel.m_cityIndex > chapterNum - 1)
            {
                if (!tmpcityListInEachChapter.ContainsKey(chapterNum))
                {
                    Dictionary<int, int> tmpCityDit = new Dictionary<int, int>();
                    tmpCityDit.Add(tmpLevel.m_cityIndex, 1);
                    tmpcityListInEachChapter.Add(chapterNum, tmpCityDit);
                }
                else if (!tmpcityListInEachChapter[chapterNum].ContainsKey(tmpLevel.m_cityIndex))
                {
                    tmpcityListInEachChapter[chapterNum].Add(tmpLevel.m_cityIndex, 1);
                }
                tmpLevel.m_chapterId = chapterNum;
                // The count is at least 1 after the adds above, so this branch always runs once
                // the city test passes.
                if (1 <= tmpcityListInEachChapter[chapterNum].Count)
                {
                    _chapterList.Add(new CGuildFuBenChapter(chapterNum, tmpLevel.m_openLevel, tmpLevel.m_CP));
                    foreach (int tmpCityIndex in tmpcityListInEachChapter[chapterNum].Keys)
                    {
                        _chapterList[chapterNum - 1].m_cityIndexList.Add(tmpCityIndex);
                        // Each new chapter starts Locked at 0 percent. CheckNeedOpenChapter later
                        // unlocks chapters one at a time.
                        _chapterList[chapterNum - 1].m_levelStatusList.Add((int)CGuildFuBenLevelStatus.Lock);
                        _chapterList[chapterNum - 1].m_cityFinishPercent.Add(0.0f);
                    }
                    ++chapterNum;
                }
            }
        }

        tmpcityListInEachChapter.Clear();
        // These limits feed CheckAddTimeBtnIsCanWork (free plus buyable attempts) and the buff
        // settings.
        m_freeTime = (int)ConstantsData.GetValue(EnumConstants.EC_FubenOfFre);
        m_canBuyTime = (int)ConstantsData.GetValue(EnumConstants.EC_FubenByBuy);
        m_buffMinGuildNum = (int)ConstantsData.GetValue(EnumConstants.EC_FubenNearZero);
        m_buffAddValue = (int)ConstantsData.GetValue(EnumConstants.EC_FubenBufferAdd);
        m_buffMaxValue = ConstantsData.GetValue(EnumConstants.EC_FubenBufferMax);
        RegisterLevelFinishPercentResponse();
        // The raw table is dropped once the level and chapter objects hold what is needed.
        resourceSys.RemoveTable<zenrelin.ResGongHuiMapList>();
    }

    /// <summary>
    /// Routes three dungeon server pushes to the handlers below and hooks the daily reset event to
    /// HandleGuildFubenRefresh5AM.
    /// </summary>
    private void RegisterLevelFinishPercentResponse()
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_SCHEDULE_PUSH,
            HandleLevelFinishPercentResponse);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_RESET_CITY_PUSH,
            HandleResetCityResponse);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_START_PUSH,
            HandleLevelStartByOtherResponse);
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, delegate (EEventType eventId, System.Object p1, System.Object p2)
        {
            HandleGuildFubenRefresh5AM();
        });
    }

    /// <summary>
    /// Order matters here: all progress is reset first, so CheckNeedOpenChapter then unlocks the
    /// first chapter the guild level allows. After that, any visible dungeon window reloads its
    /// data.
    /// </summary>
    void HandleGuildFubenRefresh5AM()
    {
        resetFinishPercentAll();
        CheckNeedOpenChapter();

        HandleGuildFuBenWindow tmpWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_fuben_ui_window) as HandleGuildFuBenWindow;
        if (tmpWindow != null && tmpWindow.gameObject.activeSelf)
        {
            tmpWindow.InitGridPara(false);
        }

        HandleGuildFuBenSpecificWindow tmpSpWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_fuben_specific_ui_window) as HandleGuildFuBenSpecificWindow;
        if (tmpSpWindow != null && tmpSpWindow.gameObject.activeSelf)
        {
            tmpSpWindow.InitWindowPara();
        }
    }

    private void HandleLevelFinishPercentResponse(tortador.SCPackage msg)
    {
        if (msg != null && msg.body.guildPworldSchedulePushRsp != null)
        {
            tortador.SCGuildPworldSchedulePushRsp response = msg.body.guildPworldSchedulePushRsp;
            CGuildFuBenLevel level = getLevelByLevelID(response.mapID);
            // Push percentages are scaled down by 100, so a raw 4550 becomes 45.5. The stage is
            // taken as the level ID modulo m_pullGuildNum.
            updateGuildFuBenLevel(level.m_cityIndex, level.m_ID % m_pullGuildNum, (float)response.curr_map_schedule / 100.0f, response.boss_hp);
            UpdateCityStatus(level.m_cityIndex, (int)CGuildFuBenLevelStatus.Attack, (float)response.curr_city_schedule / 100.0f);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFuBenLevelFresh, level.m_cityIndex);
        }
    }
    private void HandleResetCityResponse(tortador.SCPackage msg)
    {
        if (msg != null && msg.body.guildPworldResetcityPushRsp != null)
        {
            // A reset puts the city back into Attack at 0 percent, and UpdateToInitCity restores
            // stage 1 with full boss HP.
            UpdateCityStatus(msg.body.guildPworldResetcityPushRsp.cityID, (int)CGuildFuBenLevelStatus.Attack);
            UpdateToInitCity(msg.body.guildPworldResetcityPushRsp.cityID);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFuBenOpenCityPush, msg.body.guildPworldResetcityPushRsp.cityID);
        }
    }
    private void HandleLevelStartByOtherResponse(tortador.SCPackage msg)
    {
        if (msg != null && msg.body.guildPworldStartPushRsp != null)
        {
            tortador.SCGuildPworldStartPushRsp response = msg.body.guildPworldStartPushRsp;
            CGuildFuBenLevel level = getLevelByLevelID(response.mapID);
            // Flags the level as started by another member and passes the push info into the level
            // update.
            updateGuildFuBenLevel(level.m_cityIndex, level.m_ID % m_pullGuildNum, true, response.info);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFuBenHaveOtherStart, level.m_cityIndex);
        }
    }

    void RefreshFubenOpenLevel()
    {
        // Only raises an event; listeners reload the open chapter state.
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GuildFubenOpenLevelRefresh, null);
    }
    /// <summary>
    /// Gives the same value as getTodayFightTime: the remaining attempts today.
    /// </summary>
    public int FubenLeftTime
    {
        get
        {
            return m_TodayFightTime;
        }
    }
    public int getAlreadyFightTime()
    {
        return m_alreadyFightTime;
    }

    /// <summary>
    /// Saves through the GuildSys registered in GameRoot rather than through this instance
    /// directly.
    /// </summary>
    public void setFubenData(tortador.SCPackage msg)
    {
        GameRoot.GetGameSystem<GuildSys>().SaveNetData(msg.body.guildPworldDataRsp);
    }

    /// <summary>
    /// The lists are stored as received and then applied by UpdateLevelStatus. The relative wait in
    /// canChallengeTime becomes a point on the realtimeSinceStartup clock. Example: 30 seconds
    /// received at 1200 seconds since startup is stored as 1230.
    /// </summary>
    public void SaveNetData(tortador.SCGuildPworldDataRsp msg)
    {
        m_alreadyFightTime = msg.times;
        m_TodayFightTime = msg.surplus_times;
        m_capturedCityIDList = msg.captured_cityIDs;
        m_attackCityInfoList = msg.citys;
        m_firstPassCityList = msg.passMaps;
        m_passRecordList = msg.passRecord;
        m_isRequestNedData = true;
        canChallengeTime = msg.canChallengeTime + (int)Time.realtimeSinceStartup;
        UpdateLevelStatus();
    }

    public bool CheckIsRequestNetData()
    {
        return m_isRequestNedData;
    }

    /// <summary>
    /// First resets chapters from the start until it meets a chapter that is already Locked, which
    /// assumes unlocked chapters form a prefix. Example: Attack, ReceiveAward, Lock, Attack resets
    /// only the first two. Then captured cities become ReceiveAward, attacked cities and their maps
    /// take server progress, and award and record data are attached by map ID.
    /// </summary>
    public void UpdateLevelStatus()
    {
        ResourceSys rSys = GameRoot.GetGameSystem<ResourceSys>();
        //restart initializ
        for (int i = 0; i < _chapterList.Count; ++i)
        {
            CGuildFuBenChapter cp = _chapterList[i];
            if (cp.m_levelStatusList[0] == (int)CGuildFuBenLevelStatus.Lock)
            {
                break;
            }
            cp.m_levelStatusList[0] = (int)CGuildFuBenLevelStatus.Lock;
            cp.m_cityFinishPercent[0] = 0;
            CGuildFuBenLevel cgLevel = _levelList[cp.m_cityIndexList[0] * keyNum + 1];
            cgLevel.m_curFinishPercent = 0;
        }
        //update from net data
        for (int i = 0; i < m_capturedCityIDList.Count; ++i)
        {
            UpdateCityStatus(m_capturedCityIDList[i], (int)CGuildFuBenLevelStatus.ReceiveAward, 100.0f);
        }
        for (int i = 0; i < m_attackCityInfoList.Count; ++i)
        {
            tortador.AttackCity tmpCity = m_attackCityInfoList[i];
            UpdateCityStatus(tmpCity.cityID, (int)CGuildFuBenLevelStatus.Attack, tmpCity.city_schedule / 100.0f);
            for (int j = 0; j < tmpCity.maps.Count; ++j)
            {
                tortador.AttackMap tmpMap = tmpCity.maps[j];
                CGuildFuBenLevel cgLevel = getLevelByLevelID(tmpMap.mapID);
                updateGuildFuBenLevel(cgLevel.m_cityIndex, cgLevel.m_ID % m_pullGuildNum, tmpMap);
            }
        }
        for (int i = 0; i < m_firstPassCityList.Count; ++i)
        {
            tortador.PassMaps tmpPassMap = m_firstPassCityList[i];
            // _levelList is looked up by mapID here, so map IDs are expected to use the same
            // cityIndex*keyNum+stage keys. Unknown IDs are skipped.
            if (_levelList.ContainsKey(tmpPassMap.mapID))
            {
                _levelList[tmpPassMap.mapID].m_isReceivedAward = tmpPassMap.received;
            }
        }
        for (int i = 0; i < m_passRecordList.Count; ++i)
        {
            tortador.PassRecord tmpPassRecord = m_passRecordList[i];
            if (_levelList.ContainsKey(tmpPassRecord.mapID))
            {
                _levelList[tmpPassRecord.mapID].m_passData = tmpPassRecord;
            }
        }
    }
    /// <summary>
    /// Only the first chapter containing the city is changed; a city in no chapter changes nothing.
    /// Any percent of 100 or more forces ReceiveAward, whatever status was passed.
    /// </summary>
    public void UpdateCityStatus(int cityIndex, int status, float finishPercent = 0.0f)
    {
        for (int i = 0; i < _chapterList.Count; ++i)
        {
            if (_chapterList[i].m_cityIndexList.Contains(cityIndex))
            {
                _chapterList[i].m_levelStatusList[0] = status;
                _chapterList[i].m_cityFinishPercent[0] = finishPercent;
                if (finishPercent >= 100.0f)
                {
                    _chapterList[i].m_levelStatusList[0] = (int)CGuildFuBenLevelStatus.ReceiveAward;
                    return;
                }
                else
                {
                    break;
                }
            }
        }
        
    }
    public void UpdateToInitCity(int cityIndex)
    {
        // Stage 1 goes back to 0 percent with the boss at full configured HP.
        CGuildFuBenLevel tmpInitLevel = getLevelByCityAndStage(cityIndex, 1);
        updateGuildFuBenLevel(cityIndex, 1, 0.0f, tmpInitLevel.m_BossHP);
    }

    /// <summary>
    /// Gives a 1-based chapter number. An unknown city also gives 1, which looks the same as the
    /// first chapter.
    /// </summary>
    public int getChapterByCityIndex(int cityIndex)
    {
        for (int i = 0; i < _chapterList.Count; ++i)
        {
            if (_chapterList[i].m_cityIndexList.Contains(cityIndex))
            {
                return (i + 1);
            }
        }
        return 1;
    }

    /// <summary>
    /// Counts the chapters whose slot 0 is in Attack. CheckNeedOpenChapter only unlocks a chapter
    /// while none is in Attack, though server data can still set several.
    /// </summary>
    public int getCurAttackCityNum()
    {
        int tmpNum = 0;
        for (int i = 0; i < _chapterList.Count; ++i)
        {
            if (_chapterList[i].m_levelStatusList[0] == (int)CGuildFuBenLevelStatus.Attack)
            {
                tmpNum++;
            }
        }
        return tmpNum;
    }

    /// <summary>
    /// Lists the first city index of every chapter in Attack, in chapter order.
    /// </summary>
    public List<int> getCurAttackCity()
    {
        List<int> tmpAttList = new List<int>();
        for (int i = 0; i < _chapterList.Count; ++i)
        {
            if (_chapterList[i].m_levelStatusList[0] == (int)CGuildFuBenLevelStatus.Attack)
            {
                tmpAttList.Add(_chapterList[i].m_cityIndexList[0]);
            }
        }
        return tmpAttList;
    }

    /// <summary>
    /// Unlike getChapterByCityIndex, this gives a 0-based index, and -1 when no chapter is in
    /// Attack.
    /// </summary>
    public int getCurAttackChpater()
    {
        for (int i = 0; i < _chapterList.Count; ++i)
        {
            if (_chapterList[i].m_levelStatusList[0] == (int)CGuildFuBenLevelStatus.Attack)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Despite the parameter name, the value is used both as the _levelList key and as a map ID.
    /// Setting received on the matching first-pass entry too keeps a later UpdateLevelStatus from
    /// bringing back the unclaimed state.
    /// </summary>
    public void removeCanGetFirstAward(int cityId)
    {
        CGuildFuBenLevel tmpLevel = _levelList[cityId];
        if (tmpLevel == null)
        {
            return;
        }
        tmpLevel.m_isReceivedAward = true;
        for (int i = 0; i < m_firstPassCityList.Count; ++i)
        {
            if(cityId == m_firstPassCityList[i].mapID)
            {
                m_firstPassCityList[i].received = true;
                break;
            }
        }
    }
    public void SaveGuildFuBenRankNetData(tortador.SCGuildPworldRankRsp msg)
    {
        // Keeps the ranked city and its records together, so the list always belongs to
        // m_cityIDOfRank.
        m_cityIDOfRank = msg.cityID;
        m_guildFuBenRankList = msg.MapRecords;
    }
    public List<tortador.GuildPworldRecord> getGuildFuBenRankNetData()
    {
        return m_guildFuBenRankList;
    }
    public void setTodayFightTime(int time)
    {
        m_TodayFightTime = time;
    }
    public int getTodayFightTime()
    {
        return m_TodayFightTime;
    }
    /// <summary>
    /// Moves attempts from remaining to used. When none remain, the guild red point is recomputed.
    /// </summary>
    public void SubTodayFightTime(int time)
    {
        m_TodayFightTime -= time;
        m_alreadyFightTime += time;
        if (m_TodayFightTime <= 0)
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());
            EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui, null, null);
        }
    }
    /// <summary>
    /// Adding attempts always raises the main city guild red point as true, without recomputing it.
    /// </summary>
    public void AddTodayFightTime(int time)
    {
        m_TodayFightTime += time;
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, true);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui, null, null);
    }
    /// <summary>
    /// Example: 2 free plus 3 buyable gives 5. With 1 remaining and 4 used, 1+4 &gt;= 5, so the
    /// button is disabled.
    /// </summary>
    public bool CheckAddTimeBtnIsCanWork()
    {
        int tmpFightTime = m_freeTime + m_canBuyTime;
        if (m_TodayFightTime + m_alreadyFightTime >= tmpFightTime)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Any chapter in ReceiveAward whose stage 1 award is unclaimed gives true at once. Otherwise
    /// the result is true only with attempts left and at least one chapter not both finished and
    /// claimed. Example: 3 chapters all claimed and 2 attempts give false.
    /// </summary>
    public bool checkHasTimesOrAwards()
    {
        if (Instance.getGuildInfo() == null)
        {
            return false;
        }
        int tmpCompletedChapterNum = 0;
        for (int i = 0; i < _chapterList.Count; ++i)
        {
            CGuildFuBenChapter tmpChapter = _chapterList[i];
            // The first award is tracked on each chapter's stage 1 level.
            int tmplevelId = tmpChapter.m_cityIndexList[0] * keyNum + 1;
            if (tmpChapter.m_levelStatusList[0] == (int)CGuildFuBenLevelStatus.ReceiveAward)
            {
                if (!_levelList[tmplevelId].m_isReceivedAward)
                {
                    return true;
                }
                else
                {
                    ++tmpCompletedChapterNum;
                }
            }
        }
        return m_TodayFightTime > 0 && tmpCompletedChapterNum < _chapterList.Count;
    }

    /// <summary>
    /// The Raid menu must be available at the guild's level before attempts or awards count.
    /// </summary>
    public bool CheckGuildFubenRedPoint()
    {
        if (!CheckGuildFunctionLevel(GuildMenuType.Raid, false))
        {
            return false;
        }
        return checkHasTimesOrAwards();
    }

    /// <summary>
    /// Walks chapters in order and returns -1 as soon as one is in Attack or the guild level is
    /// below a chapter's limit. ReceiveAward chapters are passed over. The first Locked chapter the
    /// level allows becomes Attack, and its index is returned. Example: level 5 with limits 1, 3, 6
    /// and states ReceiveAward, Lock, Lock opens index 1.
    /// </summary>
    public int CheckNeedOpenChapter()
    {
        if (m_data != null && m_data.m_guildInfo != null)
        {
            int guildLevel = m_data.m_guildInfo.level;
            for (int i = 0; i < _chapterList.Count; ++i)
            {
                if (_chapterList[i].m_levelStatusList[0] == (int)CGuildFuBenLevelStatus.Attack)
                {
                    return -1;
                }
                if (guildLevel >= _chapterList[i].m_limitLevel)
                {
                    if (_chapterList[i].m_levelStatusList[0] == (int)CGuildFuBenLevelStatus.Lock)
                    {
                        _chapterList[i].m_levelStatusList[0] = (int)CGuildFuBenLevelStatus.Attack;
                        return i;
                    }
                    continue;
                }
                else
                {
                    return -1;
                }
            }
        }
        return -1;
    }

    public bool CheckGuildFubenCanFightAndShowTips()
    {
        // When the Raid activity is closed, its open condition text is shown as a tip.
        GuildActivityCheckData data = CheckGuildActivity(GuildMenuType.Raid);
        if (!data.m_isOpen)
        {
            WindowRoot.ShowTips(data.m_openCondStr);
            return false;
        }
        return true;
    }

    public void setMainWindowTouchedChapterIndex(int chapterIndex)
    {
        m_touchedChapterIndex = chapterIndex;
    }

    public int getMainWindowTouchedChapterIndex()
    {
        return m_touchedChapterIndex;
    }

    public void setMainWindowTouchedCityIndex(int cityIndex)
    {
        m_touchedCityIndex = cityIndex;
    }

    public int getMainWindowTouchedCityIndex()
    {
        return m_touchedCityIndex;
    }

    public List<CGuildFuBenLevel> getLevelListOfCurrentSelectCity()
    {
        return getLevelListOfSingleCity(m_touchedCityIndex);
    }

    /// <summary>
    /// The gate is checked before the request and again after the fresh data is saved, so the
    /// window opens only if it still passes.
    /// </summary>
    public void ShowGuildFuBenWindow()
    {
        if (CheckGuildFubenCanFightAndShowTips())
        {
            PullGuildFubenData(delegate (tortador.SCPackage msg)
            {
                SaveNetData(msg.body.guildPworldDataRsp);
                if (CheckGuildFubenCanFightAndShowTips())
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_ui_window, true);
                }
            });
        }
    }
    public void setSelectStage(int selectStage)
    {
        m_selectStage = selectStage;
    }
    public int getSelectStage()
    {
        return m_selectStage;
    }

    /// <summary>
    /// Both m_touchedCityIndex and m_selectStage must be set first; together they form the level
    /// key.
    /// </summary>
    public CGuildFuBenLevel getCurFightGuildFuBenLevel()
    {
        return _levelList[m_touchedCityIndex * keyNum + m_selectStage];
    }

    /// <summary>
    /// Any other game type gives an empty title.
    /// </summary>
    public string getWindowTitleByStage(int gameType)
    {
        string tmpStr = "";
        switch (gameType)
        {
            case (int)CGuildFuBenGameType.GFBGT_Easy:
                tmpStr = TextData.GetText(EnumText.ET_Easy);
                break;
            case (int)CGuildFuBenGameType.GFBGT_Mid:
                tmpStr = TextData.GetText(EnumText.ET_Middle);
                break;
            case (int)CGuildFuBenGameType.GFBGT_Hard:
                tmpStr = TextData.GetText(EnumText.ET_Hard);
                break;
        }
        return tmpStr;
    }
    public void saveLastAttackLevelFinishPercent()
    {
        // Takes a snapshot of the chosen level's current percent, using the same city and stage
        // key as getCurFightGuildFuBenLevel.
        m_lastAttackLevelFinishPercent = _levelList[m_touchedCityIndex * keyNum + m_selectStage].m_curFinishPercent;
    }
    public float getLastAttackLevelFinishPercent()
    {
        return m_lastAttackLevelFinishPercent;
    }
    public void resetLastAttackLevelFinishPercent()
    {
        m_lastAttackLevelFinishPercent = 0.0f;
    }
    public void saveLastAttackCityFinishPercent()
    {
        // Takes a snapshot of the touched city's total ratio as given by
        // getTotalRatioOfSingleCity.
        m_lastAttakCityFinishiPercent = getTotalRatioOfSingleCity(m_touchedCityIndex);
    }
    public float getLastAttackCityFinishPercent()
    {
        return m_lastAttakCityFinishiPercent;
    }
    public void resetLastAttackCityFinishPercent()
    {
        m_lastAttakCityFinishiPercent = 0.0f;
    }

    /// <summary>
    /// Locks every chapter at 0 percent and restores full boss HP on every level. Fight counts,
    /// award flags and pass records are left as they are.
    /// </summary>
    public void resetFinishPercentAll()
    {
        for (int i = 0; i < _chapterList.Count; ++i)
        {
            CGuildFuBenChapter cp = _chapterList[i];
            cp.m_levelStatusList[0] = (int)CGuildFuBenLevelStatus.Lock;
            cp.m_cityFinishPercent[0] = 0;
        }
        foreach (KeyValuePair<int, CGuildFuBenLevel> kv in _levelList)
        {
            kv.Value.m_curFinishPercent = 0;
            kv.Value.m_BossRemainHP = kv.Value.m_BossHP;
        }
    }
    /// <summary>
    /// Rebuilding the static data also throws away all chapter and level progress until net data is
    /// saved again.
    /// </summary>
    public void ClearGuildFuBenData()
    {
        m_isRequestNedData = false;
        InitFuBenStaticData();
    }
    //用于判断有没有章节开启
    public List<CGuildFuBenChapter> getAllChapterList()
    {
        // Returns the live chapter list, not a copy.
        return _chapterList;
    }
    /// <summary>
    /// Includes chapters up to one guild level ahead, so the next chapter to unlock is shown too.
    /// Example: at level 4, chapters with limit 5 or less are listed. Guild info must be present.
    /// </summary>
    public List<CGuildFuBenChapter> getAllShowChapterList()
    {
        List<CGuildFuBenChapter> tempList = new List<CGuildFuBenChapter>();
        for (int i = 0; i < _chapterList.Count; i++)
        {
            if (_chapterList[i].m_limitLevel <= m_data.m_guildInfo.level + 1)
            {
                tempList.Add(_chapterList[i]);
            }
        }
        return tempList;
    }
    #endregion
}
