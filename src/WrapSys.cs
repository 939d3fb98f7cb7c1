/*
 * Gathers calls into many game systems behind one object with flat, prefixed members, so a caller
 * holding WrapSys.Instance can reach accounts, chat, equipment, tasks, windows, timers, resources
 * and more through a single type. Most members forward straight to another system's singleton,
 * often casting plain numbers to the enums and key types those systems expect. A smaller set does
 * real work here: building Lua table literals as strings, assembling reward lists and placing them
 * in UITempDataPool before a window is opened through TortaDorWindowMgr, gating features on player
 * level before sending the player to them, and reaching ResourceSys tables by type name through
 * reflection. Instance is assigned only in Init, so it stays null until that call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps no state of its own beyond the static Instance; each value it returns is read from the
/// wrapped systems at the moment of the call.
/// </summary>
public class WrapSys : ISystem{
	/// <summary>
	/// Static handle for callers; null until Init runs, and replaced by whichever WrapSys ran Init
	/// last.
	/// </summary>
	public static WrapSys Instance;
	
	public override void Init()
    {
        // base.Init runs first, so Instance is published only after the ISystem setup call has
        // returned.
        base.Init();
		Instance = this;
    }
	
	#region CAccMgr
    public int CAccMgr_Level
    {
        // Read-through properties: each get reads CAccMgr.Instance again, so nothing is cached
        // here and values follow the account as it changes.
        get { return CAccMgr.Instance.Level; }
    }

    public int CAccMgr_Sex
    {
        get { return CAccMgr.Instance.Sex; }
    }

    public string CAccMgr_Name
    {
        get { return CAccMgr.Instance.Name; }
    }

    public string CAccMgr_GetActivityDateString(int day)
    {
        return CAccMgr.Instance.GetActivityDateString(day);
    }

    public void CAccMgr_SetSign(bool isSign)
    {
        CAccMgr.Instance.SetSign(isSign);
    }

    public float CAccMgr_GetExpSliderValue()
    {
        return CAccMgr.Instance.GetExpSliderValue();
    }

    public void CAccMgr_UpdatePlayerTelAndQQState()
    {
        CAccMgr.Instance.UpdatePlayerTelAndQQState();
    }

    public int CAccMgr_GetPlayerTelAndQQState()
    {
        // When IsTWPlatform or IsSoutheastAsia is true, state 1 is returned without consulting the
        // account; otherwise the stored m_playerTelAndQQState is returned.
        if (Version.Instance.IsTWPlatform() || Version.Instance.IsSoutheastAsia())
            return 1;
        return CAccMgr.Instance.m_playerTelAndQQState;
    }

    public bool CAccMgr_FriendCallBackNotify()
    {
        // The flag lives in PlayerPrefs under a key made of the role id plus a fixed suffix, so
        // each role on the device has its own setting. A missing key reads as 1, so the notice
        // counts as on until turned off. Example: RID 1234 reads the key 1234_CallBackNotify.
        return PlayerPrefs.GetInt(CAccMgr.Instance.RID + "_CallBackNotify", 1) == 1;
    }

    public void CaccMgr_SetFriendCallBackNotify(bool needNotify)
    {
        // Writes 1 or 0 to the same per-role key that CAccMgr_FriendCallBackNotify reads.
        PlayerPrefs.SetInt(CAccMgr.Instance.RID + "_CallBackNotify", needNotify ? 1 : 0);
    }

    public long CAccMgr_RID{
        get
        {
            return CAccMgr.Instance.RID;
        }
    }

    public bool CAccMgr_IsFall
    {
        get{
            return CAccMgr.Instance.IsFall;
        }
    }

    public bool CAccMgr_ISSVIP
    {
        get { return CAccMgr.Instance.ISSVIP; }
    }

    public int CAccMgr_Model
    {
        // Returns Profession, the same value as CAccMgr_Profession.
        get { return CAccMgr.Instance.Profession; }
    }

    public int CAccMgr_Profession
    {
        get { return CAccMgr.Instance.Profession; }
    }

    public int CAccMgr_QuestionnaireState
    {
        // Turns presence into a flag: 0 when GetShowQuestionInfo returns an entry, 1 when it
        // returns null.
        get { return CAccMgr.Instance.GetShowQuestionInfo() != null ? 0 : 1; }
    }

    public int CAccMgr_SumPay
    {
        get { return CAccMgr.Instance.m_sumPay; }
    }

    public int CAccMgr_OpenDate
    {
        // Server open time as stored by CAccMgr; GetNextEndTime counts its periods from this same
        // field.
        get { return CAccMgr.Instance.m_openServerTime; }
    }
    #endregion
    #region CACCMgr
    public int CACCMgr_TelAndQQState
    {
        // Raw field, without the IsTWPlatform / IsSoutheastAsia override that
        // CAccMgr_GetPlayerTelAndQQState applies.
        get { return CAccMgr.Instance.m_playerTelAndQQState; }
    }
    #endregion

    #region CCardSys

    public zenrelin.CardState CCardSys_GetCardStateById(int id)
    {
        return CCardSys.Instance.GetCardStateById(id);
    }

    public bool CCardSys_CheckHasQuest()
    {
        return CCardSys.Instance.CheckHasQuest();
    }

    public void CCardSys_OpenCardSysWindow()
    {
        CCardSys.Instance.OpenCardSysWindow();
    }

    public string CCardSys_GetSelectCardsInfoForLua(int teamType)
    {
        return CCardSys.Instance.GetSelectCardsInfoForLua(teamType);
    }

    public bool CCardSys_CheckCanSelectCard()
    {
        return CCardSys.Instance.CheckCanSelectCard();
    }

    public int CCardSys_GetEnableCardListCount()
    {
        return CCardSys.Instance.GetEnableCardListCount();
    }

    public string CCardSys_GetSelectCardsInfoByDetailInfoForLua(tortador.DetailInfo info)
    {
        return CCardSys.Instance.GetSelectCardsInfoByDetailInfoForLua(info);
    }
    #endregion

    #region CChatSys
    public bool CChatSys_NameHaveBannedWord(string name)
    {
        return CChatSys.Instance.NameHaveBannedWord(name);
    }

    public void CChatSys_AddWorldOtherSysMsgItem(double ty, BaseLuaCallBack cb, string fight, string rid, string senderName, string level, string viplv)
    {
        // The type arrives as a double; the cast to int truncates toward zero (3.9 becomes 3)
        // before it is reinterpreted as SystemMsgType, and the enum cast accepts any int even if
        // no member has that value.
        var star_type = (int) ty;
        // The lambda adapts the BaseLuaCallBack to the delegate type AddWorldOtherSysMsgItem
        // takes; cb is only invoked when that callback fires, so a null cb fails at that point,
        // not here.
        CChatSys.Instance.AddWorldOtherSysMsgItem((SystemMsgType)star_type, () =>
        {
            cb();
        }, fight, rid, senderName, level,viplv); 
                
    }

    public void CChatSys_AddSystemGMMsgItem(int msgID, int interval, int time_begin, int time_end, params string[] paras)
    {
        // Builds a GMMessage whose text is resolved now from msgID and the params, then queues it;
        // interval, time_begin and time_end are copied unchanged and mid is the message id.
        var msg = new tortador.GMMessage();
        msg.interval = interval;
        // GetText takes a List, so the params array is copied into one in order; a call with no
        // params gives an empty list.
        var plist = new System.Collections.Generic.List<string>();
        for (int i = 0; i < paras.Length; i++)
        {
            plist.Add(paras[i]);
        }
        msg.msg = CChatSys.GetText(msgID, plist);
        msg.time_begin = time_begin;
        msg.time_end = time_end;
        msg.mid = msgID;
        CChatSys.Instance.AddSystemGMMsgItem(msg,0);
    }

    public void CChatSys_AddRTPVPRoomNewPlayInOrOut(string playerName,bool isIn)
    {
        CChatSys.Instance.AddRTPVPRoomNewPlayInOrOut(playerName, isIn);
    }

    #endregion

    #region CEmailSys
    public bool CEmailSys_ChecRedPoinit()
    {
        return CEmailSys.Instance.checkRedPoint();
    }
    #endregion

    #region CFuBenSys
    public bool CFuBenSys_checkLevelCanFightByLevelId(int levelId){
        return CFuBenSys.Instance.checkLevelCanFightByLevelId(levelId);
    }
    #endregion

    #region CGuildWarSys
    public void CGuildWarSys_SendGmStartGuildTime(){
        CGuildWarSys.Instance.SendGMStartGuildTime();
    }

    public int CGuildWarSys_GetGuildWarBeforeThirtyMins()
    {
        return CGuildWarSys.Instance.GetGuildWarBeforeThirtyMins();
    }

    public bool CGuildWarSys_CheckGuildLevelIsMeet()
    {
        return CGuildWarSys.Instance.CheckGuildLevelIsMeet();
    }

    public bool CGuildWarSys_CheckGuildWarStart(){
        return CGuildWarSys.Instance.CheckGuildWarStart();
    }


    #endregion

    #region GuildSys
    public void GuildSys_ShowGuildUI()
    {
        // This overload always passes true; GuildSys_ShowGuildUI(bool) further down lets the
        // caller choose.
        GuildSys.Instance.ShowGuildUI(true);
    }

    public string GuildSys_GetGuildName()
    {
        return GuildSys.Instance.GetGuildName();
    }

    #endregion

    #region CNetSys

    public object CNetSys_GetInstance()
    {
        // Hands out the live singleton typed as object.
        return CNetSys.Instance;
    }

    public string CNetSys_GetServerName()
    {
        // Reads the name of the current zone node, so getCurZoneNode must return a node or this
        // throws.
        return CNetSys.Instance.getCurZoneNode().name;
    } 

    #endregion

    #region CTeamFuBenSys

    public int CTeamFuBenSys_Times
    {
        // Reads times from the room list, so m_roomList must be set when this is called.
        get { return CTeamFuBenSys.Instance.m_roomList.times; }
    }
    #endregion

    #region DataEyeSys
    public void DataEyeSys_DataEyeActivityComplete(string str)
    {
        DataEyeSys.Instance.DataEyeActivityComplete(str);
    }

    public void DataEyeSys_PetSys(string strName)
    {
        DataEyeSys.Instance.OnPlayerTag(strName);
    }

    public void DataEyeSys_onEventClick(int deEvent){
        // The int is cast straight to DataEyeEvent_click; the cast does no range check.
        DataEyeSys.Instance.onEventClick((DataEyeEvent_click)deEvent);
    }

    public void DataEyeSys_OnEventObtainPet(int petID){
        DataEyeSys.Instance.onEventObtainPet(petID);
    }
    public void DataEyeSys_OnWeekCheckInClick(int dayWeek){
        DataEyeSys.Instance.onWeekCheckInEventClick(dayWeek);
    }

    #endregion


    #region EquipSys

    public bool EquipSys_CheckRoleRedPoint()
    {
        return EquipSys.Instance.CheckRoleRedPoint();
    }

    public EquipData EquipSys_GetMainWeapon(int type)
    {
        // The WeaponSwapType cast is unchecked, and true is always passed as the second argument
        // of GetMainWeapon; the secondary-weapon call below has no such flag.
        return EquipSys.Instance.GetMainWeapon((WeaponSwapType)type, true);
    }

    public EquipData EquipSys_GetSecondaryWeapon(int type)
    {
        return EquipSys.Instance.GetSecondaryWeapon((WeaponSwapType)type);
    }

    public bool EquipSys_CheckCanWearSecondaryWeapon()
    {
        return EquipSys.CheckCanWearSecondaryWeapon();
    }

    public bool EquipSys_CheckEquipAvailable(EquipData equipData)
    {
        return EquipSys.CheckEquipAvailable(equipData);
    }

    public EquipData EquipSys_DefaultWeapon()
    {
        // Builds a fresh EquipData for the fixed id 809000 on every call.
        return new EquipData(809000);
    }

    public zenrelin.ResEquipSuitBuff EquipSys_GetSelfEquipSuitBuffItem()
    {
        return EquipSys.Instance.GetSelfEquipSuitBuffItem();
    }

    public EquipData EquipSys_EquipData(int equipID, int caseID, int strengthLv, int promontionLv, int promontionLvRate)
    {
        return new EquipData(equipID, caseID, strengthLv, promontionLv, promontionLvRate);
    }
    public EquipData EquipSys_GetEquipFromDetailInfo(int pos, tortador.DetailInfo info)
    {
        // pos is cast to EquipPos unchecked, and both trailing flags of GetEquipFromDetailInfo are
        // passed as true.
        return EquipSys.GetEquipFromDetailInfo((EquipPos)pos, info ,true, true);
    }
    public bool EquipSys_CheckEquipMakeRedPoint()
    {
        // The make red point comes from CheckCanCompose.
        return EquipSys.Instance.CheckCanCompose();
    }
    public int EquipSys_GetAllEquipStars()
    {
        return EquipSys.Instance.GetAllEquipStars();
    }
    #endregion

    #region EventSys
    public void EventSys_AddEvent(EEventType eventId,object param1=null,object param2=null)
    {
        // Both payload parameters default to null, so callers may pass zero, one or two objects.
        EventSys.Instance.AddEvent(eventId, param1, param2);
    }

    public void EventSys_AddEventNow(EEventType eventId, object param1 = null, object param2 = null)
    {
        EventSys.Instance.AddEventNow(eventId, param1, param2);
    }

    public object EventSys_GetInstance()
    {
        return EventSys.Instance;
    }
    #endregion

    #region TortaDorWindowMgr
    public void TortaDorWindowMgr_SetWindowStatusForLua(TortaDorWindowEnum windowEnum, RessType ressType, bool open = true, int state = 0, string luaWindowName = "")
    {
        // The Lua-facing overload also takes the resource type; open defaults to true, state to 0
        // and luaWindowName to empty.
        TortaDorWindowMgr.Instance.SetWindowStatusForLua(windowEnum, ressType, open, state, luaWindowName);
    }

    public void TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum windowEnum, bool open = true, int state = 0, string luaWindowName = "")
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(windowEnum, open, state, luaWindowName); 
    }

    public void TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum windowEnum, RessType ressType, bool open = true, int state = 0, string luaWindowName = "", System.Action cb = null)
    {
        // Of the two SetWindowStatus overloads, only this one with RessType accepts a completion
        // callback, which defaults to null.
        TortaDorWindowMgr.Instance.SetWindowStatus(windowEnum, ressType, open, state, luaWindowName,cb);
    }

    public int TortaDorWindowMgr_GetScreenWidth()
    {
        return TortaDorWindowMgr.Instance.GetScreenWidth();
    }

    public int TortaDorWindowMgr_getUnusedLayer(int type, Transform winTrans)
    {
        return TortaDorWindowMgr.Instance.getUnusedLayer(type, winTrans);
    }

    public bool TortaDorWindowMgr_CheckWindowOpen(TortaDorWindowEnum enumWindow, string luaWindowName = "")
    {
        return TortaDorWindowMgr.Instance.CheckWindowOpen(enumWindow, luaWindowName);
    }

    public bool TortaDorWindowMgr_InitWindowDic(TortaDorWindowEnum windowEnum, RessType ressType, RessStorgeType ressStorgeType, string luaWindowName)
    {
        return TortaDorWindowMgr.Instance.InitWindowDic(windowEnum, ressType, ressStorgeType, luaWindowName);
    }

    public bool TortaDorWindowMgr_CheckCurrWindowRoot(string windowName)
    {
        return TortaDorWindowMgr.Instance.CheckCurrWindowRoot(windowName);
    }

    #endregion

    #region FriendSys

    public bool FriendSys_CheckRedPoint()
    {
        // FriendSys is reached through its lowercase instance field and may not exist yet; in that
        // case the answer is false rather than an exception.
        if (FriendSys.instance != null)
        {
            return FriendSys.instance.CheckRedPoint();
        }
        return false;
    }

    public string FriendSys_GetFriendListLua()
    {
        // Same guard as FriendSys_CheckRedPoint; an empty string is returned when FriendSys is
        // absent.
        if (FriendSys.instance != null)
        {
            return FriendSys.instance.GetFriendListLua();
        }
        return "";
    }

    public void FriendSys_SendAddFriendReq(double rid)
    {
        // rid arrives as a double and is truncated to int before AddFriends; in an unchecked
        // context a value beyond the int range gives an unspecified result, while CAccMgr_RID is a
        // long.
        HandFriendAddWindow.AddFriends((int)rid);
    }
    #endregion

    #region GuildSys
    public tortador.SCGuildInfoRsp GuildSys_getGuildInfo()
    {
        return GuildSys.Instance.getGuildInfo();
    }

    public string GuildSys_GetMyGuildMemberListLua()
    {
        return GuildSys.Instance.GetMyGuildMemberListLua();
    }

    public void GuildSys_ShowGuildUI(bool show)
    {
        GuildSys.Instance.ShowGuildUI(show);
    }
    #endregion

    #region OpenFunctionAdvanceSys

    public int OpenFunctionAdvanceSys_GetConditionLevelByID(int id)
    {
        return OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(id);
    }

    public int OpenFunctionAdvanceSys_GetConditionLevelByFunction(EnumFunctionID id)
    {
        return OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(id);
    }

    public zenrelin.ResOpenNewFunctionAdvance OpenFunctionAdvanceSys_GetNextOpenFunciton()
    {
        return OpenFunctionAdvanceSys.Instance.GetNextOpenFunciton();
    }

    public bool OpenFunctionAdvanceSys_IsFunctionOpenByFunctionEnum(int id)
    {
        // The id is cast to EnumFunctionID without a range check.
        return OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum((EnumFunctionID)id);
    }

    public bool OpenFunctionAdvanceSys_IsAssetReady()
    {
        // Has a side effect: when assets are not ready it opens the download selection window and
        // then returns false, so every false result also brings up that window.
        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
            return false;
        }
        return true;
    }

    #endregion

    #region PackSys

    public Item PackSys_GetItem(int id)
    {
        // Every PackSys member here goes through PackSys.CreateInstance() once per call rather
        // than a stored reference.
        return PackSys.CreateInstance().GetItem(id);
    }

    public int PackSys_GetDiamond()
    {
        return PackSys.CreateInstance().GetDiamond();
    }

    public int PackSys_GetMoney()
    {
        return PackSys.CreateInstance().GetMoney();
    }

    public void PackSys_SubDiamond(int cost)
    {
        PackSys.CreateInstance().SubDiamond(cost);
    }

    public bool PackSys_IsNeedDelayRefresh
    {
        // Write-only: sets m_isNeedDelayRefresh, and the value cannot be read back through this
        // wrapper.
        set { PackSys.CreateInstance().m_isNeedDelayRefresh = value; }
    }

    public void PackSys_showDelayBagChangeData()
    {
        PackSys.CreateInstance().showDelayBagChangeData();
    }

    public zenrelin.CardState PackSys_GetCardState(int id)
    {
        return PackSys.CreateInstance().GetCardState(id);
    }

    public zenrelin.ResAvatar PackSys_GetAvatar(int id)
    {
        return PackSys.CreateInstance().GetAvatar(id);
    }

    public int PackSys_GetSPItemCountByID(int id)
    {
        return PackSys.CreateInstance().GetSPItemCountByID(id);
    }

    public int PackSys_GetItemTypeByID(int id)
    {
        return PackSys.CreateInstance().GetItemTypeByID(id);
    }
    public zenrelin.AwardItem PackSys_GetItemPackage(int id)
    {
        return PackSys.CreateInstance().GetItemPackage(id);
    }

    public System.Collections.Generic.List<zenrelin.ResItem> PackSys_GetItemByType(int type)
    {
        return PackSys.CreateInstance().GetItemByType(type);
    }

    #endregion

    #region PSkillSys
    public bool PSkillSys_shouldShowMainCitySkillRedPoint()
    {
        return PSkillSys.Instance.shouldShowMainCitySkillRedPoint();
    }
    #endregion

    #region PhalanxSys
    public bool PhalanxSys_CheckRedPoint()
    {
        return PhalanxSys.Instance.CheckRedPoint();
    }

    public int PhalanxSys_GetCurAllPosLevel()
    {
        return PhalanxSys.Instance.GetCurAllPosLevel();
    }

    public float PhalanxSys_GetCurCombatValue()
    {
        return PhalanxSys.Instance.GetCurCombatValue();
    }
    #endregion

    #region ResourceMgr
    public OBContainer ResourceMgr_InitAssetWith2Param(RessType ressType, string ressName, WindowRoot windowRoot = null)
    {
        return ResourceMgr.InitAssetWith2Param(ressType, ressName, windowRoot);
    }

    public UnityEngine.Object ResourceMgr_GetInstantiateAsset(RessType ressType, string ressName, RessStorgeType ressStorgeType = RessStorgeType.RST_Never, bool forceInit = false, WindowRoot windowRoot = null)
    {
        return ResourceMgr.GetInstantiateAsset(ressType, ressName, ressStorgeType, forceInit, windowRoot);
    }
    #endregion

    #region TaskSys
    public bool TaskSys_GetIfActivityNeedRequest()
    {
        return TaskSys.Instance.GetIfActivityNeedRequest();
    }

    public void TaskSys_SetActivityNeedRequest(bool flag = false)
    {
        TaskSys.Instance.SetActivityNeedRequest(flag);
    }

    public bool TaskSys_GetIfActivityNeedRefreshWindow()
    {
        return TaskSys.Instance.GetIfActivityNeedRefreshWindow();
    }

    public void TaskSys_ShowResultWindowForLua(string json_str)
    {
        TaskSys.Instance.ShowResultWindowForLua(json_str);
    }

    public void TaskSys_ShowResultWindowForLua2(int id,double multiple)
    {
        // Distinct wrapper name for the (int, double) overload of ShowResultWindowForLua, next to
        // the string overload above.
        TaskSys.Instance.ShowResultWindowForLua(id, multiple);
    }
    
    public void TaskSys_ShowPackageWindow(int id, int index,int package_id,int state,double multiple)
    {
        TaskSys.Instance.ShowPackageWindow(id, index, package_id,state,multiple);
    }
    public void TaskSys_ShowPackageWindow2(int id, int index, int package_id, int state,double multiple,System.Action cb)
    {
        // Same as TaskSys_ShowPackageWindow but also forwards a completion Action.
        TaskSys.Instance.ShowPackageWindow(id,  index,  package_id,  state, multiple, cb);
    }


    public bool TaskSys_CheckHasNewTask()
    {
        return TaskSys.Instance.CheckHasNewTask();
    }

    public TaskStatus TaskSys_GetMainLine()
    {
        return TaskSys.Instance.GetMainLine();
    }

    public TaskStatus TaskSys_GetDailyLine()
    {
        return TaskSys.Instance.GetDailyLine();
    }

    public int TaskSys_GetTaskState(int id)
    {
        return TaskSys.Instance.GetTaskState(id);
    }

    public void TaskSys_ShowSignInResultWindow(int id, int num, int index,int rewardNum)
    {
        TaskSys.Instance.ShowSignInResultWindow(id, num, index, rewardNum);
    }

    public void TaskSys_ShowSignInResultWindow(bool flag = true)
    {
        // Despite sharing its name with the four-argument overload, this one only sets the
        // activity refresh flag through SetActivityNeedRefreshWindow; flag defaults to true.
        TaskSys.Instance.SetActivityNeedRefreshWindow(flag);
    }

    public void TaskSys_GoToSys(zenrelin.Task task)
    {
        TaskSys.Instance.GoToSys(task);
    }

    public void TaskSys_GoToNPC(zenrelin.Task task)
    {
        TaskSys.Instance.GoToNPC(task);
    }

    public void TaskSys_TalkToNPC(zenrelin.Task task)
    {
        TaskSys.Instance.TalkToNPC(task);
    }

    public void TaskSys_ShowResultWindowByRewardItem(int onlineId, int index)
    {
        // The online-reward table is keyed by the pair (id, index), so both go into one key
        // object. Example: onlineId 5101 with index 1 selects the row that
        // CountryWarSys_GetCountryWarOnline reads.
        zenrelin.ResOnlineRewardID resKey = new zenrelin.ResOnlineRewardID();
        resKey.id = onlineId;
        resKey.index = index;
        // The lookup result is cast and its item list read directly, so the (id, index) pair must
        // name an existing row.
        var data = (zenrelin.ResOnlineReward)ResourceSys.Instance.GetEntry<zenrelin.ResOnlineRewardList>(resKey);
        var rewardList = new System.Collections.Generic.List<RewardItem>();
        // Each table item becomes a RewardItem with the same id and num, keeping table order.
        for (int i = 0; i < data.item.Count; i++)
        {
            rewardList.Add(new RewardItem(data.item[i].id, data.item[i].num));
        }
        // The static result-window callback is cleared before opening, so no callback set by an
        // earlier caller stays on HandleTaskResultWindow.
        HandleTaskResultWindow.m_cbk = null;
        // The reward data goes into UITempDataPool under ETD_RewardData before the window is
        // opened, with an empty title argument.
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
    }

    public TaskSys TaskSys_GetInstance()
    {
        return TaskSys.Instance;
    }
    #endregion

    #region VipSys
    public bool VipSys_CheckHasTargetPriceBag(int lv)
    {
        return VipSys.Instance.CheckHasTargetPriceBag(lv);
    }

    public int VipSys_GetVipLv()
    {
        return VipSys.Instance.GetVipLv();
    }

    public void VipSys_HandlePriceBagBtnTransform(Transform trans)
    {
        VipSys.Instance.HandlePriceBagBtnTransform(trans);
    }


    public void VipSys_HandleMainVipGiftBtnClick()
    {
        VipSys.Instance.HandleMainVipGiftBtnClick();
    }

    public bool VipSys_CheckOpenSpecialOffStore()
    {
        return VipSys.Instance.CheckOpenSpecialOffStore();
    }

    public bool FirstCharge()
    {

        // IsEverFlush is queried twice: while it is false, RefreshPricebagFx fires at once through
        // AddEventNow and true is returned; otherwise nothing fires and false is returned.
        if (!VipSys.Instance.IsEverFlush())
        {
            EventSys.Instance.AddEventNow(EEventType.RefreshPricebagFx);
        }
        return !VipSys.Instance.IsEverFlush();
    }
    #endregion

    #region WorldBossSys
    public object WorldBossSys_GetSelfRank()
    {
        return WorldBossSys.Instance.GetSelfRank();
    }

    public int WorldBossSys_LeftBeginDoubleTime()
    {
        return WorldBossSys.Instance.LeftBeginDoubleTime();
    }

    public void WorldBossSys_EnterWorldlBoss()
    {
        WorldBossSys.Instance.EnterWorldBoss();
    }
    #endregion

    #region TimerSys
    public int TimerSys_GetCurrentDateTime()
    {
        // Current time as an int from TimerSys; GetDiffDay and GetNextEndTime compare it with
        // stored second counts using 86400 seconds per day.
        return TimerSys.Instance.GetCurrentDateTime();
    }
    public int TimerSys_GetCurrentMonth(){

        return TimerSys.Instance.GetCurrentMonth();
    }
    /// <summary>
    /// 时间添加秒
    /// </summary>
    public int TimerSys_GetMonthAddSecends(int second){

        return TimerSys.Instance.GetMonthAddSecends(second);
    }

    public long TimerSys_GetCurrentDateTimeLong()
    {
        return TimerSys.Instance.GetCurrentDateTimeLong();
    }

    public long TimerSys_GetCurDateTimeLocalLong()
    {
        return TimerSys.Instance.GetCurDateTimeLocalLong();
    }


    public object TimerSys_GetInstance()
    {
        return TimerSys.Instance;
    }

    public double TimerSys_GetLocalTime()
    {
        return TimerSys.Instance.GetLocalTime();
    }

    public int TimerSys_UtcNeedSeconds()
    {
        return TimerSys.Instance.UtcNeedSeconds();
    }

    public float Time_DeltaTime()
    {
       // Unity's time for the last frame, in seconds.
       return  Time.deltaTime;
    }
    /// <summary>
    /// 取从time开始到当前剩余多少天
    /// </summary>
    public int TimerSys_GetDiffDay(int time)
    {
        // A stored time of 0 short-circuits to 0 days.
        if (time == 0)
            return 0;
        // Rounds time down to a multiple of 86400, so afterwards time % 86400 is 0 and the next
        // line subtracts only the rounded time. Example: time 90000 becomes 86400; with a current
        // time of 259200 the result is (259200 - 0 - 86400) / 86400 = 2.
        time -= time % 86400;
        // The current time is not rounded and integer division drops the partial day, so 1.9
        // elapsed days count as 1.
        return (TimerSys.Instance.GetCurrentDateTime() - (time % 86400) - time) / (60 * 60 * 24);
    }

    public int GetNextEndTime(int diffDay)
    {
        // Periods of diffDay days are counted from server open; the result is the end of the
        // period that contains the current time.
        int openTime = CAccMgr.Instance.m_openServerTime;
        int escapedTime = TimerSys.Instance.GetCurrentDateTime() - openTime;
        // A zero or negative diffDay is treated as 1, so each period is at least one day long.
        diffDay = diffDay <= 0 ? 1 : diffDay;
        // escapedTime / (diffDay * 86400) is int division before the cast, so Math.Floor gets a
        // whole number; for a negative elapsed time the division truncates toward zero. Example:
        // open 1000, now 201000, diffDay 1 gives 200000 / 86400 = 2, plus 1 = 3, and the end is
        // 1000 + 3 * 86400 = 260200. The products are int, so a very large diffDay overflows.
        int time = (int)System.Math.Floor((double)(escapedTime / (diffDay * 86400)))+1;
        return openTime + time*diffDay*86400;
    }
    
    public int TimerSys_GetUTCZone()
    {
        return TimerSys.Instance.UTCZone;
    }
    #endregion

    #region AwardItemSys
    public int AwardItemSys_GetAwardItemLeftTime(int id)
    {
        return AwardItemSys.Instance.GetAwardItemLeftTime(id);
    }

    public int AwardItemSys_GetAwardItemCDTime(int id)
    {
        return AwardItemSys.Instance.GetAwardItemCDTime(id);
    }

    public void AwardItemSys_SendOpenPackage(int id)
    {
        AwardItemSys.Instance.SendOpenPackage(id);
    }

    
    #endregion 

    #region CFuWenSys
    public bool CFuWenSys_CheckRedPointTotal()
    {
        return CFuWenSys.Instance.CheckRedPointTotal();
    }

    public int CFuWenSys_GetTotalScore()
    {
        return CFuWenSys.Instance.GetTotalScore();
    }

    #endregion

    #region GameRoot
    public object GameRoot_GetInstance()
    {
        return GameRoot.Instance;
    }

    public float GameRoot_GameTime
    {
        // Reads a static field, so it does not go through GameRoot.Instance.
        get { return GameRoot.m_gameTime; }
    }
    public JalvoLiaStateType GameRoot_GetCurStateType()
    {
        return GameRoot.Instance.GetCurStateType();
    }
    #endregion

    #region TextData
    public string TextData_GetText(int id)
    {
        // Three overloads follow: by id, by id with format arguments, and by raw text with format
        // arguments.
        return TextData.GetText(id);
    }

    public string TextData_GetText(int id,params string[] stringArray)
    {
        return TextData.GetText(id,stringArray);
    }

    public string TextData_GetText(string text, params string[] stringArray)
    {
        return TextData.GetText(text, stringArray);
    }

    #endregion

    #region Constants
    public float ConstantsData_GetValue(int id)
    {
        return ConstantsData.GetValue(id);
    }

    public bool Constants_RELEASE
    {
        get { return Constants.RELEASE; }
    }
    #endregion

    #region EZTool

    /// <summary>
    /// Log
    /// </summary>
    public void Util_Log(string str)
    {
        Util.Log(str);
    }

    /// <summary>
    /// Log
    /// </summary>
    public void Util_LogError(string str)
    {
        Util.LogError(str);
    }

    /// <summary>
    /// Log
    /// </summary>
    public void Util_LogWarning(string str)
    {
        Util.LogWarning(str);
    }

    #endregion

    #region Version
    public bool Version_CheckIsPrePublish()
    {
        return Version.Instance.CheckIsPrePublish();
    }
    public int Version_GetQuestionnaireBegineTime()
    {
        return Version.Instance.GetQuestionnaireBegineTime();
    }

    public void Version_SetQuestionnaireBegineTime()
    {
        Version.Instance.SetQuestionnaireBegineTime();
    }

    public bool Version_GetQuestionnaireClicked()
    {
        return Version.Instance.GetQuestionnaireClicked();
    }

    public void Version_SetQuestionnaireClicked(bool clicked)
    {
        Version.Instance.SetQuestionnaireClicked(clicked);
    }

    public bool Version_IsPrePublish()
    {
        // Reads the m_isPrePublish field directly, while Version_CheckIsPrePublish calls
        // CheckIsPrePublish.
        return Version.Instance.m_isPrePublish;
    }

    public bool Version_IsSoutheastAsia()
    {
        return Version.Instance.IsSoutheastAsia();
    }
    public bool Version_IsIdn()
    {
        // These language checks read LocalSys.Instance.Language, not Version, despite the Version_
        // prefix.
        return LocalSys.Instance.Language == EnumLocalLanguage.idn;
    }

    public bool Version_IsTL()
    {
        return LocalSys.Instance.Language == EnumLocalLanguage.tl;
    }

    public bool Version_IsVN()
    {
        return LocalSys.Instance.Language == EnumLocalLanguage.vn;
    }

    public int Version_GetCurrentSdkPlatform()
    {
        // The SDK platform enum is returned as its int value.
        return (int)Version.Instance.GetCurrentSdkPlatform();
    }

    public string Version_GetAppName()
    {
        return Version.Instance.GetAppName();
    }
    #endregion

    #region WindowBaseLua
    public void WindowBaseLua_LoadLua(string fileName)
    {
        WindowBaseLua.LoadLua(fileName);
    }
    #endregion


    public int CombatValue_GetCurrentTotalAttackCombat()
    {
        return CombatValue.GetCurrentTotalAttackCombat();
    }

    public int CombatValue_GetCurrentTotalRTPvpCombat()
    {
        return CombatValue.GetCurrentTotalRTPvpCombat();
    }

    public int CLevelLeftSys_BuyTime
    {
        get
        {
            return CLevelLeftSys.Instance.BUY_TIME;
        }
    }

    public int CLevelLeftSys_GetTotalTime()
    {
        return CLevelLeftSys.Instance.GetTotalTimes();
    }

    public void CDragRotate_RandomAnim(Transform trans, bool force, int sex = -1)
    {
        // Does nothing when the transform has no CDragRotate; sex defaults to -1 and is passed
        // through as is.
        CDragRotate dragVar = trans.GetComponent<CDragRotate>();
        if (dragVar != null)
        {
            dragVar.RandomAnim(force, sex);
        }
    }

    public void CDragRotate_PlayPetSoundByIndex(Transform trans, int index)
    {
        // Same no-op rule as CDragRotate_RandomAnim when the component is absent.
        var dragVar = trans.GetComponent<CDragRotate>();
        if (dragVar != null)
        {
            dragVar.PlayPetSoundByIndex(index);
        }
    }

    public void DiamondChargeWindow_OpenDiamondChargeWindow()
    {
        DiamondChargeWindow.OpenDiamondChargeWindow();
    }

    public void EquipDescribWindow_OpenDiamondChargeWindow(EquipType type, int itemID ,int count)
    {
        // Despite the name, this forwards to EquipDescribWindow.InitWindowItemForLua with the
        // equip type, item id and count.
        EquipDescribWindow.InitWindowItemForLua(type, itemID, count);
    }

    public string HandleErrorWindow_ContentSt
    {
        // Set-only properties that write static fields on the window classes; nothing here opens a
        // window.
        set { HandleErrorWindow.m_contentStr = value; }
    }

    public object HandleErrorWindow_GetClassType()
    {
        // Returns the System.Type itself, typed as object.
        return typeof(HandleErrorWindow);
    }

    public string HandleErrTipsWindow_ContentStr
    {
        set { HandleErrTipsWindow.m_contentStr = value; }
    }

    public string HandleHelpInfoWindow_Title
    {
        set { HandleHelpInfoWindow.m_title = value; }
    }

    public string HandleHelpInfoWindow_Content
    {
        set { HandleHelpInfoWindow.m_content = value; }
    }

    public object HandleTaskResultWindow_GetClassType()
    {
        return typeof(HandleTaskResultWindow);
    }


    public void PackInfoWindow_InitWithId(int itemID)
    {
        PackInfoWindow.InitWithId(itemID);
    }

    public void NGUITools_SetLayer(GameObject gb, int layer)
    {
        // Despite the NGUITools prefix, the layer is set through WindowRoot.SetLayer.
        WindowRoot.SetLayer(gb, layer);
    }

    public string TortaDorTools_ReadLua(string fileName)
    {
        return TortaDorTools.ReadLua(fileName);
    }

    public string TortaDorTools_GetSecToStr(int sec)
    {
        return TortaDorTools.GetSecToStr(sec);
    }
    public double TortaDorTools_LuaDecryptDES(double value)
    {
        return TortaDorTools.LuaDecryptDES(value);
    }

    public double TortaDorTools_LuaEncryptDES(double value)
    {
        return TortaDorTools.LuaEncryptDES(value);
    }

    public int TortaDorTools_GetCharacterCount(string str)
    {
        return TortaDorTools.GetCharacterCount(str);
    }

    public void TortaDorTools_SetCameraDepth(Camera cam, float depth)
    {
        TortaDorTools.SetCameraDepth(cam, depth);
    }

    public string TortaDorTools_GetLeftTimeStr(int time)
    {
        return TortaDorTools.GetLeftTimeStr(time);
    }

    public string TortaDorTools_GetLeftTimeStrShortFormat(int time)
    {
        return TortaDorTools.GetLeftTimeStrShortFormat(time);
    }

    public string TortaDorTools_GetTimeStrMinSect(int time)
    {
        return TortaDorTools.GetTimeStrMinSec(time);
    }

    public string TortaDorTools_GetTimeStrDayHourMinSec(int time)
    {
        return TortaDorTools.GetTimeStrDayHourMinSec(time);
    }

    public string TortaDorTools_GetUpdateUrl()
    {
        // Returns Constants.UPDATE_URL unchanged.
        return Constants.UPDATE_URL;
    }

    public string TortaDorTools_GetSteamPath()
    {
        // Unity's streaming assets folder path; on some platforms this is not a plain file-system
        // path.
        return Application.streamingAssetsPath;
    }

    public void TortaDorTools_GenMD5byPath(string strPath, ReadWWW cb)
    {
        // Hashing is done by CABLoadSys; the result reaches the caller through cb, not a return
        // value.
        CABLoadSys.Instance.GetTargetFileMD5(strPath, cb);
    }

    public CABLoadSys CABLoadSys_GetInstance()
    {
        return CABLoadSys.Instance;
    }

    public object PortingForLua_GetClassType()
    {
        return typeof(PortingForLua);
    }

    public Camera PortingForLua_GetOrAddCamera(Transform trans)
    {
        return PortingForLua.GetOrAddCamera(trans);
    }

    public UICamera PortingForLua_GetOrAddUICamera(Transform trans)
    {
        return PortingForLua.GetOrAddUICamera(trans);
    }

    public int PortingForLua_BinaryMoveLeft(int value, int count)
    {
        return PortingForLua.BinaryMoveLeft(value, count);
    }

    public int PortingForLua_BinaryMoveRight(int value, int count)
    {
        return PortingForLua.BinaryMoveRight(value, count);
    }

    public void PortingForLua_PlayAnimInAnimator(Transform trans,string name)
    {
        PortingForLua.PlayAnimInAnimator(trans, name);
    }

    public void PortingForLua_PlayAnimEndPlayIdle(Transform trans)
    {
        PortingForLua.PlayAnimEndPlayIdle(trans);
    }

    public void PortingForLua_PlayTweensInChildren(Transform trans)
    {
        PortingForLua.PlayTweensInChildren(trans);
    }

    public void PortingForLua_PlayAnimationByName(Transform trans, string ani)
    {
        PortingForLua.PlayAnimationByName(trans, ani);
    }

    
    public int UnityScreen_width
    {
        // Pixel size of the screen or window as Unity reports it at the time of the call.
        get { return UnityEngine.Screen.width; }
    }

    public int UnityScreen_height
    {
        get { return UnityEngine.Screen.height; }
    }

    #region HandleCardSelectWindow
    public void SetCardSelectWindowLuaCB(string okFunc, string cancelFunc)
    {
        HandleCardSelectWindow.SetLuaCallBack(okFunc, cancelFunc);
    }
    #endregion

    #region 时装系统粗使用到的
    public int CClothesSys_getCurClothesId()
    {
        return CClothesSys.Instance.getCurClothesId();
    }

    public int CClothesSys_getWingLevel()
    {
        // Level and quality both come from m_curWearWingID; getWingAdv returns the quality field.
        return CClothesSys.Instance.m_curWearWingID.level;
    }
    public int CClothesSys_getWingAdv()
    {
        return CClothesSys.Instance.m_curWearWingID.quality;
    }

    public string CClothesSys_getWingName()
    {
        return CClothesSys.Instance.GetCurrentWingItem().name;
    }

    public string CClothesSys_getWingName(int level, int adv)
    {
        // Looks up the wing by (level, adv) and reads its name directly, so the lookup must find
        // an item.
        return CClothesSys.Instance.GetWingItemByIDAndAdv(level, adv).name;
    }

    public string CClothesSys_getCurClothesModelName()
    {
        return CClothesSys.Instance.getCurClothesModelName();
    }

    public string CClothesSys_getClothesModelName(int model)
    {
        return CClothesSys.getClothesModelName(model);
    }

    public zenrelin.ResAvatar CClothesSys_getClothesItem(int model)
    {
        return CClothesSys.getClothesItem(model);
    }

    public int CClothesSys_getWingOrder()
    {
        return CClothesSys.Instance.m_curWingOrder;
    }
    #endregion

    #region 星座
    public int ConstellationSys_GetConstellationTotalLevel()
    {
        return ConstellationSys.Instance.GetConstellationTotalLevel();
    }

    public string ConstellationSys_GetConstellationName(int id)
    {
        return ConstellationSys.Instance.GetConstellationName(id);
    }
    #endregion

    #region 会长特权
    public void LuaSystemRoot_SendSVipAndQQInfo(string qq, string tel, NetMsgCallBack scb, NetMsgFailCallBack fcb)
    {
        // Fills only the svipcodereq part of a fresh package body with the QQ and phone strings,
        // then sends it as CS_LOGIC_CMD_SVIP_REQ_CODE; scb or fcb report the outcome.
        tortador.CSPackageBody packageBody = new tortador.CSPackageBody();
        packageBody.svipcodereq = new tortador.CSSvipCode();
        packageBody.svipcodereq.qq = qq;
        packageBody.svipcodereq.phone_number = tel;
        WindowRoot.SendNetRequest( tortador.CS_CMD.CS_LOGIC_CMD_SVIP_REQ_CODE,packageBody, scb, fcb, true);
    }

    public void LuaSystemRoot_SendSVipVerify(string code,NetMsgCallBack scb, NetMsgFailCallBack fcb)
    {
        // Sends the given code as CS_LOGIC_CMD_SVIP_CHECK_CODE with the same callback pattern as
        // LuaSystemRoot_SendSVipAndQQInfo.
        tortador.CSPackageBody packageBody = new tortador.CSPackageBody();
        packageBody.checksvipcode = new tortador.CSCheckSvipCode();
        packageBody.checksvipcode.code = code;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_SVIP_CHECK_CODE,packageBody, scb, fcb, true);
    }

    public zenrelin.AwardItem LuaSystemRoot_GetSuperVipAwardItem()
    {
        // The award-item key is the constant with id 8888, read as a float and truncated to int;
        // the entry is cast straight to AwardItem.
        return (zenrelin.AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAwarditemList>((int)ConstantsData.GetValue(8888));
    }

    public void LuaSystemRoot_ShowSuperVipAwardItemResult()
    {
        // Same lookup as LuaSystemRoot_GetSuperVipAwardItem, then the items go through
        // UITempDataPool and wancheng_ui_window as in TaskSys_ShowResultWindowByRewardItem, except
        // that HandleTaskResultWindow.m_cbk is not cleared here.
        var data = (zenrelin.AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAwarditemList>((int)ConstantsData.GetValue(8888));
        var rewardList = new List<RewardItem>();
        for (int i = 0; i < data.item.Count; i++)
        {
            rewardList.Add(new RewardItem(data.item[i].id, data.item[i].num));
        }
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
    }
    #endregion


    public int Buff_GetBuffEffectmiscValue1(int buffid)
    {
        // Returns element 1, the second slot, of effectmiscValue, so the array must hold at least
        // two values; a buff id with no row gives 0.
        var buff = (zenrelin.ResBuff)ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>(buffid);
        if (buff != null)
            return buff.effectmiscValue[1];
        return 0;
    }

    public void OpenURL(string url)
    {
        Application.OpenURL(url);
    }

    public float GetScreenAspect()
    {
        // Height is cast to float, so the division is in float and keeps the fraction: 1920 by
        // 1080 gives about 1.778.
        return Screen.width / (float)Screen.height;
    }

    public void SetLabelWidth(Transform trans, int width)
    {
        // Requires a UILabel on the transform; without one, GetComponent yields null and setting
        // width throws.
        trans.GetComponent<UILabel>().width = width;
    }

    public void RankSys_OpenRankWindow(int ty)
    {
        RankSys.Instance.OpenRankWindow((tortador.RankEnum)ty);
    }

    public void RankSys_ShowWatchPeopleWindow(int roleId, string roleName, int level, int ico, int type, int vip, int zid, Transform transClick, Transform transDragCamera)
    {
        // The role becomes the chat system's current selection and the watch data is stored in the
        // pool before the window opens.
        var info = new CRoleInfo(roleId, roleName, level, ico, type, vip, zid);
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(info);
        CWatchPeopleData data = new CWatchPeopleData(transClick, info, transDragCamera);
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
        // Watch types 5 and 6 open the window in state 1, every other type in state 0.
        if (info.m_watchType == 5 || info.m_watchType == 6)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 1);
        }
        else
        {
           
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, 0);
        }
    }

    public void CBattlePVPSys_ExitGame()
    {
        // Exit is requested only by firing UI_Msg_ExitGame through AddEventNow.
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
    }

    public System.Collections.Generic.List<Item> CBattlePVPSys_GetBattlePriceItem(int rank,int rid)
    {
        return CBattlePVPSys.Instance.GetBattlePriceItem(rank, rid);
    }

    public void ClientNotice_PVP3v3InviteReply(long rid, int reply)
    {
        ClientNotice.Instance.PVP3v3InviteReply(rid, reply);
    }

    public void StoreSys_OpenStore(int ty)
    {
        SceneBaseWindow.OpenStore((StoreSys.EnumStoreType)ty);
    }
    public void OpenPriceBagWindow(int id, string luaFuncPath, bool canclose, int time, bool is_tips)
    {
        // Reads m_resItem of the pack item with this id, so GetItem must return an item.
        var item = PackSys.CreateInstance().GetItem(id).m_resItem;
        // The callback handed to InitData calls the Lua function at luaFuncPath through
        // WindowBaseLua.m_luaMgr each time the window invokes it.
        HandlePriceBagWindow.InitData(item, () =>
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction(luaFuncPath);
        }, canclose, time, is_tips);
        // InitData runs before the window is opened in state 0.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0);
    }

    public void SanJieShiLian()
    {
        // The five entry points that follow share one pattern: CheckHasOpen gates on level; if the
        // scene has a position for the function, CGG_AUTO_GO_TO_SYSPOS is raised with a callback
        // that opens the UI only when it reports success; otherwise the UI opens at once.
        if(CheckHasOpen(EnumFunctionID.Rescue))
        {
            if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.Rescue))
            {
                System.Action<bool> cb = (suc) =>
                {
                    if(suc)
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_ui_window, true, 0);
                };
                // param1 is the function id and param2 the callback, sent through AddEvent rather
                // than AddEventNow.
                EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.Rescue, cb);
                
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_ui_window, true, 0);
            }
        }
    }

    public void MiJing()
    {
        if(CheckHasOpen(EnumFunctionID.NorthStation))
        {
            if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.NorthStation))
            {
                System.Action<bool> cb = (suc) =>
                {
                    if(suc)
                        CMoneyActivitySys.Instance.OpenMoneyActivityMainWindow();
                };
                EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.NorthStation, cb);
            }
            else
            {
                CMoneyActivitySys.Instance.OpenMoneyActivityMainWindow();
            }
        }
    }

    public void MingJieBianYuan()
    {
        if(CheckHasOpen(EnumFunctionID.TeamFuben))
        {
            // The two branches open different windows: after the position event,
            // juxianzhuang_team_ui_window in state 0; without a scene position, fuben_ui_window in
            // state -1.
            if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.TeamFuben))
            {
                System.Action<bool> cb = (suc) =>
                {
                    if(suc)
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true, 0);
                };
                EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.TeamFuben, cb);
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, -1);
            }
            
        }
    }

    public void DiaoYu()
    {
        if(CheckHasOpen(EnumFunctionID.Fish))
        {
            if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.Fish))
            {
                System.Action<bool> cb = (suc) =>
                {
                    if(suc)
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, true, 0);
                };
                EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.Fish, cb);
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, true, 0);
            }
           
        }
    }

    public void JingJiChang()
    {
        if(CheckHasOpen(EnumFunctionID.ArenaSystem))
        {
            if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.ArenaSystem))
            {
                System.Action<bool> cb = (suc) =>
                {
                    // The arena opens through PVPSys.OpenPvpWin rather than a window enum.
                    if(suc)
                        GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
                };
                EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.ArenaSystem, cb);
            }
            else
            {
                GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
            }
            
        }
    }

    private bool CheckHasOpen(EnumFunctionID id)
    {
        // Shared level gate; it shows the tip itself, so callers only need to stop on false. A
        // function counts as open when the level is at least the value from
        // GetConditionLevelByFunction. Example: required 30 with level 25 shows the tip and
        // returns false; level 30 passes.
        int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(id);
        if (CAccMgr.Instance.Level < level)
        {
            // The function record goes into the pool under ETD_OpenNewFunction before
            // pre_tip_ui_window opens in state 1.
            UITempDataPool.InsetData(EnumUITempData.ETD_OpenNewFunction,OpenFunctionAdvanceSys.Instance.GetFunctionByID((int)id));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pre_tip_ui_window, RessType.RT_Window,true,1);
            return false;
        }
        return true;
    }

    public void PVPSys_OpenPvpWin()
    {
        GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
    }

    public void PVPSys_OpenPvpInfoWin(int rid)
    {
        // The first argument to OpenPvpInfoWin is always 0 from here.
        GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(0, rid);
    }

    

    public void CPlayerTitleSys_ShowOrHideChengHaoTitle(Transform trans)
    {
        CPlayerTitleSys.Instance.ShowOrHideChengHaoTitle(trans);
    }

    public void CPlayerTitleSys_SetChengHaoTitleByDetailInfo(Transform trans, tortador.DetailInfo info)
    {
        CPlayerTitleSys.Instance.SetChengHaoTitleByDetailInfo(trans, info);
    }

    public bool CPlayerTitleSys_SetTitleByItemID(Transform trans,int titleID,double size)
    {
        // Linear scan of all ChengHao rows for the first whose param_1 equals titleID; if two rows
        // share it, whichever the table's Values enumerates first wins.
        var table = ResourceSys.Instance.GetTable<zenrelin.ResChengHaoList>();
        zenrelin.ResChengHao title = null;
        foreach (var item in table.Values)
        {
            var t = (zenrelin.ResChengHao) item;
            if (t.param_1 == titleID)
            {
                title = t;
                break; 
            }
        }
        // No match returns false without touching the transform.
        if (title == null)
            return false;
        // size arrives as a double and is narrowed to float.
        CPlayerTitleSys.SetTitle(trans, title,(float)size);
        return true;
    }

    public zenrelin.ResEquipSuitBuff HandleOtherInfoWindow_GetSuitByPlayerDetail(tortador.DetailInfo info)
    {

        return HandleOtherInfoWindow.GetSuitByPlayerDetail(info);
    }

    #region 国家系统
    public void CountrySys_ShowMainUIWindow()
    {
        CCountrySys.Instance.ShowCountryMainUIWindow();
    }

    public int CountrySys_GetPeerage()
    {
        return CCountrySys.Instance.Peerage;
    }
    #endregion
    public zenrelin.ResMall MallSys_GetMallData(int mallId)
    {
        // The as cast gives null when the entry is not a ResMall, instead of throwing.
        return ResourceSys.Instance.GetEntry<zenrelin.ResMallList>(mallId) as zenrelin.ResMall;
    }

    public int CountryBattleSys_MoneyAliveNum()
    {
        // Money and diamond counts call the same GetAliveUseNum with different first arguments (2
        // and 3) and different time fields.
        return CCountryBorderPVPSys.Instance.GetAliveUseNum(2, CCountryBorderPVPSys.Instance.MoneyDiamondTime);
    }

    public int CountryBattleSys_DiamondAliveNum()
    {
        return CCountryBorderPVPSys.Instance.GetAliveUseNum(3, CCountryBorderPVPSys.Instance.DiamondAliveTime);
    }
    public int CountryBattleSys_AutoFreeAliveTimeSecond()
    {
        return CCountryBorderPVPSys.Instance.AutoAliveTimeSecond;
    }

    public int CountryBattleSys_SetAutoFreeAliveTimeSecond(int sec)
    {
        // Returns the value of the assignment, which is sec itself; the property getter is not
        // called again.
        return CCountryBorderPVPSys.Instance.AutoAliveTimeSecond = sec;
    }

    public int CountryBattleSys_FreeDiamondTime()
    {
        return CCountryBorderPVPSys.Instance.DiamondFreeAliveTime;
    }

    public bool CountryBattleSys_IsStrongAliveTime()
    {
        return CCountryBorderPVPSys.Instance.IsStrongAlive;
    }

    public int CountryBattleSys_StealthTime()
    {
        return CCountryBorderPVPSys.Instance.StealthTime;
    }

    public bool CountryStealth_GameObjectEnable(Transform trans)
    {
        // activeSelf reflects only this object's own flag, so it can be true while a parent is
        // inactive.
        return trans.gameObject.activeSelf;
    }

    public int CountrySys_IsShowKingThroneIcon()
    {
        //1 王位争夺icon
        //2 国家王选举Icon
        //0 无
        if (CCountrySys.Instance.IsShowKingThroneIcon())
        {
            // The throne check runs first, so it wins when both icons would show.
            return 1;
        }
        else if (CCountrySys.Instance.IsShowKingVoteIcon())
        {
            return 2;
        }
        return 0;
    }

    public string CountrySys_GetKingThroneLeftTimeStr()
    {
        // Icon code 1 or 2 is passed on to GetKingThroneLeftTimeStr; code 0 gives an empty string.
        var iconCode = CountrySys_IsShowKingThroneIcon();
        if(iconCode==1||iconCode==2)
        {
            return CCountrySys.Instance.GetKingThroneLeftTimeStr(iconCode);
        }
        return "";

    }

    public void CountrySys_KingThroneIconClick()
    {
        CCountrySys.Instance.KingThroneIconClick();
    }

    #region 抽奖
    public bool LotterySys_CheckHasFree()
    {
        return LotterySys.Instance.CheckHasFree();
    }
    #endregion

    public bool SceneManager_CheckFishRedPoint()
    {
        return SceneManager.Instance.CheckFishRedPoint();
    }

    #region 国战相关
    public bool CountryWarSys_CheckShowGuardHPTitle()
    {
        // Always passes true to CheckShowGuardHPTitle.
        return CountryWarSys.Instance.CheckShowGuardHPTitle(true);
    }

    public void CountryWarSys_SetGuardHPTitle(Transform btnTrans, int guardID)
    {
        CountryWarSys.Instance.SetGuardHPTitle(btnTrans, guardID);
    }

    public string CountryWarSys_GetCountryInfoForLua()
    {
        // Returns a Lua table literal as a string, or an empty string when there is no list.
        var zhanzhenList = ZhanZhenItem.GetNowZhanzhenList();
        if (zhanzhenList == null)
            return "";
        // FindAll keeps list order and splits the entries by isBegin true and false.
        var begin = zhanzhenList.FindAll(x => x.isBegin);
        var next = zhanzhenList.FindAll(x => !x.isBegin);
        string msg = "{\n";
        msg += "beginList = {\n";

        for (int i = 0; i < begin.Count; i++)
        {
            msg += "{\n";
            // Strings are wrapped in Lua long brackets [[...]] so quotes inside need no escaping;
            // time is written bare as a number and isBegin as a Lua boolean.
            msg += " id = [[" + begin[i].id + "]],\n";
            msg += " ico = [[" + begin[i].ico + "]],\n";
            msg += " name = [[" + begin[i].name + "]],\n";
            msg += " time  = " + begin[i].time + ",\n";
            msg += " nextTime  = [[" + begin[i].nextTime + "]],\n";
            msg += " isBegin  = " + (begin[i].isBegin ? "true" : "false")+",\n";
            msg += "},\n";
        }
        // Entries and lists end with trailing commas, which Lua table constructors accept.
        msg += "},";

        msg += "nextList = {\n";
        for (int i = 0; i < next.Count; i++)
        {
            msg += "{\n";
            msg += " id = [[" + next[i].id + "]],\n";
            msg += " ico = [[" + next[i].ico + "]],\n";
            msg += " name = [[" + next[i].name + "]],\n";
            msg += " time  = " + next[i].time + ",\n";
            msg += " nextTime  = [[" + next[i].nextTime + "]],\n";
            msg += " isBegin  = " + (next[i].isBegin ? "true" : "false") + ",\n";
            msg += "},\n";
        }
        msg += "},";

        // totalCount is the whole list's length, which equals the two filtered counts added
        // together.
        msg += "totalCount = " + zhanzhenList.Count;

        msg += "}";
        // Unlike TeamSys_GetTeamMapResult, the text has no leading return.
        return msg;
    }

    public zenrelin.ResCWarAward CountryWarSys_GetCountryWarAward()
    {
        zenrelin.ResCWarAwardID cWarAwardKey = new zenrelin.ResCWarAwardID();
        // Type 1 row for the player's level, with the level raised to at least the constant
        // 501301. Example: with a floor of 40, a level-25 player reads the level-40 row and a
        // level-50 player the level-50 row.
        cWarAwardKey.level = CAccMgr.Instance.Level;
        cWarAwardKey.type = 1;
        if (cWarAwardKey.level < (int)ConstantsData.GetValue(501301))
        {
            cWarAwardKey.level = (int)ConstantsData.GetValue(501301);
        }
        // The type 1 rewards are copied into a fresh award, so merging and reversing change this
        // list and not the table row's list.
        var returnAward = new zenrelin.ResCWarAward();
        var countryWarAward = ResourceSys.Instance.GetEntry<zenrelin.ResCWarAwardList>(cWarAwardKey) as zenrelin.ResCWarAward;
        for (int i = 0; i < countryWarAward.reward.Count; i++)
        {
            returnAward.reward.Add(countryWarAward.reward[i]);
        }
        // The same key is reused for the fixed row with level 3 and type 3, whose rewards are
        // merged in by item id.
        cWarAwardKey.level = 3;
        cWarAwardKey.type = 3;
        var avatarTask = ResourceSys.Instance.GetEntry<zenrelin.ResCWarAwardList>(cWarAwardKey) as zenrelin.ResCWarAward;
        if (returnAward != null && avatarTask != null)
        {
            for (int i = 0; i < avatarTask.reward.Count; i++)
            {

                // Matching ids get summed counts; new ids are appended. Example: type 1 [A 10, B
                // 5] with type 3 [B 2, C 1] gives [A 10, B 7, C 1].
                var idx = returnAward.reward.FindIndex(x => x.id == avatarTask.reward[i].id);
                if (idx != -1)
                {
                    // The sum goes into a new item, so the reward object shared with the table
                    // entry keeps its num.
                    zenrelin.Item merged = new zenrelin.Item();
                    merged.id = returnAward.reward[idx].id;
                    merged.num = returnAward.reward[idx].num + avatarTask.reward[i].num;
                    returnAward.reward[idx] = merged;
                }
                else
                {
                    returnAward.reward.Add(avatarTask.reward[i]);
                }
            }
        }
        if (returnAward != null)
        {
            // Reversal puts appended items first: [A 10, B 7, C 1] becomes [C 1, B 7, A 10].
            returnAward.reward.Reverse();
            return returnAward;
        }
        return null;
    }

    public zenrelin.ResOnlineReward CountryWarSys_GetCountryWarOnline()
    {
        zenrelin.ResOnlineRewardID cWarAwardKey = new zenrelin.ResOnlineRewardID();
        // Fixed online-reward row with id 5101 and index 1; null when absent.
        cWarAwardKey.id = 5101;
        cWarAwardKey.index = 1;
        var countryWarAward = ResourceSys.Instance.GetEntry<zenrelin.ResOnlineRewardList>(cWarAwardKey) as zenrelin.ResOnlineReward;
        if (countryWarAward != null)
        {
            return countryWarAward;
        }
        return null;
    }

    public int CountryWarSys_GetCountryWarTime(bool isBegin)
    {
        return CountryWarSys.Instance.GetServerWarTime(isBegin);
    }

    #region 新手引导
    public bool NewPlayerGuideSys_IsExecutingGuide()
    {
        return NewPlayerGuideSys.Instance.IsExecutingGuide();
    }

    #endregion
    #endregion

    public void CIAPSys_SendBuyDiamond(double id, System.Action cb=null)
    {
        // The id is truncated to int; cb defaults to null.
        CIAPSys.Instance.SendBuyDiamond((int)id,cb);
    }

    #region LuaUtilTool
    public string Decompress(string str)
    {
        return ResourceSys.DeCompressByte64(str);
    }

    public Component Mono_GetComponent(Transform trans,string componentName)
    {
        if (trans == null)
            return null;
        // Looks up a component by its type name string; a null transform gives null instead of
        // throwing.
        return trans.GetComponent(componentName);
    }

    public void Tween_SetTweenType(UITweener tween,int type)
    {
        if (tween == null)
            return;
        // The int is cast to UITweener.Style without a range check; a null tween is ignored.
        tween.style = (UITweener.Style)type;
    }

    public void ReturnLastScene()
    {
        SceneManager.Instance.ReturnLastScene();
    }

    public void SetFxPinjieColor(Transform trans, int quality)
    {
        if (trans == null)
            return;

        // Searches inactive children too (true), but only the first ParticleSystem found is
        // tinted; none found means no change.
        var childs = trans.GetComponentsInChildren<ParticleSystem>(true);
        if (childs == null || childs.Length == 0)
            return;
        var particle = childs[0];
        Color color;
        // Quality maps to fixed tints in groups 1-2, 3-4, 5-6, 7-9 and 10, each with its own
        // color; any other value, 0 or negative included, gets white.
        switch (quality)
        {
            case 1:
            case 2:
                color = new Color(6f / 255f, 255f / 255f, 0f / 255f);
                break;
            case 3:
            case 4:
                color = new Color(55f / 255f, 196f / 255f, 255f / 255f);
                break;
            case 5:
            case 6:
                color = new Color(230f / 255f, 59f / 255f, 255f / 255f);
                break;
            case 7:
            case 8:
            case 9:
                color = new Color(255f / 255f, 183f / 255f, 43f / 255f);//orange
                break;
            case 10:
                color = new Color(254f / 255f, 30f / 255f, 88f / 255f);
                break;
            default:
                color = Color.white;
                break;
        }
        // The tint is written to the _TintColor shader property of the particle renderer's
        // material.
        particle.renderer.material.SetColor("_TintColor", color);
    }

    public void ShowRewardTips(Transform trans,string title, string idAndNums,TortaDorScollView scroll)
    {
        // idAndNums is an underscore-separated list of id and count pairs. Example:
        // 101_2_205_x_300 yields one reward (101, 2); the pair 205_x fails to parse and is
        // skipped, and 300 has no partner.
        string[] itemStrings = idAndNums.Split('_');
        List<int> ids = new List<int>();
        List<int> nums = new List<int>();
        int id = -1;
        int count = -1;
        int size = 0;
        for (int i = 0; i + 1 < itemStrings.Length; i += 2)//不足2个会被舍去
        {
            if (int.TryParse(itemStrings[i], out id) && int.TryParse(itemStrings[i + 1], out count))
            {
                size++;
                ids.Add(id);
                nums.Add(count);
            }
        }
        // size counts only parsed pairs, so ids and nums hold exactly size entries each.
        var ri = new List<RewardItem>();
        for (int i = 0; i < size; i++)
        {
            RewardItem item = new RewardItem(ids[i], nums[i]);
            ri.Add(item);
        }

        // scroll must not be null, as its draggable camera's transform is read; the last argument
        // is the zero vector.
        CFubenRewardData fubenRewardData = new CFubenRewardData(trans, ri, title, scroll.getDraggableCamera().transform, default(Vector3));
        UITempDataPool.InsetData(EnumUITempData.ETD_GuildFuben, fubenRewardData);
        // The data is stored under ETD_GuildFuben and the tips type set to WingsAct before
        // tips_fuben_ui_window opens.
        HandleRewardTipsWindow.CurRewardTipsEnum = RewardTipsEnum.WingsAct;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_fuben_ui_window, true);
    }
    #endregion

    #region MountSys

    public bool MountSys_CheckRedPoint()
    {
        return MountSys.Instance.CheckRedPoint();
    }

    public int MountSys_GetMountPower()
    {
        return MountSys.Instance.GetMountPower();
    }

    #endregion

    #region patch 1119
    public bool PetSys_CheckCanSetFightPet(bool showTip)
    {
       return PetSys.Instance.CheckCanSetFightPet(showTip);
    }

    public float PetSys_CheckPetIsInCoolDown(int petId)
    {
        return PetSys.Instance.CheckPetIsInCoolDown(petId);
    }

    public List<zenrelin.ResItem> PetSys_GetPetSkillItem()
    {
        var list = PackSys.CreateInstance().GetItemByType(EnumItemType.SKILL_ITEM);
        // Sorts in place, highest quality first: qualities 3, 5, 1 become 5, 3, 1. List.Sort is
        // not stable, so items of equal quality may come out in any order.
        list.Sort((zenrelin.ResItem a, zenrelin.ResItem b) => { return b.quality - a.quality; });
        return list;
    }

    /// <summary>
    /// 不会包含自己
    /// </summary>
    public string TeamSys_GetTeamMapResult()
    {
        // Builds a Lua chunk of the form return {...}; old level and exp are read from
        // RealTimeTeamFubenSys and turned into an exp fraction at the end.
        int oldLevel = RealTimeTeamFubenSys.Instance.m_playerOldLevel;
        int oldExp = RealTimeTeamFubenSys.Instance.m_playerOldExp;
        List<tortador.BagItem> items = RealTimeTeamFubenSys.Instance.GetObtainRewardItems();
        int gold = 0;
        int exp = 0;
        string rewards = "{";
        // Forward walk up to the first item with source 1: item 100040 adds to the exp total, item
        // 100000 to gold, and any other item is listed by id and num.
        for (int i = 0, cnt = items.Count; i < cnt; i++)
        {
            if (items[i].source == 1)//额外奖励
                break;
            if (items[i].id == 100040)//经验
            {
                // At or above LevelMax, experience is paid as gold at the rate given by constant
                // 800765, truncated to int. Example: 1000 exp at a rate of 0.5 adds 500 gold.
                if (CAccMgr.Instance.Level >= CAccMgr.Instance.LevelMax)//转化为黄金
                    gold += (int)(items[i].num * ConstantsData.GetValue(800765));
                else
                    exp += items[i].num;
            }
            else if (items[i].id == 100000)
            {
                gold += items[i].num;
            }
            else
            {
                // Each other item is written as {id = ..,num = ..} followed by a comma.
                rewards = TortaDorString.LinkString(rewards, "{id = ", items[i].id, ",num = ", items[i].num, "},");
            }
        }
        rewards = TortaDorString.LinkString(rewards, '}');
        string besideReards = "{";
        // Backward walk over the trailing source-1 items, stopping at the first item that is not
        // source 1; the condition i > 0 means index 0 is never visited here, and these items are
        // listed in reverse of their list order.
        for (int i = items.Count - 1; i > 0; i--)
        {
            if (items[i].source != 1)//不是额外奖励
                break;
            if (items[i].id == 100040)//经验
            {
                if (CAccMgr.Instance.Level >= CAccMgr.Instance.LevelMax)//转化为黄金
                    gold += (int)(items[i].num * ConstantsData.GetValue(800765));
                else
                    exp += items[i].num;
            }
            else if (items[i].id == 100000)
            {
                gold += items[i].num;
            }
            else
            {
                besideReards = TortaDorString.LinkString(besideReards, "{id = ", items[i].id, ",num = ", items[i].num, "},");
            }
        }
        besideReards = TortaDorString.LinkString(besideReards, '}');
        string teammates = "{";
        var userDataList = TeamSys.Instance.GetTeammatesData();
        for (int i = 0, count = userDataList.Count; i < count; i++)
        {
            // Skips the player's own rid and any rid FriendSys reports as blacklisted, so
            // FriendSys.instance must exist here, unlike the guarded wrappers above. Names are
            // escaped for a Lua double-quoted string, backslashes first and then quotes, so a
            // backslash added for a quote is not escaped again; isOtherServer is 1 when the
            // teammate's zid differs from the player's ZID.
            if (userDataList[i].netData.rid != CAccMgr.Instance.RID && !FriendSys.instance.InBlackList((int)userDataList[i].netData.rid))//XXX阁下不能把自己当成当前的队友
                teammates = TortaDorString.LinkString(teammates, '{',
                    "rid = ", userDataList[i].netData.rid,
                    ",name = \"", userDataList[i].netData.name.Replace("\\", "\\\\").Replace("\"", "\\\""), '"',
                    ",isFriend = ", FriendSys.instance.IsInFriendList((int)userDataList[i].netData.rid) ? 1 : 0,
                    ",icon = \"", userDataList[i].avatar == null ? "" : userDataList[i].avatar.head1, '"',
                    ",isOtherServer = ",userDataList[i].netData.zid==CAccMgr.Instance.ZID?0:1,'}',
                    ",");
        }
        teammates = TortaDorString.LinkString(teammates, '}');
        // oldExp and curExp are fractions of the exp needed for that level, computed in float; a
        // zero requirement gives infinity or NaN rather than an exception.
        return TortaDorString.LinkString("return {exp = ", exp,
            ",gold = ", gold,
            ",rewards = ", rewards,
            ",addReward = ",besideReards,
            ",teammates = ", teammates,
            ",passTime = \"", TortaDorTools.GetTimeStrMinSec(RealTimeTeamFubenSys.Instance.UseTime), '"',
            ",oldLevel = ", oldLevel,
            ",oldExp = ", (float)oldExp / CAccMgr.Instance.GetNeedEXPByLv(oldLevel),
            ",curExp = ", (float)CAccMgr.Instance.Exp / CAccMgr.Instance.GetNeedEXPByLv(CAccMgr.Instance.Level),
            '}');
    }

    public void TeamSys_ExitTeamMap()
    {
        RealTimeTeamFubenSys.Instance.ExitFuben();
    }

    public void RankSys_GetWingRankData(int maxCount)
    {
        RankSys.Instance.ReqWingsRankDataForAct(maxCount);
    }
    #endregion

    #region 热更工具

    public object ResourceSys_GetEntry(string type,object key)
    {
        // Lets callers that only hold a type name reach a table: ResourceSys.Instance is read as a
        // public static field, GetEntry is closed over the named type and invoked with key.
        // Type.GetType without an assembly-qualified name searches only the calling assembly and
        // mscorlib; an unknown name gives null and MakeGenericMethod then throws.
        var typeType = System.Type.GetType(type);
        var sysType = typeof(ResourceSys);
        var instance = sysType.GetField("Instance").GetValue(null);
        // GetMethod by name throws AmbiguousMatchException if ResourceSys has more than one public
        // instance GetEntry; exceptions thrown inside GetEntry come back wrapped in
        // TargetInvocationException.
        var mi = sysType.GetMethod("GetEntry", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        var mmi = mi.MakeGenericMethod(new System.Type[] { typeType });
        object getValue = mmi.Invoke(instance, new object[] { key });
        return getValue;
    }

    public object ResourceSys_GetEntry(string _tableType,string _idType,params object[] _keys)
    {
        var typeType = System.Type.GetType(_tableType);
        var sysType = typeof(ResourceSys);
        var instance = sysType.GetField("Instance").GetValue(null);
        var mi = sysType.GetMethod("GetEntry", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        var mmi = mi.MakeGenericMethod(new System.Type[] { typeType });
        // The key is built from _keys by Activator.CreateInstance, which picks the _idType
        // constructor whose parameter count and types match the given values.
        var key = System.Activator.CreateInstance(System.Type.GetType(_idType),_keys);
        var getValue = mmi.Invoke(instance, new object[] { key });
        return getValue;
    }

    public object ResourceSys_GetTable(string type)
    {
        var typeType = System.Type.GetType(type);
        var sysType = typeof(ResourceSys);
        var instance = sysType.GetField("Instance").GetValue(null);
        var mi = sysType.GetMethod("GetTable", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        var mmi = mi.MakeGenericMethod(new System.Type[] { typeType });
        // GetTable takes no arguments, so Invoke is given null.
        object getValue = mmi.Invoke(instance, null);
        return getValue;
    }

    public void ResourceSys_ForeachTable_Lua(string type,string type1,object cb)
    {
        var sysType = typeof(ResourceSys);
        var instance = sysType.GetField("Instance").GetValue(null);
        var mi = sysType.GetMethod("ForeachTable_Lua", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        var typeType = System.Type.GetType(type);
        var typeType1 = System.Type.GetType(type1);
        // ForeachTable_Lua is closed over two type arguments, named by type and type1 in that
        // order, and receives cb as its only argument.
        var mmi = mi.MakeGenericMethod(new System.Type[] { typeType, typeType1});
        mmi.Invoke(instance, new object[] { cb });
    }


    #endregion
}
