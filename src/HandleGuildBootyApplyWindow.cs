/*
 * Shows one guild booty item (ZlpInfo): how many remain, the player's rank among applicants, its
 * icon and quality, and a scrolling list of applicants. The scroll view is created on the first
 * open. After that, RefreshBootyApplyWindow fills the header and rebuilds the list. Rows are
 * renamed "alloc_<index>" so a later click can be mapped back to an applicant index. Clicks on
 * apply, on a row's assign button and on the icon go to delegates set by the caller. SetAllocTime
 * formats the countdown label. ClearMemory destroys the list and releases the preloaded row
 * template.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildBootyApplyWindow : WindowRoot {

	#region ui component

	private Transform m_restNum = null;											//剩余数量.
	private Transform m_rankNum = null;											//排名
	private Transform m_time = null;											//分配倒计时
	
	private Transform m_quality = null;											//品阶
	private Transform m_ico = null;												//icon

	private Transform m_applyBtn = null;											//申请宝物
	private Transform m_applyedBtn = null;											//已申请宝物

	private TortaDorScollView m_bootyApplyScrollView = null;								//申请列表滚动条
	private Transform m_bootyApplyScrollViewRootNode = null;							//申请列表根结点

	private GameObject m_bootyApplyScrollViewItem = null;							//申请列表滚动视图Item
	private string m_bootyApplyScrollViewItemName = "guildBootyRequestItem";			//申请列表滚动视图Item名字
	
	private List <CScrollConstruct> m_bootyApplyScrollViewCSList = null;			//滚动视图构造队列

	/// <summary>
	/// Row size passed to the single CScrollConstruct built in SetUIElement: 614 wide, 0 high.
	/// </summary>
	private Vector2 m_bootyApplyScrollViewScale = new Vector2 (614.0f, 0.0f);		//申请列表滚动视图Item尺寸
	#endregion

	#region delegate action

	public Action m_onApplyClicked = null;
	/// <summary>
	/// Receives the parsed row index, the window's header icon transform and the transform of the
	/// list's draggable camera.
	/// </summary>
	public Action<int, Transform, Transform> m_onIcoClicked = null;
	/// <summary>
	/// Receives the row index parsed from the clicked row's "alloc_" name.
	/// </summary>
	public Action<int> m_onAllocClicked = null;

	#endregion

	private ResourceSys m_ressys = null;		//资源管理模块
	
	public override void InitWindow(bool open = true, int state = 0)
	{

		InitCamera(open, true);
		base.InitWindow(open, state);

		if (open)
		{
			// The scroll view is built only on the first open. Later opens reuse it.
			InitScrollView();
		}
	}

	protected override void ClearMemory()
	{
		base.ClearMemory();

		if (m_bootyApplyScrollView != null)
		{
			// Tears down the list instances first. Then the template reference is dropped and its
			// cached instance is removed by name.
			m_bootyApplyScrollView.ClearAndDestoryFromMemory();
		}
		m_bootyApplyScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_bootyApplyScrollViewItemName);
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
		InitResourceSys();
	}

	#region 个体化

	private void SetUIElement()
	{
		// The header labels sit under animation_ui_root/note/label: label1's value is the
		// remaining count, label3's value is the rank, and label2 itself holds the countdown text.
		Transform bottom = GetTrans(GetTrans("animation_ui_root"), "note");
		Transform pass = GetTrans(bottom, "label");

		m_restNum = GetTrans(GetTrans(pass, "label1"), "value");
		m_rankNum = GetTrans(GetTrans(pass, "label3"), "value");
		m_time = GetTrans(pass, "label2");

		m_quality = GetTrans(bottom, "quality");
		m_ico = GetTrans(bottom, "ico");

		m_applyBtn = GetTrans("btnApply");
		m_applyedBtn = GetTrans("btnApply1");

		//!< 预加载申请列表滚动视图Item
		this.m_bootyApplyScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_bootyApplyScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
		//!< 初始化申请列表滚动视图
		this.m_bootyApplyScrollViewCSList = new List <CScrollConstruct> ();
		// One construct wraps the preloaded row template at the fixed row size. InitScrollView
		// passes this list to the scroll view.
		this.m_bootyApplyScrollViewCSList.Add(new CScrollConstruct(m_bootyApplyScrollViewItem, m_bootyApplyScrollViewScale, 1));
		m_bootyApplyScrollViewRootNode = GetTrans("scroll_view_root");
	}



	#endregion

	/**
	 * 初始化资源管理模块
	 */
	private void InitResourceSys()
	{
		m_ressys = GameRoot.GetGameSystem<ResourceSys>();
	}

	private void InitScrollView()
	{
		if (NullUtil.IsNull(this.m_bootyApplyScrollView))
		{
			m_bootyApplyScrollView = new TortaDorScollView(this.m_bootyApplyScrollViewRootNode, this.m_bootyApplyScrollViewCSList, ScrollViewDirection.SVD_Vertical, null, true);
		}
	}


	public void RefreshBootyApplyWindow(ZlpInfo booty)
	{
		// The bracketed hex prefix is a colour code in the label's markup.
		SetLabel(m_restNum, "[48b4f2]" + booty.num);

		// A result greater than zero means the player has applied. The rank label is then shown,
		// and the apply button is swapped for the applied one.
		if (GuildSys.Instance.IsSelfAppliedBooty(booty) > 0)// 申请
		{
			SetActive(m_rankNum, true);		
			// The rank is looked up by item id and the player's role id, then shown as a Chinese
			// numeral inside the ET_PVPIntroduce2 text.
			int rank = GuildSys.Instance.GetBootyRank(booty.itemid, (int)CAccMgr.Instance.RID);
            SetLabel(m_rankNum, "[48b4f2]" + TextData.GetText(EnumText.ET_PVPIntroduce2, TortaDorTools.GetChineseNumeric(rank)));

			SetActive(m_applyBtn, false);
			SetActive(m_applyedBtn, true);
		}
		else
		{
			SetActive(m_rankNum, false);

			SetActive(m_applyBtn, true);
			SetActive(m_applyedBtn, false);		
		}

		int ItemID = booty.itemid;
		// The icon and quality come from the item table entry keyed by booty.itemid.
		ResItem resItem = m_ressys.GetEntry<ResItemsList>(ItemID) as ResItem;

		LoadIcon(m_ico, resItem.icon);
		SetQulity(m_quality, resItem.quality);

		//!< 刷新列表
		RefreshBootyApplyScorllView(booty);
	}

	private void RefreshBootyApplyScorllView(ZlpInfo booty)
	{
		//!< 为申请列表滚动视图Item赋值数据
		int TbCount = booty.reqRole.Count;
		List<CScrollGet> SCrollGet = new List<CScrollGet>();							
		// One CScrollGet covers indices 0 to reqRole.Count-1. Each visible row calls
		// RefreshBootyApplyItem with the same booty.
		SCrollGet.Add(new CScrollGet(0, TbCount, 
										delegate(Transform trans, int transIndex)
										{ RefreshBootyApplyItem(trans, transIndex, booty); 	
										}));

		//!< 重新初始化申请列表滚动视图
		m_bootyApplyScrollView.GetScrollView(SCrollGet, false);
		// Resets the list camera after the rows are rebuilt.
		m_bootyApplyScrollView.ResetCameraPos();
	}

	private void RefreshBootyApplyItem(Transform trans, int transIndex, ZlpInfo booty)
	{
		// OnItemClicked parses this name with Substring(6). For example, "alloc_12" gives 12.
		trans.name = "alloc_" + transIndex;

		Transform rank = GetTrans(trans, "rankLabel");
		Transform name = GetTrans(trans, "nameLabel");
		Transform level = GetTrans(trans, "levelLabel");
		Transform vip = GetTrans(trans, "vip");
		Transform vip_bg = GetTrans(vip, "bg");
		Transform vip_num = GetTrans(vip, "num");
		Transform bg_black = GetTrans(trans, "bgBlack");

		// Even-indexed rows turn on the dark background for striping.
		if (transIndex % 2 == 0) 
		{
			SetActive(bg_black, true);
		}

		// Each reqRole entry is cast to int and used as the guild member uid.
		int uid = (int)booty.reqRole[transIndex];
		GuildMember member = GuildSys.Instance.GetGuildMember(uid);

		// A member who has left the guild gets a row with blank labels and no assign button or VIP.
		if (NullUtil.IsNull(member))
		{
			SetLabel(rank, transIndex + 1);
			SetLabel(level, "");
			SetLabel(name, "");
			SetActive(GetTrans(trans, "btnAlloc"), false);
			SetActive(vip, false);
			return;
		}

		// Ranks are 1-based, so index 0 shows 1.
		SetLabel(rank, transIndex + 1);
		SetLabel(level, "Lv." + member.level);
		SetLabel(name, member.name);

		Transform applyBtn = GetTrans(trans, "btnAlloc");
		
		// The assign button shows only if the player's guild title allows Assign and at least one
		// item remains.
		SetActive(applyBtn, GuildSys.Instance.CheckSelfTitleWithOperation(GuildOperatorType.Assign) && booty.num > 0);
		
		int vip_level = member.vip;
		// A positive VIP level shows the badge, with its background sprite taken from the VIP
		// table. Otherwise the badge is hidden.
		if(vip_level > 0)
		{
			SetActive(vip, true);
			VIP resVip = ResourceSys.Instance.GetEntry<ResVIPList>(vip_level) as VIP;

			SetSprite(vip_bg, resVip.vipBGicon);
			SetLabel(vip_num, "V" + vip_level);

		}
		else 
		{
			SetActive(vip, false);
		}
	}

	#region func

	protected override void HandleWidgetClick(GameObject gb)
	{	
		if (!CheckBtnCanClick(gb)) return;
		//
		base.HandleWidgetClick(gb);
		//
		if (gb == null) return;

		string name = gb.name;

		switch (name)
		{
			case "btnApply":
			{										
				this.OnApplyClicked();	
			}
				break;
			case "close":
			case "bg_blk":
			{						
				this.InitWindow(false);
			}
				break;
			default:
			{
				// Every other name goes here. OnItemClicked acts only when the parent's name
				// yields a number.
				this.OnItemClicked(gb.transform);
			}
				break;
		}
	}

	/// <summary>
	/// 头像点击事件
	/// 列表Item事件是否按不同的物体划分
	/// </summary>
	/// <param name="trans">Trans.</param>
	private void OnItemClicked(Transform trans)
	{
		// The clicked widget's parent is taken as the row. Names shorter than 7 characters cannot
		// hold "alloc_" plus a digit, so they are rejected.
		Transform scrollItem = trans.parent;
		if (NullUtil.IsNull(scrollItem))
		{
			return;
		}

		if (scrollItem.name.Length < 7 )
		{
			return;
		}

		int index = 0;
		if (Int32.TryParse(scrollItem.name.Substring(6), out index))
		{

			//!< alloc
			if(trans.name.Equals("btnAlloc") && !NullUtil.IsNull(this.m_onAllocClicked))
			{
				m_onAllocClicked (index);
			}

			// This is the window's header icon, not the row's icon.
			Transform ico = GetTrans("ico");
			if(!NullUtil.IsNull(this.m_onIcoClicked) && trans.name.Equals("ico"))
				m_onIcoClicked(index, ico, this.m_bootyApplyScrollView.getDraggableCamera().transform);
		}
	}

	private void OnApplyClicked()
	{
		if(!NullUtil.IsNull(this.m_onApplyClicked))
			m_onApplyClicked();
	}

	/// <summary>
	/// m_onIcoClicked is left as it is.
	/// </summary>
	public void ClearDelegate()
	{
		this.m_onAllocClicked = null;
		this.m_onApplyClicked = null;
	}

	#endregion

	#region pubic Func
	/// <summary>
	/// time is split into minutes and seconds. For example, 125 gives m=2 and s=5, which shows
	/// "02:05".
	/// </summary>
	public void SetAllocTime(int time)
	{
		int  m = time / 60;
		int  s = time % 60;

		string timeText = string.Format("{0:00}:{1:00}",m, s);
		SetLabel(m_time, "[19d42b]" + TextData.GetText(EnumText.ET_Guild419, timeText));
	}
    #endregion 
}
