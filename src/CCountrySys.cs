/*
 * Keeps the client's copy of the player's country state and drives the country screens. Init loads
 * the job, peerage and donation tables and the constants, and registers handlers for server
 * pushes; Reset drops per-session data. The server's country info becomes m_countryInfo through
 * OnInitCountry or RefreshCountryInfo, and later pushes are merged into it field by field in
 * RefreshInitCountry. Many getters, permission checks and red-point checks read that object, so
 * they expect it to be set first. Appointments, commander changes, treasury payouts and
 * king-election windows each send a request, then patch local lists or open a window from the
 * reply. Treasury logs are fetched one day at a time and paged out through a shared cursor and
 * callback, and the building section turns constants into reward, VIP and refresh-time rules.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;


/// <summary>
/// Reached through the static Instance, which stays null until Init runs, so anything using
/// Instance must run after Init.
/// </summary>
public class CCountrySys : ISystem
{
    // Portals of the country maps (CountryPointEnum): back to the main city, into the border,
    // into the monster map; and the border's map id (CountryIDEnum.Border_Id).
    public const int CitePortId = CountryPointEnum.WanCheng_RightPortalPoint;
    public const int BorderPortId = CountryPointEnum.WanCheng_LeftPortalPoint;
    public const int MonsterMapPortId = CountryPointEnum.WanCheng_MonsterMapPortal;
    public const int CountryBorderMap = CountryIDEnum.Border_Id;

    /// <summary>官职 (job id, 1 the ruler; 0 no job).</summary>
    public enum JOB
    {
        /// <summary>
        /// Job id 1 is the one GetRid(1) looks up as the king, and the one ShowWatchPeopleWindow
        /// treats as the ruler clicking their own slot.
        /// </summary>
        PRESIDENT = 1,
    }

    /// <summary>指挥官类型 (commander_type; 0 is not a commander).</summary>
    public class eCountryOri
    {
        /// <summary>
        /// Matches the 0 that GetMyComanderTypeByRid returns for a player missing from the
        /// commander list, and the new_commander_type 0 that RefreshCommanderInfo treats as
        /// removal.
        /// </summary>
        public const int NoOri = 0;
    }

    //国家信息
    public CountryInfo m_countryInfo;

    //实例
    private static CCountrySys m_instance;
    public static CCountrySys Instance
    {
        get
        {
            // Returns the instance stored by Init; before Init it is null.
            return m_instance;
        }
    }

    //国家type
    private int m_country;

    //国家职位表
    public CountryJobData[] m_countryJobData = new CountryJobData[9];

    //军衔表
    public Dictionary<int, CountryPeerageData> m_peerageMap = new Dictionary<int, CountryPeerageData>();
    //事件回调
    public Action<string> OnCountryNoticeChange;
    //捐献需要数据表
    public Dictionary<int, CountryDonateData> m_donateData = new Dictionary<int, CountryDonateData>();
    //事件回调
    public Action<int> OnCountryPowerChange;
    //事件回调
    public Action<int> OnCountryTresuryChange;
    //事件回调
    public Action<bool> OnGetSalaySuc;

    //点击的职位id
    public int NowClickJobId;

    //当前官衔信息
    public List<CountryJobInfo> CountryJobInfos = new List<CountryJobInfo>();

    //护国卫信息
    public List<VoiceCommanderMember> CountryCommanderMembers = new List<VoiceCommanderMember>();

    //观察
    public int m_watchState ;

    //国家七天内的官衔变化
    public CountryStatus[] m_countryState = new CountryStatus[4];

    //镇小藏经阁数值达到X,国家薪俸加成Y
    private int m_borkenBookNum;

    /// <summary>
    /// Upper book-count threshold, loaded in Init beside m_borkenBookNum. OnCountryBookNumChange
    /// marks a country grand above this value and broken below the lower one.
    /// </summary>
    private int m_grandBookNum;

    /// <summary>
    /// Holds each country id's last known book count and the state derived from it. Entries are
    /// created on the first update; readers fall back to 0 and CS_NORMAL for ids not yet seen.
    /// </summary>
    private TortaDorDictionary<int, CountryCangjinggeData> m_countryCangjinggeData = new TortaDorDictionary<int, CountryCangjinggeData>();

    /// <summary>
    /// Treasury logs cached by day number (local time times DaySecReserve). A past day is fetched
    /// once. Today's list is fetched again at most every 300 seconds of real time, and the old
    /// first day's list is dropped when the date changes.
    /// </summary>
    private Dictionary<int, List<CountryTreasuryLogData>> m_countryTresuryLogDic = new Dictionary<int, List<CountryTreasuryLogData>>();

    /// <summary>
    /// 已取出的国关日志
    /// </summary>
    private List<CountryTreasuryLogData> m_cachedTreasuryLogList = new List<CountryTreasuryLogData>();

    /// <summary>
    /// 玩家国库日志发送缓存
    /// </summary>
    private List<RoleRewardInfo> m_lastSendTreasuryList = null;

    /// <summary>
    /// 当前日志请求对应的time
    /// </summary>
    private int m_curTreasuryLogDay;
    /// <summary>
    /// 当前日志请求对应的偏移
    /// </summary>
    private int m_curTreasuryLogIndex;
    /// <summary>
    /// 需要的国关日志数量
    /// </summary>
    private int m_needTreasuryLogNum;
    /// <summary>
    /// 上次拉取的国关日志时间
    /// </summary>
    public int m_lastTreasuryTime { get; private set; }
    /// <summary>
    /// 国关日志起始日期( 跨天后需要重新计时拉取之前不一样 )
    /// </summary>
    private int m_treasuryLogFirstDay;
    /// <summary>
    /// 是否已经拉到所有国关日志
    /// </summary>
    private bool m_pullAllTreasuryLog;

    /// <summary>
    /// Reciprocal of the seconds in a day. A time in seconds times this, cast to int, gives a day
    /// number: 190000 seconds gives 2.19, which casts to day 2.
    /// </summary>
    private const float DaySecReserve = 1.0f / (24 * 60 * 60);

    /// <summary>
    /// 每页国关日志数量
    /// </summary>
    private int m_treasuryLogNumPerPage = 20;

    /// <summary>
    /// Non-null while a paged log request is in progress, so it works as a lock.
    /// DelayGetCountryTreasuryLog ignores calls while it is set. It is cleared when a page is
    /// filled, when all days are fetched, or on a failed or empty reply.
    /// </summary>
    private Action<List<CountryTreasuryLogData>, bool> m_setTreasuryLogCB;

    /// <summary>
    /// 国关日志日期格式
    /// </summary>
    private string m_strTimeFormat;

    /// <summary>
    /// 本日已进贡次数-根据今日进贡次数刷新传入
    /// </summary>
    public int m_dayPeerageFeat { get; private set; }

    /// <summary>
    /// 上次拉取本日国关日志的时间
    /// </summary>
    private float m_lastPullTodayLogTime = -99999;

    /// <summary>
    /// 国民宫殿信息
    /// </summary>
    public tortador.SCCountryMainPalaceInfoRsp mainPalaceInfo = null;

    /// <summary>
    /// Prosperity buffs for levels 1 to 3, stored at indexes 0 to 2 and read by
    /// GetProsperityLevelBuff.
    /// </summary>
    public List<int> ProsperityLevelBufList = new List<int>();

    /// <summary>
    /// Contribution reward per level band, keyed by the band's lower level (30, 40 and so on up to
    /// 130). Filled in InitCountryBuild and read by GetRewardProReward.
    /// </summary>
    private TortaDorDictionary<int, int> ContributionRewards = new TortaDorDictionary<int, int>();

    /// <summary>
    /// Class bonus indexed by class minus one. Slot 0 holds 0, so class 1 adds nothing; classes 2
    /// and 3 add the two loaded constants.
    /// </summary>
    private List<int> ClassParams = new List<int>();

    //在线领取间隔
    //每日在线领取次数
    public int OnlineCD = 3600000;
    /// <summary>
    /// Daily cap on online rewards, replaced in InitCountryBuild. CheckCanGetOlReward compares it
    /// with mainPalaceInfo.reward_times.
    /// </summary>
    public int rewardOnlineCount = 4;

    /// <summary>
    /// Maps a VIP level threshold to a bonus value. GetVipAdd divides the value by 10 to get the
    /// percent that GetRewardProReward adds.
    /// </summary>
    private TortaDorDictionary<int, int> VIPAddRewards = new TortaDorDictionary<int, int>();

    // 每次生产等级加成比例
    public List<int> RedLevelRatio = new List<int>();

    //    精铁制作刷新时间点
    private List<int> RefreshMakeTime = new List<int>();

    //开启建筑
    public int OpenCountryBuildLevel = 44;

    public int ComposeMintimes = 10;

    /// <summary>
    /// Holds the last successful workshop reply from GetWorkshopInfo; it starts as an empty
    /// response object, not null.
    /// </summary>
    public tortador.SCCountryWorkshopRsp countryWorkshop = new tortador.SCCountryWorkshopRsp();

    /// <summary>
    /// 第一次点击建筑的红点判定
    /// </summary>
    private TortaDorDictionary<int, bool> BuildFirstClick = new TortaDorDictionary<int, bool>();

    //建筑开启天数
    private int build_3_openTime = 7;
    /// <summary>
    /// Opening-day thresholds for buildings, replaced from constants in InitCountryBuild. MyType 1
    /// uses build_3_openTime, 2 uses build_4_openTime, and any other value uses build_5_openTime.
    /// </summary>
    private int build_4_openTime = 4;
    private int build_5_openTime = 2;

    //游戏启动初始化
    public override void Init()
    {
        // Runs once at startup. It publishes the singleton, loads tables and constants, and
        // registers the country-info, commander-position and king-throne handlers plus the 5 AM
        // reset, then sets up the building data.
        m_instance = this;
        // Fills the job slots and the peerage and donation maps from resource tables; Reset leaves
        // these in place.
        InitCountryTable();

        m_borkenBookNum = (int)ConstantsData.GetValue(501110);
        m_grandBookNum = (int)ConstantsData.GetValue(501111);

        // Player level needed before the king-throne icon and window appear (IsShowKingThroneIcon,
        // ShowKingThroneWindow).
        m_showKingIconLevel = (int)ConstantsData.GetValue(501550);

        //注册国家操作消息
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_COUNTRY_INFO, delegate(SCPackage msg)
        {
            // Pushed country info is merged into the existing m_countryInfo, not swapped in, and
            // the merge is skipped while m_countryInfo is still null.
            RefreshInitCountry(msg);
        });

        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_VOICE_NOTICE_COMMANDER_POS_CHANGE, delegate(SCPackage msg)
        {
            // Pushes about the local player's commander position update CountryCommanderMembers in
            // place.
            RefreshCommanderInfo(msg);
        });

        //注册国王登基信息处理
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_THRONE, delegate (SCPackage msg)
        {
            if (msg == null || msg.body == null)
            {
                return;
            }

            // A push with no body is ignored; otherwise the throne window is shown, or retried
            // until it can open.
            ShowKingThroneWindow(msg.body.countryKingThroneRsp);
        });

        //注册5点更新
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, delegate(EEventType eventId, object p1, object p2)
        {
            // At the 5 AM reset, the whole country info is requested again and replaces
            // m_countryInfo.
            RefreshCountryInfo();
        });
        m_isControlUpdate = true;

        m_treasuryLogNumPerPage = (int)ConstantsData.GetValue(501563);

        // Starting value of m_dayPeerageFeat comes from a constant; this class assigns it nowhere
        // else.
        m_dayPeerageFeat = (int)ConstantsData.GetValue(501088);

        InitCountryBuild();
    }

    //系统休整
    public override void Reset()
    {
        // Clears per-session data: country info, job and commander lists, treasury caches and
        // election flags. Static tables from Init are kept, and the first-click building flags are
        // set back to true.
        m_countryInfo = null;
        CountryJobInfos.Clear();
        CountryCommanderMembers.Clear();
        m_lastSendTreasuryList = null;

        m_countryTresuryLogDic.Clear();
        m_cachedTreasuryLogList.Clear();
        m_pullAllTreasuryLog = false;

        // Makes the next IsShowKingVoteIcon inside the vote span ask the server again for the
        // challenger state.
        m_initHaveChallenger = false;

        // Lets the next request for today's treasury log go out without the 300-second wait.
        m_lastPullTodayLogTime = -99999;
        ResetCountryBuild();
    }

    public void ResuiveOne(Action succAction)
    {
        // Invokes the callback at once, on the calling thread.
        succAction();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    //设置7天状态
    public void OnSetCountryState(SCCountryStatus countryStatus)
    {
        // Copies the server's country states into m_countryState starting at slot 1, so each slot
        // index is one more than the list position and slot 0 is never written.
        // GetRecommendCountry reads slots 1 to 3.
        List<tortador.CountryStatus> m_Status = countryStatus.countryStatus;
        for (int i = 0; i < m_Status.Count; i++)
        {
            if ((i + 1) <= m_Status.Count)
            {
                m_countryState[i + 1] = new CountryStatus(m_Status[i].id, m_Status[i].status);
            }

        }
    }
    #region  军情告示 
    void OnChangeNotice(SCPackage msg)
    {
        // Nothing changes when there is no local country info or the pushed info is missing.
        if (m_countryInfo == null || msg.body.countryInfo == null)
            return;

        m_countryInfo.m_notice = msg.body.countryInfo.notice;
        // OnCountryNoticeChange is invoked directly, so a subscriber must be attached before this
        // runs.
        OnCountryNoticeChange(m_countryInfo.m_notice);
    }

    public string GetCountryNotice()
    {
        if (null == m_countryInfo)
            return null;
        return m_countryInfo.m_notice;
    }

    //军情告示是否可用
    public bool CheckNoticeAvalible(string notice)
    {

        if (NullUtil.IsNull(notice))
            return false;

        // The notice's counted length may be at most twice the CountryNoticeLimit constant: with a
        // limit of 50, a count of 100 passes and 101 fails. A notice that NullUtil.IsNull rejects
        // fails before this check.
        if (TortaDorTools.GetCharacterCount(notice) > (int)ConstantsData.GetValue(EnumConstants.CountryNoticeLimit) * 2)
            return false;

        return true;
    }
    #endregion


    #region 国家界面数值获取
    //////////////////////////////////////////////////////////////////////////////////////
    void InitCountryTable()
    {

        // Creates job slots 1 to 8 and leaves slot 0 null, because callers index m_countryJobData
        // by job id and job ids start at 1.
        for (int i = 1; i < m_countryJobData.Length; i++)
        {
            m_countryJobData[i] = new CountryJobData(i);
        }

        //军衔
        var tableList = ResourceSys.Instance.GetTable<ResPeerageList>();
        foreach (var item in tableList)
        {
            var first = item.Value as ResPeerage;
            // When two rows share an ID, the first one read is kept.
            if (!m_peerageMap.ContainsKey(first.ID))
            {
                m_peerageMap.Add(first.ID, new CountryPeerageData(first));
            }
        }
        //捐献
        var tablelist = ResourceSys.Instance.GetTable<ResCountryDonateList>();
        foreach (var item in tablelist)
        {
            ResCountryDonate donate = item.Value as ResCountryDonate;
            if (!m_donateData.ContainsKey(donate.ID))
            {
                m_donateData.Add(donate.ID, new CountryDonateData(donate));
            }
        }
    }
    #endregion


    #region 刷新国家信息主界面
    //////////////////////////////////////////////////////////////////////////////////////

    //请求国家信息后刷新
    public void RefreshCountryInfo(Action ac = null)
    {
        // Fetches the full country info and replaces m_countryInfo and the last reward time. ac
        // runs only after a reply that carries countryInfo; an empty reply changes nothing.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_INFO, null, delegate(SCPackage msg)
        {
            if (msg == null || msg.body == null || msg.body.countryInfo == null)
                return;

            //初始化国家数据
            m_countryInfo = new CountryInfo(msg.body.countryInfo);
            m_lastTreasuryTime = msg.body.countryInfo.lastRewardTime;
            if (ac != null)
            {
                ac();
            }

        }, null, false);
    }

    //初始化立即刷新
    void RefreshInitCountry(SCPackage msg)
    {
        // Merges a pushed update into m_countryInfo. A zero or empty field means unchanged, so
        // this path cannot set country, notice, treasury, power, rank or the user counters back to
        // 0. The whole merge is skipped until m_countryInfo exists.
        if (msg == null || msg.body == null || msg.body.countryInfo == null || m_countryInfo == null)
            return;
        //只要返回信息有国家变化都刷新
        if (msg.body.countryInfo.country != 0 && m_countryInfo.m_country != msg.body.countryInfo.country)
        {
            // A change of country refreshes the guild list and resets the war group. If the
            // current voice channel is the country channel, the mic is dropped and the silent
            // channel entered.
            m_countryInfo.m_country = msg.body.countryInfo.country;

            GuildSys.Instance.RefreshGuildList();
            CountryWarSys.Instance.ResetSelfCountryGroup();
            //刷新战盟频道
            VoiceChatChannel chanel = RTVoiceChatSys.Instance.GetCurrentChannel();
            if (chanel != null && chanel.ChatType == ChatMessageType.Country)
            {
                chanel.TruelyAboardMic(true,false);
                RTVoiceChatSys.Instance.EnterChannel(ChatMessageType.Silent);
            }                

            // The cached payout list belonged to the old country; clearing it makes the next
            // GetLastTreasuryRewardInfo fetch again.
            m_lastSendTreasuryList = null;

        }

        //国家公告
        if (!string.IsNullOrEmpty(msg.body.countryInfo.notice))
        {

            m_countryInfo.m_notice = msg.body.countryInfo.notice;
        }
        //国库
        if (msg.body.countryInfo.tresury != 0)
        {
            m_countryInfo.m_tresury = msg.body.countryInfo.tresury;
        }
        //国力
        if (msg.body.countryInfo.power != 0)
        {
            m_countryInfo.m_power = msg.body.countryInfo.power;
        }
        //阵营排名
        if (msg.body.countryInfo.rank != 0)
        {
            m_countryInfo.m_rank = msg.body.countryInfo.rank;

        }
        //个人信息
        if (msg.body.countryInfo.user != null)
        {

            //每日功勋 只有跟本人的信息才刷新
            if (msg.body.countryInfo.user.dayFeat != 0)
            {
                //拾取功勋
                if (msg.body.countryInfo.user.feat_source == 1)
                {
                    // Feat picked up (feat_source 1): if the new daily total exceeds the stored
                    // one and the player is not in a team, a pickup popup shows the difference as
                    // item 100115. Stored 30 and new 50 gives a popup of 20.
                    int m_deltaDayFeat = msg.body.countryInfo.user.dayFeat;
                    if (m_deltaDayFeat > m_countryInfo.m_useInfo.m_dayFeat && TeamSys.Instance.IsInTeam() == false)
                    {
                        int delta = m_deltaDayFeat - m_countryInfo.m_useInfo.m_dayFeat;
                        DropItem nowItem = new DropItem(100115, delta);
                        EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdatePickupPopup, nowItem, false);
                    }
                }
                // The stored daily feat is overwritten by any non-zero value, even one lower than
                // before.
                m_countryInfo.m_useInfo.m_dayFeat = msg.body.countryInfo.user.dayFeat;
            }
            //国家贡献
            if (msg.body.countryInfo.user.donate != 0)
            {
                m_countryInfo.m_useInfo.m_donateTime = msg.body.countryInfo.user.donate;
            }

            //国家功勋
            if (msg.body.countryInfo.user.feat != 0)
            {
                m_countryInfo.m_useInfo.m_feat = msg.body.countryInfo.user.feat;
            }
        }
        // The job list is taken as the full set of officials. Each rid listed with a job from 1 to
        // 8 is marked 0 in ridDic, and RefreshPlayInfo removes local officials not marked. An
        // empty or missing list leaves the local officials unchanged.
        if (msg.body.countryInfo.jobs != null && msg.body.countryInfo.jobs.Count > 0)
        {
            //这里是为了删除只加入 或者移除的数据
            Dictionary<long, int> ridDic = new Dictionary<long, int>();
            for (int i = 0; i < msg.body.countryInfo.jobs.Count; i++)
            {
                tortador.CountryJob countryJob = msg.body.countryInfo.jobs[i];
                //JOB ID 取值范围是1-8
                if (countryJob.job > 0 && countryJob.job < 9)
                {

                    // An entry is rewritten only when this rid does not already hold this exact
                    // job. A rid moving to a new job replaces its old entry, because the
                    // dictionary is keyed by rid.
                    if (HasCurrentPlayer(countryJob.rid, countryJob.job) == false)
                    {
                        CountryJobsInfo countryJobsInfos = new CountryJobsInfo(countryJob.rid, countryJob.name, countryJob.job);
                        if (m_countryInfo.m_jobsInfoDic.ContainsKey(countryJobsInfos.m_rid))
                        {
                            m_countryInfo.m_jobsInfoDic[countryJobsInfos.m_rid] = countryJobsInfos;
                        }
                        else
                        {
                            m_countryInfo.m_jobsInfoDic.Add(countryJobsInfos.m_rid, countryJobsInfos);
                        }



                        //是自己的话更新官爵名字                       
                        if (countryJobsInfos.m_rid == CAccMgr.Instance.RID)
                        {
                            // When the local player's job changes, the title, the country red
                            // point and the convene button are refreshed.
                            CPlayerTitleSys.Instance.RefreshCountryTitle();
                            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Country, CheckCountryRedPoint());
                            EventSys.Instance.AddEvent(EEventType.RefreshCoveneBtnActive);
                        }
                    }
                    // Job ids outside 1 to 8 are neither stored nor marked. A local official whose
                    // rid appears only with such an id is therefore removed by RefreshPlayInfo.
                    if (!ridDic.ContainsKey(countryJob.rid))
                    {
                        ridDic.Add(countryJob.rid, 0);
                    }
                }
            }

            RefreshPlayInfo(ridDic);
        }
        // lastRewardTime is copied on every push, without the zero check the fields above use.
        m_lastTreasuryTime = msg.body.countryInfo.lastRewardTime;
        EventSys.Instance.AddEventNow(EEventType.CountryRefreshInfo);
        EventSys.Instance.AddEventNow(EEventType.UpdatePlayerInSceneLabel);
    }


    //根据目前国家成员中的rid 列表对比 本地国家成员信息，剔除不在列表的
    public void RefreshPlayInfo(Dictionary<long, int> ridDic)
    {
        // Adds each local official missing from ridDic with marker 1, then removes every marker-1
        // rid from m_jobsInfoDic. The two loops each write a different collection from the one
        // they iterate. Example: with local officials A and B and a pushed list holding only A,
        // ridDic becomes {A:0, B:1} and B is removed.
        foreach (var item in m_countryInfo.m_jobsInfoDic)
        {
            if (!ridDic.ContainsKey(item.Key))
            {
                ridDic.Add(item.Value.m_rid, 1);
            }
        }
        foreach (var item in ridDic)
        {
            if (item.Value == 1 && m_countryInfo.m_jobsInfoDic.ContainsKey(item.Key))
            {
                m_countryInfo.m_jobsInfoDic.Remove(item.Key);

                if(item.Key == CAccMgr.Instance.RID)
                {
                    // When the local player loses a job, the shown country title is refreshed.
                    CPlayerTitleSys.Instance.RefreshCountryTitle();
                }
            }
        }
    }

    void RefreshCommanderInfo(SCPackage msg)
    {

        // Applies the local player's new commander type. Type 0 removes the player's entry, an
        // existing entry gets the new type, and otherwise a new entry is built from the account,
        // clothes and current job and marked online. The voice chat view is refreshed after any
        // branch, but not after the early return.
        if (msg == null || msg.body == null || msg.body.voiceCommanderPosChangeNotice == null || CountryCommanderMembers==null)
            return;

        int change_type = (int) msg.body.voiceCommanderPosChangeNotice.new_commander_type;
        int fId = CountryCommanderMembers.FindIndex(x => x.rid == CAccMgr.Instance.RID);

        if (change_type == 0)
        {
            if (fId != -1)
            {
                CountryCommanderMembers.RemoveAt(fId);
            }
        }
        else if(fId != -1)
        {
            CountryCommanderMembers[fId].commander_type = change_type;

        }
        else
        {
            VoiceCommanderMember vcm = new VoiceCommanderMember();
            vcm.rid = CAccMgr.Instance.RID;
            vcm.job = Instance.GetCurrentJob();
            vcm.avtar = CClothesSys.Instance.getCurClothesId();
            vcm.level = CAccMgr.Instance.Level;
            vcm.is_online = 1;//默认在线
            vcm.role_name = CAccMgr.Instance.Name;
            vcm.commander_type = change_type;
            CountryCommanderMembers.Add(vcm);
        }
        RTVoiceChatSys.Instance.RefreshMainView();

    }


    //检查是否是国家成员
    public bool HasCurrentPlayer(long rid, int job)
    {
        // True only when an official with this rid holds this same job. It scans m_jobsInfoDic
        // linearly, so m_countryInfo must be set.
        bool isMe = false;
        foreach (var item in m_countryInfo.m_jobsInfoDic)
        {
            if (item.Value.m_rid == rid && item.Value.m_job == job)
            {
                isMe = true;
                break;
            }

        }
        return isMe;
    }
    #endregion
    #region 初始化国家数值
    //////////////////////////////////////////////////////////////////////////////////////
    public void OnInitCountry(SCCountryInfo countryInfo)
    {
        // Full setup from login data: replaces m_countryInfo, requests the commander list, then
        // may show the throne window. m_countryInfo is set first because ShowKingThroneWindowLogin
        // reads the country id and the king's name from it.
        m_countryInfo = new CountryInfo(countryInfo);
        m_lastTreasuryTime = countryInfo.lastRewardTime;
        RereashCCommanderMembers();

        ShowKingThroneWindowLogin(countryInfo);
    }

    //刷新对方官衔等级
    public void RereashJobOpponentInfo(Action ac)
    {
        // Needs m_countryInfo for the country id and does nothing before it exists.
        if (m_countryInfo == null)
            return;
        CSPackageBody body = new CSPackageBody();
        body.countryJobInfo = new CSCountryJobInfo();
        body.countryJobInfo.country = m_countryInfo.m_country;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_JOB_INFO, body, delegate(SCPackage msg)
        {
            if (msg != null && msg.body != null && msg.body.countryJobInfo != null)
            {
                // The server list replaces CountryJobInfos, which GetOpponent and CheckOnline
                // read; ac runs only on a reply with countryJobInfo.
                CountryJobInfos = msg.body.countryJobInfo.info;
                if (ac != null)
                    ac();
            }
        });
    }

    //刷新护国卫成员
    public void RereashCCommanderMembers(Action ac = null)
    {
        CSPackageBody body = new CSPackageBody();

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_VOICE_SHOW_COMMANDER_LIST, body, delegate (SCPackage msg)
        {
            if (msg != null && msg.body != null && msg.body.voiceCommanderList != null)
            {
                // Replaces the commander list with the server's list. A reply without
                // voiceCommanderList keeps the old list and skips ac.
                CountryCommanderMembers = msg.body.voiceCommanderList.commander_member_list;
                if (ac != null)
                    ac();
            }
        });
    }

    //通过RID得到我的护国卫职位
    public int GetMyComanderTypeByRid(long rid =0)
    {
        // rid 0 stands for the local player. Returns the member's commander_type, or 0 when the
        // list is null or the rid is absent.
        if (rid == 0 && CAccMgr.Instance != null)
            rid = CAccMgr.Instance.RID;

        if (CountryCommanderMembers != null)
        {
            VoiceCommanderMember member = CountryCommanderMembers.Find(x => x.rid == rid);
            if (member != null)
                return member.commander_type;
        }

        return 0;
    }

    public long GetMyComanderRidByType(int type)
    {
        // Returns the rid of the first member holding this commander type, or 0 when no member
        // holds it.
        if (CountryCommanderMembers != null)
        {
            VoiceCommanderMember member = CountryCommanderMembers.Find(x => x.commander_type== type);
            if (member != null)
                return member.rid;
        }

        return 0;
    }

    public VoiceCommanderMember GetComanderByRid(long rid = 0)
    {
        // Same rid-0 rule as GetMyComanderTypeByRid; returns null when no member matches.
        if (rid == 0 && CAccMgr.Instance != null)
            rid = CAccMgr.Instance.RID;

        if (CountryCommanderMembers != null)
        {
            return CountryCommanderMembers.Find(x => x.rid == rid);
        }

        return null;
    }

    public VoiceCommanderMember GetComanderByType(int type)
    {
        if (CountryCommanderMembers != null)
        {
            return CountryCommanderMembers.Find(x => x.commander_type == type);
        }

        return null;
    }

    /// <summary>
    /// 任命/撤除护国卫
    /// change_type：  变化类型1是任命，2是直接移除护国卫，3是被任命的人主动撤除
    /// commander_type：护国卫类型
    /// </summary>
    /// <param name="rid"></param>
    public void OnChangeCommander(long rid, int change_type,int commander_type = 0)
    {
        // Sends the change, then patches the list from the reply, which must carry a member list.
        // Type 1 replaces the whole list, types 2 and 5 remove the given rid, and any other type
        // merges the reply by rid, replacing matches and appending new members.
        // Country_ChangeCommanderInfo fires after each accepted reply; the failure callback does
        // nothing.
        CSPackageBody body = new CSPackageBody();
        body.voiceCommanderPositionChange = new CSVoiceCommanderPositionChange();
        body.voiceCommanderPositionChange.change_type = change_type;
        body.voiceCommanderPositionChange.new_commander_type = commander_type;
        body.voiceCommanderPositionChange.rid = rid;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_VOICE_COMMANDER_POSITION_CHANGE, body, delegate (SCPackage msg)
        {
            if (msg != null && msg.body != null && msg.body.voiceCommanderPositionChange != null && msg.body.voiceCommanderPositionChange.commander_member_list != null)
            {
                if(change_type == 1)
                {
                    CountryCommanderMembers = msg.body.voiceCommanderPositionChange.commander_member_list;
                }
                else if(change_type == 5 || change_type == 2)
                {
                    // Removal does not use the reply's list contents; it only drops the rid
                    // locally.
                    int fId = CountryCommanderMembers.FindIndex(x => x.rid == rid);
                    if (fId != -1)
                    {
                        CountryCommanderMembers.RemoveAt(fId);
                    }
                }
                else
                {
                    int count = msg.body.voiceCommanderPositionChange.commander_member_list.Count;
                    for (int i = 0; i < count; i++)
                    {
                        VoiceCommanderMember member = msg.body.voiceCommanderPositionChange.commander_member_list[i];
                        int fId = CountryCommanderMembers.FindIndex(x => x.rid == member.rid);
                        if (fId == -1)
                        {
                            CountryCommanderMembers.Add(member);
                        }
                        else
                        {
                            CountryCommanderMembers[fId] = member;
                        }
                    }
                }

                EventSys.Instance.AddEventNow(EEventType.Country_ChangeCommanderInfo);
            }

        }, delegate ()
        {
        });
    }


    //检查是否在线
    public bool CheckOnline(long rid)
    {
        // Reads CountryJobInfos, which reflects only the last RereashJobOpponentInfo reply or
        // local dismissal; an unknown rid counts as offline.
        if(CountryJobInfos!=null)
        {
            CountryJobInfo Info = CountryJobInfos.Find(x => x.rid == rid);
            if(Info!=null)
            {
                return Info.is_online;                
            }
        }

        return false;
    }


    #endregion

    /// <summary>
    /// 取推荐国家
    /// </summary>
    public int GetRecommendCountry()
    {
        // Returns the id stored in the last of slots 1 to 3 whose state is 1, or 0 when none is.
        // Slot 0 is skipped to match OnSetCountryState's indexing.
        int count = 0;
        for (int i = 1; i < m_countryState.Length; i++)
        {
            if (m_countryState[i].m_state == 1)
            {
                count = m_countryState[i].m_id;
            }
        }

        return count;
    }

    #region 任命界面
    ///////////////////////////////////////////////////////////////////////////////////
    public void ShowCommanderAppointWindow(int commanderId=1)
    {
        // Opens the appoint window in mode 2 and tells it which commander id was clicked.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_appoint_ui_window, true, 2);
        HandleCountryAppointWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.country_appoint_ui_window) as HandleCountryAppointWindow;
        window.InitClickCommander(commanderId);
    }
    #endregion

    //检查官员是否有职位
    public bool CheckHasJob(int job)
    {
        // True when any official holds this job; needs m_countryInfo.
        foreach (var item in m_countryInfo.m_jobsInfoDic)
        {
            if (item.Value.m_job == job)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 任命 
    /// </summary>
    public bool CheckCanAppoint(int clickJob, int myJob)
    {
        if (myJob == 0)
            return false;

        // Appoint rights are a text field in the job table, tested by substring: if myJob's
        // m_appoint is "3,4", clickJob 4 passes and clickJob 5 fails. A player with job 0 can
        // never appoint.
        if (m_countryJobData[myJob].m_appoint.Contains(clickJob.ToString()))
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    public bool CheckHasForbidPermissionInCountry(long rid)
    {
        // Job 0 means no office, so no gag right. Otherwise the result is whether the job's m_gag
        // value is non-zero.
        int job = GetJob(rid);
        if (job == 0)
            return false;
        return m_countryJobData[job].m_gag != 0;
    }

    public bool CheckHasAnnouncement(long rid)
    {
        int job = GetJob(rid);
        if (job == 0)
            return false;
        return m_countryJobData[job].m_announcement != 0;
    }

    public bool CheckHasDeclareWar(long rid)
    {
        // Same pattern as the gag and announcement checks, reading the war-declaration flag of the
        // rid's job.
        int job = GetJob(rid);
        if (job == 0)
            return false;
        return m_countryJobData[job].m_cwar_declare != 0;
    }

    /// <summary>
    /// 禁言时间
    /// </summary>
    /// <param name="rid"></param>
    public int GetForbidTimeInCountry(long rid)
    {
        // The job's m_gag value is returned as the gag time; a player with no job gets 0.
        int job = GetJob(rid);
        if (job == 0)
        {
            return 0;
        }
        else
        {
            return m_countryJobData[job].m_gag;
        }
    }



    //取官职
    public int GetCurrentJob() 
    {
        return GetJob(CAccMgr.Instance.RID);
    }

    //取官职
    public int GetJob(long rid)
    {
        // Returns 0 when there is no info, no map, or the rid holds no job, so callers treat 0 as
        // no job.
        if (m_countryInfo != null && m_countryInfo.m_jobsInfoDic!=null && m_countryInfo.m_jobsInfoDic.ContainsKey(rid))
        {
            return m_countryInfo.m_jobsInfoDic[rid].m_job;
        }
        else
        {
            return 0;
        }
    }

    public long GetRid(int job)
    {
        // Returns the rid of the first official found with this job, or 0; GetRid(1) is the king
        // lookup.
        foreach (var item in m_countryInfo.m_jobsInfoDic)
        {
            if (item.Value.m_job == job)
            {
                return item.Key;
            }
        }
        return 0;
    }

    #region 调出功能界面的控制
    /// <summary>
    /// 得到观察的状态
    /// </summary>
    /// <param name="clickJob"></param>
    /// <param name="myJob"></param>
    /// <returns></returns>
    public int GetWatchPepoleState(int clickJob, int myJob)
    {
        // Returns 1 when myJob may appoint to clickJob, else 0, using the same substring test as
        // CheckCanAppoint. SetWatchPeopleData stores the result in m_watchState.
        if (myJob == 0)
            return 0;

        if (m_countryJobData[myJob].m_appoint.Contains(clickJob.ToString()))
        {
            return 1;
        }
        return 0;
    }



    public int GetPower()
    {
        if (m_countryInfo == null)
            return 0;
        return m_countryInfo.m_power;
    }

    public int GetTresury()
    {
        if (m_countryInfo == null)
            return 0;
        return m_countryInfo.m_tresury;
    }


    public CountryDonateData GetDonateData(int id)
    {
        // Returns null for donate ids not loaded in InitCountryTable.
        if (m_donateData.ContainsKey(id))
        {
            return m_donateData[id];
        }
        return null;
    }

    //累计功勋
    public int TotalFeat 
    {
        get 
        {
            // The TotalFeat and Peerage getters return 0 without info. Their setters and the
            // DayFeat, JobSalary, PeerageSalary and DonateTime accessors read
            // m_countryInfo.m_useInfo directly, so they need it present.
            if (m_countryInfo == null || m_countryInfo.m_useInfo == null)
                return 0;
            return m_countryInfo.m_useInfo.m_feat;
        }
        set 
        {
            m_countryInfo.m_useInfo.m_feat = value; 
        } 
    }

    //每日功勋
    public int DayFeat
    {
        get 
        {
            return m_countryInfo.m_useInfo.m_dayFeat; 
        }
        set
        {
            m_countryInfo.m_useInfo.m_dayFeat = value; 
        }
    }

    public bool JobSalary
    {
        get
        {
            return m_countryInfo.m_useInfo.m_jobSalary;
        }
        set
        {
            m_countryInfo.m_useInfo.m_jobSalary = value;
        }
    }

    public bool PeerageSalary
    {
        get
        {
            return m_countryInfo.m_useInfo.m_peerageSalary; 
        }
        set
        {
            m_countryInfo.m_useInfo.m_peerageSalary = value; 
        }
    }
    public int DonateTime
    {
        get
        {
            return m_countryInfo.m_useInfo.m_donateTime;
        }
        set
        {
            m_countryInfo.m_useInfo.m_donateTime = value;
        }
    }


    public int Peerage
    {
        get 
        {
            if (m_countryInfo == null || m_countryInfo.m_useInfo == null)
                return 0;
            return m_countryInfo.m_useInfo.m_peerage; 
        }
        set 
        {
            m_countryInfo.m_useInfo.m_peerage = value; 
        }
    }

    public int GetLevelUpFeats(int peerageId)
    {
        int up_feat = 0;
        // Feats needed for the next rank: the next id's m_feats if that id exists, else the
        // current id's, else 0. At the top rank, the top rank's own value is returned.
        if (m_peerageMap.ContainsKey(peerageId+1))
        {
            up_feat = m_peerageMap[peerageId+1].m_feats;
        }
        else if(m_peerageMap.ContainsKey(peerageId))
        {
            up_feat = m_peerageMap[peerageId].m_feats;
        }
        return up_feat;
    }

    /// <summary>
    /// 最高爵位
    /// </summary>
    public int GetLevelUpPeerage()
    {
        // Walks the peerage map in its enumeration order, subtracting each rank's feats until the
        // remainder fits. Example: total 150 with ranks 1:100 and 2:100 subtracts 100 at rank 1;
        // the remaining 50 fits rank 2, so 2 is returned. If no rank fits, 1 is returned.
        int returnPeerage = 1;
        int m_totalFeat = m_countryInfo.m_useInfo.m_feat;
        foreach (var item in m_peerageMap)
        {
            if (m_totalFeat <= item.Value.m_feats)
            {
                returnPeerage = item.Key;
                break;
            }
            else if (m_totalFeat > item.Value.m_feats)
            {
                m_totalFeat = m_totalFeat - item.Value.m_feats;
            }
        }

        return returnPeerage;
    }

    public string GetJobName(long rid)
    {
        int job =  GetJob(rid);
        return GetJobName(job);
    }

    public string GetJobName(int job)
    {
        // Only jobs 1 to 8 have names; any other id gives an empty string.
        if(job>0 && job<9)
            return m_countryJobData[job].m_name ;
        return string.Empty;
    }

    public string GetPeerageName(int peerage)
    {
        string returnData = "";
        if(m_peerageMap.ContainsKey(peerage))
        {
            returnData =  m_peerageMap[peerage].m_peerage;       
        }
        return returnData;
    }

    public string GetPlayerName(long rid)
    {
        // Returns null when the rid holds no job.
        if(!m_countryInfo.m_jobsInfoDic.ContainsKey(rid))
        {
            return null;
        }

        return m_countryInfo.m_jobsInfoDic[rid].m_name;            
    }

    public string GetCountryName(int index)
    {
        string data = "";
        // Country ids 1 to 3 map to their names, and other ids give an empty string.
        // GetCountryShortName uses the same ids; GetCountryNameById does too but returns null for
        // unknown ids.
        switch (index)
        {
            case 2:
                data = TextData.GetText(EnumText.CountryChiYan);
                break;
            case 3:
                data = TextData.GetText(EnumText.CountryQingQiu);
                break;
            case 1:
                data = TextData.GetText(EnumText.CountryJinLing);
                break;
        }
        return data;
    }

    public string GetCountryShortName(int index)
    {
        switch (index)
        {
            case 2:
                return TextData.GetText(1100041);
            case 3:
                return TextData.GetText(1100042);
            case 1:
                return TextData.GetText(1100040);

        }
        return string.Empty;
    }


    /// <summary>
    /// 当前职位可任命的官职
    /// </summary>
    /// <param name="job"></param>
    /// <returns></returns>
    public Dictionary<int, string> GetCanAppointJobName(int job)
    {
        // Tests job ids 1 to 8 against the given job's m_appoint text and returns id-to-name for
        // each match. job must be a filled slot from 1 to 8.
        string appointString = m_countryJobData[job].m_appoint;
        Dictionary<int, string> returnDictionary = new Dictionary<int, string>();
        for (int i = 1; i < 9; i++)
        {
            if (appointString.Contains(i.ToString()) && !returnDictionary.ContainsKey(i))
            {
                returnDictionary.Add(i, m_countryJobData[i].m_name);
            }
        }
        return returnDictionary;
    }

    public Dictionary<int, string> GetCanAppointCommanderName()
    {
        Dictionary<int, string> returnDictionary = new Dictionary<int, string>();
        for (int i = 1; i < 5; i++)
        {
            if (!returnDictionary.ContainsKey(i))
            {
                // Ids are fixed at 1 to 4, each labelled with text 2000141 formatted with id plus
                // one, so id 1 shows 2 and id 4 shows 5.
                returnDictionary.Add(i, TextData.GetText(2000141, (i+1).ToString()));
            }
        }
        return returnDictionary;
    }

    /// <summary>
    /// 根据rid找到自己点击的是谁
    /// </summary>
    public CountryJobInfo GetOpponent(long rid)
    {
        if (CountryJobInfos != null)
        {
            return CountryJobInfos.Find(x => x.rid == rid);
        }

        return null;
    }
    //任命官职
    public void OnAppointJob(long rid, int job)
    {
        // A player cannot appoint themselves to a job; dismissing oneself with job 0 still goes
        // ahead.
        if (job != 0 && rid == CAccMgr.Instance.RID)
        {
            WindowRoot.ShowTips(1100095);
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.appointCountryJob = new CSCountryAppoint();
        body.appointCountryJob.job = job;
        body.appointCountryJob.rid = rid;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_APPOINT, body, delegate(SCPackage msg)
        {

            //解除官职
            if (job == 0)
            {
                // Dismissal updates both local lists and the title without reading the reply.
                int fId = CountryJobInfos.FindIndex(x => x.rid == rid);
                if (fId != -1)
                {
                    CountryJobInfos.RemoveAt(fId);
                }
                m_countryInfo.m_jobsInfoDic.Remove(rid);
                EventSys.Instance.AddEventNow(EEventType.CountryRefreshInfo);
                if (rid == CAccMgr.Instance.RID)
                {
                    CPlayerTitleSys.Instance.RefreshCountryTitle();
                }
            }
                //任命官职
            else
            {
                // An appointment needs the reply's first job info for the name; the rid is then
                // set to the new job, replacing any old entry. CommandJobSuc fires even when the
                // reply has no job info.
                if (msg != null && msg.body != null && msg.body.countryJobInfo != null && msg.body.countryJobInfo.info != null&&msg.body.countryJobInfo.info.Count>0)
                {
                    CountryJobInfo info = msg.body.countryJobInfo.info[0];
                    if (info != null)
                    {
                        CountryJobsInfo countryJobsInfos = new CountryJobsInfo(rid, info.name, job);
                        if (m_countryInfo.m_jobsInfoDic.ContainsKey(rid))
                        {
                            m_countryInfo.m_jobsInfoDic[rid] = countryJobsInfos;
                        }
                        else
                        {
                            m_countryInfo.m_jobsInfoDic.Add(rid, countryJobsInfos);
                        }
                        EventSys.Instance.AddEventNow(EEventType.CountryRefreshInfo);
                    }
                }
                //任命完成界面
                EventSys.Instance.AddEventNow(EEventType.CommandJobSuc);

            }
        }, delegate()
        {

        });

    }
    #endregion

    #region 显示观察窗口
    /// <summary>
    /// 请求国家信息
    /// </summary>
    public void RefreshCountInfo()
    {
        // Sends a country-info request with an empty callback, so the reply is not handled here.
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_INFO, body, delegate(SCPackage scBody)
        {
        });
    }


    public static string GetCountryNameById(int countryId)
    {
        switch (countryId)
        {
            case 1:
                return TextData.GetText(400734);
            case 2:
                return TextData.GetText(400735);
            case 3:
                return TextData.GetText(400736);
        }

        return null;
    }
    /// <summary>
    /// 显示操作窗口
    /// </summary>
    /// <param name="curJob">操作者官职</param>
    /// <param name="clickJob">被操作者职位</param>
    /// <param name="curRid">操作者rid</param>
    /// <param name="clickRid">被操作者rid</param>
    /// <param name="clickObj">被操作者的gameobejct</param>
    public void ShowWatchPeopleWindow(int curJob, int clickJob, long curRid, long clickRid, GameObject clickObj)
    {
        //国王点击自己则不弹出提示框
        if (curJob == 1 && curJob == clickJob)
        {
            // Order matters. A king clicking the king slot does nothing, and for every other case
            // NowClickJobId is set first. Then, clicking one's own job opens the resign prompt, an
            // occupied job opens the watch window, and an empty job the player may fill opens the
            // appoint window; anything else does nothing.
            return;
        }
        //设置申请罢免的官职
        NowClickJobId = clickJob;

        //点击自己
        if (clickJob == curJob)
        {
            OnLeavingClick(curRid);
            return;
        }

        //观察对方
        if (CheckHasJob(clickJob))
        {
            //观察数据
            SetWatchPeopleData(clickRid, clickObj, clickJob, curJob, curRid);
            return;
        }
        //任命
        if (CheckCanAppoint(clickJob, curJob))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_appoint_ui_window, true, 0);
            HandleCountryAppointWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.country_appoint_ui_window) as HandleCountryAppointWindow;
            window.InitClickJob(clickJob);
            return;
        }
    }

    /// <summary>
    /// 辞官
    /// </summary>
    /// <param name="rid"></param>
    void OnLeavingClick(long rid)
    {
        // The tip window loads asynchronously. When it is ready, InitCustomTip is assigned as its
        // init hook before InitReacallJob is called.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.custom_tips_ui_window, RessType.RT_Window, true, 0, "", delegate()
        {
            HandleCustomTips window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.custom_tips_ui_window) as HandleCustomTips;
            window.OnInitWindow = InitCustomTip;
            window.InitReacallJob(rid);
        });
    }

    void InitCustomTip(Transform target, long rid)
    {
        // Fills the resign prompt's title and description, naming the job held by rid.
        Transform title = TortaDorUITools.GetTrans(target, "title");
        Transform desLabel = TortaDorUITools.GetTrans(target, "label");

        TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(title, "label"), TextData.GetText(EnumText.CountryLeavingTitle));
        TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(target, "desc_label"), TextData.GetText(EnumText.CountryLeavingDisc, GetJobName(rid)));
    }

    /// <summary>
    /// 国家功能
    /// </summary>
    void SetWatchPeopleData(long rid, GameObject gb, int clickJob, int curJob, long curRid)
    {
        // Only officials can be watched. m_watchState is set here and read by
        // InitWatchPeopleWindow once the window loads, so the two share that field. Nothing opens
        // if the official is missing from CountryJobInfos.
        if (m_countryInfo.m_jobsInfoDic.ContainsKey(rid))
        {
            //state =1 任命，state =0 罢免
            m_watchState = GetWatchPepoleState(clickJob, curJob);
            CountryJobInfo opponent = GetOpponent(rid);
            if (opponent == null)
            {
                return;
            }
            // The role info gets the local account's country, and the watch data is put in the
            // temp pool before the window is opened.
            CRoleInfo roleInfo = new CRoleInfo((int)opponent.rid, opponent.name, opponent.level, opponent.avatar, 3, opponent.vip);
            roleInfo.m_country = CAccMgr.Instance.CountryType;
            //设置当前查看的人
            GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo);
            CWatchPeopleData data = new CWatchPeopleData(gb.transform, roleInfo, null);
            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, RessType.RT_Window, true, 0, "", delegate()
            {
                HandleWatchPeopleWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.watch_people_ui_window) as HandleWatchPeopleWindow;
                window.InitWindowState = InitWatchPeopleWindow;
                window.InitWatchState(curRid, rid);
            });
        }
    }



    void InitWatchPeopleWindow(Transform target)
    {
        // When m_watchState is 0, the custom section is shown; any other value shows line4 and the
        // appoint section. The PvP button, bg1 and the commander section stay hidden either way.
        if (target == null)
            return;

        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "country"), true);
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "team"), false);

        if (m_watchState == 0)
        {
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "line4"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "btn_pvp"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "bg1"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "custom_dis"), true);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "appoint_dis"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "commander_dis"), false);            
        }
        else
        {

            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "line4"), true);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "btn_pvp"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "bg1"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "custom_dis"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "appoint_dis"), true);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(target, "commander_dis"), false);
        }
    }
    #endregion

    #region 俸禄相关
    //显示领取俸禄界面
    /// <param name="itemList"></param>
    public void ShowGetSalaryUIWindow(List<RewardItem> itemList, bool isCountrySalary = false )
    {
        // OnGetSalaySuc is raised with true before the reward data is stored and the window
        // opened. The window mode is 1 for country salary and 0 otherwise.
        if (!NullUtil.IsNull(OnGetSalaySuc))
        {
            OnGetSalaySuc(true);
        }

        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", itemList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, isCountrySalary ? 1 : 0);
    }

    //检查是否可以领取国家官职薪俸
    public bool CanGetJobSalary()
    {
        // Needs a job, the player's own JobSalary flag unset, and the job's shared salary entry
        // not yet taken.
        if (GetCurrentJob() == (int)EnumCountryJob.EJC_None)
        {
            return false;
        }
        if (JobSalary)
        {
            return false;
        }

        return IsJobSalaryCanGet(GetCurrentJob());
    }

    /// <summary>
    /// 检测国员当前官职是否还有特殊薪俸可领取
    /// </summary>
    /// <param name="jobId"></param>
    /// <returns></returns>
    public bool IsJobSalaryCanGet(int jobId)
    {
        bool canGet = true;
        // A job with no entry in m_jobSalary counts as claimable.
        if (m_countryInfo.m_jobSalary.ContainsKey(jobId))
        {
            canGet = !m_countryInfo.m_jobSalary[jobId].job_salary;
        }

        return canGet;
    }
    #endregion

    #region 显示国家面板
    /// <summary>
    /// 显示国家主面板
    /// </summary>
    public void ShowCountryMainUIWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_ui_window, true, 1);
    }
    /// <summary>
    /// 显示军衔面板
    /// </summary>
    public void OnPeerageClicked()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_peerage_ui_window, true, 0);
    }
    #endregion
    #region 红点
    /// <summary>
    /// 军衔领取的红点
    /// </summary>
    /// <returns></returns>
    public bool CheckCountryPeerageRedPoint()
    {
        // Returns false below the level required by function 506.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(506))
        {
            return false;
        }
        bool enoughFeat = false;
        if (Peerage == 0)
        {
            enoughFeat = TotalFeat >= GetLevelUpFeats(Peerage + 1);
        }
        else
        {
            enoughFeat = TotalFeat >= GetLevelUpFeats(Peerage);
        }
        // Uses the non-short-circuit |, so both parts are evaluated. True when the peerage salary
        // is untaken or total feats reach GetLevelUpFeats. For Peerage 0 the threshold is
        // GetLevelUpFeats(1), which reads rank 2 when it exists.
        return !PeerageSalary | enoughFeat;
    }
    /// <summary>
    /// 得到军情红点的情况
    /// </summary>
    public bool CheckCountryRedPoint()
    {
        // Below the level required by function 70 there is no red point. Otherwise it is true if
        // any of donation, war declaration, online reward or job salary applies, checked in that
        // order.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(70))
        {
            return false;
        }
        if (CountryDonateRedPoint())
        {
            return true;
        }

        if (CountryWarSys.Instance.CheckCountryWarCanDeclare())
        {
            return true;
        }

        if (CheckCanGetOlReward())
        {
            return true;
        }

        bool canGetJobSalary = false;
        if (CanGetJobSalary())
        {
            canGetJobSalary = true;
        }
        return canGetJobSalary;
    }

    public bool CountryDonateRedPoint()
    {
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(70))
        {
            return false;
        }
        // True while today's donations are under the CountryDonateTime constant.
        return DonateTime < (int)ConstantsData.GetValue(EnumConstants.CountryDonateTime);
    }
    #endregion

    #region 藏经阁
    /// <summary>
    /// 磐石君临判定相关
    /// </summary>
    public int GetCountryBookNum(int countryId)
    {
        if (m_countryCangjinggeData.ContainsKey(countryId))
        {
            return m_countryCangjinggeData[countryId].m_bookNum;
        }

        return 0;
    }

    public CangJingGeState GetCountryCangjinggeState(int countryId)
    {
        if (m_countryCangjinggeData.ContainsKey(countryId))
        {
            return m_countryCangjinggeData[countryId].m_state;
        }

        return CangJingGeState.CS_NORMAL;
    }

    public void OnPullCountryNum(SCRankShowInfoRsp data)
    {
        // Applies each country's ranked value as its new absolute book count.
        for (int i = 0; i < data.countryInfos.Count; i++)
        {
            OnCountryBookNumChange(data.countryInfos[i].country_id, data.countryInfos[i].value);
        }
    }

    public void AddCountryBookNum(int countryId, int addNum)
    {
        // Adds to the current count (0 for an unknown country), then reclassifies.
        int current = GetCountryBookNum(countryId);
        OnCountryBookNumChange(countryId, current + addNum);
    }

    private void OnCountryBookNumChange(int countryId, int newNum)
    {
        // Creates the entry on first use, stores the count, then picks the state: above
        // m_grandBookNum is grand, below m_borkenBookNum is broken, otherwise normal. With
        // thresholds 100 and 500, 501 is grand, 500 and 100 are normal, and 99 is broken.
        if (!m_countryCangjinggeData.ContainsKey(countryId))
        {
            CountryCangjinggeData data = new CountryCangjinggeData();
            m_countryCangjinggeData.Add(countryId, data);
        }
        CangJingGeState state = m_countryCangjinggeData[countryId].m_state;

        m_countryCangjinggeData[countryId].m_bookNum = newNum;
        if (newNum > m_grandBookNum)
        {
            if (state != CangJingGeState.CS_GRAND)
            {
                m_countryCangjinggeData[countryId].m_state = CangJingGeState.CS_GRAND;
                // The state-change event fires only on an actual transition, and only for the
                // country whose map the player is on.
                if (CCountryBorderPVPSys.Instance.CountryMapID == countryId)
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeCangjinggeState, CangJingGeState.CS_GRAND);
                }
            }
        }
        else if (newNum < m_borkenBookNum)
        {
            if (state != CangJingGeState.CS_BROKEN)
            {
                m_countryCangjinggeData[countryId].m_state = CangJingGeState.CS_BROKEN;
                if (CCountryBorderPVPSys.Instance.CountryMapID == countryId)
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeCangjinggeState, CangJingGeState.CS_BROKEN);
                }
            }
        }
        else
        {
            if (state != CangJingGeState.CS_NORMAL)
            {
                m_countryCangjinggeData[countryId].m_state = CangJingGeState.CS_NORMAL;
                if (CCountryBorderPVPSys.Instance.CountryMapID == countryId)
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeCangjinggeState, CangJingGeState.CS_NORMAL);
                }
            }
        }
    }

    /// <summary>
    /// 计算 - 薪俸
    /// </summary>
    /// <returns></returns>
    public int GetCountrySalaryAddition(int countryId)
    {
        // Reads the ranked book data and takes this country's first ext value as its book count.
        // At or under LowBookCount gives the low salary, under MiddleBookCount the middle one, and
        // anything higher the super one. A country absent from the ranking or without exts gives
        // 0.
        SCRankShowInfoRsp book_num = RankSys.Instance.GetDataByType(RankEnum.TYPE_COUNTRY_BOOK);
        if (book_num != null)
        {

            for (int i = 0; i < book_num.countryInfos.Count; i++)
            {
                //当前阵营的藏经阁数量
                if (book_num.countryInfos[i].country_id == countryId)
                {
                    if (book_num.countryInfos[i].exts.Count > 0)
                    {
                        int bookNum = book_num.countryInfos[i].exts[0];
                        if (bookNum <= ConstantsData.GetValue(EnumConstants.LowBookCount))
                        {
                            return (int)ConstantsData.GetValue(EnumConstants.LowBookSalary);
                        }
                        else if (bookNum < ConstantsData.GetValue(EnumConstants.MiddleBookCount))
                        {
                            return (int)ConstantsData.GetValue(EnumConstants.MiddleBookSalary);
                        }
                        else
                        {
                            return (int)ConstantsData.GetValue(EnumConstants.SuperBookSalary);
                        }
                    }
                }
            }
        }
        return 0;
    }
    #endregion

    #region 避免重复提供接口，或者将代码分散
    /// <summary>
    /// 根据rid检查国家成员是否具有发送信件的权限
    /// </summary>
    /// <param name="rid"></param>
    /// <returns></returns>
    public bool CheckPermissionCanSendMailByRID(long rid)
    {
        int job = GetJob(rid);

        return CheckPermissionCanSendMailByJob(job);
    }

    /// <summary>
    /// 根据职位检查国家成员是否具有发送信件的权限
    /// </summary>
    /// <param name="jobID"></param>
    /// <returns></returns>
    public bool CheckPermissionCanSendMailByJob(int jobID)
    {
        if (jobID == 0)
            return false;

        // The mail right is read from the job table on each call; a job with a positive mail count
        // may send.
        ResCountryJob row = ResourceSys.Instance.GetEntry<ResCountryJobList>(jobID) as ResCountryJob;

        return row.mail > 0;
    }

    /// <summary>
    /// 根据rid检查现在是否还能使用发送信件的权限
    /// </summary>
    /// <param name="rid"></param>
    /// <returns></returns>
    public bool CheckHasSendMailTimeByRID(long rid)
    {
        int job = GetJob(rid);

        return CheckHasSendMailTimeByJob(job);
    }

    /// <summary>
    /// 根据职位检查现在是否还能使用发送信件的权限
    /// </summary>
    /// <param name="jobID"></param>
    /// <returns></returns>
    public bool CheckHasSendMailTimeByJob(int jobID)
    {
        if (jobID == 0)
            return false;

        ResCountryJob row = ResourceSys.Instance.GetEntry<ResCountryJobList>(jobID) as ResCountryJob;

        // Sending is allowed while the job's mail count exceeds m_mail, the local used count that
        // CountrySendMailTimeAdd raises.
        return row.mail > m_countryInfo.m_useInfo.m_mail;
    }

    /// <summary>
    /// 刷新自己身上的信件权限
    /// </summary>
    public void CountrySendMailTimeAdd()
    {
        // Only the local counter moves; no message is sent here.
        m_countryInfo.m_useInfo.m_mail++;
    }

    /// <summary>
    /// 检查当前是不是有指定权限
    /// </summary>
    /// <param name="jobID"></param>
    /// <returns></returns>
    public bool CheckCanCovene(int jobID)
    {
        if (jobID == 0)
            return false;

        ResCountryJob row = ResourceSys.Instance.GetEntry<ResCountryJobList>(jobID) as ResCountryJob;

        // Convening needs call_role to be exactly 1 in the job row.
        return row.call_role == 1;
    }

    #endregion

    #region 国库相关
    public void DelayGetCountryTreasuryLog(Action<List<CountryTreasuryLogData>, bool> cb, bool bNextPage = false)
    {
        // Entry point for the paged treasury log. A call made while a request runs is dropped,
        // callback included. A first page clears the cache and starts at today's day number and
        // index 0. Every call adds one page to the number wanted, then pulls the cursor's day.
        if (m_setTreasuryLogCB == null)
        {
            m_setTreasuryLogCB = cb;
            if (!bNextPage)
            {
                m_cachedTreasuryLogList.Clear();
                m_curTreasuryLogDay = (int)(TimerSys.Instance.GetCurDateTimeLocalLong() * DaySecReserve);
                m_needTreasuryLogNum = 0;
                m_curTreasuryLogIndex = 0;
            }
            m_needTreasuryLogNum += m_treasuryLogNumPerPage;
            PullCountryTreasuryLog(m_curTreasuryLogDay);
        }
    }

    private void AfterPulledTreasuryLog()
    {
        // Fills m_cachedTreasuryLogList up to m_needTreasuryLogNum by walking back through the
        // cache from the cursor. If a day holds more than is still needed, it takes just enough,
        // moves the index, clears the lock and reports true. Example, with 20 per page, 12 logs
        // today and 30 yesterday: the first pass takes 12, finds yesterday uncached, reports 12
        // with false and pulls yesterday. The next pass takes 8 and reports 20 with true.
        Action<List<CountryTreasuryLogData>, bool> cb = m_setTreasuryLogCB;
        int remainNum = m_needTreasuryLogNum - m_cachedTreasuryLogList.Count;
        int nCurDay = m_curTreasuryLogDay;
        // A remainNum of 0 still enters the loop, and a day with unread logs then returns true
        // with nothing added.
        while (remainNum >= 0)
        {
            List<CountryTreasuryLogData> curDayLogs;
            if (m_countryTresuryLogDic.TryGetValue(m_curTreasuryLogDay, out curDayLogs))
            {
                int nMaxGetNum = curDayLogs.Count - m_curTreasuryLogIndex;
                if (nMaxGetNum > remainNum)
                {
                    m_cachedTreasuryLogList.AddRange(curDayLogs.GetRange(m_curTreasuryLogIndex, remainNum));
                    m_curTreasuryLogIndex += remainNum;
                    m_setTreasuryLogCB = null;
                    if (cb != null)
                    {
                        cb(m_cachedTreasuryLogList, true);
                    }
                    return;
                }
                else
                {
                    m_cachedTreasuryLogList.AddRange(curDayLogs.GetRange(m_curTreasuryLogIndex, nMaxGetNum));
                    --m_curTreasuryLogDay;
                    m_curTreasuryLogIndex = 0;
                    remainNum -= nMaxGetNum;
                }
            }
            else if (nCurDay == m_curTreasuryLogDay)
            {
                // The day this pass started on has no cached list, so the cursor steps back one
                // day and the next pull asks for the earlier day.
                --m_curTreasuryLogDay;
                break;
            }
            else
            {
                break;
            }
        }

        // Until the oldest day is reached, the partial list is reported with false and the
        // cursor's day is pulled. The lock stays set, so the callback can run more than once for
        // one request. Once all days are fetched, the lock is released and the final list reported
        // with false.
        if (!m_pullAllTreasuryLog)
        {
            if (cb != null)
            {
                cb(m_cachedTreasuryLogList, false);
            }
            PullCountryTreasuryLog(m_curTreasuryLogDay);
        }
        else
        {
            m_setTreasuryLogCB = null;
            if (cb != null)
            {
                cb(m_cachedTreasuryLogList, false);
            }
        }
    }

    /// <summary>
    /// 拉取国关日志
    /// </summary>
    /// <param name="day">本地时间的天</param>
    private void PullCountryTreasuryLog(int day)
    {
        // Decides whether a day must be fetched: a past day once, today at most every 300 seconds
        // of real time. When the local date has passed m_treasuryLogFirstDay, that day's cached
        // list is dropped and the today throttle reset, since the list may have been fetched while
        // that day was still today.
        DateTime date = TimerSys.Instance.GetCurrentDate();
        int nDayNow = (int)(TimerSys.Instance.GetCurDateTimeLocalLong() * DaySecReserve);
        float fRealTimeNow = Time.realtimeSinceStartup;
        //日期起始跨天清空之前存的处理，今日数据每5分钟刷新一次
        if (m_treasuryLogFirstDay < nDayNow)
        {
            m_lastPullTodayLogTime = -99999;
            if (m_countryTresuryLogDic.ContainsKey(m_treasuryLogFirstDay))
            {
                m_countryTresuryLogDic.Remove(m_treasuryLogFirstDay);
            }
        }
        m_treasuryLogFirstDay = nDayNow;

        // date becomes the calendar date of the requested day (one day before today gives
        // yesterday) and labels every log of that day.
        date = date.AddDays(day - m_treasuryLogFirstDay);

        //查询条件
        bool bPull = false;
        if (nDayNow == day)
        {
            // The throttle time is stored before sending, so a second call within 300 seconds
            // skips the fetch; a network failure resets it below.
            if (fRealTimeNow - m_lastPullTodayLogTime >= 300)
            {
                m_lastPullTodayLogTime = fRealTimeNow;
                bPull = true;
            }
        }
        else if (!m_countryTresuryLogDic.ContainsKey(day))
        {
            bPull = true;
        }

        if (bPull)
        {
            CSPackageBody body = new CSPackageBody();
            body.countryTreasuryLogInfo = new CSCountryTreasuryLogInfo();
            body.countryTreasuryLogInfo.day = day;
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_TREASURY_LOG_INFO, body, (scPkg) =>
            {
                // A reply without the log body ends the request: the lock is cleared first, then
                // the callback gets null and false.
                if (scPkg == null || scPkg.body == null || scPkg.body.countryTreasuryLogInfo == null)
                {
                    if (m_setTreasuryLogCB != null)
                    {
                        var cb = m_setTreasuryLogCB;
                        m_setTreasuryLogCB = null;
                        cb(null, false);
                    }
                    return;
                }
                List<CountryTreasuryLogData> logDatalist = new List<CountryTreasuryLogData>();
                var logBodyList = scPkg.body.countryTreasuryLogInfo.info;
                int nCount = logBodyList != null ? logBodyList.Count : 0;
                string strTime = GenTreasuryLogTimeStr(date);
                for (int i = 0; i < nCount; ++i)
                {
                    logDatalist.Add(new CountryTreasuryLogData(strTime, logBodyList[i]));
                }

                // The fetched list replaces any list already cached for that day.
                if (!m_countryTresuryLogDic.ContainsKey(day))
                {
                    m_countryTresuryLogDic.Add(day, logDatalist);
                }
                else
                {
                    m_countryTresuryLogDic[day] = logDatalist;
                }

                // min_day 0, or a day at or before min_day, sets m_pullAllTreasuryLog, which stops
                // paging further back.
                if (scPkg.body.countryTreasuryLogInfo.min_day == 0 || day <= scPkg.body.countryTreasuryLogInfo.min_day)
                {
                    m_pullAllTreasuryLog = true;
                }

                AfterPulledTreasuryLog();
            },
            () =>
            {
                // On network failure, today's throttle is cleared so a retry can fetch at once,
                // and the pending callback gets null and false.
                if (nDayNow == day)
                {
                    m_lastPullTodayLogTime = -99999;
                }
                if (m_setTreasuryLogCB != null)
                {
                    var cb = m_setTreasuryLogCB;
                    m_setTreasuryLogCB = null;
                    cb(null, false);
                }
            }, true, false, null, true, false);
        }
        else
        {
            // No fetch is needed, so the cached lists are used right away.
            AfterPulledTreasuryLog();
        }
    }

    public void SendDistributeSalaryTreasuryReq(Dictionary<long, int> rewardDic, Action<bool> cb)
    {
        // An empty reward map fails at once with cb(false).
        if (rewardDic.Count <= 0)
        {
            if (cb != null)
            {
                cb(false);
            }
            return;
        }
        CSPackageBody body = new CSPackageBody();
        body.countryTreasuryReward = new CSCountryTreasuryReward();
        int nTmp, nTotalReward = 0;
        RoleRewardInfo rewardInfo;
        // Only current officials in m_jobsInfoDic are paid; rids in rewardDic without a job are
        // left out of the request.
        foreach (var entry in m_countryInfo.m_jobsInfoDic)
        {
            if (rewardDic.TryGetValue(entry.Value.m_rid, out nTmp))
            {
                rewardInfo = new RoleRewardInfo();
                rewardInfo.rid = (int)entry.Value.m_rid;
                rewardInfo.num = nTmp;
                body.countryTreasuryReward.infos.Add(rewardInfo);

                nTotalReward += nTmp;
            }
        }
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_TREASURY_REWARD, body, (scPkg) =>
        {
            if (scPkg != null && scPkg.body != null && scPkg.body.countryTreasuryRewardRsp != null)
            {
                // On success, the treasury takes the server's remaining amount, the last payout
                // time becomes now, and the sent list is cached for GetLastTreasuryRewardInfo.
                // Failures and empty replies report false.
                m_countryInfo.m_tresury = scPkg.body.countryTreasuryRewardRsp.last_treasury;
                m_lastTreasuryTime = TimerSys.Instance.GetCurrentDateTime();
                m_lastSendTreasuryList = body.countryTreasuryReward.infos;

                if (cb != null)
                {
                    cb(true);
                }
            }
            else if (cb != null)
            {
                cb(false);
            }
        },
        () =>
        {
            if (cb != null)
            {
                cb(false);
            }
        }, true, false, null, true, false);
    }

    /// <summary>
    /// 获取上次于官方发放官员俸禄的奖励信息（在玩家关闭再打开彻底刷新后会重置）
    /// </summary>
    /// <param name="cb"></param>
    /// <returns></returns>
    public void GetLastTreasuryRewardInfo(Action<List<RoleRewardInfo>> cb)
    {
        // Uses the cached list if present. Otherwise it asks the server and reports whatever is
        // cached afterward, which is null if the request failed. Reset and a country change clear
        // the cache, and each successful payout replaces it.
        if (m_lastSendTreasuryList == null)
        {
            CSPackageBody body = new CSPackageBody();
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_LAST_REWARD_INFO, body, (scPkg) =>
            {
                if (scPkg != null && scPkg.body != null && scPkg.body.countryLastRewardInfoRsp != null)
                {
                    m_lastSendTreasuryList = scPkg.body.countryLastRewardInfoRsp.last_reward_info;
                }
                if (cb != null)
                {
                    cb(m_lastSendTreasuryList);
                }
            },
            () => {
                if (cb != null)
                {
                    cb(m_lastSendTreasuryList);
                }
            }, true, false, null, true, false);
        }
        else
        {
            if (cb != null)
            {
                cb(m_lastSendTreasuryList);
            }
        }
    }

    private string GenTreasuryLogTimeStr(DateTime time)
    {
        // The format text is looked up once, then filled with the year, month and day.
        if (m_strTimeFormat == null)
        {
            m_strTimeFormat = TextData.GetText(2000499);
        }
        return TextData.GetText(m_strTimeFormat, time.Year.ToString(), time.Month.ToString(), time.Day.ToString());
    }
    #endregion

    #region 国王竞选
    public bool IsInCompaignTime()
    {
        // The campaign span runs from 43200 seconds (12 hours) before vote end up to, but not
        // including, 14400 seconds (4 hours) before it. With vote end at 100000, times 56800 to
        // 85599 return true. Needs m_countryInfo.
        int currTime = TimerSys.Instance.GetCurrentDateTime();
        int cData = Instance.m_countryInfo.m_kingVoteEndTime;
        if (currTime >= cData - 14400     //投票开始时间
            || currTime < cData - 43200 //竞选阶段约12H
            )
        {
            return false;
        }
        return true;
    }
    #endregion
    /// <summary>
    ///  国王登基，国王票选界面
    /// </summary>
    private bool m_clickedCampaignBtn = false;

    /// <summary>
    /// 显示国王图标等级
    /// </summary>
    private int m_showKingIconLevel;

    //判断图标是否显示
    public bool IsShowKingThroneIcon()
    {
        // Hidden before country info exists or below m_showKingIconLevel; otherwise shown while
        // now is before the throne time.
        if (m_countryInfo == null || CAccMgr.Instance.Level < m_showKingIconLevel)
            return false;

        //是否在时间内
        return TimerSys.Instance.GetCurrentDateTime() < m_countryInfo.m_kingThroneTime;
    }

    //判断票选图标是否显示
    public bool IsShowKingVoteIcon()
    {
        // Never shown when m_kingType is 1. Within the 14385 seconds before vote end, the first
        // call starts the challenger request and returns false; once the reply arrives, calls
        // return its cached answer. Outside that span it returns false.
        if (m_countryInfo == null || m_countryInfo.m_kingType == 1)
            return false;

        int cTime = TimerSys.Instance.GetCurrentDateTime();
        if (cTime < m_countryInfo.m_kingVoteEndTime 
            && cTime >= m_countryInfo.m_kingVoteEndTime - 14385)
        {//国王竞选阶段（投票时间段之前4小时）
            if (!m_initHaveChallenger)
            {
                InitHaveChallenger();
            }
            else
                return m_isHaveChallenger;
        }

        return false;
    }

    //是否初始化过是否有挑战者
    private bool m_initHaveChallenger = false;
    private bool m_isHaveChallenger = false;
    /// <summary>
    /// 初始化是否有挑战者
    /// </summary>
    private void InitHaveChallenger()
    {
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE_INFO, body, delegate (SCPackage msg)
        {
            // Marks the check as done even for an empty reply. Exactly two vote entries mean a
            // challenger has entered; any other count leaves m_isHaveChallenger as it was.
            m_initHaveChallenger = true;
            if (msg == null || msg.body == null || msg.body.countryKingElectVoteInfoRsp == null)
            {
                m_isHaveChallenger = false;
                return;
            }
            //两个人则表示有人进入竞选
            if (msg.body.countryKingElectVoteInfoRsp.infos != null && msg.body.countryKingElectVoteInfoRsp.infos.Count == 2)
                m_isHaveChallenger = true;
        }, null, true, false, null, false, false);
    }

    /// <summary>
    /// surpeior_icon 中的国王竞选按钮，本国王也可以进入查看
    /// </summary>
    public bool IsShowKingCampaignBtn()
    {
        // Always true, for the king and other players alike.
        return true;
    }

    /// <summary>
    /// 获取剩余时间 state = 1 登基，state 0投票
    /// </summary>
    public string GetKingThroneLeftTimeStr(int state)
    {
        if (m_countryInfo==null)
        {
            return "";
        }

        // State 1 counts down to the throne time and any other state to vote end; a deadline that
        // is now or past gives an empty string.
        int leftTime = (state == 1 ? m_countryInfo.m_kingThroneTime : m_countryInfo.m_kingVoteEndTime) - TimerSys.Instance.GetCurrentDateTime();
        if (leftTime <= 0)
        {
            return "";
        }

        return TortaDorTools.GetSecToStr(leftTime);
    }

    /// <summary>
    /// 图标心情按钮点击，国王投票进入竞选，国王（国王三人）进行投票
    /// </summary>
    public void KingThroneIconClick()
    {
        // Missing assets open the download prompt. With no king (no rid holds job 1), the guild
        // ranking is shown in place of the vote window.
        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
            return;
        }
        else
        {
            if (GetRid(1) <= 0)
            {
                GuildSys.Instance.ShowGuildRankForKing();
                return;
            }

            Instance.ShowKingCampaignVoteWindow();            
        }       
    }

    /// <summary>
    /// 无论是国王的站在界面还是普通玩家的界面都调用在服务器上获取的data进行登基界面显示
    /// 除非这个data是空的
    /// </summary>
    /// <param name="data"></param>
    private void ShowKingThroneWindow(SCCountryKingThroneRsp data)
    {
        //关键资源未下载无法弹出窗口
        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            // Missing assets drop the window, with no retry.
            return;
        }
        //防止登录数据误判需要再次检测登基条件
        if (data == null || CAccMgr.Instance.Level < m_showKingIconLevel)
        {
            return;
        }
        JalvoLiaStateType m_State = GameRoot.Instance.GetCurStateType();
        FightType fightType = CFightInfoSys.Instance.getFightType();

        //非战斗状态下可弹出
        if (fightType == 0 ||RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            // Opens only outside a fight (fight type 0) or on the country border, and never during
            // loading. Otherwise it retries every 2 seconds via a timer with the same data until
            // those conditions hold. An asset or level failure on a retry stops it.
            if (m_State != JalvoLiaStateType.LoadingState)
            {
                UITempDataPool.InsetData(EnumUITempData.ETD_KingThrone, data);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.king_superior_ui_window, true);
                return;
            }
        }
        TimerSys.CallBack cb = delegate { ShowKingThroneWindow(data); };
        TimerSys.Instance.AddTimerEventByLeftTime(cb, 2f);
    }
    //进入登陆时list表为空时，弹出登基界面
    private void ShowKingThroneWindowLogin(SCCountryInfo countryInfo)
    {
        if (countryInfo == null || countryInfo.user == null)
        {
            return;
        }

        //可登基并且玩之前尚未登基过
        if (!countryInfo.user.receive_king_throne)
        {
            //国王登基窗口同时调用系统内国家名称，是否为国王职位，国王名称
            SCCountryKingThroneRsp data = new SCCountryKingThroneRsp();
            // Builds throne data locally from m_countryInfo: the country name and the name of the
            // rid holding job 1. With no king, GetRid returns 0 and the name is null unless rid 0
            // is an official.
            data.countryName = GetCountryName(m_countryInfo.m_country);
            data.kingName = GetPlayerName(GetRid(1));
            ShowKingThroneWindow(data);
        }
    }

    //保存界面跳转状态，如果过慢不需要，此变量要在之后失效
    public bool IsClickedCampaignBtn() 
    { 
        return m_clickedCampaignBtn; 
    }
    /// <summary>
    /// 国家界面国王竞选按钮
    /// </summary>
    public void ShowKingCandidateWindow()
    {
        // The flag is set before the asset check, so it is true even when the download prompt
        // opens instead.
        m_clickedCampaignBtn = true;
        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
            return;
        }
        //国家国王竞选界面
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_INFO, body, (scPkg) =>
        {
            if (scPkg == null || scPkg.body == null || scPkg.body.countryKingElectInfoRsp == null)
            {
                return;
            }
            UITempDataPool.InsetData(EnumUITempData.ETD_KingCampaignItem, scPkg.body.countryKingElectInfoRsp);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.king_campaign_ui_window, true, 0);
        }, null, true, false, null, false, false);
    }

    /// <summary>
    /// 国王玩家进行票选界面，
    /// 国王票选于国王竞选等级相同 state
    /// </summary>
    /// <param name="state">窗口状态</param>
    public void ShowKingCampaignVoteWindow(int state = 1)
    {
        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
            return;
        }
        // If the vote window is already open, it is left alone and no request is sent.
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.king_vote_ui_window))
        {
            return;
        }
        //国家国王竞选界面
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE_INFO, body, (scPkg) =>
        {
            if (scPkg == null || scPkg.body == null || scPkg.body.countryKingElectVoteInfoRsp == null)
            {
                return;
            }
            UITempDataPool.InsetData(EnumUITempData.ETD_KingVoteData, scPkg.body.countryKingElectVoteInfoRsp);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.king_vote_ui_window, true, state);
        }, null, true, false, null, false, false);
    }

    //建筑界面相关
    //游戏启动初始化
    private void InitCountryBuild()
    {
        //国势加成
        ProsperityLevelBufList.Add((int)ConstantsData.GetValue(501942));
        // Builds the building tables from constants. The contribution table gets bands 30 to 100
        // from consecutive constants, then 110, 120 and 130, and the VIP table gets three
        // threshold-and-bonus pairs. Refresh times are converted to hours, and buildings 3 to 5
        // start with their first-click red point on.
        ProsperityLevelBufList.Add((int)ConstantsData.GetValue(501943));
        ProsperityLevelBufList.Add((int)ConstantsData.GetValue(501944));

        //品阶提升
        ClassParams.Add(0);
        ClassParams.Add((int)ConstantsData.GetValue(501962));
        ClassParams.Add((int)ConstantsData.GetValue(501963));

        OnlineCD =  (int)ConstantsData.GetValue(501964);
        rewardOnlineCount =(int)ConstantsData.GetValue(501965);

        //各等级段的国民贡献
        for (int i = 0; i <= 7; i++)
        {
            // i from 0 to 7 gives keys 30, 40 and so on up to 100, read from constants 501954 to
            // 501961.
            ContributionRewards.Add(30 + 10 * i, (int)ConstantsData.GetValue(501954 + i));
        }

        ContributionRewards.Add(110, (int)ConstantsData.GetValue(501972));
        ContributionRewards.Add(120, (int)ConstantsData.GetValue(501973));
        ContributionRewards.Add(130, (int)ConstantsData.GetValue(501974));

        //VIP等级及加成系数
        VIPAddRewards.Add((int)ConstantsData.GetValue(501948), (int)ConstantsData.GetValue(501949));
        VIPAddRewards.Add((int)ConstantsData.GetValue(501950), (int)ConstantsData.GetValue(501951));
        VIPAddRewards.Add((int)ConstantsData.GetValue(501952), (int)ConstantsData.GetValue(501953));

        for (int i = 0; i < 4; i++)
        {
            RedLevelRatio.Add((int)ConstantsData.GetValue((501938+i)));
        }

        //精铁制作刷新时间点
        RefreshMakeTime.Add((int)ConstantsData.GetValue(501966) / 3600);
        // Both refresh constants are divided by 3600 with integer division and later compared with
        // DateTime.Hour, so 21600 becomes hour 6.
        RefreshMakeTime.Add((int)ConstantsData.GetValue(501967) / 3600);

        OpenCountryBuildLevel =(int)ConstantsData.GetValue(501968);

        //第一次点击建筑的红点判定
        for (int i = 3; i <= 5; i++)
        {
            BuildFirstClick.Add(i, true);
        }
        //建筑开启天数
        build_3_openTime = (int)ConstantsData.GetValue(501947);
        build_4_openTime = (int)ConstantsData.GetValue(501946);
        build_5_openTime = (int)ConstantsData.GetValue(501945);
    }

    //系统休整
    private void ResetCountryBuild()
    {
        // Turns the first-click red points for buildings 3 to 5 back on.
        for (int i = 3; i <= 5; i++)
        {
            if (BuildFirstClick != null && BuildFirstClick.ContainsKey(i))
            {
                BuildFirstClick[i] = true;
            }
        }
    }

    public bool CheckCountryFirstClick(int type)
    {
        if (BuildFirstClick != null && BuildFirstClick.ContainsKey(type) && BuildFirstClick[type])
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void SetCountryFirstClick(int type)
    {
        if (BuildFirstClick != null && BuildFirstClick.ContainsKey(type) && BuildFirstClick[type])
        {
            // Clears the flag once and refreshes red points; later calls for the same building do
            // nothing.
            BuildFirstClick[type] = false;
            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);
        }
    }

    //获取国民宫殿未领取的信息
    public void GetMainPalaceInfo(Action ac = null)
    {
        CSPackageBody body = new CSPackageBody();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_MAIN_PALACE_INFO, body, delegate(SCPackage msg)
        {
            if (msg != null && msg.body != null && msg.body.countryMainPalaceInfoRsp != null)
            {
                mainPalaceInfo = msg.body.countryMainPalaceInfoRsp;
                // A yesterday level outside 1 to 3 is stored as 1. ac runs only on a reply with
                // palace info.
                if (mainPalaceInfo.yesterday_level < 1 || mainPalaceInfo.yesterday_level > 3)
                {
                    mainPalaceInfo.yesterday_level = 1;
                }
                if (ac != null)
                    ac();
            }
        });
    }

    //领取国民贡献
    public void GetCountryReward(Action ac)
    {
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_CONTRIBUTION_REWARD, null, delegate(SCPackage msg)
        {
            // Counts the claim locally on any reply: last_reward_time becomes now and reward_times
            // goes up, which starts CheckCanGetOlReward's cooldown. mainPalaceInfo must already be
            // loaded by GetMainPalaceInfo.
            mainPalaceInfo.last_reward_time = TimerSys.Instance.GetCurrentDateTime();
            mainPalaceInfo.reward_times++;

            if (ac != null)
                ac();

            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);
        });
    }

    /// <summary>
    /// 拉取军械厂
    /// shopType ：1军械厂，2盔甲厂，3配饰厂
    /// </summary>
    public void GetWorkshopInfo(int shopType, NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.countryWorkshopInfoRep = new CSCountryWorkshopInfoReq();
        body.countryWorkshopInfoRep.workshop_type = shopType;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_WORKSHOP_INFO, body, delegate(SCPackage msg)
        {
            if (msg != null && msg.body != null && msg.body.countryWorkshopInfoRsp != null)
            {
                // Only a reply with workshop info replaces countryWorkshop and reaches onSend.
                countryWorkshop = msg.body.countryWorkshopInfoRsp;
                if (onSend != null)
                    onSend(msg);
            }
        });
    }

    /// <summary>
    /// 军械厂合成等
    /// </summary>
    /// <param name="equip_id"></param>
    /// <param name="workshop_type"></param>
    /// <param name="onSend"></param>
    public void WorkShopCompose(int equip_id, int workshop_type, NetMsgCallBack onSend = null)
    {
        CSPackageBody body = new CSPackageBody();
        body.countryWorkshopComposeReq = new CSCountryWorkshopComposeReq();
        body.countryWorkshopComposeReq.equip_id = equip_id;
        body.countryWorkshopComposeReq.workshop_type = workshop_type;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_WORKSHOP_COMPOSE, body, delegate(SCPackage msg)
        {
            // Logs an analytics click for workshop type 1, 2 or 3, then passes the reply to onSend
            // whatever it holds.
            if (workshop_type == 1)
            {
                DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_CountryWeaponsMake);
            }
            else if (workshop_type == 2)
            {
                DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_CountryClothesMake);
            }
            else if (workshop_type == 3)
            {
                DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_CountryAccessoriesMake);
            }
            if (onSend != null)
                onSend(msg);
        });
    }

    /// <summary>
    /// 锻造厂合成 
    /// 合成图谱信息
    /// </summary>
    /// <param name="onSend"></param>
    public void GetWorkShopComposeInfo(NetMsgCallBack onSend = null)
    {
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_COMPOSE_INFO, null, delegate(SCPackage msg)
        {
            if (onSend != null)
                onSend(msg);
        });
    }

    /// <summary>
    /// 获取国家建筑信息 包含铁匠铺
    /// </summary>
    /// <param name="onSend"></param>
    public void GetCountryBuildingInfo(NetMsgCallBack onSend = null)
    {
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_BUILDING_INFO, null, delegate(SCPackage msg)
        {
            if (onSend != null)
                onSend(msg);
        });
    }

    //计算领取国家贡献值
    public int GetRewardProReward(int classParam, bool addVip = false)
    {
        // Result is the contribution reward for the player's level band, plus any class bonus,
        // plus an optional VIP percentage.
        int level = CAccMgr.Instance.Level;
        int reward = 1;
        //等级平滑
        int index = 30;
        // The band is the level rounded down to a multiple of 10 and held between 30 and 130:
        // level 25 gives 30, 57 gives 50, and 140 gives 130. The loop covers levels 31 to 129.
        if (level <= 30)
            index = 30;
        else if (level >= 130)
            index = 130;
        else
        {
            for (int i = 0; i <= 9; i++)
            {
                if (level >= (30 + 10 * i) && level < (30 + 10 * (i + 1)))
                {
                    index = 30 + 10 * i;
                    break;
                }
            }
        }
        // A band with no entry leaves the reward at 1.
        if (ContributionRewards.ContainsKey(index))
        {
            reward = ContributionRewards[index];
        }

        // Class 2 adds ClassParams[1] and class 3 adds ClassParams[2]; class 1, or a class above
        // the list size, adds nothing.
        if(classParam>1 && ClassParams.Count>=classParam)
        {
            reward += ClassParams[classParam - 1];
        }

        if (addVip)
        {
            // The VIP bonus uses GetVipAdd(false) as a percent and truncates: reward 230 at 15
            // percent adds 34, giving 264.
            reward += (int)(reward * GetVipAdd(false) / 100f);
        }

        return reward;
    }


    /// <summary>
    /// 国势加成
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int GetProsperityLevelBuff(int level)
    {
        // Level is 1-based; 0, negatives and levels above the list size give 0.
        if (level > 0 && ProsperityLevelBufList != null && ProsperityLevelBufList.Count >= level)
        {
            return ProsperityLevelBufList[level - 1];
        }

        return 0;
    }

    /// <summary>
    /// 显示等级
    /// </summary>
    /// <returns></returns>
    public int GetVipLevel(bool isShow=true)
    {
        // Maps the VIP level to a band key, with GetKey(i) giving the key at position i. Below the
        // first key the result is the first key when isShow, else 0. At or above the last key it
        // is the last key; otherwise it is key i where key i ≤ level < key i+1. With keys 3, 6 and
        // 9 and VIP 7, the result is 6.
        int showVip = 0;
        int vipLevel = VipSys.Instance.GetVipLv();
        if (vipLevel < VIPAddRewards.GetKey(0))
        {
            if (isShow)
                showVip = VIPAddRewards.GetKey(0);
        }
        else if (vipLevel >= VIPAddRewards.GetKey(VIPAddRewards.Count - 1))
        {
            showVip = VIPAddRewards.GetKey(VIPAddRewards.Count - 1);
        }
        else
        {
            for (int i = 0; i < VIPAddRewards.Count - 1; i++)
            {
                if (vipLevel >= VIPAddRewards.GetKey(i) && vipLevel < VIPAddRewards.GetKey(i + 1))
                {
                    showVip = VIPAddRewards.GetKey(i);
                    break;
                }
            }
        }

        return showVip;
    }
    //获取VIP加成比例
    public int GetVipAdd(bool isShow = true)
    {
        int addValue =0;
        int showVipLevel = GetVipLevel(isShow);
        if (VIPAddRewards.ContainsKey(showVipLevel))
        {
            addValue = VIPAddRewards[showVipLevel];
        }

        // The bonus value is divided by 10 with integer division, so 155 gives 15. A band key
        // missing from the table, such as the 0 that GetVipLevel(false) returns below the first
        // key, gives 0.
        return addValue / 10;
    }
    

    //获取下次刷新时间
    public double GetNextReTime()
    {
        // Seconds until the next refresh hour: the first hour if it is still ahead today, else the
        // second, else the first hour of tomorrow. With hours 6 and 18 at 20:00, 86400 - 72000 +
        // 21600 gives 36000 seconds. Only the hour part of now is compared.
        System.DateTime systemDate = TimerSys.Instance.GetCurrentDate();

        //到第一个时间点
        if (systemDate.Hour < RefreshMakeTime[0])
        {
            TimeSpan interval = new System.DateTime(systemDate.Year, systemDate.Month, systemDate.Day, RefreshMakeTime[0], 0, 0) - systemDate;
            return interval.TotalSeconds;
        }
        //到第2个时间点
        if (systemDate.Hour < RefreshMakeTime[1])
        {
            TimeSpan interval = new System.DateTime(systemDate.Year, systemDate.Month, systemDate.Day, RefreshMakeTime[1], 0, 0) - systemDate;
            return interval.TotalSeconds;
        }

        return 86400 - systemDate.TimeOfDay.TotalSeconds + RefreshMakeTime[0] * 3600;
    }


    /// <summary>
    /// 检测在线可领取
    /// </summary>
    /// <returns></returns>
    public bool CheckCanGetOlReward()
    {
        //一亩三分地领取俸禄领取开启验证
        if (CAccMgr.Instance.Level < CCountrySys.Instance.OpenCountryBuildLevel)
            return false;

        // False below OpenCountryBuildLevel or without palace info. Otherwise it is false once
        // reward_times reaches rewardOnlineCount, and true when more than OnlineCD has passed
        // since last_reward_time. That difference is compared as a raw number, so both must use
        // the same unit.
        if (mainPalaceInfo != null)
        {
            if(rewardOnlineCount - mainPalaceInfo.reward_times <= 0)
            {
                return false;
            }

            int nowTime = TimerSys.Instance.GetCurrentDateTime();

            if (nowTime - mainPalaceInfo.last_reward_time > OnlineCD)
            {
                return true;
            }
        }

        return false;
    }

    //计算国家转换掉落物
    public List<RewardItem> GetCountryDropItem(int type, int quality)
    {
        List<RewardItem> rewardList = new List<RewardItem>();

        // Looks up the contribution row for this type and the player's level; a missing row or an
        // empty reward list gives an empty result.
        ResLevelContribution cCountryReward = ResourceSys.Instance.GetEntry<ResLevelContributionList>(new ResLevelContributionID(type, CAccMgr.Instance.Level)) as ResLevelContribution;
        RewardItem item = null;
        if (cCountryReward != null)
        {
            // quality is kept at 1 or above, and a quality past the reward list falls back to 1:
            // with three rewards, quality 5 uses reward[0]. The amount is given as item 100900.
            if (quality <= 1)
                quality = 1;
            if (cCountryReward.reward.Count > 0)
            {
                if (quality - 1 >= cCountryReward.reward.Count)
                {
                    quality = 1;
                }

                item = new RewardItem(100900, cCountryReward.reward[quality - 1], 0);
                rewardList.Add(item);
            }
        }
        return rewardList;
    }

    //获取是否开启军械厂
    public bool CheckCountryBuildOpen(int MyType)
    {
        // The building is open once CAccMgr.Instance.GetOpenDay() reaches its threshold. MyType 1,
        // 2 and any other value map to buildings 3, 4 and 5.
        int resId = 0;
        if (MyType == 1)
        {
            resId = build_3_openTime;
        }
        else if (MyType == 2)
        {
            resId = build_4_openTime;
        }
        else
        {
            resId = build_5_openTime;
        }

        if (CAccMgr.Instance.GetOpenDay() < resId)
        {
            return false;
        }
        return true;
    }
    //获取开启军械厂时间
    public int GetCountryBuildOpenTime(int MyType)
    {
        // Same MyType mapping as CheckCountryBuildOpen, returning the required day count.
        int resId = 0;
        if (MyType == 1)
        {
            resId = build_3_openTime;
        }
        else if (MyType == 2)
        {
            resId = build_4_openTime;
        }
        else
        {
            resId = build_5_openTime;
        }

        return resId;
    }
}
