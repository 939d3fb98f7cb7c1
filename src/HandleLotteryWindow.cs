/*
 * Runs the main lottery screen with a gold draw button, a diamond draw button and a soul box
 * entry. Every open, and every refresh event while open, rebuilds the screen from LotterySys
 * state: free counts, countdowns, diamond price display, unlock levels and layout. Countdown
 * labels tick once per second through InvokeRepeating and stop through CancelInvoke once a free
 * draw is available. The m_open flag gates all three event handlers so they touch the UI only
 * while the window is shown.
 */
using UnityEngine;
using tortador;

public class HandleLotteryWindow : TopBarRoot
{
    /// <summary>
    /// Holds the last open flag passed to InitWindow; the event handlers registered in CreateWindow
    /// read it.
    /// </summary>
    bool m_open = false;

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, true, false, -1);
		base.InitWindow(open, state);
        m_open = open;
		if (open)
		{
			InitWindowDetail();
			// Fog is turned off while this window is shown and back on when it closes.
			RenderSettings.fog = false;
		}
		else
		{
			RenderSettings.fog = true;
			// On close, all pending invocations are cancelled only when either memory-clearing
			// flag is false.
			if (!GameRoot.Clear_Memory_RealTime || !Constants.CLEAR_MEMORY_REALTIME)
			{
				CancelInvoke();
			}
		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryGoldFree, delegate(EEventType eventID, object p1, object p2) {
            // The gold free display refreshes only when a free gold draw is available and the
            // window is open.
            if (LotterySys.Instance.CheckGoldFree() && m_open)
			{
				HandleGoldFree();
			}
		});
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryDiamondFree, delegate(EEventType eventId, object p1, object p2) {
			if (LotterySys.Instance.CheckDiamondFree()&&m_open)
			{
				HandleDiamondFree();
			}
		});

		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshLottery, delegate(EEventType eventId, object p1, object p2) {
			if (m_open)
			{
				InitWindowDetail();
			}
		});
    }

	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		switch (gb.name)
		{
		case "btn_gold":
			// The gold and diamond buttons open the same secondary window, with state 1 for gold
			// and 2 for diamond.
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_sec_ui_window, true, 1, "");
			break;
		case "btn_diamond":
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lottery_sec_ui_window, true, 2, "");
			break;
		case "SoulBoxBtn":
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.soulbox_ui_window, true, 0, "");
			break;
		}
	}

	protected override void HandleBackBtn()
	{
		base.HandleBackBtn();
	}
	
	//	每次打开都会调用
	void InitWindowDetail()
	{
		// Everything is activated first, then the code below hides parts by state, so a previous
		// open's hidden items do not stay hidden.
		SetAllActive(m_currentTrans, true);

		SetActive(GetTrans("ornament_item"), false);

		//按钮文字
		SetLabel(GetTrans(GetTrans("btn_gold"), "label"), TextData.GetText(1538));
		SetLabel(GetTrans(GetTrans("btn_diamond"), "label"), TextData.GetText(1539));

		//魂盒
		SetActive(GetTrans("SoulBoxBtn"), GameRoot.GetGameSystem<LotterySys>().checkCanOpenSoulBox());
		SetActive(GetTrans("soulBoxMeg"), GameRoot.GetGameSystem<LotterySys>().checkCanOpenSoulBox());


		// The gold button has three cases: a free draw now shows the count, zero free draws left
		// shows the no-free text, and otherwise a countdown starts at once and repeats every
		// second.
		if (LotterySys.Instance.CheckGoldFree())
		{
			HandleGoldFree();
			SetActive(GetTrans("goldFreeIcon"), true);
		}
		else if (LotterySys.Instance.GetGoldFreeNums() == 0)
		{
			SetLabel(GetTrans("goldFreeSec"), TextData.GetText(EnumText.ET_LotteryNoGoldFreeNumbers));
			SetActive(GetTrans("goldFreeIcon"), false);
			SetPriceState(GetTrans("btn_gold"), false);
		}
		else
		{
			InvokeRepeating("UpdateGoldFreeSec", 0, 1);
			SetActive(GetTrans("goldFreeIcon"), false);
			SetPriceState(GetTrans("btn_gold"), false);
		}
        // The diamond button is enabled only when the account level reaches the JubaogeDiamond
        // unlock level.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeDiamond))
		{    //已开启
			SetActive(GetTrans( "diamondFreeSec"),true);

			
			SetGray(GetTrans("btn_diamond"),gray:false,isButton:false);
			SetClickable(GetTrans("btn_diamond"), clickable:true);
			SetActive(GetTrans("label_diamondOpen"),false);
			SetActive(GetTrans("label_titletips"),true);
			if (LotterySys.Instance.CheckDiamondFree())
			{
				HandleDiamondFree();
				SetActive(GetTrans("diamondFreeIcon"), true);
			}
			else
			{
				SetLabel(GetTrans("diamondDrawValue"), LotterySys.Instance.GetDiamondDrawPrice());
				InvokeRepeating("UpdateDiamondFreeSec", 0, 1);
				if(LotterySys.Instance.CheckHasVouchers()== false )
				{
					SetActive(GetTrans("diamondFreeIcon"), false);
					SetPriceState(GetTrans("btn_diamond"), true);
				}
				
				
				// These checks run after the voucher check and override its price state. A first
				// draw shows the full price; a half-price draw shows green half price with integer
				// division, so 281 becomes 140.
				if (LotterySys.Instance.CheckFirstDiamondDraw())
				{
					SetPriceState(GetTrans("btn_diamond"), false);
					SetActive(GetTrans("diamondFreeIcon"), true);
					SetLabel(GetTrans(GetTrans("btn_diamond"), "num"), LotterySys.Instance.GetDiamondDrawPrice());
				}
				else if (LotterySys.Instance.CheckHasHalfDiamond())
				{
					SetActive(GetTrans("diamondFreeIcon"),true);
					SetPriceState(GetTrans("btn_diamond"),true);
					SetLabel(GetTrans(GetTrans("btn_diamond"),"num"),"[0eef48]"+(LotterySys.Instance.GetDiamondDrawPrice()/2).ToString());
				}
				else
				{
					SetPriceState(GetTrans("btn_diamond"),false);
					SetActive(GetTrans("diamondFreeIcon"),false);
				}
				// Having either of these items turns the free icon back on, whatever the branches
				// above decided.
				if(LotterySys.Instance.CheckHasTongbao()  ||  LotterySys.Instance.CheckHasYinPiao() )
				{
					SetActive(GetTrans("diamondFreeIcon"), true);
				}
			}
		}
		else
		{
			SetPriceState(GetTrans("btn_diamond"), false);
			SetActive(GetTrans( "diamondFreeSec"),false);
			SetGray(GetTrans("btn_diamond"),gray:true,isButton:false);
			SetClickable(GetTrans("btn_diamond"), false );
			SetActive(GetTrans("label_titletips"),false);
			SetActive(GetTrans("label_diamondOpen"),true);
			SetLabel(GetTrans("btn_diamondOpen"),"[f51414]"+TextData.GetText(1509));


			SetActive(GetTrans("diamondFreeIcon"),false);
		}
		
        //预告
		if(LotterySys.Instance.m_hasUsedDiamond)
		{
			SetLabel(GetTrans("label_titletips"), TextData.GetText(EnumText.ET_LotteryTenDiamondTips));
		}
		else
		{
			SetLabel(GetTrans("label_titletips"), TextData.GetText(EnumText.ET_LottertCardRate));
		}
		
		//魂盒开启等级
		if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeSystem))
		{
			SetActive(GetTrans("right"), false);
			Vector3 pos = GetTrans("left").localPosition;
			pos.x = 270;
			GetTrans("left").localPosition = pos;
		}
		else
		{
			Vector3 pos = GetTrans("left").localPosition;
			pos.x = 12;
			GetTrans("left").localPosition = pos;
		}
		
		
		InitTopBar();
		
		TriggerNewPlayerGuideUIWindow();
    }

	
    private void HandleGoldFree()
    {
        SetLabel(GetTrans("goldFreeSec"), TextData.GetText(EnumText.ET_LotteryFreeNums, new string[]{LotterySys.Instance.GetGoldFreeNums().ToString(),LotterySys.Instance.GetGoldTotalNums().ToString()}));
        SetPriceState(GetTrans("btn_gold"), false);
        SetActive(GetTrans("goldFreeIcon"), true);
        // Stops the gold countdown, since the free label now shows counts instead.
        CancelInvoke("UpdateGoldFreeSec");
    }

    /// <summary>
    /// When enable is true, the cost parts (num, label2 and ico_cost) are shown and the plain label
    /// is hidden; false does the reverse.
    /// </summary>
    void SetPriceState(Transform trans,bool enable)
    {
        SetActive(GetTrans(trans, "label"), !enable);
        SetActive(GetTrans(trans, "num"), enable);
        SetActive(GetTrans(trans, "label2"), enable);
        SetActive(GetTrans(trans, "ico_cost"), enable);
    }

    private void HandleDiamondFree()
    {
        SetLabel(GetTrans("diamondFreeSec"), "[d1ddec]" + TextData.GetText(EnumText.ET_LotteryFree));
        // Stops the diamond countdown so it cannot overwrite the free text.
        CancelInvoke("UpdateDiamondFreeSec");
        SetPriceState(GetTrans("btn_diamond"), false);
        SetActive(GetTrans("diamondFreeIcon"), true);
    }

    private void UpdateGoldFreeSec()
    {
        int endTime = LotterySys.Instance.GetGoldFreeSec();
        int curTime = TimerSys.Instance.GetCurrentDateTime();
        // Remaining seconds are the end time minus now, clamped at zero; an end of 1000 with a
        // current time of 1030 shows 0.
        int sec = endTime - curTime;

        sec = sec < 0 ? 0 : sec;

        SetLabel(GetTrans("goldFreeSec"), TextData.GetText(EnumText.ET_LotterySecDesc, new string[] { TortaDorTools.GetSecToStr(sec) }));
    }

    private void UpdateDiamondFreeSec()
    {
        // Same countdown as the gold one, but read from the diamond free end time.
        int endTime = LotterySys.Instance.GetDiamondFreeSec();
        int curTime = TimerSys.Instance.GetCurrentDateTime();
        int sec = endTime - curTime;

        sec = sec < 0 ? 0 : sec;

        SetLabel(GetTrans("diamondFreeSec"), TextData.GetText(EnumText.ET_LotterySecDesc, new string[] { TortaDorTools.GetSecToStr(sec) }));
    }

}
