/*
 * Runs a four-tab equipment window: tab 1 turns spare equipment and materials into exp for one
 * piece of equipment, tab 2 awakens it, tab 3 advances it to the equipment named by its level-up
 * config, and tab 4 raises its promotion level. The static m_item chooses the starting equipment,
 * and m_btnChooseIndex chooses the tab; InitWindowDetail shows that tab's root and refreshes it.
 * Clicks reach HandleWidgetClick and are routed by GameObject name. A 0.5 s press starts a
 * coroutine that adds or removes one material unit every 0.1 s. Selected exp is queued in
 * m_expList and replayed by Update on the copy m_qhEquip, so the bar can cross levels before the
 * server answers. Mall purchases go through the Lua MallSys and come back on the MallBuyItem
 * event, where the m_jxBuyItem and m_jinjieBuyItem deadlines decide whether the awake or advance
 * request is sent next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
public class QiangHuaNewUIWindow :  TopBarRoot
{
    // Open states (tabs): 1 强化, 2 觉醒, 3 进阶, 4 升品.
    public const int WIN_STATE_SHENG_JI = 1;
    public const int WIN_STATE_JUEXING = 2;
    public const int WIN_STATE_RONG_LIAN = 3;
    public const int WIN_STATE_SHENG_PIN = 4;


    #region 强化

    /// <summary>
    /// Parent of the tab buttons. IsClickBtnGroup reads a child's name ("tab1" to "tab4") to get
    /// the tab number, and ReSetTab re-lays out whichever children are active.
    /// </summary>
    Transform m_tabTrans;
    //tab1：强化
    Transform m_qhTrans;
    Transform m_qhItem;

    /// <summary>
    /// The bag list is built lazily in RefreshQHBag. The first call adds one cell template to
    /// m_bagScrollViewCS and creates the view component, and later calls only reload the items.
    /// </summary>
    Transform m_bagScrollViewTrans;
    TortaDorLimitScrollView m_bagScrollView = null;
    List<CScrollConstruct> m_bagScrollViewCS = null;
    //背包装备
    Transform m_bagScrollViewItem;
    //装备经验
    //装备选中经验表格
    List<float> m_expList = new List<float>();
    //正在播放的index
    int m_curPlayIndex = -1;
    //播放速度
    float m_speed = 1;
    //动画时间
    float m_durTime = 0.5f;
    //当前强化装备index
    int m_curQHIndex = 0;

    /// <summary>
    /// Shown in place of each stat value when GetAttr runs with isDescrip set.
    /// </summary>
    const string DefaultDescrip = "--";
    /// <summary>
    /// NGUI colour tags that are put in front of label text; the label renders what follows in that
    /// colour.
    /// </summary>
    const string NumGreen = "[19d42b]";
    const string NumWhite = "[f6f5ff]";

    /// <summary>
    /// Static, so it is shared by every instance and set by other code before the window opens. An
    /// m_pos of 0 makes tabs 1 and 2 list only this equipment; otherwise they list every equipped
    /// piece. IsClickJinjie and IsClickSP replace it when another slot is picked.
    /// </summary>
    public static WeaponBagItem m_item;

    Transform m_qhBtnTrans;

    /// <summary>
    /// Size given to each CScrollConstruct of the awake attribute scroll view in SetUIElement.
    /// </summary>
    Vector2 m_jxAttrScale = new Vector2(380, 5);

    //tab2：觉醒
    Transform m_jxTrans;
    Transform m_jxItem;
    /// <summary>
    /// Created on first use by RefreshJXAttrScrollView, and released in ClearMemory.
    /// </summary>
    TortaDorScollView m_jxAttrscrollView;
    Transform m_jxAttrscrollViewRootNode;
    List<CScrollConstruct> m_jxAttrscrollViewCS;
    //当前觉醒装备index
    int m_curJXIndex = 0;
    /// <summary>
    /// Filled by RefreshJXMats from the first two awake cost entries. HandleClickJXMat indexes it
    /// with the digit at the end of a clicked "icon_equipN" name.
    /// </summary>
    ResItem[] m_awakeEeuipArray = new ResItem[3];
    //自动使用钻石购买时冷却时间
    float m_jxBuyItem = 0;

    //tab3：进阶
    Transform m_jinjieTrans;
    /// <summary>
    /// Filled in order from children equip1 to equip10 under the advance tab. Children that are not
    /// found are skipped.
    /// </summary>
    List<Transform> m_equipTrans;

    Transform m_combatValue;
    Transform m_shengpinTrans;
    List<Transform> m_equipTransSP;
    Transform m_playerRoot;

    /// <summary>
    /// Rebuilt by GetQHBagItems. A cell's list index is also its scroll-view index and the number
    /// in its "item_N" name, which the press and click handlers parse.
    /// </summary>
    List<WeaponBagItemSelect> m_bagItems;
    List<EquipData> m_qhEquips;
    List<EquipData> m_jxEquips;

    TortaDorButtonGroup m_buttonGroup;
    /// <summary>
    /// Running total of exp selected in the bag, changed by SetExp. Tab switches, closing the
    /// window and ClearSelect reset it. OnSelectQualityTips reads it to tell whether any unit was
    /// selected.
    /// </summary>
    float m_exp;
    bool m_isPlayQHExpAnim = false;
    bool m_isPlayQHSucAnim = false;

    int m_openQH = 0;
    int m_openJX = 0;

    /// <summary>
    /// Whether the awake tab may buy missing materials from the mall. HandleJXCheckButton toggles
    /// it, and SendAwakeStageReq checks it.
    /// </summary>
    bool m_jxCheckBoxClick = true;

    int m_btnChooseIndex = 1;//选中的tab是哪个
    bool m_canSendJinjieReq = true; //是否可以发送进阶请求

    /// <summary>
    /// While true, Update does nothing. It is set on close and after a strengthen response, and
    /// SetExp clears it again unless m_isPlayQHExpAnim is set.
    /// </summary>
    bool m_stopQHAnim = false;

    /// <summary>
    /// A display copy of level and exp that Update moves as queued exp plays. The real EquipData is
    /// left untouched, and SetQHEquip resets the copy from it.
    /// </summary>
    QHEquip m_qhEquip;
    /// <summary>
    /// gapTrans, progressTrans and expSprite are looked up once by RefreshAwakeStage and cached.
    /// </summary>
    Transform gapTrans;
    Transform progressTrans;
    UISprite expSprite;
    bool isOpen;
    /// <summary>
    /// The bag cell whose tick and counter SetExp redraws. Clicks and long presses set it.
    /// </summary>
    Transform m_clickOrPressTrans;
    /// <summary>
    /// Set by ScrDragCallback while the bag list is dragged, so a pending 0.5 s long-press timer
    /// does not start adding items. Each new press clears it.
    /// </summary>
    bool m_scrDraging = false;
    /// <summary>
    /// How much of the current m_expList entry Update has already applied. It goes back to 0 when
    /// that entry is removed.
    /// </summary>
    float m_curStepUseExp = 0;
    float m_passTime = 0;
    /// <summary>
    /// Passed back into ShowLianHuaTai on each model refresh, so the existing object can be handed
    /// over again.
    /// </summary>
    GameObject lianHuaTaiGO;
    /// <summary>
    /// Makes RefreshNameInfo shift the name label left only once, however often it runs.
    /// </summary>
    bool m_nameCorrect = false;
    /// <summary>
    /// Awake-stage markers cloned from gapTrans. RefreshAwakeStage reuses them, hides the extra
    /// ones and clones more only when a stage count is larger than any seen before.
    /// </summary>
    List<GameObject> positionsList = new List<GameObject>();



    /// <summary>
    /// Opening resets the indices, flags and tab, then runs RefreshBtnGroup, InitWindowDetail and
    /// InitTopBar in that order. InitWindowDetail needs m_btnChooseIndex and the equipment lists
    /// set first. Closing clears the queued exp animation and stops Update through m_stopQHAnim.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 1)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        isOpen = open;


        if (open)
        {
            m_openJX = 0;
            m_openQH = 0;
            m_curQHIndex = 0;
            m_curJXIndex = 0;

            // A state outside 1 to 4 matches no case in InitWindowDetail, so no tab content is
            // shown.
            m_btnChooseIndex = state;
            m_isPlayQHExpAnim = false;
            m_isPlayQHSucAnim = false;
            m_stopQHAnim = false;
            m_canSendJinjieReq = true;

            // The lists are created once and reused; the refresh methods clear them before filling
            // them.
            if (m_qhEquips == null)
            {
                m_qhEquips = new List<EquipData>();
            }
            if (m_jxEquips == null)
            {
                m_jxEquips = new List<EquipData>();
            }
            RefreshBtnGroup();
            InitWindowDetail();
            InitTopBar();
            SetActive(GetTrans("helpBtn"), false);

            SetBackGroundCameraWithWndLayer();
            GetTrans("topBarRoot").GetComponent<UIPanel>().depth = 0;
            // Called with false so it keeps the tab2 visibility that InitWindowDetail has just
            // set.
            ReSetTab(false);
        }
        else
        {
            m_exp = 0;

            // Coroutines are stopped on close unless both GameRoot.Clear_Memory_RealTime and
            // Constants.CLEAR_MEMORY_REALTIME are true.
            if(!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
            {
                StopAllCoroutines();
            }

            m_isPlayQHSucAnim = false;

            // Dropping the queue and setting m_stopQHAnim keeps Update from animating exp that
            // belonged to the previous opening.
            m_expList.Clear();
            m_curPlayIndex = -1;
            m_stopQHAnim = true;
        }
    }

    /// <summary>
    /// Runs the base cleanup first, then releases the contents of both scroll views if they were
    /// created.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (null != m_bagScrollView)
        {
            m_bagScrollView.ClearAndDestoryFromMemory();
        }
        if (null != m_jxAttrscrollView)
        {
            m_jxAttrscrollView.ClearAndDestoryFromMemory();
        }
    }

    /// <summary>
    /// SetUIElement must run before SetEventHandler, so that the cached transforms exist before any
    /// handler can refresh UI.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
        SetEventHandler();
    }

    Transform m_helpBtn;
    #region Element
    /// <summary>
    /// Caches the transforms for all four tabs. The bag cell template is hidden here because
    /// RefreshQHBag clones it instead of showing it.
    /// </summary>
    void SetUIElement()
    {
        m_helpBtn = GetTrans("helpBtn");
        m_tabTrans = GetTrans("tab");
        m_buttonGroup = new TortaDorButtonGroup(m_tabTrans, true, false);
        m_qhTrans = GetTrans("qianghua");
        m_qhItem = GetTrans(m_qhTrans, "content_left");
        m_bagScrollViewTrans = GetTrans(m_qhTrans, "ScrollView");

        var contentRight = GetTrans(m_qhTrans, "content_right");

        m_bagScrollViewItem = GetTrans(GetTrans(contentRight, "items"), "icon_equip");
        SetActive(m_bagScrollViewItem, false);
        m_qhBtnTrans = GetTrans(m_qhTrans, "btn_qianghua");

        m_jxTrans = GetTrans("juexing");
        m_jxItem = GetTrans(m_jxTrans, "content_left");

        m_jxAttrscrollViewRootNode = GetTrans(GetTrans(m_jxTrans, "content_right"), "scroll_view_root");
        Transform attrlabel = GetTrans(m_jxTrans, "attrlabel");
        SetActive(attrlabel, false);
        // Two constructs built from the same hidden template. RefreshJXAttrScrollView passes 0 and
        // 1 as the first CScrollGet argument.
        CScrollConstruct item = new CScrollConstruct(attrlabel.gameObject, m_jxAttrScale, 1);
        CScrollConstruct item2 = new CScrollConstruct(attrlabel.gameObject, m_jxAttrScale, 1);
        m_jxAttrscrollViewCS = new List<CScrollConstruct>();
        m_jxAttrscrollViewCS.Add(item);
        m_jxAttrscrollViewCS.Add(item2);

        //进阶
        m_equipTrans = new List<Transform>();
        m_jinjieTrans = GetTrans("jinjie");
        // Looks up equip1 to equip10. The loop bound matches the ten slots that RefreshEquips
        // walks.
        for (int i = 1; i <= 10; ++i)
        {
            Transform t = GetTrans(m_jinjieTrans, "equip" + i);
            if (t != null)
            {
                m_equipTrans.Add(t);
            }
        }
        //战力
        m_combatValue = GetTrans(GetTrans("zdl_root"), "value");


        m_shengpinTrans = GetTrans("shengpin");
        m_equipTransSP = new List<Transform>();
        for (int i = 1; i <= 10; ++i)
        {
            Transform t = GetTrans(m_shengpinTrans, "equip" + i);
            if (t != null)
            {
                m_equipTransSP.Add(t);
            }
        }
        m_playerRoot = GetTrans("playercom");
    }

    Coroutine m_pressAddCor;

    /// <summary>
    /// Three handlers go on EventSys. The awake-material refresh ignores its parameters and only
    /// calls RefreshJXMats.
    /// </summary>
    void SetEventHandler()
    {
        EventSys.Instance.AddHander(EEventType.SelectQualityTips, OnSelectQualityTips);
        EventSys.Instance.AddHander(EEventType.CGG_REFRESH_JXMATS, (eventID, p1, p2) =>
        {
            RefreshJXMats();
        });
        EventSys.Instance.AddHander(EEventType.MallBuyItem, MallBuyItemCallBack);
    }

    /// <summary>
    /// Reply from the quality tips window that OnAutoAddClicked opens with state 2. param2 == 2
    /// identifies that source, and param1 carries the quality bitmask that CheckQuality reads. The
    /// method clears the current selection, then walks the sorted bag adding one unit at a time
    /// while the exp cap and the money check both pass. It stops after 300 units.
    /// </summary>
    void OnSelectQualityTips(EEventType eventId, object param1, object param2)
    {
        // Ignores the event while the window is closed.
        if (!m_open) return;
        if ((int)param2 == 2)
        {
            if (m_qhEquips.Count <= m_curQHIndex) return;

            int quality = (int)param1;
            // The chosen mask is kept on EquipSys.Instance.
            EquipSys.Instance.m_strength_quality = quality;

            List<EquipData> eds = new List<EquipData>();
            List<BagItem> bis = new List<BagItem>();

            m_exp = 0;
            bool curQualityEquipCanExp = false;
            bool canNotComeIn = false;
            // Resets the display copy to the equipment's real level and exp, so the animation
            // starts from the server state.
            SetQHEquip(-1);

            RefreshQHScrollView(m_curQHIndex);
            ClearSelect();


            // Upper bound on units picked by one auto-add.
            int maxComeInExpEquips = 300;
            int curComeInExpEquips = 0;
            for (int i = 0; i < m_bagItems.Count; ++i)
            {
                if (curComeInExpEquips >= maxComeInExpEquips)
                {//单次使用经验材料超过上限时
                    break;
                }
                WeaponBagItemSelect wbi = m_bagItems[i];
                if (wbi.m_equip != null)
                {
                    if (CheckQuality(wbi.m_equip.m_tableData.quality, quality))
                    {
                        curQualityEquipCanExp = true;
                        // Adds one unit per pass. Every pass sums all current selections again
                        // through GetCurSelectedExp, so each check includes the units already
                        // picked in this loop.
                        for (int j = 0; j < wbi.m_num; ++j)
                        {
                            if (curComeInExpEquips > maxComeInExpEquips)
                            {
                                break;
                            }
                            int provExp = GetProvideExp(wbi, true);
                            // A unit that would push exp past what CanAddExp allows is skipped,
                            // and the loop goes on with the next unit.
                            if (EquipSys.CanAddExp(m_qhEquips[m_curQHIndex], GetCurSelectedExp() + provExp) == true)
                            {
                                // A unit the player cannot pay for marks canNotComeIn, so the
                                // closing tip can use a different text.
                                if (!EquipSys.CheckHasEnoughMoneyStrength(GetCurSelectedExp() + provExp, m_qhEquips[m_curQHIndex]))
                                {
                                    canNotComeIn = true;
                                    continue;
                                }
                                else
                                {
                                    // SetExp raises m_selectNum and queues the exp for Update. The
                                    // full list is redrawn at the end by InitItemCount.
                                    SetExp(wbi, 1);
                                    curComeInExpEquips++;
                                }
                            }
                        }
                    }
                }
                else if(wbi.m_item != null)
                {
                    if (CheckQuality(wbi.m_item.quality, quality))
                    {
                        curQualityEquipCanExp = true;
                        for (int j = 0; j < wbi.m_num; ++j)
                        {
                            if (curComeInExpEquips > maxComeInExpEquips)
                            {
                                break;
                            }
                            int provExp = GetProvideExp(wbi, true);
                            if (EquipSys.CanAddExp(m_qhEquips[m_curQHIndex], GetCurSelectedExp() + provExp) == true)
                            {
                                if (!EquipSys.CheckHasEnoughMoneyStrength(GetCurSelectedExp() + provExp, m_qhEquips[m_curQHIndex]))
                                {
                                    canNotComeIn = true;
                                    continue;
                                }
                                else
                                {
                                    SetExp(wbi, 1);
                                    curComeInExpEquips++;

                                }
                            }
                        }
                    }
                }
            }
            // A mask of 0 matches no quality, so no tip is shown. Otherwise a tip appears only
            // when some bag item matched but no unit was selected: text 1782 if the money check
            // refused a unit, 105001 otherwise.
            if (quality != 0)
            {
                if (curQualityEquipCanExp && m_exp <= 0)
                {
                    if (canNotComeIn == true)
                    {
                        WindowRoot.ShowTips(TextData.GetText(1782));
                    }
                    else
                    {
                        WindowRoot.ShowTips(TextData.GetText(105001));
                    }
                }
            }

            // Redraws every cell so each counter shows the new selection, and clears the
            // highlighted index.
            m_bagScrollView.InitItemCount(m_bagItems.Count, true);
            m_bagScrollView.SelectIndex = -1;
        }
    }

    /// <summary>
    /// Sums provide exp times selected count over all selected cells. For example, an equipment
    /// unit worth 50 selected twice and a material worth 30 selected three times give 100 + 90 =
    /// 190. Cells with neither equipment nor material add nothing.
    /// </summary>
    int GetCurSelectedExp()
    {
        int res = 0;
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            WeaponBagItemSelect bi = m_bagItems[i];
            if (bi.m_equip != null)
            {
                if (bi.m_select == true)
                {
                    res += GetProvideExp(bi, true) * bi.m_selectNum;
                }
            }
            else if(bi.m_item != null)
            {
                if (bi.m_select == true)
                {
                    res += GetProvideExp(bi, true) * bi.m_selectNum;
                }
            }
        }
        return res;
    }

    /// <summary>
    /// qualityMask is a bitmask from the quality tips window. Bit 1 selects quality 0, bit 2 quality 1,
    /// bit 4 quality 3 and bit 8 quality 5. For example, a qualityMask of 5 (1 | 4) accepts quality 0 and
    /// quality 3 materials. Other qualities are never accepted.
    /// </summary>
    bool CheckQuality(int quality, int qualityMask)
    {
        if ((qualityMask & 1) != 0 && quality == 0)
        {
            return true;
        }
        if ((qualityMask & 2) != 0 && quality == 1)
        {
            return true;
        }
        if ((qualityMask & 4) != 0 && quality == 3)
        {
            return true;
        }
        if ((qualityMask & 8) != 0 && quality == 5)
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// m_isClickHappen is set first so that a pending 0.5 s long-press timer sees a click and does
    /// not start. CheckBtnCanClick and the two purchase deadlines can refuse the click before any
    /// routing happens.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        m_isClickHappen = true;
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        // Clicks are dropped while an awake purchase started by SendAwakeStageReq has not yet
        // reached its deadline.
        if (m_jxBuyItem != 0 && m_jxBuyItem > Time.realtimeSinceStartup)
        {
            return;
        }

        // Likewise for the 1 s advance purchase started in IsClickJinjie.
        if (m_jinjieBuyItem != 0 && m_jinjieBuyItem > Time.realtimeSinceStartup)
        {
            return;
        }

        base.HandleWidgetClick(gb);
        if (gb == null) return;

        switch (gb.name)
        {
            case "btn_qianghua":
                OnQHClicked();
                break;
            case "btn_auto_add":
                OnAutoAddClicked();
                break;
            case "btn_awake":
                OnAwakeClicked();
                break;
            case "qharrowL":
                OnQHArrowClicked(-1);
                break;
            case "qharrowR":
                OnQHArrowClicked(1);
                break;
            case "jxarrowL":
                OnJXArrowClicked(-1);
                break;
            case "jxarrowR":
                OnJXArrowClicked(1);
                break;
            case "CostItem":
                HandleClickJinJieMat();
                break;
            case "SPCostItem":
                HandleClickSpMat();
                break;
            case "helpBtn":
                HandleHelpInfoWindow.m_title = TextData.GetText(1100078);
                HandleHelpInfoWindow.m_content = TextData.GetText(1100079);
                HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true);
                break;
            case "juexingCheckbox":
                HandleJXCheckButton();
                break;
            case "jinjieCheckbox":
                HandleJinJieCheckButton();
                break;
            case "shengpinCheckbox":
                HandleShengPinCheckButton();
                break;
            default:
                // The order matters: awake material slots ("icon_equipN") are tested first, then
                // tab buttons by parent name, then bag cells, and last the equipment slots of tabs
                // 3 and 4.
                if (HandleClickJXMat(gb))
                {
                    break;
                }
                if (IsClickBtnGroup(gb))
                {
                    break;
                }
                if (IsClickQHBagItem(gb))
                {
                    break;
                }
                IsClickEquipItem(gb);
                break;
        }
    }

    /// <summary>
    /// Toggles the auto-buy flag and shows the tick and price under the checkbox to match it.
    /// HandleJinJieCheckButton and HandleShengPinCheckButton do the same for their tabs.
    /// </summary>
    void HandleJXCheckButton()
    {
        m_jxCheckBoxClick = !m_jxCheckBoxClick;
        Transform btn = GetTrans(m_jxTrans, "juexingCheckbox");
        SetActive(GetTrans(btn, "checkico"), m_jxCheckBoxClick);
        SetActive(GetTrans(btn, "num"), m_jxCheckBoxClick);
    }

    bool m_jinjieCheckBoxClick = true;

    void HandleJinJieCheckButton()
    {
        m_jinjieCheckBoxClick = !m_jinjieCheckBoxClick;
        Transform btn = GetTrans(m_jinjieTrans, "jinjieCheckbox");
        SetActive(GetTrans(btn, "checkico"), m_jinjieCheckBoxClick);
        SetActive(GetTrans(btn, "num"), m_jinjieCheckBoxClick);
    }

    #region 长按 单击 拖动
    /// <summary>
    /// Cleared when a press starts and set by HandleWidgetClick. The long-press timer treats a set
    /// value as "this was a tap".
    /// </summary>
    bool m_isClickHappen = false;
    int m_isPressing = 0; //2 减少材料 ，1 增加材料
    /// <summary>
    /// Index into m_bagItems of the cell being held, or -1 when nothing is held.
    /// </summary>
    int m_pressIndex = -1;
    /// <summary>
    /// Stays true after a long press ends. IsClickQHBagItem and IsClickEquipItem then ignore the
    /// click that the release produces, and the next press clears it.
    /// </summary>
    bool m_isPressHappen = false;//为了区分长按后释放也会导致触发单击 而做的标记
    /// <summary>
    /// For a bag cell ("item_N") or its tick ("icon_ticket"), a 0.5 s timer starts. If no click or
    /// drag happened by then, the press becomes a long press and DoingPressAddItem runs: pressing
    /// the cell adds units, pressing its tick removes them.
    /// </summary>
    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        // A press is not a click: it does not count against the click interval (as in
        // SmallChatWindowRoot), or the click that ends every tap on a cell would be refused.
        if (!CheckBtnCanClick(pressObj.m_GameObject, false))
        {
            return;
        }
        base.HandleWidgetPressed(pressObj);
        //list item 名字为 item_0-n
        string pressName = pressObj.m_GameObject.name;
        m_isClickHappen = false;
        m_scrDraging = false;
        m_isPressHappen = false;
        // Bag cells are named "item_<index>" by InitBagItem, so the first four characters pick
        // them out.
        if (pressName.Substring(0, 4).Equals("item"))//long press 装备 e.g. item_0
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {//检查是不是在0.5秒后还处于按下状态

                if (m_scrDraging == false && m_isClickHappen == false)
                {
                    m_isPressing = 1;
                    m_isPressHappen = true;
                    // For "item_12", Substring(5) is "12", so index 12.
                    int selectIndex = int.Parse(pressName.Substring(5));
                    m_pressIndex = selectIndex;
                    m_clickOrPressTrans = pressObj.m_GameObject.transform;
                    //开启调用增加经验的携程

                    if (m_pressAddCor != null)
                    {
                        StopCoroutine(m_pressAddCor);
                        m_pressAddCor = null;
                    }
                    m_pressAddCor = StartCoroutine(DoingPressAddItem());
                }
            }, 0.5f);
        }
        else if (pressName.Equals("icon_ticket"))//long press 减少选中的装备
        {
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {//检查是不是在0.5秒后还处于按下状态
                if (m_scrDraging == false && m_isClickHappen == false)
                {
                    m_isPressing = 2;
                    m_isPressHappen = true;
                    // The tick is a child of its cell, so the cell transform and its index come
                    // from the parent.
                    m_clickOrPressTrans = pressObj.m_GameObject.transform.parent;
                    int selectIndex = int.Parse(m_clickOrPressTrans.gameObject.name.Substring(5));
                    m_pressIndex = selectIndex;

                    if (m_pressAddCor != null)
                    {
                        StopCoroutine(m_pressAddCor);
                        m_pressAddCor = null;
                    }
                    m_pressAddCor = StartCoroutine(DoingPressAddItem());
                }
            }, 0.5f);
        }
    }

    /// <summary>
    /// Releasing a bag cell or tick stops the press loop. m_isPressHappen is left alone so the
    /// click that follows the release is ignored.
    /// </summary>
    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetRelease(pressObj);
        string pressName = pressObj.m_GameObject.name;
        if (pressName.Substring(0, 4).Equals("item")
            || pressName.Equals("icon_ticket"))//长按后释放
        {
            m_pressIndex = -1;
            m_isPressing = 0;
            if (m_pressAddCor != null)
            {
                StopCoroutine(m_pressAddCor);
                m_pressAddCor = null;
            }
        }
    }
    /// <summary>
    /// Passed to the bag scroll view in RefreshQHBag as its drag callback.
    /// </summary>
    void ScrDragCallback(GameObject gb)
    {
        m_scrDraging = true;
    }
    /// <summary>
    /// Every 0.1 s while m_isPressing is above 0, adds (mode 1) or removes (mode 2) one unit of the
    /// held cell. It ends when the press is released, or when CanAddExp refuses the next step; in
    /// that case it shows tip 105001. Holding for one second after the timer fires moves about ten
    /// units.
    /// </summary>
    IEnumerator DoingPressAddItem()
    {
        while (m_isPressing > 0)
        {
            if (m_pressIndex >= 0
                && m_pressIndex < m_bagItems.Count)
            {
                int n = 1;
                if (m_isPressing == 2)
                {
                    n = -1;
                }
                WeaponBagItemSelect wbi = m_bagItems[m_pressIndex];
                // When removing, the provide exp is negative, so CanAddExp checks the lower total.
                int provideExp = GetProvideExp(wbi, m_isPressing == 1 ? true : false);
                if (!EquipSys.CanAddExp(m_qhEquips[m_curQHIndex], GetCurSelectedExp() + provideExp))
                {
                    WindowRoot.ShowTips(TextData.GetText(105001));
                    yield break;
                }
                
                SetExp(wbi, n);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
    #endregion

    /// <summary>
    /// 切换强化分解上一个下一个
    /// </summary>
    /// <param name="dir"></param>
    void OnQHArrowClicked(int dir)
    {
        // Clamps the new index to the list. At index 0 with dir -1 it clamps back to 0 and returns
        // without changes. On a real move it stops every coroutine, including a press loop and a
        // success animation, then reloads the display copy, the view, the selection and the
        // arrows.
        int curIndex = m_curQHIndex + dir;
        if (curIndex < 0)
        {
            curIndex = 0;
        }
        else if (curIndex >= m_qhEquips.Count)
        {
            curIndex = m_qhEquips.Count - 1;
        }
        if (m_curQHIndex == curIndex)
        {
            return;
        }

        StopAllCoroutines();
        m_isPlayQHExpAnim = false;
        m_curQHIndex = curIndex;
        SetQHEquip();
        RefreshQHScrollView(m_curQHIndex);

        ClearSelect();
        RefreshQHArrow();
    }
    //切换觉醒上一个下一个
    void OnJXArrowClicked(int dir)
    {
        // Clamped the same way, but with no early return, so pressing an arrow at either end still
        // refreshes the awake tab.
        int curIndex = m_curJXIndex + dir;
        if (curIndex < 0)
        {
            curIndex = 0;
        }
        else if (curIndex >= m_jxEquips.Count)
        {
            curIndex = m_jxEquips.Count - 1;
        }
        m_curJXIndex = curIndex;
        RefreshJXScrollView(m_curJXIndex);
        RefreshJXAttrScrollView();
        RefreshJXMats();
        RefreshJXArrow();
    }

    /// <summary>
    /// Collects what is selected. Each selected equipment unit becomes its own EquipData copy
    /// carrying one identifier, and materials are summed per item ID into BagItem entries. Tip
    /// 103050 is shown if nothing is selected. The server reply triggers a rebuild of the bag and
    /// the view, and the success animation.
    /// </summary>
    void OnQHClicked()
    {
        if (m_curQHIndex >= m_qhEquips.Count)
        {
            return;
        }

        //检查是不是有投入的经验
        List<EquipData> eds = new List<EquipData>();
        List<BagItem> bis = new List<BagItem>();
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            WeaponBagItemSelect wbi = m_bagItems[i];
            if (wbi.m_select == true)
            {
                if (wbi.m_equip != null)
                {
                    for (int j = 0; j < wbi.m_selectNum; ++j)
                    {
                        // m_eqIdentifiers holds one identifier per stacked unit (see
                        // GetEquipBagItems), so the first m_selectNum identifiers name the units
                        // being consumed.
                        EquipData ced = new EquipData(wbi.m_equip);
                        ced.m_identifier = wbi.m_eqIdentifiers[j];
                        eds.Add(ced);
                    }
                }
                else
                {
                    // Cells with the same item ID are merged into one BagItem with the counts
                    // added together.
                    bool exist = false;
                    for (int j = 0; j < bis.Count; ++j)
                    {
                        if (bis[j].id == wbi.m_item.ID)
                        {
                            bis[j].num += wbi.m_selectNum;
                            exist = true;
                            break;
                        }
                    }
                    if (!exist)
                    {
                        BagItem bi = new BagItem();
                        bi.id = wbi.m_item.ID;
                        bi.num = wbi.m_selectNum;
                        bis.Add(bi);
                    }
                }
            }
        }
        if (eds.Count <= 0 && bis.Count <= 0)
        {
            WindowRoot.ShowTips(TextData.GetText(103050));
            return;
        }
        EquipData ed = m_qhEquips[m_curQHIndex];
        ResItem ec = ed.m_tableData;
        // The level and a copy are taken before the request. The callback then reads the same ed
        // object, so afterLv reflects what the strengthen reply changed on it.
        int beforeLv = ed.m_strengthLv;
        EquipData beforeEd = new EquipData(ed);
        EquipSys.Instance.ReqStrengthEquip(ed, eds, bis, (msg) =>
        {
            m_stopQHAnim = true;
            RefreshQHBag();
            RefreshQHScrollView(m_curQHIndex);
            SetQHEquip();
            // Turning the effect off and on again restarts it even if it is still playing.
            SetActive(GetTrans("fx_qianghuachenggong_ui"), false);
            SetActive(GetTrans("fx_qianghuachenggong_ui"), true);
            int afterLv = ed.m_strengthLv;
            StartCoroutine(PlayQHSucAnim(beforeLv, afterLv, beforeEd, ec));
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
            SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_qianghua);
            SetPlayerWindowTabRedPoint();
        });
    }

    /// <summary>
    /// For each stat the pre-strengthen copy has, it shows a floating "+gain" and waits 0.3 s. The
    /// gain is the table stat times (level multiplier - 1), truncated, minus the strengthen part
    /// the copy already had. For example, maxHP 1000, multiplier 1.25 and an old part of 200 give
    /// 250 - 200 = +50. WeaponChange is posted at the end.
    /// </summary>
    IEnumerator PlayQHSucAnim(int beforeLv, int afterLv, EquipData ed, ResItem ec)
    {
        m_isPlayQHSucAnim = true;
        string str = "";

        float delayTime = 0.3f;

        // With no config for afterLv, uper stays 0, so each shown value is minus the old
        // strengthen part.
        var upgradeConfig = EquipSys.GetEquipUpgradeConfig(afterLv);

        if (ed.m_totalAttrNoAdv.hp > 0)
        {
            float uper = 0;
            if (upgradeConfig != null)
            {
                uper += (upgradeConfig.hp - 1);
            }

            int addValue = (int)(ec.maxHP * uper) - ed.m_strengthAttr.hp;
            str = TextData.GetText(1014, new string[] { "+", "" + addValue });
            PlaySingelEquipAnim(str);
            yield return new WaitForSeconds(delayTime);
        }

        if (ed.m_totalAttrNoAdv.attack > 0)
        {
            float uper = 0;
            if (upgradeConfig != null)
            {
                uper += (upgradeConfig.attack - 1);
            }

            int addValue = (int)(ec.attack * uper) - ed.m_strengthAttr.attack;
            str = TextData.GetText(1016, new string[] { "+", "" + addValue });
            PlaySingelEquipAnim(str);
            yield return new WaitForSeconds(delayTime);
        }

        if (ed.m_totalAttrNoAdv.defense > 0)
        {
            float uper = 0;
            if (upgradeConfig != null)
            {
                uper += (upgradeConfig.defense - 1);
            }

            int addValue = (int)(ec.defense * uper) - ed.m_strengthAttr.defense;
            str = TextData.GetText(1018, new string[] { "+", "" + addValue });
            PlaySingelEquipAnim(str);
            yield return new WaitForSeconds(delayTime);
        }

        if (ed.m_totalAttrNoAdv.magicDefense > 0)
        {
            float uper = 0;
            if (upgradeConfig != null)
            {
                uper += (upgradeConfig.magicDefense - 1);
            }

            int addValue = (int)(ec.magicDefense * uper) - ed.m_strengthAttr.magicDefense;
            str = TextData.GetText(1019, new string[] { "+", "" + addValue });
            PlaySingelEquipAnim(str);
            yield return new WaitForSeconds(delayTime);
        }

        if (ed.m_totalAttrNoAdv.crit > 0)
        {
            float uper = 0;
            if (upgradeConfig != null)
            {
                uper += (upgradeConfig.crit - 1);
            }

            int addValue = (int)(ec.crit * uper) - ed.m_strengthAttr.crit;
            str = TextData.GetText(1021, new string[] { "+", "" + addValue });
            PlaySingelEquipAnim(str);
            yield return new WaitForSeconds(delayTime);
        }

        if (ed.m_totalAttrNoAdv.hit > 0)
        {
            float uper = 0;
            if (upgradeConfig != null)
            {
                uper += (upgradeConfig.hit - 1);
            }

            int addValue = (int)(ec.hit * uper) - ed.m_strengthAttr.hit;
            str = TextData.GetText(1020, new string[] { "+", "" + addValue });

            PlaySingelEquipAnim(str);
            yield return new WaitForSeconds(delayTime);
        }

        if (ed.m_totalAttrNoAdv.dodge > 0)
        {
            float uper = 0;
            if (upgradeConfig != null)
            {
                uper += (upgradeConfig.dodge - 1);
            }

            int addValue = (int)(ec.dodge * uper) - ed.m_strengthAttr.dodge;
            str = TextData.GetText(1015, new string[] { "+", "" + addValue });

            PlaySingelEquipAnim(str);
            yield return new WaitForSeconds(delayTime);
        }
        m_isPlayQHSucAnim = false;
        EventSys.Instance.AddEvent(EEventType.WeaponChange, null);
    }
    /// <summary>
    /// Opens the quality tips window with state 2. Its choice comes back through
    /// OnSelectQualityTips.
    /// </summary>
    void OnAutoAddClicked()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, true, 2);
    }

    void OnAwakeClicked()
    {
        SendAwakeStageReq();
    }
    
    /// <summary>
    /// Deadline that blocks repeated awake sends. diffAwakeTime is how far ahead it is set, and a 3
    /// s timer also resets it to 0.
    /// </summary>
    float m_canClickAwakeBtn = 0;
    float diffAwakeTime = 4f;

    //弃用 方便debug查看这个window使用旧觉醒代码
    void SendOldAwakeReq()
    {
        //防止请求未返回时再次点击
        if (m_canClickAwakeBtn != 0 && m_canClickAwakeBtn > Time.realtimeSinceStartup)
        {
            return;
        }

        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }

        if (EquipSys.Instance.CheckCanAwake(m_jxEquips[m_curJXIndex]) == false)
        {
            return;
        }

        m_canClickAwakeBtn = Time.realtimeSinceStartup + diffAwakeTime;

        EquipData beforeEquip = new EquipData(m_jxEquips[m_curJXIndex]);
        EquipSys.Instance.ReqAwakeEquip(m_jxEquips[m_curJXIndex], (msg) =>
        {
            RefreshJXScrollView(m_curJXIndex);
            RefreshJXAttrScrollView();
            RefreshJXMats();
            HandleEquipAdvUpWindow.m_JXBeforeEquip = beforeEquip;
            HandleEquipAdvUpWindow.m_JXAfterEquip = m_jxEquips[m_curJXIndex];
            TortaDorWindowMgr.Instance.SetWindowStatus(
                TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 2);
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1);
            SetPlayerWindowTabRedPoint();

            m_canClickAwakeBtn = 0;
        }, (msg) =>
        {
            m_canClickAwakeBtn = 0;
        });
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            m_canClickAwakeBtn = 0;
        }, 3f);
    }

    /// <summary>
    /// If the equipment cannot awake now: awake not allowed by config gives tip 181020; auto-buy on
    /// with a mall price available buys each missing material; otherwise error 2402 is shown. If it
    /// can awake, it locks the button and sends the request.
    /// </summary>
    void SendAwakeStageReq()
    {
        //防止请求未返回时再次点击
        if (m_canClickAwakeBtn != 0 && m_canClickAwakeBtn > Time.realtimeSinceStartup)
        {
            return;
        }

        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }

        if (EquipSys.Instance.CheckCanAwake(m_jxEquips[m_curJXIndex]) == false)
        {
            if (EquipSys.CheckCanAwakeInConfig(m_jxEquips[m_curJXIndex]) == false)
            {
                WindowRoot.ShowTips(181020);
                return;
            }
            else
            {
                if (CheckCanBuyMall() == true
                    && m_jxCheckBoxClick == true)
                {
                    EquipData ed = m_jxEquips[m_curJXIndex];
                    if (EquipSys.CheckCanAwakeInConfig(ed))
                    {
                        var ri = ed.m_tableData;
                        // Walks the awake cost entries. For example, needing 5 and holding 2 buys
                        // 3; needing 5 and holding 5 is skipped.
                        for (int i = 0; i < ri.equip.Count; i++)
                        {
                            ResItem config = EquipSys.GetEquipConfig(ri.equip[i].id);
                            if (config != null)
                            {
                                int num = PackSys.CreateInstance().GetItemByID(config.ID).num;
                                if (ri.equip[i].num - num <= 0)
                                {
                                    continue;
                                }
                                m_canClickAwakeBtn = Time.realtimeSinceStartup + diffAwakeTime;
                                // Both deadlines are set 4 s ahead. MallBuyItemCallBack then knows
                                // a successful purchase should be followed by the awake request.
                                m_jxBuyItem = Time.realtimeSinceStartup + diffAwakeTime;
                                GameRoot.Instance.GetLuaSystem("MallSys").CallLuaFunc("BuyItemByItemId",new object[] {ri.equip[i].id, (ri.equip[i].num - num) });
                            }
                        }
                        return;
                    }
                }
                WindowRoot.ShowErrorWindow(2402);
                return;
            }
        }

        m_canClickAwakeBtn = Time.realtimeSinceStartup + diffAwakeTime;
        AwakeStageReq(m_jxEquips[m_curJXIndex]);

        // Unlocks the button after 3 s even when no reply has come, which is sooner than the 4 s
        // deadline set above.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            m_canClickAwakeBtn = 0;
        }, 3f);
    }

    /// <summary>
    /// Diamond cost of everything the current awake still lacks: price times shortfall for each
    /// entry, summed. For example, needing 4 with 1 held at price 20 adds 60. Returns 0 if the
    /// index is out of range or config does not allow awake.
    /// </summary>
    int GetAwakeTotalPrice()
    {
        int totalPrice = 0;
        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return totalPrice;
        }
        EquipData ed = m_jxEquips[m_curJXIndex];
        if (EquipSys.CheckCanAwakeInConfig(ed))
        {
            var ri = ed.m_tableData;
            for (int i = 0; i < ri.equip.Count; i++)
            {
                int hasItemNum = 0;
                int cfgId = ri.equip[i].id;
                int needNum = ri.equip[i].num;
                int price = GetMallPrice(cfgId);
                ResItem config = EquipSys.GetEquipConfig(cfgId);
                if (needNum != 0 && config != null)
                {
                    hasItemNum = PackSys.CreateInstance().GetItemByID(config.ID).num;
                    if (hasItemNum < needNum)
                    {
                        totalPrice += price * (needNum - hasItemNum);
                    }
                }
            }
        }
        return totalPrice;
    }

    /// <summary>
    /// Returns the first missing awake material as (ID, shortfall) strings. If nothing is missing
    /// it returns the default pair, whose null Key makes CheckCanBuyMall's IsNullOrEmpty test fail.
    /// </summary>
    KeyValuePair<string, string> NeedBuyAwakeStage()
    {
        EquipData ed = m_jxEquips[m_curJXIndex];
        if (EquipSys.CheckCanAwakeInConfig(ed))
        {
            var ri = ed.m_tableData;
            var bis = PackSys.CreateInstance().GetResItemList();
            for (int i = 0; i < ri.equip.Count; i++)
            {
                int hasItemNum = 0;
                int cfgId = ri.equip[i].id;
                int needNum = ri.equip[i].num;
                ResItem config = EquipSys.GetEquipConfig(cfgId);
                if (needNum != 0 && config != null)
                {
                    hasItemNum = PackSys.CreateInstance().GetItemByID(config.ID).num;
                    if (hasItemNum < needNum)
                    {
                        return new KeyValuePair<string, string>(cfgId.ToString(), (needNum - hasItemNum).ToString());
                    }
                }
            }
        }
        return new KeyValuePair<string, string>();
    }

    /// <summary>
    /// Sends the awake request for this equipment. The reply is applied by OnReqAwakeEquip before
    /// the tab is redrawn.
    /// </summary>
    void AwakeStageReq(EquipData equip)
    {
        CSPackageBody body = new CSPackageBody();
        body.equipAwakeReq = new CSEquipAwakeReq();
        body.equipAwakeReq.id = equip.m_equipID;

        EquipData beforeEquip = new EquipData(m_jxEquips[m_curJXIndex]);
        WindowRoot.SendNetRequest(
            CS_CMD.CS_LOGIC_CMD_EQUIP_AWAKE,
            body,
           (msg) =>
           {
               OnReqAwakeEquip(equip, msg);
               RefreshJXScrollView(m_curJXIndex);
               RefreshJXAttrScrollView();
               RefreshJXMats();

               HandleEquipAdvUpWindow.m_JXBeforeEquip = beforeEquip;
               HandleEquipAdvUpWindow.m_JXAfterEquip = m_jxEquips[m_curJXIndex];

               // The upgrade window opens only when awaking changed the equipment's table entry;
               // staying on the same entry only plays the sound and effect.
               if (HandleEquipAdvUpWindow.m_JXBeforeEquip.m_tableData.ID != HandleEquipAdvUpWindow.m_JXAfterEquip.m_tableData.ID)
               {
                   TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, 2);
               }
               SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1);
               SetActive(fxJueXingTrans, false);
               SetActive(fxJueXingTrans, true);
               SetPlayerWindowTabRedPoint();

               m_canClickAwakeBtn = 0;

               // AddEventNow is used here, where other events in this method go through AddEvent.
               EventSys.Instance.AddEventNow(EEventType.WeaponChange, null);
           });
    }

    /// <summary>
    /// Copies the reply onto the equipment: refine attributes replace m_attrAdv only when both
    /// lists are non-empty, then the table ID, awake stage and case_id are set. Each equipment
    /// listed in del_equips is removed as consumed.
    /// </summary>
    void OnReqAwakeEquip(EquipData equip, SCPackage msg)
    {
        if (equip.m_tableData == null) return;
        EquipSys.Instance.m_dataUpdate = true;
        if (msg.body.equipAwakeRsp.refine != null && msg.body.equipAwakeRsp.refine.Count > 0
            && equip.m_attrAdv != null && equip.m_attrAdv.Count > 0)
        {
            equip.m_attrAdv = msg.body.equipAwakeRsp.refine;
        }

        equip.SetEquipID(msg.body.equipAwakeRsp.equip_id);
        equip.SetAwakeStage(msg.body.equipAwakeRsp.awake);
        equip.m_equipID.case_id = msg.body.equipAwakeRsp.case_id;

        for (int i = 0; i < msg.body.equipAwakeRsp.del_equips.Count; i++)
        {
            EquipSys.Instance.DelUnEquipedEquip(msg.body.equipAwakeRsp.del_equips[i]);
        }

        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
    }
    //显示关闭强化分解 觉醒界面
    bool IsClickBtnGroup(GameObject gb)
    {
        string name = gb.transform.parent.name;

        if (name.Length == "tab1".Length && name.Substring(0, 3).Equals("tab"))
        {
            int selectIndex = int.Parse(name.Substring(3));
            if (selectIndex == m_btnChooseIndex)
            {
                return true;
            }
            m_btnChooseIndex = selectIndex;
            OnBtnGroupClicked();
            return true;
        }

        return false;
    }

    void OnBtnGroupClicked()
    {
        RefreshBtnGroup();
        InitWindowDetail();

    }

    /// <summary>
    /// After a long press the release click is ignored. A cell ("item_N") adds one unit, and its
    /// tick ("icon_ticket") removes one.
    /// </summary>
    bool IsClickQHBagItem(GameObject go)
    {
        if (m_isPressHappen)
        {
            return false;
        }
        string name = go.name;
        if (name.Substring(0, 4).Equals("item"))
        {
            int index = int.Parse(name.Substring(5));
            OnQHBagItemClicked(index, go.transform, 1);
            return true;
        }
        if (name.Equals("icon_ticket"))
        {
            Transform itemTrans = go.transform.parent;
            int index = int.Parse(itemTrans.name.Substring(5));
            OnQHBagItemClicked(index, itemTrans, -1);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks the exp cap with the sign-adjusted amount before changing anything, so a refused
    /// click leaves the selection as it was. An index past the list is ignored.
    /// </summary>
    void OnQHBagItemClicked(int index, Transform trans, int sign)
    {
        if (index >= m_bagItems.Count)
        {
            return;
        }
        WeaponBagItemSelect wbi = m_bagItems[index];
        int provideExp = GetProvideExp(wbi, sign == 1);
        if (!EquipSys.CanAddExp(m_qhEquips[m_curQHIndex], GetCurSelectedExp() + provideExp))
        {
            WindowRoot.ShowTips(TextData.GetText(105001));
            return;
        }
        m_clickOrPressTrans = trans;
        SetExp(wbi, sign);
    }

    /// <summary>
    /// Exp one unit gives: CalcExpProvide for equipment, the first attr value for a material, or 0
    /// if the material has no attr values. The value is negated when select is false.
    /// </summary>
    int GetProvideExp(WeaponBagItemSelect bi, bool select)
    {
        int exp = 0;
        if (bi.m_equip != null)
        {
            exp = EquipSys.CalcExpProvide(bi.m_equip);
        }
        else if (bi.m_item.attr.Count > 0)
        {
            exp = bi.m_item.attr[0];
        }
        return select ? exp : -exp;
    }

    /// <summary>
    /// Moves the selected count by addNum, clamped to 0..m_num, and returns if the clamp leaves it
    /// unchanged. For example, with m_num 3 and 3 selected, +1 does nothing. With 1 selected at 40
    /// exp each, +1 adds 40 to m_exp and queues +40 for Update.
    /// </summary>
    void SetExp(WeaponBagItemSelect bi, int addNum)
    {
        if (bi == null)
        {
            return;
        }
        int oldSelectNum = bi.m_selectNum;
        bi.m_selectNum += addNum;
        if (bi.m_selectNum < 0)
        {
            bi.m_selectNum = 0;
        }
        if (bi.m_selectNum > bi.m_num)
        {
            bi.m_selectNum = bi.m_num;
        }
        if (oldSelectNum == bi.m_selectNum)
        {
            return;
        }
        int provideExp = GetProvideExp(bi, true);
        // addNum is recomputed after clamping, so the exp queued matches the units that really
        // changed.
        addNum = bi.m_selectNum - oldSelectNum;
        m_exp += addNum * provideExp;
        AddExpToDeque(addNum * provideExp);

        // InitBagItem renames a cell to "item_<index>" each time it fills it. During a long press
        // the cell is therefore looked up again by that name under the same parent before its
        // labels are drawn.
        if (m_clickOrPressTrans != null)
        {
            if (m_isPressing > 0)
            {
                string itemName = m_clickOrPressTrans.name.Substring(0, 5) + m_pressIndex;
                if (m_clickOrPressTrans.parent != null)
                {
                    m_clickOrPressTrans = GetTrans(m_clickOrPressTrans.parent, itemName);
                }
            }
            SetActive(GetTrans(m_clickOrPressTrans, "icon_ticket"), bi.m_select);
            Transform selectNumLabel = GetTrans(m_clickOrPressTrans, "select_num");
            // Available equipment that is already strengthened shows "+level" instead of a count,
            // so its counter is hidden.
            if (bi.m_equip != null && EquipSys.CheckEquipAvailable(bi.m_equip) && bi.m_equip.m_strengthLv > 0)
            {
                SetActive(selectNumLabel, false);
            }
            else
            {
                SetActive(selectNumLabel, true);
                if (bi.m_selectNum > 0)
                {
                    SetLabel(selectNumLabel, bi.m_selectNum + "/" + bi.m_num);
                }
                else
                {
                    SetLabel(selectNumLabel, bi.m_num);
                }
            }
        }
        // Restarts Update's animation, which a strengthen reply or closing may have stopped.
        if (!m_isPlayQHExpAnim)
        {
            m_stopQHAnim = false;
        }
    }

    /// <summary>
    /// Folds the new change and all waiting entries after m_curPlayIndex into one entry, and drops
    /// it when the sum is 0. For example, with [50 playing, 30 waiting], adding -30 gives 0, so the
    /// list becomes [50].
    /// </summary>
    void AddExpToDeque(float exp)
    {
        float totalExp = exp;
        for (int i = m_curPlayIndex + 1; i < m_expList.Count; ++i)
        {
            totalExp += m_expList[i];
        }
        if (m_curPlayIndex + 1 < m_expList.Count)
        {
            m_expList.RemoveRange(m_curPlayIndex + 1, m_expList.Count - m_curPlayIndex - 1);
        }
        if (totalExp != 0)
        {
            m_expList.Add(totalExp);
        }
    }

    Transform _m_slider;
    Transform m_slider
    {
        get
        {
            if (_m_slider == null)
            {
                _m_slider = GetTrans(m_qhItem, "slider");
            }
            return _m_slider;
        }
    }

    /// <summary>
    /// Loads the configs for the display level and for the levels just below and above. A null
    /// previous config marks the lowest level, and a null next config the highest.
    /// </summary>
    void RefreshQHEquipUpgradeConfig()
    {
        m_qhEquip.m_upgradeConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv);
        m_qhEquip.m_prevConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
        m_qhEquip.m_nextConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv + 1);
    }

    /// <summary>
    /// Carries the overflow into the next level. For example, exp 100 × costc 1.5 = 150 full; 170
    /// exp leaves 20, and the next level's full is its own exp × costc, rounded.
    /// </summary>
    void QHEquipLevelUp()
    {
        m_qhEquip.m_lv++;
        m_qhEquip.m_curExp -= Mathf.Round(m_qhEquip.m_upgradeConfig.exp * m_qhEquip.m_equipConfig.costc);
        m_qhEquip.m_fullExp = Mathf.Round(m_qhEquip.m_nextConfig.exp * m_qhEquip.m_equipConfig.costc);
        RefreshQHEquipUpgradeConfig();
    }

    //播放强化经验条动画
    void Update()
    {
        if (m_curQHIndex >= m_qhEquips.Count || m_qhItem == null || m_stopQHAnim)
        {
            return;
        }
        if (m_curPlayIndex < 0)
        {
            m_curPlayIndex = 0;
        }
        if (m_curPlayIndex >= m_expList.Count)
        {
            return;
        }
        // Reloaded every frame because the display level may have changed in an earlier frame.
        RefreshQHEquipUpgradeConfig();
        float stepExp = m_expList[m_curPlayIndex];
        m_passTime += Time.deltaTime;
        float addExp = stepExp * m_passTime / m_durTime * m_speed;
        // Keeps the step from overshooting. With stepExp 10, 9 already used and a 3.2 slice, 12.2
        // exceeds 10, so only 1 is applied.
        if (Mathf.Abs(m_curStepUseExp + addExp) > Mathf.Abs(stepExp))
        {
            addExp = stepExp - m_curStepUseExp;
        }
        // The int cast truncates toward zero. Slices under 1 exp still move by 1 in the step's
        // direction, and the step finishes once the clamp above hands over the exact remainder.
        int addInt = (int)addExp;
        if (addInt == 0)
        {
            addInt = stepExp > 0 ? 1 : -1;
        }
        m_curStepUseExp += addInt;
        m_qhEquip.m_curExp += addInt;
        m_qhEquip.m_fullExp = Mathf.Round(m_qhEquip.m_upgradeConfig.exp * m_qhEquip.m_equipConfig.costc);

        // Rolls up while exp fills the level and a next level exists. At the top level exp can
        // stay above full.
        while (m_qhEquip.m_curExp >= m_qhEquip.m_fullExp && m_qhEquip.m_nextConfig != null)
        {
            QHEquipLevelUp();
        }
        // Rolls back for negative steps while a lower level exists. For example, -20 exp at level
        // 3 with a 150-exp level 2 becomes level 2 with 130.
        while (m_qhEquip.m_prevConfig != null && m_qhEquip.m_curExp < 0)
        {
            m_qhEquip.m_lv--;
            float prevFullExp = Mathf.Round(m_qhEquip.m_prevConfig.exp * m_qhEquip.m_equipConfig.costc);
            m_qhEquip.m_curExp += prevFullExp;
            m_qhEquip.m_fullExp = prevFullExp;
            RefreshQHEquipUpgradeConfig();
        }
        // When the rounded exp equals the rounded full exactly, the level rolls over so the bar
        // shows the start of the next level rather than a full bar.
        if (Mathf.Round(m_qhEquip.m_curExp) == Mathf.Round(m_qhEquip.m_fullExp))
        {
            QHEquipLevelUp();
        }

        float percent = m_qhEquip.m_curExp / m_qhEquip.m_fullExp;
        // Redraws the static view first, then writes the animated values over it.
        RefreshQHScrollViewExp();
        SetSlider(m_slider, percent);
        if (Mathf.Abs(m_curStepUseExp) >= Mathf.Abs(stepExp))
        {
            m_curStepUseExp = 0;
            // m_curPlayIndex is left as it is, so the next entry moves into that slot.
            m_expList.RemoveAt(m_curPlayIndex);
        }
        m_passTime = 0;
    }

    /// <summary>
    /// Shows one tab root and hides the others, then refreshes that tab. Switching to tab 2 drops
    /// tab 1's exp and stops its coroutines. The help button is shown only on tab 3.
    /// </summary>
    void InitWindowDetail()
    {
        SetActive(GetTrans("fx_qianghuachenggong_ui"), false);
        // tab4 is switched on here, and the ReSetTab calls made by the refresh methods can hide it
        // again.
        SetActive(GetTrans("tab4"), true);
        switch (m_btnChooseIndex)
        {
            case 1:
                SetActive(m_qhTrans, true);
                SetActive(m_jxTrans, false);
                SetActive(m_jinjieTrans, false);
                SetActive(m_shengpinTrans, false);
                SetActive(m_playerRoot, false);
                RefreshQHScrollView();
                RefreshQHBag();
                break;
            case 2:
                m_exp = 0;
                StopAllCoroutines();
                m_isPlayQHSucAnim = false;
                m_isPlayQHExpAnim = false;
                SetActive(m_qhTrans, false);
                SetActive(m_jxTrans, true);
                SetActive(m_jinjieTrans, false);
                SetActive(m_shengpinTrans, false);
                SetActive(m_playerRoot, false);
                RefreshJXScrollView();
                RefreshJXAttrScrollView();
                break;
            case 3:
                SetActive(m_qhTrans, false);
                SetActive(m_jxTrans, false);
                SetActive(m_jinjieTrans, true);
                SetActive(m_shengpinTrans, false);
                SetActive(m_playerRoot, true);
                RefreshPlayerModle();
                RefreshEquipJinjie();
                ReSetTab(false);
                break;
            case 4:
                SetActive(m_qhTrans, false);
                SetActive(m_jxTrans, false);
                SetActive(m_jinjieTrans, false);
                SetActive(m_shengpinTrans, true);
                SetActive(m_playerRoot, true);
                RefreshPlayerModle();
                RefreshEquipShengPin();
                break;
        }
        SetActive(m_helpBtn, m_btnChooseIndex == 3);
    }

    void RefreshEquipShengPin()
    {
        SelectEquipSP();
        RefreshNameInfo();
        RefreshEquipsSP();
        RefreshCombatValueInfo();
        RefreashSPUI();
    }

    /// <summary>
    /// 关闭显示强化
    /// </summary>
    private void RefreshQHScrollView()
    {
        if (m_qhEquips == null)
        {
            m_qhEquips = new List<EquipData>();
        }
        m_qhEquips.Clear();
        if (m_item.m_equip.m_pos == 0)
        {
            m_qhEquips.Add(m_item.m_equip);
        }
        else
        {
            EquipSys.Instance.GetEquipedEquips(ref m_qhEquips);
        }
        if (m_qhEquips.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < m_qhEquips.Count; ++i)
        {
            if (m_item.m_equip.m_equipID.equip_id == m_qhEquips[i].m_equipID.equip_id)
            {
                m_curQHIndex = i;
                break;
            }
        }
        ReSetTab();

        RefreshQHArrow();
        SetQHEquip();
        RefreshQHScrollView(m_curQHIndex);
    }
    /// <summary>
    /// 关闭显示觉醒属性预览
    /// </summary>
    private void RefreshJXAttrScrollView()
    {
        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }
        EquipData ed = m_jxEquips[m_curJXIndex];
        if (ed == null)
        {
            return;
        }
        if (m_jxAttrscrollView == null)
        {
            m_jxAttrscrollView = new TortaDorScollView(m_jxAttrscrollViewRootNode, m_jxAttrscrollViewCS, ScrollViewDirection.SVD_Vertical);

            m_jxAttrscrollView.m_hasShowd = false;
        }
        List<CScrollGet> scgl = new List<CScrollGet>();
        if (ed.m_tableData.star > 0 && HaveAttrActivedBuff())
        {
            scgl.Add(new CScrollGet(0, 1, RefreshAttrActived));
            scgl.Add(new CScrollGet(1, 1, RefreshAttrUnActived));
        }
        else
        {
            scgl.Add(new CScrollGet(1, 1, RefreshAttrUnActived));
        }
        m_jxAttrscrollView.GetScrollView(scgl);
        m_jxAttrscrollView.ResetScrollView();

        var cameraPos = m_jxAttrscrollView.getDraggableCamera().transform.localPosition;
        cameraPos.y = -0.5f;
        m_jxAttrscrollView.getDraggableCamera().transform.localPosition = cameraPos;
    }

    /// <summary>
    /// Looks at buff entries from index 1 on; entry 0 is not checked.
    /// </summary>
    bool HaveAttrActivedBuff()
    {
        if (m_curJXIndex >= m_jxEquips.Count || m_jxEquips[m_curJXIndex] == null)
        {
            return false;
        }
        ResItem ed = m_jxEquips[m_curJXIndex].m_tableData;
        for (int i = 1; i < ed.buff.Count; i++)
        {
            if (ResourceSys.Instance.GetEntry<ResBuffList>(ed.buff[i]) as ResBuff != null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Lists each resolvable buff from index 1 on, numbered i × 3 for quality 7 or above and i
    /// otherwise. For example, buff 2 on a quality 7 item is labelled 6. The text is left empty
    /// when none resolve.
    /// </summary>
    void RefreshAttrActived(Transform trans, int transIndex)
    {
        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }
        EquipData ed = m_jxEquips[m_curJXIndex];
        bool hasAtrr = false;
        Transform jiHuoTrans = GetTrans(trans, "jihuo");
        SetLabel(jiHuoTrans, "[19d42b][" + TextData.GetText(103029) + "]" + "\n");
        string buffText = NumGreen;
        ResItem ec = ed.m_tableData;
        
        {
            for (int i = 1; i < ec.buff.Count; ++i)
            {
                ResBuff rb = ResourceSys.Instance.GetEntry<ResBuffList>(ec.buff[i]) as ResBuff;
                if (rb != null)
                {
                    if (ec.quality >= 7)
                    {
                        buffText += (i * 3);
                    }
                    else
                    {
                        buffText += i;
                    }
                    buffText += TextData.GetText(103031);
                    buffText += ": ";
                    buffText += rb.remark;
                    buffText += "\n";
                    hasAtrr = true;
                }
            }
        }
        if (!hasAtrr)
            buffText = "";
        SetLabel(trans, buffText);
    }

    /// <summary>
    /// Follows the getequip chain while the quality stays the same, to reach the last config of
    /// this quality. It then lists the buffs between the current star and that config's star.
    /// </summary>
    void RefreshAttrUnActived(Transform trans, int transIndex)
    {
        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }
        EquipData ed = m_jxEquips[m_curJXIndex];
        bool hasAtrr = false;
        Transform jiHuoTrans = GetTrans(trans, "jihuo");
        SetLabel(jiHuoTrans, "[a1a1a1][" + TextData.GetText(103030) + "]" + "\n");
        string buffText = "[a1a1a1]";
        ResItem ec = ed.m_tableData;
        while (ec != null)
        {
            if (ec.getequip <= 0)
            {
                break;
            }
            ResItem next = EquipSys.GetEquipConfig(ec.getequip);
            if (next.quality != ec.quality)
            {
                break;
            }
            else
            {
                ec = next;
                continue;
            }
        }
        // For quality 7 or above it steps by 3 stars. Starting at star 3 and ending at 9 reads
        // buff[2], buff[3] and buff[4], labelled 6, 9 and 12, and stops early if the buff list is
        // shorter.
        if (ed.m_tableData.quality >= 7)
        {
            for (int i = ed.m_tableData.star; i <= ec.star; i += 3)
            {
                int idx = i / 3;
                if ((idx + 1) >= (ec.buff.Count))
                {
                    break;
                }
                ResBuff rb = ResourceSys.Instance.GetEntry<ResBuffList>(ec.buff[idx + 1]) as ResBuff;
                if (rb != null)
                {
                    buffText += (idx * 3 + 3);
                    buffText += TextData.GetText(103031);
                    buffText += ": ";
                    buffText += rb.remark;
                    buffText += "\n" + "[a1a1a1]";
                    hasAtrr = true;
                }
            }
        }
        else
        {
            // Below quality 7 each star has its own buff. From star 1 up to 3 it reads buff[2] and
            // buff[3], labelled 2 and 3.
            for (int i = ed.m_tableData.star + 1; i <= ec.star; ++i)
            {
                if (i < ec.buff.Count)
                {
                    ResBuff rb = ResourceSys.Instance.GetEntry<ResBuffList>(ec.buff[i]) as ResBuff;
                    if (rb != null)
                    {
                        buffText += i;
                        buffText += TextData.GetText(103031);
                        buffText += ": ";
                        buffText += rb.remark;
                        buffText += "\n" + "[a1a1a1]";
                        hasAtrr = true;
                    }
                }
            }
        }
        if (!hasAtrr)
            buffText = "";
        SetLabel(trans, buffText);

    }
    /// <summary>
    /// Builds the awake list and keeps available equipment whose table getequip is not -1. If none
    /// remain, it returns to tab 1 and hides tab2. Otherwise it selects m_item's equipment and
    /// refreshes arrows, materials and icons.
    /// </summary>
    private void RefreshJXScrollView()
    {
        if (m_jxEquips == null)
        {
            m_jxEquips = new List<EquipData>();
        }
        m_jxEquips.Clear();
        if (m_item.m_equip.m_pos == 0)
        {
            m_jxEquips.Add(m_item.m_equip);
        }
        else
        {
            EquipSys.Instance.GetEquipedEquips(ref m_jxEquips);
        }
        List<EquipData> nequips = new List<EquipData>();
        for (int i = 0; i < m_jxEquips.Count; ++i)
        {
            EquipData ed = m_jxEquips[i];
            if (EquipSys.CheckEquipAvailable(ed) && ed.m_tableData.getequip != -1)
            {
                nequips.Add(ed);
            }
        }
        m_jxEquips = nequips;
        if (m_jxEquips.Count <= 0)
        {
            // Switching to tab 1 runs InitWindowDetail's first case, which does not come back
            // here.
            m_btnChooseIndex = 1;
            OnBtnGroupClicked();
            SetActive(GetTrans(GetTrans("tab"), "tab2"), false);
            ReSetTab(false);
            return;
        }
        SetActive(GetTrans(GetTrans("tab"), "tab2"), true);
        ReSetTab(false);
        for (int i = 0; i < m_jxEquips.Count; ++i)
        {
            if (EquipSys.CheckEquipAvailable(m_jxEquips[i]))
            {
                if (m_item.m_equip.m_equipID.equip_id == m_jxEquips[i].m_equipID.equip_id)
                {
                    m_curJXIndex = i;
                    break;
                }
            }
        }
        RefreshJXArrow();
        RefreshJXMats();

        RefreshJXScrollView(m_curJXIndex);
    }

    /// <summary>
    /// Left arrow shown past the first entry, right arrow before the last; with one entry both are
    /// hidden.
    /// </summary>
    void RefreshQHArrow()
    {
        Transform qharrowLTrans = GetTrans(m_qhTrans, "qharrowL");
        Transform qharrowRTrans = GetTrans(m_qhTrans, "qharrowR");


        SetActive(qharrowLTrans, m_curQHIndex > 0);
        SetActive(qharrowRTrans, m_curQHIndex < m_qhEquips.Count - 1);
    }

    void RefreshJXArrow()
    {
        Transform qharrowLTrans = GetTrans(m_jxTrans, "jxarrowL");
        Transform qharrowRTrans = GetTrans(m_jxTrans, "jxarrowR");

        SetActive(qharrowLTrans, m_curJXIndex > 0);
        SetActive(qharrowRTrans, m_curJXIndex < m_jxEquips.Count - 1);
    }

    /// <summary>
    /// Called by Update every frame. It redraws the view from server data, then writes the display
    /// level's preview, exp text and name over it.
    /// </summary>
    void RefreshQHScrollViewExp()
    {
        if (m_curQHIndex >= m_qhEquips.Count)
        {
            return;
        }
        Transform t = m_qhItem;

        RefreshQHScrollView(m_curQHIndex);
        EquipData ed = m_qhEquips[m_curQHIndex];
        Transform attrTxt = GetTrans(t, "txt_equipment");
        Transform attrTxtTitle = GetTrans(attrTxt, "txt_num_title");
        Transform attrAddTxt = GetTrans(attrTxt, "attr1add");
        Transform loadTxt = GetTrans(t, "icon_up_root");
        Transform lvTxt = GetTrans(t, "txt_upgrade_level");
        Transform nameTxt = GetTrans(t, "name");
        string upText = "";
        bool hasUp = GetAttr2(ref upText, ed, m_qhEquip.m_lv);
        if (hasUp)
        {
            SetActive(attrAddTxt, hasUp);
            SetActive(loadTxt, hasUp);
            SetLabel(attrAddTxt, upText);
        }
        else
        {
            string attrText = "";
            GetAttr(ref attrText, ed, true);
            SetLabel(attrAddTxt, attrText);
        }

        // Exp shown is clamped to 0..full, so a level in mid-roll never shows negative or
        // over-full values.
        float curExp = m_qhEquip.m_curExp > m_qhEquip.m_fullExp ? m_qhEquip.m_fullExp : m_qhEquip.m_curExp;
        curExp = curExp < 0 ? 0 : curExp;
        string lvText = NumGreen + TextData.GetText(1062) + ": " + (int)curExp + "/" + (int)Mathf.Round(m_qhEquip.m_fullExp);
        SetLabel(lvTxt, lvText);
        if (m_qhEquip.m_lv > 0)
        {
            string nameText = WindowRoot.GetqulityColor(ed.m_tableData.quality) + WindowRoot.GetEquipPinJieText(ed.m_promotionLv) + ed.m_tableData.name;
            nameText += "+" + m_qhEquip.m_lv;
            SetLabel(nameTxt, nameText);

        }

        RefreshQHMoney(t, ed);
    }

    /// <summary>
    /// Cost of the current selection: CalcStrengthMoney for the selected exp, minus the sell price
    /// of the selected equipment, floored at 0. For example, 500 minus 200 shows 300, and 100 minus
    /// 200 shows 0. A colour tag is chosen by comparing the cost with the player's money.
    /// </summary>
    void RefreshQHMoney(Transform trans, EquipData equip)
    {
        int exp = 0;
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            if (m_bagItems[i].m_select == true)
            {
                if (m_bagItems[i].m_item != null && m_bagItems[i].m_item.attr.Count > 0)
                {
                    exp += m_bagItems[i].m_item.attr[0] * m_bagItems[i].m_selectNum;
                }
                else if (m_bagItems[i].m_equip != null)
                {
                    exp += EquipSys.CalcExpProvide(m_bagItems[i].m_equip) * m_bagItems[i].m_selectNum;
                }
            }
        }
        Transform moneyLabel = GetTrans(trans, "cost_money");
        int money = EquipSys.CalcStrengthMoney(exp, equip);
        List<EquipData> sellEquips = new List<EquipData>();
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            WeaponBagItemSelect wbi = m_bagItems[i];
            if (wbi.m_select && wbi.m_equip != null)
            {
                sellEquips.Add(wbi.m_equip);
            }
        }
        money -= EquipSys.CalcSellPrice(sellEquips, false);
        if (money < 0)
        {
            money = 0;
        }
        string moneyColor = "";
        if (money == 0)
        {
            moneyColor = "[48b4f2]";
        }
        else if (money > PackSys.CreateInstance().GetMoney())
        {
            moneyColor = "[f51414]";
        }
        else
        {
            moneyColor = "[48b4f2]";
        }
        SetLabel(moneyLabel, moneyColor + GetShowNumber(money));
    }

    /// <summary>
    /// 刷新装备的图表信息
    /// </summary>
    /// <param name="transIndex"></param>
    private void RefreshQHScrollView(int transIndex)
    {
        if (m_qhEquips.Count <= transIndex)
        {
            return;
        }
        EquipData ed = m_qhEquips[transIndex];
        if (ed == null)
        {
            return;
        }
        ResItem ec = ed.m_tableData;
        if (ec == null)
        {
            return;
        }
        EquipUpgrade euc = EquipSys.GetEquipUpgradeConfig(ed.m_strengthLv);
        if (euc == null)
        {
            return;
        }
        Transform t = m_qhItem;
        Transform iconTrans = GetTrans(t, "icon");
        Transform equalityTrans = GetTrans(t, "frame2");

        Transform nameTrans = GetTrans(t, "name");
        Transform loadTxt = GetTrans(t, "icon_up_root");
        Transform lvTrans = GetTrans(t, "label_star");
        Transform lvTxt = GetTrans(t, "txt_upgrade_level");
        Transform attrTxt = GetTrans(t, "txt_equipment");
        Transform attrTxtTitle = GetTrans(attrTxt, "txt_num_title");
        Transform attrAddTxt = GetTrans(attrTxt, "attr1add");
        Transform sliderTrans = GetTrans(t, "slider");
        Transform moneyLabel = GetTrans(t, "cost_money");
        Transform pinjieTrans = GetTrans(t, "pinjie");
        LoadIcon(iconTrans, ec.icon);
        SetQulity(equalityTrans, ec.quality);
        string nameText = TortaDorString.LinkString(WindowRoot.GetqulityColor(ec.quality), WindowRoot.GetEquipPinJieText(ed.m_promotionLv), ec.name);
        if (ed.m_strengthLv > 0)
            nameText += "+" + ed.m_strengthLv;
        SetLabel(nameTrans, nameText);
        SetLabel(lvTrans, WindowRoot.GetEquipStarText(ec.star));

        string attrText = "";
        GetAttr(ref attrText, ed, true);
        SetLabel(attrAddTxt, attrText);
        int fullExp = Mathf.RoundToInt(euc.exp * ed.m_tableData.costc);
        int curExp = ed.m_exp > fullExp ? fullExp : ed.m_exp;
        string lvText = NumGreen + TextData.GetText(1062) + ": " + curExp + "/" + fullExp;
        SetLabel(lvTxt, lvText);

        string titleText = "";
        GetAttr(ref titleText, ed);
        SetLabel(attrTxtTitle, titleText);

        EquipUpgrade neuc = EquipSys.GetEquipUpgradeConfig(ed.m_strengthLv);
        float expPercent = ed.m_exp / (float)(neuc.exp * ed.m_tableData.costc) ;
        SetSlider(sliderTrans, expPercent);

        SetLabel(moneyLabel, "[48b4f2]0");
        Transform animRoot = GetTrans(t, "AnimRoot");

        // Hides every floating text child so PlaySingelEquipAnim can use them again.
        for (int i = 0; i < animRoot.childCount; ++i)
        {
            SetActive(animRoot.GetChild(i), false);
        }

        WindowRoot.SetEquipPinJie(pinjieTrans, ed.m_promotionLv);

        AddFXForEquipNew(t, ed.m_promotionLv,ed.m_tableData.quality, 1.3f, 101);

        // Called with true, so tab2's visibility follows whether this equipment can awake.
        ReSetTab(true);
    }



    /// <summary>
    /// Left icon shows the current config and right icon the config it awakes into, falling back to
    /// the current one when getequip resolves to nothing. Both show the strengthen suffix. The
    /// preview text comes from GetAwakeAttr.
    /// </summary>
    private void RefreshJXScrollView(int transIndex)
    {
        if (m_jxEquips.Count <= transIndex)
        {
            return;
        }
        EquipData ed = m_jxEquips[transIndex];
        if (ed == null)
        {
            return;
        }
        ResItem ec = ed.m_tableData;
        if (ec == null)
        {
            return;
        }
        Transform t = m_jxItem;
        string nameText = TortaDorString.LinkString(WindowRoot.GetqulityColor(ec.quality), WindowRoot.GetEquipPinJieText(ed.m_promotionLv), ec.name);
        if (ed.m_strengthLv > 0)
            nameText += "+" + ed.m_strengthLv;
        RefreshJXEquipIcon(GetTrans(t, "icon_equip1"), ed.m_tableData, nameText, ed.m_promotionLv);
        ResItem nextItem = EquipSys.GetEquipConfig(ec.getequip);
        if (nextItem == null)
            nextItem = ec;

        nameText = TortaDorString.LinkString(WindowRoot.GetqulityColor(nextItem.quality), WindowRoot.GetEquipPinJieText(ed.m_promotionLv), nextItem.name);
        if (ed.m_strengthLv > 0)
            nameText += "+" + ed.m_strengthLv;
        RefreshJXEquipIcon(GetTrans(t, "icon_equip2"), nextItem == null ? ed.m_tableData : nextItem, nameText, ed.m_promotionLv);

        Transform attrTxt = GetTrans(t, "txt_equipment");
        Transform loadTxt = GetTrans(t, "icon_up");
        Transform attrTxtTitle = GetTrans(attrTxt, "txt_num_title");
        Transform attrAddTxt = GetTrans(attrTxt, "attr1add");

        string attrText = "";
        GetAttr(ref attrText, ed);
        SetLabel(attrTxtTitle, attrText);
       

        bool hasUp = GetAwakeAttr(ref attrText, ed);
        SetActive(attrAddTxt, hasUp);
        SetActive(loadTxt, hasUp);
        SetLabel(attrAddTxt, attrText);
    }

    /// <summary>
    /// Builds one line per nonzero stat, in the order hp, attack, defense, magicDefense, crit, hit,
    /// dodge, then score, and appends the table's esdescrib. isDescrip writes the placeholder on
    /// every line, isNew writes bare numbers, and otherwise each line is the stat's text with its
    /// value. Unavailable equipment gives an empty string.
    /// </summary>
    private void GetAttr(ref string attrText, EquipData ed, bool isDescrip = false, bool isNew = false)
    {
        if (ed == null || !EquipSys.CheckEquipAvailable(ed) || ed.m_tableData == null)
        {
            attrText = "";
            return;
        }

        attrText = "[26d4df]";
        if (ed.m_totalAttrNoAdv.hp > 0)
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.hp, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1014, new string[] { ": ", ed.m_totalAttrNoAdv.hp.ToString() }), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.attack > 0)
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.attack, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1016, new string[] { ": ", ed.m_totalAttrNoAdv.attack.ToString() }), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.defense > 0)
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.defense, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1018, new string[] { ": ", ed.m_totalAttrNoAdv.defense.ToString() }), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.magicDefense > 0)
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.magicDefense, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1019, new string[] { ": ", ed.m_totalAttrNoAdv.magicDefense.ToString() }), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.crit > 0)
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.crit, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1021, new string[] { ": ", ed.m_totalAttrNoAdv.crit.ToString() }), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.hit > 0)
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.hit, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1020, new string[] { ": ", ed.m_totalAttrNoAdv.hit.ToString() }), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_totalAttrNoAdv.dodge > 0)
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.dodge, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(1015, new string[] { ": ", ed.m_totalAttrNoAdv.dodge.ToString() }), "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip, "\n");
            }
        }
        if (ed.m_score > 0)
        {
            if (!isDescrip)
            {
                if (isNew)
                {
                    attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_score, "\n");
                }
                else
                {
                    attrText = TortaDorString.LinkString(attrText, NumWhite, TextData.GetText(3182), " :  ", ed.m_score, "\n");
                }
            }
            else
            {
                attrText = TortaDorString.LinkString(attrText, NumGreen, DefaultDescrip);
            }
        }
        attrText = attrText + ed.m_tableData.esdescrib;
    }

    void GetAttrNum(ref string attrText, EquipData ed)
    {
        if (ed == null)
        {
            attrText = "";
            return;
        }
        attrText = NumGreen;
        if (ed.m_totalAttrNoAdv.hp > 0)
        {
            attrText += ed.m_totalAttrNoAdv.hp;
            attrText += "\n";
        }
        if (ed.m_totalAttrNoAdv.attack > 0)
        {
            attrText += ed.m_totalAttrNoAdv.attack;
            attrText += "\n";
        }
        if (ed.m_totalAttrNoAdv.defense > 0)
        {
            attrText += ed.m_totalAttrNoAdv.defense;
            attrText += "\n";
        }
        if (ed.m_totalAttrNoAdv.magicDefense > 0)
        {
            attrText += ed.m_totalAttrNoAdv.magicDefense;
            attrText += "\n";
        }
        if (ed.m_totalAttrNoAdv.crit > 0)
        {
            attrText += ed.m_totalAttrNoAdv.crit;
            attrText += "\n";
        }
        if (ed.m_totalAttrNoAdv.hit > 0)
        {
            attrText += ed.m_totalAttrNoAdv.hit;
            attrText += "\n";
        }
        if (ed.m_totalAttrNoAdv.dodge > 0)
        {
            attrText += ed.m_totalAttrNoAdv.dodge;
            attrText += "\n";
        }
        if (ed.m_score > 0)
        {
            attrText += ed.m_score;
            attrText += "\n";
        }
    }

    /// <summary>
    /// Works on new EquipData(nowEquipData) with m_awake raised by one, recalculates attributes and
    /// score, and lists the numbers. A non-null argument returns true.
    /// </summary>
    bool GetAwakeAttr(ref string attrText, EquipData nowEquipData)
    {
        if (nowEquipData == null)
        {
            attrText = "";
            return false;
        }
        EquipData ed = new EquipData(nowEquipData);
        ed.m_awake += 1;
        ed.CalcAttr();
        ed.CalcScore();
        attrText = NumGreen;
        if (ed.m_totalAttrNoAdv.hp > 0)
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.hp, "\n");
        }
        if (ed.m_totalAttrNoAdv.attack > 0)
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.attack, "\n");
        }
        if (ed.m_totalAttrNoAdv.defense > 0)
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.defense, "\n");
        }
        if (ed.m_totalAttrNoAdv.magicDefense > 0)
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.magicDefense, "\n");
        }
        if (ed.m_totalAttrNoAdv.crit > 0)
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.crit, "\n");
        }
        if (ed.m_totalAttrNoAdv.hit > 0)
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.hit, "\n");
        }
        if (ed.m_totalAttrNoAdv.dodge > 0)
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_totalAttrNoAdv.dodge, "\n");
        }
        if (ed.m_score > 0)
        {
            attrText = TortaDorString.LinkString(attrText, NumGreen, ed.m_score, "\n");
        }
        return true;
    }

    //计算强化
    private bool GetAttr2(ref string attrText, EquipData ed, int lv)
    {
        if (ed == null)
        {
            return false;
        }
        bool has = false;
        var ec = EquipSys.GetEquipPromotionConfig(ed.m_promotionLv);
        float bonus = 0f;
		//点击升级后跟随显示 需强化等级超过装备强化等级 方可获得
        if (ec != null && ed.m_strengthLv < lv)
        {
            bonus = ec.powerup / 1000f;
        }
        ResItem ec2 = ed.m_tableData;
        if (ec2 == null)
        {
            return false;
        }
        if (ec2.maxHP > 0)
        {
            float uper = 0;
            var euc = EquipSys.GetEquipUpgradeConfig(lv);
            if (euc != null)
            {
                uper += (euc.hp - 1 + bonus);
            }

            int tempstrengthAdd = (int)((ed.m_baseAttr.hp) * uper);
            attrText = TortaDorString.LinkString(attrText, NumGreen, tempstrengthAdd + ed.m_baseAttr.hp, "\n");
            has = tempstrengthAdd > 0;
        }
        if (ec2.attack > 0)
        {
            float uper = 0;
            var euc = EquipSys.GetEquipUpgradeConfig(lv);
            if (euc != null)
            {
                uper += (euc.attack - 1 + bonus);
            }

            int tempstrengthAdd = (int)((ed.m_baseAttr.attack) * uper);
            attrText = TortaDorString.LinkString(attrText, NumGreen, tempstrengthAdd + ed.m_baseAttr.attack, "\n");
            has = tempstrengthAdd > 0;
        }
        if (ec2.defense > 0)
        {
            float uper = 0;
            var euc = EquipSys.GetEquipUpgradeConfig(lv);
            if (euc != null)
            {
                uper += (euc.defense - 1 + bonus);
            }

            int tempstrengthAdd = (int)((ed.m_baseAttr.defense) * uper);
            attrText = TortaDorString.LinkString(attrText, NumGreen, tempstrengthAdd + ed.m_baseAttr.defense, "\n");
            has = tempstrengthAdd > 0;
        }
        if (ec2.magicDefense > 0)
        {
            float uper = 0;
            var euc = EquipSys.GetEquipUpgradeConfig(lv);
            if (euc != null)
            {
                uper += (euc.magicDefense - 1 + bonus);
            }

            int tempstrengthAdd = (int)((ed.m_baseAttr.magicDefense) * uper);
            attrText = TortaDorString.LinkString(attrText, NumGreen, tempstrengthAdd + ed.m_baseAttr.magicDefense, "\n");
            has = tempstrengthAdd > 0;
        }
        if (ec2.crit > 0)
        {
            float uper = 0;
            var euc = EquipSys.GetEquipUpgradeConfig(lv);
            if (euc != null)
            {
                uper += (euc.crit - 1 + bonus);
            }

            int tempstrengthAdd = (int)((ed.m_baseAttr.crit) * uper);
            attrText = TortaDorString.LinkString(attrText, NumGreen, tempstrengthAdd + ed.m_baseAttr.crit, "\n");
            has = tempstrengthAdd > 0;
        }
        if (ec2.hit > 0)
        {
            float uper = 0;
            var euc = EquipSys.GetEquipUpgradeConfig(lv);
            if (euc != null)
            {
                uper += (euc.hit - 1 + bonus);
            }

            int tempstrengthAdd = (int)((ed.m_baseAttr.hit) * uper);
            attrText = TortaDorString.LinkString(attrText, NumGreen, tempstrengthAdd + ed.m_baseAttr.hit, "\n");
            has = tempstrengthAdd > 0;
        }
        if (ec2.dodge > 0)
        {
            float uper = 0;
            var euc = EquipSys.GetEquipUpgradeConfig(lv);
            if (euc != null)
            {
                uper += (euc.dodge - 1 + bonus);
            }

            int tempstrengthAdd = (int)((ed.m_baseAttr.dodge) * uper);
            attrText = TortaDorString.LinkString(attrText, NumGreen, tempstrengthAdd + ed.m_baseAttr.dodge, "\n");
            has = tempstrengthAdd > 0;
        }
        if (ec2.score > 0)
        {
            float uper = 0;
            var euc = EquipSys.GetEquipUpgradeConfig(ed.m_strengthLv);
            var euc2 = EquipSys.GetEquipUpgradeConfig(lv);
            if (euc2 != null)
            { //要根据显示的强化等及显示增加值
                // Score lines use the difference between the score multipliers at the real and
                // display levels, but the shown value is the score of a copy set to lv.
                uper += (euc2.score - euc.score);
            }

            int tempstrengthAdd = (int)((ec2.score) * uper);
            var tempEd = new EquipData(ed);
            tempEd.SetStrengthLv(lv);
            attrText = TortaDorString.LinkString(attrText, NumGreen, tempEd.m_score, "\n");
            has = tempstrengthAdd > 0;
        }
        return has;
    }
    /// <summary>
    /// Fills one awake icon with quality frame, icon, stars, the given name and promotion marks.
    /// </summary>
    void RefreshJXEquipIcon(Transform trans, ResItem ed, string nameText, int promotionLv)
    {
        Transform equalityTrans = GetTrans(trans, "frame2");
        Transform iconTrans = GetTrans(trans, "icon");
        Transform lvTrans = GetTrans(trans, "label_star");
        Transform nameTrans = GetTrans(trans, "name");
        SetQulity(equalityTrans, ed.quality);
        LoadIcon(iconTrans, ed.icon);
        SetLabel(lvTrans, WindowRoot.GetEquipStarText(ed.star));

        SetLabel(nameTrans, nameText);

        WindowRoot.SetEquipPinJie(GetTrans(trans, "pinjie"), promotionLv);

        AddFXForEquipNew(trans, promotionLv, ed.quality, 1.2f, 101);
    }



    /// <summary>
    /// Fill callback of the bag scroll view. The cell is renamed "item_&lt;index&gt;", the name the
    /// press and click handlers parse. Unstrengthened equipment and materials show
    /// "selected/total", such as "2/5", or just the total when nothing is selected. Strengthened
    /// equipment shows "+level".
    /// </summary>
    private void InitBagItem(Transform trans, int index)
    {
        trans.name = "item_" + index;
        Transform iconTrans = GetTrans(trans, "icon");
        Transform equalityTrans = GetTrans(trans, "quality");
        Transform selectTrans = GetTrans(trans, "icon_ticket");
        Transform lvTrans = GetTrans(trans, "label_star");
        WeaponBagItemSelect bi = m_bagItems[index];
        LoadIcon(iconTrans, bi.m_icon);
        SetQulity(equalityTrans, bi.m_quality);
        SetActive(selectTrans, bi.m_select);
        Transform numLabel = GetTrans(trans, "num");
        Transform selectNumLabel = GetTrans(trans, "select_num");
        Transform pinjieTrans = GetTrans(trans, "pinjie");
        SetActive(selectNumLabel, false);
        SetActive(pinjieTrans, false);
        if (bi.m_equip != null)
        {
            if (bi.m_equip.m_strengthLv > 0)
            {
                SetActive(numLabel, true);
                SetLabel(numLabel, "+" + bi.m_equip.m_strengthLv);
            }
            else
            {
                SetActive(numLabel, false);
                SetActive(selectNumLabel, true);
                if (bi.m_selectNum > 0)
                {
                    SetLabel(selectNumLabel, bi.m_selectNum + "/" + bi.m_num);
                }
                else
                {
                    SetLabel(selectNumLabel, bi.m_num);
                }
            }
            if (bi.m_equip.m_tableData.star > 0)
            {
                SetActive(lvTrans, true);
                SetLabel(lvTrans, WindowRoot.GetEquipStarText(bi.m_equip.m_tableData.star));
            }
            else
            {
                SetActive(lvTrans, false);
            }
            WindowRoot.SetEquipPinJie(pinjieTrans, bi.m_equip.m_promotionLv);

            AddFXForEquipNew(trans, bi.m_equip.m_promotionLv, bi.m_equip.m_tableData.quality, 1f, 101);
        }
        else if (bi.m_item != null)
        {
            SetActive(lvTrans, false);
            SetActive(numLabel, false);
            SetActive(selectNumLabel, true);
            if (bi.m_selectNum > 0)
            {
                SetLabel(selectNumLabel, bi.m_selectNum + "/" + bi.m_num);
            }
            else
            {
                SetLabel(selectNumLabel, bi.m_num);
            }

            AddFXForEquipNew(trans, 0, 0, 1f, 4);
        }
    }

    private void SelectedBagItem(Transform trans, int index)
    {

    }

    private void UnSelectedBagItem(Transform trans, int index)
    {

    }

    /// <summary>
    /// The first call creates the view with a cell step of template size plus the spacer's
    /// itemSpacer. Every call reloads the items and clears the selection highlight.
    /// </summary>
    void RefreshQHBag()
    {
        if (m_bagScrollViewCS == null)
        {
            m_bagScrollViewCS = new List<CScrollConstruct>();
        }

        if (m_bagScrollView == null)
        {
            m_bagScrollViewCS.Add(
                new CScrollConstruct(m_bagScrollViewItem.gameObject,
                new Vector3(88f, 88f, 0f), 5));
            m_bagScrollView = m_bagScrollViewTrans.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            float itemSpacer = GetTrans("ScrollView").GetComponent<TortaDorScrollViewSpacer>().itemSpacer;
            m_bagScrollView.Init(
                m_bagScrollViewTrans,
                m_bagScrollViewItem.gameObject,
                InitBagItem,
                SelectedBagItem,
                UnSelectedBagItem,
                new Vector2(itemSpacer + m_bagScrollViewItem.GetComponent<UIWidget>().width, itemSpacer + m_bagScrollViewItem.GetComponent<UIWidget>().height),
                new Vector2(4f, 6f),
                LimitScrollViewDirection.SVD_Vertical,
                true,
                ScrDragCallback);
        }
        GetQHBagItems();
        m_bagScrollView.InitItemCount(m_bagItems.Count);
        m_bagScrollView.SelectIndex = -1;
    }

    /// <summary>
    /// Materials are added before equipment, and the sort then fixes the final order.
    /// </summary>
    void GetQHBagItems()
    {
        if (m_bagItems == null)
        {
            m_bagItems = new List<WeaponBagItemSelect>();
        }
        m_bagItems.Clear();

        GetOtherBagItems();

        GetEquipBagItems();

        SortQHBagItem();
    }
    /// <summary>
    /// Strengthen materials come before equipment. Materials are ordered by quality, then ID, both
    /// descending. Equipment is ordered by quality, set, star and ID, descending, then by higher
    /// strengthen level first. Returning -1 puts wbis1 first.
    /// </summary>
    void SortQHBagItem()
    {
        int sortBefore = -1;
        int sortAfter = 1;
        m_bagItems.Sort(
            delegate (WeaponBagItemSelect wbis1, WeaponBagItemSelect wbis2)
            {
                if (wbis1.m_type != (int)ITEM_TYPE.TYPE_StrongMaterial)
                {
                    if (wbis2.m_type != (int)ITEM_TYPE.TYPE_StrongMaterial)
                    {
                        if (wbis1.m_equip.m_tableData.quality > wbis2.m_equip.m_tableData.quality)
                        {
                            return sortBefore;
                        }
                        else if (wbis1.m_equip.m_tableData.quality < wbis2.m_equip.m_tableData.quality)
                        {
                            return sortAfter;
                        }
                        else
                        {
                            if (wbis1.m_equip.m_tableData.set > wbis2.m_equip.m_tableData.set)
                            {
                                return sortBefore;
                            }
                            else if (wbis1.m_equip.m_tableData.set < wbis2.m_equip.m_tableData.set)
                            {
                                return sortAfter;
                            }
                            else
                            {
                                if (wbis1.m_equip.m_tableData.star > wbis2.m_equip.m_tableData.star)
                                {
                                    return sortBefore;
                                }
                                else if (wbis1.m_equip.m_tableData.star < wbis2.m_equip.m_tableData.star)
                                {
                                    return sortAfter;
                                }
                                else
                                {
                                    if (wbis1.m_equip.m_tableData.ID > wbis2.m_equip.m_tableData.ID)
                                    {
                                        return sortBefore;
                                    }
                                    else if (wbis1.m_equip.m_tableData.ID < wbis2.m_equip.m_tableData.ID)
                                    {
                                        return sortAfter;
                                    }
                                    else
                                    {
                                        return wbis2.m_equip.m_strengthLv - wbis1.m_equip.m_strengthLv;
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        return sortAfter;
                    }
                }
                else
                {
                    if (wbis2.m_type != (int)ITEM_TYPE.TYPE_StrongMaterial)
                    {
                        return sortBefore;
                    }
                    else
                    {
                        if (wbis2.m_item.quality < wbis1.m_item.quality)
                        {
                            return sortBefore;
                        }
                        else if (wbis2.m_item.quality > wbis1.m_item.quality)
                        {
                            return sortAfter;
                        }
                        else
                        {
                            return wbis2.m_item.ID - wbis1.m_item.ID;
                        }
                    }
                }
            }
            );
    }

    /// <summary>
    /// Lists bag equipment except the piece being strengthened, and skips entries with case_id 0. A
    /// new unstrengthened unit joins an existing cell with the same case and equip IDs, so three
    /// such copies make one cell with m_num 3. Each unit's identifier is kept for OnQHClicked.
    /// </summary>
    void GetEquipBagItems()
    {
        EquipData currentItem = null;
        if (m_qhEquips != null && m_curQHIndex >= 0 && m_qhEquips.Count > m_curQHIndex)
        {
            currentItem = m_qhEquips[m_curQHIndex];
        }
        else
        {
            currentItem = m_item.m_equip;
        }
        EquipSys.Instance.ForeachEquip(ed =>
        {
            if (ed.m_equipID.case_id == 0)
            {
                return;
            }

            if (currentItem == null || !EquipSys.CheckEquipEqual(ed, currentItem))
            {
                WeaponBagItemSelect wbi = m_bagItems.Find(
                    item =>
                    {
                        return (item.m_equip != null && ed.m_equipID.case_id == item.m_equip.m_equipID.case_id
                        && ed.m_equipID.equip_id == item.m_equip.m_equipID.equip_id
                        && ed.m_strengthLv <= 0);
                    });
                if (NullUtil.IsNull(wbi))
                {
                    wbi = new WeaponBagItemSelect();
                    wbi.m_equip = ed;
                    ResItem ri = ed.m_tableData;
                    wbi.m_icon = ri.icon;
                    wbi.m_quality = ri.quality;
                    wbi.m_num = 1;
                    wbi.m_type = ri.type;
                    wbi.m_selectNum = 0;
                    m_bagItems.Add(wbi);
                }
                else
                {
                    wbi.m_num++;
                }
                wbi.m_eqIdentifiers.Add(ed.m_identifier);
            }
        });
    }


    /// <summary>
    /// Each upgrade material in the pack becomes one cell holding its pack count.
    /// </summary>
    void GetOtherBagItems()
    {
        TortaDorList<ResItem> bis = PackSys.CreateInstance().GetResItemList();

        for (int i = 0; i < bis.Count; ++i)
        {
            if (EquipSys.CheckTypeIsUpgradeMaterial((ITEM_TYPE)bis[i].type))
            {
                int itemNum = PackSys.CreateInstance().GetItemByID(bis[i].ID).num;
                WeaponBagItemSelect wbi = new WeaponBagItemSelect();
                wbi.m_item = bis[i];
                wbi.m_icon = wbi.m_item.icon;
                wbi.m_quality = wbi.m_item.quality;
                wbi.m_num = itemNum;
                wbi.m_type = wbi.m_item.type;
                wbi.m_selectNum = 0;
                m_bagItems.Add(wbi);
            }
        }
    }

    /// <summary>
    /// Highlights the tab button named after m_btnChooseIndex, for example "tab2".
    /// </summary>
    void RefreshBtnGroup()
    {
        string btnName = "tab" + m_btnChooseIndex;
        Transform btnTrans = GetTrans(btnName);
        m_buttonGroup.ClickButton(btnTrans, false);
    }

    /// <summary>
    /// Display-only level and exp state that Update animates. SetQHEquip loads it from the real
    /// EquipData.
    /// </summary>
    class QHEquip
    {
        public int m_ID;
        public ResItem m_equipConfig;
        public int m_lv;
        public EquipUpgrade m_upgradeConfig;
        public EquipUpgrade m_prevConfig;
        public EquipUpgrade m_nextConfig;
        public float m_curExp;
        public float m_fullExp;
    }

    /// <summary>
    /// lv -1 means the equipment's real strengthen level. fullExp is 0 when the level or equipment
    /// config is missing.
    /// </summary>
    void SetQHEquip(int lv = -1)
    {
        if (m_qhEquips == null || m_curQHIndex >= m_qhEquips.Count)
        {
            return;
        }
        if (lv == -1)
        {
            lv = m_qhEquips[m_curQHIndex].m_strengthLv;
        }

        if (m_qhEquip == null)
        {
            m_qhEquip = new QHEquip();
        }
        EquipData ed = m_qhEquips[m_curQHIndex];
        if (!EquipSys.CheckEquipAvailable(ed))
        {
            return ;
        }
        m_qhEquip.m_ID = ed.m_equipID.equip_id;
        m_qhEquip.m_equipConfig = ed.m_tableData;
        m_qhEquip.m_lv = lv;
        m_qhEquip.m_upgradeConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv);
        m_qhEquip.m_prevConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
        m_qhEquip.m_nextConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv + 1);
        m_qhEquip.m_curExp = ed.m_exp;
        if (m_qhEquip.m_upgradeConfig == null ||
            m_qhEquip.m_equipConfig == null)
        {
            m_qhEquip.m_fullExp = 0;
            return;
        }
        m_qhEquip.m_fullExp = Mathf.Round(m_qhEquip.m_upgradeConfig.exp * m_qhEquip.m_equipConfig.costc);
    }
    /// <summary>
    /// Zeroes the count of every selected cell and m_exp. The bag is rebuilt only when something
    /// was selected.
    /// </summary>
    void ClearSelect()
    {
        bool hasSelectItem = false;
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            if (m_bagItems[i].m_select == true)
            {
                hasSelectItem = true;
                m_bagItems[i].m_selectNum = 0;
            }
        }
        m_exp = 0;
        if (hasSelectItem)
        {
            RefreshQHBag();
        }
    }

    /// <summary>
    /// Uses the first inactive child of AnimRoot. When all are busy, the text is not shown. Tweens
    /// run for 0.5 s, or 0.35 s when isDoubleSpeed is set.
    /// </summary>
    void PlaySingelEquipAnim(string str, bool isDoubleSpeed = false)
    {
        Transform animRoot = GetTrans(m_qhItem, "AnimRoot");
        for (int i = 0; i < animRoot.childCount; ++i)
        {
            if (!NGUITools.GetActive(animRoot.GetChild(i).gameObject))
            {
                Transform animTrans = animRoot.GetChild(i);
                SetActive(animTrans, true);
                SetLabel(animTrans, str);
                UITweener[] tws = animTrans.GetComponents<UITweener>();
                for (int j = 0; j < tws.Length; ++j)
                {
                    tws[j].duration = 0.5f;
                    if (isDoubleSpeed)
                    {
                        tws[j].duration = 0.35f;
                    }
                    tws[j].ResetToBeginning();
                    tws[j].Play();
                }
                return;
            }
        }
    }

    void RefreshEquipJinjie()
    {
        SelectEquip();
        RefreshNameInfo();
        RefreshEquips();
        RefreshCombatValueInfo();
        RefreashUpUI();
    }

    /// <summary>
    /// If the equipment has no level-up config, only the "right" panel with its icon is shown.
    /// Otherwise the current icon and the advanced preview (a copy given getequip's ID) are shown,
    /// then SetCost.
    /// </summary>
    void RefreashUpUI()
    {
        m_nowLevelupConfig = EquipSys.GetEquipLevelUpConfig(m_item.m_equip.m_equipID.equip_id);

        SetActive(GetTrans(m_jinjieTrans, "content_right"), m_nowLevelupConfig != null);
        SetActive(GetTrans(m_jinjieTrans, "right"), m_nowLevelupConfig == null);
        if (m_nowLevelupConfig == null)
        {
            SetUpEquipUI(GetTrans(GetTrans(m_jinjieTrans, "right"), "icon"), m_item.m_equip, false, m_item.m_equip.m_promotionLv);
            return;
        }

        SetUpEquipUI(GetTrans(m_jinjieTrans, "icon_equip1"), m_item.m_equip, false, m_item.m_equip.m_promotionLv);

        EquipData newEquip = new EquipData(m_item.m_equip);
        newEquip.SetEquipID(m_nowLevelupConfig.getequip);

        SetUpEquipUI(GetTrans(m_jinjieTrans, "icon_equip2"), newEquip, true, m_item.m_equip.m_promotionLv);

        SetCost();
    }

    /// <summary>
    /// Hides the widget for unavailable equipment. isNew makes GetAttr write bare numbers for the
    /// preview side.
    /// </summary>
    void SetUpEquipUI(Transform trans, EquipData equip, bool isNew, int pinjieLv = 0)
    {
        Transform equalityTrans = GetTrans(trans, "frame2");
        Transform iconTrans = GetTrans(trans, "icon");
        Transform lvTrans = GetTrans(trans, "label_star");
        Transform nameTrans = GetTrans(trans, "name");
        Transform lvNumTrans = GetTrans(trans, "level");
        Transform attriTrans = GetTrans(trans, "labeAttribute");
        Transform numLabel = GetTrans(trans, "num");
        Transform pinjieTrans = GetTrans(trans, "pinjie");
        Transform psNodeTrans = GetTrans(trans, "psname");
        if (!EquipSys.CheckEquipAvailable(equip))
        {
            SetActive(trans, false);
            return;
        }
        ResItem ri = equip.m_tableData;
        if (ri == null)
        {
            return;
        }
        SetActive(trans, true);
        LoadIcon(iconTrans, ri.icon);
        SetQulity(equalityTrans, ri.quality);
        SetActive(lvTrans, ri.star > 0);
        SetLabel(lvTrans, WindowRoot.GetEquipStarText(ri.star));
        SetLabel(nameTrans, TortaDorString.LinkString(WindowRoot.GetQualityColorByQuality(ri.quality), WindowRoot.GetEquipPinJieText(pinjieLv), ri.name));
        SetLabel(lvNumTrans, TortaDorString.LinkString("[fe6d2d]", "Lv.", ri.equiplevel));
        SetLabel(numLabel, equip.m_strengthLv > 0 ? TortaDorString.LinkString("+", equip.m_strengthLv) : "");

        string attrText = "";
        GetAttr(ref attrText, equip, false, isNew);

        SetLabel(attriTrans, attrText);
        WindowRoot.SetEquipPinJie(pinjieTrans, pinjieLv);
        SetActive(psNodeTrans, false);

        AddFXForEquipNew(trans, pinjieLv, ri.quality, 1.2f, 101);
    }

    ResItem m_jinjieResItem;

    /// <summary>
    /// Needs at least two cost entries: the first is shown as the item to consume, the second as
    /// the coin amount. When the player's level is below needLevel, a warning replaces the cost
    /// row. The mall buy row appears only when CheckCanBuyMall passes.
    /// </summary>
    void SetCost()
    {
        if (m_nowLevelupConfig == null || m_nowLevelupConfig.cost == null || m_nowLevelupConfig.cost.Count < 2)
        {
            return;
        }
        m_jinjieResItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_nowLevelupConfig.cost[0].id) as ResItem;
        Transform canUpTrans = GetTrans(m_jinjieTrans, "CanUp");
        Transform labelWarnTrans = GetTrans(m_jinjieTrans, "labelWarn");
        Transform coinTrans = GetTrans(canUpTrans, "coin");

        Transform itemTrans = GetTrans(m_jinjieTrans, "CostItem");
        Transform iconTrans = GetTrans(itemTrans, "icon");
        Transform frameTrans = GetTrans(itemTrans, "frame2");
        Transform numTrans = GetTrans(itemTrans, "num");
        Transform nameTrans = GetTrans(itemTrans, "name");
        LoadIcon(iconTrans, m_jinjieResItem.icon);
        SetQulity(frameTrans, m_jinjieResItem.quality);
        int nowNum = PackSys.CreateInstance().GetItemByID(m_nowLevelupConfig.cost[0].id).num;
        SetLabel(numTrans, GetNumStr(nowNum, m_nowLevelupConfig.cost[0].num));
        string name = WindowRoot.GetqulityColor(m_jinjieResItem.quality) + m_jinjieResItem.name;
        SetLabel(nameTrans, name);

        ResEquipLevelup ec = EquipSys.GetEquipLevelUpConfig(m_item.m_equip.m_equipID.equip_id);
        var jinJieBuy = GetTrans(m_jinjieTrans, "jinjieBuy");
        SetActive(jinJieBuy, false);
        if (ec.needLevel > CAccMgr.Instance.Level)
        {
            SetActive(canUpTrans, false);
            SetActive(labelWarnTrans, true);
            SetLabel(labelWarnTrans, TextData.GetText(1785, TortaDorString.LinkString(new string[] { "[f51414]", ec.needLevel.ToString() })));
            return;
        }
        else
        {
            SetActive(canUpTrans, true);
            SetActive(labelWarnTrans, false);
        }
        Transform numNodeTrans = GetTrans(coinTrans, "num");
        nowNum = PackSys.CreateInstance().GetItemByID(ec.cost[1].id).num;
        string colorStr = (nowNum > ec.cost[1].num == true) ? "" : "[f51414]";
        SetLabel(numNodeTrans, TortaDorString.LinkString(colorStr, ec.cost[1].num));
        if (CheckCanBuyMall())
        {
            SetActive(jinJieBuy, true);
            var numTran = GetTrans(jinJieBuy, "num");
            var cost = GetNeedMallPrice();
            SetLabel(numTran, cost.ToString(), true);
        }
    }

    /// <summary>
    /// The owned count gets a colour tag when short; for example, 3 of 5 tags the "3" and then
    /// switches back before "/5".
    /// </summary>
    string GetNumStr(int nowNum, int needNum)
    {
        string numStr = "";
        if (nowNum >= needNum)
        {
            numStr = TortaDorString.LinkString(new string[] { "[d1ddec]", nowNum.ToString(), "/", needNum.ToString() });
        }
        else
        {
            numStr = TortaDorString.LinkString(new string[] { "[f51414]", nowNum.ToString(), "[d1ddec]", "/", needNum.ToString() });
        }
        return numStr;
    }

    /// <summary>
    /// Shows the current clothes model, its pedestal, buff effects, suit effects and weapon
    /// effects. The effects use the lowest star level across all equipment.
    /// </summary>
    void RefreshPlayerModle()
    {
        string characterName = CClothesSys.Instance.getCurClothesModelName();
        ShowPeopleAndWing(characterName);

        Transform playerControlTFM = GetTrans(GetTrans("PlayerControl"), characterName);

        lianHuaTaiGO = ShowLianHuaTai(playerControlTFM, lianHuaTaiGO, 1.3f);

        CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(GetTrans("PlayerControl"), 1f);

        TortaDorUITools.ShowUIModelStand(playerControlTFM);

        int minStarNumber = TortaDorUITools.GetAllEquipMinStarLevel();
        TortaDorUITools.AddSuitFxToPlayerModel(GetTrans("playerroot"), playerControlTFM, minStarNumber, false);

        //是否显示武器光效
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(playerControlTFM, "weaponNodeLeft"), minStarNumber);
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(playerControlTFM, "weaponNodeRight"), minStarNumber);
    }

    /// <summary>
    /// Redraws slots 1 to 10 from equipped equipment. Unavailable equipment shows only the slot
    /// background, and slots with no equipment are left as they are. The red point marks equipment
    /// that CheckCanUpLevel accepts.
    /// </summary>
    void RefreshEquips()
    {
        for (int pos = 1; pos <= 10; ++pos)
        {
            Transform t = m_equipTrans[pos - 1];
            EquipData ed = EquipSys.Instance.GetEquipedEquip(pos);

            
            if (ed != null)
            {
                Transform equalityTrans = GetTrans(t, "quality");
                Transform iconTrans = GetTrans(t, "ico");
                Transform numTextTrans = GetTrans(t, "num");
                Transform lvupTrans = GetTrans(t, "lvup");
                Transform label_star = GetTrans(t, "label_star");
                Transform fx_root = GetTrans(t, "fx_root");
                Transform awakeRedPoint = GetTrans(t, "awakeRedPoint");
                Transform pinjieTrans = GetTrans(t, "pinjie");
                Transform bgIcoTrans = GetTrans(t, "bgico");
                if (!EquipSys.CheckEquipAvailable(ed))
                {
                    SetActive(iconTrans, false);
                    SetActive(numTextTrans, false);
                    SetActive(lvupTrans, false);
                    SetActive(equalityTrans, false);
                    SetActive(label_star, false);
                    SetActive(fx_root, false);
                    SetActive(awakeRedPoint, false);
                    SetActive(pinjieTrans, false);
                    SetActive(bgIcoTrans, true);
                    continue;
                }
                ResItem ri = ed.m_tableData;
                if (ri == null)
                {
                    continue;
                }

                SetActive(iconTrans, true);

                LoadIcon(iconTrans, ri.icon);
                if (ed.m_strengthLv > 0)
                {
                    SetActive(numTextTrans, true);

                    SetLabel(numTextTrans, "[4be432]+" + ed.m_strengthLv);
                }
                else
                {
                    SetActive(numTextTrans, false);
                }

                //刷新是否可以进阶
                SetActive(awakeRedPoint, EquipSys.CheckCanUpLevel(ed));

                SetActive(equalityTrans, true);
                SetQulity(equalityTrans, ri.quality);
                SetActive(label_star, ri.star > 0);
                SetLabel(label_star, WindowRoot.GetEquipStarText(ri.star));

                WindowRoot.SetEquipPinJie(pinjieTrans, ed.m_promotionLv);

                SetActive(bgIcoTrans, false);

                AddFXForEquipNew(t, ed.m_promotionLv, ed.m_tableData.quality, 1f, 101);
            }
        }
    }


    void RefreshCombatValueInfo()
    {
        SetLabel(m_combatValue, CombatValue.GetCurrentTotalAttackCombat());
        SetFireFxOnCombatValue();
    }

    /// <summary>
    /// Stretches the flame effect across the emblem and the number: for example, widths 200 + 144 =
    /// 344 divided by 86 gives an x scale of 4.
    /// </summary>
    void SetFireFxOnCombatValue()
	{
        Transform value = GetTrans("fx_ui_zhanli");

        int imgWidth = GetTrans("zdl").GetComponent<UISprite>().width;
        int labelWidth = GetTrans("value").GetComponent<UILabel>().width;
        float angle = 86f; //一个火焰的宽度
        float multipleValue = (imgWidth + labelWidth) / angle;

        value.localScale = new Vector3(multipleValue, 0, 0);
	}


    Transform m_nowSelectEquip;
    /// <summary>
    /// 高亮选中装备
    /// </summary>
    void SelectEquip()
    {
        if (m_nowSelectEquip != null)
        {
            SetActive(GetTrans(m_nowSelectEquip, "select"), false);
        }
        m_nowSelectEquip = GetTrans(m_jinjieTrans, TortaDorString.LinkString("equip", m_item.m_equip.m_pos));
        SetActive(GetTrans(m_nowSelectEquip, "select"), true);
    }

    /// <summary>
    /// Ignored after a long press. Slot and button clicks are handled only on tabs 3 and 4.
    /// </summary>
    bool IsClickEquipItem(GameObject go)
    {
        if (null == go || m_isPressHappen)
        {
            return false;
        }

        if (m_btnChooseIndex == 3)
            return IsClickJinjie(go);
        else if (m_btnChooseIndex == 4)
            return IsClickSP(go);
        else
            return false;

    }

    /// <summary>
    /// A slot name "equipN" gives pos N from the text after "equip" (for "equip10", 10). Below
    /// quality 7 a tip is shown; otherwise the slot becomes m_item. The advance button checks
    /// config, an in-flight request and the level, then checks costs from last to first. At the
    /// first short item it hands off to HandleNotEnough, a mall purchase or an error; the request
    /// is sent only when nothing is short.
    /// </summary>
    bool IsClickJinjie(GameObject go)
    {
        if (null == go)
        {
            return false;
        }
        string name = go.name;
        if (name.Contains("equip"))
        {
            int pos = int.Parse(name.Substring(5));

            EquipData ed = EquipSys.Instance.GetEquipDataByPos(pos);

            if (ed != null && ed.m_tableData != null)
            {
                if (7 > ed.m_tableData.quality)
                {
                    WindowRoot.ShowTips(1100077);//金装以上才可进阶
                }
                else
                {
                    m_item = new WeaponBagItem();
                    m_item.m_equip = ed;
                    m_item.m_type = WeaponBagItem.EQUIP;

                    RefreshEquipJinjie();
                    ReSetTab(false);
                }
            }

            return true;
        }
        else if (name == "btnJinJie")
        {//装备升阶消耗装备或掉宝材料等
            ResEquipLevelup ec = EquipSys.GetEquipLevelUpConfig(m_item.m_equip.m_equipID.equip_id);
            if (ec == null || !m_canSendJinjieReq)
            {
                return true;
            }
            if (ec.needLevel > CAccMgr.Instance.Level)
            {//等级不足
                WindowRoot.ShowErrorWindow(1100068);
                return true;
            }
            var cost = ec.cost;
            for (int i = cost.Count - 1; i >= 0; i--)
            {
                int costItemID = cost[i].id;
                int costItemNum = cost[i].num;
                if (PackSys.CreateInstance().GetItemByID(costItemID).num < costItemNum)
                {
                    if (HandleNotEnough(costItemID) == true)
                    {
                        return true;
                    }
                    else 
                    {
                        if (CheckCanBuyMall()
                            && m_jinjieCheckBoxClick)
                        {
                            // Sets a 1 s deadline; MallBuyItemCallBack sends the advance request
                            // if the purchase succeeds.
                            m_jinjieBuyItem = Time.realtimeSinceStartup + 1f;
                            GameRoot.Instance.GetLuaSystem("MallSys").CallLuaFunc("BuyItemByItemId",new object[]{costItemID, costItemNum - PackSys.CreateInstance().GetItemByID(costItemID).num });
                            return true;
                        }
                        else
                        {
                            WindowRoot.ShowErrorWindow(1771);
                            return true;
                        }
                    }
                }
            }
            EquipJinjieReq(m_item.m_equip);
        }
        else if (name == "taozhuang")
        {
            var equipSuits = EquipSys.Instance.GetSelfEquipSuitBuffItem();
            EquipTipsUIWindow.SetTipsInfo(null, equipSuits);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, (int)EquipSys.EquipTipsState.SetSuitTips);
            return true;
        }

        return false;
    }


    /// <summary>
    /// A slot is refused when quality is below 7, when no config exists for the next promotion
    /// level and the current level is not 6, or when the equipment level is below that config's
    /// level. The promote button runs the same test on the current level's config, then checks
    /// costs from last to first, skipping zero entries.
    /// </summary>
    bool IsClickSP(GameObject go)
    {
        if (null == go)
        {
            return false;
        }
        string name = go.name;
        if (name.Contains("equip"))
        {
            int pos = int.Parse(name.Substring(5));

            EquipData ed = EquipSys.Instance.GetEquipDataByPos(pos);

            if (ed != null && ed.m_tableData != null)
            {
                ResEquipQuality rq = ResourceSys.Instance.GetEntry<ResEquipQualityList>(ed.m_promotionLv + 1) as ResEquipQuality;
                if (ed.m_tableData.quality < 7 || (rq == null && ed.m_promotionLv != 6 ||
                    rq != null && ed.m_tableData.equiplevel < rq.level))
                {//金装以上才可升品
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_EquipShengPinQualityWarn);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                }
                else
                {
                    m_item = new WeaponBagItem();
                    m_item.m_equip = ed;
                    m_item.m_type = WeaponBagItem.EQUIP;

                    RefreshEquipShengPin();
                    ReSetTab(false);
                }
            }

            return true;
        }
        else if (name.Contains("shengpinbtn"))
        {//装备升品消耗材料
            ResEquipQuality rq = ResourceSys.Instance.GetEntry<ResEquipQualityList>(m_item.m_equip.m_promotionLv) as ResEquipQuality;
            if (rq == null)
            {
                return true;
            }

            if (m_item.m_equip.m_tableData.quality < 7 || (rq == null && m_item.m_equip.m_promotionLv != 6 ||
                rq != null && m_item.m_equip.m_tableData.equiplevel < rq.level))
            {
                HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_EquipShengPinQualityWarn);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                return true;
            }

            // Diamonds are used only when the checkbox is on and the buy row is active, the same
            // rule EquipShengPinReq sends to the server.
            bool isUsedDiamond = m_shengpinCheckBoxClick;

            if (null != GetTrans(m_shengpinTrans,"jinjieBuy"))
            {
                isUsedDiamond = isUsedDiamond && GetTrans(m_shengpinTrans, "jinjieBuy").gameObject.activeSelf;
            }
            else
            {
                isUsedDiamond = false;
            }

            var cost = rq.cost;
            for (int i = cost.Count - 1; i >= 0; i--)
            {
                int costItemID = cost[i].id;
                int costItemNum = cost[i].num;
                if (costItemID == 0 || costItemNum == 0) continue;
                if (PackSys.CreateInstance().GetItemByID(costItemID).num < costItemNum)
                {
                    if (!isUsedDiamond)
                    {
                        if (HandleNotEnough(costItemID) == true)
                        {
                            return true;
                        }
                        else
                        {
                            WindowRoot.ShowErrorWindow(2000128);
                            return true;
                        }
                    }
                    else
                    {
                        // With diamonds allowed, a short item only matters if diamonds fall below
                        // the total mall price; otherwise the loop goes on and the request is
                        // sent.
                        if (PackSys.CreateInstance().GetDiamond() < GetNeedMallPrice())
                        {
                            if (HandleNotEnough((int)RechargeType.Diamond) == true)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            EquipShengPinReq(m_item.m_equip);
            return true;
        }

        return false;
    }

    /// <summary>
    /// First short cost entry in list order as (ID, shortfall) strings, or an empty pair when there
    /// is no config or the level is too low.
    /// </summary>
    KeyValuePair<string, string> NeedBuyJinJie()
    {
        ResEquipLevelup ec = EquipSys.GetEquipLevelUpConfig(m_item.m_equip.m_equipID.equip_id);
        if (ec == null || ec.needLevel > CAccMgr.Instance.Level)
        {
            return new KeyValuePair<string, string>();
        }
        var cost = ec.cost;
        for (int i = 0; i < cost.Count; i++)
        {
            int costID = cost[i].id;
            int costNum = cost[i].num;
            if (PackSys.CreateInstance().GetItemByID(costID).num < costNum)
            {
                return new KeyValuePair<string, string>(costID.ToString(), (costNum - PackSys.CreateInstance().GetItemByID(costID).num).ToString());
            }
        }
        return new KeyValuePair<string, string>();
    }

    bool m_shengpinCheckBoxClick = true;

    void HandleClickSpMat()
    {
        if(m_spResItem != null)
        {
            EquipDescribWindow.InitWindowByEquip(EquipType.JustShow, m_spResItem,null,1);
            EquipDescribWindow.SetIsNeedGetTargetNum(true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 0);
        }
    }

    void HandleShengPinCheckButton()
    {
        m_shengpinCheckBoxClick = !m_shengpinCheckBoxClick;
        Transform btn = GetTrans(m_shengpinTrans, "shengpinCheckbox");
        SetActive(GetTrans(btn, "checkico"), m_shengpinCheckBoxClick);
        SetActive(GetTrans(btn, "num"), m_shengpinCheckBoxClick);
    }

    /// <summary>
    /// Like NeedBuyJinJie but for the current promotion config, skipping entries with a zero ID or
    /// count.
    /// </summary>
    KeyValuePair<string, string> NeedBuyShengPin()
    {
        int pinjieLv = m_item.m_equip.m_promotionLv;
        ResEquipQuality rq = ResourceSys.Instance.GetEntry<ResEquipQualityList>(pinjieLv) as ResEquipQuality;
        var cost = rq.cost;
        for (int i = 0; i < cost.Count; i++)
        {
            int costID = cost[i].id;
            int costNum = cost[i].num;
            if (costID != 0 && costNum != 0
                && PackSys.CreateInstance().GetItemByID(costID).num < costNum)
            {
                return new KeyValuePair<string, string>(costID.ToString(), (costNum - PackSys.CreateInstance().GetItemByID(costID).num).ToString());
            }
        }
        return new KeyValuePair<string, string>();
    }

    /// <summary>
    /// is_diamond is 1 only when the checkbox is on and the buy row is active. The reply says
    /// whether the promotion level rose. If it did, the upgrade window opens. If not, a tip shows
    /// how much the success rate grew, which is stored in tenths: 150 to 200 shows 5.
    /// </summary>
    void EquipShengPinReq(EquipData equip)
    {
        CSPackageBody body = new CSPackageBody();
        body.equipPromotionReq = new CSEquipPromotionReq();
        body.equipPromotionReq.id = equip.m_equipID;
        body.equipPromotionReq.pos = equip.m_pos;
        body.equipPromotionReq.is_diamond = m_shengpinCheckBoxClick ? 1 : 0;
        if (null != GetTrans(m_shengpinTrans, "jinjieBuy"))
        {
            body.equipPromotionReq.is_diamond = body.equipPromotionReq.is_diamond != 0 && GetTrans(m_shengpinTrans, "jinjieBuy").gameObject.activeSelf ? 1 : 0;
        }
        else
        {
            body.equipPromotionReq.is_diamond = 0;
        }

        EquipData equipBak = new EquipData(m_item.m_equip);

        WindowRoot.SendNetRequest(
            CS_CMD.CS_LOGIC_CMD_EQUIP_PROMOTION,
            body,
           (msg) =>
           {
               EquipSys.Instance.m_dataUpdate = true;
               OnReqShengPinEquip(equip, msg);
               RefreashSPUI();
               if (m_item.m_equip.m_promotionLv > equipBak.m_promotionLv)
               {
                   HandleEquipAdvUpWindow.m_JXBeforeEquip = equipBak;
                   HandleEquipAdvUpWindow.m_JXAfterEquip = m_item.m_equip;
                   TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, (int)HandleEquipAdvUpWindow.EquipAdvType.EquipShengPin);
                   SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1);
                   EventSys.Instance.AddEventNow(EEventType.WeaponChange, null);
                   EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
               }
               else
               {
                   float more = (m_item.m_equip.m_promotionRate - equipBak.m_promotionRate) / 10.0f;
                   HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_EquipShengPinFailDesc, more.ToString());
                   TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
               }
               SetPlayerWindowTabRedPoint();
           });
    }

    /// <summary>
    /// Ignores incomplete replies. Otherwise it applies the new promotion level and rate, and makes
    /// this equipment m_item's.
    /// </summary>
    void OnReqShengPinEquip(EquipData equip, SCPackage msg)
    {
        if (equip == null || msg == null || msg.body == null || msg.body.equipPromotionRsp == null)
        {
            return;
        }
        equip.SetPromotionLevel(msg.body.equipPromotionRsp.promotion, msg.body.equipPromotionRsp.radio);
        m_item.m_equip = equip;
    }

    /// <summary>
    /// Redraws the awake stage, then the first two awake cost entries. A slot past the end of the
    /// list is hidden and the method returns there.
    /// </summary>
    void RefreshJXMats()
    {
        if (m_jxEquips == null || m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }
        EquipData ed = m_jxEquips[m_curJXIndex];
        Transform rightContentTrans = GetTrans(m_jxTrans, "content_right");
        Transform materialsTransform = GetTrans(rightContentTrans, "items");
        RefreshAwakeStage(rightContentTrans, ed);
        for (int i = 0; i < 2; ++i)
        {
            Transform t = GetTrans(materialsTransform, "icon_equip" + i);
            if (ed.m_tableData.equip == null
                || ed.m_tableData.equip.Count <= i)
            {
                SetActive(t, false);
                return;
            }
            AwakeCost ac = ed.m_tableData.equip[i];
            m_awakeEeuipArray[i] = EquipSys.GetEquipConfig(ed.m_tableData.equip[i].id);
            RefreshJXMat(t, ac);
            Transform jxBuyTRans = GetTrans(m_jxTrans, "juexingBuy");
            if (CheckCanBuyMall())
            {
                SetActive(jxBuyTRans, true);
                SetLabel(GetTrans(jxBuyTRans, "num"), GetNeedMallPrice().ToString(),true);
            }
            else
            {
                SetActive(jxBuyTRans, false);
            }
        }
    }

    /// <summary>
    /// Shows star and awake text and places awake-1 stage markers. Marker i sits at gapX -
    /// 2·gapX/totalStage·(i+1): with gapX -150 and 4 stages, three markers land at -75, 0 and 75.
    /// The progress sprite's right edge is anchored to the marker of the current stage, and a stage
    /// count of 0 shows the finished state.
    /// </summary>
    void RefreshAwakeStage(Transform trans, EquipData equip)
    {
        Transform stageTrans = GetTrans(trans, "stage");
        Transform labelTrans = GetTrans(stageTrans, "stage_label");
        Transform expTrans = GetTrans(stageTrans, "exp");
        fxJueXingTrans = GetTrans(expTrans, "fxJueXing");

        if (NullUtil.IsNull(progressTrans))
        {
            progressTrans = GetTrans(stageTrans, "progressbar");
            if (progressTrans != null)
            {
                expSprite = progressTrans.GetComponent<UISprite>();
            }
        }

        if (NullUtil.IsNull(gapTrans)) gapTrans = GetTrans(stageTrans, "gap");

        if (gapTrans != null)
        {
            gapTrans.gameObject.SetActive(true);
        }

        ResItem ri = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(equip.m_equipID.equip_id);

        if (ri == null || gapTrans == null || progressTrans == null)
        {
            return;
        }
        int totalStage = ri.awake;
        SetLabel(labelTrans, ri.star + TextData.GetText(400625) + equip.m_awake 
            + TextData.GetText(400626));

        int awake = totalStage - 1;

        if (awake > 0)
        {
            // Markers left over from a piece with more stages are hidden, and missing ones are
            // cloned from the gap template and parented under exp.
            if (awake < positionsList.Count)
            {
                for (int i = awake; i < positionsList.Count; i++)
                {
                    positionsList[i].SetActive(false);
                }
            }
            else if (awake > positionsList.Count)
            {
                for (int i = positionsList.Count; i < awake; i++)
                {
                    GameObject gap = UnityEngine.Object.Instantiate(gapTrans.gameObject);
                    if (gap != null)
                    {
                        positionsList.Add(gap);
                        gap.transform.parent = expTrans;
                        gap.transform.localScale = Vector3.one;
                        gap.transform.localPosition = gapTrans.localPosition;
                    }
                }
            }

            for (int i = 0; i < awake && i < positionsList.Count; i++)
            {
                positionsList[i].SetActive(true);
                GameObject go = positionsList[i];
                go.transform.localPosition = gapTrans.localPosition;
                Vector3 pos = go.transform.localPosition;
                float movePos = -(gapTrans.localPosition.x * 2f) / totalStage * (i + 1);
                pos.x += movePos;
                go.transform.localPosition = pos;
            }
        }
        else
        {
            for (int i = 0; i < positionsList.Count; i++)
            {
                positionsList[i].SetActive(false);
            }
        }

        // The template is shown only so clones copy its position, and is hidden again here.
        gapTrans.gameObject.SetActive(false);

        if (equip.m_awake == 0)
        {
            progressTrans.gameObject.SetActive(false);
        }
        else if (equip.m_awake > 0 && positionsList.Count > equip.m_awake - 1)
        {
            progressTrans.gameObject.SetActive(true);

            expSprite.rightAnchor.target = positionsList[equip.m_awake - 1].transform;

            expSprite.rightAnchor.Set(0.0f, 2);

            expSprite.ResetAnchors();
            expSprite.UpdateAnchors();
        }

        if (totalStage == 0)
        {
            SetLabel(labelTrans, TextData.GetText(400627));
            GetTrans(stageTrans, "progressbarComplete").gameObject.SetActive(true);
            GetTrans("jxMat_label").gameObject.SetActive(false);
            GetTrans("btn_awake").gameObject.SetActive(false);

            var completeButton = GetTrans("btn_awake_complete");
            completeButton.gameObject.SetActive(true);
        }
        else
        {
            GetTrans(stageTrans, "progressbarComplete").gameObject.SetActive(false);
            GetTrans("jxMat_label").gameObject.SetActive(true);
            GetTrans("btn_awake").gameObject.SetActive(true);
            GetTrans("btn_awake_complete").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Shows one awake material. Equipment counts unequipped copies apart from m_item's equipment,
    /// and other items count the pack. A short count gets a colour tag. The config is kept in
    /// awakeEquip.
    /// </summary>
    void RefreshJXMat(Transform trans, AwakeCost ac)
    {
        ResItem ec = EquipSys.GetEquipConfig(ac.id);
        if (ec == null)
        {
            SetActive(trans, false);
            return;
        }
        SetActive(trans, true);
        Transform iconTrans = GetTrans(trans, "icon");
        Transform equalityTrans = GetTrans(trans, "quality");
        Transform lvTrans = GetTrans(trans, "label_star");
        Transform numLabel = GetTrans(trans, "txt_num");
        Transform nameTrans = GetTrans(trans, "name");
        LoadIcon(iconTrans, ec.icon);
        SetQulity(equalityTrans, ec.quality);
        SetLabel(lvTrans, WindowRoot.GetEquipStarText(ec.star));
        string numText = "";
        int needNum = ac.num;
        int hasNum = 0;
        if (ec.type == (int)ITEM_TYPE.IT_Equip)
        {
            hasNum = EquipSys.Instance.GetUnEquipedEquipNum(ec.ID, m_item.m_equip);
        }
        else
        {
            hasNum = PackSys.CreateInstance().GetItemByID(ec.ID).num;
        }
        if (hasNum >= needNum)
        {
            numText = "[d1ddec]" + hasNum + "/" + needNum;
        }
        else
        {
            numText = "[f51414]" + hasNum + "[d1ddec]/" + needNum;
        }
        SetLabel(numLabel, numText);
        string nameText = WindowRoot.GetqulityColor(ec.quality) + ec.name;
        SetLabel(nameTrans, nameText);

        this.awakeEquip = ec;
    }

    /// <summary>
    /// "icon_equip" is ten characters, so "icon_equip1" gives index 1 into m_awakeEeuipArray, and
    /// the describe window opens for that material.
    /// </summary>
    bool HandleClickJXMat(GameObject gb)
    {
        if (gb.name.Contains("icon_equip"))
        {
            int idx = int.Parse(gb.name.Substring(10));
            awakeEquip = m_awakeEeuipArray[idx];
            EquipDescribWindow.InitWindowByEquip(EquipType.CanCombain, awakeEquip);
            EquipDescribWindow.SetIsNeedGetTargetNum(true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 0);
            return true;
        }
        return false;
    }
    #endregion

    Transform fxJueXingTrans;
    ResItem awakeEquip;
    ResEquipLevelup m_nowLevelupConfig;

    ResItem m_spResItem;
    Transform m_SelectEquipSP;
    void SelectEquipSP()
    {
        if (m_SelectEquipSP != null)
        {
            SetActive(GetTrans(m_SelectEquipSP, "select"), false);
        }
        m_SelectEquipSP = GetTrans(m_shengpinTrans, TortaDorString.LinkString("equip", m_item.m_equip.m_pos));
        SetActive(GetTrans(m_SelectEquipSP, "select"), true);
    }

    /// <summary>
    /// Same slot drawing as RefreshEquips for the promote tab, but the red point is hidden here.
    /// </summary>
    void RefreshEquipsSP()
    {
        for (int pos = 1; pos <= 10; ++pos)
        {
            Transform t = m_equipTransSP[pos - 1];
            EquipData ed = EquipSys.Instance.GetEquipedEquip(pos);
            if (ed != null)
            {
                if (t == null) continue;
                Transform equalityTrans = GetTrans(t, "quality");
                Transform iconTrans = GetTrans(t, "ico");
                Transform numTextTrans = GetTrans(t, "num");
                Transform lvupTrans = GetTrans(t, "lvup");
                Transform label_star = GetTrans(t, "label_star");
                Transform fx_root = GetTrans(t, "fx_root");
                Transform awakeRedPoint = GetTrans(t, "awakeRedPoint");
                Transform pinjieTrans = GetTrans(t, "pinjie");
                Transform bgIcoTrans = GetTrans(t, "bgico");
                if (!EquipSys.CheckEquipAvailable(ed))
                {
                    SetActive(iconTrans, false);
                    SetActive(numTextTrans, false);
                    SetActive(lvupTrans, false);
                    SetActive(equalityTrans, false);
                    SetActive(label_star, false);
                    SetActive(fx_root, false);
                    SetActive(awakeRedPoint, false);
                    SetActive(pinjieTrans, false);
                    SetActive(bgIcoTrans, true);
                    continue;
                }
                ResItem ri = ed.m_tableData;
                if (ri == null)
                {
                    continue;
                }
                SetActive(iconTrans, true);
                LoadIcon(iconTrans, ri.icon);
                if (ed.m_strengthLv > 0)
                {
                    SetActive(numTextTrans, true);
                    SetLabel(numTextTrans, "[4be432]+" + ed.m_strengthLv);
                }
                else
                {
                    SetActive(numTextTrans, false);
                }

                SetActive(awakeRedPoint, false);

                SetActive(bgIcoTrans, false);

                SetActive(equalityTrans, true);
                SetQulity(equalityTrans, ri.quality);
                SetActive(label_star, ri.star > 0);
                SetLabel(label_star, WindowRoot.GetEquipStarText(ri.star));
                WindowRoot.SetEquipPinJie(pinjieTrans, ed.m_promotionLv);

                AddFXForEquipNew(t, ed.m_promotionLv, ed.m_tableData.quality, 1f, 101);
            }
        }
    }

    /// <summary>
    /// Promotion level 6 counts as the top. At the top, or when quality, config or equipment level
    /// rule it out, the "right" panel shows a message. Otherwise a copy at level + 1 is previewed
    /// and the cost is drawn. The rate is stored in tenths, so 150 shows 15%.
    /// </summary>
    void RefreashSPUI()
    {
        int pinjieLv = m_item.m_equip.m_promotionLv;
        bool isMax = pinjieLv == 6;
        ResEquipQuality rq = ResourceSys.Instance.GetEntry<ResEquipQualityList>(pinjieLv) as ResEquipQuality;
        bool lowQuality = m_item.m_equip.m_tableData.quality < 7 || rq == null || rq.level > m_item.m_equip.m_tableData.equiplevel;
        bool chooseRight = isMax || lowQuality;
        SetActive(GetTrans(m_shengpinTrans, "content_right"), !chooseRight);
        SetActive(GetTrans(m_shengpinTrans, "right"), chooseRight);
        if (chooseRight)
        {
            Transform root = GetTrans(m_shengpinTrans, "right");
            SetUpEquipUI(GetTrans(root, "icon"), m_item.m_equip, false, pinjieLv);
            if (isMax)
            {
                SetLabel(GetTrans(root, "label0"), TextData.GetText(EnumText.ET_EquipShengPinWinTopDesc));
            }
            else if (lowQuality)
            {
                SetLabel(GetTrans(root, "label0"), TextData.GetText(EnumText.ET_EquipShengPinLessCondition));
            }
            SetLabel(GetTrans(GetTrans(root, "title"), "name"), TextData.GetText(EnumText.ET_EquipShengPinWinTopTitle));
        }
        else
        {
            SetUpEquipUI(GetTrans(m_shengpinTrans, "icon_equip1"), m_item.m_equip, false, pinjieLv);
            EquipData newEquip = new EquipData(m_item.m_equip);
            newEquip.SetPromotionLevel(pinjieLv + 1, 0);
            SetUpEquipUI(GetTrans(m_shengpinTrans, "icon_equip2"), newEquip, true, pinjieLv + 1);
            SetSPCost(pinjieLv, m_item.m_equip.m_promotionRate / 10.0f);
        }
    }
    /// <summary>
    /// Draws the first cost entry and the success rate. The buy row appears only when that entry is
    /// short and CheckCanBuyMall passes.
    /// </summary>
    void SetSPCost(int spLevel, float sucRate = 0)
    {
        ResEquipQuality rq = ResourceSys.Instance.GetEntry<ResEquipQualityList>(spLevel) as ResEquipQuality;
        if (rq == null)
        {
            return;
        }
        if (rq.cost.Count <= 0)
        {
            return;
        }
        ResItem ri = ResourceSys.Instance.GetEntry<ResItemsList>(rq.cost[0].id) as ResItem;
        if (ri == null)
        {
            return;
        }
        m_spResItem = ri;

        Transform canUpTrans = GetTrans(m_shengpinTrans, "CanUp");
        Transform itemTrans = GetTrans(m_shengpinTrans, "SPCostItem");
        Transform iconTrans = GetTrans(itemTrans, "icon");
        Transform frameTrans = GetTrans(itemTrans, "frame2");
        Transform numTrans = GetTrans(itemTrans, "num");
        Transform nameTrans = GetTrans(itemTrans, "name");
        LoadIcon(iconTrans, ri.icon);
        SetQulity(frameTrans, ri.quality);
        int nowNum = PackSys.CreateInstance().GetItemByID(rq.cost[0].id).num;
        SetLabel(numTrans, GetNumStr(nowNum, rq.cost[0].num));
        string name = WindowRoot.GetqulityColor(ri.quality) + ri.name;
        SetLabel(nameTrans, name);

        SetLabel(GetTrans(GetTrans(m_shengpinTrans, "probability"), "label"), TortaDorString.LinkString(new string[] { sucRate.ToString(), "%" }));

        Transform jinJieBuy = GetTrans(m_shengpinTrans, "jinjieBuy");
        SetActive(jinJieBuy, false);
        if (rq.cost[0].num > nowNum && CheckCanBuyMall())
        {
            SetActive(jinJieBuy, true);
            var numTran = GetTrans(jinJieBuy, "num");
            var cost = GetNeedMallPrice();
            SetLabel(numTran, cost.ToString(), true);
        }
    }
    /// <summary>
    /// tab2 follows the awake config of the current strengthen equipment, and only when reSetTab2
    /// is set. tab3 needs equipped equipment with a level-up config. tab4 stays while it is open or
    /// while IsCanShengPinTab allows it. Active tabs are then laid out from x 193 in steps of 120,
    /// so tabs 1 and 3 alone land at 193 and 313.
    /// </summary>
    private void ReSetTab(bool reSetTab2 = true)
    {
        if (reSetTab2)
        {
            SetActive(GetTrans(m_tabTrans, "tab2"), m_qhEquips != null && m_qhEquips.Count > m_curQHIndex && EquipSys.CheckCanAwakeInConfig(m_qhEquips[m_curQHIndex]));
        }
        if (m_item == null || m_item.m_equip == null || m_item.m_equip.m_pos == 0 || !EquipSys.CheckCheckCanUpLevelInConfig(m_item.m_equip, false))
        {
            SetActive(GetTrans(m_tabTrans, "tab3"), false);
        }
        else
        {
            SetActive(GetTrans(m_tabTrans, "tab3"), true);
        }


        if (m_btnChooseIndex != 4 && !IsCanShengPinTab())
        {
            SetActive(GetTrans(m_tabTrans, "tab4"), false);
        }
        else
        {
            SetActive(GetTrans(m_tabTrans, "tab4"), true);
        }


        int visibleButtonIndex = 0;
        for (int i = 0; i < m_tabTrans.childCount; i++)
        {
            Transform trans = m_tabTrans.GetChild(i);
            if (trans.gameObject.activeSelf)
            {
                trans.localPosition = new Vector3(193 + visibleButtonIndex * 120, -70f);
                visibleButtonIndex++;
            }
        }
    }

    /// <summary>
    /// Picks the equipment of the open tab; on tab 4 it is m_item's. Unequipped equipment, a
    /// missing promotion config, quality below 7 or an equipment level under the config's level
    /// returns false.
    /// </summary>
    private bool IsCanShengPinTab()
    {
        EquipData ed = m_item != null ? m_item.m_equip : null;
        if (m_btnChooseIndex == 3)
        {
            if (m_item == null || m_item.m_equip == null || m_item.m_equip.m_pos == 0)
            {
                return false;
            }
            ed = m_item.m_equip;
        }
        else if (m_btnChooseIndex == 1)
        {
            if (m_curQHIndex >= m_qhEquips.Count || m_qhEquips[m_curQHIndex].m_pos == 0)
            {
                return false;
            }
            ed = m_qhEquips[m_curQHIndex];
        }
        else if (m_btnChooseIndex == 2)
        {
            if (m_curJXIndex >= m_jxEquips.Count || m_jxEquips[m_curJXIndex].m_pos == 0)
            {
                return false;
            }
            ed = m_jxEquips[m_curJXIndex];
        }

        if (ed == null)
        {
            return false;
        }

        ResEquipQuality rq = ResourceSys.Instance.GetEntry<ResEquipQualityList>(ed.m_promotionLv) as ResEquipQuality;
        if (rq == null)
        {
            return false;
        }

        if (ed.m_tableData.quality < 7 || ed.m_tableData.equiplevel < rq.level)
        {
            return false;
        }
        return true;
    }

    public Transform GetGuideBtn()
    {
        Transform qhIconTrans = m_qhItem;
        if (qhIconTrans == null)
        {
            return null;
        }
        return GetTrans(qhIconTrans, "btn_qianghua");
    }

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (m_bagScrollView != null)
        {
            m_bagScrollView.SetCanDrag(canDrag);
        }
    }


   

    /// <summary>
    /// Each tab checks its own VIP level constant, then checks that the first short item has a
    /// positive mall price. Tab 1 returns false.
    /// </summary>
    bool CheckCanBuyMall()
    {
        if (m_btnChooseIndex == 2)
        {
           
            if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(EnumConstants.equipJueXingVipLevel))
            {
                KeyValuePair<string, string> awakeItemInfo = NeedBuyAwakeStage();
                if (!string.IsNullOrEmpty(awakeItemInfo.Key))
                {
                    if (GetMallPrice(int.Parse(awakeItemInfo.Key)) > 0)
                    {
                        return true;
                    }
                }
            }
        }
        else if(m_btnChooseIndex == 3)
        {            
            if (VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(EnumConstants.equipJinJieVipLevel))
            {
                KeyValuePair<string, string> jinJieItemInfo = NeedBuyJinJie();
                if (!string.IsNullOrEmpty(jinJieItemInfo.Key))
                {
                    if (GetMallPrice(int.Parse(jinJieItemInfo.Key)) > 0)
                    {
                        return true;
                    }
                }
            }
        }
        else if (m_btnChooseIndex == 4 && VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(EnumConstants.EquipShengPinVipLevel))
        {
            KeyValuePair<string, string> jinJieItemInfo = NeedBuyShengPin();
            if (!string.IsNullOrEmpty(jinJieItemInfo.Key))
            {
                if (GetMallPrice(int.Parse(jinJieItemInfo.Key)) > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Tab 2 prices every short material (GetAwakeTotalPrice). Tabs 3 and 4 price only the first
    /// short item, so a price of 30 with 4 missing gives 120.
    /// </summary>
    int GetNeedMallPrice()
    {
        if (m_btnChooseIndex == 2)
        {
            return GetAwakeTotalPrice();
        }
        else if (m_btnChooseIndex == 3)
        {
            KeyValuePair<string, string> awakeItemInfo = NeedBuyJinJie();
            if (!string.IsNullOrEmpty(awakeItemInfo.Key))
            {
                return GetMallPrice(int.Parse(awakeItemInfo.Key)) * int.Parse(awakeItemInfo.Value);
            }
        }
        else if (m_btnChooseIndex == 4)
        {
            KeyValuePair<string, string> awakeItemInfo = NeedBuyShengPin();
            if (!string.IsNullOrEmpty(awakeItemInfo.Key))
            {
                return GetMallPrice(int.Parse(awakeItemInfo.Key)) * int.Parse(awakeItemInfo.Value);
            }
        }
        return 0;
    }


    /// <summary>
    /// The Lua function returns a double; the cast truncates it to int.
    /// </summary>
    int GetMallPrice(int itemId)
    {
        return (int)GameRoot.Instance.GetLuaSystem("MallSys").GetLuaDoubleData("GetMallPriceByItemId", new object[] { itemId });
    }

    /// <summary>
    /// param1 tells whether the purchase succeeded. After a successful awake purchase within its
    /// deadline the awake request is sent; after the deadline only the materials are redrawn. A
    /// pending advance purchase sends the advance request with no deadline check. On failure both
    /// pending flags reset and the awake button unlocks.
    /// </summary>
    void MallBuyItemCallBack(EEventType eventId,object param1,object param2)
    {
        if((bool)param1)
        {
            if (m_jxBuyItem != 0)
            {
                if (m_jxBuyItem > Time.realtimeSinceStartup)
                {
                    AwakeStageReq(m_jxEquips[m_curJXIndex]);

                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        m_canClickAwakeBtn = 0;
                    }, 3f);
                }
                else
                {
                    RefreshJXMats();
                }
                m_jxBuyItem = 0;
            }

            if(m_jinjieBuyItem > 0)
            {
                m_jinjieBuyItem = 0;
                EquipJinjieReq(m_item.m_equip);
            }
        }
        else
        {
            if (m_jxBuyItem > 0)
            {
                m_canClickAwakeBtn = 0;
                m_jxBuyItem = 0;
            }
            if (m_jinjieBuyItem > 0)
            {
                m_jinjieBuyItem = 0;
            }
        }

    }



    #region 升阶

    /// <summary>
    /// Deadline set 1 s ahead when IsClickJinjie starts an advance purchase. It blocks clicks and
    /// tells MallBuyItemCallBack to send the request afterwards.
    /// </summary>
    float m_jinjieBuyItem = 0;

    /// <summary>
    /// m_canSendJinjieReq stays false until the reply arrives, so IsClickJinjie ignores the button
    /// meanwhile. The reply applies the new ID, redraws the tab and opens the upgrade window.
    /// </summary>
    void EquipJinjieReq(EquipData equip)
    {
        CSPackageBody body = new CSPackageBody();
        body.equipAdvanceReq = new CSEquipAdvanceReq();
        body.equipAdvanceReq.equip_id = equip.m_equipID.equip_id;

        EquipData beforeEquip = new EquipData(equip);

        m_canSendJinjieReq = false;
        WindowRoot.SendNetRequest(
            CS_CMD.CS_LOGIC_CMD_EQUIP_ADVANCE,
            body,
           (msg) =>
           {
               m_canSendJinjieReq = true;
               EquipSys.Instance.m_dataUpdate = true;
               OnReqJinjieEquip(equip, msg);
               RefreashUpUI();
               HandleEquipAdvUpWindow.m_JXBeforeEquip = beforeEquip;
               HandleEquipAdvUpWindow.m_JXAfterEquip = m_item.m_equip;
               TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, (int)HandleEquipAdvUpWindow.EquipAdvType.EquipJinji);
               SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1);
               SetPlayerWindowTabRedPoint();
               EventSys.Instance.AddEventNow(EEventType.WeaponChange, null);
               EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.NewEquipSys);
               ReSetTab(false);
           });
    }

    /// <summary>
    /// The new table ID comes from the reply, and the equipment becomes m_item's again.
    /// </summary>
    void OnReqJinjieEquip(EquipData equip, SCPackage msg)
    {
        if (equip.m_tableData == null) return;
        equip.SetEquipID(msg.body.equipAdvanceRsp.equip_id);
        m_item.m_equip = equip;
    }

    /// <summary>
    /// Writes name, level and guild text and sets the VIP and country icons. When the VIP root is
    /// hidden, the name is moved 20 units left, once.
    /// </summary>
    void RefreshNameInfo()
    {
        Transform nameRoot = GetTrans(m_playerRoot, "name_root");

        Transform nameTrans = GetTrans(nameRoot, "name");
        Transform vipRoot = GetTrans(nameRoot, "VIPRoot");
        SetVipTrans(vipRoot, VipSys.Instance.GetVipLv(), true);
        SetLabel(
            nameTrans,
            CAccMgr.Instance.Name + " Lv." +
            CAccMgr.Instance.Level + GetFormatGuildNameStr());
        SetSpriteFromSelfAtlas(GetTrans(GetTrans("name_root"), "country_ico"), GetCountryIcon(CAccMgr.Instance.CountryType));
        if (!m_nameCorrect && null != nameTrans && null != vipRoot && null != vipRoot.gameObject && !vipRoot.gameObject.activeSelf)
        {
            nameTrans.localPosition = new Vector3(nameTrans.localPosition.x - 20f, nameTrans.localPosition.y, nameTrans.localPosition.z);
            m_nameCorrect = true;
        }
    }
    /// <summary>
    /// Shows the amount of the first cost entry when the config has at least two entries, otherwise
    /// 1.
    /// </summary>
    void HandleClickJinJieMat()
    {
        
        int matNum = 1;
        if(m_nowLevelupConfig != null && m_nowLevelupConfig.cost != null && m_nowLevelupConfig.cost.Count > 1)
        {
            matNum = m_nowLevelupConfig.cost[0].num;
        }
        EquipDescribWindow.InitWindowByEquip(EquipType.CanCombain, m_jinjieResItem,null, matNum);
        EquipDescribWindow.SetIsJustShowTargetNum(true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 0);
    }
    #endregion

    /// <summary>
    /// On regaining focus, redraws the open tab. Tab 1 refreshes only the cost and tabs; tabs 3 and
    /// 4 also redraw the model.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();
        if (m_btnChooseIndex == 1)
        {
            Transform t = m_qhItem;
            EquipData ed = m_qhEquips[m_curQHIndex];
            RefreshQHMoney(t, ed);
            ReSetTab(false);
        }
        else if (m_btnChooseIndex == 2)
        {
            RefreshJXScrollView(m_curJXIndex);
            RefreshJXMats();
        }
        else if (m_btnChooseIndex == 3)
        {
            RefreshEquipJinjie();
            RefreshPlayerModle();
        }
        else if (m_btnChooseIndex == 4)
        {
            RefreshEquipShengPin();
            RefreshPlayerModle();
        }
    }
}
