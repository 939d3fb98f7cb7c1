/*
 * Drives the mount screen: a vertical list of owned mounts with a 3D preview of the selected one,
 * six mount equipment slots, and a bag page of unequipped mount equipment that can be sold or
 * resolved by quality. CreateWindow builds both scroll views and caches transforms once.
 * InitWindow, focus and the RefreshMount/RefreshMountEquip events all lead to InitWindowDetail,
 * which sorts MountSys.MountIds, refills both lists, re-selects a mount and applies the current
 * page. List rows are renamed "<mountId>_mountShowItem" and bag cells "packItem_<index>", and
 * selection, clicks and the per-second countdown recover ids and indices by parsing those names.
 * Sell and resolve open the quality tips window with state 105 or 4, and a SelectQualityTips event
 * carrying that value in param2 picks the action, which is confirmed in the error window before
 * anything is sent.
 */
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class HandleMountMainWindow : TopBarRoot
{
	/// <summary>
	/// Cell size handed to the mount list scroll view for each "mount_show_item" row.
	/// </summary>
	private UnityEngine.Vector2 m_infoScrollViewScale = new UnityEngine.Vector2(388f, 112f);

	private List<CScrollConstruct> m_mountList = new List<CScrollConstruct>();

	private UnityEngine.GameObject m_mountItem;

	private TortaDorScollView m_scrollView;

	/// <summary>
	/// Row currently highlighted; ItemShow compares each row it fills against this, so a recycled
	/// row shows "bg_selected" only if it is the selected one.
	/// </summary>
	private UnityEngine.Transform m_curTouchTrans;

	/// <summary>
	/// Id of the selected mount, parsed from the row name; 0 means no selection, which makes
	/// InitWindowDetail pick a default.
	/// </summary>
	private int m_curTouchMountId;

	/// <summary>
	/// Id whose model the preview shows; SetMountMainInfo rebuilds the preview only when the
	/// selection differs from it, and InitWindow resets it to 0 to force a rebuild on open.
	/// </summary>
	private int m_showMountId;

	private MountItem m_curMountItem;

	/// <summary>
	/// 1 is the mount list page and 2 the bag page; SwitchPage writes it and InitWindowDetail
	/// reapplies it.
	/// </summary>
	private int nowPage = 1;

	private UnityEngine.Transform btn_sheweipianhao;

	private UnityEngine.Transform btn_equip;

	/// <summary>
	/// Slots "equip1" to "equip6" in order, so slot position p sits at index p - 1.
	/// </summary>
	private List<UnityEngine.Transform> m_equipTrans;

	private UnityEngine.Transform m_bagScrollViewTrans;

	private TortaDorLimitScrollView m_itemScrollView;

	private List<CScrollConstruct> m_itemScrollViewCS;

	private UnityEngine.GameObject m_scrollViewItem;

	private int m_itemChooseIndex;

	private UnityEngine.Transform btn_mountList_index;

	private UnityEngine.Transform btn_pack_index;

	private UnityEngine.Transform zuoqi_list;

	private UnityEngine.Transform pack;

	private UnityEngine.Transform modelTrans;

	private UnityEngine.GameObject lianHuaTaiGO;

	/// <summary>
	/// Both scroll views and the cached transforms are set up here once, before any
	/// InitWindowDetail call reads them.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		InitMountScrollView();
		InitPackScrollView();
		InitUI();
		SetEventHandler();
	}

	protected override void ClearMemory()
	{
		if (m_scrollView != null)
		{
			m_scrollView.ClearAndDestoryFromMemory();
		}
		if (m_itemScrollView != null)
		{
			m_itemScrollView.ClearAndDestoryFromMemory();
		}
		m_mountItem = null;
		m_scrollViewItem = null;
		if (modelTrans != null)
		{
			// Unity's Destroy is deferred to the end of the frame, so childCount does not shrink
			// during this loop and every child of the preview root is visited.
			for (int i = 0; i < modelTrans.childCount; i++)
			{
				UnityEngine.Transform child = modelTrans.GetChild(i);
				if (child != null)
				{
					UnityEngine.Object.Destroy(child.gameObject);
				}
			}
		}
	}

	public override void ClearEventHandler()
	{
		base.ClearEventHandler();
	}

	private void SetEventHandler()
	{
		// Both refresh events rebuild the whole window with needRepositon false.
		EventSys.Instance.AddHander(EEventType.RefreshMount, delegate
		{
			InitWindowDetail(false);
		});
		EventSys.Instance.AddHander(EEventType.RefreshMountEquip, delegate
		{
			InitWindowDetail(false);
		});
		EventSys.Instance.AddHander(EEventType.SelectQualityTips, OnSelectQualityTips);
	}

	public override void InitWindow(bool open = true, int state = 0)
	{
		// InitCamera runs before base.InitWindow with the same open flag.
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			// CheckShowPage picks the start page; zeroing both ids forces a default selection and
			// a fresh preview model in InitWindowDetail.
			CheckShowPage();
			m_showMountId = 0;
			m_curTouchMountId = 0;
			InitWindowDetail();
		}
	}

	private void InitUI()
	{
		modelTrans = GetTrans(base.transform, "mountControl");
		UnityEngine.Transform trans = GetTrans(base.transform, "mountCamera");
		// The preview root and its camera move by the same offset, so their relative placement is
		// unchanged while both sit 6000 units below their authored position.
		UnityEngine.Vector3 hideOffset = new UnityEngine.Vector3(0f, -6000f, 0f);
		modelTrans.transform.localPosition += hideOffset;
		trans.transform.localPosition += hideOffset;
		btn_sheweipianhao = GetTrans(base.transform, "btn_sheweipianhao");
		btn_equip = GetTrans(base.transform, "btn_equip");
		UnityEngine.Transform enableRootTrans = GetTrans(base.transform, "enableRoot");
		m_equipTrans = new List<UnityEngine.Transform>();
		// Looks up "equip1" through "equip6" under enableRoot.
		for (int i = 1; i < 7; i++)
		{
			UnityEngine.Transform equipTrans = GetTrans(enableRootTrans, "equip" + i);
			m_equipTrans.Add(equipTrans);
		}
		btn_mountList_index = GetTrans(base.transform, "btn_mountList_index");
		btn_pack_index = GetTrans(base.transform, "btn_pack_index");
		zuoqi_list = GetTrans(base.transform, "zuoqi_list");
		pack = GetTrans(base.transform, "pack");
	}

	protected override void UpdatePerSecond()
	{
		// Only mounts with a positive limitTime get a countdown refresh; once ItemShow sees one
		// expire it sets limitTime to 0 and the mount drops out of this loop.
		for (int i = 0; i < MountSys.Instance.MountIds.Count; i++)
		{
			int key = MountSys.Instance.MountIds[i];
			if (MountSys.Instance.MountItems.ContainsKey(key) && MountSys.Instance.MountItems[key].limitTime > 0)
			{
				SetMountItemLimitTime(key);
			}
		}
	}

	private void InitMountScrollView(bool isRefresh = false)
	{
		// The scroll view is built once from the "mount_show_item" template with ItemShow as the
		// fill callback; later calls only reset m_noClickWhileDrag.
		if (m_scrollView == null)
		{
			m_mountItem = GetTrans(base.transform, "mount_show_item").gameObject;
			CScrollConstruct item = new CScrollConstruct(m_mountItem, m_infoScrollViewScale, 1, ItemShow);
			m_mountList.Clear();
			m_mountList.Add(item);
			m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_mountList, ScrollViewDirection.SVD_Vertical);
			m_scrollView.m_hasShowd = false;
		}
		m_scrollView.m_noClickWhileDrag = false;
	}

	private void InitPackScrollView()
	{
		m_bagScrollViewTrans = GetTrans(base.transform, "ScrollView");
		m_scrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, "packItem") as UnityEngine.GameObject;
		if (m_itemScrollViewCS == null)
		{
			m_itemScrollViewCS = new List<CScrollConstruct>();
		}
		// The limit scroll view is created once; its cell pitch is the template widget size plus
		// the spacer from TortaDorScrollViewSpacer, e.g. an 80-wide item with spacer 8 gives 88.
		if (m_itemScrollView == null)
		{
			m_itemScrollViewCS.Add(new CScrollConstruct(m_scrollViewItem, new UnityEngine.Vector3(88f, 88f, 0f), 5));
			m_itemScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_bagScrollViewTrans.gameObject);
			float itemSpacer = m_bagScrollViewTrans.GetComponent<TortaDorScrollViewSpacer>().itemSpacer;
			m_itemScrollView.Init(m_bagScrollViewTrans, m_scrollViewItem, InitBagItem, null, null, new UnityEngine.Vector2(itemSpacer + m_scrollViewItem.GetComponent<UIWidget>().width, itemSpacer + m_scrollViewItem.GetComponent<UIWidget>().height), new UnityEngine.Vector2(4f, 6f), LimitScrollViewDirection.SVD_Vertical);
		}
	}

	private void InitWindowDetail(bool needRepositon = true)
	{
		// Both pages are made active while their lists are filled; SwitchPage at the end hides the
		// one that is not nowPage.
		SetActive(pack, true);
		// On the VN platform, function switch entry 8 toggles the equipment slots and the bag tab;
		// IsOpen values other than 0 and 1 leave them as they are.
		if (Version.Instance.IsVNPlatform())
		{
			ResFunctionSwitch resFunctionSwitch = (ResFunctionSwitch)(object)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFunctionSwitchList>(8);
			if (resFunctionSwitch.IsOpen == 0)
			{
				SetActive(GetTrans(base.transform, "enableRoot"), false);
				SetActive(GetTrans(base.transform, "btn_pack_index"), false);
			}
			else if (resFunctionSwitch.IsOpen == 1)
			{
				SetActive(GetTrans(base.transform, "enableRoot"), true);
				SetActive(GetTrans(base.transform, "btn_pack_index"), true);
			}
		}
		SetActive(zuoqi_list, true);
		InitTopBar();
		// Sorting first matters because ItemShow maps a row index straight to
		// MountSys.MountIds[index].
		SortMount();
		List<CScrollGet> list = new List<CScrollGet>();
		list.Add(new CScrollGet(0, MountSys.Instance.MountIds.Count));
		m_scrollView.GetScrollView(list, needRepositon);
		SetMunMountEquip();
		m_itemScrollView.InitItemCount(MountSys.Instance.unmequips.Count, needRepositon);
		// With no selection, DefaultMountId is used while assets are not ready, otherwise the
		// first mount in sorted order.
		if (m_curTouchMountId == 0)
		{
			if (!DownLoadSys.Instance.CheckIsAssetsReady())
			{
				m_curTouchMountId = MountSys.Instance.DefaultMountId;
			}
			else
			{
				m_curTouchMountId = MountSys.Instance.MountIds[0];
			}
		}
		// The selected row is found by the name ItemShow gave it; if no such row exists,
		// SelectMountItem gets null and does nothing.
		SelectMountItem(GetTrans(base.transform, m_curTouchMountId + "_mountShowItem"));
		SetLabel(GetTrans(GetTrans(base.transform, "zdl_root"), "value"), MountSys.Instance.GetMountPower());
		SwitchPage(nowPage);
		// The list tab's red point follows CheckMountRedPoint, and the bag tab's shows when
		// CheckEquipBetter or CheckBagCanJingLian holds for any bag item.
		SetActive(GetTrans(btn_mountList_index, "RedPoint"), CheckMountRedPoint());
		SetActive(GetTrans(btn_pack_index, "RedPoint"), CheckItemRedPoint());
	}

	/// <summary>
	/// Fill callback for one mount row: index picks the mount from the sorted MountIds, and the row
	/// is renamed "&lt;id&gt;_mountShowItem" before any data check so selection, countdown and
	/// clicks can find it by id.
	/// </summary>
	public void ItemShow(UnityEngine.Transform trans, int key_index, int index)
	{
		UnityEngine.Transform presentTrans = GetTrans(trans, "txt_present");
		int mountId = MountSys.Instance.MountIds[index];
		MountItem value = null;
		MountSys.Instance.MountItems.TryGetValue(mountId, out value);
		trans.gameObject.name = mountId + "_mountShowItem";
		if (value == null || value.m_mountCfg == null)
		{
			return;
		}
		// An expired timed mount is reset in place to limitTime 0 and islove false, so the checks
		// below and the next SortMount treat it as a mount without a time limit.
		if (value.limitTime > 0 && value.limitTime <= TimerSys.Instance.GetCurrentDateTimeLong())
		{
			value.limitTime = 0L;
			value.islove = false;
		}
		SetActive(GetTrans(trans, "bg_selected"), m_curTouchTrans == trans);
		ResMount mCfg = value.m_mountCfg;
		SetActive(GetTrans(trans, "ico"), true);
		SetSprite(GetTrans(trans, "ico"), mCfg.icon);
		SetLabel(GetTrans(trans, "name"), mCfg.name);
		SetQulity(GetTrans(trans, "quality"), mCfg.quality);
		// Three states follow from limitTime and activeTime: both 0 grays the row and shows
		// "txt_present", limitTime 0 with activeTime set shows "txt_avaliable", and a nonzero
		// limitTime shows neither.
		SetItemGray(trans, value.limitTime == 0L && value.activeTime == 0);
		SetActive(presentTrans, value.limitTime == 0L && value.activeTime == 0);
		SetActive(GetTrans(trans, "txt_avaliable"), value.limitTime == 0L && value.activeTime != 0);
		if (value.limitTime == 0L && value.activeTime == 0)
		{
			SetLabel(presentTrans, "[f51414]" + TextData.GetText(400019));
		}
		// The countdown shows only while limitTime is in the future; SetMountItemLimitTime then
		// writes its text.
		if (value.limitTime <= TimerSys.Instance.GetCurrentDateTimeLong())
		{
			SetActive(GetTrans(trans, "time_countdown"), false);
		}
		else
		{
			SetMountItemLimitTime(mountId);
		}
		UnityEngine.Transform noticeTrans = GetTrans(trans, "txt_notice");
		// The notice is hidden when both times are 0; a negative value in either selects text
		// 400783, otherwise totalTime is shown in whole 86400-second units, e.g. 259200 gives 3 by
		// integer division.
		SetActive(noticeTrans, value.limitTime != 0L || value.activeTime != 0);
		if (value.limitTime < 0 || value.activeTime < 0)
		{
			SetLabel(noticeTrans, TextData.GetText(400783));
		}
		else
		{
			SetLabel(noticeTrans, TextData.GetText(2000220, value.totalTime / 86400 + TextData.GetText(400189)));
		}
		SetActive(GetTrans(trans, "xianshi_clothes"), value.islove);
		InitToolShowMount(GetTrans(trans, "frame"), value);
	}

	/// <summary>
	/// Updates one row's countdown; it is called from ItemShow and every second from
	/// UpdatePerSecond, and rows not currently built are skipped because the name lookup returns
	/// null.
	/// </summary>
	private void SetMountItemLimitTime(int id)
	{
		MountItem value = null;
		UnityEngine.Transform trans = GetTrans(GetTrans("scroll_view_root"), id + "_mountShowItem");
		MountSys.Instance.MountItems.TryGetValue(id, out value);
		if (trans == null || value == null)
		{
			return;
		}
		long currentDateTimeLong = TimerSys.Instance.GetCurrentDateTimeLong();
		UnityEngine.Transform countdownTrans = GetTrans(trans, "time_countdown");
		if (countdownTrans == null)
		{
			return;
		}
		if (value.limitTime > currentDateTimeLong)
		{
			if (!countdownTrans.gameObject.activeSelf)
			{
				SetActive(countdownTrans, true);
			}
			// Remaining time is limitTime minus now, formatted by GetTimeStrDayHourMin after the
			// prefix text.
			SetLabel(countdownTrans, TortaDorString.LinkString("[f6b202]", TortaDorString.LinkString(TextData.GetText(100953), ":"), "[f82b2b]", TortaDorTools.GetTimeStrDayHourMin(value.limitTime - currentDateTimeLong)));
		}
		else
		{
			// Once expired, every row is refilled, which lets ItemShow reset the expired mount,
			// and the power label is updated without reordering the list.
			List<CScrollGet> list = new List<CScrollGet>();
			list.Add(new CScrollGet(0, MountSys.Instance.MountIds.Count));
			m_scrollView.GetScrollView(list, false);
			SetLabel(GetTrans(GetTrans(base.transform, "zdl_root"), "value"), MountSys.Instance.GetMountPower());
		}
	}

	private void SetItemGray(UnityEngine.Transform itemTrans, bool gray)
	{
		SetGray(GetTrans(itemTrans, "item_bg"), gray, false);
		SetGray(GetTrans(itemTrans, "ico"), gray, false);
		SetGray(GetTrans(itemTrans, "name"), gray, false);
	}

	protected override void HandleWidgetClick(UnityEngine.GameObject gb)
	{
		// CheckBtnCanClick gates everything, including the base handler.
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		if (gb == null)
		{
			return;
		}
		if (gb.name.Contains("_mountShowItem"))
		{
			// Mount rows need downloaded assets; until then a click opens the download prompt and
			// returns before the page switch and equipment checks.
			if (!DownLoadSys.Instance.CheckIsAssetsReady())
			{
				DownLoadSys.Instance.ShowSelectDownloadWindow();
				return;
			}
			SelectMountItem(gb.transform);
		}
		switch (gb.name)
		{
		case "btn_mountList_index":
			SwitchPage(1);
			break;
		case "btn_pack_index":
			SwitchPage(2);
			break;
		case "btn_sheweipianhao":
			HandleSetMountLove();
			break;
		case "detailBtn":
			ShowMountAttr();
			break;
		case "btn_equip":
			HandleActiveMount();
			break;
		case "btn_sell":
			// 105 here and 4 in OnResolveClicked are the same values OnSelectQualityTips tests in
			// param2 to choose selling or resolving.
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, true, 105);
			break;
		case "btn_resolve":
			OnResolveClicked();
			break;
		}
		// Runs for every click; IsClickEquip filters by name prefix itself.
		IsClickEquip(gb);
	}

	private void OnResolveClicked()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, true, 4);
	}

	private void HandleSetMountLove()
	{
		if (m_curMountItem != null)
		{
			// Command 3 sets islove and 4 clears it; setting is refused once GetLoveCount reaches
			// constant 501607, and clearing is refused when the count is 1 or less, so at least
			// one mount stays marked.
			int big_cmd = (!m_curMountItem.islove) ? 3 : 4;
			int loveCount = MountSys.Instance.GetLoveCount();
			if (!m_curMountItem.islove && loveCount >= ConstantsData.GetValue(501607))
			{
				WindowRoot.ShowTips(2000541);
			}
			else if (m_curMountItem.islove && loveCount <= 1)
			{
				WindowRoot.ShowTips(2000542);
			}
			else
			{
				MountSys.Instance.MountUpDown(big_cmd, m_curMountItem.mountId);
			}
		}
	}

	private void HandleActiveMount()
	{
		if (m_curMountItem != null)
		{
			// Sends command 5 for the selected mount; btn_equip is visible only when
			// SetMountMainInfo found the mount permanent and active.
			MountSys.Instance.MountUpDown(5, m_curMountItem.mountId);
		}
	}

	private void SelectMountItem(UnityEngine.Transform trans)
	{
		// Parses the id from the row name, moves the "bg_selected" highlight from the previous row
		// to this one and refreshes the main info.
		if (trans != null)
		{
			m_curTouchMountId = GetIndexFromName(trans.name);
			if (trans != null)
			{
				if (m_curTouchTrans != null)
				{
					SetActive(GetTrans(m_curTouchTrans, "bg_selected"), false);
				}
				SetActive(GetTrans(trans, "bg_selected"), true);
				m_curTouchTrans = trans;
				SetMountMainInfo();
			}
		}
	}

	private void SetMountMainInfo()
	{
		// TryGetValue also sets m_curMountItem to null when the id is missing; the name label and
		// buttons then keep their previous state.
		MountSys.Instance.MountItems.TryGetValue(m_curTouchMountId, out m_curMountItem);
		if (m_curMountItem != null)
		{
			SetLabel(GetTrans(GetTrans(base.transform, "name_root"), "name"), m_curMountItem.m_mountCfg.name);
			// Any preview coroutine still running is stopped first; a new one starts only when the
			// selected id differs from m_showMountId, and that id is also stored in
			// MountEquipUpWindow.NowShowMountID.
			StopAllCoroutines();
			if (m_showMountId != m_curTouchMountId)
			{
				m_showMountId = m_curTouchMountId;
				StartCoroutine(ShowMountModule(m_curMountItem));
				MountEquipUpWindow.NowShowMountID = m_showMountId;
			}
			// The love button shows for timed mounts (nonzero limitTime) and the equip button for
			// permanent active ones; the love button title follows islove.
			SetActive(btn_sheweipianhao, m_curMountItem.limitTime != 0L);
			SetActive(btn_equip, m_curMountItem.limitTime == 0L && m_curMountItem.activeTime != 0);
			if (m_curMountItem.islove)
			{
				SetLabel(GetTrans(btn_sheweipianhao, "txt_title"), TextData.GetText(2000520));
			}
			else
			{
				SetLabel(GetTrans(btn_sheweipianhao, "txt_title"), TextData.GetText(2000518));
			}
		}
	}

	private IEnumerator ShowMountModule(MountItem mountItem)
	{
		// Loads the selected model, then places the platform under "mountControl" just below its
		// origin on the same layer as that root; mountRoot is turned to -30 degrees only on the
		// next frame.
		InitMountModule(mountItem.m_mountCfg.prefab, mountItem.mountId);
		UnityEngine.Transform mountTrans = GetTrans(base.transform, "mountControl");
		if (mountTrans != null)
		{
			// The previous platform object is passed in and the returned one kept for the next
			// call.
			lianHuaTaiGO = ShowLianHuaTai(mountTrans, lianHuaTaiGO, 1.3f);
			lianHuaTaiGO.transform.localPosition = new UnityEngine.Vector3(0f, -0.01f, 0f);
			WindowRoot.SetLayer(lianHuaTaiGO, mountTrans.gameObject.layer);
		}
		yield return null;
		UnityEngine.Transform mountRoot = GetTrans(base.transform, "mountRoot");
		if (mountRoot != null)
		{
			mountRoot.localEulerAngles = new UnityEngine.Vector3(0f, -30f, 0f);
		}
	}

	private int GetIndexFromName(string name)
	{
		// "37_mountShowItem" gives 37; the text before the first underscore must be an integer.
		string[] nameParts = name.Split('_');
		if (nameParts.Length != 0)
		{
			return int.Parse(nameParts[0]);
		}
		return -1;
	}

	private void SetMunMountEquip()
	{
		// Fills slots 1 to 6 from GetMunEquipDataByPos; the Count check skips positions beyond the
		// length of m_equipTrans.
		for (int i = 1; i < 7; i++)
		{
			UnityEngine.Transform trans = (m_equipTrans.Count >= i) ? m_equipTrans[i - 1] : null;
			if (trans != null)
			{
				SetEquipItem(trans, MountSys.Instance.GetMunEquipDataByPos(i), i);
			}
		}
	}

	private void SetEquipItem(UnityEngine.Transform trans, EquipData equip, int pos)
	{
		UnityEngine.Transform qualityTrans = GetTrans(trans, "quality");
		UnityEngine.Transform iconTrans = GetTrans(trans, "ico");
		UnityEngine.Transform numTrans = GetTrans(trans, "num");
		UnityEngine.Transform lvupTrans = GetTrans(trans, "lvup");
		UnityEngine.Transform starTrans = GetTrans(trans, "label_star");
		UnityEngine.Transform fxRootTrans = GetTrans(trans, "fx_root");
		UnityEngine.Transform awakeRedPointTrans = GetTrans(trans, "awakeRedPoint");
		UnityEngine.Transform pinJieTrans = GetTrans(trans, "pinjie");
		UnityEngine.Transform bgIconTrans = GetTrans(trans, "bgico");
		UnityEngine.Transform levelLabelTrans = GetTrans(trans, "label_level");
		// Empty or unavailable slots show only the "bgico" background.
		if (!EquipSys.CheckEquipAvailable(equip) || equip.m_tableData == null)
		{
			SetActive(iconTrans, false);
			SetActive(numTrans, false);
			SetActive(lvupTrans, false);
			SetActive(qualityTrans, false);
			SetActive(starTrans, false);
			SetActive(fxRootTrans, false);
			SetActive(awakeRedPointTrans, false);
			SetActive(pinJieTrans, false);
			SetActive(bgIconTrans, true);
		}
		else
		{
			ResItem item = equip.m_tableData;
			SetActive(iconTrans, true);
			LoadIcon(iconTrans, item.icon);
			SetActive(numTrans, false);
			SetActive(awakeRedPointTrans, MountSys.Instance.CheckEquipRedPoint(equip));
			SetActive(lvupTrans, false);
			SetActive(bgIconTrans, false);
			SetActive(qualityTrans, true);
			SetQulity(qualityTrans, equip.m_mountEquipQuality);
			SetActive(starTrans, item.star > 0);
			SetActive(pinJieTrans, equip.m_promotionLv > 0);
			SetLabel(starTrans, WindowRoot.GetEquipStarText(item.star));
			AddFXForEquipNew(trans, equip.m_promotionLv, equip.m_mountEquipQuality, 1f, 101);
			WindowRoot.SetEquipPinJie(pinJieTrans, equip.m_promotionLv);
		}
		// The level hint is set for empty and filled slots alike and shows only while the player's
		// level is below the slot's open level.
		int equipOpenLevelByPos = MountSys.Instance.GetEquipOpenLevelByPos(pos);
		SetActive(levelLabelTrans, CAccMgr.Instance.Level < equipOpenLevelByPos);
		SetLabel(levelLabelTrans, TextData.GetText(1787, equipOpenLevelByPos.ToString()));
	}

	private void InitBagItem(UnityEngine.Transform trans, int index)
	{
		// Bag cell fill callback; renaming to "packItem_<index>" lets IsClickEquip map a click
		// back to MountSys.unmequips[index].
		if (!(trans == null))
		{
			trans.name = "packItem_" + index;
			UnityEngine.Transform iconTrans = GetTrans(trans, "icon");
			UnityEngine.Transform numTrans = GetTrans(trans, "num");
			UnityEngine.Transform qualityTrans = GetTrans(trans, "level");
			UnityEngine.Transform strongAnimTrans = GetTrans(trans, "canStrongAnim");
			UnityEngine.Transform starTrans = GetTrans(trans, "label_star");
			UnityEngine.Transform betterAnimTrans = GetTrans(trans, "canStrongAnim");
			UnityEngine.Transform awakeRedPointTrans = GetTrans(trans, "awakeRedPoint");
			EquipData equipData = MountSys.Instance.unmequips[index];
			SetColor(iconTrans, UnityEngine.Color.white);
			if (equipData != null && equipData.m_tableData != null)
			{
				LoadIcon(iconTrans, equipData.m_tableData.icon);
				WindowRoot.SetEquipPinJie(GetTrans(trans, "pinjie"), equipData.m_promotionLv);
				// "panel" shows while the item's level is above the player's level.
				SetActive(GetTrans(trans, "panel"), equipData.m_tableData.level > CAccMgr.Instance.Level);
				if (equipData.m_strengthLv > 0)
				{
					SetActive(numTrans, true);
					SetLabel(numTrans, "[4be432]+" + equipData.m_strengthLv);
				}
				else
				{
					SetActive(numTrans, false);
				}
				SetActive(starTrans, equipData.m_tableData.star > 0);
				SetLabel(starTrans, WindowRoot.GetEquipStarText(equipData.m_tableData.star), true);
				SetQulity(qualityTrans, equipData.m_mountEquipQuality);
				AddFXForEquipNew(trans, equipData.m_promotionLv, equipData.m_mountEquipQuality, 1f, 101);
				// The better-equipment animation and the red point are exclusive: the red point
				// can show only when the item is not better and CheckBagCanJingLian holds.
				if (MountSys.Instance.CheckEquipBetter(equipData))
				{
					SetActive(betterAnimTrans, true);
					SetActive(awakeRedPointTrans, false);
				}
				else
				{
					SetActive(betterAnimTrans, false);
					SetActive(awakeRedPointTrans, MountSys.Instance.CheckBagCanJingLian(equipData));
				}
			}
			SetActive(GetTrans(trans, "chose"), false);
		}
	}

	private bool IsClickEquip(UnityEngine.GameObject go)
	{
		// Slot names "equip<n>" open tips for the equipped item at position n, e.g. "equip3" gives
		// 3; "packItem_<i>" opens tips for bag item i, with Substring(9) skipping the underscore.
		string name = go.name;
		if (name.Length > 5 && name.Substring(0, 5).Equals("equip"))
		{
			int pos = int.Parse(name.Substring(5));
			EquipData munEquipDataByPos = MountSys.Instance.GetMunEquipDataByPos(pos);
			OnEquipClicked(munEquipDataByPos);
			return true;
		}
		if (name.Length > 8 && name.Substring(0, 8).Equals("packItem"))
		{
			int index = int.Parse(name.Substring(9));
			EquipData equipData = MountSys.Instance.unmequips[index];
			// Items without advanced attributes are first fetched with GetMEquipInfo, and the tips
			// open in its callback with the returned data.
			if (equipData.m_attrAdv.Count <= 0)
			{
				MountSys.Instance.GetMEquipInfo(equipData.m_equipID.equip_id, equipData.m_equipID.case_id, delegate(EquipData newEquip)
				{
					OnEquipClicked(newEquip);
				});
			}
			else
			{
				OnEquipClicked(equipData);
			}
		}
		return false;
	}

	private void OnEquipClicked(EquipData equipData)
	{
		// Unavailable equipment opens nothing; otherwise the tips are filled as a mount equipment
		// item before the window opens.
		if (EquipSys.CheckEquipAvailable(equipData))
		{
			EquipTipsUIWindow.SetTipsInfo(new WeaponBagItem
			{
				m_equip = equipData,
				m_type = WeaponBagItem.MOUNT_EQUIP
			});
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true);
		}
	}

	private void SwitchPage(int page)
	{
		// Page 1 shows the mount list and page 2 the bag with its resolve button; any other value
		// hides both.
		SetActive(GetTrans(btn_mountList_index, "select"), page == 1);
		SetActive(GetTrans(btn_pack_index, "select"), page == 2);
		SetActive(zuoqi_list, page == 1);
		SetActive(pack, page == 2);
		SetActive(GetTrans("btn_resolve"), page == 2);
		nowPage = page;
	}

	private void OnSelectQualityTips(EEventType eventId, object param1, object param2)
	{
		// Events arriving while the window is closed are ignored.
		if (!m_open)
		{
			return;
		}
		int quality = (int)param2;
		if (quality == 105)
		{
			SellSelectQualityItem((int)param1);
		}
		else if (quality == 4)
		{
			ResolveEquip((int)param1);
		}
	}

	private void ResolveEquip(int quality)
	{
		CSPackageBody cSPackageBody = new CSPackageBody();
		cSPackageBody.mequipResloveReq = new CSMEquipResloveReq();
		// Mask bits become quality values 1 → 0, 2 → 1, 4 → 3 and 8 → 5, so mask 5 requests
		// qualities 0 and 3; an empty selection sends nothing.
		if ((quality & 1) != 0)
		{
			cSPackageBody.mequipResloveReq.quanlitys.Add(0);
		}
		if ((quality & 2) != 0)
		{
			cSPackageBody.mequipResloveReq.quanlitys.Add(1);
		}
		if ((quality & 4) != 0)
		{
			cSPackageBody.mequipResloveReq.quanlitys.Add(3);
		}
		if ((quality & 8) != 0)
		{
			cSPackageBody.mequipResloveReq.quanlitys.Add(5);
		}
		if (cSPackageBody.mequipResloveReq.quanlitys.Count <= 0)
		{
			return;
		}
		List<WeaponBagItem> wbis = null;
		TortaDorDictionary<int, int> dictionary = null;
		// Matching bag items are collected for the result display, and their deequip rewards are
		// summed per item id with id 0 skipped, so two matches each giving 3 of id 7 yield {7: 6}.
		for (int i = 0; i < MountSys.Instance.unmequips.Count; i++)
		{
			EquipData equipData = MountSys.Instance.unmequips[i];
			if (!cSPackageBody.mequipResloveReq.quanlitys.Contains(equipData.m_mountEquipQuality))
			{
				continue;
			}
			if (wbis == null)
			{
				wbis = new List<WeaponBagItem>();
			}
			WeaponBagItem weaponBagItem = new WeaponBagItem();
			weaponBagItem.m_equip = equipData;
			wbis.Add(weaponBagItem);
			for (int j = 0; j < equipData.m_tableData.deequip.Count; j++)
			{
				zenrelin.Item item = equipData.m_tableData.deequip[j];
				if (dictionary == null)
				{
					dictionary = new TortaDorDictionary<int, int>();
				}
				if (item.id == 0)
				{
					continue;
				}
				if (dictionary.ContainsKey(item.id))
				{
					dictionary[item.id] += item.num;
				}
				else
				{
					dictionary.Add(item.id, item.num);
				}
			}
		}
		// dictionary stays null when nothing matched or no match has deequip entries; the tips
		// window then closes and nothing is sent.
		if (dictionary == null)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, false);
			return;
		}
		// The confirmation text names one or two reward kinds with their totals.
		if (dictionary.Count == 1)
		{
			ResItem equipConfig = EquipSys.GetEquipConfig(dictionary.GetKey(0));
			HandleErrorWindow.m_contentStr = TextData.GetText(2000825, dictionary.GetValue(0).ToString(), equipConfig.name);
		}
		else if (dictionary.Count == 2)
		{
			ResItem equipConfig2 = EquipSys.GetEquipConfig(dictionary.GetKey(0));
			ResItem equipConfig3 = EquipSys.GetEquipConfig(dictionary.GetKey(1));
			HandleErrorWindow.m_contentStr = TextData.GetText(2000824, dictionary.GetValue(0).ToString(), equipConfig2.name, dictionary.GetValue(1).ToString(), equipConfig3.name);
		}
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
		// The request goes out only after confirmation; the response is shown only when its equips
		// list exists and it returned equipment or items.
		HandleErrorWindow.m_okCallBack = delegate
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, false);
			CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_MEQUIP_RESLOVE, cSPackageBody, delegate(SCPackage msg)
			{
				if (msg == null || msg.body == null || msg.body.equipResolveRsp == null || msg.body.equipResolveRsp.equips == null)
				{
					return;
				}
				if (msg.body.equipResolveRsp.equips.Count > 0 || msg.body.equipResolveRsp.items.Count > 0)
				{
					EquipTipsUIWindow.OnResolve(msg.body.equipResolveRsp.equips, msg.body.equipResolveRsp.items, wbis);
				}
			});
		};
	}

	/// <summary>
	/// Picks at most 300 bag items whose m_tableData.quality passes CheckQuality and sums their
	/// sell prices for the result tip; the mask is also kept in MountSys.m_sell_quality.
	/// </summary>
	private void SellSelectQualityItem(int qualityMask)
	{
		MountSys.Instance.m_sell_quality = qualityMask;
		List<EquipData> equips = new List<EquipData>();
		int equipNum = 0;
		int money = 0;
		for (int i = 0; i < MountSys.Instance.unmequips.Count && equips.Count < 300; i++)
		{
			EquipData equipData = MountSys.Instance.unmequips[i];
			if (equipData != null && CheckQuality(equipData.m_tableData.quality, qualityMask))
			{
				equips.Add(equipData);
				equipNum++;
				money += EquipSys.CalcSellPrice(equipData);
			}
		}
		// With nothing matched, the tips window closes without asking.
		if (equips.Count <= 0)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, false);
			return;
		}
		SoundManager.instance.PlaySounds(EnumUISounds.UI_Sell_1);
		HandleErrorWindow.m_contentStr = TextData.GetText(2923);
		// Confirming sells through MequipSell, whose callback refreshes the top bar and shows
		// count and money; both confirm and cancel close the tips window.
		HandleErrorWindow.m_okCallBack = delegate
		{
			if (equips.Count > 0)
			{
				MountSys.Instance.MequipSell(equips, delegate
				{
					InitTopBar();
					if (equipNum > 0)
					{
						WindowRoot.ShowTips(TextData.GetText(105003, equipNum.ToString(), money.ToString()));
						SoundManager.instance.PlaySounds(EnumUISounds.UI_Sell_1);
					}
				});
			}
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, false);
		};
		HandleErrorWindow.m_noCallBack = delegate
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, false);
		};
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
	}

	private void ShowMountAttr()
	{
		// Refreshes the player's own attributes, fills the shared HandleAttributeWindow.m_attr
		// with the mount-added values, and sets title and jump type before the attribute window
		// opens.
		if (HandleAttributeWindow.m_attr == null)
		{
			HandleAttributeWindow.m_attr = new AttributeSet();
		}
		CAttributeDataMgr.AddSelfAttribute(true, false, false);
		HandleAttributeWindow.m_attr.Clear();
		HandleAttributeWindow.GetAttributeData(HandleAttributeWindow.m_attr, CPlayer.GetSelf(), CreatureAttributeValueType.MountAdd);
		HandleAttributeWindow.m_title = TextData.GetText(2000521);
		HandleAttributeWindow.type = HandleAttributeWindow.JumpType.TYPE_Mount;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window, true);
	}

	private void SortMount()
	{
		// Each mount id is lowered by 10000 if loved, 1000 if active and 100 if timed, then sorted
		// ascending: id 12 loved and active gives -10988 and comes before id 5 with nothing set;
		// every id must have a MountItems entry, since the indexer is used directly.
		MountSys.Instance.MountIds.Sort(delegate(int x, int y)
		{
			int xWeight = x;
			int yWeight = y;
			MountItem xItem = MountSys.Instance.MountItems[x];
			MountItem yItem = MountSys.Instance.MountItems[y];
			if (xItem.islove)
			{
				xWeight -= 10000;
			}
			if (yItem.islove)
			{
				yWeight -= 10000;
			}
			if (xItem.activeTime != 0)
			{
				xWeight -= 1000;
			}
			if (yItem.activeTime != 0)
			{
				yWeight -= 1000;
			}
			if (xItem.limitTime != 0L)
			{
				xWeight -= 100;
			}
			if (yItem.limitTime != 0L)
			{
				yWeight -= 100;
			}
			return xWeight - yWeight;
		});
	}

	private bool CheckMountRedPoint()
	{
		// True when any listed mount has a nonzero activeTime.
		for (int i = 0; i < MountSys.Instance.MountIds.Count; i++)
		{
			if (MountSys.Instance.MountItems.ContainsKey(MountSys.Instance.MountIds[i]) && MountSys.Instance.MountItems[MountSys.Instance.MountIds[i]].activeTime != 0)
			{
				return true;
			}
		}
		return false;
	}

	private bool CheckItemRedPoint()
	{
		for (int i = 0; i < MountSys.Instance.unmequips.Count; i++)
		{
			if (MountSys.Instance.unmequips[i] != null && MountSys.Instance.unmequips[i].m_tableData != null && MountSys.Instance.CheckEquipBetter(MountSys.Instance.unmequips[i]))
			{
				return true;
			}
			if (MountSys.Instance.CheckBagCanJingLian(MountSys.Instance.unmequips[i]))
			{
				return true;
			}
		}
		return false;
	}

	private void CheckShowPage()
	{
		// Opens on the mount list if any mount is permanent and active, otherwise on the bag when
		// it holds items, else on the list.
		MountItem value = null;
		for (int i = 0; i < MountSys.Instance.MountIds.Count; i++)
		{
			if (MountSys.Instance.MountItems.ContainsKey(MountSys.Instance.MountIds[i]))
			{
				value = MountSys.Instance.MountItems[MountSys.Instance.MountIds[i]];
				if (value.limitTime == 0L && value.activeTime != 0)
				{
					nowPage = 1;
					return;
				}
			}
		}
		if (MountSys.Instance.unmequips != null && MountSys.Instance.unmequips.Count > 0)
		{
			nowPage = 2;
		}
		else
		{
			nowPage = 1;
		}
	}

	private bool CheckQuality(int quality, int qualityMask)
	{
		// Bit 1 matches raw quality 0, while bits 2, 4 and 8 match when
		// GetQualityByAdvLevel(quality).x is 2, 3 or 4; any one matching bit is enough.
		if ((qualityMask & 1) != 0 && quality == 0)
		{
			return true;
		}
		if ((qualityMask & 2) != 0 && TortaDorUITools.GetQualityByAdvLevel(quality).x == 2f)
		{
			return true;
		}
		if ((qualityMask & 4) != 0 && TortaDorUITools.GetQualityByAdvLevel(quality).x == 3f)
		{
			return true;
		}
		if ((qualityMask & 8) != 0 && TortaDorUITools.GetQualityByAdvLevel(quality).x == 4f)
		{
			return true;
		}
		return false;
	}

	protected override void OnFucus()
	{
		base.OnFucus();
		// Regaining focus refreshes everything without repositioning.
		InitWindowDetail(false);
	}
}
