/*
 * Runs a two-player team room screen: it shows the room's leader and other member, lets players
 * invite, kick, chat, ready up or start, and lists chat and system lines in a vertical scroll
 * view. window_state 0 puts the local account in the captain slot and enables invite and kick;
 * state 1 puts it in the member slot and turns the fight button into a ready toggle. Server pushes
 * arrive through TeamFubenEventHandle, which appends lines to m_sociatyMsgList, renders each with
 * addMsgItem_sociaty and refreshes the member panels. Chat rows are stacked downward from
 * m_lastItemPos, each sized by a hidden label measurement, and the running height drives ToBottom
 * and the scroll bar in Update.
 */
using tortador;
using zenrelin;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamFubenWindow : WindowRoot
{
	/// <summary>
	/// Set after the first failed leave request in AskRealyQuite, so that a second failure closes
	/// the window; cleared whenever the window opens.
	/// </summary>
	private bool m_hasNetError;

	/// <summary>
	/// 0 shows the local account as captain, 1 shows it as the member; chosen by the state passed
	/// to InitWindow.
	/// </summary>
	private int window_state;

	private UIInput m_txtInput;

	private TortaDorScollView m_scrollView;

	private GameObject m_chatContent_item1;

	private GameObject m_chatContent_item2;

	private Transform txt_test_content;

	public static bool TeamWindowIsOpen;

	private bool m_memberIsReady;

	/// <summary>
	/// Row count of the item being placed; SetTrans reads it when idx is 0 to choose a start
	/// position.
	/// </summary>
	private int m_curItemRowNum;

	/// <summary>
	/// Row count of the previously placed item; SetTrans reads it before addMsgItem_sociaty
	/// overwrites it, so each new row is shifted by its predecessor's height.
	/// </summary>
	private int m_lastItemRowNum;

	/// <summary>
	/// Sum of RowNumPixel * rows over every rendered chat item; drives ToBottom, the drag box and
	/// scroll bar visibility.
	/// </summary>
	private float m_totalScrollViewHeight;

	/// <summary>
	/// x and y hold the camera start position, height holds how far the content extends past the
	/// visible area.
	/// </summary>
	private Rect m_dragBox;

	private UILabel m_txtInputText;

	private Vector3 m_dragCameraStartPos;

	private List<Vector3> m_itemStartPosList;

	private Transform m_scrollBarTrans;

	private Transform m_rootTrans;

	private UIDraggableCamera m_draggableCamera;

	private Vector3 m_dragCameraVisibleSize;

	private int m_curShowItemNum;

    /// <summary>
    /// The camera is set up before base.InitWindow, and the open branch resets the countdown, ready
    /// flag and network error flag before InitWindowDetail rebuilds the panels and chat. The invite
    /// label is set on both open and close.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
	{
        this.InitCamera(open, true, true, false, -1);
		base.InitWindow(open, state);
		this.window_state = state;
		if (open)
		{
			this.m_leftTime = -1;
			this.m_memberIsReady = false;
			this.m_hasNetError = false;
			TeamFubenWindow.TeamWindowIsOpen = true;
			this.InitWindowDetail(state);
		}
		else
		{
			TeamFubenWindow.TeamWindowIsOpen = false;
		}
		base.SetLabel(base.GetTrans(base.GetTrans(base.GetTrans("main"), "member_invite"), "label"), TextData.GetText(5000034));
	}

	/// <summary>
	/// Releases the scroll view and both chat item prefab instances loaded in CreateWindow.
	/// </summary>
	protected override void ClearMemory()
	{
		base.ClearMemory();
		if (this.m_scrollView != null)
		{
			this.m_scrollView.ClearAndDestoryFromMemory();
		}
		this.m_chatContent_item1 = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "team_chat_content1_item", null);
		this.m_chatContent_item2 = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "team_chat_content2_item", null);
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		// Both prefabs use RST_Never storage and are released in ClearMemory; item1 is the
		// template for chat rows, item2 backs both scroll constructs.
		this.m_chatContent_item1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "team_chat_content1_item", RessStorgeType.RST_Never, null);
		this.m_chatContent_item2 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "team_chat_content2_item", RessStorgeType.RST_Never, null);
		// Two scroll constructs share the same prefab and differ only in height (32.72 and 61.5).
		CScrollConstruct scale1Construct = new CScrollConstruct(this.m_chatContent_item2, this.m_infoScrollViewScale1, 1, null);
		CScrollConstruct scale2Construct = new CScrollConstruct(this.m_chatContent_item2, this.m_infoScrollViewScale2, 1, null);
		this.m_cscList.Clear();
		this.m_cscList.Add(scale1Construct);
		this.m_cscList.Add(scale2Construct);
		this.m_rootTrans = base.GetTrans("scroll_view_root");
		this.txt_test_content = base.GetTrans("txt_test_content");
		// Every team room push is routed through TeamFubenEventHandle, which ignores events while
		// the window is closed.
		EventSys.Instance.AddHander(EEventType.TeamFuben_UI_MSG, new EventSysCallBack(this.TeamFubenEventHandle));
	}

	/// <summary>
	/// param1 carries the event kind; param2 carries the event payload, whose type depends on the
	/// kind.
	/// </summary>
	private void TeamFubenEventHandle(EEventType type, object param1, object param2)
	{
		if (!this.m_open)
		{
			return;
		}
		TeamFubenEvent teamFubenEvent = (TeamFubenEvent)param1;
		switch (teamFubenEvent)
		{
		case TeamFubenEvent.SomeBodyJoinMyTeam:
		{
			// Join notices only apply in state 0; the name is read from others[0], so at least one
			// other member must already be in the room.
			if (this.window_state == 1)
			{
				return;
			}
			this.m_sociatyMsgList.Add(TextData.GetText(5142, new string[]
			{
				CTeamFuBenSys.Instance.m_joinRoom.others[0].name
			}));
			this.addMsgItem_sociaty(this.m_sociatyMsgList.Count - 1, true, 1f);
			this.RefreshOther();
			this.ToBottom();
			return;
		}
		case TeamFubenEvent.QuiteTeam:
		{
			// Quit code 1 in state 0 means the other member left: the room stays open, their entry
			// is cleared and the ready flag reset. In state 1, code 2 or 1 shows a different tip
			// and closes the window after dropping the joined room.
			int quitCode = (int)param2;
			if (this.window_state == 0)
			{
				if (quitCode == 1)
				{
					this.m_sociatyMsgList.Add(TextData.GetText(5143, new string[]
					{
						CTeamFuBenSys.Instance.m_joinRoom.others[0].name
					}));
					this.addMsgItem_sociaty(this.m_sociatyMsgList.Count - 1, true, 1f);
					this.m_memberIsReady = false;
					CTeamFuBenSys.Instance.m_joinRoom.others.Clear();
					this.RefreshOther();
					this.ToBottom();
				}
			}
			else if (quitCode == 2)
			{
				WindowRoot.ShowTips(TextData.GetText(5144));
				CTeamFuBenSys.Instance.m_joinRoom = null;
				this.InitWindow(false, 0);
			}
			else if (quitCode == 1)
			{
				WindowRoot.ShowTips(TextData.GetText(5145));
				CTeamFuBenSys.Instance.m_joinRoom = null;
				this.InitWindow(false, 0);
			}
			break;
		}
		case TeamFubenEvent.MemberChatConent:
		{
			SCTWorldRoomChatPush sCTWorldRoomChatPush = (SCTWorldRoomChatPush)param2;
			string senderName = "";
			// The sender name stays empty if no member matches the rid; with duplicates, the last
			// match wins.
			for (int i = 0; i < CTeamFuBenSys.Instance.m_joinRoom.others.Count; i++)
			{
				if (sCTWorldRoomChatPush.rid == CTeamFuBenSys.Instance.m_joinRoom.others[i].rid)
				{
					senderName = CTeamFuBenSys.Instance.m_joinRoom.others[i].name;
				}
			}
			// The [u]...[/u] tags are NGUI label markup that underline the sender name.
			this.m_sociatyMsgList.Add(string.Concat(new string[]
			{
				"[u]",
				senderName,
				"[/u]:",
				sCTWorldRoomChatPush.msg
			}));
			this.addMsgItem_sociaty(this.m_sociatyMsgList.Count - 1, true, 1f);
			this.ToBottom();
			return;
		}
		case TeamFubenEvent.SomeBodyReady:
		{
			SCTWorldRoomReadyPush sCTWorldRoomReadyPush = (SCTWorldRoomReadyPush)param2;
			// Only a value of exactly 1 counts as ready; any other value clears the flag.
			this.m_memberIsReady = (sCTWorldRoomReadyPush.is_ready == 1);
			this.RefreshOther();
			return;
		}
		case TeamFubenEvent.TeamRewardsTime:
			base.SetLabel(base.GetTrans("reward_num"), CTeamFuBenSys.Instance.m_rewardsTimes.ToString());
			return;
		case TeamFubenEvent.TeamFubenPreStart:
			// Starts the five second countdown consumed by UpdatePerSecond and blocks every widget
			// click until the window reopens.
			this.m_leftTime = 5;
			this.m_canClick = false;
			base.SetGray(base.GetTrans("go_fight"), true, true);
			base.SetGray(base.GetTrans("ico_select"), true, true);
			base.SetGray(base.GetTrans("btn_exit"), true, true);
			base.SetGray(base.GetTrans("closebtn"), true, true);
			break;

        default:
			return;
		}
	}

	/// <summary>
	/// The scroll view and the drag camera start position are captured only on the first entry;
	/// later entries reuse the scroll view and only ask it to refresh. Refresh order matters:
	/// RefreshOther caches m_txtInput and InitChat rebuilds the chat area, which needs the cached
	/// drag camera.
	/// </summary>
	protected void InitWindowDetail(int state)
	{
		this.m_canClick = true;
		if (this.isFirstEnter)
		{
			this.isFirstEnter = false;
			if (this.m_scrollView == null)
			{
				this.m_scrollView = new TortaDorScollView(base.GetTrans("scroll_view_root"), this.m_cscList, ScrollViewDirection.SVD_Vertical, null, false);
				this.m_scrollView.m_hasShowd = false;
			}
			this.m_draggableCamera = this.m_scrollView.getDraggableCamera();
			this.m_dragCameraStartPos = this.m_draggableCamera.transform.localPosition;
		}
		else
		{
			this.m_scrollView.GetScrollView(0, false, 0);
		}
		this.m_memberIsReady = false;
		this.RefreshCaptain();
		this.RefreshChatRecords();
		this.RefreshOther();
		this.InitChat();
	}

	private void RefreshCaptain()
	{
		// In state 0 the captain slot shows the local account and its icon is not clickable.
		if (this.window_state == 0)
		{
			this.SetAccInfoItem(base.GetTrans("captain"));
			base.SetClickable(base.GetTrans(base.GetTrans("captain"), "ico"), false);
		}
		else
		{
			base.SetClickable(base.GetTrans(base.GetTrans("captain"), "ico"), true);
			TWorldRoomMember tWorldRoomMember = null;
			// The leader is searched only in the first two entries of others; if both match, index
			// 1 wins.
			if (CTeamFuBenSys.Instance.m_joinRoom.others.Count > 0 && CTeamFuBenSys.Instance.m_joinRoom.others[0].rid == CTeamFuBenSys.Instance.m_joinRoom.leader)
			{
				tWorldRoomMember = CTeamFuBenSys.Instance.m_joinRoom.others[0];
			}
			if (CTeamFuBenSys.Instance.m_joinRoom.others.Count > 1 && CTeamFuBenSys.Instance.m_joinRoom.others[1].rid == CTeamFuBenSys.Instance.m_joinRoom.leader)
			{
				tWorldRoomMember = CTeamFuBenSys.Instance.m_joinRoom.others[1];
			}
			// Without a leader entry the room cannot be shown, so the window closes and the reward
			// label below is not updated.
			if (tWorldRoomMember == null)
			{
				WindowRoot.ShowTips(TextData.GetText(5146));
				this.InitWindow(false, 0);
				return;
			}
			this.SetDetailInfoItem(base.GetTrans("captain"), tWorldRoomMember);
		}
		base.SetLabel(base.GetTrans("reward_num"), CTeamFuBenSys.Instance.m_rewardsTimes.ToString());
	}

	private void RefreshChatRecords()
	{
	}

 	/// <summary>
 	/// Fills the title from the selected activity and un-grays the send, exit and close buttons on
 	/// every call, including calls made after the countdown grayed them.
 	/// </summary>
 	private void RefreshOther()
    {
		Activity activity = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID());
		base.SetLabel(base.GetTrans("team_title"), activity.name);
		base.SetGray(base.GetTrans("ico_select"), false, true);
		base.SetGray(base.GetTrans("btn_exit"), false, true);
		base.SetGray(base.GetTrans("closebtn"), false, true);
		this.RefreshFightBtnLabel();
		if (this.window_state == 0)
		{
			// With no other member, state 0 shows the invite slot and leaves the fight button
			// enabled for a solo start.
			if (CTeamFuBenSys.Instance.m_joinRoom.others.Count == 0)
			{
				base.SetGray(base.GetTrans("go_fight"), false, true);
				base.SetActive(base.GetTrans("member_invite"), true);
				base.SetActive(base.GetTrans("member"), false);
			}
			else
			{
				TWorldRoomMember tWorldRoomMember = null;
				// Picks the entry among the first two whose rid differs from the leader; index 1
				// overrides index 0 when both differ.
				if (CTeamFuBenSys.Instance.m_joinRoom.others.Count > 0 && CTeamFuBenSys.Instance.m_joinRoom.others[0].rid != CTeamFuBenSys.Instance.m_joinRoom.leader)
				{
					tWorldRoomMember = CTeamFuBenSys.Instance.m_joinRoom.others[0];
				}
				if (CTeamFuBenSys.Instance.m_joinRoom.others.Count > 1 && CTeamFuBenSys.Instance.m_joinRoom.others[1].rid != CTeamFuBenSys.Instance.m_joinRoom.leader)
				{
					tWorldRoomMember = CTeamFuBenSys.Instance.m_joinRoom.others[1];
				}
				if (tWorldRoomMember == null)
				{
					WindowRoot.ShowTips(TextData.GetText(5146));
					return;
				}
				base.SetActive(base.GetTrans("member_invite"), false);
				base.SetActive(base.GetTrans("member"), true);
				this.SetDetailInfoItem(base.GetTrans("member"), tWorldRoomMember);
				base.SetActive(base.GetTrans("kick_btn"), true);
				// The captain can start only once the member is ready; the ready title on the
				// member card mirrors the same flag.
				if (this.m_memberIsReady)
				{
					base.SetGray(base.GetTrans("go_fight"), false, true);
					base.SetActive(base.GetTrans(base.GetTrans("member"), "title"), true);
				}
				else
				{
					base.SetGray(base.GetTrans("go_fight"), true, true);
					base.SetActive(base.GetTrans(base.GetTrans("member"), "title"), false);
				}
				base.SetClickable(base.GetTrans(base.GetTrans("member"), "ico"), true);
			}
		}
		else
		{
			base.SetActive(base.GetTrans("member_invite"), false);
			base.SetActive(base.GetTrans("member"), true);
			this.SetAccInfoItem(base.GetTrans("member"));
			base.SetActive(base.GetTrans("kick_btn"), false);
			base.SetClickable(base.GetTrans(base.GetTrans("member"), "ico"), false);
			// In state 1 the fight button stays enabled either way because it acts as the ready
			// toggle.
			if (this.m_memberIsReady)
			{
				base.SetActive(base.GetTrans(base.GetTrans("member"), "title"), true);
				base.SetGray(base.GetTrans("go_fight"), false, true);
			}
			else
			{
				base.SetActive(base.GetTrans(base.GetTrans("member"), "title"), false);
				base.SetGray(base.GetTrans("go_fight"), false, true);
			}
		}
		this.m_txtInput = base.GetTrans("msg_input").GetComponent<UIInput>();
	}

	/// <summary>
	/// Picks the button text by role: one text for state 0, and a ready or not-ready text for state
	/// 1 depending on m_memberIsReady.
	/// </summary>
	private void RefreshFightBtnLabel()
	{
		int tID = 0;
		if (this.window_state == 0)
		{
			tID = 400315;
		}
		else if (this.m_memberIsReady)
		{
			tID = 182023;
		}
		else
		{
			tID = 182022;
		}
		base.SetLabel(base.GetTrans(base.GetTrans("go_fight"), "btn_title"), TextData.GetText(tID));
	}

	/// <summary>
	/// Appends the emotion code to the current input text rather than replacing it.
	/// </summary>
	private void ChatEmotionEnter(string emotionIdStr)
	{
		this.m_txtInput.value += emotionIdStr;
	}

	private void SetAccInfoItem(Transform trans)
	{
		base.SetSprite(base.GetTrans(trans, "ico"), base.GetHeadByAvatar(GameRoot.GetGameSystem<CClothesSys>().getCurClothesId(), false));
		base.SetLabel(base.GetTrans(trans, "label"), CAccMgr.Instance.Name + " LV." + CAccMgr.Instance.Level);
		base.SetLabel(base.GetTrans(trans, "fight_num"), TextData.GetText(3182) + ":" + CombatValue.GetCurrentTotalAttackCombat());
	}

	private void SetDetailInfoItem(Transform trans, TWorldRoomMember info)
	{
		base.SetSprite(base.GetTrans(trans, "ico"), base.GetHeadByAvatar(info.avatar, false));
		base.SetLabel(base.GetTrans(trans, "label"), info.name + " LV." + info.level);
		base.SetLabel(base.GetTrans(trans, "fight_num"), TextData.GetText(3182) + ":" + info.fight);
	}

	/// <summary>
	/// Every click is dropped while m_canClick is false, which TeamFubenEventHandle sets at the
	/// start of the countdown.
	/// </summary>
	protected override void HandleWidgetClick(GameObject obj)
	{
		if (!this.m_canClick)
		{
			return;
		}
		base.HandleWidgetClick(obj);
		string name = obj.name;
		switch (name)
		{
		case "title_friend":
			if (this.window_state == 1)
			{
				return;
			}
			// Fetches the online friend list first, and the invite window opens only after the
			// reply is stored.
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_ONLINES, null, delegate(SCPackage msg)
			{
				CTeamFuBenSys.Instance.SetFriends(msg.body.friendsOnlines);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.invite_ui_window, true, 0, "");
			}, null, true, false, true);
			break;

		case "ico":
			// Always opens the profile of others[0], so it needs at least one other member in the
			// room.
			GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(0, CTeamFuBenSys.Instance.m_joinRoom.others[0].rid, 0);
			break;

		case "closebtn":
		case "btn_exit":
			this.AskRealyQuite();
			break;

		case "go_fight":
			this.BattleOrReady();
			break;

		case "kick_btn":
		{
			if (this.window_state == 1)
			{
				return;
			}
			CSPackageBody kickBody = new CSPackageBody();
			kickBody.tworldRoomKickReq = new CSTWorldRoomKick();
			// Targets the non-leader entry: others[1] when there are two entries and others[0] is
			// the leader, otherwise others[0]. With two entries, leader first, the second rid is
			// kicked.
			kickBody.tworldRoomKickReq.rid = (CTeamFuBenSys.Instance.m_joinRoom.others.Count > 1 && CTeamFuBenSys.Instance.m_joinRoom.others[0].rid == CTeamFuBenSys.Instance.m_joinRoom.leader) ? CTeamFuBenSys.Instance.m_joinRoom.others[1].rid : CTeamFuBenSys.Instance.m_joinRoom.others[0].rid;
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_KICK, kickBody, delegate(SCPackage msg)
			{
				this.m_memberIsReady = false;
				CTeamFuBenSys.Instance.m_joinRoom.others.Clear();
				WindowRoot.ShowTips(TextData.GetText(5130));
				this.RefreshOther();
			}, null, true, false, true);
			break;
		}

		case "ico_select":
		{
			string inputText = this.m_txtInputText.text;
			// Rejects empty text and text containing the placeholder string from TextData id
			// 400316.
			if (inputText.Equals("") || inputText.Contains(TextData.GetText(400316)))
			{
				WindowRoot.ShowTips(TextData.GetText(400317));
				return;
			}
			CSPackageBody body = new CSPackageBody();
			body.tworldRoomChatReq = new CSTWorldRoomChat();
			body.tworldRoomChatReq.msg = CChatSys.Instance.replaceDisableString(inputText);
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_CHAT, body, delegate(SCPackage msg)
			{
				this.m_txtInputText.text = "";
				this.m_txtInput.value = "";
				// The local copy of the message is added only after the server accepts it, with
				// the same filtered text that was sent and a colour tag in front.
				this.m_sociatyMsgList.Add("[cedfe7][u]" + CAccMgr.Instance.Name + ":[/u]" + CChatSys.Instance.replaceDisableString(inputText));
				this.addMsgItem_sociaty(this.m_sociatyMsgList.Count - 1, true, 1f);
				this.ToBottom();
			}, null, true, false, true);
			break;
		}

		case "title_world":
			// WorldInviteColdTime above zero blocks the world invite and its value is shown in the
			// tip.
			if (CTeamFuBenSys.Instance.WorldInviteColdTime > 0)
			{
				WindowRoot.ShowTips(TextData.GetText(5147, new string[]
				{
					CTeamFuBenSys.Instance.WorldInviteColdTime.ToString()
				}));
				return;
			}
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_join_ui_window, RessType.RT_Window, true, 2, "", delegate
			{
				HandleGuildJoinWindow handleGuildJoinWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guild_join_ui_window, "") as HandleGuildJoinWindow;
				if (NullUtil.IsNull(handleGuildJoinWindow))
				{
					return;
				}
				// The apply action is wired only after the guild join window has loaded; on
				// success the cooldown is reloaded from constant 250015.
				handleGuildJoinWindow.m_onApplyClicked = delegate
				{
					WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE_WORLD, null, delegate(SCPackage msg)
					{
						WindowRoot.ShowTips(TextData.GetText(5131));
						CTeamFuBenSys.Instance.WorldInviteColdTime = (int)ConstantsData.GetValue(250015);
					}, null, true, false, true);
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_join_ui_window, false, 0, "");
				};
				Activity activity = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID());
				handleGuildJoinWindow.RefreshTeamFubenWorldInvite(activity.name);
			});
			break;
		}
	}

	/// <summary>
	/// Leaves the room without asking first and closes the window on the server reply.
	/// </summary>
	private void QuiteTeam()
	{
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE, null, delegate(SCPackage msg)
		{
			CTeamFuBenSys.Instance.m_joinRoom = null;
			this.InitWindow(false, 0);
		}, null, true, false, true);
	}

	private void AskRealyQuite()
	{
		HandleErrorWindow.m_contentStr = TextData.GetText(5148);
		HandleErrorWindow.m_contentID = -100;
		// The confirm callback only closes the dialog while clicks are blocked by the countdown. A
		// successful leave refreshes the room list for the current activity's map level before
		// dropping the room and closing.
		HandleErrorWindow.m_okCallBack = delegate(object p11, object p22)
		{
			if (!this.m_canClick)
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false, 1, "");
				return;
			}
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE, null, delegate(SCPackage msg)
			{
				CTeamFuBenSys.Instance.SendRefreshRoomList(CTeamFuBenSys.Instance.GetCurActivityInfo().maplevel);
				CTeamFuBenSys.Instance.m_joinRoom = null;
				this.InitWindow(false, 0);
			}, delegate
			{
				// The first failure only sets m_hasNetError; the second failure since the window
				// opened closes it.
				if (this.m_hasNetError)
				{
					this.InitWindow(false, 0);
				}
				this.m_hasNetError = true;
			}, true, false, true);
		};
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
	}

	private void BattleOrReady()
	{
		if (this.window_state == 0)
		{
			if (CTeamFuBenSys.Instance.m_joinRoom == null)
			{
				WindowRoot.ShowTips(TextData.GetText(5120));
				return;
			}
			else if (CTeamFuBenSys.Instance.m_joinRoom.leader == CAccMgr.Instance.RID && CTeamFuBenSys.Instance.m_joinRoom.others.Count == 0)
			{
				HandleErrorWindow.m_contentStr = TextData.GetText(5117);
				HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
				{
					this.GoFight();
				};
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
			}
			else
			{
				this.GoFight();
			}
		}
		else
		{
			// In state 1 the button toggles readiness instead of starting.
			this.SendRedayNet();
		}
		NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module71, false);
	}

	private void SendRedayNet()
	{
		CSPackageBody body = new CSPackageBody();
		body.tworldRoomReadyReq = new CSTWorldRoomReady();
		// Sends the opposite of the current flag (not ready sends 1), and the local flag flips
		// only when the reply arrives, so a failed request leaves it unchanged.
		body.tworldRoomReadyReq.is_ready = ((!this.m_memberIsReady) ? 1 : 0);
		CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_TWORLD_READY, body, delegate(SCPackage myPack)
		{
			this.m_memberIsReady = !this.m_memberIsReady;
			this.RefreshOther();
		}, null, true, false, null, true, false, null);
	}

	private void GoFight()
	{
		// Grays the button before asking CTeamFuBenSys to start.
		base.SetGray(base.GetTrans("go_fight"), true, true);
		CTeamFuBenSys.Instance.StartFight();
	}

	public void Update()
	{
		base.Update();
		if (this.m_scrollBarTrans != null)
		{
			UIScrollBar scrollBar = this.m_scrollBarTrans.GetComponent<UIScrollBar>();
			// Thumb size is visible height over total content height. Example: 320 of hidden
			// content and a 320 visible height gives 1 / (1 + 1) = 0.5.
			scrollBar.barSize = 1f / (this.m_dragBox.height / this.m_dragCameraVisibleSize.y + 1f);
			// Position is how far the camera has moved down from its start, as a share of the
			// hidden height; with 320 hidden and the camera 160 below the start, the value is 0.5,
			// clamped to 0..1 below.
			scrollBar.value = (this.m_dragBox.y - this.m_draggableCamera.transform.localPosition.y) / this.m_dragBox.height;
			if (scrollBar.value > 1f)
			{
				scrollBar.value = 1f;
			}
			if (scrollBar.value < 0f)
			{
				scrollBar.value = 0f;
			}
		}
	}

	protected override void UpdatePerSecond()
	{
		// -1 means no countdown. From 5 it posts a line for 5, 4, 3, 2 and 1, a final line at 0,
		// then reaches -1 and stops: six lines in all.
		if (this.m_leftTime != -1)
		{
			if (this.m_leftTime != 0)
			{
				this.m_sociatyMsgList.Add(string.Concat(TextData.GetText(400318), this.m_leftTime, TextData.GetText(400319)));
				this.addMsgItem_sociaty(this.m_sociatyMsgList.Count - 1, true, 1f);
			}
			else
			{
				this.m_sociatyMsgList.Add(TextData.GetText(400320));
				this.addMsgItem_sociaty(this.m_sociatyMsgList.Count - 1, true, 1f);
			}
			this.m_leftTime--;
		}
	}

	private void ProcessSociatyChatInfo()
	{
		// Binds the input label read by the send handler and caps input at 50 characters.
		this.m_txtInputText = base.GetTrans(base.GetTrans("msg_input"), "txt_content").GetComponent<UILabel>();
		this.m_txtInput = base.GetTrans("msg_input").GetComponent<UIInput>();
		this.m_txtInput.characterLimit = 50;
		// Height is reset before the rows are rebuilt, because addMsgItem_sociaty adds each
		// rebuilt row's height again.
		this.m_totalScrollViewHeight = 0f;
		if (this.m_sociatyMsgList.Count > 0)
		{
			this.m_scrollView.setDragCameraTouched(true);
		}
		else
		{
			this.m_scrollView.setDragCameraTouched(false);
		}
		// Zero so that the first rebuilt row gets no downward shift from a previous item.
		this.m_lastItemRowNum = 0;
		for (int i = 0; i < this.m_sociatyMsgList.Count; i++)
		{
			this.m_curShowItemNum++;
			this.addMsgItem_sociaty(i, false, m_sociatyMsgList.Count);
		}
		this.ToBottom();
	}

	/// <summary>
	/// Moves the camera down by however much the content exceeds 344. Example: 13 rows * 32 = 416,
	/// so the target y is the start y minus 72; shorter content returns to the start position.
	/// </summary>
	private void ToBottom()
	{
		Vector3 localPosition = this.m_dragCameraStartPos;
		if (this.m_totalScrollViewHeight > m_scrollViewMoveHeight)
		{
			localPosition.y = this.m_dragCameraStartPos.y - (this.m_totalScrollViewHeight - m_scrollViewMoveHeight);
		}
		TweenPosition.Begin(this.m_draggableCamera.transform.gameObject, 0.5f, localPosition);
	}

	/// <summary>
	/// A negative idx means the last message. Rows come from pooled transforms, taken from the end
	/// of m_unusedTrans, before new copies of the chat item prefab are made. Returns the row count
	/// measured for the text.
	/// </summary>
	private int addMsgItem_sociaty(int idx, bool isAdd, float speedNum)
	{
		if (idx < 0)
		{
			idx = this.m_sociatyMsgList.Count - 1;
		}
		if (isAdd)
		{
			if (this.m_sociatyMsgList.Count > 0)
			{
				this.m_scrollView.setDragCameraTouched(true);
			}
			else
			{
				this.m_scrollView.setDragCameraTouched(false);
			}
		}
		Transform itemTrans = null;
		string msgText = this.m_sociatyMsgList[idx];
		int rowNum = this.computeMsgLabelNum(msgText);
		this.m_curItemRowNum = rowNum;
		if (this.m_unusedTrans.Count > 0)
		{
			itemTrans = this.m_unusedTrans[this.m_unusedTrans.Count - 1];
			NGUITools.SetActive(itemTrans.gameObject, true);
			this.m_unusedTrans.RemoveAt(this.m_unusedTrans.Count - 1);
		}
		else
		{
			itemTrans = UnityEngine.Object.Instantiate(this.m_chatContent_item1).transform;
		}
		itemTrans.name = "chat_content_item_x" + idx;
		bool nextLine = false;
		// The second argument always enables the downward shift in SetTrans.
		this.SetTrans(itemTrans, true, isAdd, idx, nextLine);
		this.ShowChatContent(itemTrans, msgText);
		this.m_lastItemRowNum = rowNum;
		// Must run after the row is placed, since the scroll height and drag box include the new
		// row.
		this.updateScrollBarPara(idx, rowNum);
		return rowNum;
	}

	private void updateScrollBarPara(int idx, int RowNum)
	{
		// Scroll bar is hidden while the content fits in the drag camera's visible height.
		this.m_totalScrollViewHeight += this.RowNumPixel * RowNum;
		if (this.m_totalScrollViewHeight <= this.m_dragCameraVisibleSize.y)
		{
			base.SetActive(this.m_scrollBarTrans, false);
		}
		else
		{
			base.SetActive(this.m_scrollBarTrans, true);
		}
		// Width is negated visible width and height is the hidden overflow, which Update uses as
		// the scroll range.
		this.m_dragBox = new Rect(this.m_dragCameraStartPos.x, this.m_dragCameraStartPos.y, -this.m_dragCameraVisibleSize.x, this.m_totalScrollViewHeight - this.m_dragCameraVisibleSize.y);
	}

	private void ShowChatContent(Transform trans, string msg)
	{
		UILabel contentLabel = base.GetTrans(trans, "txt_content").GetComponent<UILabel>();
		// Fixes the label width at 400 before setting the text, so wrapping matches the test label
		// used for row counting.
		contentLabel.width = 400;
		base.SetLabel(base.GetTrans(trans, "txt_content"), msg);
	}

	private void InitChat()
	{
		// Both start positions are forced to (0, 156), so the choice between them in SetTrans
		// gives the same point.
		this.m_itemStartPosList = this.m_scrollView.getItemStartPos();
		this.m_itemStartPosList[0] = new Vector2(0f, 156f);
        this.m_itemStartPosList[1] = new Vector2(0f, 156f);
		this.m_sociatyMsgList.Clear();
		this.m_lastItemPos = this.m_itemStartPosList[0];
		List<CScrollGet> list = new List<CScrollGet>();
		list.Clear();
		list.Add(new CScrollGet(0, 0, null));
		// Children already under the inner scroll root are deactivated and pooled once each, so
		// reopening reuses old rows instead of stacking new ones.
		Transform fatherTrans = base.GetTrans("scroll_view_root").Find("scroll_view_root");
		if (fatherTrans != null)
		{
			for (int i = 0; i < fatherTrans.childCount; i++)
			{
				if (!this.m_unusedTrans.Contains(fatherTrans.GetChild(i)))
				{
					this.m_unusedTrans.Add(fatherTrans.GetChild(i));
					NGUITools.SetActive(fatherTrans.GetChild(i).gameObject, false);
				}
			}
		}
		this.m_scrollView.GetScrollView(list, true);
		// Must run before ProcessSociatyChatInfo, whose row placement reads the scroll bar and the
		// visible size read here.
		this.initScrollBarPara();
		// With the message list just cleared, the rebuild starts from an empty history.
		this.ProcessSociatyChatInfo();
	}

	private void initScrollBarPara()
	{
		this.m_scrollBarTrans = base.GetTrans("scroll_bar");
		base.SetActive(this.m_scrollBarTrans, false);
		// The drag camera's BoxCollider size is taken as the visible area of the chat view.
		this.m_dragCameraVisibleSize = this.m_draggableCamera.transform.GetComponent<BoxCollider>().size;
	}

	private void SetTrans(Transform trans, bool nextLine, bool isAdd, int idx, bool bEmontionScrollDelta)
	{
		trans.parent = base.GetTrans(this.m_rootTrans, "scroll_view_root");
		trans.localScale = Vector3.one;
		Vector3 localPosition = Vector3.zero;
		// The first item restarts placement from a start position, chosen by whether the item
		// spans two rows.
		if (idx == 0)
		{
			if (this.m_curItemRowNum == 2)
			{
				this.m_lastItemPos = this.m_itemStartPosList[0];
			}
			else
			{
				this.m_lastItemPos = this.m_itemStartPosList[1];
			}
			if (bEmontionScrollDelta)
			{
				this.m_lastItemPos -= new Vector3(0f, 8f, 0f);
			}
		}
		localPosition.x = this.m_lastItemPos.x;
		// Each later item moves down by the previous item's rows times RowNumPixel. Example: a
		// 2-row predecessor at y 156 puts the next item at 156 - 64 = 92.
		if (nextLine)
		{
			if (isAdd)
			{
				if (idx != 0)
				{
					this.m_lastItemPos.y = this.m_lastItemPos.y - RowNumPixel * (float)this.m_lastItemRowNum;
				}
			}
			else if (this.m_curShowItemNum != 1)
			{
                this.m_lastItemPos.y = this.m_lastItemPos.y - RowNumPixel * (float)this.m_lastItemRowNum;
			}
		}
		localPosition.y = this.m_lastItemPos.y;
		trans.localPosition = localPosition;
		// Ensures the item or a child carries a UIDragCamera bound to the scroll camera, so
		// dragging any chat row scrolls the view.
		UIDragCamera uIDragCamera = trans.GetComponent<UIDragCamera>();
		if (uIDragCamera == null)
		{
			uIDragCamera = trans.GetComponentInChildren<UIDragCamera>();
			if (uIDragCamera == null)
			{
				uIDragCamera = trans.gameObject.AddComponent<UIDragCamera>();
			}
		}
		uIDragCamera.draggableCamera = this.m_draggableCamera;
		NGUITools.SetActive(trans.gameObject, true);
	}

	/// <summary>
	/// Measures wrapped height by putting the text into the hidden test label, then hides it again.
	/// Example: a height of 70 gives ceil(70 / 32) = 3 rows.
	/// </summary>
	private int computeMsgLabelNum(string msg)
	{
		string txt = msg;
		base.SetActive(this.txt_test_content, true);
		base.SetLabel(this.txt_test_content, txt);
		int result = (int)Mathf.Ceil(this.txt_test_content.GetComponent<UILabel>().localSize.y / RowNumPixel);
		base.SetActive(this.txt_test_content, false);
		return result;
	}

	/// <summary>
	/// Guards the one-time scroll view creation in InitWindowDetail.
	/// </summary>
	private bool isFirstEnter = true;

	private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

	private Vector2 m_infoScrollViewScale1 = new Vector2(0f, 32.72f);

	private Vector2 m_infoScrollViewScale2 = new Vector2(0f, 61.5f);

	/// <summary>
	/// Countdown seconds left; -1 means no countdown is running.
	/// </summary>
	private int m_leftTime = -1;

	/// <summary>
	/// Cleared when the countdown starts; blocks clicks and the leave confirmation.
	/// </summary>
	private bool m_canClick = true;

	private List<string> m_sociatyMsgList = new List<string>();

	/// <summary>
	/// Visible scroll height in pixels used by ToBottom; content taller than this scrolls.
	/// </summary>
	private int m_scrollViewMoveHeight = 344;

	/// <summary>
	/// Pixel height of one text row, used both to count rows and to stack items.
	/// </summary>
	private int RowNumPixel = 32;

	/// <summary>
	/// Pool of inactive chat row transforms, filled in InitChat and drained in addMsgItem_sociaty.
	/// </summary>
	private List<Transform> m_unusedTrans = new List<Transform>();

	/// <summary>
	/// Position of the last placed chat item; each new row is placed relative to it.
	/// </summary>
	private Vector3 m_lastItemPos = new Vector2(0f, 156f);
}
