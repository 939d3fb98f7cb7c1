/*
 * Runs the client side of a real-time team dungeon, from the leader's request and the members'
 * votes, through entry and the timed fight, to the reward result. Logic pushes are registered in
 * Init, and fight pushes in RegisterPVPNetPush once the fight connection exists.
 * StartTeamFuBenBaseFunc must run before EnterServeInfoPush, because that handler and most fight
 * logic return early unless m_curFubenMap is set. Elapsed fight time is always local time plus
 * m_fightSvrTimeDelta minus m_fubenStartTime, so the countdown, the ready delay and the result
 * time agree. ResetData clears the per-run state, while per-map run counts survive until Reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// One instance is published through the static Instance in Init; all callbacks read and write the
/// fields below.
/// </summary>
public class RealTimeTeamFubenSys : ISystem
{
    //--------------------static---------------------
    public static RealTimeTeamFubenSys Instance;
    //------------------------------------------------

    //关闭此系统，切记主控此开关
    private bool m_openSystem = true;

    /// <summary>
    /// 关卡数，仅战斗中有效
    /// </summary>
    private int m_pass;
    /// <summary>
    /// 波数，仅战斗中有效
    /// </summary>
    private int m_batch;
    /// <summary>
    /// 目标点ID
    /// </summary>
    private int m_targetLabelID;
    /// <summary>
    /// 当前副本
    /// </summary>
    private TeamMap m_curFubenMap = null;
    /// <summary>
    /// Reward and consumption entries gathered during the run; GetObtainRewardItems merges them in
    /// place and marks m_combinedObtainReward.
    /// </summary>
    private List<BagItem> m_obtainRewardItems = new List<BagItem>();

    /// <summary>
    /// Server-side start time of the fight; 0 means unknown, and GetRemainTimeSec then reports 0
    /// without timing anything.
    /// </summary>
    private int m_fubenStartTime;
    /// <summary>
    /// Set once the countdown first reaches zero, so the result window opens only once and
    /// FinishTeamFubenResultPush skips its own result window.
    /// </summary>
    private bool m_fubenTimeOver;

    //本次副本进入之前的玩家等级
    public int m_playerOldLevel;
    //本次副本进入之前的玩家经验值
    public int m_playerOldExp;

    /// <summary>
    /// Door state keyed by pass and batch, advanced by SetPassAndBatch and caught up by
    /// OpenBeforeDoors.
    /// </summary>
    public RTTeamFuBenDoorMgr m_rtTeamFubenDoorMgr = new RTTeamFuBenDoorMgr();

    /// <summary>
    /// Server time minus local time, recorded on entry; for example, server 1000 and local 995 give
    /// 5, which is added to local time wherever elapsed fight time is computed.
    /// </summary>
    private int m_fightSvrTimeDelta;

    //用于处理客户端请求组队副本CS_LOGIC_CMD_TEAM_PWORLD_START_ASK到服务器回复SC_LOGIC_CMD_TEAM_PWORLD_ASK_INFO之间发生超时的情况，客户端自动取消队长再次请求
    private int m_startAskTimer = -1;
    /// <summary>
    /// Map ID of the leader's pending request; nonzero blocks a repeat request for the same map,
    /// and it is cleared on refusal, failure or timeout.
    /// </summary>
    private int m_askFuBenID;
    //当前队伍是否在等待回复
    public bool m_isQueryedNow = false;

    /// <summary>
    /// Spawn-area doors registered by the scene; their box colliders turn into triggers when the
    /// fight starts and back into solid colliders in CloseSafeDoor.
    /// </summary>
    private List<GameObject> m_safeDoorList = new List<GameObject>();
    /// <summary>
    /// 保存pass对应的TriggerCollider
    /// </summary>
    private Dictionary<int, TriggerCollider> m_triggerDic = new Dictionary<int, TriggerCollider>();

    /// <summary>
    /// 用时
    /// </summary>
    private int m_useTime;

    /// <summary>
    /// Runs already used per map ID, loaded from the team detail push and updated on finish;
    /// GetTeamMapLeftTime subtracts it from the map's allowed count.
    /// </summary>
    private TortaDorDictionary<int, int> m_fubenFightTimeDic = new TortaDorDictionary<int, int>();

    /// <summary>
    /// Guard checked by OpenSafeDoor; InitReadyInfo sets it to false for each new run.
    /// </summary>
    private bool m_openSafeDoor = false;
    /// <summary>
    /// Seconds of ready phase left, counted down by SysUpdate; only positive values are counted.
    /// </summary>
    private float m_readyDelayTime;
    /// <summary>
    /// Whole-second part of m_readyDelayTime as last sent to the UI, so the event fires once per
    /// second change and not once per frame.
    /// </summary>
    private int m_iReadyDelayTimeValue;

    private bool m_combinedObtainReward = false; //是否已经合并掉重复物品

    public bool RTTeamFubenOpen
    {
        get
        {
            return FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Team_Fuben);
        }
    }
    public int Pass
    {
        get
        {
            return m_pass;
        }
    }
    public int Batch
    {
        get
        {
            return m_batch;
        }
    }
    public int TargetLabelID
    {
        get
        {
            return m_targetLabelID;
        }
    }
    public TeamMap CurFightFubenMap
    {
        get
        {
            return m_curFubenMap;
        }
    }
    public int UseTime
    {
        get
        {
            return m_useTime;
        }
    }

    /// <summary>
    /// Instance is assigned before the switch check, so callers can reach the object even when the
    /// system is switched off; only the handler registration is skipped.
    /// </summary>
    public override void Init()
    {
        Instance = this;
        if (m_openSystem == false)
        {
            return;
        }
        RegisterNetPush();
        InitEventHandler();
    }

    public override void Reset()
    {
        // Run counts are cleared here and not in ResetData, so they survive the ResetData call at
        // the start of each run.
        ResetData();
        m_fubenFightTimeDic.Clear();
    }

    public override void SysUpdate()
    {
        UpdateReadyTimeCount();
    }

    /// <summary>
    /// Returns per-run state to its idle values; it is called when a run starts and again on exit.
    /// </summary>
    public void ResetData()
    {
        m_curFubenMap = null;
        m_pass = 0;
        m_batch = 0;
        m_targetLabelID = 0;
        m_fubenStartTime = 0;
        m_fubenTimeOver = false;
        m_askFuBenID = 0;
        m_obtainRewardItems.Clear();
        m_playerOldLevel = 0;
        m_playerOldExp = 0;
        m_triggerDic.Clear();
        m_rtTeamFubenDoorMgr.Clear();
        m_readyDelayTime = 0;
        m_iReadyDelayTimeValue = 0;
        m_isQueryedNow = false;
        m_fightSvrTimeDelta = 0;
        m_useTime = 0;
        // -1 marks "no timer", so only a live timer ID is removed.
        if (m_startAskTimer > 0)
        {
            TimerSys.Instance.RemoveTimerEvt(m_startAskTimer);
            m_startAskTimer = -1;
        }
    }

    void InitEventHandler()
    {
        EventSys.Instance.AddHander((EEventType.RefreshTeamFubenTitle), (evt, p1, p2) =>
        {
            // Progress only moves forward: a non-int or a value at or below the current target is
            // ignored, and an accepted value is also sent on to the server.
            if (p1 is int && (int)p1 > m_targetLabelID)
            {
                RefreshProgressTitleID((int)p1);
                NoticeServerProgressTitleID(TargetLabelID);
            }
        });

        EventSys.Instance.AddHander(EEventType.TeamFubenMonsterCreateSuc, (EEventType eventID, object p1, object p2) =>
        {
            GoalMgrSys.Instance.AddEvent(GoalMessageType.StopPlayerMoveGoals, GoalMgrSys.GetSelfCtrlGoalKey());
        });
    }

    public void RegisterNetPush()
    {
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_TEAM_PWORLD_ASK_LEADER_PUSH, MemberRespondResultPush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_LOGIC_CMD_TEAM_PWORLD_ASK_MEMBER_PUSH, LeaderAskMemberPush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.SC_AREA_CMD_TEAM_PWROLD_FINISHED_PUSH, FinishTeamFubenResultPush);
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TEAM_PWORLD_START_PUSH, StartTeamFubenPush);
    }

    #region PVP相关网络推送的注册
    /// <summary>
    /// Fight-connection handlers go through RealTimePVPSys, separately from the logic pushes
    /// registered in Init.
    /// </summary>
    public void RegisterPVPNetPush()
    {
        if (m_openSystem == false)
            return;
        //怪物表情技
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_TEAM_PWORLD_MONSTER_CHAT_POP, MonsterChatPushPush);
        //关卡波数变化推送
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_TEAM_PWROLD_BATCH_CHANGE, TeamFubenPassAndBatchPush);
        //目标集合点达成数变化推送
        RealTimePVPSys.Instance.RegPvpPush(CS_CMD.SC_AREA_CMD_TEAM_PWORLD_PROGRESS_UPDATE, ProgressTitleChangePush);
    }

    //怪物表情技
    public void MonsterChatPushPush(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.CheckIsTeamFuben() == false)
            return;
        if (null != msg && null != msg.body && null != msg.body.areaTeamPworldMonsterChatPopPush)
        {
            List<MonsterChatPopPushItem> itemList = msg.body.areaTeamPworldMonsterChatPopPush.items;

            // Each item identifies a creature by type, ID and sequence; for those found with AI
            // logic, the chat pop is played.
            for (int i = 0; i < itemList.Count; i++)
            {
                RTObject rtObj = RealTimeMonsterSys.Instance.GetRTCreatureByObjID(
                    (RTObjectMainMgr.RTObjectType)itemList[i].type,
                    new RTObjectID(itemList[i].type, itemList[i].m_id, itemList[i].seq));
                // A creature that is not found on the client is skipped.
                if (rtObj != null && rtObj.m_fightLogic is RTObjectAI)
                {
                    (rtObj.m_fightLogic as RTObjectAI).HandleChatPop();
                }
            }
        }
    }

    //关卡波数变化推送
    public void TeamFubenPassAndBatchPush(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.CheckIsTeamFuben() == false)
            return;
        if (null != msg && null != msg.body && null != msg.body.areaTeamPworldBatchPush)
        {
            // Must run before SetPassAndBatch, because it compares the incoming values with the
            // old m_pass and m_batch to decide which monsters to clear.
            OpenClearMonsterTrigger(msg.body.areaTeamPworldBatchPush.pass, msg.body.areaTeamPworldBatchPush.batch);
            SetPassAndBatch(msg.body.areaTeamPworldBatchPush.pass, msg.body.areaTeamPworldBatchPush.batch);

            GoalMgrSys.Instance.AddEvent(GoalMessageType.StopPlayerMoveGoals, GoalMgrSys.GetSelfCtrlGoalKey());
        }
    }

    #endregion

    void StartTeamFubenPush(SCPackage msg)
    {
        if (null != msg && null != msg.body && null != msg.body.teamPworldStartPush)
        {
            // The push is stored as the team's info, so CheckAndStartTeamFuben can later restart
            // entry from it.
            TeamSys.Instance.m_teamInfo = msg.body.teamPworldStartPush;
            TeamSys.Instance.m_notifiedReEnterMap = true;
            StartTeamFuBenBaseFunc(msg.body.teamPworldStartPush);
        }
    }

    void StartTeamFuBenBaseFunc(SCTeamPworldStarPush teamPworldStartPush)
    {
        // Per-run state is cleared and the safe-door list emptied before the map is resolved and
        // the fight connection opened.
        ResetData();
        InitReadyInfo();
        m_curFubenMap = GetResTeamMap(teamPworldStartPush.pworld_id);
        if (null != m_curFubenMap)
        {
            DataEyeSys.Instance.onEventRTTeamFubenjoin(m_curFubenMap.name);
        }
        CCountryBorderPVPSys.Instance.EnterRealtimeTeamFuben(teamPworldStartPush.ip, teamPworldStartPush.port, teamPworldStartPush.aid);
    }

    public void EnterServeInfoPush(SCPackage msg)
    {
        // Ignored unless StartTeamFuBenBaseFunc has resolved a map for this run.
        if (m_curFubenMap == null)
            return;
        if (null != msg && null != msg.body && null != msg.body.teamPworldServerInfo)
        {
            TortaDorWindowMgr.Instance.ReturnToMainCity();
            m_pass = msg.body.teamPworldServerInfo.pass;
            m_batch = msg.body.teamPworldServerInfo.batch;
            SetFubenStartTime(msg.body.teamPworldServerInfo.start_time);
            m_targetLabelID = msg.body.teamPworldServerInfo.progress;
            // Experience and level are captured at entry, before any fight rewards arrive.
            m_playerOldExp = CAccMgr.Instance.Exp;
            m_playerOldLevel = CAccMgr.Instance.Level;
            // The delta is updated only when the push carries a positive server time; otherwise
            // the last stored value, 0 after ResetData, is kept.
            if (msg.body.areaEnter.stime > 0)
            {
                m_fightSvrTimeDelta = msg.body.areaEnter.stime - TimerSys.Instance.GetCurrentDateTime();
            }
        }
    }

    void FinishTeamFubenResultPush(SCPackage msg)
    {
        if (null != msg && null != msg.body && null != msg.body.areaTeamPworldFinishPush && TeamSys.Instance.m_teamInfo != null)
        {
            int pworldID = TeamSys.Instance.m_teamInfo.pworld_id;
            // The key is made to exist first, then overwritten with the server's count, so the
            // final value is always the pushed pworld_times.
            if (pworldID > 0)
            {
                if (false == m_fubenFightTimeDic.ContainsKey(pworldID))
                {
                    m_fubenFightTimeDic.Add(pworldID, 1);
                }
                m_fubenFightTimeDic[pworldID] = msg.body.areaTeamPworldFinishPush.pworld_times;
            }
        }
        // Team-map state and the team UI refresh are handled even outside the dungeon; the reward
        // part below needs the team fuben to be active.
        TeamSys.Instance.ClearTeamMap();

        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshTeam, false);

        if (RealTimePVPSys.Instance.CheckIsTeamFuben() == false)
            return;
        EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, null);

        if (null != msg && null != msg.body && null != msg.body.bagDataRsp)
        {
            AddObtainRewardItems(msg.body.bagDataRsp.items);
            if (m_fubenTimeOver == false)
            {
                // Elapsed seconds on the server clock; for example, local 2000, delta 5 and start
                // 1700 give 305.
                m_useTime = TimerSys.Instance.GetCurrentDateTime() + m_fightSvrTimeDelta - m_fubenStartTime;
                TeamSys.Instance.ClearTeamMap();
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 0, "teamMap_result_ui_window");
            }
        }
    }

    void LeaderAskMemberPush(SCPackage msg)
    {
        if (null != msg && null != msg.body && null != msg.body.teamPworldAskMemberPush)
        {
            // Only a player inside the safe area is asked; anyone else is told so and a refusal is
            // sent at once.
            if (CheckSelfIsInSafeArea() == true)
            {
                TeamMap teamFuBenMap = GetResTeamMap(msg.body.teamPworldAskMemberPush.pworld_id);
                if (null != teamFuBenMap)
                {
                    m_isQueryedNow = true;
                    
                    HandleErrorWindow.CheckResetData(false);
                    HandleErrorWindow.m_contentID = -10;
                    // The confirmation dialog is set up through HandleErrorWindow's static fields,
                    // with yes and no callbacks that clear the waiting flag and send agree or
                    // refuse for this map ID.
                    HandleErrorWindow.m_contentStr = TextData.GetText(2001005, new string[1] { teamFuBenMap.name });
                    HandleErrorWindow.m_okCallBack = (p1, p2) =>
                    {             
                        m_isQueryedNow = false;
                        TeamerAgreeReq(true, teamFuBenMap.ID);
                    };
                    HandleErrorWindow.m_noCallBack = (p1, p2) =>
                    {
                        m_isQueryedNow = false;
                        TeamerAgreeReq(false, teamFuBenMap.ID);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false, 0, "");
                    };
                    HandleErrorWindow.m_countdown = 15;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 112);
                }
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(2001006));
                TeamerAgreeReq(false, msg.body.teamPworldAskMemberPush.pworld_id);
            }
        }
    }

    void MemberRespondResultPush(SCPackage msg)
    {
        // Votes are ignored once a run has started.
        if (m_curFubenMap != null)
            return;
        if (null != msg && null != msg.body && null != msg.body.teamPworldAskLeaderPush)
        {
            bool isOK = true;
            string noNames = "";
            SCTeamPworldAskLeaderPush teamPworldAskLeader = msg.body.teamPworldAskLeaderPush;
            // Action 1 counts as agreement and any other value as refusal; refusers' names are
            // joined with trailing spaces, for example "B C ".
            for (int i = 0; i < teamPworldAskLeader.items.Count; i++)
            {
                bool isAgree = teamPworldAskLeader.items[i].action == 1 ? true : false;
                isOK &= isAgree;
                if (isAgree == false)
                {
                    noNames += teamPworldAskLeader.items[i].name + " ";
                }
            }
            if (isOK == false)
            {
                // On any refusal the pending map ID is cleared so the leader may ask for the same
                // map again.
                m_askFuBenID = 0;
                WindowRoot.ShowTips(TextData.GetText(2001011, new string[1] { noNames }));
            }
        }
    }

    void ProgressTitleChangePush(SCPackage msg)
    {
        if (RealTimePVPSys.Instance.CheckIsTeamFuben() == false)
            return;
        if (null != msg && null != msg.body && null != msg.body.areaTeamPworldProgressUpdate)
        {
            RefreshProgressTitleID(msg.body.areaTeamPworldProgressUpdate.progress);
        }
    }

    #region 发起队伍地图
    /// <summary>
    /// Only a leader with no stored team info may open a request; it is blocked when the team has
    /// fewer members than the map's playerNum or the leader is outside the safe area. Anyone else
    /// with stored team info re-enters through StartTeamFuBenBaseFunc.
    /// </summary>
    public void CheckAndStartTeamFuben(int fubenID, int teamID)
    {
        TeammateData teamLeaderData = TeamSys.Instance.GetTeamLeader();
        if (teamLeaderData != null && teamLeaderData.netData != null && teamLeaderData.netData.rid == CAccMgr.Instance.RID && TeamSys.Instance.m_teamInfo == null)
        {
            TeamMap map = ResourceSys.Instance.GetEntry<ResTeamMapList>(fubenID) as TeamMap;
            if (map != null && TeamSys.Instance.GetTeammatesData().Count < map.playerNum)
            {
                WindowRoot.ShowTips(2001004);
                return;
            }
            if (CheckSelfIsInSafeArea() == true)
            {
                LeaderOpenFuben(fubenID, teamID);
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(2001006));
            }
        }
        else
        {
            if (TeamSys.Instance.m_teamInfo != null)
                StartTeamFuBenBaseFunc(TeamSys.Instance.m_teamInfo);
        }
    }

    /// <summary>
    /// Finds the local player's entry by RID and returns true when its isSafe is 0; a player not
    /// found in the team gives false.
    /// </summary>
    public bool CheckSelfIsInSafeArea()
    {
        List<TeammateData> teamDatas = TeamSys.Instance.GetTeammatesData();
        for (int i = 0; i < teamDatas.Count; i++)
        {
            if (teamDatas[i].netData.rid == CAccMgr.Instance.RID)
            {
                return teamDatas[i].netData.isSafe == 0;
            }
        }
        return false;
    }

    void LeaderOpenFuben(int fubenID, int teamID)
    {
        // Asking again for the map already pending shows a tip and sends nothing.
        if (m_askFuBenID != fubenID)
        {
            TeamSys.Instance.GetTeammatesData();

            m_askFuBenID = fubenID;
            AskTeamerAgreeReq(fubenID);
        }
        else
        {
            WindowRoot.ShowTips(TextData.GetText(2001014));
        }
    }

    void AskTeamerAgreeReq(int fubenID)
    {
        // Waiting is marked before sending; on request failure the state is cleared only while the
        // timeout timer is live, and that timer is removed too.
        m_isQueryedNow = true;
        CSPackageBody body = new CSPackageBody();
        body.teamPworldStartAskReq = new CSTeamPworldStartAskReq();
        body.teamPworldStartAskReq.pworld_id = fubenID;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PWORLD_START_ASK, body, msg =>
        {

        }, () =>
        {
            if (m_startAskTimer > 0)
            {
                TimerSys.Instance.RemoveTimerEvt(m_startAskTimer);
                m_startAskTimer = -1;
                m_askFuBenID = 0;
                m_isQueryedNow = false;
            }
        });

        // After the 15f left time, if the request is still pending, the leader sends an ASK_INFO
        // request for the map, and the pending state is then cleared whether or not that ran.
        m_startAskTimer = TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            if (m_askFuBenID != 0 && m_isQueryedNow == true)
            {
                LeaderInitiativeAskTeamerRsp(m_askFuBenID);
            }
            m_askFuBenID = 0;
            m_isQueryedNow = false;
            m_startAskTimer = -1;
        }, 15f);
    }

    void TeamerAgreeReq(bool isAgree, int fubenID)
    {
        CSPackageBody body = new CSPackageBody();
        body.teamPworldAskReactReq = new CSTeamPworldAskReactReq();
        // Agreement is sent as action 1 and refusal as 2, matching the values read in
        // MemberRespondResultPush.
        body.teamPworldAskReactReq.action = isAgree == true ? 1 : 2;
        body.teamPworldAskReactReq.pworld_id = fubenID;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PWORLD_ASK_REACT, body, msg =>
        {

        }, () =>
        {

        });
    }

    void LeaderInitiativeAskTeamerRsp(int fubenID)
    {
        CSPackageBody body = new CSPackageBody();
        body.teamPworldAskInfoReq = new CSTeamPworldAskInfoReq();
        body.teamPworldAskInfoReq.pworld_id = fubenID;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TEAM_PWORLD_ASK_INFO, body, msg =>
        {

        }, () =>
        {

        });
    }

    #endregion
    #region 通知Server变量变化
    /// <summary>
    /// Sent over the fight connection through RealTimePVPSys, not the logic connection; replies and
    /// failures are ignored.
    /// </summary>
    public void NoticeServerTriggerPass(int pass)
    {
        CSPackageBody body = new CSPackageBody();
        body.areaTeamPworldTrigger = new CSAreaTeamPworldTrigger();
        body.areaTeamPworldTrigger.pass = pass;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_TEAM_PWROLD_TRIGGER, body, msg =>
        {

        }, failMsg =>
        {

        }, null, false);
    }
    public void NoticeServerProgressTitleID(int targetLabelID)
    {
        CSPackageBody body = new CSPackageBody();
        body.areaTeamPworldProgress = new CSAreaTeamPworldProgress();
        body.areaTeamPworldProgress.progress = targetLabelID;
        RealTimePVPSys.Instance.SendMsgToPVPSrv(CS_CMD.CS_AREA_CMD_TEAM_PWROLD_PROGRESS, body, msg =>
        {

        }, failMsg =>
        {

        }, null, false);
    }
    #endregion

    #region 玩家场景准备战斗阶段
    void InitReadyInfo()
    {
        m_safeDoorList.Clear();
        m_openSafeDoor = false;
    }
    /// <summary>
    /// 场景中出生点创建安全门时添加
    /// </summary>
    /// <param name="doorGB"></param>
    public void AddSafeDoor(GameObject doorGB)
    {
        if (RealTimePVPSys.Instance.CheckIsTeamFuben() == false)
        {
            return;
        }
        m_safeDoorList.Add(doorGB);
    }
    /// <summary>
    /// 副本战开始时去掉安全门的碰撞器
    /// </summary>
    void OpenSafeDoor()
    {
        // Making colliders triggers lets players pass through while the door objects stay in the
        // scene; the "particle" child is hidden as well.
        if (RealTimePVPSys.Instance.CheckIsTeamFuben() == false || m_openSafeDoor)
            return;
        for (int i = 0; i < m_safeDoorList.Count; i++)
        {
            if (m_safeDoorList[i] != null)
            {
                BoxCollider[] cdArray = m_safeDoorList[i].GetComponents<BoxCollider>();
                for (int j = 0; j < cdArray.Length; j++)
                {
                    cdArray[j].isTrigger = true;
                }

                Transform trans = TortaDorUITools.GetTrans(m_safeDoorList[i].transform, "particle");
                if (trans != null)
                {
                    TortaDorUITools.SetActive(trans, false);
                }
            }
        }
    }
    /// <summary>
    /// 副本战结束时恢复安全门的碰撞器
    /// </summary>
    public void CloseSafeDoor()
    {
        if (RealTimePVPSys.Instance.CheckIsTeamFuben() == false)
            return;
        for (int i = 0; i < m_safeDoorList.Count; i++)
        {
            // Reverses OpenSafeDoor for every stored door: colliders become solid again and the
            // "particle" child is shown.
            BoxCollider[] cdArray = m_safeDoorList[i].GetComponents<BoxCollider>();
            for (int j = 0; j < cdArray.Length; j++)
            {
                cdArray[j].isTrigger = false;
            }

            Transform trans = TortaDorUITools.GetTrans(m_safeDoorList[i].transform, "particle");
            if (trans != null)
            {
                TortaDorUITools.SetActive(trans, true);
            }

        }
    }

    /// <summary>
    /// Ends the ready phase: doors open and the player is no longer safe, earlier doors catch up to
    /// the current pass and batch, and SetPassAndBatch re-applies those values, so no enable event
    /// fires but the current door opens.
    /// </summary>
    void SetSelfReadyToFight()
    {
        CRTPVPPlayerData self = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
        OpenSafeDoor();
        self.SetSafe(false, 0);
        m_rtTeamFubenDoorMgr.OpenBeforeDoors(m_pass, m_batch);
        SetPassAndBatch(m_pass, m_batch);
    }

    void UpdateReadyTimeCount()
    {
        // Counts down only while positive; reaching zero or below sends 0 to the UI once and calls
        // SetSelfReadyToFight, and after that the timer stays inactive.
        if (m_readyDelayTime > 0f)
        {
            m_readyDelayTime -= Time.deltaTime;
            if (m_readyDelayTime <= 0f)
            {
                m_iReadyDelayTimeValue = 0;
                SetSelfReadyToFight();
                EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateRTTeamFubenReadyTime, m_iReadyDelayTimeValue);
            }
            else
            {
                // Truncation shows 5.7 as 5, and the UI event is sent only when this whole number
                // changes.
                int readyTimeV = (int)m_readyDelayTime;
                if (m_iReadyDelayTimeValue != readyTimeV)
                {
                    m_iReadyDelayTimeValue = readyTimeV;
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateRTTeamFubenReadyTime, m_iReadyDelayTimeValue);
                }
            }
        }
    }

    public void RegisterReadyTimer()
    {
        // Elapsed fight time is subtracted from the configured ready length, so a player who joins
        // late waits only for what is left; for example, a length of 10 with 4 elapsed leaves 6,
        // while 12 elapsed leaves -2 and the fight starts at once.
        if (m_curFubenMap == null)
        {
            return;
        }
        // This uses local time plus the server delta, like the remaining-time calculation.
        int delayTime = TimerSys.Instance.GetCurrentDateTime() + m_fightSvrTimeDelta - m_fubenStartTime;

        m_readyDelayTime = (int)ConstantsData.GetValue(501969) - delayTime;
        if (m_readyDelayTime > 0f)
        {
            CRTPVPPlayerData self = RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID);
            if (self != null)
            {
                // The player is marked safe while the countdown runs; UpdateReadyTimeCount ends it
                // through SetSelfReadyToFight.
                self.SetSafe(true, 0);
            }
        }
        else
        {
            SetSelfReadyToFight();
        }
    }

    #endregion

    #region 退出副本
    public void ExitFuben()
    {
        // The error-time window is closed only when it currently shows the alive window, so other
        // uses of that window are left alone.
        if (HandleTimeErrorWindow.m_curWindowName == "RTTeamFubenAliveWindow")
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_time_ui_window, false, 0, "");
        }
        RealTimePVPSys.Instance.CloseConnect();
        EventSys.Instance.AddEventNow(EEventType.PlayerStopAutoGoal, false);
        ResetData();
        CCountryBorderPVPSys.Instance.CountryMapID = 0;
        SceneManager.Instance.ReturnLastScene();
    }

    public void SetFubenStartTime(int startTime)
    {
        m_fubenStartTime = startTime;
        m_fubenTimeOver = false;
    }

    /// <summary>
    /// Remaining seconds are the map's limitTime minus elapsed server time; for example, 600 -
    /// (1000 + 5 - 700) gives 295. The first call that finds no time left also opens the result
    /// window and sets m_fubenTimeOver, and values are clamped at 0.
    /// </summary>
    public int GetRemainTimeSec()
    {
        int leftTime = 0;
        if (m_curFubenMap != null && m_fubenStartTime > 0)
        {
            leftTime = m_curFubenMap.limitTime - (TimerSys.Instance.GetCurrentDateTime() + m_fightSvrTimeDelta - m_fubenStartTime);
            if (leftTime < 0)
            {
                leftTime = 0;
                if (m_fubenTimeOver == false)
                {
                    m_fubenTimeOver = true;

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, RessType.RT_FightWindow, true, 1, "teamMap_result_ui_window");
                }
            }
        }
        return leftTime;
    }
    #endregion

    /// <summary>
    /// A new pass clears every batch of the old pass; a new batch within the same pass clears only
    /// the old batch; unchanged values clear nothing.
    /// </summary>
    void OpenClearMonsterTrigger(int pass, int batch)
    {
        if (m_pass != pass)
        {
            EventSys.Instance.AddEvent(EEventType.ClearAllBatchMonster, m_pass);
        }
        else if(m_batch != batch)
        {
            EventSys.Instance.AddEvent(EEventType.TriggerClearBatchMonster, m_pass, m_batch);
        }
    }

    void SetPassAndBatch(int pass,int batch)
    {
        //当前关卡波数变化才通知trigger可以创建怪物
        if (m_pass != pass || m_batch != batch)
        {
            EventSys.Instance.AddEvent(EEventType.SceneTriggerEnableTriggerCollider, pass, batch);
        }
        m_pass = pass;
        m_batch = batch;
        m_rtTeamFubenDoorMgr.OpenDoor(m_pass, m_batch);
    }

    public void AddObtainRewardItems(List<BagItem> items)
    {
        // Items are kept only during a run, and the combined flag is reset so the next read merges
        // again.
        if (CurFightFubenMap != null)
        {
            m_obtainRewardItems.AddRange(items);
            m_combinedObtainReward = false;
        }
    }

    public List<BagItem> GetObtainRewardItems()
    {
        // Merging is done once per batch of additions: entries with source EBIFS_Create are
        // grouped by id as obtained and all others as consumed. Later amounts are added to the
        // first entry held for the id, so two obtained entries of id 7 with 2 and 3 leave one
        // entry of 5.
        if (false == m_combinedObtainReward)
        {
            Dictionary<int, BagItem> obtainTempItems = new Dictionary<int, BagItem>();
            Dictionary<int, BagItem> useTempItems = new Dictionary<int, BagItem>();
            BagItem tempItem;
            for (int i = 0, dataCount = m_obtainRewardItems.Count; i < dataCount; i++)
            {
                BagItem item = m_obtainRewardItems[i];
                if (item.source == (int)EBagItemFromSource.EBIFS_Create)
                {
                    if (obtainTempItems.TryGetValue(item.id, out tempItem))
                    {
                        tempItem.num += item.num;
                    }
                    else
                    {
                        obtainTempItems.Add(item.id, item);
                    }
                }
                else
                {
                    if (useTempItems.TryGetValue(item.id, out tempItem))
                    {
                        tempItem.num += item.num;
                    }
                    else
                    {
                        useTempItems.Add(item.id, item);
                    }
                }
            }
            m_obtainRewardItems.Clear();
            // Consumed items come first, then obtained ones; repeated calls return this same list
            // without re-merging.
            m_obtainRewardItems.AddRange(useTempItems.Values);  //消耗的排在前面
            m_obtainRewardItems.AddRange(obtainTempItems.Values);   //获得的排在后面
            m_combinedObtainReward = true;
        }

        return m_obtainRewardItems;
    }

    void RefreshProgressTitleID(int progressID)
    {
        // The UI event is sent only when the target actually changes.
        if (m_targetLabelID != progressID)
        {
            m_targetLabelID = progressID;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateRTTeamFubenProgress, m_targetLabelID);
        }
    }

    /// <summary>
    /// Keeps one trigger per pass; registering the same pass again replaces the earlier trigger.
    /// </summary>
    public void AddTrigger(int pass, TriggerCollider triggerCollider)
    {
        if (false == m_triggerDic.ContainsKey(pass))
        {
            m_triggerDic.Add(pass, triggerCollider);
        }
        else
        {
            m_triggerDic[pass] = triggerCollider;
        }
    }

    public TriggerCollider GetTriggerCollider(int pass)
    {
        if (m_triggerDic.ContainsKey(pass))
        {
            return m_triggerDic[pass];
        }
        return null;
    }

    /// <summary>
    /// Looks up the trigger stored under the current m_pass and returns null when none is stored.
    /// </summary>
    public TriggerCollider CheckNextTriggerExist()
    {
        int nextPass = m_pass;
        if (m_triggerDic.ContainsKey(nextPass))
        {
            return m_triggerDic[nextPass];
        }
        return null;
    }

    /// <summary>
    /// 检查是否还处于正在请求和等待回复的状态
    /// </summary>
    public void CheckQueryState()
    {
        // Clears a pending wait and closes the confirmation window; if nothing is pending, it does
        // nothing.
        if (m_isQueryedNow == true)
        {
            m_isQueryedNow = false;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false, 0, "");
        }
    }

    public void InitFubenFightUseTimeDic(SCPackage msg)
    {
        if (null != msg && null != msg.body && null != msg.body.teamDetailInfoPush)
        {
            // The table is rebuilt from the team detail push, so counts from before are dropped.
            m_fubenFightTimeDic.Clear();
            List<TeamPworldTimes> pworldTimes = msg.body.teamDetailInfoPush.pworld_times;
            for (int i = 0; i < pworldTimes.Count; i++)
            {
                m_fubenFightTimeDic.Add(pworldTimes[i].pworld_id, pworldTimes[i].times);
            }
        }
    }

    public void AddFubenFightUseTime()
    {
        // Counts one more run for the team's current map, starting at 1 for a map not yet seen;
        // map IDs of 0 or below are skipped.
        if (null != TeamSys.Instance.m_teamInfo)
        {
            int pworldID = TeamSys.Instance.m_teamInfo.pworld_id;
            if (pworldID > 0)
            {
                if (true == m_fubenFightTimeDic.ContainsKey(pworldID))
                {
                    m_fubenFightTimeDic[pworldID]++;
                }
                else
                {
                    m_fubenFightTimeDic.Add(pworldID, 1);
                }
            }
        }
    }

    /// <summary>
    /// Runs left equal the map's mapCount minus runs used, clamped at 0; for example, 3 allowed and
    /// 1 used give 2, 5 used give 0, and an unknown map gives 0.
    /// </summary>
    public int GetTeamMapLeftTime(int fubenID)
    {
        int leftTime = 0;
        TeamMap resTeam = GetResTeamMap(fubenID);
        if (resTeam != null)
        {
            if (m_fubenFightTimeDic.ContainsKey(fubenID))
            {
                leftTime = resTeam.mapCount - m_fubenFightTimeDic[fubenID];
            }
            else
            {
                leftTime = resTeam.mapCount;
            }
        }
        if (leftTime < 0)
        {
            return 0;
        }
        return leftTime;
    }
    #region 重连

    /// <summary>
    /// After a reconnect, pass and batch are re-applied, all earlier doors are opened and the
    /// progress target is refreshed from the server snapshot.
    /// </summary>
    public void NetReconnectSet(SCPackage msg)
    {
        if (true == RealTimePVPSys.Instance.CheckIsTeamFuben() && null != msg && null != msg.body && null != msg.body.teamPworldServerInfo)
        {
            SetPassAndBatch(msg.body.teamPworldServerInfo.pass, msg.body.teamPworldServerInfo.batch);
            m_rtTeamFubenDoorMgr.OpenBeforeDoors(m_pass, m_batch);

            RefreshProgressTitleID(msg.body.teamPworldServerInfo.progress);
        }
    }

    #endregion

    /// <summary>
    /// Monster layout entries are keyed by map ID, pass, batch and monster sort together.
    /// </summary>
    public static ResTeamMapFile GetResTeamMapFile(int id, int pass, int batch, int monsterSort)
    {
        return (ResTeamMapFile)ResourceSys.Instance.GetEntry<ResTeamMapFileList>(new ResTeamMapFileID(id, pass, batch, monsterSort));
    }

    public static TeamMap GetResTeamMap(int id)
    {
        return (ResourceSys.Instance.GetEntry<ResTeamMapList>(id)) as TeamMap;
    }

    public static ResTeamMapTitle GetResTeamMapTitle(int id)
    {
        return (ResourceSys.Instance.GetEntry<ResTeamMapTitleList>(id)) as ResTeamMapTitle;
    }
}
