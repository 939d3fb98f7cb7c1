/*
 * Shows a scrollable list of past country war records, drawn from the player's country's point of
 * view. CreateWindow attaches a vertical limited scroll view to "scroll_view_root", uses the
 * "Item" node as the row template and registers InitItem as the row fill callback. Opening the
 * window passes the CountryWarSys history count to the view, and InitItem then receives a row
 * transform and a record index. IsDeclare decides whether the player's side attacked, and every
 * name, icon and win or loss sprite in the row is mirrored from that result.
 */
using UnityEngine;

using System.Collections.Generic;

using zenrelin;

using tortador;

// 国战历史记录

public class HandleCountryWarHistoryWindow : WindowRoot
{

	
	private TortaDorLimitScrollView m_scrollView;

	private List<CScrollConstruct> m_scrollViewCS;

	private Transform m_scrollViewRootNode;
	
	/// <summary>
	/// Row size in pixels, passed to the scroll view's Init together with m_numVec.
	/// </summary>
	private Vector2 m_scrollViewItemScale = new Vector2(870, 88);
	
	private Vector2 m_numVec = new Vector2(1, 6);
	

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		
		base.InitWindow(open, state);
		
		// Rows are only filled when opening, and closing skips InitWindowDetail entirely.
		if (open)
		{
			InitWindowDetail();
		}
	}

	protected override void ClearMemory()
	{
		base.ClearMemory();
		
		// The view exists only once CreateWindow has run, so it is null for a window that was
		// never built.
		if (m_scrollView != null)
		{
			m_scrollView.ClearAndDestoryFromMemory();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();

		Transform historyGrid = GetTrans("history");
		
		Transform itemTemp = GetTrans(historyGrid, "Item");

		m_scrollViewRootNode = GetTrans("scroll_view_root");
	
		// The scroll view and its callback are set up only once, and later CreateWindow calls
		// reuse them.
		if (m_scrollView == null)
		{

			m_scrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_scrollViewRootNode.gameObject);

			m_scrollView.Init(m_scrollViewRootNode, itemTemp.gameObject, null, null, null, m_scrollViewItemScale, m_numVec, LimitScrollViewDirection.SVD_Vertical);

			m_scrollView.SetInitItemCall(InitItem);
		}
	}
	
	void InitWindowDetail()
	{
		// If either the history object or its list is null, the item count is not set here.
		if (CountryWarSys.Instance.WarHistory != null && CountryWarSys.Instance.WarHistory.history != null)
		{
			m_scrollView.InitItemCount(CountryWarSys.Instance.WarHistory.history.Count, true);
		}
	}

	void InitItem(Transform trans, int transIndex)
	{
		// Indexes the list directly, so it relies on the count from InitWindowDetail still
		// matching the list.
		CWarHistory history = CountryWarSys.Instance.WarHistory.history[transIndex];

		int countryId = CCountrySys.Instance.m_countryInfo.m_country;
		
		bool isDeclare = IsDeclare(history, countryId);

		SetDeclareIcon(GetTrans(trans, "icon"), isDeclare);

		string rightName1 = "";

		string rightName1ShiliName = CCountrySys.Instance.GetCountryName(history.declare);

		// A return of 0 means the declarer has no partner country, and its name then stays "".
		int otherCountry1 = CountryWarSys.Instance.GetOtherGroupCountry(history.groups, history.declare);

		if (otherCountry1 != 0)
		{
			rightName1 = CCountrySys.Instance.GetCountryName(otherCountry1);
		}

		string rightName2 = "";

		string rightName2ShiliName = CCountrySys.Instance.GetCountryName(history.bedeclare);

		int otherCountry2 = CountryWarSys.Instance.GetOtherGroupCountry(history.groups, history.bedeclare);

		if (otherCountry2 != 0)
		{
			rightName2 = CCountrySys.Instance.GetCountryName(otherCountry2);
		}

		// Player on the attacking side: the left block shows the player's country plus the
		// declarer's partner if the player declared, or else the declarer's name. For example, if
		// player 2 is grouped with declarer 1 against 3, the left block shows 2 and 1, and the
		// right block shows 3 with its partner.
		if (isDeclare)
		{
			SetName(GetTrans(trans, "leftName"), CCountrySys.Instance.GetCountryName(countryId), history.declare == countryId ? rightName1 : rightName1ShiliName);
			
			SetName(GetTrans(trans, "rightName"), rightName2ShiliName, rightName2);
		}
		else
		{
			SetName(GetTrans(trans, "leftName"), CCountrySys.Instance.GetCountryName(countryId), history.bedeclare == countryId ? rightName2 : rightName2ShiliName);

			SetName(GetTrans(trans, "rightName"), rightName1ShiliName, otherCountry1 == 0 ? "" : rightName1);
		}

		SetSprite(GetTrans(trans, "ico"), isDeclare ? "ico_country_gong" : "ico_country_shou");
		
		SetSprite(GetTrans(trans, "ico1"), isDeclare ? "ico_country_shou" : "ico_country_gong");

		// is_win is read as the declaring side's result, so a defending row shows the opposite
		// sprite.
		if (isDeclare)
		{
			SetSprite(GetTrans(trans, "win"), history.is_win ? "ico_country_sheng" : "ico_country_bai");
		}
		else
		{
			SetSprite(GetTrans(trans, "win"), history.is_win ? "ico_country_bai" : "ico_country_sheng");
		}

		System.DateTime dateTime = TimerSys.Instance.GetDateByUtcTime(history.start_time);

		string timeStr = null;

		// Southeast Asia builds day "/" month, while other regions build month and day with
		// localized unit texts.
		if (Version.Instance.IsSoutheastAsia())
		{
			timeStr = TortaDorString.LinkString(dateTime.Day, "/", dateTime.Month, "");
		}
		else
		{
			timeStr = TortaDorString.LinkString(dateTime.Month, TextData.GetText(7781), dateTime.Day, TextData.GetText(7782));
		}

		SetLabel(GetTrans(trans, "labelTime"), timeStr);
	}

	void SetName(Transform trans, string name1, string name2)
	{
		Transform nameNode1 = GetTrans(trans, "name1");

		Transform nameNode2 = GetTrans(trans, "name2");

		Transform nameNode3 = GetTrans(trans, "name3");

		// An empty second name shows the single name1 node, and a non-empty one shows name2 and
		// name3 side by side.
		if (name2 == "")
		{
			SetActive(nameNode1, true);

			SetActive(nameNode2, false);

			SetActive(nameNode3, false);

			SetLabel(nameNode1, name1);
		}
		else
		{
			SetActive(nameNode1, false);
				
			SetActive(nameNode2, true);

			SetActive(nameNode3, true);
		
			SetLabel(nameNode2, name1);

			SetLabel(nameNode3, name2);
		}
	}

	void SetDeclareIcon(Transform trans, bool isDeclare)
	{
		SetSprite(trans, isDeclare ? "ico_sys_sanjie": "ico_yewaishangzhen");

		string str = isDeclare ? TextData.GetText(2000230) : TextData.GetText(2000231);
		
		SetLabel(GetTrans(trans, "labelTime"), str);
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		
		if (gb == null)
		{
			return;
		}
		
		string nodeName = gb.name;
		
		if (nodeName == "closebtn" || nodeName == "bg1")
		{
			InitWindow(false);
		}
	}


	/// <summary>
	/// Direct declarer returns true and direct target returns false. Otherwise the player counts as
	/// attacking only if their group equals the declarer's group. For example, with groups {1:A,
	/// 2:A, 3:B} and declare 1, player 2 returns true. Null groups or a missing group entry return
	/// false.
	/// </summary>
	bool IsDeclare(CWarHistory history, int countryId)
	{
		if (history.declare == countryId)
		{
			return true;
		}

		if (history.bedeclare == countryId)
		{
			return false;
		}

		if (history.groups != null)
		{
			CWarCountryGroup otherGroup = history.groups.Find((x) => x.country == countryId);

			if (otherGroup != null)
			{
				CWarCountryGroup declareGroup = history.groups.Find((x) => x.country == history.declare);

				if (declareGroup != null)
				{
					return otherGroup.group == declareGroup.group;
				}
			}
		}

		return false;
	}





}
