/*
 * Keeps the cached guild state in m_data in step with server pushes and responses, and derives
 * menu and red-point state from it. Push handlers update members, applicants, logs and guild
 * level. Member changes re-sort the list through SortGuildMember, and title or applicant changes
 * re-raise the guild red-point events through CheckCanApplyRedPoint. OpMember runs member
 * management as a confirm dialog, then a request, then a local update inside the response
 * callback. CheckGuildActivity builds the display data for each guild menu entry from level gates,
 * counters and red-point checks. Reconnect and the daily reset re-pull guild data or reuse the
 * guild ID handling so the cache matches the server.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public partial class GuildSys : ISystem
{
	#region scsc

	/// <summary>
	/// Applies one pushed attribute, selected by key, to the cached member with the pushed rid. A
	/// push for an rid that is not in the member list is dropped. Numeric keys read ivalue and the
	/// name key reads svalue. An unrecognised key changes nothing but still reaches the re-sort at
	/// the end.
	/// </summary>
	private void SyncMemberAttribute(SCGuildAttributePush attr)
	{
		GuildMember member = GetGuildMember(attr.rid);
		if (NullUtil.IsNull(member))
		{
			return;
		}
		if (attr.key == (int)GuildMemberKeyType.NAME)
		{
			member.name = attr.svalue;
		}
		else if (attr.key == (int)GuildMemberKeyType.LV)
		{
			member.level = attr.ivalue;
		}
		else if(attr.key == (int)GuildMemberKeyType.FIGHT)
		{
			member.fight = attr.ivalue;
		}
		else if (attr.key == (int)GuildMemberKeyType.RECENT_LOGIN_TIME)
		{
			// SortGuildMember places members whose logout_time is zero ahead of all others, so
			// this value can move a member across that boundary.
			member.logout_time = attr.ivalue;
		}
		else if (attr.key == (int)GuildMemberKeyType.AVATAR)
		{
			member.avatar = attr.ivalue;
		}
		else if (attr.key == (int)GuildMemberKeyType.job)
		{
			member.job = attr.ivalue;
			// When the changed member is the local player, the self record is updated as well, so
			// GetMyGuildMemberTitle and the permission checks read the new job, and listeners are
			// told to refresh the button that depends on it.
			if (attr.rid == CAccMgr.Instance.RID)
			{
				this.m_data.m_selfInfo.job = member.job;
				if (null != EventSys.Instance)
				{
					EventSys.Instance.AddEvent(EEventType.RefreshCoveneBtnActive, null);
				}
			}
		}
		else if(attr.key == (int)GuildMemberKeyType.contribute)
		{
			member.contribute = attr.ivalue;
		}
		SortGuildMember();
	}

	/// <summary>
	/// Local counterpart of a successful promote response. It sets the job, mirrors it into the
	/// self record for the local player, re-sorts, and re-raises red points, because
	/// CheckApplyRedPoint depends on whether the local job is leader or vice leader.
	/// </summary>
	private void ChangeMemberTitle(int title, int rid)
	{
		GuildMember member = GetGuildMember(rid);
		if (NullUtil.IsNull(member))
		{
			return;
		}
		member.job = title;
		if (rid == CAccMgr.Instance.RID)
		{
			m_data.m_selfInfo.job = title;
		}
		SortGuildMember();
		CheckCanApplyRedPoint();
	}

	/// <summary>
	/// Overwrites level, experience and weekly experience together. It is skipped while no guild
	/// info has been loaded.
	/// </summary>
	private void SyncGuildLvAndExp(int lv, int exp, int weekExp)
	{
		if (NullUtil.IsNull(m_data.m_guildInfo))
		{
			return;
		}
		m_data.m_guildInfo.level = lv;
		m_data.m_guildInfo.exp = exp;
        m_data.m_guildInfo.week_exp = weekExp;
	}

	/// <summary>
	/// Creates the list on first use and appends without looking for an existing rid, so a second
	/// push for the same rid adds a second entry. Red points are refreshed afterwards because
	/// applicants drive CheckApplyRedPoint.
	/// </summary>
	private void AddApplicant(GuildApplicant applicant)
	{
		if (NullUtil.IsNull(m_data.m_guildApplicants))
		{
			m_data.m_guildApplicants = new List<GuildApplicant>();
		}
		m_data.m_guildApplicants.Add(applicant);
		CheckCanApplyRedPoint();
	}
	
	/// <summary>
	/// Removes only the first applicant matching rid. The break right after RemoveAt means the
	/// index shift never affects the loop. Red points are refreshed even when nothing matched.
	/// </summary>
	private void DelApplicant(int rid)
	{
		if (NullUtil.IsNull(m_data.m_guildApplicants))
		{
			return;
		}
		for (int i = 0; i < m_data.m_guildApplicants.Count; i++)
		{
			if (m_data.m_guildApplicants[i].rid == rid)
			{
				m_data.m_guildApplicants.RemoveAt(i);
				break;
			}
		}
		CheckCanApplyRedPoint();
	}

	private void AddGuildLog(GuildLog log)
	{
		if (NullUtil.IsNull(m_data.m_guildLogs))
		{
			m_data.m_guildLogs = new List<GuildLog>();
		}
		// Inserting at index 0 keeps the most recently added log first.
		m_data.m_guildLogs.Insert(0, log);
	}
	#endregion

	#region get
	/// <summary>
	/// Linear search by rid. It returns null when the list is not loaded or the rid is absent, and
	/// the callers in this file treat that as nothing to do.
	/// </summary>
	public GuildMember GetGuildMember(int rid)
	{
		if (NullUtil.IsNull(m_data.m_guildMembers))
		{
			return null;
		}
		for (int i = 0; i < m_data.m_guildMembers.Count; i++)
		{
			if (m_data.m_guildMembers[i].rid == rid)
			{
				return m_data.m_guildMembers[i];
			}
		}
		return null;
	}

	private GuildApplicant GetGuildApplicantMember(int rid)
	{
		if(NullUtil.IsNull(m_data.m_guildApplicants))
		{
			return null;
		}
		for(int i = 0; i < m_data.m_guildApplicants.Count;i++)
		{
			if(m_data.m_guildApplicants[i].rid == rid)
			{
				return m_data.m_guildApplicants[i];
			}
		}
		return null;
	}

	/// <summary>
	/// None covers both an unknown rid and an unloaded member list.
	/// </summary>
	private GuildTitleType GetGuildMemberTitle(int rid)
	{
		GuildMember member = GetGuildMember(rid);
		if (NullUtil.IsNull(member))
		{
			return GuildTitleType.None;
		}
		return (GuildTitleType)member.job;
	}

	/// <summary>
	/// Reads the self record instead of searching the member list, so it reflects the job mirrored
	/// by SyncMemberAttribute and ChangeMemberTitle.
	/// </summary>
	public GuildTitleType GetMyGuildMemberTitle()
	{
		if (m_data.m_selfInfo == null)
		{
			return GuildTitleType.None;
		}
		return (GuildTitleType)m_data.m_selfInfo.job;
	}
	#endregion
	#region op
	/// <summary>
	/// Each branch that passes its checks shows a confirm dialog. The request is sent only from the
	/// confirm callback, and the cache changes only inside the response callback, so a cancelled
	/// dialog leaves local state untouched. Cancel just closes the dialog.
	/// </summary>
	private void OpMember(int rid, GuildOperatorType type)
	{
		GuildMember gm = GetGuildMember(rid);
		if (NullUtil.IsNull(gm))
		{
			return;
		}
		if (type == GuildOperatorType.Transfer)
		{
			// Transfer changes no local job here; on response it only closes the dialog and shows
			// a tip.
			ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild353), TextData.GetText(EnumText.ET_Guild317, TextData.GetText(EnumText.ET_Guild318), gm.name), () =>
			{
				SendTransfer(rid, (SCPackage msg) =>
				{
					ShowGuildTipsWindow(false);
					WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild366));
				});
			}, () =>
			{
				ShowGuildTipsWindow(false);
			});
		}
		else if (type == GuildOperatorType.SetMember)
		{
			ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild486), TextData.GetText(EnumText.ET_Guild316, gm.name, TextData.GetText(EnumText.ET_Guild320)), () =>
			{
				SendPromot(rid, (int)GuildTitleType.Member, (SCPackage msg) =>
				{
					ChangeMemberTitle((int)GuildTitleType.Member, rid);
					ShowMemberList();
					ShowGuildTipsWindow(false);
					WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild364));
				});
			}, () =>
			{
				ShowGuildTipsWindow(false);
			});
		}
		else if (type == GuildOperatorType.SetElder)
		{
			// The elder cap comes from the guild-level table row for the current level. For
			// example, with generalNum 3 and three members already elder, the error window is
			// shown instead of the dialog.
			ResGuild res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGuildList>(m_data.m_guildInfo.level) as ResGuild;
			if (GetGuildJobNum((int)GuildTitleType.Elder) >= res.generalNum)
			{
				HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_Guild489);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0);
			}
			else
			{
				ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild487), TextData.GetText(EnumText.ET_Guild316, gm.name, TextData.GetText(EnumText.ET_Guild485)), () =>
				{
					SendPromot(rid, (int)GuildTitleType.Elder, (SCPackage msg) =>
					{
						ChangeMemberTitle((int)GuildTitleType.Elder, rid);
						ShowMemberList();
						ShowGuildTipsWindow(false);
						WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild364));
					});
				}, () =>
				{
					ShowGuildTipsWindow(false);
				});
			}
		}
		else if (type == GuildOperatorType.SetViceLeader)
		{
			// The vice leader cap is fixed at one rather than read from the level table.
			if (GetGuildJobNum((int)GuildTitleType.ViceLeader) >= 1)
			{
				HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_Guild489);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0);
			}
			else
			{
				ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild488), TextData.GetText(EnumText.ET_Guild316, gm.name, TextData.GetText(EnumText.ET_Guild319)), () =>
				{
					SendPromot(rid, (int)GuildTitleType.ViceLeader, (SCPackage msg) =>
					{
						ChangeMemberTitle((int)GuildTitleType.ViceLeader, rid);
						ShowMemberList();
						ShowGuildTipsWindow(false);
						WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild364));
					});
				}, () =>
				{
					ShowGuildTipsWindow(false);
				});
			}
		}
		else if (type == GuildOperatorType.Kick)
		{
			ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild314), TextData.GetText(EnumText.ET_Guild315, gm.name), () =>
			{
				SendKickOut(rid, (SCPackage msg) =>
				{
					// The member count is decremented locally, since no refreshed guild info is
					// requested here; the list is shown without the member, as the kicked push does.
					DelGuildMember(rid);
					if (m_data != null && (m_data.m_guildInfo != null))
					{
						--m_data.m_guildInfo.member_num;
					}
					RefreshGuildManageWindow();
					ShowMemberList();
					ShowGuildTipsWindow(false);
					WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild367));
				});
			}, () =>
			{
				ShowGuildTipsWindow(false);
			});
		}
	}

	/// <summary>
	/// Counts cached members with exactly this job value. It backs the elder and vice leader caps
	/// in OpMember and is only as current as the last member pull or push.
	/// </summary>
	public int GetGuildJobNum(int job)
	{
		int memberCount = 0;
		for (int i = 0; i < m_data.m_guildMembers.Count; i++)
		{
			if (m_data.m_guildMembers[i].job == job)
			{
				memberCount++;
			}
		}
		return memberCount;
	}

	/// <summary>
	/// Orders members with logout_time zero first, then by ascending job value, then by descending
	/// contribute, then by descending fight. Example: two members with logout_time 0 and the same
	/// job, with contribute 50 and 80, compare as positive, so the 80 member comes first.
	/// </summary>
	private void SortGuildMember()
	{
		if (null == this.m_data.m_guildMembers)
		{
			return;
		}
		int positive = 1;
		int negative = -1;
		this.m_data.m_guildMembers.Sort((GuildMember gm1, GuildMember gm2) =>
		{
			if (gm1.logout_time > 0 && gm2.logout_time == 0)
			{
				return positive;
			}
			else if (gm1.logout_time == 0 && gm2.logout_time > 0)
			{
				return negative;
			}
			else
			{
				if (gm1.job > gm2.job)
				{
					return positive;
				}
				else if (gm1.job < gm2.job)
				{
					return negative;
				}
				else
				{
					if (gm1.contribute > gm2.contribute)
					{
						return negative;
					}
					else if (gm1.contribute < gm2.contribute)
					{
						return positive;
					}
					else
					{
						// Subtraction gives descending fight. Fights 1200 and 1500 return 300,
						// which places the 1500 member first.
						return gm2.fight - gm1.fight;
					}
				}
			}
		});
	}

	/// <summary>
	/// Sorts the previewed guild's members by ascending job, then by descending fight within a job.
	/// Unlike SortGuildMember, there is no logout_time step.
	/// </summary>
	private void SortGuildPreviewMember()
	{
		m_curPreviewGuild.members.Sort((GuildPreviewMember gm1, GuildPreviewMember gm2) =>
		{
			if (gm1.job == gm2.job)
			{
				return gm2.fight - gm1.fight;
			}
			return gm1.job - gm2.job;
		});
	}
	#endregion

	public void BuyRollByDiamondALL()
	{
		// The purchase count is the buyable-times constant plus the daily dice constant plus
		// gift_times, minus diceData.times and surplus_times. For example, 5 + (3 + 1) − 2 − 1
		// gives 6, which is passed to BuyTimes with no callback.
		int times = (int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceBuyTimes) + ((int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceTime) + m_data.m_diceData.gift_times) - m_data.m_diceData.times - m_data.m_diceData.surplus_times;
		this.BuyTimes(times, null);
	}

	#region checkactivity
	/// <summary>
	/// Maps a menu entry to the EnumConstants id that holds its required guild level. The id is
	/// returned as an int so that -1 can mean no gate. Yayun and any unlisted entry give -1.
	/// </summary>
	public int GetFunctionOpenLvEnumConstants(GuildMenuType type)
	{
		switch (type)
		{
			case GuildMenuType.Info:
				{
					return (int)EnumConstants.GuildYabiaoInfoOpenLevel;
				}
			case GuildMenuType.TreasureTower:
				{
					return (int)EnumConstants.EC_GuildTreasureTowerOpenLv;
				}
			case GuildMenuType.Raid:
				{
					return (int)EnumConstants.EC_GuildRaidOpenLv;
				}
			case GuildMenuType.Shop:
				{
					return (int)EnumConstants.EC_GuildShopOpenLv;
				}
			case GuildMenuType.Booty:
				{
					return (int)EnumConstants.EC_GuildBootyOpenLv;
				}
			case GuildMenuType.Donate:
				{
					return (int)EnumConstants.EC_GuildDonateOpenLv;
				}
			case GuildMenuType.PeachParty:
				{
                    return (int)EnumConstants.GuildPeachPartyOpenLevel;
				}
			case GuildMenuType.YaBiaoGuard:
				{
					return (int)EnumConstants.GuildYabiaoGuardOpenLevel;
				}
			case GuildMenuType.Collect:
				{
					return (int)EnumConstants.GuildCollectOpenLevel;
				}
		}
		return -1;
	}

	/// <summary>
	/// Yayun counts as open as soon as guild info exists. Entries without a level constant are
	/// reported closed rather than open.
	/// </summary>
	public bool CheckGuildFunctionLevel(GuildMenuType type, bool needTip = true)
	{
		if (m_data.m_guildInfo == null)
		{
			return false;
		}
		if (type == GuildMenuType.Yayun)
		{
			return true;
		}
		int id = this.GetFunctionOpenLvEnumConstants(type);
		if (id < 0)
		{
			return false;
		}
		return CheckGuildFunctionLevel((EnumConstants)id, needTip);
	}

	/// <summary>
	/// Example: guild level 4 against a required level of 5 returns false and, when needTip is
	/// true, shows the tip formatted with 5. The constant is read before the null check.
	/// </summary>
	public bool CheckGuildFunctionLevel(EnumConstants constID, bool needTip = true)
	{
		int lv = (int)ConstantsData.GetValue(constID);
		if (m_data == null || m_data.m_guildInfo == null)
		{
			return false;
		}
		if (m_data.m_guildInfo.level >= lv)
		{
			return true;
		}
		if (needTip)
		{
			WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild469, lv.ToString()));
		}
		return false;
	}

	/// <summary>
	/// Builds one menu row. m_isOpen comes from the level gate, then each type sets its content,
	/// red point and go-ahead flag. lvCon records which level constant to print when the row is
	/// closed. max and cur feed the counter text, and max 0 means the row has no counter.
	/// </summary>
	public GuildActivityCheckData CheckGuildActivity(GuildMenuType type)
	{
		GuildActivityCheckData ret = new GuildActivityCheckData();
		EnumConstants lvCon = EnumConstants.EC_NON;
		int max = 0;
		int cur = 0;
        // needTip is false so the level check shows no tip while rows are built.
        ret.m_isOpen = CheckGuildFunctionLevel(type, false);
        ret.m_btnText = TextData.GetText(1100110);
		ret.m_otherActive = false;
		ret.m_otherText = "";
        ret.m_isLook = false;

        bool otherOpen = true;
		switch (type)
		{
			case GuildMenuType.Raid:
				{
					ret.m_isGohead = ret.m_isOpen;
					ret.m_content = TextData.GetText(100490);
					if (ret.m_isOpen) {
						ret.m_isRedPoint = this.checkHasTimesOrAwards();

						// The raid counter shows m_TodayFightTime against m_freeTime.
						max = m_freeTime;
						cur = m_TodayFightTime;
					} else {
						ret.m_isRedPoint = false;
						lvCon = EnumConstants.EC_GuildRaidOpenLv;
					}
					break;
				}
			case GuildMenuType.TreasureTower:
				{
					ret.m_isGohead = ret.m_isOpen;
					ret.m_content = TextData.GetText(100389);
					if (ret.m_isOpen) {
						ret.m_isRedPoint = this.CanTreasureRedPoint();

						max = (int)ConstantsData.GetValue(EnumConstants.EC_GuildDiceTime);
						cur = m_data.m_diceData.surplus_times;
					} else {
						ret.m_isRedPoint = false;
						lvCon = EnumConstants.EC_GuildTreasureTowerOpenLv;
					}
					break;
				}
			case GuildMenuType.Booty:
				{
					ret.m_isGohead = ret.m_isOpen;
					ret.m_content = TextData.GetText(100493);
					if (ret.m_isOpen) {
						ret.m_isRedPoint = this.CanBootyRedPoint();
					} else {
						ret.m_isRedPoint = false;
						lvCon = EnumConstants.EC_GuildBootyOpenLv;
					}
					break;
				}
			case GuildMenuType.Info:
				{
					ret.m_isRedPoint = CGuildWarSys.Instance.CheckNeedRedPoint();
					ret.m_isGohead = ret.m_isOpen;
					ret.m_content = TextData.GetText(100494);
					if(!ret.m_isOpen) {
						lvCon = EnumConstants.EC_GuildWarOpenLv;
					}
					break;
				}
			case GuildMenuType.Shop:
				{
					ret.m_isRedPoint = false;
					ret.m_isGohead = ret.m_isOpen;
					ret.m_content = TextData.GetText(100495);
					// lvCon is set even when the row is open; it is only read further down when
					// the row is closed.
					lvCon = EnumConstants.EC_GuildShopOpenLv;
					break;
				}
			case GuildMenuType.Donate:
				{
					ret.m_isGohead = ret.m_isOpen;
					ret.m_isRedPoint = CheckDonateRedPoint();
					ret.m_content = TextData.GetText(EnumText.ET_GuildDonteDesc);
					// Remaining donations are the cap minus donate_times clamped to the cap, so
					// cur never goes negative. A cap of 10 with 12 donations gives donate 10 and
					// cur 0. Without guild info, cur equals max.
					max = (int)ConstantsData.GetValue(EnumConstants.EC_GuildDonateCount);
					int donate = 0;
					if (m_data != null && (m_data.m_guildInfo != null))
					{
						donate = m_data.m_guildInfo.donate_times > max ? max : m_data.m_guildInfo.donate_times;
					}
					
					cur = max - donate;
					break;
				}
			case GuildMenuType.PeachParty: {
					ret.m_isRedPoint = CheckPeachPartyRedPoint();
					ret.m_content = TextData.GetText(EnumText.ET_GuildPeachDesc);
					ret.m_isGohead = IsCanOPenPeachParty();

					// Peach party also needs the player-level function gate. Failing it closes the
					// row, and further down the condition text is replaced with the player-level
					// requirement.
					otherOpen = IsOpenPeachPartyFunction();
					ret.m_isOpen &= otherOpen;
					if (ret.m_isOpen && m_data != null)
					{
						max = 1;
						// The counter is 0/1: it shows 1 while m_eatTimes is missing or its times
						// is not positive, and 0 otherwise.
						if (m_data.m_eatTimes != null && 0 < m_data.m_eatTimes.times)
						{
							cur = 0;
						}
						else {
							cur = 1;
						}

						// Status 1, or a null m_peachInfo, switches the button text and forces
						// go-ahead. Any other status shows the extra label instead.
						if (m_data.m_peachInfo != null && 1 != m_data.m_peachInfo.status)
						{
							ret.m_otherActive = true;
							ret.m_otherText = TextData.GetText(1100112);
						}
						else {
							ret.m_btnText = TextData.GetText(1100111);
							ret.m_isGohead = true;
						}
					}
					else {
						max = 0;
						cur = 0;
						ret.m_isGohead = false;

						lvCon = EnumConstants.GuildPeachPartyOpenLevel;
					}

					break;
				}
			case GuildMenuType.YaBiaoGuard:  {
					ret.m_isRedPoint = this.CheckYabiaoRedPoint();
					ret.m_isGohead = ret.m_isOpen;
					ret.m_content = TextData.GetText(EnumText.ET_GuildGuardDesc);

					lvCon = EnumConstants.GuildYabiaoGuardOpenLevel;
					// A max of 0 makes the counter text an unnumbered placeholder below.
					max = 0;

					break;
				}
			case GuildMenuType.Collect: {
					ret.m_content = TextData.GetText(EnumText.ET_GuildCollectDesc);
					ret.m_isRedPoint = this.CheckGuildCollectRedPoint();
					ret.m_isGohead = false;

					// Collect closes only when no open-time id is set and the player cannot set a
					// collect; otherwise it is marked viewable. It never sets go-ahead.
					if (this.m_guildOpenTimeID < 0 && (!GuildSys.Instance.CanSetGuildCollect()))
					{
						ret.m_isOpen = false;
                    }
                    else {
                        ret.m_isLook = true;
                    }
				}
				break;
			default:
				{
					ret.m_isRedPoint = false;
					ret.m_isGohead = false;
					ret.m_content = "";
					break;
				}
		}
		// Closed rows get their condition text. Collect uses a fixed text. A row with a lvCon of
		// zero, or with no guild info, gets an empty string. Other rows get the required level; a
		// constant value of 3 fills the text with "3".
		if (!ret.m_isOpen)
		{
            if (type == GuildMenuType.Collect) {
                ret.m_openCondStr = TextData.GetText(2000697);
            } else if (m_data == null || m_data.m_guildInfo == null || 0 == lvCon)
			{
				ret.m_openCondStr = "";
			}
			else {
				int needLv = (int)ConstantsData.GetValue(lvCon);
				ret.m_openCondStr = TextData.GetText(100497, needLv.ToString());
			}
		}
		// Runs after the block above and overrides its text, because the player-level gate applies
		// regardless of guild level.
		if (!otherOpen)
		{
			int lv = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GuildPeachParty);

			ret.m_openCondStr = TextData.GetText(EnumText.ET_GuildMenuPlayerLevel, lv.ToString());
		}
		// With no counter, Collect shows its open-time string. Other rows show leftStr with a
		// placeholder, prefixed by a color tag only when open.
		if (max == 0)
		{
           if (type == GuildMenuType.Collect) {
                ret.m_timeStr = this.GetGuildCollectOpenTimeStr(true);
            } else {
                ret.m_timeStr = leftStr + " -/-";
                if (ret.m_isOpen)
                {
                    ret.m_timeStr = "[19d42b]" + ret.m_timeStr;
                }
            }
		}
		else
		{
			// A counter at or below zero always gets the first color tag, even on a closed row. A
			// positive counter gets the other tag only when open. Donate open with cur 3 and max
			// 10 yields the tag, leftStr, then "3/10".
			if (cur <= 0)
			{
				string color = "[f51414]";
				ret.m_timeStr = string.Format("{0}{1}  {2}/{3}", color, leftStr, cur, max);
			}
			else
			{
				string color = "[19d42b]";
				if (!ret.m_isOpen)
				{
					color = "";
				}
				ret.m_timeStr = string.Format("{0}{1}  {2}/{3}", color, leftStr, cur, max);
			}
		}
		return ret;
	}

	#endregion

	/// <summary>
	/// Appends a page of guild list items after dropping, from the incoming list in place, any
	/// guild already cached. For each cached guild, only the first matching incoming entry is
	/// removed.
	/// </summary>
	private void AddGuilds(List<GuildListItem> guilds)
	{
		if (null == m_guilds)
		{
			m_guilds = new List<GuildListItem>();
		}
		for (int j = 0; j < m_guilds.Count; j++)
		{
			for (int i = 0; i < guilds.Count; i++)
			{
				if (guilds[i].id == m_guilds[j].id)
				{
					guilds.RemoveAt(i);
					break;
				}
			}
		}
		if (m_data != null && (m_data.m_guildInfo != null))
		{
			// The rank written here is the position in m_guilds once this filtered batch is
			// appended, plus one, so index 0 becomes rank 1. The menu window is refreshed only
			// when that value differs from the stored rank.
			for (int i = 0; i < guilds.Count; i++)
			{
				if (m_data.m_guildInfo.id == guilds[i].id)
				{
					// Example: with 20 cached guilds and the own guild at index 2 of the filtered
					// batch, the rank is 23.
					int rank = m_guilds.Count + i + 1;
					if (m_data.m_guildInfo.rank != rank)
					{
						m_data.m_guildInfo.rank = rank;
						HandleGuildMenuWindow window = this.GetGuildMenuWindow();
						if (window != null)
						{
							window.RefreshGuildRank(rank);
						}
						break;
					}
					else {
						break;
					}
				}
			}
		}
		// Appending comes after the rank search, which is why the rank uses the count before the
		// append.
		m_guilds.AddRange(guilds);
	}

	/// <summary>
	/// Always false for ineligible players. For eligible players, having no guild lights the dot;
	/// members light it when any listed check is true. The || chain stops at the first true check.
	/// </summary>
	public bool CheckGuildRedPoint()
	{
		if (!IsEligible())
		{
			return false;
		}
		return !CheckHasJoinGuild() || CheckApplyRedPoint() || this.CanBootyRedPoint() || this.CheckGuildFubenRedPoint() || CheckDonateRedPoint() || this.CanTreasureRedPoint() || CheckYabiaoRedPoint();
	}

	/// <summary>
	/// Requires all five cached records, the guild level gate, the function gate and the party time
	/// window. Then status 0 lights the dot for leader or vice leader only, and status 1 lights it
	/// when eat times is at or below zero.
	/// </summary>
	public bool CheckPeachPartyRedPoint() {

		if (m_data == null || m_data.m_selfInfo == null || m_data.m_peachInfo == null || m_data.m_guildInfo == null || m_data.m_eatTimes == null)
		{
			return false;
		}
		int openLv = (int)ConstantsData.GetValue(EnumConstants.GuildPeachPartyOpenLevel);
		if (openLv > m_data.m_guildInfo.level || !this.IsOpenPeachPartyFunction() || !this.IsInPeachPartyTime()) {
			return false;
		}
		GuildTitleType groupType = (GuildTitleType)m_data.m_selfInfo.job;
		if (m_data.m_peachInfo.status == 0)
		{
			if (groupType == GuildTitleType.Leader || groupType == GuildTitleType.ViceLeader)
			{
				return true;
			}
		}
		if (1 == m_data.m_peachInfo.status && m_data.m_eatTimes.times <= 0)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// True while members can still gain donate experience and the guild's donate_times is below
	/// the reward-count constant.
	/// </summary>
	private bool CheckDonateRedPoint()
	{
		if (m_data == null || m_data.m_guildInfo == null)
		{
			return false;
		}
		return GetCanGainExpMemberNum(GuildActivity.Donate) > 0 && m_data.m_guildInfo.donate_times < ConstantsData.GetValue(EnumConstants.GuildDonateRewardCount);
	}

	/// <summary>
	/// The same activity checks as CheckGuildRedPoint, without the eligibility, membership and
	/// applicant conditions.
	/// </summary>
	public bool CheckGuildActivityRedPoint()
	{
		return this.CanBootyRedPoint() || this.CheckGuildFubenRedPoint() || this.CanTreasureRedPoint() || CheckDonateRedPoint() || CheckYabiaoRedPoint();
	}

	/// <summary>
	/// Broadcasts the recomputed guild red point for the main city entry, plus a separate guild
	/// red-point refresh event.
	/// </summary>
	private void CheckCanApplyRedPoint()
	{
		EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, CheckGuildRedPoint());
		EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui);
	}

	/// <summary>
	/// Pending applicants count as a red point only for the leader and vice leader.
	/// </summary>
	public bool CheckApplyRedPoint()
	{
		if (m_data != null && (m_data.m_selfInfo != null))
		{
			if (m_data.m_selfInfo.job == (int)(GuildTitleType.Leader)
				|| m_data.m_selfInfo.job == (int)(GuildTitleType.ViceLeader))
			{
				return m_data.m_guildApplicants != null && m_data.m_guildApplicants.Count > 0;
			}
		}
		return false;
	}

	public int GetCurTreasureTowerFloor()
	{
		if (m_data == null || (m_data.m_diceData == null))
		{
			// -1 marks dice data as not loaded.
			return -1;
		}
		return m_data.m_diceData.layer;
	}

	public void JumpToGuild(GuildMenuType windowtype)
	{
		if (GuildSys.Instance.CheckHasJoinGuild())
		{
			GuildSys.Instance.ShowGuildMenuItemWindow(windowtype);
		}
		else
		{
			GuildSys.Instance.ShowMainGuildWindow(true, true);
		}
	}

	/// <summary>
	/// Membership is judged only by a positive m_guildID, not by whether guild info has been
	/// loaded.
	/// </summary>
	public bool CheckHasJoinGuild()
	{
		if (NullUtil.IsNull(m_data))
		{
			return false;
		}
		return m_data.m_guildID > 0;
	}

	public int GetMyGuildLevel()
	{
		// Returns 0 for no guild or unloaded info; a level of 0 fails every positive level
		// constant.
		if (NullUtil.IsNull(m_data) || NullUtil.IsNull(m_data.m_guildInfo) || m_data.m_guildID <= 0)
		{
			return 0;
		}
		return m_data.m_guildInfo.level;
	}

	public string GetGuildName()
	{
		if (NullUtil.IsNull(m_data) || NullUtil.IsNull(m_data.m_guildInfo))
		{
			return "";
		}
		return m_data.m_guildInfo.name;
	}

	/// <summary>
	/// Slots left for experience gain from an activity: the member cap minus the recorded count. A
	/// cap of 30 with num 12 gives 18. Without a record for the activity, the full cap is returned.
	/// </summary>
	public int GetCanGainExpMemberNum(GuildActivity type)
	{
		if (m_data == null || (m_data.m_addExpValid == null))
		{
			return GetMaxGuildMemberNum();
		}
		AddExpValid expValid = null;

		if (m_data.m_addExpValid.TryGetValue((int)type, out expValid))
		{
			return GetMaxGuildMemberNum() - expValid.num;
		}
		return GetMaxGuildMemberNum();
	}

	/// <summary>
	/// The member cap comes from the guild-level table row for the current level; it is 0 when the
	/// info or the row is missing.
	/// </summary>
	public int GetMaxGuildMemberNum()
	{
		if (m_data == null || (m_data.m_guildInfo == null))
		{
			return 0;
		}
		ResGuild res = ResourceSys.Instance.GetEntry<ResGuildList>(m_data.m_guildInfo.level) as ResGuild;
		if (res == null)
		{
			return 0;
		}
		return res.memberNum;
	}

	public bool CheckIsLeader()
	{
		if (!CheckHasJoinGuild())
		{
			return false;
		}
		if (m_data == null || m_data.m_selfInfo == null)
		{
			return false;
		}
		return m_data.m_selfInfo.job == (int)GuildTitleType.Leader;
	}

	/// <summary>
	/// After a reconnect, re-pulls the guild id and compares it with the id held before. Going from
	/// none to some runs the join handling, and a change away from an existing id runs the disband
	/// handling. An unchanged positive id issues the member and info pulls without ordering them.
	/// </summary>
	private void HandleReconnectSuccess(EEventType eventId, object p1, object p2)
	{
		// Captured before the request because the callback overwrites m_guildID.
		int oldId = m_data.m_guildID;

		PullGuildID( (SCPackage msg1)=>{
			m_data.m_guildID = msg1.body.guildMineInfoRsp.gid;
			m_data.m_mailSendTime = msg1.body.guildMineInfoRsp.mail_times;
			if (oldId != m_data.m_guildID)
			{
				if (oldId <= 0)
				{
					this.OnPushedGuildID(msg1);
				}
				else
				{
					this.OnDisBandGuild(msg1);
				}
			}
			else if (oldId > 0)
			{
				PullGuildMembers((SCPackage msg2) =>
				{
					m_data.m_guildMembers = msg2.body.guildMembersRsp.members;
					SortGuildMember();
					ShowMemberList();
				});
				PullGuildInfo((SCPackage msg2) =>
				{
					if (msg2 != null && (msg2.body != null) && msg2.body.guildInfoRsp != null)
					{
						if (m_data.m_guildInfo != null)
						{
							// GuildLevelChange fires only when guild info was already cached and
							// its exp or level differs from the response.
							if (m_data.m_guildInfo.exp != msg2.body.guildInfoRsp.exp || m_data.m_guildInfo.level != msg2.body.guildInfoRsp.level)
							{
								EventSys.Instance.AddEvent(EEventType.GuildLevelChange, null);
							}
						}	
						m_data.m_guildInfo = msg2.body.guildInfoRsp;
					}
				});
			}
		} );
	}

	/// <summary>
	/// At the daily reset, a player in a guild has it reloaded through OnPushedGuildID, using a
	/// built response that carries only the current gid. Reset5AM runs whether or not the player
	/// has a guild.
	/// </summary>
	private void RefreshAt5AM(EEventType eventId, object p1, object p2)
	{
		if (m_data != null && m_data.m_guildID > 0)
		{
			SCPackage msg = new SCPackage();
			msg.body = new SCPackageBody();
			msg.body.guildMineInfoRsp = new SCGuildMineInfoRsp();
			msg.body.guildMineInfoRsp.gid = m_data.m_guildID;
			this.OnPushedGuildID(msg);
		}
		this.Reset5AM();
	}

	public SCGuildInfoRsp getGuildInfo()
	{
		return m_data.m_guildInfo;
	}

	public GuildMineInfo getGuildMineInfo(){
		return m_data.m_selfInfo;
	}

	public GuildTitleType GetGuildMyJob()
	{
		if (m_data != null && (m_data.m_selfInfo != null))
		{
			return (GuildTitleType)m_data.m_selfInfo.job;
		}
		return GuildTitleType.None;
	}

	private void UpdateGuildName(SCPackage msg)
	{
		// Guild info must already be loaded. The rename event carries the new name as its first
		// argument, and the second event refreshes in-scene labels.
		m_data.m_guildInfo.name = msg.body.guildRenamePushRsp.newname;
		EventSys.Instance.AddEvent(EEventType.Guild_RenameGuild, m_data.m_guildInfo.name, null);
        EventSys.Instance.AddEvent(EEventType.UpdatePlayerInSceneLabel);
    }

	/// <summary>
	/// Title 0 and Max are rejected before the job-table lookup. A job row with mail above 0 may
	/// send.
	/// </summary>
	public bool CheckPermissionCanSendMailByGuildTitle(GuildTitleType title)
	{
		if (title == 0 || (title == GuildTitleType.Max))
		{
			return false;
		}
		ResGongHuiJob res = ResourceSys.Instance.GetEntry<ResGongHuiJobList>((int)title) as ResGongHuiJob;
		return res.mail > 0;
	}

	public bool CheckHasSendMailTimeByGuildTitle(GuildTitleType title)
	{
		if (title == 0 || (title == GuildTitleType.Max))
		{
			return false;
		}
		ResGongHuiJob res = ResourceSys.Instance.GetEntry<ResGongHuiJobList>((int)title) as ResGongHuiJob;
		// The row's mail value is also the send limit: mail 3 with m_mailSendTime 3 returns false.
		return res.mail > m_data.m_mailSendTime;
	}

	public void GuildSendMailTimeAdd()
	{
		// A local count of sent mails. HandleReconnectSuccess replaces it with the pulled
		// mail_times.
		++m_data.m_mailSendTime;
	}

	#region 公告
	 
	/// <summary>
	/// Window setup runs in the load callback. Showing binds the title and confirm delegates and
	/// fills the current notice; hiding clears the delegates.
	/// </summary>
	private void ShowGuildAnnounceWindow(bool show = true)
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_announce_ui_window, RessType.RT_Window, show, 0, "", () =>
		{
			HandleGuildAnnounceWindow window = TortaDorUITools.GetGuildAnnounceWindow();
			if (NullUtil.IsNull(window))
			{
				return;
			}
			if (show)
			{
				window.m_titleInit = SetAnnounceNotice;
				window.m_onConfirmClicked = SetAnnounce;
				window.RefreshWindow(m_data.m_guildInfo.notice);
			}
			else
			{
				window.ClearDelegate();
			}
		});
	}

	private void SetAnnounceNotice(Transform target)
	{
		Transform title = TortaDorUITools.GetTrans(target, "title");
		Transform label = TortaDorUITools.GetTrans(title, "label");
		TortaDorUITools.SetLabel(label, TextData.GetText(EnumText.GuildNotice));
	}

	/// <summary>
	/// Text that fails the eligibility check gets a tip and no request is sent. The notice is
	/// cached only after the server responds, and then the menu window and the announce window are
	/// updated.
	/// </summary>
	private void SetAnnounce(string announce)
	{
		if(!CheckGuildAnnounceIsEligible(announce))
		{
			WindowRoot.ShowTips(TextData.GetText(100474));
			return;
		}
		SendGuildAnnounce(announce, (SCPackage msg) =>
		{
			m_data.m_guildInfo.notice = announce;
			HandleGuildMenuWindow window = GetGuildMenuWindow();
			if (NullUtil.IsNull(window))
			{
				return;
			}
			window.RefreshAnnounce(m_data.m_guildInfo.notice);
			ShowGuildAnnounceWindow(false);
		});
	}
	#endregion

	#region 战利品

	public void ShowBootyApplyWindow(int index, bool show = true)
	{
		// Stored before the window loads, so the load callback, RefreshBootyApplyWindow and
		// OnAllocClicked all read the same booty entry.
		m_bootyIndex = index;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_booty_apply_ui_window, RessType.RT_Window, show, 0, "", () =>
		{
			HandleGuildBootyApplyWindow window = GetBootyApplyWindow();
			if (NullUtil.IsNull(window))
			{
				return;
			}
			if (show)
			{
				window.m_onAllocClicked = OnAllocClicked;
				window.m_onApplyClicked = OnApplyClicked;
				window.m_onIcoClicked = OnIcoClicked;
				window.RefreshBootyApplyWindow(m_data.m_bootyData[m_bootyIndex]);
                this.UpdateBooty();
			}
			else
			{
				window.ClearDelegate();
			}
		});
	}

	private void RefreshBootyApplyWindow()
	{
		HandleGuildBootyApplyWindow window =  GetBootyApplyWindow();
		// The refresh is skipped when the window is absent or the stored index is beyond the
		// current booty list.
		if(NullUtil.IsNull(window) || null == m_data || null == m_data.m_bootyData || m_data.m_bootyData.Count <= m_bootyIndex)
		{
			return;
		}
		window.RefreshBootyApplyWindow(m_data.m_bootyData[m_bootyIndex]);
	}

	/// <summary>
	/// Returns null when the window is not open or its root is of another type.
	/// </summary>
	HandleGuildBootyApplyWindow GetBootyApplyWindow()
	{
		WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_booty_apply_ui_window);
		if(NullUtil.IsNull(root))
		{
			return null;
		}
		HandleGuildBootyApplyWindow window = root as HandleGuildBootyApplyWindow;
		if (NullUtil.IsNull(window))
		{
			return null;
		}
		return window;
	}

	/// <summary>
	/// index selects an applicant in the current booty entry's reqRole, and both indices are
	/// range-checked first. The rid is stored as long and narrowed to int for the request. On
	/// response the item is allocated locally, red points are rechecked and the window is
	/// refreshed.
	/// </summary>
	private void OnAllocClicked(int index)
	{
		if(m_data.m_bootyData.Count <= m_bootyIndex)
		{
			return;
		}
		int itemID = m_data.m_bootyData[m_bootyIndex].itemid;

		if(m_data.m_bootyData[m_bootyIndex].reqRole.Count <= index)
		{
			return;
		}
		long rid = m_data.m_bootyData[m_bootyIndex].reqRole[index];
		SendGuildBootyFenReq(itemID, (int)rid, (SCPackage msg) =>
		{
			OnAllocBooty(itemID);
			CheckBootyRedPoint();
			RefreshBootyApplyWindow();
		});
	}
	#endregion
}
