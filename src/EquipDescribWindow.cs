/*
 * Shows an item's details on a left panel and, on a sliding right panel, either the item's compose
 * recipe or the dungeon levels that drop it. From there the player can drill down through
 * materials, compose, equip onto a card, or jump to a level. Callers set the static item, card,
 * mode and count through InitWindowByEquip or InitWindowItemForLua before the window opens;
 * InitWindow then runs InitWindowDetail, which fills the left panel through InitEquipWindow. The
 * static m_pathItemLs and m_pathRoot form a breadcrumb stack of the root item and each material
 * clicked into, and InitCombainDetail redraws the right panel for the top entry. A horizontal
 * scroll row of breadcrumb icons is built by a coroutine once the right panel's slide tween has
 * finished, and compose and wear requests refresh the panels from their server success callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using zenrelin;
using tortador;


public class EquipDescribWindow : WindowRoot
{
    #region 变量
    /// <summary>
    /// Level IDs that drop the current breadcrumb item, filled by InitPathRoot; the path click
    /// handler and GetCanFightTrans map clicked slots back into this list.
    /// </summary>
    private List<int> m_copyIDLs = new List<int>();
    /// <summary>
    /// Card to equip onto; static like the other window inputs, so it persists between openings
    /// until a caller or InitWindowDetail replaces it.
    /// </summary>
    private static CCardSys.CCard m_card = null;
    private Transform combainRoot;
    private Transform rightTrans;
    private Transform newTrans;
    private Transform new2Trans;
    private Transform AttrItem;
    private Transform DescribeLabel;
    /// <summary>
    /// m_tweenPos slides the equipment detail root and m_rightPos slides the combine root; the
    /// breadcrumb coroutine waits on m_rightPos before laying out cells.
    /// </summary>
    private TweenPosition m_tweenPos;
    private TweenAlpha m_tweenAlpha;
    private TweenPosition m_rightPos;
    /// <summary>
    /// True while the right panel is retracted, so the next InitCombainRoot slides it in; cleared
    /// after the slide plays and set again whenever the window closes or the panel is reversed.
    /// </summary>
    private bool m_needPlayForward = true;
    /// <summary>
    /// Set once the slide-in has played, so a later InitWindowDetail rewinds both tweens to their
    /// start before they can play forward again.
    /// </summary>
    private bool m_needResetTween = false;
    private static ResItem m_item = null;
    /// <summary>
    /// How many of the target item the caller needs; the path click handler multiplies the recipe's
    /// debris cost by it when saving the wanted count.
    /// </summary>
    private static int m_ifNeedCount = 1;
    private TortaDorScollView m_itemTraceScrollView;
    private GameObject m_itemTraceGO;
    private const string m_itemTraceName = "itemTrace";
    private List<CScrollConstruct> m_itemTraceCS = new List<CScrollConstruct>();
    /// <summary>
    /// Static window mode; InitCombainLabel and CombainSuc can rewrite it after ownership or level
    /// changes, so it drives both the button label and what HandleClickEquipBtn does.
    /// </summary>
    private static EquipType m_windowType = EquipType.Weared;
    /// <summary>
    /// Set when the player clicks a drop level; InitWindowDetail reads it to choose whether to
    /// rebuild the right panel from the existing breadcrumb.
    /// </summary>
    private static bool m_needRecovery = false;
    private static bool m_isTaskShow = false;
    /// <summary>
    /// When true, the path click saves the recipe's cost for the farmed debris times m_ifNeedCount
    /// as the wanted count.
    /// </summary>
    private static bool m_isNeedGetTargetNum = false;
    private static bool m_isJustShowTargetNum = false;        //仅用来显示碎片是否充足，不用来计算碎片显示
    /// <summary>
    /// Cell size for the breadcrumb row; the 90-unit camera shift applied to rows longer than four
    /// cells matches this width.
    /// </summary>
    private Vector2 m_itemTraceScale = new Vector2(90, 90);
    /// <summary>
    /// 1-based index of the current item in m_pathItemLs; every handler that changes it also
    /// resizes the list so the two stay equal.
    /// </summary>
    private static int m_pathRoot = 1;
    /// <summary>
    /// Breadcrumb stack: the root item first, then each material the player clicked into. It is
    /// static, so it survives the window closing while the player visits a dungeon level.
    /// </summary>
    private static List<ResItem> m_pathItemLs = new List<ResItem>();
    /// <summary>
    /// Cells returned by the scroll view for the breadcrumb row, named "item1", "item2" and so on
    /// in order.
    /// </summary>
    private List<Transform> m_itemTracTransList = new List<Transform>();
    /// <summary>
    /// Snapshot of the breadcrumb length taken by InitFirstRow; the coroutine requests that many
    /// cells.
    /// </summary>
    int totalCount;
    #endregion

    #region 公共接口
    /// <summary>
    /// Returning to the main city discards any pending recovery and re-arms the slide-in. Opening
    /// hides the right panel until InitWindowDetail sets its visibility again. Closing hides the
    /// breadcrumb cells and removes the guide's special parameter "1".
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        if (TortaDorWindowMgr.Instance.m_returnToMainCity)
        {
            m_needRecovery = false;
            m_needPlayForward = true;
        }
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            SetActive(rightTrans, false);
            InitWindowDetail();
        }
        else
        {
            ShowTraceItem(false);


            NewPlayerGuideSys.Instance.RemoveSpecialParam("1");
        }
    }

    /// <summary>
    /// Releases the scroll view, the cached cell prefab and the drop tip instance that SetTipData
    /// created, found by its "drop_tip" name under drop_tip_root.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();

        if (null != m_itemTraceScrollView)
        {
            m_itemTraceScrollView.ClearAndDestoryFromMemory();
        }

        m_itemTraceGO = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_itemTraceName, null);

        Transform dropTipTrans = GetTrans(GetTrans("drop_tip_root"), "drop_tip");
        ResourceMgr.RemoveObjectInstance(RessType.RT_FightUIItem, "drop_tip", dropTipTrans != null ? dropTipTrans.gameObject : null);
    }

    public override void ClearTempData()
    {
        base.ClearTempData();
        
    }

    /// <summary>
    /// 改变数据
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="item">Item.</param>
    public static void InitWindowByEquip(EquipType type, ResItem item, CCardSys.CCard card = null, int count = 1, bool isTaskShow = false)
    {
        // Only stores inputs; nothing is drawn until the window opens and InitWindowDetail reads
        // them. Unlike InitWindowItemForLua, this also sets m_isTaskShow.
        m_windowType = type;
        m_item = item;
		m_card = card;
        m_ifNeedCount = count;

        m_isTaskShow = isTaskShow;
    }

    /// <summary>
    /// Lua界面使用这个接口打开装备合成界面
    /// </summary>
    /// <param name="type"></param>
    /// <param name="item">若因为没有该碎片而需要从副本开始定位，这里应该表示装备碎片</param>
    public static void InitWindowItemForLua(EquipType type, int itemID, int count)
    {
        m_windowType = type;
        // The "as" cast gives null when the entry is not a ResItem, and InitEquipWindow then
        // returns without drawing. m_isTaskShow keeps whatever value it last had.
        m_item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(itemID) as ResItem;
        m_card = null;
        m_ifNeedCount = count;
    }

    public static void SetIsNeedGetTargetNum(bool b)
    {
        // Static flag read by the path click handler; it stays set across later openings until a
        // caller clears it.
        m_isNeedGetTargetNum = b;
    }

    public static void SetIsJustShowTargetNum(bool b)
    {
        m_isJustShowTargetNum = b;
    }

    #endregion

    /// <summary>
    /// Caches transforms and tweens, subscribes two event handlers and loads the breadcrumb cell
    /// prefab that the scroll view clones.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        combainRoot = GetTrans("combainRoot");
        m_tweenPos = GetTrans("equipDetailRoot").GetComponent<TweenPosition>();
        m_tweenAlpha = combainRoot.GetComponent<TweenAlpha>();
        m_rightPos = combainRoot.GetComponent<TweenPosition>();
        rightTrans = GetTrans("right");
        // Raised after a successful compose. While the window is open, it refreshes the button
        // label, redraws the right panel without resetting the breadcrumb, and updates the owned
        // count. Thirty frames later it re-shows the breadcrumb cells that InitCombainRoot hid.
        EventSys.Instance.AddHander(EEventType.UpdateEquipDetailWindow, delegate(EEventType eventID, object p1, object p2) 
        {
            if (m_open)
            {
                InitCombainLabel();
                InitCombainRoot(true);
                SetEquipLabelNum();

                TimerSys.Instance.AddFrameEvtByLeftFrame(delegate() {

                    ShowTraceItem(true);
                    
                }, 30);
            }
        });

        // Steps back one breadcrumb level, but only when a GameObject with the window's name is
        // found and is active.
        EventSys.Instance.AddHander(EEventType.UI_Msg_BackToEquipDescribute, delegate(EEventType eventID, object p1, object p2)
        {
            if (GameObject.Find("EquipDescrib_ui_window") && GameObject.Find("EquipDescrib_ui_window").activeSelf)
            {
                HandleBackBtn();
            }
        });
        // Cell template for the breadcrumb row, released again by ClearMemory.
        m_itemTraceGO = ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemTraceName) as GameObject;

        SetActive(GetTrans("firstrow"), false);
        this.newTrans = GetTrans("new");
        this.new2Trans = GetTrans("new_2");
        AttrItem = GetTrans("AttrItem");
        DescribeLabel = GetTrans("DescribeLabel");
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        if (null == gb)
            return;
        string name = gb.name;
        // Names are normalized before the switch. A name containing "path" (drop-level slots
        // "0_path" to "2_path"), "equipItem" (material slots renamed by InitCombainItem) or
        // lowercase "item" (breadcrumb cells "item1"...) collapses to that key. Checks stop at the
        // first match, so the order matters.
        if (name.Contains("path"))
            name = "path";
        else if (name.Contains("equipItem"))
            name = "equipItem";
        else if (name.Contains("item"))
        {
            name = "item";
        }
        switch (name)
        {
            case "closebtn":
            case "bgBtn":
                InitWindow(false);
                m_needRecovery = false;
                m_needPlayForward = true;
                break;
            case "Btn":
                HandleClickEquipBtn();
                break;
            case "path":
                {
                    // Marks the breadcrumb for restoring when the window is shown again.
                    m_needRecovery = true;
                    int copyIndex = 0;
                    string[] ss = gb.name.Split(new char[] { '_' });
                    if (ss != null && ss.Length > 0)
                    {
                        // The row's name prefix before the first '_' is the slot index ("0_path"
                        // gives 0); slots count only the levels of m_copyIDLs that have data, as
                        // in InitPathRoot, and a non-numeric prefix throws.
                        copyIndex = CFuBenSys.Instance.GetPathLevelIndex(m_copyIDLs, int.Parse(ss[0]));
                    }
                    if(m_copyIDLs != null && m_copyIDLs.Count > copyIndex)
                    {
                        // Only levels the player can currently fight lead anywhere; the top of the
                        // breadcrumb is the debris being farmed.
                        if(m_pathItemLs != null && m_pathItemLs.Count > (m_pathRoot - 1) && CFuBenSys.Instance.checkLevelCanFightByLevelId(m_copyIDLs[copyIndex]))
                        {
                            //保存玩家计划要刷的装备碎片ID
                            int debrisID = m_pathItemLs[m_pathRoot-1].ID;
                            GameRoot.GetGameSystem<CFuBenSys>().saveWantItemID(debrisID);
                            GameRoot.GetGameSystem<CFuBenSys>().setWantItemChapter(m_copyIDLs[copyIndex]);
                            PackSys.CreateInstance().GetItem(debrisID);
                            // With m_isJustShowTargetNum, the saved count is m_ifNeedCount itself.
                            // Otherwise a count is saved only when m_isNeedGetTargetNum is set and
                            // a recipe is found: that recipe's cost for this debris times
                            // m_ifNeedCount, so a cost of 10 and a need of 2 saves 20. If the
                            // debris appears twice in the cost list, the last entry wins.
                            if(m_isJustShowTargetNum)
                            {
                                GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(m_ifNeedCount);
                            }
                            else
                            {
                                Compose resItem = CombainWindow.GetComposeByDebrisID(m_pathItemLs[m_pathRoot - 1].ID);
                                if (resItem != null && m_isNeedGetTargetNum)
                                {
                                    int costNum = 0;
                                    for (int i = 0; i < resItem.cost.Count; i++)
                                    {
                                        if (resItem.cost[i].id == debrisID)
                                        {
                                            costNum = resItem.cost[i].num;
                                        }
                                    }
                                    GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(costNum * m_ifNeedCount);
                                }
                            }
                            CFuBenSys.Instance.m_wantNotice = true;
                            // Opens the dungeon window focused on the clicked level ID.
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, m_copyIDLs[copyIndex]);
                        }
                    }
                }
                break;
            case "equipItem":
                HandleEquipItem(gb.transform);
                break;
            case "item":
                HandleClickFristRowItem(gb.transform);
                break;
            case "backBtn":
                HandleBackBtn();
                break;
            case "combainBtn":
                HandleCombainBtn();
                break;
        }
    }

    /// <summary>
    /// Rebuilds the left panel from the static inputs and sets the right panel's initial state. The
    /// breadcrumb scroll view is emptied at the end and refilled only when InitCombainDetail next
    /// runs.
    /// </summary>
    private void InitWindowDetail()
    {
        m_needRecovery = false;
        SetActive(GetTrans("nothing_label"), false);
        SetActive(GetTrans("left"), true);
		SetActive(rightTrans, true);
		if (m_windowType == EquipType.Canweared)
		{
			// In Canweared mode the card comes from the temp-data pool's selected-card entry,
			// replacing any card passed in by the caller.
			m_card = (CCardSys.CCard)UITempDataPool.GetData ( EnumUITempData.ETD_CardSelect );
		}
        InitEquipWindow();

        // Rewinds both slides only if one has already played and the panel is marked to slide in
        // again, so PlayForward starts from the beginning.
        if (m_needResetTween && m_needPlayForward)
        {
            m_rightPos.ResetToBeginning();
            m_tweenPos.ResetToBeginning();
        }
        SetActive(rightTrans, combainRoot.localPosition.x != -9);

        if (m_needRecovery)
        {
            InitCombainRoot(true);
        }
        else if (m_isTaskShow)
        {
            InitCombainRoot(false);
        }

        if (m_windowType == EquipType.JustShow)
        {
            SetLabel(GetTrans("Btn"), TextData.GetText(51));
            SetActive(GetTrans(GetTrans("EquipName"), "lv"), false);
            SetActive(GetTrans(GetTrans("EquipName"), "note"), false);
        }
        if (m_windowType == EquipType.CanCombain)
        {
            SetActive(GetTrans(GetTrans("EquipName"), "note"), false);
        }

        if (m_itemTraceScrollView != null)
        {
            m_itemTraceScrollView.Clear();
        }
        
    }

    IEnumerator InitTraceItemScrollView()
    {
        // Waits for the right panel's slide: first its duration, then frame by frame until the
        // tween component is no longer active and enabled, so cells are laid out at the panel's
        // final position.
        yield return new WaitForSeconds(this.m_rightPos.duration);

        while (this.m_rightPos.isActiveAndEnabled)
        {
            yield return null;
        }

        SetActive(GetTrans("firstrow"), true);

        // The scroll view is created once with a single cell template; later runs only request
        // cells from it.
        if (null == m_itemTraceScrollView)
        {
            m_itemTraceCS.Add(new CScrollConstruct(m_itemTraceGO, m_itemTraceScale, 1, null));
            m_itemTraceScrollView = new TortaDorScollView(GetTrans("firstrow"), m_itemTraceCS, ScrollViewDirection.SVD_Horizontal, null, false);
        }

        List<CScrollGet> get = new List<CScrollGet>();
        if (totalCount > 0)
        {
            get.Add(new CScrollGet(0, totalCount, null));
        }
        Dictionary<int, List<Transform>> dic = m_itemTraceScrollView.GetScrollView(get);
        // Cells come back under the request key 0; their "item" + number names are parsed by
        // HandleClickFristRowItem, which splits on 'm'.
        m_itemTracTransList = dic[0];

        for (int i = 0; i < m_itemTracTransList.Count; i++)
        {
            Transform temp = m_itemTracTransList[i];
            temp.gameObject.name = "item" + (i + 1);
            // Cells past the end of m_pathItemLs, which can shrink while this waits, are skipped.
            ResItem item = i < m_pathItemLs.Count ? m_pathItemLs[i] : null;
            if (item != null)
            {
                SetActive(temp, true);
                LoadIcon(GetTrans(temp, "ico"), item.icon);
                SetItemQulity(GetTrans(temp, "quality"), item);
                // The last breadcrumb entry, the current item, gets the select highlight. Every
                // cell except the last one in the returned list shows an arrow to the next.
                SetActive(GetTrans(temp, "select"), i == m_pathItemLs.Count - 1);
                if (i + 1 < m_itemTracTransList.Count)
                {
                    SetActive(GetTrans(temp, "arrowright"), true);
                }
                else
                {
                    SetActive(GetTrans(temp, "arrowright"), false);
                }
            }
        }

        // With more than four cells, the drag camera is moved 90 units along x, one cell width.
        if (totalCount > 4)
        {
            Vector3 v = m_itemTraceScrollView.getDraggableCamera().transform.localPosition;
            v.x += 90;
            m_itemTraceScrollView.getDraggableCamera().transform.localPosition = v;
        }

        // Records firstrow's layer and reapplies it through SetLayer after the frame ends, once
        // the cells created this frame exist under it.
        this.correctLayer = GetTrans("firstrow").gameObject.layer;
        this.StartCoroutine(WaitResetScrollViewLayer());
    }

    int correctLayer;
    IEnumerator WaitResetScrollViewLayer()
    {
        yield return new WaitForEndOfFrame();

        SetLayer(GetTrans("firstrow"), this.correctLayer);
    }

    private void InitEquipWindow()
    {
        // Fills the left panel for m_item. In modes other than CanCombain and Jinjie, the level
        // requirement is green when the account level reaches m_item.equiplevel and red otherwise;
        // those two modes hide the level and note instead.
        if (null == m_item)
            return;
        if ( m_windowType != EquipType.CanCombain && m_windowType != EquipType.Jinjie )
        {
            SetLabel(GetTrans("EquipName"), TortaDorString.LinkString(new object[] { GetqulityColor(m_item.quality), m_item.name }));
            SetActive(GetTrans("lv"), true);
            SetActive(GetTrans("note"), true);
			SetLabel(GetTrans ("note"), TextData.GetText ( EnumText.ET_CardEquipDesc ));
            int level = m_item.equiplevel;
			if ( GameRoot.GetGameSystem< CAccMgr >().Level >= level ) {
                SetLabel(GetTrans("lv"), TextData.GetText(EnumText.ET_FujiangWearLevelGreen, m_item.equiplevel.ToString()));
			}
			else {
				SetLabel ( GetTrans ("lv"), TextData.GetText ( EnumText.ET_FujiangWearLevelRed, m_item.equiplevel.ToString () ) );
			}
        }
        else
        {
            SetActive(GetTrans("lv"), false);
            SetActive(GetTrans("note"), false);
            SetLabel(GetTrans("EquipName"), TortaDorString.LinkString(new object[] { GetqulityColor(m_item.quality), m_item.name }));
        }
        if (m_itemTraceScrollView != null)
        {
            m_itemTraceScrollView.SetDepth();
        }

        LoadIcon(GetTrans("EquipOne"), m_item.icon);    //LoadIcon右侧装备图标

        SetQulity(GetTrans("squre_quality"), m_item.quality);  //装备图标外框

        CheckGemIsCanShow(GetTrans("IconIcon"), m_item, true, GetTrans("EquipOne"));

        SetLabel(GetTrans("propertyLabel"), GetItemPPLabel(m_item));

        // Type 1 items show the score and attribute block with the description at y -38; other
        // types hide the attributes and put the description at y 59.
        if (m_item.type == 1)
        {
            SetActive(newTrans, true);
            SetActive(new2Trans, false);
            SetActive(AttrItem, true);
            DescribeLabel.localPosition = new Vector3(-176, -38);
            SetLabel(GetTrans(newTrans,"zdl"), m_item.score);
            RefreshItemBaseAttr(AttrItem);
        }
        else
        {
            SetActive(newTrans, false);
            SetActive(new2Trans, true);
			SetActive (AttrItem, false);
            DescribeLabel.localPosition = new Vector3(-176, 59);
        }
        SetEquipLabelNum();

        string describe = m_item.describe;
        // Any "#STR0#" placeholder in the description is replaced by the bag count of this item.
        if (m_item.type == 5)//宝石需要从背包读取个数
        {
            describe = m_item.describe.Replace(("#STR" + 0 + "#"), PackSys.CreateInstance().GetItemByID(m_item.ID).num.ToString());
        }
        SetLabel(GetTrans("DescribeLabel"), describe);

        InitCombainLabel();
        
    }

    private void SetEquipLabelNum()
    {
        // When the upgrade window has an item open and the count of unequipped copies is positive,
        // that count is shown; otherwise the bag count is shown. The label sits under whichever
        // panel InitEquipWindow made visible for m_item.type.
        int unequippedCount = 0;
        if (QiangHuaNewUIWindow.m_item != null)
        {
            unequippedCount = EquipSys.Instance.GetUnEquipedEquipNum(m_item.ID, QiangHuaNewUIWindow.m_item.m_equip);
        }
        Transform numTrans = null;
        if (m_item.type == 1)
        {
            numTrans = GetTrans(newTrans, "equiplabel_num");
        }
        else
        {
            numTrans = GetTrans(new2Trans, "equiplabel_num");
        }
        if (unequippedCount > 0)
        {
            SetItemOwnZeroRedLabel(numTrans, unequippedCount);
        }
        else
        {
            SetItemOwnZeroRedLabel(numTrans, PackSys.CreateInstance().GetItemByID(m_item.ID).num);
        }
    }

    /// <summary>
    /// LoadIcon刷新基础属性
    /// </summary>
    /// <param name="trans"></param>
    private void RefreshItemBaseAttr(Transform trans)
    {
        SetActive(GetTrans(trans, "AttrSkillFight"), false);
        if (null != m_item)
        {
            // One attribute per line. After trimming a trailing newline, the newline count is
            // lines minus one, and child i of DianGrild is shown when that count is at least i.
            // Three lines (two newlines) therefore show children 0, 1 and 2, and an empty string
            // still shows child 0.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            GetAttrStrBuild(ref sb, m_item.maxHP, m_item.attack, m_item.defense, m_item.magicDefense, m_item.hit, m_item.dodge, m_item.crit, false);
            string str = sb.ToString();
            if (str.EndsWith("\n"))
            {
                str = str.Remove(str.Length - 1, 1);
            }
            SetLabel(GetTrans(trans, "AttrLabel"), str);
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("\n");
            int count = reg.Matches(str).Count;
            Transform dianTrans = GetTrans(trans, "DianGrild");
            if (dianTrans != null && dianTrans.childCount > 0)
            {
                for (int i = 0, imax = dianTrans.childCount; i < imax; i++)
                {
                    NGUITools.SetActive(dianTrans.GetChild(i).gameObject, count >= i);
                }
            }
        }
    }

    // (绿色)XXX/(红色) 0 地图没有你要的碎片 去寻找xx了解一下
    private void SetItemOwnZeroRedLabel(Transform trans, int ownNum)
    {
        if(ownNum==0)
        {
            // The number is red when zero and green otherwise, wrapped in text 3155 whose
            // surrounding colour is restored after it.
            SetLabel(trans, "[f6b202]" + TextData.GetText(3155, "[f51414]" + ownNum.ToString() + "[f6b202]"));
        }
        else
        {
            SetLabel(trans, "[f6b202]" + TextData.GetText(3155, "[19d42b]" + ownNum.ToString() + "[f6b202]"));  
        }
    }

    private void InitCombainLabel()
    {
        // Once the bag holds the item, Nowear becomes Nolevel or Canweared depending on whether
        // the account level reaches equiplevel. This writes the static m_windowType, so the
        // button's action changes with it.
        if (PackSys.CreateInstance().GetItem(m_item.ID).m_own > 0 && (m_windowType == EquipType.Nowear))
        {
            if (m_item.equiplevel > CAccMgr.Instance.Level)
            {
                m_windowType = EquipType.Nolevel;
            }
            else
            {
                m_windowType = EquipType.Canweared;
            }
        }
        switch (m_windowType)
        {
            case EquipType.Weared:
                SetLabel(GetTrans("Label"), TextData.GetText(EnumText.ET_OK));
                break;
            case EquipType.Nolevel:
                SetLabel(GetTrans("Label"), TextData.GetText(EnumText.ET_OK));
                break;
            case EquipType.Nowear:
                
                // For Nowear, the label offers the combine formula when the item has an entry in
                // ResComposeList and the get-path text when it has none.
                if (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(m_item.ID) as Compose == null)
                {
                    SetLabel(GetTrans("Label"), TextData.GetText(EnumText.ET_CardEquipGetPath));
                }
                else
                {
                    SetLabel(GetTrans("Label"), TextData.GetText(EnumText.ET_CardCombainformula));
                }
                break;
            case EquipType.Canweared:
                SetLabel(GetTrans("Label"), TextData.GetText(EnumText.ET_CardEquip));
                break;
            case EquipType.CanCombain:
                SetLabel(GetTrans("Label"), TextData.GetText(EnumText.ET_CardCombainformula));
                break;
            case EquipType.Jinjie:
                SetLabel(GetTrans("Label"), TextData.GetText(EnumText.ET_CardGetPath));
                break;
        }
        if (m_item.type == 2)//宝石没有装备 直接合成
        {
            SetLabel(GetTrans("Label"), TextData.GetText(EnumText.ET_CardCombainformula));
        }
    }

    private void HandleClickEquipBtn()
    {
        // Weared, Nolevel and JustShow close the window, and Canweared sends a wear request.
        // CanCombain, Nowear and Jinjie open the right panel on a fresh breadcrumb; any other mode
        // does nothing.
        switch (m_windowType)
        {
            case EquipType.Weared:
                InitWindow(false);
                m_needRecovery = false;
                break;
            case EquipType.Nolevel:
                InitWindow(false);
                m_needRecovery = false;
                break;
            case EquipType.Canweared:
                EquipWeapon();
                break;
            case EquipType.CanCombain:
            case EquipType.Nowear:
            case EquipType.Jinjie:
                InitCombainRoot(false);
                break;
            case EquipType.JustShow:
                InitWindow(false);
                m_needRecovery = false;
                m_needPlayForward = true;
                break;
        }
    }

    private void EquipWeapon()
    {
        // Needs a card, an item and a slot index in the temp-data pool; without the slot index the
        // window just closes and no request is sent.
        if (m_card == null || m_item == null)
            return;
        CSPackageBody body = new CSPackageBody();
        body.cardWear = new CSCardWearReq();
        body.cardWear.id = m_card.m_id;
        body.cardWear.eid = m_item.ID;

        object slotIndex = UITempDataPool.GetData(EnumUITempData.ETD_CardEquipIndex);
        if(slotIndex != null)
        {
            body.cardWear.index = (int)slotIndex;
        }
        else
        {
            InitWindow(false);
            m_needRecovery = false;
            m_needPlayForward = true;
            return;
        }

        SendNetRequest(CS_CMD.CS_LOGIC_CMD_CARD_WEAR, body, (msg) =>
        {
            //装备武器成功
            InitWindow(false);
            m_needRecovery = false;
            m_needPlayForward = true;
            this.PlayUISound(EnumUISounds.ES_Wear);
            // On success the card returned by CCardSys.Equip replaces the selected card in the
            // temp-data pool, and refresh events name the slot that was filled. Guide step "2"
            // fires whenever the equip guide is pending, and step "1" also fires when the card
            // holds six or more equipped items.
            UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, CCardSys.Instance.Equip(m_card, m_item, body.cardWear.index));
            //刷新猎人界面
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CardInfoUpdate, 1, body.cardWear.index);
            //刷新右下角战斗力
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);  
            
            DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);
            if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.EquipCardEquipment))
            {
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EquipCardEquipment, "2", m_item.ID.ToString());
                if (m_card.m_equiped.Count >= 6)
                {
                    NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.EquipCardEquipment, "1", m_item.ID.ToString());
                }
            }
        },
        (() =>
        {
            // Failures are handed to CCardSys.HandleNetErr; the window stays open.
            CCardSys.Instance.HandleNetErr();
        })
        );
    }

    /// <summary>
    /// 初始化信息框
    /// </summary>
    /// <param name="recovery">
    /// 没有碎片合成是如果要显示副本，recovery为true
    /// </param>
    private void InitCombainRoot(bool recovery)
    {
        // Cells are hidden first; the coroutine started through InitCombainDetail and the update
        // event show them again. Without recovery the breadcrumb restarts at m_item, discarding
        // any drill-down.
        ShowTraceItem(false);
        if (!recovery)
        {
            m_pathRoot = 1;
            m_pathItemLs.Clear();
            m_pathItemLs.Add(m_item);
        }

        InitCombainDetail();
        // Both listener lists are cleared before adding, so repeated calls leave a single guide
        // trigger on the slide tween instead of stacking them.
        m_tweenAlpha.onFinished.Clear();
        m_tweenPos.onFinished.Clear();
		m_tweenPos.onFinished.Add( new EventDelegate( delegate() {
            if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.Special))
            {
                NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Special, "1");
            }
        } ) );
        // The slide-in plays once and then waits until HandleBackBtn or a close re-arms
        // m_needPlayForward.
        if (m_needPlayForward == true)
        {
            SetActive(rightTrans, true);
            SetActive(combainRoot, true);
            GetTrans("combainRoot").GetComponent<UIWidget>().alpha = 1;
            m_tweenPos.PlayForward();
			m_rightPos.PlayForward();
            m_needResetTween = true;
            m_needPlayForward = false;
        }
    }

    private void InitFirstRow()
    {



        // The coroutine reads this count only after the slide tween ends, so the breadcrumb may
        // have changed by then.
        totalCount = m_pathItemLs.Count;
        StartCoroutine(InitTraceItemScrollView());
    }

    protected override void OnFucus()
    {
        // On focus the left panel is rebuilt. If the drop-level view is showing for a material
        // below the root and CheckCanCombain finds the root's full cost covered by the bag (gold
        // included), the breadcrumb collapses to the root and the recipe is redrawn.
        InitWindowDetail();
        if(leftState == 1 && m_pathItemLs.Count>1 &&m_pathItemLs[1]!=null && CheckCanCombain(m_item.ID)==-1 )
        {
            m_pathItemLs.Clear();
            m_pathItemLs.Add(m_item);
            m_pathRoot = 1;
            InitCombainItem();
        }
    }

    /// <summary>
    /// 0 until a right panel is drawn, then 1 after the drop-level view and 2 after the recipe
    /// view; set only by InitCombainDetail.
    /// </summary>
    int leftState = 0;
    private void InitCombainDetail()
    {

        // Restarts the breadcrumb row, then draws the top entry. It returns before drawing when
        // m_pathRoot points past the list or the entry is null. An item without an entry in
        // ResComposeList gets the drop-level view; otherwise it gets the recipe view.
        InitFirstRow();
        SetActive(rightTrans, true);
        SetActive(GetTrans("nothing_label"), false);

        if (m_pathItemLs.Count <= (m_pathRoot - 1))
        {
            return;
        }
        ResItem item = m_pathItemLs[m_pathRoot - 1];
        if (null == item)
        {
            return;
        }

        if (GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(item.ID) as Compose == null)
        {
            Transform pathRoot = GetTrans("pathRoot");
            SetActive(GetTrans("combainTap"), false);
            SetActive(pathRoot, true);

            InitPathRoot();
            leftState = 1;

            //保存玩家计划要抓的碎片ID，并且保存玩家要合成单个碎片的数量
            GameRoot.GetGameSystem<CFuBenSys>().saveWantItemID(item.ID);
            // Below the root, the wanted count is how many of this item the parent's recipe costs,
            // so a parent needing 5 saves 5. If the item is not in the parent's cost list, j stays
            // 0 and the first cost entry's count is saved.
            if (m_pathRoot > 1)
            {
                Compose parentresItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(m_pathItemLs[m_pathRoot - 2].ID) as Compose;
                int j = 0;
                for (int i = 0; i < parentresItem.cost.Count; i++)
                {
                    if (parentresItem.cost[i].id == item.ID)
                    {
                        j = i;
                    }
                }
                GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(parentresItem.cost[j].num);
            }

            // The title always names the root m_item, while the icon and frame show the current
            // breadcrumb item.
            SetLabel(GetTrans(pathRoot, "title"), TortaDorString.LinkString(new object[] { GetqulityColor(m_item.quality), m_item.name }));
            LoadIcon(GetTrans(pathRoot, "output_equip_ico"), item.icon);
            SetItemQulity(GetTrans(pathRoot, "output_equip_frame"), item);
        }
        else
        {

            SetActive(GetTrans("combainTap"), true);
            SetActive(GetTrans("pathRoot"), false);
            InitCombainItem();
            leftState = 2;
        }
    }

    /// <summary>
    /// 显示缩略图
    /// </summary>
    /// <param name="active"></param>
    private void ShowTraceItem(bool active)
    {
        // Cells beyond the breadcrumb length are always hidden, the rest follow the active flag,
        // and null cells are skipped.
        if (m_itemTracTransList == null)
        {
            return;
        }
        int pathNum = m_pathItemLs == null ? 0:m_pathItemLs.Count;

        for (int i = 0; i < m_itemTracTransList.Count; i++)
        {
            if (null == m_itemTracTransList[i])
            {
                continue;
            }
            if (pathNum < (i + 1))
            {
                SetActive(m_itemTracTransList[i], false);
            }
            else
            {
                SetActive(m_itemTracTransList[i], active);
            }
        }
    }

    /// <summary>
    /// 初始化路线节点
    /// </summary>
    private void InitPathRoot()
    {
        // Clears all three level slots, then fills one slot per level of m_copyIDLs that has level
        // data, in list order; levels without data take no slot. If the next slot transform is
        // missing, filling stops. A level whose chapter, looked up from m_chapterId % 100, is
        // missing keeps its slot hidden but still uses its index.
        ResItem item = m_pathItemLs[m_pathRoot - 1];
        SetLabel(GetTrans("title"), TortaDorString.LinkString(new object[] { GetqulityColor(m_item.quality), m_item.name }));
        for (int i = 0; i < 3; i++)
        {
            SetActive(GetTrans(i + "_path"), false);
        }
        int index = 0;
        m_copyIDLs = PackSys.CreateInstance().GetCopyLsByItem(item);
        for (int i = 0; i < m_copyIDLs.Count; ++i)
        {
            CFuBenSys.CFuBenLevel level = CFuBenSys.Instance.getLevelDataById(m_copyIDLs[i]);
            if (level == null)
            {
                continue;
            }
            Transform aTrans = GetTrans(index + "_path");
            if (aTrans == null)
            {
                return;
            }
            TortaDorUITools.LoadIcon(GetTrans(aTrans, "frame1"), level.m_icon);
            CFuBenSys.CFuBenChapter chapter = CFuBenSys.Instance.getChapterDataById(level.m_chapterId % 100);
            if (chapter != null)
            {
                SetActive(aTrans, true);

                // Fightable levels are clickable and coloured by difficulty. Others are greyed and
                // unclickable, and their label carries no difficulty colour tag.
                if (CFuBenSys.Instance.checkLevelCanFightByLevelId(m_copyIDLs[i]))
                {
                    SetGray(aTrans, false);
                    SetClickable(aTrans, true);
                    string difficultColor = GetDiffColor(level.m_difficult);
                    SetLabel(GetTrans(aTrans, "label"), "[26d4df]" + chapter.m_name + " " + level.m_name + difficultColor + " " + GetChapterHard(level.m_difficult) + "");
                }
                else
                {
                    SetGray(aTrans, true);
                    SetClickable(aTrans, false);
                    //神装副本没开放的时候不显示神装难度
                    SetLabel(GetTrans(aTrans, "label"), "[a1a1a1]" + chapter.m_name + " " + level.m_name + " " + GetChapterHard(level.m_difficult));
                }
            }
            else
            {
                SetActive(aTrans, false);
            }
            index++;
        }
        // The empty-drop message appears only for an empty list; a list whose levels all lack data
        // leaves every slot hidden with no message.
        if (m_copyIDLs.Count == 0)
        {
            SetActive(GetTrans("nothing_label"), true);
            SetLabel(GetTrans("nothing_label"), item.information);
        }
    }

    string GetDiffColor(int diff)
    {
        // Difficulties 1 to 4 get their own colour tags; any other value gets difficulty 1's
        // colour.
        switch(diff)
        {
            case 1: return "[0eef48]";
            case 2: return "[d335d1]";
            case 3: return "[fe6d2d]";
            case 4: return "[f82b2b]";
            default: return "[0eef48]";
        }
    }

    /// <summary>
    /// 初始化合成项
    /// </summary>
    private void InitCombainItem()
    {
        ResItem item = m_pathItemLs[m_pathRoot - 1];

        SetLabel(GetTrans(GetTrans(rightTrans, "output_root"), "title"), TortaDorString.LinkString(new object[] { GetqulityColor(m_item.quality), m_item.name }));
        LoadIcon(GetTrans("output_equip_ico"), item.icon);
        SetItemQulity(GetTrans("output_equip_frame"), item);
        // The recipe's last cost entry is treated as the gold price and shown at cost_gold against
        // the coin item's bag count, so only the entries before it are materials.
        Compose combain = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(item.ID) as Compose;
        int materialCount = 0;
        List<int> combainIdLs = new List<int>();
        for (int i = 0; i < combain.cost.Count - 1; ++i)
        {
            if (combain.cost[i].num > 0)
            {
                materialCount++;
            }
        }
        bool isBg = true;
        // Materials with num above zero are laid out by count: one uses the centre slot 1, two use
        // the outer slots 0 and 2, and three use all slots. The backgrounds are hidden only for a
        // single material.
        switch (materialCount)
        {
            case 1:
                SetActive(GetTrans("input_0"), false);
                SetActive(GetTrans("input_1"), true);
                combainIdLs.Add(1);
                SetActive(GetTrans("input_2"), false);
                isBg = false;
                break;
            case 2:
                SetActive(GetTrans("input_0"), true);
                combainIdLs.Add(0);
                SetActive(GetTrans("input_1"), false);
                SetActive(GetTrans("input_2"), true);
                combainIdLs.Add(2);
                break;
            case 3:
                SetActive(GetTrans("input_0"), true);
                combainIdLs.Add(0);
                SetActive(GetTrans("input_1"), true);
                combainIdLs.Add(1);
                SetActive(GetTrans("input_2"), true);
                combainIdLs.Add(2);
                break;
        }

        SetActive(GetTrans(GetTrans("input_root"), "bg"), isBg);
        SetActive(GetTrans(GetTrans("input_root"), "bg1"), isBg);
        SetActive(GetTrans(GetTrans("input_root"), "bg2"), isBg);
        // i walks every material entry while j counts only positive ones, so the j-th positive
        // material fills slot combainIdLs[j]. Every tips_i is hidden, including skipped entries.
        for (int i = 0, j = 0; i < combain.cost.Count - 1; ++i)
        {
            Transform tempUsTip = GetTrans("tips_" + i);
            SetActive(tempUsTip,false);
            if (combain.cost[i].num <= 0)
            {
                continue;
            }
            BagItem m_temitem = PackSys.CreateInstance().GetItemByID(combain.cost[i].id);
            // This local m_item hides the field inside the loop; it is the bag Item for the
            // material, not the window's item.
            Item m_item = PackSys.CreateInstance().GetItem(combain.cost[i].id);


            Transform itemUI = GetTrans("input_equip_"+combainIdLs[j]).parent;
            // Renaming the slot's parent to "<id>_equipItem" routes clicks through
            // HandleWidgetClick to HandleEquipItem, which parses the ID before the '_'.
            itemUI.gameObject.name = m_item.m_resItem.ID + "_equipItem";
            LoadIcon(GetTrans(itemUI, "input_equip_" + combainIdLs[j]), m_item.m_resItem.icon);
            SetItemQulity(GetTrans(itemUI, "square"), m_item.m_resItem);

            // Green when the owned count covers the cost and red otherwise. The text shows the bag
            // count over the cost, for example 3/5 in red.
            if (m_item.m_own >= combain.cost[i].num)
            {
                SetLabel(GetTrans("input_equip_cost_" + combainIdLs[j]), "[19d42b]" + m_temitem.num + "/[48b4f2]" + combain.cost[i].num);
            }
            else
            {
                SetLabel(GetTrans("input_equip_cost_" + combainIdLs[j]), "[f51414]" + m_temitem.num + "/[48b4f2]" + combain.cost[i].num);
            }
            j++;
        }

        SetPrice(GetTrans("cost_gold"), combain.cost[combain.cost.Count - 1].num, PackSys.CreateInstance().GetItemByID((int)(ConstantsData.GetValue(EnumConstants.EC_CoinID))).num);

    }
    private void PlayTweenAlpha()
    {
        // Only forwards to InitCombainDetail; no alpha tween is played here.
        InitCombainDetail();
    }

    /// <summary>
    /// 点击材料框,修改合成框
    /// </summary>
    /// <param name="trans"></param>
    private void HandleEquipItem(Transform trans)
    {
		// Pushes the clicked material onto the breadcrumb whether or not it has its own recipe,
		// and InitCombainDetail then picks the view. From [A], clicking "1002_equipItem" gives [A,
		// item 1002] with m_pathRoot 2.
		int itemID = int.Parse( trans.name.Split ( new char[] { '_' } )[ 0 ] );
		ResItem resItem = PackSys.CreateInstance().GetItem(itemID).m_resItem;
        m_pathRoot++;
        m_pathItemLs.Add(resItem);
        PlayTweenAlpha();
    }

    /// <summary>
    /// 初始化材料框
    /// </summary>
    /// <param name="trans"></param>
    private void HandleClickFristRowItem(Transform trans)
    {
        // "item3" split on 'm' gives "3", so the breadcrumb is cut to its first 3 entries and
        // m_pathRoot becomes 3. Clicking the last cell (index equal to the count) or beyond
        // changes nothing.
        int index = int.Parse(trans.name.Split(new char[] { 'm' })[1]);
        if (index >= m_pathItemLs.Count)
        {
            return;
        }
        m_pathRoot = index;
        List<ResItem> temPathLs = new List<ResItem>();
        for (int i = 0; i < m_pathRoot; i++)
        {
            temPathLs.Add(m_pathItemLs[i]);
        }
        m_pathItemLs = temPathLs;
        PlayTweenAlpha();
    }

    /// <summary>
    /// 原来窗口没有铺开进行回退
    /// </summary>
    private void HandleBackBtn()
    {
        // Pops one level; at zero or below it returns at once, so extra back presses do nothing.
        // With entries left, the list is cut and redrawn. Popping the root empties the list,
        // reverses both slides, re-arms the slide-in, closes the window in Jinjie mode and
        // refreshes the left panel.
        if (m_pathRoot <= 0)
        {
            return;
        }
        SetActive(rightTrans, true);
        SetActive(GetTrans("firstrow"), false);
        ResItem tempItem = m_pathItemLs[m_pathRoot - 1];
        m_pathRoot--;
        if (m_pathRoot > 0)
        {
            List<ResItem> tempPathLs = new List<ResItem>();
            for (int i = 0; i < m_pathRoot; i++)
            {
                tempPathLs.Add(m_pathItemLs[i]);
            }
            m_pathItemLs = tempPathLs;
            PlayTweenAlpha();
        }
        else
        {
            m_pathItemLs.Clear();
            m_tweenPos.PlayReverse();
            m_rightPos.PlayReverse();
            m_needResetTween = false;
            m_needPlayForward = true;
			if ( m_windowType == EquipType.Jinjie )
			{
				InitWindow ( false );
			}
            InitEquipWindow();
        }
    }

    private int CheckCanCombain( int itemID )
    {
        // Returns -2 when the item has no recipe, and -1 when every cost entry is covered.
        // Otherwise it returns the ID of the first entry whose need exceeds the bag count, the
        // gold entry included. With cost [(A,5),(gold,100)], 5 A and 80 gold, it returns the gold
        // entry's ID.
        int itemHave = -1;
        Compose combine = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID) as Compose;
        if (combine == null)
        {
            return -2;
        }
        for (int i = 0; i < combine.cost.Count; i++)
        {
            BagItem temitem = PackSys.CreateInstance().GetItemByID(combine.cost[i].id);
            if (combine.cost[i].num > temitem.num)
            {
                itemHave = combine.cost[i].id;
                break;
            }
        }
        return itemHave;
    }

    private void HandleCombainBtn()
    {
		// JustShow mode outside a task view only closes the window.
		if(m_windowType == EquipType.JustShow && !m_isTaskShow)
		{
			InitWindow(false);
			m_needRecovery = false;
			m_needPlayForward = true;
			return;
		}
        ResItem item = m_pathItemLs[m_pathRoot - 1];
        int itemHave = CheckCanCombain(item.ID);
        // A coin shortage goes to HandleCoinNotEngough; any other result that is not -1 opens the
        // error window naming the item with that ID.
        if (itemHave == (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
        {
            HandleCoinNotEngough();
        }
        else if (itemHave != -1)
        {
            HandleErrTipsWindow.m_contentStr = TextData.GetText(EnumText.ET_CardEquipMatNotEnough,PackSys.CreateInstance().GetItem(itemHave).m_resItem.name) ;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
        }
        else
        {
            CSPackageBody body = new CSPackageBody();
            body.bagComposeReq = new CSBagComposeReq();
            body.bagComposeReq.id = item.ID;
            // On success: a sound, the drop tip for the composed item, and CombainSuc's redraw.
            // Then the UpdateEquipDetailWindow handler from CreateWindow redraws again with the
            // breadcrumb kept.
            SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_COMPOSE, body, (msg) =>
            {
                PlayUISound(EnumUISounds.UI_Synthesis_Equipment);
                SetTipData(item);
                CombainSuc();
                EventSys.Instance.AddEventNow(EEventType.UpdateEquipDetailWindow, null);
				GameRoot.GetGameSystem<EventSys> ().AddEventNow ( EEventType.UI_Msg_CardInfoUpdate, null );
				EventSys.Instance.AddEventNow ( EEventType.CGG_REFRESH_JXMATS, null );

            },
            null);
        }
    }

    /// <summary>
    /// 设置显示提示框数据
    /// </summary>
    /// <param name="info"></param>
    private void SetTipData(ResItem info)
    {
        // A new tip instance is created on each compose, parented under drop_tip_root at the
        // origin with unit scale and named "drop_tip" so ClearMemory can release it.
        GameObject tempGO = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "drop_tip", RessStorgeType.RST_Never, false, this);
        tempGO.name = "drop_tip";
        Transform temp = tempGO.transform;
        temp.parent = GetTrans("drop_tip_root");
        temp.localPosition = Vector3.zero;
        temp.localScale = Vector3.one;
        if (info != null && temp != null)
        {
            SetActive(temp, true);
            SetSprite(GetTrans(temp, "icon"), info.icon);
            SetLabel(GetTrans(temp, "name"), TortaDorString.LinkString(new object[] { GetqulityColor(info.quality), info.name, " X1" }));
            SetItemQulity(GetTrans(temp, "quality"), info);
            CheckGemIsCanShow(temp, info, true, null);
            PlayTweensInChildren(temp, true);
        }
        SetTweenEndFunc(temp);
    }

    /// <summary>
    /// 设置tip框动画播放完成回调
    /// </summary>
    /// <param name="trans"></param>
    private void SetTweenEndFunc(Transform trans)
    {
        // Only the first UITweener among the children hides the tip when it finishes; its
        // onFinished is cleared first so the callbacks do not stack.
        UITweener[] UITs = trans.GetComponentsInChildren<UITweener>();
        if (UITs != null && UITs.Length > 0)
        {
            UITs[0].onFinished.Clear();
            UITs[0].onFinished.Add(new EventDelegate(delegate()
            {
                SetActive(trans, false);
            }));
        }

    }

    /// <summary>
    /// 设置合成装备成功后的显示变化
    /// </summary>
    private void CombainSuc()
    {
        if (null == m_pathItemLs)
            return;
        // Uses the breadcrumb's root, index 0, however deep the view is. Once the bag holds it,
        // modes other than Jinjie and JustShow become Canweared or Nolevel by level, and then the
        // right panel is redrawn for the top entry.
        ResItem item = m_pathItemLs[0];
        int itemid = item.ID;
        if (m_windowType != EquipType.Jinjie && m_windowType != EquipType.JustShow)
        {
            if (PackSys.CreateInstance().GetItemByID(itemid).num > 0 && item.equiplevel <= CAccMgr.Instance.Level)
            {
                m_windowType = EquipType.Canweared;
            }
            else if (PackSys.CreateInstance().GetItemByID(itemid).num > 0 && item.equiplevel > CAccMgr.Instance.Level)
            {
                m_windowType = EquipType.Nolevel;
            }
        }
        InitCombainDetail();

    }

    /// <summary>
    /// 获取可挑战的副本按钮
    /// </summary>
    public Transform GetCanFightTrans()
    {
        // Returns the first of the three level slots whose Collider is present and enabled, or
        // null when none is.
        for (int i = 0; i < 3; ++i)
        {
            Transform aTrans = GetTrans(i + "_path");
            if (aTrans.GetComponent<Collider>() != null && aTrans.GetComponent<Collider>().enabled)
            {
                return aTrans;
            }
        }
        return null;
    }

    /// <summary>
    /// 锁定到该关卡
    /// 只有神装那边用到该接口
    /// </summary>
    public Transform GetCanFightTrans(int levelID)
    {
        // Slots count only the levels of m_copyIDLs that have data, as in InitPathRoot.
        if (m_copyIDLs.Contains(levelID))
        {
            int slot = 0;
            for (int i = 0; i < m_copyIDLs.Count; ++i)
            {
                if (CFuBenSys.Instance.getLevelDataById(m_copyIDLs[i]) == null)
                {
                    continue;
                }
                if (m_copyIDLs[i]==levelID)
                {
                    Transform aTrans = GetTrans(slot + "_path");
                    // The slot is returned only when its Collider is present and enabled;
                    // otherwise, and when levelID is not in the list, the result is null.
                    if (aTrans.GetComponent<Collider>() != null && aTrans.GetComponent<Collider>().enabled)
                    {
                        return aTrans;
                    }
                }
                slot++;
            }
        }

        return null;
    }
}
