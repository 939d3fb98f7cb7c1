/*
 * Shows the guild's result screen after a city attack in the guild war: a victory or defeat
 * banner, a rank line, the time taken to kill the boss and the guild's damage, all read from
 * CGuildWarSys. InitWindow fills this when the window opens. A handler registered in CreateWindow
 * rewrites the time and damage labels whenever the finish-time event arrives while the window is
 * open. The ok button returns the player to the wait area, requests the personal ranking and
 * closes the window.
 */
using UnityEngine;
using System.Collections; // from mscorlib

public class HandleGuildWarAttackCityResultWindow : WindowRoot
{
	private int m_sta;
	private bool m_open;
	
	/// <summary>
	/// Sets m_open after the base call and before InitWindowDetail, so the refresh handler is gated
	/// by the current visibility.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		m_sta = state;
		InitCamera(open,false);
		base.InitWindow(open,state);
		m_open = open;
		if(open)
		{
			InitWindowDetail(state);
		}
	}
	
	protected override void  CreateWindow ()
	{
		base.CreateWindow ();
		// Registered once at creation and never removed here, so the m_open check is what keeps a
		// closed window's labels unchanged.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GuildWar_UI_Msg_RefreshAttackCityResultWindowFinishTime,delegate(EEventType eventId, object p1, object p2) 
		                                             {
															if(m_open)
															{
									                            int k = (int)CGuildWarSys.Instance.GetKillBossUseTime();
									                            // k is in seconds and is split into minutes and
									                            // leftover seconds, e.g. 125 gives m = 2 and n = 5.
									                            int m = k / 60;
									                            int n = k % 60;
																SetLabel(GetTrans("txt_fighttime"),TextData.GetText(160090,m.ToString(),n.ToString()));
																SetLabel(GetTrans("txt_harm"),"[27e739]"+CGuildWarSys.Instance.GetOwnGuildDamage());
															}														
		                                               	});
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{	
		if(!CheckBtnCanClick(gb))
		{
            return;
		}
		base.HandleWidgetClick(gb);
		if(gb == null)
			return;
		
		string name = gb.name;
		if(name == "btn_ok")
			OnClickExitBtn();
		
	}
	
	private void OnClickExitBtn()
	{
		// Sends the return to the wait area and the rank request before closing this window.
		GameRoot.GetGameSystem<CGuildWarSys>().ReturnToWaitArea();
		GameRoot.GetGameSystem<CGuildWarSys>().JustShowCityWarPersonRankReq(1);
		InitWindow(false);
	}
	
	private void InitWindowDetail(int state)
	{
		SetActive(GetTrans("victory"),false);
		SetActive(GetTrans("defeat"),false);
		// -1 selects the no-rank defeat text. Ranks 1 to 16 show victory with the firework effect.
		// Any other value, such as 0 or 17, shows defeat but still prints the rank.
		int cityRank = CGuildWarSys.Instance.GetCityRankByGid(GuildSys.Instance.GetSelfGuildID());
		
		// Both banners and the firework effect start hidden so that exactly one banner is visible
		// after the branches below.
		SetActive(GetTrans("fx_shengli_yanhua"),false);
		if(cityRank == -1)
		{
			SetActive(GetTrans("defeat"),true);
			SetLabel(GetTrans("txt_content"),TextData.GetText(160052));
			SetLabel(GetTrans("txt_rank"),TextData.GetText(160098));
		}
		else
		{
			if(cityRank>0 && cityRank<=16)
			{
				SetActive(GetTrans("victory"),true);
				SetLabel(GetTrans("txt_content"),TextData.GetText(160051));
				SetLabel(GetTrans("txt_rank"),TextData.GetText(160091,cityRank.ToString()));
					
				SetActive(GetTrans("fx_shengli_yanhua"),true);
			}
			else
			{
				SetActive(GetTrans("defeat"),true);
				SetLabel(GetTrans("txt_content"),TextData.GetText(160052));
				SetLabel(GetTrans("txt_rank"),TextData.GetText(160091,cityRank.ToString()));
			}
		}
		
		int k = (int)CGuildWarSys.Instance.GetKillBossUseTime();
		int m = k / 60;
		int n = k % 60;
		SetLabel(GetTrans("txt_fighttime"),TextData.GetText(160090,m.ToString(),n.ToString()));
		SetLabel(GetTrans("txt_harm"),"[27e739]"+CGuildWarSys.Instance.GetOwnGuildDamage());
		
	}
}
