/*
 * Keeps the roster of fighters in a real-time PVP scene. Each entry is a CRTPVPPlayerData stored
 * under its rid in m_playersDic, with m_playerKeyList keeping insertion order and m_groupDic
 * filing rids by group. Entries come in through AddSelf or either AddPlayer overload, all of which
 * pass through AddPlayerData so the three collections stay in step, and leave through
 * RemovePlayer, ClearAllPlayer or RemoveSingleKingStatue. Queries turn rids into creatures,
 * controllers or game objects, picking the local or remote fields by m_isSelf and filtering by
 * safe area and by CheckIsSameGroup. The model-loading, leave and head-label methods return at
 * once unless the mode is the country border or the solo fight.
 */
using System;
using tortador;
using tools;
using UnityEngine;
using System.Collections.Generic;

public class CRTPVPPlayerMgr
{
	private Dictionary<long, CRTPVPPlayerData> m_playersDic = new Dictionary<long, CRTPVPPlayerData>();
	/// <summary>
	/// Insertion order of rids. UpdateLodingLevel, UpdatePlayerHeadLabel, ClearAllPlayer and
	/// ClearAllKingStatue walk it, and GetPlayerKeyList hands it out directly.
	/// </summary>
	private List<long> m_playerKeyList = new List<long>();
	/// <summary>
	/// Maps each group to its rids. RemovePlayer leaves these lists alone, so a removed rid can
	/// linger here; every reader that turns these rids into entries checks m_playersDic.ContainsKey
	/// first, which skips such leftovers.
	/// </summary>
	private Dictionary<CRTPVPPlayerData.EnumPvpGroup, List<long>> m_groupDic = new Dictionary<CRTPVPPlayerData.EnumPvpGroup, List<long>>();
	private int m_selfIndex = 0;
	/// <summary>
	/// Spawn entries keyed by the item's m_id. GetMapPositon and HandleRevive look them up with a
	/// player's m_index, and UpdateSelfData reads the fixed key 4001 in the country border.
	/// </summary>
	public Dictionary<int, MapData.ReqMapItem> m_mapPosition = new Dictionary<int, MapData.ReqMapItem>();
	/// <summary>
	/// Transfer points keyed by m_id. UpdateSelfData and GetTransByGroup look them up with a group
	/// value cast to int.
	/// </summary>
	private Dictionary<int, MapData.ReqMapItem> m_transferDic = new Dictionary<int, MapData.ReqMapItem>();
	private CCountryLoadMgr m_dataManager = new CCountryLoadMgr();
	/// <summary>
	/// Throttle for UpdateLodingLevel: each run sets it to ConstantsData_501344, and non-forced
	/// calls return while its value is above zero.
	/// </summary>
	private TimeCount m_updateTimeOut = new TimeCount();
	/// <summary>
	/// Read once when the manager is constructed.
	/// </summary>
	private float ConstantsData_501344 = ConstantsData.GetValue(501344);

	/// <summary>
	/// Written only through SetHasSafeArea. The per-player safe-area checks here read each entry's
	/// m_isInSafeArea instead.
	/// </summary>
	public bool m_hasSafeArea
	{ 
		get;
		private set;
	}

	/// <summary>
	/// Local player's group, set by AddSelf. GetEnemyCreatureLs, GetEnemyGBLs, GetFriendGBLs and
	/// CheckIsFriend all compare against it.
	/// </summary>
	public CRTPVPPlayerData.EnumPvpGroup m_selfGroup
	{ 
		get;
		set;
	}

	/// <summary>
	/// Empties only the three roster collections. Map points, transfer points and hurt timestamps
	/// stay, and the dropped entries' m_playerData is not returned to ObjectPool the way
	/// RemovePlayer does it.
	/// </summary>
	public void Reset()
	{
		m_playerKeyList.Clear();
		m_playersDic.Clear();
		m_groupDic.Clear();
	}

	public void Init(float minCoef, float maxCoef, float currentCoef)
	{
		Reset();
	}

	/// <summary>
	/// Picks the scene map for a mode. In the country border, wantArea decides: 101 gives
	/// GuoZhan_Border, 102 gives GuoZhan_NanTianMen, and an area that CCountryBorderPVPSys reports
	/// as a monster map gives GuoZhan_MonsterMap. Anything else, including the default 0, gives
	/// GuoZhan_WangCheng.
	/// </summary>
	public string GetMapNameByType(RealTimePVPSys.EnumRTPVPType rtpt, int wantArea = 0)
	{
		string mapName = "";
		
		switch (rtpt)
		{
		case RealTimePVPSys.EnumRTPVPType.ERPT_CountryBorder:
			if (wantArea == 101)
			{
				mapName = "GuoZhan_Border";
			}
			else if(wantArea == 102)
			{
				mapName = "GuoZhan_NanTianMen";
			}
			else if(CCountryBorderPVPSys.IsMapBelongsToMonsterMap(wantArea))
			{
				mapName = "GuoZhan_MonsterMap";
			}
			else
			{
				mapName = "GuoZhan_WangCheng";
			}
			break;
		case RealTimePVPSys.EnumRTPVPType.ERPT_Solo:
			mapName = "RTPVP";
			break;
		case RealTimePVPSys.EnumRTPVPType.ERPT_BattleField:
			mapName = "Battle_PVP";
			break;
		case RealTimePVPSys.EnumRTPVPType.ERPT_TeamFuben:
			// With no current team dungeon map, the result stays the empty string.
			if (RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
			{
				mapName = RealTimeTeamFubenSys.Instance.CurFightFubenMap.mapFile;
			}
			break;
		default:
			mapName = "RTPVP";
			break;
		}

		return mapName;
	}

	/// <summary>
	/// Files pd under rid in all three collections, replacing any earlier entry for that rid.
	/// </summary>
	private void AddPlayerData(CRTPVPPlayerData pd, long rid)
	{
		TortaDorTools.PvpDebug(rid, pd.m_index);
		// Clearing rid from every group list first keeps a player who rejoins under a new group
		// out of the old one. For example, rid 7 filed under group A and re-added with group B
		// ends up only in B's list.
		foreach (List<long> groupRids in m_groupDic.Values)
		{
			groupRids.Remove(rid);
		}
		// Dictionary.Add below throws on a key that is already present, so the old entry is
		// dropped first; RemovePlayer also returns its m_playerData to ObjectPool.
		if (m_playerKeyList.Contains(rid))
		{
			RemovePlayer(rid);
		}

		m_playerKeyList.Add(rid);
		m_playersDic.Add(rid, pd);

		List<long> rids = new List<long>();
		// The group's list is taken out and put back under the same key; a group not yet seen
		// starts with a new empty list.
		if (m_groupDic.ContainsKey(pd.m_group))
		{
			rids = m_groupDic[pd.m_group];
			m_groupDic.Remove(pd.m_group);
		}

		if (rids.Contains(rid) == false)
		{
			rids.Add(rid);
		}

		m_groupDic.Add(pd.m_group, rids);
	}

	/// <summary>
	/// Builds the local player's entry from CPlayer.GetSelf and the account rid, with loading level
	/// 1100, and records its index and group for the self-relative queries.
	/// </summary>
	public CRTPVPPlayerData AddSelf(int team, int index, List<BattleStatus> baLs = null, string zname = "", Possition pos = null)
	{
		CRTPVPPlayerData pd = new CRTPVPPlayerData(team, index, baLs, zname);
		pd.m_createLoadingController.m_loadingLevel = 1100;
		pd.m_playerData = CPlayer.GetSelf();
		pd.m_rid = CAccMgr.Instance.RID;

		// Without pos, the server position and direction stay as the constructor set them.
		if (null != pos)
		{
			pd.m_svrPos = Vector3Util.Vector3(pos);
			pd.m_direction = pos.dir;
		}

		AddPlayerData(pd, CAccMgr.Instance.RID);

		m_selfIndex = pd.m_index;
		m_selfGroup = pd.m_group;

		return pd;
	}

	public CRTPVPPlayerData AddPlayer(Opponent bi, DetailInfo di, int team, int index, int newIn, List<BattleStatus> baLs, string zname = "", int hideTime = 0, bool isReady = false, CRTPVPPlayerData.EnumPlayerType playerType = CRTPVPPlayerData.EnumPlayerType.EPG_Player)
	{
		// The local account arriving as an ordinary player is routed to AddSelf, so its entry
		// holds the local CPlayer rather than data built from the opponent info. Other player
		// types with the same rid go on below.
		if (bi.rid == CAccMgr.Instance.RID && playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player)
		{
			return AddSelf(team, index, baLs, zname);
		}

		EquipData ed = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, di, true, true);
		int set = 1;
		if (ed != null)
		{
			set = ed.m_tableData.set;
		}

        CRTPVPPlayerData pd = new CRTPVPPlayerData(bi, di, team, index, newIn, baLs, zname, hideTime, isReady);
		// The main weapon set from the detail info feeds the skill tree, which the relayed inputs'
		// combos read in a duel and in a battle; set falls back to 1 when no main weapon is found.
		if (RealTimePVPSys.Instance.m_currentRTPTPType == 0 || RealTimePVPSys.Instance.m_currentRTPTPType == RealTimePVPSys.EnumRTPVPType.ERPT_BattleField)
		{
			pd.m_playerData.m_skill_tree_list = new List<PSkillSys.PSkillTree>();
			PSkillSys.Instance.InitSkillWithSkillList(pd.m_playerData.m_skill_tree_list, di.mainweaponSkills, set);
		}
		AddPlayerData(pd, bi.rid);

		return pd;
	}

	public CRTPVPPlayerData AddPlayer(long rid, SCActivityViewEnterNotify viewInfo, AreaObject areaInfo, int team, int index, int newIn, List<BattleStatus> baLs, string zname = "", long maxHP = 0, long currentHp = 0, Possition pos = null, int hideTime = 0, bool isReady = false, CRTPVPPlayerData.EnumPlayerType playerType = CRTPVPPlayerData.EnumPlayerType.EPG_Player)
	{
		// AddSelf gets only team, index, statuses and zone name here, so maxHP, currentHp and pos
		// are not applied to the self entry.
		if (rid == CAccMgr.Instance.RID && playerType == CRTPVPPlayerData.EnumPlayerType.EPG_Player)
		{
			return AddSelf(team, index, baLs, zname);
		}

		CRTPVPPlayerData pd = new CRTPVPPlayerData(rid, viewInfo, team, index, newIn, viewInfo.level, baLs, pos, zname, hideTime, isReady);
		// The HP values must be on pd before the AddPVPDenfenserAttrbute call below, which takes
		// them from pd's fields.
		pd.m_currentHP = currentHp;
		pd.m_maxHP = maxHP;
		AddPlayerData(pd, rid);
		CAttributeDataMgr.AddPVPDenfenserAttrbute(pd.m_playerData, pd.RoleName, pd.Level, areaInfo, pd.m_currentHP, pd.m_maxHP, pd.m_mainSkill, pd.m_secondaryweaponSkills, pd.MainWeapon, pd.FuWeapon);

		// An unready player is passed to RealTimePVPSys for the country-border ready refresh,
		// while a ready one is simply marked ready on its own loading controller.
		if (isReady == false)
		{
			RealTimePVPSys.Instance.RefreshCountryBorderReady(rid, true);
		}
		else
		{
			pd.m_createLoadingController.IsReady = true;
		}

		return pd;
	}

    // 通过Rid获取玩家数据
    public CRTPVPPlayerData GetPlayerByRid(long rid)
	{
		if (m_playersDic.ContainsKey(rid))
		{
			return m_playersDic[rid];
		}

		return null;
	}

    // 通过Rid获取Creature
    public Creature GetCreatureByRid(long rid)
    {
        // m_isSelf decides which field is read. The result is null for an unknown rid or when the
        // chosen field is unset.
        CRTPVPPlayerData pd = GetPlayerByRid(rid);
        if (pd != null)
        {
            if (pd.m_isSelf)
            {
				return pd.m_player;
            }
            else
            {
				return pd.m_rtPlayer;
            }
        }
        return null;
    }

    // 通过Rid获取PlayerCtrl
    public PlayerControllerBase GetPlayerCtrlByRid(long rid)
    {
        CRTPVPPlayerData pd = GetPlayerByRid(rid);
        if (pd != null)
        {
            if (pd.m_isSelf)
            {
				return pd.m_playerController;
            }
            else
            {
				return pd.m_rtplayerController;
            }
        }
        return null;
    }

    public List<CRTPVPPlayerData> GetCurrentPlayers(bool includeSelf, bool includeSafeArea)
	{
		List<CRTPVPPlayerData> pds = new List<CRTPVPPlayerData>();

		foreach (KeyValuePair<long, CRTPVPPlayerData> kvp in m_playersDic)
		{
			// The local player is recognised by the account rid, not by m_isSelf, and is left out
			// when includeSelf is false.
			if (kvp.Key != CAccMgr.Instance.RID || includeSelf)
			{
				if (includeSafeArea == true || kvp.Value.m_isInSafeArea == false)
				{
					pds.Add(kvp.Value);
				}
			}
		}
		return pds;
	}

	public List<CRTPVPPlayerData> GetPlayerDataLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		List<CRTPVPPlayerData> pds = new List<CRTPVPPlayerData>();
		
		if (m_groupDic.ContainsKey(group))
		{
			List<long> rids = m_groupDic[group];

			for (int i = 0; rids != null && i < rids.Count; i++)
			{
				// Rids whose entry is gone from m_playersDic are skipped, and with includeSafeArea
				// false, so are entries inside a safe area.
				if (m_playersDic.ContainsKey(rids[i]))
				{
					if (includeSafeArea == true || m_playersDic[rids[i]].m_isInSafeArea == false)
					{
						pds.Add(m_playersDic[rids[i]]);
					}
				}
			}
		}
		
		return pds;
	}

	/// <summary>
	/// Moves rid between group lists only. The entry's own m_group is not changed here, and
	/// CheckIsFriend reads m_group rather than these lists.
	/// </summary>
	public void ChangePlayerGroup(long rid, int newGroup, int oldGroup)
	{
		if(newGroup == oldGroup)
		{
			return;
		}

		if( m_groupDic.ContainsKey((CRTPVPPlayerData.EnumPvpGroup)oldGroup))
		{
			m_groupDic[(CRTPVPPlayerData.EnumPvpGroup)oldGroup].Remove(rid);
		}

		if( !m_groupDic.ContainsKey((CRTPVPPlayerData.EnumPvpGroup)newGroup))
		{
			m_groupDic[(CRTPVPPlayerData.EnumPvpGroup)newGroup] = new List<long>();
		}

		m_groupDic[(CRTPVPPlayerData.EnumPvpGroup)newGroup].Add(rid);
	}

	public List<Creature> GetCreatureLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		// The data list arrives already filtered by safe area. The loop then picks each entry's
		// creature by m_isSelf and skips entries whose creature is null.
		List<CRTPVPPlayerData> pds = GetPlayerDataLsByGroup(group, includeSafeArea);

		List<Creature> creatures = new List<Creature>();

		for (int i = 0; pds != null && i < pds.Count; i++)
		{
			if (pds[i].m_rtPlayer != null && !pds[i].m_isSelf)
			{
				if (includeSafeArea == true || pds[i].m_isInSafeArea == false)
				{
					creatures.Add(pds[i].m_rtPlayer);
				}
			}
			else if (pds[i].m_player != null && pds[i].m_isSelf)
			{
				if (includeSafeArea == true || pds[i].m_isInSafeArea == false)
				{
					creatures.Add(pds[i].m_player);
				}
			}
		}

		return creatures;
	}

	// 获取与自己不是同一阵营的角色
	public List<Creature> GetEnemyCreatureLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea, int selfLevel = -1)
	{
		List<Creature> creatures = new List<Creature>();

		foreach (KeyValuePair<CRTPVPPlayerData.EnumPvpGroup, List<long>> kvp in m_groupDic)
		{
			for (int i = 0; i < kvp.Value.Count; i++)
			{
				// Every group list is scanned, the caller's own group included. An entry counts as
				// an enemy whenever CheckIsSameGroup says no, and that check can also join
				// distinct groups through CountryWarSys using both levels; selfLevel defaults to
				// -1.
				if (m_playersDic.ContainsKey(kvp.Value[i]) && !CheckIsSameGroup(group, kvp.Key, selfLevel, m_playersDic[kvp.Value[i]].Level))
				{
					if (m_playersDic[kvp.Value[i]].m_isSelf && m_playersDic[kvp.Value[i]].m_player != null)
					{
						if (includeSafeArea || !m_playersDic[kvp.Value[i]].m_isInSafeArea)
						{
							creatures.Add(m_playersDic[kvp.Value[i]].m_player);
						}
					}
					else if(!m_playersDic[kvp.Value[i]].m_isSelf && m_playersDic[kvp.Value[i]].m_rtPlayer != null)
					{
						if (includeSafeArea || !m_playersDic[kvp.Value[i]].m_isInSafeArea)
						{
							creatures.Add(m_playersDic[kvp.Value[i]].m_rtPlayer);
						}
					}
				}
			}
		}
		
		return creatures;
	}

	public List<Creature> GetEnemyCreatureLs(bool includeSafeArea)
	{
		// Passes the account level as selfLevel for the CountryWarSys part of the group check.
		return GetEnemyCreatureLsByGroup(m_selfGroup, includeSafeArea, CAccMgr.Instance.Level);
	}

	public List<PlayerControllerBase> GetPlayerCtrlLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		List<CRTPVPPlayerData> pds = GetPlayerDataLsByGroup(group, includeSafeArea);
		
		List<PlayerControllerBase> playerControllers = new List<PlayerControllerBase>();
		
		for (int i = 0; pds != null && i < pds.Count; i++)
		{
			// Only m_rtplayerController is collected, so an entry contributes only when that field
			// is set; GetPlayerCtrlByRid instead reads m_playerController for the local player.
			if (pds[i].m_rtplayerController != null)
			{
				if (includeSafeArea == true || pds[i].m_isInSafeArea == false)
				{
					playerControllers.Add(pds[i].m_rtplayerController);
				}
			}
		}
		
		return playerControllers;
	}

	public List<GameObject> GetGBLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea)
	{
		List<CRTPVPPlayerData> pds = GetPlayerDataLsByGroup(group, includeSafeArea);
		
		List<GameObject> gos = new List<GameObject>();
		
		for (int i = 0; pds != null && i < pds.Count; i++)
		{
			if (pds[i].m_gb != null)
			{
				if (includeSafeArea == true || pds[i].m_isInSafeArea == false)
				{
					gos.Add(pds[i].m_gb);
				}
			}
		}
		
		return gos;
	}

	public List<GameObject> GetEnemyGBLsByGroup(CRTPVPPlayerData.EnumPvpGroup group, bool includeSafeArea, int selfLevel = -1)
	{
		List<GameObject> gbs = new List<GameObject>();
		
		foreach (KeyValuePair<CRTPVPPlayerData.EnumPvpGroup, List<long>> kvp in m_groupDic)
		{
			for (int i = 0; i < kvp.Value.Count; i++)
			{
				// Same enemy rule as GetEnemyCreatureLsByGroup, but it returns m_gb for local and
				// remote entries alike and skips entries without one.
				if (m_playersDic.ContainsKey(kvp.Value[i]) 
				    && !CheckIsSameGroup(group, kvp.Key, selfLevel, m_playersDic[kvp.Value[i]].Level) 
				    && m_playersDic[kvp.Value[i]].m_gb != null)
				{
					if (includeSafeArea || !m_playersDic[kvp.Value[i]].m_isInSafeArea)
					{
						gbs.Add(m_playersDic[kvp.Value[i]].m_gb);
					}
				}
			}
		}
		
		return gbs;
	}

	public List<GameObject> GetEnemyGBLs(bool includeSafeArea = false)
	{
		return GetEnemyGBLsByGroup(m_selfGroup, includeSafeArea, CAccMgr.Instance.Level);
	}

	public List<GameObject> GetFriendGBLs(bool includeSafeArea = false)
	{
		// Friends are only the rids filed under m_selfGroup. A group that CheckIsSameGroup joins
		// with it through CountryWarSys appears neither here nor in GetEnemyGBLs.
		return GetGBLsByGroup(m_selfGroup, includeSafeArea);
	}

	/// <summary>
	/// Every filed entry that has a game object, whatever its group.
	/// </summary>
	public List<GameObject> GetAllGBLs(bool includeSafeArea = false)
	{
		List<GameObject> gbs = new List<GameObject>();
		
		foreach (KeyValuePair<CRTPVPPlayerData.EnumPvpGroup, List<long>> kvp in m_groupDic)
		{
			for (int i = 0; i < kvp.Value.Count; i++)
			{
				if (m_playersDic.ContainsKey(kvp.Value[i])
				    && m_playersDic[kvp.Value[i]].m_gb != null)
				{
					if (includeSafeArea || !m_playersDic[kvp.Value[i]].m_isInSafeArea)
					{
						gbs.Add(m_playersDic[kvp.Value[i]].m_gb);
					}
				}
			}
		}
		
		return gbs;
	}

	public List<Creature> GetAllCreatureLs(bool includeSafeArea = false)
	{
		List<Creature> creatures = new List<Creature>();
		
		foreach (KeyValuePair<CRTPVPPlayerData.EnumPvpGroup, List<long>> kvp in m_groupDic)
		{
			for (int i = 0; i < kvp.Value.Count; i++)
			{
				// Only entries with a game object are taken; the local player's creature is
				// m_player and everyone else's is m_rtPlayer.
				if (m_playersDic.ContainsKey(kvp.Value[i])
					&& m_playersDic[kvp.Value[i]].m_gb != null)
				{
					if (includeSafeArea || !m_playersDic[kvp.Value[i]].m_isInSafeArea)
					{
						creatures.Add(m_playersDic[kvp.Value[i]].m_isSelf ? m_playersDic[kvp.Value[i]].m_player : m_playersDic[kvp.Value[i]].m_rtPlayer);
					}
				}
			}
		}
		
		return creatures;
	}

	//tfb刷怪获取所有的creatures
	public List<Creature> GetAllCreatureLsForTeamFubenMonster(bool includeSafeArea = false)
	{
		List<Creature> creatures = new List<Creature>();
		
		foreach (KeyValuePair<CRTPVPPlayerData.EnumPvpGroup, List<long>> kvp in m_groupDic)
		{
			for (int i = 0; i < kvp.Value.Count; i++)
			{
				if (m_playersDic.ContainsKey(kvp.Value[i])
					&& m_playersDic[kvp.Value[i]].m_gb != null)
				{
					if (includeSafeArea || !m_playersDic[kvp.Value[i]].m_isInSafeArea)
					{
						// Unlike GetAllCreatureLs, this prefers m_rtPlayer whenever it is set,
						// whatever m_isSelf says, and falls back to m_player.
						if(m_playersDic[kvp.Value[i]].m_rtPlayer != null)
						{
							creatures.Add(m_playersDic[kvp.Value[i]].m_rtPlayer);
						}
						else
						{
							creatures.Add(m_playersDic[kvp.Value[i]].m_player);
						}
					}
				}
			}
		}
		
		return creatures;
	}

	public void AddMapPosition(MapData.ReqMapItem rmi)
	{
		// Dictionary.Add throws on an existing key, so an item with a repeated m_id replaces the
		// old one by removing it first.
		if (m_mapPosition.ContainsKey(rmi.m_id))
		{
			m_mapPosition.Remove(rmi.m_id);
		}

		m_mapPosition.Add(rmi.m_id, rmi);
	}

	public void AddTransferPoint(MapData.ReqMapItem rmi)
	{
		// Uses the same replace-by-id rule as AddMapPosition.
		if (m_transferDic.ContainsKey(rmi.m_id))
		{
			m_transferDic.Remove(rmi.m_id);
		}
		
		m_transferDic.Add(rmi.m_id, rmi);
	}

	public MapData.ReqMapItem GetMapPositon(long rid)
	{
        foreach (var item in m_playersDic)
        {
            Debug.LogError(item.Key+item.Value.m_index);
        }

        // The spawn point is found through the player's m_index, not its rid. For example, an
        // entry with m_index 3 returns the item added with m_id 3, or null if there is none.
        if (m_playersDic.ContainsKey(rid))
		{
			CRTPVPPlayerData pd = m_playersDic[rid];
			if (pd == null)
			{
				return null;
			}
			
			if (m_mapPosition.ContainsKey(pd.m_index))
			{
				return m_mapPosition[pd.m_index];
			}
		}

		return null;
	}

	public bool CheckHasPlayer(long rid)
	{
		return m_playersDic.ContainsKey(rid);
	}

	public void UpdateLodingLevel(bool isForce = false)
	{
		if (!RealTimePVPSys.Instance.CheckIsCountryBorder() && RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
		{
			return;
		}

		// isForce skips the throttle; otherwise a call made while the timer value is above zero
		// does nothing.
		if (m_updateTimeOut.Value > 0 && !isForce)
		{
			return;
		}
		m_updateTimeOut.Value = ConstantsData_501344;
		m_dataManager.ClearLoadingLevel();
		// Without the local entry nothing is queued, although the timer has already been set and
		// the loading level cleared.
		if(!m_playersDic.ContainsKey(CAccMgr.Instance.RID))
		{
			return;
		}
		for (int i = 0, length = m_playerKeyList.Count; i < length; i++)
		{
			// Per-player work happens only in the country border; in the solo fight this loop does
			// nothing.
			if (RealTimePVPSys.Instance.CheckIsCountryBorder())
			{
				// When CheckLoadAllAB is true, each player goes through CPreloadSys and
				// UpdatePlayerModel runs from the callback; otherwise it runs at once.
				if(TortaDorTools.CheckLoadAllAB())
				{
					// rid is a new local on each pass, so every callback keeps its own player's
					// rid rather than a shared loop value.
					long rid = m_playerKeyList[i];
					if(m_playersDic.ContainsKey(rid))
					{
						CRTPVPPlayerData t = m_playersDic[rid];
						CPreloadSys.Instance.AddRTPVPLoadItem(t, ()=>{
							UpdatePlayerModel(rid, 15);
						});
					}
				}
				else
				{
					UpdatePlayerModel(m_playerKeyList[i], 15);
				}
			}
		}
	}

	/// <summary>
	/// Tears down a leaving player's scene presence but leaves the entry in the roster;
	/// RemovePlayer is what drops it.
	/// </summary>
	public void PlayerLeave(long rid)
	{
		if (!RealTimePVPSys.Instance.CheckIsCountryBorder() && RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
		{
			return;
		}
		if (m_playersDic.ContainsKey(rid))
		{
			CRTPVPPlayerData pd = m_playersDic[rid];
			// A remote player on a mount first has its mount status handed to SceneManager.
			if(null != pd.m_rtPlayer && null != pd.m_rtPlayer.MountSo)
			{
				SceneManager.Instance.HandleMountStausPlayerChangeInCountry(rid, false, true);
			}
			if (pd != null)
			{
				CBuffSys.Instance.RemoveBuffByCreature(pd.m_rtPlayer);
				
				if(pd.m_playerData != null)
				{
					// Every attribute from MaxHP up to, but not including, MAX has its BuffEffect
					// value set to zero after RemoveBuffByCreature has cleared the buffs
					// themselves.
					for(CreatureAttributeType i = CreatureAttributeType.MaxHP; i < CreatureAttributeType.MAX; i++)
					{
						pd.m_playerData.SetValue(i, CreatureAttributeValueType.BuffEffect, 0d);
					}
				}
			}
			pd.m_createLoadingController.SetIsLeave(true);
			MultiPlayerPVPBaseSys.Instance.RemoveLevelObj(pd, pd.m_gb);
			PetSys.Instance.DestroyObjectByMasterID(rid);
		}
	}

	/// <summary>
	/// Sets a player's loading level, then builds its mount and pet. Unknown rids are ignored.
	/// </summary>
	public void UpdatePlayerModel(long rid, int level, bool resourceLoaded = true)
	{
		if (!RealTimePVPSys.Instance.CheckIsCountryBorder() && RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
		{
			return;
		}
		if (m_playersDic.ContainsKey(rid))
		{
			CRTPVPPlayerData pd = m_playersDic[rid];
			// The callers in this class pass level 15.
			pd.m_isResourceLoaded = resourceLoaded;
			pd.m_createLoadingController.SetLoadingLevel(level);
			SceneManager.Instance.CreateMountInCountry(rid, new SceneMountData(rid , pd.EquipMountID));
			// 如果正在移动 状态则 马也要开始移动
			if(null != pd .m_rtPlayer && null != pd.m_rtPlayer.MountSo && pd.m_rtPlayer.CreatureState == Creature.CreatureGameState.CGS_Move)
			{
				pd.m_rtPlayer.MountSo.m_animMgr.AnimState = Creature.CreatureGameState.CGS_Idle;
				pd.m_rtPlayer.MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountMove);
			}
			// The pet is attached to the remote creature's transform, so it is created only once
			// m_rtPlayer exists.
			if (null != pd.m_rtPlayer)
			{
				PetSys.Instance.CreatePet(pd.PetInfo, pd.m_rid, pd.m_rtPlayer.transform, pd.m_countryId);
			}
		}
	}

	public void UpdatePlayerHeadLabel()
	{
		if (!RealTimePVPSys.Instance.CheckIsCountryBorder() && RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.ERPT_Solo)
		{
			return;
		}
		// Walks the insertion-order list and skips rids no longer in m_playersDic.
		for (int i = 0, length = m_playerKeyList.Count; i < length; i++)
		{
			if (m_playersDic.ContainsKey(m_playerKeyList[i]))
			{
				m_playersDic[m_playerKeyList[i]].m_createLoadingController.RefreshHeadLabel(true);
			}
		}
	}

	public void InitRTPVPPlayer(long rid)
	{
		// UpdatePlayerModel serves the country's areas and the solo fight; a battlefield fighter's model is loaded as it is.
		if (RealTimePVPSys.Instance.CheckIsBattleWar() && m_playersDic.ContainsKey(rid))
		{
			m_playersDic[rid].m_createLoadingController.SetLoadingLevel(15);
			return;
		}
		UpdatePlayerModel(rid, 15);
	}

	public MapData.ReqMapItem GetMapItem(int index)
	{
		if (m_mapPosition.ContainsKey(index))
		{
			return m_mapPosition[index];
		}

		return null;
	}

	public MapData.ReqMapItem GetTransByGroup(int group)
	{
		if (m_transferDic.ContainsKey(group))
		{
			return m_transferDic[group];
		}
		
		return null;
	}

	/// <summary>
	/// Attaches the spawned local player, its controller and its game object to the self entry and
	/// chooses its start point. Nothing happens if the self entry is absent.
	/// </summary>
	public void UpdateSelfData(CPlayer player, PlayerController pctr, GameObject gb)
	{
		if (m_playersDic.ContainsKey(CAccMgr.Instance.RID))
		{
			CRTPVPPlayerData pd = m_playersDic[CAccMgr.Instance.RID];

			// The transfer point for the self group is the default; in the country border, map
			// position 4001 takes over when present.
			MapData.ReqMapItem rmi = null;
			if (m_transferDic.ContainsKey((int)pd.m_group))
			{
				rmi = m_transferDic[(int)pd.m_group];
			}
			if (RealTimePVPSys.Instance.CheckIsCountryBorder() && m_mapPosition.ContainsKey(4001))
			{
				rmi = m_mapPosition[4001];
			}
			pd.InitPlayer(player, pctr, gb, rmi);

			// After InitPlayer, the live creature takes the HP held in the entry.
			player.m_creatureData.m_currentHP = pd.m_currentHP;
			m_playersDic[CAccMgr.Instance.RID] = pd;

			// The animator's weapon type comes from the entry's EPS_WeaponChange status.
			AnimatorControllerMgr acm = gb.GetComponent<AnimatorControllerMgr>();
			if(null != acm)
			{
				acm.m_weaponType = pd.GetPlayerStatus(RealTimePVPSys.EnumPlayerStatus.EPS_WeaponChange);
			}
		}
	}

	/// <summary>
	/// Brings a creature back at full HP in the resurrect state. Type 4 also sends it to its born
	/// position, and a revive of the local player raises BuffPlayerInit.
	/// </summary>
	public void HandleRevive(long rid, int type)
	{
		Creature cs = GetCreatureByRid(rid);

		if (cs != null)
		{
			cs.m_creatureData.m_currentHP = (long)cs.m_creatureData.m_maxHP;
			cs.CreatureState = Creature.CreatureGameState.CGS_Resurrect;
			// The character controller is re-enabled, and clearing PlayDeathEnd drops whatever the
			// death animation was set to run when it ends.
			if (cs.m_characterController != null)
            {
				cs.m_characterController.enabled = true;
            }
			if (cs.m_animMgr != null)
            {
				cs.m_animMgr.PlayDeathEnd = null;
            }
		}

		// The born-position reset needs both a game object and a map position for the entry's
		// m_index; otherwise the creature revives where it stands.
		if(type == 4)
		{
			CRTPVPPlayerData pd = GetPlayerByRid(rid);
			if(pd != null)
			{
				if(pd.m_gb != null)
				{
					if(m_mapPosition.ContainsKey(pd.m_index))
					{
						pd.ResetToBornPos();
					}
				}
			}
		}

		if (rid == CAccMgr.Instance.RID)
		{
			EventSys.Instance.AddEventNow(EEventType.BuffPlayerInit, 0, true);
		}
	}

	public void SetHasSafeArea(bool has)
	{
		m_hasSafeArea = has;
	}

	public bool CheckSelfCanAttack()
	{
		return CheckCanAttack(CAccMgr.Instance.RID);
	}

	public bool CheckIsInSafeArea(long rid)
	{
		if (m_playersDic.ContainsKey(rid))
		{
			return m_playersDic[rid].m_isInSafeArea;
		}

		return false;
	}

	/// <summary>
	/// An rid not in the roster counts as outside any safe area, so this returns true for it.
	/// </summary>
	public bool CheckCanAttack(long rid)
	{
		return !CheckIsInSafeArea(rid);
	}

	/// <summary>
	/// Compares the entry's stored m_group with m_selfGroup directly, without CheckIsSameGroup's
	/// CountryWarSys rule. The local player counts as its own friend, and an unknown rid does not.
	/// </summary>
	public bool CheckIsFriend(long rid)
	{
		CRTPVPPlayerData pd = GetPlayerByRid(rid);
		if (pd != null && pd.m_group == m_selfGroup)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the entry's m_playerData to ObjectPool and clears the field, then drops rid from
	/// m_playersDic and m_playerKeyList while the group lists keep it. An unknown rid changes
	/// nothing.
	/// </summary>
	public void RemovePlayer(long rid)
	{
		if (m_playersDic.ContainsKey(rid))
		{
			// Buffs are removed while the data still belongs to the entry, before it goes back to
			// the pool.
			if (m_playersDic[rid].m_playerData != null)
			{
				CAttributeDataMgr.RemoveBuff(m_playersDic[rid].m_playerData, false);
			}
			ObjectPool.PushObject(m_playersDic[rid].m_playerData);
			m_playersDic[rid].m_playerData = null;
		}

		m_playerKeyList.Remove(rid);
		m_playersDic.Remove(rid);
	}

	public void ClearAllPlayer()
	{
		// Rids are gathered first and removed afterwards, because RemovePlayer shrinks
		// m_playerKeyList and would shift the indices this loop walks.
		List<long> removeKey = new List<long>();

		if(m_playerKeyList != null && m_playersDic !=  null)
		{

			for (int i = 0, length = m_playerKeyList.Count; i < length; i++)
			{
				// The local player stays; every other entry is announced as leaving, then hidden
				// and disabled.
				if (m_playerKeyList[i] != CAccMgr.Instance.RID)
				{
					if (m_playersDic.ContainsKey(m_playerKeyList[i]))
					{
						CRTPVPPlayerData rpd = m_playersDic[m_playerKeyList[i]];
						if (rpd != null)
						{
							EventSys.Instance.AddEventNow(EEventType.RTBattle_PeopleLeave, rpd, null);
							if(null != rpd.m_rtPlayer && null != rpd.m_rtPlayer.MountSo)
							{
								SceneManager.Instance.HandleMountStausPlayerChangeInCountry(rpd.m_rid, false, true);
							}
							rpd.m_createLoadingController.ShowPlayerView(15);
							rpd.m_createLoadingController.RefreshHeadLabel(false);
							rpd.m_createLoadingController.DisablePlayer();
							MultiPlayerPVPBaseSys.Instance.RemoveLevelObj(rpd, rpd.m_gb);
						}
					}
					// A listed rid with no dictionary entry is still queued, so RemovePlayer
					// clears it from the key list as well.
					removeKey.Add(m_playerKeyList[i]);
				}
			}
		}

		for (int i = 0, length = removeKey.Count; i < length; i++)
		{
			RemovePlayer(removeKey[i]);
		}

		if(RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			CCountryBorderPVPSys.Instance.RemoveAllDeathPeople();
		}
	}

	/// <summary>
	/// Groups match when they are equal, or when CountryWarSys treats the two as one given both
	/// levels.
	/// </summary>
	public bool CheckIsSameGroup(CRTPVPPlayerData.EnumPvpGroup selfGroup, CRTPVPPlayerData.EnumPvpGroup playerGroup, int selfLevel, int playerLevel)
	{
		if (selfGroup == playerGroup)
		{
			return true;
		}

		if (CountryWarSys.Instance.CheckPlayerIsSameGroup((int)selfGroup, (int)playerGroup, selfLevel, playerLevel))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Maps each rid to the TimerSys.GetCurrentDateTime value from when that player was last
	/// recorded as hurt.
	/// </summary>
	private Dictionary<long, int> m_hurtPlayerDic = new Dictionary<long, int>();

	public void AddHurtPlayer(long rid)
	{
		// A repeat hit refreshes the timestamp.
		if (m_hurtPlayerDic.ContainsKey(rid))
		{
			m_hurtPlayerDic[rid] = TimerSys.Instance.GetCurrentDateTime();
			return;
		}
		m_hurtPlayerDic.Add(rid, TimerSys.Instance.GetCurrentDateTime());
	}

	public bool CheckIsHurtPlayer(long rid)
	{
		int t = TimerSys.Instance.GetCurrentDateTime();
		List<long> removeKey = new List<long>();
		foreach (KeyValuePair<long, int> kvp in m_hurtPlayerDic)
		{
			// Entries older than 5 in GetCurrentDateTime's units are purged. An entry recorded at
			// 100 still counts at 105 and is gone at 106.
			if (t - kvp.Value > 5)
			{
				removeKey.Add(kvp.Key);
			}
		}

		// Removal waits until after the foreach, because changing a Dictionary while enumerating
		// it throws.
		for (int i = 0, length = removeKey.Count; i < length; i++)
		{
			m_hurtPlayerDic.Remove(removeKey[i]);
		}

		return m_hurtPlayerDic.ContainsKey(rid);
	}

	/// <summary>
	/// Unknown rids report false.
	/// </summary>
	public bool CheckPlayerCanShowFX(long rid)
	{
		if (m_playersDic.ContainsKey(rid))
		{
			return m_playersDic[rid].m_canShowFX;
		}
		return false;
	}

	public void ClearAllKingStatue()
	{
		// The keys are copied first because RemoveSingleKingStatue removes each rid from
		// m_playerKeyList.
		List<long> rids = new List<long>();
		for (int i = 0, length = m_playerKeyList.Count; i < length; i++)
		{
			rids.Add(m_playerKeyList[i]);
		}

		for (int i = 0, length = rids.Count; i < length; i++)
		{
			RemoveSingleKingStatue(rids[i]);
		}
	}

	/// <summary>
	/// Announces the entry's departure and HP removal, destroys its hero game object and then drops
	/// it from the roster. Rids missing from either the key list or the dictionary are ignored.
	/// </summary>
	public void RemoveSingleKingStatue(long rid)
	{
		if (m_playerKeyList.Contains(rid))
		{
			if (m_playersDic.ContainsKey(rid))
			{
				CRTPVPPlayerData pd = m_playersDic[rid];
				if (pd != null)
				{
					EventSys.Instance.AddEventNow(EEventType.RTBattle_PeopleLeave, pd, null);

					EventSys.Instance.AddEventNow(EEventType.Country_PlayerRemoveHP, pd, null);

					MultiPlayerPVPBaseSys.Instance.RemoveLevelObj(pd, pd.m_gb);
					ResourceAdaptImp.Instance.Destroy(RessType.RT_Hero, pd.m_gb);

					RemovePlayer(rid);
				}
			}
		}
	}

	/// <summary>
	/// Hands out the live list, not a copy, so any change a caller makes alters the manager's order
	/// and membership.
	/// </summary>
	public List<long> GetPlayerKeyList()
    {
        return m_playerKeyList;

    }
}
