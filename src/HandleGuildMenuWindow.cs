/*
 * Drives a guild menu window. A left panel shows the guild's name, level, experience, leader,
 * rank, member count and notice, taken from a server response. Four tabs (members, applicants,
 * activities, log) each pair a button with a panel that holds a scroll view built from a prefab
 * loaded in SetUIElement. Clicks are routed by GameObject name in HandleWidgetClick, and most
 * actions go to public Action fields that outside code assigns; data comes back in through the
 * public Refresh methods. Scroll items are renamed "menu_", "member_" or "approval_" plus an id,
 * so click handlers can parse the menu type or role id back from the parent's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tortador;
using zenrelin;
using ProtoBuf;
using UnityEngine;

public class HandleGuildMenuWindow : WindowRoot
{
	/// <summary>
	/// Which tab is showing. RefreshMenuScrollView rebuilds the activity list only when this is
	/// GSVT_Activity, so tab handlers set it before they fire their callbacks.
	/// </summary>
	public GuildScrollViewType m_curScrollView;

	/// <summary>
	/// Set up in InitCatLayer to render only the layer that the cat sprite is moved onto.
	/// </summary>
	private Camera m_catCam;

	private Transform m_slider;

	private Transform m_guildName;

	private Transform m_guildLevel;

	private Transform m_guildExp;

	private Transform m_guildExpNum;

	private Transform m_guildBoss;

	private Transform m_guildRankNum;

	private Transform m_guildMemberNum;

	private Transform m_guildExpWeek;

	private Transform m_announceContext;

	private Transform m_guildAnnounceBtn;

	private Transform m_guildWriteMailBtn;

	private Transform m_disbandGuildBtnLabel;

	private Transform m_reNameBtn;

	/// <summary>
	/// Activity menu entries. The index of each entry is the scroll item index used in
	/// RefreshMenuItem, and SortActivityScrollviewData reorders the list by opening level.
	/// </summary>
	private List<MenuData> m_datas;

	/// <summary>
	/// Callbacks assigned from outside. Each On*Clicked handler tests its callback for null first,
	/// so a click on an unassigned action does nothing, not even a tab switch.
	/// </summary>
	public Action<GuildMenuType> m_onInfoClicked;

	public Action m_onAnnounceClicked;

	public Action m_onDisbandClicked;

	public Action m_onRankClicked;

	public Action m_onNoteClicked;

	public Action m_onReNameClicked;

	public Action m_onSetClicked;

	public Action m_onPublishClicked;

	public Action m_onRefuseClicked;

	public Action m_onMemberClicked;

	public Action<bool> m_onCheckClicked;

	public Action<int> m_onApprovalItemClicked;

	public Action<int, Vector3> m_onMemberItemClicked;

	/// <summary>
	/// Receives the clicked role id, that row's name label and the transform of the scroll view's
	/// draggable camera.
	/// </summary>
	public Action<int, Transform, Transform> m_onHeadClicked;

	public Action m_onWriteEmailClicked;

	public Action m_onActivityClicked;

	private TortaDorScollView m_menuScrollView;

	private Transform m_menuScrollViewRootNode;

	private GameObject m_menuScrollViewItem;

	private List<CScrollConstruct> m_menuScrollViewCSCList;

	/// <summary>
	/// The prefab name is also the resource key that ClearMemory passes to RemoveObjectInstance,
	/// and the same holds for the other three item names.
	/// </summary>
	private string m_menuScrollViewItemName = "guildActivityItem";

	private Vector2 m_menuScrollViewScale = new Vector2(0f, 0f);

	private TortadorMultiplyLimitScrollView m_memberScrollView;

	private Transform m_memberScrollViewRootNode;

	private GameObject m_memberScrollViewItem;

	private List<CScrollConstruct> m_memberScrollViewCSCList;

	private string m_memberScrollViewItemName = "guildMemberItem1";

	/// <summary>
	/// Passed to the member scroll's CScrollConstruct. It is the only one of the four scale vectors
	/// with a nonzero component.
	/// </summary>
	private Vector2 m_memberScrollViewScale = new Vector2(0f, 63f);

	private TortaDorScollView m_approvalScrollView;

	private Transform m_approvalScrollViewRootNode;

	private GameObject m_approvalScrollViewItem;

	private List<CScrollConstruct> m_approvalScrollViewCSCList;

	private string m_approvalScrollViewItemName = "guildApprovalItem1";

	private Vector2 m_approvalScrollViewScale = new Vector2(0f, 0f);

	private TortaDorScollView m_logScrollView;

	private Transform m_logScrollViewRootNode;

	private GameObject m_logScrollViewItem;

	private List<CScrollConstruct> m_logScrollViewCSCList;

	private string m_logScrollViewItemName = "guildLogItem1";

	private Vector2 m_logScrollViewScale = new Vector2(0f, 0f);

	private Transform m_approvalNote;

	/// <summary>
	/// Starts empty. MemberItemShow indexes into it, so RefreshMemberScrollView must replace it
	/// before member rows are drawn.
	/// </summary>
	private List<GuildMember> m_guildMembers = new List<GuildMember>();

	private List<GuildLog> m_guildLogs;

	/// <summary>
	/// Maps a tab key ("member", "check", "activity", "log") to its button transform (Key) and its
	/// panel transform (Value). SetBtns and the red-point code look entries up by these keys.
	/// </summary>
	private Dictionary<string, KeyValuePair<Transform, Transform>> m_menuBtns;

	/// <summary>
	/// The viewer's own guild record. Its job number drives the permission checks in
	/// RefreshMenuMainWindow and RefreshMemberItem.
	/// </summary>
	private GuildMineInfo m_mInfo;

	/// <summary>
	/// The camera is initialised before the base class runs. On open, the scroll views are created
	/// lazily, the applicant hint is refreshed and the activity list is re-sorted. While the window
	/// manager is recovering, GuildSys is told that the window has opened.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			InitScrollView();
			SetRedPoint();
			SortActivityScrollviewData();
			if (TortaDorWindowMgr.Instance.m_isRecovering)
			{
				GuildSys.Instance.OnOpenedGuildMenuWindow(EEventType.EventTypeNull, null, null);
			}
		}
	}

	/// <summary>
	/// Destroys the member, approval and log scroll views and releases the four item prefabs by
	/// name. It nulls the cached prefab fields, so SetUIElement would have to load them again.
	/// </summary>
	protected override void ClearMemory()
	{
		base.ClearMemory();
		if (m_memberScrollView != null)
		{
			m_memberScrollView.ClearAndDestoryFromMemory();
		}
		if (m_approvalScrollView != null)
		{
			m_approvalScrollView.ClearAndDestoryFromMemory();
		}
		if (m_logScrollView != null)
		{
			m_logScrollView.ClearAndDestoryFromMemory();
		}
		m_memberScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_memberScrollViewItemName);
		m_approvalScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_approvalScrollViewItemName);
		m_menuScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_menuScrollViewItemName);
		m_logScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_logScrollViewItemName);
	}

	/// <summary>
	/// Registers event handlers, then finds UI nodes. The rename handler updates the name label
	/// only while the window's GameObject is active.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		EventSys.Instance.AddHander(EEventType.UI_Msg_handleRedPointOfGongHui, delegate
		{
			RefreshMenuScrollView();
		});
		EventSys.Instance.AddHander(EEventType.Guild_RenameGuild, delegate(EEventType eventId, object p1, object p2)
		{
			if (base.gameObject.activeSelf)
			{
				RefreshGuildName((string)p1);
			}
		});
		SetUIElement();
		SetEventListener();
		GuildSys.Instance.CheckNeedOpenChapter();
	}

	/// <summary>
	/// Asks the window manager for a free layer and moves the cat sprite onto it. It then restricts
	/// the cat camera to that layer alone (layer 10 gives mask 1 &lt;&lt; 10 = 1024) and sets the
	/// cat camera's depth 2 above this window's camera depth.
	/// </summary>
	private void InitCatLayer()
	{
		Transform trans = GetTrans("catSprite");
		int unusedLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
		WindowRoot.SetLayer(trans.gameObject, unusedLayer);
		Transform catCamTrans = GetTrans("catCamera");
		m_catCam = catCamTrans.GetComponent<Camera>();
		m_catCam.cullingMask = 1 << unusedLayer;
		TortaDorTools.SetCameraDepth(m_catCam, m_cameraStruct.m_depth + 2);
	}

	/// <summary>
	/// Shows or hides the "hint" child of the check tab button, as GuildSys.CheckApplyRedPoint
	/// reports.
	/// </summary>
	private void SetRedPoint()
	{
		Transform trans = GetTrans(m_menuBtns["check"].Key, "hint");
		SetActive(trans, GuildSys.Instance.CheckApplyRedPoint());
	}

	/// <summary>
	/// Every applicant-related guild event refreshes the check tab hint. The escort red-point event
	/// refreshes the activity list and its hint instead.
	/// </summary>
	private void SetEventListener()
	{
		EventSys.Instance.AddHander(EEventType.Guild_Transfer, delegate
		{
			SetRedPoint();
		});
		EventSys.Instance.AddHander(EEventType.Guild_NewApplicant, delegate
		{
			SetRedPoint();
		});
		EventSys.Instance.AddHander(EEventType.Guild_DelApplicant, delegate
		{
			SetRedPoint();
		});
		EventSys.Instance.AddHander(EEventType.Guild_PullGuildApproval, delegate
		{
			SetRedPoint();
		});
		EventSys.Instance.AddHander(EEventType.Guild_OneKeyReject, delegate
		{
			SetRedPoint();
		});
		EventSys.Instance.AddHander(EEventType.Guild_ApprovalApply, delegate
		{
			SetRedPoint();
		});
		EventSys.Instance.AddHander(EEventType.YunBiao_RedPoint, delegate
		{
			RefreshMenuScrollView();
		});
	}

	/// <summary>
	/// Caches UI transforms under the "left" node and builds the fixed activity entries. It loads
	/// the four item prefabs with their scroll constructs and fills m_menuBtns. Later methods rely
	/// on all of these being set.
	/// </summary>
	private void SetUIElement()
	{
		Transform trans = GetTrans(base.transform, "left");
		m_slider = GetTrans(trans, "progress_slider");
		m_guildName = GetTrans(GetTrans(trans, "name"), "label");
		m_guildLevel = GetTrans(GetTrans(trans, "grade"), "label0");
		m_guildExp = GetTrans(m_slider, "progressbar");
		m_guildExpNum = GetTrans(GetTrans(trans, "exp"), "label");
		m_guildBoss = GetTrans(GetTrans(trans, "presidend"), "label");
		m_guildRankNum = GetTrans(GetTrans(trans, "rank"), "label");
		m_guildMemberNum = GetTrans(GetTrans(trans, "member"), "label");
		m_announceContext = GetTrans(trans, "notice");
		m_guildAnnounceBtn = GetTrans(trans, "edit");
		m_guildWriteMailBtn = GetTrans(trans, "write_mail");
		m_disbandGuildBtnLabel = GetTrans(trans, "exit");
		m_reNameBtn = GetTrans(trans, "societyrename");
		m_datas = new List<MenuData>();
		m_datas.Add(new MenuData(TextData.GetText(EnumText.ET_Guild370), "ico_guild_cangbaoge", GuildMenuType.TreasureTower));
		m_datas.Add(new MenuData(TextData.GetText(EnumText.ET_GuildGuard), "ico_Audi", GuildMenuType.YaBiaoGuard));
		m_datas.Add(new MenuData(TextData.GetText(EnumText.ET_Guild371), "ico_guild_fuben", GuildMenuType.Raid));
		m_datas.Add(new MenuData(TextData.GetText(EnumText.ET_GuildDonte), "ico_bangpai", GuildMenuType.Donate));
		m_datas.Add(new MenuData(TextData.GetText(EnumText.ET_Guild372), "ico_guild_shop", GuildMenuType.Booty));
		m_datas.Add(new MenuData(TextData.GetText(EnumText.ET_GuildPeachParty), "ico_pantao", GuildMenuType.PeachParty));
		// On neither the IDN nor the TL platform, the Collect entry is always added. On either of
		// them, it is added only when the Collect function switch is on.
		if ((!Version.Instance.IsIDNPlatform() && !Version.Instance.IsTLPlatform()) || FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Collect))
		{
			m_datas.Add(new MenuData(TextData.GetText(EnumText.ET_GuildCollect), "ico_bangpaicaiji", GuildMenuType.Collect));
		}
		m_approvalNote = GetTrans(GetTrans("check_window"), "note");
		m_memberScrollViewItem = (ResourceMgr.InitAsset(RessType.RT_UIItem, m_memberScrollViewItemName) as GameObject);
		m_memberScrollViewCSCList = new List<CScrollConstruct>();
		// Only the member construct gets a per-item callback (MemberItemShow), because
		// RefreshMemberScrollView feeds it CScrollGets without callbacks. The other lists pass
		// their callbacks through CScrollGet.
		CScrollConstruct memberConstruct = new CScrollConstruct(m_memberScrollViewItem, m_memberScrollViewScale, 1, MemberItemShow);
		m_memberScrollViewCSCList.Add(memberConstruct);
		m_memberScrollViewRootNode = GetTrans("member_scroll_view_root");
		m_approvalScrollViewItem = (ResourceMgr.InitAsset(RessType.RT_UIItem, m_approvalScrollViewItemName) as GameObject);
		m_approvalScrollViewCSCList = new List<CScrollConstruct>();
		CScrollConstruct approvalConstruct = new CScrollConstruct(m_approvalScrollViewItem, m_approvalScrollViewScale, 1);
		m_approvalScrollViewCSCList.Add(approvalConstruct);
		m_approvalScrollViewRootNode = GetTrans("approval_scroll_view_root");
		m_menuScrollViewItem = (ResourceMgr.InitAsset(RessType.RT_UIItem, m_menuScrollViewItemName) as GameObject);
		m_menuScrollViewCSCList = new List<CScrollConstruct>();
		CScrollConstruct menuConstruct = new CScrollConstruct(m_menuScrollViewItem, m_menuScrollViewScale, 2);
		m_menuScrollViewCSCList.Add(menuConstruct);
		m_menuScrollViewRootNode = GetTrans("menu_scroll_view_root");
		m_logScrollViewItem = (ResourceMgr.InitAsset(RessType.RT_UIItem, m_logScrollViewItemName) as GameObject);
		m_logScrollViewCSCList = new List<CScrollConstruct>();
		CScrollConstruct logConstruct = new CScrollConstruct(m_logScrollViewItem, m_logScrollViewScale, 1);
		m_logScrollViewCSCList.Add(logConstruct);
		m_logScrollViewRootNode = GetTrans("log_scroll_view_root");
		// The dictionary keys must match the strings used by SetBtns callers and the lookups in
		// SetRedPoint, RefreshMenuScrollView, RefreshMenuMainWindow and RefreshApprovalScrollView.
		// A key missing from the dictionary makes those lookups throw.
		m_menuBtns = new Dictionary<string, KeyValuePair<Transform, Transform>>();
		Transform menuTrans = GetTrans(GetTrans("right"), "menu");
		m_menuBtns.Add("member", new KeyValuePair<Transform, Transform>(GetTrans(menuTrans, "member"), GetTrans("member_window")));
		m_menuBtns.Add("check", new KeyValuePair<Transform, Transform>(GetTrans(menuTrans, "check"), GetTrans("check_window")));
		m_menuBtns.Add("activity", new KeyValuePair<Transform, Transform>(GetTrans(menuTrans, "activity"), GetTrans("menu_window")));
		m_menuBtns.Add("log", new KeyValuePair<Transform, Transform>(GetTrans(menuTrans, "log"), GetTrans("log_window")));
		m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
	}

	/// <summary>
	/// Each scroll view is built only if it does not exist yet, so reopening the window reuses it.
	/// The member view takes an extra argument of 2 and allows clicks during a drag.
	/// </summary>
	private void InitScrollView()
	{
		if (NullUtil.IsNull(m_menuScrollView))
		{
			m_menuScrollView = new TortaDorScollView(m_menuScrollViewRootNode, m_menuScrollViewCSCList, ScrollViewDirection.SVD_Vertical, null);
		}
		if (NullUtil.IsNull(m_memberScrollView))
		{
			m_memberScrollView = new TortadorMultiplyLimitScrollView(m_memberScrollViewRootNode, m_memberScrollViewCSCList, ScrollViewDirection.SVD_Vertical, 2);
			m_memberScrollView.m_noClickWhileDrag = false;
		}
		if (NullUtil.IsNull(m_approvalScrollView))
		{
			m_approvalScrollView = new TortaDorScollView(m_approvalScrollViewRootNode, m_approvalScrollViewCSCList, ScrollViewDirection.SVD_Vertical, null);
		}
		if (NullUtil.IsNull(m_logScrollView))
		{
			m_logScrollView = new TortaDorScollView(m_logScrollViewRootNode, m_logScrollViewCSCList, ScrollViewDirection.SVD_Vertical, null);
		}
	}

	/// <summary>
	/// Does nothing unless both the guild info and the viewer's info are present. It always lands
	/// on the member tab, so the RefreshMenuScrollView call then only updates the activity hint.
	/// </summary>
	public void RefreshWindow(SCGuildInfoRsp guildInfo, List<GuildMember> guildMembers, GuildMineInfo mInfo)
	{
		if (guildInfo != null && mInfo != null)
		{
			RefreshMenuMainWindow(guildInfo, mInfo);
			m_curScrollView = GuildScrollViewType.GSVT_Member;
			RefreshMemberScrollView(guildMembers, mInfo);
			RefreshMenuScrollView();
		}
	}

	/// <summary>
	/// Fills the left panel and sets permission-dependent buttons from mInfo.job. If no guild table
	/// entry exists for the level, it returns after setting only the name and level.
	/// </summary>
	public void RefreshMenuMainWindow(SCGuildInfoRsp guildInfo, GuildMineInfo mInfo)
	{
		if (guildInfo != null && mInfo != null)
		{
			SetLabel(m_guildName, guildInfo.name);
			SetLabel(m_guildLevel, guildInfo.level.ToString());
			int width = m_guildName.GetComponent<UILabel>().width;
			IExtensible entry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResGuildList>(guildInfo.level);
			int count = ResourceSys.Instance.GetTable<ResGuildList>().Count;
			if (NullUtil.IsNull(entry))
			{
				return;
			}
			ResGuild resGuild = entry as ResGuild;
			// At the top level (the level equals the number of table rows) with experience at
			// least one below the requirement, fixed text replaces the numbers. For example, with
			// 10 rows, level 10, a requirement of 5000 and 4999 experience, the text is shown.
			// Otherwise the label reads "exp/requirement".
			if (guildInfo.level == count && guildInfo.exp >= resGuild.exp - 1)
			{
				SetLabel(m_guildExpNum, TextData.GetText(68018));
			}
			else
			{
				SetLabel(m_guildExpNum, guildInfo.exp + "/" + resGuild.exp);
			}
			// The slider fraction is experience over requirement, for example 250/1000 = 0.25. The
			// bar child is hidden entirely when experience is zero.
			m_slider.GetComponent<UISlider>().value = guildInfo.exp / (float)resGuild.exp;
			SetActive(m_guildExp, guildInfo.exp > 0);
			SetLabel(m_guildBoss, guildInfo.leader_name);
			SetLabel(m_guildRankNum, guildInfo.rank);
			SetLabel(m_guildMemberNum, guildInfo.member_num + "/" + resGuild.memberNum);
			RefreshAnnounce(guildInfo.notice);
			// Job 4 cannot edit the notice. The mail button follows GuildSys's permission check
			// for the title.
			SetActive(m_guildAnnounceBtn, mInfo.job != 4);
			SetActive(m_guildWriteMailBtn, GuildSys.Instance.CheckPermissionCanSendMailByGuildTitle((GuildTitleType)mInfo.job));
			// Only job 1 gets a coloured, clickable rename button. Every other job gets it grayed
			// and unclickable.
			if (mInfo.job == 1)
			{
				SetGray(m_reNameBtn);
				SetClickable(m_reNameBtn, true);
			}
			else
			{
				SetGray(m_reNameBtn, true);
				SetClickable(m_reNameBtn, false);
			}
			// The same button reads as disband or as leave, depending on whether the title may
			// disband the guild.
			if (GuildSys.CheckTitleWithOperation((GuildTitleType)mInfo.job, GuildOperatorType.Disband))
			{
				SetLabel(m_disbandGuildBtnLabel, "[u]" + TextData.GetText(EnumText.ET_Guild308) + "[/u]");
			}
			else
			{
				SetLabel(m_disbandGuildBtnLabel, "[u]" + TextData.GetText(EnumText.ET_Guild310) + "[/u]");
			}
			// Job 4 hides the check tab and moves the log button into its slot. Otherwise the log
			// button sits 117 units to the right of check. The offset is taken from check's
			// current position each time, so repeated calls do not drift.
			if (mInfo.job == 4)
			{
				Vector3 localPosition = m_menuBtns["check"].Key.localPosition;
				m_menuBtns["log"].Key.localPosition = new Vector3(localPosition.x, localPosition.y, localPosition.z);
				SetActive(m_menuBtns["check"].Key, false);
			}
			else
			{
				Vector3 localPosition2 = m_menuBtns["check"].Key.localPosition;
				m_menuBtns["log"].Key.localPosition = new Vector3(localPosition2.x + 117f, localPosition2.y, localPosition2.z);
				SetActive(m_menuBtns["check"].Key);
			}
		}
	}

	public void RefreshGuildName(string guildName)
	{
		SetLabel(m_guildName, guildName);
	}

	/// <summary>
	/// An empty notice is replaced by a default text from TextData.
	/// </summary>
	public void RefreshAnnounce(string announce)
	{
		string announceText = announce;
		if (announceText.Equals(""))
		{
			announceText = TextData.GetText(EnumText.ET_Guild363);
		}
		SetLabel(m_announceContext, announceText);
	}

	/// <summary>
	/// Rebuilds the activity list with one item per m_datas entry, but only when the activity tab
	/// is current. The activity tab's hint is updated in every case.
	/// </summary>
	private void RefreshMenuScrollView()
	{
		if (m_curScrollView == GuildScrollViewType.GSVT_Activity)
		{
			List<CScrollGet> list = new List<CScrollGet>();
			list.Add(new CScrollGet(0, m_datas.Count, delegate(Transform trans, int transIndex)
			{
				RefreshMenuItem(trans, transIndex);
			}));
			m_menuScrollView.m_noClickWhileDrag = false;
			m_menuScrollView.GetScrollView(list, false);
		}
		Transform hintTrans = GetTrans(m_menuBtns["activity"].Key, "hint");
		SetActive(hintTrans, GuildSys.Instance.CheckGuildActivityRedPoint());
	}

	/// <summary>
	/// Fills one activity row from m_datas[transIndex] and GuildSys's check result for that menu
	/// type. The row is grayed, and its open condition is shown, when the activity is not open.
	/// </summary>
	private void RefreshMenuItem(Transform trans, int transIndex)
	{
		Transform openCondTrans = GetTrans(trans, "huizhangkaiqi_NOGRAY");
		Transform goaheadTrans = GetTrans(trans, "goahead");
		Transform timeTrans = GetTrans(trans, "degree");
		Transform contentTrans = GetTrans(trans, "content");
		Transform nameLabelTrans = GetTrans(GetTrans(trans, "icon"), "label");
		Transform iconTrans = GetTrans(trans, "icon1");
		MenuData menuData = m_datas[transIndex];
		// The row is named "menu_" plus the numeric menu type, for example "menu_3". OnItemClicked
		// parses that number back.
		trans.name = "menu_" + (int)menuData.m_type;
		SetLabel(nameLabelTrans, menuData.m_name);
		SetSprite(iconTrans, menuData.m_ico);
		GuildSys.GuildActivityCheckData activityCheck = GuildSys.Instance.CheckGuildActivity(menuData.m_type);
		SetLabel(timeTrans, activityCheck.m_timeStr);
		SetActive(GetTrans(trans, "hint"), activityCheck.m_isRedPoint);
		SetActive(goaheadTrans, activityCheck.m_isGohead);
		SetLabel(goaheadTrans, activityCheck.m_btnText);
		SetActive(openCondTrans, !activityCheck.m_isOpen);
		SetLabel(openCondTrans, activityCheck.m_openCondStr);
		SetGray(trans, !activityCheck.m_isOpen);
		SetLabel(contentTrans, activityCheck.m_content);
		SetActive(GetTrans(trans, "otherText"), activityCheck.m_otherActive);
		SetLabel(GetTrans(trans, "otherText"), activityCheck.m_otherText);
		SetActive(GetTrans(trans, "look"), activityCheck.m_isLook);
		// On IDN with the Collect switch off, a Collect row is hidden after it has been filled.
		if (Version.Instance.IsIDNPlatform() && menuData.m_type == GuildMenuType.Collect && !FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_Collect))
		{
			SetActive(trans, false);
		}
	}

	/// <summary>
	/// CheckBtnCanClick can veto the click before the base handler runs. Any name not listed falls
	/// through to OnItemClicked, which handles scroll item children.
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		if (gb == null)
		{
			return;
		}
		switch (gb.name)
		{
		case "member":
			OnMemberClicked();
			break;
		case "check":
			OnCheckClicked();
			break;
		case "icon_rank":
			OnRankClicked();
			break;
		case "log":
			OnLogClicked();
			break;
		case "exit":
			OnDisbandClicked();
			break;
		case "edit":
			OnEditClicked();
			break;
		case "societyrename":
			OnReNameClick();
			break;
		case "activity":
			OnActivityClicked();
			break;
		case "setBtn":
			OnSetClicked();
			break;
		case "publishBtn":
			OnPublishClicked();
			break;
		case "refuseBtn":
			OnRefuseClicked();
			break;
		// Entering the guild territory is refused with a tip while fighting. Any self-navigation
		// in progress is stopped before the scene change.
		case "icon_go":
			if (SceneManager.Instance.IsInFighttStatus())
			{
				ShowTips(TextData.GetText(61));
				break;
			}
			if (SceneManager.Instance.IsSelfNavMove())
			{
				EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
			}
			SceneManager.Instance.Enter(SceneType.GuildTerritory);
			break;
		case "write_mail":
			OnWriteMailClicked();
			break;
		// Clicking the background or the close button closes the window.
		case "bg":
		case "closebtn":
			InitWindow(false);
			break;
		default:
			OnItemClicked(gb.transform);
			break;
		}
	}

	/// <summary>
	/// The rank callback is handed to GuildSys.PullGuildListInTime rather than being called
	/// directly.
	/// </summary>
	private void OnRankClicked()
	{
		if (!NullUtil.IsNull(m_onRankClicked))
		{
			GuildSys.Instance.PullGuildListInTime(m_onRankClicked);
		}
	}

	/// <summary>
	/// Switches to the log tab and records it as current before invoking the callback.
	/// </summary>
	private void OnLogClicked()
	{
		if (!NullUtil.IsNull(m_onNoteClicked))
		{
			SetBtns("log");
			m_curScrollView = GuildScrollViewType.GSVT_Log;
			m_onNoteClicked();
		}
	}

	private void OnDisbandClicked()
	{
		if (!NullUtil.IsNull(m_onDisbandClicked))
		{
			m_onDisbandClicked();
		}
	}

	private void OnEditClicked()
	{
		if (!NullUtil.IsNull(m_onAnnounceClicked))
		{
			m_onAnnounceClicked();
		}
	}

	/// <summary>
	/// Takes the characters after the first five of the parent's name. "menu_3" gives "3", which
	/// becomes menu type 3. "member_123" gives "er_123" and "approval_77" gives "val_77"; both fail
	/// to parse and go to OnMemberItemClicked. Names of five characters or fewer are ignored.
	/// </summary>
	private void OnItemClicked(Transform trans)
	{
		Transform parent = trans.parent;
		if (NullUtil.IsNull(parent))
		{
			return;
		}
		if (parent.name.Length <= 5)
		{
			return;
		}
		if (int.TryParse(parent.name.Substring(5), out int result) && !NullUtil.IsNull(m_onInfoClicked))
		{
			m_onInfoClicked((GuildMenuType)result);
		}
		else
		{
			OnMemberItemClicked(trans);
		}
	}

	private void OnReNameClick()
	{
		if (!NullUtil.IsNull(m_onReNameClicked))
		{
			m_onReNameClicked();
		}
	}

	/// <summary>
	/// Clears only these six callbacks. The other Action fields keep their targets.
	/// </summary>
	public void ClearDelegate()
	{
		m_onInfoClicked = null;
		m_onAnnounceClicked = null;
		m_onDisbandClicked = null;
		m_onRankClicked = null;
		m_onNoteClicked = null;
		m_onReNameClicked = null;
	}

	/// <summary>
	/// Shows the "select" marker and the panel of the tab that matches btnName, and hides those of
	/// every other tab. A name with no match hides all four panels.
	/// </summary>
	private void SetBtns(string btnName)
	{
		using (Dictionary<string, KeyValuePair<Transform, Transform>>.Enumerator btnEnumerator = m_menuBtns.GetEnumerator())
		{
			while (btnEnumerator.MoveNext())
			{
				KeyValuePair<string, KeyValuePair<Transform, Transform>> current = btnEnumerator.Current;
				if (current.Key == btnName)
				{
					SetActive(GetTrans(current.Value.Key, "select"));
					SetActive(current.Value.Value);
				}
				else
				{
					SetActive(GetTrans(current.Value.Key, "select"), false);
					SetActive(current.Value.Value, false);
				}
			}
		}
	}

	/// <summary>
	/// A pushed update (isPushed) refreshes the rows without switching tabs. Each member becomes a
	/// CScrollGet with count 1 and no callback, and MemberItemShow draws it from m_guildMembers.
	/// The list reference is stored, not copied.
	/// </summary>
	public void RefreshMemberScrollView(List<GuildMember> guildMembers, GuildMineInfo mInfo, bool isPushed = false)
	{
		if (!isPushed)
		{
			SetBtns("member");
		}
		int count = guildMembers.Count;
		List<CScrollGet> list = new List<CScrollGet>();
		for (int i = 0; i < count; i++)
		{
			list.Add(new CScrollGet(0, 1));
		}
		m_guildMembers = guildMembers;
		m_mInfo = mInfo;
		m_memberScrollView.m_needClearName = true;
		m_memberScrollView.InitVisibleView(list);
		// SetDepth is deferred two frames. The timer id is registered with AddTimerFrameIndex.
		int id = TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
		{
			if (m_memberScrollView != null)
			{
				m_memberScrollView.SetDepth();
			}
		}, 2);
		AddTimerFrameIndex(id);
	}

	/// <summary>
	/// key_index is ignored; index selects the member from m_guildMembers.
	/// </summary>
	public void MemberItemShow(Transform trans, int key_index, int index)
	{
		RefreshMemberItem(trans, index, m_guildMembers[index], m_mInfo);
	}

	/// <summary>
	/// The row is named "member_" plus the role id for click parsing. Job numbers of 5 and above
	/// are displayed with the Member title.
	/// </summary>
	private void RefreshMemberItem(Transform trans, int transIndex, GuildMember data, GuildMineInfo myData)
	{
		trans.name = "member_" + data.rid;
		Transform nameLabel = GetTrans(trans, "name_label");
		Transform gradeLabel = GetTrans(trans, "grade_label");
		Transform dutyLabel = GetTrans(trans, "duty_label");
		Transform fightingLabel = GetTrans(trans, "fighting_label");
		Transform registerLabel = GetTrans(trans, "register_label");
		Transform passBtn = GetTrans(trans, "btn_pass_NOGRAY");
		Transform contributionLabel = GetTrans(trans, "contribution_label");
		Transform bgStripe = GetTrans(trans, "bg_NOGRAY");
		Transform genderTrans = GetTrans(trans, "gender");
		Transform vipRoot = GetTrans(trans, "VIPRoot");
		string colorPrefix = "[f9f8ec]";
		SetLabel(nameLabel, colorPrefix + data.name);
		SetLabel(gradeLabel, colorPrefix + data.level);
		if (data.job >= 5)
		{
			SetLabel(dutyLabel, colorPrefix + TextData.GetText(GuildSys.m_titleTextMap[GuildTitleType.Member]));
		}
		else
		{
			SetLabel(dutyLabel, colorPrefix + TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)data.job]));
		}
		// On the viewer's own row, the stored fight value is overwritten with the current combat
		// value. The change is written into the GuildMember object itself.
		if (data.rid == CAccMgr.Instance.RID)
		{
			data.fight = CombatValue.GetCurrentTotalAttackCombat();
		}
		SetLabel(fightingLabel, colorPrefix + data.fight);
		SetLabel(registerLabel, colorPrefix + TortaDorTools.GetTimeStr(data.logout_time));
		SetLabel(contributionLabel, colorPrefix + data.contribute);
		// The pass button shows only when the viewer's job is 2 or lower and the member's job
		// number is higher. For example, viewer 2 and member 3 shows it, while a viewer with job 3
		// never sees it.
		SetActive(passBtn, data.job > myData.job && myData.job <= 2);
		SetActive(bgStripe, transIndex % 2 == 0);
		SetActive(genderTrans, false);
		SetActive(genderTrans);
		ResAvatar resAvatar = (ResAvatar)m_resourceSys.GetEntry<ResAvatarList>(data.avatar);
		if (resAvatar != null)
		{
			SetGender(genderTrans, resAvatar.sex);
		}
		SetVipTrans(vipRoot, data.vip);
		// A row and its VIP badge are grayed whenever logout_time is positive.
		SetGray(trans, data.logout_time > 0);
		SetGray(vipRoot, data.logout_time > 0);
	}

	/// <summary>
	/// Pushed updates are dropped while the check panel is hidden. Otherwise the list is rebuilt
	/// from the top, and the closure captures this call's applicants and mInfo.
	/// </summary>
	public void RefreshApprovalScrollView(List<GuildApplicant> guildApplicants, GuildMineInfo mInfo, bool isPushed = false)
	{
		if (!m_menuBtns["check"].Value.gameObject.activeSelf && isPushed)
		{
			return;
		}
		m_approvalScrollView.ResetCameraPos();
		int count = guildApplicants.Count;
		List<CScrollGet> list = new List<CScrollGet>();
		list.Add(new CScrollGet(0, count, delegate(Transform trans, int transIndex)
		{
			RefreshApprovalItem(trans, transIndex, guildApplicants[transIndex], mInfo);
		}));
		m_approvalScrollView.GetScrollView(list, false);
		SetApprovalNote(NullUtil.IsNull(guildApplicants) ? 0 : guildApplicants.Count);
	}

	/// <summary>
	/// The row is named "approval_" plus the role id. An avatar sex of 1 shows ♂, and anything
	/// else, including an avatar not found, shows ♀.
	/// </summary>
	private void RefreshApprovalItem(Transform trans, int transIndex, GuildApplicant data, GuildMineInfo myData)
	{
		trans.name = "approval_" + data.rid;
		Transform nameLabel = GetTrans(trans, "name_label");
		Transform gradeLabel = GetTrans(trans, "grade_label");
		Transform fightingLabel = GetTrans(trans, "fighting_label");
		Transform registerLabel = GetTrans(trans, "register_label");
		Transform bgStripe = GetTrans(trans, "bg");
		Transform genderLabel = GetTrans(trans, "gender");
		Transform vipRoot = GetTrans(trans, "VIPRoot");
		string colorPrefix = "[f9f8ec]";
		SetLabel(nameLabel, colorPrefix + data.name);
		SetLabel(gradeLabel, colorPrefix + data.level);
		SetLabel(fightingLabel, colorPrefix + data.fight);
		SetLabel(registerLabel, colorPrefix + TortaDorTools.GetTimeStr(data.atime));
		SetActive(bgStripe, transIndex % 2 == 0);
		ResAvatar resAvatar = (ResAvatar)m_resourceSys.GetEntry<ResAvatarList>(data.avatar);
		if (resAvatar != null && resAvatar.sex == 1)
		{
			SetLabel(genderLabel, "[26d4df]♂");
		}
		else
		{
			SetLabel(genderLabel, "[f51414]♀");
		}
		SetVipTrans(vipRoot, data.vip);
	}

	/// <summary>
	/// A positive count shows a note that starts with the count in its own colour, for example
	/// "[19d42b]3[d1ddec]" followed by the text. Zero hides the note.
	/// </summary>
	private void SetApprovalNote(int count)
	{
		if (count > 0)
		{
			SetActive(m_approvalNote);
			SetLabel(m_approvalNote, "[19d42b]" + count + "[d1ddec]" + TextData.GetText(EnumText.ET_Guild342));
		}
		else
		{
			SetActive(m_approvalNote, false);
		}
	}

	private void OnSetClicked()
	{
		if (!NullUtil.IsNull(m_onSetClicked))
		{
			m_onSetClicked();
		}
	}

	private void OnPublishClicked()
	{
		if (!NullUtil.IsNull(m_onPublishClicked))
		{
			m_onPublishClicked();
		}
	}

	private void OnRefuseClicked()
	{
		if (!NullUtil.IsNull(m_onRefuseClicked))
		{
			m_onRefuseClicked();
		}
	}

	private void OnWriteMailClicked()
	{
		if (!NullUtil.IsNull(m_onWriteEmailClicked))
		{
			m_onWriteEmailClicked();
		}
	}

	/// <summary>
	/// An "approval_" parent gives its rid from index 9, and a "member_" parent from index 7. A
	/// child named "ico" sends the head callback with that scroll view's camera; any other child
	/// sends the item callback. Clicks on the viewer's own member row are ignored.
	/// </summary>
	private void OnMemberItemClicked(Transform trans)
	{
		Transform parent = trans.parent;
		if (NullUtil.IsNull(parent))
		{
			return;
		}
		if (parent.name.Contains("approval_"))
		{
			if (int.TryParse(parent.name.Substring(9), out int applicantRid))
			{
				if (trans.name.Equals("ico"))
				{
					if (!NullUtil.IsNull(m_onHeadClicked))
					{
						Transform nameLabel = GetTrans(parent, "name_label");
						m_onHeadClicked(applicantRid, nameLabel, m_approvalScrollView.getDraggableCamera().transform);
					}
				}
				else
				{
					OnApprovalItemClicked(applicantRid);
				}
			}
		}
		else if (parent.name.Contains("member_") && int.TryParse(parent.name.Substring(7), out int memberRid))
		{
			if (memberRid == CAccMgr.Instance.RID)
			{
				return;
			}
			if (trans.name.Equals("ico"))
			{
				if (!NullUtil.IsNull(m_onHeadClicked))
				{
					Transform nameLabel = GetTrans(parent, "name_label");
					m_onHeadClicked(memberRid, nameLabel, m_memberScrollView.getDraggableCamera().transform);
				}
			}
			else
			{
				OnMemberItemClicked(memberRid, trans);
			}
		}
	}

	private void OnApprovalItemClicked(int id)
	{
		if (!NullUtil.IsNull(m_onApprovalItemClicked))
		{
			m_onApprovalItemClicked(id);
		}
	}

	/// <summary>
	/// Converts the clicked transform's world position to screen space through the member scroll's
	/// draggable camera, then passes it with the rid.
	/// </summary>
	private void OnMemberItemClicked(int id, Transform trans)
	{
		if (!NullUtil.IsNull(m_onMemberItemClicked))
		{
			Vector3 screenPos = m_memberScrollView.getDraggableCamera().camera.WorldToScreenPoint(trans.position);
			m_onMemberItemClicked(id, screenPos);
		}
	}

	/// <summary>
	/// Switches to the member tab before invoking the callback.
	/// </summary>
	private void OnMemberClicked()
	{
		if (!NullUtil.IsNull(m_onMemberClicked))
		{
			SetBtns("member");
			m_curScrollView = GuildScrollViewType.GSVT_Member;
			m_onMemberClicked();
		}
	}

	/// <summary>
	/// Switches to the approval tab and passes false to the callback.
	/// </summary>
	private void OnCheckClicked()
	{
		if (!NullUtil.IsNull(m_onCheckClicked))
		{
			SetBtns("check");
			m_curScrollView = GuildScrollViewType.GSVT_Approval;
			m_onCheckClicked(false);
		}
	}

	public void RefreshLogWindow(List<GuildLog> guildLogs)
	{
		RefreshLogScrollView(guildLogs);
	}

	/// <summary>
	/// Stores the logs and shows them as one CScrollGet covering every entry, drawn by
	/// RefreshLogItem.
	/// </summary>
	private void RefreshLogScrollView(List<GuildLog> guildLogs)
	{
		m_guildLogs = guildLogs;
		List<CScrollGet> list = new List<CScrollGet>();
		list.Add(new CScrollGet(0, m_guildLogs.Count, RefreshLogItem));
		m_logScrollView.GetScrollView(list);
	}

	/// <summary>
	/// By default the text is name_1 in blue, followed by the template for the log type. The
	/// branches below fill "#STR0#"/"#STR1#" placeholders per type, and types not listed keep the
	/// default text.
	/// </summary>
	private void RefreshLogItem(Transform trans, int transIndex)
	{
		GuildLog guildLog = m_guildLogs[transIndex];
		trans.name = "log_" + transIndex;
		Transform contentLabel = GetTrans(trans, "content");
		Transform timeLabel = GetTrans(trans, "time");
		Transform bgStripe = GetTrans(trans, "bg");
		string logText = TortaDorString.LinkString("[48b4f2]", guildLog.name_1, "[d1ddec]");
		GuildLogType guildLogType = (GuildLogType)guildLog.op;
		string logTemplate = TextData.GetText(GuildSys.m_logTextMap[guildLogType]);
		logText = TortaDorString.LinkString(logText, logTemplate);
		// name_2 holds a title number, and promote_down uses the number minus one. For example,
		// "3" maps to title 2. If name_2 does not parse, the placeholder is left in the text.
		if (guildLogType == GuildLogType.promote_up || guildLogType == GuildLogType.promote_down)
		{
			if (int.TryParse(guildLog.name_2, out int result))
			{
				if (guildLogType == GuildLogType.promote_down)
				{
					result--;
				}
				string titleText = TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)result]);
				string oldValue = "#STR0#";
				logText = logText.Replace(oldValue, titleText);
			}
		}
		else if (guildLogType == GuildLogType.transferLeader || guildLogType == GuildLogType.dice_3 || guildLogType == GuildLogType.dice_4 || guildLogType == GuildLogType.log15)
		{
			string oldValue2 = "#STR0#";
			logText = logText.Replace(oldValue2, "[48b4f2]" + guildLog.name_2);
		}
		else if (guildLogType == GuildLogType.pworld_pass_map || guildLogType == GuildLogType.pworld_pass_city || guildLogType == GuildLogType.log14)
		{
			string oldValue3 = "#STR0#";
			logText = logTemplate.Replace(oldValue3, guildLog.name_1);
		}
		else if (guildLogType == GuildLogType.log16)
		{
			string oldValue4 = "#STR0#";
			string oldValue5 = "#STR1#";
			logText = logTemplate.Replace(oldValue4, guildLog.name_1).Replace(oldValue5, guildLog.name_2);
		}
		else if (guildLogType == GuildLogType.transfer_auto)
		{
			string oldValue6 = "#STR0#";
			logText = logTemplate.Replace(oldValue6, guildLog.name_1);
		}
		else if (guildLogType == GuildLogType.digGoldMine)
		{
			string oldValue7 = "#STR0#";
			string oldValue8 = "#STR1#";
			logText = logTemplate.Replace(oldValue7, guildLog.name_1).Replace(oldValue8, guildLog.name_2);
		}
		else if (guildLogType == GuildLogType.digMineColorFull)
		{
			logText = logTemplate;
		}
		SetLabel(contentLabel, logText);
		// The stored time is converted to a DateTime and shown as year/month/day and 24-hour time.
		DateTime time = TortaDorTools.ConvertIntDateTime(guildLog.time);
		SetLabel(timeLabel, $"{time:yyyy/MM/dd HH:mm}");
		SetActive(bgStripe, transIndex % 2 == 0);
	}

	private void SelectedLogItem(Transform trans, int index)
	{
	}

	private void UnSelectedLogItem(Transform trans, int index)
	{
	}

	/// <summary>
	/// Rebuilds the list only if the activity tab is current; otherwise only the hint is refreshed.
	/// </summary>
	public void ShowActivityScrollView()
	{
		RefreshMenuScrollView();
	}

	/// <summary>
	/// Switches to the activity tab before invoking the callback.
	/// </summary>
	private void OnActivityClicked()
	{
		if (!NullUtil.IsNull(m_onActivityClicked))
		{
			SetBtns("activity");
			m_curScrollView = GuildScrollViewType.GSVT_Activity;
			m_onActivityClicked();
		}
	}

	public void RefreshGuildRank(int rank)
	{
		SetLabel(m_guildRankNum, rank);
	}

	/// <summary>
	/// Resolves each entry's opening level once (-1 means not yet resolved) from a GuildSys
	/// constant id, or uses 0 if there is none. Locked entries get 1000 added so they sort after
	/// unlocked ones. For example, level 5 with the guild at level 3 becomes 1005; if the guild
	/// later reaches 6, 1005 % 1000 returns it to 5.
	/// </summary>
	private void SortActivityScrollviewData()
	{
		int myGuildLevel = GuildSys.Instance.GetMyGuildLevel();
		int i = 0;
		for (int count = m_datas.Count; i < count; i++)
		{
			if (m_datas[i].m_openLv < 0)
			{
				int functionOpenLvEnumConstants = GuildSys.Instance.GetFunctionOpenLvEnumConstants(m_datas[i].m_type);
				if (functionOpenLvEnumConstants > 0)
				{
					m_datas[i].m_openLv = (int)ConstantsData.GetValue(functionOpenLvEnumConstants);
				}
				else
				{
					m_datas[i].m_openLv = 0;
				}
			}
			if (m_datas[i].m_openLv > myGuildLevel || (m_datas[i].m_type == GuildMenuType.PeachParty && !GuildSys.Instance.IsOpenPeachPartyFunction()))
			{
				m_datas[i].m_openLv += 1000;
			}
			else
			{
				m_datas[i].m_openLv %= 1000;
			}
		}
		// Ascending by opening level. List.Sort is not stable, so entries with equal levels may
		// change order.
		m_datas.Sort((MenuData a, MenuData b) => a.m_openLv - b.m_openLv);
	}

	/// <summary>
	/// Unity calls this each frame after Update. Only the member scroll view receives it.
	/// </summary>
	private void LateUpdate()
	{
		if (m_memberScrollView != null)
		{
			m_memberScrollView.LateUpdate();
		}
	}

	private class MenuData
	{
		public string m_name;

		public string m_ico;

		public GuildMenuType m_type;

		public int m_openLv;

		public int m_checkOpenCnt;

		public MenuData()
		{
		}

		public MenuData(string name, string ico, GuildMenuType type)
		{
			m_name = name;
			m_ico = ico;
			m_type = type;
			// -1 marks the opening level as unresolved until SortActivityScrollviewData looks it
			// up.
			m_openLv = -1;
			m_checkOpenCnt = 0;
		}
	}
}
