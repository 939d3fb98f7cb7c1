/// <summary>
/// Shows a guild window with two tabs, a member list and an applicant approval list, each drawn by
/// its own vertical scroll view built from a row prefab. The owner pushes data in through
/// RefreshMemberWindow, which picks the tab and fills rows through per-row callbacks. Each row is
/// renamed to a prefix plus the player's rid so that a later click on any widget inside it can be
/// parsed back to that rid. Clicks are routed by widget name to the public callback fields, each of
/// which is skipped when unset. A red point on the check tab is recomputed on open and on each of
/// six guild events.
/// </summary>
public class HandleGuildMemberWindow : WindowRoot
{
	public System.Action m_onSetClicked;

	public System.Action m_onPublishClicked;

	public System.Action m_onRefuseClicked;

	public System.Action m_onMemberClicked;

	public System.Action<bool> m_onCheckClicked;

	public System.Action<int> m_onApprovalItemClicked;

	public System.Action<int, UnityEngine.Vector3> m_onMemberItemClicked;

	public System.Action<int, UnityEngine.Transform, UnityEngine.Transform> m_onHeadClicked;

	public System.Action m_onCloseClicked;

	private UnityEngine.Transform m_memberBtn;

	private UnityEngine.Transform m_checkBtn;

	private UnityEngine.Transform m_member1;

	private UnityEngine.Transform m_member2;

	private UnityEngine.Transform m_approvalNote;

	private string m_memberScrollViewItemName = "guildMemberItem";

	private UnityEngine.Vector2 m_memberScrollViewScale = new UnityEngine.Vector2(948f, 0f);

	private TortaDorScollView m_memberScrollView;

	private UnityEngine.Transform m_memberScrollViewRootNode;

	private UnityEngine.GameObject m_memberScrollViewItem;

	private System.Collections.Generic.List<CScrollConstruct> m_memberScrollViewCSCList;

	private string m_approvalScrollViewItemName = "guildApprovalItem";

	private UnityEngine.Vector2 m_approvalScrollViewScale = new UnityEngine.Vector2(948f, 0f);

	private TortaDorScollView m_approvalScrollView;

	private UnityEngine.Transform m_approvalScrollViewRootNode;

	private UnityEngine.GameObject m_approvalScrollViewItem;

	private System.Collections.Generic.List<CScrollConstruct> m_approvalScrollViewCSCList;

	/// <summary>
	/// Builds the camera and base window first; only an opening call creates the scroll views and
	/// refreshes the red point, so closing through OnCloseClicked does neither.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, addCameraLayer: true);
		base.InitWindow(open, state);
		if (open)
		{
			InitScrollView();
			SetRedPoint();
		}
	}

	/// <summary>
	/// Destroys both scroll views and releases the two row prefabs by the same names SetUIElement
	/// loaded them with.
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
		m_memberScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_memberScrollViewItemName);
		m_approvalScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_approvalScrollViewItemName);
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
		SetEventListener();
	}

	/// <summary>
	/// Each of the six guild events only recomputes the check tab's red point. No list is redrawn
	/// here.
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
	}

	private void SetRedPoint()
	{
		UnityEngine.Transform trans = GetTrans(GetTrans(GetTrans("yeqian"), "check"), "redpoint");
		SetActive(trans, GuildSys.Instance.CheckApplyRedPoint());
	}

	private void SetUIElement()
	{
		UnityEngine.Transform trans = GetTrans(GetTrans("member_window"), "yeqian");
		m_memberBtn = GetTrans(trans, "member");
		m_checkBtn = GetTrans(trans, "check");
		m_member1 = GetTrans("member_window_1");
		m_member2 = GetTrans("member_window_2");
		m_approvalNote = GetTrans(m_member2, "note");
		m_memberScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_memberScrollViewItemName, RessStorgeType.RST_Never) as UnityEngine.GameObject;
		m_memberScrollViewCSCList = new System.Collections.Generic.List<CScrollConstruct>();
		// A single construct per list means every row in that scroll view uses the same prefab and
		// the 948-wide scale.
		CScrollConstruct memberConstruct = new CScrollConstruct(m_memberScrollViewItem, m_memberScrollViewScale, 1);
		m_memberScrollViewCSCList.Add(memberConstruct);
		m_memberScrollViewRootNode = GetTrans("member_scroll_view_root");
		m_approvalScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_approvalScrollViewItemName, RessStorgeType.RST_Never) as UnityEngine.GameObject;
		m_approvalScrollViewCSCList = new System.Collections.Generic.List<CScrollConstruct>();
		CScrollConstruct approvalConstruct = new CScrollConstruct(m_approvalScrollViewItem, m_approvalScrollViewScale, 1);
		m_approvalScrollViewCSCList.Add(approvalConstruct);
		m_approvalScrollViewRootNode = GetTrans("approval_scroll_view_root");
	}

	/// <summary>
	/// Created lazily so that reopening the window reuses the existing scroll views. This depends
	/// on SetUIElement having already filled the root nodes and construct lists.
	/// </summary>
	private void InitScrollView()
	{
		if (NullUtil.IsNull(m_memberScrollView))
		{
			m_memberScrollView = new TortaDorScollView(m_memberScrollViewRootNode, m_memberScrollViewCSCList, ScrollViewDirection.SVD_Vertical, null, addCollider: true);
		}
		if (NullUtil.IsNull(m_approvalScrollView))
		{
			m_approvalScrollView = new TortaDorScollView(m_approvalScrollViewRootNode, m_approvalScrollViewCSCList, ScrollViewDirection.SVD_Vertical, null, addCollider: true);
		}
	}

	public void RefreshMemberWindow(System.Collections.Generic.List<tortador.GuildMember> guildMembers, System.Collections.Generic.List<tortador.GuildApplicant> guildApplicants, tortador.GuildMineInfo mInfo, bool isMember = true, bool isPushed = false)
	{
		// The check tab is hidden only when the viewer's job value is exactly 4.
		SetActive(m_checkBtn, mInfo.job != 4);
		// Read before SetBtns can change page visibility. It is only consulted when isPushed is
		// true, and then SetBtns is skipped.
		bool activeSelf = GetTrans("member_window_2").gameObject.activeSelf;
		if (!isPushed)
		{
			SetBtns(isMember);
		}
		if (isMember)
		{
			RefreshMemberScrollView(guildMembers, mInfo);
			return;
		}
		// A pushed update for applicants is dropped while the approval page is hidden. A
		// non-pushed call always redraws it.
		if (!activeSelf && isPushed)
		{
			return;
		}
		RefreshApprovalScrollView(guildApplicants, mInfo);
		// A null applicant list counts as 0, which hides the note.
		SetApprovalNote((!NullUtil.IsNull(guildApplicants)) ? guildApplicants.Count : 0);
	}

	private void SetApprovalNote(int count)
	{
		if (count > 0)
		{
			SetActive(m_approvalNote, true);
			// Colours the count and the following text differently, e.g. 5 applicants gives the
			// count 5 in the first colour, then the localized text in the second.
			SetLabel(m_approvalNote, TortaDorString.LinkString("[19d42b]", count, "[d1ddec]", TextData.GetText(EnumText.ET_Guild342)));
		}
		else
		{
			SetActive(m_approvalNote, false);
		}
	}

	private void RefreshMemberScrollView(System.Collections.Generic.List<tortador.GuildMember> guildMembers, tortador.GuildMineInfo mInfo)
	{
		int count = guildMembers.Count;
		System.Collections.Generic.List<CScrollGet> list = new System.Collections.Generic.List<CScrollGet>();
		// The callback indexes guildMembers by transIndex, so the list must not shrink while this
		// scroll view still uses it.
		CScrollGet item = new CScrollGet(0, count, delegate(UnityEngine.Transform trans, int transIndex)
		{
			RefreshMemberItem(trans, transIndex, guildMembers[transIndex], mInfo);
		});
		list.Add(item);
		m_memberScrollView.GetScrollView(list);
	}

	private void RefreshMemberItem(UnityEngine.Transform trans, int transIndex, tortador.GuildMember data, tortador.GuildMineInfo myData)
	{
		// This name is what OnItemClicked parses. For example, rid 1234 becomes "member_1234", and
		// Substring(7) yields "1234".
		trans.name = "member_" + data.rid;
		UnityEngine.Transform nameTrans = GetTrans(trans, "name");
		UnityEngine.Transform levelTrans = GetTrans(trans, "lv");
		UnityEngine.Transform titleTrans = GetTrans(trans, "title");
		UnityEngine.Transform fightTrans = GetTrans(trans, "zdl");
		UnityEngine.Transform timerTrans = GetTrans(trans, "timer");
		UnityEngine.Transform passBtnTrans = GetTrans(trans, "btn_pass");
		UnityEngine.Transform contributeTrans = GetTrans(trans, "value");
		UnityEngine.Transform rowBgTrans = GetTrans(trans, "bg1");
		UnityEngine.Transform selectBgTrans = GetTrans(trans, "select_bg");
		UnityEngine.Transform vipTrans = GetTrans(trans, "vip");
		UnityEngine.Transform vipBgTrans = GetTrans(vipTrans, "bg");
		UnityEngine.Transform vipNumTrans = GetTrans(vipTrans, "num");
		SetLabel(nameTrans, data.name);
		SetLabel(levelTrans, data.level);
		// The job value is cast to GuildTitleType and looked up in the title map, so every job
		// must have a map entry.
		SetLabel(titleTrans, TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)data.job]));
		SetLabel(fightTrans, data.fight);
		SetLabel(timerTrans, TortaDorTools.GetTimeStr(data.logout_time));
		SetLabel(contributeTrans, data.contribute);
		// The pass button appears only for members whose job number is greater than the viewer's,
		// e.g. viewer 2 and member 3 shows it, while member 2 or 1 hides it.
		SetActive(passBtnTrans, data.job > myData.job);
		// Alternating shading: rows 0, 2 and 4 show bg1, and odd rows do not.
		SetActive(rowBgTrans, transIndex % 2 == 0);
		// Highlights the row belonging to the logged-in account.
		if (CAccMgr.Instance.RID == data.rid)
		{
			SetActive(selectBgTrans, true);
		}
		else
		{
			SetActive(selectBgTrans, false);
		}
		int vip = data.vip;
		// A VIP of 3 loads entry 3 for its background sprite and shows "V3". A VIP of 0 or less
		// hides the whole badge.
		if (vip > 0)
		{
			zenrelin.VIP item = ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(vip) as zenrelin.VIP;
			SetSprite(vipBgTrans, item.vipBGicon);
			SetLabel(vipNumTrans, "V" + vip);
			SetActive(vipTrans, true);
		}
		else
		{
			SetActive(vipTrans, false);
		}
	}

	private void RefreshApprovalScrollView(System.Collections.Generic.List<tortador.GuildApplicant> guildApplicants, tortador.GuildMineInfo mInfo)
	{
		// Unlike the member list, the approval list resets its scroll camera before every rebuild.
		m_approvalScrollView.ResetCameraPos();
		int count = guildApplicants.Count;
		System.Collections.Generic.List<CScrollGet> list = new System.Collections.Generic.List<CScrollGet>();
		CScrollGet item = new CScrollGet(0, count, delegate(UnityEngine.Transform trans, int transIndex)
		{
			RefreshApprovalItem(trans, transIndex, guildApplicants[transIndex], mInfo);
		});
		list.Add(item);
		m_approvalScrollView.GetScrollView(list);
	}

	private void RefreshApprovalItem(UnityEngine.Transform trans, int transIndex, tortador.GuildApplicant data, tortador.GuildMineInfo myData)
	{
		// The name is parsed back in OnItemClicked, where Substring(9) strips the nine-character
		// "approval_" prefix.
		trans.name = "approval_" + data.rid;
		UnityEngine.Transform headTrans = GetTrans(GetTrans(trans, "ico"), "head");
		UnityEngine.Transform nameTrans = GetTrans(trans, "name");
		UnityEngine.Transform levelTrans = GetTrans(trans, "lv");
		UnityEngine.Transform fightTrans = GetTrans(trans, "zdl");
		UnityEngine.Transform timerTrans = GetTrans(trans, "timer");
		UnityEngine.Transform rowBgTrans = GetTrans(trans, "bg1");
		LoadIcon(headTrans, GetHeadByAvatar(data.avatar));
		SetLabel(nameTrans, data.name);
		SetLabel(levelTrans, data.level);
		SetLabel(fightTrans, data.fight);
		SetLabel(timerTrans, TortaDorTools.GetTimeStr(data.atime));
		SetActive(rowBgTrans, transIndex % 2 == 0);
	}

	protected override void HandleWidgetClick(UnityEngine.GameObject gb)
	{
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		// The null check comes after the base handler has already received the object.
		if (!(gb == null))
		{
			switch (gb.name)
			{
			case "setBtn":
				OnSetClicked();
				break;
			case "publishBtn":
				OnPublishClicked();
				break;
			case "refuseBtn":
				OnRefuseClicked();
				break;
			case "member":
				OnMemberClicked();
				break;
			case "check":
				OnCheckClicked();
				break;
			case "btn_close":
			case "bg_blk":
				OnCloseClicked();
				break;
			default:
				// Any unnamed widget is treated as a row child. Its parent must be a row renamed
				// by RefreshMemberItem or RefreshApprovalItem, otherwise nothing happens.
				OnItemClicked(gb.transform);
				break;
			}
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

	private void OnItemClicked(UnityEngine.Transform trans)
	{
		// Only the direct parent is inspected, so clicks on widgets nested deeper than one level
		// inside a row match neither prefix.
		UnityEngine.Transform parent = trans.parent;
		if (!NullUtil.IsNull(parent))
		{
			if (parent.name.Contains("approval_"))
			{
				// If the suffix is not a number, control falls out of the approval branch without
				// trying the member prefix.
				if (int.TryParse(parent.name.Substring(9), out int result))
				{
					// An "ico" child opens the head callback with its "head" child and the
					// approval view's camera. Any other child reports the applicant rid.
					if (trans.name.Equals("ico"))
					{
						if (!NullUtil.IsNull(m_onHeadClicked))
						{
							UnityEngine.Transform arg = GetTrans(trans, "head");
							m_onHeadClicked(result, arg, m_approvalScrollView.getDraggableCamera().transform);
						}
					}
					else
					{
						OnApprovalItemClicked(result);
					}
					return;
				}
			}
			else if (parent.name.Contains("member_") && int.TryParse(parent.name.Substring(7), out int memberId))
			{
				if (trans.name.Equals("ico"))
				{
					if (!NullUtil.IsNull(m_onHeadClicked))
					{
						// For member rows, the head callback receives the "name" child under "ico"
						// rather than a "head" child.
						UnityEngine.Transform nameTrans = GetTrans(trans, "name");
						m_onHeadClicked(memberId, nameTrans, m_memberScrollView.getDraggableCamera().transform);
					}
				}
				else
				{
					OnMemberItemClicked(memberId, trans);
				}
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

	private void OnMemberItemClicked(int id, UnityEngine.Transform trans)
	{
		if (!NullUtil.IsNull(m_onMemberItemClicked))
		{
			// Projects the clicked widget through the member scroll view's camera so the callback
			// gets a screen position for that rid.
			UnityEngine.Vector3 screenPos = m_memberScrollView.getDraggableCamera().camera.WorldToScreenPoint(trans.position);
			m_onMemberItemClicked(id, screenPos);
		}
	}

	private void OnMemberClicked()
	{
		// Clicking the "member" tab passes true and so shows the member page; the "check" tab
		// passes false and shows the approval page.
		SetBtns(member: true);
		if (!NullUtil.IsNull(m_onMemberClicked))
		{
			m_onMemberClicked();
		}
	}

	private void OnCheckClicked()
	{
		SetBtns(member: false);
		if (!NullUtil.IsNull(m_onCheckClicked))
		{
			// The check tab always reports false to its callback.
			m_onCheckClicked(obj: false);
		}
	}

	/// <summary>
	/// Each tab has a selected and a normal sprite. Passing true selects the member tab, shows
	/// member_window_1 and hides member_window_2, and false does the reverse.
	/// </summary>
	private void SetBtns(bool member)
	{
		UnityEngine.Transform selectTrans = GetTrans(m_memberBtn, "btn_select");
		UnityEngine.Transform normalTrans = GetTrans(m_memberBtn, "btn");
		SetActive(selectTrans, member);
		SetActive(normalTrans, !member);
		selectTrans = GetTrans(m_checkBtn, "btn_select");
		normalTrans = GetTrans(m_checkBtn, "btn");
		SetActive(selectTrans, !member);
		SetActive(normalTrans, member);
		SetActive(m_member1, member);
		SetActive(m_member2, !member);
	}

	private void OnCloseClicked()
	{
		// The window is closed before the close callback runs.
		InitWindow(open: false);
		if (!NullUtil.IsNull(m_onCloseClicked))
		{
			m_onCloseClicked();
		}
	}

	/// <summary>
	/// Unhooks all nine public callbacks. The click wrappers test each for null, so later clicks
	/// still close or switch tabs but notify nobody.
	/// </summary>
	public void ClearDelegate()
	{
		m_onSetClicked = null;
		m_onPublishClicked = null;
		m_onRefuseClicked = null;
		m_onMemberClicked = null;
		m_onCheckClicked = null;
		m_onApprovalItemClicked = null;
		m_onMemberItemClicked = null;
		m_onHeadClicked = null;
		m_onCloseClicked = null;
	}
}
