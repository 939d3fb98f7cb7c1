/*
 * Country war overview panel showing power, treasury and either the pre-war win counts of three
 * countries or the current war's participants with a countdown. CreateWindow caches the nodes,
 * fixes the country list to 1, 2 and 3, sets the treasury icon and routes the declare, start and
 * end events to CountryWarDeclare, which rebuilds the panel. InitWindowDetail sorts countryIds so
 * the player's country comes first, then picks the panel by whether WarInfo is null.
 * UpdatePerSecond keeps the countdown current while a war exists. The two declare buttons target
 * countryIds[1] and countryIds[2], so they depend on that sort.
 */
using UnityEngine;

using System.Collections.Generic;

using zenrelin;

using tortador;

public class HandleCountryWarInfoWindow : WindowRoot
{
	Transform m_power;

	Transform m_tresury;

	Transform informationbefore;

	Transform informationNode1;

	Transform informationNode2;

	Transform labelWarTime;

	Transform btnBgein;

	/// <summary>
	/// Sorted in place on every refresh, and the click handlers read its order.
	/// </summary>
	List<int> countryIds;

	public override void InitWindow (bool open = true, int state = 0)
	{
		InitCamera (open);

		base.InitWindow (open, state);

		if (open) {
			InitWindowDetail();
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();

		informationbefore = GetTrans("informationbefore");

		informationNode1 = GetTrans("informationNode");

		informationNode2 = GetTrans("informationNode1");

		m_power = GetTrans("strengh0");

		m_tresury = GetTrans("strengh1");

		labelWarTime = GetTrans("labelWarTime");

		btnBgein = GetTrans("btnBgein");

		countryIds = new List<int>(){ 1, 2, 3};

		EventSys.Instance.AddHander(EEventType.CountryWarDeclare, CountryWarDeclare);

		EventSys.Instance.AddHander(EEventType.CountryWarStart, CountryWarDeclare);

		EventSys.Instance.AddHander(EEventType.CountryWarEnd, CountryWarDeclare);

		// The treasury icon comes from the item resource whose id is held in the
		// EC_CountryTreasury constant.
		ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>((int)ConstantsData.GetValue(EnumConstants.EC_CountryTreasury)) as ResItem;

		if (resItem != null && m_tresury != null)
		{
			SetSprite(m_tresury, resItem.icon);
		}
	}

	void InitWindowDetail()
	{
		// The player's id is multiplied by 10 so it becomes the largest key, and comparing B to A
		// sorts the keys in descending order. For player 2 the keys are 1, 20 and 3, which gives
		// the order 2, 3, 1.
		countryIds.Sort((int coutryA, int coutryB) => {
			
			if (coutryA == CCountrySys.Instance.m_countryInfo.m_country)
			{
				coutryA *= 10;
			}
			
			if (coutryB == CCountrySys.Instance.m_countryInfo.m_country)
			{
				coutryB *= 10;
			}
			
			return coutryB.CompareTo(coutryA);
		});

		SetLabel (GetTrans (m_power, "label"), CCountrySys.Instance.GetPower ().ToString ());

		SetLabel (GetTrans (m_tresury, "label"), CCountrySys.Instance.GetTresury ().ToString ());

		// No WarInfo shows the pre-war panel, and with WarInfo present UpdateInformationNode picks
		// one of the two war layouts.
		if (CountryWarSys.Instance.WarInfo == null) {

			SetActive(informationbefore, true);

			SetActive (informationNode1, false);
	
			SetActive (informationNode2, false);

			UpdateInformationbefore ();

		} else {
				    
			SetActive(informationbefore, false);

			UpdateInformationNode ();
		}
	}

	protected override void UpdatePerSecond ()
	{
		if (CountryWarSys.Instance.WarInfo != null) {

			UpdateBeginTime ();

		}
	}

	void UpdateInformationbefore()
	{
		// Slot i fills node "country" + i, so "country1" is always the player's country after the
		// sort.
		for (int i = 1; i <= 3; i++) {

			int countryId = countryIds [i - 1];

			Transform countryTrans = GetTrans (informationbefore, TortaDorString.LinkString("country", i));
			
			SetSprite (countryTrans, GetCountrySpriteName (countryId));

			SetLabel (GetTrans (countryTrans, "name"), CCountrySys.Instance.GetCountryName (countryId));

			SetLabel(GetTrans(countryTrans, "labelCount"), CountryWarSys.Instance.GetWinWarCount(countryId));
		}

		SetLabel (labelWarTime, TextData.GetText (1100233));

		SetActive (btnBgein, false);
	}

	void UpdateInformationNode()
	{		
		// The layout with a third slot for the declarer's partner is used only when
		// GetOtherGroupCountry finds one.
		bool hasOtherCountry = CountryWarSys.Instance.GetOtherGroupCountry(CountryWarSys.Instance.WarInfo.groups, CountryWarSys.Instance.WarInfo.declare) != 0;

		SetActive (informationNode1, !hasOtherCountry);

		SetActive (informationNode2, hasOtherCountry);

		Transform informationNode = hasOtherCountry ? informationNode2 : informationNode1;

		for (int i = 1; i <= 3; i++) {


			Transform countryTrans = GetTrans (informationNode, TortaDorString.LinkString("country", i));

			int countryId = 0;

			if (i == 1)
			{
				countryId = CountryWarSys.Instance.WarInfo.declare;
			}
			else if (i == 2)
			{
				countryId = CountryWarSys.Instance.WarInfo.bedeclare;
			}
			else if (i == 3)
			{
				// Slot 3 takes the first group country that is neither declarer nor target. If
				// none is found it stays 0, which gets the default sprite and the name for id 0.
				if (CountryWarSys.Instance.WarInfo.groups != null)
				{
					CWarCountryGroup group = CountryWarSys.Instance.WarInfo.groups.Find((x) => x.country != CountryWarSys.Instance.WarInfo.declare && x.country != CountryWarSys.Instance.WarInfo.bedeclare);

					if (group != null)
					{
						countryId = group.country;
					}
				}

			}

			SetSprite (countryTrans, GetCountrySpriteName (countryId));

			SetLabel (GetTrans (countryTrans, "name"), CCountrySys.Instance.GetCountryName (countryId));

			SetActive (GetTrans (countryTrans, "labelMy"), countryId == CCountrySys.Instance.m_countryInfo.m_country);
		}

		UpdateBeginTime ();

		Transform terrainTrans = GetTrans (informationNode, "single");

		SetLabel (GetTrans (terrainTrans, "label1"), TextData.GetText (2000125, new string[]{ ConstantsData.GetValue(ConstantsDefineInt.CDI_CZKSJ).ToString ()}));

		SetLabel (GetTrans (terrainTrans, "label2"),TextData.GetText (2000124, new string[]{ ConstantsData.GetValue(ConstantsDefineInt.CDI_CZKSZL).ToString ()}));

		Transform doubleTrans = GetTrans (informationNode, "double");

		SetLabel(GetTrans(doubleTrans, "label"), TextData.GetText(2000126, new string[]{ ConstantsData.GetValue(ConstantsDefineInt.CDI_YXCZKJ).ToString ()}));
	}

	void UpdateBeginTime()
	{
		int curTime = TimerSys.Instance.GetCurrentDateTime ();

		// There are three phases. Before the client start time the label counts down to it and the
		// begin button is hidden. Before the server end time it counts down to the client end time
		// and shows the button only at or above the required level. After that it shows the idle
		// text.
		if (CountryWarSys.Instance.GetClientWarTime(true) > curTime) {
						SetLabel (labelWarTime, TortaDorString.LinkString (TextData.GetText (1100234), TortaDorTools.GetSecToStr (CountryWarSys.Instance.GetClientWarTime(true) - curTime)));

						SetActive (btnBgein, false);
		} else if (CountryWarSys.Instance.GetServerWarTime(false) > curTime) {
						SetLabel (labelWarTime, TortaDorString.LinkString (TextData.GetText (1100235), TortaDorTools.GetSecToStr (CountryWarSys.Instance.GetClientWarTime(false) - curTime)));

						SetActive (btnBgein, CAccMgr.Instance.Level >= ConstantsData.GetValue (ConstantsDefineInt.CDI_TermOpenCZDZ));
				} else {
				
						SetLabel (labelWarTime, TextData.GetText (1100233));

						SetActive (btnBgein, false);
				}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);

		if (gb == null)
			return;

		string nodeName = gb.name;

		if (nodeName == "closebtn") {

			InitWindow(false);

			return;

		} else if (nodeName == "xuanzhan") {

			// After the sort, index 0 is the player's country, so these buttons target the other
			// two.
			OpenDeclareWindow(countryIds[1]);

			return;

		} else if (nodeName == "xuanzhan1") {
			
			OpenDeclareWindow(countryIds[2]);
			
			return;
			
		} else if (nodeName == "btnhistory") {
			
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_history_ui_window);
			
			return;
			
		} else if (nodeName == "btnBgein") {

			// Moves the player to the fight scene and then closes this window.
			CountryWarSys.Instance.TransferToFightScene();

			InitWindow(false);

			return;

		}  else if (nodeName == "btnhelp") {

			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.assist_ui_window);
		
			return;

	}

	}

	void CountryWarDeclare(EEventType eventId, object param1, object param2)
	{
		InitWindowDetail ();
	}

	void OpenDeclareWindow(int countryId)
	{
		// Opens the declaration window for the chosen country only when CheckHasDeclareWar passes
		// for this account, and otherwise shows tip 1100201.
		if ( CCountrySys.Instance.CheckHasDeclareWar (CAccMgr.Instance.RID) ) {
			
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_xinxi_ui_window, true, countryId);
			
		} else {

			WindowRoot.ShowTips(1100201);
		}
	}

	/// <summary>
	/// Ids other than 1 to 3, including the 0 of an empty slot, fall back to country 1's sprite.
	/// </summary>
	string GetCountrySpriteName(int countryId)
	{
		switch (countryId) {
		
		case 1:
			return "country_state_ico_jinling";
			
		case 2:
			return "country_state_ico_chiyan";
			
		case 3:
			return "country_state_ico_qingqiu";
			
		default:
			return "country_state_ico_jinling";
		}


	}











}
