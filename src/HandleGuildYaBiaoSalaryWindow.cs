/*
 * Lets a leader split the guild's remaining guard salary among members before submitting it.
 * m_leftSalary is a working pool taken from GuildSys.LeftGuardSalary, and m_salaryMap holds each
 * member's pending share keyed by rid. Plus and minus buttons, held down, move salary between the
 * pool through a coroutine that speeds up. The equal-split button resets and recomputes every
 * visible share. Confirming hands the whole map to m_actionDistributeSalary, and
 * OnDistributeSalarySuccess clears the shares afterwards.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using tortador;
using zenrelin;

public class HandleGuildYaBiaoSalaryWindow : WindowRoot
{
	public class SalaryShowData
	{
		public  int m_salary;

		public Transform m_trans;

		public Transform m_salaryTrans;
	}

	public System.Action<Dictionary<int, SalaryShowData>> m_actionDistributeSalary;

	private Vector2 m_scrollViewItemScale = new Vector2(0f, 0f);

	private Dictionary<int, SalaryShowData> m_salaryMap = new Dictionary<int, SalaryShowData>();

	private int m_leftSalary;

	/// <summary>
	/// -1 means no cooldown timer is pending.
	/// </summary>
	private int m_timerSalary = -1;

	private int m_itemCnt;

	private Transform m_transSalaryBtn;

	private Transform m_transSalaryNum;

	private Transform m_scrollViewRoot;

	private TortaDorScollView m_scrollView;

	private GameObject m_scrollViewItem;

	private List<CScrollConstruct> m_scrollViewCSList;

	/// <summary>
	/// Non-null while a press-and-hold adjustment is running, so only one runs at a time.
	/// </summary>
	private Coroutine m_coSetSalary;

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail();
			return;
		}
		// Closing cancels the cooldown timer and any running hold so neither touches the UI after
		// the window is gone.
		if (m_timerSalary > 0)
		{
			TimerSys.Instance.RemoveTimerEvt(m_timerSalary);
			m_timerSalary = -1;
		}
		if (m_coSetSalary != null)
		{
			StopCoroutine(m_coSetSalary);
			m_coSetSalary = null;
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
	}

	private void SetUIElement()
	{
		m_transSalaryNum = GetTrans(GetTrans("wage"), "num");
		m_transSalaryBtn = GetTrans("btn_affirm");
		m_scrollViewRoot = GetTrans("rank_scroll_view_root");
		m_scrollViewItem = GetTrans("membership").gameObject;
	}

	private void InitWindowDetail()
	{
		// Members whose job value is above VICE_LEADER have the window closed straight away.
		if(((int)GuildSys.Instance.GetGuildMyJob()) > (int)GuildTitleType.VICE_LEADER)
		{
			InitWindow(false);
			return;
		}
	}

	public void RefreshScrollView(List<GuildMember> guildMembers)
	{
		// Each refresh restarts from the full remaining salary, and every share is reset to 0.
		m_leftSalary = GuildSys.Instance.LeftGuardSalary;
		foreach (SalaryShowData showData in m_salaryMap.Values)
		{
			showData.m_salary = 0;
		}
		if (m_scrollViewCSList == null)
		{
			m_scrollViewCSList = new List<CScrollConstruct>();
			m_scrollViewCSList.Add(new CScrollConstruct(m_scrollViewItem, m_scrollViewItemScale));
		}
		if (m_scrollView == null)
		{
			m_scrollView = new TortaDorScollView(m_scrollViewRoot, m_scrollViewCSList);
		}
		// DivideSalary and OnDistributeSalarySuccess use this count to walk GuildSys's member
		// list.
		m_itemCnt = guildMembers.Count;
		List<CScrollGet> list = new List<CScrollGet>();
		list.Add(new CScrollGet(0, m_itemCnt, delegate(Transform trans, int transIndex)
		{
			RefreshItem(trans, guildMembers[transIndex]);
		}));
		m_scrollView.GetScrollView(list);
		SetLabel(m_transSalaryNum, m_leftSalary);
	}

	private void RefreshItem(Transform trans, GuildMember memberData)
	{
		// The hold handlers read the rid back from this name by skipping the "item_" prefix.
		trans.name = "item_" + memberData.rid;
		SalaryShowData value;
		// A member gets a map entry only once their row has been drawn.
		if(!m_salaryMap.TryGetValue(memberData.rid, out value))
		{
			value = new SalaryShowData();
			m_salaryMap.Add(memberData.rid, value);
		}
		value.m_trans = trans;
		value.m_salaryTrans = GetTrans(trans, "label_salary");
		// Shares persist across redraws; the pool already accounts for them.
		SetLabel(value.m_salaryTrans, value.m_salary);
		SetVipTrans(GetTrans(trans, "vip"), memberData.vip);
		SetLabel(GetTrans(trans, "label_ID"), memberData.name);
		ResAvatar entry = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(memberData.avatar);
		if (entry != null)
		{
			SetGender(GetTrans(trans, "gender"), entry.sex);
		}
		SetLabel(GetTrans(trans, "label_rank"), memberData.level);
		SetLabel(GetTrans(trans, "label_duty"), TextData.GetText(GuildSys.m_titleTextMap[(GuildTitleType)memberData.job]));
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (CheckBtnCanClick(gb))
		{
			base.HandleWidgetClick(gb);
			if (!(gb == null))
			{
				string name = gb.name;
				switch (name)
				{
				case "btn_close":
					InitWindow(false);
					break;
				case "ico_problem":
					ShowHelpInfoWindow();
					break;
				case "btn_equally":
					DivideSalary();
					break;
				case "btn_affirm":
					// Submits only when the pool differs from GuildSys's remaining salary, for
					// example after some share was assigned. The callback gets the same dictionary
					// instance, not a copy.
					if (m_leftSalary != GuildSys.Instance.LeftGuardSalary && m_actionDistributeSalary != null)
					{
						Dictionary<int, SalaryShowData> showData = m_salaryMap;
						HandleErrorWindow.m_okCallBack = delegate
						{
							m_actionDistributeSalary(showData);
							// The confirm button stays grey for 3 seconds after submitting, or
							// until OnDistributeSalarySuccess clears it.
							SetGray(m_transSalaryBtn, true);
							m_timerSalary = TimerSys.Instance.AddTimerEventByLeftTime(delegate
							{
								SetGray(m_transSalaryBtn, false);
							}, 3f);
						};
						HandleErrorWindow.m_contentID = 2000249;
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
					}
					break;
				}
			}
		}
	}

	protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
	{
		base.HandleWidgetPressed(pressObj);
		switch (pressObj.m_GameObject.name)
		{
		case "subtract_ico":
		{
			// The icon's grandparent is the row named by RefreshItem, so the rid follows the
			// "item_" prefix.
			int rid = int.Parse(pressObj.m_GameObject.transform.parent.parent.name.Substring(5));
			// A second press while a hold is running is ignored.
			if (m_coSetSalary == null)
			{
				m_coSetSalary = StartCoroutine(QuicklyAddMemberSalary(rid, false));
			}
			break;
		}
		case "plus_ico":
		{
			int rid = int.Parse(pressObj.m_GameObject.transform.parent.parent.name.Substring(5));
			if (m_coSetSalary == null)
			{
				m_coSetSalary = StartCoroutine(QuicklyAddMemberSalary(rid, true));
			}
			break;
		}
		}
	}

	protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
	{
		base.HandleWidgetRelease(pressObj);
		string name = pressObj.m_GameObject.name;
		// Releasing either icon stops the hold at once; the coroutine also stops by itself when it
		// runs out of salary.
		if (name == "subtract_ico" || name == "plus_ico")
		{
			if (m_coSetSalary != null)
			{
				StopCoroutine(m_coSetSalary);
				m_coSetSalary = null;
			}
		}
	}

	/// <summary>
	/// Press-and-hold stepping. It moves 1 unit, then waits 0.6 s. After each full real-time second
	/// the wait shrinks five-fold (0.6, 0.12, 0.024, 0.0048). Once the wait is at most 0.01 s, the
	/// step size doubles every second instead.
	/// </summary>
	private IEnumerator QuicklyAddMemberSalary(int rid, bool isAdd)
	{
		if (isAdd)
		{
			float waitTime = 0.6f;
			float tmpTime = Time.realtimeSinceStartup;
			int addVal = 1;
			// Adding stops when the pool is empty; subtracting stops when this member's share
			// reaches 0.
			while (m_leftSalary > 0)
			{
				AddMemberSalary(rid, addVal);
				yield return new WaitForSeconds(waitTime);
				if (Time.realtimeSinceStartup - tmpTime >= 1f)
				{
					if (waitTime > 0.01f)
					{
						waitTime *= 0.2f;
					}
					else
					{
						addVal *= 2;
					}
					tmpTime = Time.realtimeSinceStartup;
				}
			}
		}
		else
		{
			SalaryShowData showData;
			if (m_salaryMap.TryGetValue(rid, out showData))
			{
				float waitTime = 0.6f;
				float tmpTime = Time.realtimeSinceStartup;
				int addVal = -1;
				while (showData.m_salary > 0)
				{
					AddMemberSalary(rid, addVal);
					yield return new WaitForSeconds(waitTime);
					if (Time.realtimeSinceStartup - tmpTime >= 1f)
					{
						if (waitTime > 0.01f)
						{
							waitTime *= 0.2f;
						}
						else
						{
							addVal *= 2;
						}
						tmpTime = Time.realtimeSinceStartup;
					}
				}
			}
		}
		// Clearing the handle lets the next press start a new hold.
		m_coSetSalary = null;
	}

	private void AddMemberSalary(int rid, int val)
	{
		SalaryShowData value;
		if (m_salaryMap.TryGetValue(rid, out value))
		{
			if (val < 0)
			{
				// Both directions are clamped, so the share plus the pool stays constant. For
				// example, a share of 3 with val -4 returns only 3, and a pool of 5 with val 8
				// gives only 5.
				int taken = Mathf.Min(value.m_salary, -val);
				m_leftSalary += taken;
				value.m_salary -= taken;
				SetLabel(value.m_salaryTrans, value.m_salary);
				SetLabel(m_transSalaryNum, m_leftSalary);
			}
			else if (m_leftSalary > 0)
			{
				int given = Mathf.Min(m_leftSalary, val);
				m_leftSalary -= given;
				value.m_salary += given;
				SetLabel(value.m_salaryTrans, value.m_salary);
				SetLabel(m_transSalaryNum, m_leftSalary);
			}
		}
	}

	private void DivideSalary()
	{
		// Starts again from the full remaining salary, so the new shares overwrite the old ones
		// instead of adding to them.
		m_leftSalary = GuildSys.Instance.LeftGuardSalary;
		int share = 1;
		// With a pool of 10 and 3 members the share is 3, leaving 1 in the pool. With a pool of 2
		// and 3 members the share falls back to 1, so the first two members get 1 and the third
		// gets 0.
		if (m_leftSalary > m_itemCnt)
		{
			share = m_leftSalary / m_itemCnt;
		}
		for (int i = 0; i < m_itemCnt; i++)
		{
			SalaryShowData salaryShowData;
			// Members whose rows were never drawn have no entry, so they are skipped and take
			// nothing from the pool.
			if (m_salaryMap.TryGetValue(GuildSys.Instance.m_data.m_guildMembers[i].rid, out salaryShowData))
			{
				if (m_leftSalary <= 0)
				{
					share = 0;
				}
				else
				{
					m_leftSalary -= share;
				}
				salaryShowData.m_salary = share;
				SetLabel(salaryShowData.m_salaryTrans, salaryShowData.m_salary);
			}
		}
		SetLabel(m_transSalaryNum, m_leftSalary);
	}

	/// <summary>
	/// After the server accepts a distribution, all shares are zeroed and the pool is re-read. Any
	/// pending cooldown is cancelled so the confirm button is usable again at once.
	/// </summary>
	public void OnDistributeSalarySuccess()
	{
		for(int i = 0; i < m_itemCnt; ++i)
		{
			SalaryShowData salaryShowData;
			if (m_salaryMap.TryGetValue(GuildSys.Instance.m_data.m_guildMembers[i].rid, out salaryShowData))
			{
				salaryShowData.m_salary = 0;
				SetLabel(salaryShowData.m_salaryTrans, salaryShowData.m_salary);
			}
		}
		m_leftSalary = GuildSys.Instance.LeftGuardSalary;
		SetLabel(m_transSalaryNum, m_leftSalary);
		if(m_timerSalary > 0)
		{
			TimerSys.Instance.RemoveTimerEvt(m_timerSalary);
			m_timerSalary = -1;
			SetGray(m_transSalaryBtn, false);
		}
	}
}
