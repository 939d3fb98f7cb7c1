/*
 * Shows a ranked list of guilds and a countdown label, using a response that was stored in the UI
 * temp data pool before the window opens. Opening reads that response and closes the window again
 * if it is missing. Otherwise the guilds are sorted by rank and fed to a virtualized vertical
 * scroll view, whose item callback fills each row from the sorted list by index. CreateWindow has
 * to run first, because SetUIElement supplies the row template and timer prefix that
 * InitScrollView and the per-second refresh read.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class HandleGuildRankForCampaign : WindowRoot
{
    //---------场景对象-------
    TortaDorLimitScrollView m_rankScrollView;
    GameObject m_rankItem;
    /// <summary>
    /// Cell size handed to the scroll view's Init for every rank row.
    /// </summary>
    Vector2 m_rankItemScale = new Vector2(780f, 50f);
    Transform m_timerLabel;
    //----------数据----------
    string m_timerText = "";
    /// <summary>
    /// Row count given to the scroll view; it stays 0 when there is no data, which also makes the
    /// "no_item" node visible.
    /// </summary>
    int m_dataItemCount = 0;

    //战盟数据
    List<GuildFightRankItem> m_guilddata;
    #region implemented abstract members of WindowRoot
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera( open );
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

	protected override void ClearMemory()
	{
		if (m_rankScrollView != null)
		{
			m_rankScrollView.ClearAndDestoryFromMemory();
		}
		m_rankItem = null;
		base.ClearMemory();
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
	}
	#endregion
	
	void InitWindowDetail()
	{
        // The response must be stored under this key before the window opens; a null result means
        // nothing to show, so the window closes itself and skips the scroll view setup.
        SCGuildFightRankInfoRsp rsp = (SCGuildFightRankInfoRsp)UITempDataPool.GetData(EnumUITempData.ETD_KingForGuildRank);
        if (rsp == null)
        {
            InitWindow(false, 0);
            return;
        }
        // Only the reference to the response's list is kept, so the in-place sort below reorders
        // the stored response's list as well.
        m_guilddata = rsp.infos;
		InitScrollView();
	}
	
	/// <summary>
	/// 设置UI控件对象
	/// </summary>
	void SetUIElement()
	{
		m_timerLabel = GetTrans(GetTrans("content"), "label_time");
		m_rankItem = GetTrans("guildMemberItem").gameObject;
		SetActive(m_rankItem, false);
		m_timerText = TextData.GetText(2000314);
	    SetLabel(GetTrans("label_1"), TextData.GetText(2000315));
	}
	
	void InitScrollView(bool resetPos=true)
	{
		// The scroll view component is created and initialized once per window instance; later
		// openings reuse it and only rebind the callback and item count.
		if (m_rankScrollView == null)
		{
			Transform scrollViewRoot = GetTrans("rank_scroll_view_root");
			//创建滚动列表
            m_rankScrollView = scrollViewRoot.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
			m_rankScrollView.Init(scrollViewRoot, m_rankItem, null, null, null, m_rankItemScale,
				new Vector2(1f, 8f), LimitScrollViewDirection.SVD_Vertical);
            GetTrans(scrollViewRoot, "rank_scroll_view_root").transform.localPosition = new Vector3(-6.5f,0,0) ;
		}
		
		//初始化滚动列表
		m_dataItemCount = m_guilddata == null ? 0 : m_guilddata.Count;
        // Sorts ascending by rank so index 0 holds rank 1; for ranks 3 and 1 the comparer returns
        // 2, which puts rank 1 first. Lists with 0 or 1 entries skip the sort.
        if (m_dataItemCount > 1)
        {
            m_guilddata.Sort(delegate(GuildFightRankItem x, GuildFightRankItem y)
            {
                return x.rank - y.rank;
            });
        }


		// The fill callback is registered again on every opening, so rows always read the current
		// m_guilddata.
		m_rankScrollView.SetInitItemCall((Transform trans, int index)=>{
			SetRankItem(trans, index);
		});
		m_rankScrollView.InitItemCount(m_dataItemCount, resetPos);
		SetActive(GetTrans("no_item"), m_dataItemCount == 0);
		
		//更新相关记录
		UIDraggableCamera dragCamBg = m_rankScrollView.getDraggableCamera();
		if (dragCamBg != null)
		{
			// Only when resetPos is true is the drag camera moved to y 116, keeping its x and z;
			// the SpringPosition is disabled either way so it does not keep animating the camera.
			if (resetPos)
				dragCamBg.transform.localPosition = new Vector3(dragCamBg.transform.localPosition.x, 116f, dragCamBg.transform.localPosition.z);
			SpringPosition springPos = dragCamBg.GetComponent<SpringPosition>();
			if (springPos != null)
				springPos.enabled = false;
		}
	}
	
	/// <summary>
	/// Scroll view item callback; index is a position in the sorted m_guilddata, so the list must
	/// still hold at least index+1 entries.
	/// </summary>
	void SetRankItem(Transform trans, int index)
	{
		SetRankItem(trans, index, m_guilddata[index]);
	}
	
	void SetRankItem(Transform trans, int transIndex, GuildFightRankItem data)
	{
		if (data == null || trans == null)
			return;
		
		// Gives each row the name "guild_" plus the guild id, e.g. "guild_42".
		trans.name = "guild_" + data.gid;
		
		SetActive(GetTrans(trans, "LoadBtn"), false);
		SetActive(GetTrans(trans, "information"), true);
		
		Transform guild = GetTrans(trans, "bangpai");
		Transform lv = GetTrans(trans, "lv");
		Transform leader = GetTrans(trans, "name");
		Transform item_bg = GetTrans(trans, "bg1");
		Transform vipRoot = GetTrans(trans, "VIPRoot");
		Transform power = GetTrans(trans, "exp");
		Transform sex = GetTrans(trans, "sex");
        Transform tRank = GetTrans(trans, "rank");
        Transform tIcon = GetTrans(trans, "VIP_ico");
        SetLabel(tRank, data.rank);
	    // Rank 1 shows the "VIP_ico" icon instead of the number label; rank 2 or lower hides the
	    // icon and shows the number.
	    bool hasIcon = data.rank == 1;
        SetActive(tRank, !hasIcon);
	    SetActive(tIcon, hasIcon);
		SetLabel(power, data.fight);//战斗力
		SetLabel(guild, data.name);//战盟名字
		SetLabel(leader, data.leader_name);//战盟长名字
		SetVipTrans(vipRoot, data.leader_vip, true);
		SetLabel(lv, data.level);//战盟等级
		// Only even rows (0, 2, 4 ...) show "bg1", which gives alternating stripes.
		SetActive(item_bg, transIndex % 2 == 0);
		ResAvatar resAvatar = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(data.leader_avatar);
		SetActive(sex,false);
	}
	
	/// <summary>
	/// Turns a row into a loading placeholder by showing "LoadBtn" and hiding "information", which
	/// is the reverse of what SetRankItem sets.
	/// </summary>
	void SetLoadItem(Transform trans)
	{
		if (null == trans)
			return;
		
		trans.name = "loaditem";
		SetActive(GetTrans(trans, "LoadBtn"), true);
		SetActive(GetTrans(trans, "information"), false);
	}
	#region 输入处理
	//响应点击事件
	protected override void HandleWidgetClick(GameObject gb)
	{
		//************和按键相关**************
		if (gb == null || !CheckBtnCanClick( gb, false ) )
		{
			return;
		}
		// Clicks on a null object, or clicks that CheckBtnCanClick rejects, are dropped before the
		// base handler runs.
		base.HandleWidgetClick(gb);
		string strName = gb.name;
		
		// Both the close button and the title close the window; every other widget is ignored.
		if (strName == "btn_close" || strName == "btn_title")
		{
			InitWindow(false, 0);
			return;
		}
	}
    protected override void UpdatePerSecond()
    {
        base.UpdatePerSecond();
        RefreshKingThroneTime();
    }
	#endregion
    /// <summary>
    /// Rebuilds the countdown label from the stored prefix and the remaining time; UpdatePerSecond
    /// calls it once per second.
    /// </summary>
    void RefreshKingThroneTime()
    {
        SetLabel(m_timerLabel, TortaDorString.LinkString(m_timerText, CCountrySys.Instance.GetKingThroneLeftTimeStr(1)));
    }
}
