/*
 * Tracks the client's view of a cross-country war: which countries fight on which side, when the
 * fight runs, and how the player's kills and deaths count toward task rewards. Server pushes and
 * replies (declare, begin, end, info, history, guard sync, kill/death sync) update shared state:
 * WarInfo, the group-to-country map, the per-country advantage map, and the start flag with its
 * minute-of-day window. Query methods read that state for buffs, HP bars, teleports and chat
 * broadcasts. SysUpdate polls the clock to send countdown broadcasts and open the start popup
 * once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton system; Init must run before Instance is usable, and Reset clears all war state back
/// to "no war".
/// </summary>
public class CountryWarSys : ISystem
{
	public static CountryWarSys Instance;

	//国战阵营区域坐标
	public Vector3 ATTACK_BORN_POS = new Vector3(153.63f, 40.1f, 152.51f);

	/// <summary>
	/// Also returned by GetSelfAlivePos for defenders outside their own country's zone.
	/// </summary>
	public Vector3 DEFEND_BORN_POS = new Vector3(29.18f, 43.32f, 26.24f);

	private int WarStartTime = 0; //战斗开始/结束客户端时间(分钟显示)

	/// <summary>
	/// Minutes since midnight; taken from config when idle, and set to start + 30 when a start time
	/// comes from the server or the begin push.
	/// </summary>
	private int WarEndTime = 0;

	private CountryWarSys.CountryWarGroup _m_selfCountryGroup = CountryWarSys.CountryWarGroup.None;

	/// <summary>
	/// Holds the declared country's id cast to the zone enum, so it is compared directly against
	/// map ids and country types elsewhere.
	/// </summary>
	private RealTimeMonsterSys.ZoneType _m_countryWarZoneType = RealTimeMonsterSys.ZoneType.None;

	private bool _m_countryWarStart = false;

	/// <summary>
	/// Side to list of country ids. The declaring and declared countries are inserted at index 0 of
	/// their side's list, so allies follow them.
	/// </summary>
	private Dictionary<CountryWarSys.CountryWarGroup, List<int>> m_groupRelationDic = new Dictionary<CountryWarSys.CountryWarGroup, List<int>>();

	private tortador.SCCWarGuardSync m_svrGuardSyncInfo;

	private tortador.SCCWarEnd m_svrCountryWarEndInfo;

	/// <summary>
	/// Country id to the number of countries on its side, cast to the enum: a side with one country
	/// gives One, two countries give Two.
	/// </summary>
	private Dictionary<int, CountryWarSys.CountryWarAdvantageGroup> _m_advantageGroup = new Dictionary<int, CountryWarSys.CountryWarAdvantageGroup>();

	public string TextData_1100229;

	public string TextData_1100230;

	public string[] TextData_CountryName;

	private int ConstantsData_501080 = (int)ConstantsData.GetValue(501080);

	public int CountryWar_Join_Level = (int)ConstantsData.GetValue(501301);

	public CountryWarSys.CountryWarGroup SelfCountryGroup
	{
		get
		{
			return this._m_selfCountryGroup;
		}
		set
		{
			this._m_selfCountryGroup = value;
		}
	}

	public RealTimeMonsterSys.ZoneType CountryWarZoneType
	{
		get
		{
			return this._m_countryWarZoneType;
		}
		set
		{
			this._m_countryWarZoneType = value;
		}
	}

	/// <summary>
	/// Setting false always raises CountryWarEnd, even if the war was already off; code that must
	/// not raise it writes the field directly, as Reset and the WarInfo setter do.
	/// </summary>
	public bool CountryWarStart
	{
		get
		{
			return this._m_countryWarStart;
		}
		set
		{
			this._m_countryWarStart = value;
			if (!this._m_countryWarStart)
			{
				EventSys.Instance.AddEvent(EEventType.CountryWarEnd, null, null);
			}
		}
	}

	public tortador.SCCWarEnd CountryWarEndInfo
	{
		get
		{
			return this.m_svrCountryWarEndInfo;
		}
		set
		{
			this.m_svrCountryWarEndInfo = value;
		}
	}

	/// <summary>
	/// Only the main-server pushes are registered here; the PVP-channel pushes are registered
	/// separately through RegsiterPVPNetPush.
	/// </summary>
	public override void Init()
	{
		CountryWarSys.Instance = this;
		this.InitEventHandle();
		this.RegsiterNetPush();
		this.WarStartTime = (int)ConstantsData.GetValue(501304);
		this.WarEndTime = (int)ConstantsData.GetValue(501305);
		this.TextData_1100229 = TextData.GetText(1100229);
		this.TextData_1100230 = TextData.GetText(1100230);
		this.TextData_CountryName = new string[]
		{
			TextData.GetText(1100040),
			TextData.GetText(1100041),
			TextData.GetText(1100042)
		};
	}

	/// <summary>
	/// Writes the start field directly rather than the property, so a reset raises no CountryWarEnd
	/// event.
	/// </summary>
	public override void Reset()
	{
		this.SelfCountryGroup = CountryWarSys.CountryWarGroup.None;
		this.CountryWarZoneType = RealTimeMonsterSys.ZoneType.None;
		this.m_groupRelationDic.Clear();
		this.m_svrGuardSyncInfo = null;
		this.m_svrCountryWarEndInfo = null;
		this._m_countryWarStart = false;
		this._m_advantageGroup.Clear();
		this.Reset_UI();
	}

	/// <summary>
	/// Each tick only drives the countdown broadcasts and the start popup in UpdateUI.
	/// </summary>
	public override void SysUpdate()
	{
		this.UpdateUI();
	}

	private void InitEventHandle()
	{
		// Handler auto-navigates the player toward a war guard; p1 must be a boxed double holding
		// the guard id, or the cast throws.
		EventSys.Instance.AddHander(EEventType.CountryWarMoveToCWCreture, delegate(EEventType eventId, object p1, object p2)
		{
			if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
			{
				return;
			}
			double guardId = (double)p1;
			zenrelin.ResRTMonsterID monsterID = new zenrelin.ResRTMonsterID(4, (int)guardId);
			RTObject creature = RealTimeMonsterSys.Instance.GetRTCretureByID(RTObjectMainMgr.RTObjectType.CountryWarCreature, monsterID, 0);
			if (creature != null)
			{
				// Targets 5 units along x from the guard rather than its exact position.
				GoalMgrSys.Instance.SelfAutoNavMove(creature.transform.position + new Vector3(5f, 0f, 0f));
			}
		});
	}

    public static zenrelin.ResCWarGuard GetResCWarGuard(int id)
    {
        zenrelin.ResCWarGuard resCWarGuard = (zenrelin.ResCWarGuard)(ResourceSys.Instance.GetEntry<zenrelin.ResCWarGuardList>(id));
        return resCWarGuard;
    }
	
    public bool CheckCountryCreatureDependence(int selfID, int deathID)
    {
        zenrelin.ResCWarGuard resCWarGuard = GetResCWarGuard(selfID);
        // The lock list is checked for deathID, the creature that just died.
        if (resCWarGuard != null && resCWarGuard.@lock.Contains(deathID))
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Linear search of the server's guard HP list; returns 0 when there is no war info or the id
	/// is absent.
	/// </summary>
	public long GetCreatureMaxHPFromSvr(int id)
	{
		if (this.WarInfo != null && this.WarInfo.guards_hp != null)
		{
			for (int i = 0; i < this.WarInfo.guards_hp.Count; i++)
			{
				if (this.WarInfo.guards_hp[i].id == id)
				{
					return this.WarInfo.guards_hp[i].max_hp;
				}
			}
		}
		return 0L;
	}

	/// <summary>
	/// Rebuilds the side map, the player's own side and the advantage map from one war-info
	/// message. Example: groups (Attack,1), (Attack,3), (Defend,2) with declare 1 and bedeclare 2
	/// give Attack [1,3], Defend [2], and advantage 1→Two, 3→Two, 2→One.
	/// </summary>
	private void InitCountryRelation(tortador.SCCWarInfo warInfo)
	{
		if (warInfo == null)
		{
			return;
		}
		// The zone is the declared country's territory.
		this.CountryWarZoneType = (RealTimeMonsterSys.ZoneType)warInfo.bedeclare;
		this.m_groupRelationDic.Clear();
		int i = 0;
		int count = warInfo.groups.Count;
		while (i < count)
		{
			CountryWarSys.CountryWarGroup countryWarGroup = (CountryWarSys.CountryWarGroup)warInfo.groups[i].group;
			if (this.m_groupRelationDic.ContainsKey(countryWarGroup))
			{
				if (warInfo.groups[i].country == warInfo.bedeclare || warInfo.groups[i].country == warInfo.declare)
				{
					this.m_groupRelationDic[countryWarGroup].Insert(0, warInfo.groups[i].country);
				}
				else
				{
					this.m_groupRelationDic[countryWarGroup].Add(warInfo.groups[i].country);
				}
			}
			else
			{
				this.m_groupRelationDic.Add(countryWarGroup, new List<int>());
				if (warInfo.groups[i].country == warInfo.bedeclare || warInfo.groups[i].country == warInfo.declare)
				{
					this.m_groupRelationDic[countryWarGroup].Insert(0, warInfo.groups[i].country);
				}
				else
				{
					this.m_groupRelationDic[countryWarGroup].Add(warInfo.groups[i].country);
				}
			}
			i++;
		}
		if (this.m_groupRelationDic.ContainsKey(CountryWarSys.CountryWarGroup.Attack))
		{
			// A country missing from the Attack list, including one in no group at all, is treated
			// as Defend.
			this.SelfCountryGroup = ((!this.m_groupRelationDic[CountryWarSys.CountryWarGroup.Attack].Contains(CAccMgr.Instance.CountryType)) ? CountryWarSys.CountryWarGroup.Defend : CountryWarSys.CountryWarGroup.Attack);
		}
		this._m_advantageGroup.Clear();
		using (Dictionary<CountryWarSys.CountryWarGroup, List<int>>.ValueCollection.Enumerator groupEnumerator = this.m_groupRelationDic.Values.GetEnumerator())
		{
			while (groupEnumerator.MoveNext())
			{
				List<int> countryList = groupEnumerator.Current;
				int j = 0;
				int groupCount = countryList.Count;
				while (j < groupCount)
				{
					// Dictionary.Add requires each country id to appear only once across all
					// groups.
					this._m_advantageGroup.Add(countryList[j], (CountryWarSys.CountryWarAdvantageGroup)groupCount);
					j++;
				}
			}
		}
	}

	public void ResetSelfCountryGroup()
	{
		if (this.m_groupRelationDic != null && this.m_groupRelationDic.ContainsKey(CountryWarSys.CountryWarGroup.Attack))
		{
			this.SelfCountryGroup = ((!this.m_groupRelationDic[CountryWarSys.CountryWarGroup.Attack].Contains(CAccMgr.Instance.CountryType)) ? CountryWarSys.CountryWarGroup.Defend : CountryWarSys.CountryWarGroup.Attack);
		}
	}

	/// <summary>
	/// Returns the live internal list when present, so callers that change it change the stored
	/// map; an unknown side yields a fresh empty list.
	/// </summary>
	public List<int> GetCountryIDListByGroup(CountryWarSys.CountryWarGroup group)
	{
		if (this.m_groupRelationDic.ContainsKey(group))
		{
			return this.m_groupRelationDic[group];
		}
		return new List<int>();
	}

	/// <summary>
	/// Players of the same country always match, even outside a war. Otherwise both must share a
	/// side during an active war the player can see, and a level passed as -1 or 0 skips that level
	/// check.
	/// </summary>
	public bool CheckPlayerIsSameGroup(int selfCountryID, int playerCountryID, int selfLevel = -1, int playerLevel = -1)
	{
		if (selfCountryID == playerCountryID)
		{
			return true;
		}
		if (!this.CheckShowGuardHPTitle(true))
		{
			return false;
		}
		if (selfLevel > 0 && selfLevel < CountryWar_Join_Level)
		{
			return false;
		}
		if (playerLevel > 0 && playerLevel < CountryWar_Join_Level)
		{
			return false;
		}
		using (Dictionary<CountryWarSys.CountryWarGroup, List<int>>.ValueCollection.Enumerator groupEnumerator = this.m_groupRelationDic.Values.GetEnumerator())
		{
			while (groupEnumerator.MoveNext())
			{
				List<int> countryList = groupEnumerator.Current;
				if (countryList.Contains(selfCountryID) && countryList.Contains(playerCountryID))
				{
					return true;
				}
			}
		}
		return false;
	}

    /// <summary>
    /// Resolves a player's side by id: a loaded PVP player below the level constant has no side; a
    /// player not loaded falls back to head-label data for the country id.
    /// </summary>
    public CountryWarSys.CountryWarGroup CheckCountryWarGroupByRid(long rid)
    {
        int countryID = 0;

        CRTPVPPlayerData playerData = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
        if (playerData != null && playerData.Level < this.ConstantsData_501080)
        {
            return CountryWarSys.CountryWarGroup.None;
        }
        if (playerData == null)
        {
            RTHeadLabelObjectData objectData = RealTimePVPSys.Instance.m_headLabelObjectMgr.GetObjectData(rid);
            if (objectData == null)
            {
                return CountryWarSys.CountryWarGroup.None;
            }
            countryID = objectData.m_roleInfo.country;
        }
        if (playerData != null)
        {
            countryID = playerData.m_countryId;
        }
        int groupIndex = 1;
        // Walks enum values 1 and 2, so Attack is tested before Defend and None/Max are never
        // returned from the loop.
        for (int groupMax = 3; groupIndex < groupMax; groupIndex = groupIndex + 1)
        {
            CountryWarSys.CountryWarGroup countryWarGroup = (CountryWarSys.CountryWarGroup)groupIndex;
            if (this.m_groupRelationDic.ContainsKey(countryWarGroup) && this.m_groupRelationDic[countryWarGroup].Contains(countryID))
            {
                return countryWarGroup;
            }
        }
        return CountryWarSys.CountryWarGroup.None;
    }

	/// <summary>
	/// True only for a qualifying player whose country fights alone on its side, i.e. advantage
	/// One.
	/// </summary>
	public bool CheckPlayerNeedAddGroupBuf(long rid)
	{
		if (this.CheckShowGuardHPTitle(true))
		{
			CRTPVPPlayerData playerByRid = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
			if (playerByRid != null && playerByRid.Level >= this.CountryWar_Join_Level && this._m_advantageGroup.ContainsKey(playerByRid.m_countryId))
			{
				return this._m_advantageGroup[playerByRid.m_countryId] == CountryWarSys.CountryWarAdvantageGroup.One;
			}
		}
		return false;
	}

    public void RegsiterNetPush()
    {
        CNetSys.Instance.registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_CWAR_END, new NetMsgCallBack(this.CountryWarEndPush));
        CNetSys.Instance.registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_CWAR_BEGIN, new NetMsgCallBack(this.CountryWarBeginPush));
        CNetSys.Instance.registerMsgDeal(tortador.CS_CMD.SC_LOGIC_CMD_CWAR_DECLARE_PUSH, new NetMsgCallBack(this.CountryWarDeclarePush));
    }

	public void RegsiterPVPNetPush()
	{
		RealTimePVPSys.Instance.RegPvpPush(tortador.CS_CMD.SC_LOGIC_CMD_CWAR_GUARD_SYNC, new NetMsgCallBack(this.SyncCountryWarGuard));
		RealTimePVPSys.Instance.RegPvpPush(tortador.CS_CMD.SC_LOGIC_CMD_CWAR_KILL_OR_DEAD, new NetMsgCallBack(this.WarKillDeadSyncPush));
	}

	/// <summary>
	/// Keeps the latest guard snapshot only while the war view is active, and forwards it to the
	/// creature manager only when the player stands on the war zone map.
	/// </summary>
	private void SyncCountryWarGuard(tortador.SCPackage msg)
	{
		if (!this.CheckShowGuardHPTitle(true))
		{
			return;
		}
		if (msg != null && msg.body != null && msg.body.cwarGuardSync != null)
		{
			this.m_svrGuardSyncInfo = msg.body.cwarGuardSync;
			if ((int)CountryWarSys.Instance.CountryWarZoneType == CCountryBorderPVPSys.Instance.CountryMapID)
			{
				EventSys.Instance.AddEvent(EEventType.CountryWarSvrSyncGuard, null, null);
				RealTimeMonsterSys.Instance.CurWorkMgr.SyncCWCreature(msg.body.cwarGuardSync);
			}
		}
	}

	/// <summary>
	/// End push. Order matters: the statue is shown before the start flag clears, because
	/// ShowOrHideKingStatue only acts while CheckShowGuardHPTitle passes, which needs the war
	/// started.
	/// </summary>
	private void CountryWarEndPush(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.cwarEnd != null)
		{
			this.ShowOrHideKingStatue(true);
			this.m_svrCountryWarEndInfo = msg.body.cwarEnd;
			this.CountryWarStart = false;
			// Snapshot taken before WarEndProcess nulls WarInfo, so the result screen can still
			// read the finished war.
			this.PreWarInfo = this.WarInfo;
			// The result window opens on the border map outside a team instance, or in the main
			// city if the player had any kill or death in this war.
			if ((RealTimePVPSys.Instance.CheckIsCountryBorder() && !RealTimePVPSys.Instance.CheckIsTeamFuben()) || (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState && CCountrySys.Instance.m_countryInfo != null && this.WarInfo != null && (this.WarInfo.kill_num > 0 || this.WarInfo.dead_num > 0)))
			{
				if (CAccMgr.Instance.Level >= this.CountryWar_Join_Level)
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_jiesuan_ui_window, true, 0, "");
					SoundManager.instance.PlaySounds(EnumUISounds.UI_CountryWarEnd, null, -1f, false);
				}
			}
			if (this.WarInfo != null && (this.WarInfo.kill_num > 0 || this.WarInfo.dead_num > 0))
			{
				EventSys.Instance.AddEventNow(EEventType.CountryWarJoined, null, null);
			}
			this.WarEndProcess();
			this.ReFreshTresury();
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateMainWinTask, null, null);
		}
	}

	/// <summary>
	/// Returns to the idle state: times revert to config values and history is re-fetched.
	/// CheckMusic runs after WarInfo is null and the start flag is off, so war scenes switch to the
	/// main-city sound set.
	/// </summary>
	public void WarEndProcess()
	{
		this.WarInfo = null;
		this.showPopBeginView = false;
		this.WarStartTime = (int)ConstantsData.GetValue(501304);
		this.WarEndTime = (int)ConstantsData.GetValue(501305);
		this.GetHistoryInfo();
		this.CheckMusic();
	}

	/// <summary>
	/// Applies the country's treasury change from the end message: added on a win, subtracted on a
	/// loss, floored at 0. Example: treasury 100, loss of 150 gives -50, stored as 0.
	/// </summary>
	private void ReFreshTresury()
	{
		int tresury = (int)this.CountryWarEndInfo.country.Find((tortador.CWarEndCountry x) => x.country == CCountrySys.Instance.m_countryInfo.m_country).tresury;
		CCountrySys.Instance.m_countryInfo.m_tresury += ((!this.CountryWarEndInfo.is_win) ? (-tresury) : tresury);
		if (CCountrySys.Instance.m_countryInfo.m_tresury < 0)
		{
			CCountrySys.Instance.m_countryInfo.m_tresury = 0;
		}
	}

	/// <summary>
	/// Begin push: the start window is anchored to the client clock at arrival, lasting 30 minutes.
	/// The start flag is set first because CheckMusic and ShowOrHideKingStatue both test it.
	/// </summary>
	private void CountryWarBeginPush(tortador.SCPackage msg)
	{
		this.CountryWarStart = true;
		if (this.WarInfo != null)
		{
			// Written as the current timestamp, so a later WarInfo assignment of this object
			// derives the same start minute.
			this.WarInfo.gm_war_time = TimerSys.Instance.GetCurrentDateTime();
		}
		DateTime currentDate = TimerSys.Instance.GetCurrentDate();
		this.WarStartTime = currentDate.Hour * 60 + currentDate.Minute;
		this.WarEndTime = this.WarStartTime + 30;
		this.CheckMusic();
		EventSys.Instance.AddEventNow(EEventType.CountryWarStart, null, null);
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateMainWinTask, null, null);
		this.ShowOrHideKingStatue(false);
	}

	/// <summary>
	/// DeclarePush_UI assigns WarInfo before the relation maps are rebuilt from the same message.
	/// </summary>
	private void CountryWarDeclarePush(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.cwarInfo != null)
		{
			this.DeclarePush_UI(msg.body.cwarInfo);
			this.InitCountryRelation(msg.body.cwarInfo);
			GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.CountryWarDeclare, null, null);
		}
	}
	//国战宣战请求
	public void SendCountryWarDeclareReq(int targetCountryID)
	{
		tortador.CSPackageBody body = new tortador.CSPackageBody();
		body.cwarDeclare = new tortador.CSCWarDeclare();
		body.cwarDeclare.target = targetCountryID;
        // The callback only logs an error; no reply data is used.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CWAR_DECLARE, body, delegate(tortador.SCPackage msg)
		{
			Debug.LogError("SendCountryWarDeclareReq error");
		}, null, true, false, null, true, false, null);
	}

	/// <summary>
	/// Returns a respawn point: attackers get the nearest Attack-side war creature plus (2,0,2);
	/// defenders outside their own country's zone get the defender position; otherwise isGet is
	/// false and Vector3.zero comes back.
	/// </summary>
	public Vector3 GetSelfAlivePos(out bool isGet)
	{
		Vector3 result = Vector3.zero;
		if (this.SelfCountryGroup == CountryWarSys.CountryWarGroup.Attack)
		{
			List<GameObject> creatureObjects = RealTimeMonsterSys.Instance.GetRTGameObjectsByType(RTObjectMainMgr.RTObjectType.CountryWarCreature);
			// Largest float, so the first eligible creature always becomes the nearest.
			float minDistance = 3.40282347E+38f;
			int nearestIndex = -1;
			for (int i = 0; i < creatureObjects.Count; i++)
			{
				if (creatureObjects[i] != null)
				{
					RTCountryWarCreature creature = creatureObjects[i].GetComponent<RTCountryWarCreature>();
					if (creature != null && creature.m_rtCountryCreatureData.m_countryWarGroup == CountryWarSys.CountryWarGroup.Attack)
					{
						float distance = Vector3.Distance(CPlayer.GetSelf().m_player.transform.position, creatureObjects[i].transform.position);
						if (distance < minDistance)
						{
							minDistance = distance;
							nearestIndex = i;
						}
					}
				}
			}
			if (nearestIndex != -1)
			{
				result = creatureObjects[nearestIndex].transform.position + new Vector3(2f, 0f, 2f);
				isGet = true;
			}
			else
			{
				isGet = false;
			}
		}
		else if (this.SelfCountryGroup == CountryWarSys.CountryWarGroup.Defend && (int)CountryWarSys.Instance.CountryWarZoneType != CAccMgr.Instance.CountryType)
		{
			result = this.DEFEND_BORN_POS;
			isGet = true;
		}
		else
		{
			isGet = false;
		}
		return result;
	}

	/// <summary>
	/// Moves the player into the war zone at the side's start position. When already on the zone
	/// map it proceeds only from the guild territory state.
	/// </summary>
	public void TransferToFightScene()
	{
		if (CCountryBorderPVPSys.Instance.CountryMapID == (int)CountryWarSys.Instance.CountryWarZoneType)
		{
			if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GuildTerritoryState)
			{
				return;
			}
		}
		if (SceneManager.Instance.IsSelfNavMove())
		{
			EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1, null);
		}
		WindowRoot curWindowRoot = TortaDorWindowMgr.Instance.GetCurWindowRoot(new TortaDorWindowEnum[0]);
		// Blocked while one of these three windows is open; the player sees a tip instead.
		if (curWindowRoot != null && (curWindowRoot.m_currentWindowEnum == TortaDorWindowEnum.lotteryResult_ui_window || curWindowRoot.m_currentWindowEnum == TortaDorWindowEnum.cardGet_ui_window || curWindowRoot.m_currentWindowEnum == TortaDorWindowEnum.myteam_ui_window))
		{
			WindowRoot.ShowTips(2000013);
			return;
		}
		// Windows are closed before the move; a player with side None gets the windows closed but
		// no move.
		TortaDorWindowMgr.Instance.ReturnToMainCity();
		TortaDorWindowMgr.Instance.ClearOpenedWindowList();
		if (this.SelfCountryGroup == CountryWarSys.CountryWarGroup.Attack)
		{
			CCountryBorderPVPSys.Instance.IsCountryTransfer = true;
			CCountryBorderPVPSys.Instance.CountryWarBornPos = this.ATTACK_BORN_POS;
			SceneManager.Instance.HandleMoveToScene(SceneObjectData.SceneType.CountryTargetWangCheng, this.ATTACK_BORN_POS, null, (int)CountryWarSys.Instance.CountryWarZoneType, 1f, true);
		}
		else if (this.SelfCountryGroup == CountryWarSys.CountryWarGroup.Defend)
		{
			CCountryBorderPVPSys.Instance.IsCountryTransfer = true;
			CCountryBorderPVPSys.Instance.CountryWarBornPos = this.DEFEND_BORN_POS;
			SceneManager.Instance.HandleMoveToScene(SceneObjectData.SceneType.CountryTargetWangCheng, this.DEFEND_BORN_POS, null, (int)CountryWarSys.Instance.CountryWarZoneType, 1f, true);
		}
	}

	/// <summary>
	/// True while the player is on the border map, that map is the war zone, the war has started
	/// and WarInfo exists; with needCheckLevel the player must also reach the join level.
	/// </summary>
	public bool CheckShowGuardHPTitle(bool needCheckLevel = true)
	{
		if (RealTimePVPSys.Instance.CheckIsCountryBorder() && CCountryBorderPVPSys.Instance.CountryMapID == (int)CountryWarSys.Instance.CountryWarZoneType && CountryWarSys.Instance.CountryWarStart && this.WarInfo != null)
		{
			if (needCheckLevel)
			{
				if (CAccMgr.Instance.Level >= this.CountryWar_Join_Level)
				{
					return true;
				}
			}
			else
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Shows the guard's HP bar under the own-side or enemy-side child object, with the immune
	/// label following the creature's invincibility. Example: 2500 of 10000 HP fills 0.25. The
	/// whole button hides when the guard is not loaded.
	/// </summary>
	public void SetGuardHPTitle(Transform btnTrans, int guardID)
	{
		RTObject creatureObject = RealTimeMonsterSys.Instance.GetRTCretureByID(RTObjectMainMgr.RTObjectType.CountryWarCreature, new zenrelin.ResRTMonsterID(4, guardID), 0);
		if (creatureObject != null && creatureObject.m_rtType == RTObjectMainMgr.RTObjectType.CountryWarCreature)
		{
			RTCountryWarCreature creature = creatureObject as RTCountryWarCreature;
			TortaDorUITools.SetActive(btnTrans, true);
			Transform selfTrans = TortaDorUITools.GetTrans(btnTrans, "zhuangtai1");
			Transform enemyTrans = TortaDorUITools.GetTrans(btnTrans, "zhuangtai2");
			bool isSelfGroup = CountryWarSys.Instance.SelfCountryGroup == creature.m_rtCountryCreatureData.m_countryWarGroup;
			Transform parent = (!isSelfGroup) ? enemyTrans : selfTrans;
			TortaDorUITools.SetActive(selfTrans, isSelfGroup);
			TortaDorUITools.SetActive(enemyTrans, !isSelfGroup);
			Transform progressBar = TortaDorUITools.GetTrans(parent, "progressbar");
			TortaDorUITools.SetActive(TortaDorUITools.GetTrans(parent, "label_immune"), creature.GetInvincilbe());
			// Multiplying by 1.0 forces floating-point division so the fill is not truncated to 0.
			TortaDorUITools.SetFillSprite(progressBar, (float)(creature.m_monsterData.m_currentHP / (creature.m_rtCountryCreatureData.m_maxHP * 1.0)));
		}
		else
		{
			TortaDorUITools.SetActive(btnTrans, false);
		}
	}

	/// <summary>
	/// Country ids 1 to 3 map to full names; any other id gives an empty string.
	/// </summary>
	public static string GetCountryNameByID(int countryID)
	{
		string result = "";
		if (countryID == 1)
		{
			result = TextData.GetText(1100224);
		}
		else if (countryID == 2)
		{
			result = TextData.GetText(1100225);
		}
		else if (countryID == 3)
		{
			result = TextData.GetText(1100226);
		}
		return result;
	}

	/// <summary>
	/// Same ids as GetCountryNameByID but the short text entries, the same ones Init stores in
	/// TextData_CountryName.
	/// </summary>
	public static string GetCountryNameSimpleByID(int countryID)
	{
		string result = "";
		if (countryID == 1)
		{
			result = TextData.GetText(1100040);
		}
		else if (countryID == 2)
		{
			result = TextData.GetText(1100041);
		}
		else if (countryID == 3)
		{
			result = TextData.GetText(1100042);
		}
		return result;
	}

	/// <summary>
	/// Returns the icon sprite name for ids 1 to 3, or an empty string.
	/// </summary>
	public static string GetCountrySpriteNameByID(int countryID)
	{
		string result = "";
		if (countryID == 1)
		{
			result = "country_state_ico_jinling";
		}
		else if (countryID == 2)
		{
			result = "country_state_ico_chiyan";
		}
		else if (countryID == 3)
		{
			result = "country_state_ico_qingqiu";
		}
		return result;
	}

	/// <summary>
	/// Opens the assist window at most once per calendar day per account, and only for players
	/// between the join level and the configured upper level while on the active war map.
	/// </summary>
	public void CheckNeedOpenCountryWarAssistWindow()
	{
		int maxAssistLevel = (int)ConstantsData.GetValue(501378);
		if (CAccMgr.Instance.Level >= maxAssistLevel)
		{
			return;
		}
		if (CCountryBorderPVPSys.Instance.CountryMapID == (int)CountryWarSys.Instance.CountryWarZoneType && CAccMgr.Instance.Level >= this.CountryWar_Join_Level && CountryWarSys.Instance.CountryWarStart)
		{
			string key = TortaDorString.LinkString(new object[]
			{
				CAccMgr.Instance.RID.ToString(),
				"_",
				"CountryWar_Assist_Window"
			});
			// Key is "<RID>_CountryWar_Assist_Window" and holds the last day shown; the condition
			// reduces to "not stored yet, or stored day differs from today".
			int lastShowDay = PlayerPrefs.GetInt(key);
			if ((lastShowDay != 0 && lastShowDay != TimerSys.Instance.GetCurrentDay()) || lastShowDay == 0)
			{
				PlayerPrefs.SetInt(key, TimerSys.Instance.GetCurrentDay());
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.assist_ui_window, true, 0, "");
			}
		}
	}

	/// <summary>
	/// The king statue is toggled only while the war view check passes, ignoring level; if showing
	/// and no statue object exists yet, one is requested from server data. The base object is
	/// loaded once and toggled regardless of that check.
	/// </summary>
	public void ShowOrHideKingStatue(bool isShow)
	{
		if (this.CheckShowGuardHPTitle(false))
		{
			CRTPVPPlayerData kingStatusInCurCountry = KingStatueSys.Instance.GetKingStatusInCurCountry();
			if (kingStatusInCurCountry != null)
			{
				if (kingStatusInCurCountry.m_gb != null)
				{
					kingStatusInCurCountry.m_gb.SetActive(isShow);
					if (isShow)
					{
						EventSys.Instance.AddEvent(EEventType.Country_PlayerAddOrUpdateHP, kingStatusInCurCountry, kingStatusInCurCountry.IsShowHP);
					}
					else
					{
						EventSys.Instance.AddEvent(EEventType.Country_PlayerRemoveHP, kingStatusInCurCountry, null);
					}
				}
				else if (isShow)
				{
					KingStatueSys.Instance.CreatureKingStatue_FromSvr(false, true);
				}
			}
		}
		if (this.StatueStepGB == null)
		{
			this.StatueStepGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "SceneGuoZhan_dizuo_02a", RessStorgeType.RST_Never, false, null);
		}
		if (this.StatueStepGB != null)
		{
			this.StatueStepGB.SetActive(isShow);
		}
	}

	private GameObject StatueStepGB;

	private bool isGetWarInfo = false;

	public tortador.SCCWarInfo _WarInfo;

	/// <summary>
	/// Countdown slots already broadcast; cleared whenever WarInfo is assigned so a new war
	/// rebroadcasts.
	/// </summary>
	private List<int> broadTimeList = new List<int>();

	private int constDiff = (int)ConstantsData.GetValue(501318);

	private int broadLimitTime = (int)ConstantsData.GetValue(501317);

	/// <summary>
	/// Setting war info also re-derives the time window and can mark the war started without
	/// raising events.
	/// </summary>
	public tortador.SCCWarInfo WarInfo
	{
		get
		{
			return this._WarInfo;
		}
		set
		{
			this._WarInfo = value;
			this.broadTimeList.Clear();
			if (this._WarInfo != null)
			{
				if (this._WarInfo.gm_war_time != 0)
				{
					DateTime serverUtcStart = TimerSys.Instance.GetaServerUtcStart();
					// gm_war_time is seconds from the server's UTC start; only the hour and minute
					// of that date are kept as the start minute.
					DateTime warStartDate = serverUtcStart.AddSeconds(_WarInfo.gm_war_time);
					this.WarStartTime = warStartDate.Hour * 60 + warStartDate.Minute;
					this.WarEndTime = this.WarStartTime + 30;
				}
				// Status 0 or 3, or a missing country on either side, means no running war;
				// HandleCountryWarInfo uses the same test.
				if (this._WarInfo.bedeclare != 0 && this._WarInfo.declare != 0 && this._WarInfo.status != 0 && this._WarInfo.status != 3)
				{
					DateTime currentDate = TimerSys.Instance.GetCurrentDate();
					int nowMinute = currentDate.Hour * 60 + currentDate.Minute;
					// Marks a war already in progress when info arrives inside [start, end), e.g.
					// after reconnecting mid-war.
					if (!this._m_countryWarStart && nowMinute >= this.WarStartTime && nowMinute < this.WarEndTime)
					{
						this._m_countryWarStart = true;
					}
				}
			}
		}
	}

	public tortador.SCCWarInfo PreWarInfo;

	public tortador.SCCWarHistory WarHistory;

	private int _maxTaskNum = 0;

	private bool showPopBeginView = false;

	/// <summary>
	/// Highest first-parameter among type-3 award entries, i.e. the largest kill+death target.
	/// Cached only once positive, so an empty table is rescanned on every read.
	/// </summary>
	public int MaxTaskNum
	{
		get
		{
			if (this._maxTaskNum <= 0)
			{
				foreach (KeyValuePair<object, ProtoBuf.IExtensible> awardEntry in ResourceSys.Instance.GetTable<zenrelin.ResCWarAwardList>())
				{
					zenrelin.ResCWarAwardID resCWarAwardID = awardEntry.Key as zenrelin.ResCWarAwardID;
					zenrelin.ResCWarAward resCWarAward = awardEntry.Value as zenrelin.ResCWarAward;
					if (resCWarAwardID.type == 3u && resCWarAward.param.Count > 0)
					{
						if (this._maxTaskNum < resCWarAward.param[0])
						{
							this._maxTaskNum = resCWarAward.param[0];
						}
					}
				}
			}
			return this._maxTaskNum;
		}
	}

	public int GetKillAndDeadCount()
	{
		if (this.WarInfo != null)
		{
			return this.WarInfo.kill_num + this.WarInfo.dead_num;
		}
		return 0;
	}

	/// <summary>
	/// Requests current war info and, separately, the war history.
	/// </summary>
	public void InitData()
	{
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CWAR_INFO, null, new NetMsgCallBack(this.HandleCountryWarInfo), null, true, false, null, true, false, null);
		this.GetHistoryInfo();
	}

	/// <summary>
	/// Accepts the info only for a running war; otherwise clears it and turns the start flag off,
	/// which raises CountryWarEnd only if the war was on.
	/// </summary>
	public void HandleCountryWarInfo(tortador.SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.cwarInfo == null)
		{
			return;
		}
		if (msg.body.cwarInfo.declare != 0 && msg.body.cwarInfo.bedeclare != 0 && msg.body.cwarInfo.status != 0 && msg.body.cwarInfo.status != 3)
		{
			this.WarInfo = msg.body.cwarInfo;
			this.InitCountryRelation(this.WarInfo);
		}
		else
		{
			this.WarInfo = null;
			if (this.CountryWarStart)
			{
				this.CountryWarStart = false;
			}
		}
		// Marks that info has arrived at least once; CheckCountryWarCanDeclare requires this
		// before offering a declaration.
		this.isGetWarInfo = true;
		this.CheckNeedOpenDeclare();
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshZhanZhengIcon, null, null);
	}

	public void CheckNeedOpenDeclare()
	{
		if (this.CheckCountryWarCanDeclare())
		{
			if ((RealTimePVPSys.Instance.CheckIsCountryBorder() && !RealTimePVPSys.Instance.CheckIsTeamFuben()) || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_information_ui_window, true, 0, "");
			}
		}
	}

	/// <summary>
	/// Replaces the stored history and reverses the list in place, so callers see the opposite of
	/// the server's order.
	/// </summary>
	private void GetHistoryInfo()
	{
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CWAR_HISTORY, null, delegate(tortador.SCPackage msg)
		{
			if (msg == null || msg.body == null || msg.body.cwarHistory == null)
			{
				return;
			}
			this.WarHistory = msg.body.cwarHistory;
			this.WarHistory.history.Reverse();
		}, null, true, false, null, true, false, null);
	}

	/// <summary>
	/// Posts the declaration chat message. Message 207 names declarer, declarer's ally and
	/// declared; 208 names declarer, declared and the declared side's ally. The first argument is
	/// the start hour, e.g. 1230 minutes / 60 = 20.
	/// </summary>
	private void DeclarePush_UI(tortador.SCCWarInfo msg)
	{
		if (msg == null || msg.bedeclare == 0 || msg.declare == 0)
		{
			return;
		}
		this.WarInfo = msg;
		if (this.GetOtherGroupCountry(this.WarInfo.groups, this.WarInfo.declare) != 0)
		{
			List<string> args = new List<string>();
			args.Add((this.WarStartTime / 60).ToString());
			args.Add(CCountrySys.GetCountryNameById(this.WarInfo.declare));
			args.Add(CCountrySys.GetCountryNameById(this.GetOtherGroupCountry(this.WarInfo.groups, this.WarInfo.declare)));
			args.Add(CCountrySys.GetCountryNameById(this.WarInfo.bedeclare));
			CChatSys.Instance.AddSystemNewMsgItem(207, args, 1);
		}
		else
		{
			List<string> args = new List<string>();
			args.Add((this.WarStartTime / 60).ToString());
			args.Add(CCountrySys.GetCountryNameById(this.WarInfo.declare));
			args.Add(CCountrySys.GetCountryNameById(this.WarInfo.bedeclare));
			args.Add(CCountrySys.GetCountryNameById(this.GetOtherGroupCountry(this.WarInfo.groups, this.WarInfo.bedeclare)));
			CChatSys.Instance.AddSystemNewMsgItem(208, args, 1);
		}
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshZhanZhengIcon, null, null);
	}

	/// <summary>
	/// Dropped when no WarInfo is held, so counts only update during a known war.
	/// </summary>
	private void WarKillDeadSyncPush(tortador.SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.cwarKillDeadSync == null || this.WarInfo == null)
		{
			return;
		}
		this.WarInfo.kill_num = msg.body.cwarKillDeadSync.kill_num;
		this.WarInfo.dead_num = msg.body.cwarKillDeadSync.dead_num;
		TaskStatus countryWarTask = TaskSys.Instance.GetCountryWarTask();
		// Below the target the task entry is refreshed with the task itself; exactly at the target
		// a generic refresh is sent; above it no task refresh is sent.
		if (this.WarInfo.kill_num + this.WarInfo.dead_num < this.MaxTaskNum && countryWarTask != null)
		{
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateMainWinTask, countryWarTask, null);
		}
		else if (this.WarInfo.kill_num + this.WarInfo.dead_num == this.MaxTaskNum)
		{
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateMainWinTask, null, null);
		}
		EventSys.Instance.AddEventNow(EEventType.CountryWarKillDeadSync, null, null);
	}

	/// <summary>
	/// Per-tick countdown: once the war has started the popup opens and showPopBeginView stops
	/// further work until the war ends or a reset.
	/// </summary>
	private void UpdateUI()
	{
		if (this.WarInfo == null || this.showPopBeginView)
		{
			return;
		}
		DateTime currentDate = TimerSys.Instance.GetCurrentDate();
		int nowMinute = currentDate.Hour * 60 + currentDate.Minute;
		int remainMinute = this.WarStartTime - nowMinute;
		if (this.CountryWarStart)
		{
			this.ShowPopView();
		}
		else if (remainMinute > 0)
		{
			// Broadcasts on exact multiples of constDiff minutes, up to broadLimitTime slots.
			// Example with constDiff 10: 30 minutes left gives slot 3 and broadcasts once; 29
			// gives slot 2 but is not a multiple; 20 fires slot 2.
			int broadIndex = remainMinute / this.constDiff;
			if (this.broadTimeList.Contains(broadIndex))
			{
				return;
			}
			if (remainMinute % this.constDiff == 0 && broadIndex <= this.broadLimitTime)
			{
				this.broadTimeList.Add(broadIndex);
				this.CheckNeedBroad();
			}
		}
	}

	/// <summary>
	/// Picks the chat message by the player's role: declarer (200), declared (203), declarer's ally
	/// (201) or declared's ally (204); other countries get nothing.
	/// </summary>
	private void CheckNeedBroad()
	{
		if (this.WarInfo != null)
		{
			if (this.WarInfo.declare == CCountrySys.Instance.m_countryInfo.m_country)
			{
				List<string> args = new List<string>();
				args.Add((this.WarStartTime / 60).ToString());
				args.Add(CCountrySys.GetCountryNameById(this.WarInfo.bedeclare));
				CChatSys.Instance.AddSystemNewMsgItem(200, args, 1);
			}
			else if (this.WarInfo.bedeclare == CCountrySys.Instance.m_countryInfo.m_country)
			{
				List<string> args = new List<string>();
				args.Add(CCountrySys.GetCountryNameById(this.WarInfo.declare));
				args.Add((this.WarStartTime / 60).ToString());
				CChatSys.Instance.AddSystemNewMsgItem(203, args, 1);
			}
			else if (this.GetOtherGroupCountry(this.WarInfo.groups, this.WarInfo.declare) == CCountrySys.Instance.m_countryInfo.m_country)
			{
				List<string> args = new List<string>();
				args.Add(CCountrySys.GetCountryNameById(this.WarInfo.declare));
				args.Add((this.WarStartTime / 60).ToString());
				args.Add(CCountrySys.GetCountryNameById(this.WarInfo.bedeclare));
				CChatSys.Instance.AddSystemNewMsgItem(201, args, 1);
			}
			else if (this.GetOtherGroupCountry(this.WarInfo.groups, this.WarInfo.bedeclare) == CCountrySys.Instance.m_countryInfo.m_country)
			{
				List<string> args = new List<string>();
				args.Add(CCountrySys.GetCountryNameById(this.WarInfo.declare));
				args.Add((this.WarStartTime / 60).ToString());
				args.Add(CCountrySys.GetCountryNameById(this.WarInfo.bedeclare));
				CChatSys.Instance.AddSystemNewMsgItem(204, args, 1);
			}
		}
	}

	private void ShowPopView()
	{
		if (CAccMgr.Instance.Level < this.CountryWar_Join_Level)
		{
			return;
		}
		if (this.WarInfo == null)
		{
			return;
		}
		// showPopBeginView is only set when the window actually opens, so a player elsewhere keeps
		// being retried each tick.
		if ((RealTimePVPSys.Instance.CheckIsCountryBorder() && !RealTimePVPSys.Instance.CheckIsTeamFuben()) || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState || GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
		{
			this.showPopBeginView = true;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_popup_ui_window, true, 0, "");
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshZhanZhengIcon, null, null);
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_UpdateMainWinTask, null, null);
			SoundManager.instance.PlaySounds(EnumUISounds.UI_CountryWarBegin, null, -1f, false);
		}
	}

	private void Reset_UI()
	{
		this.WarInfo = null;
		this.PreWarInfo = null;
		this.WarHistory = null;
		this.showPopBeginView = false;
		this.isGetWarInfo = false;
	}

	private void CheckMusic()
	{
		if (RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			if (SceneManager.Instance.m_curSceneType == SceneType.CountryWangCheng || SceneManager.Instance.m_curSceneType == SceneType.CountryEnemyWangCheng)
			{
				if (CountryWarSys.Instance.CheckShowGuardHPTitle(true))
				{
					SoundManager.instance.InitSounds(EnumSceneType.EST_BattleScene);
				}
				else
				{
					SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);
				}
			}
		}
	}

	/// <summary>
	/// is_win is read from the declaring side: a win counts for the declarer and its ally, a loss
	/// counts for the declared country and its ally.
	/// </summary>
	public int GetWinWarCount(int countryId)
	{
		int winCount = 0;
		int country = CCountrySys.Instance.m_countryInfo.m_country;
		if (this.WarHistory != null)
		{
			int i = 0;
			int count = this.WarHistory.history.Count;
			while (i < count)
			{
				tortador.CWarHistory cwarHistory = this.WarHistory.history[i];
				if (cwarHistory.is_win)
				{
					if (cwarHistory.declare == countryId || cwarHistory.declare == this.GetOtherGroupCountry(cwarHistory.groups, countryId))
					{
						winCount++;
					}
				}
				else if (cwarHistory.bedeclare == countryId || cwarHistory.bedeclare == this.GetOtherGroupCountry(cwarHistory.groups, countryId))
				{
					winCount++;
				}
				i++;
			}
		}
		return winCount;
	}

	/// <summary>
	/// Finds the country's own group entry, then any other country in that group; returns 0 if the
	/// country is absent or alone.
	/// </summary>
	public int GetOtherGroupCountry(List<tortador.CWarCountryGroup> groups, int countryId)
	{
		if (groups != null)
		{
			tortador.CWarCountryGroup myGroup = groups.Find((tortador.CWarCountryGroup x) => x.country == countryId);
			if (myGroup != null)
			{
				tortador.CWarCountryGroup cwarCountryGroup = groups.Find((tortador.CWarCountryGroup x) => x.group == myGroup.group && x.country != countryId);
				if (cwarCountryGroup != null)
				{
					return cwarCountryGroup.country;
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Returns the start or end minute of the day.
	/// </summary>
	public int GetWarTime(bool isBegin)
	{
		int result = 0;
		if (isBegin)
		{
			result = this.WarStartTime;
		}
		else
		{
			result = this.WarEndTime;
		}
		return result;
	}

	/// <summary>
	/// Default isBegin false, so it returns the end time.
	/// </summary>
	public int GetServerWarTime(bool isBegin = false)
	{
		if (this.WarInfo != null)
		{
			return this.GetClientWarTime(isBegin);
		}
		return 0;
	}

	/// <summary>
	/// Converts a minute-of-day into an absolute timestamp by adding the seconds remaining from
	/// now. Example: start 1200, now 19:30:15 = 70215 s, diff 72000 - 70215 = 1785, result =
	/// current timestamp + 1785.
	/// </summary>
	public int GetClientWarTime(bool isBegin)
	{
		if (this.WarInfo != null)
		{
			DateTime currentDate = TimerSys.Instance.GetCurrentDate();
			int nowSecond = currentDate.Hour * 3600 + currentDate.Minute * 60 + currentDate.Second;
			int diffSecond = CountryWarSys.Instance.GetWarTime(isBegin) * 60 - nowSecond;
			return TimerSys.Instance.GetCurrentDateTime() + diffSecond;
		}
		return 0;
	}

	/// <summary>
	/// Both bounds are inclusive and compared in minutes of day.
	/// </summary>
	public bool IsInDeclareTime()
	{
		DateTime currentDate = TimerSys.Instance.GetCurrentDate();
		int nowMinute = currentDate.Hour * 60 + currentDate.Minute;
		return nowMinute >= ConstantsData.GetValue(501302) && nowMinute <= ConstantsData.GetValue(501303);
	}

	public bool CheckCountryWarCanDeclare()
	{
		return CCountrySys.Instance.CheckHasDeclareWar(CAccMgr.Instance.RID) && this.IsInDeclareTime() && CountryWarSys.Instance.WarInfo == null && this.isGetWarInfo;
	}

	/// <summary>
	/// Returns the highest reward tier whose kill+death target is reached. Example with targets 5,
	/// 10, 20 and total 12: the 10 tier, with isFinshed true. If none is reached, entry (3,1) is
	/// returned with isFinshed false.
	/// </summary>
	public zenrelin.ResCWarAward GetCurFinishTaskItem(ref bool isFinshed)
	{
		zenrelin.ResCWarAward resCWarAward = null;
		if (this.WarInfo != null)
		{
			int maxParam = int.MinValue;
			foreach (KeyValuePair<object, ProtoBuf.IExtensible> awardEntry in ResourceSys.Instance.GetTable<zenrelin.ResCWarAwardList>())
			{
				zenrelin.ResCWarAwardID resCWarAwardID = awardEntry.Key as zenrelin.ResCWarAwardID;
				zenrelin.ResCWarAward award = awardEntry.Value as zenrelin.ResCWarAward;
				if (resCWarAwardID.type == 3u && award.param.Count > 0 && this.WarInfo.kill_num + this.WarInfo.dead_num >= award.param[0])
				{
					if (maxParam < award.param[0])
					{
						maxParam = award.param[0];
						resCWarAward = award;
					}
				}
			}
		}
		if (resCWarAward == null)
		{
			resCWarAward = (zenrelin.ResCWarAward)(ResourceSys.Instance.GetEntry<zenrelin.ResCWarAwardList>(new zenrelin.ResCWarAwardID(3u, 1)));
			isFinshed = false;
		}
		else
		{
			isFinshed = true;
		}
		return resCWarAward;
	}

	/// <summary>
	/// Returns the lowest target not yet reached (20 in the example above), or null when all are
	/// reached or there is no war info.
	/// </summary>
	public zenrelin.ResCWarAward GetCurTaskItem()
	{
		zenrelin.ResCWarAward result = null;
		if (this.WarInfo != null)
		{
			int minParam = int.MaxValue;
			foreach (KeyValuePair<object, ProtoBuf.IExtensible> awardEntry in ResourceSys.Instance.GetTable<zenrelin.ResCWarAwardList>())
			{
				zenrelin.ResCWarAwardID resCWarAwardID = awardEntry.Key as zenrelin.ResCWarAwardID;
				zenrelin.ResCWarAward resCWarAward = awardEntry.Value as zenrelin.ResCWarAward;
				if (resCWarAwardID.type == 3u && resCWarAward.param.Count > 0 && this.WarInfo.kill_num + this.WarInfo.dead_num < resCWarAward.param[0])
				{
					if (minParam > resCWarAward.param[0])
					{
						minParam = resCWarAward.param[0];
						result = resCWarAward;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Numeric values matter: server group ids are cast straight to this enum, and
	/// CheckCountryWarGroupByRid loops over 1 and 2.
	/// </summary>
	public enum CountryWarGroup
	{
		None,
		Attack,
		Defend,
		Max
	}

	/// <summary>
	/// Values equal the number of countries on a side, since InitCountryRelation casts the list
	/// count to this enum.
	/// </summary>
	public enum CountryWarAdvantageGroup
	{
		One = 1,
		Two
	}
}
