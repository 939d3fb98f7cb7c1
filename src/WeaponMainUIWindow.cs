/*
 * Runs the character equipment window: worn gear, both weapon slots, name, combat power,
 * experience and a bag with four tabs. GetBagItems fills the four bag lists when the window opens.
 * After that, event handlers for equip, pack and award changes edit those lists in place and set
 * the matching flag in m_svNeedRefresh; they redraw only when this window is on top and the
 * changed tab is the one shown. RefreshBag sorts the shown tab's list, swaps in that tab's scroll
 * view and, when its flag is set, rebuilds the cells through InitBagItem, which reads the list
 * through the tab-selected m_bagItems property. Clicks are routed by GameObject name, and selling
 * by quality goes through a confirm dialog before the equip and item sell requests are sent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
using ProtoBuf;

/// <summary>
/// Uses the window helpers reached through TopBarRoot, such as GetTrans, SetActive, SetLabel,
/// InitTopBar and the m_open flag, and overrides its creation, click, focus and memory hooks.
/// </summary>
public class WeaponMainUIWindow : TopBarRoot
{
    #region 成员变量
    /// <summary>
    /// Selected bag tab, 1 to 4. It is static, so the last tab is still selected when the window is
    /// opened again. Tab 1 draws m_bagItems1 in the big scroll view; tabs 2, 3 and 4 draw lists 2,
    /// 3 and 4 in small views 1, 2 and 3.
    /// </summary>
    public static int m_btnChooseIndex = 1;
    /// <summary>
    /// Ten slot roots: equip1 to equip8 at indexes 0 to 7, then switch1 and switch2 at 8 and 9.
    /// Callers index it with an equip position minus one.
    /// </summary>
    private List<Transform> m_equipTrans;
    private Transform m_vip;
    private Transform m_name;
    private Transform m_combatValue;
    private Transform m_attackValue;
    private Transform m_exp;
    private Transform m_expLabel;
    private Transform m_oneKeyBtn;
    private Transform m_bigBG;
    private Transform m_smallBG;
    private Transform m_switchWeaponBtnTrans;
	public Transform m_suitTrans;
	public Transform m_suitLabelStar;
    private Transform m_bagScrollViewTransSmall1;
    /// <summary>
    /// Tab 1 contents: equips from ForeachEquip that have a nonzero case_id, items that pass
    /// CheckTypeIsItem, and award items. An equip added here is the same object that goes into
    /// m_bagItems2.
    /// </summary>
    private List<WeaponBagItem> m_bagItems1 = new List<WeaponBagItem>();
    /// <summary>
    /// Scroll view shown for tab 2 and filled from m_bagItems2.
    /// </summary>
    private TortaDorLimitScrollView m_itemScrollViewSmall1;
    private List<CScrollConstruct> m_itemScrollViewCSSmall1;
    private Transform m_bagScrollViewTransSmall2;
    /// <summary>
    /// Tab 2 contents: the same equip entries as tab 1, with no items.
    /// </summary>
    private List<WeaponBagItem> m_bagItems2 = new List<WeaponBagItem>();
    /// <summary>
    /// Scroll view shown for tab 3 and filled from m_bagItems3.
    /// </summary>
    private TortaDorLimitScrollView m_itemScrollViewSmall2;
    private List<CScrollConstruct> m_itemScrollViewCSSmall2;
    private Transform m_bagScrollViewTransSmall3;
    /// <summary>
    /// Tab 3 contents: items that pass CheckTypeIsOtherItem, plus award items.
    /// </summary>
    private List<WeaponBagItem> m_bagItems3 = new List<WeaponBagItem>();
    /// <summary>
    /// Scroll view shown for tab 4 and filled from m_bagItems4.
    /// </summary>
    private TortaDorLimitScrollView m_itemScrollViewSmall3;
    private List<CScrollConstruct> m_itemScrollViewCSSmall3;
    private Transform m_bagScrollViewTransBig;
    /// <summary>
    /// Tab 4 contents: items that pass CheckTypeIsDebrisItem.
    /// </summary>
    private List<WeaponBagItem> m_bagItems4 = new List<WeaponBagItem>();
    /// <summary>
    /// Scroll view shown for tab 1 and filled from m_bagItems1.
    /// </summary>
    private TortaDorLimitScrollView m_itemScrollViewBig;
    private List<CScrollConstruct> m_itemScrollViewCSBig;
    /// <summary>
    /// Cell prefab shared by all four scroll views. Its widget width and height, plus the spacer,
    /// set the cell pitch.
    /// </summary>
    private GameObject m_scrollViewItem;
    private TortaDorButtonGroup m_buttonGroup;
    /// <summary>
    /// Lazy backing store for m_bagItemsDict. It holds references to the four lists, so those lists
    /// must be cleared in place rather than replaced.
    /// </summary>
    private Dictionary<int, List<WeaponBagItem>> _m_bagItemsDict;
    /// <summary>
    /// Cell last selected in the shown scroll view. Redraws that keep the scroll position select it
    /// again; RefreshBtnGroup resets it to 0.
    /// </summary>
    private int m_itemChooseIndex;
    /// <summary>
    /// Set once the name label has been moved left for a hidden VIP badge, so the shift is applied
    /// at most once per window instance.
    /// </summary>
    private bool m_nameCorrect = false;
    /// <summary>
    /// Dirty flags for the bag views, read at indexes 1 to 4, where index n belongs to tab n. All
    /// flags start true so the first visit to each tab builds its cells. RefreshBag clears a flag
    /// after it rebuilds that view.
    /// </summary>
    private bool[] m_svNeedRefresh = new bool[5] { true, true, true, true, true };
	#endregion


	/// <summary>
	/// Follow-up action to run the next time the window details are refreshed; SetSecondWindow
	/// reads it and resets it.
	/// </summary>
	public enum SecondWindowState
	{
		STATE_NONE = 0,
		STATE_EQUIP_LOWSTRENGTHLv = 1,
		STATE_TAOZHUANG_SECOND = 2,
	}
	/// <summary>
	/// Static, so other code can set it before this window opens or regains focus. SetSecondWindow
	/// uses it once and then sets it back to STATE_NONE.
	/// </summary>
	public static SecondWindowState s_state = SecondWindowState.STATE_NONE;


    #region 接口
    /// <summary>
    /// Opening loads all four bag lists before the scroll views exist and then draws everything.
    /// The order matters: InitWindowDetail calls RefreshBag, which needs both the lists and the
    /// views.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, false, -1);
        base.InitWindow(open, state);

        if (open)
        {
            GetBagItems();
            InitScrollView();

            InitWindowDetail();
        }
        else
        {
            // Closing queues a SwapWeapon event instead of redrawing anything.
            EventSys.Instance.AddEvent(EEventType.SwapWeapon);
        }
    }

    /// <summary>
    /// Frees the cells of each scroll view that was created and marks every tab dirty, so the next
    /// RefreshBag rebuilds whichever tab is shown.
    /// </summary>
    protected override void ClearMemory()
    {
        if (m_itemScrollViewSmall1 != null)
        {
            m_itemScrollViewSmall1.ClearAndDestoryFromMemory();
        }
        if (m_itemScrollViewSmall2 != null)
        {
            m_itemScrollViewSmall2.ClearAndDestoryFromMemory();
        }
        if (m_itemScrollViewSmall3 != null)
        {
            m_itemScrollViewSmall3.ClearAndDestoryFromMemory();
        }
        if (m_itemScrollViewBig != null)
        {
            m_itemScrollViewBig.ClearAndDestoryFromMemory();
        }

        // Every flag goes back to true because the cells were just destroyed. Without this a tab
        // could skip its rebuild and show empty cells.
        for (int i = 0; i < m_svNeedRefresh.Length; i++)
        {
            m_svNeedRefresh[i] = true;
        }

        // Destroys every child under PlayerControl, which is where RefreshPlayerModle finds the
        // character model by name.
        Transform temPlayerNodeTrans = GetTrans("PlayerControl");
        if (temPlayerNodeTrans != null)
        {
            for (int i = 0; i < temPlayerNodeTrans.childCount; i++)
            {
                Transform temChildTrans = temPlayerNodeTrans.GetChild(i);
                if (temChildTrans != null)
                {
                    GameObject.Destroy(temChildTrans.gameObject);
                }
            }
        }
    }
    #endregion

    #region 界面
    /// <summary>
    /// Runs when the window object is created. It caches transforms first and then subscribes to
    /// events, so handlers never run against fields that are still null.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();
        SetEventHandler();
    }

    /// <summary>
    /// Looks up every widget this window uses and stores it in a field. It must run before any
    /// Refresh method, because those methods read these fields without null checks.
    /// </summary>
    private void SetUIElement()
    {
        // Sets the top bar panel's depth to 0.
        GetTrans("topBarRoot").GetComponent<UIPanel>().depth = 0;
        m_equipTrans = new List<Transform>();
        // Slots equip1 to equip8 fill list indexes 0 to 7.
        for (int i = 1; i <= 8; ++i)
        {
            Transform temTrans = GetTrans("equip" + i);
            m_equipTrans.Add(temTrans);
        }
        // The two weapon slots take indexes 8 and 9, after the eight gear slots.
        m_equipTrans.Add(GetTrans("switch1"));
        m_equipTrans.Add(GetTrans("switch2"));

        m_vip = GetTrans(GetTrans("name_root"), "vip");
        m_name = GetTrans("name");
        Transform temTransZdl_root = GetTrans("zdl_root");
        Transform temTransZdl = GetTrans(GetTrans("zdl_root"), "zdl");
        m_combatValue = GetTrans(GetTrans("zdl_root"), "value");
        // Both ratios are formatted to two decimals before comparing, so near-4:3 screens also
        // match. For example, 1024x768 gives "1.33", the same as 4/3, and moves the combat power
        // block to (-279, -260).
        if ((Screen.width / (float)Screen.height).ToString("f2") == (4f / 3f).ToString("f2"))
        {
            temTransZdl_root.localPosition = new Vector3(-279f, -260f, 0f);
        }
        m_attackValue = GetTrans("zdl1");
        m_exp = GetTrans("slider");
        m_expLabel = GetTrans(m_exp, "num");
        m_bagScrollViewTransSmall1 = GetTrans("ScrollView_small1");
        m_bagScrollViewTransSmall2 = GetTrans("ScrollView_small2");
        m_bagScrollViewTransSmall3 = GetTrans("ScrollView_small3");
        m_bagScrollViewTransBig = GetTrans("ScrollView_big");
        // Loads the cell prefab. Its name becomes the prefix of every cell name, which
        // IsClickBagItem later parses.
        m_scrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, "packItem", RessStorgeType.RST_Never) as GameObject;
        // Wraps the packtab children; RefreshBtnGroup drives it by calling ClickButton on "tabN".
        m_buttonGroup = new TortaDorButtonGroup(GetTrans("packtab"), true, false);
        m_switchWeaponBtnTrans = GetTrans("switchWeaponBtn");
        m_oneKeyBtn = GetTrans("btn1");
        m_bigBG = GetTrans("bg_big");
        m_smallBG = GetTrans("bg_small");
        m_suitTrans = GetTrans("taozhuang");
		m_suitLabelStar = GetTrans(m_suitTrans, "label_star");
		SetLabel(GetTrans(GetTrans("step5"), "Label"), TextData.GetText(188001));
    }

    /// <summary>
    /// Subscribes to the events that change the worn gear, the bag or this window's refresh
    /// request.
    /// </summary>
    private void SetEventHandler()
    {
        // Removes this window's earlier handlers first, so creating the window again does not call
        // each handler twice.
        EventSys.Instance.RemoveHander(this);
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshWeaponWindow, OnRefreshWeaponWindow);
        EventSys.Instance.AddHander(EEventType.SelectQualityTips, OnSelectQualityTips);
        EventSys.Instance.AddHander(EEventType.ReConnect_Equip, OnRefreshWeaponWindow);
        EventSys.Instance.AddHander(EEventType.WeaponChanged, OnWeaponChanged);
        EventSys.Instance.AddHander(EEventType.WeaponChange, OnWeaponChange);
        EventSys.Instance.AddHander(EEventType.AddEquipData, OnEquipData_Add);
        EventSys.Instance.AddHander(EEventType.RemoveEquipData, OnEquipData_Remove);
        EventSys.Instance.AddHander(EEventType.AddPackData, OnPackData_Add);
        EventSys.Instance.AddHander(EEventType.RemovePackData, OnPackData_Remove);
        EventSys.Instance.AddHander(EEventType.ModifyPackDataNum, OnPackData_Modify);
        // Award add and remove events use the pack handlers, which look the id up in ResItemsList.
        EventSys.Instance.AddHander(EEventType.AddAwardData, OnPackData_Add);
        EventSys.Instance.AddHander(EEventType.RemoveAwardData, OnPackData_Remove);
    }

    /// <summary>
    /// Handles a weapon swap: the equip tabs 1 and 2 are marked dirty and the shown tab is redrawn,
    /// keeping its scroll position. Nothing happens if the window object is inactive or no window
    /// is current.
    /// </summary>
    private void OnWeaponChange(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        if (this.gameObject != null && this.gameObject.activeSelf
            && m_svNeedRefresh != null && m_svNeedRefresh.Length > 2
            && TortaDorWindowMgr.Instance.GetCurWindowRoot() != null)
        {
            m_svNeedRefresh[1] = true;
            m_svNeedRefresh[2] = true;
            RefreshBag(false);
        }
    }

    /// <summary>
    /// Adds a new equip to tabs 1 and 2 as one shared WeaponBagItem with count 1. Equips that fail
    /// CheckEquipAvailable or have no table row are ignored.
    /// </summary>
    private void OnEquipData_Add(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        EquipData temED = param1 as EquipData;
        if (temED != null && EquipSys.CheckEquipAvailable(temED) && temED.m_tableData != null)
        {
            WeaponBagItem temWBI = new WeaponBagItem();
            temWBI.m_equip = temED;
            temWBI.m_icon = temED.m_tableData.icon;
            temWBI.m_quality = temED.m_tableData.quality;
            temWBI.m_num = 1;
            temWBI.m_type = temED.m_tableData.type;

            m_bagItems1.Add(temWBI);
            m_bagItems2.Add(temWBI);
            m_svNeedRefresh[1] = true;
            m_svNeedRefresh[2] = true;
            // The lists and flags are updated in any case, but cells are rebuilt only while this
            // window is current and an equip tab is shown. Other tabs rebuild when the user
            // switches to them.
            if (TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum)
            {
                if (m_btnChooseIndex == 1 || m_btnChooseIndex == 2)
                {
                    RefreshBag(false);
                }
            }
        }
    }

    /// <summary>
    /// Removes every entry in tabs 1 and 2 that EquipSys.CheckEquipEqual matches to the given
    /// equip, then marks both tabs dirty.
    /// </summary>
    private void OnEquipData_Remove(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        EquipData temED = param1 as EquipData;
        if (temED == null)
        {
            return;
        }

        // RemoveAll also removes duplicates, so two entries for the same equip both go.
        m_bagItems1.RemoveAll(delegate(WeaponBagItem wbi) { return EquipSys.CheckEquipEqual(temED, wbi.m_equip); });
        m_bagItems2.RemoveAll(delegate(WeaponBagItem wbi) { return EquipSys.CheckEquipEqual(temED, wbi.m_equip); });
        m_svNeedRefresh[1] = true;
        m_svNeedRefresh[2] = true;
        WindowRoot temCurrentWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot();
        if (temCurrentWindow != null && temCurrentWindow.m_currentWindowEnum == this.m_currentWindowEnum)
        {
            if (m_btnChooseIndex == 1 || m_btnChooseIndex == 2)
            {
                RefreshBag(false);
            }
        }
    }

    /// <summary>
    /// Builds an entry for the new pack item and adds it to each tab whose type check accepts the
    /// item's type. A type can pass more than one check, and each such tab then holds the same
    /// entry object.
    /// </summary>
    private void OnPackData_Add(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        BagItem temBI = param1 as BagItem;
        if (temBI == null)
        {
            return;
        }

        // An id with no row in ResItemsList is ignored, so the bag only ever holds items it can
        // draw.
        ResItem temRI = ResourceSys.Instance.GetEntry<ResItemsList>(temBI.id) as ResItem;
        if (temRI == null)
        {
            return;
        }

        WeaponBagItem temWBI = new WeaponBagItem();
        temWBI.m_item = temRI;
        temWBI.m_icon = temRI.icon;
        temWBI.m_quality = temRI.quality;
        temWBI.m_num = temBI.num;
        temWBI.m_type = temRI.type;
        temWBI.m_gettime = temBI.gettime;

        // Allows at most one redraw per event, even when the item lands in several tabs.
        bool temCanRefresh = true;
        if (EquipSys.CheckTypeIsItem(temRI.type))
        {
            m_bagItems1.Add(temWBI);
            m_svNeedRefresh[1] = true;
            if (temCanRefresh
                && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum
                && m_btnChooseIndex == 1)
            {
                RefreshBag(false);
                temCanRefresh = false;
            }
        }
        if (EquipSys.CheckTypeIsOtherItem(temRI.type))
        {
            m_bagItems3.Add(temWBI);
            m_svNeedRefresh[3] = true;

            if (temCanRefresh
                && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum
                && m_btnChooseIndex == 3)
            {
                RefreshBag(false);
                temCanRefresh = false;
            }
        }
        if (EquipSys.CheckTypeIsDebrisItem(temRI.type))
        {
            m_bagItems4.Add(temWBI);
            m_svNeedRefresh[4] = true;
            if (temCanRefresh
                && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum
                && m_btnChooseIndex == 4)
            {
                RefreshBag(false);
                temCanRefresh = false;
            }
        }
    }

    /// <summary>
    /// Removes a pack item from each tab whose type check accepts it. Items of type 19 are matched
    /// by id and gettime, so only that one instance goes; any other type removes every entry with
    /// the id.
    /// </summary>
    private void OnPackData_Remove(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        BagItem temBI = param1 as BagItem;
        if (temBI == null)
        {
            return;
        }

        ResItem temRI = ResourceSys.Instance.GetEntry<ResItemsList>(temBI.id) as ResItem;
        if (temRI == null)
        {
            return;
        }

        bool temCanRefresh = true;
        if (EquipSys.CheckTypeIsItem(temRI.type))
        {
            // Two type 19 entries with the same id but different gettime values are separate bag
            // entries, so the gettime must match as well.
            if (temRI.type == 19)
            {
                m_bagItems1.RemoveAll(delegate(WeaponBagItem x) { return x.m_item != null && x.m_item.ID == temRI.ID && x.m_gettime == temBI.gettime; });
            }
            else
            {
                m_bagItems1.RemoveAll(delegate(WeaponBagItem x) { return x.m_item != null && x.m_item.ID == temRI.ID; });
            }
            m_svNeedRefresh[1] = true;

            if (temCanRefresh
                && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum
                && m_btnChooseIndex == 1)
            {
                RefreshBag(false);
                temCanRefresh = false;
            }
        }
        if (EquipSys.CheckTypeIsOtherItem(temRI.type))
        {
            if (temRI.type == 19)
            {
                m_bagItems3.RemoveAll(delegate(WeaponBagItem x) { return x.m_item != null && x.m_item.ID == temRI.ID && x.m_gettime == temBI.gettime; });
            }
            else
            {
                m_bagItems3.RemoveAll(delegate(WeaponBagItem x) { return x.m_item != null && x.m_item.ID == temRI.ID; });
            }
            m_svNeedRefresh[3] = true;

            if (temCanRefresh
                && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum
                && m_btnChooseIndex == 3)
            {
                RefreshBag(false);

                temCanRefresh = false;
            }
        }
        if (EquipSys.CheckTypeIsDebrisItem(temRI.type))
        {
            // The debris tab always matches by id alone, whatever the type.
            m_bagItems4.RemoveAll(delegate(WeaponBagItem wbi) { return wbi.m_item != null && wbi.m_item.ID == temRI.ID; });
            m_svNeedRefresh[4] = true;
            if (temCanRefresh
                && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum
                && m_btnChooseIndex == 4)
            {
                RefreshBag(false);

                temCanRefresh = false;
            }
        }
    }

    /// <summary>
    /// Updates an item's count in each tab whose type check accepts it, or adds the item if no
    /// entry matches. Counts of zero or less return at once and leave the lists unchanged.
    /// </summary>
    private void OnPackData_Modify(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        BagItem temBI = param1 as BagItem;
        if (temBI == null)
        {
            return;
        }

        if (temBI.num <= 0)
        {
            return;
        }

        ResItem temRI = ResourceSys.Instance.GetEntry<ResItemsList>(temBI.id) as ResItem;
        if (temRI == null)
        {
            return;
        }

        bool temCanRefresh = true;
        // Nothing is changed while no window is current.
        if (TortaDorWindowMgr.Instance.GetCurWindowRoot() != null)
        {
            if (EquipSys.CheckTypeIsItem(temRI.type))
            {
                ModifyPackData(temRI, temBI, ref m_bagItems1);
                m_svNeedRefresh[1] = true;
                if (temCanRefresh
                    && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum
                    && m_btnChooseIndex == 1)
                {
                    RefreshBag(false);
                    temCanRefresh = false;
                }
            }
            if (EquipSys.CheckTypeIsOtherItem(temRI.type))
            {
                ModifyPackData(temRI, temBI, ref m_bagItems3);
                m_svNeedRefresh[3] = true;
                if (temCanRefresh
                    && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum
                    && m_btnChooseIndex == 3)
                {
                    RefreshBag(false);
                    temCanRefresh = false;
                }
            }
            if (EquipSys.CheckTypeIsDebrisItem(temRI.type))
            {
                ModifyPackData(temRI, temBI, ref m_bagItems4);
                m_svNeedRefresh[4] = true;
                if (temCanRefresh
                    && TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum
                    && m_btnChooseIndex == 4)
                {
                    RefreshBag(false);
                    temCanRefresh = false;
                }
            }
        }
    }

    /// <summary>
    /// Finds the first entry with the same item id and copies the new count and gettime into it.
    /// For type 19 the gettime must also match. For example, type 19 entries with gettime 100 and
    /// 200 and an update carrying 200: only the second entry is changed. If nothing matches, a new
    /// entry is appended.
    /// </summary>
    private void ModifyPackData(ResItem res, BagItem bi, ref List<WeaponBagItem> wbis)
    {
        bool temAddDataToBI = false;
        for (int i = 0; i < wbis.Count; ++i)
        {
            if (wbis[i].m_item != null && wbis[i].m_item.ID == res.ID)
            {
                if (wbis[i].m_item.type != 19 || wbis[i].m_gettime == bi.gettime)
                {
                    wbis[i].m_num = bi.num;
                    wbis[i].m_gettime = bi.gettime;
                    temAddDataToBI = true;
                    break;
                }
            }
        }
        if (!temAddDataToBI)
        {
            WeaponBagItem temWBI = new WeaponBagItem();
            temWBI.m_item = res;
            temWBI.m_icon = res.icon;
            temWBI.m_quality = res.quality;
            temWBI.m_num = bi.num;
            temWBI.m_type = res.type;
            temWBI.m_gettime = bi.gettime;
            wbis.Add(temWBI);
        }
    }

    /// <summary>
    /// Adds an award package as a single entry, carrying its gettime and opentime, to tabs 1 and 3.
    /// It redraws when tab 1, 2 or 3 is shown.
    /// </summary>
    private void OnAwardData_Add(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        getPackInfo temGPI = param1 as getPackInfo;
        if (temGPI == null)
        {
            return;
        }

        // Award ids are resolved through SvrPackageData, not ResItemsList.
        ResItem temRI = SvrPackageData.Instance.GetResItem(temGPI.id);
        if (temRI == null)
        {
            return;
        }

        WeaponBagItem temWBI = new WeaponBagItem();
        temWBI.m_item = temRI;
        temWBI.m_icon = temRI.icon;
        temWBI.m_quality = temRI.quality;
        temWBI.m_num = 1;
        temWBI.m_type = temWBI.m_item.type;
        temWBI.m_gettime = temGPI.gettime;
        temWBI.m_openTime = temGPI.opentime;

        m_bagItems1.Add(temWBI);
        m_bagItems3.Add(temWBI);
        m_svNeedRefresh[1] = true;
        m_svNeedRefresh[3] = true;
        if (TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum)
        {
            if (m_btnChooseIndex == 1 || m_btnChooseIndex == 2 || m_btnChooseIndex == 3)
            {
                RefreshBag(false);
            }
        }
    }

    /// <summary>
    /// Removes every tab 1 and tab 3 entry whose item id equals the award id, then redraws if one
    /// of those tabs is shown.
    /// </summary>
    private void OnAwardData_Remove(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        getPackInfo temGPI = param1 as getPackInfo;
        if (temGPI == null)
        {
            return;
        }

        m_bagItems1.RemoveAll(delegate(WeaponBagItem wbi) { return wbi.m_item != null && wbi.m_item.ID == temGPI.id; });
        m_bagItems3.RemoveAll(delegate(WeaponBagItem wbi) { return wbi.m_item != null && wbi.m_item.ID == temGPI.id; });
        m_svNeedRefresh[1] = true;
        m_svNeedRefresh[3] = true;
        if (TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum == this.m_currentWindowEnum)
        {
            if (m_btnChooseIndex == 1 || m_btnChooseIndex == 3)
            {
                RefreshBag(false);
            }
        }
    }

    /// <summary>
    /// A weapon change redraws the whole window and keeps the bag scroll position.
    /// </summary>
    private void OnWeaponChanged(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        OnRefreshWeaponWindow(EEventType.EventTypeNull, false);
    }

    /// <summary>
    /// Full redraw. It returns at once while the window is closed; otherwise it sorts, makes sure
    /// the views exist and refreshes every section. Param1, when given, must be a bool that says
    /// whether to reset the bag to its top; without it the position is kept.
    /// </summary>
    private void OnRefreshWeaponWindow(EEventType eventId = EEventType.EventTypeNull, object param1 = null, object param2 = null)
    {
        if (m_open == false)
        {
            return;
        }

        TidyBagItems();

        InitScrollView();
        bool isResetCameraPosition = false;
        if (param1 != null)
        {
            isResetCameraPosition = (bool)param1;
        }
        InitWindowDetail(isResetCameraPosition);
    }

    /// <summary>
    /// Answer from the quality tips window. Only a param2 of 1 starts a sale; param1 is the quality
    /// bit mask.
    /// </summary>
    private void OnSelectQualityTips(EEventType eventId, object param1, object param2)
    {
        if (m_open == false)
        {
            return;
        }

        if ((int)param2 != 1)
        {
            return;
        }

        SellSelectQualityItem((int)param1);
    }

    /// <summary>
    /// Collects up to 300 equips and items from the shown tab whose quality passes the mask, then
    /// asks for confirmation. Confirming sends one equip sell request and one batch item sell
    /// request. Each response clears its own pending flag, and the sold tip is shown by whichever
    /// response finds both flags clear. Example: 2 equips worth 50 each and one stack of 3 items
    /// priced 10 give a tip with count 5 and money 130.
    /// </summary>
    private void SellSelectQualityItem(int flag)
    {
        // Stores the chosen mask on EquipSys.
        EquipSys.Instance.m_sell_quality = flag;

        List<EquipData> temEquips = new List<EquipData>();
        List<ResItem> temItems = new List<ResItem>();
        int temEquipNum = 0;
        int temItemNum = 0;
        int temTotalSellMoney = 0;
        bool temHasEquip = false;
        bool temHasItem = false;

        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            // Stops at 300 equips and items combined; entries past that are left for a later sale.
            if (temEquips.Count + temItems.Count >= 300)
            {
                break;
            }
            WeaponBagItem temWBI = m_bagItems[i];
            if (temWBI.m_equip != null)
            {
                // Equip money is added now through CalcSellPrice; item money is added only after
                // confirmation, from the current stack size.
                if (CheckQuality(temWBI.m_equip.m_tableData.quality, flag))
                {
                    temEquips.Add(temWBI.m_equip);
                    temEquipNum++;
                    temTotalSellMoney += EquipSys.CalcSellPrice(temWBI.m_equip, true);
                    temHasEquip = true;
                }
            }
            else if (temWBI.m_item != null)
            {
                if (CheckQuality(temWBI.m_item.quality, flag))
                {
                    temItems.Add(temWBI.m_item);
                    temHasItem = true;
                }
            }
        }

        // If nothing matches, the quality window closes and no dialog is shown.
        if (temEquips.Count <= 0 && temItems.Count <= 0)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, false, 0, "");
            return;
        }

        HandleErrorWindow.m_contentStr = TextData.GetText(2923);
        // Runs when the dialog's confirm button is pressed. The locals captured here are shared by
        // both response callbacks.
        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
        {
            //请求出售装备
            if (temEquips.Count > 0)
            {
                EquipSys.Instance.ReqSell(temEquips, delegate(tortador.SCPackage msg)
                {
                    // The equip part is done. The tip appears here only if the item part is
                    // already done or had nothing to sell.
                    temHasEquip = false;
                    // Queued after the sold pieces' RemoveEquipData events, so the tab is drawn without them.
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
                    InitTopBar();
                    if (!temHasEquip && !temHasItem)
                    {
                        if (temEquipNum > 0)
                        {
                            ShowTips(TextData.GetText(105003, new string[] { (temEquipNum + temItemNum).ToString(), temTotalSellMoney.ToString() }));
                            SoundManager.instance.PlaySounds(EnumUISounds.UI_Sell_1, null);
                        }
                    }
                });
            }
            else
            {
                // With no equips, this part counts as done at once so the item response can show
                // the tip.
                temHasEquip = false;
            }


            //请求包裹物品出售
            CSPackageBody reqSellBody = new CSPackageBody();
            reqSellBody.bagBatchSellReq = new CSBagBatchSellReq();
            for (int i = 0; i < temItems.Count; ++i)
            {
                tortador.BagItem temBI = new tortador.BagItem();
                temBI.id = temItems[i].ID;
                // Sells the whole stack: the count comes from PackSys at confirm time, not from
                // the bag entry.
                temBI.num = PackSys.CreateInstance().GetItemByID(temBI.id).num;
                reqSellBody.bagBatchSellReq.items.Add(temBI);

                temItemNum += temBI.num;
                temTotalSellMoney += temBI.num * temItems[i].price;
            }
            // The batch request is sent only if the sold stacks total more than zero.
            if (temItemNum > 0)
            {

                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_BATCH_SELL_REQ, reqSellBody, delegate(tortador.SCPackage msg)
                {
                    temHasItem = false;
                    // Redraws directly here, while the equip path queues an event for it.
                    OnRefreshWeaponWindow(EEventType.EventTypeNull, false);
                    if (!temHasEquip && !temHasItem)
                    {
                        if (temItemNum > 0)
                        {
                            ShowTips(TextData.GetText(105003, new string[] { (temEquipNum + temItemNum).ToString(), temTotalSellMoney.ToString() }));
                            SoundManager.instance.PlaySounds(EnumUISounds.UI_Sell_1, null);
                            SetPlayerWindowTabRedPoint();
                        }
                    }
                }, null, true, false, true);
            }
            else
            {
                // With nothing to sell in the item part, it counts as done so the equip response
                // can show the tip.
                temHasItem = false;
            }
            // The quality window is closed as soon as the requests are sent, without waiting for
            // the responses.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, false, 0, "");
        };
        HandleErrorWindow.m_noCallBack = delegate(object p1, object p2)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, false, 0, "");
        };
        // Opens the shared confirm dialog, which uses the callbacks set just above.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
    }

    /// <summary>
    /// Tests quality against the sell mask. Bit 0 matches a raw quality of 0. Bits 1, 2 and 3 match
    /// when the x of GetQualityByAdvLevel is 2, 3 or 4. Example: flag 5 sets bits 0 and 2, so it
    /// accepts quality 0 or any quality whose x is 3.
    /// </summary>
    private bool CheckQuality(int quality, int flag)
    {
        if ((flag & (1 << 0)) != 0)
        {
            if (quality == 0)
            {
                return true;
            }
        }
        if ((flag & (1 << 1)) != 0)
        {
            if (TortaDorUITools.GetQualityByAdvLevel(quality).x == 2)
            {
                return true;
            }
        }
        if ((flag & (1 << 2)) != 0)
        {
            if (TortaDorUITools.GetQualityByAdvLevel(quality).x == 3)
            {
                return true;
            }
        }
        if ((flag & (1 << 3)) != 0)
        {
            if (TortaDorUITools.GetQualityByAdvLevel(quality).x == 4)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Routes a click by the object's name. Fixed buttons are matched first; then the click is
    /// tried as a tab, a gear slot and a bag cell, in that order, and the first match ends the
    /// handler.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick refuses never reach the base handler or the switch below.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        if (gb == null)
        {
            return;
        }
        switch (gb.name)
        {
            case "switch1":
                OnMainWeaponClicked();
                break;

            case "switch2":
                OnSecondaryWeaponClicked();
                break;

            case "switchWeaponBtn":
                OnSwitchWeaponClicked();
                break;

            case "detailBtn":
                OnDetailClicked();
                break;

            case "btn1":
                OnOneKeySellClicked();
                break;

            case "btn2":
                OnTidyClicked();
                break;

            // The step buttons switch to other player sub-windows. CheckOpenFunction hides step2
            // to step4 until their unlock levels are reached.
            case "step2":
                SwitchPlayerItemWindow(PlayerWindowSwitchType.Avatar);
                break;

            case "step3":
                SwitchPlayerItemWindow(PlayerWindowSwitchType.Wing);
                break;

            case "step4":
                SwitchPlayerItemWindow(PlayerWindowSwitchType.Ornament);
                break;

            case "step5":
                SwitchPlayerItemWindow(PlayerWindowSwitchType.Title);
                break;

			case "taozhuang":
				ClickTaozhuangBtn();
                break;
        }

        if (gb != null)
        {
            // Fixed buttons also go through these checks, but their names and parents do not match
            // the tab, equip or packItem patterns.
            if (IsClickBtnGroup(gb))
            {
                return;
            }
            if (IsClickEquip(gb))
            {
                return;
            }
            if (IsClickBagItem(gb))
            {
                return;
            }
        }
    }

	/// <summary>
	/// Opens the equip tips window with only the player's suit bonus item and no selected equip.
	/// </summary>
	private void ClickTaozhuangBtn()
	{
		EquipTipsUIWindow.SetTipsInfo(null, EquipSys.Instance.GetSelfEquipSuitBuffItem());
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 2, "");
	}

    /// <summary>
    /// A tab is recognised by its parent's name, exactly "tab" plus one digit, which becomes the
    /// tab index. Choosing tab 4 increments EquipSys.m_clickedComposeBtnGroup when the debris can
    /// be combined and resets it to 0 when not.
    /// </summary>
    private bool IsClickBtnGroup(GameObject gb)
    {
        // Reads the parent's name, because the clicked object is a child of the tabN node.
        string temClickedBtnName = gb.transform.parent.name;
        if (temClickedBtnName.Length == 4 && temClickedBtnName.Substring(0, 3).Equals("tab"))
        {
            m_btnChooseIndex = int.Parse(temClickedBtnName.Substring(3));
            if (m_btnChooseIndex == 4)
            {
                List<WeaponBagItem> temWBIs = new List<WeaponBagItem>();
                // Loads a fresh debris list from EquipSys instead of using m_bagItems4.
                EquipSys.GetBagItems(ref temWBIs, EquipSys.CheckTypeIsDebrisItem);
                if (EquipSys.CheckCanCompound(temWBIs))
                {
                    EquipSys.m_clickedComposeBtnGroup++;
                }
                else
                {
                    EquipSys.m_clickedComposeBtnGroup = 0;
                }
            }
            OnBtnGroupClicked();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Highlights the new tab and redraws its bag from the top.
    /// </summary>
    private void OnBtnGroupClicked()
    {
        RefreshBtnGroup();
        RefreshBag(true);
    }

    /// <summary>
    /// Bag cells are named "&lt;prefab name&gt;_&lt;index&gt;" by InitBagItem. Substring(9) skips
    /// the eight-letter "packItem" prefix and the underscore, so "packItem_12" selects index 12 in
    /// the shown tab's view before OnBagClicked runs.
    /// </summary>
    private bool IsClickBagItem(GameObject go)
    {
        string temClickedGoName = go.name;
        if (temClickedGoName.Length > 8 && temClickedGoName.Substring(0, 8).Equals("packItem"))
        {
            int pos = int.Parse(temClickedGoName.Substring(9));
            if (m_btnChooseIndex == 1)
            {
                m_itemScrollViewBig.SelectIndex = pos;
            }
            else if (m_btnChooseIndex == 2)
            {
                m_itemScrollViewSmall1.SelectIndex = pos;
            }
            else if (m_btnChooseIndex == 3)
            {
                m_itemScrollViewSmall2.SelectIndex = pos;
            }
            else if (m_btnChooseIndex == 4)
            {
                m_itemScrollViewSmall3.SelectIndex = pos;
            }
            OnBagClicked(pos);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens the right popup for the clicked cell of the shown tab. Types 11 and 19 open the price
    /// bag window, type 12 opens the random bag window, and anything else opens equip tips.
    /// Positions past the end of the list are ignored.
    /// </summary>
    private void OnBagClicked(int pos)
    {
        if (pos >= m_bagItems.Count)
        {
            return;
        }

        WeaponBagItem temWBI = m_bagItems[pos];
        if (temWBI.m_type == 11 || temWBI.m_type == 19)
        {
            // The gettime is passed along because type 19 entries are told apart by it.
            HandlePriceBagWindow.InitData(temWBI.m_item, null, true, temWBI.m_gettime);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0, "");
            return;
        }

        if (temWBI.m_type == 12)
        {
            HandleRandomBagOpenWindow.OpenRandomBagOpenWindow(temWBI.m_item.ID);
            return;
        }

        EquipTipsUIWindow.SetTipsInfo(temWBI);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0, "");
    }

    /// <summary>
    /// Slot objects are named "equip" plus a number, so "equip3" opens slot 3.
    /// </summary>
    private bool IsClickEquip(GameObject go)
    {
        string temClickedGoName = go.name;
        if (temClickedGoName.Length > 5 && temClickedGoName.Substring(0, 5).Equals("equip"))
        {
            int pos = int.Parse(temClickedGoName.Substring(5));
            OnEquipClicked(pos);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Shows tips for the equip worn in slot pos, with the suit bonus and the rune info for that
    /// slot. Positions above SecondaryWeapon, and slots whose equip fails CheckEquipAvailable, do
    /// nothing.
    /// </summary>
    private void OnEquipClicked(int pos)
    {
        if (pos > (int)EquipPos.SecondaryWeapon)
        {
            return;
        }

        EquipData temEquip = EquipSys.Instance.GetEquipedEquip(pos);
        if (!EquipSys.CheckEquipAvailable(temEquip))
        {
            return;
        }

        // m_type 80 is set on the tips item for a worn equip, unlike bag entries whose m_type
        // comes from the table.
        EquipTipsUIWindow.SetTipsInfo(new WeaponBagItem() { m_equip = temEquip, m_type = 80 }, EquipSys.Instance.GetSelfEquipSuitBuffItem(),
            CFuWenSys.GetToolTipsFuWenItem((EquipPos)pos, temEquip, CFuWenSys.Instance.GetOwnHoleMap()));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true, 0, "");
    }

    private void OnMainWeaponClicked()
    {
        OnEquipClicked((int)EquipPos.MainWeapon);
    }

    private void OnSecondaryWeaponClicked()
    {
        OnEquipClicked((int)EquipPos.SecondaryWeapon);
    }

    /// <summary>
    /// Asks the server to swap the main and secondary weapons, but only when a secondary weapon may
    /// be worn. On reply it redraws, then raises WeaponChange immediately, which makes
    /// OnWeaponChange rebuild the equip tabs.
    /// </summary>
    private void OnSwitchWeaponClicked()
    {
        if (!EquipSys.CheckCanWearSecondaryWeapon())
        {
            return;
        }

        EquipSys.Instance.ReqSwapWeapon(WeaponSwapType.Normal, delegate(SCPackage msg)
        {
            OnRefreshWeaponWindow(EEventType.EventTypeNull, false);
            EventSys.Instance.AddEventNow(EEventType.WeaponChange);
        });
    }

    bool CheckCanSwitchWeapon()
    {
        return true;
    }

    /// <summary>
    /// Opens the quality picker with state 100 plus the current tab; its answer comes back through
    /// OnSelectQualityTips.
    /// </summary>
    private void OnOneKeySellClicked()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, true, 100 + m_btnChooseIndex, "", null);
    }

    /// <summary>
    /// Sorts the shown tab and rebuilds its cells, resetting the view to the top but keeping the
    /// selected index. Unlike RefreshBag, it does not check the dirty flag.
    /// </summary>
    private void OnTidyClicked()
    {
        TidyBagItems();
        if (m_btnChooseIndex == 1)
        {
            m_itemScrollViewBig.InitItemCount(m_bagItems.Count, true);
            m_itemScrollViewBig.SelectIndex = m_itemChooseIndex;
        }
        else if (m_btnChooseIndex == 2)
        {
            m_itemScrollViewSmall1.InitItemCount(m_bagItems.Count, true);
            m_itemScrollViewSmall1.SelectIndex = m_itemChooseIndex;
        }
        else if (m_btnChooseIndex == 3)
        {
            m_itemScrollViewSmall2.InitItemCount(m_bagItems.Count, true);
            m_itemScrollViewSmall2.SelectIndex = m_itemChooseIndex;
        }
        else if (m_btnChooseIndex == 4)
        {
            m_itemScrollViewSmall3.InitItemCount(m_bagItems.Count, true);
            m_itemScrollViewSmall3.SelectIndex = m_itemChooseIndex;
        }
    }

    /// <summary>
    /// Sorts the shown tab's list in place. Equips come before items. Equips are ordered by quality
    /// high to low, then equip_id high to low, then strength level high to low; items by quality
    /// high to low, then ID high to low. List.Sort is not stable, so entries that compare Equal can
    /// change places between sorts.
    /// </summary>
    private void TidyBagItems()
    {
        int Before = -1;
        int After = 1;
        int Equal = 0;
        m_bagItems.Sort(delegate(WeaponBagItem wbi1, WeaponBagItem wbi2)
        {
            // Every non-equip entry is expected to have m_item set, since its quality and ID are
            // read without a null check.
            if (wbi1.m_equip == null)
            {
                if (wbi2.m_equip == null)
                {
                    //道具按品质和ID排序
                    if (wbi1.m_item.quality > wbi2.m_item.quality)
                    {
                        return Before;
                    }
                    if (wbi1.m_item.quality < wbi2.m_item.quality)
                    {
                        return After;
                    }
                    if (wbi1.m_item.ID > wbi2.m_item.ID)
                    {
                        return Before;
                    }
                    if (wbi1.m_item.ID < wbi2.m_item.ID)
                    {
                        return After;
                    }
                    return Equal;
                }
                return After;
            }
            else
            {
                if (wbi2.m_equip == null)
                {
                    return Before;
                }
                //装备按品质、ID和强化等级排序
                if (wbi1.m_equip.m_tableData.quality > wbi2.m_equip.m_tableData.quality)
                {
                    return Before;
                }
                if (wbi1.m_equip.m_tableData.quality < wbi2.m_equip.m_tableData.quality)
                {
                    return After;
                }
                if (wbi1.m_equip.m_equipID.equip_id > wbi2.m_equip.m_equipID.equip_id)
                {
                    return Before;
                }
                if (wbi1.m_equip.m_equipID.equip_id < wbi2.m_equip.m_equipID.equip_id)
                {
                    return After;
                }
                if (wbi1.m_equip.m_strengthLv > wbi2.m_equip.m_strengthLv)
                {
                    return Before;
                }
                if (wbi1.m_equip.m_strengthLv < wbi2.m_equip.m_strengthLv)
                {
                    return After;
                }
                return Equal;
            }
        });
        // After sorting, the first equip whose equip_id equals the id from NeedSortEquipBag is
        // moved to the front, ahead of the sort order.
        int temEquipID = NewPlayerGuideSys.Instance.NeedSortEquipBag();
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            if (m_bagItems[i].m_equip != null)
            {
                if (m_bagItems[i].m_equip.m_equipID.equip_id == temEquipID)
                {
                    WeaponBagItem temWBI = m_bagItems[i];
                    m_bagItems.RemoveAt(i);
                    m_bagItems.Insert(0, temWBI);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Builds a space-separated string of the shown tab's equip and item IDs in display order.
    /// </summary>
    private void LogBagItems()
    {
        string temLogInfo = "";
        for (int i = 0; i < m_bagItems.Count; ++i)
        {
            WeaponBagItem tem = m_bagItems[i];
            if (tem.m_equip != null)
            {
                temLogInfo += tem.m_equip.m_equipID.equip_id;
            }
            else if (tem.m_item != null)
            {
                temLogInfo += tem.m_item.ID;
            }
            temLogInfo += " ";
        }
    }

    /// <summary>
    /// Rebuilds the shared attribute set from the player's total attributes and opens the attribute
    /// tips window. The set is cleared before it is filled, so old values do not carry over.
    /// </summary>
    private void OnDetailClicked()
    {
        if (HandleAttributeWindow.m_attr == null)
        {
            HandleAttributeWindow.m_attr = new AttributeSet();
        }
        CAttributeDataMgr.AddSelfAttribute();
        HandleAttributeWindow.m_attr.Clear();

        HandleAttributeWindow.GetAttributeData(HandleAttributeWindow.m_attr, CPlayer.GetSelf(), CreatureAttributeValueType.Total);

        HandleAttributeWindow.m_title = TextData.GetText(103049);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window, true, 0, "");
    }
    #endregion

    #region 刷新
    /// <summary>
    /// Redraws every section of the window in a fixed order. RefreshBtnGroup runs before
    /// RefreshBag, which needs the tab highlight and its reset of the selected index. Afterwards it
    /// runs any pending follow-up from s_state and bumps EquipSys.m_clickedUpgrade on every call.
    /// </summary>
    private void InitWindowDetail(bool isResetCameraPosition = true)
    {
        InitTopBar();
        CheckOpenFunction();
        RefreshNameInfo();
        RefreshEquips();
        RefreshWeapon();
        RefreshCombatValueInfo();
        RefreshExp();
        RefreshBtnGroup();
        RefreshBag(isResetCameraPosition);
        RefreshPlayerModle();
        RefreshSuitButton();
        SetPlayerWindowTabRedPoint();

        // Draws the model a second time 0.05 seconds later, in addition to the RefreshPlayerModle
        // call just above.
        StartCoroutine(WaitSetPlayCollider());
        SetSecondWindow(s_state);
        
		EquipSys.m_clickedUpgrade++;
    }

    /// <summary>
    /// Shows the suit star label only when the player has a suit bonus item with a table row and a
    /// nonzero quality.
    /// </summary>
    public void RefreshSuitButton()
    {
        var temItem = EquipSys.Instance.GetSelfEquipSuitBuffItem();
        if (temItem == null || temItem.ID == null || temItem.ID.quality == 0)
        {
            SetActive(m_suitLabelStar, false);
            return;
        }
        SetActive(m_suitLabelStar, true);
        SetLabel(m_suitLabelStar, WindowRoot.GetEquipStarText(temItem.ID.star));
    }

    /// <summary>
    /// Coroutine that waits 0.05 seconds and then draws the player model again.
    /// </summary>
    private IEnumerator WaitSetPlayCollider()
    {
        yield return new WaitForSeconds(0.05f);
        RefreshPlayerModle();
    }

    /// <summary>
    /// Creates each of the four scroll views the first time it is needed and reuses it after that.
    /// All four share the cell prefab and the same three callbacks, so the cell contents depend
    /// only on which tab list m_bagItems returns. Cell pitch is the spacer plus the widget size; an
    /// 88-wide cell with a spacer of 4 gives 92.
    /// </summary>
    private void InitScrollView()
    {
        if (m_itemScrollViewCSBig == null)
        {
            m_itemScrollViewCSBig = new List<CScrollConstruct>();
        }
        if (m_itemScrollViewBig == null)
        {
            m_itemScrollViewCSBig.Add(new CScrollConstruct(m_scrollViewItem, new Vector3(88, 88, 0), 5));
            m_itemScrollViewBig = m_bagScrollViewTransBig.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            float temSpacer = GetTrans("ScrollView_big").GetComponent<TortaDorScrollViewSpacer>().itemSpacer;
            {
                m_itemScrollViewBig.Init(m_bagScrollViewTransBig, m_scrollViewItem, InitBagItem, SelectedBagItem, UnSelectedBagItem,
                    new Vector2(temSpacer + m_scrollViewItem.GetComponent<UIWidget>().width, temSpacer + m_scrollViewItem.GetComponent<UIWidget>().height), new Vector2(4, 6),
                    LimitScrollViewDirection.SVD_Vertical, false);
            }
        }

        if (m_itemScrollViewCSSmall1 == null)
        {
            m_itemScrollViewCSSmall1 = new List<CScrollConstruct>();
        }
        if (m_itemScrollViewSmall1 == null)
        {
            m_itemScrollViewCSSmall1.Add(new CScrollConstruct(m_scrollViewItem, new Vector3(88, 88, 0), 5));
            m_itemScrollViewSmall1 = m_bagScrollViewTransSmall1.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            float temSpacer = GetTrans("ScrollView_small1").GetComponent<TortaDorScrollViewSpacer>().itemSpacer;
            {
                m_itemScrollViewSmall1.Init(m_bagScrollViewTransSmall1, m_scrollViewItem, InitBagItem, SelectedBagItem, UnSelectedBagItem,
                    new Vector2(temSpacer + m_scrollViewItem.GetComponent<UIWidget>().width, temSpacer + m_scrollViewItem.GetComponent<UIWidget>().height), new Vector2(4, 6),
                    LimitScrollViewDirection.SVD_Vertical, false);
            }
        }

        if (m_itemScrollViewCSSmall2 == null)
        {
            m_itemScrollViewCSSmall2 = new List<CScrollConstruct>();
        }
        if (m_itemScrollViewSmall2 == null)
        {
            m_itemScrollViewCSSmall2.Add(new CScrollConstruct(m_scrollViewItem, new Vector3(88, 88, 0), 5));
            m_itemScrollViewSmall2 = m_bagScrollViewTransSmall2.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            float temSpacer = GetTrans("ScrollView_small2").GetComponent<TortaDorScrollViewSpacer>().itemSpacer;
            {
                m_itemScrollViewSmall2.Init(m_bagScrollViewTransSmall2, m_scrollViewItem, InitBagItem, SelectedBagItem, UnSelectedBagItem,
                    new Vector2(temSpacer + m_scrollViewItem.GetComponent<UIWidget>().width, temSpacer + m_scrollViewItem.GetComponent<UIWidget>().height), new Vector2(4, 6),
                    LimitScrollViewDirection.SVD_Vertical, false);
            }
        }
        if (m_itemScrollViewCSSmall3 == null)
        {
            m_itemScrollViewCSSmall3 = new List<CScrollConstruct>();
        }
        if (m_itemScrollViewSmall3 == null)
        {
            m_itemScrollViewCSSmall3.Add(new CScrollConstruct(m_scrollViewItem, new Vector3(88, 88, 0), 5));
            m_itemScrollViewSmall3 = m_bagScrollViewTransSmall3.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            float temSpacer = GetTrans("ScrollView_small3").GetComponent<TortaDorScrollViewSpacer>().itemSpacer;
            {
                m_itemScrollViewSmall3.Init(m_bagScrollViewTransSmall3, m_scrollViewItem, InitBagItem, SelectedBagItem, UnSelectedBagItem,
                    new Vector2(temSpacer + m_scrollViewItem.GetComponent<UIWidget>().width, temSpacer + m_scrollViewItem.GetComponent<UIWidget>().height), new Vector2(4, 6),
                    LimitScrollViewDirection.SVD_Vertical, false);
            }
        }
    }

    /// <summary>
    /// Fill callback for one cell, called by whichever scroll view is shown. It reads
    /// m_bagItems[index], so the view's item count must come from the same tab's list. It renames
    /// the cell so IsClickBagItem can get the index back.
    /// </summary>
    private void InitBagItem(Transform trans, int index)
    {
        if (trans == null)
        {
            return;
        }
        trans.name = m_scrollViewItem.name + "_" + index;

        Transform temIco = GetTrans(trans, "icon");
        Transform temNum = GetTrans(trans, "num");
        Transform temQulity = GetTrans(trans, "level");
        Transform temUpAin = GetTrans(trans, "canStrongAnim");
        Transform temStar = GetTrans(trans, "label_star");

        WeaponBagItem temWBI = m_bagItems[index];
        if (temWBI == null)
        {
            return;
        }
        LoadIcon(temIco, temWBI.m_icon);
        SetColor(temIco, Color.white);
        if (temWBI.m_equip != null && temWBI.m_equip.m_tableData != null)
        {
            SetEquipPinJie(GetTrans(trans, "pinjie"), temWBI.m_equip.m_promotionLv);
            // The dark panel shows when the equip needs a level above the account's level.
            SetActive(GetTrans(trans, "panel"), temWBI.m_equip.m_tableData.equiplevel > CAccMgr.Instance.Level);
            if (temWBI.m_equip.m_strengthLv > 0)
            {
                SetActive(temNum, true);
                // The strength level is drawn as "+N" with a colour tag, and only when it is above
                // 0.
                SetLabel(temNum, "[4be432]+" + temWBI.m_equip.m_strengthLv);
            }
            else
            {
                SetActive(temNum, false);
            }
            SetActive(temStar, (temWBI.m_equip.m_tableData.star > 0));
            SetLabel(temStar, WindowRoot.GetEquipStarText(temWBI.m_equip.m_tableData.star));
            SetQulity(temQulity, temWBI.m_equip.m_tableData.quality);
            EquipData temOtherEquip = EquipSys.Instance.GetEquipDataByPos(temWBI.m_equip.m_tableData.pos);
            if (temWBI.m_equip.m_tableData.pos == 9)
            {
                // For equips whose table position is 9, the upgrade hint shows if the equip is
                // better than the main or the secondary weapon, or if the refine check passes.
                SetActive(temUpAin, temWBI.m_equip != null && (EquipSys.Instance.CheckIsBetter(temWBI.m_equip, EquipPos.MainWeapon) || EquipSys.Instance.CheckIsBetter(temWBI.m_equip, EquipPos.SecondaryWeapon) || EquipSys.Instance.CheckJingLianRedPoint(temWBI.m_equip, temOtherEquip)));
            }
            else
            {
                SetActive(temUpAin, temWBI.m_equip != null && EquipSys.Instance.CheckIsBetter(temWBI.m_equip, EquipPos.None) || EquipSys.Instance.CheckJingLianRedPoint(temWBI.m_equip, temOtherEquip));
            }
            AddFXForEquipNew(trans, temWBI.m_equip.m_promotionLv, temWBI.m_equip.m_tableData.quality, 1f, 101);
        }
        else
        {
            SetActive(GetTrans(trans, "pinjie"), false);
            AddFXForEquipNew(trans, 0, 0, 1f, 4);
            if (temWBI.m_item != null)
            {
                SetActive(GetTrans(trans, "panel"), temWBI.m_item.equiplevel > CAccMgr.Instance.Level);
                if (temWBI.m_num > 0)
                {
                    SetActive(temNum, true);
                    SetLabel(temNum, temWBI.m_num);
                }
                else
                {
                    SetActive(temNum, false);
                }
                SetActive(temStar, false);
                SetItemQulity(temQulity, temWBI.m_item);
                // An item shows the upgrade hint only if it has a combine recipe and
                // CheckCanCompound passes against the shown tab's list.
                SetActive(temUpAin, CombainWindow.GetComposeByDebrisID(temWBI.m_item.ID) != null && EquipSys.CheckCanCompound(temWBI, m_bagItems));
            }
        }

        // Hides the cell's selection mark; the scroll view's select and unselect callbacks handle
        // selection.
        SetActive(GetTrans(trans, "chose"), false);
    }

    /// <summary>
    /// Stores the selection so redraws that keep the scroll position can select this cell again.
    /// </summary>
    private void SelectedBagItem(Transform trans, int index)
    {
        m_itemChooseIndex = index;
    }

    private void UnSelectedBagItem(Transform trans, int index)
    {

    }

    /// <summary>
    /// Shows the VIP level, name with level and guild text, and the country icon. When the VIP
    /// badge is inactive, the name is moved 20 units left once to close the gap.
    /// </summary>
    private void RefreshNameInfo()
    {
        Transform temVipRootTransform = GetTrans(m_vip, "VIPRoot");
        SetVipTrans(temVipRootTransform, VipSys.Instance.GetVipLv(), true);
        SetLabel(m_name, CAccMgr.Instance.Name + " Lv." + CAccMgr.Instance.Level + GetFormatGuildNameStr());

        SetSpriteFromSelfAtlas(GetTrans(GetTrans("name_root"), "country_ico"), GetCountryIcon(CAccMgr.Instance.CountryType));
        if (!m_nameCorrect)
        {
            if (null != m_name && null != temVipRootTransform && null != temVipRootTransform.gameObject && !temVipRootTransform.gameObject.activeSelf)
            {
                m_name.localPosition = new Vector3(m_name.localPosition.x - 20, m_name.localPosition.y, m_name.localPosition.z);
                m_nameCorrect = true;
            }
        }
    }

    /// <summary>
    /// Draws gear slots 1 to 8. An empty or unusable slot shows only its default background. For a
    /// worn item, the hint priority is: awaken or level-up turns on the red point; otherwise
    /// reforge or promotion turns on the level-up animation.
    /// </summary>
    private void RefreshEquips()
    {
        for (int i = 1; i <= 8; ++i)
        {
            Transform temEquipTransform = m_equipTrans[i - 1];
            EquipData temED = EquipSys.Instance.GetEquipedEquip(i);
            // A slot with no equip at all is not touched, so it keeps whatever was drawn before.
            if (temED != null)
            {
                Transform temTransformQualityIcon = GetTrans(temEquipTransform, "quality");
                Transform temTransformIcon = GetTrans(temEquipTransform, "ico");
                Transform temTransformNum = GetTrans(temEquipTransform, "num");
                Transform temTransformAnim = GetTrans(temEquipTransform, "lvup");
                Transform temStar = GetTrans(temEquipTransform, "label_star");
                Transform temFxroot = GetTrans(temEquipTransform, "fx_root");
                Transform temAwake = GetTrans(temEquipTransform, "awakeRedPoint");
                Transform temPinjie = GetTrans(temEquipTransform, "pinjie");
                Transform temDefault = GetTrans(temEquipTransform, "bgico");
                if (!EquipSys.CheckEquipAvailable(temED))
                {
                    SetActive(temTransformIcon, false);
                    SetActive(temTransformNum, false);
                    SetActive(temTransformAnim, false);
                    SetActive(temTransformQualityIcon, false);
                    SetActive(temStar, false);
                    SetActive(temFxroot, false);
                    SetActive(temAwake, false);
                    SetActive(temPinjie, false);
                    SetActive(temDefault, true);
                }
                else
                {
                    ResItem temRes = temED.m_tableData;
                    if (temRes != null)
                    {
                        SetActive(temTransformIcon, true);
                        LoadIcon(temTransformIcon, temRes.icon);
                        if (temED.m_strengthLv > 0)
                        {
                            SetActive(temTransformNum, true);
                            SetLabel(temTransformNum, "[4be432]+" + temED.m_strengthLv);
                        }
                        else
                        {
                            SetActive(temTransformNum, false);
                        }

                        bool canAwake = EquipSys.Instance.CheckCanAwake(temED);
                        bool canReForge = EquipSys.Instance.CheckCanUpgradeLevelUp(temED);
                        bool temCanUpdateLevel = EquipSys.CheckCanUpLevel(temED);
                        bool temCanShengPin = IsCanShengPin(temED.m_promotionLv, temRes.equiplevel, temRes.quality);

                        if (canAwake)
                        {
                            SetActive(temAwake, true);
                            SetActive(temTransformAnim, false);
                        }
                        else if (temCanUpdateLevel)
                        {
                            SetActive(temAwake, true);
                            SetActive(temTransformAnim, false);
                        }
                        else if (canReForge)
                        {
                            SetActive(temAwake, false);
                            SetActive(temTransformAnim, true);
                        }
                        else if (temCanShengPin)
                        {
                            SetActive(temAwake, false);
                            SetActive(temTransformAnim, true);
                        }
                        else
                        {
                            SetActive(temAwake, false);
                            SetActive(temTransformAnim, false);
                        }
                        SetActive(temDefault, false);
                        SetActive(temTransformQualityIcon, true);
                        SetQulity(temTransformQualityIcon, temRes.quality);
                        SetActive(temStar, (temRes.star > 0));
                        SetLabel(temStar, WindowRoot.GetEquipStarText(temRes.star));
                        AddFXForEquipNew(temEquipTransform, temED.m_promotionLv, temED.m_tableData.quality, 1f, 101);
                        SetEquipPinJie(temPinjie, temED.m_promotionLv);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws the main weapon, then the secondary weapon or its lock, then the swap button.
    /// </summary>
    private void RefreshWeapon()
    {
        RefreshMainWeapon();
        RefreshSecondaryWeapon();
        RefreshSwitchWeaponBtn();
    }

    /// <summary>
    /// The swap button is greyed out while a secondary weapon cannot be worn; OnSwitchWeaponClicked
    /// checks the same condition.
    /// </summary>
    private void RefreshSwitchWeaponBtn()
    {
        if (!EquipSys.CheckCanWearSecondaryWeapon())
        {
            SetGray(m_switchWeaponBtnTrans, true);
            return;
        }

        SetGray(m_switchWeaponBtnTrans, false);
    }

    private void RefreshMainWeapon()
    {
        RefreshWeapon(EquipPos.MainWeapon);
    }

    /// <summary>
    /// When a secondary weapon may be worn, it hides the lock and draws the slot like the main
    /// weapon; otherwise it shows the lock with its unlock level.
    /// </summary>
    private void RefreshSecondaryWeapon()
    {
        EquipPos temPos = EquipPos.SecondaryWeapon;
        int temPosIndex = (int)temPos;
        EquipData temED = EquipSys.Instance.GetEquipedEquip(temPosIndex);

        if (EquipSys.CheckCanWearSecondaryWeapon())
        {
            Transform temEquipTransform = m_equipTrans[temPosIndex - 1];
            Transform temTransformLocked = GetTrans(temEquipTransform, "lock");
            SetActive(temTransformLocked, false);

            RefreshWeapon(temPos);
        }
        else
        {
            RefreshWeaponLocked(temPos);
        }
    }

    /// <summary>
    /// Draws a weapon slot using the same hint priority as RefreshEquips. The strength label is set
    /// before the availability check, so an unusable weapon still shows its strength level.
    /// </summary>
    private void RefreshWeapon(EquipPos type)
    {
        int temPosIndex = (int)type;
        EquipData temED = EquipSys.Instance.GetEquipedEquip(temPosIndex);
        Transform temEquipTransform = m_equipTrans[temPosIndex - 1];
        Transform temNumTrans = GetTrans(temEquipTransform, "strongLevel");
        Transform temeQuality = GetTrans(temEquipTransform, "square_quality");
        Transform temTransformIcon = GetTrans(temEquipTransform, "ico");
        Transform temStar = GetTrans(temEquipTransform, "label_star");
        Transform temTransformAnim = GetTrans(temEquipTransform, "lvup");
        Transform temFxroot = GetTrans(temEquipTransform, "fx_root");
        Transform temAwake = GetTrans(temEquipTransform, "awakeRedPoint");
        Transform temPinjie = GetTrans(temEquipTransform, "pinjie");
        // GetEquipedEquip is expected to return an object for weapon positions, because its
        // strength level is read before any null check.
        if (temED.m_strengthLv > 0)
        {
            SetActive(temNumTrans, true);
            SetLabel(temNumTrans, "[4be432]+" + temED.m_strengthLv);
        }
        else
        {
            SetActive(temNumTrans, false);
        }

        int temQulityValue;
        if (!EquipSys.CheckEquipAvailable(temED))
        {
            temQulityValue = 0;
            SetActive(temTransformIcon, false);
            SetActive(temStar, false);
            SetActive(temeQuality, false);
            SetActive(temTransformAnim, false);
            SetActive(temFxroot, false);
            SetActive(temAwake, false);
            SetActive(temPinjie, false);
            return;
        }

        ResItem temRes = temED.m_tableData;
        if (temRes == null)
        {
            return;
        }
        temQulityValue = temRes.quality;
        SetActive(temTransformIcon, true);
        LoadIcon(temTransformIcon, temRes.icon);
        SetActive(temStar, (temED.m_tableData.star > 0));
        SetLabel(temStar, WindowRoot.GetEquipStarText(temED.m_tableData.star));
        SetActive(temeQuality, true);
        SetQulity(temeQuality, temQulityValue);

        bool canAwake = EquipSys.Instance.CheckCanAwake(temED);
        bool canUpgrade = EquipSys.Instance.CheckCanUpgradeLevelUp(temED);
        bool temCanUpdateLevel = EquipSys.CheckCanUpLevel(temED);
        bool temCanShengPin = IsCanShengPin(temED.m_promotionLv, temRes.equiplevel, temRes.quality);

        if (canAwake)
        {
            SetActive(temAwake, true);
            SetActive(temTransformAnim, false);
        }
        else if (temCanUpdateLevel)
        {
            SetActive(temAwake, true);
            SetActive(temTransformAnim, false);
        }
        else if (canUpgrade)
        {
            SetActive(temAwake, false);
            SetActive(temTransformAnim, true);
        }
        else if (temCanShengPin)
        {
            SetActive(temAwake, false);
            SetActive(temTransformAnim, true);
        }
        else
        {
            SetActive(temAwake, false);
            SetActive(temTransformAnim, false);
        }
        AddFXForEquipNew(temEquipTransform, temED.m_promotionLv, temED.m_tableData.quality, 1f, 101);
        SetEquipPinJie(temPinjie, temED.m_promotionLv);
    }

    /// <summary>
    /// Tells whether an equip can be promoted. It needs a promotion level below 6, a quality of at
    /// least 7, a table row for the next promotion level whose required level is at or below the
    /// equip level, and enough of that row's first cost item. Example: promotion 2, equip level 60
    /// and row 3 needing level 50 and 5 of an item the player holds 6 of gives true.
    /// </summary>
    private bool IsCanShengPin(int promotionLv, int level, int quality)
    {
        if (promotionLv >= 6 || quality < 7)
        {
            return false;
        }
        ResEquipQuality temEQ = ResourceSys.Instance.GetEntry<ResEquipQualityList>(promotionLv + 1) as ResEquipQuality;
        if (temEQ == null)
        {
            return false;
        }
        if (temEQ.level > level)
        {
            return false;
        }
        // Only the first cost entry is checked; a row with no cost entries gives false.
        if (temEQ.cost.Count > 0)
        {
            if (temEQ.cost[0].num <= PackSys.CreateInstance().GetItemByID(temEQ.cost[0].id).num)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Hides everything in a weapon slot except the lock, which shows "Lv." plus the unlock level
    /// of the SecondWeapon function.
    /// </summary>
    private void RefreshWeaponLocked(EquipPos type)
    {
        int temPosIndex = (int)type;
        Transform temWeaponTransform = m_equipTrans[temPosIndex - 1];
        Transform temNumTrans = GetTrans(temWeaponTransform, "strongLevel");
        Transform temTransformIcon = GetTrans(temWeaponTransform, "ico");
        Transform temTransformLocked = GetTrans(temWeaponTransform, "lock");
        Transform temLockLevel = GetTrans(temTransformLocked, "lock_level");
        Transform temStar = GetTrans(temWeaponTransform, "label_star");
        Transform temeQuality = GetTrans(temWeaponTransform, "square_quality");
        Transform temTransformAnim = GetTrans(temWeaponTransform, "lvup");
        Transform temFxroot = GetTrans(temWeaponTransform, "fx_root");
        Transform temAwake = GetTrans(temWeaponTransform, "awakeRedPoint");

        SetActive(temNumTrans, false);
        SetActive(temTransformIcon, false);
        SetActive(temTransformLocked, true);
        SetLabel(temLockLevel, "Lv." + OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SecondWeapon));
        SetActive(temStar, false);
        SetActive(temeQuality, false);
        SetActive(temTransformAnim, false);
        SetActive(temFxroot, false);
        SetActive(temAwake, false);
        SetActive(GetTrans(temWeaponTransform, "pinjie"), false);
    }

    private void RefreshCombatValueInfo()
    {
        SetLabel(m_combatValue, CombatValue.GetCurrentTotalAttackCombat());
        SetFireFxOnCombatValue();
    }

    /// <summary>
    /// Stretches the combat power effect to cover the icon and the number. Its x scale is (icon
    /// width + label width) / 86, so widths of 40 and 46 give 1.
    /// </summary>
    private void SetFireFxOnCombatValue()
    {
        Transform temTransform = GetTrans("fx_ui_zhanli");
        int zdlWidth = GetTrans("zdl").GetComponent<UISprite>().width;
        int valWidth = GetTrans("value").GetComponent<UILabel>().width;
        float referWidth = 86.0f;
        float scalX = (zdlWidth + valWidth) / referWidth;
        temTransform.localScale = new Vector3(scalX, 0, 0);
    }

    /// <summary>
    /// Fills the experience bar and shows "current/needed" for the current level.
    /// </summary>
    private void RefreshExp()
    {
        SetSlider(m_exp, CAccMgr.Instance.GetExpSliderFloat());
        SetLabel(m_expLabel, TortaDorString.LinkString(CAccMgr.Instance.Exp, "/", CAccMgr.Instance.GetNeedEXPByLv(-1)));
    }

    /// <summary>
    /// Sorts the shown tab, shows only its scroll view and raises that view's depth. Cells are
    /// rebuilt only when the tab's dirty flag is set, and then the flag is cleared. With
    /// isResetCameraPosition true the view goes to the top and selects index 0; otherwise it keeps
    /// its position and selects m_itemChooseIndex again.
    /// </summary>
    private void RefreshBag(bool isResetCameraPosition = true)
    {
        // The sort runs on every call, even when no rebuild happens. The list order can change
        // under cells that are already drawn until the next rebuild.
        TidyBagItems();
        if (m_btnChooseIndex == 1)
        {
            SetActive(m_itemScrollViewBig.transform, true);
            m_itemScrollViewBig.SetDepth();
            SetActive(m_bagScrollViewTransSmall1, false);
            SetActive(m_bagScrollViewTransSmall2, false);
            SetActive(m_bagScrollViewTransSmall3, false);
            if (m_svNeedRefresh[1])
            {
                m_itemScrollViewBig.InitItemCount(m_bagItems.Count, isResetCameraPosition);
                m_itemScrollViewBig.SelectIndex = isResetCameraPosition ? 0 : m_itemChooseIndex;
                m_svNeedRefresh[1] = false;
            }
        }
        else if (m_btnChooseIndex == 2)
        {
            SetActive(m_itemScrollViewBig.transform, false);
            SetActive(m_bagScrollViewTransSmall2, false);
            SetActive(m_bagScrollViewTransSmall3, false);
            SetActive(m_bagScrollViewTransSmall1, true);
            m_itemScrollViewSmall1.SetDepth();
            if (m_svNeedRefresh[2])
            {
                m_itemScrollViewSmall1.InitItemCount(m_bagItems.Count, isResetCameraPosition);
                m_itemScrollViewSmall1.SelectIndex = isResetCameraPosition ? 0 : m_itemChooseIndex;
                m_svNeedRefresh[2] = false;
            }
        }
        else if (m_btnChooseIndex == 3)
        {
            SetActive(m_itemScrollViewBig.transform, false);
            SetActive(m_bagScrollViewTransSmall1, false);
            SetActive(m_bagScrollViewTransSmall3, false);
            SetActive(m_bagScrollViewTransSmall2, true);
            m_itemScrollViewSmall2.SetDepth();
            if (m_svNeedRefresh[3])
            {
                m_itemScrollViewSmall2.InitItemCount(m_bagItems.Count, isResetCameraPosition);
                m_itemScrollViewSmall2.SelectIndex = isResetCameraPosition ? 0 : m_itemChooseIndex;
                m_svNeedRefresh[3] = false;
            }
        }
        else if (m_btnChooseIndex == 4)
        {
            SetActive(m_itemScrollViewBig.transform, false);
            SetActive(m_bagScrollViewTransSmall1, false);
            SetActive(m_bagScrollViewTransSmall2, false);
            SetActive(m_bagScrollViewTransSmall3, true);
            m_itemScrollViewSmall3.SetDepth();
            if (m_svNeedRefresh[4])
            {
                m_itemScrollViewSmall3.InitItemCount(m_bagItems.Count, isResetCameraPosition);
                m_itemScrollViewSmall3.SelectIndex = isResetCameraPosition ? 0 : m_itemChooseIndex;
                m_svNeedRefresh[4] = false;
            }
        }
    }

    /// <summary>
    /// Platform object under the model, passed back into ShowLianHuaTai on each redraw.
    /// </summary>
    private GameObject lianHuaTaiGO = null;
    /// <summary>
    /// Shows the current outfit model with its wing, then finds it under PlayerControl by that
    /// model name and adds the platform, rune buff effect, stand pose and the suit and weapon
    /// effects. The lowest star level among all equips drives the effects.
    /// </summary>
    private void RefreshPlayerModle()
    {
        string temModelName = CClothesSys.Instance.getCurClothesModelName();
        ShowPeopleAndWing(temModelName);

        Transform temTrans = GetTrans(GetTrans("PlayerControl"), temModelName);
        lianHuaTaiGO = ShowLianHuaTai(temTrans, lianHuaTaiGO, 1.3f);
        CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(GetTrans("PlayerControl"));
        TortaDorUITools.ShowUIModelStand(temTrans);

        int temMinLevel = TortaDorUITools.GetAllEquipMinStarLevel();
        TortaDorUITools.AddSuitFxToPlayerModel(GetTrans("playerroot"), temTrans, temMinLevel);
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(temTrans, "weaponNodeLeft"), temMinLevel);
        TortaDorUITools.ShowWeaponEffectActive(GetTrans(temTrans, "weaponNodeRight"), temMinLevel);
    }

    /// <summary>
    /// Rebuilds all four tab lists from the equip, pack and award systems. Lists are cleared in
    /// place because m_bagItemsDict holds these same list objects.
    /// </summary>
    private void GetBagItems()
    {
        m_bagItems1.Clear();
        m_bagItems2.Clear();
        m_bagItems3.Clear();
        m_bagItems4.Clear();

        // Get Weapon
        GetEquipBagItems(1);

        // Get Item
        GetItemBagItems();

        // Get Award
        GetAwardBagItems(1);

        //Get EquipBagItems
        GetEquipBagItems(2);

        // Get OtherBagItems
        GetOtherBagItems();
		
        // Get Award
        GetAwardBagItems(3);

        // Get Debris
        GetDebrisItems();
    }

    /// <summary>
    /// Adds every usable equip with a nonzero case_id to tab 1 or tab 2, as chosen by btnIndex. The
    /// two calls create separate entry objects, unlike OnEquipData_Add.
    /// </summary>
    private void GetEquipBagItems(int btnIndex)
    {
        EquipSys.Instance.ForeachEquip(delegate(EquipData ed)
        {
            if (ed.m_equipID.case_id != 0 && EquipSys.CheckEquipAvailable(ed))
            {
                WeaponBagItem temWBI = new WeaponBagItem();
                temWBI.m_equip = ed;

                ResItem temRI = ed.m_tableData;

                temWBI.m_icon = temRI.icon;
                temWBI.m_quality = temRI.quality;
                temWBI.m_num = 1;
                temWBI.m_type = temRI.type;
                if (btnIndex == 1)
                {
                    m_bagItems1.Add(temWBI);
                }
                else if (btnIndex == 2)
                {
                    m_bagItems2.Add(temWBI);
                }
            }
        });
    }

    private void GetItemBagItems()
    {
        EquipSys.GetBagItems(ref m_bagItems1, EquipSys.CheckTypeIsItem);
    }

    private void GetOtherBagItems()
    {
		EquipSys.GetBagItems(ref m_bagItems3, EquipSys.CheckTypeIsOtherItem);
    }

    /// <summary>
    /// Only indexes 1 and 3 receive award items; other indexes do nothing.
    /// </summary>
    private void GetAwardBagItems(int index)
    {
        if (index == 1)
        {
            AwardItemSys.Instance.GetBagItems(ref m_bagItems1);
        }
        else if (index == 3)
        {
            AwardItemSys.Instance.GetBagItems(ref m_bagItems3);
        }
    }

    private void GetDebrisItems()
    {
        EquipSys.GetBagItems(ref m_bagItems4, EquipSys.CheckTypeIsDebrisItem);
    }

    /// <summary>
    /// Highlights the current tab and sets the selection back to the first cell. It updates the red
    /// points on tab 2 and tab 4 and the player tab, and uses the big background only for tab 1.
    /// </summary>
    private void RefreshBtnGroup()
    {
        m_buttonGroup.ClickButton(GetTrans("tab" + m_btnChooseIndex));
        m_itemChooseIndex = 0;

        Transform temGemSmeltRedPoint = GetTrans(GetTrans(GetTrans("packtab"), "tab2"), "redPoint");
        SetActive(temGemSmeltRedPoint, EquipSys.Instance.CheckBetterRedPoint());

        Transform temGemComposeRedPoint = GetTrans(GetTrans(GetTrans("packtab"), "tab4"), "redPoint");
        SetActive(temGemComposeRedPoint, EquipSys.Instance.CheckComposeRedPoint());

        SetPlayerWindowTabRedPoint();

        SetBigBG(m_btnChooseIndex == 1);
    }

    /// <summary>
    /// Shows each of step2, step3 and step4 only once the account level reaches the unlock level of
    /// its function.
    /// </summary>
    private void CheckOpenFunction()
    {
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Clothes))
        {
            SetActive(GetTrans("step2"), false);
        }
        else
        {
            SetActive(GetTrans("step2"), true);
        }
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
        {
            SetActive(GetTrans("step3"), false);
        }
        else
        {
            SetActive(GetTrans("step3"), true);
        }
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
        {
            SetActive(GetTrans("step4"), false);
        }
        else
        {
            SetActive(GetTrans("step4"), true);
        }
    }

    /// <summary>
    /// On tab 1 only the big view's drag is toggled; on any other tab all three small views are
    /// toggled, because the others are hidden.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);

        if (m_btnChooseIndex == 1)
        {
            if (m_itemScrollViewBig != null)
            {
                m_itemScrollViewBig.SetCanDrag(canDrag);
            }
        }
        else
        {
            if (m_itemScrollViewSmall1 != null)
            {
                m_itemScrollViewSmall1.SetCanDrag(canDrag);
            }
            if (m_itemScrollViewSmall2 != null)
            {
                m_itemScrollViewSmall2.SetCanDrag(canDrag);
            }
            if (m_itemScrollViewSmall3 != null)
            {
                m_itemScrollViewSmall3.SetCanDrag(canDrag);
            }
        }
    }

    /// <summary>
    /// The big background goes with tab 1, which also hides the one-key sell button; the small
    /// background and the button go with the other tabs.
    /// </summary>
    private void SetBigBG(bool set)
    {
        SetActive(m_oneKeyBtn, !set);
        SetActive(m_bigBG, set);
        SetActive(m_smallBG, !set);
    }

    /// <summary>
    /// Regaining focus redraws everything but keeps the bag's scroll position.
    /// </summary>
    protected override void OnFucus()
    {
        base.OnFucus();
        InitWindowDetail(false);
    }
	
	//检测是否有处于2态的窗口，并执行
	private void SetSecondWindow(SecondWindowState state)
	{
		// Only STATE_TAOZHUANG_SECOND does something: it opens the suit tips. The state is then
		// cleared, so the action runs once.
		switch (state)
		{
			case SecondWindowState.STATE_TAOZHUANG_SECOND:
				ClickTaozhuangBtn();
				break;
			default:
				break;
		}
		s_state = SecondWindowState.STATE_NONE;
	}
	#endregion

    #region 辅助类

    /// <summary>
    /// Maps tab numbers 1 to 4 to the four lists. It is built on first use and holds the same list
    /// objects as the fields, so in-place changes to those lists show up through it.
    /// </summary>
    private Dictionary<int, List<WeaponBagItem>> m_bagItemsDict
    {
        get
        {
            if (_m_bagItemsDict == null)
            {
                _m_bagItemsDict = new Dictionary<int, List<WeaponBagItem>>();
                _m_bagItemsDict.Add(1, m_bagItems1);
                _m_bagItemsDict.Add(2, m_bagItems2);
                _m_bagItemsDict.Add(3, m_bagItems3);
                _m_bagItemsDict.Add(4, m_bagItems4);
            }
            return _m_bagItemsDict;
        }
    }

    /// <summary>
    /// The list for the shown tab. Tab values below 1 are read as tab 1, so 0 returns m_bagItems1.
    /// Sorting, clicks, selling and cell filling all go through this property.
    /// </summary>
    private List<WeaponBagItem> m_bagItems
    {
        get
        {
            int index = m_btnChooseIndex < 1 ? 1 : m_btnChooseIndex;
            return m_bagItemsDict[index];
        }
        set
        {
            m_bagItems = value;
        }
    }
    #endregion
}
