/*
 * Shows the guild escort-guard schedule, split into one tab per country, and lets a guild leader
 * take a departure slot and open the salary and store actions. InitWindowDetail groups
 * GuildSys.YabiaoData by the departure entry's country into m_guardDataMap, then selects the
 * player's own country tab. HandleClickMenu shows that country's scroll view and lets RefreshItem
 * fill each row. Clicks are routed by widget name, and the row's button rebuilds the departure ID
 * from the row name. The actual start, salary and store work is delegated to the public Action
 * fields, which the owner must assign.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildYaBiaoGuardWindow : WindowRoot
{
	/// <summary>
	/// Pairs a carriage record with its departure-time resource entry; rows read the schedule
	/// (time, bail) from m_res and the live state (guild name, car count, money) from m_data.
	/// </summary>
	private class GuardData
	{
		public CarriageItem m_data;

		public ResDepartureTime m_res;

		public GuardData(CarriageItem data, ResDepartureTime res)
		{
			m_data = data;
			m_res = res;
		}
	}

	private class ScrollViewData
	{
		public Vector2 m_scrollViewItemScale = new Vector2(0f, 0f);

		public Transform m_menuBtn;

		public Transform m_scrollViewRoot;

		public TortaDorScollView m_scrollView;

		public GameObject m_scrollViewItem;

		public List<CScrollConstruct> m_scrollViewCSList;
	}

	public System.Action<int> m_actionStartGuard;

	public System.Action m_actionDistributeSalary;

	public System.Action m_actionStore;

	/// <summary>
	/// Keyed 1 to 3, matching tab0 to tab2 and scroll_view_root_0 to _2, so a key equals the
	/// country number that HandleClickMenu selects.
	/// </summary>
	private Dictionary<int, ScrollViewData> m_scrollViewData = new Dictionary<int, ScrollViewData>();

	/// <summary>
	/// Country number to the guard rows of that country, rebuilt on each open.
	/// </summary>
	private Dictionary<int, List<GuardData>> m_guardDataMap = new Dictionary<int, List<GuardData>>();

	private int m_curCountry;

	private bool m_isLeader;

	private Transform m_transSalary;

	private Transform m_transGetSalaryBtn;

	private Transform m_transStoreBtn;

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();
		SetUIElement();
		// Registers an open callback for the guild_husong_ui_window entry that asks GuildSys to
		// show this window.
		TortaDorWindowMgr.Instance.AddOpenWinFunction(TortaDorWindowEnum.guild_husong_ui_window, null, delegate
		{
			GuildSys.Instance.ShowYaBiaoGuildGuardWindow();
		});
	}

	private void SetUIElement()
	{
		m_transSalary = GetTrans(GetTrans("wage"), "num");
		m_transGetSalaryBtn = GetTrans("btn_salary");
		m_transStoreBtn = GetTrans("btn_store");
		m_scrollViewData.Clear();
		Transform trans = GetTrans(GetTrans("escort_window"), "left");
		for (int i = 1; i <= 3; i++)
		{
			ScrollViewData scrollViewData = new ScrollViewData();
			scrollViewData.m_menuBtn = GetTrans(trans, "tab" + (i - 1));
			// All three tabs use the same "items/item" template.
			scrollViewData.m_scrollViewItem = GetTrans(GetTrans("items"), "item").gameObject;
			scrollViewData.m_scrollViewRoot = GetTrans("scroll_view_root_" + (i - 1));
			m_scrollViewData.Add(i, scrollViewData);
		}
	}

	private void InitWindowDetail()
	{
		GuildTitleType guildMyJob = GuildSys.Instance.GetGuildMyJob();
		// The player counts as a leader when their job value is not 0 and is at most VICE_LEADER;
		// this gates both the salary button and taking a slot.
		m_isLeader = guildMyJob != 0 && guildMyJob <= GuildTitleType.VICE_LEADER;
		List<CarriageItem> yabiaoData = GuildSys.Instance.YabiaoData;
		// When YabiaoData is null the map keeps the previous open's rows.
		if (yabiaoData != null)
		{
			m_guardDataMap.Clear();
			for (int i = 0; i < yabiaoData.Count; i++)
			{
				ResDepartureTime resDepartureTime = ResourceSys.Instance.GetEntry<ResDepartureTimeList>(yabiaoData[i].id) as ResDepartureTime;
				// Carriages with no matching departure entry are dropped, because the country and
				// time come only from that entry.
				if (resDepartureTime != null)
				{
					List<GuardData> value;
					if (!m_guardDataMap.TryGetValue(resDepartureTime.country, out value))
					{
						value = new List<GuardData>();
						m_guardDataMap.Add(resDepartureTime.country, value);
					}
					value.Add(new GuardData(yabiaoData[i], resDepartureTime));
				}
			}
		}
		SetGray(m_transGetSalaryBtn, !m_isLeader);
		RefreshSalary();
		// Opens on the player's own country tab, which is the only tab whose rows can be
		// activated.
		HandleClickMenu(CCountrySys.Instance.m_countryInfo.m_country);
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
				case "unSelect":
				case "select":
				{
					int result;
					// The tab object is named "tab" plus a zero-based index, so "tab1" parses to 1
					// and selects country key 2.
					if (int.TryParse(gb.transform.parent.name.Substring(3), out result))
					{
						HandleClickMenu(result + 1);
					}
					break;
				}
				case "btn_activate":
					HandleItemClick(gb);
					break;
				case "btn_salary":
					if (m_actionDistributeSalary != null)
					{
						m_actionDistributeSalary();
					}
					break;
				case "btn_store":
					if (m_actionStore != null)
					{
						m_actionStore();
					}
					break;
				case "btn_problem":
					ShowHelpInfoWindow();
					break;
				}
			}
		}
	}

	private void HandleClickMenu(int country)
	{
		// Remembered so that OnStartGuardSuccess can tell whether the visible tab still needs
		// redrawing.
		m_curCountry = country;
		bool needShowBtn = country == CCountrySys.Instance.m_countryInfo.m_country;
		foreach (KeyValuePair<int, ScrollViewData> item in m_scrollViewData)
		{
			if (item.Key == country)
			{
				List<GuardData> value;
				SetActive(item.Value.m_scrollViewRoot, true);
				// The scroll view and its construct list are built on first selection of a tab and
				// reused afterwards.
				if (item.Value.m_scrollViewCSList == null)
				{
					item.Value.m_scrollViewCSList = new List<CScrollConstruct>();
					item.Value.m_scrollViewCSList.Add(new CScrollConstruct(item.Value.m_scrollViewItem, item.Value.m_scrollViewItemScale));
				}
				if (item.Value.m_scrollView == null)
				{
					item.Value.m_scrollView = new TortaDorScollView(item.Value.m_scrollViewRoot, item.Value.m_scrollViewCSList);
				}
				// A country with no rows leaves whatever the scroll view last showed.
				if (m_guardDataMap.TryGetValue(country, out value) && value.Count > 0)
				{
					System.DateTime currentDate = TimerSys.Instance.GetCurrentDate();
					// The time of day in seconds is read once here, so rows that scroll into view
					// later still use the time the tab was selected. For example, 14:30:00 gives
					// 52200.
					int curSec = currentDate.Hour * 3600 + currentDate.Minute * 60 + currentDate.Second;
					List<CScrollGet> list = new List<CScrollGet>();
					list.Add(new CScrollGet(0, value.Count, delegate(Transform trans, int transIndex)
					{
						RefreshItem(trans, value[transIndex], needShowBtn, curSec);
					}));
					item.Value.m_scrollView.GetScrollView(list);
				}
				SetActive(GetTrans(item.Value.m_menuBtn, "select"), true);
				SetActive(GetTrans(item.Value.m_menuBtn, "unSelect"), false);
			}
			else
			{
				SetActive(item.Value.m_scrollViewRoot, false);
				SetActive(GetTrans(item.Value.m_menuBtn, "select"), false);
				SetActive(GetTrans(item.Value.m_menuBtn, "unSelect"), true);
			}
		}
	}

	private void RefreshItem(Transform trans, GuardData data, bool showBtn, int curSec)
	{
		// HandleItemClick reads the departure ID back from this name by skipping the
		// five-character "item_" prefix.
		trans.name = "item_" + data.m_res.ID;
		Transform startTimeTrans = GetTrans(trans, "start_time");
		Transform guildTrans = GetTrans(trans, "guild");
		Transform moneyTrans = GetTrans(trans, "num_money");
		Transform carNumTrans = GetTrans(trans, "car_num");
		Transform goldTrans = GetTrans(trans, "num_gold");
		Transform activateBtnTrans = GetTrans(trans, "btn_activate");
		SetLabel(startTimeTrans, TortaDorTools.GetTimeStrHourMin(data.m_res.time));
		SetLabel(moneyTrans, data.m_res.bail);
		SetLabel(carNumTrans, data.m_data.num);
		SetLabel(goldTrans, data.m_data.finished ? data.m_data.money : 0);
		SetLabel(guildTrans, data.m_data.name);
		// A row is active only on the own-country tab, when no guild has taken the slot yet (empty
		// name) and the departure time is still ahead. For example, curSec 52200 against a time of
		// 54000 stays active.
		showBtn = (showBtn && data.m_data.name == "" && curSec < data.m_res.time);
		SetGray(activateBtnTrans, !showBtn);
	}

	private void HandleItemClick(GameObject gb)
	{
		int index;
		// The button's grandparent is the row, named "item_" plus the departure ID by RefreshItem.
		if (int.TryParse(gb.transform.parent.parent.name.Substring(5), out index))
		{
			// Checks run in order and only the first one that fails shows its tip.
			if (!m_isLeader)
			{
				ShowTips(TextData.GetText(400771));
			}
			else if (!GuildSys.Instance.CheckGuildFunctionLevel(GuildMenuType.YaBiaoGuard))
			{
				ShowTips(TextData.GetText(68017));
			}
			else if (GuildSys.Instance.LeftGuardTime == 0)
			{
				ShowTips(TextData.GetText(400772));
			}
			else if (!CountryYaBiaoSys.Instance.IsInYunBiaoTime())
			{
				ShowTips(TextData.GetText(66));
			}
			else if (m_actionStartGuard != null)
			{
				// The confirmation window reads its OK callback and text from static fields, so
				// these must be set before it opens; the guard starts only on OK.
				HandleErrorWindow.m_okCallBack = delegate
				{
					m_actionStartGuard(index);
				};
				ResDepartureTime resDepartureTime = ResourceSys.Instance.GetEntry<ResDepartureTimeList>(index) as ResDepartureTime;
				// The confirmation text includes the slot's bail.
				HandleErrorWindow.m_contentStr = TextData.GetText(2000003, resDepartureTime.bail.ToString());
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true);
			}
		}
	}

	public void RefreshSalary()
	{
		SetLabel(m_transSalary, GuildSys.Instance.LeftGuardSalary);
	}

	/// <summary>
	/// After a guard starts, the visible list is redrawn only if it is the player's own country,
	/// which is the only one whose rows changed buttons.
	/// </summary>
	public void OnStartGuardSuccess()
	{
		if (m_curCountry == CCountrySys.Instance.m_countryInfo.m_country)
		{
			HandleClickMenu(m_curCountry);
		}
	}
}
