/*
 * Drives a title-management window: tabs along the left pick a title mode, a vertical scroll list
 * shows that mode's titles, and a right panel shows the selected title's icon, score, attributes,
 * unlock condition, time limit and the activate, equip or get buttons. InitWindow with open true
 * runs InitWindowDetail, which picks a starting mode, resets the selection to the first title and
 * builds the tabs, list and right panel. Selection state lives in m_curShowType and
 * m_curSelectIndex, and nearly every refresh re-reads the selected title through
 * GetTitleByTypeAndIndex with that pair. Clicks are routed by GameObject name, tab and list-item
 * indices are parsed back out of names, and network callbacks redraw the affected parts.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;
using zenrelin;

/// <summary>
/// Works only with titles looked up through CPlayerTitleSys.Instance; widget lookups and label,
/// activity and gray setters come from WindowRoot.
/// </summary>
public class HandleTitleMainWindow : WindowRoot
{
    /// <summary>
    /// Sets up the camera before the base window opens or closes, and keeps m_open current because
    /// the BagChange handler reads it to decide whether to redraw.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, false, false, -1);

        base.InitWindow(open, state);
        m_open = open;
        if (open)
        {
            InitWindowDetail();
        }
    }

    #region ui
    /// <summary>
    /// Map returned by the title scroll view's GetScrollView. OnScrollItemClick reads the list
    /// under key 0 to move the "select" highlight without rebuilding the whole list.
    /// </summary>
    Dictionary<int, List<Transform>> m_titleScrollItemDic = new Dictionary<int, List<Transform>>();

    /// <summary>
    /// The scroll views below are created on first use and then reused on every later build;
    /// ClearMemory empties them.
    /// </summary>
    TortaDorScollView m_labelScrollView;
    Transform m_labelPrefabTrans;

    TortaDorScollView m_titleScrollView;
    Transform m_titlePrefabTrans;

    TortaDorScollView m_totalAttrScrollView;
    Transform m_attrPrefabTrans;
	/// <summary>
	/// Second attribute row template, taken from item_root alongside the others.
	/// </summary>
	Transform m_attr1PrefabTrans;
    Transform m_showTitlePreafabTrans;

    Transform m_mainRootTrans;
    Transform m_secRootTrans;
    Transform m_titleScrollViewRootTrans;

    Transform m_commonRootTrans;
    Transform m_totalOwnNumTrans;
    Transform m_btnHideSelectTrans;

    Transform m_rightRootTrans;
    Transform m_unactiveRootTrans;
    Transform m_activedRootTrans;

    Transform m_rightCommonRootTrans;
    Transform m_conditonTrans;
    Transform m_effectTimeTrans;
    Transform m_needItemTrans;

    Transform m_activeFXTrans;
    Transform m_fxCameraTrans;

    Transform m_typeOwnNumTrans;

    #endregion

    /// <summary>
    /// Position of the selected title within the sorted ID list of m_curShowType, not a title ID;
    /// reset to 0 on open and on a tab change.
    /// </summary>
    int m_curSelectIndex;

    /// <summary>
    /// Currently shown mode. Its integer value doubles as the tab number, so tab N and the value
    /// (ModeType)N always refer to the same mode.
    /// </summary>
    CPlayerTitleSys.ModeType m_curShowType;

    #region ui data

    /// <summary>
    /// Turns off the SpringPosition on the title list's drag camera so an unfinished spring motion
    /// stops moving it. Does nothing before the list has been built.
    /// </summary>
    void DisableTitleScrollViewSpringPosition()
    {
        if (m_titleScrollView != null)
        {
            SpringPosition sp = m_titleScrollView.getDraggableCamera().transform.GetComponent<SpringPosition>();
            if (sp != null)
            {
                sp.enabled = false;
            }
        }
    }

    /// <summary>
    /// True while the window is open; the BagChange handler registered in CreateWindow uses it so a
    /// closed window ignores bag changes.
    /// </summary>
    bool m_open = false;
    #endregion

    #region override

    /// <summary>
    /// Clears and destroys the content of each of the three scroll views that has been created;
    /// views never built are skipped by the null checks.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();

        if (m_titleScrollView != null)
        {
            m_titleScrollView.ClearAndDestoryFromMemory();

        }
        if (m_totalAttrScrollView != null)
        {
            m_totalAttrScrollView.ClearAndDestoryFromMemory();
        }
        if (m_labelScrollView != null)
        {
            m_labelScrollView.ClearAndDestoryFromMemory();
        }

    }

    /// <summary>
    /// Once the close animation ends, the list camera's spring is stopped so it cannot keep
    /// scrolling a hidden window.
    /// </summary>
    protected override void PlayCloseAnimEnd()
    {
        base.PlayCloseAnimEnd();

        DisableTitleScrollViewSpringPosition();
    }

    protected override void PlayOpenAnimEnd()
    {
        base.PlayOpenAnimEnd();
    }

    /// <summary>
    /// Runs once when the window is built: it caches the widget transforms, registers the bag
    /// listener and fills static labels from the text table.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        // item_root only holds templates for scroll rows, so it is hidden and its children serve
        // as prefabs for the scroll views.
        Transform prefabTatget = GetTrans("item_root");
        SetActive(prefabTatget, false);

        m_labelPrefabTrans = GetTrans(prefabTatget, "attrItem");

        m_titlePrefabTrans = GetTrans(prefabTatget, "titleItem");

        m_attrPrefabTrans = GetTrans(prefabTatget, "attrContentItem");
		m_attr1PrefabTrans = GetTrans(prefabTatget, "attrContentItem1");
        m_showTitlePreafabTrans = GetTrans(prefabTatget, "showTitleItem");

        m_mainRootTrans = GetTrans("main_root");
        m_secRootTrans = GetTrans("sec_root");

        m_commonRootTrans = GetTrans("common_root");
        // The total owned count is written into the "label" child, while the parent's own label
        // gets the caption set further down.
        m_totalOwnNumTrans = GetTrans(GetTrans("txt_own_total_num"), "label");

        m_btnHideSelectTrans = GetTrans("hide_select");

        m_rightRootTrans = GetTrans("hide_select");

        m_unactiveRootTrans = GetTrans("unactive_root");
        m_activedRootTrans = GetTrans("actived_root");

        m_rightCommonRootTrans = GetTrans("right_common_root");

        m_conditonTrans = GetTrans(m_rightCommonRootTrans, "condition");
        m_effectTimeTrans = GetTrans(GetTrans(m_rightCommonRootTrans, "effect_time"), "label");

        m_typeOwnNumTrans = GetTrans("txt_own_num");
        m_needItemTrans = GetTrans(m_rightCommonRootTrans, "need_item");

        m_titleScrollViewRootTrans = GetTrans("title_scroll_view_root");

        m_activeFXTrans = GetTrans("fx_jihuochenggong");


        m_fxCameraTrans = GetTrans("fxCamera");




        // A bag change can alter how many of a required item the player holds, so the need-item
        // panel of the selected title is redrawn. Rank mode is skipped because its right panel
        // does not show a single title's need item.
        EventSys.Instance.AddHander(EEventType.BagChange, (eventId, p1, p2) =>
        {
            if (m_open)
            {
                if (m_curShowType != CPlayerTitleSys.ModeType.Rank)
                {
                    CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);

                    InitNeedItem(item);
                }
            }
        });


        SetActive(m_mainRootTrans, true);
        SetActive(m_secRootTrans, true);


        SetLabel(GetTrans("txt_hide_title"), TextData.GetText(188008));
        SetLabel(GetTrans("window_title"), TextData.GetText(188007));
        SetLabel(GetTrans("txt_own_total_num"), TextData.GetText(188009));
        SetLabel(GetTrans("txt_cur_title_title"), TextData.GetText(188010));

        SetLabel(GetTrans(m_mainRootTrans, "attr_title"), TextData.GetText(188011));

        // The color tag prefix follows the bracketed hex color markup used by the other labels in
        // this window.
        SetLabel(GetTrans(m_typeOwnNumTrans, "title"), "[f6b202]" + TextData.GetText(188025));

        SetLabel(GetTrans(GetTrans("btn_activate"), "label"), TextData.GetText(188021));
        SetLabel(GetTrans(GetTrans("btn_equip"), "btn_title"), TextData.GetText(188023));
        SetLabel(GetTrans(GetTrans("btn_get"), "label"), TextData.GetText(188027));

        SetLabel(GetTrans(m_needItemTrans, "title"), TextData.GetText(188028));

        SetLabel(GetTrans(m_rightCommonRootTrans, "effect_time"), TextData.GetText(188020));

        SetLabel(m_conditonTrans, TextData.GetText(188019));

        SetLabel(GetTrans(m_rightCommonRootTrans, "txt_score_title"), TextData.GetText(188053));

    }

    /// <summary>
    /// When the window regains focus, the condition text and bottom buttons are rebuilt for the
    /// current selection, since progress or item counts may have changed while another window was
    /// in front.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        InitCondition(item);
        InitBottom(item);
    }
    #endregion

    #region init ui

    /// <summary>
    /// Hides both success effects, picks the starting mode and resets the selection before any part
    /// is drawn, because each Init method below reads m_curShowType and m_curSelectIndex.
    /// </summary>
    void InitWindowDetail()
    {
        SetActive(m_activeFXTrans, false);

        SetActive(GetTrans("fx_ui_jiesuochenggong"), false);


        CheckBestType();        
        m_curSelectIndex = 0;


        InitCommonWindow();
        InitLeftWindow();
        InitRightWindow();
    }

    /// <summary>
    /// Opens on the first mode, in the sorted map's key order, that has a red point. If no mode has
    /// one, Rank is used.
    /// </summary>
    void CheckBestType()
    {
        Dictionary<CPlayerTitleSys.ModeType, List<int>> sortDic = CPlayerTitleSys.Instance.GetSortedTitleMap();

        foreach (CPlayerTitleSys.ModeType key in sortDic.Keys)
        {
            if (CPlayerTitleSys.Instance.CheckTitleRedPointByType(key))
            {
                m_curShowType = key;
                return;
            }
        }
        m_curShowType = CPlayerTitleSys.ModeType.Rank;
    }

    void SetFxCamera()
    {
        int maxLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans, null);
        NGUITools.SetLayer(m_activeFXTrans.gameObject, maxLayer);

        Camera ca = m_fxCameraTrans.GetComponent<Camera>();
        ca.cullingMask = (1 << maxLayer);

        float curDepth = m_cameraStruct.m_depth + 1;

        if (m_titleScrollView != null && m_titleScrollView.getDraggableCamera() && curDepth < m_titleScrollView.getDraggableCamera().camera.depth)
        {
            curDepth = m_titleScrollView.getDraggableCamera().camera.depth;
        }

        if (m_labelScrollView != null && m_labelScrollView.getDraggableCamera() != null && curDepth < m_labelScrollView.getDraggableCamera().camera.depth)
        {
            curDepth = m_labelScrollView.getDraggableCamera().camera.depth;
        }

        TortaDorTools.SetCameraDepth(ca, curDepth + 1);
    }

    /// <summary>
    /// Header area: the hide-title toggle state and the total count of active titles.
    /// </summary>
    void InitCommonWindow()
    {
        RefreshHideBtnStatus();
        InitTotalOwnNum();
    }

    void InitTotalOwnNum()
    {
        SetLabel(m_totalOwnNumTrans, CPlayerTitleSys.Instance.GetTotalActiveNumStr());
    }

    void InitLeftWindow()
    {
        InitTab();
    }

    #region tab

    /// <summary>
    /// Builds one tab per mode that has at least one title, using that mode's first title to read
    /// the mode name and modeId. Tabs are sorted by modeId ascending and numbered from 1; for
    /// example, modeIds 3, 1 and 2 become tab1, tab2 and tab3. A mode whose first title has no
    /// resource data gets no tab.
    /// </summary>
    void InitTab()
    {
        Dictionary<CPlayerTitleSys.ModeType, List<int>> sortDic = CPlayerTitleSys.Instance.GetSortedTitleMap();

        List<CPlayerTitleSys.CTitleData> modeList = new List<CPlayerTitleSys.CTitleData>();

        foreach (CPlayerTitleSys.ModeType key in sortDic.Keys)
        {
            if (sortDic[key].Count > 0)
            {
                CPlayerTitleSys.CTitleData itemData = CPlayerTitleSys.Instance.GetTitleDataByID(sortDic[key][0]);
                if (itemData != null && itemData.m_resData != null)
                {
                    modeList.Add(itemData);
                }
            }
        }

        modeList.Sort(
            delegate(CPlayerTitleSys.CTitleData x, CPlayerTitleSys.CTitleData y)
            {
                // Subtraction gives a negative, zero or positive result, ordering by modeId
                // ascending.
                return x.m_resData.modeId - y.m_resData.modeId;
            }
        );

        for (int j = 0; j < modeList.Count; j++)
        {
            int i = j + 1;
            // A tab counts as selected when its number equals the current mode's integer value, so
            // tab numbering and ModeType values have to line up.
            InitTabItem(i, i == (int)m_curShowType, true, modeList[j]);
        }
        
    }

    /// <summary>
    /// Shows the red point on tabN when the mode with value N has a red point.
    /// </summary>
    void InitTabRedPoint(int i)
    {
        Transform barItem = GetTrans("tab" + i);
        SetActive(GetTrans( barItem, "redPoint"), CPlayerTitleSys.Instance.CheckTitleRedPointByType((CPlayerTitleSys.ModeType)i));
    }

    /// <summary>
    /// When forceInit is set and a title is supplied, both the selected and unselected roots are
    /// switched on and both get the mode name. The next lines then leave only the root that matches
    /// isSelect active, and the red point is refreshed on every call.
    /// </summary>
    void InitTabItem(int i, bool isSelect, bool forceInit = false, CPlayerTitleSys.CTitleData item = null)
    {
        Transform barItem = GetTrans("tab" + i);
        Transform selectRootTrans = GetTrans(barItem, "select");
        Transform unSelectRootTrans = GetTrans(barItem, "unSelect");

        if (forceInit && item != null)
        {
            SetActive(selectRootTrans, true);
            SetActive(unSelectRootTrans, true);
            SetLabel(GetTrans(selectRootTrans, "tablabel"), item.m_resData.modeName);
            SetLabel(GetTrans(unSelectRootTrans, "tablabel"), item.m_resData.modeName);
        }
        
        SetActive(selectRootTrans, isSelect);
        SetActive(unSelectRootTrans, !isSelect);

        InitTabRedPoint(i);
    }

    /// <summary>
    /// The old tab has to be drawn as unselected before m_curShowType changes, because that change
    /// is the only record of which tab was selected.
    /// </summary>
    void RefreshTabStatus(int newSelectIndex)
    {
        InitTabItem((int)m_curShowType, false);

        m_curShowType = (CPlayerTitleSys.ModeType)newSelectIndex;

        InitTabItem((int)m_curShowType, true);
    }

    #endregion

    /// <summary>
    /// Writes the active count for the current mode's titles into the txt_own_num label.
    /// </summary>
    void InitSeletTypeOwnNum()
    {
        List<int> numList = CPlayerTitleSys.Instance.GetSortedTitleIDList(m_curShowType);

        SetLabel(GetTrans(m_typeOwnNumTrans, "label"), CPlayerTitleSys.Instance.GetSingleActiveNumStr(numList));
    }

    #region title scrollview

    /// <summary>
    /// Builds the title list for the current mode from a single 217x86 row template. The view is
    /// created once and reset on every later call. Each row index maps to sortIDList[index], and
    /// the closure captures the list fetched at this moment.
    /// </summary>
    void InitTitleScrollView()
    {
        List<CScrollConstruct> csList = new List<CScrollConstruct>();

        CScrollConstruct csC = new CScrollConstruct(m_titlePrefabTrans.gameObject, new Vector2(217, 86),1);

        csList.Add(csC);

        if (m_titleScrollView == null)
        {
            m_titleScrollView = new TortaDorScollView(m_titleScrollViewRootTrans, csList, ScrollViewDirection.SVD_Vertical, null, false);
            m_titleScrollView.m_hasShowd = false;
        }
        m_titleScrollView.m_noClickWhileDrag = false;
        List<int> sortIDList = CPlayerTitleSys.Instance.GetSortedTitleIDList(m_curShowType);

        InitSeletTypeOwnNum();

        List<CScrollGet> cgList = new List<CScrollGet>();

		cgList.Add( new CScrollGet(0, sortIDList.Count, delegate(Transform trans, int transIndex) { TitleItemShow(trans, transIndex, sortIDList[transIndex]); } ));

        // The view is reset before rows are requested, and the returned row map replaces the one
        // OnScrollItemClick uses.
        m_titleScrollView.ResetScrollView(true);

        m_titleScrollItemDic = m_titleScrollView.GetScrollView(cgList, true);

    }

    /// <summary>
    /// Draws a single list row. The row is renamed "&lt;prefab name&gt;_&lt;index&gt;" so
    /// HandleWidgetClick can split the name on '_' and recover the index. This relies on the prefab
    /// name containing no underscore.
    /// </summary>
    void TitleItemShow(Transform trans, int index, int titleID)
    {
        trans.name = m_titlePrefabTrans.name + "_" + index ;

        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleDataByID(titleID);

        if (item != null)
        {


            CPlayerTitleSys.SetTitle(GetTrans(trans, "ico_title"), item.m_resData,153, false, false);

            Transform selTrans = GetTrans(trans, "select");

            // The highlight follows m_curSelectIndex, so rows drawn later, after a rebuild, match
            // the current selection.
            if (index == m_curSelectIndex)
            {
                SetActive(selTrans, true);
            }
            else
            {
                SetActive(selTrans, false);
            }

            SetActive(GetTrans(trans, "label_cur"), item.m_isEquip);

            // The red point marks a title that can be activated now.
            bool showRedPoint = CPlayerTitleSys.Instance.CheckTitleDataCanActivate(item);

            SetActive(GetTrans(trans, "fx_chongwu_jiesuo"), false);

            SetActive(GetTrans(trans, "redPoint"), showRedPoint);



        }
    }

    /// <summary>
    /// Scrolls the list so the selected row stays in view. The row's bottom edge is (index + 1) ×
    /// row height. If that passes the camera collider's height, the camera is moved by the negative
    /// overflow; otherwise it returns to zero. For example, with height 86 and index 6 the edge is
    /// at 602, and a collider height of 500 gives an offset of -102.
    /// </summary>
    void CheckTitleScrollViewPos()
    {
        UIDraggableCamera cam = m_titleScrollView.getDraggableCamera();

        Vector3 size = cam.GetComponent<BoxCollider>().size;

        UIWidget wi = m_titlePrefabTrans.GetComponent<UIWidget>();

        if (wi != null)
        {
            Vector2 size1 = wi.localSize;
            float top = (m_curSelectIndex + 1) * size1.y;

            if (top > size.y)
            {
                float dis = size.y - top;
                cam.transform.localPosition = new Vector3(0, dis, 0);
            }
            else
            {
                cam.transform.localPosition = Vector3.zero;
            }
        }
    }


    #endregion

    /// <summary>
    /// The hide_select mark is shown while titles are set to be hidden.
    /// </summary>
    void RefreshHideBtnStatus()
    {
        SetActive(m_btnHideSelectTrans, CPlayerTitleSys.Instance.m_hideShowTitle);
    }
    #region right window

    /// <summary>
    /// Stops the list spring before rebuilding, so a leftover spring motion does not fight the
    /// reset list position.
    /// </summary>
    void InitRightWindow()
    {
        DisableTitleScrollViewSpringPosition();

       InitRightSecWindow();
    }

    void InitRightMainWindow()
    {
        SetActive(m_mainRootTrans, true);
        SetActive(m_secRootTrans, false);

        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetCurEquipTitle();

        if (item != null)
        {
            CPlayerTitleSys.SetTitle(GetTrans(m_mainRootTrans, "ico_main_title"), item.m_resData, 153, false, true);
        }
        else
        {
            CPlayerTitleSys.SetTitle(GetTrans(m_mainRootTrans, "ico_main_title"), null, 153, CPlayerTitleSys.Instance.m_isOutTime, true);
        }

        AttrData attrData = CPlayerTitleSys.Instance.GetAllTitleAttr();
        
        SetLabel(GetTrans(m_mainRootTrans, "total_score"), attrData.m_score);

        InitMainAtrrScrollView();
    }

    void InitMainAtrrScrollView()
    {
        List<CScrollConstruct> csList = new List<CScrollConstruct>();

        CScrollConstruct csC = new CScrollConstruct(m_attrPrefabTrans.gameObject, new Vector2(684, 0),1);
		CScrollConstruct csC1 = new CScrollConstruct(m_attr1PrefabTrans.gameObject, new Vector2(684, 32),1);

        csList.Add(csC);
		csList.Add(csC1);

        if (m_totalAttrScrollView == null)
        {
            m_totalAttrScrollView = new TortaDorScollView(GetTrans("attr_scroll_view_root"), csList, ScrollViewDirection.SVD_Vertical, null, false);
            m_totalAttrScrollView.m_hasShowd = false;
        }
        m_totalAttrScrollView.m_noClickWhileDrag = false;


        List<CScrollGet> cgList = GetCSList();


        m_totalAttrScrollView.GetScrollView(cgList, false);

        m_totalAttrScrollView.ResetScrollView(true);
    }

    List<CScrollGet> GetCSList()
    {
        List<CScrollGet> cgList = new List<CScrollGet>();

        AttrData myAttr = CPlayerTitleSys.Instance.GetAllTitleAttr();

		CBuffAttrCalculate.CBuffAttrTable buffTable = CBuffAttrCalculate.GetBuffAttrTable(CPlayerTitleSys.Instance.GetCurEquipTitleBufList());

		myAttr.m_maxHP += (int)buffTable.m_maxHP;
		myAttr.m_attack += (int)buffTable.m_attack;
		myAttr.m_defense += (int)buffTable.m_defense;
		myAttr.m_magicDefense += (int)buffTable.m_magicDefense;
		myAttr.m_dodge += (int)buffTable.m_dodge;
		myAttr.m_crit += (int)buffTable.m_crit;
		myAttr.m_hit += (int)buffTable.m_hit;
		
		buffTable.m_maxHP = 0;
		buffTable.m_attack = 0;
		buffTable.m_defense = 0;
		buffTable.m_magicDefense = 0;
		buffTable.m_dodge = 0;
		buffTable.m_crit = 0;
		buffTable.m_hit = 0;

        List<string> attrList = new List<string>();

		if (myAttr.m_maxHP > 0)
		{
			attrList.Add(TextData.GetText(188014, new string[]{myAttr.m_maxHP.ToString(), }));
		}
		if (myAttr.m_attack > 0) 
		{
			attrList.Add(TextData.GetText(188012, new string[]{myAttr.m_attack.ToString(), }));
		}
		if (myAttr.m_defense > 0) 
		{
			attrList.Add(TextData.GetText(188015, new string[]{myAttr.m_defense.ToString(), }));
		}
		if (myAttr.m_magicDefense > 0) 
		{
			attrList.Add(TextData.GetText(188016, new string[]{myAttr.m_magicDefense.ToString(), }));
		}
		if (myAttr.m_dodge > 0) 
		{
			attrList.Add(TextData.GetText(188017, new string[]{myAttr.m_dodge.ToString(), }));
		}
		if (myAttr.m_crit > 0) 
		{
			attrList.Add(TextData.GetText(188013, new string[]{myAttr.m_crit.ToString(), }));
		}
		if (myAttr.m_hit > 0) 
		{
			attrList.Add(TextData.GetText(188018, new string[]{myAttr.m_hit.ToString(), }));
		}

        int itemCount = attrList.Count / 2;

        if (attrList.Count > itemCount * 2)
        {
            ++itemCount;
        }

        cgList.Add(new CScrollGet(1, itemCount, delegate(Transform trans, int transIndex) {

			string left = "";
			string right = "";

			if (attrList.Count > 2 * transIndex)
			{
				left = attrList[2 * transIndex];
			}
			if (attrList.Count > 2 * transIndex + 1)
			{
				right = attrList[2 * transIndex + 1];
			}

			BaseAttrItemShow(trans, left, right);

        }));

		cgList.Add(new CScrollGet(0,1, delegate(Transform trans, int transIndex) { 
			BuffAttrItemShow(trans, TortaDorUITools.GetBuffAttributeShowStr(buffTable, true));}));
		

        return cgList;
    }


    void BaseAttrItemShow(Transform trans, string left,string right)
    {
        SetLabel(GetTrans(trans, "attr_left"), left);
        SetLabel(GetTrans(trans, "attr_right"), right);
    }

	void BuffAttrItemShow(Transform trans, string bufAttr)
	{
		SetLabel(trans, bufAttr);
	}

    /// <summary>
    /// Shows the detail panel and fills it for the current selection in this order: list, icon and
    /// attributes, condition, buttons.
    /// </summary>
    void InitRightSecWindow()
    {
        SetActive(m_mainRootTrans, false);
        SetActive(m_secRootTrans, true);

        InitTitleScrollView();

        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);


        InitLabelScrollView(item);
        InitCondition(item);
        InitBottom(item);
    }

    //　称号图标

    void InitTitleIco(Transform trans)
    {
        CPlayerTitleSys.CTitleData titleData = null;
        switch (m_curShowType)
        {
            case CPlayerTitleSys.ModeType.Rank:
                titleData = CPlayerTitleSys.Instance.GetCurEquipTitle();
                break;

            default:
                titleData = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
                break;
        }

        InitTitleIcoTool(trans, titleData);
    }

    /// <summary>
    /// With no title or no resource data, SetTitle receives null so the icon slot is drawn empty.
    /// </summary>
    void InitTitleIcoTool(Transform trans, CPlayerTitleSys.CTitleData equipTitle)
    {
        if (equipTitle != null && equipTitle.m_resData != null)
        {
            CPlayerTitleSys.SetTitle(trans, equipTitle.m_resData, 153, false, true);
        }
        else
        {
            CPlayerTitleSys.SetTitle(trans, null, 153, false, true);
        }
    }

    /// <summary>
    /// Builds the detail scroll: one showTitle row (455x100) with the icon and score, then one
    /// attribute row. The first number of each CScrollGet picks the construct by its position in
    /// csList. The item passed in is captured by both closures.
    /// </summary>
    void InitLabelScrollView(CPlayerTitleSys.CTitleData item)
    {
        List<CScrollConstruct> csList = new List<CScrollConstruct>();

        CScrollConstruct csC = new CScrollConstruct(m_labelPrefabTrans.gameObject, new Vector2(455, 0),1);
        csList.Add(csC);

        CScrollConstruct csC1 = new CScrollConstruct(m_showTitlePreafabTrans.gameObject, new Vector2(455, 100),1);
        csList.Add(csC1);


        if (m_labelScrollView == null)
        {
            m_labelScrollView = new TortaDorScollView(GetTrans("label_scroll_view_root"), csList, ScrollViewDirection.SVD_Vertical, null, false);
            m_labelScrollView.m_hasShowd = false;
        }
        m_labelScrollView.m_noClickWhileDrag = false;

        List<CScrollGet> cgList = new List<CScrollGet>();

		cgList.Add( new CScrollGet(1, 1, delegate(Transform trans, int transIndex) { 
			InitTitleIco(GetTrans(trans, "ico_title"));InitPower(GetTrans(trans, "txt_score"), item); } 
			));

		cgList.Add(new CScrollGet(0, 1, delegate(Transform trans, int transIndex) { AttributeItemShow(trans, item); }));

		m_labelScrollView.GetScrollView(cgList, false);

		m_labelScrollView.ResetScrollView(true);
    }

    /// <summary>
    /// Starts from the buff table built from the title's buffs, then overwrites the seven base
    /// stats with the title's own attribute values. The displayed text therefore combines the
    /// title's base stats with the buff-only fields. A null item leaves the label unchanged.
    /// </summary>
    void AttributeItemShow(Transform trans, CPlayerTitleSys.CTitleData item)
    {
        if (item != null)
		{
			CBuffAttrCalculate.CBuffAttrTable buffTable = CBuffAttrCalculate.GetBuffAttrTable(CPlayerTitleSys.GetTitleBufList(item));

			buffTable.m_maxHP = item.m_attr.m_maxHP;
			buffTable.m_attack = item.m_attr.m_attack;
			buffTable.m_defense = item.m_attr.m_defense;
			buffTable.m_magicDefense = item.m_attr.m_magicDefense;
			buffTable.m_dodge = item.m_attr.m_dodge;
			buffTable.m_crit = item.m_attr.m_crit;
			buffTable.m_hit = item.m_attr.m_hit;

			SetLabel(trans, TortaDorUITools.GetBuffAttributeShowStr(buffTable, true));
        }
    }



    /// <summary>
    /// Rank mode shows the combined score of all titles; other modes show the selected title's
    /// score, or 0 when no title is selected.
    /// </summary>
    void InitPower(Transform trans, CPlayerTitleSys.CTitleData item)
    {
        int nu = 0;
        switch (m_curShowType)
        {
            case CPlayerTitleSys.ModeType.Rank:
                nu = CPlayerTitleSys.Instance.GetAllTitleAttr().m_score;
                break;

            default:
                if (item != null)
                {
                    nu = item.m_attr.m_score;
                }
                break;
        }
        SetLabel(trans, nu);
    }

    /// <summary>
    /// Fills the condition text, the full-star equipment link and the time section for one title. A
    /// null title, or one without resource data, leaves them as they were.
    /// </summary>
    void InitCondition(CPlayerTitleSys.CTitleData item)
    {
        if (item != null && item.m_resData != null)
        {
            string str = item.m_resData.conditionInformation;

            // Progress is appended only for titles that have a degree and are not yet obtained.
            // Progress at or above the target is shown capped at the target in green: with target
            // 10, a count of 12 reads 10/10, while a count of 3 reads 3/10 in red.
            if (item.m_resData.degree > 0 && ! item.m_isGet)
            {
                int curNum = CPlayerTitleSys.Instance.GetFinishNum(item);

                if (curNum >= item.m_resData.param_1)
                {
                    str += "([05d300]" + item.m_resData.param_1 + "[f6b202]/" + item.m_resData.param_1 + "[ffffff])";
                }
                else
                {
                    str += "([ff0e0e]" + curNum + "[f6b202]/" + item.m_resData.param_1 + "[ffffff])";
                }
            }

            SetLabel(GetTrans(m_conditonTrans, "label"), str);

            Transform fullName = GetTrans(m_conditonTrans, "name_tip");
            if (item.m_type == CPlayerTitleSys.TitleType.FullStarEquip)
            {
                // For full-star equipment titles, param_1 holds the item ID; its name is shown and
                // clicking it opens an item tip built from that ID.
                ResItem itemData = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(item.m_resData.param_1);
                if (itemData != null)
                {
                    SetActive(fullName, true);
                    SetLabel(fullName, TextData.GetText(188061, itemData.name));
                    InitToolShowItemClick(fullName, itemData, new EquipData(item.m_resData.param_1, 0, 1, 1, 200), false, null, TipsEnum.TE_Item);
                }
                else
                {
                    SetActive(fullName, false);
                }
            }
            else
            {
                SetActive(fullName, false);
            }
            

            // Stops any countdown started for the previously selected title before a new one might
            // start.
            CancelInvoke();

            // Obtained titles with a time limit start a countdown that fires immediately and then
            // once per second. Other titles show the static time description instead.
            if (item.m_resData.time > 0 && item.m_isGet)
            {

                SetLabel(GetTrans(m_rightCommonRootTrans, "effect_time"), TextData.GetText(188050));
                InvokeRepeating("UpdateEffectTime", 0, 1);
            }
            else
            {

				SetLabel(GetTrans(m_rightCommonRootTrans, "effect_time"), TextData.GetText(188020));
                SetLabel(m_effectTimeTrans, item.m_resData.timeInformation);
            }
        }
    }

    /// <summary>
    /// Runs once per second while a countdown is active. The remaining time is the limit in days
    /// converted to seconds minus the time elapsed since the title was obtained: a 3-day title
    /// obtained 100000 seconds ago has 259200 − 100000 = 159200 seconds left. Once the time has run
    /// out, the title is disabled, the condition and buttons are redrawn and the repeat is
    /// cancelled.
    /// </summary>
    void UpdateEffectTime()
    {
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);

        if (item != null)
        {
            int curTime = TimerSys.Instance.GetCurrentDateTime();
            int leftTime = item.m_resData.time * 24 * 3600 - (curTime - item.m_getTime);
            if (leftTime > 0)
            {
                SetLabel(m_effectTimeTrans, "[05d300]" + TortaDorTools.GetLeftTimeStr(leftTime));
            }
            else
            {
                CPlayerTitleSys.Instance.OnDisableLimitTimeTitle(item.m_resData.ID);

                InitCondition(item);

                InitBottom(item);

                CancelInvoke();
            }
        }
    }


    /// <summary>
    /// Panel for a title that is neither obtained nor activatable. The get button appears only when
    /// the title has a skip target and the build is not a pre-publish build.
    /// </summary>
    void InitUnactiveRoot(CPlayerTitleSys.CTitleData item)
    {
        SetActive(m_unactiveRootTrans, true);
        SetActive(m_activedRootTrans, false);
		SetActive(m_needItemTrans, false);
        if (item != null && item.m_resData.skip > 0 &&!Version.Instance.CheckIsPrePublish())
        {
            SetActive(GetTrans(m_unactiveRootTrans, "btn_get"), true);
        }
        else
        {
            SetActive(GetTrans(m_unactiveRootTrans, "btn_get"), false);
        }
		
		InitNeedItem(item);
    }

    /// <summary>
    /// Needs a non-null item, since it reads item fields directly. The equip button is hidden once
    /// the title is equipped, and the equipped label's animator runs only when equip is true, which
    /// EquipSuccessCallBack passes after a successful equip.
    /// </summary>
    void InitActivedRoot(CPlayerTitleSys.CTitleData item, bool equip)
    {
        SetActive(m_unactiveRootTrans, false);
        SetActive(m_activedRootTrans, true);

        SetActive(m_needItemTrans, false);

        SetActive(GetTrans(m_activedRootTrans, "btn_equip"), !item.m_isEquip);
        GetTrans(m_activedRootTrans, "txt_equiped").GetComponent<Animator>().enabled = equip;
        SetActive(GetTrans(m_activedRootTrans, "txt_equiped"), item.m_isEquip);

        // A title that can be activated but is not yet obtained shows the activate button, has
        // equip grayed out and shows the item it needs.
        if (!item.m_isGet && CPlayerTitleSys.Instance.CheckTitleDataCanActivate(item))
        {

            SetActive(GetTrans(m_activedRootTrans, "btn_activate"), true);
            SetGray(GetTrans(m_activedRootTrans, "btn_equip"), true);
            InitNeedItem(item);
        }
        else
        {

            SetActive(GetTrans(m_activedRootTrans, "btn_activate"), false);
            SetGray(GetTrans(m_activedRootTrans, "btn_equip"), false);
        }

    }



    /// <summary>
    /// Reads item.m_resData.param_1 before any check, so the title and its resource data must be
    /// present. The panel is shown only for ObtainItem titles not yet obtained whose param_1 names
    /// an existing item. The count compares the bag quantity with param_2, in red when short and in
    /// green when enough.
    /// </summary>
    void InitNeedItem(CPlayerTitleSys.CTitleData item)
    {
		ResItem itemData = ResourceSys.Instance.GetEntry<ResItemsList>(item.m_resData.param_1);

		if (itemData != null && item.m_type == CPlayerTitleSys.TitleType.ObtainItem && !item.m_isGet)
        {
			SetActive(m_needItemTrans, true);
			SetSprite(GetTrans(m_needItemTrans, "ico"), itemData.icon1);
			SetItemQulity(GetTrans(m_needItemTrans, "quality"), itemData);
			InitToolShowItem(GetTrans(m_needItemTrans, "ico"), itemData);

			SetLabel(GetTrans(m_needItemTrans, "name"), "[f6b202]" + itemData.name);

			int itemNum = PackSys.CreateInstance().GetItemByID(itemData.ID).num;

			string numStr = "";

			if (itemNum < item.m_resData.param_2)
			{
				numStr = CPlayerTitleSys.AddColorNOFlag(itemNum, item.m_resData.param_2, "[ff0e0e]", "[f6b202]");
			}
			else
			{
				numStr = CPlayerTitleSys.AddColorNOFlag(itemNum, item.m_resData.param_2, "[05d300]", "[f6b202]");
			}

			SetLabel(GetTrans(m_needItemTrans, "num"), numStr);
        }
        else
        {
            SetActive(m_needItemTrans, false);
        }

    }
    #endregion

   


    
    /// <summary>
    /// Obtained or activatable titles get the actived panel; all others get the unactive panel. A
    /// null title leaves the buttons as they were.
    /// </summary>
    void InitBottom(CPlayerTitleSys.CTitleData item)
    {
        if (item != null)
        {

            if (item.m_isGet || CPlayerTitleSys.Instance.CheckTitleDataCanActivate(item))
            {
                InitActivedRoot(item, false);
            }
            else
            {
                InitUnactiveRoot(item);
            }

        }
    }

    #endregion


    #region click handler

    /// <summary>
    /// CheckBtnCanClick can reject the click before the base handler runs. After the fixed button
    /// names, the name is also checked for tab and list-row clicks.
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

        string name = gb.name;

        switch (name)
        {
            case "btn_hide":
                OnHideClicked();
                break;
            case "btn_back":
            case "btn_bg":
                // Both the back button and the background close the window through the same
                // InitWindow path used to open it.
                InitWindow(false);
                break;
            case "btn_activate":
                OnActiveClick();
                break;
            case "btn_equip":
                OnEquipClick();
                break;
            case "btn_get":
                OnGetClick();
                break;
        }

        int i = 0;

        if (name.Contains("tab"))
        {
            // Splitting a tab name on 'b' takes the number that follows: "tab3" splits into "ta"
            // and "3", which gives tab 3.
            string[] sArr = name.Split(new char[] { 'b' });
            if (sArr.Length > 1)
            {
                i = int.Parse(sArr[1]);

                OnTabClick(i);
            }
        }
        else if (m_titlePrefabTrans != null && name.Contains(m_titlePrefabTrans.name))
        {
            // Row names are "<prefab>_<index>", so "titleItem_5" gives index 5.
            string[] sArr = name.Split(new char[] { '_' });
            if (sArr.Length > 1)
            {
                i = int.Parse(sArr[1]);
                OnScrollItemClick(i);
            }
        }
    }

    /// <summary>
    /// Requests the opposite of the current hide state, 1 to hide and 0 to show. The local flag
    /// changes only in the response callback, using the value that was sent, and then a
    /// Title_Change event is raised.
    /// </summary>
    void OnHideClicked()
    {
		CSPackageBody body = new CSPackageBody();

		body.titleHideReq =  new CSTitleHideReq();
		body.titleHideReq.hide = CPlayerTitleSys.Instance.m_hideShowTitle? 0:1;

        SendNetRequest(CS_CMD.CS_LOGIC_CMD_TITLE_HIDE, body, (msg) =>
        {
            CPlayerTitleSys.Instance.m_hideShowTitle = (body.titleHideReq.hide == 1)?true:false;

            RefreshHideBtnStatus();

			EventSys.Instance.AddEvent(EEventType.Title_Change, null);
        });
    }

    /// <summary>
    /// Clicking the tab that is already selected does nothing. Any other tab moves the highlight,
    /// resets the selection to the first title and rebuilds the right side.
    /// </summary>
    void OnTabClick(int tabIndex)
    {
        if (tabIndex == (int)m_curShowType)
        {
            return;
        }

        RefreshTabStatus(tabIndex);

        m_curSelectIndex = 0;

        InitRightWindow();


    }

    /// <summary>
    /// Moves the highlight directly on the rows already built, checking that both indices exist in
    /// the row list, then redraws the detail panel for the new selection without rebuilding the
    /// title list.
    /// </summary>
    void OnScrollItemClick(int itemIndex)
    {
        if (itemIndex == m_curSelectIndex)
        {
            return;
        }

        if (m_titleScrollItemDic.ContainsKey(0))
        {
            if (m_titleScrollItemDic[0].Count > m_curSelectIndex)
            {
                SetActive(GetTrans(m_titleScrollItemDic[0][m_curSelectIndex], "select"), false);
            }
            if (m_titleScrollItemDic[0].Count > itemIndex)
            {
                SetActive(GetTrans(m_titleScrollItemDic[0][itemIndex], "select"), true);
            }

        }
        m_curSelectIndex = itemIndex;

        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);
        InitLabelScrollView(item);
        InitCondition(item);

        InitBottom(item);
    }

    /// <summary>
    /// Hides the activation effect before sending the request; ActivateSuccessCallBack handles the
    /// result.
    /// </summary>
    void OnActiveClick()
    {

        SetActive(m_activeFXTrans, false);

        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);

        if (item != null && item.m_resData != null)
        {
            CPlayerTitleSys.Instance.SendActiveTitleNetReq(item.m_resData.ID, ActivateSuccessCallBack);
        }
    }

    void OnEquipClick()
    {
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);

        if (item != null && item.m_resData != null)
        {
            
            CPlayerTitleSys.Instance.SendEquipTitleNetReq(item.m_resData.ID, EquipSuccessCallBack);
        }
    }

    /// <summary>
    /// Jumps to the title's skip target, but only when it is positive, the same rule that controls
    /// whether the get button appears.
    /// </summary>
    void OnGetClick()
    {
        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);

        if (item != null && item.m_resData != null && item.m_resData.skip > 0)
        {
            GoAhead(item.m_resData.skip);
        }
    }

    /// <summary>
    /// Selects the equipped title by its index in the sort map and shows it as equipped. The list
    /// is then rebuilt so the "current" labels update, and the drag camera's position is saved
    /// before the rebuild and restored after it so the list stays where the player left it.
    /// </summary>
    void EquipSuccessCallBack(int id)
    {
        int index = CPlayerTitleSys.Instance.GetTitleIndexFromSortMap(id);

        m_curSelectIndex = index;

        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);

        InitActivedRoot(item, true);

        Vector3 pos = Vector3.zero;

        UIDraggableCamera cam = m_titleScrollView.getDraggableCamera();

        if(cam != null)
        {
            pos = cam.transform.localPosition;
        }

        InitTitleScrollView();

        if (cam != null)
        {
            cam.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// After a successful activation, the newly activated title is selected and the panel, total
    /// count, list, scroll position, tab red point and condition are all redrawn. The list has to
    /// be rebuilt before CheckTitleScrollViewPos scrolls to the new selection.
    /// </summary>
    void ActivateSuccessCallBack(int id)
    {

        int index = CPlayerTitleSys.Instance.GetTitleIndexFromSortMap(id);

        m_curSelectIndex = index;

        CPlayerTitleSys.CTitleData item = CPlayerTitleSys.Instance.GetTitleByTypeAndIndex(m_curShowType, m_curSelectIndex);

        InitActivedRoot(item, false);

        InitTotalOwnNum();

        InitTitleScrollView();

        CheckTitleScrollViewPos();

        InitTabRedPoint((int)m_curShowType);


        InitCondition(item);

        // Turning the success effect off and then on again makes the object go through activation
        // again, so the effect can replay even if it was already showing.
        SetActive(GetTrans("fx_ui_jiesuochenggong"), false);
	    
        SetActive(GetTrans("fx_ui_jiesuochenggong"), true);
    }

    #endregion
}
