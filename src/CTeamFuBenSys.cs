/*
 * Runs the client side of a two-player team dungeon: room lists, invites and joining before a run,
 * then loading, teammate sync, floor progress, scoring, revives and exit during it. A run begins
 * when a start response or push fills the monster-library list, after which HandleStartFight rolls
 * the monsters for each batch and switches scenes after a delay. Once the scene has loaded,
 * SendLoadingOverReq reports to the server and starts NetUpdate every 3 seconds, which sends sync
 * requests while fighting. Server floor numbers from sync responses and pushes drive
 * HandlePassSet. m_syncGameState, changed through ChangSyncState, gates most handlers, and
 * initSystemPara resets per-run state and cancels every pending Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class CTeamFuBenSys : ISystem {

	/// <summary>
	/// Set in Init from the game-system registry, and null until Init has run. Static code such as
	/// the join callbacks reaches the running system through it.
	/// </summary>
	public static CTeamFuBenSys Instance;

	/// <summary>
	/// Floor count of a run. HandlePassSet and SaveSyncNetPushInfo treat m_curPass at or above this
	/// as the final floor. SetCurrentPass and HandleSyncError compare with the literal 10 instead,
	/// so changing this value does not move those checks.
	/// </summary>
	public int MaxPass = 10;

	public int MaxBatch = 10;

	/// <summary>
	/// Loaded from the selected activity's maplevel by SetSelectActivityID. It keys the award-table
	/// ids and the prize rows matched in GetRandAwardIndex.
	/// </summary>
	public int m_currentDiffcult = 1;

	/// <summary>
	/// Monster-library ids from the start message, one per batch, in the order they arrived. Index
	/// i becomes batch i in m_monsterDic.
	/// </summary>
	public List<int> m_HuanJingIDDic = new List<int>();

	/// <summary>
	/// Maps a batch index to the monster ids rolled for that batch and is rebuilt by
	/// GenerateTotalMonsterIDDic. initSystemPara does not clear it, so the rolls survive the reset
	/// done at the scene switch.
	/// </summary>
	private Dictionary<int, List<int>> m_monsterDic = new Dictionary<int, List<int>>();

	public bool m_teamGameStart;
	/// <summary>
	/// Current floor, 1-based: the server's zero-based floor plus one.
	/// </summary>
	public int m_curPass;
	/// <summary>
	/// Floor reported by the server on load, stored only when a run resumes past floor 1.
	/// </summary>
	public int m_initPassFromSever;
	/// <summary>
	/// True while a floor-clear sequence runs. It blocks the finish check in
	/// CheckNeedSendFinishReq, is cleared again by ShowPassFinishAnimalCallBack or the sweep-window
	/// callback, and is exposed through GetIsNeedStopGenerateMonster.
	/// </summary>
	public bool m_isNeedStopGenerateMonster;

	public ScoreData m_scoreData = new ScoreData();
	public FriendStatus m_friendStatus = new FriendStatus();

	/// <summary>
	/// Teammate identity and look from the loaded push. ClearTeamMateInfo refills it with
	/// placeholder values instead of nulling it, so GetWeaponID and InitPlayerFriend can read it
	/// before any push arrives.
	/// </summary>
	SCTWorldLoadedPush m_friendLoadPush = null;

	public enum FriendLiveStateEnum
	{
		/// <summary>
		/// CheckFriendLiveState only moves Dead to LiveFromDead and Live to DeadFromLive. The two
		/// From states stay as they are until ChangeFriendLiveState sets another value.
		/// </summary>
		Dead,
		LiveFromDead,
		Live,
		DeadFromLive,
		// TWorldMember.quited: 1 dropped (network), 2 left by hand; 0 still in.
		QuitNetworkIssue = 1,
		QuitByHand = 2,
	}

	public enum SyncGameState
	{
		None,					//休息状态
		Loading,			//自己场景未加载完成
		WaitFriendInTime,	//等待队友加载

		WaitFriendOutTime,//等待队友进场景时间已过
		FriendIn,			//可以判断队友进入游戏

		GoToFight,		//战斗倒计时
		Fight,				//战斗
	}
	
	/// <summary>
	/// Returned by CheckCanShowPassAnimal, set through SetCanShowPassAnimal and cleared by
	/// initSystemPara.
	/// </summary>
	public bool m_isReadyGoToScene;

	/// <summary>
	/// Cleared when HandlePassSet starts a floor clear and set again when the clear-animation
	/// callback finishes.
	/// </summary>
	public bool m_goNextPass;
	
	/// <summary>
	/// Set at the end of HandlePassSet and cleared whenever load or sync floor data is saved.
	/// </summary>
	public bool m_ownCheckToPass;

	/// <summary>
	/// Assigned only in ChangSyncState and initSystemPara. The guards in ChangSyncState keep
	/// FriendIn and Fight from falling back to a waiting phase; initSystemPara bypasses them and
	/// writes None directly.
	/// </summary>
	private SyncGameState m_syncGameState = SyncGameState.None;

	/// <summary>
	/// Time taken when the player's own scene finishes loading in a team run.
	/// </summary>
	private long m_singleFightStartTime;

	private bool m_isInSceneAnim;

	/// <summary>
	/// Room the player is in, adopted from the room-list push. Null means no room, and every room
	/// push handler then returns early.
	/// </summary>
	public SCTWorldRoomJoin m_joinRoom;

	public BattleResult m_BattleResult;

	/// <summary>
	/// Floor count the client has already reacted to. Sync data moves it up by one per message
	/// while the server's floor is ahead, so HandlePassSet runs once for each floor.
	/// </summary>
	public int m_passNum = 1;

	private int m_goToFightProtectTime = 10;

	/// <summary>
	/// Selected activity. GetCurActivityInfo and everything derived from it read the entry with
	/// this id, so the id must exist in the activity table.
	/// </summary>
	public int m_activityID = 10601;

	/// <summary>
	/// None, Loading and Fight are always accepted. The two waiting phases are ignored once the
	/// state is FriendIn or Fight. FriendIn is ignored during GoToFight or Fight, and GoToFight is
	/// ignored if the state is already GoToFight or Fight. Entering FriendIn restarts a 3-second
	/// timer: FriendIn at t=0 and again at t=2 cancels the first timer, so FriendInSceneOver fires
	/// at t=5.
	/// </summary>
	public void ChangSyncState(SyncGameState state)
	{
		switch (state)
		{
		case SyncGameState.None:
		{
			m_syncGameState = state;
			break;
		}
		case SyncGameState.Loading:
		{
			m_syncGameState = state;
			break;
		}
		case SyncGameState.WaitFriendInTime:
		{
			if (m_syncGameState != SyncGameState.Fight && m_syncGameState != SyncGameState.FriendIn)
			{
				m_syncGameState = state;
			}

			break;
		}
		case SyncGameState.WaitFriendOutTime:
		{
			if (m_syncGameState != SyncGameState.Fight && m_syncGameState != SyncGameState.FriendIn)
			{
				m_syncGameState = state;
			}

			break;
		}
		case SyncGameState.FriendIn:
		{
			if (m_syncGameState != SyncGameState.Fight && m_syncGameState != SyncGameState.GoToFight)
			{
				m_syncGameState = state;
				CancelInvoke("DelayFriendInSceneOver");
				Invoke("DelayFriendInSceneOver", 3f);
			}
			break;
		}
		case SyncGameState.GoToFight:
		{
			if (m_syncGameState != SyncGameState.Fight && m_syncGameState != SyncGameState.GoToFight)
			{
				m_syncGameState = state;
			}

			break;
		}
		case SyncGameState.Fight:
		{
			m_syncGameState = state;
			break;
		}
		}
	}

	/// <summary>
	/// Fired by the timer that ChangSyncState starts on entering FriendIn. Any CancelInvoke in this
	/// class before then drops it.
	/// </summary>
	private void DelayFriendInSceneOver(){
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
	}




	/// <summary>
	/// Picks the highest of four consecutive activity ids, starting at the equip or pet base, whose
	/// level limit the player meets. Example: with limits 1, 30, 50, 70 and level 45, the loop
	/// breaks at the third entry with index 1, giving 10602. A player below the first limit still
	/// gets the first id, because index starts at 0.
	/// </summary>
	public void SetBestActivityID(){
		int startactID = 10601;
		if (this.m_fightType == TeamFubenType.Pet)
		{
			startactID = 10801;
		}
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		int index = 0;
		for (int i=0; i<4; ++i){
			zenrelin.Activity temp = (zenrelin.Activity)resSys.GetEntry<zenrelin.ResActivityList>(startactID + i);
			if (CAccMgr.Instance.Level < temp.levellimit) break;
			index = i;
		}
		int realactID = Mathf.Min(startactID + index, startactID + 4);
		Instance.SetSelectActivityID(realactID);
	}

	/// <summary>
	/// Changing the id also reloads m_currentDiffcult from that activity's maplevel, so award and
	/// prize lookups follow the selection.
	/// </summary>
	public void SetSelectActivityID(int id){
		m_activityID = id;
		m_currentDiffcult = GetCurActivityInfo().maplevel;
	}

	public int GetSelectActivityID(){
		return m_activityID;
	}

	/// <summary>
	/// Reads the activity table on every call; nothing is cached.
	/// </summary>
	public zenrelin.Activity GetCurActivityInfo(){
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		zenrelin.Activity info =  (zenrelin.Activity)(resSys.GetEntry<zenrelin.ResActivityList>(m_activityID));
		return info;
	}




	/// <summary>
	/// Instance is assigned before base.Init and before any handler is registered. In a team run,
	/// PlayerInSceneOver requests WaitFriendInTime, which ChangSyncState ignores if a teammate has
	/// already been seen, and then sends the loaded request. TeamFubenPlayerDie sends a sync at
	/// once instead of waiting for the next NetUpdate tick.
	/// </summary>
	public override void Init ()
	{

		Instance = GameRoot.GetGameSystem<CTeamFuBenSys>();

		base.Init ();


		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerInSceneOver, delegate(EEventType eventid,object p1,object p2) {
			
			if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
			{
				ChangSyncState(SyncGameState.WaitFriendInTime);
				SendLoadingOverReq();
				
				//记录当前波战斗开始时间
				m_singleFightStartTime = TimerSys.Instance.GetCurrentDateTimeLong();
			}
		});	
		
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenPlayerDie, delegate(EEventType eventid,object p1,object p2) {
			SendSyncReq();
		});
		
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GameStateLeave, delegate(EEventType eventid,object p1,object p2) {
			//关闭失败窗口
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false); 
		});
		
		InitMsg();
		RegisterNetDeal();
	}

	/// <summary>
	/// Registers the in-run pushes: teammate sync, teammate loaded and game start. The room and
	/// invite pushes are registered in InitMsg.
	/// </summary>
	public void RegisterNetDeal(){
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_SYNC_PUSH,HandleSYNCPush);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED_PUSH,HandleFriendLoadedPush);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_START_PUSH,HandleGameStartPush);
	}

	/// <summary>
	/// Any sync push counts as the teammate having loaded. The player-UI refresh is raised here and
	/// again inside SaveSyncNetPushInfo.
	/// </summary>
	private void HandleSYNCPush(SCPackage msg){
		if (!m_friendIsLoad)
		{
			m_friendIsLoad = true;
		}

		SaveSyncNetPushInfo(msg);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFuBenRefreshPlayeUI);
	}
	
	/// <summary>
	/// Acts at most once per run, because m_isInScene blocks repeats until FriendStatus.Clear
	/// resets it, and it ignores the push once the state is FriendIn or Fight. The push is stored
	/// as the teammate's look data before the load event is raised and the state moves to FriendIn.
	/// </summary>
	private void HandleFriendLoadedPush(SCPackage msg){
		if (m_syncGameState!=SyncGameState.Fight && m_syncGameState != SyncGameState.FriendIn)
		{
			if (m_friendStatus.m_isInScene == 0)
			{
				SaveFriendStatusInScene(1);
				m_friendLoadPush = msg.body.tworldLoadedPush;
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenFriendLoadOver);
				ChangSyncState(SyncGameState.FriendIn);	
			}

		}
	}

	/// <summary>
	/// Takes the same path as the StartFight response.
	/// </summary>
	private void HandleGameStartPush(SCPackage msg){
		HandleStartFight(msg);
	}

	/// <summary>
	/// Resets the teammate data in place and creates the object on first use. A value of -1 marks
	/// weapon and wing fields as unset; InitPlayerFriend later replaces a weapon with no config by
	/// a fallback id.
	/// </summary>
	void ClearTeamMateInfo(){
		if (m_friendLoadPush == null)
		{
			m_friendLoadPush = new SCTWorldLoadedPush();
		}
		
		m_friendLoadPush.rid = 0;
		m_friendLoadPush.weapon = -1;
		m_friendLoadPush.wing_lev = -1;
		m_friendLoadPush.wing_adv = -1;
		m_friendLoadPush.avatar_lev = 0;
		m_friendLoadPush.wing_hide = false;
		m_friendLoadPush.title = 0;
		m_friendLoadPush.fuwen_suit = 0;
		m_friendLoadPush.title_hide = 0;
		m_friendLoadPush.wing_use = -1;
	}


	/// <summary>
	/// Full reset: per-run state through initSystemPara, plus the room list, invites, invite
	/// cooldown, reward count and fight type, then the base reset.
	/// </summary>
	public override void Reset(){
		initSystemPara();
		m_roomList = new SCTWorldRoomList ();
		m_InviteFriends.Clear ();
		m_friendList.Clear ();
		m_worldColdTime.Value = 0;
		m_NeedRedPoint = false;
		m_rewardsTimes = 0;
		m_passLuoShiFXTrans = null;
		m_fightType = TeamFubenType.Equip;
		base.Reset();
	}

	/// <summary>
	/// Per-run reset. It is called when the scene switch fires in HandleStartFight and on both quit
	/// paths. CancelInvoke stops every pending Invoke on this object, including NetUpdate polling,
	/// the load retry loop and the FriendIn timer. m_HuanJingIDDic, m_monsterDic, the selected
	/// activity and m_joinRoom are left as they are.
	/// </summary>
	public void initSystemPara(){
		ClearTeamMateInfo();
		m_scoreData.Clear();
		m_friendStatus.Clear();

		m_isNeedStopGenerateMonster = false;
		m_teamGameStart = false;
		m_goNextPass = false;

		m_curPass = 1;
		m_curLevelReviveTime = 3;

		m_portalList.Clear();

		m_isReadyGoToScene = false;
		m_ownCheckToPass = false;
		m_canControlByKeypad = false;


		m_passNum = 1;

		m_syncGameState = SyncGameState.None;

		m_friendIsLoad = false;

		m_passLuoShiFXTrans = null;

		CancelInvoke();

		m_scoreDistributeFlag = false;

		m_netLoadSuccess = false;
	}
	/// <summary>
	/// Value from the server's load status, stored only when a run resumes past floor 1.
	/// </summary>
	public string skip_name;
	/// <summary>
	/// Handles the load response. The server floor is zero-based, so floor 3 gives m_curPass 4, and
	/// the server's total score replaces the local one. Only a resume past floor 1 moves m_passNum
	/// and m_initPassFromSever to that floor. With m_passNum at 4, later sync data for floors 3 and
	/// below no longer fires HandlePassSet.
	/// </summary>
	void SaveCurPassNetInfo(SCPackage msg){
		TWorldStatus status = msg.body.tworldLoadedRsp.world;
		m_curPass = status.floor+1;

		m_scoreData.m_totalScore = status.score;

		//在机器主动检测通关前，不用层数信息来重置层数
		m_ownCheckToPass = false;
		
		if (m_curPass > 1)
		{
			m_passNum = m_curPass;
			this.skip_name = status.skip_name;
			m_initPassFromSever = m_curPass;
		}
	}

	/// <summary>
	/// Set when a loaded response arrives and cleared by initSystemPara.
	/// </summary>
	public bool m_netLoadSuccess = false;
	
	/// <summary>
	/// Clears m_ownCheckToPass whenever floor data arrives from the server.
	/// </summary>
	void SaveMonsterNetInfo(TWorldStatus passInfo){


		m_ownCheckToPass = false;
	}

	/// <summary>
	/// Set by StartTeamFuBen. Until then UpdateScoreData changes no totals and runs no finish
	/// check, so pushes received during loading cannot end a floor.
	/// </summary>
	bool m_scoreDistributeFlag = false;

	/// <summary>
	/// Handles the player's own sync response. When the server floor is ahead, m_passNum rises by
	/// one before HandlePassSet runs, so a gap of several floors closes one floor per response.
	/// Example: m_passNum 2 with server floor 3 (pass 4) becomes 3 now and 4 on the next response.
	/// </summary>
	void SaveSyncNetInfo(SCPackage msg){
		if (msg != null && msg.body != null)
		{
			TWorldStatus passInfo = msg.body.tworldSyncRsp.world;
			if (passInfo != null){
				SaveMonsterNetInfo(passInfo);

				if (m_passNum < passInfo.floor + 1){
					m_passNum++;
					HandlePassSet();
				}
			}
		}
	}
	
	/// <summary>
	/// Handles the teammate's sync push. It updates live state from hp, the friend score and the
	/// member data, then checks floor progress like SaveSyncNetInfo, but runs HandlePassSet before
	/// bumping m_passNum. On the final floor the server's total replaces the local one and own
	/// score is derived from it: total 900 with friend 400 gives own 500.
	/// </summary>
	void SaveSyncNetPushInfo(SCPackage msg){
		TWorldMember memberInfo = msg.body.tworldSyncPush.member;
		CheckFriendLiveState(memberInfo.hp);
		
		m_scoreData.m_friendScore = memberInfo.score;
		m_friendStatus.member = memberInfo;
		
		UpdateScoreData();
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFuBenRefreshPlayeUI);
		TWorldStatus passInfo = msg.body.tworldSyncPush.world;
		if (msg.body.tworldSyncPush.world != null)
		{
			SaveMonsterNetInfo(msg.body.tworldSyncPush.world);

			if (m_passNum < passInfo.floor + 1)
			{
				if (m_curPass >= MaxPass)
				{
					m_scoreData.m_totalScore = msg.body.tworldSyncPush.score;
					m_scoreData.m_ownScore = m_scoreData.m_totalScore - m_scoreData.m_friendScore;
				}
				HandlePassSet();
				m_passNum++;
			}
		}
	}

	/// <summary>
	/// Detects only edges. A positive hp while Dead gives LiveFromDead, and hp of zero or less
	/// while Live gives DeadFromLive. The From states are left alone here.
	/// </summary>
	private void CheckFriendLiveState(int curHp){
		switch (m_friendStatus.m_liveState)
		{
		case FriendLiveStateEnum.Dead:
		{
			if (curHp > 0)
			{
				m_friendStatus.m_liveState = FriendLiveStateEnum.LiveFromDead;
			}
			break;
		}
		case FriendLiveStateEnum.Live:
		{
			if (curHp <= 0)
			{
				m_friendStatus.m_liveState = FriendLiveStateEnum.DeadFromLive;
			}
			break;
		}
		default:
		{
			break;
		}
		}
	}
	
	public void ChangeFriendLiveState(FriendLiveStateEnum state){
		m_friendStatus.m_liveState = state;
	}




	#region 游戏流程
	
	/// <summary>
	/// May still hold the placeholder values from ClearTeamMateInfo.
	/// </summary>
	public SCTWorldLoadedPush GetTeamMate(){
		return m_friendLoadPush;
	}
	
	public int GetWeaponID(){
		return m_friendLoadPush.weapon;
	}
	
	public void SetGameStatus(bool isStart){
		m_teamGameStart = isStart;
	}
	
	public bool GetGameStatus(){
		return m_teamGameStart;
	}
	
	//请求开始战斗，服务器全部加载成功后发送
	public void StartFight(){

		// Success goes through HandleStartFight; failure closes the team window.
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_START, null,
		                                             (SCPackage msg) =>
		                                             {
			HandleStartFight(msg);
		}, () => {
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, false);
		});
		
	}
	
	
	/// <summary>
	/// Reports the join event as 20 + difficulty - 1, so difficulty 3 gives 22. It then fills
	/// m_HuanJingIDDic from the push if present, else from the response, and rolls every batch. The
	/// state becomes Loading at once. After 5.5 seconds the timer leaves the scene, switches to the
	/// activity's map and calls initSystemPara, which sets the state back to None until
	/// PlayerInSceneOver moves it on.
	/// </summary>
	public void HandleStartFight(SCPackage msg){
		DataEyeEvent_Join result = (DataEyeEvent_Join)(20 + (m_currentDiffcult - 1));
		DataEyeSys.Instance.onEventjoin(result);
		m_HuanJingIDDic.Clear();
		if (msg.body.tworldStartPush != null)
		{

			foreach(int temp in msg.body.tworldStartPush.monsterLibID)
			{
				m_HuanJingIDDic.Add(temp);
			}
		}
		else if (msg.body.tworldStartRsp != null)
		{
			foreach(int temp in msg.body.tworldStartRsp.monsterLibID)
			{
				m_HuanJingIDDic.Add(temp);
			}
		}
		GenerateTotalMonsterIDDic();

		EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG,TeamFubenEvent.TeamFubenPreStart);
		// True during the 5.5-second window before the scene switch; read by CheckIsPrepareTime.
		m_isInPrepareTime = true;
		TimerSys.Instance.AddTimerEventByLeftTime(()=>{
			
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SelfLeaveScene,true);
			GameRoot.GetGameSystem<CFightInfoSys>().resetFinishLevelData();
			GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_TeamFuBen);
			DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_zhuduifuben_Ex);

			EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
			SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1, 1f);
			LoadingState.IsNeedStopBg = true;
			if (eventSys != null){
				eventSys.AddEvent(EEventType.ChangeGameState,JalvoLiaStateType.GameState,GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().mapname);
				// Runs after the scene-change event is queued. It clears teammate data and scores
				// and resets the sync state to None, but keeps the rolled batches.
				initSystemPara();
			}
			m_isInPrepareTime = false;			
		},5.5f);
		// Set after the timer is scheduled, so the state is Loading for the whole prepare window.
		ChangSyncState(SyncGameState.Loading);
		// Reports the level event by activity-id range. Ids outside both ranges report nothing.
		if(m_activityID >= 10601 && m_activityID <= 10603)
		{
			DataEyeSys.Instance.DataEyeLevelComplete(LevelType.Level_TaiXu, m_activityID);
		}
		else if(m_activityID >= 10604 && m_activityID <= 10606)
		{
			DataEyeSys.Instance.DataEyeLevelComplete(LevelType.level_PetHuanJing, m_activityID);
		}
		
	}
	
	
	public int GetCurrentPass(){
		return m_curPass;
	}
	
	/// <summary>
	/// Values above 10 are ignored, so GoToNextPass on floor 10 stays at 10. There is no lower
	/// bound.
	/// </summary>
	public void SetCurrentPass(int pass){
		if (pass <= 10)
		{
			m_curPass = pass;
		}
	}
	
	public void GoToNextPass(){
		SetCurrentPass(m_curPass + 1);
	}

	/// <summary>
	/// Batch i uses seed offset i * 1000, so batches rolled at the same time value still draw
	/// differently.
	/// </summary>
	public void GenerateTotalMonsterIDDic(){
		m_monsterDic.Clear();
		for (int batch = 0; batch < m_HuanJingIDDic.Count; ++batch)
		{
			m_monsterDic.Add(batch, GetOneBatchMonsterIDList(m_HuanJingIDDic[batch], batch * 1000));
		}
	}

	/// <summary>
	/// Throws KeyNotFoundException, as the dictionary indexer does, for a batch that was not
	/// rolled.
	/// </summary>
	public List<int> GetMosnterByBatch(int batch){
		return m_monsterDic[batch];
	}

	/// <summary>
	/// Builds one batch in a fixed order: monsternum picks from monster3ID's list, then jynum from
	/// monster2ID's, then bossnum from monster1ID's. The seed offsets are i, i * 10 and i * 100 on
	/// top of randomPara, so the second boss of batch 2 uses 2100. An unknown library id gives an
	/// empty list. An empty pick list adds nothing, since Range(0, 0) returns 0 and fails the index
	/// check.
	/// </summary>
	public List<int> GetOneBatchMonsterIDList(int monsterDicID, int randomPara){
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		List<int> monsterIDs = new List<int>();
		zenrelin.ResHuanJing huanJing = (zenrelin.ResHuanJing)resSys.GetEntry<zenrelin.ResHuanJingList>(monsterDicID);
		if (huanJing == null)
		{
			return monsterIDs;
		}

		zenrelin.BOSSrandom randomList;
		for (int i = 0; i < huanJing.monsternum; ++i)
		{
			randomList = (zenrelin.BOSSrandom)resSys.GetEntry<zenrelin.ResBOSSrandomList>(huanJing.monster3ID);
			int index = GetRandomIndex(randomList.BOSSID.Count, randomPara + i);
			if (index < randomList.BOSSID.Count && index >= 0)
			{
				monsterIDs.Add(randomList.BOSSID[index]);
			}
		}

		for (int i = 0; i < huanJing.jynum; ++i)
		{
			randomList = (zenrelin.BOSSrandom)resSys.GetEntry<zenrelin.ResBOSSrandomList>(huanJing.monster2ID);
			int index = GetRandomIndex(randomList.BOSSID.Count, randomPara + i * 10);
			if (index < randomList.BOSSID.Count && index >= 0)
			{
				monsterIDs.Add(randomList.BOSSID[index]);
			}
		}

		for (int i = 0; i < huanJing.bossnum; ++i)
		{
			randomList = (zenrelin.BOSSrandom)resSys.GetEntry<zenrelin.ResBOSSrandomList>(huanJing.monster1ID);
			int index = GetRandomIndex(randomList.BOSSID.Count, randomPara + i * 100);
			if (index < randomList.BOSSID.Count && index >= 0)
			{
				monsterIDs.Add(randomList.BOSSID[index]);
			}
		}

		return monsterIDs;
	}

	/// <summary>
	/// Reseeds Unity's shared random generator with the current time value plus the offset before
	/// each draw. Equal time and offset give the same index, and later UnityEngine.Random calls
	/// elsewhere continue from this seed.
	/// </summary>
	public int GetRandomIndex(int len, int randomPara){
		UnityEngine.Random.seed = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime() + randomPara;
		return UnityEngine.Random.Range(0, len);
	}

	/// <summary>
	/// Entry id is pass * 10 + batch - 1; pass 3, batch 1 gives 30.
	/// </summary>
	public zenrelin.ResHuanJing GetCurHuanJingInfo(int batch){
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		return (zenrelin.ResHuanJing)resSys.GetEntry<zenrelin.ResHuanJingList>(m_curPass * 10 + batch - 1);
	}

	/// <summary>
	/// Award id is difficulty * 10 + pass - 1; difficulty 2 on pass 4 gives 23. A missing row
	/// returns null, which CheckScoreToFinishCurPass treats as not finished.
	/// </summary>
	public zenrelin.ResHuanJingAward GetCurHuanJingAwardInfo(){
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		return (zenrelin.ResHuanJingAward)resSys.GetEntry<zenrelin.ResHuanJingAwardList>(m_currentDiffcult * 10 + m_curPass - 1);
	}

	/// <summary>
	/// Same id formula as GetCurHuanJingAwardInfo, for any difficulty and pass.
	/// </summary>
	public List<zenrelin.Item> GetLevelPassRewardByPass(int diffcult, int pass){
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		zenrelin.ResHuanJingAward award = (zenrelin.ResHuanJingAward)resSys.GetEntry<zenrelin.ResHuanJingAwardList>(diffcult * 10 + pass - 1);
		return award.prizeitem;
	}

	public List<zenrelin.Item> GetCurLevelPassReward(int pass){
		return GetLevelPassRewardByPass(m_currentDiffcult, pass);
	}

	public ScoreData GetScoreData(){
		return m_scoreData;
	}

	/// <summary>
	/// Quality 2 or below, 3 to 4, and 5 or above each map to their own constant. Every kill
	/// recomputes the total and runs the finish check.
	/// </summary>
	public void AddKillMosnterScore(int quality){
		int addScore = 0;
		if (quality <= 2)
		{
			addScore = (int)ConstantsData.GetValue(250003);
		}
		else if (quality < 5)
		{
			addScore = (int)ConstantsData.GetValue(250004);
		}
		else
		{
			addScore = (int)ConstantsData.GetValue(250005);
		}
		AddOwnScore(addScore);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFuBenRefreshPlayeUI);
		CheckNeedSendFinishReq();
	}

	/// <summary>
	/// Keeps total equal to own plus friend.
	/// </summary>
	public void AddOwnScore(int addScore){
		m_scoreData.m_ownScore += addScore;
		m_scoreData.m_totalScore = m_scoreData.m_ownScore + m_scoreData.m_friendScore;
	}

	/// <summary>
	/// Used after a teammate push changes the friend score. It does nothing until StartTeamFuBen
	/// sets the distribute flag.
	/// </summary>
	public void UpdateScoreData(){
		if (m_scoreDistributeFlag)
		{
			m_scoreData.m_totalScore = m_scoreData.m_ownScore + m_scoreData.m_friendScore;
			CheckNeedSendFinishReq();
		}
	}

	/// <summary>
	/// A floor counts as done once the combined total reaches the award row's score for the current
	/// difficulty and pass.
	/// </summary>
	public bool CheckScoreToFinishCurPass(){
		zenrelin.ResHuanJingAward huanJingAward = GetCurHuanJingAwardInfo();
		if (huanJingAward != null && m_scoreData.m_totalScore >= huanJingAward.score)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sends no request. It raises the level-timer pause event when the floor score is met and no
	/// floor clear is under way.
	/// </summary>
	public void CheckNeedSendFinishReq(){
		if (CheckScoreToFinishCurPass() && !m_isNeedStopGenerateMonster)
		{
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);
		}
	}

	//显示小关结束动画
	public void HandlePassSet(){
		// Stops spawning and clears the next-pass flag before branching. During Fight, this path
		// plays the clear animation and reward-box event and starts a 4-second timer for
		// ShowPassFinishAnimalCallBack. m_curPass is not changed on that path here.
		SetGoToNextPassFlag(false);
		m_isNeedStopGenerateMonster = true;

		// On the final floor the level is marked complete and every pending Invoke, NetUpdate
		// polling included, is cancelled. SendSyncReq also stops sending because of the complete
		// state.
		if (m_curPass >= MaxPass)
		{
			GameState.SetLevelStateType(GameState.ELevelStateType.Level_Complete, true);
			m_BattleResult = BattleResult.BattleCompolete;
			CancelInvoke();
		}
		else
		{
			// Outside Fight (still loading or waiting) there is no animation. The wait for the
			// teammate is just ended so the flow can go on; the floor still moves on with the server's, so a
			// late member begins on the floor the room is at.
			if (m_syncGameState == SyncGameState.Fight)
			{

				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.TeamFuBenPassAnimal);
				SoundManager.instance.PlayDelaySounds(EnumUISounds.General_Fish_Success_1);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenRewardBoxInScene);

				TimerSys.Instance.AddTimerEventByLeftTime(()=>{
					ShowPassFinishAnimalCallBack();
				},4f);
				PlayPassAnimal();
			}
			else
			{
				GoToNextPass();
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.TeamFubenSetLayer, m_curPass);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
				ChangSyncState(SyncGameState.FriendIn);
			}
		}
		m_ownCheckToPass = true;
	}

	/// <summary>
	/// Shows the floor-clear effect, pulls the camera, force-clears the monster cache and starts
	/// the scene animation. ShowPassFinishAnimalCallBack hides the effect and returns the camera
	/// four seconds later.
	/// </summary>
	public void PlayPassAnimal(){
		
		
		ShowPassLuoShiFX(true);
		
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.DragCamera, 4,-8.0f);	
		CMonsterCache.Instance.ForceClear();

		SceneTriggerSys.Instance.PlayTeamFubenSceneAnim();
		
		
	}

	/// <summary>
	/// Cached effect transform from the loaded scene. initSystemPara and Reset drop it, so the next
	/// scene's object is looked up again.
	/// </summary>
	Transform m_passLuoShiFXTrans = null;

	/// <summary>
	/// If the root object is not in the scene, nothing happens and the lookup is tried again on the
	/// next call.
	/// </summary>
	public void ShowPassLuoShiFX(bool isShow){
		if (m_passLuoShiFXTrans == null)
		{
			GameObject tempLuoShiFX = GameObject.Find("fx_luoshi_root");
			if (tempLuoShiFX != null){
				m_passLuoShiFXTrans = TortaDorUITools.GetTrans(tempLuoShiFX.transform, "fx_luoshi_for_control");

				OpenParticle(m_passLuoShiFXTrans, isShow);
			}
		}
		else{
			OpenParticle(m_passLuoShiFXTrans, isShow);
		}
	}

	public void OpenParticle(Transform trans, bool isPlay){
		TortaDorTools.SetActive(trans.gameObject, isPlay);
	}

	/// <summary>
	/// Ends a floor clear: hides the effect, returns the camera, sets the next-pass flag, lets
	/// spawning resume, raises TeamFubenGoNextPass and resumes music.
	/// </summary>
	public void ShowPassFinishAnimalCallBack(){
		if (m_passLuoShiFXTrans != null){
			OpenParticle(m_passLuoShiFXTrans, false);
		}
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.DragCamera, 3,0f);
		SetGoToNextPassFlag(true);
		m_isNeedStopGenerateMonster = false;
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.TeamFubenGoNextPass);
		SoundManager.instance.ResumeBGMusic();
	}
	
	public void SetGoToNextPassFlag(bool flag){
		m_goNextPass = flag;
	}
	
	public bool GetGoToNextPassFlag(){
		return m_goNextPass;
	}
	
	public bool GetIsNeedStopGenerateMonster(){
		return m_isNeedStopGenerateMonster;
	}
	
	#endregion
	
	/// <summary>
	/// Polled every 3 seconds after a loaded response, and only in a team run. In WaitFriendOutTime
	/// it stops waiting and moves to FriendIn. In Fight it refreshes the player UI and sends a
	/// sync. Other states do nothing.
	/// </summary>
	private void NetUpdate(){
		if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
		{
			switch (m_syncGameState)
			{
			case SyncGameState.None:
			case SyncGameState.Loading:
			case SyncGameState.WaitFriendInTime:
			case SyncGameState.FriendIn:
			case SyncGameState.GoToFight:
				break;
			case SyncGameState.WaitFriendOutTime:
			{
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
				ChangSyncState(SyncGameState.FriendIn);
				break;
			}
			case SyncGameState.Fight:
			{
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFuBenRefreshPlayeUI);
				SendSyncReq();
				break;
			}
			}
		}
	}
	
	
	
	/// <summary>
	/// When connected, sends the loaded request once; a failure leads to LoadGameTimeOutCallBack.
	/// When not connected, RetrySendLoadingOverReq runs every 5 seconds until a response cancels
	/// it.
	/// </summary>
	public void SendLoadingOverReq(){
		if (GameRoot.GetGameSystem<CNetSys>().CheckConnected())
		{
			
			GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED, null,
			                                                   (msg) => {
				
				// Runs before InvokeRepeating, so the new polling loop is not cancelled. It also
				// drops a pending retry loop or FriendIn timer.
				CancelInvoke();
				SaveCurPassNetInfo(msg);

				InvokeRepeating("NetUpdate", 0f, 3f);
				
				
				m_netLoadSuccess = true;
			}
			                                                   ,LoadGameTimeOutCallBack
			                                                   ,false, false, null, false);
		}
		else
		{
			InvokeRepeating("RetrySendLoadingOverReq", 0f, 5f);
		}
	}

	/// <summary>
	/// Each 5-second tick sends a new request until one succeeds. The response is handled like
	/// SendLoadingOverReq's, and it also leaves WaitFriendOutTime for FriendIn if the teammate wait
	/// timed out in the meantime.
	/// </summary>
	void RetrySendLoadingOverReq(){
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED, null,
		                                                   (msg) => {
			
			CancelInvoke();
			SaveCurPassNetInfo(msg);
			
			InvokeRepeating("NetUpdate", 0f, 3f);
			
			if (m_syncGameState == SyncGameState.WaitFriendOutTime)
			{
				ChangSyncState(SyncGameState.FriendIn);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
			}
			
			m_netLoadSuccess = true;
		}
		                                                   ,LoadGameTimeOutCallBack
		                                                   ,false, false, new CNetSendOption(5, true, 8000));
	}
	
	/// <summary>
	/// Pauses or resumes the game and the level timer together, and only in a team run.
	/// </summary>
	public static void TeamFubenPause(bool isPause)
	{
		
		if (GameState.GetGameType () == GameType.TYPE_TeamFuBen) 
		{
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause,isPause);	
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause,isPause);			
			
		}
		
	}
	
	
	
	/// <summary>
	/// Load failure or loading timeout: stops all pending Invoke calls, shows the error window and
	/// returns to the previous scene at the exit position.
	/// </summary>
	public void LoadGameTimeOutCallBack(){
		
		CancelInvoke();
		HandleErrorWindow.m_contentStr = TextData.GetText(77013);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,RessType.RT_CommonWindow,true);
		GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
		DradeRaState.TeamFubenPosition = ExitTeamFubenPos;
		SceneManager.Instance.ReturnLastScene();
	}
	
	/// <summary>
	/// Position used when leaving a team run; it is set before every ReturnLastScene here.
	/// </summary>
	readonly Vector3 ExitTeamFubenPos = new Vector3 (71f, 46f, 45f);
	
	
	
	/// <summary>
	/// Skipped once the level is complete. Sends HP as current over max times 100 cast to int, the
	/// player's own score rather than the total, and the kill count of the current single level.
	/// The response goes to SaveSyncNetInfo and errors go to HandleSyncError.
	/// </summary>
	public void SendSyncReq(){

		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete) return;


		CSPackageBody body = new CSPackageBody ();
		CSTWorldSync syncReq = new CSTWorldSync ();
		body.tworldSyncReq = syncReq;
		
		syncReq.hp = (int)(CPlayer.GetSelf ().m_currentHP / CPlayer.GetSelf ().m_maxHP * 100d);
		syncReq.score = m_scoreData.m_ownScore;
		
		
		//获取当前波次的杀怪数量
		int killmonsterNum = GameRoot.GetGameSystem<CFightInfoSys>().m_finishLevelData.m_singleLevelKillMonsterIDs.Count;
		
		syncReq.kills = killmonsterNum;
		
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(
			CS_CMD.CS_LOGIC_CMD_TWORLD_SYNC, body,
			(msg) => {
				SaveSyncNetInfo(msg);
			}
		, true
		, (SCPackage msg) =>
		{
			HandleSyncError(msg);
		}
		, false, false, new CNetSendOption(5000)
		,false, true
		);
	}
	
	
	
	
	/// <summary>
	/// Ignored once the level is complete, or on floor 10 when the score target is already met.
	/// Not-started shows the leave dialog only if the room has a teammate, and always unpauses the
	/// level timer. Not-member and damage errors show a leave dialog and cancel all pending Invoke
	/// calls. Other error codes are ignored.
	/// </summary>
	public void HandleSyncError(SCPackage msg){

		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete) return;

		if (m_curPass == 10)
		{
			zenrelin.ResHuanJingAward huanJingAward = GetCurHuanJingAwardInfo();
			if (huanJingAward != null)
			{
				if (m_scoreData.m_totalScore >= huanJingAward.score)
				{
					return;
				}
			}
		}
		
		if (msg.head.errno == CS_ERRNO.ERRNO_TWORLD_NOT_START) 
		{
			if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete){

				if (GetFriendRoleInfo()!=null) {

					HandleErrorWindow.m_contentStr = TextData.GetText(400583);
					HandleErrorWindow.m_okCallBack = delegate(object p1, object p2) {
						GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
						DradeRaState.TeamFubenPosition = ExitTeamFubenPos;
						SceneManager.Instance.ReturnLastScene();
					};
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,RessType.RT_CommonWindow,true);
					CancelInvoke();
				}
			}

			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LevelLimitTimePause,false);
		} 
		else if (msg.head.errno == CS_ERRNO.ERRNO_TWORLD_NOT_MEMBER) 
		{
			TimerSys.Instance.GetCurrentDateTimeLong();
			
			if (GetFriendRoleInfo()!=null) {
				HandleErrorWindow.m_contentStr = TextData.GetText(400583);
			} else {
				HandleErrorWindow.m_contentStr = TextData.GetText(5160);
			}
			
			HandleErrorWindow.m_okCallBack = delegate(object p1, object p2) {
				GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
				DradeRaState.TeamFubenPosition = ExitTeamFubenPos;
				SceneManager.Instance.ReturnLastScene();
			};
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,RessType.RT_CommonWindow,true);
			CancelInvoke();
		}
		else if (msg.head.errno == CS_ERRNO.ERRNO_PLAYER_DAMAGE_ERROR)
		{
			HandleErrorWindow.m_contentStr = TextData.GetText(61025);
			HandleErrorWindow.m_okCallBack = delegate(object p1, object p2) {
				GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
				DradeRaState.TeamFubenPosition = ExitTeamFubenPos;
				SceneManager.Instance.ReturnLastScene();
			};
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,RessType.RT_CommonWindow,true);
			CancelInvoke();
		}
	}
	
	/// <summary>
	/// On success one revive is used before cb runs, so ShowReviveWindow prices the next death at
	/// the next cost tier.
	/// </summary>
	public void SendReiveReq(Action cb){
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_RELIVE
		                          ,null
		                          , (msg)=>{
			SubCurLevelReviveTime();
			
			if (!NullUtil.IsNull(cb)) cb();
		}
		                          ,null
		                          ,true, false, true);
	}
	
	/// <summary>
	/// Drops to None and stops polling first. An unfinished run sends a last sync, leaves, and then
	/// sends the quit request without waiting on it. A completed run only leaves. initSystemPara
	/// resets the run afterwards.
	/// </summary>
	public void SendQuitReq(){
		
		ChangSyncState(SyncGameState.None);
		CancelInvoke();
		
		
		if (m_BattleResult == BattleResult.BattleCompolete) 
		{
			GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
			DradeRaState.TeamFubenPosition = ExitTeamFubenPos;
			SceneManager.Instance.ReturnLastScene();
		}
		else
		{
			SendSyncReq();
			GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
			DradeRaState.TeamFubenPosition = ExitTeamFubenPos;
			SceneManager.Instance.ReturnLastScene();
			GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_QUIT, null,
			                                             (msg) => {}
			,null
			,true
			,false, null
			,true, false
			);
		}
		
		initSystemPara();
	}

	/// <summary>
	/// Same flow as SendQuitReq, but without setting the exit position or changing scene.
	/// </summary>
	public void SendQuitToMain(){
		
		ChangSyncState(SyncGameState.None);
		CancelInvoke();

		
		if (m_BattleResult == BattleResult.BattleCompolete) 
		{
			GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
		}
		else
		{
			SendSyncReq();
			GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
			GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_QUIT, null,
			                                             (msg) => {}
			,null
			,true
			,false, null
			,true, false
			);
		}
		
		initSystemPara();
	}

	/// <summary>
	/// Asks the server to settle a teammate load timeout. While waiting, the state is
	/// WaitFriendOutTime, so NetUpdate may move it to FriendIn first. The response raises
	/// FriendInSceneOver with false when any rid timed out and true when none did.
	/// </summary>
	public void SendFriendTimeOutReq(){
		ChangSyncState(SyncGameState.WaitFriendOutTime);
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT, null,
			(msg) => 
			{
				ChangSyncState(SyncGameState.FriendIn);
				if (msg.body.tworldLoadingTimeout.timeout_rids.Count>0) {
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, false);
				} else {
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.FriendInSceneOver, true);
				}
			}
		,LoadGameTimeOutCallBack
		,false
		,false, null
		,false
		);
		
	}
	
	/// <summary>
	/// Acts only when dead or paused in a team run. The cost follows the revives left: 3, 2, and 1
	/// or fewer each use their own constant, and a count above 3 costs 0. The item count is checked
	/// against the cost before the request, and declining shows the lose window.
	/// </summary>
	public void ShowReviveWindow(){
		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
		    || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Pause) 
			//修改bug:设置失败以后打开设置界面，点设置界面里面的退出游戏，然后横屏显示死亡界面操作按钮不能点击
		{
			
			if (GameState.GetGameType() == GameType.TYPE_TeamFuBen) 
			{
				int reviveTime = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurLevelReviveTime();
				int cost = 0;
				if (reviveTime == 3){
					cost = (int)ConstantsData.GetValue(250011);
				}
				else if (reviveTime == 2){
					cost = (int)ConstantsData.GetValue(250012);
				}
				else if (reviveTime <= 1){
					cost = (int)ConstantsData.GetValue(250013);
				}
				
				HandleSecErrorWindow.m_contentStr = TextData.GetText(5153, cost.ToString());
				HandleSecErrorWindow.m_okCallBack = delegate(object p1, object p2) {
					if (PackSys.CreateInstance().GetItemByID(100030).num < cost)
					{
						HandleErrTipsWindow.m_contentStr = TextData.GetText(400110);
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow,true);
						return;
					}
					SendReiveReq(TeamFuBenReviveCallBack);
				};
				HandleSecErrorWindow.m_noCallBack = delegate(object p1, object p2) {
					
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow,false);
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow,true);
					SoundManager.instance.PlaySounds (EnumFightCommonSounds.ES_Lose);
				};
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow,true,1);
			}
			
		}
	}
	
	/// <summary>
	/// Revives only if the level state is still player-dead when the response arrives.
	/// </summary>
	private void TeamFuBenReviveCallBack(){
		
		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie) 
		{
			SoundManager.instance.PlaySounds(EnumCommonSounds.scene_rebirth);
			
			CPlayer.GetSelf().m_player.HandlePlayerResurrect(0,false);
			EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
			
			GameState.SetLevelStateType( GameState.ELevelStateType .Level_Normal , true);
			
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow,true);
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Resurrect);
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.InterruptAutoAttack, false);
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.MoveCamera, "", false);
			
			// Time-limited activities also get the level timer revived.
			if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType()==FightType.TYPE_TeamFuBen&&GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().timelimit>0)
			{
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimeRevive, true);
			}

			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow,false);
		}
		
	}
	
	/// <summary>
	/// Has no lower bound; counts of 1 or below all use the last cost tier.
	/// </summary>
	public void SubCurLevelReviveTime(){
		m_curLevelReviveTime--;
	}
	
	public int GetCurLevelReviveTime(){
		return m_curLevelReviveTime;
	}
	
	/// <summary>
	/// Revives left in the run; initSystemPara sets it back to 3.
	/// </summary>
	public int m_curLevelReviveTime = 3;
	
	#region 初始化
	/// <summary>
	/// Turns the given object into the teammate's body from m_friendLoadPush: weapon model,
	/// animation, a player-monster component carrying the teammate's rid, AI, wing and weapon
	/// settings and the fuwen suit effect name. A weapon id with no config is replaced by a
	/// fallback id before use, so calling this before the loaded push shows the fallback look.
	/// </summary>
	public void InitPlayerFriend(Transform friend){
		int avatarID = 30;
		zenrelin.ResItem weapon = EquipSys.GetEquipConfig(m_friendLoadPush.weapon);
		if (weapon == null)
		{
			m_friendLoadPush.weapon = 809000;
			weapon = EquipSys.GetEquipConfig(809000);
		}
		
		WindowRoot window = TortaDorWindowMgr.Instance.GetCurWindowRoot();
		if(window != null)
			window.InitWeapon(weapon.model[1],friend,"weaponNodeRight");
		
		
		PlayerMonsterData monsterData = new PlayerMonsterData(new PlayerData("friend", avatarID, false, 0), false);
		monsterData.m_ID = m_friendLoadPush.rid;
		
		GameObject player = friend.gameObject;
		
		//换色
		GameObject renderer = TortaDorUITools.GetTrans(player.transform, "MeshRenderer").gameObject;
		ShaderController ctr = TortaDorTools.GetOrAddComponent<ShaderController>(renderer);
		
		//播放
		player.AddComponent<AnimMgr>();
		//组件
		CPlayerMonster m_player = player.AddComponent<CPlayerMonster>();
		m_player.Init (monsterData);
		
		var weaponEquipData = EquipSys.GetEquipConfig (m_friendLoadPush.weapon);
		int suitID = weaponEquipData.set;
		
		player.AddComponent<PlayerMonsterAIController>();


		player.tag = "Enemy";
		
		zenrelin.ResAvatar monsterAvatarRes = (zenrelin.ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResAvatarList>(2101);
		var playeranimmngr = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(player);
		playeranimmngr.m_isSelf = false;
		if (monsterAvatarRes != null)
		{
			playeranimmngr.RoleSex = monsterAvatarRes.sex;
		}
		
		playeranimmngr.m_wingAdv = m_friendLoadPush.wing_adv;
		playeranimmngr.m_wingLev = m_friendLoadPush.wing_lev;
		playeranimmngr.m_wingHide = m_friendLoadPush.wing_hide;
		
		
		playeranimmngr.m_weapon = new EquipData(m_friendLoadPush.weapon);
		zenrelin.ResFuWenNumBuff resBuff  = CFuWenSys.GetResFuWenNumBuff(m_friendLoadPush.fuwen_suit);
		if (resBuff!=null) {
			playeranimmngr.m_fuwenDragFxName = resBuff.fxName;
		}
		
		
	}
	#endregion
	
	#region 轴动画去下一关相关
	public bool CheckCanShowPassAnimal(){
		return m_isReadyGoToScene;
	}
	
	public void SetCanShowPassAnimal(bool isCanGo){
		m_isReadyGoToScene = isCanGo;
	}
	
	
	/// <summary>
	/// A value of 1 marks the teammate as loaded; HandleFriendLoadedPush acts only while it is 0.
	/// </summary>
	public void SaveFriendStatusInScene(int isInscene){
		m_friendStatus.m_isInScene = isInscene;
	}

	public FriendStatus GetFriendStatus()
	{
		return m_friendStatus;
	}
	
	
	
	/// <summary>
	/// Returns the first other member of the joined room, or null. Callers treat null as having no
	/// teammate.
	/// </summary>
	public TWorldRoomMember GetFriendRoleInfo(){
		TWorldRoomMember nameStr = null;
		if (m_joinRoom != null && m_joinRoom.others!=null && m_joinRoom.others.Count > 0) {
			nameStr = m_joinRoom.others[0];
		}
		return nameStr;
	}
	
	/// <summary>
	/// Runs when portal 0 opens. A resume past floor 1 sets the layer and splits the server total:
	/// all of it goes to the player when alone, otherwise each gets half by integer division, so
	/// 101 becomes 50 and 50. The fight then starts from the sweep window's callback 1.5 seconds
	/// later. From floor 1 it starts at once. The distribute flag is set immediately in both cases.
	/// </summary>
	private void StartTeamFuBen(){
		if (m_curPass > 1)
		{
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.TeamFubenSetLayer,this.m_curPass);
			if (GetFriendRoleInfo()==null) {
				m_scoreData.m_ownScore = m_scoreData.m_totalScore;
			} else {
				m_scoreData.m_ownScore = m_scoreData.m_totalScore/2;
				m_scoreData.m_friendScore = m_scoreData.m_totalScore/2;
			}
			
			TimerSys.Instance.AddTimerEventByLeftTime(()=>{
				HandleSaoDangShowWindow.type = HandleSaoDangShowWindow.WindowType.TYPE_TEAMFUBEN;
				HandleSaoDangShowWindow.time_left_saodang = 1;
				HandleSaoDangShowWindow.m_CallBack = delegate(object p1, object p2) {
					m_isNeedStopGenerateMonster = false;
					GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenGameBegin);
					m_canControlByKeypad = true;
					ChangSyncState(SyncGameState.Fight);
					ShowPassLuoShiFX(false);
					EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
				};
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.show_saodang_ui_window, true);
			},1.5f);
		}
		else
		{
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.TeamFubenGameBegin);
			m_canControlByKeypad = true;
			ChangSyncState(SyncGameState.Fight);
			ShowPassLuoShiFX(false);
			EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, false);
		}
		m_scoreDistributeFlag = true;
	}
	
	/// <summary>
	/// Portals registered in this run; cleared by initSystemPara.
	/// </summary>
	List<CPortal> m_portalList = new List<CPortal>();
	
	
	/// <summary>
	/// Only portal id 0 opens with StartTeamFuBen as its callback; other ids open without one.
	/// </summary>
	public void InitPortal(CPortal portal, int portalID){
		m_portalList.Add(portal);
		
		if (portalID == 0)
		{
			OpenPortal(portal);
		}
		else
		{
			portal.Open();
		}
		
	}
	
	public void OpenPortal(CPortal portal){
		if (portal != null){
			portal.Open(StartTeamFuBen);
		}
	}
	
	public List<CPortal> GetPortal(){
		return m_portalList;
	}
	#endregion
	
	/// <summary>
	/// Reward multiplier count, from the reward push or the adopted room.
	/// </summary>
	public int m_rewardsTimes = 1;

	public List<zenrelin.Item> getOwnPrizeList(){
		
		return getPrizeListByScore(m_scoreData.m_ownScore);
	}
	
	public List<zenrelin.Item> getFriendPrizeList(){
		return getPrizeListByScore(m_scoreData.m_friendScore);
	}
	
	/// <summary>
	/// A score of zero or less, or one below every threshold, gives an empty list.
	/// </summary>
	public List<zenrelin.Item> getPrizeListByScore(int score){
		List<zenrelin.Item> eqipList = new List<zenrelin.Item>();
		if (score > 0) {
			int id = GetRandAwardIndex(score);
			if (id > 0) {
				zenrelin.ResHuanJingArenaPrize prizeList = (zenrelin.ResHuanJingArenaPrize)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResHuanJingArenaPrizeList>(id);
				eqipList = prizeList.prizeitem;
			}
		}
		return eqipList;
	}
	
	/// <summary>
	/// Walks the prize table in enumeration order over rows of the current difficulty. Each row
	/// whose threshold the score meets replaces id, and the first row it misses ends the walk, so a
	/// difficulty's rows must come in ascending threshold order. Example: thresholds 100, 300, 600
	/// with score 350 return the 300 row's id; score 50 returns 0.
	/// </summary>
	public int GetRandAwardIndex(int score){
		Dictionary<object, ProtoBuf.IExtensible> AwardTable = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResHuanJingArenaPrizeList>();
		
		int id = 0;
		
		foreach (KeyValuePair<object, ProtoBuf.IExtensible> kv in AwardTable)
		{

			if (m_currentDiffcult == ((zenrelin.ResHuanJingArenaPrize)kv.Value).Dungeonlevel){
				if (score >= ((zenrelin.ResHuanJingArenaPrize)kv.Value).score) {
					id = ((zenrelin.ResHuanJingArenaPrize)kv.Value).ID;
				} else {
					return id;				
				}
			}

			
		}
		
		return id;
	}
	
	bool m_isInPrepareTime = false;
	public bool CheckIsPrepareTime(){
		return m_isInPrepareTime;
	}





	/// <summary>
	/// Invite cooldown kept in a TimeValue; Reset sets it to 0.
	/// </summary>
	public int WorldInviteColdTime
	{
		get
		{ 
			return this.m_worldColdTime.Value;
		}
		
		set
		{
			this.m_worldColdTime.Value = value;
		}
	}

	private TimeValue m_worldColdTime = new TimeValue();

	public bool NeedPoint
	{
		get { return m_NeedRedPoint; }
		private set { m_NeedRedPoint = value; }
	}

	/// <summary>
	/// Merges an online-friends snapshot by rid. New rids get a fresh entry in both the map and the
	/// ordered list. Known rids have their data replaced in place, and the list sees the change
	/// through the shared entry object. Friends missing from the snapshot are kept.
	/// </summary>
	public void SetFriends(SCFriendsOnlines m_friendsList)
	{
		for (int i = 0; i < m_friendsList.friends.Count; i++)
		{
			if (!m_InviteFriends.ContainsKey(m_friendsList.friends[i].rid))
			{
				InviteFriendInfo info = new InviteFriendInfo();
				info.m_time = new TimeValue();
				info.m_friend = m_friendsList.friends[i];
				m_InviteFriends.Add(m_friendsList.friends[i].rid, info);
				m_friendList.Add(info);
			}
			else
			{
				m_InviteFriends[m_friendsList.friends[i].rid].m_friend = m_friendsList.friends[i];
			}
		}
	}

	private Dictionary<int, InviteFriendInfo> m_InviteFriends = new Dictionary<int, InviteFriendInfo>();
	private List<InviteFriendInfo> m_friendList = new List<InviteFriendInfo>();

	/// <summary>
	/// Returns m_tempList, filtered to friends at or above the current activity's level limit. The
	/// same list is reused by every call, so the next call clears what an earlier caller holds.
	/// </summary>
	public List<InviteFriendInfo> GetFriends()
	{
		
		m_tempList.Clear();
		for (int i = 0; i < m_friendList.Count; i++)
		{

			if (m_friendList[i].m_friend.level >= GetCurActivityInfo().levellimit)
			{
				m_tempList.Add(m_friendList[i]);
			}
		}
		return m_tempList;
	}

	public void InitMsg()
	{
		CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE_PUSH, SomeBodyLeavelTeam);		//离开队伍
		CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN_PUSH, SomeBodyJoinMyTeam);  //有人加入
		CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE_PUSH, SomeBodyInviteMe);  //邀请玩家
		CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE_WORLD_PUSH, WorldInvite); //世界频道邀请
		CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_READY_PUSH, ReadyRecv);  //成员准备
		CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_CHAT_PUSH, RecvChatContent);
		CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_ADD_REWARD_PUSH, RewardTimePush);
		CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_ROOM_LIST, RecvRoomList);  //房间列表

	}

	/// <summary>
	/// Forwards the leave reason to the UI, and only while in a room.
	/// </summary>
	private void SomeBodyLeavelTeam(SCPackage pack)
	{
		if (m_joinRoom == null)
			return;

		if (pack.body != null && pack.body.tworldRoomLeavePush != null)
		{
			EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.QuiteTeam, pack.body.tworldRoomLeavePush.why);
		}
	}

	/// <summary>
	/// Only the room leader tracks joins. The new member is appended to others, which
	/// GetFriendRoleInfo reads.
	/// </summary>
	private void SomeBodyJoinMyTeam(SCPackage msg)
	{
		if (m_joinRoom == null || m_joinRoom.leader != CAccMgr.Instance.RID)
			return;

		if (m_joinRoom.leader == CAccMgr.Instance.RID && msg.body != null && msg.body.tworldRoomJoinPush != null && msg.body.tworldRoomJoinPush.member != null)
		{
			m_joinRoom.others.Add(msg.body.tworldRoomJoinPush.member);
			EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.SomeBodyJoinMyTeam);
		}
	}

	/// <summary>
	/// Rejects with a tip when already in a room or below either level limit, and drops the invite
	/// silently while the fishing window is open. Otherwise the join-check callback shows the
	/// invite dialog on "0" and replies -1 on any other result. Accepting first requires downloaded
	/// assets and, when in a team, the team prompt's consent.
	/// </summary>
	public void SomeBodyInviteMe(SCPackage msg)
	{
		if (msg.body != null && msg.body.tworldRoomInvitePush == null)
		{
			return;
		}

		if (m_joinRoom != null)
		{
			WindowRoot.ShowTips(TextData.GetText(400585));
			return;
		}
		Activity activity = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(msg.body.tworldRoomInvitePush.wid));
		if (activity == null) return;
		
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.TeamFuben)
		    || CAccMgr.Instance.Level < activity.levellimit)
		{
			WindowRoot.ShowTips(TextData.GetText(400587));
			return;
		}
		
		if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fishing_ui_window))
		{
			return;
		}

		GameRoot.Instance.CheckAndShowErrJoinAGame(1, delegate(string st) {
			if (st == "0") {
				HandleErrorWindow.m_contentStr = TextData.GetText(5123, msg.body.tworldRoomInvitePush.name, activity.name);
				HandleErrorWindow.m_contentID = -100;
				HandleErrorWindow.m_noCallBack = delegate(object p1, object p2) {
					
					ClientNotice.Instance.TeamFubenInviteReply(msg.body.tworldRoomInvitePush.trid, -1);
				};
				
				HandleErrorWindow.m_okCallBack = delegate(object p1, object p2) {
					if (!DownLoadSys.Instance.CheckIsAssetsReady()) 
					{
						DownLoadSys.Instance.ShowSelectDownloadWindow();
						return;
					}
					if (TeamSys.Instance.IsInTeam())
					{
						TeamSys.Instance.ShowInvalidTeamAreaTips(delegate(bool suc) {
							if (suc)
							{
								SendAcceptTworldInviteReq (msg.body.tworldRoomInvitePush.rid, msg.body.tworldRoomInvitePush.wid);
							}
						});
					}
					else
					{
						SendAcceptTworldInviteReq (msg.body.tworldRoomInvitePush.rid, msg.body.tworldRoomInvitePush.wid);
					}
				};
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
			} else {
				ClientNotice.Instance.TeamFubenInviteReply(msg.body.tworldRoomInvitePush.trid, -1);
			}
		});
		
	}
	
	/// <summary>
	/// Joins the inviting room. On success the mode becomes Pet when the activity id for the world
	/// id exceeds PET_FUBEN (10801 does, 10601 does not). It then selects that activity, sets the
	/// exit position and opens the team window if in the main city.
	/// </summary>
	private void SendAcceptTworldInviteReq (int rid ,int wid){
		CSPackageBody body2 = new CSPackageBody ();
		body2.tworldRoomJoinReq = new CSTWorldRoomJoin ();
		body2.tworldRoomJoinReq.rid = rid;
		body2.tworldRoomJoinReq.wid = wid;
		
		GameRoot.GetGameSystem<CNetSys> ().SendNetMsg (CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN, body2, delegate(SCPackage msg1) {
			
			int activityId = CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel (body2.tworldRoomJoinReq.wid);
			
			if (activityId > CTeamFuBenSys.PET_FUBEN)
			{
				CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Pet);
			}
			else
			{
				CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Equip);
			}
			
			SetSelectActivityID (activityId);
			DradeRaState.TeamFubenPosition = ExitTeamFubenPos;
			if (GameRoot.Instance.GetCurStateType () == JalvoLiaStateType.MainCityState) 
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window,true,1);
			}

		}, null);
	}
	
	
	/// <summary>
	/// Coroutine that waits, for up to 20 seconds of frame time, while another error window is
	/// open. It then shows the invite dialog only in the main city and not while fishing; every
	/// other outcome shows a tip.
	/// </summary>
	private IEnumerator DelayShowInviteWindow(SCPackage msg,Activity activity){
		float delayTime = 0;
		
		while (HandleErrorWindow.m_isOpen){
			delayTime += Time.deltaTime;
			if (delayTime >= 20f){
				break;
			}
			yield return null;
		}
		
		if (delayTime > 20f){
			WindowRoot.ShowTips(TextData.GetText(400588));
		} else if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState) {
			if (SceneManager.Instance.IsFish){
				WindowRoot.ShowTips(TextData.GetText(400589));
			}
			else{
				HandleErrorWindow.m_contentStr = TextData.GetText(5123, msg.body.tworldRoomInvitePush.name, activity.name);
				HandleErrorWindow.m_contentID = -100;
				HandleErrorWindow.m_okCallBack = delegate(object p1, object p2) {
					
					tortador.CSPackageBody body = new tortador.CSPackageBody ();
					body.tworldRoomJoinReq = new CSTWorldRoomJoin ();
					body.tworldRoomJoinReq.rid = msg.body.tworldRoomInvitePush.rid;
					body.tworldRoomJoinReq.wid = msg.body.tworldRoomInvitePush.wid;
					
					GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN
					                                             , body
					                                             ,(SCPackage msg1) => {
						if (CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(body.tworldRoomJoinReq.wid) > CTeamFuBenSys.PET_FUBEN)
						{
							CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Pet);
						}
						else
						{
							CTeamFuBenSys.Instance.SetFightType(TeamFubenType.Equip);
						}
						
						SetSelectActivityID(CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(body.tworldRoomJoinReq.wid));
						DradeRaState.TeamFubenPosition = ExitTeamFubenPos;
						if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState) 
						{
							TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window,true,1);
						}
					}
					,null
					);
				};
				
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
			}
			
		}
		else
		{
			WindowRoot.ShowTips (TextData.GetText (400590));
		}
	}
	
	private void RecvChatContent(SCPackage msg)
	{
		if (m_joinRoom == null)
			return;

		if (msg.body != null && msg.body.tworldRoomChatPush != null)
		{
			EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.MemberChatConent, msg.body.tworldRoomChatPush);
		}
	}
	
	private void ReadyRecv(SCPackage mgs)
	{

		if (m_joinRoom == null)
			return;

		if (mgs.body != null && mgs.body.tworldRoomReadyPush != null)
		{
			EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.SomeBodyReady, mgs.body.tworldRoomReadyPush);
		}
	}
	
	/// <summary>
	/// Stores the room's reward multiplier count and passes it to the UI.
	/// </summary>
	private void RewardTimePush(SCPackage msg)
	{
		
		if (m_joinRoom == null)
			return;
		
		if (msg.body != null && msg.body.tworldAddRewardPush != null)
		{
			m_rewardsTimes = msg.body.tworldAddRewardPush.times;

			EventSys.Instance.AddEventNow(EEventType.TeamFuben_UI_MSG, TeamFubenEvent.TeamRewardsTime, msg.body.tworldAddRewardPush.times);
		}
	}

	/// <summary>
	/// Sorts rooms with status 2 last, then by fewer members, then by more reward times. NeedPoint
	/// is set when the times count differs from the configured constant.
	/// </summary>
	public void HandleLoginRecv(SCPackage msg){

		if (msg.body != null &&  msg.body.tworldRoomListRsp != null)
		{
			this.m_roomList = msg.body.tworldRoomListRsp;
			this.m_roomList.rooms.Sort(
				delegate(TWorldRoom room1, TWorldRoom room2) {
					if (room1.status == 2){
						return 1;
					} else if (room2.status == 2){
						return -1;
					}
					
					if (room1.member_num == room2.member_num){
						if (room1.reward_times == room2.reward_times){
							return 1;
						} else {
							return room2.reward_times - room1.reward_times;
						}
					} else {
						return room1.member_num - room2.member_num;
					}
				}
			);
			
			NeedPoint = m_roomList.times != ConstantsData.GetValue(250002);
		}
	}
	
	public tortador.SCTWorldRoomList m_roomList;
	
	/// <summary>
	/// Handled only in the main city; otherwise the list is emptied. Uses the same sort and
	/// NeedPoint rule as HandleLoginRecv. With the team window closed, a reported own room is
	/// adopted and the window opened with 0 for leader or 1 for member. With the window open and no
	/// own room, the room is dropped and the window closed.
	/// </summary>
	private void RecvRoomList(SCPackage msg)
	{
		if (msg.body != null && msg.body.tworldRoomListRsp != null && GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
		{
			this.m_roomList = msg.body.tworldRoomListRsp;
			this.m_roomList.rooms.Sort(
				delegate(TWorldRoom room1, TWorldRoom room2) {
					if (room1.status == 2){
						return 1;
					} else if (room2.status == 2){
						return -1;
					}
					
					if (room1.member_num == room2.member_num){
						if (room1.reward_times == room2.reward_times){
							return 1;
						} else {
							return room2.reward_times - room1.reward_times;
						}
					} else {
						return room1.member_num - room2.member_num;
					}
				}
			);
			
			NeedPoint = m_roomList.times != ConstantsData.GetValue(250002);
			EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);
			TeamFubenMainWindow.RefreshTeamData();
			if (msg.body.tworldRoomListRsp.myroom != null) {
				if (!TeamFubenWindow.TeamWindowIsOpen) {
					m_joinRoom = msg.body.tworldRoomListRsp.myroom;
					
					SetSelectActivityID (CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel (m_joinRoom.wid));
					
					Instance.m_rewardsTimes = msg.body.tworldRoomListRsp.myroom.reward_times;
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window , true,msg.body.tworldRoomListRsp.myroom.leader == CAccMgr.Instance.RID ? 0 : 1);	
				}
			} else if (TeamFubenWindow.TeamWindowIsOpen) {
				m_joinRoom = null;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myteam_ui_window, false);
			}
			
		}
		else
		{
			m_roomList = new SCTWorldRoomList ();
			TeamFubenMainWindow.RefreshTeamData();
		}
	}
	
	/// <summary>
	/// The inline callback does nothing; RecvRoomList is registered for the same command.
	/// </summary>
	public void SendRefreshRoomList(int worldId){
		CSPackageBody body = new CSPackageBody ();
		body.tworldRoomListReq = new tortador.CSTWorldRoomList ();
		body.tworldRoomListReq.world_id = worldId;
		
		CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_ROOM_LIST, body,  delegate(SCPackage msg) {
		},null);
	}
	
	/// <summary>
	/// Ignores the player's own world invites and adds a chat entry whose click runs the join
	/// check. Unlike direct invites, level limits are checked only on accept.
	/// </summary>
	public void WorldInvite(SCPackage mgs)
	{
		if (mgs.body != null && mgs.body.tworldRoomInviteWorldPush == null)
		{
			return;
		}

		SCTWorldRoomInviteWorldPush push = mgs.body.tworldRoomInviteWorldPush;
		if (push.trid == CAccMgr.Instance.RID) return;
		
		Activity activity = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(CMoneyActivitySys.Instance.GetTeamFubenActivityIDByLevel(push.world_id));
		if (activity == null) return;
		
		CChatSys.Instance.AddWorldOtherSysMsgItem(SystemMsgType.SystemMsg_TeamFuben, delegate() {					
			
			GameRoot.Instance.CheckAndShowErrJoinAGame(1, delegate(string st) {
				if (st == "0") {
					HandleErrorWindow.m_contentStr = TextData.GetText(5129, mgs.body.tworldRoomInviteWorldPush.name, activity.name);
					HandleErrorWindow.m_contentID = -100;
					HandleErrorWindow.m_okCallBack = delegate(object p1, object p2) {
						if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.TeamFuben)
						    || CAccMgr.Instance.Level < activity.levellimit)
						{
							WindowRoot.ShowTips(TextData.GetText(5122));
							return;
						}
						if (!DownLoadSys.Instance.CheckIsAssetsReady()) 
						{
							DownLoadSys.Instance.ShowSelectDownloadWindow();
							return;
						}
						if (TeamSys.Instance.IsInTeam())
						{
							TeamSys.Instance.ShowInvalidTeamAreaTips(delegate(bool suc) {
								if (suc)
								{
									SendAcceptTworldInviteReq(mgs.body.tworldRoomInviteWorldPush.rid,mgs.body.tworldRoomInviteWorldPush.world_id);
								}
							});
						}
						else
						{
							SendAcceptTworldInviteReq(mgs.body.tworldRoomInviteWorldPush.rid,mgs.body.tworldRoomInviteWorldPush.world_id);
						}
					};
					
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
				}
			});

		}
		                                      , activity.name
		                                      , push.trid.ToString()
		                                      , push.name.ToString()
		                                      , push.level.ToString()
		                                      , push.vip.ToString()
		                                      , push.country.ToString()
		                                      , push.avatar_id.ToString()
		                                      );
	}

	/// <summary>
	/// Equip or Pet. Sets the base id in SetBestActivityID and is reset to Equip by Reset.
	/// </summary>
	public TeamFubenType m_fightType = TeamFubenType.Equip;
	
	public void SetFightType(TeamFubenType type)
	{
		m_fightType = type;
	}
	
	public TeamFubenType GetFightType()
	{
		return m_fightType;
	}
	
	public void ClearRoomList()
	{
		m_roomList = new SCTWorldRoomList ();
	}
	
	/// <summary>
	/// Each base sits one below the first activity id that SetBestActivityID reads for that mode.
	/// </summary>
	public int GetStartIDIndexByType(TeamFubenType type)
	{
		if (type == TeamFubenType.Equip)
		{
			return EQUIP_FUBEN;
		}
		else
			return PET_FUBEN;
	}
	
	public const int EQUIP_FUBEN = 10600;
	public const int PET_FUBEN = 10800;
	
	bool m_NeedRedPoint = false;
	
	
	
	#region 结算
	/// <summary>
	/// Own plus friend equals total, except on the final floor, where the server's total wins and
	/// own is derived from it.
	/// </summary>
	public class ScoreData{
		public int m_totalScore = 0;
		public int m_ownScore = 0;
		public int m_friendScore = 0 ;
		
		public ScoreData(){}
		
		public void Clear(){
			m_totalScore = 0;
			m_ownScore = 0;
			m_friendScore = 0;
		}
	}
	
	/// <summary>
	/// Clear reuses the member object, which SaveSyncNetPushInfo replaces with each push's member.
	/// </summary>
	public class FriendStatus{
		public int m_isInScene = 0;
		public TWorldMember member = new TWorldMember();
		public FriendLiveStateEnum m_liveState = FriendLiveStateEnum.Live;
		
		public FriendStatus(){
		}
		
		public void Clear(){
			member.rid = 0;
			member.quited = 0;
			member.hp = 100;
			member.score = 0;
			member.kills = 0;
			
			
			m_isInScene = 0;
			m_liveState = FriendLiveStateEnum.Live;
		}
	}
	#endregion
	
	
	
	/// <summary>
	/// Backing list returned by GetFriends.
	/// </summary>
	List<InviteFriendInfo> m_tempList = new List<InviteFriendInfo>();
	
	/// <summary>
	/// Set when the fight begins in StartTeamFuBen; cleared by initSystemPara.
	/// </summary>
	public bool m_canControlByKeypad;
	
	/// <summary>
	/// Set by the first sync push of a run; cleared by initSystemPara.
	/// </summary>
	public bool m_friendIsLoad;
}
