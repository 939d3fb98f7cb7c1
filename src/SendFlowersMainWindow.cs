/*
 * Drives the send-flowers panel. Each flower tier's row shows its price, lock state and reward,
 * and choosing one forwards the flower id to a second window; a vertical scrolling log lists
 * received flowers. CreateWindow loads the one-line and two-line row prefabs and subscribes to two
 * events: one appends a single new log entry, the other re-runs the full refresh. Opening calls
 * initStaticWindowPara, which calls initWindowPara and then showRecordFlowers. That rebuilds the
 * log by recycling row transforms through per-height used and free lists, placing each entry below
 * the previous one and summing heights so ToBottom can scroll to the latest entry.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;

public class SendFlowersMainWindow : WindowRoot
{
	private BoxCollider m_dragCameraBoxColider;

	private bool isTest = true;

	private int m_flowersItemCount;

	private int showFlowerItemIndex;

	private string recieverName = "";

	private Transform m_rootTrans;

	private TortaDorScollView m_scrollView;

	/// <summary>
	/// Counts entries added during a full rebuild; SetTrans treats a value of 1 as the first entry
	/// and leaves it at its start position.
	/// </summary>
	private int m_curShowItemNum;

	private GameObject m_flowerContent_item1;

	private GameObject m_flowerContent_item2;

	private UIDraggableCamera m_draggableCamera;

	private bool m_hasOpened;

	private Transform m_rewardTime;

	/// <summary>
	/// Local position of the most recently placed log entry; the next entry is placed one entry
	/// height below it.
	/// </summary>
	private Vector3 m_lastItemPos = Vector3.zero;

	private ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;

	private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

	private List<Vector3> m_itemStartPosList = new List<Vector3>();

	/// <summary>
	/// Entry heights: y is 32.72 for a one-line entry and 61.5 for a two-line entry. They size the
	/// two scroll templates and drive every position and total-height step.
	/// </summary>
	private Vector2 m_infoScrollViewScale1 = new Vector2(0f, 32.72f);

	private Vector2 m_infoScrollViewScale2 = new Vector2(0f, 61.5f);

	/// <summary>
	/// Line count (1 or 2) of the entry being placed; the previous entry's count, kept below,
	/// decides how far the next entry moves down.
	/// </summary>
	private int m_curItemRowNum = 1;

	private int m_lastItemRowNum = 1;

	private List<OppFlowerRecvInfo> m_showDataList = new List<OppFlowerRecvInfo>();

	/// <summary>
	/// Row pools: the used lists hold rows currently shown, and the free lists hold hidden rows
	/// that addMsgItem reuses before instantiating new copies. The row1 lists hold one-line prefab
	/// copies, the row2 lists two-line copies.
	/// </summary>
	private List<Transform> m_hasUsedTransListHash_row1 = new List<Transform>();

	private List<Transform> m_canUseTransListHash_row1 = new List<Transform>();

	private List<Transform> m_hasUsedTransListHash_row2 = new List<Transform>();

	private List<Transform> m_canUseTransListHash_row2 = new List<Transform>();

	/// <summary>
	/// Content height the log can show before ToBottom moves the camera.
	/// </summary>
	private int m_scrollViewMoveHeight = 150;

	/// <summary>
	/// Money label effect saved the first time a button is disabled, so it can be restored when the
	/// button is enabled again; a value of 0 means nothing has been saved yet.
	/// </summary>
	private UILabel.Effect m_sendEffectBak;

	private Rect m_dragBox;

	private Vector3 m_dragCameraStartPos;

	/// <summary>
	/// Sum of the heights of the entries added since initScrollBarPara reset it; ToBottom compares
	/// it with m_scrollViewMoveHeight.
	/// </summary>
	private float m_totalScrollViewHeight;

	private Vector3 m_dragCameraVisibleSize;

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, -1, false);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail();
		}
	}

	/// <summary>
	/// Destroys the scroll view content and releases the two row prefab instances loaded in
	/// CreateWindow.
	/// </summary>
	protected override void ClearMemory()
	{
		base.ClearMemory();
		if (m_scrollView != null)
		{
			m_scrollView.ClearAndDestoryFromMemory();
		}
		m_flowerContent_item1 = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "flower_content_item1");
		m_flowerContent_item2 = null;
		ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "flower_content_item2");
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_rootTrans = GetTrans("scroll_view_root");
		// New records arrive through this event: only the latest one is appended, without
		// rebuilding the log.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshShowSendFlowersMsg, delegate
		{
			ProcessNewMsg();
		});
		// Full refresh of tier rows, header and log, plus the remaining-sends counter.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshMainWindowSendFlowersMsg, delegate
		{
			initStaticWindowPara();
			RefreshRewardTimeTrans();
		});
		m_flowerContent_item1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "flower_content_item1", RessStorgeType.RST_Never);
		m_flowerContent_item2 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "flower_content_item2", RessStorgeType.RST_Never);
		// Scroll templates for one-line and two-line entries, each using the height from its scale
		// field.
		CScrollConstruct cScrollConstruct = new CScrollConstruct(m_flowerContent_item1, m_infoScrollViewScale1, 1);
		CScrollConstruct cScrollConstruct2 = new CScrollConstruct(m_flowerContent_item2, m_infoScrollViewScale2, 1);
		m_cscList.Clear();
		m_cscList.Add(cScrollConstruct);
		m_cscList.Add(cScrollConstruct2);
		m_rewardTime = GetTrans(GetTrans("cishu"), "num");
	}

	/// <summary>
	/// btn_choose1 to btn_choose3 map to flower types 1 to 3. Closing clears the retreat flag in
	/// the send-flowers system before hiding the window.
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (CheckBtnCanClick(gb))
		{
			base.HandleWidgetClick(gb);
			switch (gb.name)
			{
				case "btn_choose1":
					handleSendFlowers(1);
					break;
				case "btn_choose2":
					handleSendFlowers(2);
					break;
				case "btn_choose3":
					handleSendFlowers(3);
					break;
				case "btn_close":
					GameRoot.GetGameSystem<CSendFlowersSys>().setIsRetreat(false);
					InitWindow(false);
					break;
			}
		}
	}

	private void InitWindowDetail()
	{
		initStaticWindowPara();
		RefreshRewardTimeTrans();
	}

	/// <summary>
	/// Refreshes every tier row. The receiver id comes from the chat system's selected role unless
	/// the send-flowers system is in retreat mode, in which case that system supplies the id. Tier
	/// i uses data key 100 + i, so the dictionary must hold keys 101 up to 100 + Count.
	/// </summary>
	private void initStaticWindowPara()
	{
		int remainTimes = GameRoot.GetGameSystem<CSendFlowersSys>().getRemainTimes();
		int vipLv = VipSys.Instance.GetVipLv();
		int roleId = 0;
		if (!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
		{
			roleId = CChatSys.Instance.getCurSelectRoleInfoFromOther().m_roleId;
		}
		else
		{
			roleId = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
		}
		bool hasSent = GameRoot.GetGameSystem<CSendFlowersSys>().CheckIsSend(roleId);
		Dictionary<int, CSendFlowersSys.CFlowerItem> datalist = GameRoot.GetGameSystem<CSendFlowersSys>().getDatalist();
		for (int i = 1; i <= datalist.Count; i++)
		{
			Transform trans = GetTrans("item" + i);
			int flowerKey = 100 + i;
			// A VIP level below the tier's requirement locks the row: the requirement is added in
			// red, the choose button is hidden, the icon is grayed and the effect is turned off.
			if (vipLv < datalist[flowerKey].m_VipLevel)
			{
				SetLabel(GetTrans(trans, "txt_flower_num"), TextData.GetText(3705 + i) + "[f51414](" + TextData.GetText(3711, datalist[flowerKey].m_VipLevel.ToString()) + ")");
				SetActive(GetTrans(trans, "btn_choose" + i), false);
				SetLabel(GetTrans(GetTrans(trans, "ico_lock"), "txt_lock"), TextData.GetText(3711, datalist[flowerKey].m_VipLevel.ToString()));
				SetGray(GetTrans(trans, "ico_flower"), true);
				SetActive(GetTrans(trans, "songhuaFx"), false);
			}
			else
			{
				SetLabel(GetTrans(trans, "txt_flower_num"), TextData.GetText(3705 + i));
				SetGray(GetTrans(trans, "ico_flower"), false);
				SetActive(GetTrans(trans, "btn_choose" + i), true);
				// The price icon comes from the resource table entry for the tier's cost id.
				zenrelin.ResItem resItem = (zenrelin.ResItem)(object)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(datalist[flowerKey].m_costId);
				SetSprite(GetTrans(trans, "ico_money"), resItem.icon1);
				SetActive(GetTrans(trans, "ico_money"), true);
				SetLabel(GetTrans(trans, "txt_money_num"), datalist[flowerKey].m_costNum);
				SetActive(GetTrans(trans, "songhuaFx"), true);
			}
			// The reward is shown only while sends remain and this receiver has not yet been sent
			// to.
			if (remainTimes > 0 && !hasSent)
			{
				SetActive(GetTrans(trans, "txt_noreward"), false);
				SetActive(GetTrans(trans, "reward"), true);
				zenrelin.ResItem resItem2 = (zenrelin.ResItem)(object)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(datalist[flowerKey].m_reward[0].id);
				SetLabel(GetTrans(trans, "reward"), TextData.GetText(3710));
				SetSprite(GetTrans(trans, "ico_power"), resItem2.icon1);
				SetLabel(GetTrans(trans, "txt_power_num"), "X" + datalist[flowerKey].m_reward[0].num);
				// Every tier except the last gets its button ungrayed and clickable again, and any
				// money label effect saved earlier is put back.
				if (i != datalist.Count)
				{
					SetButton(GetTrans(trans, "btn_choose" + i), false);
					if (m_sendEffectBak != 0)
					{
						GetTrans(GetTrans(trans, "btn_choose" + i), "txt_money_num").GetComponent<UILabel>().effectStyle = m_sendEffectBak;
					}
				}
				continue;
			}
			SetActive(GetTrans(trans, "reward"), false);
			SetActive(GetTrans(trans, "txt_noreward"), true);
			// With sends left, the reason for no reward is the earlier send to this receiver;
			// otherwise the count ran out. Each case gets its own text.
			if (remainTimes > 0)
			{
				SetLabel(GetTrans(trans, "txt_noreward"), TextData.GetText(3733));
			}
			else
			{
				SetLabel(GetTrans(trans, "txt_noreward"), TextData.GetText(3731));
			}
			// The last tier is never disabled. With three tiers this is flower 3, which
			// sendFlowersToOther also accepts after a send.
			if (i == datalist.Count)
			{
				continue;
			}
			// With hasSent true, SetButton grays the button and disables it; the money label effect
			// is saved once and then cleared.
			SetButton(GetTrans(trans, "btn_choose" + i), hasSent);
			if (hasSent)
			{
				UILabel moneyLabel = GetTrans(GetTrans(trans, "btn_choose" + i), "txt_money_num").GetComponent<UILabel>();
				m_sendEffectBak = ((m_sendEffectBak != 0) ? m_sendEffectBak : moneyLabel.effectStyle);
				moneyLabel.effectStyle = UILabel.Effect.None;
			}
		}
		Transform item3Trans = GetTrans("item3");
		// Item3 shows a free label instead of its price when IsSendNineNineFlowerFirst returns
		// true and the player's VIP level meets the requirement of key 103.
		if (CSendFlowersSys.Instance.IsSendNineNineFlowerFirst() && VipSys.Instance.GetVipLv() >= datalist[103].m_VipLevel)
		{
			SetActive(GetTrans(item3Trans, "ico_money"), false);
			SetActive(GetTrans("label_free"), true);
			SetLabel(GetTrans("label_free"), TextData.GetText(400266));
		}
		else
		{
			SetActive(GetTrans(item3Trans, "ico_money"), true);
			SetActive(GetTrans("label_free"), false);
		}
		initWindowPara();
	}

	/// <summary>
	/// Fills the header from the send-flowers system with name, level, avatar head and charm value,
	/// then rebuilds the log.
	/// </summary>
	private void initWindowPara()
	{
		recieverName = GameRoot.GetGameSystem<CSendFlowersSys>().getSendName();
		string senderName = "";
		int senderLevel = 0;
		int retAvatarId = GameRoot.GetGameSystem<CSendFlowersSys>().getRetAvatarId();
		int charmValue = GameRoot.GetGameSystem<CSendFlowersSys>().getCharmValue();
		senderName = GameRoot.GetGameSystem<CSendFlowersSys>().getSendName();
		senderLevel = GameRoot.GetGameSystem<CSendFlowersSys>().getSenderLevel();
		Transform trans = GetTrans("bg_title");
		SetLabel(GetTrans(trans, "name"), senderName);
		SetLabel(GetTrans(trans, "text"), senderLevel);
		TextData.GetText(3705, senderName);
		SetSprite(GetTrans(trans, "ico_head"), GetHeadByAvatar(retAvatarId));
		SetLabel(GetTrans("txt_floInfo"), TextData.GetText(400267) + charmValue + string.Empty);
		showRecordFlowers();
	}

	/// <summary>
	/// Shows remaining sends against a fixed total of 5, for example 3/5.
	/// </summary>
	private void RefreshRewardTimeTrans()
	{
		SetLabel(m_rewardTime, CSendFlowersSys.Instance.getRemainTimes() + "/5");
	}

	/// <summary>
	/// Rebuilds the whole log: creates the scroll view once, reloads the records, returns every row
	/// to the free pools, then appends each record in order.
	/// </summary>
	private void showRecordFlowers()
	{
		if (m_scrollView == null)
		{
			m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, m_direction, null);
			m_scrollView.m_hasShowd = false;
		}
		m_showDataList = GameRoot.GetGameSystem<CSendFlowersSys>().getShowFlowersInfo();
		if (m_showDataList.Count > 0)
		{
			SetActive(GetTrans("txt_no_flower"), false);
		}
		else
		{
			SetActive(GetTrans("txt_no_flower"), true);
			SetLabel(GetTrans("txt_no_flower"), TextData.GetText(400268));
		}
		m_curShowItemNum = 0;
		List<CScrollGet> list = new List<CScrollGet>();
		list.Clear();
		// No records are passed to the scroll view here; each record is placed afterwards by
		// addMsgItem.
		list.Add(new CScrollGet(0, 0, null));
		m_scrollView.GetScrollView(list);
		m_draggableCamera = m_scrollView.getDraggableCamera();
		// The camera position at this point is the top of the log, and ToBottom and the drag box
		// are measured from it.
		m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
		Vector3 cameraPos = m_draggableCamera.transform.localPosition;
		// Depth is set two frames later, and only if the scroll view still exists by then.
		TimerSys.Instance.AddFrameEvtByLeftFrame(delegate
		{
			if (m_scrollView != null)
			{
				m_scrollView.SetDepth();
			}
		}, 2);
		// Must follow getDraggableCamera, because it reads the camera's BoxCollider size. It also
		// resets the total height before entries are added.
		initScrollBarPara();
		// Hides all rows from the previous build and moves them to the free pools before any are
		// reused.
		Clear();
		m_itemStartPosList = m_scrollView.getItemStartPos();
		// Both start positions are forced to (0, 71), so the first entry sits at y 71 whether it
		// has one line or two.
		m_itemStartPosList[0] = new Vector2(0f, 71f);
		m_itemStartPosList[1] = new Vector2(0f, 71f);
		m_lastItemPos = m_itemStartPosList[0];
		float listHeight = 0f;
		// The cameraPos accumulated in this loop is never applied; scrolling to the end is done by
		// ToBottom.
		for (int i = 0; i < m_showDataList.Count; i++)
		{
			m_curShowItemNum++;
			addMsgItem(i, false, m_showDataList.Count);
			Vector3 scrollStep = Vector3.zero;
			if (m_curItemRowNum == 2)
			{
				if (listHeight > m_scrollViewMoveHeight)
				{
					scrollStep.y += m_infoScrollViewScale2.y;
					cameraPos -= scrollStep;
				}
				listHeight += m_infoScrollViewScale2.y;
			}
			else
			{
				if (listHeight > m_scrollViewMoveHeight)
				{
					scrollStep.y += m_infoScrollViewScale1.y;
					cameraPos -= scrollStep;
				}
				listHeight += m_infoScrollViewScale1.y;
			}
		}
		ToBottom();
	}

	/// <summary>
	/// Scrolls so the newest entry is visible. Once content is taller than 150, the camera moves
	/// down by the excess and then up by 24. Example: a total of 200 gives camera y = start − 50 +
	/// 24 = start − 26. Shorter content leaves the camera where it is.
	/// </summary>
	private void ToBottom()
	{
		Vector3 dragCameraStartPos = m_dragCameraStartPos;
		if (m_totalScrollViewHeight > m_scrollViewMoveHeight)
		{
			dragCameraStartPos.y = m_dragCameraStartPos.y - (m_totalScrollViewHeight - m_scrollViewMoveHeight);
			m_draggableCamera.transform.localPosition = dragCameraStartPos + new Vector3(0f, 24f, 0f);
		}
	}

	/// <summary>
	/// Moves every used row of both heights back to its free pool and deactivates it, leaving both
	/// used lists empty.
	/// </summary>
	public void Clear()
	{
		List<Transform> hasUsedTransListHash_row = m_hasUsedTransListHash_row2;
		for (int i = 0; i < hasUsedTransListHash_row.Count; i++)
		{
			m_canUseTransListHash_row2.Add(hasUsedTransListHash_row[i]);
			NGUITools.SetActive(hasUsedTransListHash_row[i].gameObject, false);
		}
		hasUsedTransListHash_row.Clear();
		List<Transform> hasUsedTransListHash_row2 = m_hasUsedTransListHash_row1;
		for (int j = 0; j < hasUsedTransListHash_row2.Count; j++)
		{
			m_canUseTransListHash_row1.Add(hasUsedTransListHash_row2[j]);
			NGUITools.SetActive(hasUsedTransListHash_row2[j].gameObject, false);
		}
		hasUsedTransListHash_row2.Clear();
	}

	/// <summary>
	/// Appends only the last record of the reloaded list; addMsgItem turns idx -1 into that index.
	/// </summary>
	private void ProcessNewMsg()
	{
		m_showDataList = GameRoot.GetGameSystem<CSendFlowersSys>().getShowFlowersInfo();
		addMsgItem(-1, true);
	}

	/// <summary>
	/// Builds one log line for record idx, where a negative idx means the last record. It measures
	/// the text to choose a one-line or two-line row, reuses a pooled row of that height when one
	/// is free, places the row, and adds its height to the total.
	/// </summary>
	private void addMsgItem(int idx, bool isAdd = false, float speedNum = 1f)
	{
		if (idx < 0)
		{
			idx = m_showDataList.Count - 1;
		}
		// For appended entries, dragging is enabled only when at least one record exists.
		if (isAdd)
		{
			if (m_showDataList.Count > 0)
			{
				m_scrollView.setDragCameraTouched(true);
			}
			else
			{
				m_scrollView.setDragCameraTouched(false);
			}
		}
		Transform itemTrans = null;
		long currentDateTimeLong = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
		int secondsPerFourWeeks = 2419200;
		int secondsPerWeek = 604800;
		int secondsPerDay = 86400;
		int secondsPerHour = 3600;
		int secondsPerMinute = 60;
		string timeText = string.Empty;
		// Elapsed time is shown in the largest whole unit that fits. For example, 90000 seconds
		// gives 1 day (90000 / 86400 = 1) and 7200 gives 2 hours. Zero has its own text, and 1 to
		// 59 seconds show the raw count.
		int elapsedSeconds = (int)currentDateTimeLong - m_showDataList[idx].time;
		if (elapsedSeconds / secondsPerFourWeeks >= 1)
		{
			timeText = elapsedSeconds / secondsPerFourWeeks + TextData.GetText(400269);
		}
		else if (elapsedSeconds / secondsPerWeek >= 1)
		{
			timeText = elapsedSeconds / secondsPerWeek + TextData.GetText(400270);
		}
		else if (elapsedSeconds / secondsPerDay >= 1)
		{
			timeText = elapsedSeconds / secondsPerDay + TextData.GetText(400271);
		}
		else if (elapsedSeconds / secondsPerHour >= 1)
		{
			timeText = elapsedSeconds / secondsPerHour + TextData.GetText(400272);
		}
		else if (elapsedSeconds / secondsPerMinute >= 1)
		{
			timeText = elapsedSeconds / secondsPerMinute + TextData.GetText(400273);
		}
		else if (elapsedSeconds == 0)
		{
			timeText = TextData.GetText(400274);
		}
		else
		{
			timeText = elapsedSeconds + TextData.GetText(400275);
		}
		// Records sent by the local player get a replacement name text, written back into the
		// record itself.
		if (m_showDataList[idx].rid == CAccMgr.Instance.RID)
		{
			m_showDataList[idx].name = TextData.GetText(400276);
		}
		string txt = m_showDataList[idx].name + TextData.GetText(400277) + "[0eef48]" + recieverName + "[f6f5ff]" + TextData.GetText(400278) + WindowRoot.GetColorStrByFlowerIndex(m_showDataList[idx].flower_id) + TextData.GetText(3705 + m_showDataList[idx].flower_id) + "[f6f5ff] ( " + timeText + " )";
		// A one-line row is taken or created first. If the text then needs two lines, that row is
		// added to the one-line free pool.
		if (m_canUseTransListHash_row1.Count > 0)
		{
			itemTrans = m_canUseTransListHash_row1[0];
			itemTrans.name = "flower_content_item_x" + idx;
			m_canUseTransListHash_row1.RemoveAt(0);
		}
		else
		{
			GameObject newItem = Object.Instantiate(m_flowerContent_item1);
			newItem.name = "flower_content_item_x" + idx;
			itemTrans = newItem.transform;
		}
		// Measurement uses a separate copy of the one-line prefab, destroyed right after, so the
		// label of the row being shown is not involved.
		GameObject measureItem = Object.Instantiate(m_flowerContent_item1);
		int rowNum = computeMsgLabelNum(measureItem.transform, txt);
		Object.Destroy(measureItem);
		// Must be set before SetTrans, which reads it to pick the first entry's start position.
		m_curItemRowNum = rowNum;
		if (rowNum == 2)
		{
			m_canUseTransListHash_row1.Add(itemTrans);
			if (m_canUseTransListHash_row2.Count > 0)
			{
				itemTrans = m_canUseTransListHash_row2[0];
				m_canUseTransListHash_row2.RemoveAt(0);
			}
			else
			{
				GameObject newTwoRowItem = Object.Instantiate(m_flowerContent_item2);
				newTwoRowItem.name = "flower_content_item_x" + idx;
				itemTrans = newTwoRowItem.transform;
			}
			m_hasUsedTransListHash_row2.Add(itemTrans);
		}
		else
		{
			m_hasUsedTransListHash_row1.Add(itemTrans);
		}
		SetTrans(itemTrans, true, isAdd, idx);
		ShowItemContent(itemTrans, txt);
		// Recorded after placement so that the next entry moves down by this entry's height.
		m_lastItemRowNum = rowNum;
		updateScrollBarPara(idx, rowNum);
	}

	/// <summary>
	/// Parents the row under the scroll root, or this window's root when that lookup fails. It then
	/// sets layer and scale, computes the position, and links the row to the draggable camera so
	/// dragging a row scrolls the log.
	/// </summary>
	private void SetTrans(Transform trans, bool nextLine, bool isAdd, int idx)
	{
		Transform parentTrans = GetTrans(m_rootTrans, "scroll_view_root");
		if (parentTrans == null)
		{
			parentTrans = m_currentTrans;
		}
		trans.parent = parentTrans;
		WindowRoot.SetLayer(trans, trans.parent.gameObject.layer);
		trans.localScale = Vector3.one;
		Vector3 zero = Vector3.zero;
		if (m_direction == ScrollViewDirection.SVD_Vertical)
		{
			// The first record resets the running position to a start position chosen by its line
			// count.
			if (idx == 0)
			{
				if (m_curItemRowNum == 2)
				{
					m_lastItemPos = m_itemStartPosList[0];
				}
				else
				{
					m_lastItemPos = m_itemStartPosList[1];
				}
			}
			zero.x = m_lastItemPos.x;
			// Each entry after the first moves down by the previous entry's height: 32.72 after a
			// one-line entry, 61.5 after a two-line one. A rebuild detects the first entry by
			// m_curShowItemNum being 1; an append detects it by idx 0.
			if (nextLine)
			{
				if (isAdd)
				{
					if (idx != 0)
					{
						if (m_lastItemRowNum == 2)
						{
							m_lastItemPos.y -= m_infoScrollViewScale2.y;
						}
						else
						{
							m_lastItemPos.y -= m_infoScrollViewScale1.y;
						}
					}
				}
				else if (m_curShowItemNum != 1)
				{
					if (m_lastItemRowNum == 2)
					{
						m_lastItemPos.y -= m_infoScrollViewScale2.y;
					}
					else
					{
						m_lastItemPos.y -= m_infoScrollViewScale1.y;
					}
				}
			}
			zero.y = m_lastItemPos.y;
		}
		trans.localPosition = zero;
		// Reuses a UIDragCamera on the row or one of its children, adding one only if neither has
		// it.
		UIDragCamera uIDragCamera = trans.GetComponent<UIDragCamera>();
		if (uIDragCamera == null)
		{
			uIDragCamera = trans.GetComponentInChildren<UIDragCamera>();
			if (uIDragCamera == null)
			{
				uIDragCamera = trans.gameObject.AddComponent<UIDragCamera>();
			}
		}
		uIDragCamera.draggableCamera = m_draggableCamera;
		NGUITools.SetActive(trans.gameObject, true);
	}

	/// <summary>
	/// Returns 2 when the label's laid-out height exceeds 35 after the text is set, otherwise 1.
	/// </summary>
	private int computeMsgLabelNum(Transform trans, string msg)
	{
		int result = 1;
		SetLabel(GetTrans(trans, "txt_content"), msg);
		if (GetTrans(trans, "txt_content").GetComponent<UILabel>().localSize.y > 35f)
		{
			result = 2;
		}
		return result;
	}

	private void ShowItemContent(Transform trans, string msg)
	{
		SetLabel(GetTrans(trans, "txt_content"), msg);
	}

	private void initScrollBarPara()
	{
		m_totalScrollViewHeight = 0f;
		m_dragCameraVisibleSize = m_draggableCamera.transform.GetComponent<BoxCollider>().size;
	}

	/// <summary>
	/// Adds the entry height to the running total and recomputes the drag bounds from the camera
	/// start and visible size. Example: ten one-line entries give a total of 327.2.
	/// </summary>
	private void updateScrollBarPara(int idx, int RowNum)
	{
		if (RowNum == 1)
		{
			m_totalScrollViewHeight += m_infoScrollViewScale1.y;
		}
		else
		{
			m_totalScrollViewHeight += m_infoScrollViewScale2.y;
		}
		m_dragBox = new Rect(m_dragCameraStartPos.x, m_dragCameraStartPos.y, 0f - m_dragCameraVisibleSize.x, m_totalScrollViewHeight - m_dragCameraVisibleSize.y);
	}

	/// <summary>
	/// Checks the VIP requirement again at click time and shows an error window if it fails.
	/// Resolves the receiver the same way as initStaticWindowPara, and returns without a message
	/// when no role is selected in chat.
	/// </summary>
	public void handleSendFlowers(int type)
	{
		int vipLv = VipSys.Instance.GetVipLv();
		int roleId = 0;
		CSendFlowersSys.CFlowerItem flowerMesById = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerMesById(type);
		if (vipLv < flowerMesById.m_VipLevel)
		{
			HandleErrorWindow.m_contentStr = TextData.GetText(61020);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
			return;
		}
		if (!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
		{
			CRoleInfo curSelectRoleInfoFromOther = CChatSys.Instance.getCurSelectRoleInfoFromOther();
			if (curSelectRoleInfoFromOther == null)
			{
				return;
			}
			roleId = curSelectRoleInfoFromOther.m_roleId;
		}
		else
		{
			roleId = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
		}
		sendFlowersToOther(type, roleId);
	}

	/// <summary>
	/// A receiver who has already been sent to can still get flower 3; any other flower shows a tip
	/// instead. Otherwise the id is stored in the send-flowers system before the second window
	/// opens.
	/// </summary>
	public void sendFlowersToOther(int flowerId, int RoleId)
	{
		if (GameRoot.GetGameSystem<CSendFlowersSys>().CheckIsSend(RoleId) && flowerId != 3)
		{
			HandleErrTipsWindow.m_contentStr = TextData.GetText(3728);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0);
		}
		else
		{
			GameRoot.GetGameSystem<CSendFlowersSys>().setSendFlowerId(flowerId);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_sec_ui_window, true, 0);
		}
	}

	/// <summary>
	/// True grays the button and blocks clicks; false restores both together.
	/// </summary>
	public void SetButton(Transform trans, bool state)
	{
		SetGray(trans, state);
		SetClickable(trans, !state);
	}
}
