/*
 * Drives a shop window. On open it reads the chosen store from StoreSys, fills the top bar,
 * currency box, refresh cost and item grid, and shows a boss model. When the store has a disappear
 * time, a countdown ticks through InvokeRepeating. HandleWidgetClick routes clicks by object name
 * to buying, refreshing, switching stores or showing a dialogue bubble. Buying hands the chosen
 * StoreItem to a separate buy window through UITempDataPool, and the outcome comes back through
 * the UI_Msg_StoreBuyItem event to HandleBuyResult. Refreshing and switching send
 * CS_LOGIC_CMD_SHOP_PAYUPDATA, feed the reply into StoreSys.InitData and reopen the window with
 * the store type as state. CreateWindow must run before InitStore, because InitStore builds its
 * grids from the prefabs loaded there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class HandleStoreWindow : TopBarRoot
{
	/// <summary>
	/// Fixed grid used when the shop's sellnum is -100. It is created on first use and then reused
	/// for every later store.
	/// </summary>
	private TortaDorScollView m_canntDragScrollView;
	/// <summary>
	/// Scrollable grid used for every other shop, built from the templates in m_canDragCSC. It is
	/// also created once and kept.
	/// </summary>
	private TortaDorScollView m_canDragScrollView;
	/// <summary>
	/// Row templates for the draggable grid: first the item cell laid out three per row, then the
	/// split row. The CScrollGet entries in InitStore use 0 and 1, in the same order these were
	/// added.
	/// </summary>
	private List<CScrollConstruct> m_canDragCSC = new List<CScrollConstruct>();
	private GameObject m_storeItem;
	private GameObject m_splitItem;
	private const string m_storeItemName = "storeItem";
	private const string m_splitItemName = "storeSplitItem";
	private StoreSys.Store m_currentStore;
	/// <summary>
	/// Cell sizes passed to the scroll views: draggable item cell, split row, and fixed-grid item
	/// cell.
	/// </summary>
	private Vector2 m_storeScale = new Vector2(196f, 182f);
	private Vector2 m_splitItemScale = new Vector2(586f, 30f);
	private Vector2 m_cantstoreScale = new Vector2(186f, 180f);
	private StoreSys.EnumStoreType m_currentStoreType;
	/// <summary>
	/// Position of the current store in StoreSys's ordering. HandleNext passes it to GetNextType to
	/// pick the neighbouring store.
	/// </summary>
	private int m_currentStoreIndex;
	/// <summary>
	/// Set just before the window is reopened for another store, so InitModel plays anim state 4
	/// instead of 3. InitModel clears it after use.
	/// </summary>
	private bool m_isChange;
	private TweenAlpha DialogeTweenAlpha;
		private AnimMgr m_animMgr;

		private GameObject modelGB;

	/// <summary>
	/// Multiplier applied to every displayed item price, read from StoreSys.GetVIPDiscount. A value
	/// of 1 means full price; 0.5 shows as 5 in InitShopDiscount.
	/// </summary>
	private float m_currShopDiscount = 1f;

	public override void InitWindow(bool open = true, int state = 0)
	{
		this.InitCamera(open, true, true, true, -1);
		base.InitWindow(open, state);
		if (open)
		{
			// Cancels pending invokes before InitWindowDetail, so a countdown repeat started for a
			// previously shown store does not keep running next to the new one.
			base.CancelInvoke();
			this.InitWindowDetail(state);
			// Opening the Lv2 or Lv1 shop raises the main city red-point check for its own
			// function ID.
			if (this.m_currentStoreType == StoreSys.EnumStoreType.EST_Lv2)
			{
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.StoreLv2, false);
			}
			else if (this.m_currentStoreType == StoreSys.EnumStoreType.EST_Lv1)
			{
				EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, false);
			}
		}
		else
		{
			// On close, the repeat is cancelled unless both real-time memory clearing flags are
			// set. The close event is raised in either case.
			if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
			{
				base.CancelInvoke();
			}
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_CloseStoreWindow, false, null);
		}
	}

	protected override void ClearMemory()
	{
		// Destroys both grids and releases the two item prefabs, using the same resource names
		// that CreateWindow loaded them under.
		base.ClearMemory();
		if (this.m_canDragScrollView != null)
		{
			this.m_canDragScrollView.ClearAndDestoryFromMemory();
		}
		if (this.m_canntDragScrollView != null)
		{
			this.m_canntDragScrollView.ClearAndDestoryFromMemory();
		}
		this.m_storeItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "storeItem", null);
		this.m_splitItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "storeSplitItem", null);
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		this.SetLabel(this.GetTrans("label_refresh"), TextData.GetText(EnumText.ET_StoreRefresh));
		// Both prefabs are loaded before the templates that reference them are added to
		// m_canDragCSC.
		this.m_storeItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "storeItem", RessStorgeType.RST_Never, null);
		this.m_splitItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "storeSplitItem", RessStorgeType.RST_Never, null);
		this.m_canDragCSC.Add(new CScrollConstruct(this.m_storeItem, this.m_storeScale, 3, null));
		this.m_canDragCSC.Add(new CScrollConstruct(this.m_splitItem, this.m_splitItemScale, 1, null));
		// On screens with an aspect below 1.774, the split row's two halves get fixed widths of
		// 295 and 293.
		if (Camera.main.aspect < 1.774f)
		{
			this.GetTrans(this.m_splitItem.transform, "left").GetComponent<UISprite>().width = 295;
			this.GetTrans(this.m_splitItem.transform, "right").GetComponent<UISprite>().width = 293;
		}
		this.DialogeTweenAlpha = this.GetTrans("dialogeRoot").GetComponent<TweenAlpha>();
		// When the dialogue fade finishes, the bubble is hidden again, so each InitDialogue call
		// shows it afresh.
		this.DialogeTweenAlpha.onFinished.Add(new EventDelegate(delegate()
		{
			this.SetActive(this.GetTrans("dialogeRoot"), false);
		}));
		// The purchase event carries success as p1 and the item index as p2. Both are cast
		// directly, so senders must pass a bool and an int.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_StoreBuyItem, delegate(EEventType eventID, object p1, object p2)
		{
			this.HandleBuyResult((bool)p1, (int)p2);
		});
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!this.CheckBtnCanClick(gb, false))
		{
			return;
		}
		// Help buttons in the booty and ZhuanpanJifen stores open the help window with their own
		// texts. They return before the base handler or the name dispatch runs.
		if (this.m_currentStoreType == StoreSys.EnumStoreType.EST_Booty && gb.name == "helpBtn")
		{
			HandleHelpInfoWindow.m_title = TextData.GetText(100472);
			HandleHelpInfoWindow.m_content = TextData.GetText(100473);
			HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true, 0, "");
			return;
		}
		
		if (this.m_currentStoreType == StoreSys.EnumStoreType.EST_ZhuanpanJifen && gb.name == "helpBtn")
		{
			HandleHelpInfoWindow.m_title = TextData.GetText(2115);
			HandleHelpInfoWindow.m_content = TextData.GetText(2116);
			HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true, 0, "");
			return;
		}
		base.HandleWidgetClick(gb);
		string name = gb.name;
		// InitStoreItem renames item cells to "index_storeItem", so any name containing storeItem
		// is normalised here. HandleBuyItem later parses the index back out of the original name.
		if (name.Contains("storeItem"))
		{
			name = "storeItem";
		}
		// Dispatch by name: btn_refresh refreshes, boss (the name InitModel gives the model)
		// starts a dialogue, item cells open buying, and rightBtn and leftBtn switch store.
		if (!(name == "btn_refresh"))
		{
			if (!(name == "boss"))
			{
				if (!(name == "storeItem"))
				{
					if (!(name == "rightBtn"))
					{
						if (name == "leftBtn")
						{
							this.HandleNext(false);
						}
					}
					else
					{
						this.HandleNext(true);
					}
				}
				else
				{
					this.HandleBuyItem(gb);
				}
			}
			else
			{
				this.InitDialogue();
			}
		}
		else
		{
			this.HandleRefreshBtn();
		}
	}

	protected override void OnFucus()
	{
		base.OnFucus();
		// Regaining focus rebuilds the current store without resetting the scroll position, so
		// bought markers and currency counts redraw in place.
		this.InitStore((int)this.m_currentStoreType, false);
	}

	private void InitWindowDetail(int state)
	{
		// InitTransState re-enables every child first. The hides done afterwards by the top bar
		// lines and InitStore then stick for this open.
		this.InitTransState();
		this.InitTopBar();
		// Walks a fixed child path under topBarRoot to hide the ornament item, then hides the
		// top-left help button.
		this.SetActive(this.GetTrans(this.GetTrans(this.GetTrans(this.GetTrans(this.GetTrans(this.GetTrans("topBarRoot"), "topLeft"), "position"), "topRight"), "top"), "ornament_item"), false);
		this.SetActive(this.GetTrans(this.GetTrans(this.GetTrans("topBarRoot"), "topLeft"), "helpBtn"), false);
		this.InitStore(state, true);
		this.InitPopupWindow();
		this.InitModel();
	}

	private void InitTransState()
	{
		// Resets visibility on each open. The store arrows show only when CheckCanGoNext allows
		// switching, and the refresh button is re-enabled in case a previous refresh left it
		// greyed.
		this.SetAllActive(this.m_currentTrans, true);
		this.SetActive(this.GetTrans("vip"), false);
		this.SetActive(this.GetTrans("dialogeRoot"), false);
		if (StoreSys.Instance.CheckCanGoNext())
		{
			this.SetActive(this.GetTrans("rightBtn"), true);
			this.SetActive(this.GetTrans("leftBtn"), true);
		}
		else
		{
			this.SetActive(this.GetTrans("rightBtn"), false);
			this.SetActive(this.GetTrans("leftBtn"), false);
		}
		this.SetGray(this.GetTrans("btn_refresh"), false, false);
		this.SetClickable(this.GetTrans("btn_refresh"), true);
	}

	/// <summary>
	/// 显示商店专场折扣
	/// </summary>
	/// <param name="true_discount">实际折扣</param>
	private void InitShopDiscount(float true_discount)
	{
		// Turns the multiplier into the tenths figure the label shows: 0.75 becomes 7.5, and 1
		// becomes 10, which hides the badge.
		float temp_discount = true_discount * 10;

		Transform trans = this.GetTrans("superVIP");
		if (temp_discount >= 10)
		{
			SetActive(trans, false);
			return;
		}

		SetActive(trans, true);
		SetLabel(GetTrans(trans, "tips"), "[05d300]" + TextData.GetText(2061, new string[]{VipSys.Instance.GetVipLv().ToString()}));
		SetLabel(GetTrans(trans, "discount"), temp_discount.ToString());
		// A whole figure such as 5 picks the spacing argument without a dot. A fractional one such
		// as 7.5 picks the one with a dot.
		if (temp_discount - Mathf.Floor(temp_discount) == 0)
		{
			SetLabel(GetTrans(trans, "desc"), TextData.GetText(2060, new string[] { "   " }));
		}
		else
		{
			SetLabel(GetTrans(trans, "desc"), TextData.GetText(2060, new string[]{"   .   "}));
		}
	}

	private void InitStore(int state, bool resetPos)
	{
		// state is cast straight to EnumStoreType, so it must be a valid store type. The store,
		// its index and its VIP multiplier are read first because every later step uses them.
		this.m_currentStoreType = (StoreSys.EnumStoreType)state;
		this.m_currentStore = StoreSys.Instance.GetStoreByType(this.m_currentStoreType);
		this.m_currentStoreIndex = StoreSys.Instance.GetCurrentIndex(this.m_currentStoreType);

		m_currShopDiscount = StoreSys.GetVIPDiscount(m_currentStore.m_shop.ID.shop);
		
		Transform topBar = this.GetTrans("topBarRoot");
		topBar.GetComponent<UIPanel>().depth = 0;
		// Stores other than states 0 and 1 hide the gold, physic_power, diamond and fx_root
		// entries of the top bar.
		if (state != 0 && state != 1)
		{
			this.SetActive(this.GetTrans(topBar, "gold"), false);
			this.SetActive(this.GetTrans(topBar, "physic_power"), false);
			this.SetActive(this.GetTrans(topBar, "diamond"), false);
			this.SetActive(this.GetTrans(topBar, "fx_root"), false);
		}
		this.SetLabel(this.GetTrans(this.GetTrans("animation_ui_root_tmp"), "storename"), this.m_currentStore.m_name);
		//折扣标签
		this.InitShopDiscount(m_currShopDiscount);
		this.SetLabel(this.GetTrans("label_title_below"), this.m_currentStore.m_nextRefreshTimeStr);
		// A nonzero disappear time starts UpdateDispearTime at once and then repeats it every 0.9
		// seconds.
		if (this.m_currentStore.m_dispearTime != 0)
		{
			base.InvokeRepeating("UpdateDispearTime", 0f, 0.9f);
			this.SetActive(this.GetTrans("dispearLeftTime"), true);
		}
		else
		{
			this.SetActive(this.GetTrans("dispearLeftTime"), false);
		}
		// The currency box is hidden for Lv1 and Lv2, or when coinid contains both 0 and 1 and its
		// first two entries are nonzero. Otherwise the first coin ID supplies the icon and the
		// owned count.
		bool bool_isNoShowCurrency = (this.m_currentStoreType == StoreSys.EnumStoreType.EST_Lv1 || this.m_currentStoreType == StoreSys.EnumStoreType.EST_Lv2);
		if(this.m_currentStore.m_shop.coinid.Contains(0) && this.m_currentStore.m_shop.coinid[0] != 0 && this.m_currentStore.m_shop.coinid.Contains(1) && this.m_currentStore.m_shop.coinid[1] != 0 || bool_isNoShowCurrency)
		{
			this.SetActive(this.GetTrans("title_left"), false);
		}
		else
		{
			ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(this.m_currentStore.m_shop.coinid[0]) as ResItem;
			LoadIcon(this.GetTrans("ico_currency_has"), resItem.icon1);
			tortador.BagItem itemByID = PackSys.CreateInstance().GetItemByID(this.m_currentStore.m_shop.coinid[0]);
			this.SetLabel(this.GetTrans("label_currency_value"), GetShowNumber(itemByID.num, 1000000));
		}
		// The refresh cost icon swaps ico_much_diamond for ico_hud_diamond, the same swap used for
		// item prices. SetPrice gets both the cost and the player's count of the refresh item.
		this.LoadIcon(this.GetTrans("ico_currency"), (this.m_currentStore.GetRefreshItem().icon1 == "ico_much_diamond") ? "ico_hud_diamond" : this.m_currentStore.GetRefreshItem().icon1);
		this.SetPrice(this.GetTrans("label_refresh_value"), this.m_currentStore.GetRefreshValue(), PackSys.CreateInstance().GetItemByID(this.m_currentStore.GetRefreshItem().ID).num);
		//可滑动列表
		if (this.m_currentStore.m_shop.sellnum == -100)
		{
			// A sellnum of -100 selects the fixed three-column grid, and zeroing its draggable
			// camera scale stops it from scrolling. Cell i maps to list item i and display index i
			// + 1.
			this.SetActive(this.GetTrans("canDragScrollView"), false);
			if (this.m_canntDragScrollView == null)
			{
				this.m_canntDragScrollView = new TortaDorScollView(this.GetTrans("cantDragScrollView"), this.m_storeItem, this.m_cantstoreScale, ScrollViewDirection.SVD_Vertical, 3, 0);
			}
			List<Transform> scrollView = this.m_canntDragScrollView.GetScrollView(this.m_currentStore.m_storeItemList.Count, resetPos, 0);
			this.m_canntDragScrollView.getDraggableCamera().scale = Vector2.zero;
			for (int itemIndex = 0; itemIndex < scrollView.Count; itemIndex++)
			{
				Transform trans = scrollView[itemIndex];
				this.SetActive(this.GetTrans(trans, "left"), false);
				this.SetActive(this.GetTrans(trans, "right"), false);
				this.InitStoreItem(this.m_currentStore.m_storeItemList[itemIndex], trans, itemIndex + 1);
			}
		}
		else
		{
			// Any other sellnum uses the draggable grid, which is built from a list of row
			// requests instead of a flat count.
			this.SetActive(this.GetTrans("cantDragScrollView"), false);
			this.SetActive(this.GetTrans("lineRoot"), false);
			if (this.m_canDragScrollView == null)
			{
				this.m_canDragScrollView = new TortaDorScollView(this.GetTrans("canDragScrollView"), this.m_canDragCSC, ScrollViewDirection.SVD_Vertical, null, false);
			}
			List<CScrollGet> list_CSG_cScrollGets = new List<CScrollGet>();
			int itemsPerRow = 3;
			// The list is split into full rows of itemsPerRow items plus one shorter row for the
			// leftover. For example, 10 items give fullRowCount = 3 full rows and leftoverCount = 1 leftover item.
			int leftoverCount = this.m_currentStore.m_storeItemList.Count % itemsPerRow;
			int fullRowCount = this.m_currentStore.m_storeItemList.Count / itemsPerRow;
			int rowIndex = 0;
			rowIndex = 0;
			// Each full row adds a three-cell item row followed by a one-cell split row.
			// startingIndex is a fresh local on each pass, so each callback captures its own row
			// offset rather than the shared loop counter.
			while (rowIndex < fullRowCount)
			{
				int startingIndex = itemsPerRow * rowIndex;
				list_CSG_cScrollGets.Add(new CScrollGet(0, itemsPerRow, delegate(Transform trans, int transIndex)
				{
					// The callback index is relative to the row, so the row offset is added back
					// to reach the store list. For example, the second cell of the third row gives
					// 1 + 6 = 7, shown as item 8.
					transIndex += startingIndex;
					if (transIndex % 4 == 0)//第一列
					{
						SetActive(GetTrans(trans, "right"), false);
					}
					else if (transIndex % 4 == 3)//最后一列
					{
						SetActive(GetTrans(trans, "left"), false);
					}
					else//中间列
					{
						SetActive(GetTrans(trans, "left"), false);
						SetActive(GetTrans(trans, "right"), false);
					}
					this.InitStoreItem(this.m_currentStore.m_storeItemList[transIndex], trans, transIndex + 1);
				}));
				// The split row has no data, so its callback does nothing.
				list_CSG_cScrollGets.Add(new CScrollGet(1, 1, delegate(Transform trans, int index)
				{
				}));
				rowIndex++;
			}
			// The leftover row reuses the same cell setup, with rowIndex now equal to
			// fullRowCount. With 10 items, item index 9 sits alone in the last row.
			if (leftoverCount > 0)
			{
				int lastRowStartingIndex = itemsPerRow * rowIndex;
				list_CSG_cScrollGets.Add(new CScrollGet(0, leftoverCount, delegate(Transform trans, int transIndex)
				{
					transIndex += lastRowStartingIndex;
					if (transIndex % 4 == 0)//第一列
					{
						SetActive(GetTrans(trans, "right"), false);
					}
					else if (transIndex % 4 == 3)//最后一列
					{
						SetActive(GetTrans(trans, "left"), false);
					}
					else//中间列
					{
						SetActive(GetTrans(trans, "left"), false);
						SetActive(GetTrans(trans, "right"), false);
					}
					this.InitStoreItem(this.m_currentStore.m_storeItemList[transIndex], trans, transIndex + 1);
				}));
				list_CSG_cScrollGets.Add(new CScrollGet(1, 1, delegate(Transform trans, int index)
				{
				}));
			}
			// Scrolling motion is stopped before the rows are rebuilt.
			this.m_canDragScrollView.getDraggableCamera().Stop();
			this.m_canDragScrollView.GetScrollView(list_CSG_cScrollGets, resetPos);
		}
	}

	private void InitPopupWindow()
	{
		// If the bag holds any item of type 8, the blackstore popup opens over the shop.
		if (PackSys.CreateInstance().GetItemByType(8).Count > 0)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.blackstore_ui_window, true, 0, "");
		}
	}

	
	
	private void InitModel()
	{
			//模型
		this.SetActive(this.GetTrans(this.GetTrans("background_ui_root"), "bg"), false);
		// The boss model is loaded once from a fixed monster entry and reused. Every call resets
		// its name to boss, which is the name HandleWidgetClick matches, along with its scale,
		// rotation and position.
		if (modelGB == null)
		{
			int id = 69208; 
			ResMonster monster = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(id) as ResMonster;
			modelGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monster.modelPath, RessStorgeType.RST_Never, false, this);
			modelGB.transform.parent = GetTrans(GetTrans(GetTrans("static_root"), "cardModelRoot"), "bossModel");
			m_animMgr = TortaDorTools.GetOrAddComponent<AnimMgr>(modelGB);
		}
		modelGB.name = ("boss");
		modelGB.transform.localScale = Vector3.one * 350f;
		modelGB.transform.localEulerAngles = new Vector3(0f, 170f, 0f);
		modelGB.transform.localPosition = new Vector3(0f, 230f, 0f);
		
		this.SetActive(this.GetTrans(this.GetTrans("background_ui_root"), "bg"), false);
		// The layer is set now and again 0.1 seconds later in WaitSetSceneRootLayer, so the model
		// ends up on the card model root's layer.
		WindowRoot.SetLayer(this.modelGB, this.GetTrans("cardModelRoot").gameObject.layer);
		modelGB.AddComponent<UIButtonMessage>().mTweenScaleOpen = false;
		StartCoroutine(WaitSetSceneRootLayer());
		
		// A store switch plays state 4 and a plain open plays state 3. Clearing the flag means the
		// next open plays 3 again.
		this.PlayAnimByState(this.m_isChange ? 4 : 3);
		this.m_isChange = false;
	}

	/// <summary>
	/// Maps state numbers to model animations: 1 idle, 2 paishou after a purchase, 3 zhaoshou on
	/// open, 4 jingong after a switch. Nothing plays when the model has no AnimMgr.
	/// </summary>
	private void PlayAnimByState(int state)
	{
		if (this.m_animMgr == null)
		{
			return;
		}
		switch (state)
		{
		case 1:
			this.m_animMgr.PlayAnimation(Creature.CreatureGameState.CGS_Idle, 1f, false);
			return;
		case 2:
			this.m_animMgr.PlayAnimator("paishou", 1f, Creature.CreatureGameState.CSG_ZixiaPaiShou, 0f);
			return;
		case 3:
			this.m_animMgr.PlayAnimator("zhaoshou", 1f,Creature.CreatureGameState.CSG_ZixiaZhaoShou, 0f);
			return;
		case 4:
			this.m_animMgr.PlayAnimator("jingong", 1f, Creature.CreatureGameState.CSG_ZixiaJinGong, 0f);
			return;
		default:
			return;
		}
	}

	private IEnumerator WaitSetSceneRootLayer()
	{
		yield return new WaitForSeconds(0.1f);
		WindowRoot.SetLayer(this.modelGB, this.GetTrans("cardModelRoot").gameObject.layer);
	}
	
	private void UpdateDispearTime()
	{
		// Seconds left is the disappear time minus TimerSys's current time. At zero or below, the
		// label shows zero and the window closes itself through InitWindow(false).
		int secondsLeft = this.m_currentStore.m_dispearTime - TimerSys.Instance.GetCurrentDateTime();
		if (secondsLeft <= 0)
		{
			secondsLeft = 0;
			this.InitWindow(false, 0);
		}
		// Lv2 to Lv4 append the VIP level that opens them, so the text reads VIP followed by that
		// level. Other stores show just VIP.
		string vipText = "VIP";
		switch (this.m_currentStoreType)
		{
		case StoreSys.EnumStoreType.EST_Lv2:
			vipText += VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen1);
			break;
		case StoreSys.EnumStoreType.EST_Lv3:
			vipText += VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen2);
			break;
		case StoreSys.EnumStoreType.EST_Lv4:
			vipText += VipSys.Instance.GetFunctionOpenLv(EnumText.ET_VipShopOpen3);
			break;
		}
		this.SetLabel(this.GetTrans("dispearLeftTime"), TextData.GetText(EnumText.ET_StoreDispearTime, new string[]
		{
			TortaDorTools.GetSecToStr(secondsLeft),
			vipText
		}));
	}

	private void InitStoreItem(StoreSys.StoreItem item, Transform trans, int index)
	{
		if (item == null)
		{
			return;
		}
		// The 1-based index goes into the cell name so HandleBuyItem can parse it back. A null
		// item leaves the cell untouched, including its old name.
		trans.name = index + "_storeItem";
		// Bought items get a cover and stop taking clicks. A quantity of exactly 1 hides the count
		// label.
		if (item.m_hasBought)
		{
			this.SetClickable(trans, false);
			this.SetActive(this.GetTrans(trans, "coverBg"), true);
		}
		else
		{
			this.SetActive(this.GetTrans(trans, "coverBg"), false);
			this.SetClickable(trans, true);
		}
		if (item.m_num == 1)
		{
			this.SetActive(this.GetTrans(trans, "num"), false);
		}
		else
		{
			this.SetActive(this.GetTrans(trans, "num"), true);
			this.SetLabel(this.GetTrans(trans, "num"), item.m_num);
		}
		this.SetLabel(this.GetTrans(trans, "name"), item.m_item.name);
		this.LoadIcon(this.GetTrans(trans, "icon"), item.m_item.icon);
		this.CheckGemIsCanShow(trans, item.m_item, true, null);
		this.SetItemQulity(this.GetTrans(trans, "square_quality"), item.m_item);
		if (item.m_currencyItem != null)
		{
			this.LoadIcon(this.GetTrans(trans, "currency"), (item.m_currencyItem.icon1 == "ico_much_diamond") ? "ico_hud_diamond" : item.m_currencyItem.icon1);
			tortador.BagItem itemByID = PackSys.CreateInstance().GetItemByID(item.m_currencyItem.ID);
			// The shown price is the item price times the shop VIP multiplier, floored. For
			// example, 99 at 0.75 gives 74.25, which shows as 74.
			this.SetPrice(this.GetTrans(trans, "price"), Mathf.FloorToInt(item.m_price * m_currShopDiscount), itemByID.num);
		}
		Transform cutTrans = this.GetTrans(trans, "cut");
		if (item.m_discount > 0)//使用自定义折扣
		{
			//整数
			if (item.m_discount - Mathf.Floor(item.m_discount) == 0)
			{
				this.ShowChild(cutTrans, "cut1", true);
				this.SetLabel(this.GetTrans(cutTrans, "discount1"), item.m_discount.ToString());
			}
			else
			{
				this.ShowChild(cutTrans, "cut2", true);
				this.SetLabel(this.GetTrans(cutTrans, "discount2"), item.m_discount.ToString());
			}
		}
		else if (item.m_item.discount > 0)//后台导出的折扣
		{
			this.SetActive(this.GetTrans(trans, "cut"), true);

			// Exported discounts are integers in hundredths: 85 becomes 0.85 and uses cut2, while
			// 800 becomes 8 and uses cut1.
			float discount = (float)item.m_item.discount / 100;
			//整数
			if (discount - Mathf.Floor(discount) == 0)
			{
				this.ShowChild(cutTrans, "cut1", true);
				this.SetLabel(this.GetTrans(cutTrans, "discount1"), discount.ToString());
			}
			else
			{
				this.ShowChild(cutTrans, "cut2", true);
				this.SetLabel(this.GetTrans(cutTrans, "discount2"), discount.ToString());
			}
		}
		else
		{
			this.SetActive(this.GetTrans(trans, "cut"), false);
		}
		// In the SpeicalOff store each slot's VIP requirement comes from CheckVipLevelByItemNum.
		// Below that level the cell is greyed and labelled with the needed level, and
		// HandleBuyItem repeats the same check.
		if (this.m_currentStoreType == StoreSys.EnumStoreType.EST_SpeicalOff)
		{
			int num = VipSys.Instance.CheckVipLevelByItemNum(index);
			if (VipSys.Instance.GetVipLv() < num)
			{
				this.SetActive(this.GetTrans(trans, "lock"), true);
				this.SetLabel(this.GetTrans(trans, "lock"), TextData.GetText(2305, new string[]
				{
					num.ToString()
				}));
				this.SetGray(this.GetTrans(trans, "root"), true, false);
			}
			else
			{
				this.SetActive(this.GetTrans(trans, "lock"), false);
				this.SetGray(this.GetTrans(trans, "root"), false, false);
			}
		}
		else
		{
			this.SetActive(this.GetTrans(trans, "lock"), false);
			this.SetGray(this.GetTrans(trans, "root"), false, false);
		}
		// The rarity glow takes its colour from the item quality through the UI colour table.
		this.GetTrans(trans, "rarity_light").GetComponent<UISprite>().color = TortaDorUITools.HexToColor(TortaDorUITools.GetQualityColor(item.m_item.quality));
	}

	private void HandleRefreshBtn()
	{
		// Three outcomes: with no refreshes left, one of two tips shows depending on whether VIP
		// is maxed; with too few refresh items, the not-enough flow runs; otherwise a confirmation
		// shows the cost, item name and refresh time.
		if (this.m_currentStore.CheckisNoRefreshTimes())
		{
			if (VipSys.Instance.GetVipLv() >= VipSys.Instance.GetMaxVipLv())
			{
				WindowRoot.ShowTips(2078);
			}
			else
			{
				WindowRoot.ShowTips(2072);
			}
		}
		else if (PackSys.CreateInstance().GetItemByID(this.m_currentStore.GetRefreshItem().ID).num < this.m_currentStore.GetRefreshValue())
		{
			this.HandleNotEnough(this.m_currentStore.GetRefreshItem().ID);
		}
		else
		{
			string text_name = this.m_currentStore.GetRefreshItem().name;
			HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_StoreRefreshDesc, new string[]
			{
				this.m_currentStore.GetRefreshValue().ToString(),
				text_name,
				this.m_currentStore.m_refreshTime.ToString()
			});
			// On confirm, the refresh button is greyed and disabled while the paid update request
			// is in flight. A success reply reloads the store data, reopens this window for the
			// same type and re-enables the button. An error only sets m_hasNetErr.
			HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
			{
				CSPackageBody cSPackageBody = new CSPackageBody();
				cSPackageBody.ShopPayUpdateReq = new CSShopPayUpdateReq();
				cSPackageBody.ShopPayUpdateReq.shopid = StoreSys.Instance.GetStoreID(this.m_currentStoreType);
				cSPackageBody.ShopPayUpdateReq.ispay_update = true;
				this.SetGray(this.GetTrans("btn_refresh"), true, false);
				this.SetClickable(this.GetTrans("btn_refresh"), false);
				GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, cSPackageBody, delegate (SCPackage msg)
				{
					if (msg.head.errno == 0)
					{
						this.PlayUISound(EnumUISounds.ES_Read);
						StoreSys.Instance.InitData(this.m_currentStoreType, msg.body.ShopPayUpdateRsp.shop);
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)this.m_currentStoreType, "");
						this.SetGray(this.GetTrans("btn_refresh"), false, false);
						this.SetClickable(this.GetTrans("btn_refresh"), true);
					}
					else
					{
						this.m_currentStore.m_hasNetErr = true;
					}
				}, null, true, false, null, true, false, null);
			};
			// The text and callback are static fields on HandleErrorWindow, so they are assigned
			// above before the window is opened here.
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window , RessType.RT_CommonWindow, true, 1, "", null);
		}
	}

	private void InitDialogue()
	{
		// Shows a random line for this store type and restarts the fade that later hides it. It
		// then sizes the bubble frame to the label and plays anim state 2, 3 or 4, since the
		// integer Random.Range excludes 5.
		string randomDialogue = StoreSys.Instance.GetRandomDialogue(this.m_currentStoreType);
		this.SetActive(this.GetTrans("dialogeRoot"), true);
		this.SetLabel(this.GetTrans("dialogeRoot"), randomDialogue);
		this.DialogeTweenAlpha.ResetToBeginning();
		this.DialogeTweenAlpha.Play();
		WindowRoot.AutoSetBgScale(this.GetTrans("frame_dialogebubble"), this.GetTrans("label_dialoge"), new Vector4(15f, 20f, 5f, 30f));
		this.PlayAnimByState(UnityEngine.Random.Range(2, 5));
	}

	private void HandleBuyItem(GameObject gb)
	{
		// The 1-based index from the cell name is used for both the VIP slot check and
		// GetStoreItem; for example, "7_storeItem" gives 7. The item reaches the buy window
		// through UITempDataPool.
		int num = int.Parse(gb.name.Split(new char[]
		{
			'_'
		})[0]);
		if (this.m_currentStoreType == StoreSys.EnumStoreType.EST_SpeicalOff)
		{
			int num2 = VipSys.Instance.CheckVipLevelByItemNum(num);
			if (VipSys.Instance.GetVipLv() < num2)
			{
				return;
			}
		}
		StoreSys.StoreItem storeItem = this.m_currentStore.GetStoreItem(num);
		UITempDataPool.InsetData(EnumUITempData.ETD_StoreSelectItem, storeItem);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.itemBuy_ui_window, true, 0, "");
	}

	private void HandleBuyResult(bool success, int index)
	{
		// On success, plays the paishou anim, marks the item bought and refreshes the currency
		// label outside Lv1 and Lv2; Lv1 also rechecks its red point. On failure, flags a network
		// error and closes the window.
		if (success)
		{
			this.PlayAnimByState(2);
			this.m_currentStore.HandBuyItem(index);
			tortador.BagItem itemByID = PackSys.CreateInstance().GetItemByID(this.m_currentStore.m_shop.coinid[0]);
			if (this.m_currentStoreType != StoreSys.EnumStoreType.EST_Lv1 && this.m_currentStoreType != StoreSys.EnumStoreType.EST_Lv2)
			{
				this.SetLabel(this.GetTrans("label_currency_value"), GetShowNumber(itemByID.num, 1000000));
			}
			if (this.m_currentStoreType == StoreSys.EnumStoreType.EST_Lv1)
			{
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.Store, false);
			}
		}
		else
		{
			this.m_currentStore.m_hasNetErr = true;
			this.InitWindow(false, 0);
		}
	}

	private void HandleNext(bool right)
	{
		// A switch that would land on EST_RTPVP1V1 goes to the booty store instead. A store that
		// needs data is first fetched with an unpaid update. The window switches only after a
		// valid reply, so a failed reply leaves the current store showing.
		StoreSys.EnumStoreType nextType = StoreSys.Instance.GetNextType(this.m_currentStoreIndex, right);
		if (nextType == StoreSys.EnumStoreType.EST_RTPVP1V1)
		{
			nextType = StoreSys.EnumStoreType.EST_Booty;
		}
		if (StoreSys.Instance.CheckNeedInitData(nextType))
		{
			CSPackageBody cSPackageBody = new CSPackageBody();
			cSPackageBody.ShopPayUpdateReq = new CSShopPayUpdateReq();
			cSPackageBody.ShopPayUpdateReq.shopid = StoreSys.Instance.GetStoreID(nextType);
			cSPackageBody.ShopPayUpdateReq.ispay_update = false;
			WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, cSPackageBody, delegate(SCPackage msg)
			{
				if (msg.head.errno == 0 && msg.body != null && msg.body.ShopPayUpdateRsp != null)
				{
					StoreSys.Instance.InitData(nextType, msg.body.ShopPayUpdateRsp.shop);
					this.m_isChange = true;
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)nextType, "");
				}
			}, null, true, false, true);
		}
		else
		{
			this.m_isChange = true;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)nextType, "");
		}
	}
}
