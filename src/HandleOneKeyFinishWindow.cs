/*
 * A confirm dialog that finishes a task in one step for a price. SetupWindow shows the window's
 * children and picks a cost and reward preview based on task type 6, task type 11 or any other
 * type. A finished loop task skips the dialog: it claims its reward at once and closes. Otherwise
 * the reward entries gather in m_srcList, GetRewardList merges them into m_rewardList, and
 * SetupReward fills the slots. YesBtn checks the pack against m_costID and m_totalCost, then sends
 * the one-key-finish request. InitWindow(false) resets all per-task state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using zenrelin;

public class HandleOneKeyFinishWindow : WindowRoot
{
	public Action m_afterCallback;
	/// <summary>
	/// Item whose pack count pays the cost; SetupWindow resets it to 100030, and only the type 11
	/// path may change it.
	/// </summary>
	private int m_costID = 100030;
	private List<RewardItem> m_rewardList = new List<RewardItem>();
	private List<RateDropItem> m_srcList = new List<RateDropItem>();
	/// <summary>
	/// Id of the timer that re-enables YesBtn, or -1 when no timer is pending.
	/// </summary>
	private int m_btnTimer = -1;

	private int m_cost;
	private int m_totalCost;

	private int m_playerLevelLimit;
	private float m_ratioEXPToGold;

	zenrelin.Task m_curTask;
	Transform m_labelContent1;
	Transform m_labelContent2;
	Transform m_btnOk;

	/// <summary>
	/// Set once GetRewardList has built m_rewardList; only closing the window clears it, so later
	/// calls return the cached list.
	/// </summary>
	bool m_combinedReward = false;

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera (open, false);
		base.InitWindow (open, state);

		// Opening hides every child; SetupWindow shows them again once a task is supplied.
		if (open) {
			int count = m_currentTrans.childCount;
			for (int i = 0; i < count; i++) {
				SetActive (m_currentTrans.GetChild (i), false);
			}
		} else {
			m_afterCallback = null;
			m_curTask = null;
			m_combinedReward = false;
			m_srcList.Clear ();
			// Cancels a pending re-enable timer so its callback cannot touch the closed window.
			if (m_btnTimer > 0) {
				TimerSys.Instance.RemoveTimerEvt(m_btnTimer);
				m_btnTimer = -1;
			}
		}
	}

	protected override void CreateWindow ()
	{		
		base.CreateWindow ();
		m_playerLevelLimit = (int)ConstantsData.GetValue (70005);
		m_ratioEXPToGold = ConstantsData.GetValue (800765);
		m_cost = (int)ConstantsData.GetValue (501332);
		m_labelContent1 = GetTrans("content1");
		m_labelContent2 = GetTrans("content2");
		m_btnOk = GetTrans("YesBtn");
	}
	
	/// <summary>
	/// Call after the window is created, since the section methods use the transforms that
	/// CreateWindow caches.
	/// </summary>
	public void SetupWindow(zenrelin.Task task)
	{
		int count = m_currentTrans.childCount;
		for (int i = 0; i < count; i++) {
			SetActive (m_currentTrans.GetChild (i), true);
		}

		SetGray (m_btnOk, false, true);

		m_curTask = task;
		m_costID = 100030;

		switch (m_curTask.type)
		{
		case 6:
			SetLoopTaskSection();
			break;
		case 11:
			SetWeekLoopTaskSection();
			break;
		default:
			SetDefaultTaskSection();
			break;
		}
	}

	/// <summary>
	/// Appends one task's rewards to m_srcList, scaled by cof; callers clear m_srcList first when
	/// they need a fresh list.
	/// </summary>
	void SetTaskRewardList(zenrelin.Task task = null, float cof = 1.0f)
	{
		if (task == null)
			task = m_curTask;

		// A cof of 1 lets TaskSys write straight into m_srcList; any other cof scales a separate
		// list before copying it.
		if (Mathf.Abs (cof - 1.0f) < 0.0001F)
		{
			TaskSys.Instance.GetTaskReward (task, 1, -1, m_srcList);
			return;
		}
		else
		{
			List<RateDropItem> srcList = TaskSys.Instance.GetTaskReward (task, 1, -1, null);
			for (int i = 0, iMax = srcList.Count; i < iMax; i++) 
			{
				// The product is truncated: num 5 with cof 3 gives 15, and num 3 with cof 0.5
				// gives 1.
				srcList[i].num = (int)(srcList[i].num * cof);
				m_srcList.Add (srcList [i]);
			}
		}
	}

	List<RewardItem> GetRewardList()
	{
		if (m_combinedReward)
			return m_rewardList;

		m_combinedReward = true;
		m_rewardList.Clear ();

		// Merges entries with the same id, so two entries of id 7 with 10 and 5 become one item of
		// 15.
		Dictionary<int, RewardItem> rewardDic = new Dictionary<int, RewardItem> ();
		RewardItem item;
		for (int i = 0, iMax = m_srcList.Count; i < iMax; i++) 
		{
			int id = m_srcList[i].id;
			int count = m_srcList[i].num;
			// At or above m_playerLevelLimit, id 100040 is counted as id 100000, scaled by
			// m_ratioEXPToGold and truncated.
			if (id == 100040 && CAccMgr.Instance.Level >= m_playerLevelLimit)
			{
				id = 100000;
				count = (int)(count * m_ratioEXPToGold);
			}
			if (!rewardDic.TryGetValue (id, out item))
			{
				item = new RewardItem (id, count);
				rewardDic.Add (id, item);
			}
			else
			{
				item.m_num += count;
			}
		}

		m_rewardList.AddRange (rewardDic.Values);

		return m_rewardList;
	}

	void SetDefaultTaskSection()
	{
		m_srcList.Clear ();

		SetLabel (m_labelContent1, TextData.GetText (2000264));
		m_totalCost = m_cost;
		SetLabel (m_labelContent2, TextData.GetText(2000265, new string[]{m_totalCost.ToString(), TextData.GetText(400502)}));

		SetTaskRewardList ();

		SetupReward ();
	}

	void SetLoopTaskSection()
	{
		// Progress is 1 when the loop main is neither accepted nor finished, and finished counts
		// as full progress.
		int curLoopTimes = 1;
		int needLoopTimes = m_curTask.completeTimes;

		TaskStatus task = TaskSys.Instance.GetLoopMain ();
		
		if (task.m_state == TaskStateType.TST_Accepted)
		{
			curLoopTimes = task.m_progress;
		}
		else if (task.m_state == TaskStateType.TST_Finished)
		{
			curLoopTimes = needLoopTimes;
		}

		// All rounds are already done, so the reward is claimed directly and the dialog closes
		// without charging anything.
		if (curLoopTimes >= needLoopTimes)
		{
			m_srcList.Clear ();
			SetTaskRewardList ();
			int taskId = m_curTask.ID;
			string title = TextData.GetText (EnumText.ET_CompleteTask, new string[] { m_curTask.taskName });
			UITempDataPool.InsetData (EnumUITempData.ETD_RewardData, new RewardData(title, GetRewardList()));
			TaskSys.Instance.SendReceiveReward(taskId, delegate(TaskStatus commitTask) 
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, taskId);
			});
			InitWindow(false);
		}
		else
		{
			m_srcList.Clear ();
			
			SetTaskRewardList ();
			
			SetLabel (m_labelContent1, TextData.GetText (2000266));
			// Each remaining round costs m_cost; with 10 rounds needed, 7 done and a cost of 20,
			// the total is 60.
			m_totalCost = (needLoopTimes - curLoopTimes) * m_cost;
			SetLabel (m_labelContent2, TextData.GetText(2000265, new string[]{m_totalCost.ToString(), TextData.GetText(400502)}));

			// Adds the rewards for rounds cur+1 through need (rounds 8, 9 and 10 above) after the
			// current task's own rewards.
			for (int i = curLoopTimes+1; i <= needLoopTimes; i++)
			{
				TaskSys.Instance.GetFixTaskReward(null, 6, i, -1, m_srcList);
			}

			SetupReward ();
		}
	}

	void SetWeekLoopTaskSection()
	{
		int curLoopTimes = 1;
		int needLoopTimes = m_curTask.completeTimes;
		
		TaskStatus task = TaskSys.Instance.GetWeekLoopMain ();
		
		if (task.m_state == TaskStateType.TST_Accepted)
		{
			curLoopTimes = task.m_progress;
		}
		else if (task.m_state == TaskStateType.TST_Finished)
		{
			curLoopTimes = needLoopTimes;
		}

		m_costID = (int)ConstantsData.GetValue(501933);
		string costName;
		// The alternative item is used only when no round has progressed and the pack holds at
		// least one; otherwise the cost falls back to item 100030 at a price per remaining round.
		if (curLoopTimes > 0 || PackSys.CreateInstance().GetItemByID(m_costID).num <= 0)
		{
			m_costID = 100030;
			m_totalCost = (needLoopTimes - curLoopTimes) * (int)ConstantsData.GetValue(501934);
			costName = TextData.GetText(400502);
		}
		else
		{
			m_totalCost = (int)ConstantsData.GetValue(501926);
			ResItem resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_costID) as ResItem;
			if (resItem != null)
				costName = resItem.name;
			else
				costName = "";
		}

		if (curLoopTimes >= needLoopTimes)
		{
			m_srcList.Clear();
			// Weekly rewards use the loop main's star count instead of 1.
			TaskSys.Instance.GetTaskReward(m_curTask, task.m_star, -1, m_srcList);
			int taskId = m_curTask.ID;
			string title = TextData.GetText (EnumText.ET_CompleteTask, new string[] { m_curTask.taskName });
			UITempDataPool.InsetData (EnumUITempData.ETD_RewardData, new RewardData(title, GetRewardList()));
			TaskSys.Instance.SendReceiveReward(taskId, delegate(TaskStatus commitTask) 
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, taskId);
			});
			InitWindow(false);
		}
		else
		{
			SetLabel (m_labelContent1, TextData.GetText (2000266));
			SetLabel (m_labelContent2, TextData.GetText(2000265, new string[]{m_totalCost.ToString(), costName}));
			
			m_srcList.Clear();
			TaskSys.Instance.GetTaskReward(m_curTask, task.m_star, -1, m_srcList);

			LoopTaskInfo info = ResourceSys.Instance.GetEntry<ResLoopTaskList>(m_curTask.ID) as LoopTaskInfo;

			if (info != null && info.Settled.Count > 0)
			{
				zenrelin.Task roundTask = ResourceSys.Instance.GetEntry<ResTaskList>(info.Settled[0].TaskID) as zenrelin.Task;
				if (roundTask != null)
				{
					// Adds the first settled round task's rewards multiplied by the remaining
					// rounds, e.g. need 10 and current 4 gives cof 6.
					SetTaskRewardList(roundTask, needLoopTimes - curLoopTimes);
				}
			}
			
			SetupReward ();
		}

	}

	void SetupReward()
	{
		List<RewardItem> listItem = GetRewardList ();
		int count = listItem.Count;

		Transform itemTB;
		// Exactly four slots, reward_item0 to reward_item3, exist; merged rewards past the fourth
		// are not shown.
		for (int i = 0; i <= 3; i++)
		{
			itemTB = GetTrans("reward_item" + i);
			if (i < count)
			{
				SetActive(itemTB, true);
				ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(listItem[i].m_id) as ResItem;
				// A missing item entry leaves the slot active but unfilled.
				if (item != null)
				{
					SetSprite(GetTrans(itemTB, "icon"), item.type == 6 ? item.icon1 : item.icon);
					SetItemQulity(GetTrans(itemTB, "frame"), item);
					SetLabel(GetTrans(itemTB, "num"), listItem[i].m_num);
					InitToolShowItem(itemTB, item, false);
				}
			}
			else
			{
				SetActive(itemTB, false);
			}
		}
	}

	protected override void HandleWidgetClick (GameObject gb)
	{
		// A rejected click returns before the base handler runs.
		if (!CheckBtnCanClick (gb))
		{
			return;
		}

		base.HandleWidgetClick (gb);

		if(gb == null)
		{
			return;
		}
		switch(gb.name)
		{
		case "bg_blk":
		case "NoBtn":
		{
			InitWindow(false);
			break;
		}
		case "YesBtn":
		{
			if (m_curTask != null)
			{
				// Not enough of the cost item: HandleNotEnough runs and no request is sent.
				if (PackSys.CreateInstance().GetItemByID(m_costID).num < m_totalCost)
				{
					HandleNotEnough(m_costID);
				}
				else
				{
					tortador.CSPackageBody msgToServer = new tortador.CSPackageBody();
					msgToServer.taskOneKeyFinishReq = new tortador.CSTaskOneKeyFinishReq();
					msgToServer.taskOneKeyFinishReq.id = m_curTask.ID;
					// The task and callback are captured locally because InitWindow(false) nulls
					// the fields before the response may arrive.
					zenrelin.Task sentTask = m_curTask;
					Action afterCallback = m_afterCallback;
					CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_TASK_ONEKEY_FINISH, msgToServer, delegate(tortador.SCPackage msg) { 
						// A nonzero errno leaves the window open and shows nothing.
						if (msg.head.errno == 0)
						{
							string title = TextData.GetText (EnumText.ET_CompleteTask, new string[] { sentTask.taskName });

							UITempDataPool.InsetData (EnumUITempData.ETD_RewardData, new RewardData(title, m_rewardList));
							TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, sentTask.ID);
							
							if (afterCallback != null)
								afterCallback();
							
							InitWindow(false);
						}
					});

					// Grays YesBtn to block repeated requests; the timer restores it after a left
					// time of 3.
					SetGray(m_btnOk, true);
					m_btnTimer = TimerSys.Instance.AddTimerEventByLeftTime(delegate{
						SetGray(m_btnOk, false, true);
						m_btnTimer = -1;
					}, 3);
				}
			}
			break;
		}
		default:
			break;
		}
	}
}

/// <summary>
/// One reward line: item id, amount, and an extra amount that defaults to 0.
/// </summary>
public class RewardItem
{
	public int m_id;
	public int m_num;
	public int m_addNum;
	public RewardItem(int id, int num, int addNum = 0)
	{
		m_id = id;
		m_num = num;
		m_addNum = addNum;
	}
}

/// <summary>
/// Title and items passed to the completion window through UITempDataPool; the constructor leaves
/// m_btnText unset.
/// </summary>
public class RewardData
{
	public string m_tittle;
	public List<RewardItem> m_itemList;
	public string m_btnText;
	public RewardData(string tittle, List<RewardItem> item_list)
	{
		m_tittle = tittle;
		// The list is stored by reference, not copied.
		m_itemList = item_list;
	}
}
