/*
 * Runs a tabbed daily-activity window with five tabs sharing one button group. Tabs 0–3 list
 * campaign records that DailySys groups under keys 0–3, and tab 4 lists retrievable tasks from
 * TaskYesFindSys, with per-row and bulk retrieve buttons. CreateWindow binds the transforms and
 * row templates once and subscribes a refresh event. Both InitWindow and that event call
 * InitWindowDetail, which reselects the stored tab, rebuilds the visible scroll view, redraws the
 * activity-point boxes and slider, and updates the tab 4 red dot. Clicks are routed by GameObject
 * name, so row and tab names carry ids that the click handlers parse back into numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using System;

/// <summary>
/// 日常界面
/// </summary>
class DailyWindow : WindowRoot
{
    //按钮群组处理类
    private TortaDorButtonGroup m_buttonGroup;
    /// <summary>
    /// Index of the selected tab, 0 to 4, starting at 0. It is not reset when the window closes, so
    /// reopening shows the last tab; RefreshBtnGroup turns it into the name "tab"+index.
    /// </summary>
    private int m_btnChooseIndex;  
    /// <summary>
    /// SetBoxState shows this sprite on a reward box while the total activity points are still
    /// below that box's threshold.
    /// </summary>
    private static string boxSprite_1 = "ico_fuben_treasure3";
    /// <summary>
    /// SetBoxState swaps to this sprite once the total activity points reach or pass the box's
    /// threshold.
    /// </summary>
    private static string boxSprite_2 = "ico_fuben_treasure3_open";
    /// <summary>
    /// Item id passed to TaskSys.GetCanAcceptTaskByItem and looked up in the item table when
    /// campaign 32 is clicked. It is static so the static OnItemClick can read it.
    /// </summary>
    private static int m_killingOrderId = 800001;

    /// <summary>
    /// bg_1 and dailyTitle are shown on tabs 0–3; bg_2 is shown only on tab 4. RefreshScrollView
    /// toggles all of these on every refresh.
    /// </summary>
    Transform bg_1;
    Transform bg_2;
    /// <summary>
    /// Root of the retrieve panel on tab 4. Its children hold the bulk buttons, the total cost, the
    /// empty-list label and the info label.
    /// </summary>
    Transform back;
    Transform dailyTitle;

    //活跃度
    Transform activeCotent;
    /// <summary>
    /// sliderJingyan shows progress between the current page's start and end thresholds, and
    /// labelActivePoint shows the raw total; both are filled by SetActiveCotent.
    /// </summary>
    Transform sliderJingyan;
    Transform labelActivePoint;
    /// <summary>
    /// Its children are the reward boxes for one page. SetActiveCotent maps child i to reward id
    /// i+1+pageConstant*page.
    /// </summary>
    Transform activeBoxs;

    //找回-红点
    Transform findRedPoint;

    //scrollView 0
    Transform m_scrollViewTrans0;
    /// <summary>
    /// Created only when tab 0 is first shown (InitScrollView0), so it stays null until then. Every
    /// method that touches it checks for null first.
    /// </summary>
    TortadorMultiplyLimitScrollView m_scrollView0;
    /// <summary>
    /// Holds the single row template and its fill callback. It is built once in SetUIElement and
    /// handed to the scroll view constructor.
    /// </summary>
    List<CScrollConstruct> m_scrollViewCS0;
    /// <summary>
    /// Passed to CScrollConstruct together with the row template. All five scroll views use the
    /// same value.
    /// </summary>
    Vector2 m_scrollViewItemScale0 = new Vector2(0, 86);

    //scrollView 1
    Transform m_scrollViewTrans1;
    /// <summary>
    /// Tab 1 view, created lazily in the same way as tab 0. It is filled from DailySys group key 1.
    /// </summary>
    TortadorMultiplyLimitScrollView m_scrollView1;
    List<CScrollConstruct> m_scrollViewCS1;
    Vector2 m_scrollViewItemScale1 = new Vector2(0, 86);

    //scrollView 2
    Transform m_scrollViewTrans2;
    /// <summary>
    /// Tab 2 view, filled from DailySys group key 2.
    /// </summary>
    TortadorMultiplyLimitScrollView m_scrollView2;
    List<CScrollConstruct> m_scrollViewCS2;
    Vector2 m_scrollViewItemScale2 = new Vector2(0, 86);//表前ItemScale

    //scrollView 3
    Transform m_scrollViewTrans3;
    /// <summary>
    /// Tab 3 view, filled from DailySys group key 3.
    /// </summary>
    TortadorMultiplyLimitScrollView m_scrollView3;
    List<CScrollConstruct> m_scrollViewCS3;
    Vector2 m_scrollViewItemScale3 = new Vector2(0, 86);//表前ItemScale

    //scrollView 4
    Transform m_scrollViewTrans4;
    /// <summary>
    /// Tab 4 view. Unlike tabs 0–3, it is filled from TaskYesFindSys and uses the "back_item"
    /// template.
    /// </summary>
    TortadorMultiplyLimitScrollView m_scrollView4;
    List<CScrollConstruct> m_scrollViewCS4;
    Vector2 m_scrollViewItemScale4 = new Vector2(0, 86);//表前ItemScale

    /// <summary>
    /// Local Y for the go-ahead button when the campaign has no time window, so its time label is
    /// hidden.
    /// </summary>
    float m_goaheadBtnY = -4f;
    /// <summary>
    /// Local Y for the go-ahead button when campaign 23 also shows btn_other.
    /// </summary>
    float m_goaheadBtnY2 = 23f;
    /// <summary>
    /// Local Y for the go-ahead button when its time label is visible.
    /// </summary>
    float m_goaheadBtnY3 = 7f;

    /// <summary>
    /// The campaign group read by the last RefreshScrollView0–3. RefreshItem indexes it by
    /// transIndex, so it must belong to the tab currently on screen.
    /// </summary>
    TortaDorDictionary<int, DailyStatus> m_datas;
    /// <summary>
    /// Set by RefreshScrollView4 and read by RefreshFindItem and RetrieveExp. It stays null until
    /// tab 4 has been shown.
    /// </summary>
    List<TaskYesFindItem> m_taskFindTaskList;

    /// <summary>
    /// Opens or closes the window. The camera is set up before the base call, and the data is
    /// filled only when opening; OnCloseClick closes the window by calling this with false.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        //窗体资源加载完成
        InitCamera(open, true);
        base.InitWindow(open, state);

        //执行相关的窗体数据初始化
        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Destroys only the scroll views that were actually created; tabs that were never visited
    /// still hold null.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        //销毁ScrollView
        if (m_scrollView0 != null)
        {
            m_scrollView0.ClearAndDestoryFromMemory();
        }
        if (m_scrollView1 != null)
        {
            m_scrollView1.ClearAndDestoryFromMemory();
        }
        if (m_scrollView2 != null)
        {
            m_scrollView2.ClearAndDestoryFromMemory();
        }
        if (m_scrollView3 != null)
        {
            m_scrollView3.ClearAndDestoryFromMemory();
        }
        if (m_scrollView4 != null)
        {
            m_scrollView4.ClearAndDestoryFromMemory();
        }
    }

    /// <summary>
    /// SetUIElement runs before the event subscription. The handler calls InitWindowDetail, which
    /// needs the transforms bound there.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshDailyWindow, delegate(EEventType eventId, object p1, object p2)
        {
            InitWindowDetail();
        });
    }

    /// <summary>
    /// Order matters. RefreshScrollView runs DailySys.CheckDailyStateWhenOpenWindow before
    /// SetActiveCotent reads the point totals and rewards.
    /// </summary>
    private void InitWindowDetail()
    {
        RefreshBtnGroup();
        RefreshScrollView();
        SetActiveCotent();
        CheckFindRedPoint();
    }

    /// <summary>
    /// Looks up every named transform once. Later methods only toggle and fill these references and
    /// do not search again.
    /// </summary>
    private void SetUIElement()
    {
        //按钮数组
        m_buttonGroup = new TortaDorButtonGroup(GetTrans("left"));

        //左侧背景
        bg_1 = GetTrans(GetTrans("panelbg"), "bg_1");
        bg_2 = GetTrans(GetTrans("panelbg"), "bg_2");
        back = GetTrans("back");
        dailyTitle = GetTrans("daily");
        //活跃度
        activeCotent = GetTrans("activeCotent");
        labelActivePoint = GetTrans(activeCotent, "labelActivePoint");
        activeBoxs = GetTrans(activeCotent, "activeBoxs");
        sliderJingyan = GetTrans(activeCotent, "sliderJingyan");

        //找回经验红点
        findRedPoint = GetTrans(GetTrans("tab4"), "RedPoint");

        //界面0
        m_scrollViewTrans0 = GetTrans("scroll_view_root0");
        m_scrollViewCS0 = new List<CScrollConstruct>();
        // Tabs 0–3 all use the same "item" template object; only tab 4 uses a different one.
        Transform item_0 = GetTrans(GetTrans("items"), "item");
        // The fill callback ItemShow0 runs for each visible row. The other constructor arguments
        // are passed through as they are.
        m_scrollViewCS0.Add(new CScrollConstruct(item_0.gameObject, m_scrollViewItemScale0, 1, ItemShow0));

        //界面1
        m_scrollViewTrans1 = GetTrans("scroll_view_root1");
        m_scrollViewCS1 = new List<CScrollConstruct>();
        Transform item_1 = GetTrans(GetTrans("items"), "item");
        m_scrollViewCS1.Add(new CScrollConstruct(item_1.gameObject, m_scrollViewItemScale1, 1, ItemShow1));

        //界面2
        m_scrollViewTrans2 = GetTrans("scroll_view_root2");
        m_scrollViewCS2 = new List<CScrollConstruct>();
        Transform item_2 = GetTrans(GetTrans("items"), "item");
        m_scrollViewCS2.Add(new CScrollConstruct(item_2.gameObject, m_scrollViewItemScale2, 1, ItemShow2));

        //界面3
        m_scrollViewTrans3 = GetTrans("scroll_view_root3");
        m_scrollViewCS3 = new List<CScrollConstruct>();
        Transform item_3 = GetTrans(GetTrans("items"), "item");
        m_scrollViewCS3.Add(new CScrollConstruct(item_3.gameObject, m_scrollViewItemScale3, 1, ItemShow3));

        //界面4
        m_scrollViewTrans4 = GetTrans("scroll_view_root4");
        m_scrollViewCS4 = new List<CScrollConstruct>();
        // Tab 4 rows use their own template, whose children (bg1/ico, bg3/labelName,
        // btnCost/CostNum and others) are what RefreshFindItem expects.
        Transform item_4 = GetTrans(GetTrans("items"), "back_item");
        m_scrollViewCS4.Add(new CScrollConstruct(item_4.gameObject, m_scrollViewItemScale4, 1, ItemShow4));

        // This label's text is set once; RefreshScrollView4 only switches it on or off depending
        // on whether the list is empty.
        SetLabel(GetTrans(GetTrans("back"), "labelNoBack"), TextData.GetText(2000233));

    }

    //region界面1    日常
    private void InitScrollView0()
    {
        if (m_scrollView0 == null)
        {
            // Built on the first visit only, so later visits reuse the same view and only refill
            // it through RefreshScrollView0.
            m_scrollView0 = new TortadorMultiplyLimitScrollView(m_scrollViewTrans0, m_scrollViewCS0, ScrollViewDirection.SVD_Vertical, 2);
            m_scrollView0.m_noClickWhileDrag = false;
            m_scrollView0.m_hasShowd = false;
        }
    }

    private void RefreshScrollView0()
    {
        List<CScrollGet> itemGetList = new List<CScrollGet>();
        int count = 0;
        // If DailySys has no group under key 0, count stays 0 and the view is emptied. Otherwise
        // it gets one entry per record; for example, a group of 7 records gives 7 entries.
        if (DailySys.Instance.m_datas.TryGetValue(0, out m_datas))
        {
            count = m_datas.Count;
        }
        for (int i = 0; i < count; i++)
        {
            itemGetList.Add(new CScrollGet(0, 1));
        }
        //5.如果需要初始化时清空原先的数据，请设置ScrollViewNeedClear为true
        m_scrollView0.m_needClearName = true;
        // Rows built here are filled through ItemShow0, which reads m_datas as set just above.
        m_scrollView0.InitVisibleView(itemGetList);
    }

    /// <summary>
    /// key_Index is not used. transIndex is treated as the position of the record within m_datas.
    /// </summary>
    private void ItemShow0(Transform trans, int key_Index, int transIndex)
    {
        RefreshItem(trans, transIndex, 0);
    }
    // endregion

    // region界面2    奇遇
    private void InitScrollView1()
    {
        if (m_scrollView1 == null)
        {
            // Same setup as tab 0, built once and reused.
            m_scrollView1 = new TortadorMultiplyLimitScrollView(m_scrollViewTrans1, m_scrollViewCS1, ScrollViewDirection.SVD_Vertical, 2);
            m_scrollView1.m_noClickWhileDrag = false;
            m_scrollView1.m_hasShowd = false;
        }
    }

    private void RefreshScrollView1()
    {
        List<CScrollGet> itemGetList = new List<CScrollGet>();
        int count = 0;
        int type = 1;
        // Group key 1. A missing group leaves the list empty.
        if (DailySys.Instance.m_datas.TryGetValue(type, out m_datas))
        {
            count = m_datas.Count;
        }
        for (int i = 0; i < count; i++)
        {
            itemGetList.Add(new CScrollGet(0, 1));
        }
        //5.如果需要初始化时清空原先的数据，请设置ScrollViewNeedClear为true
        m_scrollView1.m_needClearName = true;
        m_scrollView1.InitVisibleView(itemGetList);
    }

    private void ItemShow1(Transform trans, int key_Index, int transIndex)
    {
        // Fills the row from m_datas, which RefreshScrollView1 set to group 1.
        RefreshItem(trans, transIndex, 1);
    }
    // endregion

    // region界面3    玩法
    private void InitScrollView2()
    {
        if (m_scrollView2 == null)
        {
            // Same setup as tab 0, built once and reused.
            m_scrollView2 = new TortadorMultiplyLimitScrollView(m_scrollViewTrans2, m_scrollViewCS2, ScrollViewDirection.SVD_Vertical, 2);
            m_scrollView2.m_noClickWhileDrag = false;
            m_scrollView2.m_hasShowd = false;
        }
    }

    private void RefreshScrollView2()
    {
        List<CScrollGet> itemGetList = new List<CScrollGet>();
        int count = 0;
        int type = 2;
        // Group key 2. A missing group leaves the list empty.
        if (DailySys.Instance.m_datas.TryGetValue(type, out m_datas))
        {
            count = m_datas.Count;
        }
        for (int i = 0; i < count; i++)
        {
            itemGetList.Add(new CScrollGet(0, 1));
        }
        //5.如果需要初始化时清空原先的数据，请设置ScrollViewNeedClear为true
        m_scrollView2.m_needClearName = true;
        m_scrollView2.InitVisibleView(itemGetList);
    }

    private void ItemShow2(Transform trans, int key_Index, int transIndex)
    {
        // Fills the row from m_datas, which RefreshScrollView2 set to group 2.
        RefreshItem(trans, transIndex, 2);
    }
    // endregion

    // region界面4    福利
    private void InitScrollView3()
    {
        if (m_scrollView3 == null)
        {
            // Same setup as tab 0, built once and reused.
            m_scrollView3 = new TortadorMultiplyLimitScrollView(m_scrollViewTrans3, m_scrollViewCS3, ScrollViewDirection.SVD_Vertical, 2);
            m_scrollView3.m_noClickWhileDrag = false;
            m_scrollView3.m_hasShowd = false;
        }
    }

    private void RefreshScrollView3()
    {
        List<CScrollGet> itemGetList = new List<CScrollGet>();
        int count = 0;
        int type = 3;
        // Group key 3. A missing group leaves the list empty.
        if (DailySys.Instance.m_datas.TryGetValue(type, out m_datas))
        {
            count = m_datas.Count;
        }
        for (int i = 0; i < count; i++)
        {
            itemGetList.Add(new CScrollGet(0, 1));
        }
        //5.如果需要初始化时清空原先的数据，请设置ScrollViewNeedClear为true
        m_scrollView3.m_needClearName = true;
        m_scrollView3.InitVisibleView(itemGetList);
    }

    private void ItemShow3(Transform trans, int key_Index, int transIndex)
    {
        // Fills the row from m_datas, which RefreshScrollView3 set to group 3.
        RefreshItem(trans, transIndex, 3);
    }
    // endregion

    // region界面5    找回
    private void InitScrollView4()
    {
        if (m_scrollView4 == null)
        {
            // Same setup as the other tabs, but its construct list holds the "back_item" template.
            m_scrollView4 = new TortadorMultiplyLimitScrollView(m_scrollViewTrans4, m_scrollViewCS4, ScrollViewDirection.SVD_Vertical, 2);
            m_scrollView4.m_noClickWhileDrag = false;
            m_scrollView4.m_hasShowd = false;
        }
    }

    private void RefreshScrollView4()
    {
        List<CScrollGet> itemGetList = new List<CScrollGet>();
        int count = 0;
        // Fetched fresh on every refresh. The stored list is what RetrieveExp and RefreshFindItem
        // read later.
        m_taskFindTaskList = TaskYesFindSys.Instance.GetCanFindTaskList();
        count = m_taskFindTaskList.Count;
        for (int i = 0; i < count; i++)
        {
            itemGetList.Add(new CScrollGet(0, 1));
        }
        m_scrollView4.m_needClearName = true;
        m_scrollView4.InitVisibleView(itemGetList);
        // Shows the bulk cost from TaskYesFindSys on the "btnCostAll" button.
        SetLabel(GetTrans(GetTrans(GetTrans("back"), "btnCostAll"), "num"), TaskYesFindSys.Instance.GetTotalCost());
        // An empty list grays out both bulk buttons and shows the no-retrieve label; for example,
        // 3 entries leave both buttons active and hide the label.
        bool empty = m_taskFindTaskList == null || !(m_taskFindTaskList.Count > 0);
        SetGray(GetTrans(GetTrans("back"), "btnFreeAll"), empty);
        SetGray(GetTrans(GetTrans("back"), "btnCostAll"), empty);
        SetActive(GetTrans(GetTrans("back"), "labelNoBack"), empty);
    }

    private void ItemShow4(Transform trans, int key_Index, int transIndex)
    {
        // Tab 4 rows use their own fill routine, which renames rows "findItem_"+type.
        RefreshFindItem(trans, transIndex, 4);
    }

    /// <summary>
    /// Routes clicks by GameObject name. Tab selection is checked after the switch, so a click
    /// whose name matches no case can still be a tab click.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // 防连击处理
        if (!CheckBtnCanClick(gb)) { return; }
        base.HandleWidgetClick(gb);
        //检查控件路径
        if (null == gb) { return; }
        //处理关闭按钮
        switch (gb.name)
        {
            case "btn_close":
                OnCloseClick();
                break;
            case "btnFree":
                // The row was renamed "findItem_"+type by RefreshFindItem, and "findItem_" is 9
                // characters long, so "findItem_3" parses to type 3.
                int freeSortID = int.Parse(gb.transform.parent.name.Substring(9));
                RetrieveExp(freeSortID, true, false);
                break;
            case "btnCost":
                int costSortID = int.Parse(gb.transform.parent.name.Substring(9));
                RetrieveExp(costSortID, false, false);
                break;
            case "btnFreeAll":
                // Bulk retrieve passes type 0. RetrieveExp skips its per-type lookup when is_all
                // is true.
                RetrieveExp(0, true, true);
                break;
            case "btnCostAll":
                RetrieveExp(0, false, true);
                break;
            case "btn_goahead":
                // Uses the parent row name "item"+campaignID set by RefreshItem.
                IsClickItem(gb);
                break;
            case "btn_other":
                OnOtherBtnClick(gb);
                break;
            default:
                break;
        }
        //按钮状态处理
        if (null == gb) { return; }
        //处理按钮组
        if (IsClickBtnGroup(gb))
        {
            return;
        }
    }

    private void OnCloseClick()
    {
        // Closes through InitWindow with open set to false, the same path used to open the window.
        InitWindow(false);
    }

    /// <summary>
    /// Static so other windows can reuse it. It maps a campaign ID to navigation, a task dialog or
    /// a window. Branches that start auto-navigation pass a callback that receives a bool and opens
    /// the target only when it is true. After the branch, the daily window is closed if it is open.
    /// Only ids 18, 34 and 35, and id 39 when no item is found, return early and keep it open.
    /// </summary>
    public static void OnItemClick(int id, WindowRoot wnd)
    {
        //三界直接打断自动寻路
        EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);

        // Maps id 1, 2 and 4 to openId 7, 2 and 1; for example, id 4 opens the money-activity
        // window with 1 once navigation to the NorthStation NPC succeeds.
        if (id == 1 || id == 2 || id == 4)
        {
            int openId = 0;
            if (id == 1)
            {
                openId = 7;
            }
            else if (id == 2)
            {
                openId = 2;
            }
            else
            {
                openId = 1;
            }
            Action<bool> cb = delegate(bool suc)
            {
                if (suc)
                {
                    CMoneyActivitySys.Instance.OpenMoneyActivityMainWindow(openId);
                }
            };
            // The callback runs only if this event's handler invokes it; the window is opened only
            // when it is passed true.
            EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSNPC, EnumFunctionID.NorthStation, cb);
        }
        else if (id == 3 || id == 8 || id == 9)
        {
            int openId = 0;
            if (id == 3)
            {
                openId = 3;
            }
            else if (id == 8)
            {
                openId = 4;
            }
            else
            {
                openId = 5;
            }
            Action<bool> cb = delegate(bool suc)
            {
                if (suc)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.beauty_ui_window, true, openId);
                }
            };
            EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSNPC, EnumFunctionID.Rescue, cb);
        }
        else if (id == 5)
        {
            Action<bool> cb = delegate(bool suc)
            {
                if (suc)
                {
                    GameRoot.GetGameSystem<PVPSys>().OpenPvpWin();
                }
            };
            // Ids 5 and 6 navigate through the SYSPOS event instead of the SYSNPC event used
            // above.
            EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.ArenaSystem, cb);
        }
        else if (id == 6)
        {
            Action<bool> cb = delegate(bool suc)
            {
                if (suc)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true, 0);
                }
            };
            EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.TeamFuben, cb);
        }
        else if (id == 10)
        {
            // Ids 10–13 and 22 follow the same pattern. The player's task status is used if
            // TaskSys has one; otherwise a fresh status holding the table task is handed to
            // OnManualTaskClick.
            int taskId = (int)ConstantsData.GetValue(81102);
            TaskStatus status = TaskSys.Instance.GetTask(taskId);
            if (status == null)
            {
                status = new TaskStatus();
                status.m_task = ResourceSys.Instance.GetEntry<ResTaskList>(taskId) as Task;
            }
            wnd.OnManualTaskClick(status);
        }
        else if (id == 11)
        {
            int taskId = (int)ConstantsData.GetValue(81101);
            TaskStatus status = TaskSys.Instance.GetTask(taskId);
            if (status == null)
            {
                status = new TaskStatus();
                status.m_task = ResourceSys.Instance.GetEntry<ResTaskList>(taskId) as Task;
            }
            wnd.OnManualTaskClick(status);
        }
        else if (id == 12)
        {
            int taskId = (int)ConstantsData.GetValue(81100);
            TaskStatus status = TaskSys.Instance.GetTask(taskId);
            if (status == null)
            {
                status = new TaskStatus();
                status.m_task = ResourceSys.Instance.GetEntry<ResTaskList>(taskId) as Task;
            }
            wnd.OnManualTaskClick(status);
        }
        else if (id == 13)
        {
            int taskId = (int)ConstantsData.GetValue(81103);
            TaskStatus status = TaskSys.Instance.GetTask(taskId);
            if (status == null)
            {
                status = new TaskStatus();
                status.m_task = ResourceSys.Instance.GetEntry<ResTaskList>(taskId) as Task;
            }
            wnd.OnManualTaskClick(status);
        }
        else if (id == 14)
        {
            // Ids 14 and 16 open the guild menu only if the guild level check passes. Otherwise
            // nothing opens, but the daily window still closes.
            if (GuildSys.Instance.CheckGuildFunctionLevel(GuildMenuType.Raid))
            {
                GuildSys.Instance.ShowGuildMenuItemWindow(GuildMenuType.Raid);
            }
        }
        else if (id == 15)
        {
            if (null != EventSys.Instance)
            {
                // Ids 15, 27 and 28 simulate a click on an NPC, each passing its own fixed long
                // id.
                EventSys.Instance.AddEventNow(EEventType.SceneObjectClicked, SceneObjectType.NPC, 10L);
            }
        }
        else if (id == 16)
        {
            if (GuildSys.Instance.CheckGuildFunctionLevel(GuildMenuType.TreasureTower))
            {
                GuildSys.Instance.ShowGuildMenuItemWindow(GuildMenuType.TreasureTower);
            }
        }
        else if (id == 17)
        {
            // Id 17 does nothing unless the function is open. It navigates first when the scene
            // has a position for it, and otherwise opens the fishing window directly.
            if (WindowRoot.CheckHasOpen(EnumFunctionID.Fish))
            {
                if (SceneManager.Instance.CheckHasSysPosition(EnumFunctionID.Fish))
                {
                    Action<bool> cb = delegate(bool suc)
                    {
                        if (suc)
                        {
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, true, 0);
                        }
                    };
                    EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_SYSPOS, EnumFunctionID.Fish, cb);
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fishing_ui_window, true, 0);
                }
            }
        }
        else if (id == 18 || id == 34 || id == 35)
        {
            DailyStatus state;
            // Ids 18, 34 and 35 look themselves up in DailySys group 0 and commit only when the
            // campaign's task can be finished. After the commit, a refresh event redraws this
            // window.
            if (DailySys.Instance.m_datas[0].TryGetValue(id, out state) && DailySys.Instance.CheckCanFinishTask(state.m_res))
            {
                wnd.SendCommitTaskAndShowResultWindow(DailySys.Instance.GetNowTaskId(state.m_res), true, delegate()
                {
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshDailyWindow, null, null);
                });
            }
            // Returns before the closing step, so the window stays open to show the refreshed
            // state.
            return;
        }
        else if (id == 19)
        {

            SceneManager.Instance.StartCrossSceneNav(SceneManager.Instance.GetSceneObjectDataType(), SceneObjectData.SceneType.CountryBorder, SceneObjectType.None, 0, null);
        }
        else if (id == 20)
        {
            // Opens the donate window with state 1 behind a guild level check. Id 30 opens the
            // same window with state 0 behind a function-open check.
            if (GuildSys.Instance.CheckGuildFunctionLevel(GuildMenuType.Donate))
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_donate_ui_window, true, 1);
            }
        }
        else if (id == 22)
        {
            int taskId = (int)ConstantsData.GetValue(501222);
            TaskStatus status = TaskSys.Instance.GetTask(taskId);
            if (status == null)
            {
                status = new TaskStatus();
                status.m_task = ResourceSys.Instance.GetEntry<ResTaskList>(taskId) as Task;
            }
            wnd.OnManualTaskClick(status);
        }
        else if (id == 23)
        {
            int taskId = (int)ConstantsData.GetValue(501213);
            TaskStatus status = TaskSys.Instance.GetTask(taskId);
            if (status == null)
            {
                status = new TaskStatus();
                status.m_task = ResourceSys.Instance.GetEntry<ResTaskList>(taskId) as Task;
            }
            // When the daily task is already accepted, the loop-line status replaces it unless
            // that status is TST_Unknow.
            if (status.m_state == TaskStateType.TST_Accepted)
            {
                TaskStatus looLine = TaskSys.Instance.GetLoopLine();
                if (looLine.m_state != TaskStateType.TST_Unknow)
                {
                    status = looLine;
                }
            }
            wnd.OnManualTaskClick(status);
        }
        else if (id == 24)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, 2);
        }
        else if (id == 26)
        {
            CountryYaBiaoSys.Instance.ShowYaBiaoMainWindow(true);
        }
        else if (id == 27)
        {
            if (null != EventSys.Instance)
            {
                EventSys.Instance.AddEventNow(EEventType.SceneObjectClicked, SceneObjectType.NPC, 8L);
            }
        }
        else if (id == 28)
        {
            if (null != EventSys.Instance)
            {
                EventSys.Instance.AddEventNow(EEventType.SceneObjectClicked, SceneObjectType.NPC, 7L);
            }
        }
        else if (id == 29)
        {
            int openLv = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower);
            // The player's level is compared with the unlock level of SendFlower. Below it, an
            // error tip is built by placing the required level between two text entries.
            if (CAccMgr.Instance.Level >= openLv)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_record_ui_window, true, 1);
            }
            else
            {
                HandleErrTipsWindow.m_contentStr = TortaDorString.LinkString(TextData.GetText(400041), openLv, TextData.GetText(400042));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            }
        }
        else if (id == 32)
        {
            //悬赏令任务
            Task task;
            int taskResult = TaskSys.Instance.GetCanAcceptTaskByItem(m_killingOrderId, false, out task);
            // 0 opens the use-item window with the item passed through UITempDataPool. -1 opens
            // the task dialog with a status built from the returned task. Any other result does
            // nothing.
            if (taskResult == 0)
            {
                //任务已经全部完成
                ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(m_killingOrderId) as ResItem;
                UITempDataPool.InsetData(EnumUITempData.ETD_AcceptTaskItem, item);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.xiangyaoling_use_ui_window, true, 0);
            }
            else if (taskResult == -1)
            {
                //请求对话任务
                TaskStatus status = new TaskStatus();
                status.m_task = task;
                status.m_state = TaskSys.Instance.HasTask(task.ID);
                wnd.OnManualTaskClick(status);
            }
        }
        else if (id == 30)
        {
            if (OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.Country))
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_donate_ui_window, true, 0);
        }
        else if (id == 31)
        {
            if (OpenFunctionAdvanceSys.Instance.IsFunctionOpenByFunctionEnum(EnumFunctionID.WorldBoss))
                WorldBossSys.Instance.GoWorldBossScene();
        }
        else if (id == 33)
        {
            EventSys.Instance.AddEvent(EEventType.CGG_AUTO_GO_TO_WANT_KingStatue, null, null);
        }
        else if (id == 37)
        {
            if (RTVoiceChatSys.Instance.CanUseVoiceChat())
            {
                VoiceChatChannel nowChannel = RTVoiceChatSys.Instance.GetCurrentChannel();
                // Enters the Host channel only when voice chat is usable and the player is not
                // already in a Host channel.
                if (nowChannel == null || nowChannel.ChatType != ChatMessageType.Host)
                {
                    RTVoiceChatSys.Instance.EnterChannel(ChatMessageType.Host);
                }
            }
        }
        else if (id == 38)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wildboss_ui_window, true, 0);
        }
        else if (id == 39)
        {
            // Three item ids are checked in the order written, and the first one with a count
            // above 0 is shown in the equipment tips window.
            if (PackSys.CreateInstance().GetSPItemCountByID(110120) > 0)
            {
                EquipTipsUIWindow.SetTipsInfo(new WeaponBagItem()
                {
                    m_item = ResourceSys.Instance.GetEntry<ResItemsList>(110120) as ResItem,
                    m_type = (int)BagItemType.COMMON,
                });
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0);
            }
            else if (PackSys.CreateInstance().GetSPItemCountByID(110110) > 0)
            {
                EquipTipsUIWindow.SetTipsInfo(new WeaponBagItem()
                {
                    m_item = ResourceSys.Instance.GetEntry<ResItemsList>(110110) as ResItem,
                    m_type = (int)BagItemType.COMMON,
                });
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0);
            }
            else if (PackSys.CreateInstance().GetSPItemCountByID(110100) > 0)
            {
                EquipTipsUIWindow.SetTipsInfo(new WeaponBagItem()
                {
                    m_item = ResourceSys.Instance.GetEntry<ResItemsList>(110100) as ResItem,
                    m_type = (int)BagItemType.COMMON,
                });
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0);
            }
            else
            {
                // None of the three items is held, so a tip is shown and the method returns,
                // keeping the daily window open.
                WindowRoot.ShowTips(TextData.GetText(2000950));
                return;
            }
        }
        else if (id == 40)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.team_map_ui_window, true, 0);
        }
        else if (id == 41)
        {
            // When the week-loop main task is finished, it is handed in through an NPC click event
            // if it has a commit NPC, or committed directly otherwise. When it is not finished,
            // the week-loop window opens.
            if (TaskSys.Instance.GetWeekLoopMain().m_state == TaskStateType.TST_Finished)
            {
                if (TaskSys.Instance.GetWeekLoopMain().m_task.commitNpc > 0)
                {
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_ClickTaskItem, TaskSys.Instance.GetWeekLoopMain().m_task.ID);
                }
                else
                {
                    wnd.SendCommitTaskAndShowResultWindow(TaskSys.Instance.GetWeekLoopMain().m_task.ID, false);
                }
            }
            else
            {
                TaskSys.Instance.ShowWeekLoopTaskWindow();
            }
        }
        // Closing step for every id that did not return early, including ids that no branch
        // handles.
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.daily_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.daily_ui_window, false);
        }
    }

    /// <summary>
    /// Parses the tab index from the parent name; for example, "tab3" sets index 3 and redraws the
    /// button group and the scroll view, but not the activity section.
    /// </summary>
    private bool IsClickBtnGroup(GameObject gb)
    {
        if (gb.transform.parent.name.Length == 4 && gb.transform.parent.name.Substring(0, 3).Equals("tab"))
        {
            m_btnChooseIndex = int.Parse(gb.transform.parent.name.Substring(3));
            RefreshBtnGroup();
            RefreshScrollView();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Parent rows are named "item"+campaignID by RefreshItem, so "item23" dispatches campaign 23
    /// to OnItemClick with this window.
    /// </summary>
    private bool IsClickItem(GameObject go)
    {
        if (go.transform.parent.name.Substring(0, 4).Equals("item"))
        {
            OnItemClick(int.Parse(go.transform.parent.name.Substring(4)), this);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only campaign 23 is handled here, and btn_other is only made visible on that campaign's row
    /// in RefreshItem.
    /// </summary>
    private void OnOtherBtnClick(GameObject go)
    {
        if (!go.transform.parent.name.Substring(0, 4).Equals("item")) { return; }

        // Same name parsing as IsClickItem; for example, "item23" gives 23.
        int campaignID = int.Parse(go.transform.parent.name.Substring(4));
        switch (campaignID)
        {
            case 23:
                TaskSys.Instance.OneKeyFinishTask((int)ConstantsData.GetValue(501213)); break;
        }
    }

    /// <summary>
    ///  刷新按钮组
    /// </summary>
    private void RefreshBtnGroup()
    {
        // Selecting through the group presumably updates the tab visuals; the chosen transform is
        // found by name, so tab objects must be named "tab0" to "tab4".
        m_buttonGroup.ClickButton(GetTrans("tab" + m_btnChooseIndex));
    }
    /// <summary>
    ///  刷新滚动视窗
    /// </summary>
    private void RefreshScrollView()
    {
        //处理窗口是否跨天刷新过
        DailySys.Instance.CheckDailyStateWhenOpenWindow();
        SetActive(bg_1, m_btnChooseIndex != 4);
        SetActive(activeCotent, m_btnChooseIndex != 4);
        SetActive(bg_2, m_btnChooseIndex == 4);
        SetActive(back, m_btnChooseIndex == 4);
        SetActive(dailyTitle, m_btnChooseIndex != 4);

        if (m_btnChooseIndex == 0)
        {
            SetActive(m_scrollViewTrans0, true);
            SetActive(m_scrollViewTrans1, false);
            SetActive(m_scrollViewTrans2, false);
            SetActive(m_scrollViewTrans3, false);
            SetActive(m_scrollViewTrans4, false);
            InitScrollView0();
            RefreshScrollView0();
        }
        else if (m_btnChooseIndex == 1)
        {
            SetActive(m_scrollViewTrans0, false);
            SetActive(m_scrollViewTrans1, true);
            SetActive(m_scrollViewTrans2, false);
            SetActive(m_scrollViewTrans3, false);
            SetActive(m_scrollViewTrans4, false);
            InitScrollView1();
            RefreshScrollView1();
        }
        else if (m_btnChooseIndex == 2)
        {
            SetActive(m_scrollViewTrans0, false);
            SetActive(m_scrollViewTrans1, false);
            SetActive(m_scrollViewTrans2, true);
            SetActive(m_scrollViewTrans3, false);
            SetActive(m_scrollViewTrans4, false);
            InitScrollView2();
            RefreshScrollView2();
        }
        else if (m_btnChooseIndex == 3)
        {
            SetActive(m_scrollViewTrans0, false);
            SetActive(m_scrollViewTrans1, false);
            SetActive(m_scrollViewTrans2, false);
            SetActive(m_scrollViewTrans3, true);
            SetActive(m_scrollViewTrans4, false);
            InitScrollView3();
            RefreshScrollView3();
        }
        else if (m_btnChooseIndex == 4)
        {
            SetActive(m_scrollViewTrans0, false);
            SetActive(m_scrollViewTrans1, false);
            SetActive(m_scrollViewTrans2, false);
            SetActive(m_scrollViewTrans3, false);
            SetActive(m_scrollViewTrans4, true);
            InitScrollView4();
            RefreshScrollView4();
            // Tab 4 also fills its info label from two ConstantsData values, passed as strings to
            // a text template.
            int countMain = (int)ConstantsData.GetValue(501082);
            int countWeek = (int)ConstantsData.GetValue(501083);
            SetLabel(GetTrans(GetTrans("back"), "label"), TextData.GetText(1100021, countMain.ToString(), countWeek.ToString()));
        }
    }

    /// <summary>
    /// Fills one campaign row. Shared fields are set first, then one state branch decides which
    /// labels and buttons show; the two low-level states return early. Campaign IDs 15, 23, 31, 41
    /// and 37 then adjust the result. The type parameter is not read.
    /// </summary>
    private void RefreshItem(Transform trans, int transIndex, int type)
    {
        // transIndex is the row's position in m_datas, the group chosen by the tab's last refresh.
        DailyStatus datastatus = m_datas.GetValue(transIndex);
        ResCampaign data = datastatus.m_res;

        // The new name is what IsClickItem and OnOtherBtnClick later parse the campaign ID from.
        trans.name = "item" + data.ID;

        Transform nameLabel = GetTrans(GetTrans(trans, "bg2"), "label");
        Transform descLabel = GetTrans(trans, "label");
        Transform timeNum = GetTrans(trans, "num");
        Transform expNum = GetTrans(trans, "huoyuedu");
        Transform openTimeLabel = GetTrans(trans, "lable2");
        Transform goAheadBtn = GetTrans(trans, "btn_goahead");
        Transform otherBtn = GetTrans(trans, "btn_other");

        Transform ico2 = GetTrans(trans, "bg1");
        Transform finishLabel = GetTrans(trans, "lable0");
        Transform activeLabel = GetTrans(trans, "lable1");
        Transform effectTrans = GetTrans(trans, "aeEnableFx");
        Transform label3 = GetTrans(trans, "label3");

        // The frame sprite name is "frame_common_level" followed by the campaign's frame color,
        // and the first child of bg1 receives the campaign icon.
        LoadIcon(ico2, TortaDorString.LinkString("frame_common_level", data.framecolor));
        LoadIcon(ico2.GetChild(0), data.icon);
        SetLabel(nameLabel, data.name);
        SetLabel(descLabel, data.output);
        SetLabel(expNum, TortaDorString.LinkString("+", data.activePoint));
        // These three start hidden on every fill. Only SetBtnState (effect and label3) and the ID
        // 23 case (otherBtn) turn them back on.
        SetActive(effectTrans, false);
        SetActive(label3, false);
        SetActive(otherBtn, false);

        // No time list, an empty one, or a first window of 0 to 0 counts as open all day; for
        // example, one window {0,0} gives true.
        bool isAllTime = data.time == null || data.time.Count <= 0
            || (data.time[0].startTime == 0 && data.time[0].endTime == 0);

        // The count text gets progress filled in only when the campaign has a positive attendance
        // number.
        if (data.attentNum <= 0)
        {
            SetLabel(timeNum, TextData.GetText(data.attentTimes));
        }
        else
        {
            SetLabel(timeNum, TextData.GetText(data.attentTimes, "", datastatus.m_progress.ToString()));
        }

        // The branches are checked in order: level too low, guild level too low, finished with
        // finish equal to 0, go-ahead allowed and not out of time, and otherwise the open-time
        // display.
        if (datastatus.m_state == DailyStateType.DST_LowLevel)
        {
            SetActive(finishLabel, false);
            SetActive(openTimeLabel, false);
            SetActive(goAheadBtn, false);
            SetActive(activeLabel, true);
            if (isAllTime)
            {
                SetLabel(activeLabel, TortaDorString.LinkString(TextData.GetText(4113, data.openLevelID.ToString())));
            }
            else
            {
                // For a timed campaign, the level requirement is followed by a newline and the
                // next window's text from GetNextAcTime.
                SetLabel(activeLabel, TortaDorString.LinkString(TextData.GetText(4113, data.openLevelID.ToString()), "\n", TextData.GetText(GetNextAcTime(data).str, "")));
            }
            // Returning here skips the default button label and all per-ID handling below.
            return;
        }
        else if (datastatus.m_state == DailyStateType.DST_LowGuildLevel)
        {
            SetActive(finishLabel, false);
            SetActive(openTimeLabel, false);
            SetActive(goAheadBtn, false);
            SetActive(activeLabel, true);
            if (isAllTime)
            {
                SetLabel(activeLabel, TortaDorString.LinkString(TextData.GetText(100497, data.openGuildLevel.ToString())));
            }
            else
            {
                SetLabel(activeLabel, TortaDorString.LinkString(TextData.GetText(100497, data.openGuildLevel.ToString()), "\n", TextData.GetText(GetNextAcTime(data).str, "")));
            }
            // Also returns early, so the per-ID overrides never apply to a row locked by guild
            // level.
            return;
        }
        else if (datastatus.m_state == DailyStateType.DST_Finished && data.finish == 0)
        {
            SetActive(openTimeLabel, false);
            SetActive(activeLabel, false);
            SetActive(finishLabel, true);
            SetActive(goAheadBtn, false);
        }
        else if (datastatus.m_state != DailyStateType.DST_NotInTime && data.goAhead == 1)
        {
            SetActive(finishLabel, false);
            SetActive(openTimeLabel, false);
            SetActive(activeLabel, false);
            SetActive(goAheadBtn, true);
            // Sets the button's label and color and may enable the effect and label3 from the
            // related campaign's state.
            SetBtnState(datastatus, goAheadBtn, effectTrans, label3);
            Transform timeLabel = GetTrans(goAheadBtn, "num");
            if (isAllTime)
            {
                SetActive(timeLabel, false);
                // With no time label, the button sits at m_goaheadBtnY; with one, it moves to
                // m_goaheadBtnY3.
                goAheadBtn.localPosition = new Vector3(goAheadBtn.localPosition.x, m_goaheadBtnY);
            }
            else
            {
                SetActive(timeLabel, true);
                SetLabel(timeLabel, TextData.GetText(GetNextAcTime(data).str, ""));
                goAheadBtn.localPosition = new Vector3(goAheadBtn.localPosition.x, m_goaheadBtnY3);
            }
        }
        else
        {
            SetActive(finishLabel, false);
            SetActive(activeLabel, false);
            SetActive(openTimeLabel, true);
            SetLabel(openTimeLabel.GetChild(0), TextData.GetText(GetNextAcTime(data).str, ""));
            // The time text turns green when the campaign is available now and white when it is
            // out of time.
            SetColor(openTimeLabel, datastatus.m_state != DailyStateType.DST_NotInTime ? Color.green : Color.white);
            SetActive(goAheadBtn, false);
        }
        // Any visible go-ahead button ends up with this text, including one that SetBtnState
        // labeled above; IDs 15 and 41 may relabel it afterwards.
        if (goAheadBtn.gameObject.activeSelf)
        {
            SetLabel(GetTrans(goAheadBtn, "label"), TextData.GetText(189028));
        }
        //活动具体处理
        if (data.ID == 15)//粽香桃花祭
        {
            // For ID 15, only the can-go-ahead state is changed: the button shows if the event is
            // open or can be opened, and a notice label shows otherwise.
            if (datastatus.m_state == DailyStateType.DST_CanGoahead && GuildSys.Instance != null)//可以参与状态，小于30级不会开启，当作不可参与处理
            {
                if (GuildSys.Instance.IsPeachPartyOpen() || GuildSys.Instance.IsCanOPenPeachParty())
                {
                    SetActive(goAheadBtn, true);
                    SetLabel(GetTrans(goAheadBtn, "label"), TextData.GetText(2000234));
                    SetActive(activeLabel, false);
                }
                else
                {
                    SetActive(goAheadBtn, false);
                    SetActive(activeLabel, true);
                    SetLabel(activeLabel, TextData.GetText(1100112));
                }
            }
        }
        else if (data.ID == 23)//红包战
        {
            // For ID 23, when VIP level meets the ConstantsData threshold and the button is
            // visible, the button moves up to m_goaheadBtnY2 to make room for btn_other.
            if (VipSys.Instance.GetVipLv() >= (int)ConstantsData.GetValue(501331) && goAheadBtn.gameObject.activeSelf)
            {
                goAheadBtn.localPosition = new Vector3(goAheadBtn.localPosition.x, m_goaheadBtnY2);
                SetActive(otherBtn, true);
                SetLabel(otherBtn, TextData.GetText(2000235));
            }
        }
        else if (data.ID == 31)//世界Boss
        {
            // For ID 31, being inside a time window forces the button visible, whatever the state
            // branch above chose.
            if (DailySys.Instance.IsInTime(data))
            {
                SetActive(openTimeLabel, false);
                SetActive(activeLabel, false);
                SetActive(finishLabel, false);
                SetActive(goAheadBtn, true);
            }
        }
        else if (data.ID == 41)//商会周目标
        {
            // For ID 41, the button is relabeled once the week-loop task is finished. Progress
            // shows attentNum when the campaign is finished and the week-loop total's progress
            // otherwise.
            if (TaskSys.Instance.GetWeekLoopMain().m_state == TaskStateType.TST_Finished)
            {
                SetLabel(GetTrans(goAheadBtn, "label"), TextData.GetText(2000145));
            }
            if (datastatus.m_state == DailyStateType.DST_Finished)
            {
                SetLabel(timeNum, TextData.GetText(data.attentTimes, "", data.attentNum.ToString()));
            }
            else
            {
                SetLabel(timeNum, TextData.GetText(data.attentTimes, "", TaskSys.Instance.GetWeekLoopTotal().m_progress.ToString()));
            }
        }

        // On the platform that IsTLPlatform reports, the time label under ID 37's button is
        // hidden.
        if (Version.Instance.IsTLPlatform() && data.ID == 37)
        {
            SetActive(GetTrans(goAheadBtn, "num"), false);
        }
    }

    /// <summary>
    /// Activity-point thresholds of the current reward page, set by CheckNowPage and used for the
    /// slider and the box states.
    /// </summary>
    private int beginActivePoint;
    private int maxActivePoint;
    private int totalActivePoint;
    /// <summary>
    /// Number of reward boxes per page. Reward ids are 1-based, so page p covers ids 4p+1 to 4p+4.
    /// </summary>
    private static int pageConstant = 4;
    /// <summary>
    /// Also used by IsClickBox and HandleWidgetPressed to turn box names into reward ids, so it
    /// must match what was drawn.
    /// </summary>
    private int page;

    /// <summary>
    /// 检查当前page
    /// </summary>
    private void CheckNowPage()
    {
        List<int> hasData = DailySys.Instance.m_hasRecReward;
        int allPageMax = ResourceSys.Instance.GetTable<ResActiveRewardList>().Count / pageConstant - 1;
        page = (hasData == null || (hasData != null && hasData.Count < pageConstant)) ? 0 : hasData.Count / pageConstant;
        page = page > allPageMax ? allPageMax : page;

        ActiveReward activeReward = null;
        if (page == 0)
        {
            beginActivePoint = 0;
            activeReward = ResourceSys.Instance.GetEntry<ResActiveRewardList>(pageConstant * (page + 1)) as ActiveReward;
            if (activeReward != null)
            {
                maxActivePoint = activeReward.num;
            }
        }
        else
        {
            activeReward = ResourceSys.Instance.GetEntry<ResActiveRewardList>(pageConstant * page) as ActiveReward;
            if (activeReward != null)
            {
                beginActivePoint = activeReward.num;
            }
            activeReward = ResourceSys.Instance.GetEntry<ResActiveRewardList>(pageConstant * (page + 1)) as ActiveReward;
            if (activeReward != null)
            {
                maxActivePoint = activeReward.num;
            }
        }
    }

    private void SetActiveCotent()
    {
        // The page must be computed first because the box ids and the slider bounds below depend
        // on it.
        CheckNowPage();
        totalActivePoint = DailySys.Instance.GetTotalActivePoint();
        SetLabel(labelActivePoint, totalActivePoint);
        for (int i = 0; i < activeBoxs.childCount; i++)
        {
            Transform box = activeBoxs.GetChild(i);
            // For example, on page 1, child 0 maps to reward id 5 and child 3 to id 8. A missing
            // id hides that box.
            ActiveReward activeReward = ResourceSys.Instance.GetEntry<ResActiveRewardList>(i + 1 + pageConstant * page) as ActiveReward;
            SetBoxState(box, activeReward);
        }
        // The fraction is measured within the page's range, minus 0.02; for example, begin 100,
        // max 200 and total 150 give 0.48.
        SetSlider(sliderJingyan, (totalActivePoint - beginActivePoint) / (float)(maxActivePoint - beginActivePoint) - 0.02f);
    }

    /// <summary>
    /// A missing reward hides the box. Otherwise the box shows its threshold, a received mark, and
    /// an effect only when the threshold is reached and the reward has not yet been received.
    /// </summary>
    private void SetBoxState(Transform box, ActiveReward activeReward)
    {
        if (activeReward == null) { SetActive(box, false); return; }
        SetActive(box, true);
        SetSprite(box, totalActivePoint >= activeReward.num ? boxSprite_2 : boxSprite_1);
        SetLabel(GetTrans(box, "label"), activeReward.num);

        //判断是否领完
        bool has = DailySys.Instance.CheckHasGetReward(activeReward.ID);
        SetActive(GetTrans(box, "lingqu"), has);
        SetActive(GetTrans(box, "fx_kelingqu_baoxiang"), (totalActivePoint >= activeReward.num) && !has);
    }

    /// <summary>
    /// Called on release. Box objects are named "ico" plus one digit, so "ico2" on page 1 means
    /// reward id 6. It claims only reached, unreceived rewards; an already received reward shows an
    /// error tip.
    /// </summary>
    private bool IsClickBox(GameObject gb)
    {
        if (null == gb) { return false; }
        if (gb.name.Length == 4 && gb.name.Substring(0, 3).Equals("ico"))
        {
            int id = int.Parse(gb.name.Substring(3)) + pageConstant * page;
            ActiveReward activeReward = ResourceSys.Instance.GetEntry<ResActiveRewardList>(id) as ActiveReward;
            if (activeReward == null) { return false; }
            if (totalActivePoint < activeReward.num) { return false; }
            if (DailySys.Instance.CheckHasGetReward(activeReward.ID))
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(61907);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
                return false;
            }
            // Both callbacks redraw the whole window; only the first one also asks the main city
            // to recheck its red point.
            DailySys.Instance.ActiveGetReward(activeReward.ID, delegate()
            {
                InitWindowDetail();
                EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.DailyActivity);
            },
            delegate()
            {
                InitWindowDetail();
            });
            return true;
        }
        return false;
    }

    /// <summary>
    /// Pressing a box that has not been reached shows a tips window listing its reward items,
    /// placed 0.3 units above the box. Reached boxes show nothing on press.
    /// </summary>
    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        if (null == pressObj || null == pressObj.m_GameObject) { return; }
        GameObject go = pressObj.m_GameObject;
        if (go.name.Length == 4 && go.name.Substring(0, 3).Equals("ico"))
        {
            int id = int.Parse(go.name.Substring(3)) + pageConstant * page;
            ActiveReward activeReward = ResourceSys.Instance.GetEntry<ResActiveRewardList>(id) as ActiveReward;
            if (activeReward == null) { return; }
            if (totalActivePoint < activeReward.num)
            {
                string activeText = TextData.GetText(2000015, activeReward.num.ToString());

                List<RewardItem> itemData = new List<RewardItem>();
                for (int i = 0; i < activeReward.reward.Count; i++)
                {
                    zenrelin.Item item = activeReward.reward[i];
                    itemData.Add(new RewardItem(item.id, item.num, 0));
                }
                HandleRewardTipsWindow.CurRewardTipsEnum = RewardTipsEnum.none;
                UITempDataPool.InsetData(EnumUITempData.ETD_FubenReward, new CFubenRewardData(pressObj.m_GameObject.transform, itemData, activeText, null, (pressObj.m_GameObject.transform.position + new Vector3(0, 0.3f,0))));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_fuben_ui_window, true, 0);
            }
        }
    }

    /// <summary>
    /// Releasing always closes an open reward tip first and then tries to claim the box under the
    /// pointer.
    /// </summary>
    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        if (null == pressObj || null == pressObj.m_GameObject) { return; }
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.tips_fuben_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.tips_fuben_ui_window, false);
        }
        IsClickBox(pressObj.m_GameObject);
    }

    /// <summary>
    /// Fills one retrieve row from the list captured by RefreshScrollView4. The row is renamed
    /// "findItem_"+type so its buttons can be traced back to the task type.
    /// </summary>
    private void RefreshFindItem(Transform trans, int transIndex, int type)
    {
        TaskYesFindItem info = m_taskFindTaskList[transIndex];

        trans.name = "findItem_" + info.type;

        Transform ico = GetTrans(GetTrans(trans, "bg1"), "ico");
        Transform name = GetTrans(GetTrans(trans, "bg3"), "labelName");
        Transform exp = GetTrans(trans, "exp");
        Transform labelExp = GetTrans(exp, "labelExp");
        Transform labelItem = GetTrans(trans, "labelItem");
        Transform count = GetTrans(GetTrans(trans, "label"), "labelCount");
        Transform cost = GetTrans(GetTrans(trans, "btnCost"), "CostNum");

        LoadIcon(ico, info.resCampaign.icon);
        SetLabel(name, info.resCampaign.name);
        SetLabel(labelExp, TortaDorString.LinkString("x", info.exp), true);
        // Shows remaining over total; for example, total 5 with 2 used shows "3/5".
        SetLabel(count, TortaDorString.LinkString(info.totalCount - info.count, "/", info.totalCount));
        SetLabel(cost, info.cost);

        string itemAwardNames = "";
        for (int i = 0; i < info.items.Count; i++)
        {
            zenrelin.Item item = info.items[i];
            ResItem thisResItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(item.id);
            // Each reward is added as a quality color, the name, "x" and the amount, and entries
            // after the first are preceded by three spaces.
            itemAwardNames = TortaDorString.LinkString(
                itemAwardNames, itemAwardNames == "" ? "" : "   ",
                GetqulityColor(thisResItem.quality), thisResItem.name,
                "x", item.num);
        }

        SetLabel(labelItem, itemAwardNames, true);
        // The experience block is always hidden, and rewards are shown only through the item text.
        SetActive(exp, false);
        SetActive(labelItem, true);

    }

    /// <summary>
    /// Does nothing when the list is empty. A single retrieve also needs the type to be present,
    /// while a bulk retrieve (type 0) skips that check. On completion the callback redraws the tab,
    /// the red dot and the main city red point.
    /// </summary>
    private void RetrieveExp(int type, bool is_free, bool is_all)
    {
        if (m_taskFindTaskList == null || m_taskFindTaskList.Count <= 0)
        {
            return;
        }
        int index = m_taskFindTaskList.FindIndex(x => x.type == type);
        if (!is_all && index == -1)
        {
            return;
        }
        System.Action cb = () =>
        {
            EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.DailyActivity);
            // Redraws only the scroll view and the backgrounds, not the activity-point section.
            RefreshScrollView();
            CheckFindRedPoint();
        };
        TaskYesFindSys.Instance.RetrieveExp(type, is_free, is_all, cb);
    }

    //经验找回，胶囊入口红点提示
    private void CheckFindRedPoint()
    {
        List<TaskYesFindItem> l = TaskYesFindSys.Instance.GetCanFindTaskList();
        findRedPoint.gameObject.SetActive((l != null && l.Count > 0) ? true : false);
    }

    /// <summary>
    /// Campaigns with tasks get one of two labels: white when the task can be finished, black
    /// otherwise. Campaigns without tasks get the default label and show the effect when their
    /// related campaign in group 0 can go ahead; related campaign 21 also shows labelTrans.
    /// </summary>
    private void SetBtnState(DailyStatus dailyData, Transform btnTransform, Transform fxTrans, Transform labelTrans)
    {
        ResCampaign data = dailyData.m_res;
        if (data.taskID != null && data.taskID.Count > 0)
        {
            if (DailySys.Instance.CheckCanFinishTask(data))
            {
                //有任务要前往参与的
                SetLabel(GetTrans(btnTransform, "label"), TextData.GetText(2000236));
                btnTransform.GetComponent<UIWidget>().color = Color.white;
            }
            else
            {
                //有任务要前往参与的
                SetLabel(GetTrans(btnTransform, "label"), TextData.GetText(2000237));
                btnTransform.GetComponent<UIWidget>().color = Color.black;
            }
        }
        else
        {
            SetLabel(GetTrans(btnTransform, "label"), TextData.GetText(2000234));
            btnTransform.GetComponent<UIWidget>().color = Color.white;
            DailyStatus c;
            if (data.relateAct > 0 && DailySys.Instance.m_datas[0].TryGetValue(data.relateAct, out c) && c.m_state == DailyStateType.DST_CanGoahead)
            {
                SetActive(fxTrans, true);
                if (data.relateAct == 21)
                {
                    SetActive(labelTrans, true);
                }
            }
        }
    }

    /// <summary>
    /// Converts the current time to seconds since midnight; for example, 14:30:05 gives 52205. It
    /// then returns the first window that has not ended, unless that window's slot task has
    /// TST_Unknow state, in which case it returns the window after it. If no window qualifies, it
    /// falls back to time[0].
    /// </summary>
    private ActTime GetNextAcTime(ResCampaign data)
    {
        System.DateTime now = TimerSys.Instance.GetCurrentDate();
        int nowTime = now.Hour * 3600 + now.Minute * 60 + now.Second;
        for (int i = 0; i < data.time.Count; i++)
        {
            if (data.time[i].endTime > nowTime)
            {
                // The task condition applies only when the campaign has a task for slot i. If slot
                // i is the last window, the loop ends and time[0] is returned.
                if (data.taskID != null && data.taskID.Count > i && TaskSys.Instance.HasTask(data.taskID[i]) == TaskStateType.TST_Unknow)
                {
                    if (i + 1 < data.time.Count)
                        return data.time[i + 1];
                }
                else
                {
                    return data.time[i];
                }
            }
        }
        return data.time[0];
    }


    /// <summary>
    /// Forwards the drag and item-click setting to every scroll view that has been created; views
    /// still null are skipped.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_scrollView0 != null)
        {
            m_scrollView0.SetCanDrag(canDrag);
            m_scrollView0.SetCanClickItem(canDrag, null);
        }

        if (m_scrollView1 != null)
        {
            m_scrollView1.SetCanDrag(canDrag);
            m_scrollView1.SetCanClickItem(canDrag, null);
        }

        if (m_scrollView2 != null)
        {
            m_scrollView2.SetCanDrag(canDrag);
            m_scrollView2.SetCanClickItem(canDrag, null);
        }

        if (m_scrollView3 != null)
        {
            m_scrollView3.SetCanDrag(canDrag);
            m_scrollView3.SetCanClickItem(canDrag, null);
        }

        if (m_scrollView4 != null)
        {
            m_scrollView4.SetCanDrag(canDrag);
            m_scrollView4.SetCanClickItem(canDrag, null);
        }
    }

    /// <summary>
    /// Drives each created scroll view's per-frame update. Tabs never visited have no view and are
    /// skipped.
    /// </summary>
    void LateUpdate()
    {
        if (m_scrollView0 != null)
        {
            m_scrollView0.LateUpdate();
        }

        if (m_scrollView1 != null)
        {
            m_scrollView1.LateUpdate();
        }

        if (m_scrollView2 != null)
        {
            m_scrollView2.LateUpdate();
        }

        if (m_scrollView3 != null)
        {
            m_scrollView3.LateUpdate();
        }

        if (m_scrollView4 != null)
        {
            m_scrollView4.LateUpdate();
        }
    }



}
