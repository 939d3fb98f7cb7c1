/*
 * Runs the guild-war city-attack waiting screen: the room head count, the inspire bonus, a phase
 * countdown, revive and inspire buttons, and rank rows. While the window is open, CGuildWarSys
 * events push new counts and timers into the labels, and a 0.5 s repeating invoke calls the
 * inherited UpdateServeTimeShow. Every event handler checks m_open, so events that arrive after
 * closing are ignored. A dead player can only use the revive, back and "fujiang" widgets. Revival
 * goes through a confirm dialog that checks the pack before sending the request.
 */
using UnityEngine;
using System.Collections; // from mscorlib
using System.Collections.Generic; // from mscorlib

public class HandleGuildWarAttackCityWaitWindow : GuildWarWaitRoot
{
	/// <summary>
	/// Size of one rank row, passed to the scroll view that lays out the rank list.
	/// </summary>
	private Vector2 m_rankItemScale = new Vector2(280,30);
	
	private Transform m_roomPeopleNumTrans; 
	private Transform m_inspireLabelTrans;
	private Transform m_btnReviveTrans;
	private Transform m_btnInspireTrans;
	private Transform m_reviveWaitTimeTrans;

	private TortaDorScollView m_rankScrollView;
	
	private GameObject m_rankItemGb;
	private const string m_rankItemName = "worldBossDamgeRankItem";
	
	private bool m_open;
	
	public override void InitWindow(bool open = true,int state = 0)
	{
		InitCamera(open,false,2);
		base.InitWindow(open,state);
		
		m_open = open;
		if(open){
			InitWindowDetail();
		}else
		{
			CleanWindowDetial();
			// CancelInvoke, which stops the UpdateServeTime repeat, runs only when at least one of
			// the two clear-memory flags is false.
			if(!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
			{
	            CancelInvoke();
			}
		}
	}

	protected override void  CreateWindow ()
	{		
		base.CreateWindow ();
		
		// Converts the screen aspect ratio into UI width at the window manager's height. For
		// example, a 1920x1080 screen at a UI height of 640 gives about 1137.8.
		float width = (Screen.width * 1.0f / Screen.height) * TortaDorWindowMgr.Instance.GetScreenHeight();
		// Placing anchor_right at half the width puts it on the right screen edge, whatever the
		// aspect ratio.
		GetTrans("anchor_right").localPosition = new Vector3(width / 2,GetTrans("anchor_right").localPosition.y,GetTrans("anchor_right").localPosition.z);
		
		m_inspireLabelTrans = GetTrans(GetTrans("txt_insprite_title"),"txt_num");
		m_roomPeopleNumTrans = GetTrans(GetTrans("txt_join_title"),"txt_num");
		
		m_nameRoot = GetTrans("nameroot");
		
		m_waitTimeTrans = GetTrans(GetTrans("title_root"),"txt_time");
		
		m_btnReviveTrans = GetTrans("btn_revive");
		m_btnInspireTrans = GetTrans("btn_inspire");
		
		m_reviveWaitTimeTrans = GetTrans(m_btnReviveTrans,"txt_time");
		
		// m_rankItemGb is the prefab template for the scroll rows. The instance made below is a
		// separate row kept as the player's own rank under "mine".
		m_rankItemGb = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem,m_rankItemName,RessStorgeType.RST_Never);
		
		Transform item = ((GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem,m_rankItemName,RessStorgeType.RST_Never,false,this)).transform;
		item.name = "selfRankItem";
		item.parent = GetTrans("mine");
		item.localPosition = Vector3.zero;
		item.localScale = Vector3.one;
		
	}
	
	public override void AddEventHandlers()
	{
		base.AddEventHandlers();
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCityPeopleNum,delegate(EEventType eventID, object p1, object p2) 
		                                             {
																if(m_open)
																{
																	ShowPeopleNumTips();
																}
		                                               	});
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCityInspire, delegate(EEventType eventID, object p1, object p2)
		                                             {
																if(m_open)
																{
																	ShowInspriteTips();
																}
		                                               	});
		
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCitWaitTime, delegate(EEventType eventID, object p1, object p2) 
		                                             {
																if(m_open)
																{
																	// The wait-time event must carry boxed ints, the
																	// phase type in p1 and the remaining seconds in p2.
																	// Any other boxed type throws InvalidCastException
																	// at these casts.
																	int type = (int)p1;
																	int remainTime = (int)p2;
																	
																	InitWaitTimeLabel(type,remainTime);
																}
		                                               	});
		
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCityReviveTime, delegate(EEventType eventID, object p1, object p2) 
		                                             {
																if(m_open)
																{
																	int time = (int)p1;
																	InitReviveTimeLabel(time);
																}
		                                               	});
		
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_UpdateAttackCityRank,delegate(EEventType eventId, object p1, object p2) 
		                                             {
		                                               	});
	}
	
	//初始化状态
	public override void InitState(){	
        // Runs after ResetWindowStatus in InitWindowDetail, so a player already in the dead state
        // gets the revive button back after it was hidden.
        if(CGuildWarSys.Instance.GetState() == CGuildWarSys.EnumState.ES_Dead)
		{
            SetActive(m_btnReviveTrans,true);
		}
		else
		{
            SetActive(m_btnReviveTrans,false);
		}
	}
	
	private void  InitWindowDetail ()
	{
		if(GuildSys.Instance.getGuildInfo() == null){
           m_guildName = "";	
		}
		else{
           m_guildName = GuildSys.Instance.getGuildInfo().name;
		}
		
		InitChatBubble();
		
		InitGuildInfo();
		InitState();
		
		InitRankRoot();
		
		// The method is found by name, so renaming UpdateServeTime silently stops the 0.5 s
		// refresh. The first call happens immediately.
		InvokeRepeating("UpdateServeTime",0,0.5f);
	}
	
	public void InitGuildInfo()
	{
		InitGuildTeamInfo();
		InitCardRoot();
		
	}
	
	public void InitGuildTeamInfo()
	{
		ShowPeopleNumTips();
		ShowInspriteTips();
		ResetWindowStatus();
	}
	
		/// <summary>
		/// Hides the revive, wait-time and inspire widgets. Later events and InitState turn them
		/// back on as needed.
		/// </summary>
		public void ResetWindowStatus()
	{
		SetActive(m_btnReviveTrans,false);
		SetActive(m_waitTimeTrans,false);
		SetActive(m_btnReviveTrans,false);
		SetActive(m_btnInspireTrans,false);
	}
	
	/// <summary>
	/// Type 0 shows the start-phase countdown with inspire hidden. Type 1 shows the countdown and
	/// the inspire button only when no more than 86400 s (24*60*60) remain, and otherwise blanks
	/// the label. Other types only make the label visible.
	/// </summary>
	public void InitWaitTimeLabel(int type, int remainTime)
	{
		if(!m_waitTimeTrans.gameObject.activeSelf)
			SetActive(m_waitTimeTrans,true);
		//开始时段
		if(type == 0)
		{
			SetLabel(m_waitTimeTrans,TextData.GetText(400168)+TortaDorTools.GetSecToStr(remainTime));
			SetActive(m_btnInspireTrans,false);
		}
		else if(type == 1)
		{
			if(remainTime <= 24*60*60)
			{
				SetLabel(m_waitTimeTrans,TextData.GetText(160004,TortaDorTools.GetSecToStr(remainTime)));
				ShowBtnInspireStatus();
			}
			else
			{
				SetLabel(m_waitTimeTrans,"");
				SetActive(m_btnInspireTrans,false);
			}
		}
		
	}
	
	/// <summary>
	/// A zero or negative remaining time hides the revive button. A positive one shows it with its
	/// cost and the countdown text.
	/// </summary>
	public void InitReviveTimeLabel(int remainTime)
	{
		if(remainTime<=0){
			SetActive(m_btnReviveTrans,false);
		}else{
			ShowBtnReviveTips();
			SetLabel(m_reviveWaitTimeTrans,TextData.GetText(160005,TortaDorTools.GetSecToStr(remainTime)));
		}
	}
	public void ShowPeopleNumTips()
	{
		if(GuildSys.Instance.m_data!=null)
		{
			// Shows the players in the room against the guild member count. Without guild data it
			// falls back to 0/0.
			SetLabel(m_roomPeopleNumTrans,"[19d42b]"+CGuildWarSys.Instance.GetRoomPeopleNum()+"/[d1ddec]"+GuildSys.Instance.m_data.m_guildMembers.Count);
		}
		else
		{
			SetLabel(m_roomPeopleNumTrans,"[d1ddec]0/0");
		}
	}
	
	public void ShowInspriteTips()
	{
		SetLabel(m_inspireLabelTrans,"[19d42b]"+CGuildWarSys.Instance.GetInspireAddRatio()+"%");
	}

	public void ShowBtnReviveTips()
	{
		if(!m_btnReviveTrans.gameObject.activeSelf)
		{
			SetActive(m_btnReviveTrans,true);
		}
		
		SetLabel(GetTrans(m_btnReviveTrans,"txt_num"),CGuildWarSys.Instance.GetReviveDiamondCost()+TextData.GetText(400169));
	}
	
	public void ShowBtnInspireStatus()
	{
		if(!m_btnInspireTrans.gameObject.activeSelf)
		{
			SetActive(m_btnInspireTrans,true);
		}
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		// While dead, every other widget click is dropped before the CheckBtnCanClick and base
		// handling.
		if( CGuildWarSys.Instance.GetState() == CGuildWarSys.EnumState.ES_Dead 
		   && gb.name != "btn_revive"
		   && !gb.name.Contains("fujiang")
		   && gb.name != "back_btn")return;
		
		if(!CheckBtnCanClick(gb))
		{
            return;
		}
		
		base.HandleWidgetClick(gb);
		
		if(gb == null)
			return;
		
		string name = gb.name;
		switch (name)
		{
		case "btn_inspire":
			{
					// Inspiring is allowed only at or above the VIP level configured under 800766.
					// Below it, text 92110 is shown in the error tips window.
					if(VipSys.Instance.GetVipLv() >= (int)ConstantsData.GetValue(800766) ){
						BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_GuildWarInspireBuy, 0,null,EnumUISounds.UI_Physical_Buy_1);
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window,true,0);
					}
					else
					{
			            HandleErrTipsWindow.m_contentStr = TextData.GetText(92110);
			            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,RessType.RT_CommonWindow,true,0);
					}	
			}
			break;
		 case "back_btn":			//点击退出
			// Sends the leave request, then resets the UI data request with status GuildWar_None.
			CGuildWarSys.Instance.SendAttackCityLeaveReq();
			CGuildWarSys.Instance.ReUINetDataReq(null,CGuildWarSys.GuildWarStatus.GuildWar_None);
			break;
		case "btn_revive":
			HandleErrorWindow.m_contentStr = TextData.GetText(400170)+CGuildWarSys.Instance.GetReviveDiamondCost()+TextData.GetText(400171);
			// The cost check runs when the player confirms, not when the dialog opens. Revival is
			// sent only if item 100030's count covers GetReviveDiamondCost, and otherwise tip
			// 400110 is shown.
			HandleErrorWindow.m_okCallBack = delegate(object p1,object p2)
			{
				if(PackSys.CreateInstance().GetItemByID(100030).num >= CGuildWarSys.Instance.GetReviveDiamondCost())
				{
					CGuildWarSys.Instance.SendAttackCityRevive();
				}
				else
				{
					WindowRoot.ShowTips(TextData.GetText(400110));
				}
			};
	        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,RessType.RT_CommonWindow,true,1);
			break;
		}
	}
	
	////////////下面的榜单/////////////////
	private void InitRankRoot()
	{
		SetActive(GetTrans("rightRankRoot"),false);
	}
	
	/// <summary>
	/// A rank of zero or below shows the no-rank text. Otherwise the guild's name, rank, damage
	/// ratio and damage text are packed into a CWbRank and drawn into the selfRankItem row.
	/// </summary>
	private void InitSelfRank()
	{
		if(CGuildWarSys.Instance.GetSelfRank() <= 0)
		{
			SetActive(GetTrans("selfNoRankDesc"),true);
			SetActive(GetTrans("selfRankItem"),false);
			SetLabel(GetTrans("selfNoRankDesc"),TextData.GetText(400172));
		}
		else
		{
			WorldBossSys.CWbRank ownInfo = new WorldBossSys.CWbRank();
			ownInfo.m_name = GuildSys.Instance.GetGuildName();
			ownInfo.m_rank = CGuildWarSys.Instance.GetSelfRank();
			ownInfo.m_damage = CGuildWarSys.Instance.GetOwnDamageRatio();
			ownInfo.m_damageStr = CGuildWarSys.Instance.GetOwnGuildDamage();
			SetActive(GetTrans("selfNoRankDesc"),false);
			SetActive(GetTrans("selfRankItem"),true);
			InitRank(GetTrans("selfRankItem"),ownInfo,"selfRankItem");
		}
	}
	
	/// <summary>
	/// The scroll view is created on first use and then reused. repostion is passed straight to
	/// GetScrollView.
	/// </summary>
	private void InitTopTenRank(bool repostion = true)
	{
		if(m_rankScrollView == null)
		{
			m_rankScrollView = new TortaDorScollView(GetTrans("other"),m_rankItemGb,m_rankItemScale,ScrollViewDirection.SVD_Vertical,1);
		}
		
		List<WorldBossSys.CWbRank> attackCityRankList = CGuildWarSys.Instance.GetAttackCityRankList();
		// Each returned row is paired with the rank entry at the same index.
		List<Transform> rankList = m_rankScrollView.GetScrollView(attackCityRankList.Count,repostion);
		for(int i=0;i<rankList.Count;i++)
		{
			InitRank(rankList[i],attackCityRankList[i],"worldBossDamgeRankItem_"+i.ToString());
		}
	}
	
	/// <summary>
	/// Each of the three labels gets the colour prefix from GetStrColor for that rank, and the row
	/// is renamed so later lookups find it.
	/// </summary>
	void InitRank(Transform trans,WorldBossSys.CWbRank rank,string transName)
	{
		trans.name = transName;
		SetLabel(GetTrans(trans,"rank"),GetStrColor(rank.m_rank)+rank.m_rank);
		SetLabel(GetTrans(trans,"name"),GetStrColor(rank.m_rank)+rank.m_name);
		SetLabel(GetTrans(trans,"value"),GetStrColor(rank.m_rank)+rank.m_damageStr);
	}
	
	/// <summary>
	/// Target of the InvokeRepeating call in InitWindowDetail.
	/// </summary>
	private void UpdateServeTime()
	{
		UpdateServeTimeShow();
	}
}
