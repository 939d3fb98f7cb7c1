/*
 * Shows one selected card in a detail window and lets the player upgrade it. Opening reads the
 * card from UITempDataPool's ETD_CardSelect slot, loads its 3D model asynchronously and fills
 * either the skill or the property scroll view, depending on the last tab. The right panel shows
 * equipment slots with star-up or wake-up controls when m_state is 0, or the levels that drop the
 * star-up item when it is 1. Star-up, advance, wear, compose and summon are sent as network
 * requests; their success callbacks update the card through CCardSys, store it back in the pool
 * and redraw. Auto-equip runs as chained coroutines that send one request at a time and wait on
 * the shared m_netReqReturn flag, which the request callbacks and the reconnect handler set. While
 * m_playAnim or m_autoEquip is set, HandleWidgetClick drops clicks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using tortador;
using zenrelin;

/// <summary>
/// Overrides the TopBarRoot hooks InitWindow, CreateWindow, ClearMemory, HandleWidgetClick,
/// HandleBackBtn and OnFucus; the private helpers below are reached from those hooks, from the
/// event handlers registered in CreateWindow and from network callbacks.
/// </summary>
public class HandleCardInfoWindow : TopBarRoot {
	/// <summary>
	/// Tab group over btn_yq1 and btn_yq2; HandleClickBtnGroup rebuilds tab content only when its
	/// ClickButton returns true.
	/// </summary>
	private TortaDorButtonGroup m_btnGroup;

	/// <summary>
	/// Property tab list, created lazily in InitPp from m_ppScrollViewCS and kept for later
	/// rebuilds.
	/// </summary>
	private TortaDorScollView m_ppScrollView;
	private GameObject m_ppTitle;
	private const string m_ppTitleName = "cardPPTitle";
	/// <summary>
	/// Each template prefab below is paired with one of these Vector2 values in a CScrollConstruct;
	/// how the values are applied is up to TortaDorScollView.
	/// </summary>
	private Vector2 m_ppTitleScale = new Vector2(260, 10);
	private GameObject m_ppItem;
	private const string m_ppItemName = "cardPropLabel";
	private Vector2 m_ppItemScale = new Vector2(260, 5);
	private GameObject m_cardDescItem;
	private const string m_cardDescItemName = "cardDescItem";
	private Vector2 m_cardDescItemScale = new Vector2(260, 10);
	private GameObject m_ppItemSpecial;
	private const string m_ppItemNameSpecial = "cardPropLabelSpecial";
	private Vector2 m_ppItemScaleSpecial = new Vector2(260, 5);
	GameObject m_fujiangButtonItem;
	const string m_fujiangButtonItemName = "fujiang_button_item";
	Vector2 m_fujiangButtonItemScale = new Vector2(260, 10);

	/// <summary>
	/// Skill tab list, created lazily in InitSkill from m_skillTabCscList.
	/// </summary>
	private TortaDorScollView m_skillScrollView;
	private GameObject m_skillItem;
	private const string m_skillItemName = "CardSkillItem";
	private GameObject m_skillCountItem;
	private const string m_skillCountItemName = "labelSkillCount";
	Vector2 m_skillCountScale = new Vector2(266, 5);
	private GameObject m_showSkillItem;
	private const string m_showSkillItemName = "cardShowSkillItem";
	Vector2 m_showSkillScale = new Vector2(266, 5);

	/// <summary>
	/// Template list for the property tab. CreateLeft adds entries in this order: 0 property pair
	/// row, 1 description, 2 title, 3 special line, 4 fujiang button. The first CScrollGet argument
	/// in InitPp lines up with these positions.
	/// </summary>
	private List<CScrollConstruct> m_ppScrollViewCS = new List<CScrollConstruct>();
	/// <summary>
	/// Skill tab templates: 0 skill count label, 1 skill row, 2 display skill row, 3 and 4 the same
	/// count label and skill row again. InitSkill uses 3 and 4 for the wake-up title and rows, and
	/// 0 and 1 for the regular ones.
	/// </summary>
	private List<CScrollConstruct> m_skillTabCscList = new List<CScrollConstruct>();

	private Vector2 m_skillScrollViewScale = new Vector2(266, 5);

	const string m_equipItemName = "cardEquip";
	private const int LeftBorderWidth = 518;

	/// <summary>
	/// Card being shown. Several places reassign it from the ETD_CardSelect pool slot, and the row
	/// fill callbacks read this field at fill time rather than a captured card.
	/// </summary>
	private CCardSys.CCard m_currentCard;
	/// <summary>
	/// Set while a star-up or advance success animation runs; HandleWidgetClick ignores every click
	/// while it is true, and the timers started in HandleSXBtn and HandleAdvUp clear it.
	/// </summary>
	private bool m_playAnim;
	private Transform m_lastClickTab;
	/// <summary>
	/// 0 shows enableRoot (equipment, star-up, card switch arrows); 1 shows dsableRoot with the
	/// drop levels of the star-up item. CallCard switches it to 0 after a successful summon.
	/// </summary>
	private int m_state;
	/// <summary>
	/// Position of m_currentCard in GetEnableCardList(0, false); when the card is not found, the
	/// search in InitWindowDetail leaves it equal to the list count.
	/// </summary>
	private int m_cardIndex;
	private Coroutine m_wearEquipCor;

	/// <summary>
	/// Static copy of the last open argument passed to InitWindow, so other code can test it
	/// without an instance.
	/// </summary>
	public static bool m_isWindowActive = false;

	/// <summary>
	/// Opening stores the state, hides the help button, resets the effect nodes and builds
	/// everything with repositioning. Closing stops this window's coroutines unless both memory
	/// flags are set: with GameRoot.Clear_Memory_RealTime and Constants.CLEAR_MEMORY_REALTIME both
	/// true, StopAllCoroutines is not called here.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0) {
		InitCamera (open);
		base.InitWindow (open, state);
		m_isWindowActive = open;
		if (open) {
			m_state = state;
			InitTopBar();
			SetActive (GetTrans ("helpBtn"), false);
			InitTransState ();
			InitWindowDetail (true);
		} else {
			if(!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
			StopAllCoroutines ();
		}
	}

	/// <summary>
	/// Releases what CreateWindow and the model code built: model children, both scroll views and
	/// the eight template instances, removed by the same names they were loaded with.
	/// m_lastCardModelID returns to -1, so the next InitCardModel takes the reload branch for any
	/// card whose id differs from -1.
	/// </summary>
	protected override void ClearMemory ()
	{
		base.ClearMemory ();
		m_lastCardModelID = -1;
		// Object.Destroy is deferred to the end of the frame, so childCount stays constant while
		// this loop walks the children by index.
		for (int i = 0; i < m_cardModelParentTrans.childCount; i ++) {
			Transform lsChild = m_cardModelParentTrans.GetChild (i);
			if (null != lsChild) {
				UnityEngine.Object.Destroy (lsChild.gameObject);
			}
		}
		if (m_skillScrollView != null) {
			m_skillScrollView.ClearAndDestoryFromMemory ();
		}
		if (m_ppScrollView != null) {
			m_ppScrollView.ClearAndDestoryFromMemory ();
		}

		m_ppItem = null;
		m_cardDescItem = null;
		m_ppTitle = null;
		m_ppItemSpecial = null;
		m_fujiangButtonItem = null;
		m_skillItem = null;
		m_skillCountItem = null;
		m_showSkillItem = null;

		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_ppItemName, null);
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_cardDescItemName, null);
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_ppTitleName, null);
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_ppItemNameSpecial, null);
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_fujiangButtonItemName, null);
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_skillItemName,null);
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_skillCountItemName, null);
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_showSkillItemName, null);
	}

	protected override void CreateWindow() {
		base.CreateWindow ();
		// Captured before CreateLeft, CreateRight and CreateCenter run; ClearMemory, InitCardModel
		// and DelayInitCardModel all work on this parent.
		m_cardModelParentTrans = GetTrans ("cardModelRoot");
		CreateLeft ();
		CreateRight ();
		CreateCenter ();
		// EquipWeapon raises this event with AddEventNow, passing 1 and the 1-based slot index as
		// p1 and p2.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CardInfoUpdate,delegate(EEventType eventID, object p1, object p2) {
			CardInfoUpdate(p1, p2);
				});
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CardEquipChange,delegate(EEventType eventid, object p1, object p2) {
			// Gated on a scene object found by name being active, rather than on m_open as the
			// other handlers are.
			if(GameObject.Find("cardInfo_ui_window") != null && GameObject.Find("cardInfo_ui_window").activeSelf)
			InitEquipRoot();
		})
			;
		// Reloads the selected card and its model, then rebuilds only the last chosen tab with
		// repositioning: btn_yq1 means skills, anything else means properties. If no tab has been
		// chosen yet, only the model and the wake panel refresh.
		EventSys.Instance.AddHander(EEventType.UI_Msg_CardWakeUpdate,delegate(EEventType eventid, object p1, object p2) {
			if(m_open)
		   {
				m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
				InitCardModel();
				if(m_lastClickTab != null)
				{
					if(m_lastClickTab.name.Equals("btn_yq1"))
					{
						InitSkill(m_currentCard,true);
					}
					else
					{
						InitPp(m_currentCard,true);
					}
				}
				UpdateWakeUpWindow();
		   }
		})
			;
		// Refreshes only the star-up panel, using the card already held in m_currentCard.
		EventSys.Instance.AddHander(EEventType.UI_Msg_CardHunShiUpdate,delegate(EEventType eventid, object p1, object p2) {
			if(m_open)
			{
				InitStarUp(m_currentCard);
			}
		})
			;
		// Sets m_netReqReturn so that a NetFinish wait in progress ends after a reconnect and the
		// auto-equip loop can move on.
		EventSys.Instance.AddHander(EEventType.NetReconnectSuccess, delegate(EEventType eventid, object p1, object p2) {
			CCardSys.Instance.HandleNetErr();
			m_netReqReturn = true;
		})
			;
	}

	/// <summary>
	/// Applies an equipment change: records which slot should play the wear effect, replays the
	/// standby animation, redraws the slots and re-clicks the last tab with force, so the tab is
	/// rebuilt from the card just reread from the pool.
	/// </summary>
	private void CardInfoUpdate(object p1, object p2) {
		if (m_open) {
			// Takes the 1-based slot from p2 only when p1 equals the CardInfoWindow source.
			// InitEquipItem compares it with equipIndex + 1 and resets it to -1 after playing the
			// effect, so p2 = 3 lights the effect on slot child 2 once.
			if(p1!=null&&(int)p1==(int)Constants.EquipUpdateSrouceType.CardInfoWindow)
				m_equipIndex=(int)p2;
			if(m_dragRotate!=null)
			{
				// Outside auto-equip the standby animation replays on each update. During
				// auto-equip it plays only on the first update of a run, because
				// DoingAutoEquipAllItem clears m_autoQERoleHasPlay when it starts.
				if(!m_autoEquip||(m_autoEquip&&m_autoQERoleHasPlay == false))
				{
					m_autoQERoleHasPlay = true;
					m_dragRotate.PlayerAnimation("uistandby", false);
				}
			}
			InitTransState ();
			InitEquipRoot();
			m_currentCard = (CCardSys.CCard)UITempDataPool.GetData (EnumUITempData.ETD_CardSelect);
			// Passes false for the reposition flag, whereas the tab buttons pass true.
			HandleClickBtnGroup (m_lastClickTab, true, false);
			SetLabel (GetTrans ("zdl"), TextData.GetText (EnumText.ET_CardCombatValue, m_currentCard.m_combatValue.ToString ()));
		}
	}


	/// <summary>
	/// Checks run in this order: CheckBtnCanClick, then the animation and auto-equip locks, then
	/// the base handler; a null object is only rejected after the base call.
	/// </summary>
	protected override void HandleWidgetClick (GameObject gb) {
		if (!CheckBtnCanClick (gb, false))
			return;
		if (m_playAnim||m_autoEquip)
			return;
		base.HandleWidgetClick (gb);
		if (null == gb)
			return;
		string lsWidgetName = gb.name;
		// Collapses dynamic names into one case each. InitEquipItem names equip slots
		// "<itemId>_<state>_<slot>_cardEquip" and drop-level buttons are named "<n>_path", so
		// "2001_1_2_cardEquip" reaches the m_equipItemName case and "0_path" reaches the path
		// case.
		if (lsWidgetName.Contains (m_equipItemName)) {
			lsWidgetName = m_equipItemName;
		} else if(lsWidgetName.Contains("path")) {
			lsWidgetName = "path";
		}
			
		switch (lsWidgetName) {
		case "btnClose":
			InitWindow(false, 0);
			break;
		case "fujiangbro_enter":
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fujiangbro_tips_ui_window, true);
			break;
		// Both tabs go through HandleClickBtnGroup unforced, so the button group decides whether
		// the click changes anything.
		case "btn_yq1":
			HandleClickBtnGroup(gb.transform, false, true);
			break;
		case "btn_yq2":
			HandleClickBtnGroup(gb.transform, false, true);
			break;
		case "btn_sx":
			HandleSXBtn();
			break;
		case "btn_AE":
			AutoEquipAllItem();
			break;
		case "btn_jj":
			HandleAdvUp();
			break;
		case "btn_plus":
			HandleClickGetCost();
			break;
		case "btn_zhaohun":
			HandleCallCardConfirm();
			break;
		case m_equipItemName:
			HandleClickEquip(gb);
			break;
		case "nextCard":
			HandleNextCard();
			break;
		case "preCard":
			HandlePreCard();
			break;
		case "path":
			string[] lsData = gb.name.Split('_');
			if (null != lsData && lsData.Length > 0) {
				// Path buttons are named "<index>_path". The prefix counts only the levels of
				// m_copyIDls that have data, in the same order InitPath assigned the buttons.
				int lsIndex = GameRoot.GetGameSystem<CFuBenSys>().GetPathLevelIndex(m_copyIDls, int.Parse(lsData [0]));
				// Checks that the index lies inside the list before indexing, and opens the level
				// window with that level id only for a level that checkLevelCanFightByLevelId
				// accepts.
				if (m_copyIDls != null && m_copyIDls.Count > lsIndex 
					&& GameRoot.GetGameSystem<CFuBenSys>().checkLevelCanFightByLevelId(m_copyIDls[lsIndex])) {
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, m_copyIDls[lsIndex]);
				}
			}
			break;
		}
	}

	/// <summary>
	/// After the base back handling, raises UI_Msg_CardUpdate so listeners can refresh their card
	/// views.
	/// </summary>
	protected override void HandleBackBtn ()
	{
		base.HandleBackBtn ();
		EventSys.Instance.AddEvent (EEventType.UI_Msg_CardUpdate, null);
	}

	/// <summary>
	/// Loads each row template once with RST_Never and records it in the template lists; the add
	/// order fixes the template indices that InitPp and InitSkill pass to CScrollGet. The
	/// count-label and skill-row prefabs each go into two constructs.
	/// </summary>
	private void CreateLeft() {
		m_ppItem = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_ppItemName, RessStorgeType.RST_Never);
		m_ppScrollViewCS.Add (new CScrollConstruct(m_ppItem, m_ppItemScale));

		m_cardDescItem = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_cardDescItemName, RessStorgeType.RST_Never);
		m_ppScrollViewCS.Add (new CScrollConstruct(m_cardDescItem, m_cardDescItemScale));

		m_ppTitle = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_ppTitleName, RessStorgeType.RST_Never);
		m_ppScrollViewCS.Add (new CScrollConstruct(m_ppTitle, m_ppTitleScale));

		m_ppItemSpecial = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_ppItemNameSpecial, RessStorgeType.RST_Never);
		m_ppScrollViewCS.Add (new CScrollConstruct(m_ppItemSpecial, m_ppItemScaleSpecial));

		m_fujiangButtonItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_fujiangButtonItemName, RessStorgeType.RST_Never) as GameObject;
		m_ppScrollViewCS.Add(new CScrollConstruct(m_fujiangButtonItem, m_fujiangButtonItemScale));

		m_skillItem = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_skillItemName, RessStorgeType.RST_Never);
		m_btnGroup = new TortaDorButtonGroup (GetTrans ("btnGroup"));
		// Anchors the left panel to the left screen edge: a screen width of 1136 puts it at x =
		// -568.
		GetTrans ("left").localPosition = new Vector3 (-TortaDorWindowMgr.Instance.GetScreenWidth () / 2, 0, 0);
		m_skillCountItem = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_skillCountItemName, RessStorgeType.RST_Never);
		m_showSkillItem = (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem, m_showSkillItemName, RessStorgeType.RST_Never);
		CScrollConstruct lsCountItemCS = new CScrollConstruct (m_skillCountItem, m_skillCountScale);
		CScrollConstruct lsShowItemCS = new CScrollConstruct (m_skillItem, m_skillScrollViewScale);
		CScrollConstruct lsShowSillItemCS = new CScrollConstruct (m_showSkillItem, m_showSkillScale);
		CScrollConstruct lsCountItemCS2 = new CScrollConstruct (m_skillCountItem, m_skillCountScale);
		CScrollConstruct lsShowItemCS2 = new CScrollConstruct (m_skillItem, m_skillScrollViewScale);
		m_skillTabCscList.Add (lsCountItemCS);
		m_skillTabCscList.Add (lsShowItemCS);
		m_skillTabCscList.Add (lsShowSillItemCS);
		m_skillTabCscList.Add (lsCountItemCS2);
		m_skillTabCscList.Add (lsShowItemCS2);
	}

	/// <summary>
	/// Anchors the right panel at +width/2 and shifts each upgrade-animation tween target by lsDis
	/// = 1136/2 - width/2, using integer division. For example, width 1280 gives lsDis = 568 - 640
	/// = -72, so every child's TweenPosition.to.x moves 72 to the left.
	/// </summary>
	private void CreateRight() {
		GetTrans ("right").localPosition = new Vector3 (TortaDorWindowMgr.Instance.GetScreenWidth () / 2, 0, 0);
		int lsDis = 1136 / 2 -  TortaDorWindowMgr.Instance.GetScreenWidth () / 2;
		for (int i = 0; i < GetTrans ("cardSJAnim").childCount; i ++) {
			TweenPosition lsTweenPos = GetTrans ("cardSJAnim").GetChild (i).GetComponent<TweenPosition> ();
			Vector3 lsDesPos = lsTweenPos.to;
			lsDesPos.x += lsDis;
			lsTweenPos.to = lsDesPos;
		}
	}

	/// <summary>
	/// Moves the player prefab and its camera down by the same 6000 units, so the camera keeps its
	/// offset to the model.
	/// </summary>
	private void CreateCenter() {
		Transform gTrans = GetTrans ("center");
		Transform uiPlayerTrans = GetTrans (gTrans, "uiPlayerPrefab");
		Transform cameraTrans = GetTrans (gTrans, "cardCamera");
		Vector3 moveDis = new Vector3 (0, -6000, 0);
		uiPlayerTrans.transform.localPosition += moveDis;
		cameraTrans.transform.localPosition += moveDis;
	}

	/// <summary>
	/// Hides the effect and animation nodes so each opening or card update starts with them off;
	/// HandleSXBtn and HandleAdvUp switch their effect off and on again to restart it.
	/// </summary>
	private void InitTransState() {
		SetActive (GetTrans ("fxShengXing"), false);
		SetActive (GetTrans ("fxShengJie"), false);
		SetActive (GetTrans ("shengxingSuc"), false);
		SetActive (GetTrans ("starUoAnim"), false);
		SetActive (GetTrans ("cardSJAnim"), false);
	}

	/// <summary>
	/// Rebuilds every card-dependent part: clears both click locks, finds the card's index,
	/// rebuilds the last tab, the model, the right panel and the header labels. If the pool slot is
	/// empty, m_currentCard keeps its previous value.
	/// </summary>
	private void InitWindowDetail(bool repos) {
		m_playAnim = false;
		m_autoEquip = false;
        // The fujiang entry button is shown once the account level reaches the level configured
        // for EnumFunctionID.PelteVo.
        SetActive(GetTrans("fujiangbro_enter"), CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.PelteVo));
		object lsData = UITempDataPool.GetData (EnumUITempData.ETD_CardSelect);
		if (null != lsData) {
			m_currentCard = (CCardSys.CCard)lsData;
			List<CCardSys.CCard> cardList = CCardSys.Instance.GetEnableCardList (0, false);
			// Uses the field itself as the loop counter so the found index is kept; HandleNextCard
			// and HandlePreCard step from it.
			for (m_cardIndex = 0; m_cardIndex < cardList.Count; m_cardIndex ++) {
				if (cardList [m_cardIndex].m_id == m_currentCard.m_id) {
					break;
				}
			}
		}
		// force is true here, and a null m_lastClickTab (the first opening) falls back to btn_yq1
		// inside HandleClickBtnGroup.
		HandleClickBtnGroup (m_lastClickTab, true, repos);
		InitCardModel ();
		InitRight ();
		SetLabel (GetTrans (GetTrans (GetTrans ("sx"), "btn_sx"), WindowRoot.grayTitleStr), TextData.GetText(1009));
		StartCoroutine (YieldResetCameraEnbaled ());
		Transform lsLabelTrans = GetTrans (GetTrans ("fujiangbro_enter"), "label");
		SetLabel (lsLabelTrans, TextData.GetText (3160));
		SetCardType (GetTrans ("fujiangfenlei"), m_currentCard);
		Vector2 newQuality = TortaDorUITools.GetCardQualityByAdvLevel (m_currentCard.m_advLevel);
		// Builds a colour prefix from the advance level, then the name, then " +y" when the
		// quality's y part is non-zero. For example, y = 2 gives "Name +2" and y = 0 gives the
		// name alone.
		string cardColorName = WindowRoot.GetCardColorByQuality (m_currentCard.m_advLevel) + m_currentCard.m_name + (newQuality.y == 0 ? "" : " +" + newQuality.y);
		SetLabel (GetTrans ("cardName"), cardColorName);
		SetLabel (GetTrans ("zdl"), TextData.GetText (EnumText.ET_CardCombatValue, m_currentCard.m_combatValue.ToString ()));
		// Overwrites the star text that InitCardModel set a few calls earlier.
		SetLabel (GetTrans ("cardStar"), GetEquipStarText (m_currentCard.m_starLevel));
	}

	/// <summary>
	/// Resolves null to btn_yq1, builds the matching tab only if ClickButton accepts the click, and
	/// remembers the tab for later refreshes.
	/// </summary>
	private void HandleClickBtnGroup(Transform trans, bool force, bool repos) {
		if (null == trans)
			trans = GetTrans ("btn_yq1");
		if (m_btnGroup.ClickButton (trans, force)) {
			switch (trans.name) {
			case "btn_yq1":
				m_lastClickTab = GetTrans ("btn_yq1");
				InitSkill (m_currentCard,repos);
				break;
			case "btn_yq2":
				m_lastClickTab = GetTrans ("btn_yq2");
				InitPp (m_currentCard,repos);
				break;
			}
		}

	}
		
	private string GetColorBySkillOpenCount(int skilOpenCount)
	{
//		如果一个技能都没有开2以下   2 白色  3 绿色  4 蓝色  5紫色  大于5橙色
		string lsColorName = "[d1ddec]";

		// Any count of 2 or less, negative ones included, never enters the switch and keeps the
		// default tag. Counts 3, 4 and 5 have their own case, and anything above 5 reaches the
		// default branch.
		if (skilOpenCount > 2) {
			switch (skilOpenCount) {
			case 3:
				lsColorName = "[27e739]";
				break;
			case 4:
				lsColorName = "[0474ff]";
				break;
			case 5:
				lsColorName = "[bc5cff]";
				break;
			default:
				if(skilOpenCount > 5)
					lsColorName = "[ff7c00]";
				break;
			}
		}
		return lsColorName;

	}

	/// <summary>
	/// Builds the skill tab rows in display order. The wake-up title (template 3) and one row per
	/// wake skill come first, but only when the card has any. Then come the skill title (0), the
	/// display skill (2) and one row per regular skill (1). For example, 2 wake-up skills and 4
	/// skills give 1 + 2 + 1 + 1 + 4 = 9 rows.
	/// </summary>
	private void InitSkill(CCardSys.CCard card,bool repostion) {
		SetActive (GetTrans ("skillTab"), true);
		SetActive (GetTrans ("ppRoot"), false);
		int skillOpenCount = 0;
		for (int i = 0; i < card.m_skillList.Count; i ++) {
			if (card.m_skillList [i].m_openStarLv <= card.m_starLevel)
				skillOpenCount ++;
		}
		if (m_skillScrollView == null) {
			m_skillScrollView = new TortaDorScollView (GetTrans ("skillScorllViewRoot"), m_skillTabCscList, ScrollViewDirection.SVD_Vertical);
		}
		List<CScrollGet> lsgList = new List<CScrollGet>();
		int mWakeUpSkillCount = CCardSys.Instance.GetOwnCardWakeUpSkillList(card.m_id).Count;
		if (mWakeUpSkillCount > 0) {
			lsgList.Add(new CScrollGet(3, 1, InitCardWakeSkillTitle));
			lsgList.Add(new CScrollGet(4, mWakeUpSkillCount, InitCardWakeSkillItem));
		} else {
			mWakeUpSkillCount = -1;
		}
		lsgList.Add(new CScrollGet(0, 1, InitCardSkillTitle));
		lsgList.Add(new CScrollGet(2, 1, InitCardShowSkillInfo));
		lsgList.Add(new CScrollGet(1, card.m_skillList.Count, InitCardSkillItemShowFunc));
		m_skillScrollView.GetScrollView (lsgList, repostion);

		// Records the root's layer now; WaitSetCorrectLayer reapplies it through
		// WindowRoot.SetLayer after WaitForEndOfFrame, after the rows created during this call
		// exist.
		correctLayer = GetTrans ("skillScorllViewRoot").gameObject.layer;
		StartCoroutine (WaitSetCorrectLayer());

		// SetDepth is deferred by two frames through TimerSys, and the task index is handed to
		// AddTimerFrameIndex like the other timers this window starts.
		int skillIndex =  TimerSys.Instance.AddFrameEvtByLeftFrame(() => {
			if (m_skillScrollView!=null)
				m_skillScrollView.SetDepth();
		},2);
		AddTimerFrameIndex (skillIndex); 
	}

	private int correctLayer;
	IEnumerator WaitSetCorrectLayer(){
		yield return new WaitForEndOfFrame ();
		WindowRoot.SetLayer (GetTrans ("skillScorllViewRoot"), correctLayer);
	}

	private void InitCardShowSkillInfo(Transform trans,int index)
	{
		LoadIcon (GetTrans (trans, "ico_dzj"), m_currentCard.m_showSkill.m_iconName);
		SetLabel (GetTrans (trans, "label_dzj"), m_currentCard.m_showSkill.m_cSkillName);
		SetLabel (GetTrans (trans, "label2_dzj"), m_currentCard.m_showSkill.m_desc);
	}

	/// <summary>
	/// Shows the unlocked count and the total count, each plus one. For example, 5 skills at star
	/// level 3 with 2 of them having m_openStarLv ≤ 3 give the arguments "3" and "6".
	/// </summary>
	private void InitCardSkillTitle(Transform trans,int index) {
		SetActive (GetTrans (trans, "fx_juexingjineng_01"), false);
		int lsUnlockCount = 0;
		for (int i = 0; i < m_currentCard.m_skillList.Count; i ++) {
			if (m_currentCard.m_skillList [i].m_openStarLv <= m_currentCard.m_starLevel) {
				lsUnlockCount += 1;
			}
		}
		SetLabel (trans, TextData.GetText (1185, (lsUnlockCount+1).ToString() , (m_currentCard.m_skillList.Count+1).ToString()));
	}

	private void InitCardSkillItemShowFunc(Transform trans, int index) {
		SetAllActive (trans, true);
		CCardSys.CCardSkill lsCardSkill = m_currentCard.m_skillList [index];
		// The row name carries the skill id and the list index as "<skillId>_<index>_cardSkill".
		trans.name = lsCardSkill.m_skill.ID + "_" + index + "_cardSkill";
		LoadIcon (GetTrans (trans, "ico"), lsCardSkill.m_skill.icon);
		SetLabel (GetTrans (trans, "label_name"), lsCardSkill.m_skill.name);
		SetQulity (GetTrans (trans, "quality"), lsCardSkill.m_skill.quality);
		string lsDesc = "";
		// A skill is locked when its unlock star level is above the card's. The lock text shows
		// the required star level, the description loses its colour tags and the row is grayed.
		// SetGray(..., false) is then applied to the lock label alone.
		if (lsCardSkill.m_openStarLv > m_currentCard.m_starLevel) {
			SetActive (GetTrans (trans, "lock_labeldesc"), false);
			SetLabel (GetTrans (trans, "lock"), "[ff0e0e]"+TextData.GetText (EnumText.ET_StarUpAndUnLock, lsCardSkill.m_openStarLv.ToString()));
			lsDesc = lsCardSkill.m_skill.describ;
			lsDesc = RemoveColorStr(lsDesc);
			SetLabel (GetTrans (trans, "labelDesc"), lsDesc);
			if (GetTrans (trans, "labelDesc").GetComponent<UILabel> ().height < 44) {
				SetLabel(GetTrans (trans, "labelDesc"), lsDesc);
			}
			SetGray (trans, true,false);
			SetGray (GetTrans (trans, "lock"), false);
		} else {
			SetActive (GetTrans (trans, "lock"), false);
			SetActive (GetTrans (trans, "lock_labeldesc"), false);
			// Turns the two-character "\n" sequences in the skill text into real line breaks; the
			// locked branch strips colour tags instead.
			string skillDescribe = lsCardSkill.m_skill.describ.Replace ("\\n", "\n");
			SetGray (trans, false);
			SetLabel (GetTrans (trans, "labelDesc"), skillDescribe);
			if (GetTrans (trans, "labelDesc").GetComponent<UILabel> ().height < 44) {
				SetLabel (GetTrans (trans, "labelDesc"), skillDescribe);
			}
		}
	}

	private void InitCardWakeSkillTitle(Transform trans, int index)
	{
		SetActive(GetTrans(trans, "fx_juexingjineng_01"), true);
		SetLabel(trans, TextData.GetText(181012));
	}

	private void InitCardWakeSkillItem(Transform trans, int index)
	{
		// The wake-up list is fetched again for each row; index runs from 0 up to the count
		// InitSkill read from the same list.
		int skillId = CCardSys.Instance.GetOwnCardWakeUpSkillList(m_currentCard.m_id)[index];
		SetAllActive(trans, true);
		trans.name = skillId + "_" + index + "_cardWakeUpSkill";
		CardSkill lsSkillInfo = CCardSys.Instance.GetResCardSkill(skillId);
		LoadIcon(GetTrans(trans, "ico"), lsSkillInfo.icon);
		SetLabel(GetTrans(trans, "label_name"), lsSkillInfo.name);
		SetQulity(GetTrans(trans, "quality"), lsSkillInfo.quality);
		SetActive(GetTrans(trans, "lock"), false);
		SetActive(GetTrans(trans, "lock_labeldesc"), false);
		string skillDescribe = lsSkillInfo.describ.Replace("\\n", "\n");
		SetGray(trans, false);
		SetLabel(GetTrans(trans, "labelDesc"), skillDescribe);
		if (GetTrans(trans, "labelDesc").GetComponent<UILabel>().height < 44)
		{
			SetLabel(GetTrans(trans, "labelDesc"), skillDescribe);
		}
        // The frame effect type comes from constant 190027, and the scale is the quality sprite's
        // width over 70, so a width of 140 gives 2.
        int type = (int)ConstantsData.GetValue(190027);
        AddFXForEquip(GetTrans(trans, "frame"), type, lsSkillInfo.quality, GetTrans(trans, "quality").GetComponent<UISprite>().localSize.x / 70, 101);
    }

	/// <summary>
	/// Builds the property tab rows top to bottom: a header with the current clothes avatar, four
	/// stat rows and a fixed text line. Then come a star header, the fight combat row and, below 15
	/// stars, the next-star attack line. Last are the attribute addition row and, below 15 stars,
	/// its next-star line, a final header and the card description.
	/// </summary>
	private void InitPp(CCardSys.CCard card,bool repos) {
		SetActive (GetTrans ("ppRoot"), true);
		SetActive (GetTrans ("skillTab"), false);
		if (m_ppScrollView == null) {
			m_ppScrollView = new TortaDorScollView (GetTrans ("propertyRoot"), m_ppScrollViewCS, ScrollViewDirection.SVD_Vertical);
			m_ppScrollView.m_hasShowd = false;
		}
		List<CScrollGet> lsgList = new List<CScrollGet> ();
		lsgList.Add (new CScrollGet(2, 1, delegate(Transform trans, int transIndex) {
			SetActive (GetTrans (trans, "type1"), true);
			SetActive (GetTrans (trans, "type2"), false);
			SetActive (GetTrans (trans, "type3"), false);
            SetActive(GetTrans(trans, "type4"), false);
			SetLabel (GetTrans (trans, "type1"), TextData.GetText (EnumText.ET_CardAddHeroCombat));
			int clothId = GameRoot.GetGameSystem<CClothesSys>().getCurClothesId();

			LoadIcon(GetTrans(GetTrans(trans, "type1"), "icon"), GetLoginHeadByAvatarId(clothId));
		}))
			;
		// Each of the four rows shows two stats, so transIndex is doubled to the first stat index
		// 0, 2, 4 or 6. The text id skips one after the first row: 0→3116, 2→3119, 4→3121, 6→3123,
		// and name2 uses the next id.
		lsgList.Add (new CScrollGet(0, 4, delegate(Transform trans, int transIndex) {
			transIndex *= 2;
			int lsTextID = 3116 + (transIndex < 2 ? transIndex : transIndex +1);
			SetLabel (GetTrans (trans, "name1"), blueColor + TextData.GetText (lsTextID));
			if (transIndex != 6)
				SetLabel (GetTrans (trans, "name2"), blueColor + TextData.GetText (lsTextID + 1));
			else
			{
				GetTrans(trans,"name2").gameObject.SetActive(false);
				GetTrans(trans,"value2").gameObject.SetActive(false);
			}
			int lsBasicValue1 = 0;
			int lsEquipValue1 = 0;
			int lsBasicValue2 = 0;
			int lsEquipValue2 = 0;
			// Stat indices 0 to 6 are HP, attack, defense, magic defense, hit, dodge and crit.
			// This gives the pairs HP/attack, defense/magic defense and hit/dodge, with crit
			// alone.
			switch (transIndex)
			{
			case 0:
				lsBasicValue1 = m_currentCard.m_maxHP.m_showBasicValue;
				lsEquipValue1 = m_currentCard.m_maxHP.m_equipValue;
				break;
			case 1:
				lsBasicValue1 = m_currentCard.m_attack.m_showBasicValue;
				lsEquipValue1 = m_currentCard.m_attack.m_equipValue;
				break;
			case 2:
				lsBasicValue1 = m_currentCard.m_defense.m_showBasicValue;
				lsEquipValue1 = m_currentCard.m_defense.m_equipValue;
				break;
			case 3:
				lsBasicValue1 = m_currentCard.m_magicDefense.m_showBasicValue;
				lsEquipValue1 = m_currentCard.m_magicDefense.m_equipValue;
				break;
			case 4:
				lsBasicValue1 = m_currentCard.m_hit.m_showBasicValue;
				lsEquipValue1 = m_currentCard.m_hit.m_equipValue;
				break;
			case 5:
				lsBasicValue1 = m_currentCard.m_dodge.m_showBasicValue;
				lsEquipValue1 = m_currentCard.m_dodge.m_equipValue;
				break;
			case 6:
				lsBasicValue1 = m_currentCard.m_crit.m_showBasicValue;
				lsEquipValue1 = m_currentCard.m_crit.m_equipValue;
				break;
			}
			// The second stat is transIndex + 1. The crit row (6) has no partner, so its second
			// name and value were hidden above and stay unset.
			if (transIndex != 6)
			{
				switch (transIndex + 1)
				{				
				case 0:
					lsBasicValue2 = m_currentCard.m_maxHP.m_showBasicValue;
					lsEquipValue2 = m_currentCard.m_maxHP.m_equipValue;
					break;
				case 1:
					lsBasicValue2 = m_currentCard.m_attack.m_showBasicValue;
					lsEquipValue2 = m_currentCard.m_attack.m_equipValue;
					break;
				case 2:
					lsBasicValue2 = m_currentCard.m_defense.m_showBasicValue;
					lsEquipValue2 = m_currentCard.m_defense.m_equipValue;
					break;
				case 3:
					lsBasicValue2 = m_currentCard.m_magicDefense.m_showBasicValue;
					lsEquipValue2 = m_currentCard.m_magicDefense.m_equipValue;
					break;
				case 4:
					lsBasicValue2 = m_currentCard.m_hit.m_showBasicValue;
					lsEquipValue2 = m_currentCard.m_hit.m_equipValue;
					break;
				case 5:
					lsBasicValue2 = m_currentCard.m_dodge.m_showBasicValue;
					lsEquipValue2 = m_currentCard.m_dodge.m_equipValue;
					break;
				case 6:
					lsBasicValue2 = m_currentCard.m_crit.m_showBasicValue;
					lsEquipValue2 = m_currentCard.m_crit.m_equipValue;
					break;
				}
			}
			// A stat without an equipment bonus shows its base value alone, otherwise
			// "base+equip"; base 1200 with a 300 bonus shows "1200+300" after the green tag.
			if (lsEquipValue1 == 0)
				SetLabel (GetTrans (trans, "value1"), greenColor + lsBasicValue1.ToString ());
			else
				SetLabel (GetTrans (trans, "value1"), greenColor + lsBasicValue1.ToString () + "+" + lsEquipValue1.ToString ());
			if (transIndex != 6)
			{
				if (lsEquipValue2 == 0)
					SetLabel (GetTrans (trans, "value2"), greenColor + lsBasicValue2.ToString ());
				else
					SetLabel (GetTrans (trans, "value2"), greenColor + lsBasicValue2.ToString () + "+" + lsEquipValue2.ToString ());
			}
		}))
			;
		lsgList.Add (new CScrollGet (3, 1, delegate(Transform trans, int transIndex) {
			CardStar lsNextStarResult = (CardStar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStarUpList>(new CardStarID(m_currentCard.m_id, m_currentCard.m_starLevel + 1));
			SetLabel (GetTrans (trans, "value"), "     " + greenColor + TextData.GetText (400631));
		}))
			;

		lsgList.Add (new CScrollGet(2, 1, delegate(Transform trans, int transIndex) {
			SetActive (GetTrans (trans, "type1"), false);
			SetActive (GetTrans (trans, "type2"), true);
			SetActive (GetTrans (trans, "type3"), false);
            SetActive(GetTrans(trans, "type4"), false);
            SetLabel (GetTrans (trans, "type2star"), GetEquipStarText (m_currentCard.m_starLevel));
		}))
			;
		lsgList.Add (new CScrollGet(0, 1, delegate(Transform trans, int transIndex) {
			SetLabel (GetTrans (trans, "name1"), "      " + whiteColor + TextData.GetText (EnumText.ET_CardFightCombat));
			// The multiplication binds before the string concatenation, so a fight combat of 0.5
			// is shown as "50%".
			SetLabel (GetTrans (trans, "value1"), blueColor + m_currentCard.m_fightCombat * 100 + "%");
			GetTrans(trans,"name2").gameObject.SetActive(false);
			GetTrans(trans,"value2").gameObject.SetActive(false);
		}))
			;
		// Rows about the next star are added only below 15 stars; they look up the star-up table
		// at starLevel + 1.
		if (m_currentCard.m_starLevel < 15) {
			lsgList.Add (new CScrollGet (3, 1, delegate(Transform trans, int transIndex) {
				CardStar lsNextStarResult = (CardStar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStarUpList>(new CardStarID(m_currentCard.m_id, m_currentCard.m_starLevel + 1));
				// The table value is divided by 10 before formatting, so 150 shows "15%".
				SetLabel (GetTrans (trans, "value"), "    " + greenColor + TextData.GetText (EnumText.ET_CardNextStarLvAtt, (lsNextStarResult.startattack / 10)+"%"));
			}))
				;
		}

		lsgList.Add (new CScrollGet(0, 1, delegate(Transform trans, int transIndex) {
			SetLabel (GetTrans (trans, "name1"), "      " + whiteColor + TextData.GetText (1186));
			// Shows 100 plus the addition as a percentage, so an addition of 0.2 shows "120%".
			SetLabel (GetTrans (trans, "value1"), blueColor + (100+m_currentCard.m_attributeAddition*100).ToString()+"%");
			GetTrans(trans,"name2").gameObject.SetActive(false);
			GetTrans(trans,"value2").gameObject.SetActive(false);
			
		}))
			;
		if (m_currentCard.m_starLevel < 15) {
			lsgList.Add (new CScrollGet (3, 1, delegate(Transform trans, int transIndex) {
				CardStar lsNextStarResult = (CardStar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStarUpList>(new CardStarID(m_currentCard.m_id, m_currentCard.m_starLevel + 1));
				// Here the table value is divided by 10 and added to 100, so 300 shows "130%".
				SetLabel (GetTrans (trans, "value"), "    " + greenColor + TextData.GetText (EnumText.ET_CardNextStarLvAtt, (100 + lsNextStarResult.attributeAddition/10).ToString()+"%"));
			}))
				;
		}
		lsgList.Add (new CScrollGet(2, 1, delegate(Transform trans, int transIndex) {
			SetActive (GetTrans (trans, "type1"), false);
			SetActive (GetTrans (trans, "type2"), false);
			SetActive (GetTrans (trans, "type3"), false);
            SetActive(GetTrans(trans, "type4"), true);
        }))
			;
		lsgList.Add (new CScrollGet(1, 1, delegate(Transform trans, int transIndex) {
			// The description template (1) carries the text on its first child.
			SetLabel (trans.GetChild (0), blueColor + m_currentCard.m_describ);
		}))
			;
		m_ppScrollView.GetScrollView (lsgList,repos);
		int taskID =  TimerSys.Instance.AddFrameEvtByLeftFrame(() => {
			if (m_ppScrollView!=null)
				m_ppScrollView.SetDepth();
		},2);
		AddTimerFrameIndex (taskID); 
	}

	/// <summary>
	/// Id of the card whose model is loaded; InitCardModel reloads only when the current card id
	/// differs from it.
	/// </summary>
	private int m_lastCardModelID = -1;
	private Transform m_firstEquipTrans;
	private Transform m_secondEquipTrans;
	private Transform m_cardModelTrans;
	private const string greenColor = "[0eef48]";
	private const string blueColor = "[26d4df]";
	private const string whiteColor = "[cedfe7]";
	private Transform m_cardModelParentTrans;
	/// <summary>
	/// Static load counter shared by all instances. Each async load captures the value it set, and
	/// only the callback holding the latest value builds the model.
	/// </summary>
	private static int m_currentSeq = -1;

	GameObject lianHuaTaiGO;
	/// <summary>
	/// A new card id clears the model parent, hides quality effects 0 to 2 and starts an async load
	/// that ends in DelayInitCardModel. The same id only refreshes the quality and wake effects on
	/// the existing model. Both paths then set up the model camera, the header labels and the
	/// platform.
	/// </summary>
	private void InitCardModel() {
		if (m_lastCardModelID != m_currentCard.m_id) {
			for (int i = 0; i < m_cardModelParentTrans.childCount; i ++) {
				Transform lsChild = m_cardModelParentTrans.GetChild (i);
				UnityEngine.Object.DestroyImmediate (lsChild.gameObject);
			}
			m_lastCardModelID = m_currentCard.m_id;
			for (int i = 0; i < 3; i ++) {
				SetActive (GetTrans ("fx_pingjie_fujiang" + i), false);
			}
			DsyncLoadCardModel ();
		} else {
			InitAdvLv ();
			InitCardWakeUpEffect (m_cardModelTrans, m_currentCard.m_wakeUpSort,m_currentCard.m_modelSize);
		}

		Transform uiPlayerTran = GetTrans ("uiPlayerPrefab");
		WindowRoot.SetLayer (uiPlayerTran.gameObject, gameObject.layer);
		UnityEngine.Camera lsCameraTrans = GetTrans ("cardCamera").camera;

		// The model camera renders one depth below the window camera and culls every layer except
		// this window's, so layer 5 gives mask 1 << 5 = 32.
		TortaDorTools.SetCameraDepth (lsCameraTrans, m_cameraStruct.m_depth - 1);
		lsCameraTrans.cullingMask = 1 << gameObject.layer;

		SetBackGroundCameraWithWndLayer ();
		Vector2 newQuality = TortaDorUITools.GetCardQualityByAdvLevel (m_currentCard.m_advLevel);
		string cardColorName = WindowRoot.GetCardColorByQuality (m_currentCard.m_advLevel) + m_currentCard.m_name + (newQuality.y == 0 ? "" : " +" + newQuality.y);
		SetLabel (GetTrans ("cardName"), cardColorName);
		SetLabel (GetTrans ("zdl"), TextData.GetText (EnumText.ET_CardCombatValue, m_currentCard.m_combatValue.ToString ()));
		SetSprite (GetTrans ("contry"), "ico_fujiang_force" + m_currentCard.m_country);
		string lsStarStr = "";
		// Adds one "s" per star level, so 4 stars give "ssss"; InitWindowDetail replaces this text
		// with GetEquipStarText after calling this method.
		for (int i = 0; i < m_currentCard.m_starLevel; i ++) {
			lsStarStr += "s";
		}
		SetLabel (GetTrans ("cardStar"), lsStarStr);

		TriggerNewPlayerGuideUIWindow ();
		//连话台
		Transform cardModelTrans = GetTrans (uiPlayerTran, "cardModelRoot");
		// The previous platform object is destroyed before a new one is shown, keeping a single
		// instance. DelayInitCardModel leaves children whose name contains liangHuaTaiStr in place
		// when it clears the model parent.
		if (lianHuaTaiGO != null)
		{
			ResourceAdaptImp.Instance.Destroy(RessType.RT_SkillItem, lianHuaTaiGO, this);
			lianHuaTaiGO = null;
		}
		lianHuaTaiGO = ShowLianHuaTai(cardModelTrans, lianHuaTaiGO, 1.6f);
		lianHuaTaiGO.transform.localPosition = new Vector3(0, -0.01f, 0);
	}

	/// <summary>
	/// If the monster entry is missing, no load starts and the parent emptied in InitCardModel
	/// stays empty. Switching quickly from card A to card B sets the counter to n and then n + 1.
	/// A's callback compares n with n + 1 and does nothing, so only B's model is built.
	/// </summary>
	private void DsyncLoadCardModel() {
		m_currentSeq ++;
		int loadSeq = m_currentSeq;
		ResMonster cardRes = (ResMonster)GameRoot.GetGameSystem<ResourceSys> ().GetEntry<ResMonsterList> (m_currentCard.m_monsterID);
		if (null != cardRes) {
			CABLoadSys.Instance.StartLoadAync(cardRes.modelPath, RessType.RT_MonsterPrefab, delegate() {
				if (loadSeq == m_currentSeq)
				{
					DelayInitCardModel ();
				}
			});
		}
	}
		
	private CDragRotate m_dragRotate;
	private Coroutine m_autoEquipCor;
	private bool m_autoEquip;
	private bool m_autoQERoleHasPlay;
	private bool m_netReqReturn;
	private Coroutine m_autoDoingComBainCor;
	private List<int> m_autoComBainList = new List<int>();
	private bool m_autoEquipAndCombainFin;

	/// <summary>
	/// Builds the model from CCardModelCache: disables the old drag rotation, removes old model
	/// children and instantiates the cached object. It then scales the particles and transforms by
	/// m_modelSize and the cache scale, adds a new drag rotation and refreshes the quality and wake
	/// effects. A missing cache entry logs an error and returns with the old children already
	/// scheduled for destruction.
	/// </summary>
	private void DelayInitCardModel() {
		CDragRotate lsDragRotate = GetTrans ("cardpersonRoot").GetComponent<CDragRotate> ();
		if (lsDragRotate != null) {
			lsDragRotate.enabled = false;
		}
		for (int i = 0; i < m_cardModelParentTrans.childCount; i ++) {
			Transform lsChild = m_cardModelParentTrans.GetChild (i);
			if (null != lsChild && !lsChild.name.Contains (liangHuaTaiStr)) {
				UnityEngine.Object.Destroy (lsChild.gameObject);
			}
		}
		CCardModelCache.CCardCache m_cardCache = CCardModelCache.GetCardModelByID (m_currentCard.m_id);
		if (null == m_cardCache) {
			UnityEngine.Debug.LogError ("HandleCardInfoWindow.DelayInitCardModel  找不到副将缓存  cardID : " + m_currentCard.m_id);
			return;
		}

		GameObject lsCardModel = UnityEngine.Object.Instantiate(m_cardCache.m_modelGB);
		TortaDorTools.InitMonsterAnimator (lsCardModel, lsCardModel.name, PlayerAnimatorType.UI);
		ParticleSystem[] lsChildParticals = lsCardModel.GetComponentsInChildren<ParticleSystem> ();
		for (int i = 0; lsChildParticals != null && i < lsChildParticals.Length; i ++) {
			// Particle speed, size and gravity scale with the model, so m_modelSize 1.5 turns a
			// start size of 2 into 3.
			lsChildParticals [i].startSpeed *= m_currentCard.m_modelSize;
			lsChildParticals [i].startSize *= m_currentCard.m_modelSize;
			lsChildParticals [i].gravityModifier *= m_currentCard.m_modelSize;
		}

		Transform lsCardModelTrans = lsCardModel.transform;
		SetActive (lsCardModelTrans, true);
		// The player root scale is half the screen height times m_modelSize, so height 640 and
		// size 1.2 give 384 on each axis.
		GetTrans ("uiPlayerPrefab").localScale = TortaDorWindowMgr.Instance.GetScreenHeight () / 2 * m_currentCard.m_modelSize*Vector3.one;
		lsCardModelTrans.parent = m_cardModelParentTrans;
		lsCardModelTrans.localPosition = Vector3.zero;
		// The cached scale is multiplied by 0.001, so a cache scale of 1000 gives a local scale of
		// 1.
		lsCardModelTrans.localScale = Vector3.one * (m_cardCache.m_modelScale*0.001f);
		lsCardModelTrans.localEulerAngles = Vector3.zero;
		m_cardModelTrans = lsCardModelTrans;

		Transform UiPlayerPrefab = GetTrans ("uiPlayerPrefab");

		Transform shadowTrans = GetTrans (lsCardModelTrans, "shadow");
		if (null != shadowTrans) {
			// Keeps the shadow's x and z but puts it at the model's origin height.
			shadowTrans.localPosition = new UnityEngine.Vector3 (shadowTrans.localPosition.x, 0, shadowTrans.localPosition.z);
		}
		WindowRoot.SetLayer (UiPlayerPrefab.gameObject, UiPlayerPrefab.gameObject.layer);
		m_dragRotate = AddCardDragRotation (GetTrans ("cardpersonRoot"), m_currentCard.m_id);
		
		InitAdvLv ();
		InitCardWakeUpEffect (m_cardModelTrans, m_currentCard.m_wakeUpSort,m_currentCard.m_modelSize);
	}

	/// <summary>
	/// quality.y picks which of fx_pingjie_fujiang0 to 3 is shown, and quality.x picks the tint for
	/// that effect's particles: 1 to 6 have their own colour and any other value stays white.
	/// </summary>
	private void InitAdvLv ()
	{
		UnityEngine.Vector2 lsQuality = TortaDorUITools.GetCardQualityByAdvLevel (m_currentCard.m_advLevel);
		Transform lsQualityTrans = GetTrans ("fx_pingjie_fujiang" + (int)lsQuality.y);
		lsQualityTrans.parent.localPosition = new Vector3(0,0.1f,0);
		for (int i = 0; i < 4; i ++) {
			if (i != (int)lsQuality.y) {
				SetActive (GetTrans ("fx_pingjie_fujiang" + i), false);
			} else {
				SetActive (GetTrans ("fx_pingjie_fujiang" + i), true);
			}
		}
		Color lsColor = Color.white;
		int lsQal = (int)lsQuality.x;
		switch (lsQal) {
		case 1:
			lsColor = new Color (99f/255f, 99f/255f, 99f/255f);
			break;
		case 2:
			lsColor = Color.green;
			break;
		case 3:
			lsColor = new Color (40f/255f, 134f/255f, 255f/255f);
			break;
		case 4:
			lsColor = new Color (109f/255f, 39f/255f, 255f/255f);
			break;
		case 5:
			lsColor = new Color (255/255f, 164/255f, 28/255f);
			break;
		case 6:
			lsColor = new Color (1, 41f/255f, 41f/255f);
			break;
		default:
			break;
		}
		ParticleSystem [] lsChildParticals = lsQualityTrans.GetComponentsInChildren<ParticleSystem>(true);
		for (int i = 0; i < lsChildParticals.Length; i ++) {
			try{
				// Replaces only the RGB of the existing _TintColor, keeping each material's alpha;
				// an exception from one particle is caught so the remaining particles are still
				// tinted.
				Color lsParticalCol = lsChildParticals [i].renderer.material.GetColor("_TintColor");
				lsParticalCol.r = lsColor.r;
				lsParticalCol.g = lsColor.g;
				lsParticalCol.b = lsColor.b;
				lsChildParticals [i].renderer.material.SetColor("_TintColor", lsParticalCol);
			}catch{

			}
		}
	}

	/// <summary>
	/// Re-reads the right panel each time the window regains focus, before the base focus handling.
	/// </summary>
	protected override void OnFucus() {
		InitRight ();
		base.OnFucus ();
	}

	/// <summary>
	/// State 0 shows the equipment panel and the card switch arrows, the arrows only when more than
	/// one card is enabled. State 1 shows the drop-level panel and hides the arrows. Any other
	/// state leaves the panel as it was.
	/// </summary>
	private void InitRight() {
		if (m_state == 0) {
			SetActive (GetTrans ("enableRoot"), true);
			SetActive (GetTrans ("dsableRoot"), false);
			InitEquipRoot ();
			UpdateWakeUpWindow ();
			SetActive (GetTrans ("switchRoot"), CCardSys.Instance.GetEnableCardList (0, false).Count > 1);
		} else if (m_state == 1) {
			SetActive (GetTrans ("enableRoot"), false);
			SetActive (GetTrans ("dsableRoot"), true);
			UpdateWakeUpWindow ();
			InitPath ();
			SetActive (GetTrans ("switchRoot"), false);
		}
	}

	/// <summary>
	/// Redraws every slot under cardEquipRoot, caches the first two and chooses the bottom button.
	/// At the advance level from constant 50028 neither button shows; with every slot filled, the
	/// advance button shows. Otherwise auto-equip shows, enabled only if some slot reported it can
	/// be filled; for example, 6 slots with 4 equipped and one wearable item in the bag enable it.
	/// </summary>
	private void InitEquipRoot() {
		bool isEnableAutoEquip = false;
		for (int i = 0; i < GetTrans ("cardEquipRoot").childCount; i ++) {
			bool lsResult = InitEquipItem (GetTrans (GetTrans("cardEquipRoot"), m_equipItemName + i).GetChild(0), m_currentCard, i);
			// Once true it stays true; InitEquipItem is still called for every slot because it
			// also draws the slot.
			if (!isEnableAutoEquip)
				isEnableAutoEquip = lsResult;
			if(i == 0) 
			{
				m_firstEquipTrans = GetTrans (GetTrans("cardEquipRoot"),m_equipItemName + i).GetChild(0);
			}
			if(i == 1) 
			{
				m_secondEquipTrans = GetTrans (GetTrans("cardEquipRoot"),m_equipItemName + i).GetChild(0);
			}

		}
		SetLabel (GetTrans (GetTrans ("btn_AE"), "label_AE"), TextData.GetText (3185));
		if (m_currentCard.m_advLevel == (int)ConstantsData.GetValue (50028)) {
			SetActive (GetTrans ("topAdvLv"), true);
			SetActive (GetTrans ("btn_jj"), false);
			SetActive (GetTrans ("btn_AE"), false);
			SetLabel (GetTrans ("topAdvLv"), TextData.GetText (EnumText.ET_CardAdvTopLv));
		} else if (m_currentCard.m_equiped.Count == m_currentCard.m_equipment.Count) {
			SetActive (GetTrans ("topAdvLv"), false);
			SetActive (GetTrans ("btn_AE"), false);
			SetActive (GetTrans ("btn_jj"), true);
			SetGray (GetTrans ("btn_jj"), false);
			SetClickable (GetTrans ("btn_jj"), true);
		} else {
			SetActive (GetTrans ("topAdvLv"), false);
			SetActive (GetTrans ("btn_jj"), false);
			SetActive (GetTrans ("btn_AE"), true);
			if (isEnableAutoEquip) {
				SetGray (GetTrans ("btn_AE"), false);
				SetClickable (GetTrans ("btn_AE"), true);
				SetActive (GetTrans ("aeEnableFx"), true);
			} else {
				SetGray (GetTrans ("btn_AE"), true);
				SetClickable (GetTrans ("btn_AE"), false);
				SetActive (GetTrans ("aeEnableFx"), false);
			}
		}
	}

	/// <summary>
	/// 1-based slot waiting for the wear effect, set by CardInfoUpdate; -1 means none.
	/// </summary>
	private int m_equipIndex = -1;
	/// <summary>
	/// Picks one of five display states, checked in this order: 0 equipped (m_equiped keys are
	/// 1-based), 1 in the bag and wearable at the account level, 2 in the bag but above the level,
	/// 3 composable (three cases, the last two drawn with weapon_khc2), 4 none. Only state 1 and
	/// the first state-3 case return true.
	/// </summary>
	private bool InitEquipItem(Transform trans, CCardSys.CCard card, int equipIndex) {
		for (int i = 0; i < trans.childCount; i ++) {
			SetActive (trans.GetChild (i), false);
		}
		bool enableAutoEquip = false;
		int lsID = card.m_equipment [equipIndex];
		zenrelin.ResItem lsDetail = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(lsID);
		Transform lsShowTrans = null;
		int nameNumber = 0;
		if (card.m_equiped.ContainsKey (equipIndex + 1)) {
			lsShowTrans = GetTrans (trans, "weapon_zb");
			nameNumber = 0;
		} else if (PackSys.CreateInstance().GetItemByID (lsID).num > 0 && lsDetail.equiplevel <= CAccMgr.Instance.Level) {
			lsShowTrans = GetTrans (trans, "weapon_kzb");
			nameNumber = 1;
			enableAutoEquip = true;
		} else if (PackSys.CreateInstance().GetItemByID (lsID).num > 0 && lsDetail.equiplevel > CAccMgr.Instance.Level) {
			lsShowTrans = GetTrans (trans, "weapon_weizb");
			nameNumber = 2;
		} else if (PackSys.CreateInstance().CheckCanCombain_Recurs (lsID) == 0 && lsDetail.equiplevel <= CAccMgr.Instance.Level) {
			lsShowTrans = GetTrans (trans, "weapon_khc1");
			nameNumber = 3;
			enableAutoEquip = true;
		} else if (PackSys.CreateInstance().CheckCanCombain_Recurs (lsID) == 2) {
			lsShowTrans = GetTrans (trans, "weapon_khc2");
			nameNumber = 3;
		} else if (PackSys.CreateInstance().CheckCanCombain_Recurs (lsID) == 0 && lsDetail.equiplevel > CAccMgr.Instance.Level) {
			lsShowTrans = GetTrans (trans, "weapon_khc2");
			nameNumber = 3;
		} else {
			lsShowTrans = GetTrans (trans, "weapon_wuzb");
			nameNumber = 4;
		}
		if (m_equipIndex == equipIndex+1)
		{
			SetActive(GetTrans(trans, "fx_fujiangzhuangbei"), true);
			PlayWearEquipAnim(lsDetail);
			m_equipIndex = -1;
		}
			// Encodes the item id, the state and the 1-based slot into the name that
			// HandleClickEquip splits on '_'. For example, slot 0 holding bag item 2001 becomes
			// "2001_1_1_cardEquip".
			trans.name = lsID + "_" + nameNumber + "_" + (equipIndex + 1) + "_cardEquip";
		SetActive (lsShowTrans, true);
		LoadIcon (GetTrans (lsShowTrans, "ico"), lsDetail.icon);
		if (GetTrans(lsShowTrans, "square") != null)
		{
			SetQulity(GetTrans(lsShowTrans, "square"), lsDetail.quality);
		}

		return enableAutoEquip;
	}

	/// <summary>
	/// Stops a run already in progress before starting a new one.
	/// </summary>
	private void AutoEquipAllItem() {
		if (null != m_autoEquipCor) {
			StopCoroutine (m_autoEquipCor);
		}
		m_autoEquipCor = StartCoroutine (DoingAutoEquipAllItem ());
	}

	/// <summary>
	/// Walks the slots in order. For each unequipped slot it either wears an item from the bag or
	/// composes one and then wears it, waiting for every reply. m_autoEquip blocks clicks for the
	/// run and is cleared at the end, after the combat change event.
	/// </summary>
	private IEnumerator DoingAutoEquipAllItem() {
		m_autoEquip = true;
		m_autoQERoleHasPlay = false;
		for (int i = 0; i < GetTrans("cardEquipRoot").childCount; i ++) {
			m_autoComBainList.Clear ();
			int equipID = m_currentCard.m_equipment[i];
			ResItem equipItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equipID);
			// A filled slot costs one frame; the composition list is cleared for each slot because
			// CheckCanCombainByID appends to it.
			if (m_currentCard.m_equiped.ContainsKey (i + 1)) {
				yield return null;
			} else if (PackSys.CreateInstance().GetItemByID (equipID).num > 0 && equipItem.equiplevel <= CAccMgr.Instance.Level) {
				DateTime startRecordTime = DateTime.Now;
				EquipWeapon(equipItem, i+1);
				yield return UntilNetFinish();
				TimeSpan netReturnDeltaTime = (DateTime.Now - startRecordTime);
				// Pads each step to at least 300 ms, so a reply after 120 ms adds a 0.18 s wait.
				if (netReturnDeltaTime.TotalMilliseconds < 300) {
					double tt = (300 - netReturnDeltaTime.TotalMilliseconds) / 1000;
					yield return new WaitForSeconds((float)tt);	
				}
			} else if (CheckCanCombainByID(equipID) && equipItem.equiplevel <= CAccMgr.Instance.Level) {
				DateTime startRecordTime = DateTime.Now;
				yield return EquipAndCombain(equipID, i+1);
				TimeSpan netReturnDeltaTime = (DateTime.Now - startRecordTime);
				if (netReturnDeltaTime.TotalMilliseconds < 300) {
					double tt = (300 - netReturnDeltaTime.TotalMilliseconds) / 1000;
					yield return new WaitForSeconds((float)tt);	
				}
			}
		}
		GameRoot.GetGameSystem<EventSys> ().AddEvent (EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);
		m_autoEquip = false;
	}


	/// <summary>
	/// Yielding the returned Coroutine suspends the caller until NetFinish ends.
	/// </summary>
	private Coroutine UntilNetFinish() {
		return StartCoroutine (NetFinish ());
	}

	/// <summary>
	/// Polls every 0.1 s, so a reply can add up to 0.1 s before the caller resumes.
	/// </summary>
	private IEnumerator NetFinish() {
		while (!m_netReqReturn) {
			yield return new WaitForSeconds (0.1f);
		}
	}

	/// <summary>
	/// Clears m_netReqReturn before sending; both the success and the error callback set it again,
	/// which is what NetFinish waits for. On success the equipped card is stored as the selection,
	/// and UI_Msg_CardInfoUpdate is raised at once, which redraws the slots through CardInfoUpdate.
	/// </summary>
	private void EquipWeapon(ResItem equipItem, int index) {

		CSPackageBody lsBody = new CSPackageBody ();
		lsBody.cardWear = new CSCardWearReq ();
		lsBody.cardWear.id = m_currentCard.m_id;
		lsBody.cardWear.eid = equipItem.ID;
		lsBody.cardWear.index = index;
		m_netReqReturn = false;

		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_CARD_WEAR, lsBody,
		    delegate(SCPackage msg) {
				PlayUISound(EnumUISounds.ES_Wear);
				UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, CCardSys.Instance.Equip(m_currentCard, equipItem, lsBody.cardWear.index));
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_CardInfoUpdate, 1, lsBody.cardWear.index);
				DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);
				m_netReqReturn = true;
			},
			delegate {
				CCardSys.Instance.HandleNetErr();
				m_netReqReturn = true;
			},true, false, true);
	}


	/// <summary>
	/// Runs one composition chain at a time; the started coroutine is returned so the caller can
	/// yield on it.
	/// </summary>
	private Coroutine EquipAndCombain(int equipID, int equipInd) {
		if (null != m_autoDoingComBainCor) {
			StopCoroutine(m_autoDoingComBainCor);
		}
		m_autoDoingComBainCor = StartCoroutine (DoingEquipCombain (equipID, equipInd));
		return m_autoDoingComBainCor;
	}

	/// <summary>
	/// Sends the compositions in list order, awaiting each, then wears the item.
	/// CheckCanCombainByID appends an item after the ingredients it recursed into. So if A needs B
	/// and B needs C, the list is C, B, A, and they are composed in that order before A is worn.
	/// </summary>
	private IEnumerator DoingEquipCombain(int equipID, int equipInd) {
		for (int i = 0; i < m_autoComBainList.Count; i ++) {
			CombainItemReq(m_autoComBainList[i]);
			yield return UntilNetFinish();
		}
		ResItem lsEquipItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(equipID);
		EquipWeapon (lsEquipItem, equipInd);
		yield return UntilNetFinish();
	}

	private void CombainItemReq(int equipID) {
		CSPackageBody lsBody = new CSPackageBody ();
		lsBody.bagComposeReq = new CSBagComposeReq ();
		lsBody.bagComposeReq.id = equipID;
		m_netReqReturn = false;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_COMPOSE, lsBody,
			delegate(SCPackage msg) {
				m_netReqReturn  = true;
			}, 
			delegate {
				m_netReqReturn  = true;
			},
			true, false, true);
	}

	/// <summary>
	/// Reports whether itemID can be composed from bag contents, recursing into any ingredient the
	/// bag lacks enough of; the first failed recursion stops the loop. An item without a recipe
	/// returns false, and on success itemID is appended after its ingredients.
	/// </summary>
	private bool CheckCanCombainByID(int itemID) {
		bool checkResult = true;
		zenrelin.Compose lsComPose = (Compose)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(itemID);
		if (null == lsComPose) {
			return false;
		}
		for (int i = 0; i < lsComPose.cost.Count; i ++) {
			tortador.BagItem lsItem = PackSys.CreateInstance().GetItemByID(lsComPose.cost[i].id);
			if (lsComPose.cost[i].id == (int)ConstantsData.GetValue(EnumConstants.EC_CoinID)) {
				if (lsComPose.cost[lsComPose.cost.Count-1].num > PackSys.CreateInstance().GetItemByID((int)ConstantsData.GetValue(EnumConstants.EC_CoinID)).num) {
					checkResult = false;
				}
			}
			if (lsComPose.cost[i].num > lsItem.num) {
				checkResult = CheckCanCombainByID(lsItem.id);
				if (!checkResult) {
					break;
				}
			}
		}
		if (checkResult) {
			m_autoComBainList.Add(itemID);
		}
		return checkResult;
	}

	public Transform GetFirstEquipTrans()
	{
		return m_firstEquipTrans;
	}

	public Transform GetSecondEquipTrans()
	{
		return m_secondEquipTrans;
	}
	/// <summary>
	/// Slot container named cardEquip&lt;index&gt;; GetChildEquipTransByIndex returns its first
	/// child, the transform that InitEquipItem renames and draws.
	/// </summary>
	public Transform GetEquipTransByIndex(int index)
	{
		return  GetTrans (GetTrans("cardEquipRoot"), m_equipItemName + index);
	}

	public Transform GetChildEquipTransByIndex(int index)
	{
		return  GetTrans (GetTrans("cardEquipRoot"), m_equipItemName + index).GetChild(0);
	}

	/// <summary>
	/// With a null item, sums the stats of every equipment in the CardEquip entry for advLevel - 1;
	/// otherwise uses the item as given. Only non-zero stats become fly-up lines, so maxHP 200 with
	/// attack 0 gives only the HP line ending "+200".
	/// </summary>
	private void PlayWearEquipAnim(ResItem item, bool isDoubleSpeed = false) {
		if (null == item) {
			item = new ResItem ();
			CardEquip lsEquipList = (CardEquip)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardEquipList>(new CardEquipID(m_currentCard.m_id, m_currentCard.m_advLevel - 1));
			for (int i = 0; i < lsEquipList.equipments.Count; i ++) {
				ResItem lsTemp = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(lsEquipList.equipments[i]);
				item.maxHP += lsTemp.maxHP;
				item.attack += lsTemp.attack;
				item.defense += lsTemp.defense;
				item.magicDefense += lsTemp.magicDefense;
				item.hit += lsTemp.hit;
				item.dodge += lsTemp.dodge;
				item.crit += lsTemp.crit;
				item.score += lsTemp.score;
			}
		}
		List<string> lsAttLabelFlyCountList = new List<string>();
		if (item.maxHP != 0)
		{
			lsAttLabelFlyCountList.Add(TextData.GetText(EnumText.ET_CardPpHp)+"+"+item.maxHP);
		}
		if (item.attack != 0)
		{
			lsAttLabelFlyCountList.Add(TextData.GetText(EnumText.ET_CardPpPhysicAtt)+"+"+item.attack);
		}
		if (item.defense != 0)
		{
			lsAttLabelFlyCountList.Add(TextData.GetText(EnumText.ET_CardPpPhysicDefense)+"+"+item.defense);
		}
		if (item.magicDefense != 0)
		{
			lsAttLabelFlyCountList.Add(TextData.GetText(EnumText.ET_CardPpMagicDefense)+"+"+item.magicDefense);
		}
		if (item.hit != 0)
		{
			lsAttLabelFlyCountList.Add(TextData.GetText(EnumText.ET_CardPpHit)+"+"+item.hit);
		}
		if (item.dodge != 0)
		{
			lsAttLabelFlyCountList.Add(TextData.GetText(EnumText.ET_CardPpDodge)+"+"+item.dodge);
		}
		if (item.crit != 0)
		{
			lsAttLabelFlyCountList.Add(TextData.GetText(EnumText.ET_CardPpCrit)+"+"+item.crit);
		}
		if (item.score  != 0)
		{
			lsAttLabelFlyCountList.Add(TextData.GetText(EnumText.ET_CardZDL)+"+"+item.score);
		}
		ShowAttLabelFly(GetTrans("AnimRoot"), lsAttLabelFlyCountList);
	}

	/// <summary>
	/// At or above the star level from constant 501355, the star-up area is replaced by topStar.
	/// Otherwise state 0 draws into enableRoot (and shows sx) and any other state draws into
	/// dsableRoot. Holding 30 of 80 items fills the bar to 0.375 and shows "30/80"; the fill value
	/// goes above 1 when more are held.
	/// </summary>
	private void InitStarUp(CCardSys.CCard card) {
		if (card.m_starLevel >= ConstantsData.GetValue (501355)) {
			SetActive (GetTrans ("sx"), false);
			SetActive (GetTrans ("topStar"), true);
		}else {
			Transform lsRoot;
			if (m_state == 0) {
				SetActive (GetTrans ("sx"), true);
				SetActive (GetTrans ("topStar"), false);
				lsRoot = GetTrans ("enableRoot");
			} else {
				lsRoot = GetTrans ("dsableRoot");
			}
			int itemNum = PackSys.CreateInstance ().GetItemByID (card.m_starUpItem.ID).num;
			SetFillSprite (GetTrans (lsRoot, "progressbar"), itemNum * 1.0f / card.m_starUpItemNum);
			SetLabel (GetTrans (lsRoot, "progessvalue"), itemNum + "/" + card.m_starUpItemNum );
			// CheckCanCall enables or disables the star-up and summon buttons together.
			if (card.CheckCanCall ()) {
				SetGray (GetTrans ("btn_sx"), false);
				SetClickable (GetTrans ("btn_sx"), true);
				SetGray (GetTrans ("btn_zhaohun"), false);
				SetClickable (GetTrans ("btn_zhaohun"), true);
				SetActive (GetTrans (lsRoot, "sxEnableFx"), true);
			} else {
				SetGray (GetTrans ("btn_sx"), true);
				SetClickable (GetTrans ("btn_sx"), false);
				SetGray (GetTrans ("btn_zhaohun"), true);
				SetClickable (GetTrans ("btn_zhaohun"), false);
				SetActive (GetTrans (lsRoot, "sxEnableFx"), false);
			}
			int lsMCount = PackSys.CreateInstance ().GetItemByID ((int)ConstantsData.GetValue (EnumConstants.EC_CoinID)).num;
			SetLabel (GetTrans (GetTrans ("money"), "label"), whiteColor + TextData.GetText (2000211));
			SetPrice (GetTrans ("callCoinValue"), m_currentCard.m_starUpCoinNum, lsMCount);
		}
	}

	/// <summary>
	/// Sets HandleErrorWindow's static text and OK callback, then opens it, so the request is sent
	/// only when the player confirms. On success the card is stored in both pool slots and the
	/// effect restarts. The combat change event is raised and the details are rebuilt; after 1.5 s
	/// the success window opens.
	/// </summary>
	private void HandleSXBtn() {
		int lsCoinValue = m_currentCard.m_starUpCoinNum;
		HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_CardLvUpDesc, GetShowNumber(lsCoinValue, 1000000));
		HandleErrorWindow.m_okCallBack = delegate(object p1, object p2) {
			CSPackageBody lsBody = new CSPackageBody ();
			lsBody.cardStarUp = new CSCardStarUpReq ();
			lsBody.cardStarUp.id = m_currentCard.m_id;
			WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_CARD_STAR_UP, lsBody, 
				delegate(SCPackage msg) {
					m_currentCard = CCardSys.Instance.StarUpCard(m_currentCard, msg.body.cardStarUpRsp);
					UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, m_currentCard);
					UITempDataPool.InsetData(EnumUITempData.ETD_StarUpCard, m_currentCard);
					// Switching it off and then on restarts the effect if it was already showing.
					SetActive(GetTrans("fxShengXing"), false);
					SetActive(GetTrans("fxShengXing"), true);
					m_playAnim = true;
					GameRoot.GetGameSystem<EventSys> ().AddEvent (EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);
					PlayStarAnim();
					int timerTaskID = TimerSys.Instance.AddTimerEventByLeftTime(() => {
						m_playAnim = false;
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_CardStarUpSuc_ui_window, true);
					}, 1.5f);
					AddTimerIndex(timerTaskID);
					NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module70);
					DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);
				}, 
				delegate {
					CCardSys.Instance.HandleNetErr();
				},
				true, false, true);
		};

		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
	}

	private void PlayStarAnim() {
		InitWindowDetail (false);
	}

	/// <summary>
	/// Splits "&lt;itemId&gt;_&lt;state&gt;_&lt;slot&gt;_cardEquip" as written by InitEquipItem and
	/// maps state 0–4 to an EquipType. It stores the card and the 1-based slot in the pool and
	/// opens the equipment description window. For example, "2001_3_4_cardEquip" opens item 2001 as
	/// CanCombain for slot 4.
	/// </summary>
	private void HandleClickEquip(GameObject gb) {
		int lsItemId = int.Parse (gb.name.Split ('_') [0]);
		int lsType = int.Parse (gb.name.Split ('_') [1]);
		int lsEquipIndex = int.Parse (gb.name.Split ('_') [2]);
		ResItem lsItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(lsItemId);
		switch (lsType) {
		case 0:
			EquipDescribWindow.InitWindowByEquip(EquipType.Weared, lsItem, m_currentCard, (int)Constants.EquipUpdateSrouceType.CardInfoWindow);
			break;
		case 1:
			EquipDescribWindow.InitWindowByEquip(EquipType.Canweared, lsItem, m_currentCard, (int)Constants.EquipUpdateSrouceType.CardInfoWindow);
			break;
		case 2:
			EquipDescribWindow.InitWindowByEquip(EquipType.Nolevel, lsItem, m_currentCard, (int)Constants.EquipUpdateSrouceType.CardInfoWindow);
			break;
		case 3:
			EquipDescribWindow.InitWindowByEquip(EquipType.CanCombain, lsItem, m_currentCard, (int)Constants.EquipUpdateSrouceType.CardInfoWindow);
			break;
		case 4:
			EquipDescribWindow.InitWindowByEquip(EquipType.Nowear, lsItem, m_currentCard, (int)Constants.EquipUpdateSrouceType.CardInfoWindow);
			break;
		}
		UITempDataPool.InsetData (EnumUITempData.ETD_CardSelect, m_currentCard);
		UITempDataPool.InsetData (EnumUITempData.ETD_CardEquipIndex, lsEquipIndex);
		EquipDescribWindow.SetIsNeedGetTargetNum (false);
		TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.EquipDescrib_ui_window, true);
		GameRoot.GetGameSystem<CFuBenSys> ().saveWantItemNum (1);
	}

	/// <summary>
	/// Sends the advance without a confirmation step. On success the advanced card is stored and
	/// the detail rebuild runs before m_playAnim is set. The lock set afterwards then holds until
	/// the 2 s timer hides the animation and opens the advance result window.
	/// </summary>
	private void HandleAdvUp() {
		CSPackageBody lsBody = new CSPackageBody();
		lsBody.cardAdv = new CSCardAdvReq();
		lsBody.cardAdv.id = m_currentCard.m_id;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CARD_ADV, lsBody,
			delegate(SCPackage msg) {
				UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, CCardSys.Instance.AdvUp(m_currentCard));
				SetActive(GetTrans("fxShengJie"), false);
				SetActive(GetTrans("fxShengJie"), true);
				PlayUISound(EnumUISounds.ES_SkillUp);
				InitWindowDetail(false);
			    m_playAnim = true;
				EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);
				EventSys.Instance.AddEvent(EEventType.CardAdvSuc, null);
				// Stores m_currentCard again; InitWindowDetail has just reread it from the same
				// slot.
				UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, m_currentCard);
				PlayAdvAnim();
				if(m_dragRotate != null)
				{
					m_dragRotate.PlayCardAdvSuccessAnim();
				}
				int frameTime =TimerSys.Instance.AddTimerEventByLeftTime(() => {
					SetActive(GetTrans("cardSJAnim"), false);
					m_playAnim = false;
					PlayUISound(EnumUISounds.UI_Equipment_Advanced_1);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, (int)EquipAdvUpType.Card);
				}, 2f);
				AddTimerIndex(frameTime);
				NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module26);
				DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);
				if(NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.CardEvolve))
				{
					NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.CardEvolve);
				}
			}, 
			delegate {
				CCardSys.Instance.HandleNetErr();
			},
			true, false, true);
	}

	/// <summary>
	/// Loads the icons of the CardEquip entry for the current card's advLevel - 1 into cardSJAnim's
	/// equip&lt;i&gt; children and plays their tweens, whose targets CreateRight shifted for the
	/// screen width.
	/// </summary>
	private void PlayAdvAnim() {
		CardEquip lsEquipList = (CardEquip)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardEquipList>(new CardEquipID(m_currentCard.m_id, m_currentCard.m_advLevel - 1));
		SetActive(GetTrans("cardSJAnim"), true);
		for (int i = 0; i < lsEquipList.equipments.Count; i ++) {
			ResItem lsTemp = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(lsEquipList.equipments[i]);
			Transform lsChildTrans = GetTrans(GetTrans("cardSJAnim"), "equip" + i);
			LoadIcon(GetTrans(lsChildTrans, "ico"), lsTemp.icon);
			PlayTweensInChildren(lsChildTrans, true);
		}
	}

	/// <summary>
	/// Level ids that drop the star-up item; the "&lt;n&gt;_path" click handler maps a button
	/// number back to an index in this list.
	/// </summary>
	private List<int> m_copyIDls = new List<int>();

	/// <summary>
	/// Shows up to the available "&lt;n&gt;_path" buttons (three are hidden first) for the levels
	/// that have data, numbering only those; the loop returns when no button exists for the next
	/// number. For example, ids a, b, c where b has no data put a on 0_path and c on 1_path. With
	/// no level data, the item's information text is shown instead.
	/// </summary>
	private void InitPath() {
		bool enable = false;
		m_copyIDls = PackSys.CreateInstance ().GetCopyLsByItem (m_currentCard.m_starUpItem);
		for (int i = 0; i < m_copyIDls.Count; i ++) {
			if (null != GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById (m_copyIDls[i])) {
				enable = true;
				break;
			}
		}
		if (enable) {
			SetActive (GetTrans ("fubenRoot"), true);
			SetActive (GetTrans ("OtherRoot"), false);
			for (int i = 0; i < 3; i ++) {
				SetActive (GetTrans (i + "_path"), false);
			}
			int lsCurrentIndex = 0;
			m_copyIDls = PackSys.CreateInstance ().GetCopyLsByItem (m_currentCard.m_starUpItem);
			for (int i = 0; i < m_copyIDls.Count; i ++) {
				CFuBenSys.CFuBenLevel lsResult = GameRoot.GetGameSystem<CFuBenSys>().getLevelDataById (m_copyIDls [i]);
				if (null != lsResult) {
					Transform lsChildTrans = GetTrans (lsCurrentIndex + "_path");
					if (null == lsChildTrans) {
						return;
					}
					SetActive (lsChildTrans, true);
					SetSprite (GetTrans (lsChildTrans, "frame1"), lsResult.m_icon);
					SetLabel (GetTrans (lsChildTrans, "label"), lsResult.m_name);
					// Fightable levels are clickable and show their difficulty; the others are
					// grayed and unclickable.
					if (GameRoot.GetGameSystem<CFuBenSys>().checkLevelCanFightByLevelId(m_copyIDls [i])) {
						SetGray (lsChildTrans, false);
						SetClickable (lsChildTrans, true);
						SetLabel(GetTrans(lsChildTrans, "labelNo"), "[48b4f2]" + GetChapterHard(lsResult.m_difficult));
					} else {
						SetGray (lsChildTrans, true);
						SetClickable (lsChildTrans, false);
						SetLabel(GetTrans(lsChildTrans, "labelNo"), "[d1ddec]" + TextData.GetText(400004));
					}
					lsCurrentIndex ++;
				}
			}
		} else {
			SetActive (GetTrans ("fubenRoot"), false);
			SetActive (GetTrans ("OtherRoot"), true);
			SetLabel (GetTrans ("OtherRoot"), blueColor + m_currentCard.m_starUpItem.information);
		}
	}

	/// <summary>
	/// Opens the pack information window for the star-up item.
	/// </summary>
	private void HandleClickGetCost() {
		PackInfoWindow.InitWithId (m_currentCard.m_starUpItem.ID);
		TortaDorWindowMgr.Instance.SetWindowStatus (TortaDorWindowEnum.pack_information_ui_window, true);
	}

	/// <summary>
	/// Sets HandleErrorWindow's static text and OK callback, then opens it; CallCard runs only
	/// after OK.
	/// </summary>
	private void HandleCallCardConfirm() {
		HandleErrorWindow.m_contentStr = TextData.GetText(3184, m_currentCard.m_starUpCoinNum.ToString(), m_currentCard.m_name);
		HandleErrorWindow.m_okCallBack = delegate(object p1, object p2) {
			CallCard();
		};
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
	}
		
	/// <summary>
	/// Checks coins locally first and opens the resource guide instead of sending when coins are
	/// short. On success the summoned card becomes the selection and the card-get window opens.
	/// m_state becomes 0 before the rebuild, so InitRight switches to the equipment panel.
	/// </summary>
	private void CallCard() {
		int lsMCount = PackSys.CreateInstance ().GetItemByID ((int)ConstantsData.GetValue (EnumConstants.EC_CoinID)).num;
		if (m_currentCard.m_starUpCoinNum > lsMCount) {
            ShowResGuideWindow(100000);
			return;
		}
		CSPackageBody lsBody = new CSPackageBody ();
		lsBody.cardSummon = new CSCardSummonReq ();
		lsBody.cardSummon.id = m_currentCard.m_id;
		WindowRoot.SendNetRequest (CS_CMD.CS_LOGIC_CMD_CARD_SUMMON, lsBody,
			delegate(SCPackage msg) {
				m_currentCard = CCardSys.Instance.SummonCard(msg.body);
				PlayUISound(EnumUISounds.ES_Summon);
				UITempDataPool.InsetData(EnumUITempData.ETD_GetCardID, m_currentCard.m_id);
				UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, m_currentCard);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardGet_ui_window, true);
				m_state = 0;
				InitWindowDetail(false);
				GameRoot.GetGameSystem<EventSys> ().AddEvent (EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.CardSys);
			},
			delegate {
				CCardSys.Instance.HandleNetErr();
			},
			true, false, true);
	}

	/// <summary>
	/// Wraps at the end, so index 4 of 5 becomes 5 % 5 = 0; InitRight shows the arrows only when
	/// more than one card is enabled.
	/// </summary>
	private void HandleNextCard() {
		m_cardIndex ++;
		m_cardIndex %= CCardSys.Instance.GetEnableCardList (0, false).Count;
		UITempDataPool.InsetData (EnumUITempData.ETD_CardSelect, CCardSys.Instance.GetEnableCardList (0, false) [m_cardIndex]);
		InitWindowDetail(false);
	}

	/// <summary>
	/// Adds the count before the modulo so stepping back from 0 wraps: index 0 of 5 becomes (-1 +
	/// 5) % 5 = 4.
	/// </summary>
	private void HandlePreCard() {
		m_cardIndex --;
		m_cardIndex = (m_cardIndex + CCardSys.Instance.GetEnableCardList (0, false).Count) % CCardSys.Instance.GetEnableCardList (0, false).Count;
		UITempDataPool.InsetData (EnumUITempData.ETD_CardSelect, CCardSys.Instance.GetEnableCardList (0, false) [m_cardIndex]);
		InitWindowDetail(false);
	}
	
	/// <summary>
	/// Sorts 1 to 3 have their own text; any other value, 0 included, uses the default text.
	/// </summary>
	private string GetSortString(int sort)
	{
		string str = "";
		switch (sort)
		{
			case 1:
				str = TextData.GetText(181032);
				break;
			case 2:
				str = TextData.GetText(181033);
				break;
			case 3:
				str = TextData.GetText(181034);
				break;
			default:
				str = TextData.GetText(181031); 
				break;
		}
		return str;
	}
	
	/// <summary>
	/// Below 15 stars, shows the star-up section and hides the wake-up controls. From 15 up it
	/// shows them: with a wake sort below 3 it looks up the next wake step and shows either the
	/// input text (account level high enough) or the required level and name. A sort of 3 or more
	/// shows the final text and grays the button. The section is looked up under enableRoot in
	/// either state, and InitStarUp runs at the end in every case.
	/// </summary>
	private void UpdateWakeUpWindow()
	{
		Transform lsRoot = GetTrans("enableRoot");
		SetActive(GetTrans(GetTrans("btn_wakeup"), "fx_juexing_01"), false);
		if (m_currentCard.m_starLevel < 15)
		{
			SetActive(GetTrans(lsRoot, "sx"), true);
       		SetActive(GetTrans(lsRoot, "wake_root"), false);
			SetActive(GetTrans("btn_tujian"), false);
			SetActive(GetTrans("btn_mjt"), false);
		}
		else
		{
			SetActive(GetTrans(lsRoot, "sx"), false);
       		SetActive(GetTrans(lsRoot, "wake_root"), true);
			SetActive(GetTrans("btn_tujian"), true);
			SetActive(GetTrans("btn_mjt"), true);
			if (m_currentCard.m_wakeUpSort < 3)
			{
				ResCardWakeUp lsCardWakeUpResult = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, m_currentCard.m_wakeUpSort + 1);
				if (CAccMgr.Instance.Level >= lsCardWakeUpResult.level)
				{
					SetLabel(GetTrans(GetTrans(lsRoot, "wake_root"), "txt_content"),
						TextData.GetText(181001, GetSortString(m_currentCard.m_wakeUpSort), m_currentCard.m_wakeUpInputTime.ToString()));
				}
				else
				{
					SetLabel(GetTrans(GetTrans(lsRoot, "wake_root"), "txt_content"), 
						TextData.GetText(181002, lsCardWakeUpResult.level.ToString(), lsCardWakeUpResult.name ));
				}
				SetGray(GetTrans("btn_wakeup"),false,true);
			}
			else
			{
				SetLabel(GetTrans(GetTrans(lsRoot, "wake_root"), "txt_content"), 
					TextData.GetText(181020));
				SetGray(GetTrans("btn_wakeup"), true,true);
			}
			SetActive(GetTrans(GetTrans("btn_wakeup"), "fx_juexing_01"), CCardSys.Instance.CheckCardCanInputOrWake(m_currentCard.m_id));
		}
		InitStarUp(m_currentCard);
	}

	private void HandleCardFamousCardRoomReq()
	{
		// The callback opens the card room window once the request reports back.
		CCardSys.Instance.SendNetReq_FamousCardRoom(m_currentCard.m_id, CallBack_NetFamousCardRoomReq);
	}

	private void CallBack_NetFamousCardRoomReq()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardmjt_ui_window, RessType.RT_Window, true, 0, "");
	}
}
