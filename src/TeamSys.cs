/*
 * Keeps the client-side copy of the local player's team: its id, leader, members, purpose map and
 * active team-dungeon info. Server pushes and the callbacks of team-management requests keep that
 * copy in step with the server. Init reads config values, builds the sorted team-map list and the
 * purpose-text table, and registers handlers for detail, update, join, leave and invite messages,
 * plus a reconnect handler that pulls the full detail again. Requests are sent through
 * CNetSys.SendNetMsg, and most of them change local state only in their success callbacks; pushes
 * either rebuild or patch m_teammateList and raise UI refresh events. The member list feeds the
 * buff level through GetTeamBuffLevel and UpdateTeamBuff, and coroutines hold back modal prompts
 * until the error window closes.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using tortador;
using zenrelin;

/// <summary>
/// StartCoroutine and StopCoroutine are called here as inherited members, so the ISystem base
/// supplies coroutine support for the matching loop and the deferred prompts.
/// </summary>
public class TeamSys : ISystem
{
    /// <summary>
    /// Assigned in Init, so it stays null until Init has run.
    /// </summary>
    public static TeamSys Instance = null;

    /// <summary>
    /// Reset sets this back to false together with the caches.
    /// </summary>
    public bool ShowTeamRoot = false;

    /// <summary>
    /// Holds every member, the local player included, in the order of the last detail push. Join,
    /// leave and update handlers patch it in place, and a detail push rebuilds it.
    /// </summary>
    private List<TeammateData> m_teammateList = new List<TeammateData>();
    /// <summary>
    /// Last level applied by UpdateTeamBuff. Comparing against it shows when the old buff must be
    /// swapped for a new one.
    /// </summary>
    private int m_teamBuffLevel = 0;
    /// <summary>
    /// A value above zero means "in a team" for IsInTeam. ClearTeam sets it to 0, and a detail push
    /// with a non-positive tid clears the whole team.
    /// </summary>
    private int m_teamId = 0;
    /// <summary>
    /// Rid of the current leader. ClearTeam resets it to 0, and IsLeader compares against it
    /// directly.
    /// </summary>
    private long m_teamLeaderRid = 0;
    /// <summary>
    /// Written by SetTeamPurpose and cleared by ClearTeam. The public TeamPurposeType is derived
    /// from the map id instead of this field.
    /// </summary>
    private int m_teamPurposeType = 0;
    /// <summary>
    /// A value of 0 means no map purpose. Any other value is a map ID, used as an offset into the
    /// purpose-text keys.
    /// </summary>
    private int m_teamPurposeMapID = 0;
    /// <summary>
    /// When true, OnReceiveTeamInvite passes invites straight to DealTeamInvite instead of queuing
    /// them for the player to answer.
    /// </summary>
    private bool m_autoAllowJoinTeam = true;
    /// <summary>
    /// Seconds, loaded in Init from the same config key as the invite cooldown below.
    /// </summary>
    private float m_applyTeamInterval = 30;
    /// <summary>
    /// Invite cooldown in seconds. InviteTeam stores the current time plus this value as the expiry
    /// time.
    /// </summary>
    private float m_invitePlayerIntverval = 30;

    /// <summary>
    /// Map chosen in the UI. CreateTeam and SetTeamPurpose send it only when their type argument is
    /// 1.
    /// </summary>
    public int m_curSelectMapID;

    /// <summary>
    /// Maps an invite target to its cooldown expiry, measured in realtimeSinceStartup. Player
    /// invites use the rid as the key and team invites use the negated team id, so both share one
    /// dictionary.
    /// </summary>
    private TortaDorDictionary<long, float> m_invitedDic = new TortaDorDictionary<long, float>(null, null);
    /// <summary>
    /// Invites waiting for the player to answer in the warn window, keyed by the inviter's rid.
    /// </summary>
    private TortaDorDictionary<long, SCTeamAreaInvite> m_teamInviteDic = new TortaDorDictionary<long, SCTeamAreaInvite>(null, null);
    /// <summary>
    /// Keys are category*1000, plus the map ID for category 1. For example, map 5 gives key 1005
    /// and "no purpose" gives key 0.
    /// </summary>
    private TortaDorDictionary<int, string> m_teamPurposeStrDic = new TortaDorDictionary<int, string>(null, null);

    /// <summary>
    /// Cached nearby-team reply. Its nextPullSec field is overwritten with a local expiry 3 seconds
    /// ahead.
    /// </summary>
    private SCTeamSampleInfoPush m_cachedNearTeam = null;
    private SCNearRoleInfoPush m_cachedNearPlayer = null;
    /// <summary>
    /// Cross-zone team lists cached per team map, keyed by map ID, each with its own 3-second
    /// expiry.
    /// </summary>
    private Dictionary<int, SCTeamSampleInfoPush> m_cachedMapTeam = new Dictionary<int, SCTeamSampleInfoPush>();

    public int TeamID
    {
        get { return m_teamId; }
    }

    public int TeamPurposeType
    {
        // Returns 1 whenever a purpose map is set and 0 otherwise, whatever SetTeamPurpose stored
        // in m_teamPurposeType.
        get { return m_teamPurposeMapID == 0? 0 : 1; }
    }

    public int TeamPurposeMapID
    {
        get { return m_teamPurposeMapID; }
    }

    public bool AutoAllowJoinTeam
    {
        get { return m_autoAllowJoinTeam; }
    }

    /// <summary>
    /// Maximum member count, read from config in Init. IsTeamFull compares the list length against
    /// it.
    /// </summary>
    public int TeammateNum
    {
        get;
        private set;
    }

    public TortaDorDictionary<long, float> RecentlyInvitedTeam
    {
        get { return m_invitedDic; }
    }

    public TortaDorDictionary<long, SCTeamAreaInvite> TeamInvite
    {
        get { return m_teamInviteDic; }
    }

    public TortaDorDictionary<int,string> TeamPurposeStrDic
    {
        get { return m_teamPurposeStrDic; }
    }

    /// <summary>
    /// Non-zero while auto-matching runs. StopMatchTeam resets it, which also ends the resend loop.
    /// </summary>
    public int MatchingTeamID
    {
        get { return m_matchingTeamID; }
    }

    public override void Init()
    {
        base.Init();
        // Instance is set before any handler is registered, so callbacks that reach
        // TeamSys.Instance already find it.
        Instance = this;

        // The config value is truncated to int to give the member cap.
        TeammateNum = (int)ConstantsData.GetValue(501701);
        // Both cooldowns read the same config key, so the apply and invite intervals are always
        // equal after Init.
        m_applyTeamInterval = ConstantsData.GetValue(501728);
        m_invitePlayerIntverval = ConstantsData.GetValue(501728);

        // 初始化组队地图列表
        m_teamMapResList.Clear();
        // Every value of the ResTeamMapList table is cast to TeamMap. A value of another type
        // would make the cast throw.
        foreach (IExtensible teamMap in ResourceSys.Instance.GetTable<zenrelin.ResTeamMapList>().Values)
        {
            m_teamMapResList.Add((TeamMap)teamMap);
        }
        // Sorted by ID in ascending order, so the list and the category-1 purpose keys follow map
        // ID order.
        m_teamMapResList.Sort( (a, b) => { return a.ID.CompareTo(b.ID); } );

        m_teamPurposeStrDic.Clear();
        // Reads up to eleven consecutive text entries starting at 2000840 and stops at the first
        // entry whose text is "#".
        for(int i = 0; i <= 10; i++)
        {
            string purposeName = TextData.GetText(2000840 + i);
            if(purposeName == "#")
            {
                break;
            }

            // Category 1 expands to one entry per team map, using the map's own name instead of
            // purposeName. For example, maps with IDs 3 and 7 give keys 1003 and 1007.
            if(i == 1)
            {
                for(int j = 0, len = m_teamMapResList.Count; j < len; j++)
                {
                    m_teamPurposeStrDic.Add(i * 1000 + m_teamMapResList[j].ID, m_teamMapResList[j].name);
                }
            }
            else
            {
                // Every other category gets a single key, i*1000. Category 0 becomes key 0, which
                // GetTeamPurposeStr uses when mapID is 0.
                m_teamPurposeStrDic.Add(i * 1000, purposeName);
            }
        }

        // The push handler passes no callback and leaves isInit false, so joining a new team
        // through a push shows tips and updates the buff.
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_TEAM_DETAILINFO_PUSH, msg =>
            {
                OnReceiveTeamDetailInfo(msg, null);
            });
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_UPDATE_TEAM, OnUpdateTeamDetailInfo);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_JOIN_TEAM, OnPlayerJoinTeam);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_LEAVE_TEAM, OnPlayerLeaveTeam);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_TEAM_AREA_INVITE, OnReceiveTeamInvite);

        // After a reconnect, OnReconnect pulls the full detail again so the local copy is rebuilt
        // from the server.
        EventSys.Instance.AddHander(EEventType.NetReconnectSuccess, OnReconnect);
    }

    public override void Reset()
    {
        // ClearTeam also clears invites and dungeon info; the lines below drop the caches and
        // cooldowns it leaves in place.
        ClearTeam();
        m_cachedNearTeam = null;
        m_cachedNearPlayer = null;
        m_invitedDic.Clear();
        ShowTeamRoot = false;
        m_cachedMapTeam.Clear();
        m_notifiedReEnterMap = false;

        // The stored leave callback is dropped so no deferred prompt can hand it to LeaveTeam
        // after the reset.
        m_showTeamInviteCB = null;
        // Each coroutine handle is stopped and nulled, so the null checks elsewhere start a fresh
        // coroutine next time.
        if(m_showTeamInviteWindowCo != null)
        {
            StopCoroutine(m_showTeamInviteWindowCo);
            m_showTeamInviteWindowCo = null;
        }
        if(m_showReEnterTeamMapWindowCo != null)
        {
            StopCoroutine(m_showReEnterTeamMapWindowCo);
            m_showReEnterTeamMapWindowCo = null;
        }
        if(m_matchTeamCo != null)
        {
            StopCoroutine(m_matchTeamCo);
            m_matchTeamCo = null;
        }

        // The base reset runs last, after every coroutine started through this system has been
        // stopped.
        base.Reset();
    }

    /// <summary>
    /// Returns to the no-team state. It clears pending invites, closing the invite window if shown,
    /// and the dungeon push. The auto-join flag and the matching loop are left unchanged.
    /// </summary>
    public void ClearTeam()
    {
        m_teammateList.Clear();
        m_teamLeaderRid = 0;
        m_teamId = 0;
        m_teamBuffLevel = 0;
        m_teamPurposeType = 0;
        m_notifiedReEnterMap = false;
        m_teamPurposeMapID = 0;

        ClearTeamInvite();
        ClearTeamMap();
    }

    public void ClearTeamMap()
    {
        // With m_teamInfo null, TeamFubenID reads 0. The re-enter prompt flag is also reset, so
        // the prompt can show for the next dungeon.
        m_teamInfo = null;
        m_notifiedReEnterMap = false;
    }

    public void ClearTeamInvite()
    {
        m_teamInviteDic.Clear();
        // The warn window is closed only while it shows the team-invite state, so other states of
        // the same window stay open.
        HandleCoveneWarnWindow window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.laling_warn_ui_window) as HandleCoveneWarnWindow;
        if(window != null && window.m_curState == (int)HandleCoveneState.TeamInvite)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.laling_warn_ui_window, false);
        }
    }

    public void ShowTeamMainWindow(bool isShow = true, int state = 0)
    {
        // The checks run in order: inside a team dungeon, nothing happens; below the unlock level,
        // a tip shows the required level; assets not ready, the download window opens instead;
        // otherwise the team window opens with the given state.
        if(isShow)
        {
            if(RealTimePVPSys.Instance.CheckIsTeamFuben() )
            {
                return;
            }

            int openLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Team);
            if(CAccMgr.Instance.Level < openLevel)
            {
                WindowRoot.ShowTips(TextData.GetText(2000564, openLevel.ToString()));
                return;
            }

            if(DownLoadSys.Instance.CheckIsAssetsReady() == false)
            {
                DownLoadSys.Instance.ShowSelectDownloadWindow();
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.troops_ui_window, true, state);
            }
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.troops_ui_window, false);
        }
    }

    public void CreateTeam(int type = 0, Action<bool> cb = null)
    {
        // If the selected map has no time left, the request falls back to a team without purpose.
        // For example, type 1 with 0 time left sends purpose 0.
        if (RealTimeTeamFubenSys.Instance.GetTeamMapLeftTime(m_curSelectMapID) <= 0)
            type = 0;
        CSPackageBody package = new CSPackageBody();
        package.teamManageReq = new CSTeamManageReq();
        package.teamManageReq.action = (int)CS_TEAM_ACTION_ID.CS_ACTION_ID_CREATE_TEAM;
        if(type == 1 && m_curSelectMapID > 0)
        {
            package.teamManageReq.purpose = m_curSelectMapID;
        }
        else
        {
            package.teamManageReq.purpose = 0;
        }

        // The success callback changes no local state. Team data here is set only by
        // OnReceiveTeamDetailInfo.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_MANAGE, package, msg =>
            {
                if(cb != null)
                {
                    cb(true);
                }
            },
            true,
            msg =>
            {
                // "Already have a team" is answered by pulling the full detail, and cb gets that
                // result. Other errors leave cb uncalled.
                if(msg.head.errno == CS_ERRNO.ERRNO_TWORLD_HAVE_TEAM)
                {
                    PullTeamDetailInfo(cb);
                }
            });
    }

    /// <summary>
    /// Requests detail with tid -1. The reply is handled with isInit true, so no join tips, buff
    /// update or analytics event fire for a pull.
    /// </summary>
    public void PullTeamDetailInfo(Action<bool> cb)
    {
        CSPackageBody package = new CSPackageBody();
        package.teamDetailInfo = new CSTeamDetailInfo();
        package.teamDetailInfo.tid = -1;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_DETAILINFO, package, msg =>
            {
                OnReceiveTeamDetailInfo(msg, cb, true);
                // After the team state is applied, the dungeon fight-time table is initialised
                // from the same message.
                RealTimeTeamFubenSys.Instance.InitFubenFightUseTimeDic(msg);
            },
            ()=>
            {
                // On failure cb gets false, and local state stays unchanged.
                if(cb != null)
                {
                    cb(false);
                }
            });
    }

    /// <summary>
    /// The last team-dungeon start push. A positive pworld_id means the team has an active dungeon.
    /// </summary>
    public SCTeamPworldStarPush m_teamInfo;
    /// <summary>
    /// Returns 0 when no push is cached, and the dungeon's pworld_id otherwise.
    /// </summary>
    public int TeamFubenID
    {
        get {
            if(m_teamInfo != null)
            return m_teamInfo.pworld_id;
            return 0;
        }
    }
    /// <summary>
    /// Filled and sorted by ID in Init. The public property returns the same list.
    /// </summary>
    private List<zenrelin.TeamMap> m_teamMapResList = new List<zenrelin.TeamMap>();
    public List<zenrelin.TeamMap> TeamMapResList { get { return m_teamMapResList; } }
    /// <summary>
    /// Handles two independent parts of a message: first the dungeon push, then the team detail.
    /// isInit is true for explicit pulls and suppresses join tips, the buff update and the
    /// analytics event.
    /// </summary>
    private void OnReceiveTeamDetailInfo(SCPackage msg, Action<bool> cb, bool isInit = false)
    {
        if(msg != null && msg.body != null && msg.body.teamPworldStartPush != null)
        {
            // The dungeon id is compared before and after. Entering a dungeon clears pending
            // invites, and leaving one re-arms the re-enter prompt.
            int befTeamFubenID = TeamFubenID;
            m_teamInfo = msg.body.teamPworldStartPush;
            if (befTeamFubenID <= 0 && TeamFubenID > 0)
            {
                ClearTeamInvite();
            }
            else if(befTeamFubenID > 0 && TeamFubenID <= 0)
            {
                m_notifiedReEnterMap = false;
            }
        }
        else
        {
            // Any message without the dungeon part clears the cached dungeon info, so TeamFubenID
            // drops to 0.
            m_teamInfo = null;
        }
            

            if(msg != null && msg.body != null && msg.body.teamDetailInfoPush != null)
            {
                int befTeamId = m_teamId;
                bool isNewTeam = false;

                // A detail push without teamAreas is treated as having no team.
                if(msg.body.teamDetailInfoPush.teamAreas == null)
                {
                    ClearTeam();
                }
                else
                {
                    tortador.TeamArea teamInfo = msg.body.teamDetailInfoPush.teamAreas;

                    m_teamId = teamInfo.tid;
                    // auto_join equal to 1 enables automatic acceptance; any other value disables
                    // it.
                    m_autoAllowJoinTeam = teamInfo.auto_join == 1;

                    // A non-positive tid clears the team just like a missing teamAreas.
                    if(m_teamId > 0)
                    {

                    int beftTeamFubenID = TeamFubenID;
                    m_teamLeaderRid = teamInfo.leader;
                    m_teamPurposeMapID = teamInfo.purpose;
                        if (beftTeamFubenID > 0 && TeamFubenID <= 0)
                        {
                            m_notifiedReEnterMap = false;
                        }
                        // The list is rebuilt from scratch, so earlier TeammateData objects are
                        // dropped rather than patched.
                        m_teammateList.Clear();
                        for(int i = 0, len = teamInfo.teamMembers.Count; i < len; i++)
                        {
                            m_teammateList.Add(new TeammateData(teamInfo.teamMembers[i]));
                        }
                        // isNewTeam is set only when there was no team before this push, not when
                        // the team is merely refreshed.
                        if(befTeamId <= 0)
                        {
                            isNewTeam = true;
                        }
                        // Being in any team ends auto-matching, both the match id and the resend
                        // coroutine.
                        StopMatchTeam();

                        // The prompt returns early if it was already shown for this dungeon or if
                        // no dungeon is active.
                        ShowReEnterTeamMapWindow();
                    }
                    else
                    {
                        ClearTeam();
                    }
                }

                // Pending invites are dropped when the team is full or the team id changed, and
                // leaving a team counts as a change.
                if (IsTeamFull() || befTeamId != m_teamId )
                {
                    ClearTeamInvite();
                }

                // The refresh event carries isNewTeam, so listeners can tell a fresh join from an
                // update.
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshTeam, isNewTeam);
                // Only a live join through a push shows tips, updates the buff and reports the
                // analytics event. Pulls pass isInit true.
                if(isInit == false && isNewTeam)
                {
                    string tips;
                    // The leader and an ordinary member see different join texts.
                    if(IsLeader(CAccMgr.Instance.RID))
                    {
                        tips = TextData.GetText(2000343);
                    }
                    else
                    {
                        tips = TextData.GetText(2000352);
                    }
                    WindowRoot.ShowTips(tips);
                    CChatSys.Instance.AddChatSystemChannelInfo(tips);
                    UpdateTeamBuff();
                    DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Team);
                }

                // cb gets true only when the detail part was present, and false when it was
                // missing.
                if(cb != null)
                {
                    cb(true);
                }
            }
            else if(cb != null)
            {
                cb(false);
            }
    }

    /// <summary>
    /// 更新队伍数据
    /// </summary>
    /// <param name="msg"></param>
    private void OnUpdateTeamDetailInfo(SCPackage msg)
    {
        // Patches the members of the current team in place. A push for any other tid is ignored.
        if(msg != null && msg.body != null && msg.body.teamDetailInfoPush != null && msg.body.teamDetailInfoPush.teamAreas != null)
        {
            tortador.TeamArea teamInfo = msg.body.teamDetailInfoPush.teamAreas;

            if(teamInfo.tid != m_teamId)
            {
                return;
            }

            // The purpose map is taken from every accepted update, even when no member changed.
            m_teamPurposeMapID = teamInfo.purpose;

            uint infoState = 0;
            // 处理成员数据
            uint teamLeaderFlag = (uint)(teamInfo.leader == m_teamLeaderRid ? 0 : 1);
            // The old leader is saved before overwriting, so it can be added to the change list
            // below.
            long oldLeader = m_teamLeaderRid;
            m_teamLeaderRid = teamInfo.leader;
            // Each pair holds a member rid and the bitmask of what changed for that member, and it
            // is sent to the UI.
            List<KeyValuePair<long, uint>> changePair = new List<KeyValuePair<long, uint>>();
            for (int i = 0, len = teamInfo.teamMembers.Count; i < len; i++)
            {
                TeamMember memberInfo = teamInfo.teamMembers[i];
                TeammateData data = GetTeammateDataByRid(memberInfo.rid);
                // A member not yet in the list triggers a full pull, and the rest of this update
                // is abandoned. The leader and purpose set above stay as updated.
                if (data != null)
                {
                    uint changeFlag = 0;
                    // The leader flag is ORed into every member's changeFlag. When the leader changes,
                    // each member is reported as changed even if its own data is the same.
                    changeFlag |= data.UpdateData(memberInfo) | teamLeaderFlag;
                    // Members with no data change, while the leader stays the same, are left out
                    // of the change list.
                    if (changeFlag > 0)
                    {
                        infoState |= changeFlag;
                        changePair.Add(new KeyValuePair<long, uint>(memberInfo.rid, changeFlag));
                    }
                }
                else
                {
                    PullTeamDetailInfo(null);
                    return;
                }
            }

            // 处理队长数据
            if (teamLeaderFlag > 0)
            {
                // The new-leader tip is shown only when the new leader is already in the local
                // list.
                TeammateData teamLeaderData = GetTeammateDataByRid(m_teamLeaderRid);
                if (teamLeaderData != null)
                {
                    string tips = TextData.GetText(2000351, teamLeaderData.netData.name.ToString());
                    WindowRoot.ShowTips(tips);
                    CChatSys.Instance.AddChatSystemChannelInfo(tips);
                }

                // 检测队伍是否有旧队长
                if(changePair.FindIndex(x => x.Key == oldLeader) < 0)
                {
                    // The old leader is reported even if absent from this push, for example after
                    // leaving, so the UI can clear its leader mark.
                    changePair.Add(new KeyValuePair<long, uint>(oldLeader, teamLeaderFlag));
                }

                if (changePair.FindIndex(x => x.Key == m_teamLeaderRid) < 0)
                {
                    // The new leader is added in the same way when it was not already flagged.
                    changePair.Add(new KeyValuePair<long, uint>(m_teamLeaderRid, teamLeaderFlag));
                }
            }

            // The event fires even when the change list is empty.
            EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateTeamData, changePair);

            // VIP
            if ((infoState & (uint)TeammateStateType.VIP) > 0)
            {
                // A VIP change in any member triggers a buff recalculation.
                UpdateTeamBuff();
            }
        }
    }

    /// <summary>
    /// 邀请玩家加入队伍/邀请队伍合并
    /// </summary>
    public void InviteTeam(long rid, int teamId = -1, int zid = 0)
    {
        // Returns silently while the team function is locked.
        if(!OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.Team))
        {
            return;
        }

        // 处理间隔
        long inviteId = teamId > 0 ? -teamId : rid;
        // For example, inviting team 12 uses key -12, and inviting player 5000 uses key 5000. The
        // cooldown is recorded before the full-team and already-member checks, so those refusals
        // also start it.
        float curTime = Time.realtimeSinceStartup;
        float lastPullTime;
        if(m_invitedDic.TryGetValue(inviteId, out lastPullTime))
        {
            if(lastPullTime >= curTime)
            {
                // The tip shows the whole seconds left. With an expiry of 130.7 and a current time
                // of 100.2, it shows 30.
                WindowRoot.ShowTips(TextData.GetText(2000342, ((int)(lastPullTime - curTime)).ToString()));
                return;
            }
            else
            {
                // An expired entry is overwritten with a new expiry instead of being removed and
                // added.
                m_invitedDic[inviteId] = curTime + m_invitePlayerIntverval;
            }
        }
        else
        {
            m_invitedDic.Add(inviteId, curTime + m_invitePlayerIntverval);
        }

        // A full team or a target already in the team is refused with a tip before any request is
        // sent.
        if(IsTeamFull())
        {
            WindowRoot.ShowTips(77002);
            return;
        }
        else if(IsPlayerInTeam(rid))
        {
            WindowRoot.ShowTips(2000350);
            return;
        }
        CSPackageBody package = new CSPackageBody();
        package.teamManageReq = new CSTeamManageReq();
        package.teamManageReq.action = (int)CS_TEAM_ACTION_ID.CS_ACTION_ID_INVITE;
        package.teamManageReq.target_id = rid;
        package.teamManageReq.tid = teamId;
        package.teamManageReq.target_zid = zid;
        // On failure the cooldown entry is removed, so the player can retry at once. Success
        // changes nothing, because joins arrive through pushes.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_MANAGE, package, msg => { }, () =>
            {
                if(m_invitedDic.ContainsKey(inviteId))
                {
                    m_invitedDic.Remove(inviteId);
                }
            });
    }

    /// <summary>
    /// 离开队伍/踢出队伍
    /// </summary>
    public void LeaveTeam(long rid, Action<bool> cb = null)
    {
        // A rid not in the team, including any rid when there is no team, counts as success and
        // sends nothing.
        if(!IsPlayerInTeam(rid))
        {
            if(cb != null)
            {
                cb(true);
            }
            return;
        }

        // Removing someone else requires being leader and having no active team dungeon. Leaving
        // yourself skips both checks.
        if(rid != CAccMgr.Instance.RID )
        {
            if(!IsLeader(CAccMgr.Instance.RID))
            {
                WindowRoot.ShowTips(TextData.GetText(77005));
                if(cb != null)
                {
                    cb(false);
                }
                return;
            }

            if(TeamFubenID > 0)
            {
                WindowRoot.ShowTips(2001033);
                if (cb != null)
                {
                    cb(false);
                }
                return;
            }
        }        

        CSPackageBody package = new CSPackageBody();
        package.teamManageReq = new CSTeamManageReq();
        package.teamManageReq.action = (int)CS_TEAM_ACTION_ID.CS_ACTION_ID_LEAVE;
        package.teamManageReq.target_id = rid;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_MANAGE, package, msg =>
            {
                // Leaving yourself records dungeon fight time and checks the query state before
                // ClearTeam wipes the team.
                if(rid == CAccMgr.Instance.RID)
                {
                    RealTimeTeamFubenSys.Instance.AddFubenFightUseTime();
                    RealTimeTeamFubenSys.Instance.CheckQueryState();
                    ClearTeam();
                    string tips = TextData.GetText(2000349);
                    CChatSys.Instance.AddChatSystemChannelInfo(tips);
                    WindowRoot.ShowTips(tips);
                }
                else
                {
                    // For a kick, the member is removed locally only if still listed; a member
                    // already removed gives no tip.
                    TeammateData data = GetTeammateDataByRid(rid);
                    if(data != null)
                    {
                        string tips = TextData.GetText(2000345, data.netData.name);
                        CChatSys.Instance.AddChatSystemChannelInfo(tips);
                        WindowRoot.ShowTips(tips);
                        RemoveTeammate(rid);
                    }
                }
                // The refresh event and cb(true) fire in both cases, after local state has
                // changed.
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshTeam, false);
                if(cb != null)
                {
                    cb(true);
                }
                // The buff is recalculated only while a team remains, which means after a kick.
                if(IsInTeam())
                {
                    UpdateTeamBuff();
                }
            },
            true,
            msg =>
            {
                // When the server says there is no team, the local state is cleared and the detail
                // is pulled again.
                if(msg.head.errno == CS_ERRNO.ERRNO_TWORLD_NO_TEAM)
                {
                    ClearTeam();
                    PullTeamDetailInfo(null);
                }
                if(cb != null)
                {
                    cb(false);
                }
            });
    }

    /// <summary>
    /// 更换队长
    /// </summary>
    public void TransferTeamLeader(long newLeaderRid)
    {
        // Returns silently unless the local player is leader and the target is a different player.
        if(!IsLeader(CAccMgr.Instance.RID) || newLeaderRid == m_teamLeaderRid)
        {
            return;
        }

        CSPackageBody package = new CSPackageBody();
        package.teamManageReq = new CSTeamManageReq();
        package.teamManageReq.action = (int)CS_TEAM_ACTION_ID.CS_ACTION_ID_CHANGE_LEADER;
        package.teamManageReq.target_id = newLeaderRid;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_MANAGE, package, msg =>
            {
                // The leader is set locally on success without waiting for a push. Every member is
                // flagged with the Leader bit so the UI redraws all marks.
                m_teamLeaderRid = newLeaderRid;

                List<KeyValuePair<long, uint>> changePair = new List<KeyValuePair<long, uint>>();
                for(int i = 0, len = m_teammateList.Count; i < len; i++)
                {
                    changePair.Add(new KeyValuePair<long, uint>(m_teammateList[i].netData.rid, (uint)TeammateStateType.Leader));
                }
                EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateTeamData, changePair);
                TeammateData teamLeaderData = GetTeammateDataByRid(m_teamLeaderRid);
                if (teamLeaderData != null)
                {
                    string tips = TextData.GetText(2000351, teamLeaderData.netData.name.ToString());
                    WindowRoot.ShowTips(tips);
                    CChatSys.Instance.AddChatSystemChannelInfo(tips);
                }
            },
            null);
    }

    /// <summary>
    /// 响应队伍邀请
    /// </summary>
    public void DealTeamInvite(SCTeamAreaInvite inviteData)
    {
        // Outside a valid area, all queued invites are dropped, and the leave-team or invalid-area
        // prompt is shown instead of accepting.
        if(IsInValidTeamArea() == false)
        {
            ClearTeamInvite();
            ShowInvalidTeamAreaTips();
            return;
        }

        CSPackageBody package = new CSPackageBody();
        package.teamManageReq = new CSTeamManageReq();
        package.teamManageReq.tid = inviteData.tid;
        package.teamManageReq.action = (int)CS_TEAM_ACTION_ID.CS_ACTION_ID_AGREE_INVITE;
        package.teamManageReq.target_zid = inviteData.zid;

        // An invite from another team is accepted only when not in a team, with yourself as the
        // target. A request for your own team is approved only by the leader of a non-full team,
        // with the requester as the target.
        if(inviteData.tid != m_teamId)
        {
            if(IsInTeam())
            {
                WindowRoot.ShowTips(77006);
                return;
            }
            else
            {
                package.teamManageReq.target_id = CAccMgr.Instance.RID;
            }
        }
        else
        {
            if(!IsInTeam() || !IsLeader(CAccMgr.Instance.RID))
            {
                return;
            }
            else
            {
                if(IsTeamFull())
                {
                    WindowRoot.ShowTips(77002);
                    return;
                }
                package.teamManageReq.target_id = inviteData.rid;
            }
        }
        // Success is ignored here, because membership changes arrive through the join push.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_MANAGE, package, msg => { }, null);
    }

    /// <summary>
    /// 召集队友
    /// </summary>
    public void CallTeammates()
    {
        if (IsLeader(CAccMgr.Instance.RID) == false)
        {
            return;
        }
    }

    /// <summary>
    /// 获取附近队伍
    /// </summary>
    public void GetNearTeam(Action<bool, SCTeamSampleInfoPush> cb, bool forceRefresh = false)
    {
        // Refreshes when forced, when nothing is cached, or when the 3-second expiry has passed.
        // Otherwise the cached reply is returned.
        if(forceRefresh || m_cachedNearTeam == null || m_cachedNearTeam.nextPullSec < Time.realtimeSinceStartup)
        {
            CSPackageBody package = new CSPackageBody();
            package.teamSampleInfo = new CSTeamSampleInfo();
            package.teamSampleInfo.purpose = 0;
            package.teamSampleInfo.crossZone = false;

            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_SAMPLEINFO, package, msg =>
                {
                    if(msg != null && msg.body != null && msg.body.teamSampleInfoPush != null)
                    {
                        m_cachedNearTeam = msg.body.teamSampleInfoPush;
                        // nextPullSec is overwritten with the local expiry and is not taken from
                        // the server.
                        m_cachedNearTeam.nextPullSec = Time.realtimeSinceStartup + 3f;

                        if(IsInTeam())
                        {
                            // The player's own team is removed from the list, at most once.
                            for(int i = 0, len = m_cachedNearTeam.teamSamples.Count; i < len; i++)
                            {
                                if(m_cachedNearTeam.teamSamples[i].tid == m_teamId)
                                {
                                    m_cachedNearTeam.teamSamples.RemoveAt(i);
                                    break;
                                }
                            }
                        }

                        // Sorted by member count in ascending order. For example, counts 3, 1, 2
                        // become 1, 2, 3.
                        m_cachedNearTeam.teamSamples.Sort( (a, b) =>
                            {
                                return a.tnum - b.tnum;
                            });

                        if(cb != null)
                        {
                            cb(true, m_cachedNearTeam);
                        }
                    }
                    else if(cb != null)
                    {
                        cb(false, null);
                    }
                },
                () =>
                {
                    if(cb != null)
                    {
                        cb(false, null);
                    }
                });
        }
        else
        {
            // The cached path calls cb synchronously. The refresh path calls it later from the
            // network callback.
            if(cb != null)
            {
                cb(m_cachedNearTeam != null, m_cachedNearTeam);
            }
        }
    }

    /// <summary>
    /// 获取附近玩家
    /// </summary>
    public void GetNearPlayer(Action<bool, SCNearRoleInfoPush> cb, bool forceRefresh = false)
    {
        // Uses the same caching scheme as GetNearTeam, with a 3-second local expiry.
        if(forceRefresh || m_cachedNearPlayer == null || m_cachedNearPlayer.nextPullSec < Time.realtimeSinceStartup)
        {
            CSPackageBody package = new CSPackageBody();

            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_NEAR_ROLE, package, msg =>
                {
                    if(msg != null && msg.body != null && msg.body.nearRoleInfoPush != null)
                    {
                        m_cachedNearPlayer = msg.body.nearRoleInfoPush;
                        m_cachedNearPlayer.nextPullSec = Time.realtimeSinceStartup + 3f;
                        // The local player is removed from the list once.
                        for(int i = 0, len = m_cachedNearPlayer.nearRoles.Count; i < len; i++)
                        {
                            if(m_cachedNearPlayer.nearRoles[i].rid == CAccMgr.Instance.RID)
                            {
                                m_cachedNearPlayer.nearRoles.RemoveAt(i);
                                break;
                            }
                        }
                        m_cachedNearPlayer.nearRoles.Sort( (a, b) =>
                            {
                                // Players without a team (tid <= 0) come first, then teamed
                                // players by descending tid. For example, tids 5, 0, 9 sort to 0,
                                // 9, 5.
                                return (a.tid > 0 || b.tid <= 0) ? ((a.tid <= 0 || b.tid > 0) ? b.tid - a.tid : 1) : -1;
                            });

                        if(cb != null)
                        {
                            cb(true, m_cachedNearPlayer);
                        }
                    }
                    else if(cb != null)
                    {
                        cb(false, null);
                    }
                },
                () =>
                {
                    if(cb != null)
                    {
                        cb(false, null);
                    }
                });
        }
        else
        {
            if (cb != null)
            {
                cb(m_cachedNearPlayer != null, m_cachedNearPlayer);
            }
        }
    }

    /// <summary>
    /// 获取活动队伍列表
    /// </summary>
    public void GetTeamMapTeam(int mapID, Action<bool, SCTeamSampleInfoPush> cb, bool forceRefresh = false)
    {
        SCTeamSampleInfoPush data;
        bool hasData = m_cachedMapTeam.TryGetValue(mapID, out data);
        // Each map has its own cache entry and expiry, and the request asks for cross-zone teams
        // with the map as purpose.
        if(forceRefresh || !hasData || data.nextPullSec < Time.realtimeSinceStartup)
        {
            CSPackageBody package = new CSPackageBody();
            package.teamSampleInfo = new CSTeamSampleInfo();
            package.teamSampleInfo.purpose = mapID;
            package.teamSampleInfo.crossZone = true;

            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_SAMPLEINFO, package, msg =>
                {
                    if(msg != null && msg.body != null && msg.body.teamSampleInfoPush != null)
                    {
                        data = msg.body.teamSampleInfoPush;
                        data.nextPullSec = Time.realtimeSinceStartup + 3f;
                        // The cache entry is added or replaced before filtering and sorting, so
                        // the stored object is the filtered and sorted one.
                        if(hasData)
                        {
                            m_cachedMapTeam[mapID] = data;
                        }
                        else
                        {
                            m_cachedMapTeam.Add(mapID, data);
                        }

                        // The player's own team is removed and the rest are sorted by member
                        // count, as in GetNearTeam.
                        if(IsInTeam())
                        {
                            for(int i = 0, len = data.teamSamples.Count; i < len; i++)
                            {
                                if(data.teamSamples[i].tid == m_teamId)
                                {
                                    data.teamSamples.RemoveAt(i);
                                    break;
                                }
                            }
                        }

                        data.teamSamples.Sort( (a, b) =>
                            {
                                return a.tnum - b.tnum;
                            });

                        if(cb != null)
                        {
                            cb(true, data);
                        }
                    }
                    else if(cb != null)
                    {
                        cb(false, null);
                    }
                },
                () =>
                {
                    if(cb != null)
                    {
                        cb(false, null);
                    }
                });
        }
        else
        {
            if(cb != null)
            {
                // Returns the cached entry for this map without sending a request.
                cb(data != null, data);
            }
        }
    }

    /// <summary>
    /// 设置自动通过
    /// </summary>
    public void SetAutoJoin(bool enable, Action<bool> cb)
    {
        // An unchanged setting reports success without sending a request.
        if(enable == m_autoAllowJoinTeam)
        {
            if(cb != null)
            {
                cb(true);
            }
            return;
        }

        CSPackageBody package = new CSPackageBody();
        package.teamManageReq = new CSTeamManageReq();
        package.teamManageReq.action = (int)CS_TEAM_ACTION_ID.CS_ACTION_ID_SET_AUTO;
        package.teamManageReq.auto_join = enable ? 1 : 0;

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_MANAGE, package, msg =>
            {
                // The local flag changes only after the server accepts the request.
                m_autoAllowJoinTeam = enable;
                if(cb != null)
                {
                    cb(true);
                }
            },
            () =>
            {
                if(cb != null)
                {
                    cb(false);
                }
            });
    }

    /// <summary>
    /// 设置队伍目的
    /// </summary>
    public void SetTeamPurpose(int type, Action<bool> cb)
    {
        // Only the leader of an existing team may set the purpose. Others get the same tip as for
        // a refused kick.
        if(!IsInTeam() || !IsLeader(CAccMgr.Instance.RID))
        {
            WindowRoot.ShowTips(TextData.GetText(77005));
            if(cb != null)
            {
                cb(false);
            }
            return;
        }

        int mapID = 0;
        CSPackageBody package = new CSPackageBody();
        package.teamManageReq = new CSTeamManageReq();
        package.teamManageReq.action = (int)CS_TEAM_ACTION_ID.CS_ACTION_ID_SET_PURPOSE;
        // Only type 1 sends the selected map. Any other type leaves purpose at the request's
        // default and records map 0 locally.
        if(type == 1)
        {
            mapID = m_curSelectMapID;
            package.teamManageReq.purpose = m_curSelectMapID;
        }

        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_MANAGE, package, msg =>
            {
                // The type is stored as passed, and the map id is recorded from mapID.
                m_teamPurposeType = type;
                m_teamPurposeMapID = mapID;
                if(cb != null)
                {
                    cb(true);
                }
            },
            () =>
            {
                if(cb != null)
                {
                    cb(false);
                }
            });
    }

    /// <summary>
    /// 自动匹配队伍
    /// </summary>
    public void AutoMatchTeam(int teamMapID)
    {
        // Does nothing while in a team, and shows the invalid-area prompt outside a valid area.
        if(IsInTeam())
        {
            return;
        }
        if(!IsInValidTeamArea())
        {
            ShowInvalidTeamAreaTips();
            return;
        }

        // The match id is stored before the first request, so the resend coroutine repeats the
        // same purpose.
        m_matchingTeamID = teamMapID;
        CSPackageBody package = new CSPackageBody();
        package.teamAutoMatchingReq = new CSTeamAutoMatchingReq();
        package.teamAutoMatchingReq.purpose = m_matchingTeamID;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_AUTO_MATCHING, package, msg => { }, null, true, false, null, false);

        // Any running resend loop is replaced, so only one loop runs at a time.
        if(m_matchTeamCo != null)
        {
            StopCoroutine(m_matchTeamCo);
        }
        m_matchTeamCo = StartCoroutine(DelayAutoMatchTeam());
    }

    /// <summary>
    /// Clearing the match id also makes a running loop exit at its next check, and the coroutine is
    /// stopped here as well.
    /// </summary>
    public void StopMatchTeam()
    {
        m_matchingTeamID = 0;
        if(m_matchTeamCo != null)
        {
            StopCoroutine(m_matchTeamCo);
            m_matchTeamCo = null;
        }
    }

    private int m_matchingTeamID = 0;
    private Coroutine m_matchTeamCo = null;

    /// <summary>
    /// Resends the matching request after each wait read from config, and rereads the wait on every
    /// pass. It stops once in a team or once the match id is cleared.
    /// </summary>
    IEnumerator DelayAutoMatchTeam()
    {
        while(true)
        {
            yield return new WaitForSeconds(ConstantsData.GetValue(501970));
            if(IsInTeam() || m_matchingTeamID <= 0)
            {
                break;
            }
            CSPackageBody package = new CSPackageBody();
            package.teamAutoMatchingReq = new CSTeamAutoMatchingReq();
            package.teamAutoMatchingReq.purpose = m_matchingTeamID;
            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TEAM_AUTO_MATCHING, package, msg => { }, null, true, false, null, false);
        }

        // The handle is nulled on a normal exit, so AutoMatchTeam does not stop a finished
        // coroutine.
        m_matchTeamCo = null;
    }
    #region 其他请求

    /// <summary>
    /// 其他玩家加入队伍(队员入队广播、同意邀请时返回)
    /// </summary>
    private void OnPlayerJoinTeam(SCPackage msg)
    {
        // Adds new members or refreshes existing ones from a join broadcast for the current team.
        if(msg != null && msg.body != null && msg.body.joinTeamArea != null)
        {
            SCJoinTeamArea data = msg.body.joinTeamArea;

            // A join for a different team id means the local state is stale, so the team is
            // cleared and the detail pulled.
            if(m_teamId != data.tid)
            {
                ClearTeam();
                PullTeamDetailInfo(null);
                return;
            }

            // len grows with each append, so a rid listed twice in one push is updated the second
            // time, not added twice.
            int len = m_teammateList.Count;
            for(int i = 0, count = data.teamMembers.Count; i < count; i++)
            {
                bool hasPlayer = false;
                TeamMember playerInfo = data.teamMembers[i];
                for(int j = 0; j < len; j++)
                {
                    if(playerInfo.rid == m_teammateList[j].netData.rid)
                    {
                        // Known members are refreshed through SetData without a tip. Only
                        // newcomers get a chat line and a tip.
                        m_teammateList[j].SetData(playerInfo);
                        hasPlayer = true;
                        break;
                    }
                }
                if(hasPlayer == false)
                {
                    m_teammateList.Add(new TeammateData(playerInfo));
                    len++;

                    string tips = TextData.GetText(2000344, playerInfo.name.ToString());
                    CChatSys.Instance.AddChatSystemChannelInfo(tips);
                    WindowRoot.ShowTips(tips);
                }
            }

            // Pending invites are dropped once the join fills the team.
            if(IsTeamFull() )
            {
                ClearTeamInvite();
            }
            UpdateTeamBuff();
            EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshTeam, false);
        }
    }

    /// <summary>
    /// 玩家离开队伍/被踢出队伍
    /// </summary>
    private void OnPlayerLeaveTeam(SCPackage msg)
    {
        // Leave broadcasts for other team ids are ignored.
        if(msg != null && msg.body != null && msg.body.leaveTeamArea != null && msg.body.leaveTeamArea.tid == m_teamId)
        {
            SCLeaveTeamArea data = msg.body.leaveTeamArea;

            long oldTeamLeaderRid = m_teamLeaderRid;
            RealTimeTeamFubenSys.Instance.CheckQueryState();
            // The new leader is applied before the loop, so the loop can tell whether leadership
            // changed.
            m_teamLeaderRid = data.new_leader;

            bool hasTeamMateChange = false;
            for(int i = 0, count = data.rid.Count; i < count; i++)
            {
                long cRid = data.rid[i];
                // If the local player is among the leavers, the whole team is cleared and the
                // remaining rids are skipped.
                if(cRid == CAccMgr.Instance.RID)
                {
                    string tips = TextData.GetText(2000355);
                    CChatSys.Instance.AddChatSystemChannelInfo(tips);
                    WindowRoot.ShowTips(tips);
                    ClearTeam();
                    hasTeamMateChange = true;
                    break;
                }
                else
                {
                    int len = m_teammateList.Count;
                    for(int j = 0; j < len; j++)
                    {
                        if(cRid == m_teammateList[j].netData.rid)
                        {
                            string tips = TextData.GetText(2000345, m_teammateList[j].netData.name);
                            CChatSys.Instance.AddChatSystemChannelInfo(tips);
                            // Every leaver gets a chat line, but only the first gets a tip, and
                            // only when the leader stayed the same. A leader change shows its own
                            // tip below.
                            if(hasTeamMateChange == false && m_teamLeaderRid == oldTeamLeaderRid )
                            {
                                WindowRoot.ShowTips(tips);
                            }
                            m_teammateList.RemoveAt(j);
                            hasTeamMateChange = true;
                            break;
                        }
                    }
                }
            }

            if(hasTeamMateChange)
            {
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshTeam, false);
            }

            // Leader tip and buff update apply only while a team remains after the removals.
            if(IsInTeam())
            {
                if(m_teamLeaderRid != oldTeamLeaderRid)
                {
                    TeammateData teamLeaderData = GetTeammateDataByRid(m_teamLeaderRid);
                    if(teamLeaderData != null)
                    {
                        string tips = TextData.GetText(2000351, teamLeaderData.netData.name.ToString());
                        CChatSys.Instance.AddChatSystemChannelInfo(tips);
                        WindowRoot.ShowTips(tips);
                    }
                }
                UpdateTeamBuff();
            }
        }
    }

    /// <summary>
    /// 收到队伍邀请
    /// </summary>
    private void OnReceiveTeamInvite(SCPackage msg)
    {
        // Invites are dropped silently when assets are not ready, outside a valid area, during a
        // team dungeon, or while the team function is locked.
        if (DownLoadSys.Instance.CheckIsAssetsReady() == false)
            return;

        if(IsInValidTeamArea() == false)
        {
            return;
        }

        if(TeamFubenID > 0)
        {
            return;
        }

        if (!OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.Team))
        {
            return;
        }

        if(msg != null && msg.body != null && msg.body.teamAreaInvite != null)
        {
            SCTeamAreaInvite inviteData = msg.body.teamAreaInvite;

            // With no team, the invite is either accepted at once through DealTeamInvite or queued
            // for the player.
            if(m_teamId <= 0)
            {
                if (m_autoAllowJoinTeam)
                {
                    DealTeamInvite(inviteData);
                }
                else if (!m_teamInviteDic.ContainsKey(inviteData.rid))
                {
                    m_teamInviteDic.Add(inviteData.rid, inviteData);
                }
                else if (m_teamInviteDic.GetValue(0).rid != inviteData.rid )
                {
                    m_teamInviteDic[inviteData.rid] = inviteData;
                }
            }
            else if(inviteData.tid == m_teamId && IsInTeam() && !IsTeamFull() && IsLeader(CAccMgr.Instance.RID))
            {
                // Inside a team, only a leader of a non-full team handles requests for that same
                // team. Invites from other teams are dropped.
                if (m_autoAllowJoinTeam)
                {
                    DealTeamInvite(inviteData);
                }
                else if (!m_teamInviteDic.ContainsKey(inviteData.rid))
                {
                    m_teamInviteDic.Add(inviteData.rid, inviteData);
                }
                else if (m_teamInviteDic.GetValue(0).rid != inviteData.rid )
                {
                    m_teamInviteDic[inviteData.rid] = inviteData;
                }
            }

            // The warn window opens in invite state when anything is queued and the window is not
            // already open.
            if (m_teamInviteDic.Count > 0 && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.laling_warn_ui_window) == false)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.laling_warn_ui_window, true, (int)HandleCoveneState.TeamInvite);
            }
        }
    }

    private void OnReconnect(EEventType eventId, object p1, object p2)
    {
        PullTeamDetailInfo(null);
    }

    #endregion

    /// <summary>
    /// 更新战斗队伍BUFF
    /// </summary>
    public void UpdateTeamBuff()
    {
        // When the level changes inside the country border, the old buff is swapped for the new
        // one. For example, going from 1 to 2 removes the level-1 buff and adds the level-2 buff.
        // A chat line reports the new level, or the loss of the buff at 0.
        int newTeamBuffLevel = GetTeamBuffLevel();
        if(newTeamBuffLevel != m_teamBuffLevel)
        {
            if(RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                HandleTeamBuffChange(m_teamBuffLevel, newTeamBuffLevel);
            }

            m_teamBuffLevel = newTeamBuffLevel;
            if(newTeamBuffLevel > 0)
            {
                CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(2000348, newTeamBuffLevel.ToString()));
            }
            else
            {
                CChatSys.Instance.AddChatSystemChannelInfo(TextData.GetText(2000356));
            }
        }
        // Runs whenever the stored level is non-zero inside the border, including right after a
        // change above. With equal levels, HandleTeamBuffChange removes and re-adds the same buff.
        if(newTeamBuffLevel == m_teamBuffLevel && newTeamBuffLevel != 0 && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            HandleTeamBuffChange(m_teamBuffLevel, newTeamBuffLevel);
        }
    }

    private int GetTeamBuffLevel()
    {
        // Counts other members whose online value is not positive, who are of SCENE type, in the
        // player's scene and flagged safe. The count is taken only when the local player is a safe
        // SCENE member. For example, with three others of whom two match, the result is 2.
        int teamBuffLvl = 0;
        TeammateData playerData = GetTeammateDataByRid(CAccMgr.Instance.RID);
        if(playerData != null && playerData.netData.type == (int)RP_TYPE.SCENE && playerData.netData.isSafe == 1)
        {
            TeammateData tempData;
            for(int i = 0, len = m_teammateList.Count; i < len; i++)
            {
                tempData = m_teammateList[i];
                if(tempData.netData.rid != CAccMgr.Instance.RID && tempData.netData.online <= 0
                   && tempData.netData.type == (int)RP_TYPE.SCENE
                    && tempData.netData.scene_id == playerData.netData.scene_id
                    && tempData.netData.isSafe == 1)
                {
                    teamBuffLvl++;
                }
            }
        }
        return teamBuffLvl;
    }

    public void AddTeamBuff()
    {
        // Adds the buff for the current level to the player without removing any earlier buff.
        int teamBuffLvl = GetTeamBuffLevel();
        CPlayer player = RealTimePVPSys.Instance.m_player;
        if(player != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(GetTeamBuffId(teamBuffLvl), player, BuffCauseType.None);
        }        
    }

    /// <summary>
    /// Takes buff levels, not buff ids, and maps each one to an id. An id of -1 means there is
    /// nothing to remove or add.
    /// </summary>
    public void HandleTeamBuffChange(int befTeamNum, int curTeamNum)
    {
        int befBuffId = GetTeamBuffId(befTeamNum);
        int curBuffId = GetTeamBuffId(curTeamNum);
        CPlayer player = RealTimePVPSys.Instance.m_player;
        if(player != null)
        {
            if(befBuffId != -1)
            {
                CBuffSys.Instance.RemoveBuff(befBuffId, player);
            }
            if(curBuffId != -1)
            {
                CBuffSys.Instance.AddBuffToBuffSys(curBuffId, player, BuffCauseType.None);
            }
        }
    }

    private int GetTeamBuffId(int teamNum)
    {
        // Levels 1 to 3 map to configured buff ids. Any other level, including 0 or 4, gives -1.
        int teamBuffId = -1;
        switch(teamNum)
        {
            case 1:
                teamBuffId = (int)ConstantsData.GetValue(EnumConstants.TeamBuff1Id);
                break;

            case 2:
                teamBuffId = (int)ConstantsData.GetValue(EnumConstants.TeamBuff2Id);
                break;

            case 3:
                teamBuffId = (int)ConstantsData.GetValue(EnumConstants.TeamBuff3Id);
                break;
        }
        return teamBuffId;
    }

    /// <summary>
    /// 获取队伍队长数据
    /// </summary>
    public TeammateData GetTeamLeader()
    {
        // Returns null when no leader is set or when the leader is missing from the member list.
        if(m_teamLeaderRid > 0)
        {
            for(int i = 0, len = m_teammateList.Count; i < len; i++)
            {
                if(m_teammateList[i].netData.rid == m_teamLeaderRid)
                {
                    return m_teammateList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取队伍成员数据
    /// </summary>
    public List<TeammateData> GetTeammatesData()
    {
        // Returns the live list, so callers see later changes and any change they make alters this
        // state.
        return m_teammateList;
    }

    public TeammateData GetTeammateDataByRid(long rid)
    {
        // Returns null when not in a team, even if the list still holds entries.
        if(IsInTeam())
        {
            for(int i = 0, len = m_teammateList.Count; i < len; i++)
            {
                if(m_teammateList[i].netData.rid == rid)
                {
                    return m_teammateList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 是否有队伍
    /// </summary>
    public bool IsInTeam()
    {
        return m_teamId > 0;
    }

    /// <summary>
    /// 玩家是否在队伍中
    /// </summary>
    public bool IsPlayerInTeam(long rid)
    {
        if (IsInTeam() == false)
         return false;
        for(int i = 0, len = m_teammateList.Count; i < len; i++)
        {
            if(m_teammateList[i].netData.rid == rid)
            {
               return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 玩家是否是队长
    /// </summary>
    /// <param name="rid"></param>
    /// <returns></returns>
    public bool IsLeader(long rid)
    {
        // Compares only against the stored leader rid, without checking team membership.
        return rid == m_teamLeaderRid;
    }

    /// <summary>
    /// 删除队员数据
    /// </summary>
    public bool RemoveTeammate(long rid)
    {
        // Removes the first entry with a matching rid and reports whether one was found.
        for(int i = 0, len = m_teammateList.Count; i < len; i++)
        {
            if(m_teammateList[i].netData.rid == rid)
            {
                m_teammateList.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 最近是否刚邀请过玩家
    /// </summary>
    public bool HasInvitePlayerRecently(long rid)
    {
        float expiredTime;
        // An expired entry is removed on lookup, so the dictionary is trimmed lazily.
        if(m_invitedDic.TryGetValue(rid, out expiredTime))
        {
            if(expiredTime < Time.realtimeSinceStartup)
            {
                m_invitedDic.Remove(rid);
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 最近是否刚邀请过队伍
    /// </summary>
    public bool HasInviteTeamRecently(int teamId)
    {
        float expiredTime;
        // Team cooldowns use the negated team id, the same key InviteTeam stores.
        if(m_invitedDic.TryGetValue(-teamId, out expiredTime))
        {
            if(expiredTime < Time.realtimeSinceStartup)
            {
                m_invitedDic.Remove(-teamId);
                return false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 队伍是否满员
    /// </summary>
    public bool IsTeamFull()
    {
        // Full means the member count has reached the configured cap or passed it.
        return m_teammateList.Count >= TeammateNum;
    }

    private Coroutine m_showTeamInviteWindowCo = null;
    /// <summary>
    /// Holds the callback for a deferred leave prompt. A later call replaces it while a single
    /// coroutine waits.
    /// </summary>
    private Action<bool> m_showTeamInviteCB = null;
    public void ShowInvalidTeamAreaTips(Action <bool> okCallBack = null)
    {
        // In a team, the player is asked to leave, and confirming calls LeaveTeam with okCallBack.
        // Outside a team, a plain tip is shown.
        if(IsInTeam())
        {
            // 其他UI未关闭，显示特殊弹窗
            if(HandleErrorWindow.m_isOpen || SceneManager.Instance.IsFish)
            {
                m_showTeamInviteCB = okCallBack;
                if(m_showTeamInviteWindowCo == null)
                {
                    m_showTeamInviteWindowCo = StartCoroutine(DelayShowTeamInviteWindow());    
                }
            }
            else
            {
                HandleErrorWindow.m_contentID = (int)EnumTopErrorWindow.TeamLeaveMap;
                HandleErrorWindow.m_contentStr = TextData.GetText(2000353);
                HandleErrorWindow.m_okCallBack = (p1, p2) =>
                {
                    // The team is checked again on confirm, because it may have ended while the
                    // prompt was open.
                    if(IsInTeam())
                    {
                        LeaveTeam(CAccMgr.Instance.RID, okCallBack);
                    }
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 
                    (int)HandleErrorWindow.EnumState.TOP_MESSAGE_BOX_STATE);
            }
        }
        else
        {
            WindowRoot.ShowTips(2000354);
        }
    }

    IEnumerator DelayShowTeamInviteWindow()
    {
        // Polls every fixed update until the error window is closed and IsFish is false.
        while(HandleErrorWindow.m_isOpen || SceneManager.Instance.IsFish)
        {
            yield return new WaitForFixedUpdate();
        }

        HandleErrorWindow.m_contentID = (int)EnumTopErrorWindow.TeamLeaveMap;
        HandleErrorWindow.m_contentStr = TextData.GetText(2000353);
        HandleErrorWindow.m_okCallBack = (p1, p2) =>
            {
                if(IsInTeam())
                {
                    // The stored callback is taken and cleared, so it runs at most once.
                    Action<bool> tempCB = m_showTeamInviteCB;
                    m_showTeamInviteCB = null;
                    LeaveTeam(CAccMgr.Instance.RID, tempCB);
                }
            };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true,
            (int)HandleErrorWindow.EnumState.TOP_MESSAGE_BOX_STATE);

        // The handle is cleared, so a later deferred prompt can start a new coroutine.
        m_showTeamInviteWindowCo = null;
    }

    private Coroutine m_showReEnterTeamMapWindowCo = null;
    /// <summary>
    /// Ensures the re-enter prompt is offered once per dungeon. ClearTeam, ClearTeamMap and leaving
    /// a dungeon reset it.
    /// </summary>
    public bool m_notifiedReEnterMap = false;
    private void ShowReEnterTeamMapWindow(Action <bool> okCallBack = null)
    {
        if(m_notifiedReEnterMap)
        {
            return;
        }
        if(TeamFubenID <= 0)
        {
            return;
        }

        // The flag is set before the fight check, so being in a dungeon fight also uses up the
        // one-time prompt.
        m_notifiedReEnterMap = true;
        if(RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
        {
            return;
        }

        // 其他UI未关闭，显示特殊弹窗
        if(HandleErrorWindow.m_isOpen || SceneManager.Instance.IsFish)
        {
            if(m_showReEnterTeamMapWindowCo == null)
            {
                m_showReEnterTeamMapWindowCo = StartCoroutine(DelayShowReEnterTeamMapWindow());
            }
        }
        else
        {
            HandleErrorWindow.m_contentID = (int)EnumTopErrorWindow.TeamReBack;
            HandleErrorWindow.m_contentStr = TextData.GetText(2000853);
            // On confirm, the dungeon is started only if the team still has one, using the current
            // dungeon and team ids.
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
                {
                if(TeamFubenID > 0)
                    RealTimeTeamFubenSys.Instance.CheckAndStartTeamFuben(TeamFubenID, TeamID);
                };
            // The countdown length comes from config and is written before the window opens.
            HandleErrorWindow.m_countdown = (int)ConstantsData.GetValue(501969);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true,
                (int)HandleErrorWindow.EnumState.TOP_MESSAGE_BOX_BACK_STATE);
            HandleErrorWindow.m_countdown = (int)ConstantsData.GetValue(501969);
        }
    }

    IEnumerator DelayShowReEnterTeamMapWindow()
    {
        // Waits like the invite prompt does, then fills in and opens the same re-enter window.
        while(HandleErrorWindow.m_isOpen || SceneManager.Instance.IsFish)
        {
            yield return new WaitForFixedUpdate();
        }

        HandleErrorWindow.m_contentID = (int)EnumTopErrorWindow.TeamReBack;
        HandleErrorWindow.m_contentStr = TextData.GetText(2000853);
        HandleErrorWindow.m_okCallBack = (p1, p2) =>
            {
                if(TeamFubenID > 0)
                    RealTimeTeamFubenSys.Instance.CheckAndStartTeamFuben(TeamFubenID, TeamID);
            };
        HandleErrorWindow.m_countdown = (int)ConstantsData.GetValue(501969);

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true,
            (int)HandleErrorWindow.EnumState.TOP_MESSAGE_BOX_BACK_STATE);
        HandleErrorWindow.m_countdown = (int)ConstantsData.GetValue(501969);

        // The handle is cleared so ShowReEnterTeamMapWindow can start a new coroutine later.
        m_showReEnterTeamMapWindowCo = null;
    }

    /// <summary>
    /// 队伍功能是否开启（市内/国战/练功房）
    /// </summary>
    public bool IsInValidTeamArea()
    {
        // False while the card-select or my-team window is open. Otherwise true inside the country
        // border, or outside GameState in the main city or guild territory.
        if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.cardSelect_ui_window))
        {
            return false;
        }

        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.myteam_ui_window))
        {
            return false;
        }

        if(RealTimePVPSys.Instance.CheckIsCountryBorder() || (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GameState
            && (SceneManager.Instance.m_curSceneType == SceneType.MainCity
                || SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)))
        {
            return true;
        }

        return false;
    }

    public string GetMyTeamPurposeStr()
    {
        // An active team dungeon takes precedence over the stored purpose map.
        if (TeamFubenID > 0)
        {
            return GetTeamPurposeStr(TeamFubenID);
        }
        return GetTeamPurposeStr(m_teamPurposeMapID);
    }

    public string GetTeamPurposeStr(int mapID)
    {
        // For example, mapID 7 gives key 1007 and mapID 0 gives key 0. A key missing from the
        // table returns an empty string.
        int teamType = (mapID == 0) ? 0 : 1;
        int purposeKey = teamType * 1000;
        if(teamType == 1)
        {
            purposeKey += mapID;
        }

        string str;
        if(m_teamPurposeStrDic.TryGetValue(purposeKey, out str))
        {
            return str;
        }

        return "";
    }

    /// <summary>
    /// Builds a random detail message and feeds it through the normal push handler to fill the team
    /// with test data.
    /// </summary>
    public void SetTestTeamData()
    {
        ClearTeam();

        int len = NGUITools.RandomRange(0, TeammateNum);
        SCPackage msg = new SCPackage();
        msg.body = new SCPackageBody();
        msg.body.teamDetailInfoPush = new SCTeamDetailInfoPush();
        // A zero size gives tid -1, which follows the handler's clear-team path.
        if(len <= 0)
        {
            tortador.TeamArea teamArea = new tortador.TeamArea();
            teamArea.tid = -1;
            msg.body.teamDetailInfoPush.teamAreas = teamArea;
        }
        else
        {
            tortador.TeamArea teamArea = new tortador.TeamArea();
            teamArea.tid = 100000 + NGUITools.RandomRange(1, 99999);
            teamArea.country = CCountrySys.Instance.m_countryInfo.m_country;
            teamArea.declaration = "hahahaha";
            // The local player becomes the leader and the first member, with live account values.
            teamArea.leader = CAccMgr.Instance.RID;
            TeamMember member = new TeamMember();
            member.name = CAccMgr.Instance.Name;
            member.rid = CAccMgr.Instance.RID;
            member.fight = CombatValue.GetCurrentTotalAttackCombat();
            member.vip = VipSys.Instance.GetVipLv();
            member.online = -1;
            member.level = CAccMgr.Instance.Level;
            member.scene_id = RealTimePVPSys.Instance.CheckIsCountryBorder() ? CCountryBorderPVPSys.Instance.CountryMapID : 0;
            member.avatar = GameRoot.GetGameSystem<CClothesSys>().getCurClothesId();
            teamArea.teamMembers.Add(member);
            for(int i = 2; i <= len; i++)
            {
                member = new TeamMember();
                member.name = "test_" + i;
                // Each index draws from its own band. Index 2 gives 14,000,000 to 15,999,999 and
                // index 3 gives 16,000,000 to 17,999,999, so test rids never overlap.
                member.rid = 10000000 + NGUITools.RandomRange(i * 2000000, (i + 1) * 2000000 - 1);
                member.fight = NGUITools.RandomRange(3000, 3000000);
                member.vip = NGUITools.RandomRange(0, 14);
                member.online = NGUITools.RandomRange(-1, 1);
                member.level = NGUITools.RandomRange(40, 90);
                member.scene_id = RealTimePVPSys.Instance.CheckIsCountryBorder() ? CCountryBorderPVPSys.Instance.CountryMapID : 0;
                switch(NGUITools.RandomRange(1, 4))
                {
                    case 1:
                    {
                        member.avatar = 1101;
                        break;
                    }

                    case 2:
                    {
                        member.avatar = 1102;
                        break;
                    }

                    case 3:
                    {
                        member.avatar = 2101;
                        break;
                    }

                    case 4:
                    {
                        member.avatar = 2102;
                        break;
                    }
                }
                teamArea.teamMembers.Add(member);
            }

            msg.body.teamDetailInfoPush.teamAreas = teamArea;
        }
        // ClearTeam above set the team id to 0, so a positive test tid counts as a new team and
        // the join tips fire.
        OnReceiveTeamDetailInfo(msg, null);
    }
}
