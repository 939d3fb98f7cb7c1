/*
 * Drives the combat strengthening window. A left scroll list holds one button per system, the
 * right scroll list holds improvement entries for the selected system, and a header shows total
 * combat value. m_state is the zero-based index of the selected system; the system IDs used by
 * CMoneyNotEnoughSys and CombatValue are m_state + 1. Button and item names carry their index
 * before an underscore, and the click handlers parse that index back out. Clicking a right item
 * opens the matching upgrade window, often after storing the target in a static field of that
 * window. The window also swaps itself out for the resource guide, tracked through
 * CMoneyNotEnoughSys's strong window state.
 */
using UnityEngine;
using zenrelin;
using System.Collections.Generic;

public class HandleNewCombatValueWindow : WindowRoot
{
    #region 变量定义

    #region 配置项
    /// <summary>
    /// Cell size of each left button. The y value of 86 is also used by InitBtnGroup to scroll the
    /// list so the selected button is visible.
    /// </summary>
    private Vector2 m_btnGroupScrollScale = new Vector2(185, 86);
    private Vector2 m_itemScrollScale = new Vector2(527, 91);

    /// <summary>
    /// Visible height of the left list, compared with the height of the buttons above and including
    /// the selected one.
    /// </summary>
    private int m_btnGroupScrollViewHeight = 418;
    #endregion

    Transform tabs;
    Transform left;
    Transform right;
    Transform hint;

    Transform total_fight;
    Transform total_fight_label;
    Transform sys_fight_label;

    Transform bg_frame3;
    Transform label_title;

    Transform btnScrollTrans;

    private TortaDorButtonGroup m_btnGroup;
    private TortaDorScollView m_btnGroupScrollview;
    private GameObject m_btnGroupScrollItem;
    private const string m_btnGroupScrollItemName = "newzdl_btn";

    private TortaDorScollView m_itemScrollView;
    private GameObject m_itemScrollItem;
    private const string m_itemScrollItemName = "strongitem";

    private UIDraggableCamera m_draggableCamera;
    private Vector3 m_dragCameraStartPos;

    /// <summary>
    /// Zero-based index of the selected system. It survives closing the window, so reopening with
    /// state 0 keeps the previous selection.
    /// </summary>
    private int m_state = 0;
    private int showBtnIndex = 0;

    private int m_btnGroupCount = 0;

    /// <summary>
    /// Records whether the selected system is unlocked. SetTransActiveChangeWindow uses it to show
    /// either the right list or the locked hint.
    /// </summary>
    private bool m_showRight = false;

    private List<GoStronger> sys_info;
    #endregion

    #region 基类
    /// <summary>
    /// A nonzero state selects that system index. The detail setup is deferred by one frame through
    /// TimerSys, after the camera and base window have been set up.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            if (state != 0)
            {
                m_state = state;
            }

            TimerSys.Instance.AddFrameEvtByLeftFrame(delegate() 
            {
                InitWindowDetail();            
            }, 1);     
        }  
    }
    /// <summary>
    /// Destroys both scroll views and releases the two item templates loaded in InitVariable.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();

        if (m_itemScrollView != null)
        {
            m_itemScrollView.ClearAndDestoryFromMemory();
        }

        if (m_btnGroupScrollview != null)
        {
            m_btnGroupScrollview.ClearAndDestoryFromMemory();
        }

        m_btnGroupScrollItem = null;
        // The template field is nulled and its cached instance is removed from ResourceMgr by the
        // same name it was loaded with.
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_btnGroupScrollItemName);
        m_itemScrollItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_itemScrollItemName);

    }
    protected override void CreateWindow()
    {
        base.CreateWindow();

        InitTransform();
        InitVariable();
        AddWindowEvent();
    }
    #endregion

    private void InitTransform()
    {
        tabs = GetTrans("tabs");
        left = GetTrans("left");
        right = GetTrans("right");
        hint = GetTrans("hint");


        total_fight = GetTrans("zdl");
        total_fight_label = GetTrans(total_fight,"label_zdl");

        sys_fight_label = GetTrans("label_title");

        bg_frame3 = GetTrans("bg_frame3");

        label_title = GetTrans(GetTrans("bg_title"),"label_title");

    }
    private void InitVariable()
    {
        m_btnGroupScrollItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_btnGroupScrollItemName, RessStorgeType.RST_Never) as GameObject;
        m_itemScrollItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemScrollItemName, RessStorgeType.RST_Never) as GameObject;

        // Number of left buttons requested from the scroll view; InitBtnGroup pairs each with an
        // entry of GetSysSimpleDataList.
        m_btnGroupCount = CMoneyNotEnoughSys.Instance.GetSysNum();
    }
    private void AddWindowEvent()
    {
        EventSys evsys = EventSys.Instance;

        evsys.AddHander(EEventType.UI_Msg_ResourceToNewCombatValue, delegate(EEventType eventid, object p1, object p2)
        {
            // Returning from the resource guide sets strong window state 1 and shows this window's
            // panels again.
            CMoneyNotEnoughSys.Instance.SetStrongWindowState(1);
            SetTransActiveChangeWindow(true);
        });

        // Raised by the combat value tips pop-up. It refreshes the total, the selected system's
        // value label and that system's grade icon, found by its "index_newzdl_btn" name.
        evsys.AddHander(EEventType.UI_Msg_RefreshNewCombatValueWindow, delegate(EEventType eventid, object p1, object p2)
        {
            SetTotalFight();

            SetSysFight(m_state + 1);

            SetSysCombatGrade(GetTrans(left,m_state + "_" + m_btnGroupScrollItemName),m_state + 1);
        });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);

        string name = gb.name;

        // Every left button is named "index_newzdl_btn", so the name is collapsed to the constant
        // to hit a single switch case.
        if (name.Contains(m_btnGroupScrollItemName))
        {
            name = m_btnGroupScrollItemName;
        }

        switch (name)
        {
            case "btn_close":
                {
                    InitWindow(false, 0);
                }
                break;
            case "ziyuan":
                {
                    CMoneyNotEnoughSys.Instance.SetStrongWindowState(2);
                    // State 2 marks the window as swapped out for the resource guide;
                    // InitWindowDetail checks the same state to reopen the guide.
                    SetTransActiveChangeWindow(false);

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ResourceGuide_ui_window, true, 0);
                }
                break;
            case "itembtn":
                {
                    // The clicked button's parent is the right item, named "index_strongitem" by
                    // SetRightSysItem.
                    RightItemClick(gb.transform.parent.name);
                }
                break;
            case m_btnGroupScrollItemName:
                {
                    HandleBtnGroupClick(gb);
                }
                break;
            default:
                break;
        }

    }


    private void InitWindowDetail()
    {
        SetTransActiveChangeWindow(true);

        SetTotalFight();

        InitBtnGroup();
        // Highlights the button for the current m_state and fills the right list for that system.
        HandleBtnGroupClick(m_state);

        /* 功能：解决从资源不足条跳转战力强化窗口问题 */
        if (CMoneyNotEnoughSys.Instance.GetStrongWindowState() == 2)//表示时点击的银子和灵符不足按钮，打开窗口
        {
            SetTransActiveChangeWindow(false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ResourceGuide_ui_window, true, 0);
        }

        //5000018= 总战力
        SetLabel(GetTrans(GetTrans(GetTrans("zhanli"), "select"), "label"), TextData.GetText(5000018));
    }

    private void WindowFxManager(int id)
    {

    }

    private void WindowSoundManager(int id)
    {

    }

    private void WindowAnimManager(int id)
    {

    }

    /// <summary>
    /// 战力界面转框体时候 设置窗口显示
    /// </summary>
    /// <param name="state"></param>
    private void SetTransActiveChangeWindow(bool state)
    {
        // With state false every panel is hidden. With state true, the right list and the hint are
        // mutually exclusive and follow m_showRight.
        SetActive(tabs, state);
        SetActive(total_fight, state);

        SetActive(left, state);

        SetActive(right, state ? m_showRight : false);
        SetActive(sys_fight_label, state);
        SetActive(hint, state ? !m_showRight : false);

        SetActive(bg_frame3, state);
        SetActive(label_title, state);
    }

    /// <summary>
    /// 初始化整体列表
    /// </summary>
    private void InitBtnGroup()
    {
        // The scroll view and btnScrollTrans are built once and reused on later openings; only the
        // button contents are refreshed.
        if (m_btnGroupScrollview == null)
        {
            m_btnGroupScrollview = new TortaDorScollView(GetTrans(left, "BtnScrollView"),
                                                    m_btnGroupScrollItem,
                                                    m_btnGroupScrollScale,
                                                    ScrollViewDirection.SVD_Vertical,
                                                    1,
                                                    0);
            btnScrollTrans = GetTrans(GetTrans(left, "BtnScrollView"),"BtnScrollView");
        }

        showBtnIndex = 0;
        List<SysSimpleData> sysSimpleData = CMoneyNotEnoughSys.Instance.GetSysSimpleDataList();

        // The loop indexes sysSimpleData with the same i, so that list needs at least as many
        // entries as the scroll view returns.
        List<Transform> list = m_btnGroupScrollview.GetScrollView(m_btnGroupCount, false, 0);
        

        for (int i = 0; i < list.Count; i++)
        {
            SetBtnShow(list[i], sysSimpleData[i]);
        }

        m_btnGroup = new TortaDorButtonGroup(GetTrans(GetTrans("BtnScrollView"),"BtnScrollView"), true, false);

        UIDraggableCamera draggableCamera = m_btnGroupScrollview.getDraggableCamera();
        Vector3 tmp = Vector3.zero;

        // The list scrolls only when the selected button would sit below the visible area. For
        // example, m_state 5 gives 6 × 86 = 516 > 418, so y = 418 − 516 = −98. With m_state 3, 4 ×
        // 86 = 344 fits, so no shift is made.
        if ((m_state + 1) * m_btnGroupScrollScale.y > m_btnGroupScrollViewHeight)
        {
            tmp.y = m_btnGroupScrollViewHeight - (m_state + 1) * m_btnGroupScrollScale.y;

            draggableCamera.transform.localPosition = tmp;
        }
    }

    /// <summary>
    /// 处理点击左侧列表按钮
    /// </summary>
    private void HandleBtnGroupClick(int state)
    {
        // Compares every child's name with "state_newzdl_btn" and turns on only the matching
        // "selected" marker. The right list is then built from m_state, not from the parameter.
        for (int i = 0; i < btnScrollTrans.childCount; i++)
        {
            Transform child = btnScrollTrans.GetChild(i);
            SetActive(GetTrans(child, "selected"), child.name.Equals(state + "_" + m_btnGroupScrollItemName));
        }

        InitRightScrollView(m_state + 1);
    }
    /// <summary>
    /// 处理点击左侧列表按钮
    /// </summary>
    private void HandleBtnGroupClick(GameObject gb)
    {
        // The index comes from the "index_newzdl_btn" name. Clicking the already selected button
        // changes nothing.
        int state = int.Parse(gb.name.Split('_')[0]);
        if (state == m_state) return;

        SetActive(GetTrans(GetTrans(m_state + "_" + m_btnGroupScrollItemName), "selected"), false);
        SetActive(GetTrans(GetTrans(state + "_" + m_btnGroupScrollItemName), "selected"), true);

        m_state = state;

        InitRightScrollView(m_state + 1);
    }

    /// <summary>
    /// 初始化右边item
    /// </summary>
    /// <param name="state"></param>
    private void InitRightScrollView(int state)
    {
        // A system counts as open when the player's level meets its unlock level, or when its open
        // level ID is 0.
        int sysOpenLevelID = CMoneyNotEnoughSys.Instance.GetSysOpenLevelID(state);
        int sysOpenCondition = OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(sysOpenLevelID);
        bool bisCanShow = CAccMgr.Instance.Level >= sysOpenCondition || sysOpenLevelID == 0;
        if (bisCanShow)
        {
            m_showRight = true;

            SetActive(right, true);
            SetActive(hint, false);

            SetSysFight(state);

            if (m_itemScrollView == null)
            {
                m_itemScrollView = new TortaDorScollView(GetTrans(right, "ItemScrollView"),
                                                    m_itemScrollItem,
                                                    m_itemScrollScale,
                                                    ScrollViewDirection.SVD_Vertical,
                                                    1,
                                                    0);
                m_itemScrollView.m_hasShowd = false;//当tween结束，滚动框本身出现错位问题
                //1.4.12 NGUI升级了，更新后导致拖拽失效，手动控制
                m_draggableCamera = m_itemScrollView.getDraggableCamera();
                m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
            }

            // Moves the list camera back to where it was at creation, so each system's entries
            // start from the top.
            if (m_draggableCamera != null)
            {
                m_draggableCamera.transform.localPosition = m_dragCameraStartPos;
            }

            sys_info = CMoneyNotEnoughSys.Instance.GetSysList(state);

            List<Transform> list = m_itemScrollView.GetScrollView(sys_info.Count, false, 0);

            for (int i = 0; i < list.Count; i++)
            {
                SetRightSysItem(list[i], sys_info[i], i);
            }
        }
        else
        {
            m_showRight = false;

            SetActive(right, false);
            SetActive(hint, true);

            // For a locked system, the label shows the system name with a value of "0", and the
            // hint shows the required level.
            SetLabel(sys_fight_label, TextData.GetText(171401, new string[]{CMoneyNotEnoughSys.Instance.GetSysName(m_state + 1),"0"}));
            SetLabel(hint, TextData.GetText(171402, new string[] { sysOpenCondition.ToString() }));
        }
    }

    /// <summary>
    /// 设置左侧标签显示
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="data"></param>
    private void SetBtnShow(Transform trans, SysSimpleData data)
    {
        //1.4.12 UIlist循环了，GameObject的Name字段变了，但是gameobject.name仍然是同一个对象的 
        trans.gameObject.name = (data.sysID - 1).ToString() + "_" + m_btnGroupScrollItemName;

        int sysOpenCondition = OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(data.sysOpenLevelID);
        bool bisCanShow = CAccMgr.Instance.Level >= sysOpenCondition || data.sysOpenLevelID == 0;
        
        if (bisCanShow)
        {
            //显示品质
            SetSysCombatGrade(trans, data.sysID);

            SetActive(GetTrans(trans, "weikaiqi"), false);
            SetActive(GetTrans(trans, "kaiqi"), true);
            SetLabel(GetTrans(GetTrans(trans, "kaiqi"), "name"), data.sysName);
        }
        else
        {
            // Locked systems get both grade icons hidden instead of a grade.
            SetSysCombatGradeIconActive(trans, false);

            SetActive(GetTrans(trans, "weikaiqi"), true);
            SetActive(GetTrans(trans, "kaiqi"), false);
            SetLabel(GetTrans(GetTrans(trans, "weikaiqi"), "name"), data.sysName);
        }

    }

    /// <summary>
    /// 设置左侧标签九个等级显示,和等级
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="index"></param>
    private void SetSysCombatGrade(Transform trans, int index)
    {
        // index is the one-based system ID. IDs 8 and those outside 1–11 leave the icons as they
        // are.
        switch (index)
        {
            case 1:
                SetScore(trans, CombatValue.GetNewEquipCombatGrade());
                break;
            case 2:
                SetScore(trans, CombatValue.GetCardCombatGrade());
                break;
            case 3:
                SetScore(trans, CombatValue.GetPetCombatGrade());
                break;
            case 4:
                SetScore(trans, CombatValue.GetFuWenCombatGrade());
                break;
            case 5:
                SetScore(trans, CombatValue.GetEquipmentsCombatGrade());
                break;
            case 6:
                SetScore(trans, CombatValue.GetWingCombatGrade());//6翅膀
                break;
            case 7:
                SetScore(trans, CombatValue.GetClothesCombatGrade());
                break;
            case 8:
                break;
            case 9:
                SetScore(trans, CombatValue.GetSkillGrade());
                break;
            case 10:
                SetScore(trans, CombatValue.GetHolyMonsterCombatGrade());//星座
                break;
            case 11:
                SetScore(trans, CombatValue.GetPhalanxCombatGrade());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 处理战力强化界面显示
    /// </summary>
    /// <param name="state"></param>
    private void SetSysFight(int state)
    {
        // Each case fills text 171401 with the system name and that system's current combat value.
        // ID 8 and unknown IDs leave the label unchanged.
        switch (state)
        {

            case 1:
                SetLabel(sys_fight_label, TextData.GetText(171401,new string[] { CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalNewEquipCombat().ToString() }));
                break;
            case 2:
                SetLabel(sys_fight_label, TextData.GetText(171401, new string[] { CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat).ToString() }));
                break;
            case 3:
                SetLabel(sys_fight_label, TextData.GetText(171401, new string[] { CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalPetCombat().ToString() }));
                break;
            case 4:
                SetLabel(sys_fight_label, TextData.GetText(171401, new string[] { CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalFuWenCombat().ToString() }));
                break;
            case 5:
                SetLabel(sys_fight_label, TextData.GetText(171401, new string[] { CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalEquipCombat().ToString() }));
                break;
            case 6:
                SetLabel(sys_fight_label, TextData.GetText(171401, new string[]{CMoneyNotEnoughSys.Instance.GetSysName(state),CombatValue.GetWingCombat().ToString()}));
                break;
            case 7:
                SetLabel(sys_fight_label, TextData.GetText(171401, new string[] { CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetClothesCombat().ToString() }));
                break;
            case 8:
                break;
            case 9:
                SetLabel(sys_fight_label, TextData.GetText(171401, new string[] { CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetSkillCombatValue(CombatValue.CombatValueType.AttackCombat).ToString() }));
                break;
            case 10:
                SetLabel(sys_fight_label, TextData.GetText(171401, new string[]{CMoneyNotEnoughSys.Instance.GetSysName(state),CombatValue.GetConstellationCombatValue().ToString()}));
                break;
            case 11:
                SetLabel(sys_fight_label, TextData.GetText(171401, new string[] { CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalPhalanxCombat().ToString() }));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 设置右侧标签显示
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="data"></param>
    /// <param name="index"></param>
    private void SetRightSysItem(Transform trans, GoStronger data, int index)
    {
        // The index prefix is what RightItemClick parses when the item's button is clicked.
        trans.gameObject.name = index + "_" + m_itemScrollItemName;

        SetSprite(GetTrans(trans, "ico"), data.icon);

        SetLabel(GetTrans(trans, "tittle"), data.title);

        SetLabel(GetTrans(trans, "describe"), data.describe);
    }

    /// <summary>
    /// 设置总战力显示
    /// </summary>
    private void SetTotalFight()
    {
        SetLabel(total_fight_label,CombatValue.GetCurrentTotalAttackCombat());
    }

    private void SetScore(Transform trans, CombatValue.EnumCombatGrade enumGrade)
    {
        // SSS uses the second icon on its own; S, A, B and C share the first icon with a loaded
        // sprite.
        Transform sssIco = GetTrans(trans, "ico_1");
        Transform ssIco = GetTrans(trans, "ico_2");

        // Called with the default false, so both icons are hidden first and at most one is shown;
        // grades not listed stay hidden.
        SetSysCombatGradeIconActive(trans);
        
        switch (enumGrade)
        {
            case CombatValue.EnumCombatGrade.ECG_SSS:
                SetActive(ssIco, true);
                break;
            case CombatValue.EnumCombatGrade.ECG_S:
                SetActive(sssIco, true);
                LoadIcon(sssIco, "ico_zd_S");
                break;
            case CombatValue.EnumCombatGrade.ECG_A:
                SetActive(sssIco, true);
                LoadIcon(sssIco, "ico_zd_A");
                break;
            case CombatValue.EnumCombatGrade.ECG_B:
                SetActive(sssIco, true);
                LoadIcon(sssIco, "ico_zd_B");
                break;
            case CombatValue.EnumCombatGrade.ECG_C:
                SetActive(sssIco, true);
                LoadIcon(sssIco, "ico_zd_C");
                break;                
            default:
                break;
        }
    }

    /// <summary>
    /// 初始，所有的ICON不显示
    /// </summary>
    /// <param name="trans"></param>
    private void SetSysCombatGradeIconActive(Transform trans,bool state = false)
    {
        Transform sssIco = GetTrans(trans, "ico_1");
        Transform ssIco = GetTrans(trans, "ico_2");

        SetActive(sssIco, state);
        SetActive(ssIco, state);
    }

    private void RightItemClick(string name)
    {
        // state is the zero-based position of the clicked entry; most sub-handlers receive it as a
        // one-based type. The selected system, m_state + 1, picks the target window.
        int state = int.Parse(name.Split('_')[0]);
        
        switch (m_state + 1)
        {

            case 1:
                EquipItem(state + 1);
                break;
            case 2:
                CardItem(state + 1);
                break;
            case 3:
                PetItem(state + 1);
                break;
            case 4:
                FuWenItem(state + 1);
                break;
            case 5:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ornament_main_ui_window, true, 0);
                break;
            case 6:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.swings_main_ui_window, true, 0);
                break;
            case 7:
                // The clothes window gets the entry index times ten as its state; for example, the
                // third entry (index 2) passes 20.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.clothes_main_ui_window, true, state * 10);
                break;
            case 8:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.gem_main_ui_window, true, 0);
                break;
            case 9:
                SkillItem(state + 1);
                break;
            case 10:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.constellation_main_ui_window, true, 0);
                break;
            case 11:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.phalanx_ui_window,true,0);
                break;
            default:
                break;
        }
    }
    
    private void EquipItem(int type)
    {
        switch (type)
        {
            // The second-window state is set before the weapon window opens.
            case 1:
                WeaponMainUIWindow.s_state = WeaponMainUIWindow.SecondWindowState.STATE_TAOZHUANG_SECOND;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                break;
            // Uses the first candidate from GetCanAwakeLowScoreEquipData. If that returns null, it
            // tries GetEquipCanAwakeLowScoreEquipData. If both are null, it opens the weapon main
            // window instead.
            case 2://获取可以炼制的最低装备
                EquipData lowData = EquipSys.Instance.GetCanAwakeLowScoreEquipData();
                if (lowData == null)
                {
                    //获取一个穿着等级最低的装备  
                    lowData = EquipSys.Instance.GetEquipCanAwakeLowScoreEquipData();
                    if (lowData == null)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                        return;
                    }
                    else
                    {
                        TurnToQiangHuaWindow(lowData, 2);
                    }
                }
                else
                {
                    TurnToQiangHuaWindow(lowData, 2);//1.3.8 炼制更多，特殊化处理，进入这个界面|装备这个类型则是炼制界面
                }

                break;
            case 3:
                EquipData lowEquipData = EquipSys.Instance.GetLowLvEquip();
                // When the lowest-level equipment fails CheckEquipAvailable, the plain weapon main
                // window opens instead.
                if (!EquipSys.CheckEquipAvailable(lowEquipData))
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                    return;
                }
                else
                {
                    TurnToQiangHuaWindow(lowEquipData, 1);
                }
                break;
            case 4:
                // The button index is stored before opening, so the weapon window reads it when it
                // opens.
                WeaponMainUIWindow.m_btnChooseIndex = 4;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1, "");
                break;
        }
    }

    /// <summary>
    /// 进入强化界面
    /// </summary>
    /// <param name="equip"></param>
    private void TurnToQiangHuaWindow(EquipData equip, int type)
    {
        // The target equipment is passed through the static m_item, so it is set before the window
        // opens; type becomes the opened window's state.
        QiangHuaNewUIWindow.m_item = new WeaponBagItem() { m_equip = equip, m_type = 80 };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, type);
    }

    private void CardItem(int type)
    {
        switch (type)
        {
            case 1://卡牌菜单 第一卡牌界面        
                CCardSys.Instance.OpenCardSysWindow();
                break;
            case 2:
                // Opens the info window for the card returned by GetHightFightAndCanCall, passed
                // through UITempDataPool. It falls back to the card system window when there is
                // none.
                CCardSys.CCard card = CCardSys.Instance.GetHightFightAndCanCall();
                if (card == null)
                {
                    CCardSys.Instance.OpenCardSysWindow();
                }
                else
                {
                    UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, card);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, true);
                }
                break;
            default:
                break;
        }
    }

    private void SkillItem(int type)
    {
        switch (type)
        {
            case 1:
                // Compares the attack skill combat of the two weapon sets (true versus false) and
                // opens the skill tree chosen by SkillFightTurnTo.
                SkillFightTurnTo(CombatValue.GetTotalSkillCobatByWeapon(CombatValue.CombatValueType.AttackCombat, true), CombatValue.GetTotalSkillCobatByWeapon(CombatValue.CombatValueType.AttackCombat, false));
                break;
            case 2:
                SkillAdvUpTurnTo(PSkillSys.Instance.GetPSkillTreeByID(EquipSys.Instance.GetMainWeaponSet()), PSkillSys.Instance.GetPSkillTreeByID(EquipSys.Instance.GetCurSecondaryWeaponSet()));
                break;
            default:
                break;
        }
    }

    private void SkillAdvUpTurnTo(PSkillSys.PSkillTree main, PSkillSys.PSkillTree secondary)
    {
        // The main weapon's tree wins whenever it has an advanceable skill. The secondary tree is
        // used only when it alone has one, and the first skill window opens when neither does.
        bool bmain = PSkillSys.Instance.IsWeaponHasSkillCanAdvUp(main);
        bool bsecondary = PSkillSys.Instance.IsWeaponHasSkillCanAdvUp(secondary);

        if (!bmain && !bsecondary)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.first_skill_ui_window, true);
        }
        else if (!bmain && bsecondary)
        {
            TurnToSkillSecondWindow(secondary);
        }
        else if (bmain)
        {
            TurnToSkillSecondWindow(main);
        }
    }

    /// <summary>
    /// A secondary value of 0 always selects the main set. Otherwise main is chosen when main &lt;=
    /// secondary: main 300 and secondary 500 give the main set, while main 500 and secondary 300
    /// give the secondary set.
    /// </summary>
    private void SkillFightTurnTo(int main, int secondary)
    {
        if (secondary == 0)
        {
            TurnToSkillSecondWindow(EquipSys.Instance.GetMainWeaponSet());
            return;
        }
        else if (main <= secondary)
        {
            TurnToSkillSecondWindow(EquipSys.Instance.GetMainWeaponSet());
        }
        else
        {
            TurnToSkillSecondWindow(EquipSys.Instance.GetCurSecondaryWeaponSet());
        }
    }

    private void TurnToSkillSecondWindow(PSkillSys.PSkillTree skill)
    {
        // The chosen tree is stored on PSkillSys before the second skill window opens.
        PSkillSys.Instance.m_currentTree = skill;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.second_skill_ui_window, true);        
    }

    private void TurnToSkillSecondWindow(int id)
    {
        PSkillSys.Instance.m_currentTree = PSkillSys.Instance.GetPSkillTreeByID(id);        
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.second_skill_ui_window, true);
    }

    private void PetItem(int type)
    {
        // Asks the Lua PetSys for a pet ID. 0 opens the pet main window, and any other ID becomes
        // the current pet before the sub-window opens.
        int id = (int)GameRoot.Instance.GetLuaSystem("PetSys").GetLuaDoubleData("GetMaxScorePetID");

        if (id == 0)
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction("OpenPetUIWindow");
            return;
        }

        WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.SetCurShowPet", id);
       
        switch (type)
        {
            case 1:
                // Types 1 and 3 open the same Lua feed window; only the feed state passed to
                // PetSys differs (1 or 2).
                WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.SetFeedWinState", 1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, -1003, "pet_feed_ui_window");
                break;
            case 2:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 0, "pet_wash_skill_ui_window");
                break;
            case 3:
                WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.SetFeedWinState", 2);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, -1003, "pet_feed_ui_window");
                break;
            default:
                break;
        }
    }

    private void FuWenItem(int type)
    {
        // type is not used: every rune entry resets the rune window's second state to STATE_NONE
        // and opens its main page.
        HandleFuWenMainWindow.s_state = HandleFuWenMainWindow.SecondWindowState.STATE_NONE;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rune_main_ui_window, true, 0);
    }
}
