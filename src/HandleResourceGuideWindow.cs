/*
 * Shows a two-pane guide window. The left pane lists resource categories taken from
 * CMoneyNotEnoughSys.GetResourceDic, one button per key. The right pane lists the guide entries of
 * the selected category, each with a jump button or a level-lock tip. Opening calls
 * InitWindowDetail, which reloads the categories only when the account level has changed and then
 * rebuilds the left list. It reselects m_state, so the last chosen category comes back on reopen.
 * Button and row indexes travel in the object names ("N_resource_btn", "N_strongitem") and are
 * parsed back on click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleResourceGuideWindow : WindowRoot
{
    #region old
    Transform left;
    Transform right;

    
    //items
    Vector2 m_btnGroupScrollScale = new Vector2(185, 86);
    TortaDorButtonGroup m_btnGroup;
    TortaDorScollView m_btnGroupScrollview;
    GameObject m_btnGroupScrollItem;
    const string m_btnGroupScrollItemName = "resource_btn";
    
    Vector2 m_itemScrollScale = new Vector2(527, 91);
    TortaDorScollView m_itemScrollView;
    GameObject m_itemScrollItem;
    const string m_itemScrollItemName = "strongitem";

    /// <summary>
    /// Visible height of the category list, compared with the selected button's bottom edge in
    /// InitBtnGroup.
    /// </summary>
    int m_btnGroupScrollViewHeight = 418;
    UIDraggableCamera m_draggableCamera;
    Vector3 m_dragCameraStartPos;
    
    #region window
    public override void InitWindow(bool open = true,  int state = 0)
    {
        InitCamera(open, false, -1, false);

        base.InitWindow(open, state);

        // The content is built only on open; closing goes through the base class alone.
        if (open)
        {
            InitWindowDetail();
        }
    }
    protected override void ClearMemory()
    {
        base.ClearMemory();

        // Either scroll view is still null if the window was never opened or never showed a
        // category.
        if (m_btnGroupScrollview != null)
        {
            m_btnGroupScrollview.ClearAndDestoryFromMemory();
        }
        if (m_itemScrollView != null)
        {
            m_itemScrollView.ClearAndDestoryFromMemory();
        }
        // Drops the prototype references and releases the two UI item assets loaded in
        // InitVariable, under the same names.
        m_btnGroupScrollItem = null;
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
    void InitTransform()
    {
        left = GetTrans("left");
        right = GetTrans("right");   
    }
    void InitVariable()
    {
        m_btnGroupScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_btnGroupScrollItemName);
        m_itemScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemScrollItemName); 
    }
    void AddWindowEvent()
    {
        EventSys es = EventSys.Instance;
    }
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;

        // Category buttons are named with an index prefix, e.g. "3_resource_btn", so any such name
        // is reduced to the shared suffix to reach one case label.
        if (name.Contains(m_btnGroupScrollItemName))
        {
            name = m_btnGroupScrollItemName;
        }

        switch (name)
        {
            case ("btn_close"):
                {
                    CloseWindow();        
                }
                break;
            case ("zhanli"):
                {
                    // Unlike CloseWindow, this path raises the combat-value event and hides only
                    // this window.
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_ResourceToNewCombatValue, null, null);
                    InitWindow(false);
                }
                break;
            case ("itembtn"):
                {
                    // The clicked "itembtn" sits under a row named "N_strongitem", so the row
                    // index comes from the parent's name.
                    RightItemClick(gb.transform.parent.name);
                }
                break;
            case (m_btnGroupScrollItemName):
                {
                    HandleBtnGroupClick(gb);
                }
                break;
        }
    }
    #endregion
    int m_state;
    int showBtnIndex;
    int m_btnGroupCount;
    void InitWindowDetail()
    {
        // The dictionary and button count are reloaded only when the level differs from the one
        // cached at the last load; otherwise the cached data is reused.
        if (m_level != CAccMgr.Instance.Level)
        {
            m_level = CAccMgr.Instance.Level;
            
            sys_dic = CMoneyNotEnoughSys.Instance.GetResourceDic();
            m_btnGroupCount = sys_dic.Count;
        }
        InitBtnGroup();
        // m_state survives between openings, so the previously chosen category is highlighted and
        // listed again.
        HandleBtnGroupClick(m_state);
    }
    void CloseWindow()
    {
        InitWindow(false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.newzdl_ui_window,false,0,"");//如果玩家能打开 过渡页,就关闭过渡页
    }

    void InitBtnGroup()
    {
        if (m_btnGroupScrollview == null)
        {
            // SetBtnShow is the per-cell fill callback for the category list.
            CScrollConstruct cs = new CScrollConstruct(m_btnGroupScrollItem, m_btnGroupScrollScale, 1, SetBtnShow);
            List<CScrollConstruct> cslist = new List<CScrollConstruct>();
            cslist.Clear();
            cslist.Add(cs);
            m_btnGroupScrollview = new TortaDorScollView(GetTrans(left, "BtnScrollView"), cslist, ScrollViewDirection.SVD_Vertical, null, false);
        }
        // The counter is reset because SetBtnShow numbers cells in the order the scroll view asks
        // for them.
        showBtnIndex = 0;
        List<CScrollGet> csg = new List<CScrollGet>();
        csg.Clear();
        csg.Add(new CScrollGet(0, m_btnGroupCount, null));
        m_btnGroupScrollview.GetScrollView(csg, true);
        m_btnGroup = new TortaDorButtonGroup(GetTrans(GetTrans("BtnScrollView"), "BtnScrollView"), true, false);

        UIDraggableCamera cam = m_btnGroupScrollview.getDraggableCamera();
        Vector3 startPos = cam.transform.localPosition;
        Vector3 corPos = Vector3.zero;
        // Scrolls so the selected button is visible: for m_state 5, (5+1)*86 = 516 > 418, so the
        // camera y becomes 418-516 = -98. For m_state 3, 4*86 = 344 fits and the camera is left as
        // it is.
        if ((m_state + 1) * m_btnGroupScrollScale.y > m_btnGroupScrollViewHeight)
        {
            corPos.y = m_btnGroupScrollViewHeight - (m_state + 1) * m_btnGroupScrollScale.y;
            cam.transform.localPosition = corPos;
        }
    }

    /// <summary>
    /// Ignores the indexes it is given and fills cells from its own counter. Cell n shows the icon
    /// and title of the first entry of sys_dic[n], so the dictionary keys must run 0..count-1.
    /// Calls past the count leave the cell untouched.
    /// </summary>
    void SetBtnShow(Transform trans, int key_index,int index)
    {
        if (showBtnIndex < m_btnGroupCount)
        {
            trans.gameObject.name = showBtnIndex + "_resource_btn";
            SetSprite(GetTrans(trans, "ico"), sys_dic[showBtnIndex][0].icon);
            SetLabel(GetTrans(trans, "label"), sys_dic[showBtnIndex][0].title);
            showBtnIndex++;
        }
    }



    /// <summary>
    /// Highlights only the button whose index equals m_state, then fills the right pane for that
    /// category.
    /// </summary>
    void HandleBtnGroupClick(int state)
    {
        for (int i = 0; i < m_btnGroupCount; ++i)
        {
            SetActive(GetTrans(GetTrans(i + "_resource_btn"), "selected"), i == m_state);
        }
        InitRightScrollView(m_state);
    }

    void HandleBtnGroupClick(GameObject gb)
    {
        // The category index is the name prefix, e.g. "2_resource_btn" gives 2.
        int state = int.Parse(gb.name.Split('_')[0]);
        // Clicking the category already selected does nothing; the right list is not rebuilt.
        if (state == m_state)
            return;
        // Only the old and new buttons are toggled, not the whole list.
        SetActive(GetTrans(GetTrans(m_state + "_resource_btn"), "selected"), false);
        SetActive(GetTrans(GetTrans(state + "_resource_btn"), "selected"), true);
        m_state=state;
        InitRightScrollView(m_state);
    }

    void InitRightScrollView(int state)
    {
        // The item scroll view is created on first use, and its camera start position is saved
        // then.
        if (m_itemScrollView == null)
        {
            m_itemScrollView = new TortaDorScollView(GetTrans(right, "ItemScrollView"), m_itemScrollItem, m_itemScrollScale, ScrollViewDirection.SVD_Vertical);
            m_itemScrollView.m_hasShowd = false;

            m_draggableCamera = m_itemScrollView.getDraggableCamera();
            m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
        }
        // Each category change returns the item list to its saved top position.
        if (m_draggableCamera != null)
            m_draggableCamera.transform.localPosition = m_dragCameraStartPos;

        item_info = sys_dic[state];
        // Asks for as many rows as the category has entries and fills row i from entry i.
        List<Transform> tl = m_itemScrollView.GetScrollView(sys_dic[state].Count);
        for (int i = 0; i < tl.Count; ++i)
        {
            SetRightSysItem(tl[i],item_info[i],i);
        }
    }

    void SetRightSysItem(Transform trans, Currencyguide data,int index)
    {
        trans.name = index + "_strongitem";
        SetSprite(GetTrans(trans, "ico"), data.itemicon);
        SetLabel(GetTrans(trans, "tittle"), data.text);
        SetLabel(GetTrans(trans, "describe"), data.describe);
        int needlevelId = 0;
        // An openLevelID of 0 means no requirement: the needed level stays 0, which any account
        // level meets. Other ids are turned into a level by OpenFunctionAdvanceSys.
        if (data.openLevelID == 0)
        {
            needlevelId = data.openLevelID;
        }
        else
        {
            needlevelId = OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(data.openLevelID);
        }

        // Shows the jump button when the account level reaches the needed level. Otherwise it
        // shows a tip built from text 171403 with that level filled in.
        if (CAccMgr.Instance.Level >= needlevelId)
        {
            SetActive(GetTrans(trans, "itembtn"), true);
            SetActive(GetTrans(trans, "tips"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "itembtn"), false);
            SetActive(GetTrans(trans, "tips"), true);
            SetLabel(GetTrans(trans, "tips"), TextData.GetText(171403, new string[] { needlevelId.ToString() }));
        }
    }

    void RightItemClick(string name)
    {
        // For example, parent "4_strongitem" selects item_info[4] from the category last shown on
        // the right.
        Currencyguide jumpdata = item_info[int.Parse(name.Split('_')[0])];
        // Entries with openLevelID 31 take the guild path. With no guild info, the guild UI opens.
        // The cultivate jump needs only a guild. The up-race, transfer and guild-level jumps need
        // guild level 2 or more and fall back to the guild UI below it. Any other type also opens
        // the guild UI.
        if (jumpdata.openLevelID == 31)
        {
            SCGuildInfoRsp guildInfo = GuildSys.Instance.getGuildInfo();
            if (guildInfo == null)
            {
                GuildSys.Instance.ShowGuildUI(true);
            }
            else
            {
                if (jumpdata.completeType == (int)EGoAheadType.EGA_OpenGuildCultivateUI)
                {
                    WindowRoot.GoAhead(jumpdata.completeType, jumpdata.param_1, jumpdata.param_2);
                }
                else if (jumpdata.completeType == (int)EGoAheadType.EGA_OpenGuildUpRaceWindow || jumpdata.completeType == (int)EGoAheadType.EGA_OpenGuildTransferWindow || jumpdata.completeType == (int)EGoAheadType.EGA_OpenGuildLevelUI)
                {
                    if (guildInfo.level >= 2)
                    {
                        WindowRoot.GoAhead(jumpdata.completeType, jumpdata.param_1, jumpdata.param_2);
                    }
                    else
                    {
                        GuildSys.Instance.ShowGuildUI(true);
                    }
                }
                else
                {
                    GuildSys.Instance.ShowGuildUI(true);
                }
            }
        }
        else
        {
            if (jumpdata.completeType == (int)EGoAheadType.EGA_OpenRecharge)
            {
                // Recharge jumps use the fixed parameters 0 and 4 instead of the entry's own.
                WindowRoot.GoAhead(jumpdata.completeType, 0, 4);
            }
            else
            {
                WindowRoot.GoAhead(jumpdata.completeType, jumpdata.param_1, jumpdata.param_2);
            }
        }
        // The guide window closes after every jump or guild-UI fallback.
        CloseWindow();
    }
    void WindowFxManager(int id) { }
    void WindowSoundManager(int id) { }
    void WindowAnimManager(int id) { }
    #endregion
    /// <summary>
    /// Account level at the last data load; it starts at 0.
    /// </summary>
    int m_level;
    /// <summary>
    /// Categories keyed by button index, each holding its guide entries in display order.
    /// </summary>
    Dictionary<int, List<Currencyguide>> sys_dic;
    /// <summary>
    /// Entries of the category now shown on the right; RightItemClick indexes into it.
    /// </summary>
    List<Currencyguide> item_info;
}
