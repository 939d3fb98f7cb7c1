/*
 * Shows the rewards of a sweep run as a scrolling list, in one of three layouts: tower, fishing or
 * team dungeon. Callers set the static type, m_CallBack and time_left_saodang before opening the
 * window. Opening builds the list in a fixed order: reset the counters, read the multipliers,
 * register the row templates, build the row sequence, then pick the scroll view. After an optional
 * delay a coroutine fills the rows and plays a step-by-step camera scroll, which a close click can
 * skip. The row callbacks fill in content from shared running counters, and they add up the
 * fishing totals that the final summary row shows.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using zenrelin;
using UnityEngine;

/// <summary>
/// 扫荡数据界面逻辑
/// </summary>
public class HandleSaoDangShowWindow : WindowRoot
{
    #region 界面组件变量
    private Transform txt_title;

    private Transform btn_sure;

    private GameObject m_saoDangResultItem;

    private GameObject m_saoDangCustomItem;

    private GameObject saodang_fish_title_item;

    private GameObject saodang_fish_result_s_item;

    private GameObject saodang_fish_total_item;

    private GameObject fx_saodang_chenggong;

    private GameObject fx_wancheng;

    private Transform fx_trans;
    #endregion

    #region 类型变量
    /// <summary>
    /// Signature of the close callback. Every call in this window passes no arguments, so both
    /// parameters arrive as null.
    /// </summary>
    public delegate void CallBack(object p1 = null, object p2 = null);

    /// <summary>
    /// Shared by all instances because it is static. It runs once when the window closes and is
    /// then cleared. For team dungeons it also fires from a 4-second timer once the rows are shown.
    /// </summary>
    public static CallBack m_CallBack = null;

    public enum WindowType
    {
        TYPE_NONE = 0,
        TYPE_TOWER,
        TYPE_FISH,
        TYPE_TEAMFUBEN,
    };

    /// <summary>
    /// Static layout selector, read when the window opens. It picks the effect, the title texts,
    /// the row templates and which of the three scroll views is used.
    /// </summary>
    public static WindowType type = WindowType.TYPE_NONE;
    #endregion

    #region 初始变量
    /// <summary>
    /// Seconds StartInitScroll waits before building the list. Closing the window resets it to 0,
    /// and a close click during the wait zeroes it and builds the list at once.
    /// </summary>
    public static float time_left_saodang = 0f;

    /// <summary>
    /// The same size is given to every row template. PlayAnimation uses its height (70) plus 3 per
    /// title row when it works out scroll distances.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(0.0f, 70f);

    private Vector2 m_infoScrollViewScale1 = new Vector2(0.0f, 70f);

    /// <summary>
    /// Number of sweep entries. For fishing it is the catch count plus one; for team dungeons it is
    /// the award-list length. It sets how many title/result pairs are built and how many scroll
    /// steps are animated.
    /// </summary>
    private int m_SaoDangTimes = 1;

    private TortaDorScollView m_scrollView;

    private UIDraggableCamera m_draggableCamera;

    /// <summary>
    /// Ordered row sequence handed to the scroll view. Each CScrollGet's first argument indexes
    /// m_cscList: 0 is a title row, and 1 to 3 are the result or total templates of the current
    /// type.
    /// </summary>
    private List<CScrollGet> m_getList = new List<CScrollGet>();

    /// <summary>
    /// Row templates for the current type, in an order that the indexes in m_getList rely on. It is
    /// cleared and refilled on every opening.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    private Transform scroll_trans;

    /// <summary>
    /// Collects the item slots whose BoxColliders are switched on only after the scroll animation
    /// finishes, so tooltips cannot be touched while rows are still moving.
    /// </summary>
    public List<Transform> m_needToolTipTouchTransList = new List<Transform>();
    #endregion

    #region 重要塔数据初始化
    /// <summary>
    /// Running count of title rows filled so far. Row content is chosen from this counter rather
    /// than from the callback's index arguments, so it must start at 0 before the rows are built.
    /// </summary>
    private int showTitleResultIndex = 0;

    /// <summary>
    /// Entry index for result rows. Most result callbacks derive it from showTitleResultIndex - 1,
    /// which ties each result to the title row just above it.
    /// </summary>
    private int showCustomResultIndex = 0;

    /// <summary>
    /// One scroll view is cached per layout (this one for fishing, scrollView_1 for team dungeons,
    /// scrollView_Tower for towers). Each is created on the first use of its type and then reused.
    /// </summary>
    private TortaDorScollView scrollView_0;

    private UIDraggableCamera draggableCamera_0;

    private TortaDorScollView scrollView_1;

    private UIDraggableCamera draggableCamera_1;

    private TortaDorScollView scrollView_Tower;

    private UIDraggableCamera draggableCamera_Tower;

    private List<ResTower> Tower_SaoDang_List = null;
    #endregion

    #region 恶魔岛数据初始化
    /// <summary>
    /// Fish task IDs of the sweep, taken from SceneManager.Instance.FishIDS when the fishing layout
    /// is built.
    /// </summary>
    private List<int> Fish_SaoDang_list = new List<int>();

    /// <summary>
    /// Running base totals that the fishing result rows add to, before the multiplier is applied.
    /// FishTotalResultShow multiplies them by multTime when it shows them.
    /// </summary>
    private int shenwang = 0;

    private int gold = 0;

    private int diamond = 0;

    private int grodID = 1;

    /// <summary>
    /// Bonus fraction of the selected rod (0 for rod 1). It is shown as a whole percentage, so 0.15
    /// becomes 15.
    /// </summary>
    private float rewardGrod = 0f;

    /// <summary>
    /// Read from constants at creation. The fishing title shows it as (int)(perfectFish * 5 * 100)
    /// percent; for example, 0.02 gives 10.
    /// </summary>
    private float perfectFish = 0f;

    private string grodName = "";
    #endregion

    #region 组队copy数据初始化
    /// <summary>
    /// Award table entries for the team dungeon stages, built by GetTeamFuBenAwardList.
    /// </summary>
    private List<ResHuanJingAward> TeamFuben_Sweep_list = new List<ResHuanJingAward>();
    #endregion

    /// <summary>
    /// Activity reward multiplier, read from Lua for fishing and team dungeons. It stays 1 for
    /// towers after ResetData. Values above 1 show an "xN" seal and scale the displayed counts.
    /// </summary>
    private int multTime = 1;

    /// <summary>
    /// Opening runs the type-specific setup. Closing fires the pending callback exactly once and
    /// clears it, then zeroes the delay so the next opening does not inherit it.
    /// </summary>
    public override void InitWindow(bool open=true, int state = 0)
    {
        // The camera is set up before the base class handles the open or close state.
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        } 
        else
        {
            if(m_CallBack != null)
            {
                m_CallBack();
            }
            m_CallBack = null;
            time_left_saodang = 0f;
        }
    }

    /// <summary>
    /// Destroys whichever of the cached scroll views were ever created; the null checks skip the
    /// types that were never opened.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (scrollView_0 != null)
            scrollView_0.ClearAndDestoryFromMemory();
        if (scrollView_1 != null)
            scrollView_1.ClearAndDestoryFromMemory();
        if (scrollView_Tower != null)
            scrollView_Tower.ClearAndDestoryFromMemory();
        if (m_scrollView != null)
            m_scrollView.ClearAndDestoryFromMemory();
    }

    /// <summary>
    /// Runs once when the window is built. Transforms and prefab templates must exist before any
    /// opening uses them.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        InitTransform();
        InitConstant();
        InitVariable();
        AddWindowEvent();
    }

    private void InitTransform()
    {
        txt_title = GetTrans("txt_title");
        UILabel title_color = txt_title.GetComponent<UILabel>();
        title_color.applyGradient = true;
        title_color.gradientTop = new Color(0.89f, 0.95f, 1.0f);
        title_color.gradientBottom = new Color(0.7f, 0.8f, 0.98f);
        btn_sure = GetTrans("btn_sure");

        // Row prefabs and effect prefabs are loaded once here and kept as templates for the scroll
        // rows and for InitResultFx.
        m_saoDangResultItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_title_item1", RessStorgeType.RST_Never);
        m_saoDangCustomItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_custom_item", RessStorgeType.RST_Never);
        saodang_fish_title_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_fish_title_item", RessStorgeType.RST_Never);
        saodang_fish_result_s_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_fish_result_s_item", RessStorgeType.RST_Never);
        saodang_fish_total_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_fish_total_item", RessStorgeType.RST_Never);
        fx_saodang_chenggong = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "fx_saodang_chenggong", RessStorgeType.RST_Never);
        fx_wancheng = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "fx_wancheng", RessStorgeType.RST_Never);
    }

    private void InitConstant()
    {
    }

    private void InitVariable()
    {
        // The constant is read once here, so FishTitleShow can use it on every later opening.
        perfectFish = ConstantsData.GetValue(240014);
    }

    private void AddWindowEvent()
    {
        EventSys _ = EventSys.Instance;
    }

    /// <summary>
    /// Close and background clicks are handled in three phases. Before the list exists they skip
    /// the initial delay. During the scroll animation the first click only asks for an instant
    /// finish and later clicks are ignored. After the animation they close the window.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if(!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string gb_name = gb.name;
        switch (gb_name)
        {
            case "btn_close":
            case "btn_bg":
                if(m_scrollIsInit)
                {
                    // Setting m_isNeedPlayNow makes ScrollActionShow stop waiting between steps
                    // and makes PlayAnimation jump to the end position.
                    if (m_isInSaoDang && !m_isNeedPlayNow)
                    {
                        m_isNeedPlayNow = true;
                    }
                    else if(!m_isInSaoDang)
                    {
                        // The result effect is hidden before closing because it is parented to a
                        // scroll row.
                        SetActive(fx_trans, false);
                        InitWindow(false, 0);
                    }
                }
                else
                {
                    // Zeroing the delay matters for reopenings too, because time_left_saodang is
                    // static.
                    time_left_saodang = 0f;
                    // Stopping by name works because the coroutine was started with its string
                    // name in InitScrollView.
                    StopCoroutine("StartInitScroll");
                    StartInitScrollNormal();
                }
                break;
            // The confirm button is shown only by HandleBtnShow, so this path can only close after
            // the rows are shown.
            case "btn_sure":
                InitWindow(false, 0);
                break;
        }
    }

    /// <summary>
    /// Each step reads the static type once. The list build starts last, after the effect and texts
    /// are in place.
    /// </summary>
    private void InitWindowDetail()
    {
        InitResultFx(type);
        InitTransText(type);
        InitScrollView(type);
    }

    /// <summary>
    /// Tower sweeps use one effect prefab and fishing and team sweeps use another. The effect
    /// starts hidden; a title row callback later moves it under its final row, and HandleBtnShow
    /// reveals it.
    /// </summary>
    private void InitResultFx(WindowType type)
    {
        switch (type)
        {
            case WindowType.TYPE_TOWER:
                fx_trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_saodang_chenggong", RessStorgeType.RST_Never, false, this)).transform;
                break;
            case WindowType.TYPE_FISH:
            case WindowType.TYPE_TEAMFUBEN:
                fx_trans = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_wancheng", RessStorgeType.RST_Never, false, this)).transform;
                break;
            case WindowType.TYPE_NONE:
                break;
        }
        SetActive(fx_trans, false);
    }

    /// <summary>
    /// Sets the header and confirm-button texts. Team dungeons use the selected activity's name
    /// with a color prefix instead of a text-table entry.
    /// </summary>
    private void InitTransText(WindowType type)
    {
        switch (type)
        {
            case WindowType.TYPE_TOWER:
                SetLabel(txt_title, TextData.GetText(170039));
                SetLabel(btn_sure, TextData.GetText(170041));
                break;
            case WindowType.TYPE_FISH:
                SetLabel(txt_title, TextData.GetText(69064));
                SetLabel(btn_sure, TextData.GetText(170041));
                break;
            case WindowType.TYPE_TEAMFUBEN:
                Activity res_activity = (Activity)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResActivityList>(CTeamFuBenSys.Instance.GetSelectActivityID());
                SetLabel(txt_title, "[ffe1ad]" + res_activity.name);
                SetLabel(btn_sure, TextData.GetText(170041));
                break;
        }

    }

    /// <summary>
    /// The window instance is reused, so every counter, total and list that the row callbacks
    /// depend on must go back to its starting value before a new list is built. Otherwise row
    /// content and totals would carry over from the previous opening.
    /// </summary>
    private void ResetData()
    {
        shenwang = 0;
        gold = 0;
        diamond = 0;
        m_totalMoveDis = 0f;
        m_scrollHeight = 0f;
        showTitleResultIndex = 0;
        showCustomResultIndex = 0;
        multTime = 1;
        m_isNeedPlayNow = false;
        m_scrollIsInit = false;
        m_cscList.Clear();
        m_getList.Clear();
        m_needToolTipTouchTransList.Clear();
    }

    /// <summary>
    /// Preparation runs synchronously; only the final list build and animation are deferred to the
    /// coroutine.
    /// </summary>
    private void InitScrollView(WindowType type)
    {
        PrepareInitScroll(type);
        StartCoroutine("StartInitScroll");
    }

    /// <summary>
    /// Order matters here. The old animation is stopped first, then the reset is done.
    /// InitScrollNeed sets m_SaoDangTimes and the data that SetScrollGetList needs. The scroll view
    /// is selected last because a first-time view is created with m_cscList.
    /// </summary>
    private void PrepareInitScroll(WindowType type)
    {
        StopCoroutine("ScrollActionShow");
        ResetData();
        InitOtherData(type);
        InitScrollNeed(type);
        SetScrollGetList(type);
        // The confirm button stays hidden until HandleBtnShow runs at the end of the display.
        SetActive(GetTrans("btn_sure"), false);
        SelectScrollView(type);
    }

    /// <summary>
    /// Waits for the configured delay, then hands the row sequence to the chosen scroll view.
    /// m_scrollIsInit then switches the close button from "skip delay" to "skip/close" behavior.
    /// </summary>
    private IEnumerator StartInitScroll()
    {
        yield return new WaitForSeconds(time_left_saodang);
        m_scrollView.m_needClearName = true;
        m_scrollView.GetScrollView(m_getList);
        m_scrollIsInit = true;
        MoveCameraAnimStart();
    }

    /// <summary>
    /// Same build as StartInitScroll without the wait; used when a click skips the delay.
    /// </summary>
    private void StartInitScrollNormal()
    {
        m_scrollView.m_needClearName = true;
        m_scrollView.GetScrollView(m_getList);
        m_scrollIsInit = true;
        MoveCameraAnimStart();
    }

    /// <summary>
    /// Reads the activity multiplier from Lua and truncates it to an int, so 2.9 becomes 2. For
    /// fishing it also picks the rod bonus and rod name from the selected rod ID 1, 2 or 3; any
    /// other ID leaves the values from an earlier opening.
    /// </summary>
    private void InitOtherData(WindowType type)
    {
        LuaSystemRoot lua_sys = GameRoot.Instance.GetLuaSystem("ActivityData");
        switch (type)
        {
            case WindowType.TYPE_FISH:
                double res_fish = lua_sys.GetLuaDoubleData("GetMultipleByType", new object[] { (int)EnumActivityType.DemonKing });
                multTime = (int)res_fish;
                grodID = SceneManager.Instance.SelectRod;
                if (grodID == 1)
                {
                    rewardGrod = 0f;
                    grodName = (TextData.GetText(69070));
                }
                else if (grodID == 2)
                {
                    rewardGrod = ConstantsData.GetValue(240018);
                    grodName = (TextData.GetText(69068));
                }
                else if (grodID == 3)
                {
                    rewardGrod = ConstantsData.GetValue(240019);
                    grodName = (TextData.GetText(69069));
                }
                break;
            case WindowType.TYPE_TEAMFUBEN:
                double res_teamFuBen = lua_sys.GetLuaDoubleData("GetMultipleByType", new object[] { (int)EnumActivityType.TeamFuben });
                multTime = (int)res_teamFuBen;
                break;

            case WindowType.TYPE_TOWER:
                break;
        }
    }

    /// <summary>
    /// Registers the row templates in the order that m_getList indexes refer to. For fishing: 0
    /// title, 1 plain result, 2 special result, 3 total. For team dungeons: 0 title, 1 rewards.
    /// </summary>
    private void InitScrollNeed(WindowType type)
    {
        switch (type)
        {
            case WindowType.TYPE_FISH:
                CScrollConstruct m_title_CScrollConstruct = new CScrollConstruct(saodang_fish_title_item, m_infoScrollViewScale, 1, FishTitleShow);
                CScrollConstruct m_n_result_CScrollConstruct = new CScrollConstruct(m_saoDangCustomItem, m_infoScrollViewScale, 1, FishNResultShow);
                CScrollConstruct m_s_result_CScrollConstruct = new CScrollConstruct(saodang_fish_result_s_item, m_infoScrollViewScale, 1, FishSResultShow);
                CScrollConstruct m_total_result_CScrollConstruct = new CScrollConstruct(saodang_fish_total_item, m_infoScrollViewScale, 1, FishTotalResultShow);
                m_cscList.Add(m_title_CScrollConstruct);
                m_cscList.Add(m_n_result_CScrollConstruct);
                m_cscList.Add(m_s_result_CScrollConstruct);
                m_cscList.Add(m_total_result_CScrollConstruct);

                Fish_SaoDang_list = SceneManager.Instance.FishIDS;
                // The extra one accounts for the summary step. With 2 catches, m_SaoDangTimes is 3
                // and the scroll animation has three regular steps plus the final one.
                m_SaoDangTimes = Fish_SaoDang_list.Count + 1;
                break;
            case WindowType.TYPE_TEAMFUBEN:
                CScrollConstruct m_teamFuBenSweep_title_CScrollConstruct = new CScrollConstruct(saodang_fish_title_item, m_infoScrollViewScale, 1, TeamFuBenItemShow_result);
                CScrollConstruct m_teamFuBenSweep_custom_CScrollConstruct = new CScrollConstruct(m_saoDangCustomItem, m_infoScrollViewScale, 1, TeamFuBenItemShow_custom);
                m_cscList.Add(m_teamFuBenSweep_title_CScrollConstruct);
                m_cscList.Add(m_teamFuBenSweep_custom_CScrollConstruct);

                // The entry count becomes the step count. When the list is empty, m_SaoDangTimes
                // is 0 and only the effect row is built.
                TeamFuben_Sweep_list = GetTeamFuBenAwardList();
                m_SaoDangTimes = TeamFuben_Sweep_list.Count;
                break;
            case WindowType.TYPE_TOWER:
                break;
        }
    }

    /// <summary>
    /// Shows only the container of the current type and points m_scrollView, m_draggableCamera and
    /// scroll_trans at it, so the rest of the window works on whichever view is active.
    /// </summary>
    private void SelectScrollView(WindowType type)
    {
        switch (type)
        {
            case WindowType.TYPE_TOWER:
                SetActive(GetTrans("scroll_view_Tower"), true);
                SetActive(GetTrans("scroll_view_root"), false);
                SetActive(GetTrans("scroll_view_root_1"), false);
                SetActive(GetTrans("scroll_1_title"), false);
                // A view is created only the first time its type is shown; later openings reuse it
                // with the same templates object.
                if (scrollView_Tower == null)
                {
                    scrollView_Tower = new TortaDorScollView(GetTrans("scroll_view_Tower"), m_cscList);
                    draggableCamera_Tower = scrollView_Tower.getDraggableCamera();
                }
                m_scrollView = scrollView_Tower;
                m_draggableCamera = draggableCamera_Tower;
                scroll_trans = GetTrans(GetTrans("scroll_view_Tower"), "scroll_view_Tower");
                break;
            case WindowType.TYPE_FISH:
                SetActive(GetTrans("scroll_view_Tower"), false);
                SetActive(GetTrans("scroll_view_root"), true);
                SetActive(GetTrans("scroll_view_root_1"), false);
                SetActive(GetTrans("scroll_1_title"), false);
                if (scrollView_0 == null)
                {
                    scrollView_0 = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList);
                    draggableCamera_0 = scrollView_0.getDraggableCamera();
                }
                m_scrollView = scrollView_0;
                m_draggableCamera = draggableCamera_0;
                scroll_trans = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
                break;
            case WindowType.TYPE_TEAMFUBEN:
                SetActive(GetTrans("scroll_view_Tower"), false);
                SetActive(GetTrans("scroll_view_root"), false);
                SetActive(GetTrans("scroll_view_root_1"), true);
                SetActive(GetTrans("scroll_1_title"), true);
                if (scrollView_1 == null)
                {
                    scrollView_1 = new TortaDorScollView(GetTrans("scroll_view_root_1"), m_cscList);
                    draggableCamera_1 = scrollView_1.getDraggableCamera();
                }
                m_scrollView = scrollView_1;
                m_draggableCamera = draggableCamera_1;
                scroll_trans = GetTrans(GetTrans("scroll_view_root_1"), "scroll_view_root_1");

                int pasettofromsever = CTeamFuBenSys.Instance.m_initPassFromSever;
                // The team header fills text 184003 with the skip name, a constant plus the server
                // pass count, and the pass count minus one.
                SetLabel(GetTrans(GetTrans("scroll_1_title"), "txt_title"), TextData.GetText(184003, new string[] { CTeamFuBenSys.Instance.skip_name, ((int)ConstantsData.GetValue(250018) + pasettofromsever).ToString(), (pasettofromsever - 1).ToString() }));
                break;
        }
    }

    /// <summary>
    /// Title rows before the list length show a numbered header. The row at index equal to the
    /// length becomes the holder of the result effect. Any further calls do nothing because of the
    /// outer bound.
    /// </summary>
    private void TowerItemShow_result(Transform trans, int key_index, int index)
    {
        if(showTitleResultIndex < Tower_SaoDang_List.Count + 1)
        {
            if (showTitleResultIndex < Tower_SaoDang_List.Count)
            {
                trans.name = "TowerSaoDang_title" + showTitleResultIndex;
                SetLabel(GetTrans(trans, "txt_title"), TextData.GetText(170038, new string[] { Tower_SaoDang_List[showTitleResultIndex].ID.ToString() }));
                SetActive(GetTrans(trans, "coin_icon"), false);
                SetActive(GetTrans(trans, "VIP_root"), false);
                ResetBGSpriteSizeOriginal(trans, 125f);
            }
            else
            {
                // The last title row's content root is hidden and the effect is placed at its
                // origin at unit scale, on the row's layer so the same camera draws it.
                trans.gameObject.name = "TowerSaoDang_title" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), false);
                fx_trans.parent = trans;
                fx_trans.localScale = Vector3.one;
                fx_trans.localPosition = new Vector3(0f, 0f, 0f);
                WindowRoot.SetLayer(fx_trans.gameObject, trans.gameObject.layer);
            }
            ++showTitleResultIndex;
        }
    }

    /// <summary>
    /// Each call fills the next reward row with only the first reward of its tower entry; slots
    /// drop2 to drop6 are hidden.
    /// </summary>
    private void TowerItemShow_custom(Transform trans, int key_index, int index)
    {
        if (showCustomResultIndex < Tower_SaoDang_List.Count)
        {
            trans.name = "TowerSaoDang_result" + showCustomResultIndex;
            SetActive(GetTrans(trans, "drop1"), true);
            for (int i = 2; i <= 6; i++)
            {
                SetActive(GetTrans(trans, "drop" + i), false);
            }
            ResItem itemInfo = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(Tower_SaoDang_List[showCustomResultIndex].reward[0].id);
            SetSprite(GetTrans(GetTrans(trans, "drop1"), "drop_icon"), itemInfo.icon);
            SetLabel(GetTrans(GetTrans(trans, "drop1"), "txt_num"), Tower_SaoDang_List[showCustomResultIndex].reward[0].number);
            SetItemQulity(GetTrans(GetTrans(trans, "drop1"), "square_quality"), itemInfo);
            InitToolShowItem(GetTrans(trans, "drop1"), itemInfo, false, m_scrollView);
            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop1"));
            ++showCustomResultIndex;
        }
    }

    /// <summary>
    /// Builds one award entry per cleared stage, keyed difficulty*10 + stage index. For example,
    /// difficulty 3 and m_curPass 4 give keys 30, 31 and 32. An m_curPass of 1 or less gives an
    /// empty list.
    /// </summary>
    private List<ResHuanJingAward> GetTeamFuBenAwardList()
    {
        List<ResHuanJingAward> TeamFuben_Sweep_ResList = new List<ResHuanJingAward>();

        int teamFuBenDiff = CTeamFuBenSys.Instance.m_currentDiffcult;

        int teamFuBenPass = CTeamFuBenSys.Instance.m_curPass - 1;

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();

        for (int index = 0; index < teamFuBenPass; index++)
        {
            TeamFuben_Sweep_ResList.Add((ResHuanJingAward)resourceSys.GetEntry<ResHuanJingAwardList>(teamFuBenDiff * 10 + index));
        }
        return TeamFuben_Sweep_ResList;
    }

    /// <summary>
    /// Title rows come in three kinds by counter. Below the catch count each row shows "catch N"
    /// with the bonus text. At the catch count the row shows the summary header. The next row holds
    /// the effect. With 2 catches, title indexes 0 and 1 are catches, 2 is the summary and 3 the
    /// effect, which matches the four title rows in SetFishScrollGetList.
    /// </summary>
    private void FishTitleShow(Transform trans, int key_index, int index)
    {
        if (showTitleResultIndex < Fish_SaoDang_list.Count + 2)
        {
            if (showTitleResultIndex < Fish_SaoDang_list.Count)
            {
                trans.name = "FishSaoDang_title" + showTitleResultIndex;
                SetLabel(GetTrans(trans, "txt_title"), TextData.GetText(69060, new string[] { (showTitleResultIndex + 1).ToString() }));
                SetActive(GetTrans(trans, "FxLabel"), false);
                SetActive(GetTrans(trans, "perfect_sprite"), true);
                SetActive(GetTrans(trans, "plus_label"), true);
                // The bonus text gets the perfect-catch percent, the rod name and the rod bonus
                // percent, each truncated to an int.
                SetLabel(GetTrans(trans, "plus_label"), TextData.GetText(69046, new string[] { ((int)(perfectFish * 5f * 100f)).ToString(), grodName, ((int)(rewardGrod * 100f)).ToString() }));
                ResetBGSpriteSizeOriginal(trans, 125f);
            }
            else if (showTitleResultIndex == Fish_SaoDang_list.Count)
            {
                // The summary title shows the total number of catches.
                trans.name = "FishSaoDang_title" + showTitleResultIndex;
                SetLabel(GetTrans(trans, "txt_title"), TextData.GetText(69062, new string[] { (Fish_SaoDang_list.Count).ToString() }));
                SetActive(GetTrans(trans, "perfect_sprite"), false);
                SetActive(GetTrans(trans, "plus_label"), false);
                SetActive(GetTrans(trans, "FxLabel"), false);
                ResetBGSpriteSizeOriginal(trans, 125f);
            }
            else
            {
                trans.gameObject.name = "FishSaoDang_title" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), false);
                fx_trans.parent = trans;
                fx_trans.localScale = Vector3.one;
                fx_trans.localPosition = new Vector3(0f, 0f, 0f);
                WindowRoot.SetLayer(fx_trans.gameObject, trans.gameObject.layer);
            }
            ++showTitleResultIndex;
        }
    }

    /// <summary>
    /// Fills the result row for catch showTitleResultIndex - 1, which is the catch of the title row
    /// just built. The count shown includes the multiplier, but the gold and diamond totals add
    /// only the base count.
    /// </summary>
    private void FishNResultShow(Transform trans, int key_index, int index)
    {
        showCustomResultIndex = showTitleResultIndex - 1;
        if (showCustomResultIndex < Fish_SaoDang_list.Count + 2)
        {
            trans.name = "FishSaoDang_result" + showCustomResultIndex;
            SetActive(GetTrans(trans, "drop1"), true);
            for (int i = 2; i <= 6; i++)
            {
                SetActive(GetTrans(trans, "drop" + i), false);
            }
            // The seal shows the multiplier only when it is above 1, so a plain run has no badge.
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }

            FishTask fish = (FishTask)ResourceSys.Instance.GetEntry<ResFishTaskList>(Fish_SaoDang_list[showCustomResultIndex]);
            ResItem itemInfo = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(fish.itemid);
            SetSprite(GetTrans(GetTrans(trans, "drop1"), "drop_icon"), itemInfo.icon);
            SetLabel(GetTrans(GetTrans(trans, "drop1"), "txt_num"), fish.item[0].num * multTime);
            SetItemQulity(GetTrans(GetTrans(trans, "drop1"), "square_quality"), itemInfo);
            InitToolShowItem(GetTrans(trans, "drop1"), itemInfo, false, m_scrollView);
            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop1"));

            // Only these two task IDs add to the gold and diamond totals; SetFishScrollGetList
            // sends the same IDs to this row template.
            if (fish.ID == 10011)
            {
                gold += fish.item[0].num;
            }
            if (fish.ID == 10012)
            {
                diamond += fish.item[0].num;
            }
        }
    }

    /// <summary>
    /// Fills the special result row: the caught item with its quality-colored name, and a reward
    /// scaled by 1.35 and rounded down. The shenwang total gets the unmultiplied value; the label
    /// shows it times multTime.
    /// </summary>
    private void FishSResultShow(Transform trans, int key_index, int index)
    {
        showCustomResultIndex = showTitleResultIndex - 1;
        if (showCustomResultIndex < Fish_SaoDang_list.Count + 2)
        {
            trans.name = "FishSaoDang_result" + showCustomResultIndex;
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }
            FishTask fish = (FishTask)ResourceSys.Instance.GetEntry<ResFishTaskList>(Fish_SaoDang_list[showCustomResultIndex]);
            ResItem itemInfo_1 = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(fish.itemid);
            ResItem itemInfo_2 = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(fish.item[0].id);
            SetSprite(GetTrans(GetTrans(trans, "fish"), "icon_monster"), itemInfo_1.icon);
            SetItemQulity(GetTrans(GetTrans(trans, "fish"), "square_quality"), itemInfo_1);
            InitToolShowItem(GetTrans(trans, "fish"), itemInfo_1, false, m_scrollView);
            SetLabel(GetTrans(trans, "name_label"), TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(itemInfo_1.quality), itemInfo_1.name));
            SetSprite(GetTrans(GetTrans(trans, "drop1"), "ico"), itemInfo_2.icon);
            SetItemQulity(GetTrans(GetTrans(trans, "drop1"), "square_quality"), itemInfo_2);
            InitToolShowItem(GetTrans(trans, "drop1"), itemInfo_2, false, m_scrollView);
            // Example: a base count of 10 gives Floor(13.5) = 13; with multTime 2 the label reads
            // 26 and shenwang grows by 13.
            int num_result = (int)System.Math.Floor(fish.item[0].num * 1.35);
            SetLabel(GetTrans(GetTrans(trans, "drop1"), "txt_num"), num_result * multTime);
            shenwang += num_result;
            m_needToolTipTouchTransList.Add(GetTrans(trans, "fish"));
            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop1"));
        }
    }

    /// <summary>
    /// Summary row. Each non-zero total takes the next free drop slot, in the order shenwang, gold,
    /// diamond. With shenwang 0, gold 50 and diamond 5, drop1 shows gold, drop2 shows diamond and
    /// drop3 stays hidden. Each shown value is the total times multTime.
    /// </summary>
    private void FishTotalResultShow(Transform trans, int key_index, int index)
    {
        showCustomResultIndex = showTitleResultIndex - 1;
        if (showCustomResultIndex < Fish_SaoDang_list.Count + 2)
        {
            trans.name = "FishSaoDang_result" + showCustomResultIndex;
            SetLabel(GetTrans(trans, "label"), TextData.GetText(69063));
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }
            // All three slots are hidden first, so slots for zero totals stay hidden.
            for (int i = 1; i < 4; i++)
            {
                SetActive(GetTrans(trans, "drop" + i), false);
            }
            int index_reward = 1;
            if (shenwang != 0)
            {
                SetActive(GetTrans(trans, "drop" + index_reward), true);
                ResItem itemInfo_shenwang = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(100120);
                SetSprite(GetTrans(GetTrans(trans, "drop" + index_reward), "ico"), itemInfo_shenwang.icon);
                SetItemQulity(GetTrans(GetTrans(trans, "drop" + index_reward), "square_quality"), itemInfo_shenwang);
                InitToolShowItem(GetTrans(trans, "drop" + index_reward), itemInfo_shenwang, false, m_scrollView);
                SetLabel(GetTrans(GetTrans(trans, "drop" + index_reward), "txt_num"), shenwang * multTime);
                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + index_reward));
                index_reward++;
            }
            if (gold != 0)
            {
                SetActive(GetTrans(trans, "drop" + index_reward), true);
                ResItem itemInfo_gold = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(100000);
                SetSprite(GetTrans(GetTrans(trans, "drop" + index_reward), "ico"), itemInfo_gold.icon);
                SetItemQulity(GetTrans(GetTrans(trans, "drop" + index_reward), "square_quality"), itemInfo_gold);
                InitToolShowItem(GetTrans(trans, "drop" + index_reward), itemInfo_gold, false, m_scrollView);
                SetLabel(GetTrans(GetTrans(trans, "drop" + index_reward), "txt_num"), gold * multTime);
                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + index_reward));
                index_reward++;
            }
            if (diamond != 0)
            {
                SetActive(GetTrans(trans, "drop" + index_reward), true);
                ResItem itemInfo_diamond = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(100030);
                SetSprite(GetTrans(GetTrans(trans, "drop" + index_reward), "ico"), itemInfo_diamond.icon);
                SetItemQulity(GetTrans(GetTrans(trans, "drop" + index_reward), "square_quality"), itemInfo_diamond);
                InitToolShowItem(GetTrans(trans, "drop" + index_reward), itemInfo_diamond, false, m_scrollView);
                SetLabel(GetTrans(GetTrans(trans, "drop" + index_reward), "txt_num"), diamond * multTime);
                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + index_reward));
                index_reward++;
            }
        }
    }

    /// <summary>
    /// Title rows below the award count show a numbered stage header, plus a reward-times badge
    /// when m_rewardsTimes is not 1. The row at the count index holds the effect. The bound
    /// m_SaoDangTimes + 1 allows exactly one such extra row.
    /// </summary>
    private void TeamFuBenItemShow_result(Transform trans, int key_index, int index)
    {
        // The row template's own effect child is hidden; this layout uses the shared fx_trans
        // instead.
        SetActive(GetTrans(trans, "fx_wancheng"), false);
        if (showTitleResultIndex < m_SaoDangTimes + 1)
        {
            if (showTitleResultIndex < TeamFuben_Sweep_list.Count)
            {
                trans.name = "TeamFuBenSweep_title" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), true);
                SetLabel(GetTrans(trans, "txt_title"), TextData.GetText(170038, new string[] { (showTitleResultIndex + 1).ToString() }));
                SetActive(GetTrans(trans, "plus_label"), false);
                SetActive(GetTrans(trans, "perfect_sprite"), false);
                if (CTeamFuBenSys.Instance.m_rewardsTimes == 1)
                {
                    SetActive(GetTrans(trans, "FxLabel"), false);
                }
                else
                {
                    SetActive(GetTrans(trans, "FxLabel"), true);
                    SetLabel(GetTrans(GetTrans(trans, "FxLabel"), "FxNum"), CTeamFuBenSys.Instance.m_rewardsTimes);
                }
                ResetBGSpriteSizeOriginal(trans, 125f);
            }
            else
            {
                trans.gameObject.name = "TeamFuBenSweep_title" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), false);
                fx_trans.parent = trans;
                fx_trans.localScale = Vector3.one;
                fx_trans.localPosition = new Vector3(0f, 0f, 0f);
                WindowRoot.SetLayer(fx_trans.gameObject, trans.gameObject.layer);
            }
            ++showTitleResultIndex;
        }
    }

    /// <summary>
    /// Fills the rewards of the stage just titled. Each prize with a non-zero ID goes into the slot
    /// matching its position, so a zero-ID prize leaves a hidden gap. Example: num 5,
    /// m_rewardsTimes 2 and multTime 3 show 30.
    /// </summary>
    private void TeamFuBenItemShow_custom(Transform trans, int key_index, int index)
    {
        showCustomResultIndex = showTitleResultIndex - 1;
        if (showCustomResultIndex < m_SaoDangTimes)
        {
            trans.name = "TeamFuBenSweep_result" + showCustomResultIndex;
            if (multTime > 1)
            {
                SetActive(GetTrans(trans, "seal"), true);
                SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
            }
            else
            {
                SetActive(GetTrans(trans, "seal"), false);
            }
            for (int i = 1; i <= 6; i++)
            {
                SetActive(GetTrans(trans, "drop" + i), false);
            }
            for (int index1 = 0; index1 < TeamFuben_Sweep_list[showCustomResultIndex].prizeitem.Count; index1++)
            {
                if (TeamFuben_Sweep_list[showCustomResultIndex].prizeitem[index1].id != 0)
                {
                    SetActive(GetTrans(trans, "drop" + (index1 + 1)), true);
                    ResItem itemInfo = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(TeamFuben_Sweep_list[showCustomResultIndex].prizeitem[index1].id);
                    SetSprite(GetTrans(GetTrans(trans, "drop" + (index1 + 1)), "drop_icon"), itemInfo.icon);
                    SetLabel(GetTrans(GetTrans(trans, "drop" + (index1 + 1)), "txt_num"), TeamFuben_Sweep_list[showCustomResultIndex].prizeitem[index1].num * CTeamFuBenSys.Instance.m_rewardsTimes * multTime);
                    SetItemQulity(GetTrans(GetTrans(trans, "drop" + (index1 + 1)), "square_quality"), itemInfo);
                }
            }
        }
    }

    /// <summary>
    /// Both background sprites are set to the first sprite's current width and the given height, so
    /// rows reused from the scroll view do not keep a size from earlier content.
    /// </summary>
    public void ResetBGSpriteSizeOriginal(Transform trans, float originalHeight)
    {
        UIWidget bg_sprite = GetTrans(trans, "bg_root1").GetComponent<UISprite>();
        UIWidget bg_sprite_1 = GetTrans(trans, "bg_root2").GetComponent<UISprite>();
        int width = (int)bg_sprite.localSize.x;
        int height = (int)originalHeight;
        bg_sprite.SetDimensions(width, height);
        bg_sprite_1.SetDimensions(width, height);
    }

    /// <summary>
    /// Builds the row sequence for the current type; it needs m_SaoDangTimes and the type data set
    /// by InitScrollNeed.
    /// </summary>
    private void SetScrollGetList(WindowType type)
    {
        switch (type)
        {
            case WindowType.TYPE_TOWER:
                SetTowerScrollGetList();
                break;
            case WindowType.TYPE_FISH:
                SetFishScrollGetList();
                break;
            case WindowType.TYPE_TEAMFUBEN:
                SetTeamFuBenScrollGetList();
                break;
        }
    }

    /// <summary>
    /// Adds a title and result pair per entry, then one closing title row that holds the effect.
    /// </summary>
    private void SetTowerScrollGetList()
    {
        for (int index = 0; index < m_SaoDangTimes; index++)
        {
            m_getList.Add(new CScrollGet(0, 1));
            m_getList.Add(new CScrollGet(1, 1));
        }
        m_getList.Add(new CScrollGet(0, 1));
    }

    /// <summary>
    /// For each catch, a title row is followed by a plain result for task IDs 10011 and 10012, or
    /// by a special result otherwise. Then come the summary title, the total row and the effect
    /// title. With 2 catches that is 2*2 + 3 = 7 rows.
    /// </summary>
    private void SetFishScrollGetList()
    {
        for (int index = 0; index < m_SaoDangTimes - 1; index++)
        {
            m_getList.Add(new CScrollGet(0, 1));
            if (Fish_SaoDang_list[index] == 10011 || Fish_SaoDang_list[index] == 10012)
            {
                m_getList.Add(new CScrollGet(1, 1));
            }
            else
            {
                m_getList.Add(new CScrollGet(2, 1));
            }
        }
        // The loop runs m_SaoDangTimes - 1 times because that value already counts the summary
        // step.
        m_getList.Add(new CScrollGet(0, 1));
        m_getList.Add(new CScrollGet(3, 1));
        m_getList.Add(new CScrollGet(0, 1));
    }

    /// <summary>
    /// Adds a title and reward pair per stage, then one closing title row that holds the effect.
    /// </summary>
    private void SetTeamFuBenScrollGetList()
    {
        for (int index = 0; index < m_SaoDangTimes; index++)
        {
            m_getList.Add(new CScrollGet(0, 1));
            m_getList.Add(new CScrollGet(1, 1));
        }
        m_getList.Add(new CScrollGet(0, 1));
    }

    #region 滚动列表动态刷新

    /// <summary>
    /// With more than one step, the camera moves to a starting offset (170 for team dungeons, 310
    /// otherwise) and the scroll animation runs. Otherwise everything is enabled at once without
    /// animation. A single fishing catch still animates because its step count is 2.
    /// </summary>
    private void MoveCameraAnimStart()
    {
        if (m_SaoDangTimes > 1)
        {
            if (type == WindowType.TYPE_TEAMFUBEN)
            {
                m_draggableCamera.transform.localPosition = new Vector3(0f, 170f, 0f);
            }
            else
            {
                m_draggableCamera.transform.localPosition = new Vector3(0f, 310f, 0f);
            }
            StartCoroutine("ScrollActionShow");
        }
        else
        {
            // The non-animated path does the same finishing work as the end of ScrollActionShow:
            // it enables tooltips, plays the completion sound and shows the button.
            for (int index = 0; index < m_needToolTipTouchTransList.Count; index++)
            {
                m_needToolTipTouchTransList[index].GetComponent<BoxCollider>().enabled = true;
            }
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1, null);
            HandleBtnShow();
            if (type == WindowType.TYPE_TEAMFUBEN && m_CallBack != null)
            {
                // For team dungeons the callback and close run automatically after 4 seconds. The
                // inner check means a manual close in the meantime, which has already fired and
                // cleared the callback, stops this from closing again.
                TimerSys.Instance.AddTimerEventByLeftTime(delegate
                {
                    if (m_CallBack != null)
                    {
                        m_CallBack();
                        m_CallBack = null;
                        InitWindow(false, 0);
                    }
                }, 4f);
            }
        }
    }

    /// <summary>
    /// Set once the scroll view has been given its rows; before that, a close click only skips the
    /// delay.
    /// </summary>
    private bool m_scrollIsInit = false;

    /// <summary>
    /// True only while ScrollActionShow runs. It stops close clicks from closing the window
    /// mid-animation.
    /// </summary>
    private bool m_isInSaoDang = false;

    /// <summary>
    /// Skip request. While it is set, the remaining steps run with no waits and the camera moves
    /// once at the end.
    /// </summary>
    private bool m_isNeedPlayNow = false;

    /// <summary>
    /// Distance added up while skipping, so that the final step can jump the camera by the full
    /// amount in one tween.
    /// </summary>
    private float m_totalMoveDis = 0f;

    /// <summary>
    /// Total distance scrolled in this display, added up by PlayAnimation.
    /// </summary>
    private float m_scrollHeight = 0f;

    /// <summary>
    /// Locks input, steps the camera once per sweep entry with 0.75 s pauses, makes a final step
    /// for the closing row, then unlocks input and shows the button. A skip request removes the
    /// pauses but keeps the step order.
    /// </summary>
    private IEnumerator ScrollActionShow()
    {
        m_isInSaoDang = true;
        SetActive(fx_trans, false);
        // Row colliders and the drag surface are disabled so the list cannot be dragged or tapped
        // while the camera is being moved by tweens.
        for (int index = 0; index < scroll_trans.childCount; index++)
        {
            BoxCollider holder = scroll_trans.GetChild(index).GetComponent<BoxCollider>();
            if (holder != null)
            {
                holder.enabled = false;
            }
        }
        GetTrans("DraggableCamera").GetComponent<BoxCollider>().enabled = false;

        yield return new WaitForSeconds(0.5f);

        // Each step's tween lasts 0.3 s, which ends within the 0.75 s pause, so every step starts
        // from a settled camera position.
        for (int index = 0; index < m_SaoDangTimes; index++)
        {
            PlayAnimation(index);
            if (!m_isNeedPlayNow)
            {
                yield return new WaitForSeconds(0.75f);
            }
        }
        // The extra step with index m_SaoDangTimes moves only by one title row, because the list
        // ends with a single title row.
        PlayAnimation(m_SaoDangTimes);
        yield return new WaitForSeconds(0.2f);
        HandleBtnShow();
        for (int index = 0; index < scroll_trans.childCount; index++)
        {
            BoxCollider holder = scroll_trans.GetChild(index).GetComponent<BoxCollider>();
            if (holder != null)
            {
                holder.enabled = true;
            }
        }
        for (int index = 0; index < m_needToolTipTouchTransList.Count; index++)
        {
            m_needToolTipTouchTransList[index].GetComponent<BoxCollider>().enabled = true;
        }
        GetTrans("DraggableCamera").GetComponent<BoxCollider>().enabled = true;
        m_isInSaoDang = false;
        // Team dungeons close themselves 4 seconds after the display ends, firing the callback
        // only if nothing has fired it yet.
        if (type == WindowType.TYPE_TEAMFUBEN && m_CallBack != null)
        {
            TimerSys.Instance.AddTimerEventByLeftTime(delegate
            {
                if (m_CallBack != null)
                {
                    m_CallBack();
                    m_CallBack = null;
                    InitWindow(false, 0);
                }
            }, 4f);
        }
    }

    /// <summary>
    /// Steps below m_SaoDangTimes move the camera down by one title row plus one result row (73 +
    /// 70 = 143). The final step moves it by one title row (73). From 310 with three steps the
    /// camera ends at 310 - 3*143 - 73 = -192.
    /// </summary>
    public void PlayAnimation(int index)
    {
        Vector3 move_dis = Vector3.zero;
        if (index < m_SaoDangTimes)
        {
            move_dis.y += (m_infoScrollViewScale.y + 3f);
            move_dis.y += m_infoScrollViewScale1.y;
            m_scrollHeight += move_dis.y;
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Wear_Equipment_1, null);
        }
        else
        {
            // The final step hides the root of the object found by this name, then scrolls by a
            // title height.
            SetActive(GetTrans(GetTrans("saodang_title_item" + index), "root"), false);
            move_dis.y += (m_infoScrollViewScale.y + 3f);
            m_scrollHeight += move_dis.y;
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1, null);
        }

        float move_dis_y = 0;
        move_dis_y = move_dis.y;
        // The target is taken from the camera's current position, so it is correct only when the
        // previous tween has finished.
        Vector3 aimPos = m_draggableCamera.transform.localPosition - new Vector3(0f, move_dis_y, 0f);
        // In normal mode each step tweens on its own. In skip mode nothing moves until the final
        // step, which tweens the whole sum in 0.1 s. Because no tween has run meanwhile, this
        // reaches the same end position as the normal path.
        if (!m_isNeedPlayNow)
        {
            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.3f, aimPos);
        }
        else
        {
            m_totalMoveDis += move_dis_y;
            if (index >= m_SaoDangTimes)
            {
                Vector3 ins_aimPos = m_draggableCamera.transform.localPosition - new Vector3(0f, m_totalMoveDis, 0f);
                TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.1f, ins_aimPos);
            }
        }
    }

    /// <summary>
    /// Shows the effect and the confirm button together; they stay hidden until this point, from
    /// both the animated and the non-animated path.
    /// </summary>
    private void HandleBtnShow()
    {
        SetActive(fx_trans, true);
        SetActive(GetTrans("btn_sure"), true);
    }

    #endregion
}
