/*
 * Shows up to ten related items and lets the player pick one to accept a task with. Related means
 * the item IDs that share the current item's tens, for example 1020 to 1029. The current item
 * comes from a temporary UI data pool. CreateWindow reads the child buttons under "getItem" once
 * and stores their mean position and mean horizontal spacing. Each open, InitWindowDetail fills
 * those buttons in order with the item entries that exist and centres the active buttons on the
 * stored mean. m_resMap links each filled button to its item and is shared by click handling, task
 * acceptance and the refresh that runs when the purchase window closes.
 */
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class HandleAcceptTaskItemWindow : WindowRoot
{
	private ResItem m_itemRes;

	private Transform m_curSelect;

	private Transform m_btnAcceptTask;

	private int m_topQualityId;

	private float m_offset = 111f;

	private UnityEngine.Vector3 m_posCenter = new UnityEngine.Vector3(0f, -8f, 0f);

	private List<Transform> m_itemBtnList = new List<Transform>();

	private Dictionary<Transform, ResItem> m_resMap = new Dictionary<Transform, ResItem>();

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera (open, false);
		base.InitWindow (open, state);

		if (open) {
			// Button contents are rebuilt only when opening, so any selection from an earlier
			// opening is replaced.
			InitWindowDetail ();
		}
	}

	protected override void CreateWindow ()
	{
		base.CreateWindow ();

		m_btnAcceptTask = GetTrans("btn");

		m_itemBtnList.Clear ();
		Transform getItem = GetTrans ("getItem");

		// Adds up only the gaps between neighbouring children. For example, children at x = -111,
		// 0 and 111 give a centre x of 0 and an offset of 222 / 2 = 111. With a single child the
		// default offset of 111 stays.
		if (getItem != null) {
			float sumX = 0;
			float sumY = 0;
			float sumDistance = 0;
			Transform curItemTrans = null;
			Transform prevItemTrans = null;
			for (int i=0;i<getItem.childCount;++i){
				curItemTrans = getItem.GetChild (i);
				m_itemBtnList.Add (getItem.GetChild (i));
				sumX += curItemTrans.localPosition.x;
				sumY += curItemTrans.localPosition.y;

				if (i > 0) {
					sumDistance += Mathf.Abs (curItemTrans.localPosition.x - prevItemTrans.localPosition.x);
				}

				prevItemTrans = curItemTrans;

			}
			m_posCenter.x = sumX / getItem.childCount;
			m_posCenter.y = sumY / getItem.childCount;
			if (getItem.childCount > 1) {
				m_offset = sumDistance / (getItem.childCount - 1);
			}
		}

		// Registered once per window creation. p1 and p2 are cast to a window enum and a Lua
		// window name, so any sender of CloseWin must pass those types.
		EventSys.Instance.AddHander (EEventType.CloseWin, delegate(EEventType eventid, object p1, object p2) {
			TortaDorWindowEnum enumWin = (TortaDorWindowEnum) p1;
			string luaWindowName = (string) p2;
			HandleWindowOpen (false, enumWin, luaWindowName);
		});
	}

	private void InitWindowDetail ()
	{
		m_itemRes = UITempDataPool.GetData (EnumUITempData.ETD_AcceptTaskItem) as ResItem;
		if (m_itemRes == null) {
			InitWindow (false);
			return;
		}

		// Clears the grey state that HandleStartTask sets for five seconds.
		SetGray (m_btnAcceptTask, false);

		SetLabel (GetTrans ("title"), m_itemRes.name);

		m_resMap.Clear ();
		// Rounds down to the tens, so ID 1023 scans IDs 1020 to 1029.
		int minId = m_itemRes.ID - m_itemRes.ID % 10;
		int maxIndex = -1;
		for (int i = 0; i < 10; ++i) {
			ResItem itemData = ResourceSys.Instance.GetEntry<ResItemsList> (minId + i) as ResItem;
			if (itemData == null)
				continue;

			// maxIndex counts the found entries minus one. Missing IDs are skipped, so the filled
			// buttons stay packed from index 0. m_topQualityId ends up as the highest ID found.
			maxIndex++;

			m_topQualityId = itemData.ID;

			Transform objTrans = m_itemBtnList [maxIndex];
			if (!m_resMap.ContainsKey (objTrans)) {
				m_resMap.Add (objTrans, itemData);
			} else {
				m_resMap [objTrans] = itemData;
			}
			// Stops once every button holds an item, so m_itemBtnList[maxIndex] never runs past
			// the list.
			if (maxIndex >= m_itemBtnList.Count - 1)
				break;
		}

		UnityEngine.Vector3 posBase = new UnityEngine.Vector3 (m_posCenter.x, m_posCenter.y, m_posCenter.z);
		// Shifts the first button left by half the row width. For example, with three items and an
		// offset of 111, the buttons land at centre-111, centre and centre+111.
		posBase.x -= m_offset * maxIndex * 0.5f;
		for (int i = 0; i < m_itemBtnList.Count; ++i) {
			if (i <= maxIndex) {
				SetActive (m_itemBtnList [i], true);
				m_itemBtnList [i].localPosition = posBase;
				posBase.x += m_offset;

				ResItem itemData;
				if (m_resMap.TryGetValue (m_itemBtnList [i], out itemData)) {
					SetupItem (m_itemBtnList [i], itemData);
				}
			} else {
				SetActive (m_itemBtnList [i], false);
			}
		}
	}

	private void SetupItem(Transform btnTrans, ResItem item){
		// The new name is neither "bg" nor "btn", so a click on this button reaches the default
		// branch of HandleWidgetClick.
		btnTrans.name = "item" + item.ID;
		SetSprite (btnTrans, item.icon);
		SetItemQulity (GetTrans (btnTrans, "frame"), item);
		SetLabel (GetTrans (btnTrans, "exp"), TaskNPCSys.Instance.GetAcceptTaskItemRewardStr (item.ID));
		// Only the button whose item matches m_itemRes is highlighted and becomes m_curSelect.
		if (m_itemRes.ID == item.ID) {
			SetActive (GetTrans (btnTrans, "light"), true);
			m_curSelect = btnTrans;
		} else {
			SetActive (GetTrans (btnTrans, "light"), false);
		}

		SetLabel (GetTrans (btnTrans, "number"), PackSys.CreateInstance().GetItemByID(item.ID).num);
	}

	protected override void HandleWidgetClick (GameObject gb)
	{
		if (!CheckBtnCanClick (gb)) {
			return;
		}

		base.HandleWidgetClick (gb);

		if (gb == null)
			return;
		switch (gb.name) {
		case "bg":
			InitWindow (false);
			break;
		case "btn":
			HandleStartTask ();
			break;
		default:
			// Any other widget is passed to the item handler, which ignores objects not in
			// m_resMap.
			HandleItemClick (gb);
			break;
		}


	}

	private void HandleItemClick (GameObject gb)
	{
		ResItem itemData;
		if (m_resMap.TryGetValue (gb.transform, out itemData)) {
			if (m_curSelect != null)
				SetActive (GetTrans (m_curSelect, "light"), false);
			SetActive (GetTrans (gb.transform, "light"), true);
			m_curSelect = gb.transform;
			// The chosen item is the one HandleStartTask checks and accepts with.
			m_itemRes = itemData;
		}

	}

	private void HandleStartTask ()
	{
		// When the player holds none of the selected item, the purchase window opens for
		// m_topQualityId, the highest ID found, rather than the selected item.
		if (PackSys.CreateInstance ().GetItemByID (m_itemRes.ID).num <= 0) {
			GameRoot.Instance.GetLuaSystem ("MallSys").CallLuaFunc("ShowBuyItemWindow", m_topQualityId);
			return;
		}

		Task task; 
		int result = TaskSys.Instance.GetCanAcceptTaskByItem (m_itemRes.ID, true, out task);
		// Only a result of 0 goes on. The button is greyed for five seconds and is un-greyed only
		// if the window is still open. The accept callback closes the window.
		if (result == 0) {
			SetGray (m_btnAcceptTask, true);
			TimerSys.Instance.AddTimerEventByLeftTime (delegate() {
				if (m_open) {
					SetGray (m_btnAcceptTask, false);
				}
			}, 5f);

			TaskSys.Instance.SendTaskAcceptReq (task.ID, delegate {
				InitWindow (false);
			});
		}
	}

	private void HandleWindowOpen(bool open, TortaDorWindowEnum windowEnum, string luaWindowName){
		if (!open && luaWindowName == "shopping_purchase_window") {
			// Scans from the end, so only the last active button has its count refreshed.
			for (int i = m_itemBtnList.Count-1; i >=0; --i) {
				if (m_itemBtnList[i].gameObject.activeSelf) {
					ResItem item;
					if (!m_resMap.TryGetValue (m_itemBtnList [i], out item)) {
						return;
					}
					SetupItem (m_itemBtnList [i], item);
					return;
				}
			}

		}
	
	}


}
