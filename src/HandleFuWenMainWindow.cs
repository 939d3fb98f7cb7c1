/*
 * Runs a window that pairs a horizontal strip of equipment positions with two panels: a left one
 * showing the chosen position's equipment, score and four rune holes, and a right one whose tabs
 * filter a vertical bag list of rune items. CreateWindow caches transforms and subscribes to
 * refresh events once. InitWindow with open set then runs InitWindowDetail, which builds the bag
 * scroll view before InitRightTab because the tab refresh reloads that view. The shared state is
 * m_currentTopSelectIndex, mirrored into CFuWenSys.Instance.m_select_pos, together with
 * m_rightTabIndex. A position change arrives through SetCurrentShow and fans out to
 * InitLeftWindow, RefreshBottomBtnRedPoint and SelectBagScrollView. Clicks are routed by object
 * name in HandleWidgetClick, and compose-all first simulates the whole compose chain to price and
 * preview it before asking for confirmation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class HandleFuWenMainWindow : TopBarRoot
{
    /// <summary>
    /// Cell size of each top strip item, handed to the TortaDorScollView constructor.
    /// </summary>
    private Vector2 m_topItemScale = new Vector2(140f, 81.2f);
    private TortaDorScollView m_topScrollView;
    private List<CScrollConstruct> m_topScrollViewCS = new List<CScrollConstruct>();
    private Transform m_topItem;
    private Transform m_topScrollRootTrans;
    /// <summary>
    /// Index into CFuWenSys.POS_ARRAY for the position on show; every panel refresh reads it.
    /// InitWindowDetail resets it to 0 and only SetCurrentShow changes it afterwards.
    /// </summary>
    private int m_currentTopSelectIndex;
    /// <summary>
    /// Top item whose "select" child is currently lit; null until the first selection change, so
    /// that first change has nothing to switch off.
    /// </summary>
    private Transform m_currentSelectTrans;
    /// <summary>
    /// Top items returned by GetScrollView; its Count bounds the indexes accepted by
    /// switchWeaponSelect and HandleTopScrollViewItemClick.
    /// </summary>
    private List<Transform> m_equipIcoTransList = new List<Transform>();

    /// <summary>
    /// Cell size of each bag item, used for both the CScrollConstruct and the limit scroll view's
    /// Init.
    /// </summary>
    private Vector2 m_bagScale = new Vector2(95f, 87f);
    private TortaDorLimitScrollView m_bagScrollView;
    private List<CScrollConstruct> m_bagScrollViewCS = new List<CScrollConstruct>();
    /// <summary>
    /// Bag items for the current tab filter. InitBagItem and HandleClickBagItem index it by cell
    /// position, so SelectBagScrollView replaces it before resetting the view's item count.
    /// </summary>
    private List<CFuWenSys.CBagData> m_bagDataList = new List<CFuWenSys.CBagData>();
    private Transform m_bagItem;
    private Transform m_bagScrollRootTrans;
    /// <summary>
    /// Last bag cell reported by SelectedBagItem; reapplied after every bag reload so the selection
    /// survives refreshes.
    /// </summary>
    private int m_bagSelectItemIndex;

    private Transform m_topRootTrans;
    private Transform m_rightRootTrans;
    private Transform m_leftRootTrans;

    private Transform m_tabRootTrans;

    /// <summary>
    /// Score label under left_root/zdl_bg/num, written by InitLeftWindow.
    /// </summary>
    private Transform m_scoreTans;

    /// <summary>
    /// The unload button's click runs HandleClickComposeAll, and its red point follows
    /// CheckBagFuWenCanCompose; the equip button runs HandleClickAutoEquipAll.
    /// </summary>
    private Transform m_autoUnload;
    private Transform m_autoEquip;

    /// <summary>
    /// One-shot request set before the window opens: SetSecondWindow acts on it at the end of
    /// InitWindowDetail and then puts it back to STATE_NONE.
    /// </summary>
    public static SecondWindowState s_state = SecondWindowState.STATE_NONE;

    /// <summary>
    /// Bag filter and highlighted tab: 0 lists every type, 1 to 4 follow a hole. Starting at -1
    /// makes the first RefreshTabBtnAndBagScrollView(0) count as a change, so tab_0 gets its
    /// highlight; the lookup of "tab_-1" finds nothing and is skipped by the null check.
    /// </summary>
    private int m_rightTabIndex = -1;

    /// <summary>
    /// Label text IDs indexed by POS_ARRAY[index] - 1, in step with m_icoNameArray, so every
    /// POS_ARRAY value must lie between 1 and 10.
    /// </summary>
    private int[] m_nameTextIDArray=new int[]
    {
        185001,
        185002,
        185003,
        185004,
        185005,
        185006,
        185007,
        185008,
        185009,
        185010,
    };

    public class TopWindowItem
    {
        string m_spriteName;
        string m_name;

        public TopWindowItem(string spriteName, string name)
        {
            m_spriteName = spriteName;
            m_name = name;
        }
    }

    /// <summary>
    /// Top item sprite names, indexed the same way as m_nameTextIDArray: a POS_ARRAY value of 4
    /// picks element 3 of both arrays.
    /// </summary>
    string[] m_icoNameArray=new string[]
    {
        "ico_rune_maozi",
        "ico_rune_jianjia",
        "ico_rune_pifeng",
        "ico_rune_yifu",
        "ico_rune_hushou",
        "ico_rune_yaodai",
        "ico_rune_hutui",
        "ico_rune_xiezi",
        "ico_rune_zhuwu",
        "ico_rune_fuwu",
    };

    /// <summary>
    /// Follow-up action for SetSecondWindow. STATE_LOWSTRONGLV jumps to the position of CFuWenSys's
    /// low-level hole and opens its tips; STATE_TURNSWITCHTAB jumps to the position from
    /// GetTabReachThisCondition.
    /// </summary>
    public enum SecondWindowState
    {
        STATE_NONE=0,
        STATE_LOWSTRONGLV,
        STATE_TURNSWITCHTAB,
    }

    /// <summary>
    /// Instance of the fuwenTaoZhuangFxItem asset placed under left_root. Its children are looked
    /// up by hole number in SetFuWenItem; it stays null if loading fails, and both users check for
    /// that.
    /// </summary>
    Transform m_taozhauangFxItemTrans;

    /** <Summary>初始化窗口</Summary>*/
    public override void InitWindow(bool open = true,int state=0)
    {
        InitCamera(open);
        base.InitWindow(open ,state);
        // Event handlers registered in CreateWindow do nothing while this is false, so a closed
        // window ignores refresh events.
        m_open = open;

        // A close call only records the state; the strip, panels and tabs are rebuilt on each
        // open.
        if (open)
        {
            InitTopBar();

            InitWindowDetail();
        }
    }

    /// <summary>
    /// Releases both scroll views after the base cleanup; each is only touched when it was created.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_bagScrollView != null)
        {
            m_bagScrollView.ClearAndDestoryFromMemory();
        }

        if (m_topScrollView != null)
        {
            m_topScrollView.ClearAndDestoryFromMemory();
        }
    }

    /// <summary>
    /// Tab 0, the all-types tab, takes fixed text 185014; tabs 1 to 4 take
    /// CFuWenSys.GetFuWenTypeText for that number.
    /// </summary>
    void SetTabTitle(int index)
    {
        if (index == 0)
        {
            SetLabel(GetTrans(GetTrans(m_tabRootTrans, "tab_" + index), "Label"), TextData.GetText(185014));
        }
        else
        {
            SetLabel(GetTrans(GetTrans(m_tabRootTrans, "tab_" + index), "Label"), CFuWenSys.GetFuWenTypeText(index));
        }
    }

    /** <Summary>窗口初始化</Summary>*/
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_topRootTrans = GetTrans("top_root");
        m_leftRootTrans=GetTrans("left_root");
        m_rightRootTrans = GetTrans("right_root");
        m_tabRootTrans=GetTrans("tab_root");
        Transform itemRoot = GetTrans("item_root");
        // item_root holds the topItem and bagItem templates the scroll views clone; hiding it
        // keeps the templates themselves off screen.
        SetActive(itemRoot, false);
        m_topItem= GetTrans(itemRoot, "topItem");
        m_bagItem = GetTrans(itemRoot, "bagItem");
        m_topScrollRootTrans = GetTrans(m_topRootTrans, "top_scroll_view_root");
        m_bagScrollRootTrans=GetTrans(m_rightRootTrans, "right_scroll_view_root");
        m_autoUnload = GetTrans("btn_auto_unload");
        m_autoEquip = GetTrans("btn_auto_equip");
        SetLabel(GetTrans(m_autoUnload, "btn_title"), TextData.GetText(185058));
        SetLabel(GetTrans(m_autoEquip, "btn_title"), TextData.GetText(185013));
        // Tab i and left slot "rune" + i get the same type text for i = 1 to 4, so tab and hole
        // numbering line up.
        for (int i=1; i <= 4; i++)
        {
            SetTabTitle(i);
            SetLabel(GetTrans(GetTrans(m_leftRootTrans, "rune"+i), "txt_title"), CFuWenSys.GetFuWenTypeText(i));
        }
        m_scoreTans = GetTrans(GetTrans(m_leftRootTrans, "zdl_bg"), "num");

        // Full refresh: reloads the bag with the current tab filter, rebuilds the left panel and
        // updates the bottom red points.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindow, delegate(EEventType Id, object p1, object p2) 
        {
            if (m_open)
            {
                SelectBagScrollView(m_rightTabIndex);
                InitLeftWindow();
                RefreshBottomBtnRedPoint();
            }
        });

        // Bag-only refresh: same as above but leaves the left panel alone.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindowBag, delegate(EEventType Id, object p1, object p2)
        {
            if (m_open)
            {
                SelectBagScrollView(m_rightTabIndex);
                RefreshBottomBtnRedPoint();
            }
        });

        // Red-point-only refresh for every top item and both bottom buttons.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshFuWenMainWindowTopRedPoint, delegate(EEventType Id, object p1, object p2)
        {
            if (m_open)
            {
                RefreshAllTopScrollViewItemRedPoint();
                RefreshBottomBtnRedPoint();
            }
        });

        // The effect item is reparented under left_root and given zero position and unit scale so
        // it sits on that root's origin; ResetTaoZhuangFx then hides all its children until
        // InitLeftWindow lights the matching ones.
        GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fuwenTaoZhuangFxItem", RessStorgeType.RST_Never,false,this);
        if (go != null)
        {
            m_taozhauangFxItemTrans = go.transform;
            m_taozhauangFxItemTrans.parent = GetTrans("left_root");
            m_taozhauangFxItemTrans.localPosition = Vector3.zero;
            m_taozhauangFxItemTrans.localScale = Vector3.one;
        }
        ResetTaoZhuangFx();
    }

    private void InitWindowDetail()
    {
        m_currentTopSelectIndex = 0;
        // The position is published to CFuWenSys before any view is built, because the red point
        // and hole queries below work from it.
        CFuWenSys.Instance.m_select_pos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
        AdjustRightRootPos();
        // InitTopScrollView ends by jumping the camera to item 3, but m_currentTopSelectIndex
        // stays 0 unless the scroll view calls SetCurrentShow.
        InitTopScrollView();
        // Must precede InitRightTab, whose tab refresh calls SelectBagScrollView on
        // m_bagScrollView.
        InitBagScrollView();
        InitRightTab(0);
        InitLeftWindow();

        // Runs last so any jump it makes happens on fully built views; it also clears s_state.
        SetSecondWindow(s_state);

        RefreshBottomBtnRedPoint();
        CFuWenSys.m_isClickCompound = true;

        // SetDepth is queued for three frames later; the delegate reads m_topScrollView when it
        // fires, not now.
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate() 
        {
            m_topScrollView.SetDepth();
        }, 3);
    }

    private void RefreshBottomBtnRedPoint()
    {
        // The unload button's dot tracks whether anything in the bag can be composed, matching the
        // compose-all action that button triggers.
        SetActive(GetTrans(this.m_autoUnload,"redPoint"), CFuWenSys.Instance.CheckBagFuWenCanCompose());
        SetActive(GetTrans(this.m_autoEquip, "redPoint"), CFuWenSys.Instance.CheckRedPointForPos((EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex]));
    }

    private void AdjustRightRootPos()
    {
        Transform rightTrans = GetTrans("right_root");
        if (rightTrans == null)
        {
            return;
        }
        // Positions right_root relative to half the screen width: a width of 1280 gives 640 - 569
        // = 71. If GetScreenWidth returns an integer, the halving truncates before the float
        // multiply. The y and z values are kept.
        float posX = TortaDorWindowMgr.Instance.GetScreenWidth() / 2 * 1f - 569;
        rightTrans.localPosition = new Vector3(posX, rightTrans.localPosition.y, rightTrans.localPosition.z);
    }

    private bool m_open = false;

    /// <summary>
    /// The top scroll view is created once and reused; each call refetches ten item transforms and
    /// refills them.
    /// </summary>
    private void InitTopScrollView(bool isRefresh = true)
    {
        if (m_topScrollView == null)
        {
            m_topScrollView = new TortaDorScollView(GetTrans("top_scroll_view_root"), m_topItem.gameObject, m_topItemScale, ScrollViewDirection.SVD_Horizontal, 1, new ItemShowCallBack(SetCurrentShow),1);
            m_topScrollView.m_hasShowd = false;
            m_topScrollView.m_layerGetType = 3;
        }

        m_topScrollView.m_noClickWhileDrag = false;

        // ItemShow names each item topItem_index; switchWeaponSelect and
        // HandleTopScrollViewItemClick depend on that name.
        m_equipIcoTransList = m_topScrollView.GetScrollView(10, true, 0);
        for (int i = 0; i < m_equipIcoTransList.Count; i++)
        {
            ItemShow(m_equipIcoTransList[i], i);
        }

        // Immediate jump to item 3, which also marks that position as touched for red points.
        this.switchWeaponSelect(3, true);
    }

    /// <summary>
    /// Selection callback handed to the top scroll view. It does nothing when index already
    /// matches, so repeat calls for the same item cost no refresh.
    /// </summary>
    public void SetCurrentShow(Transform trans, int key_index, int index)
    {
        if (m_currentTopSelectIndex != index)
        {
            if (m_currentSelectTrans != null)
            {
                SetActive(GetTrans(m_currentSelectTrans, "select"), false);
                trans.localScale = Vector3.one;
            }
            m_currentSelectTrans = trans;
            m_currentTopSelectIndex = index;
            // The new position is stored before the refreshes below, since they all read it from
            // m_currentTopSelectIndex or CFuWenSys.
            CFuWenSys.Instance.m_select_pos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
            SetAllActive(GetTrans(trans, "select"), true);
            trans.localScale = Vector3.one * 1.0f;

            
            InitLeftWindow();
            RefreshBottomBtnRedPoint();

            // The bag view is built after the top view in InitWindowDetail, so a call arriving
            // before then skips the bag reload.
            if (m_bagScrollView != null)
            {
                SelectBagScrollView(m_rightTabIndex);
            }
        }
    }

    //icotop
    public void ItemShow(Transform trans, int index)
    {
        trans.name = m_topItem.name+"_"+index;
        SetSprite(GetTrans(trans, "ico"), m_icoNameArray[CFuWenSys.POS_ARRAY[index] - 1]);
        SetLabel(GetTrans(trans, "label"), TextData.GetText(m_nameTextIDArray[CFuWenSys.POS_ARRAY[index] - 1]));
        // The select child is shown just long enough to set its label, then hidden so no item
        // starts out highlighted.
        SetActive(GetTrans(trans,"select"),true);
        SetLabel(GetTrans(GetTrans(trans,"select"), "label"), TextData.GetText(m_nameTextIDArray[CFuWenSys.POS_ARRAY[index] - 1]));
        SetActive(GetTrans(trans, "select"), false);

        // The red point shows when the position has its own red point or when any of its runes can
        // be composed.
        SetActive(GetTrans(trans, "redPoint"), CFuWenSys.Instance.CheckRedPointForPos((EquipPos)(CFuWenSys.POS_ARRAY[index])) || CFuWenSys.Instance.CheckFuWenCanCompose((EquipPos)(CFuWenSys.POS_ARRAY[index])));
    }

    /// <summary>
    /// Reloads the bag for filter type, where 0 is every type. The list is swapped in before
    /// InitItemCount so the cell callbacks read the new data, and the previous selection index is
    /// then reapplied.
    /// </summary>
    private void SelectBagScrollView(int  type)
    {
        m_bagDataList = CFuWenSys.Instance.GetBagDataListByType(type);
        m_bagScrollView.InitItemCount(m_bagDataList.Count);
        m_bagScrollView.SelectIndex = m_bagSelectItemIndex;
    }

    /// <summary>
    /// Creates the bag view once: five columns, bag cell size, spacing 4 by 6, vertical. The
    /// component is fetched or added on the bag root.
    /// </summary>
    private void InitBagScrollView()
    {
        int col = 5;

        if (m_bagScrollView == null)
        {
            m_bagScrollViewCS.Add(new CScrollConstruct(m_bagItem.gameObject,m_bagScale,col,null));
            m_bagScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_bagScrollRootTrans.gameObject);
            m_bagScrollView.Init(m_bagScrollRootTrans, m_bagItem.gameObject, new InitItemCall(this.InitBagItem), new SelectItemCall(this.SelectedBagItem), new UnSelectItemCall(this.UnSelectedBagItem), m_bagScale, new Vector2(4f, 6f), LimitScrollViewDirection.SVD_Vertical, true);
        }
    }

    /// <summary>
    /// Cell fill callback of the bag view; index is a position in m_bagDataList. A cell whose item
    /// has no m_data or m_itemInfo is left as it was.
    /// </summary>
    void InitBagItem(Transform trans, int index)
    {
        trans.name = m_bagItem.name + "_" + index;
        CFuWenSys.CBagData fuwen = m_bagDataList[index];

        Transform icon = GetTrans(trans, "icon");
        Transform labLevel = GetTrans(trans, "num");
        Transform qulity = GetTrans(trans, "quality");
        Transform light = GetTrans(trans, "light");
        if (fuwen.m_data != null && fuwen.m_data.m_itemInfo!=null)
        {
            SetSprite(icon, fuwen.m_data.m_itemInfo.icon);
            SetItemQulity(qulity, fuwen.m_data.m_itemInfo);
            TortaDorUITools.CheckGemIsCanShow(trans, fuwen.m_data.m_itemInfo, true,icon);

            if (fuwen.m_data.m_baseData != null)
            {
                // Upgraded items show a colour-tagged "+level" label; level 0 items show their
                // stack count instead.
                if (fuwen.m_data.m_baseData.m_level > 0)
                {
                    SetLabel(labLevel, "[05d300]+" + fuwen.m_data.m_baseData.m_level);
                }
                else
                {
                    SetLabel(labLevel, fuwen.m_num);
                }

                // The compose animation is only shown for items with base data; without it the
                // animation is hidden and the count is shown.
                SetActive(GetTrans(trans, "canStrongAnim"), CFuWenSys.Instance.CheckFuWenCanCompose(fuwen));
            }
            else
            {
                SetActive(GetTrans(trans, "canStrongAnim"), false);
                SetLabel(labLevel, fuwen.m_num);
            }

            ShowGemFxByLevel(GetTrans(trans,"fx_root"),fuwen.m_data.m_itemInfo.quality,88,fuwen.m_data.m_itemInfo);
        }
    }

    void SelectedBagItem(Transform trans, int index)
    {
        m_bagSelectItemIndex = index;
    }

    void UnSelectedBagItem(Transform trans, int index)
    {
    }

    /// <summary>
    /// Fills the equipment slot of the left panel. A null item or one without table data only hides
    /// the icon and name.
    /// </summary>
    private void SetEquipItem(Transform trans, EquipData item)
    {
        Transform icon = GetTrans(trans, "icon_equip");
        if (item != null && item.m_tableData != null)
        {
            SetActive(icon, true);
            SetSprite(icon, item.m_tableData.icon);
            // Strength level 0 clears the label instead of showing "+0".
            if (item.m_strengthLv > 0)
            {
                SetLabel(GetTrans(trans, "level"), "+" + item.m_strengthLv);
            }
            else 
            {
                SetLabel(GetTrans(trans, "level"), "");
            }
            SetLabel(GetTrans(trans, "label_star"), WindowRoot.GetEquipStarText(item.m_tableData.star));
            SetQulity(GetTrans(trans, "frame2"), item.m_tableData.quality);
            SetActive(GetTrans(trans, "txt_name"), true);
            SetLabel(GetTrans(trans, "txt_name"), WindowRoot.GetqulityColor(item.m_tableData.quality) + item.m_tableData.name);
            // The tooltip for the equipment icon is built from its position and the full hole map
            // from GetOwnHoleMap.
            InitToolClickEquip(icon, item, null, CFuWenSys.GetToolTipsFuWenItem((EquipPos)(item.m_pos), item, CFuWenSys.Instance.GetOwnHoleMap()));

            WindowRoot.SetEquipPinJie(GetTrans(trans, "pinjie"), item.m_promotionLv);
        }
        else
        {
            SetActive(icon, false);
            SetActive(GetTrans(trans, "txt_name"), false);
        }
    }

    /// <summary>
    /// Draws one hole in one of three states: locked, open but empty, or open and filled. index is
    /// the hole number from 1 to 4 and picks the matching child of the suit effect item.
    /// </summary>
    private void SetFuWenItem(Transform trans, CFuWenSys.CHoleData item,List<int> suitIDLs,int index)
    {
        Transform icon = GetTrans(trans, "icon_rune");
        Transform light = GetTrans(trans, "light");
        Transform itemFx = GetTrans(trans, "fx_root_item");
        Transform color = GetTrans(trans, "color");
        Transform bg = GetTrans(trans, "bg");

        if (item.m_open)
        {
            SetActive(GetTrans(trans, "lock"), false);
            if (item.m_data != null && item.m_data.m_baseData!=null)
            {
                SetActive(color, false);
                zenrelin.ResItem itemInfo = item.m_data.m_itemInfo;
                if (itemInfo != null)
                {
                    SetActive(icon, true);
                    SetSprite(icon, itemInfo.icon);
                    SetQulity(GetTrans(trans, "quality"), itemInfo.quality);
                    TortaDorUITools.CheckGemIsCanShow(trans, itemInfo, true, icon);
                    if (item.m_data.m_baseData.m_level > 0)
                    {
                        SetLabel(GetTrans(trans, "level"), "+" + item.m_data.m_baseData.m_level);
                        // The item effect is switched on here when the level reaches constant
                        // 330002 and quality is 7 or more.
                        if (item.m_data.m_baseData.m_level >= (int)ConstantsData.GetValue(330002) && itemInfo.quality >= 7 )
                        {
                            SetActive(itemFx, true);
                        }
                    }
                    else
                    {
                        SetLabel(GetTrans(trans, "level"), "");
                    }
                    SetActive(GetTrans(trans, "txt_title"), false);
                    SetActive(GetTrans(trans, "txt_name"), true);
                    SetLabel(GetTrans(trans, "txt_name"), WindowRoot.GetqulityColor(itemInfo.quality) + itemInfo.name);
                    SetActive(bg, true);

                    // The suit effect child named after this hole is lit when the suit list holds
                    // this rune's base ID. ResetTaoZhuangFx has already hidden all children, so
                    // only current matches show.
                    if (suitIDLs != null && m_taozhauangFxItemTrans != null && suitIDLs.Contains(item.m_data.m_baseData.m_ID))
                    {
                        SetActive(GetTrans(m_taozhauangFxItemTrans, index.ToString()), true);
                    }
                    SetActive(itemFx, true);
                    ShowGemFxByLevel(itemFx, itemInfo.quality, 88, itemInfo);
                    SetActive(light, true);
                    // The light sprite name is the icon name plus "_light".
                    SetSprite(light, itemInfo.icon+"_light");
                }
            }
            else
            {
                // Open but empty: the icon hides and the colour sprite is shown, tinted by
                // GetFuWenColor for the hole's index.
                TortaDorUITools.CheckGemIsCanShow(trans, null, false, icon);
                SetActive(color, true);
                SetActive(GetTrans(trans, "txt_title"), true);

                SetActive(icon, false);
                SetActive(GetTrans(trans, "txt_name"), false);

                SetActive(bg, false);
                UISprite spColor=color.GetComponent<UISprite>();
                if (spColor != null)
                {
                    spColor.color = GetFuWenColor(item.m_holeIndex);
                }
                SetActive(itemFx, false);
                SetActive(light, false);
            }
        }
        else
        {
            SetActive(color, false);
            SetActive(icon,false);
            SetActive(GetTrans(trans, "lock"), true);
            SetActive(bg, false);
            // Locked: the lock label shows text 185037 filled with the level at which the hole
            // opens.
            SetLabel(GetTrans(GetTrans(trans,"lock"), "label"), TextData.GetText(185037,new string[] {item.m_openLevel.ToString()}));

            SetActive(GetTrans(trans, "txt_name"), false);
            SetActive(GetTrans(trans, "txt_title"), false);
            SetActive(itemFx, false);
            SetActive(light, false);
        }
    }

    /// <summary>
    /// Hides every suit effect child; InitLeftWindow calls it before drawing holes so effects from
    /// the previous position don't linger.
    /// </summary>
    void ResetTaoZhuangFx()
    {
        if(m_taozhauangFxItemTrans!=null)
        {
            for(int i=0;i<m_taozhauangFxItemTrans.childCount;i++)
            {
                SetActive(m_taozhauangFxItemTrans.GetChild(i),false);
            }
        }
    }

    private void InitLeftWindow()
    {
        EquipPos nowPos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
        AttrData selfTaoZhuangData = new AttrData();
        EquipData equip = EquipSys.Instance.GetEquipedEquip((int)nowPos);
        // Returns one attribute set and fills selfTaoZhuangData through ref; the score shown is
        // the sum of both.
        AttrData dragTaoZhuangData = CFuWenSys.GetTaoZhuangAttrByEquipPos(nowPos,ref selfTaoZhuangData, equip, CFuWenSys.Instance.GetOwnHoleMap());
        int score = selfTaoZhuangData.m_score + dragTaoZhuangData.m_score;
        // An equip_id of 0 means nothing is equipped at this position, so the score is forced to
        // 0.
        if (equip.m_equipID.equip_id == 0)
        {
            score = 0;
        }
        SetLabel(m_scoreTans,score);
        SetEquipItem(GetTrans(m_leftRootTrans,"item_equip"),EquipSys.Instance.GetEquipedEquip((int)nowPos));
        Dictionary<int, CFuWenSys.CHoleData> holeDictionary = CFuWenSys.Instance.GetHoleDataByPos(nowPos);
        CFuWenSys.Instance.CheckBetterFuWenCanEquipByPos(nowPos);

        List<int> taoZhuangAttrLs = CFuWenSys.Instance.GetTaoZhuangAttrByEquipPosLs(nowPos, CFuWenSys.Instance.GetOwnHoleMap());
        ResetTaoZhuangFx();

        // The hole dictionary must hold keys 1 to 4; a missing key throws KeyNotFoundException.
        // Each slot's red point comes from CheckRedPoint for this position and hole.
        for (int i = 1; i <= 4; i++)
        {
            Transform fuwen = GetTrans(m_leftRootTrans, "rune" + i);
            SetFuWenItem(fuwen, holeDictionary[i],taoZhuangAttrLs,i);
            SetActive(GetTrans(fuwen, "redPoint"), CFuWenSys.Instance.CheckRedPoint(nowPos, i));
        }
    }


    /// <summary>
    /// Moves the tab highlight and reloads the bag. Passing the current index again leaves
    /// highlights alone but still reloads.
    /// </summary>
    private void RefreshTabBtnAndBagScrollView(int nextInex)
    {
        if (m_rightTabIndex != nextInex)
        {
            //先把需要取消的置为不选择
            Transform beforeChangeTrans = GetTrans(m_tabRootTrans, "tab_" + m_rightTabIndex);
            if (beforeChangeTrans != null)
            {
                SetActive(GetTrans(beforeChangeTrans,"selected"),false);
            }

            m_rightTabIndex = nextInex;


            Transform nowTrans = GetTrans(m_tabRootTrans, "tab_" + m_rightTabIndex);
            if (nowTrans != null)
            {
                SetActive(GetTrans(nowTrans, "selected"), true);
            }
        }

        // For tabs 1 to 4 the filter becomes the hole's m_holeIndex. If the hole map, key or entry
        // is missing, the method returns with m_rightTabIndex updated but the bag not reloaded.
        if (m_rightTabIndex !=0)
        {
            EquipPos nowPos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
            Dictionary<int, CFuWenSys.CHoleData> holeDictionary = CFuWenSys.Instance.GetHoleDataByPos(nowPos);
            if (holeDictionary == null)
            {
                return;
            }
            if (!holeDictionary.ContainsKey(m_rightTabIndex))
            {
                return;
            }
            CFuWenSys.CHoleData hole = holeDictionary[m_rightTabIndex];
            if(hole==null)
            {
                return;
            }
            m_rightTabIndex = hole.m_holeIndex;
        }

        SelectBagScrollView(m_rightTabIndex);
    }

    private void InitRightTab(int tabIndex)
    {
        RefreshTabBtnAndBagScrollView(tabIndex);
    }

    /// <summary>
    /// Clicks are ignored when CheckBtnCanClick refuses them. Names are then reduced to a case key,
    /// while the handlers get the full name so they can parse an index from it.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string clickGBName = gb.name;

        // Checked before "bagItem", so a name holding both goes to the tab handler.
        if(clickGBName.Contains("tab_"))
        {
            clickGBName = "tab";
        }
        else if (clickGBName.Contains("bagItem"))
        {
            clickGBName = "bagItem";
        }

        switch (clickGBName)
        {
            // Rune icon and frame clicks are handled through the parent's name, the "rune" + i
            // slot, since the clicked child's own name carries no hole number.
            case "icon_rune":
                HandleClickRune(gb.transform.parent.name, true);
                break;
            case "frame":
                HandleClickRune(gb.transform.parent.name, false);
                break;
            case "tab":
                HandleClickTab(gb.name);
                break;
            case "bagItem":
                HandleClickBagItem(gb.name);
                break;
            case "btn_auto_unload":
                HandleClickComposeAll();
                break;
            case "btn_auto_equip":
                HandleClickAutoEquipAll();
                break;
            // Left and right step one position; switchWeaponSelect ignores steps past either end.
            case "btn_left":
                switchWeaponSelect(this.m_currentTopSelectIndex-1);
                break;
            case "btn_right":
                switchWeaponSelect(this.m_currentTopSelectIndex + 1);
                break;
			case "icoTop":
				HandleTopScrollViewItemClick(gb);
				break;
            case "btn_taozhuang":
                // Opens the tips window in mode 2 with the drag buff ID from CFuWenSys.
                EquipTipsUIWindow.SetFuWenDragBuffInfo( CFuWenSys.Instance.GetSelfFuWenDragBuffID());
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 2);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Wraps a rune in a WeaponBagItem and opens the tips window in mode 0. Type 9 is used when
    /// base data exists and 22 otherwise; null data opens nothing.
    /// </summary>
    void HandleShowFuWen(CFuWenSys.CFuWenData data)
    {
        if (data == null)
        {
            return;
        }
        WeaponBagItem item = new WeaponBagItem();
        item.m_fuwen = data;
        item.m_item = item.m_fuwen.m_itemInfo;
        if (item.m_fuwen.m_baseData != null)
        {
            item.m_type = 9;
        }
        else
        {
            item.m_type = 22;
        }
        EquipTipsUIWindow.SetTipsInfo(item);
        
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0);
    }
    

    /// <summary>
    /// Splitting "rune3" on 'e' gives "run" and "3", so the hole is 3. int.Parse throws on a
    /// non-numeric tail, and holes outside 1 to 4 are ignored.
    /// </summary>
    private void HandleClickRune(string parentName, bool isClickFuwen)
    {
        string[] splitStringLs = parentName.Split('e');
        int clickHoleIndex = 0;
        if (splitStringLs.Length > 1)
        {
            clickHoleIndex = int.Parse(splitStringLs[1]);

            if (clickHoleIndex >= 1 && clickHoleIndex <= 4)
            {
                // The icon click shows tips only for an open hole with a rune in it; the frame
                // click switches the right tab to that hole.
                if (isClickFuwen)
                {
                    EquipPos nowPos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
                    Dictionary<int, CFuWenSys.CHoleData> holeDictionary = CFuWenSys.Instance.GetHoleDataByPos(nowPos);
                    if (holeDictionary[clickHoleIndex].m_open)
                    {
                        if (holeDictionary[clickHoleIndex].m_data != null)
                        {
                            HandleShowFuWen(holeDictionary[clickHoleIndex].m_data);
                        }
                    }
                }
                else
                {
                    RefreshTabBtnAndBagScrollView(clickHoleIndex);
                }
            }
        }
    }

    /// <summary>
    /// "tab_2" splits on '_' to 2; indexes 0 to 4 are accepted, 0 being the all-types tab.
    /// </summary>
    private void HandleClickTab(string ClickGBName)
    {
        string[] splitStringLs = ClickGBName.Split('_');
        int clickHoleIndex = 0;
        if (splitStringLs.Length > 1)
        {
             clickHoleIndex = int.Parse(splitStringLs[1]);

            if (clickHoleIndex >= 0 && clickHoleIndex <= 4)
            {
                RefreshTabBtnAndBagScrollView(clickHoleIndex);
            }
        }
    }

    /// <summary>
    /// "bagItem_7" gives 7, checked against the current m_bagDataList before its rune's tips are
    /// shown.
    /// </summary>
    private void HandleClickBagItem(string ClickGBName)
    {
        string[] splitStringLs = ClickGBName.Split('_');
        int itemIndex = 0;
        if (splitStringLs.Length > 1)
        {
            itemIndex = int.Parse(splitStringLs[1]);

            if (itemIndex >= 0 && itemIndex < m_bagDataList.Count)
            {
                HandleShowFuWen(m_bagDataList[itemIndex].m_data);
            }
        }
    }

    /// <summary>
    /// Runs when an auto equip or unequip request completes: rebuilds the left panel, reloads the
    /// bag with the current filter and updates the bottom red points.
    /// </summary>
    private void OnAutoEquipOrUnEquipCallBack()
    {
        InitLeftWindow();
        SelectBagScrollView(m_rightTabIndex);
        RefreshBottomBtnRedPoint();
    }

    /// <summary>
    /// Sends the auto-equip request only when equipment with table data sits at this position and
    /// at least one hole is open; otherwise it shows tip 185046 or 185047.
    /// </summary>
    private void HandleClickAutoEquipAll()
    {
        EquipPos nowPos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
        EquipData equip = EquipSys.Instance.GetEquipedEquip((int)nowPos);
        if(equip!=null && equip.m_tableData!=null)
        {
            int openNum = CFuWenSys.Instance.GetOpenHoleNumByPos(nowPos);
            if(openNum > 0)
            {
                CFuWenSys.Instance.SendFuWenAutoAllEquipReq(nowPos,new System.Action(OnAutoEquipOrUnEquipCallBack));
            }
            else
            {
                WindowRoot.ShowTips(TextData.GetText(185047));
            }
        }
        else
        {
            WindowRoot.ShowTips(TextData.GetText(185046));
        }
    }

    /// <summary>
    /// Preview of what compose-all yields, keyed by item ID. HandleClickComposeAll fills it and
    /// SendComposeAllReq reads it when the server answers, so a new compose-all click before then
    /// replaces it.
    /// </summary>
    Dictionary<int, RewardItem> getNewGem = new Dictionary<int, RewardItem>();
    private void HandleClickComposeAll()
    {
        {
            // The scan works on the full bag list, so runes of every type are counted whatever tab
            // is on screen.
            int nowGold = PackSys.CreateInstance().GetItemByID(100000).num;
            int needGoldToCompose = 0;
            bool haveWishCompose = false;

            // Buckets are keyed by level 1 to GetFuWenLimitLevel; each holds item ID to count,
            // sorted by ID ascending, so lower IDs are composed first within a level.
            Dictionary<int, SortedList<int,int>>canComposeGemList = new Dictionary<int, SortedList<int, int>>();
            getNewGem.Clear();
            int composeLimitLevel = CFuWenSys.Instance.GetFuWenLimitLevel();
            for (int i = 1; i <= composeLimitLevel; i++)
            {
                canComposeGemList.Add(i, new SortedList<int,int>());
            }

            List<CFuWenSys.CBagData> allBagDataList = CFuWenSys.Instance.GetBagDataListByType(0);
            for (int i = 0; i < allBagDataList.Count; i++)
            {
                // Every bag item's gemlevel must be a bucket key, and an ID may appear only once
                // per level; otherwise the indexer or Add throws.
                canComposeGemList[allBagDataList[i].m_item.gemlevel].Add(allBagDataList[i].m_item.ID,allBagDataList[i].m_num);
            }

            // The top level is never composed. Three of ID n make one of ID n + 10 at the next
            // level, priced by that result's level 1 entry.
            for (int i = 1; i < composeLimitLevel; i++ )
            {
                bool rucNeedGoldToCompose = false;
                foreach (KeyValuePair<int, int> gemID in canComposeGemList[i])
                {
                    
                    zenrelin.ResFuWenShuXing fuWenShuXingRes=CFuWenSys.GetResFuWenShuXing(gemID.Key+10,1);
                    if(!rucNeedGoldToCompose)
                    {
                        if (gemID.Value >= 3)
                        {
                            haveWishCompose = true;
                            int composeCount = 0;
                            // Example with a budget of 250 and a price of 100: a stack of 7
                            // composes at 7 and at 4, then stops at 1, giving composeCount 2.
                            for (int j = gemID.Value; j >= 3; j -= 3)
                            {
                                if (needGoldToCompose + fuWenShuXingRes.gold <= nowGold)
                                {
                                    needGoldToCompose += fuWenShuXingRes.gold;
                                    composeCount++;
                                    // A product of a lower level that is consumed again drops out
                                    // of the preview. A preview count of 2 for ID n + 10 that then
                                    // forms part of a three is removed rather than reduced, and
                                    // its next product is added.
                                    if (getNewGem.ContainsKey(gemID.Key))
                                    {
                                        if (getNewGem[gemID.Key].m_num > 3)
                                        {
                                            getNewGem[gemID.Key].m_num = getNewGem[gemID.Key].m_num - 3;
                                        }
                                        else
                                        {
                                            getNewGem.Remove(gemID.Key);
                                        }
                                    }

                                    if (getNewGem.ContainsKey(gemID.Key + 10))
                                    {
                                        getNewGem[gemID.Key+10].m_num ++;
                                    }
                                    else
                                    {
                                        getNewGem.Add(gemID.Key + 10, new RewardItem(gemID.Key + 10, 1));
                                    }
                                }
                                else
                                {
                                    // Once one compose can't be paid, the foreach and the level
                                    // loop both break, so nothing after it in ID or level order is
                                    // counted.
                                    rucNeedGoldToCompose = true;
                                    break;
                                }
                            }
                            //left add right plus composed gem
                            if (canComposeGemList[i+1].ContainsKey(gemID.Key + 10))
                            {
                                canComposeGemList[i + 1][gemID.Key + 10] +=  composeCount;
                            }
                            else
                            {
                                canComposeGemList[i + 1].Add(gemID.Key + 10, composeCount);
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                if (rucNeedGoldToCompose)
                {
                    break;
                }
            }

            if (needGoldToCompose != 0)
            {

                string goldText = "";
                // Costs over 10000 are shown as whole units of 10000 with suffix text 400140:
                // 25000 shows as 2 plus the suffix. Exactly 10000 is shown in full.
                if (needGoldToCompose > 10000)
                {
                    goldText = (needGoldToCompose / 10000) + TextData.GetText(400140);
                }
                else
                {
                    goldText = needGoldToCompose+"";
                }

                HandleErrorWindow.m_contentStr = TextData.GetText(100518, goldText);
                // The request is sent only when the player confirms in the error window.
                HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
                {
                    SendComposeAllReq();
                };

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
            }
            else
            {
                // No cost but a stack of three found means even the first compose was
                // unaffordable; no stack at all gets tip 100528.
                if(haveWishCompose)
                {
                    WindowRoot.HandleCoinNotEngough();
                }
                else
                {
                    WindowRoot.ShowTips(TextData.GetText(100528));
                }
            }
        }
    }

    /// <summary>
    /// Sends compose-all with no payload. The reward list is built from the client-side getNewGem
    /// preview when the response arrives, and the completion window opens two seconds later while
    /// the bag reloads at once.
    /// </summary>
    void SendComposeAllReq()
    {
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_FUWEN_COMPOSE_ALL, null, delegate(tortador.SCPackage msg) 
        {
            //下发
            PlayUISound(EnumUISounds.UI_Synthesis_Gem_1);
            List<RewardItem> reward_list = new List<RewardItem>();
            foreach (KeyValuePair<int, RewardItem> item in getNewGem)
            {
                reward_list.Add(item.Value);
            }

            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", reward_list));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0);
            }, 2f);

            SelectBagScrollView(m_rightTabIndex);
        },null, true, false, true);
    }

    /// <summary>
    /// Sends unequip-all for the current position only when at least one of its holes has a rune
    /// equipped, sharing the equip refresh callback.
    /// </summary>
    private void HandleClickAutoUnEquipAll()
    {
        EquipPos nowPos = (EquipPos)CFuWenSys.POS_ARRAY[m_currentTopSelectIndex];
        int openNum = CFuWenSys.Instance.GetEquipedHoleNumByPos(nowPos);
        if (openNum > 0)
        {
            CFuWenSys.Instance.SendFuWenAutoUnEquipAll(nowPos,new System.Action(OnAutoEquipOrUnEquipCallBack));
        }
    }

    /// <summary>
    /// The parent name "topItem_4" gives 4, so the top template's name must contain no underscore.
    /// m_rightTabIndex is set to 0 first, so the next bag reload lists every type.
    /// </summary>
    void HandleTopScrollViewItemClick(GameObject gb)
    {
        string[] splitStringLs=gb.transform.parent.name.Split('_');

        int itemIndex = 0;

        if (splitStringLs.Length > 1)
        {
            itemIndex = int.Parse(splitStringLs[1]);

            if (itemIndex >= 0 && itemIndex < this.m_equipIcoTransList.Count)
            {
                this.m_rightTabIndex = 0;
                switchWeaponSelect(itemIndex);
            }
        }
    }

    /// <summary>
    /// Moves the strip's camera to the item and marks its position as touched for red points, then
    /// recomputes that item's red point by name. It does not change m_currentTopSelectIndex itself.
    /// </summary>
    private void switchWeaponSelect(int index,bool immediately=false)
    {
        if (index < 0 || index >= this.m_equipIcoTransList.Count)
            return;
		(this.m_topScrollView.getDraggableCamera() as TortaDorDraggableCamera).JumpTo(this.m_equipIcoTransList[index].gameObject,immediately);
        EquipPos newPos=(EquipPos)(CFuWenSys.POS_ARRAY[index]);
        CFuWenSys.Instance.AddTouchedPosForRedPoint(newPos);
        SetActive(GetTrans(GetTrans(this.m_topItem.name + "_" + index), "redPoint"), CFuWenSys.Instance.CheckRedPointForPos(newPos) || CFuWenSys.Instance.CheckFuWenCanCompose(newPos));
    }

    /// <summary>
    /// Recomputes each top item's red point with the same rule ItemShow uses.
    /// </summary>
    private void RefreshAllTopScrollViewItemRedPoint()
    {
        for (int i = 0; i < m_equipIcoTransList.Count;i++ )
        {
            EquipPos pos = (EquipPos)(CFuWenSys.POS_ARRAY[i]);
            SetActive(GetTrans(GetTrans(m_topItem.name + "_" + i), "redPoint"), CFuWenSys.Instance.CheckRedPointForPos(pos)|| CFuWenSys.Instance.CheckFuWenCanCompose(pos));
        }
    }

    /// <summary>
    /// The top strip's dragging and item clicks follow the same flag.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);

        if(m_topScrollView!=null)
        {
            m_topScrollView.SetCanDrag(canDrag);
            m_topScrollView.SetCanClickItem(canDrag);
        }
    }

    /// <summary>
    /// Carries out the one-shot request in s_state after the views are built, then resets it so
    /// reopening the window does not repeat it.
    /// </summary>
    void SetSecondWindow(SecondWindowState state)
    {
        switch(state)
        {
            case SecondWindowState.STATE_LOWSTRONGLV:
                CFuWenSys.CHoleData data = CFuWenSys.Instance.GetLowStrongLvFuWen();
                if (data != null)
                {
                    int index = CFuWenSys.Instance.TurnEquipPosToFuWenMainWindowTabIndex(data.m_pos);
                    switchWeaponSelect(index);
                    HandleShowFuWen(data.m_data);
                }
                break;
            case SecondWindowState.STATE_TURNSWITCHTAB:
                // EP_NONE from GetTabReachThisCondition leaves the current position unchanged.
                EquipPos pos=CFuWenSys.Instance.GetTabReachThisCondition();

                if (pos != EquipPos.EP_NONE)
                {
                    int index = CFuWenSys.Instance.TurnEquipPosToFuWenMainWindowTabIndex(pos);
                    switchWeaponSelect(index);
                }
                break;
            case SecondWindowState.STATE_NONE:
                break;
        }
        s_state = SecondWindowState.STATE_NONE;
    }
}
