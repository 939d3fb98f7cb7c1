/*
 * Drives the phalanx window: it builds its UI handles and scroll view once at creation, then on
 * opening fetches phalanx data from PhalanxSys if it has not been pulled yet and fills every
 * section. InitWindowDetail is the single refresh pass; it lays out the active slots from the
 * configured order, fills each slot with a card or its empty bonus, draws connecting lines, and
 * updates buttons, labels, effects and red points. Upgrade and card-change events, and the
 * level-up reply, rerun that pass. Clicks are routed by widget name to upgrade, detail, one-key
 * set and card-selection windows.
 */
using tortador;
using zenrelin;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
public partial class PhalanxWindow : TopBarRoot
{
	/// <summary>
	/// Slot transforms shown in display order; index i holds the slot for position i + 1, and
	/// RefreshPhalanxPos and RefreshLine both read it.
	/// </summary>
	private List<Transform> m_currentPhaTransLs = new List<Transform>();
	private Transform _newPosFxRoot;
	/// <summary>
	/// Lazily finds the "newPosFxRoot" node, or creates it under "array" with a neutral local
	/// transform and the window's layer, so new-slot effects share the slots' coordinate space.
	/// </summary>
	private Transform m_newPosFxRoot
	{
		get
		{
			if (this._newPosFxRoot == null)
			{
				this._newPosFxRoot = this.GetTrans("newPosFxRoot");
				if (this._newPosFxRoot == null)
				{
					this._newPosFxRoot = new GameObject().transform;
					this._newPosFxRoot.name = "newPosFxRoot";
					this._newPosFxRoot.parent = this.GetTrans("array");
					this._newPosFxRoot.localPosition = Vector3.zero;
					this._newPosFxRoot.localEulerAngles = Vector3.zero;
					this._newPosFxRoot.localScale = Vector3.one;
					NGUITools.SetLayer(this._newPosFxRoot.gameObject, base.gameObject.layer);
				}
			}
			return this._newPosFxRoot;
		}
	}
	public override void InitWindow(bool open = true, int state = 0)
	{
		this.InitCamera(open, true, true, false, -1);
		base.InitWindow(open, state);
		// When opening, the UI is filled only after data exists, either at once or from the reply
		// callback.
		if (open)
		{
			if (!PhalanxSys.Instance.m_hasPulledData)
			{
				PhalanxSys.Instance.ReqPhalanxData(delegate(SCPackage msg)
				{
					this.InitWindowSelf();
				});
			}
			else
			{
				this.InitWindowSelf();
			}
		}
		else
		{
			// On close, coroutines such as the new-slot effect timer are stopped unless both
			// real-time memory clearing flags are set.
			if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
			{
				base.StopAllCoroutines();
			}
		}
	}
	protected override void ClearMemory()
	{
		base.ClearMemory();
		if (this.m_scrollView != null)
		{
			this.m_scrollView.ClearAndDestoryFromMemory();
		}
		// Drops the line prefab reference alongside releasing its asset instance; CreateWindow
		// loads it again.
		this.m_lineGB = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "phalaxLine", null);
	}
	private void InitWindowSelf()
	{
		// The scroll view must exist before InitWindowDetail, because RefreshScrollView uses it
		// without a null check.
		this.InitScrollView();
		this.InitWindowDetail(true);
		this.InitTopBar();
		NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module72, false);
	}
	protected override void CreateWindow()
	{
		base.CreateWindow();
		// The text map and UI handles must be ready before any refresh runs.
		this.InitAttrTextMap();
		this.SetUIElement();
		EventSys.Instance.AddHander(EEventType.UpgradePhalanxPosSuc, new EventSysCallBack(this.OnUpgradePhalanxPosSuc));
		EventSys.Instance.AddHander(EEventType.ChangePhalanxCard, new EventSysCallBack(this.OnChangePhalanxCard));
		this.m_lineGB = (ResourceMgr.InitAsset(RessType.RT_UIItem, "phalaxLine", RessStorgeType.RST_Never, null) as GameObject);
	}
	private void SetAlign()
	{
		Transform trans = this.GetTrans("right");
		int halfScreenWidth = TortaDorWindowMgr.Instance.GetScreenWidth() / 2;
		trans.transform.localPosition = new Vector3(halfScreenWidth, trans.transform.localPosition.y, trans.transform.localPosition.z);
	}
	/// <summary>
	/// Refreshes without rebuilding the slot layout, so no new-slot effect plays here.
	/// </summary>
	private void OnUpgradePhalanxPosSuc(EEventType eventId, object param1, object param2)
	{
		this.InitScrollView();
		this.InitWindowDetail(false);
	}
	private void OnChangePhalanxCard(EEventType eventId, object param1, object param2)
	{
		this.InitScrollView();
		this.InitWindowDetail(false);
	}
	private void SetUIElement()
	{
		this.m_upgradeBtn = this.GetTrans("upgradeBtn");
		this.m_upgradeBtn1 = this.GetTrans("upgradeBtn1");
		this.m_upgradeLabel = this.GetTrans(this.m_upgradeBtn1, "label");
		this.m_costNum = this.GetTrans(this.m_upgradeBtn, "cost");
		Transform trans = this.GetTrans("title");
		this.m_phalanxName = this.GetTrans(trans, "label1");
		this.m_levelNum = this.GetTrans(trans, "num");
		this.m_level = this.GetTrans(trans, "label2");
		this.m_combatValue = this.GetTrans("txt_add_power");
		this.m_moneyNum = this.GetTrans(this.GetTrans("money"), "num");
		this.m_manzuoFX = this.GetTrans("fx_manzuo_ui");
		this.m_shengjiFX = this.GetTrans("fx_shengji");
		Transform itemRootTrans = this.GetTrans("itemRoot");
		int childCount = itemRootTrans.childCount;
		// One extra entry so slot numbers 1..childCount index directly; entry 0 stays null.
		this.m_itemTrans = new Transform[childCount + 1];
		for (int i = 1; i <= childCount; i++)
		{
			this.m_itemTrans[i] = this.GetTrans(itemRootTrans, "item" + i);
		}
		this.SetActive(this.m_upgradeBtn, true);
		this.SetSprite(this.GetTrans(this.m_upgradeBtn, "money"), PhalanxSys.Instance.PhalanxBookIcoStr);
		this.SetSprite(this.GetTrans("money"), PhalanxSys.Instance.PhalanxBookIcoStr);
		this.m_scrollViewRootNode = this.GetTrans("scroll_view_root");
		// Templates are added in the order 0, 1, 2, matching the group indexes passed in
		// RefreshScrollView.
		this.m_scrollViewCS = new List<CScrollConstruct>();
		Transform attr1Trans = this.GetTrans("attr1");
		this.SetActive(attr1Trans, false);
		this.m_scrollViewCS.Add(new CScrollConstruct(attr1Trans.gameObject, this.m_attrScale, 1, null));
		Transform attr2TitleTrans = this.GetTrans("attr2title");
		this.SetActive(attr2TitleTrans, false);
		this.m_scrollViewCS.Add(new CScrollConstruct(attr2TitleTrans.gameObject, this.m_attrScale, 1, null));
		Transform stateTrans = this.GetTrans("state");
		this.SetActive(stateTrans, false);
		this.m_scrollViewCS.Add(new CScrollConstruct(stateTrans.gameObject, this.m_attrScale, 1, null));
	}
	private void InitAttrTextMap()
	{
		// Maps attribute positions 0–6 (attack, hp, defense, magicDefense, crit, hit, dodge in
		// RefreshAttr1) to text ids.
		this.m_attrTextMap = new Dictionary<int, int>();
		this.m_attrTextMap.Add(0, 1016);
		this.m_attrTextMap.Add(1, 1014);
		this.m_attrTextMap.Add(2, 1018);
		this.m_attrTextMap.Add(3, 1019);
		this.m_attrTextMap.Add(4, 1021);
		this.m_attrTextMap.Add(5, 1020);
		this.m_attrTextMap.Add(6, 1015);
	}
	private void InitWindowDetail(bool isOpenWnd = true)
	{
		this.SetActive(this.m_manzuoFX, false);
		this.SetActive(this.m_shengjiFX, false);
		this.RefreshScrollView();
		if (isOpenWnd)
		{
			this.RefreshPhalanx();
		}
		// RefreshPhalanxPos and RefreshLine read the slot list that RefreshPhalanx rebuilds, so
		// they must run after it.
		this.RefreshPhalanxPos();
		this.RefreshLine();
		this.RefreshUpgradeBtn();
		this.RefreshOther();
		this.RefreshAllCardRX();
		this.RefreshRedPoint();
	}
	private void InitScrollView()
	{
		if (this.m_scrollView == null)
		{
			this.m_scrollView = new TortaDorScollView(this.m_scrollViewRootNode, this.m_scrollViewCS, ScrollViewDirection.SVD_Vertical, null, true);
			this.m_scrollView.m_hasShowd = false;
		}
	}
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!base.CheckBtnCanClick(gb, false))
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
		case "upgradeBtn":
			// Without enough books, the break falls through to the resource guide window; every
			// other case returns.
			if (PhalanxSys.Instance.CheckBookEnough())
			{
				this.OnUpgradeClicked();
				return;
			}
			break;
		case "upgradeBtn1":
			this.OnUpgrade1Clicked();
			return;
		case "detailBtn":
			this.OnDetailClicked();
			return;
		case "btn1":
			this.OnBtn1Clicked();
			return;
		case "btn2":
			this.OnBtn2Clicked();
			return;
		// Any other widget name is passed on; only names containing "item" act.
		default:
			this.OnItemClicked(gb.name);
			return;
		}
		base.ShowResGuideWindow(100180);
	}
	private void OnUpgradeClicked()
	{
		// The button stays gray and unclickable until the level-up reply runs and re-enables it.
		this.SetBtnGrayAndUnClick(this.m_upgradeBtn, true);
		PhalanxSys.Instance.LevelUpPhalanx(delegate(SCPackage msg)
		{
			SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_shengji, null, -1f, false);
			this.InitWindowDetail(true);
			this.SetActive(this.m_shengjiFX, true);
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.PhalanxSys);
			this.SetBtnGrayAndUnClick(this.m_upgradeBtn, false);
		});
	}
	private void OnUpgrade1Clicked()
	{
		tortador.phalanxSpace canUpgradePos = PhalanxSys.Instance.GetCanUpgradePos();
		// The upgrade window opens only when some slot can be upgraded.
		if (canUpgradePos == null)
		{
			return;
		}
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.phalanx_upgrade_ui_window, true, 0, "");
	}
	private void OnDetailClicked()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.phalanx_information_ui_window, true, 0, "");
	}
	private void OnBtn1Clicked()
	{
		EventSys.Instance.AddEvent(EEventType.OneKeySetCard, 1, null);
	}
	private void OnBtn2Clicked()
	{
		// The selection window reads these static fields, so they are set before it opens.
		// Example: place_count 3 with slot 2 empty gives the card ids of slots 1 and 3.
		ResPhalanx curPhalanx = PhalanxSys.Instance.GetCurPhalanx();
		TagMatchSecWindow.m_type = 1;
		TagMatchSecWindow.m_maxSelectNum = curPhalanx.place_count;
		TagMatchSecWindow.m_joinCardIDLs.Clear();
		for (int i = 1; i <= curPhalanx.place_count; i++)
		{
			tortador.phalanxSpace phalanxPos = PhalanxSys.Instance.GetPhalanxPos(i);
			if (phalanxPos != null && phalanxPos.card != null && phalanxPos.card.id != 0)
			{
				TagMatchSecWindow.m_joinCardIDLs.Add(phalanxPos.card.id);
			}
		}
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chelunzhan_sec_ui_window, true, 0, "");
	}
	private void OnItemClicked(string name)
	{
		if (name.Contains("item"))
		{
			this.OnBtn2Clicked();
		}
	}
	private void RefreshScrollView()
	{
		// Three groups: the summary row (index 0), the title row (index 1) and one row per phalanx
		// text entry (index 2).
		List<PhalanxSys.PhalanxText> phalanxText = PhalanxSys.Instance.GetPhalanxText(0);
		List<CScrollGet> list = new List<CScrollGet>();
		list.Add(new CScrollGet(0, 1, new InitBatchCallBack(this.RefreshAttr1)));
		list.Add(new CScrollGet(1, 1, new InitBatchCallBack(this.RefreshAttr2Title)));
		list.Add(new CScrollGet(2, phalanxText.Count, new InitBatchCallBack(this.RefreshAttr2)));
		this.m_scrollView.GetScrollView(list, false);
		this.m_scrollView.ResetScrollView(true);
	}
	private void RefreshPhalanx()
	{
		ResPhalanx curPhalanx = PhalanxSys.Instance.GetCurPhalanx();
		// Slot count before the rebuild; it is used to detect newly opened slots.
		int count = this.m_currentPhaTransLs.Count;
		this.m_currentPhaTransLs.Clear();
		List<int> list = new List<int>();
		// orderList is comma separated; parts that are not integers are skipped. Example:
		// "3,1,2,5" with 3 positions shows items 3, 1, 2 in that order.
		string[] orderParts = curPhalanx.orderList.Split(new char[]
		{
			','
		});
		for (int i = 0; i < orderParts.Length; i++)
		{
			int item = 0;
			if (int.TryParse(orderParts[i], out item))
			{
				list.Add(item);
			}
		}
		int curPhalanxPosCount = PhalanxSys.Instance.GetCurPhalanxPosCount();
		// With too few entries the method returns after clearing the list, leaving the item
		// visibility as it was.
		if (list.Count < curPhalanxPosCount)
		{
			return;
		}
		for (int j = 1; j < this.m_itemTrans.Length; j++)
		{
			this.SetActive(this.m_itemTrans[j], false);
		}
		for (int k = 0; k < list.Count; k++)
		{
			if (k >= curPhalanxPosCount)
			{
				break;
			}
			// Each listed value indexes m_itemTrans directly, so it must lie between 1 and the
			// item child count.
			this.SetActive(this.m_itemTrans[list[k]], true);
			this.m_currentPhaTransLs.Add(this.m_itemTrans[list[k]]);
		}
		// The effect plays only after a previous layout existed and the slot count grew, not on
		// first open.
		if (count > 0 && this.m_currentPhaTransLs.Count > count)
		{
			base.StartCoroutine(this.PlayNewPhalanxPosFx(this.m_currentPhaTransLs));
		}
	}
	private IEnumerator PlayNewPhalanxPosFx(List<Transform> transList)
	{
		// Places one effect on every current slot, reusing children named fx0, fx1, … and
		// instantiating "fx_kaikong" when a child is missing; a failed load ends the coroutine.
		for (int i = 0; i < transList.Count; i++)
		{
			string fxName = "fx" + i;
			Transform fxTrans = this.GetTrans(this.m_newPosFxRoot, fxName);
			if (fxTrans == null)
			{
				GameObject fxGO = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "fx_kaikong", RessStorgeType.RST_Never, false, this);
				if (fxGO == null)
				{
					yield break;
				}
				fxTrans = fxGO.transform;
				fxTrans.name = fxName;
				fxTrans.parent = this.m_newPosFxRoot;
				fxTrans.localEulerAngles = Vector3.zero;
				fxTrans.localScale = Vector3.one;
				NGUITools.SetLayer(fxGO, base.gameObject.layer);
			}
			fxTrans.localPosition = transList[i].localPosition;
			this.SetActive(fxTrans, true);
		}
		yield return new WaitForSeconds(2f);
		// After two seconds every child of the effect root is hidden, including ones left from
		// earlier runs.
		for (int j = 0; j < this.m_newPosFxRoot.childCount; j++)
		{
			this.SetActive(this.m_newPosFxRoot.GetChild(j), false);
		}
		yield break;
	}
	private void RefreshPhalanxPos()
	{
		int curPhalanxPosCount = PhalanxSys.Instance.GetCurPhalanxPosCount();
		for (int i = 1; i <= curPhalanxPosCount; i++)
		{
			if (i <= this.m_currentPhaTransLs.Count)
			{
				Transform posTrans = this.m_currentPhaTransLs[i - 1];
				Transform cardTrans = this.GetTrans(posTrans, "fujiang");
				Transform noneTrans = this.GetTrans(posTrans, "none");
				tortador.phalanxSpace phalanxPos = PhalanxSys.Instance.GetPhalanxPos(i);
				if (phalanxPos != null)
				{
					// An empty slot shows its position bonus; addition is scaled by 0.1, so 25
					// displays as "+2.5%".
					if (phalanxPos.card == null || phalanxPos.card.id == 0)
					{
						this.SetActive(cardTrans, false);
						this.SetActive(noneTrans, true);
						Transform noneLabelTrans = this.GetTrans(noneTrans, "label");
						this.SetLabel(noneLabelTrans, "");
						Transform noneNumTrans = this.GetTrans(noneTrans, "num");
						ResPhalanxSpace phalanxPosConfig = PhalanxSys.GetPhalanxPosConfig(phalanxPos.level);
						if (phalanxPosConfig != null)
						{
							this.SetLabel(noneNumTrans, "+" + phalanxPosConfig.addition * 0.1f + "%");
						}
					}
					else
					{
						this.SetActive(cardTrans, true);
						this.SetActive(noneTrans, false);
						CCardSys.CCard enableCardByID = CCardSys.Instance.GetEnableCardByID(phalanxPos.card.id);
						if (enableCardByID != null)
						{
							Transform icoTrans = this.GetTrans(cardTrans, "ico");
							this.LoadIcon(icoTrans, enableCardByID.m_icon);
							Transform qualityTrans = this.GetTrans(cardTrans, "quality");
							this.SetCardQulity(qualityTrans, enableCardByID.m_advLevel, false);
							Transform numTrans = this.GetTrans(cardTrans, "num");
							ResPhalanxSpace phalanxPosConfig2 = PhalanxSys.GetPhalanxPosConfig(phalanxPos.level);
							if (phalanxPosConfig2 != null)
							{
								this.SetLabel(numTrans, "+" + phalanxPosConfig2.addition * 0.1f + "%");
							}
							Transform starTrans = this.GetTrans(cardTrans, "star");
							this.SetLabel(starTrans, WindowRoot.GetEquipStarText(enableCardByID.m_starLevel));
							// The effect count is 2 * wakeUpSort + 1 (sort 2 gives 5), scaled by
							// the frame width relative to 70.
							if (enableCardByID.m_wakeUpSort > 0)
							{
								this.AddFXForEquip(cardTrans, (int)ConstantsData.GetValue(190027), 2 * enableCardByID.m_wakeUpSort + 1, this.GetTrans(cardTrans, "frame").GetComponent<UISprite>().localSize.x / 70f, 101);
							}
							else
							{
								this.AddFXForEquip(cardTrans, 0, 0, 1f, 4);
							}
						}
					}
				}
			}
		}
	}
	private void RefreshLine()
	{
		int curPhalanxPosCount = PhalanxSys.Instance.GetCurPhalanxPosCount();
		List<Transform> list = new List<Transform>();
		// Pool of lines grows to at least slots minus one by cloning the prefab; it never shrinks,
		// and extra lines are hidden below.
		while (this.GetTrans("lineRoot").childCount < this.m_currentPhaTransLs.Count - 1)
		{
			GameObject lineGO = UnityEngine.Object.Instantiate(this.m_lineGB);
			lineGO.transform.parent = this.GetTrans("lineRoot");
			lineGO.transform.localScale = Vector3.one;
			NGUITools.SetLayer(lineGO, base.gameObject.layer);
		}
		for (int i = 0; i < this.m_currentPhaTransLs.Count - 1; i++)
		{
			if (i >= curPhalanxPosCount)
			{
				break;
			}
			Transform child = this.GetTrans("lineRoot").GetChild(i);
			this.SetActive(child, true);
			list.Add(child);
			// Line i joins display slots i and i + 1, then is hidden when either position's data
			// has no card.
			this.LineTwoItems(this.m_currentPhaTransLs[i], this.m_currentPhaTransLs[i + 1], child);
			tortador.phalanxSpace phalanxPos = PhalanxSys.Instance.GetPhalanxPos(i + 1);
			tortador.phalanxSpace phalanxPos2 = PhalanxSys.Instance.GetPhalanxPos(i + 2);
			if (phalanxPos != null && phalanxPos2 != null && ((phalanxPos.card == null || phalanxPos.card.id == 0) || (phalanxPos2.card == null || phalanxPos2.card.id == 0)))
			{
				this.SetActive(child, false);
			}
		}
		for (int j = 0; j < this.GetTrans("lineRoot").childCount; j++)
		{
			if (!list.Contains(this.GetTrans("lineRoot").GetChild(j)))
			{
				this.SetActive(this.GetTrans("lineRoot").GetChild(j), false);
			}
		}
	}
	private void LineTwoItems(Transform item1, Transform item2, Transform line)
	{
		if (item1 != null && item2 != null && line != null)
		{
			// The line sits at the midpoint between the two items.
			float x = (item1.localPosition.x + item2.localPosition.x) / 2f + 0f;
			float y = (item1.localPosition.y + item2.localPosition.y) / 2f + 0f;
			line.localPosition = new Vector3(x, y);
			// Length is the distance between the items; the first child's sprite width and the
			// "Plane" x-scale are set to it.
			float distance = Mathf.Sqrt((item1.localPosition - item2.localPosition).sqrMagnitude);
			this.ResetSpriteSize(line.GetChild(0), new Vector2(distance, 44f));
			Transform trans = this.GetTrans(line, "Plane");
			if (trans != null)
			{
				trans.localScale = new Vector3(distance, trans.localScale.y, trans.localScale.z);
			}
			float dx = item1.localPosition.x - item2.localPosition.x;
			float dy = item1.localPosition.y - item2.localPosition.y;
			// Vertically aligned pairs get zero rotation; others use -Atan2(dx, dy), converted
			// from radians to degrees by 57.29578.
			if (dx == 0f)
			{
				line.localEulerAngles = Vector3.zero;
			}
			else
			{
				line.localEulerAngles = new Vector3(0f, 0f, -Mathf.Atan2(dx, dy) * 57.29578f);
			}
		}
	}
	private void RefreshUpgradeBtn()
	{
		// noPosUpgradable: no slot upgradable; allPosMaxLevel: all slots at max level. The level-up button shows only
		// when no slot is upgradable and levels are not maxed.
		bool noPosUpgradable = PhalanxSys.Instance.GetCanUpgradePos() == null;
		bool allPosMaxLevel = PhalanxSys.Instance.GetCurAllPosLevel() == PhalanxSys.Instance.GetPhalanxAllMaxlevel();
		this.SetActive(this.m_upgradeBtn1, !noPosUpgradable || allPosMaxLevel);
		this.SetActive(this.m_upgradeBtn, noPosUpgradable && !allPosMaxLevel);
		if (noPosUpgradable && !allPosMaxLevel)
		{
			int needItemCount = PhalanxSys.Instance.GetNeedItemCount();
			int hasNeedItemCount = PhalanxSys.Instance.GetHasNeedItemCount();
			string costText = "";
			// The cost colour tag depends on whether the held count covers the need.
			if (needItemCount <= hasNeedItemCount)
			{
				costText = "[f6f5ff]";
			}
			else
			{
				costText = "[f82b2b]";
			}
			// Large counts are shown in units of ten thousand plus the text 400140. Example:
			// 250000 becomes 25.
			if (needItemCount >= 100000)
			{
				needItemCount = Convert.ToInt32(needItemCount * 0.0001f);
				costText = TortaDorString.LinkString(new object[]
				{
					costText,
					needItemCount,
					TextData.GetText(400140)
				});
			}
			else
			{
				costText = TortaDorString.LinkString(new object[]
				{
					costText,
					needItemCount
				});
			}
			this.SetLabel(this.m_costNum, costText);
		}
		else if (allPosMaxLevel)
		{
			this.SetLabel(this.m_upgradeLabel, TextData.GetText(101023));
			this.SetBtnGrayAndUnClick(this.m_upgradeBtn1, true);
		}
		else
		{
			this.SetLabel(this.m_upgradeLabel, TextData.GetText(101024));
			this.SetBtnGrayAndUnClick(this.m_upgradeBtn1, false);
		}
	}
	private void RefreshAttr1(Transform trans, int transIndex)
	{
		ResPhalanx phalanxConfig = PhalanxSys.GetPhalanxConfig(PhalanxSys.Instance.GetCurPhalanxLevel());
		// The attribute values are recomputed on the cached object before they are read.
		this.m_cachedPa.RefreshAttr();
		List<int> list = new List<int>();
		list.Add(this.m_cachedPa.attack);
		list.Add(this.m_cachedPa.hp);
		list.Add(this.m_cachedPa.defense);
		list.Add(this.m_cachedPa.magicDefense);
		list.Add(this.m_cachedPa.crit);
		list.Add(this.m_cachedPa.hit);
		list.Add(this.m_cachedPa.dodge);
		// An eighth value of 0 pads the list so labels 1–8 each get a value.
		list.Add(0);
		for (int i = 1; i <= 8; i++)
		{
			Transform labelTrans = this.GetTrans(trans, "label" + i);
			string nextAttr1Text = this.GetNextAttr1Text(phalanxConfig, list[i - 1]);
			if (nextAttr1Text.Equals(""))
			{
				this.SetActive(labelTrans, false);
			}
			else
			{
				this.SetActive(labelTrans, true);
				this.SetLabel(labelTrans, nextAttr1Text);
			}
			// The cursor advances once per label, so label i normally uses map entry i - 1.
			PhalanxWindow.m_attrIndex++;
		}
		// Reset so the next pass starts from the first attribute.
		PhalanxWindow.m_attrIndex = 0;
	}
	private string GetNextAttr1Text(ResPhalanx phalanxData, int attr)
	{
		// A value of zero or less moves the shared cursor to the end of phalanxData.attr and
		// yields an empty string, which hides the label.
		while (PhalanxWindow.m_attrIndex < phalanxData.attr.Count)
		{
			if (attr <= 0)
			{
				PhalanxWindow.m_attrIndex++;
			}
			else
			{
				// Builds the colour-tagged attribute name from the map followed by "+" and the
				// value, e.g. "+120".
				return string.Concat(new object[]
				{
					"[48b4f2]",
					TextData.GetText(this.m_attrTextMap[PhalanxWindow.m_attrIndex], new string[]
					{
						"",
						""
					}),
					"[19d42b]+",
					attr
				});
			}
		}
		return "";
	}
	private void RefreshAttr2Title(Transform trans, int transIndex)
	{
	}
	private void RefreshAttr2(Transform trans, int transIndex)
	{
		Transform label1Trans = this.GetTrans(trans, "label1");
		Transform label2Trans = this.GetTrans(trans, "label2");
		Transform label3Trans = this.GetTrans(trans, "label3");
		List<PhalanxSys.PhalanxText> phalanxText = PhalanxSys.Instance.GetPhalanxText(0);
		// Each row reads entry transIndex from the same list whose count sized this group, and it
		// expects three text parts.
		this.SetLabel(label1Trans, phalanxText[transIndex].m_text[0]);
		this.SetLabel(label2Trans, phalanxText[transIndex].m_text[1]);
		this.SetLabel(label3Trans, phalanxText[transIndex].m_text[2]);
		Rect rect = TortaDorUITools.GetRect(label1Trans);
		// Stacks each label under the previous one with a 7-unit gap: a label1 rect centred at y
		// -10 with height 40 puts label2 at y -37.
		label2Trans.localPosition = new Vector3(label2Trans.localPosition.x, rect.center.y - rect.height * 0.5f - 7f);
		rect = TortaDorUITools.GetRect(label2Trans);
		label3Trans.localPosition = new Vector3(label2Trans.localPosition.x, rect.center.y - rect.height * 0.5f - 7f);
	}
	private void RefreshOther()
	{
		ResPhalanx phalanxConfig = PhalanxSys.GetPhalanxConfig(PhalanxSys.Instance.GetCurPhalanxLevel());
		this.SetLabel(this.m_phalanxName, phalanxConfig.name);
		// The shown level is the sum of all position levels, not the phalanx config level.
		this.SetLabel(this.m_levelNum, TortaDorString.LinkString(new object[]
		{
			"[0eef48]",
			PhalanxSys.Instance.GetCurAllPosLevel()
		}));
		this.SetLabel(this.m_level, TextData.GetText(EnumText.ET_Phalanx12));
		this.SetLabel(this.m_combatValue, (int)PhalanxSys.Instance.GetCurCombatValue());
		BagItem itemByID = PackSys.CreateInstance().GetItemByID(phalanxConfig.costid);
		// The held count is abbreviated with the same ten-thousand rule as the upgrade cost.
		if (itemByID.num >= 100000)
		{
			int shownCount = Convert.ToInt32(itemByID.num * 0.0001f);
			this.SetLabel(this.m_moneyNum, TortaDorString.LinkString(new object[]
			{
				shownCount,
				TextData.GetText(400140)
			}));
		}
		else
		{
			this.SetLabel(this.m_moneyNum, itemByID.num);
		}
		// The one-key button's red point shows when a better card or an open position exists.
		this.SetActive(this.GetTrans(this.GetTrans("btn1"), "redpoint"), PhalanxSys.Instance.CheckRedPointHasBetterCard() || PhalanxSys.Instance.CheckRedPointHasPos());
	}
	private void SetCombatValuePos()
	{
		Transform trans = this.GetTrans("zdl");
		UIWidget bg1Widget = this.GetTrans(trans, "bg1").GetComponent<UIWidget>();
		UIWidget bgWidget = this.GetTrans(trans, "bg").GetComponent<UIWidget>();
		UIWidget powerWidget = this.GetTrans(trans, "txt_add_power").GetComponent<UIWidget>();
		int combatWidth = bg1Widget.width + bgWidget.width + powerWidget.width;
		Transform upgradeBtnTrans = this.GetTrans("upgradeBtn1");
		UIWidget btnWidget = upgradeBtnTrans.GetComponent<UIWidget>();
		// Half of the width difference, since subtraction binds before >>. Widths 60 + 40 + 100
		// against a 120-wide button give 40, so x = button x - 40 + 35.
		int offset = combatWidth - btnWidget.width >> 1;
		Vector3 localPosition = new Vector3(upgradeBtnTrans.transform.localPosition.x - offset + 35f, trans.transform.localPosition.y, trans.transform.localPosition.z);
		trans.transform.localPosition = localPosition;
	}
	private void RefreshAllCardRX()
	{
		// The full-formation effect shows only when every position holds a card.
		this.SetActive(this.m_manzuoFX, PhalanxSys.Instance.IsAllPosHaveCard());
	}
	private void RefreshRedPoint()
	{
		this.SetActive(this.GetTrans(this.m_upgradeBtn, "redpoint"), PhalanxSys.Instance.CheckRedPointPhalanx());
		this.SetActive(this.GetTrans(this.m_upgradeBtn1, "redpoint"), PhalanxSys.Instance.CheckRedPointPhalanxPos());
	}
	/// <summary>
	/// Graying and disabling clicks are always applied together, with true meaning disabled.
	/// </summary>
	private void SetBtnGrayAndUnClick(Transform trans, bool state)
	{
		this.SetGray(trans, state, false);
		this.SetClickable(trans, !state);
	}
}
