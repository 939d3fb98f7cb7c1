/*
 * Client-side guild controller: it keeps the player's guild state, reacts to server pushes and
 * drives the guild windows. Init creates the data holder and builds static lookup tables: title to
 * allowed operations, log type to text, and title to text. It also reads config constants and the
 * donate table, then registers event-bus handlers and server push handlers. Guild state lives in
 * m_data and the list and preview fields, and ResetGuildData clears all of it. Reset clears it
 * quietly, while other callers also reset voice chat and close gathering windows. SysUpdate ticks
 * once a second to refresh the recruit countdown, booty timer and gathering. Window data goes
 * through UITempDataPool or static window fields before the window opens.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using ProtoBuf;
using zenrelin;
using System;
using System.Linq;

public partial class GuildSys : ISystem
{
    /// <summary>
    /// Assigned in Init after the lookup tables and donate table are built, so it stays null until
    /// Init has run.
    /// </summary>
    public static GuildSys Instance;//单例类  
    /// <summary>
    /// Static, so the static CheckTitleWithOperation can read it without an instance. It is null
    /// until InitTitleOperatorMap runs and is rebuilt on every Init.
    /// </summary>
    public static Dictionary<GuildTitleType, List<GuildOperatorType>> m_titleOpMap;
    public static Dictionary<GuildLogType, EnumText> m_logTextMap;
    public static Dictionary<GuildTitleType, EnumText> m_titleTextMap;
    #region Const

    private int m_recruitInterval;//征收冷却时间
    private int m_guildNameLength;//公会名长度
    private int m_guildAnnounceLength;//公告长度

    /// <summary>
    /// Compared with DateTime.Now.Hour in UpdateBooty, so these are hours of the local day. The
    /// booty timer runs only for start &lt;= hour &lt; end.
    /// </summary>
    private int m_bootyStartTime;
    private int m_bootyEndTime;
    #endregion
    #region Data

    /// <summary>
    /// Page size used by RefreshGuildList when it restarts the list from the top.
    /// </summary>
    private const int m_pullGuildNum = 10;//刷新拉取公会数量
    /// <summary>
    /// Count requested by PullGuildListInTime when the player is already in a guild.
    /// </summary>
    public const int m_maxPullGuildNum = 50;  // 夺宝总拉取公会数量
    /// <summary>
    /// Set to null by ResetGuildData, so GetGuild expects a pull to have refilled it first.
    /// </summary>
    private List<GuildListItem> m_guilds;//拉取的公会列表
    private List<GuildListItem> m_searchedGuilds;//查找的公会结果
    private SCGuildPreviewRsp m_curPreviewGuild;//正在预览的公会
    /// <summary>
    /// Compared with Time.realtimeSinceStartup, which ignores time scale. It starts at 0, so the
    /// first tick fires once a second of real time has passed since startup.
    /// </summary>
    private float m_lastUpdateTime;//最近一次更新数据的时间(每秒一次)
    public GuildSysData m_data;//数据

    /// <summary>
    /// Stamped with TimerSys's current time after each pull made by PullGuildListInTime, and zeroed
    /// by Reset.
    /// </summary>
    private int m_lastUpdateGuildListTime;//上一次请求公会列表的时间

    public SCGuildCollectClosePush m_savedGuildCollectResultData;


    #region GuildCollection
    private const int GuildCollectOpenTimeBase = 501900;
    private bool m_noticedGuildCollect = false;
    private bool m_needNoticeGuildCollectResult = false;
    #endregion
    public int m_guildCollectJoinLv;

    private bool m_needShowCreateSucTips;
    #endregion

    public override void Init()
    {
        // Created before base.Init and every table setup. Later resets only call m_data.Reset and
        // never replace it, so m_data stays non-null after Init.
        m_data = new GuildSysData();
        base.Init();
        InitTitleOperatorMap();
        InitLogTextMap();
        InitTitleTextMap();
        InitGuildConstData();
        InitGuildDonateTable();
        Instance = this;
        InitFuBenStaticData();
        InitGuildCollect();

        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        // On level-up, guild data is fetched only once the player meets the guild unlock level, so
        // players below it send no guild requests.
        eventSys.AddHander(EEventType.PlayerLevelUp, delegate(EEventType eventId, System.Object p1, System.Object p2)
        {

            if (IsEligible())
            {
                PullGuildData(delegate()
                {

                });
            }

        });

        // The remaining registrations subscribe named handlers to the event bus. The peach-party
        // event only forwards to GetPeachPartyInfo.
        eventSys.AddHander(EEventType.UI_Msg_OpenGuildMenuWindow, OnOpenedGuildMenuWindow);
        eventSys.AddHander(EEventType.GuildPeachPartyGetInfo, delegate(EEventType eventid, System.Object p1, System.Object p2)
        {
            GetPeachPartyInfo();
        });

        eventSys.AddHander(EEventType.NetReconnectSuccess, HandleReconnectSuccess);
        eventSys.AddHander(EEventType.SysResetEvt5AM, RefreshAt5AM);

        CNetSys netSys = GameRoot.GetGameSystem<CNetSys>();

        // Each registration routes one server push or response command to a handler that receives
        // the raw SCPackage.
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_MINE_INFO, OnPushedGuildID);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_NEWER_PUSH, OnNewMemberJoin);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE_PUSH, OnDisBandGuild);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_FLUSHED, OnRejectAllApplicant);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_AUDIT_PUSH, OnAudit);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_QUIT_PUSH, OnMemberQuit);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_NOTICE_PUSH, OnChangeNotice);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_KICKED_PUSH, OnMemberKicked);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_TRANSFER_PUSH, OnTransfer);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_ATTRIBUTE_PUSH, OnChangeAttribute);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_LEVEL_PUSH, OnChangeGuildLevel);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_PUSH, OnNewApplicant);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_DELETED, OnDelApplicant);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_LOG_PUSH, OnNewLog);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_RECRUIT_PUSH, OnRecruit);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_DICE_LEVEL_CHANGE_PUSH, OnTreasureTowerInfoChanged);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_NOTIFY, OnBootyInfoChanged);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_ADD_EXP_VALID_PUSH, OnGuildAddExpValidPush);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_RENAME_PUSH, UpdateGuildName);
        netSys.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_PANTAOHUI_OPEN_PUSH, PeachPartyInfoChange);

        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_COLLECTOIN_PUSH, OnGuildCollectPush);
        netSys.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_STATUS, PushPanTaoHuiAuto);
    }

    private void PeachPartyInfoChange(SCPackage msg)
    {
        // The push body is not read; the current peach-party state comes from a fresh pull and is
        // stored through SavePeachPartyData.
        PullPeachPartyData(SavePeachPartyData);
    }

    public void PullGuildListInTime(Action cb = null)
    {
        WindowRoot windowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        // Skips the pull when no window root exists or when the guild rank or guild war main
        // window is in front.
        if (windowRoot == null || (windowRoot != null && (windowRoot.m_currentWindowEnum == TortaDorWindowEnum.guild_rank_ui_window || windowRoot.m_currentWindowEnum == TortaDorWindowEnum.guildwar_main_ui_window)))
        {
            return;
        }

        if (CheckHasJoinGuild())
        {
            // A guild member asks for the full 50-guild set. The count of items returned becomes
            // m_curPulledGuildOff, and the optional callback runs only after the list has been
            // stored.
            PullGuildList(0, delegate(SCPackage msg)
            {
                m_lastUpdateGuildListTime = TimerSys.Instance.GetCurrentDateTime();
                OnPulledGuildList(msg);
                m_curPulledGuildOff  = msg.body.guildListRsp.items.Count ;
                if (cb!=null)
                {
                    cb.Invoke();
                }
            }, m_maxPullGuildNum);
        }
        else
        {
            // Without a guild, the last argument is the count from the previous pull. For example,
            // after a 10-guild page plus one 10-guild load, it asks for 20 again, so the refreshed
            // list keeps its length.
            PullGuildList(0, delegate(SCPackage msg)
            {
                m_lastUpdateGuildListTime = TimerSys.Instance.GetCurrentDateTime();
                OnPulledGuildList(msg);
                m_curPulledGuildOff = msg.body.guildListRsp.items.Count;
                if (cb != null)
                {
                    cb.Invoke();
                }
            }, m_curPulledGuildOff);
        }
       
    }
    // 争霸
    public void ShowGuildRankForKing(Action cb = null)
    {
        // Does nothing while the king rank window is already open, which avoids a duplicate
        // request.
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.king_rank_ui_window))
        {
            return;
        }

        CSPackageBody body = new CSPackageBody();
        body.guildFightRankInfo = new CSGuildFightRankInfo();
        // Asks for 40 ranking entries starting at position 1.
        body.guildFightRankInfo.start = 1;
        body.guildFightRankInfo.num = 40;
  
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_FIGHT_RANK_INFO, body, (SCPackage msg) =>
        {
            // A response missing any level of the body is dropped, so the window is not opened.
            if(msg == null || msg.body == null || msg.body.guildFightRankInfoRsp == null || msg.body.guildFightRankInfoRsp.infos == null )
            {
                return;
            }
            // The ranking is stored in the temp pool before the window opens.
            UITempDataPool.InsetData(EnumUITempData.ETD_KingForGuildRank, msg.body.guildFightRankInfoRsp);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.king_rank_ui_window, true);
        }, null);
    }

    public void RefreshGuildList()
    {
        // Starts paging again from offset 0 with the 10-guild page size. The offset is not
        // advanced here.
        m_curPulledGuildOff = 0;
        PullGuildList(m_curPulledGuildOff, delegate(SCPackage msg1)
        {
            OnPulledGuildList(msg1);
        }, m_pullGuildNum);
    }
    /// <summary>
    /// Passes true to ResetGuildData so the scene-label event, voice-channel change and gathering
    /// window closing are skipped.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_lastUpdateGuildListTime = 0;
        ResetGuildData(true);

        ResetYabiaoGuard();
        ResetGuildCollect();
        ResetPeach();
    }

    /// <summary>
    /// Daily reset: drops the cached dice and mine data so they must be fetched again, then clears
    /// dungeon and gathering state.
    /// </summary>
    private void Reset5AM()
    {
        if (m_data != null)
        {
            m_data.m_diceData = null;
            m_data.m_mineData = null;
        }
        ClearGuildFuBenData();
        ResetGuildCollectAt5AM();
        // The event carries a bool for whether the player's level meets the Rescue unlock level,
        // which the main-city red point uses.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Rescue, CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Rescue));
    }
    #region inhertface




    //资格筛选
    public bool IsEligible()
    {
        CAccMgr accMgr = CAccMgr.Instance;
        // True when the account level is at least the configured unlock level for the guild
        // system. For example, level 20 against an unlock level of 20 passes.
        return accMgr.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem);
    }


    public List<GuildMember> GetMyGuildMemberList()
    {
        // Returns the list that m_data holds, not a copy, so changes made by callers change the
        // cached member list.
        return m_data.m_guildMembers;
    }

    //转lua所需 get判空
    public string GetMyGuildMemberListLua()
    {
        // Builds a Lua table literal. Two members give "{\n{rid = ..,name = '..',...,},\n{...},\n
        // count = 2}", with count as a named key after the array entries.
        string str = "{\n";

        if (m_data != null && m_data.m_guildMembers != null)
        {
            for (int i = 0; i < m_data.m_guildMembers.Count; i++)
            {
                GuildMember gm = m_data.m_guildMembers[i];
                str += "{";

                str += "rid = " + gm.rid + ",";
                // Only the name is quoted and escaped; the other fields are numbers written as
                // they are.
                str += "name = '" + EscapeLuaString(gm.name) + "',";
                str += "level = " + gm.level + ",";
                str += "avatar = " + gm.avatar + ",";
                str += "job = " + gm.job + ",";
                str += "fight = " + gm.fight + ",";
                str += "logout_time = " + gm.logout_time + ",";
                str += "contribute = " + gm.contribute + ",";
                str += "vip = " + gm.vip + ",";

                str += "},\n";
            }
            str += " count = " + m_data.m_guildMembers.Count + "}";
        }
        else
        {
            // With no data or no member list the result is "{\n count = 0 }", so the Lua side
            // always gets a count key.
            str += " count = 0 }";
        }


        return str;
    }

    private static string EscapeLuaString(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return "";
        }
        // Backslashes are doubled first, so the backslashes added for quotes and line breaks are
        // not doubled again. For example, a'b becomes a\'b. Null or empty input gives "".
        return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
    }

    public GuildMember GetMyGuildMemberByRid(int rid)
    {
        // Returns a fresh empty member rather than null when m_data is missing or no rid matches.
        GuildMember member = new GuildMember();
        if (NullUtil.IsNull(m_data))
        {
            return member;
        }
        // The loop does not break, so if rids repeat, the last match wins.
        for (int i = 0; i < m_data.m_guildMembers.Count; i++)
        {
            if (rid == m_data.m_guildMembers[i].rid)
            {
                member = m_data.m_guildMembers[i];
            }
        }
        return member;
    }
    private void InitGuildConstData()
    {
        // Config values are cast to int, which drops any fractional part.
        m_recruitInterval = (int)ConstantsData.GetValue(EnumConstants.EC_GuildRecruitInterval);
        m_guildNameLength = (int)ConstantsData.GetValue(EnumConstants.EC_GuildNameLength);
        m_guildAnnounceLength = (int)ConstantsData.GetValue(EnumConstants.EC_GuildAnnounceLength);
        m_bootyStartTime = (int)ConstantsData.GetValue(EnumConstants.EC_GuildBootyStartTime);
        m_bootyEndTime = (int)ConstantsData.GetValue(EnumConstants.EC_GuildBootyEndTime);
    }

    private void InitGuildDonateTable()
    {
        // Wraps each row of the donate table in a GuildDonateData keyed by the row ID.
        foreach (KeyValuePair<object, IExtensible> kv in ResourceSys.Instance.GetTable<ResGuildDonateList>())
        {
            ResGuildDonate item = kv.Value as ResGuildDonate;
            // On a duplicate ID the first row wins and later rows are skipped.
            if (!m_donateData.ContainsKey(item.ID))
            {
                m_donateData.Add(item.ID, new GuildDonateData(item));
            }
        }
        // The raw table is dropped after copying, so later lookups must go through m_donateData.
        ResourceSys.Instance.RemoveTable<ResGuildDonateList>();
    }

    public Dictionary<int, GuildDonateData> GetGuildDonateTable()
    {
        return m_donateData;
    }

    public GuildDonateData GetDonateDataById(int id)
    {
        if (m_donateData.ContainsKey(id))
        {
            return m_donateData[id];
        }
        // Unknown IDs return null.
        return null;
    }
    #region 数据初始化
    //职位可进行的操作
    private void InitTitleOperatorMap()
    {
        //会长可操作
        List<GuildOperatorType> leaderOperators = new List<GuildOperatorType>()
        {
            GuildOperatorType.Disband,
            GuildOperatorType.Kick,
            GuildOperatorType.SetViceLeader,
            GuildOperatorType.SetElder,
            GuildOperatorType.SetMember,
            GuildOperatorType.Enroll,
            GuildOperatorType.Approval,
            GuildOperatorType.Assign
        };
        //副会长可操作
        List<GuildOperatorType> viceLeaderOperators = new List<GuildOperatorType>()
        {
            GuildOperatorType.Quit,
            GuildOperatorType.Kick,
            GuildOperatorType.SetMember,
            GuildOperatorType.SetElder,
            GuildOperatorType.Enroll,
            GuildOperatorType.Approval,
            GuildOperatorType.Assign
        };
        //长老可操作
        List<GuildOperatorType> ZhangLaoOperators = new List<GuildOperatorType>()
        {
            GuildOperatorType.Quit,
            GuildOperatorType.Enroll,
            GuildOperatorType.Approval,
            GuildOperatorType.Assign
        };
        //成员可操作
        List<GuildOperatorType> memberOperators = new List<GuildOperatorType>()
        {
            GuildOperatorType.Quit
        };
        // Only Leader has Disband and SetViceLeader and lacks Quit. Elder and Member cannot Kick,
        // and Member can only Quit.
        Dictionary<GuildTitleType, List<GuildOperatorType>> mMap = new Dictionary<GuildTitleType, List<GuildOperatorType>>()
        {
            { GuildTitleType.Leader, leaderOperators },
            { GuildTitleType.ViceLeader, viceLeaderOperators },
            { GuildTitleType.Elder,ZhangLaoOperators },
            { GuildTitleType.Member, memberOperators }
        };
        m_titleOpMap = mMap;
    }
    //日志约定文本
    private void InitLogTextMap()
    {
        // Rebuilt on each Init. Log types without an entry here have no text mapping.
        Dictionary<GuildLogType, EnumText> logTextMap = new Dictionary<GuildLogType, EnumText>()
        {
            { GuildLogType.quit,EnumText.ET_Guild329},
            { GuildLogType.be_kick,EnumText.ET_Guild330},
            { GuildLogType.newer,EnumText.ET_Guild331},
            { GuildLogType.promote_up,EnumText.ET_Guild332},
            { GuildLogType.promote_down,EnumText.ET_Guild333},
            { GuildLogType.transferLeader,EnumText.ET_Guild368},
            { GuildLogType.dice_3,EnumText.ET_Guild439},
            { GuildLogType.pworld_pass_city,EnumText.ET_Guild408},
            { GuildLogType.pworld_pass_map,EnumText.ET_Guild407 },
            { GuildLogType.dice_4,EnumText.ET_Guild446},
            { GuildLogType.log13,EnumText.ET_Guild073},//内容是$role$前往营救$city$城
            { GuildLogType.log14,EnumText.ET_Guild074},//内容是恭喜$role$击破了$city$，成功解救出了会长
            { GuildLogType.escort_carriage_4, EnumText.ET_Guild075},//恭喜，镖车被夺，镖车成功夺回
            { GuildLogType.escort_carriage_5, EnumText.ET_Guild076},//很遗憾，镖车被夺，本次运送失败
            { GuildLogType.log15,EnumText.ET_Guild077},
            { GuildLogType.log16, EnumText.ET_Guild080},//镖车被抢，连夜换人运输
            { GuildLogType.transfer_auto,EnumText.ET_Guild081},//设置工会成员处于驻守状态
            { GuildLogType.digGoldMine, EnumText.ET_Guild078},//$秘宝名称$宝藏发现了$玩家名字$$魔星名称$。战力22528。
            { GuildLogType.digMineColorFull, EnumText.ET_Guild079},//银狮军背包已满，$秘宝名称$宝藏未能领取
        };
        m_logTextMap = logTextMap;
    }
    //职位文本
    private void InitTitleTextMap()
    {
        // Maps each title to its display text ID; a title missing from this map has no text.
        Dictionary<GuildTitleType, EnumText> mMap = new Dictionary<GuildTitleType, EnumText>()
		{
			{ GuildTitleType.Leader, EnumText.ET_Guild318 },
			{ GuildTitleType.ViceLeader, EnumText.ET_Guild319 },
            { GuildTitleType.Elder,EnumText.ET_Guild485  },
			{ GuildTitleType.Member, EnumText.ET_Guild320 }
		};
        m_titleTextMap = mMap;
    }
    #endregion
    private void PullGuildData(System.Action onPulled = null)
    {
        // Only asks for the guild ID. The response callback is empty, so nothing else is chained
        // here.
        PullGuildID(delegate(SCPackage msg)
        {

        });
    }
    // Update is called once per frame
    public override void SysUpdate()
    {
        //每秒更新
        if (Time.realtimeSinceStartup - m_lastUpdateTime >= 1f)
        {
            // Stamps the current time instead of adding 1, so a long frame does not cause extra
            // catch-up ticks.
            m_lastUpdateTime = Time.realtimeSinceStartup;
            UpdatePerSecond();
        }
    }
    /// <summary>
    /// Called at most once a second by SysUpdate.
    /// </summary>
    private void UpdatePerSecond()
    {
        UpdateRecruit();
        UpdateBooty();
        UpdateGuildCollect();
    }
    //征收倒计时
    private void UpdateRecruit()
    {
        if (NullUtil.IsNull(m_data) || NullUtil.IsNull(m_data.m_guildInfo))
        {
            return;
        }

        HandleGuildJoinWindow guildJoinWindow = GetGuildJoinWindow();
        if (NullUtil.IsNull(guildJoinWindow) || !guildJoinWindow.m_open)
        {
            return;
        }
        // -1 marks "no countdown": CheckCanRecruit only writes this value when a recruit time is
        // cached.
        long timeIntervalToReady = -1;
        // Shows the countdown only when recruiting is blocked and a remaining time was computed.
        // Otherwise the recruit button is shown as ready.
        if (!CheckCanRecruit(ref timeIntervalToReady) && timeIntervalToReady != -1)
        {
            guildJoinWindow.RefreshRecruitTime(timeIntervalToReady);
        }
        else
        {
            guildJoinWindow.SetCountDownUIAndBtn(true);
        }
    }

    void UpdateBooty()
    {
        // Hour, minute and second come from separate DateTime.Now reads.
        int curHour = DateTime.Now.Hour;
        if (curHour < m_bootyStartTime || curHour >= m_bootyEndTime)
        {
            return;
        }

        HandleGuildBootyApplyWindow bootyApplyWindow = GetBootyApplyWindow();
        if (NullUtil.IsNull(bootyApplyWindow) || !bootyApplyWindow.m_open)
        {
            return;
        }
        int curMin = DateTime.Now.Minute;
        int curSec = DateTime.Now.Second;

        // Seconds until the next full hour. For example, at 14:20:30 this gives 3600 - 1200 - 30 =
        // 2370.
        int remainTime = 60 * 60 - curMin * 60 - curSec;
        bootyApplyWindow.SetAllocTime(remainTime);
    }

    //界面控制
    public void ShowGuildUI(bool show = true)
    {
        // A player in a guild gets the guild menu; a player without one gets the main guild
        // window.
        if (CheckHasJoinGuild())
        {
            ShowJoinedGuildUI(show);
        }
        else
        {
            ShowUnJoinedGuildUI(show);
        }
        // The guide step is cancelled on either path.
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module60);
    }

    public int GetSelfGuildID()
    {
        // Returns 0 when no data exists.
        if (m_data != null)
        {
            return m_data.m_guildID;
        }
        return 0;
    }

    private void ShowJoinedGuildUI(bool show = true)
    {
        // If the guild info is not cached yet, it is fetched and stored first, and the menu opens
        // only after that. A response without guildInfoRsp opens nothing.
        if (m_data.m_guildInfo == null)
        {
            PullGuildInfo(delegate(SCPackage msg)
            {
                if (msg != null &&
                     msg.body != null &&
                     msg.body.guildInfoRsp != null)
                {
                    m_data.m_guildInfo = msg.body.guildInfoRsp;
                    ShowGuildMenuWindow();
                }
            });
            return;
        }
        ShowGuildMenuWindow();
    }

    private void ShowUnJoinedGuildUI(bool show = true)
    {
        ShowMainGuildWindow(show);
    }

    private void ShowWatchUI(int rid, string name, int level, int ico, int vip, Transform trans, Transform cam)
    {
        CRoleInfo info = new CRoleInfo(rid, name, level, ico, 3, vip);
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(info);

        CWatchPeopleData wpData = new CWatchPeopleData(trans, info, cam);
        // The watch data goes into the temp pool before the watch window opens.
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, wpData);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
    }
    #region RealUtil
    private bool CheckCreateGuildGoldEnough()
    {
        // Compares the configured creation cost with the current gold, counting equal as enough.
        int cost = (int)ConstantsData.GetValue(EnumConstants.EC_CreateGuildGold);
        return CheckGoldEnough(cost);
    }

    private bool CheckGoldEnough(int num)
    {
        return PackSys.CreateInstance().GetMoney() >= num;
    }

    private bool CheckCreateGuildDiamondEnough()
    {
        int cost = (int)ConstantsData.GetValue(EnumConstants.EC_CreateGuildDiamond);
        return PackSys.CreateInstance().GetDiamond() >= cost;
    }

    private bool CheckDiamondEnough(int num)
    {
        return PackSys.CreateInstance().GetDiamond() >= num;
    }

    /// <summary>
    /// Returns 0 for an accepted name, 1 for a name with a space (outside Southeast Asia builds) or
    /// a banned word, and 2 for an empty name or one longer than the limit.
    /// </summary>
    public int CheckGuildNameIsEligible(string guildName)
    {
        int res = 0;
        // && binds tighter than ||, so the space rule depends on the region but the banned-word
        // check always runs.
        if ((!Version.Instance.IsSoutheastAsia() && guildName.Contains(" ") ||
        GameRoot.GetGameSystem<CChatSys>().HaveBannnedWord(guildName)))//检查名字
        {
            res = 1;
        }

        // This check runs after the content check, so an overlong name with a banned word returns
        // 2, not 1.
        if (guildName.Length > m_guildNameLength || string.IsNullOrEmpty(guildName))
        {
            //长度检查或者为空
            res = 2;
        }

        return res;
    }

    private bool CheckGuildAnnounceIsEligible(string announce)
    {
        // A null notice is rejected before its length is counted.
        if (NullUtil.IsNull(announce))
        {
            return false;
        }
        // The limit is counted with TortaDorTools.GetCharacterCount rather than string.Length.
        if (TortaDorTools.GetCharacterCount(announce) > m_guildAnnounceLength)
        {
            return false;
        }

        return true;
    }

    private bool CheckCombatValue(int combatValue)
    {
        return CombatValue.GetCurrentTotalAttackCombat() >= combatValue;
    }

    /// <summary>
    /// Searches the pulled list first, then the search results, and returns the first guild with
    /// that ID or null.
    /// </summary>
    private GuildListItem GetGuild(int guildID)
    {
        for (int i = 0; i < m_guilds.Count; i++)
        {
            GuildListItem guildItem = m_guilds[i];
            if (guildItem.id == guildID)
            {
                return guildItem;
            }
        }

        for (int i = 0; i < m_searchedGuilds.Count; i++)
        {
            GuildListItem guildItem = m_searchedGuilds[i];
            if (guildItem.id == guildID)
            {
                return guildItem;
            }
        }
        return null;
    }

    public List<GuildListItem> GetGuilds()
    {
        return m_guilds;
    }
    //请求id -> 请求数据
    //收到公会数据，发送通知
    private void OnHaveGuild()
    {
        // Runs the full reset with UI side effects, then re-requests the guild ID.
        ResetGuildData();
        PullGuildID(delegate(SCPackage msg1)
       {
       });
    }

    private GuildPreviewMember GetPreviewGuildMember(int rID)
    {
        // Searches the member list of the guild being previewed and returns null when no rid
        // matches.
        for (int i = 0; i < m_curPreviewGuild.members.Count; i++)
        {
            GuildPreviewMember member = m_curPreviewGuild.members[i];
            if (member.rid == rID)
            {
                return member;
            }
        }
        return null;
    }

    public bool CheckSelfTitleWithOperation(GuildOperatorType op)
    {
        // The player's job number is cast to a title to look up the operations it allows.
        return CheckTitleWithOperation((GuildTitleType)m_data.m_selfInfo.job, op);
    }

    public static bool CheckTitleWithOperation(GuildTitleType title, GuildOperatorType op)
    {

        // A title missing from the map permits nothing.
        if (!m_titleOpMap.ContainsKey(title))
        {
            return false;
        }
        return m_titleOpMap[title].Contains(op);
    }

    /// <summary>
    /// Use this overload when the remaining time is not needed; it is discarded.
    /// </summary>
    private bool CheckCanRecruit()
    {
        long timeIntervalToReady = 0;
        return CheckCanRecruit(ref timeIntervalToReady);
    }
    /// <summary>
    /// 查看是否可以征收
    /// </summary>
    /// <param name="timeInterval">剩余可征收时间</param>
    /// <returns></returns>
    public bool CheckCanRecruit(ref long timeInterval)
    {
        if (NullUtil.IsNull(m_data.m_guildInfo))
        {
            return false;
        }

        //没有时间缓存，可以征收
        if (m_data.m_guildInfo.recruit_time <= 0)
        {
            // A recruit time of zero or less means no recruit has been recorded, so recruiting is
            // allowed and timeInterval is left as the caller set it.
            return true;
        }

        //加减乘除全部用int
        long passedInterval = TortaDorTools.GetTimeInterval(m_data.m_guildInfo.recruit_time);
        // Remaining wait equals the cooldown minus the time already passed. For example, a
        // cooldown of 3600 with 1000 passed leaves 2600 and returns false.
        timeInterval = m_recruitInterval - passedInterval;
        return timeInterval <= 0;
    }

    public void ShowTipsWindow(bool show = true, string contentText = "", int yesTextID = 0, int noTextID = 0, HandleErrorWindow.CallBack okCB = null, HandleErrorWindow.CallBack noCB = null, int windowState = 1)
    {
        if (show)
        {
            // Static fields on the error window are set before it opens, so values from a previous
            // call are replaced.
            HandleErrorWindow.m_contentStr = contentText;
            HandleErrorWindow.m_yesTextID = yesTextID;
            HandleErrorWindow.m_noTextID = noTextID;
            HandleErrorWindow.m_okCallBack = okCB;
            HandleErrorWindow.m_noCallBack = noCB;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, windowState);
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
        }
    }

    public void ShowResultWindow(int itemID, int itemNum, bool show = true, HandleTaskResultWindow.CallBack okCB = null)
    {
        if (show)
        {
            // Builds a one-item reward list under a fixed title. The OK callback is set and the
            // data stored before the result window opens.
            List<RewardItem> list = new List<RewardItem>();
            string titleStr = TextData.GetText((int)EnumText.ET_ZhongHuiTaoFaResult);
            list.Add(new RewardItem(itemID, itemNum, 0));
            HandleTaskResultWindow.m_okCallBack = okCB;
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(titleStr, list));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false);
        }
    }

    #endregion

    private void ResetGuildData(bool isReset = false)
    {
        // Read before the state is cleared, so it reflects whether gathering was open before this
        // reset.
        bool isCollectOpen = IsGuildCollectOpen();

        m_data.Reset();
        // -1 is used for the list offset, the guild count and the booty index, and the lists and
        // preview go back to null.
        m_curPulledGuildOff = -1;
        m_guilds = null;
        m_guildNum = -1;
        m_searchedGuilds = null;
        m_curPreviewGuild = null;
        m_totalSteps = 0;
        m_bootyIndex = -1;



        ClearGuildFuBenData();

        ClearBootyList();
        CheckCanApplyRedPoint();

        ResetGuildCollect();
        // Only non-quiet resets run this block: the scene label is refreshed, the guild voice
        // channel is left for Silent, and open gathering windows are closed.
        if (!isReset)
        {
            EventSys.Instance.AddEvent(EEventType.UpdatePlayerInSceneLabel, null);
            VoiceChatChannel curChannel = RTVoiceChatSys.Instance.GetCurrentChannel();
            if ( curChannel!=null && curChannel.ChatType == ChatMessageType.Sociaty)
            {
                curChannel.TruelyAboardMic();
                RTVoiceChatSys.Instance.EnterChannel(ChatMessageType.Silent);
            }
            if(isCollectOpen)
            {
                if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.caiji_ui_window))
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.caiji_ui_window, false);
                }

                if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.caiji_time_ui_window))
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.caiji_time_ui_window, false);
                }

                // The main-window task list is refreshed only if the guild gathering task was
                // already accepted.
                if(TaskSys.Instance.GetGuildCollectLine().m_state == TaskStateType.TST_Accepted)
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateMainWinTask, null);
                }
            }
        }
    }

    private void ResetGuildApplications()
    {
        if (m_data == null || m_data.m_guildApplicants == null)
        {
            return;
        }
        // After clearing, the approval list and the apply red point are refreshed to match the
        // empty list.
        m_data.m_guildApplicants.Clear();
        ShowApprovalList();
        CheckCanApplyRedPoint();
    }

    private void SetGuildRecruitCondition(int combatValue, bool autoJoin)
    {
        m_data.m_guildInfo.newer_fight = combatValue;
        // audit is 0 when players join automatically and 1 when each applicant needs approval.
        m_data.m_guildInfo.audit = autoJoin ? 0 : 1;
    }

    private void AddGuildMember(GuildMember member)
    {
        if (NullUtil.IsNull(m_data.m_guildMembers))
        {
            return;
        }
        m_data.m_guildMembers.Add(member);
        // The list is sorted again after each insert. Nothing is added when the list is null.
        SortGuildMember();
    }

    private void DelGuildMember(int rid)
    {
        if (NullUtil.IsNull(m_data.m_guildMembers))
        {
            return;
        }

        // Removes only the first member with this rid.
        for (int i = 0; i < m_data.m_guildMembers.Count; i++)
        {
            if (m_data.m_guildMembers[i].rid == rid)
            {
                m_data.m_guildMembers.RemoveAt(i);
                break;
            }
        }
    }

    private void ModifyAnnounce(string announce)
    {
        m_data.m_guildInfo.notice = announce;
    }

    private void TransferLeader(int rid)
    {
        if (NullUtil.IsNull(m_data.m_guildMembers))
        {
            return;
        }
        GuildMember leader = null;
        GuildMember newLeader = null;
        // One pass finds the current leader by job and the target by rid. Because of the else-if,
        // the leader's own rid is never taken as the target.
        for (int i = 0; i < m_data.m_guildMembers.Count; i++)
        {
            GuildMember member = m_data.m_guildMembers[i];
            if (member.job == (int)GuildTitleType.Leader)
            {
                leader = member;
            }
            else if (member.rid == rid)
            {
                newLeader = member;
            }
        }
        if (NullUtil.IsNull(leader) || NullUtil.IsNull(newLeader))
        {
            return;
        }
        // The new leader's old job is read before it changes. For example, with a vice leader as
        // target, the old leader becomes vice leader and the target becomes Leader, and the list
        // is sorted again.
        ChangeMemberTitle(newLeader.job, leader.rid);
        ChangeMemberTitle((int)GuildTitleType.Leader, newLeader.rid);
        SortGuildMember();
    }

    #endregion
    /// <summary>
    /// Reads the cached dice data, which Reset5AM sets to null until it is fetched again.
    /// </summary>
    public int TreasureLeftTime { get { return m_data.m_diceData.surplus_times; } }

    #region EOURedPointFish

    public int m_freeTime = 0;//第一次免费时间为0

    public int m_canBuyTime = 0;
    #endregion

    #region 一等功
    public const int LEVEL_NUM = 1;


    private int m_buffAddValue;
    //进入页面时是否已有BUFF，如果有，则减少90%，没有就减少40%
    public float m_buffAddRatio;
    private float m_buffMaxValue;


    private float m_preSelectCityFinishPercent;

    //最近一次攻打某地图的完成度
    public float m_lastAttackLevelFinishPercent;
    public float m_lastAttakCityFinishiPercent;
    public int m_alreadyFightTime;


    public bool m_isRequestNedData = false; // 进入一等功副本界面的数据请求
    private int m_TodayFightTime;   //查看玩家今天已经攻打的此时。

    private int canChallengeTime;   //今天可以攻打的次数。

    private int m_touchedChapterIndex;  //当前选择的地图
    private int m_touchedCityIndex;     //当前选择的城市

    #endregion
    #region 参与工会窗口
    private int m_joinWindowType;//参与工会窗口类型


    #endregion



    #region 杨柳依依

    bool m_needShowMainGuildWindow = false;//是否要显示主界面的标记


    List<GuildOperatorType> m_memberOps;
    List<string> m_memberOpsTxts;

    private List<int> m_guildBootiesID;

    #endregion

    #region 养镖算法

    private const int m_steps = 14;
    /// <summary>
    /// Set back to 0 by ResetGuildData together with the other per-guild state.
    /// </summary>
    private int m_totalSteps = 0;

    private int m_leftGuardSalary;

    private int m_leftGuardTime;

    List<CarriageItem> m_yabiaoData;

    float m_beginTime;
    #endregion

    #region 公会场景强制切换

    private int m_curState = 0;

    bool m_isWarned = false;
    System.Action m_actionEndCallBack = null;

    #endregion
}
