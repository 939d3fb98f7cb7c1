/*
 * Drives a guild list window: it builds a vertical scroll view with two row templates, one for
 * guild rows and one for a trailing loading row, fills each visible guild row from a GuildListItem
 * and its level table entry, and turns clicks into calls on public Action fields set by another
 * object. CreateWindow loads the row templates through SetUIElement. The first InitWindow(true)
 * creates the scroll view, and RefreshWindow needs it to exist. Each guild row is named "guild_"
 * plus its id by RefreshGuildsItem, and OnItemClicked parses that name back to find which guild a
 * row button belongs to.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

using zenrelin;
using tortador;

// 公会首页
public class HandleGuildMainWindow : WindowRoot
{
    /// <summary>
    /// These callbacks are optional: each click handler checks its field for null first, so an
    /// unassigned callback makes the click do nothing.
    /// </summary>
    public System.Action m_onCreateClicked = null;// 创建
    public System.Action m_onOneKeyJoinClicked = null;// 一键加入
    public System.Action<string> m_onSearchClicked = null;// 搜索
    public System.Action<int> m_onApplyClicked = null;//申请
    public System.Action<int> m_onViewClicked = null;//查看
    /// <summary>
    /// Receives the guild id, the clicked icon's "vip" child and the transform of the scroll view's
    /// draggable camera.
    /// </summary>
    public System.Action<int, Transform, Transform> m_onHeadClicked = null;// 点击头像
    public System.Action m_onLoadBtnClicked = null;// 刷新点击
    public System.Action<string> m_onInputStrChanged = null;// 搜索框输入变化

    private Transform m_title;// 标题

    // 搜索框
    private Transform m_search;

    private Transform m_contentTitle;
    private Transform m_contentHero;
    private Transform m_contentNum;
    private Transform m_contentID;

    private Transform m_other;

    private TortadorMultiplyLimitScrollView m_guildsScrollView = null;
    private Transform m_guildsScrollViewRootNode = null;
    private GameObject m_guildsScrollViewItem = null;// 滑动条列表项
    private GameObject m_guildsScrollViewLoadItem = null;// 滑动条列表项
    private List<CScrollConstruct> m_guildsScrollViewCSCList = null;
    /// <summary>
    /// Row sizes passed to CScrollConstruct: 60 on the second axis for guild rows and 67 for the
    /// loading row below.
    /// </summary>
    private Vector2 m_guildsScrollViewScale = new Vector2(0f, 60f);
    private Vector2 m_guildsScrollViewLoadScale = new Vector2(0f, 67f);
    /// <summary>
    /// These names are used both to load the templates in SetUIElement and to remove them in
    /// ClearMemory, so the two calls stay paired.
    /// </summary>
    private string m_guildsScrollViewItemName = "guildItem";
    private string m_guildsScrollViewLoadItemName = "guildLoadItem";

    // 初始化
    private ResourceSys m_ressys = null;// 资源管理器

    // 公会列表
    private List<GuildListItem> m_guilds = new List<GuildListItem>();
    // 列表是否加载过了
    private bool m_isRefreshed = false;

    /// <summary>
    /// Opening creates the scroll view if needed and clears m_isRefreshed, so the next
    /// RefreshWindow passes true to InitVisibleView, as a search does.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // 判断摄像机状态
        InitCamera(open, true);

        base.InitWindow(open, state);

        if (open)
        {
            this.InitScrollView();

            this.m_isRefreshed = false;
        }

    }

    /// <summary>
    /// Clears the scroll view's contents and removes both row template instances under the same
    /// names SetUIElement loaded them with.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();

        if (this.m_guildsScrollView != null)
        {
            this.m_guildsScrollView.ClearAndDestoryFromMemory();
        }

        this.m_guildsScrollViewItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, this.m_guildsScrollViewItemName);

        this.m_guildsScrollViewLoadItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, this.m_guildsScrollViewLoadItemName);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();

        // 初始化资源管理类
        InitResourceSys();

        // 注册回调函数
        TortaDorWindowMgr.Instance.AddOpenWinFunction(
            TortaDorWindowEnum.guild_main_ui_window,
            null,
            delegate
            {
                // The registered open function reopens this window through GuildSys with both
                // flags true.
                GuildSys.Instance.ShowMainGuildWindow(true, true);
            });
    }

    private void SetUIElement()
    {
        // 标题
        m_title = GetTrans(GetTrans("title"), "title");

        // 搜索框
        m_search = GetTrans(GetTrans("search"), "input");
        // Every text change in the search input runs OnInputChanged, which passes the current text
        // to m_onInputStrChanged.
        m_search.GetComponent<UIInput>().onChange.Add(new EventDelegate(OnInputChanged));

        // 顶端标题
        this.m_contentTitle = this.GetTrans(this.GetTrans("content"), "label_title");
        this.m_contentHero = this.GetTrans(this.GetTrans("content"), "label_hero");
        this.m_contentNum = this.GetTrans(this.GetTrans("content"), "label_num");
        this.m_contentID = this.GetTrans(this.GetTrans("content"), "label_ID");

        // 其他控件
        this.m_other = this.GetTrans("other");

        // Both templates are loaded with RST_Never storage, and ClearMemory removes them by name.
        this.m_guildsScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, this.m_guildsScrollViewItemName, RessStorgeType.RST_Never) as GameObject;

        this.m_guildsScrollViewLoadItem = ResourceMgr.InitAsset(RessType.RT_UIItem, this.m_guildsScrollViewLoadItemName, RessStorgeType.RST_Never) as GameObject;

        // 滑动视窗
        m_guildsScrollViewCSCList = new List<CScrollConstruct>();

        // 初始化下CScrollConstruct
        CScrollConstruct cscGuilds = new CScrollConstruct(this.m_guildsScrollViewItem, this.m_guildsScrollViewScale, 1, ScrollItemShow);
        // 放到容器里面来
        this.m_guildsScrollViewCSCList.Add(cscGuilds);

        // 加载その他
        CScrollConstruct cscGuildsLoad = new CScrollConstruct(this.m_guildsScrollViewLoadItem, this.m_guildsScrollViewLoadScale, 1);
        // 放到容器里面来
        this.m_guildsScrollViewCSCList.Add(cscGuildsLoad);

        this.m_guildsScrollViewRootNode = this.GetTrans("scroll_view_root");
    }

    private void InitResourceSys()
    {
        this.m_ressys = GameRoot.GetGameSystem<ResourceSys>();
    }

    /// <summary>
    /// Builds the scroll view only once. The order of m_guildsScrollViewCSCList matters: the guild
    /// construct is added first and carries the ScrollItemShow fill callback, and the loading
    /// construct is added second, matching the CScrollGet(0) and CScrollGet(1) tags used in
    /// RefreshGuildsScrollView.
    /// </summary>
    private void InitScrollView()
    {
        if (null == this.m_guildsScrollView)
        {
            // 实例化一个
            this.m_guildsScrollView = new TortadorMultiplyLimitScrollView(GetTrans("scroll_view_root"),
                this.m_guildsScrollViewCSCList, ScrollViewDirection.SVD_Vertical, 2, GetTrans("scroll_bar"));

            this.m_guildsScrollView.m_noClickWhileDrag = false;
            this.m_guildsScrollView.m_hasShowd = false;

        }
    }

    // 显示或隐藏其他控件
    public void ShowOther(bool show)
    {
        this.SetActive(this.m_other, show);
    }

    // 刷新界面
    public void RefreshWindow(List<GuildListItem> guilds, bool isSearch = false, bool isAll = false)
    {
        RefreshGuildsScrollView(guilds, isSearch, isAll);
    }

    // 帮派列表滑动条
    private void RefreshGuildsScrollView(List<GuildListItem> guilds, bool isSearch = false, bool isAll = false)
    {
        int oldcount = guilds.Count;
        List<CScrollGet> guildsCSGList = new List<CScrollGet>();
        // The caller's list is kept as it is, and ScrollItemShow later indexes into it by row
        // position, so it must still hold every guild the tags describe.
        this.m_guilds = guilds;

        // 打上列表的标记
        for (int i = 0; i < this.m_guilds.Count; i++)
        {
            guildsCSGList.Add(new CScrollGet(0));
        }

        // 说明列表中未加载完毕
        if (!isAll)
        {
            // A loading row is appended only when the list is incomplete, holds fewer than 50
            // guilds and did not come from a search. For example, 20 guilds with isAll and
            // isSearch false give 21 tags, while 50 guilds or a search result give exactly one tag
            // per guild.
            if (oldcount < 50 && !isSearch)// 不是由查询发起的
            {
                // 打上加载中的标记
                guildsCSGList.Add(new CScrollGet(1));
            }
        }

        this.m_guildsScrollView.m_needClearName = true;
        // 初始化视图
        this.m_guildsScrollView.InitVisibleView(guildsCSGList, !this.m_isRefreshed || isSearch);
        // m_isRefreshed stays true until the window is opened again, so later non-search refreshes
        // pass false to InitVisibleView.
        m_isRefreshed = true;
    }

    // 滑动视窗的加载
    private void ScrollItemShow(Transform trans, int key_index, int transIndex)
    {
        // transIndex is used directly as the index into m_guilds. The loading construct was built
        // without a fill callback, so only guild rows reach this method.
        RefreshGuildsItem(trans, transIndex, this.m_guilds[transIndex]);
    }

    private void RefreshGuildsItem(Transform trans, int transIndex, GuildListItem data)
    {
        if (null != data)
        {
            // The name carries the guild id, so OnItemClicked can recover the id from a button's
            // parent.
            trans.name = "guild_" + data.id;
            Transform tran_name = GetTrans(trans, "name");

            Transform tran_grade = GetTrans(trans, "grade");
            Transform tran_num = GetTrans(trans, "num");
            Transform tran_id = GetTrans(trans, "id");

            Transform tran_hero = GetTrans(trans, "hero_label");
            Transform tran_gender = GetTrans(tran_hero, "gender");// 性别

            Transform tran_bg2 = GetTrans(trans, "bg2");

            Transform tran_vipRoot = GetTrans(trans, "VIPRoot");// VIP

            // 读表
            IExtensible entry1 = this.m_ressys.GetEntry<ResGuildList>(data.level);// 公会等级
            // Without a table entry for the guild's level, only the row name is updated and its
            // labels are left unchanged.
            if (NullUtil.IsNull(entry1))
            {
                return;
            }
            ResGuild resGuild1 = entry1 as ResGuild;

            // 名称
            this.SetLabel(tran_name, data.name);
            // 会长
            this.SetLabel(tran_hero, data.leader_name);

            // 等级
            this.SetLabel(tran_grade, data.level);
            // 人数
            this.SetLabel(tran_num, data.member_num + "/" + resGuild1.memberNum);

            // IDs
            this.SetLabel(tran_id, string.Format("{0:000000}", data.id));

            // 背景
            this.SetActive(tran_bg2, transIndex % 2 == 0);
            // 性别
            this.SetActive(tran_gender, false);
            this.SetActive(tran_gender, true);

            // The gender mark comes from the leader's avatar entry: sex 1 shows a blue ♂, any
            // other value shows a red ♀, and a missing entry leaves the label text as it was.
            ResAvatar avatarInfo = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(data.leader_avatar);
            if (avatarInfo != null)
            {
                if (avatarInfo.sex == 1)
                {
                    SetLabel(tran_gender, "[26d4df]♂");
                }
                else
                {
                    SetLabel(tran_gender, "[f51414]♀");
                }
            }
            // Vip
            this.SetVipTrans(tran_vipRoot, data.leader_vip, true);

        }
    }

    /// <summary>
    /// Named buttons are dispatched by GameObject name. Any other clicked object is treated as a
    /// possible row button and resolved by OnItemClicked.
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
            case "createBtn":
                OnCreateClicked();
                break;
            case "addallBtn":
                OnOneKeyJoinClicked();
                break;
            case "searchBtn":
                OnSearchClicked();
                break;

            // 刷新
            case "LoadBtn":
                OnLoadBtnClicked();
                break;

            //关闭
            case "closebtn":
            // Both the close button and the title close the window.
            case "btn_title":
                this.InitWindow(false, 0);
                break;

            default:
                OnItemClicked(gb.transform);
                break;
        }
    }

    private void OnCreateClicked()
    {
        if (!NullUtil.IsNull(m_onCreateClicked))
        {
            m_onCreateClicked();
        }

    }

    private void OnOneKeyJoinClicked()
    {
        if (!NullUtil.IsNull(m_onOneKeyJoinClicked))
        {
            m_onOneKeyJoinClicked();
        }
    }

    private void OnSearchClicked()
    {
        if (!NullUtil.IsNull(m_onSearchClicked))
        {
            UIInput uiInput = m_search.GetComponent<UIInput>();
            m_onSearchClicked(uiInput.value);
        }
    }

    private void OnLoadBtnClicked()
    {
        if (!NullUtil.IsNull(m_onLoadBtnClicked))
        {
            m_onLoadBtnClicked();
        }
    }

    /// <summary>
    /// Recovers the guild id from the parent's name after its 6-character prefix; for example,
    /// parent "guild_42" gives 42. Names that are too short, or whose tail is not an integer, are
    /// ignored. The clicked object's own name then picks apply, view or head.
    /// </summary>
    private void OnItemClicked(Transform trans)
    {
        // 参数为名称
        Transform pTrans = trans.parent;
        if (NullUtil.IsNull(pTrans))
        {
            return;
        }

        // 名称需长于前缀 "guild_"
        if (pTrans.name.Length <= 6)
        {
            return;
        }

        // 是否为列表按钮
        string strID = pTrans.name.Substring(6);
        int id = 0;
        if (int.TryParse(strID, out id))
        {
            // 申请
            if (trans.name.Equals("btn_apply"))
            {
                if (!NullUtil.IsNull(this.m_onApplyClicked))
                {
                    this.m_onApplyClicked(id);
                }
            }
            // 查看
            else if (trans.name.Equals("btn_view"))
            {
                if (!NullUtil.IsNull(this.m_onViewClicked))
                {
                    this.m_onViewClicked(id);
                }
            }
            // 头像
            else if (trans.name.Equals("ico"))
            {
                if (!NullUtil.IsNull(this.m_onHeadClicked))
                {
                    Transform vipTran = this.GetTrans(trans, "vip");
                    // For a head click, the icon's vip child and the scroll view's drag camera
                    // transform are passed along with the id.
                    this.m_onHeadClicked(id, vipTran, m_guildsScrollView.getDraggableCamera().transform);
                }
            }
        }
    }

    private void OnInputChanged()
    {
        if (!NullUtil.IsNull(m_onInputStrChanged))
        {
            UIInput uiInput = m_search.GetComponent<UIInput>();
            m_onInputStrChanged(uiInput.value);
        }
    }

    /// <summary>
    /// Resets these four callbacks to null; the apply, view, head and load callbacks keep their
    /// values.
    /// </summary>
    public void ClearDelegate()
    {
        m_onCreateClicked = null;
        m_onOneKeyJoinClicked = null;
        m_onSearchClicked = null;
        m_onInputStrChanged = null;
    }

	/// <summary>
	/// The scroll view is created with new rather than attached to this object, so its per-frame
	/// update is driven from here once it exists.
	/// </summary>
	void LateUpdate()
	{
		if(null != this.m_guildsScrollView)
		{
			this.m_guildsScrollView.LateUpdate();
		}
	}
}
