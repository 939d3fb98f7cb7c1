/*
 * Looks up guild dungeon levels and chapters, tracks each level's fight state, current challenger
 * and cooldown end time, applies inspire buffs to a player, and opens or refreshes several guild
 * windows. Levels live in _levelList under the key cityIndex * keyNum + stage, and chapters are
 * addressed from 1. Progress updates add or remove entries in m_challengerInfoDic and m_CDTimeDic
 * together. Cooldowns are stored as absolute end times in whole seconds of
 * Time.realtimeSinceStartup, and expired ones are dropped only when checked. The window methods
 * show a window through TortaDorWindowMgr, fetch it again in the load callback, bind handlers when
 * showing, clear them when hiding, and pull server data only when the cache is null.
 */
using System.Collections.Generic;
using zenrelin;
using System;
using UnityEngine;
using tortador;

public partial class GuildSys : ISystem
{
	//狼族传承
	public Dictionary<int, CGuildFuBenLevel> getAllLevelList()
	{
		// Returns the shared dictionary itself, so any change a caller makes to it changes this
		// system's level data.
		return _levelList;
	}

	/// <summary>
	/// Chapters are numbered from 1, so chapter 1 reads _chapterList[0]; any index above the
	/// chapter count returns null.
	/// </summary>
	public List<int> getCityIndexListByChapterIndex(int chapterIndex)
	{
		if (_chapterList.Count < chapterIndex)
		{
			return null;
		}
		return _chapterList[chapterIndex - 1].m_cityIndexList;
	}
	/// <summary>
	/// Uses the same 1-based rule as the city lookup above: an index above the count gives null.
	/// </summary>
	public CGuildFuBenChapter getChapterDataByChapterIndex(int chapterIndex)
	{
		if (_chapterList.Count < chapterIndex)
		{
			return null;
		}
		return _chapterList[chapterIndex - 1];
	}

	/// <summary>
	/// Collects the stage-1 level of each city in the chapter, in the chapter's city order; for
	/// cities [4, 7] it reads keys 4 * keyNum + 1 and 7 * keyNum + 1. chapterIndex must lie within
	/// 1 and the chapter count.
	/// </summary>
	public List<CGuildFuBenLevel> getCityListByChapterIndex(int chapterIndex)
	{
		List<int> cityIndexList = getCityIndexListByChapterIndex(chapterIndex);
		List<CGuildFuBenLevel> result = new List<CGuildFuBenLevel>();
		for (int i = 0; i < cityIndexList.Count; i++)
		{
			result.Add(_levelList[cityIndexList[i] * keyNum + 1]);
		}
		return result;
	}

	public CGuildFuBenLevel getLevelByCityAndStage(int cityIndex, int stage)
	{
		// With a keyNum of 10, city 3 stage 2 gives key 32. An unknown key returns null rather
		// than throwing.
		int key = cityIndex * keyNum + stage;
		if (_levelList.ContainsKey(key))
		{
			return _levelList[key];
		}
		return null;
	}

	public List<CGuildFuBenLevel> getLevelListOfSingleCity(int cityIndex)
	{
		List<CGuildFuBenLevel> result = new List<CGuildFuBenLevel>();
		// Always returns three entries for stages 1 to 3; a stage missing from the dictionary
		// shows up as a null entry, not a shorter list.
		for (int i = 1; i <= 3; i++)
		{
			result.Add(getLevelByCityAndStage(cityIndex, i));
		}
		return result;
	}
	public CGuildFuBenLevel getLevelByLevelID(int levelID)
	{
		// Linear scan over every level, returning the first one whose m_ID matches, or null when
		// none does.
		foreach (CGuildFuBenLevel level in _levelList.Values)
		{
			if (level.m_ID == levelID)
			{
				return level;
			}
		}
		return null;
	}
	public float getTotalRatioOfSingleCity(int cityIndex)
	{
		// m_cityIndexList and m_cityFinishPercent are parallel lists: the percent is read at the
		// same position the city holds. Only the first chapter containing the city counts, and a
		// city found in no chapter gives 0.
		for (int i = 0; i < _chapterList.Count; i++)
		{
			if (_chapterList[i].m_cityIndexList.Contains(cityIndex))
			{
				for (int j = 0; j < _chapterList[i].m_cityIndexList.Count; j++)
				{
					if (_chapterList[i].m_cityIndexList[j] == cityIndex)
					{
						return _chapterList[i].m_cityFinishPercent[j];
					}
				}
			}
		}
		return 0;

	}

	/// <summary>
	/// This file only stores and returns this value; whatever reads it elsewhere sees the last
	/// value set.
	/// </summary>
	public float getSelectCityPreFinishPercent()
	{
		return m_preSelectCityFinishPercent;
	}
	public void setSelectCityPreFinishPercent(float percent)
	{
		m_preSelectCityFinishPercent = percent;
	}

	//查看关卡进度刷新
	public void updateGuildFuBenLevel(int cityIndex, int stage, float finishPercent, long bossHp)
	{
		// The dictionary indexer throws KeyNotFoundException if this city and stage were never
		// loaded.
		CGuildFuBenLevel level = _levelList[cityIndex * keyNum + stage];
		// A pull happens only when the level moves from below 100 to 100 or more. A stored 80 and
		// an incoming 100 trigger it; a stored 100 and an incoming 100 do not, because the stored
		// value is already at least 100.
		if (level.m_curFinishPercent < 100 && finishPercent >= 100)
		{
			//pull到最新数据
			PullGuildFubenData((tortador.SCPackage msg) =>
				{
					// Runs when the server replies, after the local fields below are set, so the
					// saved server data overwrites them.
					SaveNetData(msg.body.guildPworldDataRsp);
				});
		}
		level.m_curFinishPercent = finishPercent;
		level.m_BossRemainHP = bossHp;
		// A finished fight report ends the fight locally, so the challenger and cooldown entries
		// for the level are dropped as well.
		level.m_isInFightNow = false;

		//处理挑战者信息
		RemoveChangerInfo(level.m_ID);
		//处理关卡CD信息
		RemoveCDTimeByLevelID(level.m_ID);
	}

	public void updateGuildFuBenLevel(int cityIndex, int stage, AttackMap map)
	{
		CGuildFuBenLevel level = _levelList[cityIndex * keyNum + stage];
		// The server sends progress scaled by 100; a curr_schedule of 5000 becomes 50.0.
		level.m_curFinishPercent = map.curr_schedule / 100.0f;
		level.m_BossRemainHP = map.boss_hp;
		level.m_isInFightNow = (map.status == (int)eFlatStatus.StatusBattle);

		// A challenger is recorded only during battle. Outside battle, existing challenger and
		// cooldown entries are left untouched, and this overload never starts a cooldown.
		if (map.status == (int)eFlatStatus.StatusBattle)
		{
			AddChangerInfo(map.mapID, map.info);
		}
	}
	//与切换界面、战报结束更新有关
	public void updateGuildFuBenLevel(int cityIndex, int stage, bool isInFight, ChallengerInfo info = null)
	{
		// Every step in this method looks the level up again by the same key.
		_levelList[cityIndex * keyNum + stage].m_isInFightNow = isInFight;
		if (isInFight)
		{
			//如果当前标志正在挑战中状态
			if (info != null)
			{
				//如果有信息添加才处理
				//处理挑战者信息
				AddChangerInfo(_levelList[cityIndex * keyNum + stage].m_ID, info);
				//处理关卡CD信息，将该关卡进入CD队列之中
				AddCurLevelCD(_levelList[cityIndex * keyNum + stage].m_ID, _levelList[cityIndex * keyNum + stage].m_timeLimit);
			}
		}
		else
		{
			//处理挑战者信息
			RemoveChangerInfo(_levelList[cityIndex * keyNum + stage].m_ID);
			//处理关卡CD信息
			RemoveCDTimeByLevelID(_levelList[cityIndex * keyNum + stage].m_ID);
		}
	}


	public void setBuffAddRatio(float ratio)
	{
		// Stored as a percentage: EnableGuildInspire divides it by 100, so 20 becomes a
		// coefficient of 0.2.
		m_buffAddRatio = ratio;
	}
	public float getBuffAddRatio()
	{
		return m_buffAddRatio;
	}
	/// <summary>
	/// 服务器下发可以进入buff鼓舞
	/// </summary>
	/// <param name="player"></param>
	public void EnableGuildInspire(CPlayer player)
	{
		// The current fight level's m_gameType picks which attributes HandleBuffEffect scales.
		HandleBuffEffect(player, getCurFightGuildFuBenLevel().m_gameType, m_buffAddRatio / 100.0f);
	}

	/// <summary>
	/// Kind 1 scales physical attack. Kind 2 scales both defenses and max HP. Kind 3 scales all
	/// four attributes. Any other value changes nothing. For kinds 2 and 3, current HP is set to
	/// m_maxHP after scaling, and the cast to long drops any fraction.
	/// </summary>
	public void HandleBuffEffect(CPlayer player, int bufID, float coef)
	{
		CreatureData data = player.m_creatureData;
		switch (bufID)
		{
			case 1:
				ModifyAttributeTotalValue(data, CreatureAttributeType.PhysicalAttack, coef);
				break;
			case 2:
				ModifyAttributeTotalValue(data, CreatureAttributeType.PhysicalDefense, coef);
				ModifyAttributeTotalValue(data, CreatureAttributeType.MagicDefense, coef);
				ModifyAttributeTotalValue(data, CreatureAttributeType.MaxHP, coef);
				data.m_currentHP = (long)data.m_maxHP;
				break;
			case 3:
				ModifyAttributeTotalValue(data, CreatureAttributeType.PhysicalAttack, coef);
				ModifyAttributeTotalValue(data, CreatureAttributeType.PhysicalDefense, coef);
				ModifyAttributeTotalValue(data, CreatureAttributeType.MagicDefense, coef);
				ModifyAttributeTotalValue(data, CreatureAttributeType.MaxHP, coef);
				data.m_currentHP = (long)data.m_maxHP;
				break;
		}
	}
	public float GetBuffEffectValue(int cityIndex, int stage)
	{
		CGuildFuBenLevel level = _levelList[cityIndex * keyNum + stage];
		if (level.m_passData == null)
		{
			return 0;
		}
		// The value rises by m_buffAddValue * 0.1 for each pass above m_buffMinGuildNum and is
		// capped at m_buffMaxValue * 100. With num 8, min 3 and add value 20, it is 5 * 20 * 0.1 =
		// 10; a max value of 0.05 caps that at 5. Without pass data, or with a count not above the
		// minimum, it returns 0.
		if (level.m_passData.num > m_buffMinGuildNum)
		{
			return (level.m_passData.num - m_buffMinGuildNum) * m_buffAddValue * 0.1f > m_buffMaxValue * 100 ? m_buffMaxValue * 100 : (level.m_passData.num - m_buffMinGuildNum) * m_buffAddValue * 0.1f;
		}

		return 0;
	}

	/// <summary>
	/// Writes the coefficient into the TempTotalScale slot of the attribute. The float and double
	/// overloads do the same; the calls in this file pass a float.
	/// </summary>
	void ModifyAttributeTotalValue(CreatureData data, CreatureAttributeType type, float coef)
	{
		data.SetValue(type, CreatureAttributeValueType.TempTotalScale, coef, AttrChangeType.None, 0);
	}
	void ModifyAttributeTotalValue(CreatureData data, CreatureAttributeType type, double coef)
	{
		data.SetValue(type, CreatureAttributeValueType.TempTotalScale, coef, AttrChangeType.None, 0);
	}

	//挑战者信息处理
	public void AddChangerInfo(int levelID, ChallengerInfo roleInfo)
	{
		if (!m_challengerInfoDic.ContainsKey(levelID))
		{
			m_challengerInfoDic.Add(levelID, roleInfo);
		}
	}
	/// <summary>
	/// Removing a level that has no entry does nothing.
	/// </summary>
	public void RemoveChangerInfo(int levelID)
	{
		if (m_challengerInfoDic.ContainsKey(levelID))
		{
			m_challengerInfoDic.Remove(levelID);
		}
	}

	public void ClearChangerInfo()
	{
		m_challengerInfoDic.Clear();
	}

	/// <summary>
	/// Returns null when no challenger is recorded for the level.
	/// </summary>
	public ChallengerInfo getChangeInfo(int levelID)
	{
		if (m_challengerInfoDic.ContainsKey(levelID))
		{
			return m_challengerInfoDic[levelID];
		}
		return null;
	}

	//CD队列处理逻辑
	public void CheckLevelIsNeedCDTime(int levelID)
	{
		//当该关卡不在CD时间列表中 且关卡正在挑战中
		if (!m_CDTimeDic.ContainsKey(levelID))
		{
			// levelID must belong to a loaded level, because the result of the lookup is used
			// without a null check.
			CGuildFuBenLevel level = getLevelByLevelID(levelID);
			if (level.m_isInFightNow)
			{
				AddCurLevelCD(levelID, level.m_timeLimit);
			}
		}
	}
	//添加CD
	public void AddCDTimeQueue(int levelID, int time)
	{
		// Inserts or overwrites. Through AddCurLevelCD the value is an absolute end time, not a
		// duration.
		if (!m_CDTimeDic.ContainsKey(levelID))
		{
			m_CDTimeDic.Add(levelID, time);
		}
		else
		{
			m_CDTimeDic[levelID] = time;
		}
	}


	//添加单一关卡CD
	public void AddCurLevelCD(int levelID, int leftTime)
	{
		// Truncated to whole seconds: at 125.9 s with leftTime 30, the end time is 125 + 30 = 155.
		int curTime = (int)Time.realtimeSinceStartup;
		int timeToEnd = curTime + leftTime;
		AddCDTimeQueue(levelID, timeToEnd);
	}

	//检测关卡是否处于CD时间段
	public bool CheckLevelInCD(int levelID)
	{
		int curTime = (int)Time.realtimeSinceStartup;
		if (m_CDTimeDic.ContainsKey(levelID))
		{
			// With end 155, the level is in cooldown up to second 154. At 155 the difference is 0,
			// so the entry is removed and false is returned, which means a check also prunes
			// expired entries.
			if (m_CDTimeDic[levelID] - curTime > 0)
			{
				return true;
			}
			else
			{
				m_CDTimeDic.Remove(levelID);
				return false;
			}
		}
		return false;
	}

	//进入战斗前（CD时间）将该关卡移出CD时间条

	public void RemoveCDTimeByLevelID(int levelID)
	{
		if (m_CDTimeDic.ContainsKey(levelID))
		{
			m_CDTimeDic.Remove(levelID);
		}
	}

	//返回LevelID leftTime
	public int GetCDTimeByLevelID(int LevelID)
	{
		// There is no existence check, so callers must first confirm the entry, for example with
		// CheckLevelInCD; otherwise the indexer throws. An expired entry gives a negative result.
		return m_CDTimeDic[LevelID] - (int)Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Builds text for vertical display by adding line breaks. When IsVTC is set, breaks follow
	/// spaces only, so "ab cd" becomes "ab \ncd". Otherwise a break follows every character, so
	/// "ab" becomes "a\nb\n", with a trailing break.
	/// </summary>
	public string changeStringToVectical(string targetStr)
	{
		if (targetStr == "")
		{
			return "";
		}
		char[] strArr = targetStr.ToCharArray();
		string result = "";
		for (int i = 0; i < strArr.Length; i++)
		{
			if (LocalSys.Instance.IsVTC)
			{
				if (strArr[i] == ' ')
				{
					result = result + strArr[i] + "\n";
				}
				else
				{
					result += strArr[i];
				}
			}
			else
			{
				result = result + strArr[i] + "\n";
			}
		}

		return result;
	}

	//一-九十九
	public string getNumChineseText(int index)
	{
		string result = "";
		// An index of 100 or more returns the empty string. Other indexes pick text entries by
		// offset from ET_SHI: one entry when index is at most m_pullGuildNum, otherwise two, for
		// the quotient and the remainder by m_pullGuildNum.
		if (index < 100)
		{
			if (index > m_pullGuildNum)
			{
				result = TextData.GetText(EnumText.ET_SHI + (index / m_pullGuildNum)) + TextData.GetText(EnumText.ET_SHI + (index % m_pullGuildNum));
			}
			else
			{
				result = TextData.GetText(EnumText.ET_SHI + index);
			}
		}
		return result;
	}

	//分离出ID
	public int splitStr(string targetStr)
	{
		// Reads the integer before the first underscore, so "12_name" gives 12. An empty string
		// gives -1, and a first segment that is not a number makes Int32.Parse throw.
		if (targetStr == "")
		{
			return -1;
		}
		string[] nameNID = targetStr.Split('_');
		return Int32.Parse(nameNID[0]);
	}
	void ShowJoinGuildWindow(bool show = true)
	{
		// The window is fetched only in the load callback. Showing it binds the apply handler and
		// sets m_joinWindowType to 0, which OnJoinWindowApply requires.
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_join_ui_window, RessType.RT_Window, show, 0, "", () =>
			{
				HandleGuildJoinWindow guildWindow = GetGuildJoinWindow();
				if (NullUtil.IsNull(guildWindow))
				{
					return;
				}
				if (show)
				{
					guildWindow.m_onApplyClicked = OnJoinWindowApply;

					guildWindow.RefreshRecruit(m_data.m_guildInfo.name, EnumText.ET_Guild350, m_data.m_guildInfo.newer_fight, CheckCanRecruit());
					UpdatePerSecond();
					m_joinWindowType = 0;
				}
				else
				{
					guildWindow.ClearDelegate();
				}
			});
	}
	void OnJoinWindowApply()
	{
		// Acts only in mode 0 and only while recruiting is allowed. On the server reply it closes
		// the window and records the recruit time as the current Unix time, cast to int.
		if (m_joinWindowType == 0)
		{
			if (CheckCanRecruit())
			{
				SendRecruit(msg =>
					{
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_join_ui_window, false);

						m_data.m_guildInfo.recruit_time = (int)TortaDorTools.GetNowUnixTime();
						WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild359));
					});
			}
		}
	}
	#region 入会
	/// <summary>
	/// Returns null when the window root is missing or is not a join window; the other window
	/// getters in this file follow the same pattern.
	/// </summary>
	HandleGuildJoinWindow GetGuildJoinWindow()
	{
		WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_join_ui_window);
		if (NullUtil.IsNull(wr))
		{
			return null;
		}
		HandleGuildJoinWindow gw = wr as HandleGuildJoinWindow;
		if (NullUtil.IsNull(gw))
		{
			return null;
		}
		return gw;
	}
	#endregion
	#region 日志
	void ShowGuildLogWindow(bool show = true)
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_log_ui_window, RessType.RT_Window, show, 0, "", () =>
			{
				HandleGuildLogWindow guildWindow = GetGuildLogWindow();
				if (NullUtil.IsNull(guildWindow))
				{
					return;
				}
				if (show)
				{
					// Logs are pulled only while the cache is null. After the first pull the
					// cached list is reused, and the reply callback both stores it and refreshes
					// the window.
					if (NullUtil.IsNull(m_data.m_guildLogs))
					{
						PullGuildLog((tortador.SCPackage msg) =>
							{
								m_data.m_guildLogs = msg.body.guildReadLogRsp.logs;
								guildWindow.RefreshLogWindow(m_data.m_guildLogs);
							});
					}
					else
					{
						guildWindow.RefreshLogWindow(m_data.m_guildLogs);
					}
				}
				else
				{
					guildWindow.ClearDelegate();
				}
			});
	}

	void RefreshGuildLogWindow()
	{
		// Refreshes the log view of the menu window, not the log window, and only when that view
		// is the active one.
		HandleGuildMenuWindow guildWindow = GetGuildMenuWindow();
		if (NullUtil.IsNull(guildWindow) ||
			guildWindow.m_curScrollView != GuildScrollViewType.GSVT_Log)
		{
			return;
		}
		guildWindow.RefreshLogWindow(m_data.m_guildLogs);
	}

	HandleGuildLogWindow GetGuildLogWindow()
	{
		WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_log_ui_window);
		if (NullUtil.IsNull(wr))
		{
			return null;
		}
		HandleGuildLogWindow gw = wr as HandleGuildLogWindow;
		if (NullUtil.IsNull(gw))
		{
			return null;
		}
		return gw;
	}
	void SetGuildLog(tortador.SCPackage msg)
	{
		// Does nothing before guild data exists, so logs that arrive early are dropped.
		if (m_data == null)
		{
			return;
		}
		m_data.m_guildLogs = msg.body.guildReadLogRsp.logs;
	}
	#endregion
	#region 查看阵容
	void ShowLookupGuildWindow(bool show = true, int state = 0)
	{
		// state goes to the window manager. The refresh waits one frame and reads
		// m_curPreviewGuild when the frame event fires, not when this method is called.
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_lookup_ui_window, RessType.RT_Window, show, state, "", () =>
		{
			HandleGuildLookupWindow guildWindow = GetGuildLookUpWindow();
			if (NullUtil.IsNull(guildWindow))
			{
				return;
			}
			if (show )
			{
				TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
					{
						RefreshGuildLookUpWIndow(m_curPreviewGuild);
					}, 1);
			}
			else
			{
				guildWindow.ClearDelegate();
			}
		});
	}
	void RefreshGuildLookUpWIndow(tortador.SCGuildPreviewRsp data)
	{
		HandleGuildLookupWindow gw = GetGuildLookUpWindow();
		if (NullUtil.IsNull(gw))
		{
			return;
		}
		// Refreshes only while the window is open; a closed window keeps its old content.
		if (gw.m_open)
		{
			gw.RefreshWindow(data);
		}
	}

	void ShowWatchUIByRid(int rid, Transform trans, Transform cam)
	{
		// Looks the member up in the current preview by rid and does nothing if it is not there.
		tortador.GuildPreviewMember member = GetPreviewGuildMember(rid);
		if (NullUtil.IsNull(member))
		{
			return;
		}
		ShowWatchUI(member.rid, member.name, member.level, member.avatar, member.vip, trans, cam);
	}



	HandleGuildLookupWindow GetGuildLookUpWindow()
	{
		WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_lookup_ui_window);
		if (NullUtil.IsNull(wr))
		{
			return null;
		}
		HandleGuildLookupWindow gw = wr as HandleGuildLookupWindow;
		if (NullUtil.IsNull(gw))
		{
			return null;
		}
		// Every fetch rebinds the head-click handler, so any caller of this getter reattaches it.
		gw.m_onHeadClicked = ShowWatchUIByRid;
		return gw;
	}
	#endregion
	#region 公会列表界面
	public void ShowMainGuildWindow(bool showOther = true, bool show = true)
	{
		if (show)
		{
			// With no cached guild list, the window is not opened here. The flag records the
			// request, and the pull callback is empty.
			if (NullUtil.IsNull(m_guilds))
			{
				m_needShowMainGuildWindow = true;
				PullGuildData(() =>
					{
					});
			}
			else
			{
				OpenMainGuildWindow (showOther);
			}
		}
		else
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_main_ui_window, show);
			HandleGuildMainWindow guildWindow = GetGuildMainWindow();
			if (NullUtil.IsNull(guildWindow))
			{
				return;
			}
			guildWindow.ClearDelegate();
		}
	}

	void OpenMainGuildWindow(bool showOther = true)
	{
		// Fetches the guild list first, then opens the window, binds every button handler and
		// shows the cached list, in that order.
		Instance.PullGuildListInTime(() =>
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_main_ui_window, RessType.RT_Window, true, 0, "", () =>
					{

						HandleGuildMainWindow guildWindow = GetGuildMainWindow();
						if (NullUtil.IsNull(guildWindow))
						{
							return;
						}
						guildWindow.m_onCreateClicked = CreateGuild;
						guildWindow.m_onOneKeyJoinClicked = OneKeyJoinGuild;
						guildWindow.m_onSearchClicked = SearchGuild;
						guildWindow.m_onApplyClicked = ApplyJoinGuild;
						guildWindow.m_onViewClicked = ViewGuild;
						guildWindow.m_onLoadBtnClicked = LoadMoreGuild;
						guildWindow.m_onHeadClicked = ShowWatchUIByGid;
						guildWindow.m_onInputStrChanged = OnInputChanged;
						guildWindow.ShowOther(showOther);
						RefreshGuildMainWindow(m_guilds);
					});
			});
	}

	void OnInputChanged(string str)
	{
		// Clearing the input restores the full cached list. Other text changes nothing until a
		// search runs.
		if (str == "")
		{
			RefreshGuildMainWindow(m_guilds);
		}
	}

	void CreateGuild()
	{
		PullSavedGuildInfo((tortador.SCPackage msg) =>
			{
				// Cached create options are updated only when the reply has a body, but the create
				// window opens either way.
				if (msg != null && msg.body != null)
				{
					m_cachedSaveGuildInfo = msg.body.guildShowCreateOptionRsp;
				}
				ShowCreateGuildWindow(true);
			});
	}
	void OneKeyJoinGuild()
	{
		SendOneKeyJoinGuild((tortador.SCPackage msg) =>
			{
				// On success the menu window is closed and OnHaveGuild runs.
				if (msg.body.guildOneKeyAddRsp.gid <= 0)
				{
					//没有符合条件的公会
					ShowGuildTipsWindow(show: true, title: TextData.GetText(EnumText.ET_Guild357), content: TextData.GetText(EnumText.ET_Guild334), onConfirm: () =>
						{
							ShowGuildTipsWindow(show: false, type: 1);
						}, type: 1);
					return;
				}
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_menu_ui_window, false, 1);
				OnHaveGuild();
			});
	}

	void SearchGuild(string name)
	{
		// An empty name shows the cached list without a request. Search results are kept in
		// m_searchedGuilds, so m_guilds stays the full list.
		if (name.Equals(""))
		{
			RefreshGuildMainWindow(m_guilds);
			return;
		}
		SendSearchGuild(name, (tortador.SCPackage msg) =>
			{
				m_searchedGuilds = msg.body.guildSearchRsp.items;
				RefreshGuildMainWindow(m_searchedGuilds, true);
			});
	}

	void ApplyJoinGuild(int guildID)
	{
		tortador.GuildListItem guild = GetGuild(guildID);
		if (NullUtil.IsNull(guild))
		{
			return;
		}
		// Capacity comes from the ResGuildList entry for the guild's level. A full guild only
		// shows a tip and sends no request.
		ResGuild resGuild = ResourceSys.Instance.GetEntry<ResGuildList>(guild.level) as ResGuild;
		if (guild.member_num >= resGuild.memberNum)
		{
			WindowRoot.ShowTips(EnumText.ET_Guild343);
			return;
		}
		PullAppliedGuildInfo(guildID, (tortador.SCPackage msg) =>
			{
				if (msg != null && msg.body != null)
				{
					m_cachedSaveAppliedInfo = msg.body.guildApplyInfoRsp;
				}
				ShowGuildApplyWindow(guild);
			});
	}

	public void ViewGuild(int guildID)
	{
		SendPreviewGuild(guildID, (tortador.SCPackage msg) =>
			{
				// Members are sorted before the lookup window opens, so its delayed refresh shows
				// the sorted preview.
				m_curPreviewGuild = msg.body.guildPreviewRsp;
				SortGuildPreviewMember();
				ShowLookupGuildWindow();
			});
	}

	//查看公会，并且是从公会战公会列表界面查看
	public void ViewGuildWar(int guildID,int guildWarRank = 0)
	{
		SendPreviewGuild(guildID, (tortador.SCPackage msg) =>
			{
				m_curPreviewGuild = msg.body.guildPreviewRsp;
				SortGuildPreviewMember();
				int state = 0;
				// A positive rank switches the window to state 1 and overwrites the preview's
				// rank; a rank of 0 keeps the server's rank and state 0.
				if (guildWarRank > 0)
				{
					state = 1;
					m_curPreviewGuild.rank = guildWarRank;
				}
				ShowLookupGuildWindow(true, state);
			});
	}

	void LoadMoreGuild()
	{
		// Pages of m_pullGuildNum guilds are requested from m_curPulledGuildOff. A negative offset
		// is set to 0 before the page size is added: offset -1 with 20 items gives 20, and offset
		// 20 with 20 items gives 40.
		PullGuildList(m_curPulledGuildOff, (tortador.SCPackage msg) =>
			{
				if (NullUtil.IsNull(m_guilds))
				{
					m_guilds = new List<tortador.GuildListItem>();
				}
				AddGuilds(msg.body.guildListRsp.items);
				if (m_curPulledGuildOff < 0)
				{
					m_curPulledGuildOff = 0;
				}
				m_curPulledGuildOff += msg.body.guildListRsp.items.Count;
				RefreshGuildMainWindow(m_guilds);
			}, m_pullGuildNum);
	}

	void ShowWatchUIByGid(int guildID, Transform trans, Transform cam)
	{
		tortador.GuildListItem guild = GetGuild(guildID);
		if (NullUtil.IsNull(guild))
		{
			return;
		}
		// Shows the guild leader's profile, with the VIP value fixed at 0.
		ShowWatchUI(guild.leader, guild.leader_name, guild.leader_level, guild.leader_avatar, 0, trans, cam);
	}
	void RefreshGuildMainWindow(List<tortador.GuildListItem> guilds, bool isSearch = false)
	{
		HandleGuildMainWindow guildWindow = GetGuildMainWindow();
		if (NullUtil.IsNull(guildWindow))
		{
			return;
		}
		if (guildWindow.m_open)
		{
			// The third argument is true once the list holds at least m_guildNum guilds. Nothing
			// is refreshed while the window is closed.
			guildWindow.RefreshWindow(guilds, isSearch, guilds.Count >= m_guildNum);
		}
	}

	HandleGuildMainWindow GetGuildMainWindow()
	{
		WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_main_ui_window);
		if (NullUtil.IsNull(wr))
		{
			return null;
		}
		HandleGuildMainWindow gw = wr as HandleGuildMainWindow;
		if (NullUtil.IsNull(gw))
		{
			return null;
		}
		return gw;
	}
	#endregion
	#region 成员管理菜单
	void ShowGuildMemberOpWindow(bool show = true)
	{
		// Goes through the hide path of the full overload, with no position or member.
		ShowGuildMemberOpWindow(Vector3.zero, 0, false);
	}
	void ShowGuildMemberOpWindow(Vector3 pos, int rid = 0, bool show = true)
	{
		if (show)
		{
			int job = m_data.m_selfInfo.job;
			GuildTitleType targetJob = GetGuildMemberTitle(rid);
			// Returns without opening when your title value is at least the target's or at least
			// Elder, so the comparisons treat smaller values as higher ranks.
			if (job >= (int)targetJob || job >= (int)GuildTitleType.Elder)
			{
				return;
			}
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_member_manage_ui_window, true);
			HandleGuildMemberOpWindow opWindow = GetGuildMemberOpWindow();
			if (NullUtil.IsNull(opWindow))
			{
				return;
			}
			m_curSelectedMember = rid;

			if (NullUtil.IsNull(m_memberOpsTxts))
			{
				m_memberOpsTxts = new List<string>();
			}
			m_memberOpsTxts.Clear();
			if (NullUtil.IsNull(m_memberOps))
			{
				m_memberOps = new List<GuildOperatorType>();
			}
			m_memberOps.Clear();
			// A leader gets kick, transfer and the two role changes other than the target's
			// current title, four entries in all. Other allowed ranks get kick plus one role
			// change. y is raised to at least 140 or 70 to match.
			if (job == (int)GuildTitleType.LeaderMan)
			{
				AddOpWindowOps(EnumText.ET_Guild314, GuildOperatorType.Kick);
				AddOpWindowOps(EnumText.ET_Guild353, GuildOperatorType.Transfer);

				if (targetJob == GuildTitleType.ViceLeader)
				{
					AddOpWindowOps(EnumText.ET_Guild487, GuildOperatorType.SetElder);
					AddOpWindowOps(EnumText.ET_Guild486, GuildOperatorType.SetMember);
				}
				else if (targetJob == GuildTitleType.Elder)
				{
					AddOpWindowOps(EnumText.ET_Guild488, GuildOperatorType.SetViceLeader);
					AddOpWindowOps(EnumText.ET_Guild486, GuildOperatorType.SetMember);
				}
				else
				{
					AddOpWindowOps(EnumText.ET_Guild488, GuildOperatorType.SetViceLeader);
					AddOpWindowOps(EnumText.ET_Guild487, GuildOperatorType.SetElder);
				}
				if (pos.y - 140 < 0)
				{
					pos = new Vector3(pos.x, 140, pos.z);
				}
			}
			else
			{
				AddOpWindowOps(EnumText.ET_Guild314, GuildOperatorType.Kick);
				if (targetJob == GuildTitleType.Elder)
				{
					AddOpWindowOps(EnumText.ET_Guild486, GuildOperatorType.SetMember);
				}
				else
				{
					AddOpWindowOps(EnumText.ET_Guild487, GuildOperatorType.SetElder);
				}
				if (pos.y - 70 < 0)
				{
					pos = new Vector3(pos.x, 70, pos.z);
				}
			}
			opWindow.m_onBtnClicked = OpMember;
			opWindow.RefreshView(m_memberOpsTxts, pos);
		}
		else
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_member_manage_ui_window, false);
			HandleGuildMemberOpWindow opWindow = GetGuildMemberOpWindow();
			if (NullUtil.IsNull(opWindow))
			{
				return;
			}
			opWindow.ClearDelegate();
		}
	}
	/// <summary>
	/// The two lists stay parallel, so the button index the window reports maps straight to an
	/// operation.
	/// </summary>
	void AddOpWindowOps(EnumText textID, GuildOperatorType opType)
	{
		m_memberOps.Add(opType);
		m_memberOpsTxts.Add(TextData.GetText(textID));
	}
	void OpMember(int index)
	{
		// Closes the menu before running the chosen operation on m_curSelectedMember, the member
		// stored when the menu opened.
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_member_manage_ui_window, false);

		GuildOperatorType op = m_memberOps[index];
		OpMember(m_curSelectedMember, op);
	}
	HandleGuildMemberOpWindow GetGuildMemberOpWindow()
	{
		WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_member_manage_ui_window);
		if (NullUtil.IsNull(wr))
		{
			return null;
		}
		HandleGuildMemberOpWindow gw = wr as HandleGuildMemberOpWindow;
		if (NullUtil.IsNull(gw))
		{
			return null;
		}
		return gw;
	}
	#endregion
	#region 公会成员菜单
	void ShowGuildMemberWindow(bool show = true)
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_member_ui_window, RessType.RT_Window, show, 0, "", () =>
			{
				HandleGuildMemberWindow guildWindow = GetGuildMemberWindow();
				if (NullUtil.IsNull(guildWindow))
				{
					return;
				}
				if (show)
				{
					//给界面赋予动作
					guildWindow.m_onSetClicked = SetRecruit;
					guildWindow.m_onPublishClicked = PublishRecruit;
					guildWindow.m_onRefuseClicked = OneKeyReject;
					guildWindow.m_onMemberClicked = ViewMember;
					guildWindow.m_onCheckClicked = ShowApprovalList;
					guildWindow.m_onApprovalItemClicked = ApprovalApply;
					guildWindow.m_onMemberItemClicked = MemberOperation;
					guildWindow.m_onHeadClicked = ShowWatchUI;
					guildWindow.m_onCloseClicked = RefreshGuildInfo;



					// Members are pulled and sorted only while the cache is null; after that the
					// cached list is shown.
					if (NullUtil.IsNull(m_data.m_guildMembers))
					{
						PullGuildMembers((tortador.SCPackage msg) =>
							{
								m_data.m_guildMembers = msg.body.guildMembersRsp.members;
								SortGuildMember();
								ShowMemberList();
							});
					}
					else
					{
						ShowMemberList();
					}
				}
				else
				{
					guildWindow.ClearDelegate();
				}
			});
	}

	public void ShowMemberList()
	{
		HandleGuildMenuWindow guildWindow = GetGuildMenuWindow();
		if (NullUtil.IsNull(guildWindow))
		{
			return;
		}
		// Draws through the menu window, and only when the member view is active.
		if (guildWindow.m_open && guildWindow.m_curScrollView == GuildScrollViewType.GSVT_Member)
		{
			guildWindow.RefreshMemberScrollView(m_data.m_guildMembers, m_data.m_selfInfo);
		}
	}
	void RefreshApprovalList(bool isPushed = false)
	{
		HandleGuildMenuWindow guildWindow = GetGuildMenuWindow();
		if (NullUtil.IsNull(guildWindow))
		{
			return;
		}
		if (guildWindow.m_open && guildWindow.m_curScrollView == GuildScrollViewType.GSVT_Approval)
		{
			// isPushed is passed through to the approval view unchanged.
			guildWindow.RefreshApprovalScrollView(m_data.m_guildApplicants, m_data.m_selfInfo,isPushed);
		}
	}

	public void RefreshGuildInfo()
	{
		RefreshGuildManageWindow();
	}

	void OneKeyReject()
	{
		SendOneKeyReject((tortador.SCPackage msg) =>
			{
				// After the reply, local applications are reset and the approval view is redrawn
				// whichever view is active. The event is not raised if the menu window is missing.
				ResetGuildApplications();
				HandleGuildMenuWindow guildWindow = GetGuildMenuWindow();
				if (NullUtil.IsNull(guildWindow))
				{
					return;
				}
				guildWindow.RefreshApprovalScrollView(m_data.m_guildApplicants, m_data.m_selfInfo);
				EventSys.Instance.AddEvent(EEventType.Guild_OneKeyReject, null);
			});
	}

	HandleGuildMemberWindow GetGuildMemberWindow()
	{
		WindowRoot wr = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_member_ui_window);
		if (NullUtil.IsNull(wr))
		{
			return null;
		}
		HandleGuildMemberWindow gw = wr as HandleGuildMemberWindow;
		if (NullUtil.IsNull(gw))
		{
			return null;
		}
		return gw;
	}

	void SetMemberWindowDelegate(HandleGuildMenuWindow guildWindow)
	{
		// Binds the same handlers as the member window onto the menu window, except that a member
		// click shows the list instead of ViewMember, and a write-mail handler is added.
		guildWindow.m_onSetClicked = SetRecruit;
		guildWindow.m_onPublishClicked = PublishRecruit;
		guildWindow.m_onRefuseClicked = OneKeyReject;
		guildWindow.m_onMemberClicked = ShowMemberList;
		guildWindow.m_onCheckClicked = ShowApprovalList;
		guildWindow.m_onApprovalItemClicked = ApprovalApply;
		guildWindow.m_onMemberItemClicked = MemberOperation;
		guildWindow.m_onHeadClicked = ShowWatchUI;
		guildWindow.m_onWriteEmailClicked = ShowWriteMailWindow;
	}
	#endregion
}
