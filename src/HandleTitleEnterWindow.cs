/*
 * Shows a character panel: the player's model, name line and title score on the left, and on the
 * right the equipped title with a two-column list of summed title and buff attributes.
 * CreateWindow must run before opening, because it caches the row templates and the score label
 * that the later steps read. Opening runs InitWindowDetail, which gates the step tabs by account
 * level, then builds the left side and then the right side. Title_Change events rebuild the right
 * side, while UI_Msg_TitleActive refreshes the score and red points. Clicks open the title windows
 * or switch the player item window.
 */
using System.Collections.Generic;
using UnityEngine;

public class HandleTitleEnterWindow : TopBarRoot
{
	/// <summary>
	/// Equipped-title display root; InitRightWindow redraws it through SetTitle with a width of
	/// 153.
	/// </summary>
	private Transform m_showTitleRootTrans;

	private Transform m_scoreTrans;

	/// <summary>
	/// Created lazily on the first InitMainAtrrScrollView and reused on later rebuilds; ClearMemory
	/// releases it.
	/// </summary>
	private TortaDorScollView m_totalAttrScrollView;

	/// <summary>
	/// Index 0 in the scroll construct list: the single buff row template, found under the hidden
	/// item_root.
	/// </summary>
	private Transform m_attrPrefabTrans;

	/// <summary>
	/// Index 1 in the scroll construct list: the template for two-column stat rows.
	/// </summary>
	private Transform m_attr1PrefabTrans;

	private Transform m_titleRootTrans;

	private GameObject lianHuaTaiGO;

	/// <summary>
	/// Keeps the 20-unit left shift of the name label to at most once per window instance, since
	/// SetNameAndVipInfo runs on every ShowPeople.
	/// </summary>
	private bool m_nameCorrect;

	public override void InitWindow(bool open = true, int state = 0)
	{
		this.InitCamera(open, true, true, false, -1);
		base.InitWindow(open, state);
		// Content is filled only when opening, so closing skips the level checks and the model
		// rebuild.
		if (open)
		{
			this.InitWindowDetail();
		}
	}

	protected override void ClearMemory()
	{
		base.ClearMemory();
		// The scroll view exists only after the right side has been built once, hence the null
		// check.
		if (this.m_totalAttrScrollView != null)
		{
			this.m_totalAttrScrollView.ClearAndDestoryFromMemory();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		// item_root is hidden because its children serve only as templates for the scroll view's
		// rows.
		Transform trans = base.GetTrans("item_root");
		base.SetActive(trans, false);
		this.m_attrPrefabTrans = base.GetTrans(trans, "attrContentItem");
		this.m_attr1PrefabTrans = base.GetTrans(trans, "attrContentItem1");
		this.m_scoreTrans = base.GetTrans(base.GetTrans("zdl_root"), "value");
		this.m_showTitleRootTrans = base.GetTrans("title_root");
		base.SetLabel(base.GetTrans(base.GetTrans("step5"), "Label"), TextData.GetText(188001, new string[0]), false);
		base.SetLabel(base.GetTrans(base.GetTrans("btn_enter"), "label"), TextData.GetText(188002, new string[0]), false);
		// Both handlers are registered once per CreateWindow, and their lambdas capture this
		// window.
		EventSys.Instance.AddHander(EEventType.Title_Change, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
		{
			this.InitRightWindow();
		}));
		EventSys.Instance.AddHander(EEventType.UI_Msg_TitleActive, new EventSysCallBack((EEventType eventId, object p1, object p2) =>
		{
			this.SetPlayerWindowTabRedPoint();
			this.ShowPower();
			this.InitBtnRedPoint();
		}));
	}

	private void InitWindowDetail()
	{
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
		{
			base.SetActive(base.GetTrans("step4"), false);
		}
		else
		{
			base.SetActive(base.GetTrans("step4"), true);
		}
		this.InitTopBar();
		this.CheckOpenFunction();
		this.InitLeftWindow();
		this.InitRightWindow();
		this.SetPlayerWindowTabRedPoint();
		base.GetTrans("topBarRoot").GetComponent<UIPanel>().depth = 0;
	}

	private void CheckOpenFunction()
	{
		// Each gated tab stays hidden while the account level is below that function's unlock
		// level; step1 is never gated.
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Clothes))
		{
			base.SetActive(base.GetTrans("step2"), false);
		}
		else
		{
			base.SetActive(base.GetTrans("step2"), true);
		}
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
		{
			base.SetActive(base.GetTrans("step3"), false);
		}
		else
		{
			base.SetActive(base.GetTrans("step3"), true);
		}
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
		{
			base.SetActive(base.GetTrans("step4"), false);
		}
		else
		{
			base.SetActive(base.GetTrans("step4"), true);
		}
	}

	private void InitLeftWindow()
	{
		this.ShowPeople(GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName());
		this.ShowPower();
	}

	private void ShowPeople(string prefabName)
	{
		this.SetNameAndVipInfo();
		base.ShowPeopleAndWing(prefabName);
		Transform trans = base.GetTrans(base.GetTrans("PlayerControl"), prefabName);
		// The previous lotus-stand object is passed in and the returned one is kept, so repeated
		// calls can reuse it.
		this.lianHuaTaiGO = base.ShowLianHuaTai(trans, this.lianHuaTaiGO, 1.3f);
		CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(base.GetTrans("PlayerControl"), 1f);
		TortaDorUITools.ShowUIModelStand(trans);
		// The lowest star level across all equipment drives both the suit effect and the two
		// weapon-node effects.
		int allEquipMinStarLevel = TortaDorUITools.GetAllEquipMinStarLevel();
		TortaDorUITools.AddSuitFxToPlayerModel(base.GetTrans("playerroot"), trans, allEquipMinStarLevel, false, false);
		TortaDorUITools.ShowWeaponEffectActive(base.GetTrans(trans, "weaponNodeLeft"), allEquipMinStarLevel);
		TortaDorUITools.ShowWeaponEffectActive(base.GetTrans(trans, "weaponNodeRight"), allEquipMinStarLevel);
	}

	private void SetNameAndVipInfo()
	{
		Transform trans = base.GetTrans("name_root");
		Transform nameTrans = base.GetTrans(trans, "name");
		Transform vipTrans = base.GetTrans(base.GetTrans(trans, "vip"), "VIPRoot");
		base.SetLabel(base.GetTrans(trans, "name"), string.Concat(new object[]
		{
			CAccMgr.Instance.Name,
			" Lv.",
			CAccMgr.Instance.Level,
			base.GetFormatGuildNameStr()
		}), false);
		base.SetVipTrans(vipTrans, VipSys.Instance.GetVipLv(), true);
		base.SetSpriteFromSelfAtlas(base.GetTrans(trans, "country_ico"), base.GetCountryIcon(CAccMgr.Instance.CountryType).ToString());
		// The shift applies only when the VIP root is inactive, moving the name 20 units left into
		// the space it would use.
		if (!this.m_nameCorrect && null != trans && null != vipTrans && null != vipTrans.gameObject && !vipTrans.gameObject.activeSelf)
		{
			nameTrans.localPosition = new Vector3(nameTrans.localPosition.x - 20f, nameTrans.localPosition.y, nameTrans.localPosition.z);
			this.m_nameCorrect = true;
		}
	}

	private void ShowPower()
	{
		// The displayed power is the m_score field of the combined title attributes.
		int m_score = GameRoot.GetGameSystem<CPlayerTitleSys>().GetAllTitleAttr().m_score;
		base.SetLabel(this.m_scoreTrans, m_score);
	}

	private void SetNamePos()
	{
		Transform trans = base.GetTrans("name_root");
		Transform rowTrans = base.GetTrans(trans, "r1");
		Transform anchorTrans = base.GetTrans(trans, "anchor");
		Transform nameTrans = base.GetTrans(rowTrans, "name");
		Transform bgTrans = base.GetTrans(rowTrans, "bg");
		UIWidget bgWidget = bgTrans.GetComponent<UIWidget>();
		UIWidget nameWidget = nameTrans.GetComponent<UIWidget>();
		// Example with integer widths, bg 40 and name 100: total is 140, bg x becomes anchor − 90,
		// and name x becomes anchor − 50, directly after bg.
		int totalWidth = bgWidget.width + nameWidget.width;
		bgTrans.localPosition = new Vector3(anchorTrans.localPosition.x - (totalWidth / 2 + bgWidget.width / 2), bgTrans.localPosition.y, bgTrans.localPosition.z);
		nameTrans.localPosition = new Vector3(bgTrans.localPosition.x + bgWidget.width, nameTrans.localPosition.y, nameTrans.localPosition.z);
	}

	private void InitRightWindow()
	{
		// With no equipped title, SetTitle gets null plus the system's m_isOutTime flag instead of
		// resource data.
		CPlayerTitleSys.CTitleData curEquipTitle = CPlayerTitleSys.Instance.GetCurEquipTitle();
		if (curEquipTitle != null)
		{
			CPlayerTitleSys.SetTitle(this.m_showTitleRootTrans, curEquipTitle.m_resData, 153f, false, true);
		}
		else
		{
			CPlayerTitleSys.SetTitle(this.m_showTitleRootTrans, null, 153f, CPlayerTitleSys.Instance.m_isOutTime, true);
		}
		this.InitBtnRedPoint();
		this.InitMainAtrrScrollView();
	}

	private void InitMainAtrrScrollView()
	{
		List<CScrollConstruct> list = new List<CScrollConstruct>();
		// Both templates are 311 wide; the buff row template has height 0 and the stat row
		// template has height 32.
		CScrollConstruct buffRowTemplate = new CScrollConstruct(this.m_attrPrefabTrans.gameObject, new Vector2(311f, 0f), 1, null);
		CScrollConstruct attrRowTemplate = new CScrollConstruct(this.m_attr1PrefabTrans.gameObject, new Vector2(311f, 32f), 1, null);
		list.Add(buffRowTemplate);
		list.Add(attrRowTemplate);
		if (this.m_totalAttrScrollView == null)
		{
			Transform scroll_trans = base.GetTrans("scroll_view_root");
			this.m_totalAttrScrollView = new TortaDorScollView(scroll_trans, list, ScrollViewDirection.SVD_Vertical, null, false);
			// m_hasShowd is reset only when the view is first created, not on later rebuilds.
			this.m_totalAttrScrollView.m_hasShowd = false;
		}
		this.m_totalAttrScrollView.m_noClickWhileDrag = false;
		List<CScrollGet> cSList = this.GetCSList();
		// New row data is handed over first, and only then is the view reset to redraw it.
		this.m_totalAttrScrollView.GetScrollView(cSList, false);
		this.m_totalAttrScrollView.ResetScrollView(true);
	}

	private List<CScrollGet> GetCSList()
	{
		List<CScrollGet> list = new List<CScrollGet>();
		AttrData allTitleAttr = CPlayerTitleSys.Instance.GetAllTitleAttr();
		CBuffAttrCalculate.CBuffAttrTable buffAttrTable = CBuffAttrCalculate.GetBuffAttrTable(CPlayerTitleSys.Instance.GetCurEquipTitleBufList());
		// Buff values are truncated to int and folded into the title stats, e.g. attack 120 plus a
		// 15.7 buff gives 135.
		allTitleAttr.m_maxHP += (int)buffAttrTable.m_maxHP;
		allTitleAttr.m_attack += (int)buffAttrTable.m_attack;
		allTitleAttr.m_defense += (int)buffAttrTable.m_defense;
		allTitleAttr.m_magicDefense += (int)buffAttrTable.m_magicDefense;
		allTitleAttr.m_dodge += (int)buffAttrTable.m_dodge;
		allTitleAttr.m_crit += (int)buffAttrTable.m_crit;
		allTitleAttr.m_hit += (int)buffAttrTable.m_hit;
		// These seven buff fields are zeroed so the buff row's string, built later from the same
		// table, does not repeat stats that are already in the list.
		buffAttrTable.m_maxHP = 0.0;
		buffAttrTable.m_attack = 0f;
		buffAttrTable.m_defense = 0f;
		buffAttrTable.m_magicDefense = 0f;
		buffAttrTable.m_dodge = 0f;
		buffAttrTable.m_crit = 0f;
		buffAttrTable.m_hit = 0f;
		List<string> attrLines = new List<string>();
		// Only positive stats get a line, in the order HP, attack, defense, magic defense, dodge,
		// crit, hit; the bracketed hex prefix is an NGUI colour code on the number.
		if (allTitleAttr.m_maxHP > 0)
		{
			attrLines.Add(TextData.GetText(188014, new string[]
			{
				"[05d300]" + allTitleAttr.m_maxHP
			}));
		}
		if (allTitleAttr.m_attack > 0)
		{
			attrLines.Add(TextData.GetText(188012, new string[]
			{
				"[05d300]" + allTitleAttr.m_attack
			}));
		}
		if (allTitleAttr.m_defense > 0)
		{
			attrLines.Add(TextData.GetText(188015, new string[]
			{
				"[05d300]" + allTitleAttr.m_defense
			}));
		}
		if (allTitleAttr.m_magicDefense > 0)
		{
			attrLines.Add(TextData.GetText(188016, new string[]
			{
				"[05d300]" + allTitleAttr.m_magicDefense
			}));
		}
		if (allTitleAttr.m_dodge > 0)
		{
			attrLines.Add(TextData.GetText(188017, new string[]
			{
				"[05d300]" + allTitleAttr.m_dodge
			}));
		}
		if (allTitleAttr.m_crit > 0)
		{
			attrLines.Add(TextData.GetText(188013, new string[]
			{
				"[05d300]" + allTitleAttr.m_crit
			}));
		}
		if (allTitleAttr.m_hit > 0)
		{
			attrLines.Add(TextData.GetText(188018, new string[]
			{
				"[05d300]" + allTitleAttr.m_hit
			}));
		}
		// This is ceiling division: 5 lines gives 5/2 = 2, then 5 > 4 bumps it to 3 rows, with the
		// last row's right cell left empty; 0 lines gives 0 rows.
		int rowCount = attrLines.Count / 2;
		if (attrLines.Count > rowCount * 2)
		{
			rowCount++;
		}
		// Template 1 with rowCount rows; each row index i shows entries 2i and 2i+1.
		CScrollGet statRows = new CScrollGet(1, rowCount, delegate(Transform trans, int transIndex)
		{
			string left = string.Empty;
			string right = string.Empty;
			if (attrLines.Count > 2 * transIndex)
			{
				left = attrLines[2 * transIndex];
			}
			if (attrLines.Count > 2 * transIndex + 1)
			{
				right = attrLines[2 * transIndex + 1];
			}
			this.BaseAttrItemShow(trans, left, right);
		});
		list.Add(statRows);
		// The buff row is always one row from template 0, even when every stat line is empty.
		CScrollGet buffRow = new CScrollGet(0, 1, delegate(Transform trans, int transIndex)
		{
			// The captured buffAttrTable is formatted only when the row is filled, so it already
			// reflects the zeroed fields.
			this.BuffAttrItemShow(trans, TortaDorUITools.GetBuffAttributeShowStr(buffAttrTable, true));
		});
		list.Add(buffRow);
		return list;
	}

	private void BaseAttrItemShow(Transform trans, string left, string right)
	{
		base.SetLabel(base.GetTrans(trans, "attr_left"), left, false);
		base.SetLabel(base.GetTrans(trans, "attr_right"), right, false);
	}

	private void BuffAttrItemShow(Transform trans, string bufAttr)
	{
		// The buff text goes on the row's own root label, not on a child.
		base.SetLabel(trans, bufAttr, false);
	}

	private void InitBtnRedPoint()
	{
		// The enter button's red point mirrors whether any title needs attention.
		base.SetActive(base.GetTrans(base.GetTrans("btn_enter"), "redPoint"), CPlayerTitleSys.Instance.CheckAllTitleRedPoint());
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks rejected by CheckBtnCanClick never reach the base handler.
		if (!this.CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		switch (gb.name)
		{
		case "btn_attr":
			this.OnDetailClicked();
			break;
		case "btn_enter":
		// The button and the title display both open the title main window.
		case "title_root":
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.title_main_ui_window, true, 0, "");
			break;
		// Step tabs map to item window types in the order Equip, Avatar, Wing, Ornament.
		case "step1":
			this.SwitchPlayerItemWindow(PlayerWindowSwitchType.Equip);
			break;
		case "step2":
			this.SwitchPlayerItemWindow(PlayerWindowSwitchType.Avatar);
			break;
		case "step3":
			this.SwitchPlayerItemWindow(PlayerWindowSwitchType.Wing);
			break;
		case "step4":
			this.SwitchPlayerItemWindow(PlayerWindowSwitchType.Ornament);
			break;
		}
	}

	private void OnDetailClicked()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.title_tips_ui_window, true, 0, "");
	}
}
