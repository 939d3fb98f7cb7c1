/*
 * Collects per-level fight statistics while a level is played, reports them to the server when the
 * fight ends, and checks in-fight level conditions as those statistics change. Gameplay code feeds
 * counters and ID lists into m_finishLevelData through the add, set and save methods. Several of
 * those methods also call CheckById, which acts only in TYPE_Fuben fights and only for registered
 * conditions: it raises FuBenRefreshCondition events and drops a condition once it is decided. At
 * level end, the LevelEndNetMsgSend event or HandleTimeForVictoryNow calls sendFinishFightReq,
 * which picks a request builder by m_gameType and sends one request per fight. The reply is stored
 * in m_curFightAccountInfo, which ShowLevelEndWinCouroutine polls before it opens a result window.
 */
using UnityEngine;
using System.Collections;
using tortador;
using zenrelin;
using System.Collections.Generic;

public class CFightInfoSys : ISystem
{
	/// <summary>
	/// Display data for one enemy head. The seven-argument constructor leaves m_ownerName,
	/// m_petOwnerType, m_peerage, m_rid, m_job, m_country and m_level at their defaults, so callers
	/// set those fields directly.
	/// </summary>
	public class CEnemyMonsterData
	{
		public string m_name = "";
		public string m_guildName = "";
		public string m_ownerName = "";
		public int m_VIPLevel;
		public Transform m_nameTrans;
		public Creature m_creature;
		public int m_petOwnerType;//魔宠的拥有者类型，1为玩家，2为NPC

		public int m_titleID;	//称谓ID
		public bool m_hideTitle;//是否隐藏称谓
		public int  m_peerage;  //爵位
		public int  m_rid;      //rid
		public int  m_job;      //职业
		public int  m_country;  //国家
		public int  m_level;    //等级

		public CEnemyMonsterData() { }

		public CEnemyMonsterData(Transform nameTrans, Creature cr, string name, string guildName, int vipLevel, int titleID, bool hideTitle)
		{
			m_nameTrans = nameTrans;
			m_creature = cr;
			m_VIPLevel = vipLevel;
			m_name = name;
			m_guildName = guildName;

			m_titleID = titleID;
			m_hideTitle = hideTitle;
		}
	}

	/// <summary>
	/// Assigned in Init from GameRoot's registry, so it is null until Init has run.
	/// </summary>
	public static CFightInfoSys Instance;

	FightType m_gameType;
	/// <summary>
	/// Highest FightType value that gets a power-suppression entry. Init and resetPowerSupressList
	/// cover the values 1 through 13, so a fight type outside that range has no key in
	/// m_powerSuppress.
	/// </summary>
	const int FightTypeNUm = 13;
	/// <summary>
	/// Guards sendFinishFightReq so that only one finish request goes out per fight. Reset and
	/// resetCurFightAccount clear it.
	/// </summary>
	bool m_isSendNetReqCurFight;
	/// <summary>
	/// Server reply to the finish request. Null means no reply has arrived yet, and
	/// ShowLevelEndWinCouroutine waits on that.
	/// </summary>
	SCPackage m_curFightAccountInfo;
	bool m_isCanUsePowerSuppress;
	public List<HideMonster> m_hideMonsterList = new List<HideMonster>();
	/// <summary>
	/// A request's failure callback sets this to false and each success handler sets it to true. It
	/// starts true so the level-end coroutine keeps waiting until either a reply or a failure
	/// arrives.
	/// </summary>
	bool m_curFightAccountSuccess = true;

	/// <summary>
	/// AddEnemyHeadData fills this list and RetEnemeyHeadData empties it. GetEnemeyHeadDataList
	/// returns this same list object, so callers see later additions and their own changes land
	/// here.
	/// </summary>
	List<CEnemyMonsterData> m_enemyHeadDataList = new List<CEnemyMonsterData>();

	public void AddEnemyHeadData(CEnemyMonsterData enemyData)
	{
		m_enemyHeadDataList.Add(enemyData);
	}

	public void RetEnemeyHeadData()
	{
		m_enemyHeadDataList.Clear();
	}

	public List<CEnemyMonsterData> GetEnemeyHeadDataList()
	{
		return m_enemyHeadDataList;
	}
	
	/// <summary>
	/// Statistics for the current level. resetFinishLevelData replaces the whole object instead of
	/// clearing its fields, so a reference held elsewhere keeps the old data.
	/// </summary>
	public CFinishLevelData m_finishLevelData = new CFinishLevelData();
	public string m_tipsMsg;//服务器下发消息，目前用于创建角色失败时其他人创建时，提醒玩家已创建角


	/// <summary>
	/// Counters start at zero and flags start at false. The request builders copy these fields into
	/// the outgoing finish message and turn the two booleans into 2 for true and 1 for false.
	/// </summary>
	public class CFinishLevelData
	{
		public int m_HpRatioValue = 0;//玩家剩余血量百分比
		public int m_costTime = 0;//进入副本到下血结束的时间差
		public int m_conStrikeNum = 0;//目前最大连击次数
		public int m_heroHurtedTime = 0;//主角被怪物伤害的次数
		public int m_cardUseNum = 0;//卡牌的释放次数
		public bool m_usedPeerless = false;//是否使用了绝技
		
		public bool m_helpByFriend = false;//是否使用了助战
		public bool m_bossIsCollapse = false;//是否击杀BOSS（所齐副本中只要击杀BOSS，无论是否打TIPS上的数量均可视为达成此条件）
		public Dictionary<int , int> m_singleLevelKillMonsterIDs = new Dictionary<int , int>();//杀怪列表（传ID）  key代表杀怪顺序
		public List<int> m_hurtTrapIDList = new List<int>();//被陷阱伤害ID
		public List<NPCInfo> m_npcIDList = new List<NPCInfo>();//存储副本中NPC信息  保卫 和 护送
		public List<int> m_useWeaponIDList = new List<int>();//存储本次战斗中出现的武器ID列表
		public List<int> m_activedTrapIDList = new List<int>();//存储本次战斗中激活的机关ID列表		
	}

	/// <summary>
	/// setRandomSeed stores the caller's list itself, not a copy, so the Clear in Reset also
	/// empties that caller's list.
	/// </summary>
	List<int> m_randSeed = new List<int>();

	public override void Init()
	{
		// Instance is set here, so code that uses CFightInfoSys.Instance must run after Init.
		Instance = GameRoot.GetGameSystem<CFightInfoSys>();
		// The UI's level-end signal triggers the finish request. The m_isSendNetReqCurFight flag
		// inside sendFinishFightReq stops repeated events from sending a second request.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LevelEndNetMsgSend, (EEventType eventId, object p1, object p2) => { sendFinishFightReq(); });
		// A floating message (WindowRoot.ShowTips) is shown by the tips window, which reads m_tipsMsg.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.Msg_ShowTips, (EEventType eventId, object p1, object p2) => {
			// p1 must be a string, or the cast throws.
			setTipsMsg((string)p1);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_ui_window, RessType.RT_CommonWindow, true);
		});
		base.Init();

		// Registers each fight type from 1 to 13 as not suppressed. Add throws if Init runs twice
		// on the same instance, because the keys would already exist.
		for (int i = 1; i <= FightTypeNUm; i++)
		{
			m_powerSuppress.Add((FightType)i, false);
		}

		// The clamp bounds for both suppression ratios come from constants data and replace the
		// 0.3 and 3.0 field defaults.
		m_powerRatioLow = ConstantsData.GetValue(EnumConstants.EC_PowerSupressLow);
		m_powerRatioHigh = ConstantsData.GetValue(EnumConstants.EC_PowerSupressHigh);
	}

	/// <summary>
	/// Returns per-fight state to its starting values. It leaves m_enemyHeadDataList, conditionId,
	/// trapNumDic, player_HPState and the guild boss damage as they are; those have their own
	/// clear, set or reset methods.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		m_randSeed.Clear();
		m_gameType = FightType.TYPE_None;
		m_hideMonsterList.Clear();
		m_curFightAccountSuccess = true;
		m_isSendNetReqCurFight = false;
		m_curFightAccountInfo = null;
		resetPowerSupressList();
		m_isCanUsePowerSuppress = false;
		m_powerAddRatio = 1.0f;
		m_powerAttAddRation = 1.0f;
		resetFinishLevelData();
	}

	public void setRandomSeed(List<int> seed)
	{
		m_randSeed = seed;
	}

	public List<int> getRandomSeed() { return m_randSeed; }

	/// <summary>
	/// Also zeroes the monster spawn counter, so isTheLastMonster starts again from zero for the
	/// next level.
	/// </summary>
	public void resetFinishLevelData()
	{
		m_finishLevelData = null;
        m_finishLevelData = new CFinishLevelData();
		m_monsterBornNumInCurLevel = 0;
	}

	/// <summary>
	/// A kill is accepted when checkMonsterLegal passes, when isForceAdd is set, or in any
	/// Expedition activity fight. A rejected kill returns false and is not stored.
	/// </summary>
	public bool addKillMonsterID(int monsterID,bool isForceAdd = false)
	{
		if (checkMonsterLegal(monsterID) || isForceAdd || (m_gameType == FightType.TYPE_Activity_Expedition))
		{
			// The key is the current count, so keys run 0, 1, 2 in kill order. Entries are only
			// ever added, so the keys stay unique.
			m_finishLevelData.m_singleLevelKillMonsterIDs.Add(m_finishLevelData.m_singleLevelKillMonsterIDs.Count, monsterID);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Adds or updates an NPC's HP percentage by ID. A matching entry is updated in place; if there
	/// is none, a new NPCInfo is appended. The NPC-HP condition is then checked again. The
	/// empty-list branch gives the same result as the search branch finding nothing.
	/// </summary>
	public void addNPCID(int id, int hp)
	{
		if (m_finishLevelData.m_npcIDList.Count == 0)
		{
			NPCInfo npc = new NPCInfo();
			npc.ID = id;
			npc.hp = hp;
			m_finishLevelData.m_npcIDList.Add(npc);
		}
		else 
		{
			bool found = false;
			// The loop does not stop at the first match, so every entry with this ID receives the
			// new hp.
			for(int i=0; i<m_finishLevelData.m_npcIDList.Count;i++)
			{
				if (m_finishLevelData.m_npcIDList[i].ID == id)
				{
					m_finishLevelData.m_npcIDList[i].hp = hp;
					found = true;
				}
			}
			if (!found)
			{
				NPCInfo npc = new NPCInfo();
				npc.ID = id;
				npc.hp = hp;
				m_finishLevelData.m_npcIDList.Add(npc);
			}
		}
        CheckById(Constants.FuBenConditions.FUBEN_NPC_HP);
	}

	public void ResetNPCID()
	{
		m_finishLevelData.m_npcIDList.Clear();
	}

	public bool IsKilledMonster(int monsterID)
	{
		foreach (var v in m_finishLevelData.m_singleLevelKillMonsterIDs.Values)
		{
			if (v == monsterID)
				return true;
		}
		return false;
	}

	/// <summary>
	/// The cast truncates toward zero, so 99.9 is stored as 99 before the HP condition compares it
	/// with an integer threshold.
	/// </summary>
	public void savePlayerHpRatio(float hpRatio)
	{
		m_finishLevelData.m_HpRatioValue = (int)hpRatio;
        CheckById(Constants.FuBenConditions.FUBEN_HP);
	}

	/// <summary>
	/// Keeps only the highest combo seen: a call with 5 and then a call with 3 leaves 5.
	/// </summary>
	public void updateStrikeNum(int newStrikeNum)
	{
		if (newStrikeNum > m_finishLevelData.m_conStrikeNum)
			m_finishLevelData.m_conStrikeNum = newStrikeNum;
	}

	public void addHeroHurtedTime()
	{
		m_finishLevelData.m_heroHurtedTime++;
        CheckById(Constants.FuBenConditions.FUBEN_GETHIT);
	}

	public void saveCostTime(int costTime)
	{
		m_finishLevelData.m_costTime = costTime;
	}

	/// <summary>
	/// Repeats are kept, one entry per hit. The trap ID is passed on so the trap condition can look
	/// for it in this list.
	/// </summary>
	public void AddHurtTrapID(int trapId)
	{		
		m_finishLevelData.m_hurtTrapIDList.Add(trapId);
        CheckById(Constants.FuBenConditions.FUBEN_GETHITBYTRAP, trapId);
	}

	public void addCardUseNum()
	{
		m_finishLevelData.m_cardUseNum++;
        CheckById(Constants.FuBenConditions.FUBEN_USETIMES);
	}

	public void setUsePeerless()
	{
		m_finishLevelData.m_usedPeerless = true;
        CheckById(Constants.FuBenConditions.FUBEN_USENOTICE);
	}

	public void setHelpByFriend()
	{
		m_finishLevelData.m_helpByFriend = true;
	}

	public bool getHelpByFriend()
	{
		return m_finishLevelData.m_helpByFriend;
	}

	public void setBossIsCollapse()
	{
		m_finishLevelData.m_bossIsCollapse = true;
        CheckById(Constants.FuBenConditions.FUBEN_KILLLEVELBOSS);
	}

	/// <summary>
	/// Stores each weapon ID once, unlike the trap lists, which keep repeats.
	/// </summary>
	public void addUsedWeaponID(int weaponID)
	{
		if (!m_finishLevelData.m_useWeaponIDList.Contains(weaponID))
			m_finishLevelData.m_useWeaponIDList.Add(weaponID);
	}

	/// <summary>
	/// Every activation is appended, so CheckIDIsReach can count activations per trap ID. Only the
	/// two listed trap IDs feed condition checks, each under a different condition type.
	/// </summary>
	public void addActivedTrapID(int trapID)
	{
		m_finishLevelData.m_activedTrapIDList.Add(trapID);

        if (trapID == 1002)
        {
            CheckById(Constants.FuBenConditions.FUBEN_GETHITBYTRAP, trapID);
        }
        else if (trapID == 1009)
        {
            CheckById(Constants.FuBenConditions.FUBEN_ACTIONTRAP, trapID);
        }        
	}

	public void setTipsMsg(string msg)
	{
		m_tipsMsg = msg;
	}

	/// <summary>
	/// Must be set before the level ends, because sendFinishFightReq, CheckById and
	/// addKillMonsterID all branch on m_gameType.
	/// </summary>
	public void setFightType(FightType type)
	{
		m_gameType = type;
	}

	/// <summary>
	/// Also turns off power suppression for every fight type and puts both ratios back to 1.0.
	/// </summary>
	public void resetFightType()
	{
		m_gameType = FightType.TYPE_None;
		resetPowerSupressList();
	}

	public FightType getFightType()
	{
		return m_gameType;
	}

	/// <summary>
	/// Checks a kill against CFuBenSys's monster list, whose value is used as the allowed count for
	/// that ID. Recorded kills are counted before the new kill is added. With an allowed count of
	/// 2, the check passes while 0, 1 or 2 kills of that ID are recorded. A monster ID that is not
	/// in the list fails.
	/// </summary>
	public bool checkMonsterLegal(int monsterID)
	{
		Dictionary<int, int> monsterList = GameRoot.GetGameSystem<CFuBenSys>().getMonsterList();
		int killCount = 0;
		foreach (var v in m_finishLevelData.m_singleLevelKillMonsterIDs)
		{
			if (v.Value == monsterID)
				killCount++;
		}

		if (monsterList.ContainsKey(monsterID))
		{
			return killCount <= monsterList[monsterID];
		}
		return false;
	}

	/// <summary>
	/// Copies the elements into the existing list instead of keeping the argument, so later changes
	/// to the caller's list do not show here.
	/// </summary>
	public void setHideMonsterList(List<HideMonster> hideMonsterList)
	{
		m_hideMonsterList.Clear();
		for (int i = 0; i < hideMonsterList.Count; ++i  )
			m_hideMonsterList.Add(hideMonsterList[i]);
	}	

	/// <summary>
	/// Captures end-of-level figures and then sends the finish request. Guild fuben fights record
	/// only the used time. Other fights also store the player's HP percentage and, in Defend or
	/// Convoy games, the target NPC's ID and HP percentage.
	/// </summary>
	public void HandleTimeForVictoryNow()
	{
		if (m_gameType != FightType.TYPE_Guild_FuBen)
		{
			savePlayerHpRatio((float)(CPlayer.GetSelf().m_currentHP / CPlayer.GetSelf().m_maxHP) * 100f);
			// Used time is the level's limit minus the truncated HandlePlayWindow.m_logTime: a
			// limit of 180 with m_logTime at 45.7 gives 180 - 45 = 135.
			saveCostTime(CBaseGameType.m_levelLimitTime - (int)HandlePlayWindow.m_logTime);

			if (GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_Convoy)
			{
				int id = (GameTargetManager.CreateInstance().GetNPC().m_creatureData as MonsterData).m_ID;
				int hp = (int)(GameTargetManager.CreateInstance().GetNPC().m_creatureData.m_currentHP / GameTargetManager.CreateInstance().GetNPC().m_creatureData.m_maxHP * 100);
				addNPCID(id, hp);
			}
		}
		else
		{
			saveCostTime(CBaseGameType.m_levelLimitTime - (int)HandlePlayWindow.m_logTime);
		}
				
		sendFinishFightReq();
	}

	public List<HideMonster> getHideMonsterList()
	{
		return m_hideMonsterList;
	}

	public bool isCurFightAccountSuccess()
	{
		return m_curFightAccountSuccess;
	}

	public SCPackage getCurFightAccountInfo()
	{
		return m_curFightAccountInfo;
	}

	/// <summary>
	/// Clears the last reply and the sent flag so a new fight can send its own finish request.
	/// </summary>
	public void resetCurFightAccount()
	{
		m_curFightAccountSuccess = true;
		m_curFightAccountInfo = null;
		m_isSendNetReqCurFight = false;
	}

	/// <summary>
	/// Picks a builder and sender from m_gameType. A fight type not listed sends nothing but still
	/// sets the sent flag, so any later call in the same fight also does nothing.
	/// </summary>
	void sendFinishFightReq()
	{
		if (m_isSendNetReqCurFight)
			return;

		if (m_gameType == FightType.TYPE_Fuben)
		{
			sendFuBenFinishFightReq();
		}
		else if (m_gameType == FightType.TYPE_Activity_Protect_Girl)
		{
			sendActivityFinishFightReq();
			NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module62, false);
		}
		else if (m_gameType == FightType.TYPE_Activity_Exp || m_gameType == FightType.TYPE_Activity_Money || m_gameType == FightType.TYPE_Activity_Equip)
		{
			sendActivityFinishFightReq();
		}
		else if (m_gameType == FightType.TYPE_Guild_FuBen)
		{
			sendGuildFuBenFinishFightReq();
		}

		// Set even when a builder returned false inside a send method, so a failed build is not
		// tried again until resetCurFightAccount or Reset runs.
		m_isSendNetReqCurFight = true;
	}

	/// <summary>
	/// If the level state is not an accepted end state, the builder returns false and the scene is
	/// left without sending anything. m_curFightAccountInfo then stays null.
	/// </summary>
	void sendFuBenFinishFightReq()
	{
		CSPackageBody package = null;

		if (!setFubenFightFinishData(ref package))
		{
			Debug.LogError("setFubenFightFinishData return false " + GameState.GetLevelStateType().ToString());
			SceneManager.Instance.ReturnLastScene();
			return;
		}

		// The failure callback only marks the account as failed. That ends the wait loop in
		// ShowLevelEndWinCouroutine.
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_PWORLD_FINISH, package,
					   (SCPackage msg) => { onReqFubenFinishSuc(msg); }, 
					   () => { m_curFightAccountSuccess = false; }, false, false);
	}

	/// <summary>
	/// Sends the same fuben finish message but ignores the reply. m_curFightAccountInfo is not set,
	/// no window or unlock update follows, and the one-request flag is neither checked nor set.
	/// </summary>
	public void sendFuBenLoseFinishFightReq()
	{
		CSPackageBody package = null;
		if (!setFubenFightFinishData(ref package))
		{
			Debug.LogError("setFubenFightFinishData return false " + GameState.GetLevelStateType().ToString());
			SceneManager.Instance.ReturnLastScene();
			return;
		}
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_PWORLD_FINISH, package,
					   (SCPackage msg) => {  }, 
					   () => { m_curFightAccountSuccess = false; }, false, false);
	}

	/// <summary>
	/// Handles the fuben finish reply. It stores the reply, hides chat and updates the unlock
	/// state. For TYPE_Fuben it converts the star conditions and, on a successful completed level,
	/// records the level status. On player death it opens a window chosen by the revive count.
	/// </summary>
	void onReqFubenFinishSuc(SCPackage msg)
	{		
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, false);		
		m_curFightAccountSuccess = true;

		m_curFightAccountInfo = msg;
		GameRoot.GetGameSystem<CFuBenSys>().addOpenLockAnimalLevelId();
		GameRoot.GetGameSystem<CFuBenSys>().addOpenLockAnimaChapterStage(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete);

		if (m_gameType == FightType.TYPE_Fuben)
		{
			CFuBenSys.CFuBenLevel CurFightLevel = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();

			// Star statuses 1 and 2 both count as met and any other value as not met, giving one
			// bool per condition in reply order.
			List<bool> starCondList = new List<bool>();
			for (int i = 0; i < msg.body.pworldFinishRsp.starCond.Count; ++i)
			{
				if (msg.body.pworldFinishRsp.starCond[i].status == 1)
				{
					starCondList.Add(true);
				}
				else if(msg.body.pworldFinishRsp.starCond[i].status == 2)
				{
					starCondList.Add(true);
				}
				else
				{
					starCondList.Add(false);
				}
			}
			if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
			{
				if (msg.body.pworldFinishRsp.status == (int)RESULTCODE.RESULTCODE_SUCESSED)
				{
					int LevelId = msg.body.pworldFinishRsp.mapID;
					bool state = true;
					CFuBenSys.CLevelStatusData LevelStatusData = new CFuBenSys.CLevelStatusData(LevelId, state, starCondList);
					GameRoot.GetGameSystem<CFuBenSys>().UpdateLevelStatus(LevelStatusData);

					// Only the Sd difficulty uses up a remaining attempt, and only after a
					// successful completion.
					if (GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult() == (int)FuBenSelectDifficultType.Sd)
					{
						GameRoot.GetGameSystem<CFuBenSys>().subSDRemainTime(1);
					}
				}
			}
		}

		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
		{
			GameRoot.GetGameSystem<DropItemsMgr>().ClearValueDrop();
			int iReviveTime = GameRoot.GetGameSystem<CFuBenSys>().getSingleLevelReviveTime();
			// A revive count of 1 or 2 opens the level-end window; any other count, including 0,
			// opens the lose window.
			if (iReviveTime == 1 || iReviveTime == 2)
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow);
			}
			else
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, -1);
			}			
		}

		if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.CompleteLevel))
		{
			NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.CompleteLevel, new string[]{"1", msg.body.pworldFinishRsp.mapID.ToString()});
		}
	}

	/// <summary>
	/// Builds the fuben finish request from m_finishLevelData. It returns false and leaves package
	/// null when the level state is none of the four end states. Status is 1 for Level_Complete,
	/// and 0 for player death, NPC death or timeout.
	/// </summary>
	bool setFubenFightFinishData(ref CSPackageBody package)
	{
		PlayerData player = CPlayer.GetSelf();

		CSPackageBody package_body = new CSPackageBody();
		CSPworldFinishReq fubenFinishReq = new CSPworldFinishReq();

		fubenFinishReq.mapID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
		fubenFinishReq.hp = m_finishLevelData.m_HpRatioValue;
		fubenFinishReq.hit = m_finishLevelData.m_heroHurtedTime;
		fubenFinishReq.conStrike = m_finishLevelData.m_conStrikeNum;
		fubenFinishReq.cardNum = m_finishLevelData.m_cardUseNum;
		fubenFinishReq.boss = m_finishLevelData.m_bossIsCollapse ? 2 : 1;
		fubenFinishReq.unique = m_finishLevelData.m_usedPeerless ? 2 : 1;
		fubenFinishReq.used_time = m_finishLevelData.m_costTime;


		for (int i = 0; i < m_finishLevelData.m_hurtTrapIDList.Count; i++)
			fubenFinishReq.trapIDs.Add(m_finishLevelData.m_hurtTrapIDList[i]);
		
		for (int i = 0; i < m_finishLevelData.m_useWeaponIDList.Count; ++i)
			fubenFinishReq.weaponsets.Add(m_finishLevelData.m_useWeaponIDList[i]);

		for (int i = 0; i < m_finishLevelData.m_activedTrapIDList.Count; ++i)
			fubenFinishReq.triggeredTrapIDs.Add(m_finishLevelData.m_activedTrapIDList[i]);



		// The md5 field is the file hash of the level's map name, prefixed with pre_ when
		// Constants.IsSmallTw is set. This lookup runs before the state check, so it happens even
		// when the build then fails.
		string mapName = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(fubenFinishReq.mapID).m_mapName;

		if (Constants.IsSmallTw)
			mapName = "pre_" + mapName;

		fubenFinishReq.md5 = TortaDorTools.getFileHash(mapName);

		// NPC entries are sent only for Defend and Convoy games.
		if (GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_Convoy)
		{
			for (int i = 0; i < m_finishLevelData.m_npcIDList.Count; ++i)
				fubenFinishReq.NPCs.Add(m_finishLevelData.m_npcIDList[i]);
		}

		Dictionary<int, int> killInfoList = m_finishLevelData.m_singleLevelKillMonsterIDs;
		// Only the monster IDs are sent; the kill-order keys are not.
		foreach (var v in killInfoList)
		{
			fubenFinishReq.killMonsterIDs.Add(v.Value);
		}
		
		if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie 
			|| GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie
			|| GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
		{
			fubenFinishReq.status = 0;
		}
		else if(GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
		{
			fubenFinishReq.status = 1;
		}
		else
		{
			return false;
		}

		// Sends -1 when no friend helped in this fight.
		fubenFinishReq.friendRid = CBaseGameType.m_useFriendHelp ? FriendSys.getInstance().GetcurrentFriendID() : -1;

		package_body.pworldFinishReq = fubenFinishReq;
		package = package_body;
	
		return true;
	}

	/// <summary>
	/// Same flow as the fuben sender, but it uses the activity finish command and hands the reply
	/// to onReqActivityFinishSuc.
	/// </summary>
	void sendActivityFinishFightReq()
	{
		CSPackageBody package = null;

		if (!setActivityFightFinishData(ref package))
		{
			Debug.LogError("setActivityFightFinishData return false " + GameState.GetLevelStateType().ToString());
			SceneManager.Instance.ReturnLastScene();
			return;
		}

		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ACTIVITY_FINISH, package,
					   (SCPackage msg) => { onReqActivityFinishSuc(msg); },
					   () => { m_curFightAccountSuccess = false; }, false, false);
	}

	/// <summary>
	/// Stores the reply and updates the money-activity cooldown and fight time. Unlike the fuben
	/// handler it opens no window; ShowLevelEndWinCouroutine reads activityFinishRsp for that.
	/// </summary>
	void onReqActivityFinishSuc(SCPackage msg)
	{
		m_curFightAccountSuccess = true;
		m_curFightAccountInfo = msg;

		NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module55, false);
		GameRoot.GetGameSystem<CMoneyActivitySys>().AddCurActivityCD();
		GameRoot.GetGameSystem<CMoneyActivitySys>().updateCurActivityFightTime(-1);
	}

	/// <summary>
	/// Fills the same fields as the fuben builder, keyed to the current activity item. Unlike the
	/// fuben builder, it does not accept Level_TimeOver, so that state makes the build fail.
	/// </summary>
	bool setActivityFightFinishData(ref CSPackageBody package)
	{
		PlayerData player = CPlayer.GetSelf();

		CSPackageBody package_body = new CSPackageBody();
		CSActivityFinishReq finalReq = new CSActivityFinishReq();
		finalReq.mapID = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_ID;
		finalReq.hp = m_finishLevelData.m_HpRatioValue;
		finalReq.hit = m_finishLevelData.m_heroHurtedTime;
		finalReq.conStrike = m_finishLevelData.m_conStrikeNum;
		finalReq.cardNum = m_finishLevelData.m_cardUseNum;
		finalReq.boss = m_finishLevelData.m_bossIsCollapse ? 2 : 1;
		finalReq.unique = m_finishLevelData.m_usedPeerless ? 2 : 1;
		finalReq.used_time = m_finishLevelData.m_costTime;
		for (int i = 0; i < m_finishLevelData.m_hurtTrapIDList.Count; i++)
			finalReq.trapIDs.Add(m_finishLevelData.m_hurtTrapIDList[i]);


		for (int i = 0; i < m_finishLevelData.m_useWeaponIDList.Count; ++i)
			finalReq.weaponsets.Add(m_finishLevelData.m_useWeaponIDList[i]);

		for (int i = 0; i < m_finishLevelData.m_activedTrapIDList.Count; ++i)
			finalReq.triggeredTrapIDs.Add(m_finishLevelData.m_activedTrapIDList[i]);

		if (GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_Convoy)
		{
			for (int i = 0; i < m_finishLevelData.m_npcIDList.Count; ++i)
				finalReq.NPCs.Add(m_finishLevelData.m_npcIDList[i]);
		}
		Dictionary<int, int> killInfoList = m_finishLevelData.m_singleLevelKillMonsterIDs;

		//添加MD5校验
		finalReq.md5 = TortaDorTools.getFileHash(GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem().m_mapName);


		foreach (var v in killInfoList)
			finalReq.killMonsterIDs.Add(v.Value);

		if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
		{
			finalReq.status = 0;
		}
		else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
		{
			finalReq.status = 1;
		}
		else
		{
			return false;
		}

		// Each NPC in CBaseGameType.m_NpcPeopleList is appended with its raw current HP, not a
		// percentage. These entries come after any Defend or Convoy entries from m_npcIDList.
		for (int i = 0; i < CBaseGameType.m_NpcPeopleList.Count; ++i)
		{
			CNpcPeople npcPeople = CBaseGameType.m_NpcPeopleList[i];

			NPCInfo npcInfo = new NPCInfo();
			npcInfo.ID = (npcPeople.m_creatureData as MonsterData).m_ID;
			npcInfo.hp = (int)npcPeople.m_creatureData.m_currentHP;

			finalReq.NPCs.Add(npcInfo);
		}

		package_body.activityFinishReq = finalReq;
		package = package_body;

		return true;
	}

	/// <summary>
	/// Call this after the request is sent; the coroutine keeps polling until a reply or a failure
	/// arrives.
	/// </summary>
	public void showLevelEndWindow()
	{
		StartCoroutine(ShowLevelEndWinCouroutine());
	}

	IEnumerator ShowLevelEndWinCouroutine()
	{
		// Keeps waiting while there is neither a reply nor a failure. Each wait lasts about one
		// frame's duration.
		while (m_curFightAccountInfo == null && m_curFightAccountSuccess)
		{
			yield return new WaitForSeconds(Time.deltaTime);
		}

		// A guild fuben fight opens the guild result window whatever the level state is.
		if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_result_ui_window, RessType.RT_FightWindow);
		}
		else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_NPCDie)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow);
		}
		else if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
		{
			if (m_curFightAccountInfo != null)
			{
                // A completed level shows the level-end window only if the fuben reply or the
                // activity reply reports success. A reply with neither success opens the lose
                // window.
                if (m_curFightAccountInfo.body != null && (
                            (m_curFightAccountInfo.body.pworldFinishRsp != null && m_curFightAccountInfo.body.pworldFinishRsp.status == (int)RESULTCODE.RESULTCODE_SUCESSED) ||
                            (m_curFightAccountInfo.body.activityFinishRsp != null && m_curFightAccountInfo.body.activityFinishRsp.status == (int)RESULTCODE.RESULTCODE_SUCESSED)))
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow);
				}
				else
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lose_ui_window, RessType.RT_FightWindow, true, -1);
				}
			}
			else
			{
				// Reaching here means the request failed, so the error text is shown and the scene
				// returns.
				HandleErrorWindow.m_contentStr = TextData.GetText(61211);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow);
				SceneManager.Instance.ReturnLastScene();
			}
		}
	}

	/// <summary>
	/// Per-fight-type flag that setPowerSupressByFightType sets. getPowerSupressByFightType reads
	/// it for the current type.
	/// </summary>
	Dictionary<FightType , bool> m_powerSuppress = new Dictionary<FightType, bool>();
	float m_powerAddRatio = 1.0f;
	float m_powerAttAddRation = 1.0f;

	float m_powerRatioLow = 0.3f;
	float m_powerRatioHigh = 3.0f;

	/// <summary>
	/// Computes two multipliers from CP divided by the player's own power. Inside the configured
	/// band from firstpress to firstunpress, both stay at 1.0. Outside it, each is 1 + config × (CP
	/// − own) / own, clamped to the low and high bounds. With config 0.5, CP 1500 and own 1000, the
	/// result is 1 + 0.5 × 500 / 1000 = 1.25.
	/// </summary>
	public void setPowerSupressByFightType(FightType type , int CP , int ownPower)
	{
		m_powerSuppress[type] = true;

		// The band limits come from the suppression table entry for the account level.
		ResScoreSuppress resConfig = (ResScoreSuppress)ResourceSys.Instance.GetEntry<ResScoreSuppressList>(CAccMgr.Instance.Level);
		float powerRatio = CP*1.0f / ownPower;
		if (powerRatio <= resConfig.firstunpress && powerRatio >= resConfig.firstpress)
		{
			m_powerAddRatio = 1.0f;
			m_powerAttAddRation = 1.0f;
			return;
		}

		float cofig = ConstantsData.GetValue(EnumConstants.EC_PowerSupressNum);
		// cofig is a float, so the product is a float and the division by ownPower is done in
		// floating point.
		float value = 1 + cofig*(CP - ownPower) / ownPower;
		if (value < m_powerRatioLow)
			value = m_powerRatioLow;
		if (value > m_powerRatioHigh)
			value = m_powerRatioHigh;

		m_powerAddRatio = value;

		float attConfig = ConstantsData.GetValue(EnumConstants.EC_PowerAttRatio);

		m_powerAttAddRation = 1.0f + attConfig * (CP - ownPower) / ownPower;

		// Min and then Max clamp the attack ratio to the same bounds that apply to
		// m_powerAddRatio.
		m_powerAttAddRation = Mathf.Min(m_powerAttAddRation, m_powerRatioHigh);
		m_powerAttAddRation = Mathf.Max(m_powerAttAddRation, m_powerRatioLow);
	}

	/// <summary>
	/// Prefixes CP with a colour tag chosen by comparing CP with the player's current total attack
	/// combat value. One tag is for a ratio above the table's red threshold, one for a ratio below
	/// its green threshold, and a third for anything in between.
	/// </summary>
	public string GetCPStr(int CP)
	{
		ResScoreSuppress resConfig = (ResScoreSuppress)ResourceSys.Instance.GetEntry<ResScoreSuppressList>(CAccMgr.Instance.Level);
		float powerRatio = CP*1.0f / CombatValue.GetCurrentTotalAttackCombat();
		if (powerRatio > resConfig.red)
			return "[ff0e03]" + CP;
		if (powerRatio < resConfig.green)
			return "[19d42b]" + CP;

		return "[d1ddec]" + CP;
	}

	public float getPowerAddRatio()
	{
		return m_powerAddRatio;
	}

	public float getPowerAttAddRation()
	{
		return m_powerAttAddRation;
	}

	/// <summary>
	/// Returns false when no fight type is set. For a type outside 1 to 13 the indexer throws,
	/// because no key was added for it.
	/// </summary>
	public bool getPowerSupressByFightType()
	{
		if (m_gameType == FightType.TYPE_None)
			return false;

		return m_powerSuppress[m_gameType];
	}

	public void resetPowerSupressList()
	{
		m_powerAddRatio = 1.0f;
		m_powerAttAddRation = 1.0f;

		for (int i = 1; i <= FightTypeNUm; i++)
		{
			m_powerSuppress[(FightType)i] = false;
		}
	}

	int m_monsterBornNumInCurLevel = 0;

	public void addMonsterBornNum(int num)
	{
		m_monsterBornNumInCurLevel++;
	}

	public int getMonsterBornNum()
	{
		return m_monsterBornNumInCurLevel;
	}

	/// <summary>
	/// True once the spawn count reaches or passes the level's total; for example, 10 spawned of 10
	/// returns true.
	/// </summary>
	public bool isTheLastMonster()
	{
		return m_monsterBornNumInCurLevel >= GameState.m_curMonsterTotalNum;
	}


	//---------------------仙界副本---------------
	public void AddDamageToBossHP(int subHP) { m_bossHPSubValueByDamage += subHP; }
	/// <summary>
	/// Replaces the accumulated damage, while AddDamageToBossHP adds to it. Both write the same
	/// long field.
	/// </summary>
	public void SetDamageToBossHP(long subHP) { m_bossHPSubValueByDamage = subHP; }
	/// <summary>
	/// Reset only by ReSetGuildFuBenFinishPara, and clamped to 0 when the guild request is built.
	/// </summary>
	long m_bossHPSubValueByDamage = 0;

	public void ReSetGuildFuBenFinishPara() { m_bossHPSubValueByDamage = 0; }

	/// <summary>
	/// Sends the guild fuben finish. The reply goes to onReqGuildFubenFinishSuc, and a failure
	/// marks the account as failed.
	/// </summary>
	void sendGuildFuBenFinishFightReq()
	{
		CSPackageBody package = null;

		if (!setGuildFubenFightFinishData(ref package))
			return;

		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_GUILD_PWORLD_FINISH, package,
					   (SCPackage msg) => { onReqGuildFubenFinishSuc(msg); },
					   () => { m_curFightAccountSuccess = false; }, false, false);
	}

	/// <summary>
	/// Updates the guild fuben level and city using schedules sent in hundredths, so 4550 becomes
	/// 45.5, and uses up one daily attempt. Only player death opens the result window here. If the
	/// fight type is no longer guild fuben when the reply arrives, the error window is shown and
	/// the scene returns.
	/// </summary>
	void onReqGuildFubenFinishSuc(SCPackage msg)
	{
		m_curFightAccountSuccess = true;
		m_curFightAccountInfo = msg;

		if (m_gameType == FightType.TYPE_Guild_FuBen)
		{
			GuildSys.CGuildFuBenLevel curFuBenLevel = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
			SCGuildPworldFinishRsp rspBody = msg.body.guildPworldFinishRsp;

			GameRoot.GetGameSystem<GuildSys>().updateGuildFuBenLevel(curFuBenLevel.m_cityIndex, curFuBenLevel.m_stage, rspBody.curr_map_schedule/100.0f, rspBody.curr_boss_hp);

			GameRoot.GetGameSystem<GuildSys>().UpdateCityStatus(curFuBenLevel.m_cityIndex, 1, rspBody.curr_city_schedule/100.0f);

			GameRoot.GetGameSystem<GuildSys>().SubTodayFightTime(1);

			if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_fuben_result_ui_window, RessType.RT_FightWindow);
			}
		}
		else
		{
			HandleErrorWindow.m_contentStr = TextData.GetText(61211);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow);
			SceneManager.Instance.ReturnLastScene();
		}
	}

	/// <summary>
	/// Sends the total damage dealt to the boss as an int, with type fixed at 1, plus the same map
	/// hash, used time and kill list as the other builders.
	/// </summary>
	bool setGuildFubenFightFinishData(ref CSPackageBody package)
	{
		CSPackageBody package_body = new CSPackageBody();
		CSGuildPworldFinishReq fubenFinishReq = new CSGuildPworldFinishReq();

		GuildSys.CGuildFuBenLevel curFuBenLevel = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();

		// A negative total is written back as 0, so this changes the field itself and not only the
		// value sent.
		if (m_bossHPSubValueByDamage < 0)
			m_bossHPSubValueByDamage = 0;

		fubenFinishReq.mapID = curFuBenLevel.m_ID;
		fubenFinishReq.boss_hp = (int)m_bossHPSubValueByDamage;
		fubenFinishReq.type = 1;
		fubenFinishReq.md5 = TortaDorTools.getFileHash(curFuBenLevel.m_mapName);
		fubenFinishReq.used_time = m_finishLevelData.m_costTime;

		Dictionary<int, int> killInfoList = m_finishLevelData.m_singleLevelKillMonsterIDs;
		foreach (var v in killInfoList)
		{
			fubenFinishReq.killMonsterIDs.Add(v.Value);
		}
		package_body.guildPworldFinishReq = fubenFinishReq;
		package = package_body;

		return true;
	}

	/// <summary>
	/// Clears the fight type, suppression and level statistics. It does not clear the sent flag or
	/// the stored reply; resetCurFightAccount does that.
	/// </summary>
	public void ResetWhenLeaveGameState()
	{
		resetFightType();
		resetFinishLevelData();
	}

	/// <summary>
	/// Maps a condition type ID to its 1-based slot in the level's m_levelCondition list.
	/// CheckIDIsReach reads the threshold at slot − 1 and removes a type once it is decided, so
	/// most types post their event once.
	/// </summary>
	Dictionary<int, int> conditionId = new Dictionary<int, int>();
    /// <summary>
    /// The last reported HP-condition result. It starts true and, unlike the other conditions, can
    /// flip back and forth, posting an event on each crossing.
    /// </summary>
    public bool player_HPState = true;

	public void AddConditionID(int id,int index)
	{
		// Add throws if the same condition type is registered twice before ClearConditionList
		// runs.
		conditionId.Add(id, index);
	}

	public void ClearConditionList()
	{
		conditionId.Clear();
	}

	/// <summary>
	/// Does nothing outside TYPE_Fuben fights, or for a condition type that is not registered or
	/// has already been removed.
	/// </summary>
	public void CheckById(int id,int param1=0)
	{
		if (m_gameType != FightType.TYPE_Fuben)
			return;

		if(conditionId.ContainsKey(id))
		{
			CheckIDIsReach(id,param1);
		}
	}

	/// <summary>
	/// Maps a trap ID to the activation count that completes a trap condition. A trap ID with no
	/// entry makes the lookup in CheckIDIsReach throw.
	/// </summary>
	Dictionary<int, int> trapNumDic = new Dictionary<int, int>();
	public void SetTrapNumDic(Dictionary<int ,int> dic) 
	{
		trapNumDic = dic;
	}

	/// <summary>
	/// Checks one registered condition against m_finishLevelData and posts FuBenRefreshCondition
	/// with the slot index and whether the condition now holds. The threshold string is parsed with
	/// int.Parse on every check.
	/// </summary>
	void CheckIDIsReach(int id,int param1 = 0)
	{
		CFuBenSys.CFuBenLevel levelInfo = CFuBenSys.Instance.getCurrentFightLevelData();

		switch (id)
		{
			case Constants.FuBenConditions.FUBEN_HP:   //血量条件				

				// With a threshold of 50, an HP of 40 posts false once and a later HP of 60 posts
				// true once. This condition is never removed.
				if (m_finishLevelData.m_HpRatioValue < int.Parse(levelInfo.m_levelCondition[conditionId[id] - 1].value))
				{
					if (player_HPState)
					{
						player_HPState = false;
						EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
					}
				}
				else
				{
					if(!player_HPState)
					{
						player_HPState = true;
						EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], true);
					}
				}
				break;
			case Constants.FuBenConditions.FUBEN_GETHIT:   //被怪击中

                // Fails once hits exceed the threshold: with a value of 3, the fourth hit posts
                // false and removes the condition.
                if (m_finishLevelData.m_heroHurtedTime > int.Parse(levelInfo.m_levelCondition[conditionId[id] - 1].value))
				{
					EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
					conditionId.Remove(id);
				}
				break;
            case Constants.FuBenConditions.FUBEN_USETIME:   //耗时条件

                // Reads HandlePlayWindow.m_playTime directly, truncated to an int, instead of
                // m_costTime.
                if ((int)HandlePlayWindow.m_playTime > int.Parse(levelInfo.m_levelCondition[conditionId[id] - 1].value))
                {
                    EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
                    conditionId.Remove(id);
                }
                break;
            case Constants.FuBenConditions.FUBEN_GETHITBYTRAP:   //被陷阱伤害条件

				// A hurt from the given trap fails the condition. The ContainsKey check is needed
				// because the block below can run in the same call after this one has removed the
				// type.
				if (m_finishLevelData.m_hurtTrapIDList.Contains(param1) && conditionId.ContainsKey(id))
				{
					EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
					conditionId.Remove(id);
				}

				// Succeeds when the trap's activations reach exactly its configured count and it
				// has never hurt the player. With a count of 3, the third activation posts true.
				if(m_finishLevelData.m_activedTrapIDList.Contains(param1) && conditionId.ContainsKey(id))
				{
					int trapCount = 0;
					for(int i=0;i<m_finishLevelData.m_activedTrapIDList.Count;i++)
					{
						if(m_finishLevelData.m_activedTrapIDList[i] == param1)
						{
							trapCount++;
						}
					}
					if(trapCount == trapNumDic[param1])
					{
						if(!m_finishLevelData.m_hurtTrapIDList.Contains(param1))
						{
							EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], true);
							conditionId.Remove(id);
						}
					}
				}
				break;
            case Constants.FuBenConditions.FUBEN_USENOTICE:   //使用绝技

				// Using the peerless skill at all fails this condition.
				if (m_finishLevelData.m_usedPeerless)
				{
					EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
					conditionId.Remove(id);
				}
				break;
            case Constants.FuBenConditions.FUBEN_USEFRIEND:   //使用好友

				if (m_finishLevelData.m_helpByFriend)
				{
					EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
					conditionId.Remove(id);
				}
				break;
            case Constants.FuBenConditions.FUBEN_KILLLEVELBOSS:   //击杀关卡BOSS

				// Killing the boss meets this condition and posts true.
				if (m_finishLevelData.m_bossIsCollapse)
				{
					EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], true);
					conditionId.Remove(id);
				}
				break;
            case Constants.FuBenConditions.FUBEN_NPC_HP:   //npc血量条件

				for (int i = 0; i < m_finishLevelData.m_npcIDList.Count; i++)
				{
					// The first NPC below the threshold removes the condition and ends the check.
					if (m_finishLevelData.m_npcIDList[i].hp < int.Parse(levelInfo.m_levelCondition[conditionId[id] - 1].value))
					{
						EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
						conditionId.Remove(id);
						break;
					}
				}
				break;
            case Constants.FuBenConditions.FUBEN_ACTIONTRAP:   //旋转碧落扇的次数
				// Counts this trap's activations and succeeds on exactly the configured number.
				// Later activations are not checked, because the type has been removed.
				int count = 0;
				for (int i = 0; i < m_finishLevelData.m_activedTrapIDList.Count; i++)
				{
					if (m_finishLevelData.m_activedTrapIDList[i] == param1)
					{
						count++;
					}
				}
				if (count == trapNumDic[param1])
				{
					EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], true);
					conditionId.Remove(id);
				}
                break;
            case Constants.FuBenConditions.FUBEN_USETIMES:   //战斗中使用战力卡牌的次数

				// Reaching the card-use threshold fails the condition: with a value of 5, the
				// fifth use posts false.
				if (m_finishLevelData.m_cardUseNum >= int.Parse(levelInfo.m_levelCondition[conditionId[id] - 1].value))
				{
					EventSys.Instance.AddEventNow(EEventType.FuBenRefreshCondition, conditionId[id], false);
					conditionId.Remove(id);
				}

				break;
		}
	}
}
