/*
 * Builds guild requests for the server and handles some of their replies, storing results in the
 * shared m_data and in fields of this class, raising events and refreshing windows. Most Send and
 * Pull methods create a CSPackageBody, fill at most one request field, and pass it with a command
 * code and the caller's callback to CNetSys.SendNetMsg or WindowRoot.SendNetRequest. A few methods
 * wrap the caller's callback so that shared state is updated before the caller runs. The peach
 * party flow chains two requests: a status pull, then an eat-times pull. The Show methods open a
 * window, wire its delegates in the load callback, and fill it from cached data or a fresh pull.
 */
using tortador;
using System.Collections.Generic;
using UnityEngine;

public partial class GuildSys : ISystem
{
    #region add exp valid

    /// <summary>
    /// Merges the received entries into m_data.m_addExpValid, keyed by source. Keys missing from
    /// the reply are kept, and a repeated source keeps the last entry. Example: stored {1:A} plus a
    /// reply of [1:B, 2:C, 2:D] gives {1:B, 2:D}.
    /// </summary>
    public void OnReqGuildAddExpValid(SCPackage msg)
    {
        // If any layer of the reply is missing, the dictionary is left untouched. An empty valids
        // list also changes nothing.
        if (msg == null || msg.body == null || msg.body.guildAddexpvalidRsp == null || msg.body.guildAddexpvalidRsp.valids == null)
        {
            return;
        }

        // The dictionary is created on first use, so callers elsewhere may find it null before any
        // reply has arrived.
        if (m_data.m_addExpValid == null)
        {
            m_data.m_addExpValid = new Dictionary<int, AddExpValid>();
        }
        for (int i = 0; i < msg.body.guildAddexpvalidRsp.valids.Count; i++)
        {
            var valid = msg.body.guildAddexpvalidRsp.valids[i];
            AddExpValid data = null;
            // Both branches store the received entry, so after the loop each source maps to its
            // latest value.
            if (m_data.m_addExpValid.TryGetValue(valid.source, out data))
            {
                m_data.m_addExpValid[valid.source] = valid;
            }
            else
            {
                m_data.m_addExpValid.Add(valid.source, valid);
            }
        }
    }

    #endregion
    #region send
    /// <summary>
    /// Sends an empty body. The reply goes only to onPulled, and nothing here stores it.
    /// </summary>
    private void PullGuildID(NetMsgCallBack onPulled = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_MINE_INFO, body, onPulled, OnPullGuildIDFailed);
    }

    /// <summary>
    /// Does nothing on failure, so a caller relying on onPulled gets no call when the request
    /// fails.
    /// </summary>
    private void OnPullGuildIDFailed()
    {

    }

    /// <summary>
    /// Requests a page of the guild list starting at off, asking for pullGuildNum entries.
    /// </summary>
    private void PullGuildList(int off, NetMsgCallBack onPulled = null, int pullGuildNum = 10)
    {
        // Returns without sending and without calling onPulled once the offset reaches
        // m_maxPullGuildNum. Example: with a cap of 50, off=50 sends nothing.
        if (off >= m_maxPullGuildNum)
        {
            return;
        }

        // A negative offset is clamped, so off=-5 with num=10 asks for entries from 0.
        if (off < 0)
        {
            off = 0;
        }

        var body = new CSPackageBody();
        body.guildListReq = new CSGuildListReq();
        body.guildListReq.off = off;
        body.guildListReq.num = pullGuildNum;
        // Unlike most requests here, this one passes two extra flags and a CNetSendOption built
        // from -1, true and 8000; CNetSys defines their meaning.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_LIST, body, onPulled, OnPullGuildListFailed,true,false,new CNetSendOption(-1 , true ,8000 ));
    }

    private void OnPullGuildListFailed()
    {

    }

    private void PullGuildInfo(NetMsgCallBack onPulled = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_INFO, body, onPulled, OnPullGuildInfoFailed);
    }

    private void OnPullGuildInfoFailed()
    {

    }

    private void SendJoinGuild(int gID, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildApplyReq = new CSGuildApplyReq();
        body.guildApplyReq.gid = gID;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_APPLY, body, onSend, OnSendJoinGuildFailed);
    }

    private void OnSendJoinGuildFailed()
    {

    }

    private void SendOneKeyJoinGuild(NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ONE_KEY_ADD, body, onSend, OnOneKeyJoinGuildFailed);
    }

    private void OnOneKeyJoinGuildFailed()
    {

    }

    private void SendSearchGuild(string name, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildSearchReq = new CSGuildSearchReq();
        body.guildSearchReq.name = name;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_SEARCH, body, onSend, OnSearchGuildFailed);
    }

    private void OnSearchGuildFailed()
    {

    }

    /// <summary>
    /// The type argument goes into the cost field, and opt is 1 for a new guild and 2 otherwise.
    /// </summary>
    private void SendCreateGuild(string name , int type , bool createNew , NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildCreateReq = new CSGuildCreateReq();
        body.guildCreateReq.cost = type;
        body.guildCreateReq.name = name;
        body.guildCreateReq.opt = createNew ? 1 : 2;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_CREATE, body, onSend, OnCreateGuildFailed);
    }

    private void OnCreateGuildFailed()
    {

    }

    private void SendPreviewGuild(int guildID, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildPreviewReq = new CSGuildPreviewReq();
        body.guildPreviewReq.gid = guildID;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PREVIEW, body, onSend, OnPreviewGuildFailed);
    }

    private void OnPreviewGuildFailed()
    {

    }

    /// <summary>
    /// The mapping is the reverse of the one in SendCreateGuild: saveGuild sends opt 2 and false
    /// sends 1.
    /// </summary>
    public void SendDisbandGuild(bool saveGuild , NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildDissolveReq = new CSGuildDissolveReq();
        body.guildDissolveReq.opt = saveGuild ? 2 : 1;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE, body, onSend, OnDisbandGuildFailed);
    }

    private void OnDisbandGuildFailed()
    {

    }

    private void PullGuildMembers(NetMsgCallBack onPulled = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_MEMBERS, body, onPulled, OnPullGuildMembersFailed);
    }

    private void OnPullGuildMembersFailed()
    {

    }

    /// <summary>
    /// Wraps onPulled. The applicants list from the reply replaces m_data.m_guildApplicants, then
    /// the event is raised and the red point is rechecked, all before the caller's callback, so the
    /// caller sees the new list.
    /// </summary>
    private void PullGuildApprovals(NetMsgCallBack onPulled = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANTS, body, msg =>
            {
                m_data.m_guildApplicants = msg.body.guildApplicantsRsp.applicants;
                EventSys.Instance.AddEvent(EEventType.Guild_PullGuildApproval , null , null);
                CheckCanApplyRedPoint();
                if (onPulled != null)
                {
                    onPulled.Invoke(msg);
                }
            }
            , OnPullGuildMembersFailed);
    }

    private void OnPullGuildApprovalsFailed()
    {

    }

    /// <summary>
    /// audit is 0 for auto join and 1 otherwise. ShowRecruitGuildWindow reads audit == 0 back as
    /// auto join, so the two must stay consistent.
    /// </summary>
    private void SendSetRecruitCondition(int combatValue , bool autoJoin , NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildSetAddConditionReq = new CSGuildSetAddConditionReq();
        body.guildSetAddConditionReq.fight = combatValue;
        body.guildSetAddConditionReq.audit = autoJoin ? 0 : 1;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_SET_ADD_CONDITION, body, onSend, OnSendSetRecruitConditionFailed);
    }

    private void OnSendSetRecruitConditionFailed()
    {

    }

    private void SendRecruit(NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_RECRUIT, body, onSend, OnSendRecruitFailed);
    }

    private void OnSendRecruitFailed()
    {

    }

    private void SendOneKeyReject( NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_REJECT_ALL, body, onSend, OnSendOneKeyRejectFailed);
    }

    private void OnSendOneKeyRejectFailed()
    {

    }

    private void PullGuildLog(NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_READ_LOG, body, onSend, OnPullGuildLogFailed);
    }

    private void OnPullGuildLogFailed()
    {

    }

    private void SendGuildAnnounce(string announce, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildSetNoticeReq = new CSGuildSetNoticeReq();
        body.guildSetNoticeReq.notice = announce;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_SET_NOTICE, body, onSend, OnSendGuildAnnouceFailed);
    }

    private void OnSendGuildAnnouceFailed()
    {

    }

    private void SendApprovalApply(int id, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildAcceptReq = new CSGuildAcceptReq();
        body.guildAcceptReq.rid = id;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ACCEPT, body, onSend, OnSendGuildAnnouceFailed);
    }

    private void OnSendApprovalApplyFailed()
    {

    }

    public void SendQuitGuild(NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_QUIT, body, onSend, OnSendQuitGuildFailed);
    }

    private void OnSendQuitGuildFailed()
    {

    }

    private void SendTransfer(int rid, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildTransferReq = new CSGuildTransferReq();
        body.guildTransferReq.rid = rid;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_TRANSFER, body, onSend, OnSendTransferFailed);
    }

    private void OnSendTransferFailed()
    {

    }

    private void SendPromot(int rid , int job , NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildPromoteReq = new CSGuildPromoteReq();
        body.guildPromoteReq.rid = rid;
        body.guildPromoteReq.job = job;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PROMOT, body, onSend, OnSendPromotFailed);
    }

    private void OnSendPromotFailed()
    {

    }

    private void SendKickOut(int rid, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildKickMemberReq = new CSGuildKickMemberReq();
        body.guildKickMemberReq.rid = rid;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_KICK_MEMBER, body, onSend, OnSendKickOutFailed);
    }

    private void OnSendKickOutFailed()
    {

    }

    private void PullAppliedGuildInfo(int gid, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildApplyInfoReq = new CSGuildApplyInfoReq();
        body.guildApplyInfoReq.gid = gid;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_APPLY_INFO, body, onSend, OnPullAppliedGuildInfoFailed);
    }

    private void OnPullAppliedGuildInfoFailed()
    {

    }

    /// <summary>
    /// isPupop is passed as the last SendNetMsg argument, after two false flags and a null option.
    /// </summary>
    private void PullTreasureTowerInfo(NetMsgCallBack onSend = null , bool isPupop = false)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_DICE_DATA, body, onSend, OnPullTreasureTowerFailed , false , false , null , isPupop);
    }

    private void OnPullTreasureTowerFailed()
    {

    }

    private void SendRollDice(NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_DICE_START, body, onSend, OnSendRollDiceFailed);
    }

    /// <summary>
    /// Unlike the other failure handlers here, this one has an effect: it clears
    /// PackSys.m_isNeedDelayRefresh after a failed roll.
    /// </summary>
    private void OnSendRollDiceFailed()
    {
        PackSys.CreateInstance().m_isNeedDelayRefresh = false;
    }

    private void SendGetTreasureTowerFloorReward(int floor, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildDicegetrewardReq = new CSGuildDicegetrewardReq();
        body.guildDicegetrewardReq.layer = floor;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_DICE_GET_REWARD, body, onSend, OnSendGetTreasureTowerFloorRewardFailed);
    }

    private void OnSendGetTreasureTowerFloorRewardFailed()
    {

    }

    private void SendBuyDiceTimes(int times, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildDicebuytimesReq = new CSGuildDicebuytimesReq();
        body.guildDicebuytimesReq.times = times;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_DICE_BUY_TIMES, body, onSend, OnSendBuyDiceTimesFailed);
    }

    private void OnSendBuyDiceTimesFailed()
    {

    }

    /// <summary>
    /// Wraps onPulled so that OnPullBootyList merges the reply into m_data.m_bootyData before the
    /// caller runs. UpdateZlpListInfo depends on this order to refresh with the merged list.
    /// </summary>
    private void PullBootyList(NetMsgCallBack onPulled = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_INFO, body, msg =>
        {
            OnPullBootyList(msg);
            if (onPulled != null)
            {
                onPulled.Invoke(msg);
            }
        }, OnPullBootyListFailed);
    }

    /// <summary>
    /// The reply's items become m_data.m_bootyData. Each table booty id missing from them is then
    /// appended with num 0, so the window can list every booty for the guild level. Example: table
    /// ids [101,102,103] and a reply [{102,3}] give [{102,3},{101,0},{103,0}]: reply order first,
    /// then missing ids in table order.
    /// </summary>
    private void OnPullBootyList(SCPackage msg)
    {
        if (m_data.m_bootyData.IsNull())
        {
            m_data.m_bootyData = new List<ZlpInfo>();
        }
        // The stored list is the same object as the reply's items, so the placeholders appended
        // below also go into that list.
        m_data.m_bootyData = msg.body.guildZlpInfoRsp.items;
        // Runs with the current guild level before the loop, which reads m_guildBootiesID.
        InitGuildBootyTableData(m_data.m_guildInfo.level);
        for (int i = 0; i < m_guildBootiesID.Count; i++)
        {
            bool isContain = false;
            // Linear search through the growing list. A table id that appears twice finds the
            // placeholder added for its first occurrence, so it gets no second entry.
            for (int j = 0; j < m_data.m_bootyData.Count; j++)
            {
                if (m_guildBootiesID[i] == m_data.m_bootyData[j].itemid)
                {
                    isContain = true;
                    break;
                }
            }
            if (!isContain)
            {
                ZlpInfo item = new ZlpInfo();
                item.itemid = m_guildBootiesID[i];
                item.num = 0;
                m_data.m_bootyData.Add(item);
            }
        }
    }

    private void OnPullBootyListFailed()
    {

    }

    private void SendApplyBooty(int itemID, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildZlpSqReq = new CSGuildZlpSqReq();
        body.guildZlpSqReq.itemid = itemID;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_REQ, body, onSend, OnSendApplyBootyFailed);
    }

    private void OnSendApplyBootyFailed()
    {

    }

    private void SendGuildBootyFenReq(int itemID, int rid, NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildZlpFenReq = new CSGuilZlpFenReq();
        body.guildZlpFenReq.itemid = itemID;
        body.guildZlpFenReq.rid = rid;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_FEN, body, onSend, OnSendGuildBootyFenFailed);
    }

    private void OnSendGuildBootyFenFailed()
    {

    }

    /// <summary>
    /// isPupop is passed through the same way as in PullTreasureTowerInfo.
    /// </summary>
    private void PullGuildMineData(NetMsgCallBack onSend = null , bool isPupop = false)
    {
        var body = new CSPackageBody();     
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_MINE_DATA, body, onSend, OnPullGuildMineDataFailed , false , false , null , isPupop);
    }

    private void PullGuildFubenData(NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_DATA, body, onSend, OnPullGuildFubenDataFailed);
    }

    /// <summary>
    /// Starts the chain: the status reply goes to SavePeachPartyData, which then requests eat
    /// times.
    /// </summary>
    public void GetPeachPartyInfo()
    {
        PullPeachPartyData((package) =>
        {
            SavePeachPartyData(package);
        });
    }

    /// <summary>
    /// Stores the status reply and, while status is 1, turns the remaining seconds into an end time
    /// on the Time.realtimeSinceStartup clock. Example: rest_time 600 at realtime 1200.5 gives an
    /// end time of 1800.5. For other statuses, the previous end time is left as it was.
    /// </summary>
    public void SavePeachPartyData(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.guildPantaohuiStatusRsp == null)
        {
            return;
        }

        m_data.m_peachInfo = msg.body.guildPantaohuiStatusRsp;
        if (1 == m_data.m_peachInfo.status)
        {
            m_data.m_peachPartyEndTime = m_data.m_peachInfo.rest_time + Time.realtimeSinceStartup;
        }
        // Requested after m_peachInfo is set, because PeachPartyEatInfo returns early without it.
        PullPeachPartyEatInfo(pack =>
        {
            PeachPartyEatInfo(pack);
        });

        // The event is raised right away with whether the party is active (status 1), before the
        // eat-times reply arrives.
        if (null != EventSys.Instance)
        {
            EventSys.Instance.AddEvent(EEventType.GuildPeachPartyAction, (1 == m_data.m_peachInfo.status), null);
        }
    }

    /// <summary>
    /// Replaces the stored status from a pushed reply. It does not update the end time or pull eat
    /// times. AddEventNow is used here instead of AddEvent.
    /// </summary>
    private void PushPanTaoHuiAuto(SCPackage msg)
    {
        if (msg != null && msg.body != null && msg.body.guildPantaohuiStatusRsp != null)
        {
            m_data.m_peachInfo = msg.body.guildPantaohuiStatusRsp;
            EventSys.Instance.AddEventNow(EEventType.GuildPanTaoHuiAuto , null , null);
        }
    }

    /// <summary>
    /// The guild id comes from m_data.m_guildInfo, so guild info must be loaded first. No failure
    /// callback is passed.
    /// </summary>
    public void PullPeachPartyData(NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        body.guildPantaohuiStatusReq = new CSGuildPanTaoHuiStatusReq();
        body.guildPantaohuiStatusReq.gid = m_data.m_guildInfo.id;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_STATUS, body, onSend);
    }

    /// <summary>
    /// Stores the eat times and shows the warning only while the stored status is 1. If the reply
    /// or the stored status is missing, it returns without storing anything.
    /// </summary>
    private void PeachPartyEatInfo(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.eatPantaoTimes == null || m_data.m_peachInfo == null)
        {
            return;
        }

        m_data.m_eatTimes = msg.body.eatPantaoTimes;

        if (1 == m_data.m_peachInfo.status)
        {
            ShowPeachPartyWarn();
        }
    }

    public void PullPeachPartyEatInfo(NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_PANTAO_EAT_TIMES, body, onSend);
    }

    private void OnPullGuildFubenDataFailed()
    {

    }

    private void OnPullGuildMineDataFailed()
    {
        
    }

    /// <summary>
    /// Goes through WindowRoot.SendNetRequest and hands the caller's onFail straight through,
    /// instead of a local failure handler.
    /// </summary>
    private void SendGuildMineStartReq(int mineType, NetMsgCallBack onSend = null , NetMsgFailCallBack onFail = null)
    {
        var body = new CSPackageBody();
        body.guildMineStartReq = new CSGuildMineStartReq();
        body.guildMineStartReq.miner = mineType;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_MINE_START, body, onSend, onFail);
    }

    private void OnSendGuildMineStartReqFailed()
    {

    }

    /// <summary>
    /// Without a caller callback, the default one caches the create-option reply in
    /// m_cachedSaveGuildInfo. When the caller supplies onSend, this method does not update that
    /// cache.
    /// </summary>
    public void PullSavedGuildInfo(NetMsgCallBack onSend = null)
    {
        var body = new CSPackageBody();
        if (onSend == null)
        {
            onSend = (msg) =>
            {
                if (msg != null && msg.body != null)
                {
                    m_cachedSaveGuildInfo = msg.body.guildShowCreateOptionRsp;
                }
            };
        }
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_GUILD_CREATE_OPTION, body, onSend);
    }

    #endregion

    #region show

    /// <summary>
    /// Opens or closes the rank window. The load callback wires delegates on show and clears them
    /// on hide, and it does nothing if the window cannot be found.
    /// </summary>
    private void ShowGuildRankWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_rank_ui_window, RessType.RT_Window, show, 0, "", () =>
        {
            var window = GetGuildRankWindow();
            if (window.IsNull())
            {
                return;
            }

            if (show)
            {
                window.m_onViewClicked = ViewGuild;
                window.m_onHeadClicked = ShowWatchUIByGid;
                // The fill runs through TimerSys with a frame count of 1 rather than inside the
                // load callback.
                TimerSys.Instance.AddFrameEvtByLeftFrame(()=>
                {
                    // The list is pulled only when m_guilds is null. Otherwise the cached guilds
                    // are shown without a request.
                    if (m_guilds.IsNull())
                    {
                        // Asks for m_maxPullGuildNum entries from the current offset.
                        // PullGuildList sends nothing once the offset reaches that cap.
                        PullGuildList(m_curPulledGuildOff, (msg) =>
                        {
                            if (m_guilds.IsNull())
                            {
                                m_guilds = new List<GuildListItem>();
                            }

                            AddGuilds(msg.body.guildListRsp.items);
                            // A negative offset is reset before it is advanced. Example: offset -1
                            // and 20 items give 20, not 19.
                            if (m_curPulledGuildOff < 0)
                            {
                                m_curPulledGuildOff = 0;
                            }

                            // The offset advances by the number of items received, so a later pull
                            // continues after them.
                            m_curPulledGuildOff += msg.body.guildListRsp.items.Count;
                            window.RefreshRankWindow(m_guilds);
                        }, m_maxPullGuildNum);
                    }
                    else
                    {
                        window.RefreshRankWindow(m_guilds);
                    }
                } , 1);
            }
            else
            {
                window.ClearDelegate();
            }
        });
    }

    /// <summary>
    /// Returns null when the window is not open or is not a HandleGuildRankWindow, so callers check
    /// IsNull before using it.
    /// </summary>
    private HandleGuildRankWindow GetGuildRankWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_rank_ui_window);
        if (window.IsNull())
        {
            return null;
        }

        var window_r = (window as HandleGuildRankWindow);
        if (window_r.IsNull())
        {
            return null;
        }

        return window_r;
    }

    /// <summary>
    /// Shows the current recruit settings: newer_fight as the combat threshold, and audit == 0 as
    /// auto join.
    /// </summary>
    private void ShowRecruitGuildWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_recruit_ui_window, RessType.RT_Window, show, 0, "", () =>
        {
            var window = GetGuildRecruitWindow();
            if (window.IsNull())
            {
                return;
            }

            if (show)
            {
                window.m_onSaveClicked = SaveRecruit;
                window.RefreshWindow(m_data.m_guildInfo.newer_fight, m_data.m_guildInfo.audit == 0);
            }
            else
            {
                window.ClearDelegate();
            }
        });
    }

    /// <summary>
    /// The local recruit condition is updated and the window closed only in the success callback,
    /// so a failed request leaves both unchanged.
    /// </summary>
    private void SaveRecruit(int combatValue, bool autoJoin)
    {
        SendSetRecruitCondition(combatValue, autoJoin, msg =>
        {
            SetGuildRecruitCondition(combatValue, autoJoin);
            ShowRecruitGuildWindow(false);
        });
    }

    /// <summary>
    /// Same lookup as GetGuildRankWindow, for the recruit window type.
    /// </summary>
    private HandleGuildRecruitWindow GetGuildRecruitWindow()
    {
        var window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_recruit_ui_window);
        if (window.IsNull())
        {
            return null;
        }

        var window_r = (window as HandleGuildRecruitWindow);
        if (window_r.IsNull())
        {
            return null;
        }

        return window_r;
    }

    /// <summary>
    /// Opens or closes the booty window. On show, it wires four click delegates and then fills the
    /// window from cache or by pulling.
    /// </summary>
    public void ShowShopInfoWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_booty_ui_window, RessType.RT_Window, show, 0, "", () =>
        {
            var window = GetShopWindow();
            if (window.IsNull())
            {
                return;
            }

            if (show)
            {
                window.m_onBootyClicked = ViewBooty;
                window.m_onShopClicked = ViewShop;
                window.m_onDetailClicked = ViewItemDetail;
                window.m_onApplyClicked = ApplyBooty;
                // There are three cases. With no table ids, the table is built and the list
                // pulled. With ids but no data, only the pull runs. With both, the cached list is
                // shown without a request.
                if (m_guildBootiesID.IsNull())
                {
                    InitGuildBootyTableData(m_data.m_guildInfo.level);
                    UpdateZlpListInfo();
                }
                else
                {
                    if (m_data.m_bootyData.IsNull())
                    {
                        UpdateZlpListInfo();
                    }
                    else
                    {
                        window.RefreshBootyWindow(m_data.m_bootyData);
                    }
                }
            }
            else
            {
                window.ClearDelegate();
            }
        });
    }

    /// <summary>
    /// Looks up the window first and sends no request if it is not open. The captured window is
    /// refreshed after OnPullBootyList has merged the reply.
    /// </summary>
    private void UpdateZlpListInfo()
    {
        var window = GetShopWindow();
        if (window.IsNull())
        {
            return;
        }

        PullBootyList(msg =>
        {
            window.RefreshBootyWindow(m_data.m_bootyData);
        });
    }

    #endregion
}
