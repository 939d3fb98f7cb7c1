/*
 * Builds and runs the shared top bar that windows show above their content. CreateWindow either
 * instantiates a top bar prefab or finds an existing child, parents it, caches the power and help
 * transforms, and registers refresh, money-animation and icon-press handlers. RefreshTopBarData
 * then fills the diamond, gold and physical power labels from the pack and power systems, and
 * Update re-reads physical power on a two-second timer. CreateWindow must run before the refresh
 * paths, because they read m_topBarTrans and the cached transforms it sets. Button clicks and icon
 * presses open related windows.
 */
using zenrelin;
using UnityEngine;
using System;

public class TopBarRoot : WindowRoot
{
	/// <summary>
	/// A value of 2 selects the "topBarSnatchRoot" prefab and adds the extra "physic1_power" slot;
	/// any other value uses the standard bar.
	/// </summary>
	public int TopType = 1;

	public bool m_isShowSystemMsg = false;
	
	public Transform m_noticeTrans;
	
	public Transform m_topBarTrans;
	
	/// <summary>
	/// Item whose count and icon replace physical power when the window is the ornament main
	/// window.
	/// </summary>
	public int m_ornamentItemID = 100195;
	
	/// <summary>
	/// Seconds accumulated since the last physical power refresh in Update.
	/// </summary>
	public float time = 0.0f;

	public Transform m_physicpowerTrans = null;

	public Transform m_physicpowerLabelTrans = null;

	public Transform m_helpBtnTrans = null;

	public Transform m_helpBtnLabelTrans = null;

	public override void InitWindow(bool open = true, int state = 0)
	{
		base.InitWindow(open, state);
		AssignDisplayName(m_topBarTrans);
		// On this publish check the help button is hidden every time the window is opened.
		if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish())
		{
			SetActive(GetTrans("helpBtn"), false);
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		Transform topBarTrans = null;
		// The snatch bar is created with RST_Never storage and then renamed "topBarRoot", so it
		// carries the same name as the standard bar.
		if (TopType == 2)
		{
			topBarTrans = (ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "topBarSnatchRoot", RessStorgeType.RST_Never, false, this) as GameObject).transform;
			topBarTrans.name = "topBarRoot";
		}
		else if ((m_currentWindowEnum != TortaDorWindowEnum.juxianzhuang_ui_window) && (m_currentWindowEnum != TortaDorWindowEnum.worldbossWait_ui_window))
		{
			topBarTrans = (ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "topBarRoot", RessStorgeType.RST_Always, false, this) as GameObject).transform;
		}
		else
		{
			// These two windows already contain their bar as a child, so it is looked up instead
			// of instantiated, and the block below does not reparent it.
			topBarTrans = GetTrans("topBarRoot");
		}
		Transform topLeftTrans = GetTrans(topBarTrans, "topLeft");
		if (topLeftTrans != null)
		{
			UIAnchor uiAnchor = topLeftTrans.GetComponent<UIAnchor>();
			// The anchor gets the window camera only when both the anchor and the camera struct
			// exist; otherwise it is left unchanged.
			if (uiAnchor != null && m_cameraStruct != null)
			{
				uiAnchor.uiCamera = m_cameraStruct.m_camera;
			}
		}
		topBarTrans.gameObject.SetActive(true);
		if ((m_currentWindowEnum != TortaDorWindowEnum.juxianzhuang_ui_window) && (m_currentWindowEnum != TortaDorWindowEnum.worldbossWait_ui_window))
		{
			// An instantiated bar is moved under this window and reset to zero local position and
			// unit scale so it sits at the window origin.
			topBarTrans.parent = m_currentTrans;
			topBarTrans.localPosition = Vector3.zero;
			topBarTrans.localScale = Vector3.one;
		}
		m_topBarTrans = topBarTrans;
		m_physicpowerTrans = GetTrans(m_topBarTrans, "physic_power");
		m_physicpowerLabelTrans = GetTrans(GetTrans(m_topBarTrans, "physic_power"), "num_label");
		// The help button is looked up from the window root rather than under the bar.
		m_helpBtnTrans = GetTrans("helpBtn");
		m_helpBtnLabelTrans = GetTrans(GetTrans("helpBtn"), "label");
		// The handlers stay registered on fty. ChangeMoneyAnim casts p1 straight to int, so a
		// sender must pass a boxed int or the cast throws InvalidCastException.
		fty = GameRoot.GetGameSystem<EventSys>();
		fty.AddHander(EEventType.UI_Msg_RefreshMainUI, delegate(EEventType eventId,object p1,object p2)
		              { 
						InitTopBar();
					});
		fty.AddHander(EEventType.UI_Msg_RefreshMainWindow, delegate(EEventType eventId,object p1,object p2)
		              {
						RefreshTopBarData();
					});
		fty.AddHander(EEventType.UI_Msg_ChangeMoneyAnim, delegate(EEventType eventId,object p1,object p2)
		              { 
						ChangeMoneyAnim((int)p1);
					});
		// onPress fires on both press and release, and HandleOnHover reads the icon's parent name
		// to tell which resource was pressed.
		UIEventListener.Get(GetTrans(topBarTrans,"physic_power").Find("icon").gameObject).onPress = HandleOnHover;
		UIEventListener.Get(GetTrans(topBarTrans,"gold").Find("icon").gameObject).onPress = HandleOnHover;
		UIEventListener.Get(GetTrans(topBarTrans,"diamond").Find("icon").gameObject).onPress = HandleOnHover;
		UIEventListener.Get(GetTrans(topBarTrans,"ornament_item").Find("icon").gameObject).onPress = HandleOnHover;
		PlayTweensInChildren(GetTrans(GetTrans(topBarTrans,"gold"),"num_label"), false);
		PlayTweensInChildren(GetTrans(GetTrans(topBarTrans,"diamond"),"num_label"), false);
		PlayTweensInChildren(GetTrans(GetTrans(topBarTrans,"physic_power"),"num_label"), false);
		PlayTweensInChildren(GetTrans(GetTrans(topBarTrans,"gold"),"num_label"), true);
		PlayTweensInChildren(GetTrans(GetTrans(topBarTrans,"diamond"),"num_label"), true);
		PlayTweensInChildren(GetTrans(GetTrans(topBarTrans,"physic_power"),"num_label"), true);
		if (TopType == 2)
		{
			// Only the snatch bar has the second power slot, so its label tween and press handler
			// are wired only here.
			PlayTweensInChildren(GetTrans(GetTrans(topBarTrans, "physic1_power"), "num_label"), false);
			PlayTweensInChildren(GetTrans(GetTrans(topBarTrans, "physic_power"), "num_label"), true);
			UIEventListener.Get(GetTrans(topBarTrans, "physic1_power").Find("icon").gameObject).onPress = HandleOnHover;
		}
		AssignDisplayName(topBarTrans);
		// The ornament main window shows the ornament item slot in place of physical power and
		// hides the particle effect. All other windows show physical power and hide the ornament
		// slot.
		SetActive(GetTrans("physic_power"), !(m_currentWindowEnum == TortaDorWindowEnum.ornament_main_ui_window));
		SetActive(GetTrans("ornament_item"), m_currentWindowEnum == TortaDorWindowEnum.ornament_main_ui_window);
		SetActive(GetTrans("Particle System"), !(m_currentWindowEnum == TortaDorWindowEnum.ornament_main_ui_window));
		// The nested topLeft/back_btn/back_btn button is hidden only for the dungeon window on
		// this publish check, and shown in every other case.
		if (LocalSys.Instance.IsOverSeaSmallIOSPrePublish() && m_currentWindowEnum == TortaDorWindowEnum.fuben_ui_window)
		{
			SetActive(GetTrans(GetTrans(GetTrans(m_topBarTrans, "topLeft"), "back_btn"), "back_btn"), false);
		}
		else
		{
			SetActive(GetTrans(GetTrans(GetTrans(m_topBarTrans, "topLeft"), "back_btn"), "back_btn"), true);
		}
	}

	/// <summary>
	/// The label text is looked up by the window enum's name. For the worship window in king mode
	/// "_king" is appended, giving the key "worship_ui_window_king". Nothing happens when the bar
	/// or label is missing.
	/// </summary>
	private void AssignDisplayName(Transform topBarTrans)
	{
		if (topBarTrans != null)
		{
			var systemLable = GetTrans(topBarTrans, "label_system");
			if (systemLable != null)
			{
				// 在前面添加逻辑，视图名称不同，显示的名称也不同
				var windowName = m_currentWindowEnum.ToString();
				if (m_currentWindowEnum == TortaDorWindowEnum.worship_ui_window)
				{
					if (WorshipSys.Instance.worshipType == WorshipType.KING_WORSHIP)
					{
						windowName += "_king";
					}
				}
				systemLable.GetComponent<UILabel>().text = WindowDisplayNameSys.Instance.GetDisplayName(windowName);
			}
		}
	}

	/// <summary>
	/// Runs only WindowRoot.CreateWindow, without building or wiring the top bar.
	/// </summary>
	public void BaseCreateWindow()
	{
		base.CreateWindow();
	}

	public void InitTopBar()
	{
		RefreshTopBarData();
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// The click gate runs before the base handler, so a blocked click reaches neither the base
		// handler nor this one.
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		if (gb == null)
		{
			return;
		}
		string name = gb.name;
		// Any name containing "menuBtn", such as "menuBtn3", is reduced to "menuBtn" before the
		// switch.
		if (name.Contains("menuBtn"))
		{
			name = "menuBtn";
		}
		switch (name)
		{
		case "back_btn":
			HandleBackBtn();
			break;
		case "add_coin_btn":
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true, 0);
			// The queued delegate closes this bar's window only when that window is the charge
			// window. The new window is opened first and the close is deferred through the frame
			// timer.
			TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
			{
				if (m_currentWindowEnum == TortaDorWindowEnum.charge__ui_window)
				{
					InitWindow(false, CLOSE_STATE);
					HandleBackBtn();
				}
			}, 5);
			
			break;
		case "add_gold_btn":
			DiamondChargeWindow.OpenDiamondChargeWindow();
			// Same deferred close, but only when this bar belongs to the yaoqianshu window.
			TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
			{
				if (m_currentWindowEnum == TortaDorWindowEnum.yaoqianshu_ui_window)
				{
					InitWindow(false, CLOSE_STATE);
					HandleBackBtn();
				}
			}, 5);
			break;
		case "add_wood_btn":
			HandleAddWood();
			break;
		}
	}

	/// <summary>
	/// Applies the same click gate and base handling without the top bar's button cases.
	/// </summary>
	protected void BaseHandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
	}

	/// <summary>
	/// Closes the window with state 0.
	/// </summary>
	protected virtual void HandleBackBtn()
	{
		InitWindow(false, 0);
	}

	private void HandleOnHover(GameObject gb, bool state)
	{
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}
		// A press opens the physical power window with an index chosen by slot: diamond 0, gold 1,
		// physic_power 2, physic1_power 3, ornament_item 4. A release closes that window.
		if (state)
		{
			string name = gb.transform.parent.name;
			switch(name)
			{
			case "diamond":
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, 0);
				break;
			case "gold":
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, 1);
				break;
			case "physic_power":
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, 2);
				break;
			case "physic1_power":
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, 3);
				break;
			case "ornament_item":
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, RessType.RT_Window, true, 4);
				break;
			}
		}
		else
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.physicPower_ui_window, false, 0, "");
		}
	}

	private void ChangeMoneyAnim(int type)
	{
		// Type 1 tweens the gold label, 2 the diamond label and 3 the physical power label. Any
		// other value does nothing.
		switch (type)
		{
		case 1:
			PlayTweensInChildren(GetTrans(GetTrans(m_topBarTrans, "gold"), "num_label"), true);
			break;
		case 2:
			PlayTweensInChildren(GetTrans(GetTrans(m_topBarTrans, "diamond"), "num_label"), true);
			break;
		case 3:
			PlayTweensInChildren(m_physicpowerLabelTrans, true);
			break;
		}
	}

	private void RefreshTopBarData()
	{
		SetLabel(GetTrans(GetTrans(m_topBarTrans, "diamond"), "num_label"), GetShowNumber(PackSys.CreateInstance().GetDiamond(true), 1000000), true);
		SetLabel(GetTrans(GetTrans(m_topBarTrans, "gold"), "num_label"), GetShowNumber(PackSys.CreateInstance().GetMoney(), 1000000), true);
		RefreshPhysicalPower();
		// The ornament count is refreshed only in the ornament window, the only window where
		// CreateWindow makes that slot visible.
		if (m_currentWindowEnum == TortaDorWindowEnum.ornament_main_ui_window)
		{
			SetOrnamentItem();
		}
	}

	private void SetOrnamentItem()
	{
		ResItem resource = ResourceSys.Instance.GetEntry<ResItemsList>(m_ornamentItemID) as ResItem;
		Transform ornamentItemTrans = GetTrans("ornament_item");
		SetLabel(GetTrans(ornamentItemTrans, "num_label"), GetShowNumber(PackSys.CreateInstance().GetItemByID(m_ornamentItemID).num, 1000000));
		SetSprite(GetTrans(ornamentItemTrans, "icon"), resource.icon);
		// Refreshing the ornament item also hides the particle effect under fx_root.
		SetActive(GetTrans(GetTrans("fx_root"), "Particle System"), false);
	}

	private void RefreshPhysicalPower()
	{
		string tPhysicalPower = PhysicalPower.CreateInstance().getPhysical().ToString();
		string tMaxPhysicalNum = PhysicalPower.CreateInstance().getMaxPhysicalNum().ToString();
		// At or above the maximum, the current value is wrapped in an NGUI colour tag. For
		// example, 120 of 120 is shown coloured, while 80 of 120 is shown plain as "80 / 120".
		if (PhysicalPower.CreateInstance().getPhysical() >= PhysicalPower.CreateInstance().getMaxPhysicalNum())
		{
			SetLabel(m_physicpowerLabelTrans, TortaDorString.LinkString("[0eef48]", tPhysicalPower, "[-]", " / ", tMaxPhysicalNum));
		}
		else
		{
			SetLabel(m_physicpowerLabelTrans, TortaDorString.LinkString(tPhysicalPower, " / ", tMaxPhysicalNum));
		}
		// PvP windows whose Lua name starts with "new_pvp", except the select-main window, put
		// text 182101 on the help button and clear its letter spacing.
		if (m_luaWindowName.StartsWith("new_pvp") && m_luaWindowName != "new_pvp_selectmain_ui_window")
		{
			SetLabel(m_helpBtnLabelTrans, TextData.GetText(182101));
			m_helpBtnLabelTrans.GetComponent<UILabel>().spacingX = 0;
		}
		if (m_currentWindowEnum == TortaDorWindowEnum.check_main_ui_window)
		{
			SetActive(m_helpBtnTrans, false);
		}
	}

	protected virtual void Update()
	{
		base.Update();
		// When either cached transform is null, the method returns without resetting time, so the
		// check repeats on each later frame.
		time += Time.deltaTime;
		if (time > 2f)
		{
			if (m_physicpowerTrans == null || m_physicpowerLabelTrans == null)
			{
				return;
			}
			RefreshPhysicalPower();
			time = 0f;
		}
	}

	/// <summary>
	/// Runs only WindowRoot.Update, skipping the timed power refresh.
	/// </summary>
	protected void BaseUpdate()
	{
		base.Update();
	}
}
