/*
 * Drives the country screen, which has a main tab and a build tab. The main tab holds the officer
 * slots, power, treasury, notice, salary and shortcut buttons. The build tab's buildings open
 * workshops, a store or the palace window. CreateWindow looks up the widgets once and hooks
 * CCountrySys callbacks and EventSys handlers. InitWindow(true) then selects the first tab, fills
 * the country info and asks CCountrySys for job holders, passing InitJobList as the callback that
 * draws the slots. HandleWidgetClick dispatches clicks by widget name, and most actions open
 * another window or send a CNetSys request whose reply updates labels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using tortador;
using zenrelin;

public class HandleCountryUIWindow : WindowRoot
{
	private Transform tab2_redPoint;
	private Transform country_main_view;
	private Transform country_build_view;
	private Transform build_3;
	private Transform build_4;
	private Transform build_5;
	private Transform m_power;
	private Transform m_tresury;
	private Transform m_tips;
	private Transform m_salary;
	private Transform m_donateRed;
	private Transform m_tresuryBtn;
	private Transform labelMyCont;
	private Transform m_countryWarRed;
	/// <summary>
	/// Red point on the build_1 child of the build view; it follows CCountrySys.CheckCanGetOlReward
	/// in RefreshBuildRedPoint.
	/// </summary>
	private Transform build_1_redPoint;
	private const int officerSalaryId = 9;
	/// <summary>
	/// Opening re-enables the treasury button and requests job holder data, so the officer slots
	/// are filled only when that request calls InitJobList. Closing nulls the two CCountrySys
	/// callbacks set in CreateWindow.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);
		if( open )
		{
			SetButtomActive(m_tresuryBtn,true);
			CCountrySys.Instance.RereashJobOpponentInfo(InitJobList);
			InitWindowDetail();
		}
		else
		{
			ClearDelegate();
		}
	}
	
	protected override void CreateWindow()
	{
		base.CreateWindow();
		country_main_view = GetTrans("country_main_view");
		country_build_view = GetTrans("country_build_view");
		// Cleared before refilling so a repeated CreateWindow leaves no duplicates; tab1 must stay
		// at index 0 because InitWindowDetail selects tabs[0] as the default.
		tabs.Clear();
		Transform tab1 = GetTrans("tab1");
		Transform tab2 = GetTrans("tab2");
		tabs.Add(tab1);
		tabs.Add(tab2);
		tab2_redPoint = GetTrans(tab2, "redPoint");
		build_3 = GetTrans(country_build_view, "build_3");
		build_4 = GetTrans(country_build_view, "build_4");
		build_5 = GetTrans(country_build_view, "build_5");
		build_1_redPoint = GetTrans(GetTrans(country_build_view, "build_1"), "redPoint");
		m_salary = GetTrans("salary");
		m_power = GetTrans("strengh0");
		m_tresury = GetTrans("strengh1");
		m_tips = GetTrans("condition");
		m_donateRed = GetTrans(GetTrans("donate"), "ico_new");
		m_tresuryBtn = GetTrans("technology");
		labelMyCont = GetTrans("labelMyCont");
		m_countryWarRed = GetTrans(GetTrans("information"), "ico_new");
		// These callbacks let CCountrySys push notice text and salary state into this window;
		// ClearDelegate nulls them again when the window closes.
		CCountrySys.Instance.OnCountryNoticeChange = OnChangeCountryNotice;
		CCountrySys.Instance.OnGetSalaySuc = SetSalaryState;
		// The treasury button is turned off until the job request answers, because InitJobList
		// turns it back on; the country info is redrawn at once without waiting for that reply.
		EventSys.Instance.AddHander(EEventType.CountryRefreshInfo,delegate(EEventType eventId, object p1, object p2) {
			SetButtomActive(m_tresuryBtn,false);
			CCountrySys.Instance.RereashJobOpponentInfo(InitJobList);
			
			InitCountryInfo();
		});
		EventSys.Instance.AddHander(EEventType.CommandJobSuc,delegate(EEventType eventId, object p1, object p2)
		 {
			// Switching the effect off before on makes it go through activation again even when it
			// is already active, so each CommandJobSuc event replays it.
			SetActive(GetTrans("fx_renmingchenggong"),false);
			SetActive(GetTrans("fx_renmingchenggong"),true);
		});
		InitJobName();
		
		// OnSalaryClicked raises this event after a salary is collected, which refreshes the build
		// tab red points here.
		EventSys.Instance.AddHander(EEventType.Dradera_Msg_RefreshRedPoint,(EEventType eventId, object p1, object p2) => {
			RefreshBuildRedPoint();
		});
		
		EventSys.Instance.AddHander(EEventType.BagChange,(EEventType eventId, object p1, object p2) => {
			// Keeps the owned count of item 100900 in labelMyCont current on every bag change;
			// RefreshBuildView writes the same value when the build tab opens.
			SetLabel(labelMyCont,PackSys.CreateInstance().GetItem(100900).m_own);
		});
	}
	
	/// <summary>
	/// Titles slots officer_1 through officer_8 (i runs 1 to 8) with the job name of the same
	/// number, so child names and job ids must match one to one.
	/// </summary>
	void InitJobName()
	{
		Transform officerRoot = GetTrans("officer_root");
		for(int i=1; i< 9 ;i++)
		{
			Transform TcountryItem = GetTrans(officerRoot,"officer_"+i);
			Transform labelTitle = GetTrans(TcountryItem, "label");
			SetLabel(labelTitle,CCountrySys.Instance.GetJobName(i));
		}
	}
	
	/// <summary>
	/// Shows the view for the clicked tab, then marks that tab selected and the others unselected.
	/// For tab2 below OpenCountryBuildLevel it shows a tip and returns before the tab loop, so the
	/// previous highlight and view stay as they were.
	/// </summary>
	void IsClickTab(Transform gb)
	{
		if(gb.name == "tab1")
		{
			SetActive(country_main_view,true);
			SetActive(country_build_view,false);
		}
		else if(gb.name == "tab2")
		{
			if(CAccMgr.Instance.Level<CCountrySys.Instance.OpenCountryBuildLevel)
			{
				ShowTips(TextData.GetText(2004023,CCountrySys.Instance.OpenCountryBuildLevel.ToString()));
				return;
			}
			SetActive(country_main_view,false);
			SetActive(country_build_view,true);
			// Recomputed on each switch to tab2, since open dates depend on GetOpenDay and red
			// points on equipment state.
			RefreshBuildView();
		}
		for(int i=0;i<tabs.Count;i++)
		{
			Transform tab = tabs[i];
			SetActive(GetTrans(tab,"btn_unSelect"),tab!=gb);
			SetActive(GetTrans(tab,"btn_select"),tab==gb);
		}
	}
	
	
	/// <summary>
	/// Always starts on tab1; the salary button shows only when GetCurrentJob is non-zero.
	/// </summary>
	void InitWindowDetail()
	{
		IsClickTab(tabs[0]);
		if(CCountrySys.Instance.GetCurrentJob() == 0)
		{
			SetActive(m_salary,false);
		}
		else
		{
			SetActive(m_salary,true);
		}
		
		InitCountryInfo();
		RefreshBuildRedPoint();
		
		// On these two platforms the build tab button is hidden when its function switch is off;
		// elsewhere it stays visible whatever the switch says.
		if (Version.Instance.IsIDNPlatform() || Version.Instance.IsTLPlatform())
        {
        	if(!FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionSwitch.Switch_CountryBuild))
        	{
        		SetActive(GetTrans("tab2"), false);
        	}
		}
	}
	
    private void ClearDelegate()
    {
        CCountrySys.Instance.OnCountryNoticeChange = null;
        CCountrySys.Instance.OnGetSalaySuc = null;
    }
	
	
	public override void ClearEventHandler()
	{		
		base.ClearEventHandler();
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		base.HandleWidgetClick(gb);
		if(gb == null)
			return;	
		switch(gb.name)
		{
		case "donate":
			OnDonateClicked();
			break;
		case "science":
			OnScienceClicked();
			break;
		case "technology":
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_financial_ui_window, true);
			break;
		case "information":
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_information_ui_window, true);
			break;
		case "manage":
			OnManageClicked();
			break;
		case "salary":
			OnSalaryClicked();
			break;
		case "notice_edit":
			ShowCountryNotice(true);
			break;
		case "peerage":
			OnPeerageClicked();
			break;
		case "closebtn":
		case "btn_title":
			InitWindow(false);
			break;
		case "write_mail":
			OpenWriteMailWindow();
			break;
		case "king":
			OnKingCampaignClick();
			break;
		case "build_1":
			// build_1 and build_2 need downloaded assets; when they are missing, the download
			// window is shown and the method returns, skipping the name checks below.
			if(!DownLoadSys.Instance.CheckIsAssetsReady())
			{
				DownLoadSys.Instance.ShowSelectDownloadWindow();
				return;
			}
			// The palace window opens from the callback, only after the palace info has arrived.
			CCountrySys.Instance.GetMainPalaceInfo(delegate()
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.zhudian_ui_window, true);
			});
			break;
		case "build_2":
			if(!DownLoadSys.Instance.CheckIsAssetsReady())
			{
				DownLoadSys.Instance.ShowSelectDownloadWindow();
				return;
			}
			StoreSys.Instance.OpenStore(StoreSys.EnumStoreType.EST_CountryGX);
			break;
		case "build_3":
			// build_3 to build_5 map to workshop types 1 to 3.
			ShowCountryShop(1);
			break;
		case "build_4":
			ShowCountryShop(2);
			break;
		case "build_5":
			ShowCountryShop(3);
			break;
		case "build_6":
			ShowTips(2004015);
			break;
		case "build_7":
			ShowTips(2004015);
			break;
		}
		
		if(gb == null)
			return;
		
		// Officer slot names carry the job number after an underscore, which OnOfficerClicked
		// parses.
		if(gb.name.Contains("officer"))
		{
			OnOfficerClicked(gb);
		}
		
		if(gb.name.Contains("tab"))
		{
			IsClickTab(gb.transform);
		}
		
	}
	
	/// <summary>
	/// Checks that the building is open and assets are ready, then requests workshop data and opens
	/// the workshop window with MyType as its state once the data arrives. The first-click flag
	/// uses key MyType+2, so type 1 reads and sets key 3. It is read into HandleGongfangWindow
	/// before the request and marked right after sending, so it reflects the state before this
	/// click.
	/// </summary>
	void ShowCountryShop(int MyType)
	{
		if(!CCountrySys.Instance.CheckCountryBuildOpen(MyType))
		{
			ShowTips(2004015);
			return;
		}
		if(!DownLoadSys.Instance.CheckIsAssetsReady())
		{
			DownLoadSys.Instance.ShowSelectDownloadWindow();
			return;
		}
		HandleGongfangWindow.isFirstClick = CCountrySys.Instance.CheckCountryFirstClick(MyType+2);
		CCountrySys.Instance.GetWorkshopInfo(MyType, delegate (SCPackage msg)
			                                                 {
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.gongfang_ui_window, true,MyType);
				});
		CCountrySys.Instance.SetCountryFirstClick(MyType+2);
	}
	
	/// <summary>
	/// For officer_4, Split('_')[1] is "4" and index becomes 4; if parsing fails, index stays 0.
	/// The viewer receives the player's own job and rid plus the rid holding the clicked job.
	/// </summary>
	void OnOfficerClicked(GameObject gb)
	{
		int index = 0;
		int.TryParse(gb.name.Split('_')[1],out index);
		CCountrySys.Instance.ShowWatchPeopleWindow(CCountrySys.Instance.GetCurrentJob(),index,CAccMgr.Instance.RID,CCountrySys.Instance.GetRid(index),gb);
	}
	
	/// <summary>
	/// Redraws the main tab from the CCountrySys cache without sending any request: power,
	/// treasury, tip, country name, salary state, notice controls and text, and the campaign red
	/// point.
	/// </summary>
	public void InitCountryInfo()
	{
		SetActive(GetTrans("fx_renmingchenggong"),false);
		SetLabel(GetTrans(m_power,"label"),CCountrySys.Instance.GetPower().ToString());
		SetLabel(GetTrans(m_tresury,"label"),CCountrySys.Instance.GetTresury().ToString());
		SetLabel(GetTrans(m_tips,"label"),TextData.GetText(EnumText.ET_CountryTip));
		
		SetLabel(GetTrans("country_name"),CCountrySys.Instance.GetCountryName(CCountrySys.Instance.m_countryInfo.m_country));
		
		// The button shows as already picked whenever CanGetJobSalary is false.
		SetSalaryState(!CCountrySys.Instance.CanGetJobSalary());
		
		InitNotice();
		OnChangeCountryNotice(CCountrySys.Instance.GetCountryNotice());
		
		SetActive(GetTrans(GetTrans("king"), "ico_new"), IsShowCampaignRedPoint());
		
		// Function switch entry 9 decides whether the treasury button is greyed, but only on this
		// platform.
		if(Version.Instance.IsVNPlatform())
		{
			SetTransGrayOnFunctionTable(m_tresuryBtn, 9);
		}
		
	}
	
	
	/// <summary>
	/// Runs as the RereashJobOpponentInfo callback. It re-enables the treasury button and draws
	/// officer_1 to officer_8. A filled slot shows the holder's name, plus a highlight effect when
	/// the holder is the player; the effect is created once and found again by name later. An empty
	/// slot greys its title, shows text 1100098 and hides the highlight.
	/// </summary>
	void InitJobList()
	{
		SetButtomActive(m_tresuryBtn,true);
		Transform officerRoot = GetTrans("officer_root");
		if(officerRoot != null)
		{
			for(int i=1;  i< 9 ;i++)
			{
				string childName = "officer_"+i.ToString();
				Transform TcountryItem = GetTrans(officerRoot,childName);
				SetActive(GetTrans(TcountryItem,"title"),true);
				if(CCountrySys.Instance.CheckHasJob( i))
				{
					long playerRid = CCountrySys.Instance.GetRid( i);
					SetLabel(GetTrans(TcountryItem,"name"),CCountrySys.Instance.GetPlayerName( playerRid));
					
					if(playerRid == CAccMgr.Instance.RID)
					{
						Transform icon_guangquan = GetTrans(TcountryItem,"fx_guangzhi_ziji_ui");
						if(icon_guangquan == null)
						{
							// The new effect is parented under the slot and given an identity
							// local transform; its layer is copied down its children so it renders
							// with the slot's camera.
							GameObject icon_guangquanObj= (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem,"fx_guangzhi_ziji_ui",RessStorgeType.RST_Never,false,this);
							icon_guangquanObj.transform.parent = TcountryItem;
							icon_guangquanObj.transform.localPosition = Vector3.zero;
							icon_guangquanObj.transform.localEulerAngles = Vector3.zero;
							icon_guangquanObj.transform.localScale = Vector3.one;
							icon_guangquanObj.layer = TcountryItem.gameObject.layer;
							NGUITools.SetChildLayer(icon_guangquanObj.transform,TcountryItem.gameObject.layer);
							icon_guangquan = icon_guangquanObj.transform;
						}
						SetActive(icon_guangquan,true);
					}
					else
					{
						SetActive(GetTrans(TcountryItem,"fx_guangzhi_ziji_ui"),false);
					}
				}
				else
				{
					SetGray(GetTrans(TcountryItem,"title"),true,false);
					// The bracketed hex value is an NGUI colour tag prefixed to the label text.
					SetLabel(GetTrans(TcountryItem,"name"),TortaDorString.LinkString("[f82b2b]", TextData.GetText(1100098)));
					SetActive(GetTrans(TcountryItem,"fx_guangzhi_ziji_ui"),false);
				}
					
			}
		}
		
		
	}
	
	/// <summary>
	/// Each button shows only when CCountrySys grants that permission to the player's rid.
	/// </summary>
	void InitNotice(){
		SetActive(GetTrans("notice_edit"),CCountrySys.Instance.CheckHasAnnouncement(CAccMgr.Instance.RID));
		SetActive(GetTrans("write_mail"),CCountrySys.Instance.CheckPermissionCanSendMailByRID(CAccMgr.Instance.RID));
	}
	
	/// <summary>
	/// Opens or closes the shared announcement window. Once the window is ready, the callback
	/// either points its title and confirm hooks at this window and loads the current notice, or
	/// clears those hooks on close.
	/// </summary>
	private void ShowCountryNotice(bool show){
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guild_announce_ui_window, RessType.RT_Window, show, 0, "", delegate()
		{
			var guildAnnounceWindow = TortaDorUITools.GetGuildAnnounceWindow();
			if (NullUtil.IsNull(guildAnnounceWindow))
			{
				return;
			}
			if (show)
			{
                guildAnnounceWindow.m_titleInit = SetNoticeTile;
                guildAnnounceWindow.m_onConfirmClicked = SetNotice;
				guildAnnounceWindow.RefreshWindow(CCountrySys.Instance.GetCountryNotice());
					
			}
			else
			{
				guildAnnounceWindow.ClearDelegate();
				
			}
		});
	}
	
	private void SetNoticeTile(Transform target){
		TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(TortaDorUITools.GetTrans(target, "title"), "label"),
					         TextData.GetText(EnumText.CountryNotice));
	}
	
	private void OnChangeCountryNotice(string notice){
		SetLabel(TortaDorUITools.GetTrans(GetTrans("notice"), "notice_label"), notice);
	}
	
	
	/// <summary>
	/// Called through the announcement window's confirm hook. Rejected text shows a tip and nothing
	/// is sent. On server success the label and the cached m_notice are updated and the editor
	/// closes; the failure callback does nothing.
	/// </summary>
	private void SetNotice(string notice)
	{
		if (!CCountrySys.Instance.CheckNoticeAvalible(notice))
        {
			
			ShowTips(TextData.GetText(100474));
            return;
        }
		CSPackageBody body = new CSPackageBody();
		body.countryChangeNotice = new CSCountryChangeNotice();
		body.countryChangeNotice.text = notice;
		
		CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_CHANGE_NOTICE, body, delegate
        {
			OnChangeCountryNotice(notice);
			CCountrySys.Instance.m_countryInfo.m_notice = notice;
            ShowCountryNotice(false);
		}, delegate
        {
			
        });
		
	}
	
	/// <summary>
	/// Sends a pick request for the player's job with type 0. In the reply, JobSalary is set before
	/// the body check, so the flag changes even when the body is null. Each returned item becomes a
	/// RewardItem with its id and count, then the reward window opens, the button greys and a red
	/// point refresh event fires.
	/// </summary>
	private void OnSalaryClicked()
	{
		if(!CCountrySys.Instance.CanGetJobSalary())
		{
			return;
		}
		int job = CCountrySys.Instance.GetJob( CAccMgr.Instance.RID);
		CSPackageBody body = new CSPackageBody();
		body.pickCountrySalary = new CSCountryPickSalary();
		body.pickCountrySalary.job = job;
		body.pickCountrySalary.type = 0;
		CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_COUNTRY_PICK_SALARY, body, delegate(SCPackage msg)
		{
			CCountrySys.Instance.JobSalary = true;
			if(msg.body == null)
				return;
			List<RewardItem> itms = new List<RewardItem>();
			List<CSItem> rewardItems = msg.body.pickCountrySalary.items;
			for(int i = 0; i<rewardItems.Count;i++){
				itms.Add(new RewardItem(rewardItems[i].id,rewardItems[i].num,0));
			}
			CCountrySys.Instance.ShowGetSalaryUIWindow(itms,true);
			SetSalaryState(true);
			EventSys.Instance.AddEvent(EEventType.Dradera_Msg_RefreshRedPoint);
		}, delegate
        {
			Debug.LogError("pick salary final");
		});
	}
	
	/// <summary>
	/// true greys the salary button and shows the picked text; false lifts the grey and shows the
	/// pick text. CCountrySys also calls this through OnGetSalaySuc.
	/// </summary>
	private void SetSalaryState(bool isPick)
	{
		Transform title = GetTrans(m_salary,"btn_title");
		SetGray(m_salary,isPick,false);
		if(isPick)
        {
			SetLabel(title, TextData.GetText(EnumText.CountryPickedSalay));
        }
        else
        {
		SetLabel(title, TextData.GetText(EnumText.CountryPickSalary));
        }
	}
	
	private void OnManageClicked()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_management_ui_window, true, 0,"");
	}
	
	private void OnPeerageClicked()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_peerage_ui_window, true, 0,"");
	}
	
	private void OnInfomationClicked()
	{
		
	}
	
	private void OnScienceClicked()
	{
		
	}
	
	private void OnDonateClicked()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_donate_ui_window, true, 0,"");
	}
	
	
	/// <summary>
	/// Polls the donate and war-declare red points every second rather than waiting for an event.
	/// </summary>
	protected override void UpdatePerSecond()
	{
		base.UpdatePerSecond();
		SetActive(m_donateRed,CCountrySys.Instance.CountryDonateRedPoint());
		SetActive(m_countryWarRed,CountryWarSys.Instance.CheckCountryWarCanDeclare());
	}
	
	private void OpenWriteMailWindow()
	{
		if(CCountrySys.Instance.CheckHasSendMailTimeByRID(CAccMgr.Instance.RID))
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_write_ui_window, true, (int)MailWriteType.CountryMail,"");
		}
		else
		{
			ShowTips(1100105);
		}
	}
	
	/// <summary>
	/// When job 1 has no holder (rid 0), an error dialog is shown instead of the candidate window;
	/// its static text fields are set before the dialog opens.
	/// </summary>
	private void OnKingCampaignClick()
	{
		if (!DownLoadSys.Instance.CheckIsAssetsReady())
		{
		    DownLoadSys.Instance.ShowSelectDownloadWindow();
		    return;
		}
		
		if(CCountrySys.Instance.GetRid(1) == 0)
		{
			HandleErrorWindow.m_contentStr = TextData.GetText(2000332);
			HandleErrorWindow.m_yesTextID = 2000101;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
		}
		else
		{
			CCountrySys.Instance.ShowKingCandidateWindow();
		}
	}
	
	/// <summary>
	/// Shown only to a guild leader who has not yet pressed the campaign button, and only during
	/// campaign time; a null GuildSys or a guild id of zero or less hides it.
	/// </summary>
	bool IsShowCampaignRedPoint()
	{
		if (GuildSys.Instance == null || GuildSys.Instance.GetSelfGuildID() <= 0 || GuildSys.Instance.GetGuildMyJob() != GuildTitleType.Leader)
        {
            return false;
        }
        if (CCountrySys.Instance.IsClickedCampaignBtn())
        {
            return false;
        }
		return CCountrySys.Instance.IsInCompaignTime();
	}
	

	private List<Transform> tabs = new List<Transform>();

	
	/// <summary>
	/// Buildings 3 to 5 use open time index 1 to 3 and equipment type 5 to 7. RefreshBuildRedPoint
	/// runs after SetBuildItem, so its red point values win, even for buildings that are not yet
	/// open.
	/// </summary>
	void RefreshBuildView()
	{
		SetBuildItem(build_3, CCountrySys.Instance.GetCountryBuildOpenTime(1), 5);
		SetBuildItem(build_4, CCountrySys.Instance.GetCountryBuildOpenTime(2), 6);
		SetBuildItem(build_5, CCountrySys.Instance.GetCountryBuildOpenTime(3), 7);
		
		RefreshBuildRedPoint();
		SetLabel(labelMyCont,PackSys.CreateInstance().GetItem(100900).m_own);
	}
	
	void RefreshBuildRedPoint()
	{
		bool canOpen = CCountrySys.Instance.CheckCanGetOlReward();
		SetActive(build_1_redPoint, canOpen);
		SetActive(tab2_redPoint, canOpen || EquipSys.Instance.CheckCountryEquipRed());
		SetActive(GetTrans(build_3,"redPoint"),EquipSys.Instance.CheckHasCountryEquipRed(5, true));
		SetActive(GetTrans(build_4,"redPoint"),EquipSys.Instance.CheckHasCountryEquipRed(6, true));
		SetActive(GetTrans(build_5,"redPoint"),EquipSys.Instance.CheckHasCountryEquipRed(7, true));
	}
	
	/// <summary>
	/// openTime is 1-based. With openTime 3 it becomes 2, the shown date is the server open date
	/// plus 2 days, and the building counts as open once GetOpenDay returns more than 2. Open
	/// buildings clear the date, hide labelBuild and lift the grey; closed ones show the month.day
	/// date and stay greyed.
	/// </summary>
	void SetBuildItem(Transform trans, int openTime, int type)
	{
		openTime--;
		int openServerTime = CAccMgr.Instance.m_openServerTime;
		int openDay = CAccMgr.Instance.GetOpenDay();
		DateTime time = TimerSys.Instance.GetDateByUtcTime(openServerTime).AddDays(openTime);
		Transform pic = GetTrans(trans, "pic");
		Transform openTimeText = GetTrans(trans, "openTime");
		if(openDay > openTime)
		{
			SetLabel(openTimeText,"");
			SetActive(GetTrans(trans, "labelBuild"),false);
			SetGray(pic, false, false);
			
			SetActive(GetTrans(trans,"redPoint"),EquipSys.Instance.CheckHasCountryEquipRed( type, true));
			return;
		}
		SetLabel(openTimeText,TextData.GetText(2003025, time.Month+"."+time.Day));
		SetActive(GetTrans(trans, "labelBuild"),true);
		SetGray(pic, true, false);
	}

    /// <summary>
    /// Only adds grey when the switch entry's IsOpen is 0; it never removes grey, and a null trans
    /// is ignored.
    /// </summary>
    public void SetTransGrayOnFunctionTable(Transform trans, int id)
    {
        if(trans == null)
        {
            return;
        }
        ResFunctionSwitch item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResFunctionSwitchList>(id) as ResFunctionSwitch;
        if(item.IsOpen == 0)
        {
            SetGray(trans, true, true);
        }
    }
		
}
