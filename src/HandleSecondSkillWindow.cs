/*
 * Drives a skill upgrade window: it shows eight skill cards for the current weapon skill tree,
 * lets the player page between unlocked weapons, select a card, and level up or rank up the
 * selected skill through server requests. Opening starts InitWindowDetial, which builds the three
 * scroll views once, maps card transforms to skills and calls SwitchWeaponAndRefreshUIWindow(0);
 * that sets the tree and then RefreshData, which runs RefreshLeft for the cards and RefreshRight
 * for the detail panel. Clicking a card runs SetCurrentSkill, which changes m_currentSkill and
 * redraws only the right side. Server responses set the m_skillJustLvluped and m_skillJustAdvUped
 * flags, which are consumed once by the next RefreshLeft and SetDescLabel. Closing resets the
 * countdown flag and effect layer in CleanWindowDetial.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Window state lives in instance fields shared by every refresh method, so m_currentSkillTree and
/// m_currentSkill must be set before any Refresh call reads them.
/// </summary>
public class HandleSecondSkillWindow : TopBarRoot
{

	#region 一些窗口静态数据

	/// <summary>
	/// Card frame sprites indexed by a skill's m_adv for cards whose index is below QTE_INDEX;
	/// index 0 is also used for locked cards and the QTE or dodge cards. The seven entries match
	/// totalLevel, and the last two are the same, so ranks 5 and 6 share one frame.
	/// </summary>
	public static string[] m_qualityFrame = new string[]
	{
		"frame_skill_level1",
		"frame_skill_level2",
		"frame_skill_level3",
		"frame_skill_level4",
		"frame_skill_level5",
		"frame_skill_level6",
		"frame_skill_level6",
	};
	//等级总表
	private const int totalLevel = 7;

	//主要信息
	private int m_currentSelectIndex = 2;
	private PSkillSys.PSkillTree m_currentSkillTree = null;        //当前武器技能树
	private PSkillSys.PPSkill m_currentSkill = null;               //当前技能

	//是否显示CD
	private bool m_showCDFlag = false;

	/// <summary>
	/// Render layer for the level-up effect camera; -1 means none is held yet, so InitFxCamera
	/// requests a layer only once per open, and CleanWindowDetial sets it back to -1 on close.
	/// </summary>
	private int m_fxLarer = -1;
	//判断是否有技能升级过
	private bool m_hasAnyOfSkillLvluped = false;
	/// <summary>
	/// Set by both the level-up and rank-up responses and read once by the next RefreshLeft, which
	/// replays the effect and clears it.
	/// </summary>
	private bool m_skillJustLvluped = false;
	/// <summary>
	/// Set by the rank-up response and cleared by the first SetDescLabel row whose index equals the
	/// new m_adv, so only that row gets the half-transparent highlight.
	/// </summary>
	private bool m_skillJustAdvUped = false;

	//描述信息
	private string[] m_descContentIco =
	{
		"ico_skill1",
		"ico_skill2",
		"ico_skill3",
		"ico_skill4",
		"ico_skill5",
		"ico_skill6",
		"ico_skill6",
	};

	//文本颜色
	private string m_descTitleColor = "[ffd528]";
	/// <summary>
	/// Colour tag that starts every description row's text in SetDescLabel.
	/// </summary>
	private string m_descNameColor = "[d1ddec]";
	private string m_descContentColor = "[48b4f2]";



	//ScrollView相关
	private TortaDorScollView m_descScrollView = null;
	/// <summary>
	/// Second description list, used only when the QTE skill is selected; RefreshDesc turns on the
	/// camera of the view in use and turns off the other one.
	/// </summary>
	private TortaDorScollView m_descScrollView1 = null;

	/// <summary>
	/// Item size for the title prefab; the 10 and the 20 below are passed to CScrollConstruct with
	/// their prefabs.
	/// </summary>
	private Vector2 m_descScrollViewScale = new Vector2(0, 10);
	private Vector2 m_descScrollViewScale1 = new Vector2(0, 20);
	private GameObject m_descScrollViewItem = null;
	private GameObject m_descScrollViewItem1 = null;

	/// <summary>
	/// Built in CreateWindow with the title construct first and the content construct second; the
	/// content construct carries SetDescLabel as its per-row callback, and both description views
	/// share this list.
	/// </summary>
	private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
	/// <summary>
	/// Holds the item transforms last returned by GetScrollView in RefreshDesc.
	/// </summary>
	private Dictionary<int, List<Transform>> m_descList = new Dictionary<int, List<Transform>>();


	/// <summary>
	/// Reset to false on every open and flipped by the checkbox; when true, a rank-up with too
	/// little material may be paid for in diamonds.
	/// </summary>
	private bool m_useDiamond = false;

	private TortaDorScollView m_skillScrollView = null;
	private GameObject m_skillCardPrefab = null;
	/// <summary>
	/// Maps each of the eight card transforms to the skill object it displays; it is rebuilt in
	/// InitWindowDetial and RefreshLeft, and SetCurrentSkill uses it to resolve which skill a
	/// clicked card stands for.
	/// </summary>
	public Dictionary<Transform, PSkillSys.PPSkill> m_transSkillDic = new Dictionary<Transform, PSkillSys.PPSkill>();

	//第一层
	
	private Vector2 m_skillScale = new Vector2(0, 100);
	/// <summary>
	/// The eight card items; they are created on the first open and only reset on later opens.
	/// </summary>
	private List<Transform> m_skillCardTransList = new List<Transform>();
	/// <summary>
	/// Child names under right_root: index 0 is the normal-skill panel, 1 the QTE panel, 2 the
	/// panel for the skill at index 7. Tabs 0 and 1 also provide the scroll bars of the two
	/// description views.
	/// </summary>
	private string[] tab_name =
	{
		"normal",
		"qte",
		"sb",
	};
	/// <summary>
	/// Position within m_weaponActive_indexList, not within PSkillSys's weapon list; switching
	/// keeps it between m_minSkillIndex and m_maxSkillIndex.
	/// </summary>
	private int m_currentSkillIndex;
	private int m_minSkillIndex;
	private int m_maxSkillIndex;
	/// <summary>
	/// Handle of the coroutine that hides the level-up effect; it is null when no hide is pending.
	/// </summary>
	private Coroutine _fxCoroutine;
	/// <summary>
	/// Money cost last drawn by SetSkillAdvupInfo or SetSkillLvupInfo; SetCostTextColor recolours
	/// it each second against the player's current money.
	/// </summary>
	private int m_costMoney;

	/// <summary>
	/// Starts at the remaining point count when the window object is created; OnSkillPointChange
	/// refreshes only when a new count differs from it.
	/// </summary>
	private int lastNum = PSkillSys.Instance.m_remainSkillPoint;
	/// <summary>
	/// Indices into PSkillSys.Instance.m_weaponList of the weapons that are both unlocked and at or
	/// below the player's level in m_displayLevel.
	/// </summary>
	private List<int> m_weaponActive_indexList = new List<int>();

	#endregion

	/// <summary>
	/// 窗口初始化
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		// The camera is set up before the base class handles the open or close.
		InitCamera(open, true, true, false, -1);
		base.InitWindow(open, state);
		if (open)
		{
			// The detailed setup runs as a coroutine so it can wait until the end of the frame
			// before touching the UI.
			StartCoroutine(InitWindowDetial());
		}
		else
		{
			// On close the main window is told to refresh, so it can reflect any levels gained
			// here.
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);
			CleanWindowDetial();
		}
	}

	/// <summary>
	/// Tears down the three scroll views, which exist only if the window was opened at least once,
	/// and releases the three prefab instances that CreateWindow loaded under the same names.
	/// </summary>
	protected override void ClearMemory()
	{
		base.ClearMemory();
		if (this.m_descScrollView != null)
		{
			this.m_descScrollView.ClearAndDestoryFromMemory();
		}
		if (this.m_skillScrollView != null)
		{
			this.m_skillScrollView.ClearAndDestoryFromMemory();
		}
		if (this.m_descScrollView1 != null)
		{
			this.m_descScrollView1.ClearAndDestoryFromMemory();
		}
		this.m_skillCardPrefab = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "skill_card", null);

		this.m_descScrollViewItem = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "skill_describ_title", null);

		this.m_descScrollViewItem1 = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "skill_describ_content", null);
	}

	/// <summary>
	/// 创建窗口
	/// </summary>
	protected override void CreateWindow()
	{
		// Both refresh events call RefreshLeft(true); the true keeps a running effect-hide
		// coroutine alive, and RefreshLeft does nothing while the window is closed.
		base.CreateWindow();
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshSecondSkillWindow, (eventId, p1, p2) => { RefreshLeft(true); });
		// The event's first parameter is cast to int as the new skill point count.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_OnSkillPointChange, (eventId, p1, p2) => { OnSkillPointChange((int)p1); });
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshMainWindow, (eventId, p1, p2) => { RefreshLeft(true); });

		this.m_skillCardPrefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "skill_card", RessStorgeType.RST_Never, null);
		this.m_descScrollViewItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "skill_describ_title", RessStorgeType.RST_Never, null);
		// The title construct has no callback and the content construct uses SetDescLabel; the
		// order they are added in sets their positions in m_cscList.
		CScrollConstruct cscTitle = new CScrollConstruct(this.m_descScrollViewItem, this.m_descScrollViewScale, 1, null);
		this.m_descScrollViewItem1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "skill_describ_content", RessStorgeType.RST_Never, null);
		CScrollConstruct cscContent = new CScrollConstruct(this.m_descScrollViewItem1, this.m_descScrollViewScale1, 1, SetDescLabel);
		this.m_cscList.Add(cscTitle);
		this.m_cscList.Add(cscContent);


		//摇钱树
		if (!GameRoot.GetGameSystem<CGoldTreeSys>().getRequestedFlag())
		{
			GameRoot.GetGameSystem<CGoldTreeSys>().m_curVipLevel = GameRoot.GetGameSystem<VipSys>().GetVipLv();
			WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_SHAKEMONEY_UIINFO, null,
				delegate(tortador.SCPackage msg)
				{
					GameRoot.GetGameSystem<CGoldTreeSys>().setRequestedFlag(true);
                    GameRoot.GetGameSystem<CGoldTreeSys>().SaveShakeTime(msg.body.UIinfoRsp.rest_shake_count);
				}
				, null, true, false, true);
		}
	}

	/// <summary>
	/// Stops the per-second point countdown and forgets the effect layer; combo data is refreshed
	/// only when some skill was levelled or ranked up while the window was open.
	/// </summary>
	private void CleanWindowDetial()
	{
		m_showCDFlag = false;
		m_fxLarer = -1;
		if (m_hasAnyOfSkillLvluped)
		{
			CComboMgr.RefreshData(null);
		}
	}

	IEnumerator InitWindowDetial()
	{
		// Waiting one frame lets the window finish opening before its children are looked up and
		// filled.
		yield return new WaitForEndOfFrame();
		m_useDiamond = false;
		InitTopBar();
		SetActive(GetTrans("helpBtn"), false);
		// Self attributes are added except in the real-time PVP state.
		if (!RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			CAttributeDataMgr.AddSelfAttribute(true, false, false);
		}
		// Each scroll view is built only on the first open and reused afterwards; the description
		// views take their scroll bar from the normal and QTE tab roots.
		if (this.m_descScrollView == null)
		{
			this.m_descScrollView = new TortaDorScollView(GetTrans("desc_scrollRoot"),
				this.m_cscList, ScrollViewDirection.SVD_Vertical,
				GetTrans(GetTrans(tab_name[0]), "scroll_bar"), true);
			this.m_descScrollView.m_hasShowd = false;
			this.m_descScrollView.SetItemRefenceTrans("content");
		}
		
		if (this.m_skillScrollView == null)
		{
			// SetCurrentSkill is the click callback of the skill card list, which is how card
			// selection reaches the right-hand panel.
			this.m_skillScrollView = new TortaDorScollView(GetTrans("skillScrollRoot"), this.m_skillCardPrefab, this.m_skillScale, ScrollViewDirection.SVD_Vertical, 1, SetCurrentSkill, 1);
			this.m_skillScrollView.m_hasShowd = false;
		}
		if (this.m_descScrollView1 == null)
		{
			this.m_descScrollView1 = new TortaDorScollView(GetTrans("desc_scrollRoot1"),
				this.m_cscList, ScrollViewDirection.SVD_Vertical,
				GetTrans(GetTrans(tab_name[1]), "scroll_bar"), true);
			this.m_descScrollView1.m_hasShowd = false;
			this.m_descScrollView1.SetItemRefenceTrans("content");
		}

		this.m_currentSkillTree = PSkillSys.Instance.m_currentTree;
		// Slot 2 of the tree is the skill selected by default on each open.
		this.m_currentSkill = this.m_currentSkillTree.m_skillList[2];
		this.m_hasAnyOfSkillLvluped = false;
		this.m_showCDFlag = true;
		// The first open creates the eight card items; later opens only reset the existing ones.
		if (this.m_skillCardTransList == null || this.m_skillCardTransList.Count <= 0)
		{
			this.m_skillCardTransList = this.m_skillScrollView.GetScrollView(8, true);
		}
		else
		{
			this.m_skillScrollView.ResetScrollView(true);
		}
		m_transSkillDic.Clear();
		// Slots QTE_INDEX and DODGE_INDEX show the global QTE and dodge skills, and every other
		// slot from 0 to 7 shows the tree's m_skillList entry at the same index.
		for (int i = 0; i < 8; i++)
		{
			this.m_skillCardTransList[i].name = "skill_card_" + (i + 1).ToString();

			if (i == PSkillSys.QTE_INDEX)
			{
				m_transSkillDic.Add(m_skillCardTransList[i], PSkillSys.Instance.m_qteSkill);
			}
			else if (i == PSkillSys.DODGE_INDEX)
			{
				m_transSkillDic.Add(m_skillCardTransList[i], PSkillSys.Instance.m_dodgeSkill);
			}
			else
			{
				m_transSkillDic.Add(m_skillCardTransList[i], m_currentSkillTree.m_skillList[i]);
			}
			
		}
		// The checkbox icon is synced to m_useDiamond, which was just reset to false.
		Transform check_img = GetTrans(GetTrans(GetTrans("advup_root"), "diamondNeed"), "checkico");
		SetActive(check_img, m_useDiamond);

		// InitWeaponActiveIndex has to run first because it sets m_currentSkillIndex and the
		// bounds; a step of 0 then keeps the current weapon but still runs the full refresh.
		InitWeaponActiveIndex();
		SwitchWeaponAndRefreshUIWindow(0);

		// Runs after the skill scroll view exists, because the effect camera's depth is taken from
		// that view's camera.
		InitFxCamera();
	}

	/// <summary>
	/// 特效相机
	/// </summary>
	private void InitFxCamera()
	{
		// Puts the level-up effect on its own layer and renders it with a camera that draws only
		// that layer, one depth above the card list camera, so the effect appears over the cards.
		Camera fxCamera = GetTrans("fxLvUpCamera").GetComponent<Camera>();
		if (-1 == m_fxLarer)
		{
			m_fxLarer = TortaDorWindowMgr.Instance.getUnusedLayer(GameLayerEnum.GameLayer_Camera2, m_currentTrans, null);
		}
		WindowRoot.SetLayer(GetTrans("fx_fujiangjineng_tisheng").gameObject, m_fxLarer);
		// Single-bit culling mask: layer 9, for example, gives 1 << 9 = 512.
		fxCamera.cullingMask = (1 << m_fxLarer);
		Camera camera = this.m_skillScrollView.GetCamera();
		TortaDorTools.SetCameraDepth(fxCamera, camera.depth + 1);
		camera.orthographicSize = 0.76f;
	}

	#region 武器/技能树切换

	/// <summary>
	/// Example: with five weapons where only 0, 1 and 3 are unlocked and within the player's level,
	/// the list is [0, 1, 3]; if the current tree is weapon 3, m_currentSkillIndex becomes 2 and
	/// the bounds are 0..2. If the current tree is not in the list, m_currentSkillIndex keeps its
	/// previous value.
	/// </summary>
	void InitWeaponActiveIndex()
	{
		this.m_currentSkillTree = PSkillSys.Instance.m_currentTree;
		this.m_weaponActive_indexList.Clear();
		//计算开放的索引
		for (int i = 0; i < PSkillSys.Instance.m_weaponList.Count; i++)
		{
			//如果等级高于开放等级
			if (EquipSys.Instance.CheckHasUnlockWeapon(PSkillSys.Instance.m_weaponList[i].m_id)
				&& CPlayer.GetSelf().m_level >= PSkillSys.Instance.m_weaponList[i].m_displayLevel)
			{
				this.m_weaponActive_indexList.Add(i);

			}
		}
		//选择当前武器次统的索引
		for (int i = 0; i < this.m_weaponActive_indexList.Count; i++)
		{
			if (PSkillSys.Instance.m_weaponList[this.m_weaponActive_indexList[i]] == m_currentSkillTree)
			{
				this.m_currentSkillIndex = i;
			}
		}
		//可显示武器树ID范围：0到活动索引总数
		this.m_minSkillIndex = 0;
		// With no active weapons the upper bound is -1, so every later switch is rejected by the
		// range check.
		this.m_maxSkillIndex = this.m_weaponActive_indexList.Count - 1;
	}

	/// <summary>
	/// Takes dir as -1, 0 or +1; a target outside the bounds returns before any state or UI
	/// changes, so there is no refresh at all.
	/// </summary>
	void SwitchWeaponAndRefreshUIWindow(int dir)
	{
		int toIndex = this.m_currentSkillIndex + dir;
		//尾段判断
		if (toIndex < this.m_minSkillIndex || toIndex > this.m_maxSkillIndex)
		{
			return;
		}
		//切换
		this.m_currentSkillIndex = toIndex;
		var leftTrans = this.GetTrans("switch_left");
		var rightTrans = this.GetTrans("switch_right");
		// Both arrows are shown and then hidden at the ends; with only one active weapon both are
		// hidden.
		SetActive(leftTrans, true);
		SetActive(rightTrans, true);
		if (this.m_currentSkillIndex <= this.m_minSkillIndex || this.m_currentSkillIndex >= this.m_maxSkillIndex)
		{
			if (this.m_currentSkillIndex == this.m_minSkillIndex)
			{
				SetActive(leftTrans, false);
			}
			if (this.m_currentSkillIndex == this.m_maxSkillIndex)
			{
				SetActive(rightTrans, false);
			}
		}
		// Writes the chosen tree back to PSkillSys, so the new weapon becomes the system's current
		// tree as well as this window's.
		PSkillSys.Instance.m_currentTree = PSkillSys.Instance.m_weaponList[this.m_weaponActive_indexList[this.m_currentSkillIndex]];
		this.m_currentSkillTree = PSkillSys.Instance.m_currentTree;
		// Switching weapons always resets the selection to slot 2 and scrolls the card list back
		// to its start.
		this.m_currentSkill = this.m_currentSkillTree.m_skillList[2];
		this.m_currentSelectIndex = 2;
		this.m_skillScrollView.ResetScrollView(true);
		this.m_hasAnyOfSkillLvluped = false;
		this.m_showCDFlag = true;
		// Static labels are set before RefreshData fills the dynamic ones.
		this.SetText();
		this.RefreshData();
	}

	#endregion

	private void SetText()
	{
		// Both tab roots are switched on here; RefreshRight then hides every tab except the one
		// for the selected skill.
		this.SetLabel(this.GetTrans("normal_s_title"), TextData.GetText(EnumText.ET_S_NORMAL_SKILL_TITLE));
		this.SetActive(this.GetTrans("normal"), true);
		this.SetLabel(this.GetTrans("locked_dps_title"), TextData.GetText(EnumText.ET_S_LOCKED));
		this.SetLabel(this.GetTrans("next_lvl_title"), TextData.GetText(EnumText.ET_S_NEXTLVL));
		this.SetLabel(this.GetTrans("surplus_point"), TextData.GetText(EnumText.ET_S_POINT));
		this.SetLabel(this.GetTrans("cost_point_title"), TextData.GetText(EnumText.ET_S_COST_POINT));
		this.SetLabel(this.GetTrans("cost_money_title"), TextData.GetText(EnumText.ET_S_COST_MONEY));

		this.SetActive(this.GetTrans("qte"), true);
		this.SetLabel(this.GetTrans("qte_dps_title"), TextData.GetText(EnumText.ET_S_DPS));
	}

	#region 数据刷新

	void RefreshData()
	{
		// Passing false lets RefreshLeft cancel any pending effect-hide coroutine, because this is
		// a full redraw rather than an event-driven one.
		this.RefreshLeft(false);
		this.RefreshRight();
	}
	/// <summary>
    /// 刷新左边
    /// </summary>
    private void RefreshLeft(bool isrefresh)
	{
		// The event handlers registered in CreateWindow can fire while the window is closed, and
		// this check keeps them from touching the UI then.
		if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.second_skill_ui_window, ""))
		{
			return;
		}
		//设置buff
		this.SetSkillBuff(this.m_currentSkillTree);
		// QTE and dodge cards pass -1 as the index and are compared with the global skill objects;
		// the other cards use the tree's own skill at that slot.
		for (int i = 0; i < 8; i++)
		{
			if (i == PSkillSys.QTE_INDEX)
			{
				this.SetDataToSkillCard(this.m_skillCardTransList[i],
				PSkillSys.Instance.m_qteSkill.data,
				-1,
				PSkillSys.Instance.m_qteSkill == this.m_currentSkill);
			}
			else if (i == PSkillSys.DODGE_INDEX)
			{
				this.SetDataToSkillCard(this.m_skillCardTransList[i],
				PSkillSys.Instance.m_dodgeSkill.data,
				-1,
				PSkillSys.Instance.m_dodgeSkill == this.m_currentSkill);
			}
			else
			{
				this.SetDataToSkillCard(this.m_skillCardTransList[i],
				this.m_currentSkillTree.m_skillList[i].data,
				i,
				this.m_currentSkillTree.m_skillList[i] == this.m_currentSkill);
			}
		}

		// The card-to-skill map is rebuilt because the tree may have changed since it was last
		// filled.
		m_transSkillDic.Clear();
		for (int i = 0; i < 8; i++)
		{
			this.m_skillCardTransList[i].name = "skill_card_" + (i + 1).ToString();

			if (i == PSkillSys.QTE_INDEX)
			{
				m_transSkillDic.Add(m_skillCardTransList[i], PSkillSys.Instance.m_qteSkill);
			}
			else if (i == PSkillSys.DODGE_INDEX)
			{
				m_transSkillDic.Add(m_skillCardTransList[i], PSkillSys.Instance.m_dodgeSkill);
			}
			else
			{
				m_transSkillDic.Add(m_skillCardTransList[i], m_currentSkillTree.m_skillList[i]);
			}
		}
		// Only a full refresh stops a running hide; an event refresh lets the effect finish its
		// one second.
		if (!isrefresh && !NullUtil.IsNull(_fxCoroutine))
		{
			StopCoroutine(_fxCoroutine);
			_fxCoroutine = null;
		}
		if (this.m_skillJustLvluped)
		{
			// Turning the effect off and on again restarts it from the start, and DisableLvUpFx
			// hides it again after one second.
			var fx = GetTrans("fx_fujiangjineng_tisheng");
			SetActive(fx, false);
			SetActive(fx, true);
            _fxCoroutine = StartCoroutine(DisableLvUpFx(fx));
			m_skillJustLvluped = false;
		}
	}

	/// <summary>
	/// 刷新卡片
	/// </summary>
	private void SetDataToSkillCard(Transform root, PSkillSys.PSkill skill, int index, bool is_current = false)
	{
		// Frame index 0 is the default when no rank-based frame applies.
		string iconFrame = HandleSecondSkillWindow.m_qualityFrame[0];
		// A null skill or a level of 0 or less draws the card as locked, with the unlock level
		// read from skill_unlock_level at this card's index; a null skill also returns early
		// without setting the frame.
		if (skill == null || skill.m_level <= 0)
		{
			this.SetActive(GetTrans(root, "skill_icon"), false);
			this.SetActive(GetTrans(root, "lock_cover"), true);
			this.SetActive(GetTrans(root, "level_up_arrow"), false);
			this.SetGray(GetTrans(root, "frame_root"), true, false);
			this.SetActive(GetTrans(root, "NOGRAY_label"), true);
			this.SetLabel(GetTrans(root, "NOGRAY_label"), "Lv." + PSkillSys.Instance.skill_unlock_level[index]);
			if (skill == null)
			{
				this.SetActive(GetTrans(root, "hight_light"), false);
				root.localScale = Vector3.one;
				return;
			}
		}
		else if (skill.m_level > 0)
		{
			
			
			this.SetActive(GetTrans(root, "NOGRAY_label"), false);
			this.SetActive(GetTrans(root, "skill_icon"), true);
			this.SetActive(GetTrans(root, "lock_cover"), false);
			this.SetSprite(GetTrans(root, "skill_icon"), skill.m_icon);
			// The up arrow shows when the tree reports that the skill at this index can be
			// levelled up or ranked up.
			bool bl = this.m_currentSkillTree.IsLvlupble(index)||this.m_currentSkillTree.isSkillCanAdvUp(index);
			this.SetActive(GetTrans(root, "level_up_arrow"),bl);
			if (skill.m_index == PSkillSys.QTE_INDEX)
			{
				this.SetSprite(GetTrans(root, "skill_icon"), "ico_skill_fan5");
			}
			// Rank picks the frame only for indices below QTE_INDEX; for example m_adv 3 gives
			// "frame_skill_level4".
			if (skill.m_index < PSkillSys.QTE_INDEX)
			{
				iconFrame = HandleSecondSkillWindow.m_qualityFrame[skill.m_adv];
			}
			else
			{
				iconFrame = HandleSecondSkillWindow.m_qualityFrame[0];
			}
            this.SetGray(GetTrans(root, "frame_root"), false, false);
		}
		this.SetSprite(GetTrans(root, "frame"), iconFrame);
		this.SetActive(GetTrans(root, "hight_light"), is_current);
		// The selected card is drawn 10% larger, and the same scale and highlight are applied
		// again in SetCurrentSkill.
		root.localScale = is_current ? Vector3.one * 1.1f : Vector3.one;
	}
	/// <summary>
	/// WaitForSeconds uses scaled game time; clearing the handle afterwards tells RefreshLeft that
	/// no hide is pending.
	/// </summary>
	private IEnumerator DisableLvUpFx(Transform trans)
	{
		yield return new WaitForSeconds(1.0f);
		SetActive(trans, false);
		_fxCoroutine = null;
	}
	/// <summary>
	/// 刷新描述
	/// </summary>
	void RefreshDesc()
	{
		// Counts description entries for ranks 0 to totalLevel-1 for the selected skill, then asks
		// the description view for that many rows, each of which is filled by SetDescLabel.
		ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();

		int maxCount = 0;
		// The QTE skill's entries are looked up under tree id 0; every other skill uses the
		// current tree's id.
		int tree_id = this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX ? 0 : this.m_currentSkillTree.m_id;
		int skill_id = this.m_currentSkill.data.m_index;

		for (int i = 0; i < totalLevel; i++)
		{
			var desc_id = new zenrelin.NewPassiveSkillDescID(tree_id, skill_id, i);
			var entry = res.GetEntry<zenrelin.NewResPassiveSkillDescList>(desc_id) as zenrelin.NewPassiveSkillDesc;
			if(entry != null)
			{
				maxCount ++;
			}
			
		}

		var csc_list = new List<CScrollGet>();
		csc_list.Add(new CScrollGet(1, maxCount));
		// The QTE skill uses the second view; the other view's camera is turned off so only one
		// list is drawn.
		if(this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
		{
			this.m_descList = this.m_descScrollView1.GetScrollView(csc_list);
			this.m_descScrollView1.GetCamera().gameObject.SetActive(true);
			this.m_descScrollView.GetCamera().gameObject.SetActive(false);
		}
		else
		{
			this.m_descList = this.m_descScrollView.GetScrollView(csc_list);
			this.m_descScrollView1.GetCamera().gameObject.SetActive(false);
			this.m_descScrollView.GetCamera().gameObject.SetActive(true);
		}
		
	}

	/// <summary>
	/// 刷新右边
	/// </summary>
	void RefreshRight()
	{
		// Nothing is drawn when there is no selected skill data.
		int selectIndex = 0;
		if(this.m_currentSkill == null || this.m_currentSkill.data == null)
		{
			return;
		}
		// Picks the right-hand tab: QTE_INDEX selects tab 1, skill index 7 selects tab 2, and any
		// other index selects tab 0.
		if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
		{
			selectIndex = 1;
		}
		else if(this.m_currentSkill.data.m_index == 7)
		{
			selectIndex = 2;
		}
		else
		{
			selectIndex = 0;
		}
		Transform curChild = null;
		Transform curTrans = null;
		for(int i = 0; i < 3; i++)
		{
			curChild = GetTrans(GetTrans("right_root"), tab_name[i]);
			SetActive(curChild, i == selectIndex);
			if (i == selectIndex)
			{
				curTrans = curChild;
			}
		}
		
		
		// Tab 0 gets the full detail (rank info, point countdown, buttons, descriptions, combat
		// value); tab 1 gets QTE info and descriptions; tab 2 only toggles the title.
		switch(selectIndex)
		{
			case 0:
				this.SetSkillInfo(curTrans);
				this.RefreshSkillPoint();
				this.SetLvlupBtn();
				this.RefreshDesc();
				this.SetLabel(GetTrans("buff_value"), CombatValue.GetCurrentSPACombatByID(this.m_currentSkillTree.m_id));
				break;
			case 1:
				this.SetQTEInfo(curTrans);
				this.RefreshDesc();
				break;
			case 2:
                this.SetDODGEInfo();
                break;
		}

		Transform bgTrans = GetTrans("bg_title");
		// The title shows the QTE text, the plain name for the dodge skill, or name plus level
		// such as "name Lv.3" for the rest, written to both title labels.
		if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
		{
			SetLabel(GetTrans(bgTrans, "label_title"), TextData.GetText(EnumText.ET_S_QTE));
			SetLabel(GetTrans(bgTrans, "label_title1"), TextData.GetText(EnumText.ET_S_QTE));
		}
		else if (this.m_currentSkill.data.m_index == PSkillSys.DODGE_INDEX)
		{
			SetLabel(GetTrans(bgTrans, "label_title"), m_currentSkill.data.m_name);
			SetLabel(GetTrans(bgTrans, "label_title1"), m_currentSkill.data.m_name);
		}
		else
		{
			SetLabel(GetTrans(bgTrans, "label_title"), m_currentSkill.data.m_name + " Lv." + this.m_currentSkill.data.m_level);
			SetLabel(GetTrans(bgTrans, "label_title1"), m_currentSkill.data.m_name + " Lv." + this.m_currentSkill.data.m_level);
		}
    }
	/// <summary>
	/// 刷新升级按钮
	/// </summary>
	private void SetLvlupBtn()
	{
		// Greys both level-up buttons unless the skill is unlocked, is below QTE_INDEX and its
		// next level fits the cap for the player's level.
		Transform levelupBtnTrans = this.GetTrans("levelup_btn");
		Transform lvlup_btn_title = this.GetTrans(levelupBtnTrans, "lvlup_btn_title");

		Transform levelupBtnTrans2 = this.GetTrans("levelup2_btn");
		Transform lvlup_btn_title2 = this.GetTrans(levelupBtnTrans2, "lvlup_btn_title");

		PSkillSys.PSkill current_skill = this.m_currentSkill.data;
		//判断角色是否到达下一等级
		bool is_upperrim = true;
		if (this.m_currentSkill.data != null
			&& this.m_currentSkill.data.m_level != 0)
		{
			// Example: a skill at level 10 with a cap of 10 gives 11 > 10, so is_upperrim becomes
			// false and the buttons are greyed.
			int maxLvBylv = PSkillSys.Instance.GetMaxLevelByPlayerLevel(current_skill.m_level, current_skill.m_index);
			if (current_skill.m_level + 1 > maxLvBylv)
			{
				is_upperrim = false;
			}
		}
		if (current_skill == null || current_skill.m_index >= PSkillSys.QTE_INDEX || current_skill.m_level == 0 || !is_upperrim)
		{
			this.SetGray(levelupBtnTrans, true, true);
			this.SetGray(levelupBtnTrans2, true, true);
		}
		else
		{
			this.SetGray(levelupBtnTrans, false, true);
			this.SetGray(levelupBtnTrans2, false, true);
		}
	}

	/// <summary>
	/// 剩余技能点
	/// </summary>
	private void RefreshSkillPoint()
	{

		// Shows remaining points against the VIP level's skillpoints cap and, while below the cap,
		// a countdown to the next point; UpdatePerSecond calls it every second while m_showCDFlag
		// is set.
		Transform remin_point_root = this.GetTrans(this.GetTrans("right_root"), "btn_root");

		zenrelin.VIP m_vipEntry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResVIPList>(VipSys.Instance.GetVipLv()) as zenrelin.VIP;

		if (PSkillSys.Instance.m_remainSkillPoint < m_vipEntry.skillpoints)
		{
			// The activeSelf checks avoid calling SetActive again when the button is already in
			// the wanted state, which matters because this runs every second.
			if (!GetTrans("add_point_btn").gameObject.activeSelf)
				SetActive(GetTrans("add_point_btn"), true);
		}
		else
		{
            if (GetTrans("add_point_btn").gameObject.activeSelf)
                SetActive(GetTrans("add_point_btn"), false);
		}

		string point_str = "[26d4df]" + PSkillSys.Instance.m_remainSkillPoint.ToString() + "/" + m_vipEntry.skillpoints;

		//计算倒计时
		long time = PSkillSys.Instance.m_addPointTime - TimerSys.Instance.GetCurrentDateTime();
		// When the refill time has passed and the count is below the cap, a new point is requested
		// and the countdown shows 179 seconds, which displays as 02:59.
		if (time < 0 && PSkillSys.Instance.m_remainSkillPoint < m_vipEntry.skillpoints)
		{
			PSkillSys.Instance.SendGetSkillpointMsg();
			time = 180 - 1;
		}
		
		if (PSkillSys.Instance.m_remainSkillPoint < m_vipEntry.skillpoints)
		{
			point_str += "[f51414]";
			point_str += "(";
			// Example: 125 seconds left gives "(02:05)" in red after the count.
			point_str += string.Format("{0:D2}", (int)(time / 60)) + ":";
			point_str += string.Format("{0:D2}", (int)(time % 60));
			point_str += ")";
		}
		
		this.SetLabel(this.GetTrans(remin_point_root, "remain_point_value"), point_str);
	}

	/// <summary>
	/// 获取技能信息
	/// </summary>
	private string GetSkillInfo(bool is_next)
	{
		//显示的等级
		if (this.m_currentSkill.data == null)
		{
			return "";
		}
		// Returns an empty string for skills at QTE_INDEX or above, for a level outside 1..100, or
		// when no description entry exists for the skill's current rank.
		int level = is_next ? this.m_currentSkill.data.m_level + 1 : this.m_currentSkill.data.m_level;
		if (this.m_currentSkill.data.m_index >= PSkillSys.QTE_INDEX || level <= 0 || level > 100)
		{
			return "";
		}

		//显示内容
		string skillinfo = "";
		ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();

		int tree_id = this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX ? 0 : this.m_currentSkillTree.m_id;

		// The entry key uses the current rank m_adv, so next-level values are computed from the
		// current rank's formula.
		var skill_con_id = new zenrelin.NewPassiveSkillDescID(tree_id, this.m_currentSkill.data.m_index, this.m_currentSkill.data.m_adv);
		var entry = res.GetEntry<zenrelin.NewResPassiveSkillDescList>(skill_con_id) as zenrelin.NewPassiveSkillDesc;
		if (entry == null)
		{
			return "";
		}

		if (this.m_currentSkill.data.m_index == PSkillSys.PASSIVE_INDEX)
		{

			// Example: AddDamage 10, AddDamageInc 2, level 5 and Levellocked 3 give 10 + 2 × 2 =
			// 14, shown as "14%".
			int dmg_percent = entry.AddDamage + entry.AddDamageInc * (level - entry.Levellocked);
			skillinfo = dmg_percent.ToString() + "%";
		}
		else
		{
			// The physical attack times BaseDamage, scaled by ConstantNumValue.Float0_01 and
			// rounded, plus the same level-based bonus as the passive formula.
			int dmg_percent = Mathf.RoundToInt(CPlayer.GetSelf().m_physicalAttack * (entry.BaseDamage * ConstantNumValue.Float0_01.m_value)) + entry.AddDamage + entry.AddDamageInc * (level - entry.Levellocked);
			skillinfo = dmg_percent.ToString();
		}

		return skillinfo;
	}

	/// <summary>
	/// Returns true when the next-level area is replaced by a notice, either that the skill is at
	/// skill_max_level or that a higher player level is needed.
	/// </summary>
	private bool SetUnlockLevel()
	{
		if (this.m_currentSkill.data != null
			&& this.m_currentSkill.data.m_index < PSkillSys.QTE_INDEX)
		{
			//下一级
			int next_level = this.m_currentSkill.data.m_level + 1;
			this.SetActive(this.GetTrans("red_label"), true);
			this.SetActive(this.GetTrans("label_full"), false);
			// Example: with skill_max_level 60 and a skill at level 60, next level 61 is over the
			// maximum, so the full label replaces the arrow and next-level column.
			if (next_level > PSkillSys.Instance.skill_max_level)
			{
				this.SetActive(this.GetTrans("red_label"), false);
				this.SetActive(this.GetTrans("label_full"), true);
				this.SetActive(this.GetTrans("arrow"), false);
				this.SetActive(this.GetTrans("current"), false);
				this.SetActive(this.GetTrans("next_lvl_title"), false);
				return true;
			}
			this.SetActive(this.GetTrans("arrow"), true);
			this.SetActive(this.GetTrans("current"), true);
			this.SetActive(this.GetTrans("next_lvl_title"), true);

			int maxLvBylv = PSkillSys.Instance.GetMaxLevelByPlayerLevel(this.m_currentSkill.data.m_level, m_currentSkill.data.m_index);
			// Example: a skill at level 20 with a player-level cap of 20 shows the red label with
			// the player level that GetNeedPlayerLvBySkillLv returns for level 21.
			if (next_level > maxLvBylv)
			{
				int level = PSkillSys.Instance.GetNeedPlayerLvBySkillLv(next_level, m_currentSkill.data.m_index);
				this.SetLabel(GetTrans("red_label"), TextData.GetText(EnumText.ET_S_PlayerLevelUnlockSkill, new string[] { level.ToString()}));
				return true;
			}
		}
		this.SetActive(this.GetTrans("red_label"), false);
		return false;
	}

	/// <summary>
	/// 设置QTE的按钮及键位选择
	/// </summary>
	private void SetQTEInfo(Transform trans)
	{
		// Fills the QTE tab with a fixed percentage text and hides the rank title background.
		Transform content = this.GetTrans(trans, "content");
		this.SetActive(content, true);
		this.SetLabel(content, "1200%");
		
		this.GetTrans("titleBg").GetComponent<UISprite>().gameObject.SetActive(false);
		Transform bgTrans = GetTrans("bg_title");
		SetActive(GetTrans(bgTrans, "label_title"), true);
		SetActive(GetTrans(bgTrans, "label_title1"), false);
	}

    private void SetDODGEInfo()
    {
        this.GetTrans("titleBg").GetComponent<UISprite>().gameObject.SetActive(false);
		Transform bgTrans = GetTrans("bg_title");
		SetActive(GetTrans(bgTrans, "label_title"), true);
		SetActive(GetTrans(bgTrans, "label_title1"), false);
    }

    /// <summary>
    /// 设置技能信息
    /// </summary>
    private void SetSkillInfo(Transform trans)
	{
		// Rank-up mode applies when an entry exists for the next rank and the skill's level equals
		// that entry's Levellocked; at m_adv 6 or more it never applies.
		bool is_advup = false;
		zenrelin.NewPassiveSkillDesc desc_entry = null;
		//是否术升级
		if (this.m_currentSkill.data.m_adv >= 6)
		{
			is_advup = false;
		}
		else
		{
			ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
			int tree_id = this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX ? 0 : this.m_currentSkillTree.m_id;
			int skill_id = this.m_currentSkill.data.m_index;
			var desc_id = new zenrelin.NewPassiveSkillDescID(tree_id, skill_id, this.m_currentSkill.data.m_adv + 1);
			desc_entry = res.GetEntry<zenrelin.NewResPassiveSkillDescList>(desc_id) as zenrelin.NewPassiveSkillDesc;
			if (desc_entry != null && this.m_currentSkill.data.m_level == desc_entry.Levellocked)
			{
				is_advup = true;
			}
		}

		Transform levelUpBtnRoot = GetTrans("levelup_btn_root");
        // The rank-up button and panel and the second title label replace the level-up info while
        // in rank-up mode.
        ShowChild(levelUpBtnRoot, "advup_btn", is_advup);
		SetActive(GetTrans(trans, "skill_info"), !is_advup);
		SetActive(GetTrans(trans, "advup_root"), is_advup);

		Transform bgTrans = GetTrans("bg_title");
		SetActive(GetTrans(bgTrans, "label_title"), !is_advup);
		SetActive(GetTrans(bgTrans, "label_title1"), is_advup);
		UISprite titleBg = GetTrans("titleBg").GetComponent<UISprite>();
		titleBg.gameObject.SetActive(true);

		{
			// level is m_adv + 1 capped at 7 and the label shows level - 1; for example m_adv 2
			// gives level 3, label "2" and background "tittle_skill_bg3".
			int level = m_currentSkill.data.m_adv + 1; if (level > 7) level = 7;
			// The TL platform puts the rank text before the number and other platforms put it
			// after.
			if (Version.Instance.IsTLPlatform())
			{
				SetLabel(GetTrans(GetTrans(trans, "skill_info"), "level"), TextData.GetText(3234) + " " + (level - 1));
			}
			else
			{
				SetLabel(GetTrans(GetTrans(trans, "skill_info"), "level"), (level - 1) + " " + TextData.GetText(3234));
			}
			
			switch (level)
			{
				case 1:
					titleBg.spriteName = "tittle_skill_bg1";
					break;
				case 2:
					titleBg.spriteName = "tittle_skill_bg2";
					break;
				case 3:
					titleBg.spriteName = "tittle_skill_bg3";
					break;
				case 4:
					titleBg.spriteName = "tittle_skill_bg4";
					break;
				case 5:
					titleBg.spriteName = "tittle_skill_bg5";
					break;
				case 6:
					titleBg.spriteName = "tittle_skill_bg6";
					break;
				case 7:
					titleBg.spriteName = "tittle_skill_bg6";
					break;
			}
		}

		if (is_advup)
		{
			this.SetSkillAdvupInfo(desc_entry);
		}
		else
		{
			this.SetSkillLvupInfo(this.GetTrans(trans, "skill_info"));
		}
	}

	/// <summary>
	/// Returns the number of material items still needed, which is the required count minus the
	/// owned count; for example needing 5 with 3 owned gives 2, and zero or less means there is
	/// enough.
	/// </summary>
	private int CheckCanAdvup(zenrelin.NewPassiveSkillDesc desc)
	{
		return (desc.Item[0].num - PackSys.CreateInstance().GetItemByID(desc.Item[0].id).num);
    }

	/// <summary>
	/// 技能术升级信息
	/// </summary>
	private void SetSkillAdvupInfo(zenrelin.NewPassiveSkillDesc desc)
	{
		// Fills the rank-up panel: rank labels from desc.ID.Level - 1 to desc.ID.Level, the
		// description, the material row with owned/required counts, the diamond option and the
		// point and money costs, each red when short and green otherwise.
		ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();

		Transform advup_root = GetTrans("advup_root");
        if (Version.Instance.IsTLPlatform())
        {
            SetLabel(GetTrans(advup_root, "prev"), TextData.GetText(3234) + WindowRoot.GetqulityColor(desc.ID.Level - 1) + (desc.ID.Level - 1));
            SetLabel(GetTrans(advup_root, "next"), TextData.GetText(3234) + WindowRoot.GetqulityColor(desc.ID.Level) + desc.ID.Level);
        }
        else
        {
            SetLabel(GetTrans(advup_root, "prev"), WindowRoot.GetqulityColor(desc.ID.Level - 1) + (desc.ID.Level - 1) + TextData.GetText(3234));
            SetLabel(GetTrans(advup_root, "next"), WindowRoot.GetqulityColor(desc.ID.Level) + desc.ID.Level + TextData.GetText(3234));
        }
		SetLabel(GetTrans(advup_root, "desc"), desc.Describes);

		//material
		var item_entry = res.GetEntry<zenrelin.ResItemsList>(desc.Item[0].id) as zenrelin.ResItem;
		Transform material_root = GetTrans(advup_root, "material");
		if (NullUtil.IsNull(item_entry))
		{
			SetActive(material_root, false);
		}
		else
		{
			SetActive(material_root, true);
		}
		InitToolShowItem(material_root, item_entry);
		SetSprite(GetTrans(material_root, "ico"), item_entry.icon);
		SetItemQulity(GetTrans(material_root, "quality"), item_entry);
		string num_str = "";
		var itemCur_count = PackSys.CreateInstance().GetItemByID(desc.Item[0].id).num;
		num_str = "[cedfe7]" + item_entry.name + " ";
		// The owned count turns red when it is below the required count.
		if (itemCur_count < desc.Item[0].num)
		{
			num_str += "[f82b2b]" + itemCur_count + "[26d4df]/" + desc.Item[0].num;
		}
		else
		{
			num_str += "[26d4df]" + itemCur_count + "[26d4df]/" + desc.Item[0].num;
		}
		SetLabel(GetTrans(material_root, "num"), num_str);

		Transform diamondNeed_root = GetTrans(advup_root, "diamondNeed");
		Transform check_img = GetTrans(diamondNeed_root, "checkico");
		// With a shortfall, the diamond row shows the shortfall times the configured per-item
		// price, and the rank-up button stays greyed and disabled until the diamond checkbox is
		// ticked.
		int count_num = CheckCanAdvup(desc);
		if (count_num > 0)
		{
			SetActive(diamondNeed_root, true);
			SetLabel(GetTrans(diamondNeed_root, "num"), count_num * (int)ConstantsData.GetValue(270001));

			if (!m_useDiamond)
			{
				SetGray(GetTrans("advup_btn"), true, false);
                SetButtomActive(GetTrans("advup_btn"), false);
			}
			else
			{
				SetGray(GetTrans("advup_btn"), false, false);
                SetButtomActive(GetTrans("advup_btn"), true);
			}
		}
		else
		{
			SetActive(diamondNeed_root, false);
			SetGray(GetTrans("advup_btn"), false, false);
            SetButtomActive(GetTrans("advup_btn"), true);
		}

		//消耗
		advup_root = GetTrans("cost_root");
		
		var srt_cost_point = desc.Points.ToString(); 
		if (PSkillSys.Instance.m_remainSkillPoint < desc.Points)
		{
			srt_cost_point = "[f82b2b]" + srt_cost_point;
		}
		else
		{
			srt_cost_point = "[0eef48]" + srt_cost_point;
		}
		SetLabel(GetTrans(advup_root, "point_value"), srt_cost_point);
		string str_cost_money = desc.Money.ToString();
		// Stored so SetCostTextColor can recolour the money cost each second.
		m_costMoney = desc.Money;
		if (PackSys.CreateInstance().GetMoney() < desc.Money)
		{
			str_cost_money = "[f82b2b]" + str_cost_money;
		}
		else
		{
			str_cost_money = "[0eef48]" + str_cost_money;
		}
		
		SetLabel(GetTrans(advup_root, "money_value"), str_cost_money);
	}

	/// <summary>
	/// Money can change while the window is open, so UpdatePerSecond calls this every second to
	/// recolour the last cost red or green.
	/// </summary>
	private void SetCostTextColor()
	{
		string str_cost_money = PackSys.CreateInstance().GetMoney() < m_costMoney ? "[f82b2b]" : "[0eef48]";
		SetLabel(GetTrans(GetTrans("cost_root"), "money_value"), str_cost_money + m_costMoney);
	}

	/// <summary>
	/// 设置技能升级信息
	/// </summary>
	private void SetSkillLvupInfo(Transform info)
	{
		// cost_root is looked up from the window root, and the point and money costs below are
		// written there.
		Transform trans = GetTrans(base.transform, "cost_root");
        //主动技能更新
        Transform curLevelUp = GetTrans(info, "current");
		Transform nextLevelUp = GetTrans(info, "next_level");
        
        // A locked skill, or one without data, shows only the locked text; the current value,
        // arrow and next column are hidden.
        if (this.m_currentSkill.data == null || this.m_currentSkill.data.m_level <= 0)
		{
			this.SetActive(this.GetTrans(curLevelUp.parent, "locked_dps"), true);
			this.SetActive(curLevelUp, false);
			this.SetActive(this.GetTrans(curLevelUp.parent, "arrow"), false);
			this.SetActive(nextLevelUp, false);
		}
		else
		{
			this.SetActive(this.GetTrans(curLevelUp.parent, "locked_dps"), false);
			this.SetActive(curLevelUp, true);
			this.SetActive(this.GetTrans(curLevelUp.parent, "arrow"), true);
			this.SetActive(nextLevelUp, true);
			if (this.m_currentSkill.data.m_index == PSkillSys.PASSIVE_INDEX)
			{
				EnumText dps_txt = EnumText.ET_NONE;
				// For the passive skill the stat title depends on the tree id: 1, 4 and 5 use the
				// physical attack text, 2 the magic attack text and 3 the crit text; any other id
				// leaves the label as it was.
				switch (this.m_currentSkillTree.m_id)
				{
					case 1:
					case 4:
					case 5:
						dps_txt = EnumText.ET_S_PHY_ATTACK_BUFF;
						break;
					case 2:
						dps_txt = EnumText.ET_S_MAG_ATTACK_BUFF;
						break;
					case 3:
						dps_txt = EnumText.ET_S_CRIT_BUFF;
						break;
				}
				if (dps_txt != EnumText.ET_NONE)
				{
					SetLabel(GetTrans("unlocked_dps_title"), TextData.GetText(dps_txt));
				}
			}
			else
			{
				SetLabel(GetTrans("unlocked_dps_title"), TextData.GetText(EnumText.ET_S_DPS));
			}
			this.SetLabel(GetTrans(curLevelUp, "content"), this.GetSkillInfo(false));
		}
		// The next-level value is written in every case and is empty whenever GetSkillInfo finds
		// nothing to show.
		this.SetLabel(GetTrans(nextLevelUp, "content"), this.GetSkillInfo(true));
		Transform next_level_royal = this.GetTrans(nextLevelUp, "content");
		bool is_unlock = this.SetUnlockLevel();
		// Costs come from the skill's m_cost and are 0 when there is no data; each turns red when
		// the player has less than the cost.
		int point = this.m_currentSkill.data == null ? 0 : this.m_currentSkill.data.m_cost.point;
		string str_cost_point = point.ToString();
		if (PSkillSys.Instance.m_remainSkillPoint < point)
		{
			str_cost_point = "[f51414]" + str_cost_point;
		}
		else
		{
			str_cost_point = "[19d42b]" + str_cost_point;
		}
		this.SetLabel(GetTrans(trans, "point_value"), str_cost_point);
		int money = this.m_currentSkill.data == null ? 0 : this.m_currentSkill.data.m_cost.money;
		m_costMoney = money;
		string str_cost_money = money.ToString();
		if (PackSys.CreateInstance().GetMoney() < money)
		{
			str_cost_money = "[f51414]" + str_cost_money;
		}
		else
		{
			str_cost_money = "[19d42b]" + str_cost_money;
		}
		this.SetLabel(GetTrans(trans, "money_value"), str_cost_money);
	}

	/// <summary>
	/// Per-row callback of the description list, where index is the rank the row describes and row
	/// 0 is the base description.
	/// </summary>
	private void SetDescLabel(Transform trans, int key_index, int index)
	{
		string content = m_descNameColor;

		ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
		var desc_id = new zenrelin.NewPassiveSkillDescID(
			this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX ? 0 : this.m_currentSkillTree.m_id,
			this.m_currentSkill.data.m_index, index);

		var sub_desc_entry = res.GetEntry<zenrelin.NewResPassiveSkillDescList>(desc_id) as zenrelin.NewPassiveSkillDesc;
		string locked_color = "[26d4df]";
		bool bUnlocked = true;
        if (sub_desc_entry != null)
		{
			// The row for the next rank is marked pending when the skill is exactly at the level
			// where that rank-up becomes available.
			bool bWillUnLock = this.m_currentSkill.data.m_adv + 1 == index && GetbWillAdvUp();

			if (index == 0)
			{
				if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
				{
					content += TextData.GetText(EnumText.ET_S_QTE_BASE_DESC) + "\n";
				}
				else
				{
					content += TextData.GetText(EnumText.ET_S_SKILL_BASE_DESC) + "\n";
				}
				SetActive(GetTrans(trans, "first_fill_widget"), true);
			}
			else
			{
				SetActive(GetTrans(trans, "first_fill_widget"), false);

				//增加描述
				content += sub_desc_entry.Name;
				bool unlock = false;
				// QTE rows unlock by player level; other rows need both the skill level at or
				// above Levellocked and a rank at or above the row. Example: rank 2 at level 30
				// with Levellocked 25 on row 3 stays locked because 2 < 3.
				if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
				{
					unlock = CPlayer.GetSelf().m_level >= sub_desc_entry.Levellocked;
				}
				else
				{
					unlock = this.m_currentSkill.data.m_level >= sub_desc_entry.Levellocked
						&& this.m_currentSkill.data.m_adv >= index;
				}
				if (unlock)
				{
					if (this.m_currentSkill.data.m_index != PSkillSys.QTE_INDEX)
					{
						content += "[19d42b](" + TextData.GetText(EnumText.ET_S_UNLOCKED) + ")\n";
					}
					bUnlocked = true;
				}
				else
				{
					// A locked row that is not pending shows the red requirement and greys its
					// text; a pending row keeps the normal colour and is marked by its highlight
					// instead.
					if (!bWillUnLock)
					{
						content += "[f82b2b]" + TextData.GetText(EnumText.ET_S_UNLOCKINFO, new string[] { sub_desc_entry.Levellocked.ToString() }) + "\n";
						locked_color = "[88999e]";
					}
					else
					{
						content += "\n";
					}

					bUnlocked = false;
				}
			}
			
			content += locked_color + sub_desc_entry.Describes;
			this.SetLabel(GetTrans(trans, "content"), content);
            // QTE rows never show the small circle; other rows show it only once unlocked.
            if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
            {
                SetActive(GetTrans(trans, "littlecircle"), false);
            }
            else
            {
                SetActive(GetTrans(trans, "littlecircle"), bUnlocked);
            }
			
			// m_descContentIco has seven entries, one for each possible row index.
			this.SetSprite(GetTrans(trans, "littlecircle"), m_descContentIco[index]);
			content = m_descNameColor;
			
			if (bWillUnLock)
			{
				this.SetActive(GetTrans(trans, "high_light_bg"), true);
				this.SetSprite(GetTrans(trans, "high_light_bg"), "frame_skill_lightbg2");
				this.SetActive(GetTrans(trans, "will_unlock"), true);
				
			}
			else
			{
				this.SetActive(GetTrans(trans, "high_light_bg"), false);
				this.SetActive(GetTrans(trans, "will_unlock"), false);
				
				// Right after a rank-up, the row for the new rank gets a half-transparent
				// highlight once, and the flag is cleared so later redraws skip it.
				if (m_skillJustAdvUped && this.m_currentSkill.data.m_adv == index)
				{
					m_skillJustAdvUped = false;
					var trans_bg = GetTrans(trans, "high_light_bg");
					this.SetActive(trans_bg, true);
					this.SetSprite(trans_bg, "frame_skill_lightbg2");
					trans_bg.GetComponent<UISprite>().alpha = 0.5f;
				}
				
				
			}
			
		}
	}


	/// <summary>
	/// 设置buff
	/// </summary>
	private void SetSkillBuff(PSkillSys.PSkillTree tree)
	{
		// A null tree leaves the buff panel unchanged.
		if (tree == null)
		{
			return;
		}
		Transform trans = GetTrans("skill_buff");
		//武器主技能
		this.SetLabel(this.GetTrans(trans, "name"), this.m_currentSkillTree.m_name + TextData.GetText(3235));

		//buff
		if (tree.m_buffId == -1)
		{
			this.SetActive(this.GetTrans(trans, "current_buff"), false);
			this.SetActive(this.GetTrans(trans, "no_buff"), true);
			this.SetLabel(this.GetTrans(trans, "no_buff"), TextData.GetText(EnumText.ET_S_NOBUFF));
		}
		else
		{
			this.SetActive(this.GetTrans(trans, "no_buff"), false);
			this.SetActive(this.GetTrans(trans, "current_buff"), true);
			this.SetLabel(this.GetTrans(trans, "level_value"), tree.m_level.ToString());
			ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
			var buff_entry = res.GetEntry<zenrelin.ResBuffList>(tree.m_buffId) as zenrelin.ResBuff;
			this.SetLabel(this.GetTrans(trans, "attr_value"), buff_entry.remark);
		}

        //下一buff
        if (tree.m_ownPointOfNextBuff == -1)
        {
            SetActive(this.GetTrans(trans, "next_buff"), false);
            this.SetSlider(this.GetTrans(trans, "progress_bar"), 1.0f);
        }
        else
        {
            this.SetActive(this.GetTrans(trans, "next_buff"), true);

            this.SetLabel(this.GetTrans(trans, "next_attr_topic"), tree.m_ownPointOfNextBuff);
            this.SetLabel(this.GetTrans(trans, "next_attr_value"), TextData.GetText(EnumText.ET_S_NEXT_BUFF_PREREQUISITE, new string[] { tree.m_needPointOfNextBuff.ToString() }));
            // Progress is owned points over needed points; for example 3 of 10 fills the bar to
            // 0.3.
            this.SetSlider(this.GetTrans(trans, "progress_bar"), tree.m_ownPointOfNextBuff * 1.0f / tree.m_needPointOfNextBuff);
        }
	}
	
	
	#endregion

	/// <summary>
	/// Clears the highlight and scale from the card that shows the current skill, looks up the
	/// clicked card's skill in m_transSkillDic and highlights that card; only the right side is
	/// redrawn.
	/// </summary>
	private void SetCurrentSkill(Transform trans, int keyIndex, int index)
	{
		foreach (var kv in m_transSkillDic)
		{
			if(kv.Value == m_currentSkill)
			{
				SetActive(GetTrans(kv.Key, "hight_light"), false);
				kv.Key.localScale = Vector3.one;
			}
		}
		m_currentSkill = m_transSkillDic[trans];
		// The stored index is what the top and bottom buttons step from.
		m_currentSelectIndex = index;
		SetActive(GetTrans(trans, "hight_light"), true);
        trans.localScale = Vector3.one * 1.1f;
		RefreshRight();
		// The card's name, "skill_card_N", is the key passed to the new-player guide.
		TriggerNewPlayerGuideBtn(trans.name);

	}

	#region 按钮处理

	/// <summary>
	/// A fixed 20, shown in the buy-point prompts as the cost.
	/// </summary>
	private int GetBuyPointCost()
	{
        return 20;
	}
	private void GoBuyMoneyWindow(System.Object param1 = null, System.Object param2 = null)
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true);
	}
	private void GoBuyDiamondWindow(System.Object param1 = null, System.Object param2 = null)
	{
	}
	/// <summary>
	/// OK callback of the buy-point prompts; it sends the purchase with no further check.
	/// </summary>
	private void CheckAddPoint(System.Object param1 = null, System.Object param2 = null)
	{
        SendBuyPointMsg();
	}
	/// <summary>
	/// Turns an error code into UI: missing items open the error window with a source-way button,
	/// missing diamonds or money open a resource guide, and missing points open a buy-point confirm
	/// dialog. Other codes do nothing.
	/// </summary>
	public void HandleErrorDetail(tortador.CS_ERRNO errno)
	{
        HandleErrorWindow.CallBack cb = null;

        switch (errno)
        {
            case tortador.CS_ERRNO.ERRNO_ITEM_LESS:
                HandleErrorWindow.m_contentID = (int)errno;
                HandleErrorWindow.m_yesTextID = (int)EnumText.ET_SOURCE_WAY;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0);
                break;
            case tortador.CS_ERRNO.ERRNO_DIAMOND_LESS:
				ShowResGuideWindow(100030);
                break;
            case tortador.CS_ERRNO.ERRNO_SKILL_LACKPOINT:
                cb = new HandleErrorWindow.CallBack(this.CheckAddPoint);
                string content = TextData.GetText(EnumText.ET_BuyPoint, new string[] { GetBuyPointCost().ToString(), PSkillSys.Instance.m_buyTimes.ToString() });
                // The error code itself is used as the text id of the dialog title.
                HandleErrorWindow.m_titleStr = m_descTitleColor + TextData.GetText((EnumText)errno);
                HandleErrorWindow.m_contentStr = content;
                HandleErrorWindow.m_okCallBack = cb;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
                break;
            case tortador.CS_ERRNO.ERRNO_SKILL_LACKMONEY:
				ShowResGuideWindow(100000);
                break;
        }

    }
	/// <summary>
	/// Failure callback for the level-up, rank-up and buy-point requests; it forwards the header's
	/// error code.
	/// </summary>
	public void HandleError(tortador.SCPackage msg)
	{
		HandleErrorDetail(msg.head.errno);
	}

	#endregion

    protected override void UpdatePerSecond()
	{
        // The point countdown runs only between an open or weapon switch and the next close, while
        // the money colour is refreshed every second.
        if (this.m_showCDFlag)
        {
            this.RefreshSkillPoint();
        }
		SetCostTextColor();
    }

	/// <summary>
	/// Scroll bars and card transforms are updated every frame while the window exists.
	/// </summary>
	void Update()
	{
		base.Update();

		if(this.m_descScrollView != null)
		{
			this.m_descScrollView.UpdateProgressBar();
		}
		if(this.m_descScrollView1 != null)
		{
			this.m_descScrollView1.UpdateProgressBar();
		}
		if(this.m_skillScrollView != null)
		{
			this.m_skillScrollView.UpdateTransform();
		}
	}

	/// <summary>
	/// Out-of-range indices are ignored; the drag camera jumps to the card, and this method does
	/// not change m_currentSelectIndex itself.
	/// </summary>
	void switchSkillSelect(int index)
	{
		if (index < 0 || index >= m_skillCardTransList.Count)
		{
			return;
		}
		var drag = this.m_skillScrollView.getDraggableCamera() as TortaDorDraggableCamera;
		drag.JumpTo(m_skillCardTransList[index].gameObject);
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
        // The click gate is checked before the base class handles the click.
        if (!this.CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string objname = gb.name;
        bool is_auto = false;
        bool is_lvup = false;
        switch (objname)
        {
            case "levelup2_btn":
                // levelup2_btn asks for an automatic multi-level upgrade, and levelup_btn for a
                // single level.
                is_auto = true;
                is_lvup = true;
				break;
            case "levelup_btn":
                is_lvup = true;
                break;
            case "advup_btn":
                SendSkillAdvUpMsg(this.m_currentSkill.data);
                break;
			case "add_point_btn":
				zenrelin.VIP m_vipEntry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResVIPList>(VipSys.Instance.GetVipLv()) as zenrelin.VIP;
				// The buy prompt opens only while points are below the VIP cap.
				if (PSkillSys.Instance.m_remainSkillPoint < m_vipEntry.skillpoints)
				{
					HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_BuyPoint, new string[] { GetBuyPointCost().ToString(), PSkillSys.Instance.m_buyTimes.ToString() });
					HandleErrorWindow.m_okCallBack = this.CheckAddPoint;
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
				}
				break;
            case "switch_left":
                this.SwitchWeaponAndRefreshUIWindow(-1);
                break;
            case "switch_right":
                this.SwitchWeaponAndRefreshUIWindow(1);
                break;
			case "botBtn":
				switchSkillSelect(m_currentSelectIndex + 1);
				break;
			case "topBtn":
				switchSkillSelect(m_currentSelectIndex - 1);
				break;
            case "checkbox":
                // Toggling the diamond option updates the check icon and the rank-up button
                // directly, without redrawing the rest of the panel.
                m_useDiamond = !m_useDiamond;
                Transform check_img = GetTrans(GetTrans(GetTrans("advup_root"), "diamondNeed"), "checkico");
                SetActive(check_img, m_useDiamond);
				SetGray(GetTrans("advup_btn"), !m_useDiamond, false);
                SetButtomActive(GetTrans("advup_btn"), m_useDiamond);
                break;
            default:
                break;
        }
        if (is_lvup)
        {
			// Locked skills and those at QTE_INDEX or above are ignored without a message; a maxed
			// skill shows a notice instead of sending a request.
			if (this.m_currentSkill.data.m_level == 0 || this.m_currentSkill.data.m_index >= PSkillSys.QTE_INDEX)
			{
				return;
			}
			if (PSkillSys.Instance.IsSkillLevelMaxed(this.m_currentSkill.data))
			{
				HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_S_LEVEL_MAXED);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0);
				return;
			}
			//发送升级数据
            this.SendSkillLvlupMsg(this.m_currentSkill.data, is_auto);
        }
    }

	protected override void HandleBackBtn()
	{
		base.HandleBackBtn();
		// Going back tells the first skill window to refresh.
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFirstSkillWindow, null, null);
	}

	/// <summary>
	/// Queues the unlock tip only for the selected skill's id or for id 0; p2 packs id and rank,
	/// for example id 1020 and rank 3 give 10203.
	/// </summary>
	void PopUnlockWindow(int id, int adv)
    {
        if (id != 0 && m_currentSkill.data.m_id != id)//主动技能
            return;

        PSkillSys.PSkill skill = PSkillSys.Instance.GetSkillById(id);
        PopupItem item = new PopupItem();
        item.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
        item.p1 = 0;
        item.p2 = id * 10 + adv;
        PopupWindowManager.getinstance().Unlock();
        PopupWindowManager.getinstance().PushWindow(item);

    }
	/// <summary>
	/// 发送技能术升级消息
	/// </summary>
    private void SendSkillAdvUpMsg(PSkillSys.PSkill skill)
    {
        // Checks, in order, that the next rank's entry exists, that there is enough material (or,
        // with the diamond option, enough diamonds), points and money; the first failure is
        // reported through HandleErrorDetail and the request is not sent.
        var res = GameRoot.GetGameSystem<ResourceSys>();
        int tree_id = this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX ? 0 : this.m_currentSkillTree.m_id;
        int skill_id = this.m_currentSkill.data.m_index;
        var desc_id = new zenrelin.NewPassiveSkillDescID(tree_id, skill_id, this.m_currentSkill.data.m_adv + 1);
        var desc_entry = res.GetEntry<zenrelin.NewResPassiveSkillDescList>(desc_id) as zenrelin.NewPassiveSkillDesc;
		bool is_diamond = false;

        if (desc_entry == null)
        {
            return;
        }
            
		Transform check_img = GetTrans(GetTrans(GetTrans("advup_root"), "diamondNeed"), "checkico");
        var itemCur_count = PackSys.CreateInstance().GetItemByID(desc_entry.Item[0].id).num;
		if (itemCur_count < desc_entry.Item[0].num)
		{
			if (!m_useDiamond)
			{
				HandleErrorDetail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
				return;
			}
			else if (PackSys.CreateInstance().GetDiamond(false) < (int)ConstantsData.GetValue(270001) * (desc_entry.Item[0].num - itemCur_count))
			{
				HandleErrorDetail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
				return;
			}
			else
			{
				is_diamond = true;
			}
		}
		if(	PSkillSys.Instance.m_remainSkillPoint < desc_entry.Points)
		{
			HandleErrorDetail(tortador.CS_ERRNO.ERRNO_SKILL_LACKPOINT);
			return;
		}
		if(PackSys.CreateInstance().GetItemByID(100000).num < desc_entry.Money)
		{
			HandleErrorDetail(tortador.CS_ERRNO.ERRNO_SKILL_LACKMONEY);
			return;
		}
        int id = skill.m_id;
        // The id sent is rounded down to a multiple of ten, for example 1023 becomes 1020.
        int millsecond = id % 10;
        if (millsecond != 0)
        {
            id -= millsecond;
        }
        tortador.CSPackageBody request = new tortador.CSPackageBody();
        request.AdvSkillRep = new tortador.CSAdvSkillReq();
        request.AdvSkillRep.id = id;
        request.AdvSkillRep.use_diamond = is_diamond;
        WindowRoot.NetRequest(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_ADV, request,
            delegate(tortador.SCPackage msg)
            {
                // A response without a rank-up body changes nothing.
                if (msg.body.SkillAdvRsp == null)
                {
                    return;
                }
                this.PlayUISound(EnumUISounds.UI_Skill_Upgrade_1);
                this.m_hasAnyOfSkillLvluped = true;
                // Setting both flags makes the next RefreshLeft replay the effect and the next
                // description redraw highlight the new rank's row.
                this.m_skillJustLvluped = true;
				this.m_skillJustAdvUped = true;
                PSkillSys.Instance.SkillAdvUp(skill.m_id, msg.body.SkillAdvRsp);
				// The skill data is updated and all trees recalculated before the right side is
				// redrawn from them.
				PSkillSys.Instance.RefreshData(PSkillSys.Instance.m_weaponList);
                this.RefreshRight();

                PopUnlockWindow(skill.m_id, msg.body.SkillAdvRsp.lev);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.SkillSys);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.SkillAdvUp, null, null);

                if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.SkillLevelUp))
                {
                    // A rank-up response carries SkillAdvRsp, so its level is passed.
                    NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.SkillLevelUp, skill.m_id.ToString(), msg.body.SkillAdvRsp.lev.ToString());
                }
            }, true, new NetMsgSpecialFailCallBack(HandleError), true, false, null, false);
    }

	/// <summary>
	/// 发送技能升级消息
	/// </summary>
    private void SendSkillLvlupMsg(PSkillSys.PSkill skill, bool is_autoLvUp)
    {
        //序列号
        int id = skill.m_id;
        // Like the rank-up request, the id sent is rounded down to a multiple of ten.
        int millsecond = id % 10;
        if (millsecond != 0)
        {
            id -= millsecond;
        }

        // A level above the cap for the player's level is refused locally with a tip.
        int maxLvBylv = PSkillSys.Instance.GetMaxLevelByPlayerLevel(skill.m_level, skill.m_index);
        if(skill.m_level + 1 > maxLvBylv)
        {
			WindowRoot.ShowTips(TextData.GetText(61000));
            return;
        }
        tortador.CSPackageBody request = new tortador.CSPackageBody();

		int m_skillLevel = skill.m_level;
        request.LevUpSkillRep = new tortador.CSLevupSkillReq();
        request.LevUpSkillRep.id = id;
        // The automatic upgrade sends level 0; a single upgrade sends the next level.
        if (is_autoLvUp)
        {
            request.LevUpSkillRep.lev = 0;
        }
        else
        {
            request.LevUpSkillRep.lev = skill.m_level + 1;
        }
        //所需技能点
        int point = 0;
        //所需金钱
        int costMoney = 0;
        bool is_point_less = false;
        bool is_money_less = false;
        

        ResourceSys m_respooSys = GameRoot.GetGameSystem<ResourceSys>();
		int tree_id = skill.m_index == PSkillSys.QTE_INDEX ? 0 : m_currentSkillTree.m_id;
		int skill_id = skill.m_index;
		var desc_id = new zenrelin.NewPassiveSkillDescID(tree_id, skill_id, skill.m_adv + 1);
		var desc_entry = m_respooSys.GetEntry<zenrelin.NewResPassiveSkillDescList>(desc_id) as zenrelin.NewPassiveSkillDesc;

		// The automatic upgrade also stops at the next rank's Levellocked; for example level 10
		// with a cap of 20 and Levellocked 15 stops at 15.
		if (desc_entry != null && maxLvBylv > desc_entry.Levellocked)
		{
			maxLvBylv = desc_entry.Levellocked;
		}

        if (is_autoLvUp)
        {
            // Costs are summed level by level from the per-level table, and the loop stops before
            // the first level that would go over the points or money. For example, with 5 points
            // and costs of 2 each, the third level brings the total to 6, so it is backed out and
            // two levels are counted.
            for (int i = m_skillLevel + 1; i <= maxLvBylv; ++i)
            {
				var key_id = skill.m_index;
				zenrelin.PlayerSkillLevelUp playerSkillLevelUp = m_respooSys.GetEntry<zenrelin.ResPlayerSkillLevelUpList>(i) as zenrelin.PlayerSkillLevelUp;
				zenrelin.PlayerSkillCost skillCost = playerSkillLevelUp.skill[key_id];
				point += skillCost.costPoint;
				costMoney += skillCost.costMoney;

                if (point > PSkillSys.Instance.m_remainSkillPoint)
                {
                    point -= skillCost.costPoint;
                    costMoney -= skillCost.costMoney;
                    // A shortage flag is set only when the very first level cannot be paid; a
                    // later shortage just ends the sum.
                    if (i == m_skillLevel + 1)
                    {
                        is_point_less = true;
                        break;
                    }
                    break;
                }
                else if (costMoney > PackSys.CreateInstance().GetMoney())
                {
                    point -= skillCost.costPoint;
                    costMoney -= skillCost.costMoney;
                    if (i == m_skillLevel + 1)
                    {
                        is_money_less = true;
                        break;
                    }
                    break;
                }
            }
        }
        else
        {
			// A single level checks the next level's cost against both points and money.
			var key_id = skill.m_index;
			zenrelin.PlayerSkillLevelUp playerSkillLevelUp = m_respooSys.GetEntry<zenrelin.ResPlayerSkillLevelUpList>(skill.m_level + 1) as zenrelin.PlayerSkillLevelUp;
			zenrelin.PlayerSkillCost skillCost = playerSkillLevelUp.skill[key_id];
			point = skillCost.costPoint;
			costMoney = skillCost.costMoney;

			if (point > PSkillSys.Instance.m_remainSkillPoint)
			{
				is_point_less = true;
			}
			if (costMoney > PackSys.CreateInstance().GetMoney())
			{
				is_money_less = true;
			}
        }
        // A point shortage is reported before a money shortage.
        if (is_point_less)
        {
            HandleErrorDetail(tortador.CS_ERRNO.ERRNO_SKILL_LACKPOINT);
            return;
        }
        if (is_money_less)
        {
            HandleErrorDetail(tortador.CS_ERRNO.ERRNO_SKILL_LACKMONEY);
            return;
        }

        WindowRoot.NetRequest(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_LEVUP, request,
            (tortador.SCPackage msg) =>
            {
                if (msg.body.SkillLevUpRsp != null)
                {
					// The response id is replaced with the skill's full id, not the rounded one,
					// before SkillLevelUp uses it.
					msg.body.SkillLevUpRsp.id = skill.m_id;
                    this.PlayUISound(EnumUISounds.UI_Skill_Upgrade_1);
                    this.m_hasAnyOfSkillLvluped = true;
					this.m_skillJustLvluped = true;
					PSkillSys.Instance.SkillLevelUp(msg.body.SkillLevUpRsp);
					PSkillSys.Instance.RefreshData(PSkillSys.Instance.m_weaponList);
                    this.RefreshRight();
                    if (is_autoLvUp)
                    {
                        // The automatic-upgrade tip shows the money total summed in this method.
                        WindowRoot.ShowTips(TextData.GetText(3237, new string[] { skill.m_name, msg.body.SkillLevUpRsp.lev.ToString(), costMoney.ToString() }));
                    }
                    else
                    {
                        WindowRoot.ShowTips(TextData.GetText(3236, new string[] { skill.m_name, msg.body.SkillLevUpRsp.lev.ToString() }));
                    }
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_AttackCombatValueChange, CombatValue.CombatValueType.AttackCombat, CombatValue.CombatSysType.SkillSys);
                    EventSys.Instance.AddEvent(EEventType.SkillLevelUp, null, null);
                    DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Skill_Ex);
                    if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.SkillLevelUp))
                    {
                        NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.SkillLevelUp, msg.body.SkillLevUpRsp.id.ToString(), msg.body.SkillLevUpRsp.lev.ToString());
                    }
                }
            }, true, new NetMsgSpecialFailCallBack(HandleError), true, false, null, false);
    }

    private void OnSkillPointChange(int num)
    {
        // Ignored while the window is closed or when the count matches the last one seen.
        if (!this.m_open) return;
        if (lastNum == num) return;
        lastNum = num;
        this.RefreshData();
    }

    /// <summary>
    /// 购买技能点
    /// </summary>
    private void SendBuyPointMsg()
    {
        // The response updates only the stored purchase count.
        WindowRoot.NetRequest(tortador.CS_CMD.CS_LOGIC_CMD_SKILL_BUYPOINT, null,
            (tortador.SCPackage msg) =>
            {
				var rsp = msg.body.skillbuypointRsp;
				PSkillSys.Instance.m_buyTimes = msg.body.skillbuypointRsp.point_buycount;
			}, true, new NetMsgSpecialFailCallBack(HandleError), true, false, null, false);
    }


    private bool IsPeerlessSkill()
    {
        return this.m_currentSkill.data.m_index == 4;
    }

    private bool IsPassiveSkill()
    {
        return this.m_currentSkill.data.m_index == 5;
    }

	private bool IsQteSkill()
	{
		return this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX;
	}


	/// <summary>
	/// Returns true when the skill sits exactly at the level where its next rank-up becomes
	/// available, the same test SetSkillInfo uses for rank-up mode.
	/// </summary>
	private bool GetbWillAdvUp()
	{
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
        int tree_id = this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX ? 0 : this.m_currentSkillTree.m_id;
        int skill_id = this.m_currentSkill.data.m_index;
        var desc_id = new zenrelin.NewPassiveSkillDescID(tree_id, skill_id, this.m_currentSkill.data.m_adv + 1);
        var desc_entry = res.GetEntry<zenrelin.NewResPassiveSkillDescList>(desc_id) as zenrelin.NewPassiveSkillDesc;
        if (desc_entry != null && this.m_currentSkill.data.m_level == desc_entry.Levellocked)
        {
            return true;
        }
		return false;
	}

	public override void SetScrollViewCanDrag(bool canDrag)
	{
		base.SetScrollViewCanDrag(canDrag);
		// Turning dragging off also turns off card clicks in the skill list.
		if (m_skillScrollView != null)
		{
			m_skillScrollView.SetCanDrag(canDrag);
			m_skillScrollView.SetCanClickItem(canDrag);
		}
	}
}
