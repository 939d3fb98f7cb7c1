/*
 * Shows a palace prosperity panel and a timed online reward the player can claim. CreateWindow
 * caches the widget transforms once, and InitWindow fills them on each open from CCountrySys's
 * mainPalaceInfo. UpdatePerSecond refreshes only the reward timer label. A claim rechecks the
 * remaining count and cooldown and asks CCountrySys to claim. On success it puts the reward data
 * in UITempDataPool, opens a result window and redraws the panel.
 */
using UnityEngine;

using System.Collections.Generic;


public class HandleZhuDianWindow : WindowRoot
{
	Transform firstDay = null;
	Transform secDay = null;
	Transform labelFirstNotice = null;
	Transform proLevelContent = null;
	Transform labelTodayPro = null;
	Transform labelYestPro = null;
	Transform labelMyCont = null;
	Transform labelMakeCount = null;
	Transform labelMakeDes = null;
	Transform labelProLevel = null;
	Transform sliderPro = null;
	Transform labelRewardCount = null;
	Transform btn_title_rewrdTime = null;
	Transform labelNum = null;
	Transform labelVipAdd = null;
	Transform labelRewardTime = null;
	Transform btnGetReward = null;
	/// <summary>
	/// Holds labelTask_1 to labelTask_3, filled by index from mainPalaceInfo.names.
	/// </summary>
	List<Transform> labelTasks = null;


	protected override void CreateWindow()
	{
		base.CreateWindow();
		firstDay = GetTrans("firstDay");
		secDay = GetTrans("secDay");
		labelFirstNotice = GetTrans("labelFirstNotice");
		proLevelContent = GetTrans("proLevelContent");
		labelTodayPro = GetTrans("labelTodayPro");
		labelYestPro = GetTrans("labelYestPro");
		labelMyCont = GetTrans("labelMyCont");
		labelMakeDes = GetTrans("labelMakeDes");
		labelMakeCount = GetTrans("labelMakeCount");
		labelProLevel = GetTrans("labelProLevel");
		labelVipAdd = GetTrans("labelVipAdd");
		labelRewardTime = GetTrans("labelRewardTime");
		labelRewardCount = GetTrans("labelRewardCount");
		btn_title_rewrdTime = GetTrans("btn_title_rewrdTime");
		labelNum = GetTrans("labelNum");
		btnGetReward = GetTrans("btnGetReward");

		labelTasks = new List<Transform>();
		for(int i = 1; i <= 3; i++)
		{
			labelTasks.Add(GetTrans("labelTask_" + i));
		}
		sliderPro = GetTrans("progressbar");
	}
	
	
	public override void InitWindow(bool open = true, int state=1)
	{
		InitCamera(open, true);	//设为模态开启方式
		base.InitWindow(open, state);
		if(open)
		{
			InitWindowDetail();
		}
	}

	private void InitWindowDetail()
	{
		// Day 1 or earlier shows firstDay with a notice, later days show secDay; both tests use
		// the same comparison, so exactly one group is active.
		int openday = CAccMgr.Instance.GetOpenDay();

		SetActive(firstDay, openday <= 1);
		if(openday <= 1)
		{
			SetLabel(labelFirstNotice, TextData.GetText(2003002));
		}
		SetActive(secDay, openday > 1);

		for(int i = 1; i <= 3; i++)
		{
			// With Y as yesterday's prosperity, level i gets the color tag when today's value lies
			// in [i*Y/9, (i+1)*Y/9), and level 3 has no upper bound. For Y = 900, level 1 covers
			// 100 to 199, level 2 200 to 299 and level 3 300 up; below 100 no level gets it.
			string tempColor = CCountrySys.Instance.mainPalaceInfo.prosperity >= i * (float)CCountrySys.Instance.mainPalaceInfo.yesterday_prosperity / 9f && (CCountrySys.Instance.mainPalaceInfo.prosperity < (i + 1) * (float)CCountrySys.Instance.mainPalaceInfo.yesterday_prosperity / 9f || i == 3) ? "[4be432]" : "";
			Transform trans = GetTrans(proLevelContent, "proLevel" + i);
			SetLabel(GetTrans(trans, "labelProLevelNum"), tempColor + "X" + CCountrySys.Instance.GetRewardProReward(i, false));
			SetLabel(GetTrans(trans, "labelProLevelBuff"), tempColor + "+" + CCountrySys.Instance.GetProsperityLevelBuff(i) + "%");
			SetLabel(GetTrans(trans, "labelDes"), tempColor + TextData.GetText(2003003 + i));
		}
		// Row descriptions and yesterday's level use the same ID base plus the level number.
		SetLabel(labelProLevel, "[26d4df]" + TextData.GetText(2003003 + CCountrySys.Instance.mainPalaceInfo.yesterday_level));
		SetLabel(labelTodayPro, CCountrySys.Instance.mainPalaceInfo.prosperity);
		SetLabel(labelYestPro, CCountrySys.Instance.mainPalaceInfo.yesterday_prosperity);
		SetLabel(labelMyCont, PackSys.CreateInstance().GetItem(100900).m_own);
		int vipLv = CCountrySys.Instance.GetVipLevel(true);
		// The color depends on whether the player's VIP level reaches the level CCountrySys
		// requires.
		string vipColor = VipSys.Instance.GetVipLv() >= vipLv ? "[4be432]" : "[f82b2b]";
		SetLabel(labelVipAdd, vipColor + "(VIP" + vipLv + " +" + CCountrySys.Instance.GetVipAdd(true) + "%)");
		SetLabel(labelMakeCount, CCountrySys.Instance.mainPalaceInfo.make_times);
		int basicCount = CCountrySys.Instance.mainPalaceInfo.basic_synthetic_num;
		// For example, 10 makes, 4 basic and ComposeMintimes 3 give 3; with 8 basic the result is
		// -1, floored to 0.
		int advCount = CCountrySys.Instance.mainPalaceInfo.make_times - CCountrySys.Instance.mainPalaceInfo.basic_synthetic_num - CCountrySys.Instance.ComposeMintimes;
		advCount = advCount < 0 ? 0 : advCount;
		SetLabel(labelMakeDes, TextData.GetText(2004018, basicCount.ToString(), advCount.ToString()));
		
		for (int i = 0; i < labelTasks.Count; i++)
		{
			Transform labelTask = labelTasks[i];
			// Missing palace info or fewer names than labels blanks the remaining labels.
			if (CCountrySys.Instance.mainPalaceInfo != null && CCountrySys.Instance.mainPalaceInfo.names != null && CCountrySys.Instance.mainPalaceInfo.names.Count > i)
			{
				SetLabel(labelTask, TextData.GetText(2003001, CCountrySys.Instance.mainPalaceInfo.names[i]));
			}
			else
			{
				SetLabel(labelTask, "");
			}
		}

		// Fill is 1 on day 1 or when Y is 0, which also avoids dividing by zero; otherwise it is
		// prosperity / (Y / 3 / 0.77). For Y = 900 the divisor is about 389.6, so 200 fills about
		// 0.51.
		SetFillSprite(sliderPro, openday <= 1 || CCountrySys.Instance.mainPalaceInfo.yesterday_prosperity == 0 ? 1 : CCountrySys.Instance.mainPalaceInfo.prosperity / (CCountrySys.Instance.mainPalaceInfo.yesterday_prosperity / 3f / 0.77f));
		RefreshReward();
	}

	/// <summary>
	/// Only the timer label changes each second; the button's gray state is recomputed only in
	/// RefreshReward, on open and after a claim.
	/// </summary>
	protected override void UpdatePerSecond()
	{
		SetRewardTime();
	}

	private void RefreshReward()
	{
		int rewardCount = CCountrySys.Instance.rewardOnlineCount - CCountrySys.Instance.mainPalaceInfo.reward_times;
		SetLabel(labelNum, "x" + CCountrySys.Instance.GetRewardProReward(CCountrySys.Instance.mainPalaceInfo.yesterday_level, true));
		SetLabel(labelRewardCount, rewardCount + "/" + CCountrySys.Instance.rewardOnlineCount);
		// Grayed when no claims remain or when elapsed time since last_reward_time does not exceed
		// OnlineCD; an elapsed time equal to OnlineCD still counts as cooling down.
		SetGray(btnGetReward, rewardCount <= 0 || !(TimerSys.Instance.GetCurrentDateTime() - CCountrySys.Instance.mainPalaceInfo.last_reward_time > CCountrySys.Instance.OnlineCD), false);

		SetRewardTime();
	}
	
	/// <summary>
	/// Picks one of three labels: no claims left, ready, or the remaining cooldown. With OnlineCD
	/// 600 and 150 elapsed, 450 is formatted as minutes and seconds.
	/// </summary>
	private void SetRewardTime()
	{
		int elapsedTime = TimerSys.Instance.GetCurrentDateTime() - CCountrySys.Instance.mainPalaceInfo.last_reward_time;
		if(CCountrySys.Instance.rewardOnlineCount - CCountrySys.Instance.mainPalaceInfo.reward_times <= 0)
		{
			SetLabel(btn_title_rewrdTime, TextData.GetText(2843));
			return;
		}
		if(elapsedTime > CCountrySys.Instance.OnlineCD)
		{
			SetLabel(btn_title_rewrdTime, TextData.GetText(2844));
			return;
		}
		SetLabel(btn_title_rewrdTime, TextData.GetText(2004024, new string[]{TortaDorTools.GetTimeStrMinSec(CCountrySys.Instance.OnlineCD - elapsedTime)}));
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		if(!CheckBtnCanClick(gb))
		{
			return;
		}
		base.HandleWidgetClick (gb);
		
		if(gb == null) return;
		
		string name = gb.name;
		
		switch(name)
		{
		case "btn_close":
			InitWindow(false, 1);
			break;
		case "btnGetReward":
			GetCountryReward();
			break;
		case "btnAllInfo":
			ShowCountryAllInfo();
			break;
		case "helpBtn":
			// The help window's content is passed through its static fields, set before it is
			// opened.
			HandleHelpInfoWindow.m_title = TextData.GetText(2003021);
			HandleHelpInfoWindow.m_content = TextData.GetText(2004017);
			HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true);
			break;
		default:
			break;
		}
	}


	#region 领取宫殿收益
	/// <summary>
	/// Repeats RefreshReward's checks so a click on the grayed button does nothing. On success it
	/// stores one reward entry, item 100900 with the amount for yesterday's level, for the result
	/// window, then redraws the panel.
	/// </summary>
	private void GetCountryReward()
	{
		int rewardCount = CCountrySys.Instance.rewardOnlineCount - CCountrySys.Instance.mainPalaceInfo.reward_times;
		if (rewardCount <= 0 || TimerSys.Instance.GetCurrentDateTime() - CCountrySys.Instance.mainPalaceInfo.last_reward_time <= CCountrySys.Instance.OnlineCD)
		{
			return;
		}
		CCountrySys.Instance.GetCountryReward(() =>
		{
			RewardItem item = new RewardItem(100900, CCountrySys.Instance.GetRewardProReward(CCountrySys.Instance.mainPalaceInfo.yesterday_level, true), 0);
			List<RewardItem> vlist = new List<RewardItem>();
			vlist.Add(item);
			UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", vlist));
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);

			InitWindowDetail();
		});
	}

	/// <summary>
	/// Hands the reply to the overview window through a static field and opens it only when
	/// countryBuildingInfoRsp is present; a null or incomplete reply opens nothing.
	/// </summary>
	private void ShowCountryAllInfo()
	{
		CCountrySys.Instance.GetCountryBuildingInfo((msg) =>
		{
			if(msg != null && msg.body != null && msg.body.countryBuildingInfoRsp != null)
			{
				HandleAllCountryBuildWindow.countryBuildingInfo = msg.body.countryBuildingInfoRsp;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.quanqugaikuang_ui_window, true);
			}
		});
	}
	#endregion
}
