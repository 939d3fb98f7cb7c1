/*
 * Shows the results of a sweep of several runs as a vertical scrolling list, and lets the player
 * close it, go back or sweep again. InitWindowDetail reads the sweep data from CFuBenSys and plans
 * the rows: one title row per run, an optional drop row, one row per hidden monster entry and a
 * closing title row. It then has the shared TortaDorScollView build them, and the three itemShow
 * callbacks fill the rows through private cursors that advance on each call. With more than one
 * run, the ScrollActionShow coroutine reveals the rows in turn and pans the drag camera, and the
 * close buttons only fast-forward it. A retry sends a sweep request whose response stores new data
 * in CFuBenSys and rebuilds the window through InitWindowDetail.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Linq;
using tortador;
using zenrelin;
public class FuBenSaoDangWindow : WindowRoot
{
    /// <summary>
    /// Row height used for the title and drop templates (70). PlayAnimation builds its camera pan
    /// distances from this y value.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(0f, 70.0f);
    /// <summary>
    /// Row height of the special template (30). itemShow_custom adds it twice to the title
    /// background, and PlayAnimation subtracts it when a run has no drop row.
    /// </summary>
    private Vector2 m_infoScrollViewScale1 = new Vector2(0f, 30.0f);
    /// <summary>
    /// Background growth per hidden monster row (30). itemShow_special adds it to the title row of
    /// that run.
    /// </summary>
    private Vector2 m_infoScrollViewScale2 = new Vector2(0f, 30.0f);
    private GameObject m_saoDangResultItem;
    private GameObject m_saoDangCustomItem;
    private GameObject m_saoDangSpecialItem;
    /// <summary>
    /// Templates in list position 0 (title), 1 (drop) and 2 (special). The CScrollGet entries built
    /// in InitWindowDetail refer to them by these positions.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    /// <summary>
    /// Per run, how many hidden monster rows were planned (0 when there are none). itemShow_special
    /// skips runs whose value is 0 and picks the layout branch from it.
    /// </summary>
    private List<int> m_bHaveHideList = new List<int>();
    /// <summary>
    /// Per run, a countdown of hidden monster rows still to fill. Each itemShow_special call picks
    /// entry (value - 1) and then decrements it, so the rows appear from the last entry back to the
    /// first.
    /// </summary>
    private List<int> m_bHaveHideSubList = new List<int>();
    /// <summary>
    /// Per run, 1 if the run has at least one drop that is not id 100000, else 0. itemShow_custom
    /// and PlayAnimation skip runs marked 0.
    /// </summary>
    private List<int> m_bHaveCustomList = new List<int>();
    private List<int> m_bHaveCustomSubList = new List<int>();
    /// <summary>
    /// Per run, whether the title row shows its separator line; true when a drop row or a hidden
    /// monster row follows it.
    /// </summary>
    private List<bool> m_bShowLineList = new List<bool>();
    private List<Sweep> m_saoDangData = new List<Sweep>(); 
    /// <summary>
    /// Row plan passed to the scroll view. Each entry holds a template position and a row count, in
    /// display order.
    /// </summary>
    private List<CScrollGet> m_getList = new List<CScrollGet>();
    private UIDraggableCamera m_draggableCamera;
    private TortaDorScollView m_scrollView;
    private int showTitleResultIndex;
    private int showCustomResultIndex;
    private int showSpecialResultIndex;
    /// <summary>
    /// True while ScrollActionShow is running. HandleWidgetClick then turns a close into a
    /// fast-forward.
    /// </summary>
    private bool m_isInSaoDang;
    private bool m_isRetreat;
    private Vector3 m_lastDragcameraPos = Vector3.zero;
    public float m_scrollHeight = 0f;
    private bool m_isAnimationOver = false;
    /// <summary>
    /// Number of runs in the current sweep. It is reread from CFuBenSys on every rebuild and bounds
    /// every per-run list.
    /// </summary>
    public int m_curSaoDangTimes = 1;
    /// <summary>
    /// Fast-forward flag, set by a close click during the reveal. It removes the waits between rows
    /// and gathers camera movement into one final pan.
    /// </summary>
    private bool m_isNeedPlayNow = false;
    private bool m_NeedShowLevelUp;
	private bool isNetTest = true;
    /// <summary>
    /// Drop slots filled in this build. Their colliders are switched back on once the reveal ends,
    /// so item tooltips only respond after the animation.
    /// </summary>
    public List<Transform> m_needToolTipTouchTransList = new List<Transform>();
    /// <summary>
    /// Whether the window was last opened or closed. The sweep response rebuilds the view only
    /// while it is open.
    /// </summary>
    bool m_open;
    public int index;
    /// <summary>
    /// Reward multiplier from CFuBenSys. Above 1, the banner and a "x" seal on each item row are
    /// shown.
    /// </summary>
    private int multTime = 1;//倍数
    /// <summary>
    /// Camera distance gathered during a fast-forward, applied in a single pan when the closing row
    /// is reached.
    /// </summary>
    private float m_totalMoveDis;
    /// <summary>
    /// Sets up the camera before the base window opens. Opening then rebuilds all content, and
    /// closing leaves the rows for CloseWindowDelayProcess.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
		this.InitCamera(open,true);
        base.InitWindow(open, state);
        m_open = open;

        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void ClearMemory()
    {
        base.ClearMemory();
    }

    /// <summary>
    /// Deactivates every row under the inner scroll root so that none of them stays visible once
    /// the window has closed.
    /// </summary>
    public override void CloseWindowDelayProcess()
    {
        Transform parenttrans = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
        for (int i = 0; i < parenttrans.childCount; i++)
        {
            Transform trans = parenttrans.GetChild(i);
            SetActive(trans, false);
        }
    }
   
    //清理事件处理
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }
    //全局初始化
    protected override void CreateWindow()
    {
        // Loads the three row templates once and registers them with the scroll view in the order
        // the row plan expects. The special template uses the 30-unit scale; the other two use 70.
        base.CreateWindow();
        m_saoDangResultItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_title_item", RessStorgeType.RST_Never);
        m_saoDangCustomItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_custom_item", RessStorgeType.RST_Never);
        m_saoDangSpecialItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "saodang_special_item", RessStorgeType.RST_Never);

        CScrollConstruct ss = new CScrollConstruct(m_saoDangResultItem, m_infoScrollViewScale, 1, new ItemShowCallBack(itemShow_result));
        CScrollConstruct custom = new CScrollConstruct(m_saoDangCustomItem, m_infoScrollViewScale, 1, new ItemShowCallBack(itemShow_custom));
        CScrollConstruct special = new CScrollConstruct(m_saoDangSpecialItem, m_infoScrollViewScale1, 1, new ItemShowCallBack(itemShow_special));
        m_cscList.Clear();
        m_cscList.Add(ss);
        m_cscList.Add(custom);
        m_cscList.Add(special);
    }

    /// <summary>
    /// Grows both background sprites of a title row by addHeight and keeps their width. The growth
    /// adds up over calls: a title reset to 80 that gets a drop row (+60) and two hidden monster
    /// rows (+30 each) ends at 200.
    /// </summary>
    public void ResetBGSpriteSize(Transform trans, float addHeight)
    {
        UISprite sprBg = GetTrans(trans, "bg_root1").GetComponent<UISprite>();
        UISprite sprBg2 = GetTrans(trans, "bg_root2").GetComponent<UISprite>();
        int beSetWidth = (int)sprBg.localSize.x;
        int beSetHeith = (int)(sprBg.localSize.y + addHeight);
        sprBg.SetDimensions(beSetWidth, beSetHeith);
        sprBg2.SetDimensions(beSetWidth, beSetHeith);
    }

    /// <summary>
    /// Sets both background sprites to an absolute height. itemShow_result calls it with 80 so that
    /// a reused row does not keep the growth from an earlier build.
    /// </summary>
    public void ResetBGSpriteSizeOriginal(Transform trans, float originalHeight)
    {
        UISprite sprBg = GetTrans(trans, "bg_root1").GetComponent<UISprite>();
        UISprite sprBg2 = GetTrans(trans, "bg_root2").GetComponent<UISprite>(); 
        int beSetWidth = (int)sprBg.localSize.x;
        int beSetHeith = (int)(originalHeight);
        sprBg.SetDimensions(beSetWidth, beSetHeith);
        sprBg2.SetDimensions(beSetWidth, beSetHeith);
    }
    /// <summary>
    /// Fills title rows through the showTitleResultIndex cursor and ignores key_index and index, so
    /// it depends on being called in row-plan order. Cursors 0 to m_curSaoDangTimes-1 get run
    /// details. The cursor equal to m_curSaoDangTimes is the closing row: its content is hidden and
    /// the success effect is moved onto it. Later calls do nothing, but the player level is saved
    /// on every call.
    /// </summary>
    public void itemShow_result(Transform trans, int key_index, int index)
    {
        if (showTitleResultIndex < (m_curSaoDangTimes + 1))
        {
            if (showTitleResultIndex < m_curSaoDangTimes)
            {
                SetActive(GetTrans(trans, "root"), true);
                ResourceSys resoruce_sys = GameRoot.GetGameSystem<ResourceSys>();
                // Only the drop with id 100000 fills the gold label here. itemShow_custom leaves
                // that id out of the item slots.
                List<CSItem> dropItemList = m_saoDangData[showTitleResultIndex].dropItems;
                for (int i = 0; i < dropItemList.Count; i++)
                {
                    if (dropItemList[i].id == 100000)
                    {
                        SetLabel(GetTrans(trans, "txt_gold_value"), dropItemList[i].num);
                    }
                }

                // The drop and special callbacks later find this row by name to enlarge its
                // background, so the title of a run must be filled before its other rows.
                trans.gameObject.name = "saodang_title_item" + showTitleResultIndex;

                // When the pre-fight level equals constant 70005, the experience row switches to
                // the money icon and shows the run's exp multiplied by constant 800765. Otherwise
                // it shows the raw exp.
                if (CFuBenSys.Instance.getPlayerLevelBeforeFight()==(int)ConstantsData.GetValue(70005))//等级已达上限，则显示金币
                {
                    SetSpriteFromSelfAtlas(GetTrans(trans, "EXP"), "ico_hud_money");
                    ResetSpriteSize(GetTrans(trans, "EXP"), new Vector2(25, 30)); 
                    SetLabel(GetTrans(trans, "txt_exp"),TextData.GetText(170011));
                    SetLabel(GetTrans(trans, "txt_exp_value"), (int)(m_saoDangData[showTitleResultIndex].exp * ConstantsData.GetValue(800765)));            
                }
                else//经验
                {
                    SetSpriteFromSelfAtlas(GetTrans(trans, "EXP"), "ico_sys_EXP");
                    ResetSpriteSize(GetTrans(trans, "EXP"), new Vector2(25, 36));
                    SetLabel(GetTrans(trans, "txt_exp"), TextData.GetText(171235));
                    SetLabel(GetTrans(trans, "txt_exp_value"), m_saoDangData[showTitleResultIndex].exp);
                }
                // On the TL platform the title is text 400098 followed by the run number.
                // Elsewhere the number sits between texts 400032 and 400098. Run numbers start at
                // 1.
                if (Version.Instance.IsTLPlatform())
                {
                    SetLabel(GetTrans(trans, "txt_title"), TextData.GetText(400098) + (showTitleResultIndex + 1));
                }
                else
                {
                    SetLabel(GetTrans(trans, "txt_title"), TextData.GetText(400032) + (showTitleResultIndex + 1) + TextData.GetText(400098));
                }
                ResetBGSpriteSizeOriginal(trans, 80.0f);
                SetActive(GetTrans(trans, "bg_line"), m_bShowLineList[showTitleResultIndex]);                
            }
            else
            {
                trans.gameObject.name = "saodang_title_item" + showTitleResultIndex;
                SetActive(GetTrans(trans, "root"), false);
                // The closing row takes over the shared success effect: it is reparented, scaled
                // to 1, placed 20 units down and given the row's layer so the same camera renders
                // it.
                Transform yanseTrans = GetTrans("fx_saodang_chenggong");
                yanseTrans.parent = trans;
                yanseTrans.localScale = Vector3.one;
                yanseTrans.localPosition = new Vector3(0f, -20f, 0f);
                SetLayer(yanseTrans.gameObject, trans.gameObject.layer);
            }
            showTitleResultIndex++;
        }
        CFuBenSys.Instance.savePlayerLevelBeforeFight();
    }  
    
    /// <summary>
    /// Fills the next free drop slot (drop1, drop2, …) from one item and adds the slot to the
    /// tooltip list. The id 100000 entry is skipped before itemIndex moves, so skipped entries
    /// leave no gaps.
    /// </summary>
    void SetGetItemData(Transform trans,CSItem csitem,ref int itemIndex)
    {
        if (csitem.id == 100000) return;
        ResourceSys resoruce_sys = GameRoot.GetGameSystem<ResourceSys>();
        ResItem itemdata = resoruce_sys.GetEntry<ResItemsList>(csitem.id) as ResItem;
        Transform itemTrans = GetTrans(trans, "drop" + (itemIndex++));
        SetActive(itemTrans, true);
        SetSprite(GetTrans(itemTrans, "drop_icon"), itemdata.icon);
        SetLabel(GetTrans(itemTrans, "txt_num"), csitem.num);
        SetItemQulity(GetTrans(itemTrans, "square_quality"), itemdata);            
        InitToolShowItem(itemTrans, itemdata, false, m_scrollView);
        CheckGemIsCanShow(itemTrans, itemdata, true, GetTrans(itemTrans, "drop_icon"));
        m_needToolTipTouchTransList.Add(itemTrans);
    }
    /// <summary>
    /// Fills the drop row of the next run that has one. The cursor skips runs marked 0 in
    /// m_bHaveCustomList and returns once it passes the run count. All six slots are hidden first,
    /// so slots left from a reused row do not show. Example: drops [100000, A, B] put A in drop1
    /// and B in drop2 and leave drop3 to drop6 hidden.
    /// </summary>
    public void itemShow_custom(Transform trans, int key_index, int index)
    {
        if (showCustomResultIndex >= m_curSaoDangTimes || !isNetTest)
        {
            return;
        }
        while (m_bHaveCustomList[showCustomResultIndex] == 0)
        {
            showCustomResultIndex++;
            if (showCustomResultIndex >= m_curSaoDangTimes)
            {
                return; 
            }
        }
        for (int i = 1; i <= 6; i++)
        {
            SetActive(GetTrans(trans, "drop" + i), false);
        }
        List<CSItem> dropItemList = m_saoDangData[showCustomResultIndex].dropItems;
        int itemIndex = 1;
        for (int i = 0; i < dropItemList.Count; i++)
        {
            SetGetItemData(trans, dropItemList[i], ref itemIndex);            
        }
        // The name always ends in "_1", the form PlayAnimation looks up to reveal this row.
        trans.gameObject.name = "saodang_custom_item_" + showCustomResultIndex + "_" + m_bHaveCustomSubList[showCustomResultIndex];
        // Enlarges the title of the same run by twice the special row height, 30 + 30 = 60.
        ResetBGSpriteSize(GetTrans("saodang_title_item" + showCustomResultIndex,true), m_infoScrollViewScale1.y + m_infoScrollViewScale1.y);
        if (multTime > 1)
        {
            SetActive(GetTrans(trans, "seal"), true);
            SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
        }
        else
        {
            SetActive(GetTrans(trans, "seal"), false);
        }
        showCustomResultIndex++; 
    }
    /// <summary>
    /// Fills one hidden monster row per call. The cursor stays on a run until its countdown in
    /// m_bHaveHideSubList reaches 0, then moves on. Runs with no hidden monsters are skipped. Each
    /// row shows up to three items in drop1 to drop3. A list of three or fewer fills its items and
    /// hides the rest; a longer list fills only the first three. Example: two items fill drop1 and
    /// drop2 and hide drop3.
    /// </summary>
    public void itemShow_special(Transform trans, int key_index, int index)
    {
        if (showSpecialResultIndex >= m_curSaoDangTimes || !isNetTest)
        {
            return;
        }
        while (m_bHaveHideList[showSpecialResultIndex] == 0 )
        {
            showSpecialResultIndex++;
            if (showSpecialResultIndex >= m_curSaoDangTimes)
            {
                return;
            }
        }
        if (m_bHaveHideList[showSpecialResultIndex] > 0)
        {
            //暗雷怪特殊处理(3format)
            if (m_bHaveHideList[showSpecialResultIndex] == 2)
            {
                if (m_bHaveHideSubList[showSpecialResultIndex] == 2)
                {
                    ResourceSys resoruce_sys = GameRoot.GetGameSystem<ResourceSys>();
                    List<CSItem> itemList = m_saoDangData[showSpecialResultIndex].hideMonsterItem[m_bHaveHideSubList[showSpecialResultIndex] - 1].items;
                    for (int i = 0; i < 3; i++)
                    {
                        if (itemList.Count <= 3)
                        {
                            if (i < itemList.Count)
                            {
                                ResItem itemdata = resoruce_sys.GetEntry<ResItemsList>(itemList[i].id) as ResItem;
                                SetActive(GetTrans(trans, "drop" + (i + 1)), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"), itemdata.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + (i + 1)), "txt_num"), itemList[i].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + (i + 1)), "square_quality"), itemdata);
                                
                                InitToolShowItem(GetTrans(trans, "drop" + (i + 1)), itemdata, false, m_scrollView);

                                CheckGemIsCanShow(GetTrans(trans, "drop" + (i + 1)), itemdata, true, GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"));
                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (i + 1)));
                            }
                            else
                            {
                                SetActive(GetTrans(trans, "drop" + (i + 1)), false);
                            }
                        }
                        else
                        {
                            ResItem itemdata = resoruce_sys.GetEntry<ResItemsList>(itemList[i].id) as ResItem;
                            SetActive(GetTrans(trans, "drop" + (i + 1)), true);
                            SetSprite(GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"), itemdata.icon);
                            SetLabel(GetTrans(GetTrans(trans, "drop" + (i + 1)), "txt_num"), itemList[i].num);
                            SetItemQulity(GetTrans(GetTrans(trans, "drop" + (i + 1)), "square_quality"), itemdata);
                            
                            InitToolShowItem(GetTrans(trans, "drop" + (i + 1)), itemdata, false, m_scrollView);
                            CheckGemIsCanShow(GetTrans(trans, "drop" + (i + 1)), itemdata, true, GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"));
                            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (i + 1)));
                        }
                    }
                }
                else if (m_bHaveHideSubList[showSpecialResultIndex] == 1)
                {
                    ResourceSys resoruce_sys = GameRoot.GetGameSystem<ResourceSys>();
                    List<CSItem> itemList = m_saoDangData[showSpecialResultIndex].hideMonsterItem[m_bHaveHideSubList[showSpecialResultIndex] - 1].items;
                    for (int i = 0; i < 3; i++)
                    {
                        if (itemList.Count <= 3)
                        {
                            if (i < itemList.Count)
                            {
                                ResItem itemdata = resoruce_sys.GetEntry<ResItemsList>(itemList[i].id) as ResItem;
                                SetActive(GetTrans(trans, "drop" + (i + 1)), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"), itemdata.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + (i + 1)), "txt_num"), itemList[i].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + (i + 1)), "square_quality"), itemdata);
                                
                                InitToolShowItem(GetTrans(trans, "drop" + (i + 1)), itemdata, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + (i + 1)), itemdata, true, GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"));
                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (i + 1)));
                            }
                            else
                            {
                                SetActive(GetTrans(trans, "drop" + (i + 1)), false);
                            }
                        }
                        else
                        {
                            ResItem itemdata = resoruce_sys.GetEntry<ResItemsList>(itemList[i].id) as ResItem;
                            SetActive(GetTrans(trans, "drop" + (i + 1)), true);
                            SetSprite(GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"), itemdata.icon);
                            SetLabel(GetTrans(GetTrans(trans, "drop" + (i + 1)), "txt_num"), itemList[i].num);
                            SetItemQulity(GetTrans(GetTrans(trans, "drop" + (i + 1)), "square_quality"), itemdata);
                            
                            InitToolShowItem(GetTrans(trans, "drop" + (i + 1)), itemdata, false, m_scrollView);
                            CheckGemIsCanShow(GetTrans(trans, "drop" + (i + 1)), itemdata, true, GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"));
                            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (i + 1)));
                        }
                    }
                }           
            }
            else if (m_bHaveHideList[showSpecialResultIndex] == 1)//一个暗雷怪
            {
                if (m_bHaveHideSubList[showSpecialResultIndex] == 1)
                {
                    ResourceSys resoruce_sys = GameRoot.GetGameSystem<ResourceSys>();
                    List<CSItem> itemList = m_saoDangData[showSpecialResultIndex].hideMonsterItem[m_bHaveHideSubList[showSpecialResultIndex] - 1].items;
                    for (int i = 0; i < 3; i++)
                    {
                        if (itemList.Count <= 3)
                        {
                            if (i < itemList.Count)
                            {
                                ResItem itemdata = resoruce_sys.GetEntry<ResItemsList>(itemList[i].id) as ResItem;
                                SetActive(GetTrans(trans, "drop" + (i + 1)), true);
                                SetSprite(GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"), itemdata.icon);
                                SetLabel(GetTrans(GetTrans(trans, "drop" + (i + 1)), "txt_num"), itemList[i].num);
                                SetItemQulity(GetTrans(GetTrans(trans, "drop" + (i + 1)), "square_quality"), itemdata);
                                
                                InitToolShowItem(GetTrans(trans, "drop" + (i + 1)), itemdata, false, m_scrollView);
                                CheckGemIsCanShow(GetTrans(trans, "drop" + (i + 1)), itemdata, true, GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"));
                                m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (i + 1)));
                                
                            }
                            else
                            {
                                SetActive(GetTrans(trans, "drop" + (i + 1)), false);
                            }
                        }
                        else
                        {
                            ResItem itemdata = resoruce_sys.GetEntry<ResItemsList>(itemList[i].id) as ResItem;
                            SetActive(GetTrans(trans, "drop" + (i + 1)), true);
                            SetSprite(GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"), itemdata.icon);
                            SetLabel(GetTrans(GetTrans(trans, "drop" + (i + 1)), "txt_num"), itemList[i].num);
                            SetItemQulity(GetTrans(GetTrans(trans, "drop" + (i + 1)), "square_quality"), itemdata);
                            
                            InitToolShowItem(GetTrans(trans, "drop" + (i + 1)), itemdata, false, m_scrollView);
                            CheckGemIsCanShow(GetTrans(trans, "drop" + (i + 1)), itemdata, true, GetTrans(GetTrans(trans, "drop" + (i + 1)), "icon_drop"));
                            m_needToolTipTouchTransList.Add(GetTrans(trans, "drop" + (i + 1)));
                        }
                    }
                }
            }
            // The decrement happens before naming, so with two entries the rows are named "_1" and
            // then "_0". Each row also adds 30 to its run's title background.
            m_bHaveHideSubList[showSpecialResultIndex] -= 1;
            trans.gameObject.name = "saodang_special_item_" + showSpecialResultIndex + "_" + m_bHaveHideSubList[showSpecialResultIndex];
            ResetBGSpriteSize(GetTrans("saodang_title_item" + showSpecialResultIndex, true), this.m_infoScrollViewScale2.y);
        }
        if (multTime > 1)
        {
            SetActive(GetTrans(trans, "seal"), true);
            SetLabel(GetTrans(GetTrans(trans, "seal"), "label"), "x" + multTime);
        }
        else
        {
            SetActive(GetTrans(trans, "seal"), false);
        }
        // Only an exhausted countdown advances the cursor; otherwise the next call stays on the
        // same run for its next hidden monster row.
        if (m_bHaveHideSubList[showSpecialResultIndex]==0)
        {
            showSpecialResultIndex++;   
        }
        
    }
    /// <summary>
    /// Close and background clicks during the reveal do not close the window. They only set the
    /// fast-forward flag, and the coroutine reads it on its next step. Otherwise the success effect
    /// is hidden, a refresh of the ticket display is queued and the window closes.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string btnName = gb.name;
        if (btnName == "btn_close" || btnName == "btn_bg")
        {
            if (m_isInSaoDang)
            {
                if (m_isNeedPlayNow == false)
                {
                    m_isNeedPlayNow = true;
                }
                return;
            }
            else
            {
                SetActive(GetTrans("fx_saodang_chenggong"), false);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshSaoDangTicketShow);
                InitWindow(false);
            }
            return;
        }
        
        if(btnName == "btn_return")
        {
            HandleReturnProcess();
            return;
        }

        if (btnName == "btn_retry")
        {
            HandleRetryProcess();
            return;
        }
    }

    /// <summary>
    /// Closes and destroys this window, removes it from the window manager, hides the level and
    /// stage windows, and sends BackToEquipDescribute at once rather than queuing it.
    /// </summary>
    void HandleReturnProcess()
    {
        InitWindow(false);
        TortaDorWindowMgr.Instance.RemoveWindow(TortaDorWindowEnum.fuben_saodang_ui_window);
        Destroy(this.transform.gameObject);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_level_ui_window, false, 0, "");
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, false, 0, "");
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_BackToEquipDescribute);
       
    }

    /// <summary>
    /// Checks whether another sweep of the same number of runs may be sent. Unless the selected
    /// type is 1, the remaining count from GetShuraHasTime must cover the runs, or error text 1410
    /// is shown. If the count of item 100080 is below the runs, the notice window opens when
    /// CFuBenSys asks for it, else the request is sent. Otherwise stamina must reach consume × runs
    /// (for example 6 × 10 = 60), or the resource guide opens.
    /// </summary>
    void HandleRetryProcess()
    {
        m_isNeedPlayNow = false;
        int Num = PackSys.CreateInstance().GetItemByID(100080).num;
        int times = m_curSaoDangTimes;
        if (CFuBenSys.Instance.getSelectedFBType() != 1)//如果选择的不是副本
        {
            if (CFuBenSys.Instance.GetShuraHasTime() < times)
            {
                HandleErrorWindow.m_yesTextID = 51;
                HandleErrorWindow.m_contentID = 1410;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
                return;
            }
        }

        if (Num < times)
        {
            if (GameRoot.GetGameSystem<CFuBenSys>().getNeedSaoDangTicketWindow())
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_tips_ui_window,true);
            }
            else
            {
                sendSaoDangReq();
            }
        }
        else
        {

            if (PhysicalPower.CreateInstance().getPhysical() < GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_consume * times)
            {
                ShowResGuideWindow(100010);
            }
            else
            {
                sendSaoDangReq();
            }
        }
    }
    /// <summary>
    /// Opens the diamond purchase window in its "cannot buy" mode once getbyTime has reached
    /// getMaxByTime, and in its "can buy" mode otherwise.
    /// </summary>
    void HandleAddWood(object param1 = null, object param2 = null)
    {
        if (PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime())
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CantBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
        }
        else
        {
            BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CanBuy, 0, null, EnumUISounds.UI_Physical_Buy_1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true);
        }
    }

    /// <summary>
    /// Builds the sweep request from CFuBenSys's current run count and level id. Runs not covered
    /// by item 100080 are sent as diamondTimes: 10 runs with 4 items give 6, and 3 runs with 5
    /// items give 0.
    /// </summary>
    void sendSaoDangReq()
    {
        tortador.CSPackageBody req = new tortador.CSPackageBody();
        tortador.CSPworldSweepReq WorldSaoDangReq = new tortador.CSPworldSweepReq();

        int times = GameRoot.GetGameSystem<CFuBenSys>().getCurSaoDangTimes();

        int Num = PackSys.CreateInstance().GetItemByID(100080).num;

        WorldSaoDangReq.mapID = GameRoot.GetGameSystem<CFuBenSys>().getCurFightLevelId();
        WorldSaoDangReq.sweepTimes = times;
        if (times > Num)
        {
            WorldSaoDangReq.diamondTimes = times - Num;
        }
        else
        {
            WorldSaoDangReq.diamondTimes = 0;
        }

        req.pworldSweepReq = WorldSaoDangReq;
        // On the response, the new drops and reward multiplier are stored in CFuBenSys first,
        // because InitWindowDetail reads them back from there. Type 2 also has its remaining count
        // reduced by the runs. The window is rebuilt only if it is still open.
        SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_SWEEP, req, delegate(tortador.SCPackage msg)
        {
            GameRoot.GetGameSystem<CFuBenSys>().saveSaoDangData(msg.body.pworldSweepRsp.items, msg.body.pworldSweepRsp.rewardTimes);
            if (GameRoot.GetGameSystem<CFuBenSys>().getSelectedFBType() == 2)
            {
                GameRoot.GetGameSystem<CFuBenSys>().subSDRemainTime(times);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshShuraFuBenHasTimes);
            }
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CardEquipChange);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshSaoDangTicketShow);

            if (m_open)
            {
                SetActive(GetTrans("fx_saodang_chenggong"), false);

                InitWindowDetail();
            }
        }, null, true, false, true);
    }

    /// <summary>
    /// Runs when the reveal ends. It shows the success effect and, if CFuBenSys flagged a level-up,
    /// pushes the level-up popup once and clears the flag. Retry is always shown. With no wanted
    /// item, or when the wanted item count has reached its target, the return button is shown and
    /// retry moves to x = 100. Otherwise return is hidden and retry is centred at x = 0. All three
    /// branches for a reached target use text 400100.
    /// </summary>
    void HandleBtnShow()
    {
        SetActive(GetTrans("fx_saodang_chenggong"), true);
        if (GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp == true)
        {
            SoundManager.instance.PlaySounds(EnumUISounds.ES_SkillUp);
            PopupWindowManager.getinstance().Unlock();
            PopupItem NewItem = new PopupItem();
            NewItem.m_WindowEnum = TortaDorWindowEnum.tip_lvlup_ui_window;
            PopupWindowManager.getinstance().PushWindow(NewItem);
            GameRoot.GetGameSystem<CFuBenSys>().m_NeedShowLevelUp = false;
        }

        Transform backTrans = GetTrans("btn_return");
        Transform retryTrans = GetTrans("btn_retry");
        SetActive(retryTrans, true);

        if (m_wantItemID == 0)
        {
            SetActive(backTrans, true);
            retryTrans.localPosition = new Vector3(100.0f, retryTrans.localPosition.y, retryTrans.localPosition.z);
            SetLabel(GetTrans(backTrans, "txt_btn_title"), TextData.GetText(400099));
        }
        else
        {
            if (PackSys.CreateInstance().GetItemByID(m_wantItemID).num >= m_itemTargetNum)
            {
                SetActive(backTrans, true);
                retryTrans.localPosition = new Vector3(100, retryTrans.localPosition.y, retryTrans.localPosition.z);
                if (GameObject.Find("CardSys_ui_window") != null && GameObject.Find("CardSys_ui_window").activeSelf == true)
                {
                    SetLabel(GetTrans(backTrans, "txt_btn_title"), TextData.GetText(400100));
                }
                else if (GameObject.Find("StrongWeapon_ui_window") != null && GameObject.Find("StrongWeapon_ui_window").activeSelf == true)
                {
                    SetLabel(GetTrans(backTrans, "txt_btn_title"), TextData.GetText(400100));
                }
                else
                {
                    SetLabel(GetTrans(backTrans, "txt_btn_title"), TextData.GetText(400100));
                }
            }
            else
            {
                SetActive(backTrans, false);
                retryTrans.localPosition = new Vector3(0, retryTrans.localPosition.y, retryTrans.localPosition.z);
            }
        }
    }

    private int m_itemTargetNum;
    private int m_wantItemID;

    /// <summary>
    /// Rebuilds the whole result view from CFuBenSys. It stops any running reveal, resets the
    /// cursors and per-run lists, plans the rows and has the scroll view build them. A single run
    /// then gets its colliders, sound and buttons at once; more runs start the animated reveal. The
    /// scroll view is created once and reused on later rebuilds.
    /// </summary>
    void InitWindowDetail()
    {
        StopAllCoroutines();
        m_lastDragcameraPos = Vector3.zero;
        m_scrollHeight = 0f;
        m_isNeedPlayNow = false;
        m_totalMoveDis = 0f;
        m_itemTargetNum = GameRoot.GetGameSystem<CFuBenSys>().getWantItemNum();
        m_wantItemID = GameRoot.GetGameSystem<CFuBenSys>().getWantItemID();
        Item item = PackSys.CreateInstance().GetItem(m_wantItemID);
        SetActive(GetTrans("fx_saodang_chenggong"), false);
        SetActive(GetTrans("btn_return"), false);
        SetActive(GetTrans("btn_retry"), false);
        string colorText;
        // The owned count is wrapped in red when it is below the target and green otherwise, using
        // the colour tags of the label markup. The "huode" line is only filled when CFuBenSys asks
        // for the notice and a target above 0 is set.
        if (item.m_own < m_itemTargetNum)
        {
            colorText = "[f51414]" + item.m_own;
        }
        else
        {
            colorText = "[19d42b]" + item.m_own;
        }
        if (CFuBenSys.Instance.m_wantNotice && m_itemTargetNum > 0)
        {
            if (item.m_resItem != null)
                SetLabel(GetTrans("huode"), "[48b4f2]" + TextData.GetText(400630) + item.m_resItem.name + " " + colorText +"[48b4f2]/"+ m_itemTargetNum);
        }
        else
        {
            SetLabel(GetTrans("huode"), "");
        }
        if (isNetTest)
        {
            m_saoDangData = GameRoot.GetGameSystem<CFuBenSys>().getSaoDangData();
        }
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical, null, false);
        }
        m_curSaoDangTimes = GameRoot.GetGameSystem<CFuBenSys>().getCurSaoDangTimes();
        m_getList.Clear();
        showTitleResultIndex = 0;
        showCustomResultIndex = 0;
        showSpecialResultIndex = 0;
        m_bHaveCustomList.Clear();
        m_bHaveCustomSubList.Clear();
        m_bHaveHideList.Clear();
        m_bHaveHideSubList.Clear();
        m_needToolTipTouchTransList.Clear();
        m_bShowLineList.Clear();
        m_isRetreat = false;
        m_isAnimationOver = false;
        m_totalMoveDis = 0f;
        // Row plan per run: a title, a drop row if any drop is not id 100000, and a special entry
        // whose count is the number of hidden monster entries. Example: two runs, where the first
        // has items and one hidden monster and the second only gold, give (0,1), (1,1), (2,1),
        // (0,1), plus the closing (0,1).
        for (int i = 0; i < m_curSaoDangTimes; i++)//result+custom+special
        {
            m_getList.Add(new CScrollGet(0, 1));
            if (m_saoDangData == null || m_saoDangData.Count <= i) //当局部刷新的时候会意外为空或者更改数量
            {
                break;
            }
            // customCount is the number of drops other than id 100000. Three drops with one such
            // entry give 2, which creates a drop row.
            int customCount = m_saoDangData[i].dropItems.Count;
            for (int j = 0; j < m_saoDangData[i].dropItems.Count; j++)
            {
                if (m_saoDangData[i].dropItems == null || m_saoDangData[i].dropItems.Count <= j) //当局部刷新的时候会意外为空或者更改数量
                {
                    break;
                }
                if (m_saoDangData[i].dropItems[j].id == 100000)
                {
                    customCount--;
                }
            }
            if (customCount > 0)
            {
                m_getList.Add(new CScrollGet(1, 1));
                m_bHaveCustomList.Add(1);
                m_bHaveCustomSubList.Add(1);
            }
            else
            {
                m_bHaveCustomList.Add(0);
                m_bHaveCustomSubList.Add(0);
            }
            if (customCount > 0 || m_saoDangData[i].hideMonsterItem.Count > 0)
            {
                m_bShowLineList.Add(true);
            }
            else
            {
                m_bShowLineList.Add(false);
            }
            if (m_saoDangData[i].hideMonsterItem.Count > 0)
            {
                m_getList.Add(new CScrollGet(2, m_saoDangData[i].hideMonsterItem.Count));
                m_bHaveHideList.Add(m_saoDangData[i].hideMonsterItem.Count);
                m_bHaveHideSubList.Add(m_saoDangData[i].hideMonsterItem.Count);
            }
            else
            {
                m_bHaveHideList.Add(0);
                m_bHaveHideSubList.Add(0);
            }
        }

        multTime = GameRoot.GetGameSystem<CFuBenSys>().GetSaoDangRewardTimes();
        if (multTime > 1)
        {
            Transform multiple = GetTrans("mulitple");
            SetActive(multiple, true);
            SetLabel(GetTrans(multiple, "bg2"), TextData.GetText(2000121, new string[] { multTime.ToString() }));
        }
        else
        {
            SetActive(GetTrans("mulitple"), false);
        }
		// The extra title entry at cursor m_curSaoDangTimes becomes the closing row in
		// itemShow_result and the final step of the reveal.
		m_getList.Add(new CScrollGet(0, 1));//这个是为了计算最后一行的

        m_draggableCamera = m_scrollView.getDraggableCamera();
        m_scrollView.m_needClearName = true;
        // Building the rows calls the itemShow callbacks, which fill m_needToolTipTouchTransList
        // and the row names used further down.
        Dictionary<int, List<Transform>> resultDic = m_scrollView.GetScrollView(m_getList, true);
        // SetDepth is deferred by two frames, and the null check keeps the callback harmless if
        // the scroll view is gone by then.
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
        {
            if (m_scrollView != null)
            {
                m_scrollView.SetDepth();
            }
        }, 2);
        if (m_curSaoDangTimes > 1)
        {
            StartCoroutine("ScrollActionShow");
        }
        else
        {
            for (int j = 0; j < m_needToolTipTouchTransList.Count; j++)
            {
                if (m_needToolTipTouchTransList[j] != null)
                {
                    if (m_needToolTipTouchTransList[j].GetComponent<BoxCollider>()!=null)
                    {
                        m_needToolTipTouchTransList[j].GetComponent<BoxCollider>().enabled = true;
                    }
                }
            }
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1);
            HandleBtnShow();
        }

        // Every built row whose name contains "saodang_custom" is moved up 20 units, closing the
        // gap below its title.
        foreach (var child in resultDic)
        {
            for (int i = 0; i < child.Value.Count; i++)
            {
                Transform thisTrans = child.Value[i];
                if (thisTrans.name.Contains("saodang_custom"))
                {
                    Vector3 returnPos = thisTrans.transform.localPosition;
                    returnPos.y += 20f;
                    thisTrans.transform.localPosition = returnPos;
                }
            }
        }
    }

    void DelayClearEffect()
    {
        SetActive(GetTrans("fx_saodang_chenggong"), false);
    }

    /// <summary>
    /// Animated reveal for more than one run. It marks the sweep as in progress here and in
    /// CFuBenSys, hides every row and turns off their colliders and the drag camera's, then waits
    /// 0.5 s. It reveals each run 0.75 s apart, or with no wait once fast-forward is set. Runs from
    /// index 3 onward also pan the camera. The closing row always pans; after 0.2 s the buttons
    /// appear and the colliders come back.
    /// </summary>
    IEnumerator ScrollActionShow()
    {
        m_isInSaoDang = true;
        CFuBenSys.Instance.SetSaoDangFlag(true);
        SetActive(GetTrans("fx_saodang_chenggong"), false);
        Transform totalTrans = GetTrans(GetTrans("scroll_view_root"), "scroll_view_root");
        for (int i = 0; i < totalTrans.childCount; i++)
        {
            Transform subTrans = totalTrans.GetChild(i);
            SetActive(subTrans, false);
            SetTransBoxColliderState(subTrans, false);
        }
        SetTransBoxColliderState(GetTrans("DraggableCamera"), false);
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < m_curSaoDangTimes; i++)
        {
            PlayAnimation(i,i>2);
            if (m_isNeedPlayNow == false)
            {
                yield return new WaitForSeconds(0.75f);
            }
        }
        PlayAnimation(m_curSaoDangTimes, true);
        yield return new WaitForSeconds(0.2f);
        HandleBtnShow();
        for (int i = 0; i < totalTrans.childCount; i++)
        {
            Transform subTrans = totalTrans.GetChild(i);
            SetTransBoxColliderState(subTrans, true);
        }
        for (int i = 0; i < m_needToolTipTouchTransList.Count; i++)
        {
            Transform tempTrans = m_needToolTipTouchTransList[i];
            SetTransBoxColliderState(tempTrans, true);
        }
        SetTransBoxColliderState(GetTrans("DraggableCamera"), true);
        m_isInSaoDang = false;
        CFuBenSys.Instance.SetSaoDangFlag(false);
        yield break;
    }

    /// <summary>
    /// Reveals the title of a run and its drop row, then pans the drag camera up the list if isMove
    /// is set. A run with a drop row pans 70 + 70 = 140. Without one it pans (70 - 30 - 20) + 70 =
    /// 90. The closing row hides its content and pans 70 + 3 + 70 = 143. Under fast-forward the
    /// distances are added to m_totalMoveDis and applied in one 0.1 s tween when the closing row is
    /// reached.
    /// </summary>
    public void PlayAnimation(int index, bool isMove)
    {
        SetActive(GetTrans("saodang_title_item" + index), true);
        float addMoveLength = 0f;
        if (index < m_curSaoDangTimes)
        {
            if (m_bHaveCustomList[index] > 0)
            {
                // The name matches the "_1" suffix itemShow_custom gives every drop row.
                SetActive(GetTrans("saodang_custom_item_" + index + "_" + 1, true), (m_bHaveCustomList[index] > 0));
            }
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Wear_Equipment_1);
            if (isMove)
            {
                if (m_bHaveCustomList[index] > 0)
                {
                    addMoveLength = m_infoScrollViewScale.y;
                }
                else
                {
                    addMoveLength = m_infoScrollViewScale.y - m_infoScrollViewScale1.y - 20f;
                }
            }
        }
        else
        {
            SetActive(GetTrans(GetTrans("saodang_title_item" + index, true), "root"), false);
            addMoveLength += m_infoScrollViewScale.y + 3.0f;
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Task_Complete_1);
        }
        if (isMove == false)
        {
            return;
        }

        addMoveLength += m_infoScrollViewScale.y;

        if (m_isNeedPlayNow == false)
        {
            Vector3 targetPosition = m_draggableCamera.transform.localPosition - new Vector3(0f, addMoveLength, 0f);
            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.300f, targetPosition);
        }
        else
        {
            m_totalMoveDis += addMoveLength;
            if (index >= m_curSaoDangTimes)
            {
                Vector3 targetPosition = m_draggableCamera.transform.localPosition - new Vector3(0f, m_totalMoveDis, 0f);
                TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.100f, targetPosition);
            }
        }
    }
    /// <summary>
    /// Records the current drag camera position and marks the animation as finished.
    /// </summary>
    void DelayAction()
    {
        m_lastDragcameraPos = m_draggableCamera.transform.localPosition;
        m_isAnimationOver = true;
    }

    /// <summary>
    /// Turns the BoxCollider on the given transform on or off, and does nothing if the transform is
    /// null or has no BoxCollider.
    /// </summary>
    void SetTransBoxColliderState(Transform trans, bool enable)
    {
        if (trans != null)
        {
            BoxCollider tempCollider = trans.GetComponent<BoxCollider>();
            if (tempCollider != null)
            {
                tempCollider.enabled = enable;
            }
        }
    }
}
