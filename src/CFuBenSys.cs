/*
 * Holds the client-side state of the chapter and level dungeon system. Init reads the static
 * chapter and level tables and regroups the levels into a map keyed by chapter * 100 + stage,
 * whose values map difficulty to level. saveNetData writes server progress into those same objects
 * and then derives which levels may be fought. UpdateLevelStatus merges a fight result for the
 * selected level and marks what it unlocks. Most getters read the shared selection fields
 * (chapter, stage, difficulty, type), so callers set the selection before asking for the current
 * or next level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

//副本系统维护的数据分为两大类：静态数据和通过系统
//静态数据：副本章节数据、副本关卡数据
//通用系统：统计每个章节每个难度副本及根据难度获取的星星数、根据星星数判断是否可以获取宝箱收益
//          开放下一个副本的逻辑
public class CFuBenSys : ISystem
{
	/// <summary>
	/// Set in Init from the game root's registered system. Static and instance code such as
	/// setNextLevel goes through it, so it stays null until Init has run.
	/// </summary>
	public static CFuBenSys Instance;

	//副本章节信息类
	public class CFuBenChapter
	{
		public int m_ID;
		public string m_name;
		/// <summary>
		/// Account level that difficulties 1 to 3 of this chapter require.
		/// InitLoginLockChapterList, checkLevelCanFightByLevelId and the find methods compare it
		/// with the account level.
		/// </summary>
		public int m_limitLevel;
		/// <summary>
		/// Account level that difficulty 4 of this chapter requires, used in place of m_limitLevel
		/// for that difficulty.
		/// </summary>
		public int m_suraLimitLevel;
		public string m_information;
		public string m_UI;
		/// <summary>
		/// Stage count of the chapter. Stages 1 to m_mapNum form the low part of the lookup key,
		/// and finishing the last stage leads on to the next chapter.
		/// </summary>
		public int m_mapNum;
		public List<Reward> m_reward = new List<Reward>();
		/// <summary>
		/// One entry per table reward, starting at 0. Server badge status or
		/// updateChapterRewardStatus sets an entry to 1 once claimed. isCanOpenBox and
		/// CheckChapterRedPoint read slots 0 to 3 as difficulties 1 to 4.
		/// </summary>
		public List<int> m_starCanreward = new List<int>();

		/// <summary>
		/// Written only through SetOpen. RestStatusData clears it.
		/// </summary>
		public bool m_isOpen;

		/// <summary>
		/// Copies one table row. Each reward also gets a 0 in m_starCanreward, so both lists keep
		/// the same length.
		/// </summary>
		public CFuBenChapter(chapter chapterInfo)
		{
			this.m_ID = chapterInfo.ID;
			this.m_name = chapterInfo.chapterName;
			this.m_limitLevel = chapterInfo.level;
			this.m_suraLimitLevel = chapterInfo.level1;
			this.m_information = chapterInfo.information;
			this.m_reward = new List<Reward>();

			m_mapNum = chapterInfo.mapnumber;

			m_UI = chapterInfo.UI;

			for (int i = 0; i < chapterInfo.reward.Count; i++)
			{
				this.m_reward.Add(chapterInfo.reward[i]);
				this.m_starCanreward.Add(0);
			}
		}
		~CFuBenChapter()
		{
			this.m_reward.Clear();
			this.m_starCanreward.Clear();
		}
		public void SetOpen(bool openFlag)
		{
			m_isOpen = openFlag;
		}
		public bool GetOpen()
		{
			return m_isOpen;
		}
	};

	//副本大地图信息类
	public class CFuBenLevel
	{
		public int m_ID;
		public string m_name;
		public int m_chapterId;
		/// <summary>
		/// Stage number inside its chapter. Together with the chapter it forms the key, e.g.
		/// chapter 2 stage 7 gives key 207.
		/// </summary>
		public int m_stage;
		/// <summary>
		/// The code branches on 1, 2 and 3 as the normal difficulties and on 4 as the separate
		/// track listed in _sury_levelList.
		/// </summary>
		public int m_difficult;
		/// <summary>
		/// Table count that m_curRemainTime is measured against.
		/// </summary>
		public int m_time;
		public int m_monsterLevel;
		/// <summary>
		/// Unlock level read by CheckLevelReachOpenLevel: difficulties 1 to 3 use the value from
		/// the stage's difficulty-1 entry, and difficulty 4 uses its own.
		/// </summary>
		public int m_mapLevel;
		public int m_CP;
		/// <summary>
		/// Power cost that IsPowerEnough compares with the current physical power.
		/// </summary>
		public int m_consume;
		public string m_icon;
		public List<Condition> m_levelCondition;
		/// <summary>
		/// One flag per condition, kept parallel to m_levelCondition. RestStatusData and
		/// UpdateLevelStatus touch indices 0 to 2, so those methods need at least three conditions
		/// per level.
		/// </summary>
		public List<bool> m_condition_finish = new List<bool>();
		public string m_levelinformation;
		public string m_mapName;
		public int m_valueDrop;
		public int m_timeLimit;
		public string m_bossIcon;
		public int m_recLv;

		/// <summary>
		/// True only when every condition flag is set. The star lists count levels with this flag.
		/// </summary>
		public bool m_getStar;
		/// <summary>
		/// Server status of the level, also set from fight results. When it is set on one level,
		/// checkStageIsCanFight and UpdateLevelStatus let the following stage or difficulty be
		/// fought.
		/// </summary>
		public bool m_isOpen;
		/// <summary>
		/// Not taken from the server's Map data. It is derived by checkStageIsCanFight and
		/// UpdateLevelStatus, and CheckLevelCanFightByID combines it with the unlock level.
		/// </summary>
		public bool m_isCanFight;

		/// <summary>
		/// Starts at m_time. updateLevelDataFromNet sets it to m_time minus the server count, e.g.
		/// 3 - 1 = 2.
		/// </summary>
		public int m_curRemainTime;
		/// <summary>
		/// Count of bought sweeps from the server, raised by one in updateBuyTimeOfSelectedLevel.
		/// </summary>
		public int m_buySaoTime;
		public int m_delayType;//延迟开启的类型

		/// <summary>
		/// Copies one map table row. m_condition_finish gets one false per condition so that the
		/// flag list lines up with m_levelCondition.
		/// </summary>
		public CFuBenLevel(map levelInfo)
		{
			m_ID = levelInfo.ID;
			m_name = levelInfo.name;
			m_chapterId = levelInfo.chapter;
			m_stage = levelInfo.stage;
			m_difficult = levelInfo.difficult;
			m_monsterLevel = levelInfo.monsterlevel;
			m_CP = levelInfo.CP;
			m_consume = levelInfo.consume;
			m_icon = levelInfo.icon;
			m_levelCondition = new List<Condition>();
			m_time = levelInfo.time;
			m_mapName = levelInfo.mapname;
			m_valueDrop = levelInfo.valueDrop;
			m_curRemainTime = m_time;
			m_timeLimit = levelInfo.timelimit;
			m_levelinformation = levelInfo.mapinformation;
			m_bossIcon = levelInfo.bossicon;

			m_mapLevel = levelInfo.maplevel;
			for (int i = 0; i < levelInfo.condition.Count; i++)
			{
				this.m_levelCondition.Add(levelInfo.condition[i]);
				this.m_condition_finish.Add(false);
			}

			m_recLv = levelInfo.reclv;
		}
		~CFuBenLevel()
		{
			this.m_levelCondition.Clear();
		}
	};

	//副本关卡状态数据
	public class CLevelStatusData
	{
		public int m_ID;
		public List<bool> m_condition_finish = new List<bool>();
		public bool m_isOpen;

		/// <summary>
		/// Stores the given list by reference, so later changes to the caller's list are seen here.
		/// UpdateLevelStatus reads indices 0 to 2 of it.
		/// </summary>
		public CLevelStatusData(int levelId, bool isOpen, List<bool> condition_finish)
		{
			m_ID = levelId;
			m_isOpen = isOpen;
			m_condition_finish = condition_finish;
		}
	}

	//////////////////////////////////////////////////////////////////////////
	//副本登录需检测的数据：
	public class CFuBenLock
	{
		public int m_type;
		public int m_chapter;
		/// <summary>
		/// InitLoginLockChapterList uses type 1 for normal chapters and type 2 for difficulty 4.
		/// The chapter is a 1-based index.
		/// </summary>
		public CFuBenLock(int type, int chapter)
		{
			m_type = type;
			m_chapter = chapter;
		}
	}

	//副本静态数据
	private List<CFuBenChapter> _chapterList = new List<CFuBenChapter>();//章节数据
	/// <summary>
	/// Flat list in table order, used only while loading. ArrangeLevelData groups it and then
	/// empties it.
	/// </summary>
	private List<CFuBenLevel> _levelList = new List<CFuBenLevel>();//关卡数据
												
	//根据章节和关卡 存储难度数据
	//键值由两部分组成：章节 * 100 + 关卡
	private Dictionary<int, Dictionary<int, CFuBenLevel>> _arrange_levelList = new Dictionary<int, Dictionary<int, CFuBenLevel>>();

	/// <summary>
	/// Level ID to level. It holds the same objects as _arrange_levelList, so a change made through
	/// either map is seen through both.
	/// </summary>
	private Dictionary<int, CFuBenLevel> _id_levelList = new Dictionary<int, CFuBenLevel>();

	/// <summary>
	/// Difficulty-4 levels in table iteration order. That order is the chain in which each of these
	/// levels unlocks the next.
	/// </summary>
	private List<CFuBenLevel> _sury_levelList = new List<CFuBenLevel>();
	//副本动态数据
	private int keyNum = 100;
	/// <summary>
	/// Selected chapter (1-based), stage and difficulty. Together they build the key read by
	/// getCurFightLevelId, UpdateLevelStatus, getNextLevelData and the other current-level getters.
	/// </summary>
	public int m_selectChaperIndex = 1;
	public int m_selectLevelIndex = 1;
	public int m_curFuBenType = 1;
	public int m_selectDiffcult = 1;
	public int m_saoDangTimes = 1;

	public List<CSHideMonster> m_hideMonAppearTimeList = new List<CSHideMonster>();
	public Power m_powerInfo = new Power();
	public List<Sweep> m_saoDangDataList = new List<Sweep>();
	/// <summary>
	/// Reward multiplier from the last sweep. saveSaoDangData clamps it to at least 1.
	/// </summary>
	int m_rewardTimes = 1;
	public Dictionary<int, int> m_curLevelMonsterList = new Dictionary<int, int>();
	/// <summary>
	/// Revive count for one level. subSingleLevelReviveTime lowers it with no lower bound.
	/// </summary>
	public int m_singleLevelReviveTime = 2;

	public List<int> m_randSeed;
	public int m_selectTeam;
	public int m_playerLevelBeforeFight = 0;
	public int m_playerLevelUpExpBefore = 0;
	public int m_playerLevelExpBefore = 0;
	/// <summary>
	/// ID of the first VIP row, in table iteration order, whose onetimeslocked is 1. It stays 0 if
	/// no row has the flag. The ten-times field below follows the same rule.
	/// </summary>
	public int m_openOneTimeSaoDangVipLevel = 0;
	public int m_openTenTimeSaoDangVipLevel = 0;


	public bool m_NeedShowLevelUp = false;
	/// <summary>
	/// IDs of levels whose next difficulty became reachable. addOpenLockAnimalLevelId adds them and
	/// removeOpenLockAnimalLevelId removes them.
	/// </summary>
	public List<int> m_openLockLevelIdList = new List<int>(); // 开启新的关卡时, 存储该关卡id的地方
	/// <summary>
	/// Stages encoded as 1000 * chapter + stage, e.g. 2005 for chapter 2 stage 5.
	/// </summary>
	public List<int> m_openLockChapterStageList = new List<int>(); //开启新章节时, 存储该章节数据的地方
	/// <summary>
	/// Rebuilt by InitLoginLockChapterList. CheckLoginLockChapterList removes one entry at a time.
	/// </summary>
	public List<CFuBenLock> m_loginLoskChapterList = new List<CFuBenLock>();
	public List<int> m_noShowFrameItemIdList = new List<int>();
	public List<CNPCPassDoor> m_NPCPassDoorList = new List<CNPCPassDoor>();
	public AutoAttackSys.AutoAttackType m_FuBenLastAttackType = AutoAttackSys.AutoAttackType.AAT_None;//副本内，主界面上次战斗类型

	/// <summary>
	/// Makes InitLoginLockChapterList run only on the first saveNetData after a reset.
	/// </summary>
	private bool m_isChapterNetTest = false;

	/// <summary>
	/// Set by saveCurrentFightChapterAndDiffcult and cleared by disableIsBackFromFightSceneFlag.
	/// </summary>
	private bool m_isBackFromFightScene = false;

	public bool m_needSaodangTicketWindow = true;

	private int	m_curFightChapter = 1;
	private int m_curFightDiffcult = 1;

	//scene prepare to go this item
	public int m_wantItemID = 0;
	public int m_wantItemTargetNum = 0;
	public int m_wantItemChapter = -1;
	public bool m_wantNotice = false;

	public int m_shuraBuyTimes = 0;
	public int m_shuraUsedTimes = 0;
	public int m_shuraHasTimes = 0;
	/// <summary>
	/// Base term of m_shuraHasTimes = base + bought - used, e.g. 10 + 2 - 5 = 7.
	/// </summary>
	public const int SHRUA_BASE_TIME = 10;

	public bool lockNextLevelBtn = true;
	public bool m_isNextLevelCanChange = false;
	public bool m_isNextLevelCanChange1 = false;
	bool m_inSaoDang = false;

	/// <summary>
	/// Order matters here. ArrangeLevelData groups the _levelList that ReadStaticData fills, and
	/// once both have run, only the dictionaries hold the levels.
	/// </summary>
	public override void Init()
	{
		Instance = GameRoot.GetGameSystem<CFuBenSys>();
		ReadStaticData();
		ArrangeLevelData();
		base.Init();
		m_noShowFrameItemIdList.Add(100000);
		m_noShowFrameItemIdList.Add(100010);
		m_noShowFrameItemIdList.Add(100030);
		m_noShowFrameItemIdList.Add(100040);
		m_noShowFrameItemIdList.Add(100050);
		m_noShowFrameItemIdList.Add(100060);
		m_noShowFrameItemIdList.Add(100070);
		m_noShowFrameItemIdList.Add(100080);
		m_noShowFrameItemIdList.Add(100090);
		m_noShowFrameItemIdList.Add(100100);
		m_noShowFrameItemIdList.Add(100110);
		m_noShowFrameItemIdList.Add(100120);
		m_noShowFrameItemIdList.Add(100130);

		// The sweep level-up event only raises a flag that is read later.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_DelayShowLevelUpWhenSaoDang, (EEventType eventId, object p1, object p2) =>
		{
			m_NeedShowLevelUp = true;
		});
		// On the daily reset event the whole progress block is requested again and handed to
		// saveNetData.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.SysResetEvt5AM, (EEventType eventId, object p1, object p2) =>
		{
			sendFuBenInfoReq();
		});
		m_isControlUpdate = true;
	}


	/// <summary>
	/// Clears dynamic progress but keeps the static tables, so a later saveNetData can fill the
	/// same level objects again.
	/// </summary>
	public override void Reset()
	{
		ResetFuBenPara();
		base.Reset();
	}

	/// <summary>
	/// Sends the request with no body. The reply's pworldDataRsp goes straight to saveNetData.
	/// </summary>
	void sendFuBenInfoReq()
	{
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_PWORLD_DATA, null, (SCPackage msg) =>
		{
			saveNetData(msg.body.pworldDataRsp);
		}, null, true, false, new CNetSendOption(-1, true, 8000), true, false, null);
	}

	/// <summary>
	/// Returns every progress field to its start value. m_isChapterNetTest goes back to false, so
	/// the next server data rebuilds the login lock list.
	/// </summary>
	public void ResetFuBenPara()
	{
		RestStatusData();
		m_hideMonAppearTimeList.Clear();
		m_saoDangDataList.Clear();
		m_openLockLevelIdList.Clear();
		m_openLockChapterStageList.Clear();
		m_loginLoskChapterList.Clear();
		m_NPCPassDoorList.Clear();

		m_openOneTimeSaoDangVipLevel = 0;
		m_openTenTimeSaoDangVipLevel = 0;

		m_selectChaperIndex = 1;
		m_selectLevelIndex = 1;
		m_curFuBenType = 1;
		m_selectDiffcult = 1;
		m_NeedShowLevelUp = false;

		m_curFightChapter = 1;
		m_curFightDiffcult = 1;

		m_isBackFromFightScene = false;

		m_wantItemID = 0;
		m_wantItemTargetNum = 0;
		m_needSaodangTicketWindow = true;

		m_FuBenLastAttackType = AutoAttackSys.AutoAttackType.AAT_None;

		m_shuraBuyTimes = 0;
		m_shuraUsedTimes = 0;
		m_shuraHasTimes = 0;

		m_inSaoDang = false;

		m_isChapterNetTest = false;
	}

	/// <summary>
	/// Clears status on the shared level objects through the grouped map. m_curRemainTime is set to
	/// 0 here, not to m_time.
	/// </summary>
	private void RestStatusData()
	{
		for (int i = 0; i < _chapterList.Count; i++)
		{
			_chapterList[i].m_isOpen = false;
			for (int j = 0; j < _chapterList[i].m_starCanreward.Count; j++)
			{
				_chapterList[i].m_starCanreward[j] = 0;
			}
		}
		foreach (int key in _arrange_levelList.Keys)
		{
			foreach (int j in _arrange_levelList[key].Keys)
			{
				_arrange_levelList[key][j].m_isOpen = false;
				_arrange_levelList[key][j].m_isCanFight = false;
				_arrange_levelList[key][j].m_curRemainTime = 0;
				_arrange_levelList[key][j].m_buySaoTime = 0;
				_arrange_levelList[key][j].m_delayType = 0;
				// Resets indices 0 to 2 of m_condition_finish, so each level needs at least three
				// condition flags or the indexer throws.
				for (int i = 0; i < 3; i++)
				{
					_arrange_levelList[key][j].m_condition_finish[i] = false;
				}
				_arrange_levelList[key][j].m_getStar = false;
			}
		}
	}

	//查找所有需要在主界面登陆时弹出提示的章节
	public void InitLoginLockChapterList()
	{
		// Rebuilds the list from scratch on each call. It needs the open flags from saveNetData,
		// since it reads stage 1 difficulty 1 of every chapter.
		m_loginLoskChapterList.Clear();
		int level = GameRoot.GetGameSystem<CAccMgr>().Level;
		for (int i = 0; i < _chapterList.Count; i++)
		{
			// Grouped map for chapter i + 1, stage 1. The [1] below is difficulty 1, so every
			// chapter must have that entry.
			Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(i + 1, 1);
	
			// 普通章节
			if (i > 0 && (_chapterList[i].m_limitLevel > level || !levelDataList[1].m_isOpen || !CheckLevelReachOpenLevel(levelDataList[1].m_ID)))
			{
                // A chapter after the first is listed when its level is unmet, its first level is
                // not open, or that level's unlock level is unmet. It is skipped if its
                // PlayerPrefs flag is 1, e.g. chapter 3 at account level 20 with m_limitLevel 25
                // gets entry (1, 3) unless the flag is stored.
                if (!IsShowLockChapterAnima(i + 1))
                {
                    m_loginLoskChapterList.Add(new CFuBenLock(1, i + 1));
                }
			}
			// 修罗
			if (_chapterList[i].m_suraLimitLevel > level)
			{
				// The difficulty-4 entry depends only on the level requirement and has no
				// PlayerPrefs check.
				m_loginLoskChapterList.Add(new CFuBenLock(2, i + 1));
            }
		}
	}

    bool IsShowLockChapterAnima(int chapterIndex)
    {
        // Per-account flag stored under a key linked from the UID, a fixed text and the chapter
        // index. 1 means the flag was saved, and an absent key reads as 0.
        return PlayerPrefs.GetInt(TortaDorString.LinkString(CAccMgr.Instance.UID, "chapterLockAmima", chapterIndex), 0) == 1;
    }

    void SaveShowLockChapterAnima(int chapterIndex)
    {
        PlayerPrefs.SetInt(TortaDorString.LinkString(CAccMgr.Instance.UID, "chapterLockAmima", chapterIndex), 1);
    }

	//检测并去掉旧的解锁表中对应的解锁内容 fubenType:1普通副本 2修罗
	public bool CheckLoginLockChapterList(int fubenType, int chapterIndex)
	{
		// Only type 1 can succeed. For any other type openNewChapter stays false and the method
		// returns false.
		int level = GameRoot.GetGameSystem<CAccMgr>().Level;
		bool openNewChapter = false;
        if (fubenType == 1)
        {//普通副本
            Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(chapterIndex, 1);
            // A normal chapter counts as newly opened when the account meets its level, its first
            // level is not open yet, and that level is fightable.
            if (_chapterList[chapterIndex - 1].m_limitLevel <= level && !levelDataList[1].m_isOpen && CheckLevelCanFightByID(levelDataList[1].m_ID))
            {
                openNewChapter = true;
            }
		}
		if (openNewChapter)
		{
			for (int i = 0; i < m_loginLoskChapterList.Count; i++)
			{
				if (m_loginLoskChapterList[i].m_type == fubenType && m_loginLoskChapterList[i].m_chapter == chapterIndex)
				{
                    // The flag is stored before the entry is removed, so later
                    // InitLoginLockChapterList calls skip this chapter.
                    SaveShowLockChapterAnima(chapterIndex);
					m_loginLoskChapterList.RemoveAt(i);
					return true;
				}
			}
		}
		return false;
	}

	//读取章节关卡静态数据
	public void ReadStaticData()
	{
		ResourceSys mResource = GameRoot.GetGameSystem<ResourceSys>();
		var chapterDatas = mResource.GetTable<ResChapterList>();
		var mapDatas = mResource.GetTable<ResMapList>();
		var vipDatas = mResource.GetTable<ResVIPList>();

		// All lists are cleared first, so a repeated call does not keep rows from an earlier one.
		_chapterList.Clear();
		_levelList.Clear();
		_id_levelList.Clear();
		_sury_levelList.Clear();

		foreach (var item in chapterDatas)
		{
			CFuBenChapter chapterInfo = new CFuBenChapter((chapter)item.Value);
			_chapterList.Add(chapterInfo);
		}

		foreach (var item in mapDatas)
		{
			CFuBenLevel levelInfo = new CFuBenLevel((map)item.Value);
			// Add throws on a duplicate level ID.
			_id_levelList.Add(levelInfo.m_ID, levelInfo);
			_levelList.Add(levelInfo);
			// Difficulty-4 levels also go into _sury_levelList in iteration order, which becomes
			// the chain order used by the unlock code.
			if (levelInfo.m_difficult == 4)
			{
				_sury_levelList.Add(levelInfo);
			}
		}

		foreach (var item in vipDatas)
		{
			VIP vipData = (VIP)item.Value;
			
			// The == 0 test keeps the first matching row, so later rows with the flag do not
			// overwrite it.
			if (vipData.onetimeslocked == 1 && m_openOneTimeSaoDangVipLevel == 0)
			{
				m_openOneTimeSaoDangVipLevel = vipData.ID;
			}
			if (vipData.tentimeslocked == 1 && m_openTenTimeSaoDangVipLevel == 0)
			{
				m_openTenTimeSaoDangVipLevel = vipData.ID;
			}
		}

		// The map and chapter tables are released after use. Later lookups go only through the
		// lists built here.
		mResource.RemoveTable<ResMapList>();
		mResource.RemoveTable<ResChapterList>();
	}

	// 数据经过整理后存储，键值的组成如下：
	public void ArrangeLevelData()
	{
		// Groups adjacent rows of the same stage into one difficulty map. The inner loop peeks at
		// the next row up to three times, so at most four rows join one group, and it relies on a
		// stage's rows being next to each other in the list.
		_arrange_levelList.Clear();
		for (int i = 0; i < _levelList.Count; i++)
		{
			Dictionary<int, CFuBenLevel> diffcultLevelList = new Dictionary<int, CFuBenLevel>();
			int diffcult = _levelList[i].m_difficult;
			diffcultLevelList.Add(diffcult, _levelList[i]);
			for (int j = 0; j < 3; j++)
			{
				// After i++ the index points at the last row taken, so the outer loop's i++ starts
				// the next group. A row whose difficulty is already present is passed over and not
				// added.
				if (i + 1 < _levelList.Count && diffcultLevelList[diffcult].m_stage == _levelList[i + 1].m_stage)
				{
					i++;
					if (!diffcultLevelList.ContainsKey(_levelList[i].m_difficult))
					{
						diffcultLevelList.Add(_levelList[i].m_difficult, _levelList[i]);	
					}
				}
			}
			// The key is (chapterId % 100) * 100 + stage, e.g. chapterId 102 with stage 5 gives
			// 205. Add throws if that key already exists.
			_arrange_levelList.Add((_levelList[i].m_chapterId % 100) * keyNum + _levelList[i].m_stage, diffcultLevelList);
		}
		// From here on, levels are reached only through _arrange_levelList and _id_levelList.
		_levelList.Clear();
	}

	//获取网络数据并保存
	public void saveNetData(SCPworldDataRsp msgData)
	{
		// Chapter and level fields are written first. checkStageIsCanFight then derives the
		// fightable levels from them, and the login lock list is built last from both.
		m_shuraBuyTimes = msgData.shura_buy_times;
		m_shuraUsedTimes = msgData.shura_used_times;
		m_shuraHasTimes = SHRUA_BASE_TIME + m_shuraBuyTimes - m_shuraUsedTimes;
		//刷新副本静态数据
		for (int i = 0; i < msgData.pworld.Count; i++)
		{
			PworldData pworldData = msgData.pworld[i];
			// % 100 gives the 1-based chapter index used in keys, e.g. 103 gives 3.
			int chapterIndex = pworldData.chapterID%100;
			updateChaterDataFromNet(chapterIndex, pworldData.badge);
			updateLevelDataFromNet(chapterIndex, pworldData.maps);
		}

		// 必须先刷新章节和关卡信息再次检测能满足条件的副本
		checkStageIsCanFight();

		// Appends to the stored list. Only ResetFuBenPara clears it.
		saveHideMonsterAppearTime(msgData.hideMonster);

		savePowerInfo(msgData.power);

		if (!m_isChapterNetTest)
		{
			InitLoginLockChapterList();
			m_isChapterNetTest = true;
		}

		// When the 3D main city window opens, this handler triggers the CompleteLevel guide if
		// that guide still needs it.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.OpenedMainCity3DWindow, (EEventType eventId, object p1, object p2) =>
			{
				if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.CompleteLevel))
				{
					NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.CompleteLevel);
				}
			});
	}

	// 存储体力信息
	public void savePowerInfo(Power powerInfo)
	{
		// Copies the fields into the existing m_powerInfo instead of replacing it, so references
		// returned by getPowerInfo see the new values.
		m_powerInfo.nexttime = powerInfo.nexttime;
		m_powerInfo.num = powerInfo.num;
		m_powerInfo.maxNum = powerInfo.maxNum;
		m_powerInfo.times = powerInfo.maxNum;
		m_powerInfo.fall_times = powerInfo.fall_times;
        // fall_times goes to CLevelLeftSys only when that system's instance exists.
        if (CLevelLeftSys.Instance != null)
            CLevelLeftSys.Instance.BUY_TIME = powerInfo.fall_times;
		PhysicalPower.CreateInstance().LoadDate(powerInfo);
	}

	// 存储隐藏怪出现时间信息
	public void saveHideMonsterAppearTime(List<CSHideMonster> monsterTimeInfo)
	{
		// Adds every entry to m_hideMonAppearTimeList without clearing it first.
		for (int i = 0; i < monsterTimeInfo.Count; i++)
		{
			m_hideMonAppearTimeList.Add(monsterTimeInfo[i]);
		}
	}

	public Power getPowerInfo()
	{
		return m_powerInfo;
	}

	public List<CSHideMonster> getHideMonsterAppearTimeInfo()
	{
		return m_hideMonAppearTimeList;
	}
	// 刷新章节网络数据 
	public void updateChaterDataFromNet(int chapterIndex, List<Badge> badgeList)
	{
		// Badge typeID is 1-based, so typeID 2 writes m_starCanreward[1]. A badge whose chapter or
		// typeID lies past the lists is ignored.
		for (int i = 0; i < badgeList.Count; i++)
		{
			Badge badgeData = badgeList[i];
			if ((chapterIndex - 1 < _chapterList.Count && badgeData.typeID <= _chapterList[chapterIndex - 1].m_starCanreward.Count))
			{
				_chapterList[chapterIndex - 1].m_starCanreward[badgeData.typeID - 1] = badgeData.status;
			}
							
		}
	}

	// 刷新关卡网络数据
	public void updateLevelDataFromNet(int chapterIndex, List<Map> levelList)
	{
		for (int i = 0; i < levelList.Count; i++)
		{
			Map levelData = levelList[i];

			// The level is found by ID, but its key uses the message's chapter index with the
			// level's stage, so the two must refer to the same chapter or the key lookup throws.
			CFuBenLevel orgLevelInfo = getLevelDataById(levelData.mapID);
			if (orgLevelInfo != null)
			{
				int keyIndex = chapterIndex * keyNum + orgLevelInfo.m_stage;
				for (int j = 0; j < _arrange_levelList[keyIndex].Count; j++)
				{
					if (_arrange_levelList[keyIndex].ContainsKey(orgLevelInfo.m_difficult))
					{
						if (_arrange_levelList[keyIndex][orgLevelInfo.m_difficult].m_ID == levelData.mapID)
						{
							_arrange_levelList[keyIndex][orgLevelInfo.m_difficult].m_isOpen = IntToBool(levelData.status);
							// Remaining count is the table count minus the server's time value,
							// e.g. 5 - 2 = 3.
							_arrange_levelList[keyIndex][orgLevelInfo.m_difficult].m_curRemainTime = _arrange_levelList[keyIndex][orgLevelInfo.m_difficult].m_time - levelData.time;
							_arrange_levelList[keyIndex][orgLevelInfo.m_difficult].m_buySaoTime = levelData.buytimes;
							// Server star entry k is copied to condition flag k.
							for (int k = 0; k < levelData.star.Count; k++)
							{
								_arrange_levelList[keyIndex][orgLevelInfo.m_difficult].m_condition_finish[k] = IntToBool(levelData.star[k].status);
							}

							// m_getStar becomes true only when every condition flag is set, and a
							// level with no conditions gets true.
							bool isGetStar = true;
							for (int k = 0; k < _arrange_levelList[keyIndex][orgLevelInfo.m_difficult].m_levelCondition.Count; k++)
							{
								isGetStar = isGetStar && _arrange_levelList[keyIndex][orgLevelInfo.m_difficult].m_condition_finish[k];
							}
							_arrange_levelList[keyIndex][orgLevelInfo.m_difficult].m_getStar = isGetStar;
						}
					}
				}
			}
		}
	}

	//检测当前关卡是否可以选择挑战 主要用于完成关卡后 检测挑战难度和下一关
	public void checkStageIsCanFight()
	{
		// Walks every chapter and stage. A level is reconsidered whenever CheckLevelCanFightByID
		// says no, which covers both an unset flag and an unmet unlock level.
		for (int i = 1; i <= _chapterList.Count; i++)
		{
			for (int j = 1; j <= _chapterList[i - 1].m_mapNum; j++)
			{
				int keyIndex = i * keyNum + j;
				if (_arrange_levelList.ContainsKey(keyIndex))
				{
					//检测所有难度的关卡能否挑战
					foreach (CFuBenLevel levelInfo in _arrange_levelList[keyIndex].Values)
					{
						if (!CheckLevelCanFightByID(levelInfo.m_ID))
						{
							// In chapter 1 stage 1, difficulties 1 and 4 become fightable at once.
							// Difficulties 2 and 3 take the open flag of the difficulty one below.
							if (i == 1 && j == 1)
							{
								if (levelInfo.m_difficult == 1)
								{
									_arrange_levelList[keyIndex][levelInfo.m_difficult].m_isCanFight = true;
								}
								else if (levelInfo.m_difficult == 4)
								{
									if ( _arrange_levelList[keyIndex].ContainsKey(levelInfo.m_difficult) )
									{
										_arrange_levelList[keyIndex][levelInfo.m_difficult].m_isCanFight = true;
									}							
								}
								else
								{
									_arrange_levelList[keyIndex][levelInfo.m_difficult].m_isCanFight = _arrange_levelList[keyIndex][levelInfo.m_difficult - 1].m_isOpen;
								}
							}
							else
							{
								if (levelInfo.m_difficult == 1)
								{
									//当难度为1时比较特殊，需要从上一章或者上一关来获取是否开启的状态
									if (checkLastStageIsOpen(i, _arrange_levelList[keyIndex][levelInfo.m_difficult]))
									{
										_arrange_levelList[keyIndex][levelInfo.m_difficult].m_isCanFight = true;
									}
								}
								else if (levelInfo.m_difficult == 4)
								{
									// Difficulty 4 follows _sury_levelList order. The ii == 0 pass
									// sets the flag to true first, and a later match overwrites it
									// with the previous chain entry's open flag. For a chain [A,
									// B, C], C becomes fightable once B is open.
									for (int ii = 0; ii < _sury_levelList.Count; ii++)
									{
										if (ii == 0)
										{
											_arrange_levelList[keyIndex][levelInfo.m_difficult].m_isCanFight = true;
										}
										else
										{
											if(levelInfo.m_ID == _sury_levelList[ii].m_ID)
											{
												int lastKeyIndex = (_sury_levelList[ii-1].m_chapterId % 100) * keyNum + _sury_levelList[ii-1].m_stage;
												_arrange_levelList[keyIndex][levelInfo.m_difficult].m_isCanFight = _arrange_levelList[lastKeyIndex][(levelInfo.m_difficult)].m_isOpen;
											}
										}
									}
									
								}
								else
								{
									// Difficulties 2 and 3 need the difficulty below on the same
									// stage to be open, e.g. stage 4 difficulty 3 follows stage 4
									// difficulty 2.
									_arrange_levelList[keyIndex][levelInfo.m_difficult].m_isCanFight = _arrange_levelList[keyIndex][levelInfo.m_difficult - 1].m_isOpen;
								}
							}
						}
					}
				}
			}
		}
	}
	//检测上一关内容是否开启或者上一章节最后一关内容
	public bool checkLastStageIsOpen(int chapterIndex, CFuBenLevel levelInfo)
	{
		// Reports whether the level before this one, at the same difficulty, is open. For stage 1
		// that is the last stage of the previous chapter, e.g. chapter 3 reads key 200 + m_mapNum
		// of chapter 2. Chapter 1 stage 1 has no predecessor and returns false.
		if (levelInfo.m_stage == 1)
		{
			if (chapterIndex <= 1)
			{
				return false;
			}
			CFuBenChapter chapterInfo = getChapterDataById(chapterIndex - 1);
			int keyIndex = (chapterIndex - 1) * keyNum + chapterInfo.m_mapNum;
			return _arrange_levelList[keyIndex][(levelInfo.m_difficult)].m_isOpen;
		}
		else
		{
			return _arrange_levelList[chapterIndex * keyNum + levelInfo.m_stage - 1][levelInfo.m_difficult].m_isOpen;
		}
	}

	//检测上一关内容是否能采战
	public bool checkLastStageIsCanFight(int chapterIndex, CFuBenLevel levelInfo)
	{
		// Applies the same predecessor rule, but through checkLevelCanFightByLevelId, which adds
		// the level checks. Difficulty 4 uses the previous chain entry. The first chain entry and
		// difficulties 2 and 3 return false.
		if (levelInfo.m_difficult == 1)
		{
			if (levelInfo.m_stage == 1)
			{
				if (chapterIndex <= 1)
				{
					return false;
				}
				CFuBenChapter chapterInfo = getChapterDataById(chapterIndex - 1);
				int keyIndex = (chapterIndex - 1) * keyNum + chapterInfo.m_mapNum;
				return checkLevelCanFightByLevelId(_arrange_levelList[keyIndex][(levelInfo.m_difficult)].m_ID);
			}
			else
			{
				return checkLevelCanFightByLevelId(_arrange_levelList[chapterIndex * keyNum + levelInfo.m_stage - 1][levelInfo.m_difficult].m_ID);
			}
		}
		else if (levelInfo.m_difficult == 4)
		{
			//修罗难度要单独处理
			for (int i = 0; i < _sury_levelList.Count; i++)
			{
				if (i != 0)
				{
					if (levelInfo.m_ID == _sury_levelList[i].m_ID)
					{
						int lastKeyIndex = (_sury_levelList[i - 1].m_chapterId % 100) * keyNum + _sury_levelList[i - 1].m_stage;
						return checkLevelCanFightByLevelId(_arrange_levelList[lastKeyIndex][(levelInfo.m_difficult)].m_ID);

					}
				}
			}
		}
		return false;
	}

	public bool IntToBool(int iNum)
	{
		// Any non-zero value, negative included, gives true.
		if (iNum == 0)
			return false;
		else
			return true;
	}

	public Dictionary<int, CFuBenLevel> getLevelDataByStage(int chapterIndex, int stage)
	{
		// The indexer throws KeyNotFoundException for a missing chapter or stage. The
		// three-argument overload returns null instead.
		return _arrange_levelList[chapterIndex * keyNum + stage];
	}

	public CFuBenLevel getLevelDataByStage(int chapterIndex, int stage, int diffcult)
	{
		// Key example: chapter 2 stage 7 gives 207. A null return means either the stage or the
		// difficulty is absent.
		int key = chapterIndex * keyNum + stage;
		if (_arrange_levelList.ContainsKey(key))
		{
			Dictionary<int, CFuBenLevel> levelList = _arrange_levelList[key];
			if (levelList.ContainsKey(diffcult))
			{
				return levelList[diffcult];
			}
			else
				return null;
		}
		else
			return null;
	}

	public bool checkLevelCanFightByLevelId(int levelId)
	{
		// The level must exist, since its fields are read directly. It is fightable when the flag
		// is set, the account reaches the chapter's m_limitLevel (or m_suraLimitLevel for
		// difficulty 4), and the stage unlock level is met.
		CFuBenLevel levelInfo = getLevelDataById(levelId);
		CFuBenChapter chapterInfo = getChapterDataById(levelInfo.m_chapterId % 100);
		if (chapterInfo == null)
		{
			return false;
		}
		// Goes through the grouped map, which yields the same object as levelInfo.
		CFuBenLevel lastLevelInfo = getLevelDataByStage(levelInfo.m_chapterId % 100, levelInfo.m_stage, levelInfo.m_difficult);
		bool tmp = false;
		if (lastLevelInfo.m_difficult < 4)
		{
			tmp = (CAccMgr.Instance.Level >= chapterInfo.m_limitLevel);
		}
		else
		{
			tmp = (CAccMgr.Instance.Level >= chapterInfo.m_suraLimitLevel);
		}
		if (lastLevelInfo.m_isCanFight && tmp
            && CheckLevelReachOpenLevel(levelId))
		{
			return true;
		}
		return false;
	}
	//根据副本ID返回地图信息
	public CFuBenLevel getLevelDataById(int levelId)
	{
		// Returns null for an unknown ID instead of throwing.
		if (!_id_levelList.ContainsKey(levelId))
		{
			return null;
		}
		else
		{
			return _id_levelList[levelId];
		}
	}

	/// <summary>
	/// A path window's buttons stand only for the levels with data, in the list's order: the index in levelIds of the
	/// button's level, or int.MaxValue when no level stands at that button.
	/// </summary>
	public int GetPathLevelIndex(List<int> levelIds, int buttonIndex)
	{
		// Example: ids [5, 9, 7] where 9 has no data, and buttonIndex 1, returns 2, since button 0
		// is id 5 and button 1 is id 7.
		for (int i = 0; levelIds != null && i < levelIds.Count; i++)
		{
			if (getLevelDataById(levelIds[i]) != null)
			{
				if (buttonIndex == 0)
					return i;
				buttonIndex--;
			}
		}
		return int.MaxValue;
	}

	//根据副本ID返回章节信息
	public CFuBenChapter getChapterDataById(int chapterIndex)
	{
		// Takes a 1-based index. Only indexes above the count return null.
		if (chapterIndex > _chapterList.Count)
		{
			return null;
		}
		else
		{
			return _chapterList[chapterIndex - 1];
		}
	}

	//获取当前副本挑战关卡ID
	public int getCurFightLevelId()
	{
		// The current selection builds the key. Throws if that stage or difficulty does not exist.
		return _arrange_levelList[m_selectChaperIndex * keyNum + m_selectLevelIndex][m_selectDiffcult].m_ID;
	}

	//从静态数据获取每章能获得星星总数
	public List<int> getTotalStarList(int chapterIndex)
	{
		// Four slots, one per difficulty. Slot d - 1 counts the stages of the chapter that have a
		// difficulty-d level, e.g. three stages with difficulties 1 and 2, one of them also with
		// 4, give [3, 3, 0, 1].
		List<int> starList = new List<int>();
		starList.Add(0);
		starList.Add(0);
		starList.Add(0);
		starList.Add(0);

		int keyIndex = chapterIndex * keyNum;
		for (int i = 1; i <= _chapterList[chapterIndex-1].m_mapNum; i++)
		{
			// Every stage key from 1 to m_mapNum must exist in the grouped map.
			foreach (int diff in _arrange_levelList[keyIndex + i].Keys)
			{
				starList[_arrange_levelList[keyIndex + i][diff].m_difficult - 1] += 1;
			}
		}
		return starList;
	}

	//从中实时统计当前已获得的星星数
	public List<int> getCurStarList(int chapterIndex)
	{
		// Same layout as getTotalStarList, but it counts only levels whose m_getStar is set,
		// meaning all of their conditions are met.
		List<int> starList = new List<int>();
		starList.Add(0);
		starList.Add(0);
		starList.Add(0);
		starList.Add(0);

		int keyIndex = chapterIndex * keyNum;
		for (int i = 1; i <= _chapterList[chapterIndex - 1].m_mapNum; i++)
		{
			foreach (int diff in _arrange_levelList[keyIndex + i].Keys)
			{
				if (_arrange_levelList[keyIndex + i][diff].m_getStar)
				{
					starList[_arrange_levelList[keyIndex + i][diff].m_difficult - 1] += 1;
				}
			}
		}
		return starList;
	}
	
	//检测所有章节(普通 挑战)和难度的星星统计
	public bool isCanOpenBox()
	{
		// True when some chapter has an unclaimed slot (0) for a difficulty whose every level is
		// starred. A difficulty with no levels compares 0 with 0 and so counts as complete.
		for (int c = 0; c < _chapterList.Count; c++)
		{
			if (_chapterList[c] != null)
			{
				List<int> TotalStarList = getTotalStarList(c + 1);
				List<int> CurStarList = getCurStarList(c + 1);

				for (int i = 0; i < 4; i++)
				{
					if (_chapterList[c].m_starCanreward[i] == 0 && CurStarList[i] == TotalStarList[i])
						return true;
				}
			}
		}
		return false;
	}

	//从关卡信息中获取已获得三星的总数
	public int getCurStarNumOfLevel(int chapterIndex, int levelStage, int fubenType)
	{
		// Counts finished conditions on one stage. Type 1 sums difficulties 1 to 3 and any other
		// type sums difficulty 4, e.g. difficulties 1 and 2 with 3 and 1 done give 4.
		int sum = 0;
		int key = chapterIndex * keyNum + levelStage;

		foreach (int diff in _arrange_levelList[key].Keys)
		{
			if (fubenType == 1)		//普通三难度
			{
				if (diff <= 3)
				{
					for (int i = 0; i < _arrange_levelList[key][diff].m_levelCondition.Count; i++)
					{
						if (_arrange_levelList[key][diff].m_condition_finish[i] == true)
							sum++;
					}
				}
			}
			else	//修罗难度
			{
				if (diff == 4)
				{
					for (int i = 0; i < _arrange_levelList[key][diff].m_levelCondition.Count; i++)
					{
						if (_arrange_levelList[key][diff].m_condition_finish[i] == true)
							sum++;
					}
				}
			}
		}
		return sum;
	}

	//从关卡信息中获取总星星的总数
	public int getTotalStarNumOfLevel(int chapterIndex, int levelStage, int fubenType)
	{
		// Adds 3 for each difficulty present without reading the condition count, so a stage with
		// difficulties 1 to 3 gives 9 for type 1.
		int sum = 0;
		int key = chapterIndex * keyNum + levelStage;
		foreach (int diff in _arrange_levelList[key].Keys)
		{
			if (fubenType == 1)		//普通三难度
			{
				if (diff <= 3)
				{
					sum += 3;
				}
			}
			else	//修罗难度
			{
				if (diff == 4)
				{
					sum += 3;
				}
			}
		}
		return sum;
	}

	//获取章节中三星数总和
	public int getCurStarNum(int chapterIndex, int fubenType)
	{
		// Sums the per-stage counts over stages 1 to m_mapNum of the chapter.
		int sum = 0;

		for (int i = 1; i <= _chapterList[chapterIndex - 1].m_mapNum; i++)
		{
			sum += getCurStarNumOfLevel(chapterIndex, i, fubenType);
		}
		return sum;
	}

	//得到关卡总星星数
	public int getTotalStarNum(int chapterIndex, int fubenType)
	{
		int sum = 0;
		for (int i = 1; i <= _chapterList[chapterIndex - 1].m_mapNum; i++)
		{
			sum += getTotalStarNumOfLevel(chapterIndex, i, fubenType);
		}
		return sum;
	}
	// 关卡内状态刷新
	public void UpdateLevelStatus(CLevelStatusData statusData)
	{
		// Applies a result only when its ID matches the selected level. Any other result changes
		// nothing.
		int keyIndex = m_selectChaperIndex * keyNum + m_selectLevelIndex;
		bool tmp = true;
		bool stageStarNumChange = false;
		if (_arrange_levelList[keyIndex][m_selectDiffcult].m_ID == statusData.m_ID)
		{
			// A condition flag only goes from false to true here. A flag that is already set is
			// not cleared by a later result.
			for (int j = 0; j < 3; j++)
			{
				if (!_arrange_levelList[keyIndex][m_selectDiffcult].m_condition_finish[j])
				{
					_arrange_levelList[keyIndex][m_selectDiffcult].m_condition_finish[j] = statusData.m_condition_finish[j];
					if (statusData.m_condition_finish[j])
					{
						stageStarNumChange = true;
					}
				}
				// tmp ends true only if all three flags are set after the merge.
				tmp = tmp && _arrange_levelList[keyIndex][m_selectDiffcult].m_condition_finish[j];
				if (statusData.m_condition_finish[j] && statusData.m_condition_finish[j] != _arrange_levelList[keyIndex][m_selectDiffcult].m_condition_finish[j])
                {//获取一个成就
                    stageStarNumChange = true;
                }
			}
			// The ObtainStar guide fires when a new condition was gained and that guide still
			// needs to be triggered.
			if (stageStarNumChange && NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainStar))
            {
                getCurStarNum(m_selectChaperIndex, m_selectDiffcult < 4 ? 1 : 2);
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainStar);
            }

            _arrange_levelList[keyIndex][m_selectDiffcult].m_getStar = tmp;
			_arrange_levelList[keyIndex][m_selectDiffcult].m_isOpen = statusData.m_isOpen;

			//检测是否开放下一个挑战关卡
			//　只有第一次开启挑战关卡时 需要检测开启下一个难度关卡
			if (statusData.m_isOpen)
			{
				// Difficulty 4 unlocks the next entry in the chain. The last chain entry unlocks
				// nothing.
				if (m_selectDiffcult == 4)
				{
					for (int i = 0; i < _sury_levelList.Count; i++)
					{
						if (_arrange_levelList[keyIndex][(m_selectDiffcult)].m_ID == _sury_levelList[i].m_ID)
						{
							if (i != _sury_levelList.Count - 1)
							{
								int keyTmp = (_sury_levelList[i + 1].m_chapterId % 100) * keyNum + _sury_levelList[i + 1].m_stage;
								_arrange_levelList[keyTmp][m_selectDiffcult].m_isCanFight = true;
							}
						}

					}
				}
				else
				{
					// Difficulty 1 unlocks the next stage, or stage 1 of the next chapter after
					// the last stage, e.g. finishing stage 10 of a ten-stage chapter 2 unlocks key
					// 301.
					if (m_selectDiffcult == 1)
					{
						if (_arrange_levelList[keyIndex][m_selectDiffcult].m_stage < _chapterList[m_selectChaperIndex - 1].m_mapNum)
						{
							_arrange_levelList[keyIndex + 1][(m_selectDiffcult)].m_isCanFight = true;
						}
						else
						{
							if (m_selectChaperIndex + 1 <= _chapterList.Count)
							{
								int keyTmp = (m_selectChaperIndex + 1) * keyNum + 1;
								_arrange_levelList[keyTmp][(m_selectDiffcult)].m_isCanFight = true;
							}
						}
					}
					// Difficulties 1 and 2 also unlock the next difficulty on the same stage, if
					// that stage has it.
					if (m_selectDiffcult < 3)
					{
						if (_arrange_levelList[keyIndex].ContainsKey(m_selectDiffcult + 1))
						{
							_arrange_levelList[keyIndex][(m_selectDiffcult + 1)].m_isCanFight = true;
						}
					}
				}

			}
		}
		
	}

	public void Release()
	{
		// Releases the static lists and maps. _sury_levelList is left as it is.
		base.Release();

		_chapterList.Clear();
		_levelList.Clear();
		_arrange_levelList.Clear();
		_id_levelList.Clear();
	}
	//设置保存宝箱打开章节
	public void setSelectedLevel(int chapterIndex, int levelIndex)
	{
		m_selectChaperIndex = chapterIndex;
		m_selectLevelIndex = levelIndex;
	}
	public int getSelectedLevel()
	{
		return m_selectLevelIndex;
	}
	public int getSelectedChapter()
	{
		return m_selectChaperIndex;
	}

	public int getSelectedFBType()
	{
		return m_curFuBenType;
	}

	public void setSelectedFBType(int type)
	{
		m_curFuBenType = type;
	}

	public int getChapterNum()
	{
		return _chapterList.Count;
	}

	public int getSelectDiffcult()
	{
		return m_selectDiffcult;
	}

	public void setSelectDiffcult(int diff)
	{
		m_selectDiffcult = diff;
	}

	public void setRandomSeed(List<int> seed)
	{
		m_randSeed = seed;
	}
	public List<int> getRandomSeed()
	{
		return m_randSeed;
	}

	//领取宝箱之后，章节表中相应难度增加已领取标识
	//diffcult从1开始
	public void updateChapterRewardStatus(int chapterIndex, int diffcult)
	{
		// Marks the slot as claimed. diffcult 1 to 4 maps to slots 0 to 3.
		_chapterList[chapterIndex - 1].m_starCanreward[diffcult - 1] = 1;
	}
	public bool getChapterRewardStatus(int chapterIndex, int index)
	{
		return _chapterList[chapterIndex - 1].m_starCanreward[index - 1] == 1;
	}
	public bool getAllChapterIsHaveReward()
	{
		// True if any reward slot in any chapter is marked claimed.
		for (int i = 0; i < _chapterList.Count; i++)
		{
			for (int j = 0; j < _chapterList[i].m_starCanreward.Count; j++)
			{
				if (_chapterList[i].m_starCanreward[j] == 1)
				{
					return true;
				}
			}
		}
		return false;
	}
	//修罗扫荡剩余次数--
	public void subSDRemainTime(int times)
	{
		// Keeps m_shuraHasTimes equal to base + bought - used, e.g. using 2 adds 2 to used and
		// takes 2 from the remaining count.
		m_shuraUsedTimes += times;
		m_shuraHasTimes -= times;
	}
	//修罗扫荡剩余次数++
	public void addSDRemainTime(int times)
	{
		// Buying raises the bought count and the remaining count by the same amount.
		m_shuraBuyTimes += times;
		m_shuraHasTimes += times;
	}
	public CFuBenLevel getNextLevelData()
	{
		// Looks only inside the selected chapter, so the last stage returns null. Only the next
		// stage's level of the selected difficulty counts, and only when it is fightable.
		// Difficulty 1 returns at once, and difficulty 4 must also be in _sury_levelList.
		CFuBenLevel levelData = null;
		int chapterIndex = m_selectChaperIndex;
		int stage = m_selectLevelIndex;

		if (stage < _chapterList[chapterIndex - 1].m_mapNum)
		{
			int keyTmp = (chapterIndex) * keyNum + (stage + 1);
			if (_arrange_levelList.ContainsKey(keyTmp))
			{
				foreach (CFuBenLevel levelTmp in _arrange_levelList[keyTmp].Values)
				{
					if (levelTmp.m_difficult == m_selectDiffcult)
					{
						if (this.CheckLevelCanFightByID(levelTmp.m_ID))
						{
							//如果是第一个难度的关卡，则直接设置为下一关卡
							if (levelTmp.m_difficult == 1)
							{
								levelData = _arrange_levelList[(keyTmp)][(levelTmp.m_difficult)];
								return levelData;
							}
							//如果是修罗难度，则要判断下一关的新开启的关卡是否符合要求(已打 开启 能打)
							else if (levelTmp.m_difficult == 4)
							{
								for (int i = 0; i < _sury_levelList.Count; i++)
								{
									if (levelTmp.m_ID == _sury_levelList[i].m_ID)
									{
										levelData = _arrange_levelList[(keyTmp)][(levelTmp.m_difficult)];
									}
								}
							}
							else
							{
								levelData = _arrange_levelList[(keyTmp)][(levelTmp.m_difficult)];
							}
						}
					}
				}
			}
			else
			{
				levelData = null;
			}
		}
		else
		{
			levelData = null;
		}
		return levelData;
	}

	public bool setNextLevel()
	{
        // On success the selection moves to the next stage and that level's difficulty, keeping
        // chapter and type. On false the selection stays as it was.
        Instance.getSelectedLevel();
        int chapterIndex = Instance.getSelectedChapter();
		int fubenType = Instance.getSelectedFBType();

        Instance.getSelectDiffcult();
		CFuBenLevel levelData = getNextLevelData();
		if (levelData == null)
		{
			return false;
		}
		else
		{
			setSelectedLevel(chapterIndex, levelData.m_stage);
			setSelectedFBType(fubenType);
			setSelectDiffcult(levelData.m_difficult);
			return true;
		}
	}

	public CFuBenLevel getSDLevelData()
	{
		// Returns the selected level itself. It throws if that key or difficulty is absent.
		return _arrange_levelList[m_selectChaperIndex * keyNum + m_selectLevelIndex][m_selectDiffcult];
	}

	public void addOpenLockAnimalLevelId()
	{
		// After difficulty 1 or 2, records the next difficulty's ID on the same stage when that
		// difficulty is not fightable yet.
		Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(m_selectChaperIndex, m_selectLevelIndex);
		if (m_selectDiffcult < 3 && levelDataList.ContainsKey(m_selectDiffcult + 1)
			&& !CheckLevelCanFightByID(levelDataList[m_selectDiffcult + 1].m_ID))
		{
			m_openLockLevelIdList.Add(levelDataList[m_selectDiffcult + 1].m_ID);
		}
	}

	public void removeOpenLockAnimalLevelId(int levelId)
	{
		m_openLockLevelIdList.Remove(levelId);
	}

	public List<int> getOpenLockAnimalLevelIdList()
	{
		return m_openLockLevelIdList;
	}

	public void addOpenLockAnimaChapterStage(bool isWin)
	{
		if (!isWin)
		{
			return;
		}
		// Finds which stage a win at the selected level opens, and records it as 1000 * chapter +
		// stage, e.g. 2005, only if that stage is not fightable yet. A loss records nothing.
		CFuBenChapter chapterData = getChapterDataById(m_selectChaperIndex);
		int oldc = 0;
		int olds = 0;
		if (m_selectDiffcult == 1)
        {
            // In the last chapter the final stage has no successor, so oldc stays 0 and nothing is
            // recorded. Difficulties 2 and 3 also leave it at 0.
            if (m_selectChaperIndex < _chapterList.Count)
			{
				if (m_selectLevelIndex < chapterData.m_mapNum)
				{
					oldc = m_selectChaperIndex;
					olds = m_selectLevelIndex + 1;
				}
				else
				{
					oldc = m_selectChaperIndex + 1;
					olds = 1;
				}
			}
            else if (m_selectLevelIndex < chapterData.m_mapNum)
            {
                oldc = m_selectChaperIndex;
                olds = m_selectLevelIndex + 1;
            }
        }
		else if (m_selectDiffcult == 4)
		{
			// Difficulty 4 takes the next chain entry, and only when that entry is not fightable
			// yet.
			int keyIndex = m_selectChaperIndex * keyNum + m_selectLevelIndex;
			for (int i = 0; i < _sury_levelList.Count; i++)
			{
				if (_arrange_levelList[keyIndex][m_selectDiffcult].m_ID == _sury_levelList[i].m_ID)
				{
					if (i != _sury_levelList.Count - 1)
					{
						int keyTmp = (_sury_levelList[i + 1].m_chapterId % 100) * keyNum + _sury_levelList[i + 1].m_stage;

						if (!CheckLevelCanFightByID(_arrange_levelList[keyTmp][m_selectDiffcult].m_ID))
						{
							oldc = _sury_levelList[i + 1].m_chapterId % 100;
							olds = _sury_levelList[i + 1].m_stage;
						}
					}
				}
			}
		}
		if (oldc != 0 && olds != 0)
		{
			Dictionary<int, CFuBenLevel> levelList = getLevelDataByStage(oldc, olds);
			if (!CheckLevelCanFightByID(levelList[m_selectDiffcult].m_ID))
			{
				m_openLockChapterStageList.Add(1000 * oldc + olds);
			}
		}
	}

	//setclient to flash from levelup
	public void addOpenLockAnimaChapterStageByLevelUp()
	{
		CFuBenChapter chapterData = getChapterDataById(m_selectChaperIndex);
		int oldc = 0;
		int olds = 0;
		// Scans chapters from last to first and stages upward, overwriting on each match, so the
		// result is the highest matching stage in the lowest matching chapter. A match is a
		// difficulty-1 level that is fightable, not open, and whose unlock level is met.
		if(m_curFuBenType == 1)
		{
			for (int j = _chapterList.Count - 1; j >= 0; j--)
			{
				if (_chapterList[j].m_limitLevel <= CAccMgr.Instance.Level)
				{
					for (int k = 1; k <= _chapterList[j].m_mapNum; k++)
					{
						Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(j + 1, k);
						if (levelDataList[1].m_isCanFight && !levelDataList[1].m_isOpen
							&& CheckLevelReachOpenLevel(levelDataList[1].m_ID))
						{
							oldc = j + 1;
							olds = levelDataList[1].m_stage;
						}
					}
				}
			}
		}
		else
		{
			// The difficulty-4 branch matches any fightable difficulty-4 level in chapters whose
			// m_suraLimitLevel is met, with the same last-match-wins order.
			for (int j = _chapterList.Count - 1; j >= 0; j--)
			{
				if (_chapterList[j].m_suraLimitLevel <= CAccMgr.Instance.Level)
				{
					for (int k = 1; k <= _chapterList[j].m_mapNum; k++)
					{
						Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(j + 1, k);
						foreach (var item in levelDataList)
						{
							if (item.Value.m_difficult == 4)
							{
								if (CheckLevelCanFightByID(item.Value.m_ID))
								{
									oldc = j + 1;
									olds = item.Value.m_stage;
								}
							}
						}
					}
				}
			}
		}

		// Uses the same 1000 * chapter + stage encoding. It checks the stage at the selected
		// difficulty, not at the difficulty that matched.
		if (oldc != 0 && olds != 0)
		{
			Dictionary<int, CFuBenLevel> levelList = getLevelDataByStage(oldc, olds);
			if (!CheckLevelCanFightByID(levelList[m_selectDiffcult].m_ID))
			{
				m_openLockChapterStageList.Add(1000 * oldc + olds);
			}
		}
	}
	public void removeOpenLockChapterStage(int key)
	{
		m_openLockChapterStageList.Remove(key);
	}
	public List<int> getOpenLockAnimalChapterStageList()
	{
		return m_openLockChapterStageList;
	}

	public CFuBenLevel getCurrentFightLevelData()
	{
		// Throws if the selected stage or difficulty is absent.
		return getLevelDataByStage(m_selectChaperIndex, m_selectLevelIndex)[m_selectDiffcult];
	}

	public bool CheckCurrentLevelIsCanAutoFight()
	{
		//只要等级满足 就可自动
		if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SemiAutomaticComba))
		{
			return true;
		}
		return false;
	}
	//检查当前副本是否开启
	public bool CheckCurrentLevelIsOpen()
	{
		return getLevelDataByStage(m_selectChaperIndex, m_selectLevelIndex)[m_selectDiffcult].m_isOpen;
	}

	public int GetSaoDangRewardTimes()
	{
		return m_rewardTimes;
	}

	public void saveSaoDangData(List<Sweep> sweepData, int rewardTimes = 1)
	{
		// Stores the passed list itself and clamps the multiplier, so 0 is kept as 1. Every drop,
		// and every hidden-monster item with a non-zero id, is added to the pack.
		m_saoDangDataList.Clear();
		m_saoDangDataList = sweepData;
		m_rewardTimes = rewardTimes < 1 ? 1 : rewardTimes;
		for (int i = 0; i < sweepData.Count; i++)
		{
			for (int j = 0; j < sweepData[i].dropItems.Count; j++)
			{
				PackSys.CreateInstance().AddItemById(sweepData[i].dropItems[j].id, sweepData[i].dropItems[j].num);
			}

			for (int k = 0; k < sweepData[i].hideMonsterItem.Count; k++)
			{
				for (int j = 0; j < sweepData[i].hideMonsterItem[k].items.Count; j++)
				{
					if (sweepData[i].hideMonsterItem[k].items[j].id != 0)
						PackSys.CreateInstance().AddItemById(sweepData[i].hideMonsterItem[k].items[j].id, sweepData[i].hideMonsterItem[k].items[j].num);
				}
			}
		}
	}
	public List<Sweep> getSaoDangData()
	{
		
		return m_saoDangDataList;
	}

	public void setCurSaoDangTimes(int times)
	{
		m_saoDangTimes = times;
	}
	public int getCurSaoDangTimes()
	{
		return m_saoDangTimes;
	}
	//设置挑战关卡 怪物信息（含怪物列表 等级）用于科技加成
	public void setSelectTeam(int selecTeam)
	{
		m_selectTeam = selecTeam;
	}

	public int getSelectTeam()
	{
		return m_selectTeam;
	}

	public void setMonsterList(Dictionary<int, int> monsterList)
	{
		// Copies the entries, so later changes to the caller's dictionary do not reach this one.
		m_curLevelMonsterList.Clear();
		foreach(var item in monsterList)
		{
			m_curLevelMonsterList.Add(item.Key, item.Value);
		}
	}

	public Dictionary<int, int> getMonsterList()
	{
		return m_curLevelMonsterList;
	}

	public void setSingleLevelReviveTime(int time = 2)
	{
		m_singleLevelReviveTime = time;
	}

	public int getSingleLevelReviveTime()
	{
		return m_singleLevelReviveTime;
	}

	public void subSingleLevelReviveTime(int time)
	{
		m_singleLevelReviveTime -= time;
	}

	public void setNeedSaoDangTicketWindow(bool index)
	{
		m_needSaodangTicketWindow = index;
	}

	public bool getNeedSaoDangTicketWindow()
	{
		return m_needSaodangTicketWindow;
	}

	public void updateBuyTimeOfSelectedLevel()
	{
		// Adds one bought sweep to the selected level.
		getLevelDataByStage(m_selectChaperIndex, m_selectLevelIndex)[m_selectDiffcult].m_buySaoTime ++;
	}
	public string getBossModelOfChapter(int chapterIndex)
	{
		CFuBenChapter chapterData = getChapterDataById(chapterIndex);
		// Returns the boss icon of the difficulty-1 level on the chapter's last stage.
		return getLevelDataByStage(chapterIndex, chapterData.m_mapNum)[1].m_bossIcon;
	}

	// 检测某一章的某一难度是否已打通
	public bool CheckChapterLvHasThrough(int chapterIndex, int difficultyLv)
	{
		// Stages without that difficulty are skipped, so a chapter where no stage has it counts as
		// cleared.
		CFuBenChapter chapterData = getChapterDataById(chapterIndex);
		for (int stageIndex = 1; stageIndex <= chapterData.m_mapNum; stageIndex++)
		{
			Dictionary<int, CFuBenLevel> levelDataDic = getLevelDataByStage(chapterIndex, stageIndex);
			if (levelDataDic.ContainsKey(difficultyLv) && !levelDataDic[difficultyLv].m_isOpen)
			{
				return false;
			}
		}
		return true;
	}

	
	public int findMaxChapterIndexOfCustom()
	{
        // When assets are not ready only chapters 1 and 2 are searched. The scan goes downward
        // from the highest chapter and returns the first one whose level requirement is met and
        // that has a fightable difficulty 1 to 3 level. It returns 1 when none qualifies.
        int maxChapter = _chapterList.Count;
        if (!DownLoadSys.Instance.CheckIsAssetsReady())
        {
            maxChapter = Math.Min(2, maxChapter);
        }
		for (int j = maxChapter - 1; j >= 0; j--)
		{
			if (_chapterList[j].m_limitLevel <= CAccMgr.Instance.Level)
			{
				for (int k = 1; k <= _chapterList[j].m_mapNum; k++)
				{
					Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(j + 1, k);
					foreach (var item in levelDataList)
					{
						if (item.Value.m_difficult < 4)
						{
							if (CheckLevelCanFightByID(item.Value.m_ID))
							{
								return j + 1;
							}
						}
					}
				}
			}
		}
		return 1;
	}

	public int findNewOpenAndLowLevelIndexOfCustom()
	{
		// Picks the fightable, not yet open difficulty 1 to 3 level with the lowest m_CP and
		// returns its ID, or 0 when there is none. Because the test is <=, a tie goes to the last
		// one scanned.
		int returnStarID = 0;
		// Starting bound, so any real m_CP at or below it replaces it.
		int LowCP = 100000000;
		for (int j = _chapterList.Count - 1; j >= 0; j--)
		{
			if (_chapterList[j].m_limitLevel <= CAccMgr.Instance.Level)
			{
				for (int k = 1; k <= _chapterList[j].m_mapNum; k++)
				{
					Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(j + 1, k);
					foreach (var item in levelDataList)
					{
						if (item.Value.m_difficult < 4)
						{
							if (item.Value.m_isCanFight && !item.Value.m_isOpen
								&& CheckLevelReachOpenLevel(item.Value.m_ID) && item.Value.m_CP <= LowCP)
							{
								LowCP = item.Value.m_CP;
								returnStarID = item.Value.m_ID;
							}
						}
					}
				}
			}
		}
		return returnStarID;
	}

	public int findMaxChapterIndexOfSura()
	{
		// Returns the highest chapter with a fightable difficulty-4 level and a met
		// m_suraLimitLevel, or 0 when none. The result is capped at 2 when assets are not ready.
		int retMaxChapter = 0;
		bool bFind = false;

		for (int j = _chapterList.Count - 1; !bFind && j >= 0; j--)
		{
			if (_chapterList[j].m_suraLimitLevel <= CAccMgr.Instance.Level)
			{
				for (int k = 1; !bFind && k <= _chapterList[j].m_mapNum; k++)
				{
					Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(j + 1, k);
					foreach (var item in levelDataList)
					{
						if (item.Value.m_difficult == 4)
						{
							if (CheckLevelCanFightByID(item.Value.m_ID))
							{
								retMaxChapter = j + 1;
								bFind = true;
								// break leaves only the foreach, and bFind then stops both outer
								// loops.
								break;
							}
						}
					}
				}
			}
		}
		if(retMaxChapter>2 && !DownLoadSys.Instance.CheckIsAssetsReady())
		{
			retMaxChapter=2;
		}
		return retMaxChapter;
	}

	public void saveCurrentFightChapterAndDiffcult(int chapterIndex, int diffcult)
	{
		// Also sets the back-from-fight flag, which stays set until
		// disableIsBackFromFightSceneFlag clears it.
		m_curFightChapter = chapterIndex;
		m_curFightDiffcult = diffcult;
		m_isBackFromFightScene = true;
	}

	public int getCurrentFightChapter()
	{
		return m_curFightChapter;
	}

	public int getCurrentFightdiffcult()
	{
		return m_curFightDiffcult;
	}

	public void disableIsBackFromFightSceneFlag()
	{
		m_isBackFromFightScene = false;
	}

	public bool getIsBackFromFightSceneFlag()
	{
		return m_isBackFromFightScene;
	}

	public void savePlayerLevelBeforeFight()
	{
		// Captures level and experience before a fight, so that values after the fight can be
		// compared with them.
		m_playerLevelBeforeFight = CAccMgr.Instance.Level;
		m_playerLevelUpExpBefore = CPlayer.GetSelf().m_upgradeExp;
		m_playerLevelExpBefore = GameRoot.GetGameSystem<CAccMgr>().Exp;
	}

	public int getPlayerLevelBeforeFight()
	{
		return m_playerLevelBeforeFight;
	}

	public int getPlayerUpdateExpBeforeFight()
	{
		return m_playerLevelUpExpBefore;
	}

	public int getPlayerExpBeforeFight()
	{
		return m_playerLevelExpBefore;
	}
	//setclient added for message show
	public void addNPCPassDoor(CNPCPassDoor door)
	{
		m_NPCPassDoorList.Add(door);
	}
	public List<CNPCPassDoor> getNPCPassDoor()
	{
		return m_NPCPassDoorList;
	}
	public void clearNPCPassDoorList()
	{
		m_NPCPassDoorList.Clear();
	}
	public bool GetHasNewLevel()
	{
		// True when some level of any difficulty, in a chapter whose normal level requirement is
		// met, is not open yet but is fightable.
		for (int j = _chapterList.Count - 1; j >= 0; j--)
		{
			if (_chapterList[j].m_limitLevel <= CAccMgr.Instance.Level)
			{
				for (int k = 1; k <= _chapterList[j].m_mapNum; k++)
				{
					Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(j + 1, k);
					foreach (var item in levelDataList)
					{
						if (!item.Value.m_isOpen)
						{
							if (CheckLevelCanFightByID(item.Value.m_ID))
							{
								return true;
							}
						}
					}
				}
			}
		}
		return false;
	}

	public int GetShuraBuyTime()
	{
		return m_shuraBuyTimes;
	}

	public void SetShuraBuyTime(int times)
	{
		m_shuraBuyTimes = times;
	}

	public int GetShuraUsedTime()
	{
		return m_shuraUsedTimes;
	}
	public void SetShuraUsedTime(int times)
	{
		m_shuraUsedTimes = times;
	}

	public int GetShuraHasTime()
	{
		return m_shuraHasTimes;
	}
	////////goto item prepare
	public void saveWantItemID(int itemID)
	{
		m_wantItemID = itemID;
	}
	public int getWantItemID()
	{
		return m_wantItemID;
	}
	public void restWantItemID()
	{
		// Puts all four wanted-item fields back to their start values, with the chapter at -1.
		m_wantItemID = 0;
		m_wantItemTargetNum = 0;
		m_wantNotice = false;
		m_wantItemChapter = -1;
	}
	public int getWantItemNum()
	{
		return m_wantItemTargetNum;
	}
	public void saveWantItemNum(int itemNum)
	{
		m_wantItemTargetNum = itemNum;
	}
	public void setWantItemChapter(int chapter)
	{
		m_wantItemChapter = chapter;
	}
	public int getWantItemChapter()
	{
		return m_wantItemChapter;
	}

	public void saveFuBenFightMethod(AutoAttackSys.AutoAttackType type)
	{
		m_FuBenLastAttackType = type;
	}

	public AutoAttackSys.AutoAttackType getSaveFuBenFightMethod()
	{
		return m_FuBenLastAttackType;
	}

	public bool CheckLevelReachOpenLevel(int levelID)
	{
		// The unlock level is shared per stage. Difficulties 1 to 3 read m_mapLevel from the
		// difficulty-1 entry, and difficulty 4 reads its own, e.g. difficulty-1 m_mapLevel 30
		// means difficulty 3 on that stage also needs level 30.
		CFuBenLevel tmpLevel = getLevelDataById(levelID);
		Dictionary<int, CFuBenLevel> levelDataList = getLevelDataByStage(tmpLevel.m_chapterId % 100, tmpLevel.m_stage);
		int unLockLevel = 1;
		if (tmpLevel.m_difficult != 4)
		{
			unLockLevel = levelDataList[1].m_mapLevel;
		}
		else
		{
			unLockLevel = levelDataList[4].m_mapLevel;
		}
        // When LocalSys.IsOverSeaSmallIOSPrePublish returns true, the level comparison is bypassed
        // and every level passes.
        if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish() || GameRoot.GetGameSystem<CAccMgr>().Level >= unLockLevel)
		{
			return true;
		}
		return false;
	}

	public bool CheckLevelCanFightByID(int levelID)
	{
		// Unlike checkLevelCanFightByLevelId, this ignores the chapter's m_limitLevel and
		// m_suraLimitLevel and combines only the local flag with the stage unlock level. The ID
		// must exist.
		CFuBenLevel tmpLevel = getLevelDataById(levelID);
		CFuBenLevel levelInfo = getLevelDataByStage(tmpLevel.m_chapterId % 100, tmpLevel.m_stage, tmpLevel.m_difficult);
		if (levelInfo.m_isCanFight && CheckLevelReachOpenLevel(levelID))
		{
			return true;
		}
		return false;
	}

	public void SetSaoDangFlag(bool bSaoDang)
	{
		m_inSaoDang = bSaoDang;
	}

	public bool CheckInSaoDang()
	{
		return m_inSaoDang;
	}

	public static void StartFirstFight()
	{
		// Opens the level window, hides its GameObject at once, and starts the first fight through
		// it.
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_level_ui_window, true, 0, "");
		FuBenLevelWindow result = (FuBenLevelWindow)TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.fuben_level_ui_window, "");
		result.gameObject.SetActive(false);
		result.StartFirstFight();
	}

	public bool IsPowerEnough()
	{
		// Compares physical power with the selected level's m_consume, so power equal to the cost
		// counts as enough.
		int fuctLevelID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
		GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(fuctLevelID);
		if (PhysicalPower.CreateInstance().getPhysical() < GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById(fuctLevelID).m_consume)
		{
			return false;
		}
		return true;
	}

	public void CheckChapterRedPoint(int chapterIndex,out bool normal,out bool sura)
	{
		// normal becomes true when any of difficulties 1 to 3 has every level starred and its slot
		// unclaimed. sura does the same for slot 3. Both stay false for an unknown chapter.
		normal=false;
		sura=false;
		CFuBenSys.CFuBenChapter chapterData = GameRoot.GetGameSystem<CFuBenSys>().getChapterDataById(chapterIndex);
		if (chapterData == null)
			return;

		List<int> TotalStarList = GameRoot.GetGameSystem<CFuBenSys>().getTotalStarList(chapterIndex);
		List<int> CurStarList = GameRoot.GetGameSystem<CFuBenSys>().getCurStarList(chapterIndex);
		if (TotalStarList == null && CurStarList == null)
			return;

		for (int i = 0; i < 3; i++)
		{
			if (chapterData.m_starCanreward[i] == 0 && CurStarList[i] == TotalStarList[i])
			{
				normal=true;
				break;
			}
		}
		if (chapterData.m_starCanreward[3] == 0 && CurStarList[3] == TotalStarList[3])
		{
			sura=true;
		}
	}
}
