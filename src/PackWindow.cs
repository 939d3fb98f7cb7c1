/*
 * Shows the player's inventory as a tabbed grid with a detail panel for the chosen item, and sends
 * the sell and action buttons on to other windows or to server requests. Opening runs
 * InitWindowDetail, which builds the scroll view and its callbacks once, calls RefreshWindow and
 * fills m_composeDic from the compose table. RefreshWindow rebuilds fillList from PackSys for the
 * current tab (m_ChooseIndex), sorts it and passes the count and m_SelectItemIndex to the scroll
 * view. HandleWidgetClick keeps m_ChooseItem, m_chooseTrans and m_SelectItemIndex in step with the
 * detail panel when a cell or tab is clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using ProtoBuf;
using zenrelin;

public class PackWindow : TopBarRoot 
{

	List<CScrollConstruct> m_itemScrollViewCS = new List<CScrollConstruct>();
	/// <summary>
	/// Items listed by the current tab, in sorted order; grid cell i shows fillList[i], and each
	/// cell's name carries that index. For tab 1 the field is pointed at the source list itself
	/// rather than filled item by item.
	/// </summary>
	TortaDorList<zenrelin.ResItem> fillList = new TortaDorList<zenrelin.ResItem>(null, null);
	/// <summary>
	/// Current tab number, matching the "tab" + index transforms and the cases of GetFillList; it
	/// starts on tab 1, the unfiltered list.
	/// </summary>
	int m_ChooseIndex = 1;
	TortaDorButtonGroup m_buttonGroup;
	TortaDorLimitScrollView m_itemScrollview;
	GameObject m_prefab;
    /// <summary>
    /// Item that the sell and action buttons act on. Null means nothing is chosen, and those
    /// buttons then fall back to fillList[0]. It is cleared on close and on a tab change.
    /// </summary>
    zenrelin.ResItem m_ChooseItem;
    List<Transform> transFormList;
    UnityEngine.Vector3 m_CamePosition = UnityEngine.Vector3.zero;
    /// <summary>
    /// Compose recipes keyed by the id of their first cost entry, so a fragment's item id finds the
    /// recipe that consumes it; only the first recipe seen for an id is kept.
    /// </summary>
    Dictionary<int, zenrelin.Compose> m_composeDic = new Dictionary<int, zenrelin.Compose>();

	/// <summary>
	/// Camera setup and the base open or close run before the details are filled. Closing drops the
	/// chosen item, so the next open starts from the default selection.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
        InitCamera(open, true, true, true);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail(state);
		}
        else
        {
            m_ChooseItem = null;
        }
	}
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

	protected override void CreateWindow()
	{
		base.CreateWindow();
        // Cell prefab. Its name, then "_", then the list index becomes each cell's name, which
        // HandleWidgetClick parses back into an index.
        m_prefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "packItem", RessStorgeType.RST_Never);
		m_buttonGroup = new TortaDorButtonGroup(GetTrans("Container").Find("tab"));
        // Holder under leftBody/bg2 whose "num" label InitItemDetailBody fills with the unit
        // price.
        m_itemNum = GetTrans(GetTrans(GetTrans("leftBody"), "bg2"), "jiage_bg");
	} 
    Transform m_itemNum;

    protected override void ClearMemory()
    {
        base.ClearMemory();
        // The scroll view only exists after the first open, hence the null check.
        if (m_itemScrollview != null)
        {
            m_itemScrollview.ClearAndDestoryFromMemory();
        }
    }

	//记录上一次选择的装备是谁 
	int m_SelectItemIndex = -1;

	/// <summary>
	/// Button names are handled first. Cells and tabs are then told apart by the name of gb's
	/// parent, so button cases that end in break also reach that parent check.
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
        if (!CheckBtnCanClick(gb)) return;
		base.HandleWidgetClick(gb);
		if (gb == null) return;
		string strName = gb.name;
		switch (strName)
		{
		case "bgBtn":
			// The background button returns before the parent check.
			return;

		case "max_btn_sell":
		case "btn_sell":
            if( null == m_ChooseItem )
            {
                // With nothing chosen yet, selling acts on the first listed item.
                m_ChooseItem = fillList[0];
            }
            // Stops when the pack holds none of the item, so the sale window is never opened on a
            // zero count.
            if (PackSys.CreateInstance().GetItemByID(m_ChooseItem.ID).num <= 0)
            {
                break;
            }
			// SaleItemWindow reads its item from a static field, so InitWithId must run before the
			// window is opened.
			SaleItemWindow.InitWithId(m_ChooseItem.ID);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.SaleItem__ui_window, true);
			break;
		case "btn_more":
            if( null == m_ChooseItem )
            {
                m_ChooseItem = fillList[0] ;
            }

            // Types 5 and 90 open the combine window only when a recipe uses this item as its
            // first cost and that recipe's debris field is 1; the window is given the item-table
            // entry for the recipe's ID.
            if(m_ChooseItem.type==5||m_ChooseItem.type==90)
            {
                Compose compose = GetItemByDebrisID(m_ChooseItem.ID);
                if (compose != null && compose.debris == 1)
                {
                    CombainWindow.InitByItem((ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(compose.ID));
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Combain_ui_window, true,2);
                }
            }
            else if( m_ChooseItem.type == 1 || m_ChooseItem.type == 2 || m_ChooseItem.type == 3)
            {
                // Types 1 to 3 open the detail window; type 4 does nothing here.
                PackInfoWindow.InitWithId(m_ChooseItem.ID);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_information_ui_window, true);
            }
            else if (m_ChooseItem.type == 4)
            {
            }
            else if (m_ChooseItem.type == 7)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.StrongWeapon_ui_window, true,1);
            }
            else if(m_ChooseItem.type==11)
            {
                // The price-bag window gets the item before it is opened.
                HandlePriceBagWindow.InitData(m_ChooseItem,null,true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true,1);
            }
            else if (m_ChooseItem.type == 13)
            {
                // Type 13 is used one unit at a time by a server request. On reply, a tip built
                // from the item's first attr value is shown and the whole list is rebuilt, so
                // counts and cells follow the new pack contents.
                CSPackageBody body = new CSPackageBody();
                CSBagGiftUseReq bagGiftUseReq = new CSBagGiftUseReq();
                bagGiftUseReq.id = m_ChooseItem.ID;
                bagGiftUseReq.num = 1;
                body.bagGiftUseReq = bagGiftUseReq;
                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE, body, (SCPackage msg) =>
                {
                    ResItem resItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_ChooseItem.ID);
                    WindowRoot.ShowTips(TextData.GetText(2949, resItem.attr[0].ToString()));
                    RefreshWindow();
                    return;
                }, null, true, false);

            }
            else if(m_ChooseItem.type == 14)
            {
                HandleWeaponSelectPriceBag.OpenWeaponSelectPriceBagWin(m_ChooseItem.ID);
            }
            else if (m_ChooseItem.type == 20)
            {
                // Type 20 needs the account level taken from condition 34. Below that level a tip
                // with the required level is shown, and the return skips the parent check.
                if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(34))
                {
                    WindowRoot.ShowTips(TextData.GetText(100722, OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(34).ToString()));
                    return;
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.gem_main_ui_window, true);
            }
			break;
		}
        //点击条目
        if (gb == null) return;
        // Grid cells sit directly under the ScrollView transform.
        strName = gb.transform.parent.name;
        if (strName == "ScrollView")
        {
        	// leftBody is shown again because RefreshWindow hides it when the list is empty.
        	SetActive(GetTrans("leftBody"),true);
            string strBerryConfigName = gb.transform.name;
            int length = m_prefab.name.Length + 1;
			// Skipping the prefab name plus the underscore leaves the index: with a prefab named
			// "packItem", the cell "packItem_12" gives 12.
			int itemIndex = int.Parse(strBerryConfigName.Substring(length, strBerryConfigName.Length - length));
			zenrelin.ResItem item = fillList[itemIndex];
			m_SelectItemIndex = itemIndex;
			InitItemDetailBody(item);
            ChangeFocus(item, gb.transform);
        }
		//点击标签
		else if (strName.Length == 4 && strName.Substring(0, 3) == "tab")
		{
			// Tab transforms are named "tab" plus one digit, so only a four-character name
			// qualifies, and its last character becomes m_ChooseIndex.
			int idx = int.Parse(strName.Substring(3));
			m_ChooseIndex = idx;
            // The old choice may not exist in the new tab, so it is cleared and the refresh resets
            // the scroll position.
            m_ChooseItem = null;
            RefreshWindow(true);
		}
	}
    /// <summary>
    /// Moves the "chose" highlight: hides it on the previous cell, then shows it on the given cell,
    /// or on m_firstItemTrans together with fillList[0] when no item is passed.
    /// </summary>
    private void ChangeFocus(ResItem item = null, Transform trans = null)
    {
        SetActive(GetTrans(m_chooseTrans, "chose"), false);

        if (null == item)
        {
            m_ChooseItem = fillList[0];
            m_chooseTrans = m_firstItemTrans;
        }
        else
        {
            m_ChooseItem = item;
            m_chooseTrans = trans;
        }
        
        SetActive(GetTrans(m_chooseTrans, "chose"), true);

    }
    Transform m_chooseTrans;
    Transform m_firstItemTrans;
    //-------------------------

	//添加卡牌相关的战利品

	TortaDorList<ResItem> GetCardRelationItem()
	{
		// Keeps only pack items of types 1, 3 and 5. GetFillList uses this in place of the full
		// pack when the window was opened with state 2.
		TortaDorList<ResItem> relationList = new TortaDorList<ResItem>(null, null);
		TortaDorList<ResItem> totalList = PackSys.CreateInstance().GetResItemList();
		for (int i = 0; i < totalList.Count; i++)
		{
			if (totalList[i].type == 1 || totalList[i].type == 3 || totalList[i].type == 5)
			{
				relationList.Add(totalList[i]);
			}
		}
		return relationList;
	}

	/// <summary>
	/// 根据身上战利品的数量刷新一下数据
	/// </summary>
	/// <param name="index"></param>
	void GetFillList(int index)
	{
		// An index outside 1 to 5 matches no case, so fillList stays empty.
		fillList.Clear();

		//从身上获取战利品
		TortaDorList<ResItem> ItemList = PackSys.CreateInstance().GetResItemList();

		// Open state 2 narrows the source before the tab filter is applied.
		if (2 == m_selfOpenState)
			ItemList = GetCardRelationItem();

		int i = 0;

		switch (index)
		{
			case 1://所有
				fillList = ItemList;
				break;
			case 2://消耗品
				for (; i < ItemList.Count; i++)
					if (ItemList[i].type == 1 ||ItemList[i].type == 5 ||ItemList[i].type == 2) fillList.Add(ItemList[i]);
				break;
			case 3://材料
				for (; i < ItemList.Count; i++)
					if (ItemList[i].type == 3) fillList.Add(ItemList[i]);
				break;
			case 4://任务品
				for (; i < ItemList.Count; i++)
					if (ItemList[i].type == 4 || ItemList[i].type == 7 || ItemList[i].type == 8 || ItemList[i].type == 11 || ItemList[i].type == 13 || ItemList[i].type == 14) fillList.Add(ItemList[i]);
				break;
			case 5://其它
				for (; i < ItemList.Count; i++)
					if (ItemList[i].type == 20) fillList.Add(ItemList[i]);
				break;
		}
        // Price bags (type 11 in the item table) sort before all other items, and two price bags
        // are first ordered by their own type. Remaining ties sort by higher quality first, then
        // by lower ID: qualities 3 and 5 put the 5 first, and equal qualities with IDs 40 and 12
        // put 12 first.
        fillList.Sort((ResItem a, ResItem b) =>
        {
            bool isAPrice = checkItemIsPriceBag(a.ID);  //判断ItemA是否为道具包
            bool isBPrice = checkItemIsPriceBag(b.ID);	//判断ItemB是否为道具包
            if (isAPrice && isBPrice)
            {
                int typeOrder = a.type.CompareTo(b.type);
                if (typeOrder != 0) return typeOrder;
            }
            else 
            {
                if (isAPrice) return -1;
                if (isBPrice) return 1;
            }
            if (a.quality.CompareTo(b.quality) == 0)
            {
                return a.ID.CompareTo(b.ID);
            }
            else
            {
                // 品质排序
                return b.quality.CompareTo(a.quality);
            }
        });

	}
    /// <summary>
    /// Looks the id up in the item table rather than the pack and reports whether its type is 11.
    /// </summary>
    public bool checkItemIsPriceBag(int id)
    {
        ResItem item = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id);
        if(item.type == 11)
        {
            return true;
        }
        return false;
    }

    //显示条目详细信息
    private void InitItemDetailBody(ResItem item, bool isShow = true)
    {
        // Called with isShow false when the list is empty, so a null item is never read.
        if (!isShow) return;
        Transform frameTrans = GetTrans("frame");
        SetSprite(GetTrans(frameTrans, "icon"), item.icon);

        SetItemQulity(frameTrans.Find("level"), item);
        SetLabel(frameTrans.Find("name"), item.name );
        // The owned count comes from the pack, while the other fields come from the item entry.
        SetItemOwnLable(frameTrans.Find("num"), PackSys.CreateInstance().GetItemByID(item.ID).num);
        SetLabel(GetTrans(m_itemNum, "num"), item.price );

        CheckGemIsCanShow(frameTrans, item);
        if (item.type == 1)
        {
            SetActive(GetTrans("lv"), (true));
            int _equipLevel = item.equiplevel;
            // The level label picks text 1027 when the account meets equiplevel and 1028
            // otherwise, both showing the required level.
            if (GameRoot.GetGameSystem<CAccMgr>().Level >= _equipLevel)
                 SetLabel(GetTrans("lv"), TextData.GetText((EnumText)1027, item.equiplevel.ToString()));
            else
                SetLabel(GetTrans("lv"), TextData.GetText((EnumText)1028, item.equiplevel.ToString()));

        }
        else
        {
            SetActive(GetTrans("lv"), (false));

        }
        // With no brief property text, the description moves to miaoshu_noshuxing and the property
        // labels are hidden; the type cases below may overwrite that label.
        if (GetItemPPLabel(item, PPFormatType.PPFT_breif) == "")
        {
            SetActive(GetTrans("shuxing"), (false));
            SetActive(GetTrans("miaoshu"), (false));
            SetActive(GetTrans("miaoshu_noshuxing"), (true));
            SetLabel(GetTrans("miaoshu_noshuxing"), item.describe);
        }
        else
        {
            SetActive(GetTrans("shuxing"), (true));
            SetActive(GetTrans("miaoshu"), (true));
            SetActive(GetTrans("miaoshu_noshuxing"), (false));
            SetLabel(GetTrans("shuxing"), GetItemPPLabel(item, PPFormatType.PPFT_breif));
            SetLabel(GetTrans("miaoshu"), item.describe);
        }
        // Both sell buttons are reset here, so each type case only overrides what differs. Types
        // 4, 7 and 8 swap to max_btn_sell, which HandleWidgetClick treats the same as btn_sell.
        SetActive(GetTrans("max_btn_sell"), (false));
        SetActive(GetTrans("btn_sell"), (true));

        switch (item.type)
        {
            case 1://装备
                SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText( EnumText.ET_PACK_Detail ));
                break;
            case 2://音符
                SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Detail));
                break;
            case 3://卡牌
                SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Detail));
                break;
            case 5://卡牌残片
                SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Combain));
                // "#STR0#" in the fragment description is replaced by the owned count, and literal
                // backslash-n pairs become line breaks.
                string desc = item.describe.Replace("#STR0#", PackSys.CreateInstance().GetItemByID(item.ID).num.ToString());
                desc = desc.Replace("\\n", "\n");
                SetLabel(GetTrans("miaoshu_noshuxing"), desc);
                break;
            case 4://任务品
            case 7://武器试用卡
            case 8://声望丹
                SetActive(GetTrans("btn_more"), (false));
                SetActive(GetTrans("btn_sell"), (false));
                SetActive(GetTrans("max_btn_sell"), (true));
                break;
            case 11://礼包
                SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Use));
                // Gift contents come from the award table under the same id. Each entry is named
                // by the first table that knows its id: items, then card states (always shown as
                // X1), then equipment config, then avatars, whose id gets 1000 added when Sex is
                // 2. Entries no table knows are left out.
                AwardItem pb = (AwardItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(item.ID);
                string awardDesc = item.describe+"\n";
                awardDesc = awardDesc.Replace("\\n", "\n");
                for (int i = 0; i < pb.item.Count; i++)
                {
                    //判断普通道具
                    ResItem cardItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(pb.item[i].id);
                    if (cardItem != null)
                    {
                        awardDesc += cardItem.name + " X" + pb.item[i].num + "\n";
                        continue;
                    }
                    //判断卡牌状态
                    CardState cardState = (CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(pb.item[i].id);
                    if (cardState != null)
                    {
                        awardDesc += cardState.name + " X1 \n";
                        continue;
                    }
                    //判断gc装备
                    ResItem gcItem = EquipSys.GetEquipConfig(pb.item[i].id);
                    if (gcItem != null)
                    {
                        awardDesc += gcItem.name + " X" + pb.item[i].num + "\n";
                        continue;
                    }

                    //判断形象
                    int avatarID = pb.item[i].id;
                    if (CAccMgr.Instance.Sex == 2)
                    {
                        avatarID += 1000;
                    }
                    ResAvatar avatarItem = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avatarID);
                    if (avatarItem != null)
                    {
                        awardDesc += avatarItem.name + " X" + pb.item[i].num + "\n";
                        continue;
                    }
                }
                SetLabel(GetTrans("miaoshu_noshuxing"), awardDesc);
                break;
            case 13://魔盒道具
                SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Use));
                
                break;
            case 14://武器选择卡
                SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Use));
                break;
            case 10:
            case 16:
                SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Combain));
                break;
            case 20:
                SetLabel(GetTrans("btn_more").Find("high_light").Find("Label"), TextData.GetText(EnumText.ET_PACK_Use));
                break;
			case 6:
			case 9:
			case 12:
		    case 15:
            case 17:
            case 18:
            case 19:
				break;

        }
        

    }
    /// <summary>
    /// 整个背包UI刷新,重新定位
    /// </summary>
    void RefreshWindow(bool repos_camera = false)
    {
        // Without repos_camera, the saved selection is pulled back into range: index 7 with 5
        // items becomes 4, and an empty list brings it to -1.
        GetFillList(m_ChooseIndex);


		while (!repos_camera && m_SelectItemIndex >= fillList.Count) m_SelectItemIndex -=1;
        // The detail panel and the grid are hidden together when the tab has no items.
        SetActive(GetTrans("leftBody"), (fillList.Count > 0));
        SetActive(GetTrans("ScrollView"), fillList.Count > 0);
        
        if (fillList.Count > 0)
        {
            RefreshScrollView(fillList,true ,repos_camera);
        }
		else
            InitItemDetailBody(null, false);



        //切换标签显示状态
        m_buttonGroup.ClickButton(GetTrans("tab" + m_ChooseIndex));

    }
    void InitWindowDetail(int state)
    {
        InitTopBar();
        // The scroll view and its callbacks are built only on the first open; later opens reuse
        // them and only refresh.
        if (m_itemScrollview == null)
        {
            m_itemScrollview = GetTrans("ScrollView").gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            // Selecting a cell updates the detail panel, the highlight, the chosen item and the
            // chosen transform together, as ChangeFocus does for a click.
            SelectItemCall selectCall = delegate(Transform trans, int index)
            {
                InitItemDetailBody(fillList[index]);
                SetActive(GetTrans(trans, "chose"), true);
                m_ChooseItem = fillList[index];
                m_chooseTrans = trans;
            };
            UnSelectItemCall unselectCall = delegate(Transform trans, int index)
            {
                SetActive(GetTrans(trans, "chose"), false);
            };

            
            m_itemScrollview.Init(GetTrans("ScrollView"), m_prefab, null, selectCall, unselectCall, new UnityEngine.Vector2(86f, 86f), new UnityEngine.Vector2(5f, 6f), LimitScrollViewDirection.SVD_Vertical, true, null, 0f);
            // Each reused cell is renamed with its current index before it is filled, so the name
            // HandleWidgetClick parses always matches the data shown.
            m_itemScrollview.SetInitItemCall(delegate(Transform trans, int index)
            {
                trans.name = m_prefab.name + "_" + index;
                zenrelin.ResItem ItemData = fillList[index];
                CheckGemIsCanShow(trans, ItemData);
                SetSprite(GetTrans(trans, "icon"), ItemData.icon);
                SetLabel(GetTrans(trans, "num"), PackSys.CreateInstance().GetItemByID(ItemData.ID).num);
                SetItemQulity(GetTrans(trans, "level"), ItemData);
                SetActive(GetTrans(trans, "canStrongAnim"), false);
				SetActive(GetTrans(trans, "label_star"), false);
            });
        }
        m_itemScrollview.InitScrollBar(GetTrans("scroll_bar").GetComponent<UIScrollBar>());

        RefreshWindow();
        m_itemScrollview.AddScrollRect();
        // ContainsKey keeps the first recipe for each first-cost id, so later opens add nothing
        // new.
        foreach (KeyValuePair<object, IExtensible> pair in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResComposeList>())
        {
            Compose compose = (Compose)pair.Value;
            if (!m_composeDic.ContainsKey(compose.cost[0].id))
            {
                m_composeDic.Add(compose.cost[0].id, compose);
            }

        }
		// With open state 2 only tabs 1 to 3 are shown, matching the card-related source list;
		// otherwise all five are shown.
		for (int i = 1; i <= 5; i++)
		{
			Transform trans = GetTrans("tab" + i);
			if (2 == m_selfOpenState)
			{
				if (i >= 4)
					SetActive(trans, false);
				else
					SetActive(trans, true); 
			}
			else
				SetActive(trans, true);
		}
    }
    void RefreshScrollView(TortaDorList<zenrelin.ResItem> ResList, bool getScrollView = true, bool isResetCameraPos = true)
    {

        // The cell count is set first, then the selection defaults to the first cell when none is
        // saved, and that index is passed to the scroll view as its selection.
        m_itemScrollview.InitItemCount(fillList.Count, isResetCameraPos); //往item中填充数据
        if (m_SelectItemIndex == -1
            && fillList.Count > 0)
        {
            m_SelectItemIndex = 0;
        }
        m_itemScrollview.SelectIndex = m_SelectItemIndex;

        m_itemScrollview.AddScrollRect();
    }

    //通过碎片ID找到对应的碎片合成
    public Compose GetItemByDebrisID(int id)
    {
        // Returns null when no recipe uses id as its first cost.
        if (m_composeDic.ContainsKey(id))
        {
            return m_composeDic[(id)];
        }
        return null;

    }
}
