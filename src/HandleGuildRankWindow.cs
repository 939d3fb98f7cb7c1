/*
 * Shows a guild ranking in a vertical scroll view whose rows come from a UI item prefab loaded by
 * name, and turns clicks on a row's view button or head icon into callbacks. CreateWindow
 * registers a delegate with the window manager for this window that calls
 * GuildSys.Instance.ViewRank; the guild list is then passed in through RefreshRankWindow, which
 * binds each row to guilds[index]. Each row is named "rank_" plus its guild id, and OnItemClicked
 * parses that number back out of the name and passes it to the callbacks. ClearMemory destroys the
 * scroll view and releases the prefab instance.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class HandleGuildRankWindow : WindowRoot{

    #region UI Objects

    private TortaDorScollView m_rankScrollView;
    private string m_rankScrollViewItemName = "guildRankItem";
    private Transform m_rankScrollViewRootNode;
    private GameObject m_rankScrollViewItem;
    private List<CScrollConstruct> m_rankScrollViewCSCList;
    /// <summary>
    /// Size given to the only CScrollConstruct, which describes the rank row template.
    /// </summary>
    private Vector2 m_rankScrollViewScale= new Vector2(948, 0);
    private Vector2 m_guildsScrollViewLoadScale = new Vector2(948, 4);
    private ResourceSys m_ressys;
	#endregion
	#region Delegate
	public System.Action<int> m_onViewClicked;
	public System.Action<int,Transform, Transform> m_onHeadClicked;
	#endregion
    /// <summary>
    /// Reset to false on every opening, so the first RefreshRankScrollView after opening passes
    /// true to GetScrollView and later refreshes pass false.
    /// </summary>
    private bool m_isRefreshed = false;
	#region implemented abstract members of WindowRoot
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
            InitScrollView();
            m_isRefreshed = false;
		}
	}
	protected override void ClearMemory()
	{
        base.ClearMemory();
        if (m_rankScrollView != null)
        {
            m_rankScrollView.ClearAndDestoryFromMemory();
        }
        m_rankScrollViewItem = null;
        // Releases the UI item asset that SetUIElement loaded by the same name.
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_rankScrollViewItemName);

	}
	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
        InitResourceSys();
		
		// Registers a delegate for this window with the window manager that asks GuildSys to view
		// the rank; the resulting list is expected to come back through RefreshRankWindow.
		TortaDorWindowMgr.Instance.AddOpenWinFunction(TortaDorWindowEnum.guild_rank_ui_window, null, delegate ()
		{
			GuildSys.Instance.ViewRank();
		});
	}
	#endregion
	//设置UI控件对象
	void SetUIElement()
	{
        m_rankScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_rankScrollViewItemName) as GameObject;

        m_rankScrollViewCSCList = new List<CScrollConstruct>();
        CScrollConstruct s1 = new CScrollConstruct(m_rankScrollViewItem, m_rankScrollViewScale, 1);
        m_rankScrollViewCSCList.Add(s1);

        m_rankScrollViewRootNode = GetTrans("rank_scroll_view_root");
	}

    void InitResourceSys()
    {
        m_ressys = GameRoot.GetGameSystem<ResourceSys>();
    }
    void InitScrollView()
    {
        // The scroll view is built once and reused on later openings; it needs
        // m_rankScrollViewRootNode and the construct list from SetUIElement.
        if (NullUtil.IsNull(m_rankScrollView))
        {
            m_rankScrollView = new TortaDorScollView(m_rankScrollViewRootNode, m_rankScrollViewCSCList, ScrollViewDirection.SVD_Vertical);
        }

    
    }


    public void RefreshRankWindow(List<GuildListItem> guilds)
    {
        RefreshRankScrollView(guilds);

    }
	
    void RefreshRankScrollView(List<GuildListItem> guilds)
    {
		m_rankScrollView.ResetCameraPos();
        // The guilds list must not be null; its count sets how many rows the scroll view creates.
        int dataItemCount = guilds.Count;

        List<CScrollGet> scrollGets = new List<CScrollGet>();
		// One CScrollGet covers indices 0 to count-1, and its callback captures this guilds list,
		// so later scrolling reads from the list passed here.
		scrollGets.Add(new CScrollGet(0, dataItemCount, delegate(Transform trans, int transIndex)
		{
			RefreshRankItem(trans, transIndex, guilds[transIndex]);
		}));
        m_rankScrollView.GetScrollView(scrollGets, !m_isRefreshed);
        m_isRefreshed = true; 
    }
    
    void RefreshRankItem(Transform trans, int transIndex, GuildListItem data)
    {
        // Row name carries the guild id (id 42 gives "rank_42"), which OnItemClicked parses back
        // out.
        trans.name = "rank_" + data.id;

        Transform name = GetTrans(trans, "name");
        Transform lv = GetTrans(trans, "lv");
        Transform num = GetTrans(trans, "num");
        Transform head = GetTrans(GetTrans(trans, "ico"), "head");
        Transform heroName = GetTrans(GetTrans(trans, "ico"), "heroname");
        Transform bg = GetTrans(trans, "bg2");
        Transform rank = GetTrans(trans, "rank");
        Transform vipRoot = GetTrans(trans, "VIPRoot");
		Transform gender = GetTrans(GetTrans(trans, "ico"), "gender");
        

        // Looks up guild config by the guild's level; when no entry exists the method returns, and
        // none of the row's labels are updated.
        ProtoBuf.IExtensible resGuildList = m_ressys.GetEntry<ResGuildList>(data.level);
        if (NullUtil.IsNull(resGuildList))
        {
            return;
        }
        ResGuild resGuild = resGuildList as ResGuild;

        // The displayed rank is the list position plus one, so index 0 shows 1; the list order
        // alone decides the rank.
        SetLabel(rank, transIndex+1);
        SetLabel(name, data.name);
        SetVipTrans(vipRoot, data.leader_vip, true);
        LoadIcon(head, GetHeadByAvatar(data.leader_avatar));

        SetLabel(heroName, data.leader_name);
        SetLabel(lv, data.level);
        // Shows current members against the level's maximum from config, e.g. "12/30".
        SetLabel(num, data.member_num + "/" + resGuild.memberNum);
        SetActive(bg, transIndex % 2 == 0);
		ResAvatar resAvatar = (ResAvatar)m_resourceSys.GetEntry<ResAvatarList>(data.leader_avatar);
		// Gender is set only when an avatar entry exists for the leader's avatar id.
		if(resAvatar != null)
		{
			SetGender(gender,resAvatar.sex);
		}
    }
	#region 输入处理
	
	//响应点击事件
	protected override void HandleWidgetClick(GameObject gb)
	{
		//************和按键相关**************
		if (!CheckBtnCanClick( gb, false ) )
		{
			return;
		}
		base.HandleWidgetClick(gb);
        // The null check comes after CheckBtnCanClick and the base handler have already received
        // gb.
        if (gb == null)
        {
            return;
        }
        string sName = gb.name;

        if (sName == "btn_close" || sName == "bg_blk")
        {
            InitWindow(false, 0);
            return;
        }
		// Every other click is treated as a possible row button click.
		OnItemClicked(gb.transform);

	}

    void OnItemClicked(Transform trans)
    {
		// The clicked widget has to be a direct child of a row named "rank_<id>".
		Transform p = trans.parent;
		if(NullUtil.IsNull(p))
		{
			return;
		}
		// Names of 5 characters or fewer have nothing after the "rank_" prefix; Substring(5) turns
		// "rank_42" into 42, and names that are not numeric are ignored.
		if(p.name.Length <= 5)return;
		int i = 0;
        if(int.TryParse(p.name.Substring(5), out i))
		{
			if(trans.name.Equals("btn_view"))
			{
				if(!NullUtil.IsNull(m_onViewClicked))
				{
					m_onViewClicked(i);
				}
			}
			else if(trans.name.Equals("ico")){
				 if(!NullUtil.IsNull(m_onHeadClicked))
				{
					// Head clicks pass the guild id, the clicked "ico" node's "VIPRoot" child and
					// the scroll view's drag camera transform.
					Transform tVip = GetTrans(trans,"VIPRoot");
					m_onHeadClicked(i,tVip,m_rankScrollView.getDraggableCamera().transform);
				}			
			}
		}
    }
	#endregion

	/// <summary>
	/// Drops both row callbacks so the window stops calling back into its owner.
	/// </summary>
	public void ClearDelegate()
	{
		m_onViewClicked = null;
		m_onHeadClicked = null;

	}
	
}
