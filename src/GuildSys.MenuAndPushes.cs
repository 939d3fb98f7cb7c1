/*
 * Connects the guild menu window's buttons to handlers and sends each menu choice to a sub-window,
 * an event or a move into the guild territory scene. It also handles server pushes about guild ID,
 * members, leader, level, booty, logs, applicants and recruiting. Network replies arrive through
 * NetMsgCallBack delegates and are written into the shared m_data store, plus m_guilds and
 * m_curPulledGuildOff for the guild list; windows are refreshed from that store afterwards.
 * Windows are looked up again on each call, so a handler does nothing to a window that is not
 * loaded. Members, logs and applicants are pulled only while their cached value is null; otherwise
 * the cached value is reused.
 */
using System;
using System.Collections.Generic;
public partial class GuildSys : ISystem
{
	/// <summary>
	/// The handlers are assigned inside the callback given to SetWindowStatus, so they are set once
	/// the window can be fetched. The captured show flag chooses between wiring the handlers and
	/// clearing them. If the window cannot be fetched at that point, nothing is wired.
	/// </summary>
	private void ShowGuildMenuWindow(bool show = true)
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_menu_ui_window, RessType.RT_Window, show, -1, "", delegate
		{
			HandleGuildMenuWindow guildMenuWindow = this.GetGuildMenuWindow();
			if (NullUtil.IsNull(guildMenuWindow))
			{
				return;
			}
			if (show)
			{
				// This handler set matches the one in OnOpenedGuildMenuWindow. A button added to
				// one path must also be added to the other, or it will be unwired when the window
				// is opened the other way.
				guildMenuWindow.m_onInfoClicked = new Action<GuildMenuType>(this.ShowGuildMenuItemWindow);
				guildMenuWindow.m_onAnnounceClicked = new Action(this.OnChangeAnnounce);
				guildMenuWindow.m_onDisbandClicked = new Action(this.DisbandOrQuitGuild);
				guildMenuWindow.m_onRankClicked = new Action(this.ViewRank);
				guildMenuWindow.m_onNoteClicked = new Action(this.ViewLog);
				guildMenuWindow.m_onReNameClicked = new Action(this.ReGuildName);
				guildMenuWindow.m_onActivityClicked = new Action(this.ShowActivityList);
				this.SetMemberWindowDelegate(guildMenuWindow);
				// A null member list means it has never been pulled. The reply is stored and
				// sorted before the window sees it, so both refresh branches pass the same sorted
				// list.
				if (NullUtil.IsNull(this.m_data.m_guildMembers))
				{
					this.PullGuildMembers(delegate(tortador.SCPackage msg)
					{
						this.m_data.m_guildMembers = msg.body.guildMembersRsp.members;
						this.SortGuildMember();
						guildMenuWindow.RefreshWindow(this.m_data.m_guildInfo, this.m_data.m_guildMembers, this.m_data.m_selfInfo);
					});
				}
				else
				{
					guildMenuWindow.RefreshWindow(this.m_data.m_guildInfo, this.m_data.m_guildMembers, this.m_data.m_selfInfo);
				}
			}
			else
			{
				guildMenuWindow.ClearDelegate();
			}
		});
	}

	/// <summary>
	/// Refreshes only the menu's main panel from guild info and self info. Push handlers call it
	/// after the member count, notice, leader or level changes.
	/// </summary>
	private void RefreshGuildManageWindow()
	{
		HandleGuildMenuWindow guildMenuWindow = this.GetGuildMenuWindow();
		if (NullUtil.IsNull(guildMenuWindow))
		{
			return;
		}
		guildMenuWindow.RefreshMenuMainWindow(this.m_data.m_guildInfo, this.m_data.m_selfInfo);
	}

	/// <summary>
	/// The event parameters are ignored. The wiring and the member loading repeat the show branch
	/// of ShowGuildMenuWindow for a window that was opened through the event system.
	/// </summary>
	public void OnOpenedGuildMenuWindow(EEventType eventId, object param1, object param2)
	{
		HandleGuildMenuWindow guildMenuWindow = this.GetGuildMenuWindow();
		if (NullUtil.IsNull(guildMenuWindow))
		{
			return;
		}
		guildMenuWindow.m_onInfoClicked = new Action<GuildMenuType>(this.ShowGuildMenuItemWindow);
		guildMenuWindow.m_onAnnounceClicked = new Action(this.OnChangeAnnounce);
		guildMenuWindow.m_onDisbandClicked = new Action(this.DisbandOrQuitGuild);
		guildMenuWindow.m_onRankClicked = new Action(this.ViewRank);
		guildMenuWindow.m_onNoteClicked = new Action(this.ViewLog);
		guildMenuWindow.m_onReNameClicked = new Action(this.ReGuildName);
		guildMenuWindow.m_onActivityClicked = new Action(this.ShowActivityList);
		this.SetMemberWindowDelegate(guildMenuWindow);
		if (NullUtil.IsNull(this.m_data.m_guildMembers))
		{
			this.PullGuildMembers(delegate(tortador.SCPackage msg)
			{
				this.m_data.m_guildMembers = msg.body.guildMembersRsp.members;
				this.SortGuildMember();
				guildMenuWindow.RefreshWindow(this.m_data.m_guildInfo, this.m_data.m_guildMembers, this.m_data.m_selfInfo);
			});
		}
		else
		{
			guildMenuWindow.RefreshWindow(this.m_data.m_guildInfo, this.m_data.m_guildMembers, this.m_data.m_selfInfo);
		}
	}

	/// <summary>
	/// Nothing happens unless CheckGuildFunctionLevel passes with its second argument true. The
	/// first chain handles the types that open directly. Any other type reaches
	/// EnterGuildTerritory, and that branch returns early unless the player is already in the
	/// territory state. For example, choosing Raid in the main city starts the scene change and
	/// stops there, while choosing Raid inside the territory falls through to ShowGuildFuBenWindow.
	/// </summary>
	public void ShowGuildMenuItemWindow(GuildMenuType type)
	{
		if (this.CheckGuildFunctionLevel(type, true))
		{
			if (type == GuildMenuType.Info)
			{
				CGuildWarSys.Instance.SendGMStartGuildTime();
			}
			else if (type == GuildMenuType.Shop)
			{
				this.ViewShop();
			}
			else if (type == GuildMenuType.Booty)
			{
				this.ShowShopInfoWindow(true);
			}
			else if (type == GuildMenuType.Donate)
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_donate_ui_window, true, 1, "");
			}
			else if (type == GuildMenuType.YaBiaoGuard)
			{
				this.ShowYaBiaoGuildGuardWindow(true);
			}
			else if (type == GuildMenuType.PeachParty)
			{
				// The menu window is closed first. A SceneObjectClicked event is then raised
				// immediately, with an NPC type and the fixed id passed here.
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_menu_ui_window, false, 0, "");
				EventSys.Instance.AddEventNow(EEventType.SceneObjectClicked, SceneObjectType.NPC, 10L);
			}
			else if (type == GuildMenuType.Collect)
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.caiji_ui_window, true, 0, "");
			}
			else if (!this.EnterGuildTerritory((int)type))
			{
				return;
			}
			if (type == GuildMenuType.TreasureTower)
			{
				this.ShowGuildTreasureTowerWindow(true);
			}
			else if (type == GuildMenuType.Raid)
			{
				this.ShowGuildFuBenWindow();
			}
		}
	}

	/// <summary>
	/// Returns true only when the game is already in GuildTerritoryState. Otherwise it either shows
	/// a tip because the player is fighting, or clears SelfNavData and enters the territory scene,
	/// passing the menu type as an argument. Both of those cases return false, so the caller stops.
	/// </summary>
	private bool EnterGuildTerritory(int type)
	{
		if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.GuildTerritoryState)
		{
			if (SceneManager.Instance.IsInFighttStatus())
			{
				WindowRoot.ShowTips(TextData.GetText(61));
			}
			else
			{
				SceneManager.Instance.SelfNavData = null;
				SceneManager.Instance.Enter(SceneType.GuildTerritory, true, type, true);
			}
			return false;
		}
		return true;
	}

	private void OnChangeAnnounce()
	{
		this.ShowGuildAnnounceWindow(true);
	}

	/// <summary>
	/// The player's job, cast to a title, decides whether the confirmation disbands or quits the
	/// guild. In both confirm callbacks the request is sent, and if the player is in the territory,
	/// the opened windows are cleared and the previous scene is restored at once, without waiting
	/// for the reply. Disbanding also passes the static m_saveGuild flag.
	/// </summary>
	private void DisbandOrQuitGuild()
	{
		if (CheckTitleWithOperation((GuildTitleType)this.m_data.m_selfInfo.job, GuildOperatorType.Disband))
		{
			this.ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild309), TextData.GetText(EnumText.ET_Guild312), delegate
			{
				this.SendDisbandGuild(HandleGuildTipsWindow.m_saveGuild, new NetMsgCallBack(this.OnDisbandOrQuitGuild));
				if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
				{
					TortaDorWindowMgr.Instance.ClearOpenedWindowList();
					SceneManager.Instance.ReturnLastScene();
				}
			}, delegate
			{
				this.ShowGuildTipsWindow(false, "", "", null, null, 1);
			}, 3);
		}
		else
		{
			this.ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild311), TextData.GetText(EnumText.ET_Guild313), delegate
			{
				this.SendQuitGuild(new NetMsgCallBack(this.OnDisbandOrQuitGuild));
				if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GuildTerritoryState)
				{
					TortaDorWindowMgr.Instance.ClearOpenedWindowList();
					SceneManager.Instance.ReturnLastScene();
				}
			}, delegate
			{
				this.ShowGuildTipsWindow(false, "", "", null, null, 1);
			}, 1);
		}
	}

	/// <summary>
	/// Handles the reply to both disband and quit, and tells them apart by the command in the
	/// header. For a dissolve with m_saveGuild set, the tip depends on a comparison with
	/// m_cachedSaveGuildInfo: 2000821 is shown when there is no cached name, or the current level
	/// is higher, or the levels are equal and the current exp is at least the cached exp. Example:
	/// current level 5 with exp 100 against cached level 5 with exp 120 gives 2000822.
	/// </summary>
	private void OnDisbandOrQuitGuild(tortador.SCPackage msg0)
	{
		int tipId = 2000820;
		if (msg0.head.cmd == tortador.CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE)
		{
			if (HandleGuildTipsWindow.m_saveGuild)
			{
				if (string.IsNullOrEmpty(this.m_cachedSaveGuildInfo.name) || this.m_data.m_guildInfo.level > this.m_cachedSaveGuildInfo.level || (this.m_data.m_guildInfo.level == this.m_cachedSaveGuildInfo.level && this.m_data.m_guildInfo.exp >= this.m_cachedSaveGuildInfo.exp))
				{
					tipId = 2000821;
				}
				else
				{
					tipId = 2000822;
				}
			}
			else
			{
				tipId = 2000820;
			}
		}
		else
		{
			tipId = 2000832;
		}
		// The local guild state is reset and the UI returns to the main city before the tip is
		// shown and the guild ID is pulled again.
		this.BreakEatPeach(true, null);
		this.ResetGuildData(false);
		EventSys.Instance.AddEvent(EEventType.RefreshCoveneBtnActive, null, null);
		TortaDorWindowMgr.Instance.ReturnToMainCity();
		WindowRoot.ShowTips(tipId);
		this.PullGuildID(delegate(tortador.SCPackage msg)
		{
			this.m_data.m_guildID = msg.body.guildMineInfoRsp.gid;
			this.m_data.m_mailSendTime = msg.body.guildMineInfoRsp.mail_times;
			// A non-positive gid means the player has no guild. The guild list is then pulled
			// again from offset 0 into m_guilds.
			if (this.m_data.m_guildID <= 0)
			{
				this.m_curPulledGuildOff = 0;
				this.PullGuildList(this.m_curPulledGuildOff, delegate(tortador.SCPackage msg1)
				{
					if (NullUtil.IsNull(this.m_guilds))
					{
						this.m_guilds = new List<tortador.GuildListItem>();
					}
					else
					{
						this.m_guilds.Clear();
					}
					this.AddGuilds(msg1.body.guildListRsp.items);
					// The offset is clamped and then advanced by the received count, as in
					// OnPulledGuildList.
					if (this.m_curPulledGuildOff < 0)
					{
						this.m_curPulledGuildOff = 0;
					}
					this.m_guildNum = msg1.body.guildListRsp.g_num;
					this.m_curPulledGuildOff += msg1.body.guildListRsp.items.Count;
					this.RefreshGuildMainWindow(this.m_guilds, false);
				}, 10);
			}
			else
			{
				// When the player still has a guild ID, the callback returns here, and the three
				// red-point and label events below are not raised.
				return;
			}
			EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.GongHuiSystem, this.CheckGuildRedPoint());
			EventSys.Instance.AddEvent(EEventType.UI_Msg_handleRedPointOfGongHui, null, null);
			EventSys.Instance.AddEvent(EEventType.UpdatePlayerInSceneLabel, null, null);
		});
	}

	/// <summary>
	/// Opens the guild rank window; the menu's rank button is wired to this method.
	/// </summary>
	public void ViewRank()
	{
		this.ShowGuildRankWindow(true);
	}

	private void ViewMember()
	{
		this.ShowGuildMemberWindow(true);
	}

	/// <summary>
	/// Looks up the rid among the guild members first and then among the applicants. The first
	/// match supplies the name, level, avatar and vip values; if neither list has the rid, nothing
	/// is shown.
	/// </summary>
	private void ShowWatchUI(int rid, UnityEngine.Transform trans, UnityEngine.Transform cam)
	{
		tortador.GuildMember guildMember = this.GetGuildMember(rid);
		if (!NullUtil.IsNull(guildMember))
		{
			this.ShowWatchUI(guildMember.rid, guildMember.name, guildMember.level, guildMember.avatar, guildMember.vip, trans, cam);
			return;
		}
		tortador.GuildApplicant guildApplicantMember = this.GetGuildApplicantMember(rid);
		if (!NullUtil.IsNull(guildApplicantMember))
		{
			this.ShowWatchUI(guildApplicantMember.rid, guildApplicantMember.name, guildApplicantMember.level, guildApplicantMember.avatar, guildApplicantMember.vip, trans, cam);
			return;
		}
	}

	private void SetRecruit()
	{
		this.ShowRecruitGuildWindow(true);
	}

	private void PublishRecruit()
	{
		this.ShowJoinGuildWindow(true);
	}

	/// <summary>
	/// Logs are pulled only while m_data.m_guildLogs is null; after that, the cached list is shown.
	/// </summary>
	private void ViewLog()
	{
		HandleGuildMenuWindow guildMenuWindow = this.GetGuildMenuWindow();
		if (NullUtil.IsNull(guildMenuWindow))
		{
			return;
		}
		if (NullUtil.IsNull(this.m_data.m_guildLogs))
		{
			this.PullGuildLog(delegate(tortador.SCPackage msg)
			{
				this.m_data.m_guildLogs = msg.body.guildReadLogRsp.logs;
				guildMenuWindow.RefreshLogWindow(this.m_data.m_guildLogs);
			});
		}
		else
		{
			guildMenuWindow.RefreshLogWindow(this.m_data.m_guildLogs);
		}
	}

	/// <summary>
	/// The pull callback ignores the reply and only calls RefreshApprovalList. isPushed is passed
	/// through unchanged, and push handlers pass true.
	/// </summary>
	private void ShowApprovalList(bool isPushed = false)
	{
		if (NullUtil.IsNull(this.m_data.m_guildApplicants))
		{
			this.PullGuildApprovals(delegate(tortador.SCPackage msg)
			{
				this.RefreshApprovalList(isPushed);
			});
		}
		else
		{
			this.RefreshApprovalList(isPushed);
		}
	}

	/// <summary>
	/// Once the reply arrives, the applicant is removed locally, the list is refreshed as a
	/// non-pushed update, and Guild_ApprovalApply is raised.
	/// </summary>
	private void ApprovalApply(int rid)
	{
		this.SendApprovalApply(rid, delegate(tortador.SCPackage msg)
		{
			this.DelApplicant(rid);
			this.RefreshApprovalList(false);
			EventSys.Instance.AddEvent(EEventType.Guild_ApprovalApply, null, null);
		});
	}

	private void MemberOperation(int id, UnityEngine.Vector3 pos)
	{
		this.ShowGuildMemberOpWindow(pos, id, true);
	}

	private void ReGuildName()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_rename_ui_window, true, 0, "");
	}

	/// <summary>
	/// Returns null when the window root does not exist or is not a HandleGuildMenuWindow. Every
	/// caller checks for null before using the result.
	/// </summary>
	private HandleGuildMenuWindow GetGuildMenuWindow()
	{
		WindowRoot windowRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_menu_ui_window, "");
		if (NullUtil.IsNull(windowRoot))
		{
			return null;
		}
		HandleGuildMenuWindow handleGuildMenuWindow = windowRoot as HandleGuildMenuWindow;
		if (NullUtil.IsNull(handleGuildMenuWindow))
		{
			return null;
		}
		return handleGuildMenuWindow;
	}

	/// <summary>
	/// Shows the activity scroll view only when the window reports m_open, so a loaded but closed
	/// window is left alone.
	/// </summary>
	private void ShowActivityList()
	{
		HandleGuildMenuWindow guildMenuWindow = this.GetGuildMenuWindow();
		if (NullUtil.IsNull(guildMenuWindow))
		{
			return;
		}
		if (guildMenuWindow.m_open)
		{
			guildMenuWindow.ShowActivityScrollView();
		}
	}

	/// <summary>
	/// Whether mail may be sent is decided from the player's job, cast to a title. When allowed,
	/// the write window opens with the guild-mail type as its parameter; otherwise tip 1100105 is
	/// shown.
	/// </summary>
	private void ShowWriteMailWindow()
	{
		if (this.CheckHasSendMailTimeByGuildTitle((GuildTitleType)this.m_data.m_selfInfo.job))
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_write_ui_window, true, (int)MailWriteType.GuildMail, "");
		}
		else
		{
			WindowRoot.ShowTips(1100105);
		}
	}

	/// <summary>
	/// Main entry when the server sends the player's guild ID. A malformed push, missing m_data, a
	/// failed IsEligible check or a forced-out connection makes it return before any state changes,
	/// and also before the delayed list pull at the end is scheduled.
	/// </summary>
	public void OnPushedGuildID(tortador.SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.guildMineInfoRsp == null)
		{
			return;
		}
		if (this.m_data == null)
		{
			return;
		}
		if (!this.IsEligible())
		{
			return;
		}
		if (CNetSys.Instance.m_isForceOut)
		{
			return;
		}
		this.m_data.m_guildID = msg.body.guildMineInfoRsp.gid;
		this.m_data.m_mailSendTime = msg.body.guildMineInfoRsp.mail_times;
		// A gid of zero or below means the player has no guild. The first page of the guild list
		// is requested from offset 0, and OnPulledGuildList processes the reply.
		if (this.m_data.m_guildID <= 0)
		{
			this.m_curPulledGuildOff = 0;
			this.PullGuildList(this.m_curPulledGuildOff, delegate(tortador.SCPackage msg1)
			{
				this.OnPulledGuildList(msg1);
			}, 10);
		}
		else
		{
			// In the member branch, self info and the mail count are taken from the same push
			// before any follow-up pulls are issued.
			this.m_data.m_selfInfo = msg.body.guildMineInfoRsp.info;
			this.m_data.m_mailSendTime = msg.body.guildMineInfoRsp.mail_times;
			// Feature data is pulled inside this callback, after m_guildInfo has been replaced.
			// Tower, booty and raid data are each requested only if CheckGuildFunctionLevel
			// passes; false is passed as its second argument. The peach party info, the log, and
			// the add-exp validity request are issued unconditionally.
			this.PullGuildInfo(delegate(tortador.SCPackage msg2)
			{
				this.m_data.m_guildInfo = msg2.body.guildInfoRsp;
				if (this.CheckGuildFunctionLevel(GuildMenuType.TreasureTower, false))
				{
					this.PullTreasureTowerInfo(new NetMsgCallBack(this.SetTreasureTowerData), false);
				}
				if (this.CheckGuildFunctionLevel(GuildMenuType.Booty, false))
				{
					this.PullBootyList(delegate(tortador.SCPackage msg3)
					{
						this.CheckBootyRedPoint();
					});
				}
				if (this.CheckGuildFunctionLevel(GuildMenuType.Raid, false))
				{
					this.PullGuildFubenData(delegate(tortador.SCPackage msg4)
					{
						this.SaveNetData(msg4.body.guildPworldDataRsp);
					});
				}
				this.GetPeachPartyInfo();
				this.PullGuildLog(new NetMsgCallBack(this.SetGuildLog));
				this.ReqGuildAddExpValid();
				this.GetGuildMainWindow();
				// Runs if the guild main window is open, or if the tips window is open while the
				// menu window is not. In either case the UI returns to the main city and the guild
				// menu opens, moving the player's view to the in-guild menu.
				if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guild_main_ui_window, "") || (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guild_tips_ui_window, "") && !TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.guild_menu_ui_window, "")))
				{
					TortaDorWindowMgr.Instance.ReturnToMainCity();
					this.ShowGuildMenuWindow(true);
				}
				// One-shot flag: the creation-success tip is shown once and the flag is then
				// cleared.
				if (this.m_needShowCreateSucTips)
				{
					WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild427));
					this.m_needShowCreateSucTips = false;
				}
				EventSys.Instance.AddEvent(EEventType.UpdatePlayerInSceneLabel, null, null);
			});
			// Issued right after PullGuildInfo without waiting for its reply. This callback only
			// writes and sorts m_guildMembers.
			this.PullGuildMembers(delegate(tortador.SCPackage msg2)
			{
				this.m_data.m_guildMembers = msg2.body.guildMembersRsp.members;
				this.SortGuildMember();
			});
			// Approvals are pulled only for job values 1 and 2, and with a null callback.
			// OnTransfer sets job 1 on the player who becomes leader.
			if (this.m_data != null && this.m_data.m_selfInfo != null && (this.m_data.m_selfInfo.job == 1 || this.m_data.m_selfInfo.job == 2))
			{
				this.PullGuildApprovals(null);
			}
		}
		// Scheduled through Invoke by method name after 60 seconds, in both branches. Each
		// accepted push schedules one more call.
		base.Invoke("PullGuildListInTime", 60f);
	}

	/// <summary>
	/// Replaces the contents of m_guilds instead of appending to them. The offset is then advanced
	/// by the number of items received; for example, offset 0 with 10 items becomes 10.
	/// m_needShowMainGuildWindow opens the main window once and is then cleared.
	/// </summary>
	private void OnPulledGuildList(tortador.SCPackage msg1)
	{
		this.m_guildNum = msg1.body.guildListRsp.g_num;
		if (NullUtil.IsNull(this.m_guilds))
		{
			this.m_guilds = new List<tortador.GuildListItem>();
		}
		else
		{
			this.m_guilds.Clear();
		}
		this.AddGuilds(msg1.body.guildListRsp.items);
		if (this.m_curPulledGuildOff < 0)
		{
			this.m_curPulledGuildOff = 0;
		}
		this.m_curPulledGuildOff += msg1.body.guildListRsp.items.Count;
		if (this.m_needShowMainGuildWindow)
		{
			this.m_needShowMainGuildWindow = false;
			this.ShowMainGuildWindow(true, true);
		}
		this.RefreshGuildMainWindow(this.m_guilds, false);
	}

	/// <summary>
	/// The new member is added and member_num is increased by one, so the count shown by
	/// RefreshGuildManageWindow matches without a new pull.
	/// </summary>
	public void OnNewMemberJoin(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.guildNewerPush != null && msg.body.guildNewerPush.newer != null)
		{
			this.AddGuildMember(msg.body.guildNewerPush.newer);
			this.m_data.m_guildInfo.member_num++;
			this.RefreshGuildManageWindow();
		}
	}

	/// <summary>
	/// Guild data is reset first. Any of the menu, member, rank or log windows that reports m_open
	/// then sends the UI back to the main city. The player also leaves the territory scene if
	/// currently in it.
	/// </summary>
	public void OnDisBandGuild(tortador.SCPackage msg)
	{
		this.ResetGuildData(false);
		HandleGuildMenuWindow guildMenuWindow = this.GetGuildMenuWindow();
		if (!NullUtil.IsNull(guildMenuWindow) && guildMenuWindow.m_open)
		{
			TortaDorWindowMgr.Instance.ReturnToMainCity();
		}
		HandleGuildMenuWindow guildWindow = this.GetGuildMenuWindow();
		if (!NullUtil.IsNull(guildWindow) && guildWindow.m_open)
		{
			TortaDorWindowMgr.Instance.ReturnToMainCity();
		}
		HandleGuildMemberWindow guildMemberWindow = this.GetGuildMemberWindow();
		if (!NullUtil.IsNull(guildMemberWindow) && guildMemberWindow.m_open)
		{
			TortaDorWindowMgr.Instance.ReturnToMainCity();
		}
		HandleGuildRankWindow guildRankWindow = this.GetGuildRankWindow();
		if (!NullUtil.IsNull(guildRankWindow) && guildRankWindow.m_open)
		{
			TortaDorWindowMgr.Instance.ReturnToMainCity();
		}
		HandleGuildLogWindow guildLogWindow = this.GetGuildLogWindow();
		if (!NullUtil.IsNull(guildLogWindow) && guildLogWindow.m_open)
		{
			TortaDorWindowMgr.Instance.ReturnToMainCity();
		}
		if (SceneManager.Instance != null && SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
		{
			SceneManager.Instance.ReturnLastScene();
		}
	}

	public void OnRejectAllApplicant(tortador.SCPackage msg)
	{
		this.ResetGuildApplications();
	}

	/// <summary>
	/// Maps the push's audit value to the flag passed to SetGuildRecruitCondition. A non-zero audit
	/// gives false and zero gives true; for example, audit 1 with fight 5000 results in
	/// SetGuildRecruitCondition(5000, false).
	/// </summary>
	public void OnAudit(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.guildAuditPush != null)
		{
			int fight = msg.body.guildAuditPush.fight;
			int noAudit;
			if (msg.body.guildAuditPush.audit != 0)
			{
				noAudit = 0;
			}
			else
			{
				noAudit = 1;
			}
			this.SetGuildRecruitCondition(fight, noAudit != 0);
		}
	}

	/// <summary>
	/// Mirrors OnNewMemberJoin in reverse: the member is removed and member_num is decreased. This
	/// happens only when guild info exists, and both the list and the main panel are redrawn
	/// afterwards.
	/// </summary>
	public void OnMemberQuit(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.guildQuitPush != null)
		{
			this.DelGuildMember(msg.body.guildQuitPush.rid);
			if (this.m_data != null && this.m_data.m_guildInfo != null)
			{
				this.m_data.m_guildInfo.member_num--;
			}
			this.ShowMemberList();
			this.RefreshGuildManageWindow();
		}
	}

	public void OnChangeNotice(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.guildNoticePush != null)
		{
			this.ModifyAnnounce(msg.body.guildNoticePush.notice);
			this.RefreshGuildManageWindow();
		}
	}

	/// <summary>
	/// Every kick removes the member and lowers the count. When the kicked rid is the player's own,
	/// guild data is reset, any open guild window sends the UI to the main city, and the player
	/// leaves the territory scene.
	/// </summary>
	public void OnMemberKicked(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.guildKickedPush != null)
		{
			this.DelGuildMember(msg.body.guildKickedPush.rid);
			if (this.m_data != null && this.m_data.m_guildInfo != null)
			{
				this.m_data.m_guildInfo.member_num--;
			}
			this.ShowMemberList();
			if (msg.body.guildKickedPush.rid == CAccMgr.Instance.RID)
			{
				this.ResetGuildData(false);
				UnityEngine.MonoBehaviour.print("TODO 要修改为在公会战界面时返回主城。");
				HandleGuildMenuWindow guildMenuWindow = this.GetGuildMenuWindow();
				if (!NullUtil.IsNull(guildMenuWindow) && guildMenuWindow.m_open)
				{
					TortaDorWindowMgr.Instance.ReturnToMainCity();
				}
				HandleGuildMemberWindow guildMemberWindow = this.GetGuildMemberWindow();
				if (!NullUtil.IsNull(guildMemberWindow) && guildMemberWindow.m_open)
				{
					TortaDorWindowMgr.Instance.ReturnToMainCity();
				}
				HandleGuildRankWindow guildRankWindow = this.GetGuildRankWindow();
				if (!NullUtil.IsNull(guildRankWindow) && guildRankWindow.m_open)
				{
					TortaDorWindowMgr.Instance.ReturnToMainCity();
				}
				HandleGuildLogWindow guildLogWindow = this.GetGuildLogWindow();
				if (!NullUtil.IsNull(guildLogWindow) && guildLogWindow.m_open)
				{
					TortaDorWindowMgr.Instance.ReturnToMainCity();
				}
				if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
				{
					SceneManager.Instance.ReturnLastScene();
				}
			}
		}
	}

	/// <summary>
	/// Adds a guild system message to world chat, with the guild name and fight value as its
	/// arguments. The delegate is handed to the chat system and is not run here.
	/// </summary>
	public void OnRecruit(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.guildRecuritPush != null)
		{
			CChatSys.Instance.AddWorldOtherSysMsgItem(SystemMsgType.SystemMsg_Guild, delegate
			{
				string recruitNotice = msg.body.guildRecuritPush.notice;
				// An empty recruit notice is replaced with default text before it is displayed.
				if (recruitNotice.Equals(""))
				{
					recruitNotice = TextData.GetText(EnumText.ET_Guild363);
				}
				int conditionLevelByFunction = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem);
				// The recruit window is offered only when the player's level reaches the level at
				// which the guild function opens; below that, a tip with that level is shown.
				if (CAccMgr.Instance.Level >= conditionLevelByFunction)
				{
					this.ShowGuildTips2Window(msg.body.guildRecuritPush.name, recruitNotice, msg.body.guildRecuritPush.fight, delegate
					{
						// The combat value is checked before the join request is sent, so a player
						// whose value is too low gets only a tip.
						if (this.CheckCombatValue(msg.body.guildRecuritPush.fight))
						{
							this.SendJoinGuild(msg.body.guildRecuritPush.id, delegate(tortador.SCPackage msg1)
							{
								this.ShowGuildTips2Window(false);
								// A gid of 0 in the apply reply chooses the first tips message,
								// which simply closes when confirmed. Any other gid chooses the
								// second, whose confirm calls OnHaveGuild.
								if (msg1.body.guildApplyRsp.gid == 0)
								{
									this.ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild355), TextData.GetText(EnumText.ET_Guild339, new string[]
									{
										msg.body.guildRecuritPush.name
									}), delegate
									{
										this.ShowGuildTipsWindow(false, "", "", null, null, 1);
									}, null, 1);
								}
								else
								{
									this.ShowGuildTipsWindow(true, TextData.GetText(EnumText.ET_Guild354), TextData.GetText(EnumText.ET_Guild338, new string[]
									{
										msg.body.guildRecuritPush.name
									}), delegate
									{
										this.OnHaveGuild();
									}, null, 1);
								}
							});
						}
						else
						{
							WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild337));
						}
					}, true);
				}
				else
				{
					WindowRoot.ShowTips(TextData.GetText(EnumText.ET_Guild452, new string[]
					{
						conditionLevelByFunction.ToString()
					}));
				}
			}, new string[]
			{
				msg.body.guildRecuritPush.name,
				msg.body.guildRecuritPush.fight.ToString()
			});
		}
	}

	/// <summary>
	/// TransferLeader runs first. The new leader's rid, avatar, level and name are then copied from
	/// the member list into guild info. If the member is not found locally, the method returns
	/// after TransferLeader and nothing is refreshed.
	/// </summary>
	public void OnTransfer(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.guildTransferPush != null)
		{
			this.TransferLeader(msg.body.guildTransferPush.rid);
			tortador.GuildMember guildMember = this.GetGuildMember(msg.body.guildTransferPush.rid);
			if (NullUtil.IsNull(guildMember))
			{
				return;
			}
			this.m_data.m_guildInfo.leader = guildMember.rid;
			this.m_data.m_guildInfo.leader_avatar = guildMember.avatar;
			this.m_data.m_guildInfo.leader_level = guildMember.level;
			this.m_data.m_guildInfo.leader_name = guildMember.name;
			// Only the player's own job is updated here, and only when the player becomes leader.
			if (guildMember.rid == CAccMgr.Instance.RID)
			{
				this.m_data.m_selfInfo.job = 1;
			}
			this.ShowMemberList();
			this.RefreshGuildManageWindow();
			EventSys.Instance.AddEvent(EEventType.Guild_Transfer, null, null);
			this.CheckCanApplyRedPoint();
		}
	}

	public void OnChangeAttribute(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.guildAttributePush != null)
		{
			this.SyncMemberAttribute(msg.body.guildAttributePush);
		}
	}

	/// <summary>
	/// The pushed level is compared with the stored level before SyncGuildLvAndExp overwrites it,
	/// so the level-change block runs only on a real change. For example, stored 3 and pushed 4
	/// rebuilds the booty table, while stored 4 and pushed 4 only syncs exp.
	/// </summary>
	public void OnChangeGuildLevel(tortador.SCPackage msg)
	{
		if (this.m_data == null || this.m_data.m_guildInfo == null)
		{
			return;
		}
		if (msg.body.guildLevelPush.level != this.m_data.m_guildInfo.level)
		{
			this.RefreshFubenOpenLevel();
			this.InitGuildBootyTableData(msg.body.guildLevelPush.level);
			if (NullUtil.IsNull(this.m_data.m_bootyData))
			{
				this.m_data.m_bootyData = new List<tortador.ZlpInfo>();
			}
			// Adds a zero-count entry for every table booty id that is missing from the local
			// data. For example, table ids 101 and 102 against existing data for 101 add an entry
			// for 102 with num 0.
			for (int i = 0; i < this.m_guildBootiesID.Count; i++)
			{
				bool hasEntry = false;
				for (int j = 0; j < this.m_data.m_bootyData.Count; j++)
				{
					if (this.m_guildBootiesID[i] == this.m_data.m_bootyData[j].itemid)
					{
						hasEntry = true;
						break;
					}
				}
				if (!hasEntry)
				{
					tortador.ZlpInfo zlpInfo = new tortador.ZlpInfo();
					zlpInfo.itemid = this.m_guildBootiesID[i];
					zlpInfo.num = 0;
					this.m_data.m_bootyData.Add(zlpInfo);
				}
			}
			this.RefreshGuildShopWindow();
			this.RefreshBootyApplyWindow();
			EventSys.Instance.AddEvent(EEventType.GuildLevelChange, null, null);
		}
		// Level, exp and week exp are synced on every push, whether or not the level changed.
		this.SyncGuildLvAndExp(msg.body.guildLevelPush.level, msg.body.guildLevelPush.exp, msg.body.guildLevelPush.week_exp);
		this.RefreshGuildManageWindow();
		if (EventSys.Instance != null)
		{
			EventSys.Instance.AddEventNow(EEventType.RrfreshGuildDonateWindow, null, null);
		}
		if (this.CheckGuildFunctionLevel(GuildMenuType.TreasureTower, false))
		{
			this.PullTreasureTowerInfo(new NetMsgCallBack(this.SetTreasureTowerData), false);
		}
		// Reads the level back after the sync, so the raid data pull depends on the new level
		// equalling 2.
		if (Instance.getGuildInfo().level == 2)
		{
			this.PullGuildFubenData(new NetMsgCallBack(this.setFubenData));
		}
	}

	/// <summary>
	/// The applicant is added and the list is refreshed as a pushed update; Guild_NewApplicant is
	/// raised afterwards.
	/// </summary>
	public void OnNewApplicant(tortador.SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.guildApplicantPush == null)
		{
			return;
		}
		this.AddApplicant(msg.body.guildApplicantPush.applicant);
		this.ShowApprovalList(true);
		EventSys.Instance.AddEvent(EEventType.Guild_NewApplicant, null, null);
	}

	public void OnDelApplicant(tortador.SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.guildApplicantDeleted == null)
		{
			return;
		}
		this.DelApplicant(msg.body.guildApplicantDeleted.rid);
		this.ShowApprovalList(true);
		EventSys.Instance.AddEvent(EEventType.Guild_DelApplicant, null, null);
	}

	/// <summary>
	/// The log item is appended locally and the log window is redrawn, without a new pull.
	/// </summary>
	public void OnNewLog(tortador.SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.guildLogPush == null)
		{
			return;
		}
		this.AddGuildLog(msg.body.guildLogPush.item);
		this.RefreshGuildLogWindow();
	}

	/// <summary>
	/// The push is ignored until tower data has been loaded once, because only level and fate are
	/// updated in place.
	/// </summary>
	public void OnTreasureTowerInfoChanged(tortador.SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.guildDicelevelchangeRsp == null)
		{
			return;
		}
		if (NullUtil.IsNull(this.m_data.m_diceData))
		{
			return;
		}
		this.m_data.m_diceData.level = msg.body.guildDicelevelchangeRsp.new_level;
		this.m_data.m_diceData.fate = msg.body.guildDicelevelchangeRsp.new_fate;
		this.RefreshTreasureTowerGuildWindow();
	}

	/// <summary>
	/// Has two modes. With no local booty data, the pushed list becomes the local list, and
	/// zero-count entries are added for table ids it lacks; the table is built first if its ids are
	/// null. With existing data, each pushed item replaces the entry with the same itemid or is
	/// appended. Example: local 101 with num 2 and pushed 101 with num 5 and 103 give 101 with num
	/// 5 plus a new 103.
	/// </summary>
	public void OnBootyInfoChanged(tortador.SCPackage msg)
	{
		if (msg != null && msg.body != null && msg.body.guildZlpInfoRsp != null)
		{
			if (NullUtil.IsNull(this.m_data.m_bootyData))
			{
				if (NullUtil.IsNull(this.m_guildBootiesID))
				{
					this.InitGuildBootyTableData(this.m_data.m_guildInfo.level);
				}
				// The pushed items list itself becomes m_bootyData, so the padding loop below adds
				// its entries to that list.
				this.m_data.m_bootyData = msg.body.guildZlpInfoRsp.items;
				if (this.m_data.m_bootyData != null)
				{
					for (int i = 0; i < this.m_guildBootiesID.Count; i++)
					{
						bool hasEntry = false;
						for (int j = 0; j < this.m_data.m_bootyData.Count; j++)
						{
							if (this.m_guildBootiesID[i] == this.m_data.m_bootyData[j].itemid)
							{
								hasEntry = true;
								break;
							}
						}
						if (!hasEntry)
						{
							tortador.ZlpInfo zlpInfo = new tortador.ZlpInfo();
							zlpInfo.itemid = this.m_guildBootiesID[i];
							zlpInfo.num = 0;
							this.m_data.m_bootyData.Add(zlpInfo);
						}
					}
				}
			}
			else
			{
				for (int k = 0; k < msg.body.guildZlpInfoRsp.items.Count; k++)
				{
					tortador.ZlpInfo zlpInfo = msg.body.guildZlpInfoRsp.items[k];
					bool replaced = false;
					for (int l = 0; l < this.m_data.m_bootyData.Count; l++)
					{
						if (this.m_data.m_bootyData[l].itemid == zlpInfo.itemid)
						{
							this.m_data.m_bootyData[l] = zlpInfo;
							replaced = true;
							break;
						}
					}
					if (!replaced)
					{
						this.m_data.m_bootyData.Add(zlpInfo);
					}
				}
			}
			// The red point check and both window refreshes run after either merge mode.
			this.CheckBootyRedPoint();
			this.RefreshGuildShopWindow();
			this.RefreshBootyApplyWindow();
		}
	}

	/// <summary>
	/// Inserts or replaces the entry keyed by valid.source, creating the dictionary on first use. A
	/// second push for the same source overwrites the earlier value.
	/// </summary>
	public void OnGuildAddExpValidPush(tortador.SCPackage msg)
	{
		if (msg == null || msg.body == null || msg.body.guildAddexpvalidPushRsp == null)
		{
			return;
		}
		if (this.m_data.m_addExpValid == null)
		{
			this.m_data.m_addExpValid = new Dictionary<int, tortador.AddExpValid>();
		}
		tortador.AddExpValid value = null;
		if (this.m_data.m_addExpValid.TryGetValue(msg.body.guildAddexpvalidPushRsp.valid.source, out value))
		{
			this.m_data.m_addExpValid[msg.body.guildAddexpvalidPushRsp.valid.source] = msg.body.guildAddexpvalidPushRsp.valid;
		}
		else
		{
			this.m_data.m_addExpValid.Add(msg.body.guildAddexpvalidPushRsp.valid.source, msg.body.guildAddexpvalidPushRsp.valid);
		}
		EventSys.Instance.AddEvent(EEventType.Guild_CanGainExpMemberChanged, null, null);
	}

	/// <summary>
	/// Sends an empty request body; OnReqGuildAddExpValid handles the reply.
	/// </summary>
	public void ReqGuildAddExpValid()
	{
		tortador.CSPackageBody cSPackageBody = new tortador.CSPackageBody();
		CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ADD_EXP_VALID, cSPackageBody, new NetMsgCallBack(this.OnReqGuildAddExpValid), null, true, false, null, true, false, null);
	}

}
