/*
 * Drives a lottery window with two modes that share one set of widgets: gold draws (state 1) and
 * diamond draws (any other state). CreateWindow looks up the button roots once and registers event
 * handlers. InitWindow stores the mode and calls setCommonPara, which moves the buttons and fills
 * in cost icons, prices, red points and countdown labels from LotterySys. Clicks send a
 * CS_LOGIC_CMD_DRAW_DO request. On success, the request is stored in UITempDataPool, the draw kind
 * is written to HandleLotteryResultWindow.detailType, and the result window is opened. Countdowns
 * run as one-second InvokeRepeating timers that are stopped through CancelInvoke.
 */
using System;
using UnityEngine;
using tortador;

public class HandleLotterySecWindow : TopBarRoot
{

	/// <summary>
	/// Selects the mode for every handler and click: 1 means gold, and any other value takes the
	/// diamond path. The event handlers test for 2 explicitly.
	/// </summary>
	private int m_currentLotteryType = 0;

	/// <summary>
	/// Local positions for the button roots. Gold mode lays out two buttons (single and ten card),
	/// and diamond mode lays out three (single, ten card, ten equip).
	/// </summary>
	Vector3 m_goldOncePos = new Vector3(-190.1f,-11.0f,0.0f);
	Vector3 m_goldTenPos = new Vector3(194.6f,-11,0);

	Vector3 m_diamondOncePos = new Vector3(-304.0f,-11.0f,0.0f);
	Vector3 m_diamondTenPos = new Vector3(0.0f,-11,0);
	Vector3 m_equipTenPos = new Vector3(304,-11,0);

	/// <summary>
	/// Local positions for the oneFreeSec label, which differ between gold and diamond mode.
	/// </summary>
	Vector3 m_goldOnceHeight = new Vector3(0,-58,0);
	Vector3 m_diamondOnceHeight = new Vector3(0f,-44.0f,0.0f);

	/// <summary>
	/// Cached in CreateWindow. The layout and cost methods below dereference these, so they must
	/// run after CreateWindow.
	/// </summary>
	Transform m_oneRootTrans;
	Transform m_tenCardRootTrans;
	Transform m_tenEquipRootTrans;



	public override void InitWindow(bool open=true,int state=0)
	{
		// The mode is stored only after InitWindowDetail has run, so during setCommonPara(state)
		// m_currentLotteryType still holds the previous value. Only the state argument is read
		// there.
		InitCamera(open);
		base.InitWindow(open,state);
		if(open)
		{
			InitWindowDetail(state);
			m_currentLotteryType = state;

		}
		else
		{
			// Closing stops every pending Invoke on this component, which includes the countdown
			// timers, unless real-time memory clearing is enabled in both GameRoot and Constants.
			if(GameRoot.Clear_Memory_RealTime && Constants.CLEAR_MEMORY_REALTIME)
			{
			}
			else
			{
				CancelInvoke();
			}

		}
	}

	protected override void CreateWindow()
	{
		base.CreateWindow();

		// Each handler first checks the current mode, so an event meant for the other mode's
		// widgets leaves the shared single-draw button untouched.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryGoldFree, (eventID,p1,p2)=>{

			if(m_currentLotteryType == 1 && LotterySys.Instance.CheckGoldFree())
			{
				HandleGoldFree();
			}
		});
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryDiamondFree, (eventId,p1,p2)=>{
			if(m_currentLotteryType == 2 && LotterySys.Instance.CheckDiamondFree())
			{
				HandleDiamondFree();
			}
		});
		// Mirrors the free, Tongbao, half-price order in SetDiamondOneDrawShow.
		// HandleHalfDiamondDiable resets the button to full price first, and the first branch that
		// applies then overrides it.
		EventSys.Instance.AddHander(EEventType.UI_Msg_LotteryDiamondHalf, (eventId,p1,p2)=>{
			if(m_currentLotteryType == 2)
			{
				HandleHalfDiamondDiable();
				if(LotterySys.Instance.CheckDiamondFree())
				{
					HandleDiamondFree();
				}
				else if(LotterySys.Instance.CheckHasTongbao())
				{
					Transform cost_one = GetTrans(m_oneRootTrans,"cost_one");
					SetActive(GetTrans(GetTrans("onece"),"redpoint"),true);
					SetLabel(GetTrans(cost_one,"cost_value_one"),LotterySys.Instance.getTongBaoCount().ToString()+ "/1");
					SetSprite(GetTrans(cost_one,"ico_cost_one"),"ico_common_tongbao");
				}
				else if(LotterySys.Instance.CheckHasHalfDiamond())
				{
					HandleHalfDiamond();
				}
			}
		});
		// A refresh rebuilds the whole layout for the stored mode, including the cost labels and
		// the timers.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshLottery, (eventId,p1,p2)=>{
			setCommonPara(m_currentLotteryType);
		});

		m_oneRootTrans = GetTrans("onece");
		m_tenCardRootTrans = GetTrans("tentimes_card");
		m_tenEquipRootTrans = GetTrans("tentimes_equip");

		SetLabel(GetTrans("skiptxt_tips"),TextData.GetText(1537));
		SetLabel(GetTrans(GetTrans("cost_one"),"label"),TextData.GetText(1505));

		SetLabel(GetTrans(GetTrans("tentimes_card"),"draw_ten"),TextData.GetText(1543));
		SetLabel(GetTrans(GetTrans("tentimes_equip"),"draw_ten"),TextData.GetText(1543));
		SetLabel(GetTrans("draw_one"),TextData.GetText(1543));

		SetLabel(GetTrans(GetTrans("tentimes_equip"),"label"),TextData.GetText(1536));
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks are ignored while the result window is open, so a second draw request cannot be
		// sent on top of a pending result.
		if(!CheckBtnCanClick(gb)||TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.lotteryResult_ui_window))
			return;

		base.HandleWidgetClick(gb);

		string name = gb.name;

		// Any child of the two ten-draw roots (label, icon or the root's own button) is renamed to
		// the parent's name, so a click anywhere on the panel triggers the ten draw. Names
		// containing "preview" are kept so the preview buttons still reach their own cases.
		if(!name.Contains("preview"))
		{
			if(gb.transform.parent.name.Equals("tentimes_card"))
			{
				name = "tentimes_card";
			}
			else if(gb.transform.parent.name.Equals("tentimes_equip"))
			{
				name = "tentimes_equip";
			}

		}
		switch(name)
		{
		case "draw_one"://抽卡
			// A draw first sends a stop event when the player's own navigation movement is active.
			if(SceneManager.Instance.IsSelfNavMove())
				EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath,1);

			HandleClickDraw ();
			break;
		case "tentimes_card"://十连抽卡
			if(SceneManager.Instance.IsSelfNavMove())
				EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath,1);

			HandleClickDrawTen ();
			break;
		case "tentimes_equip"://十连抽装备
			if(SceneManager.Instance.IsSelfNavMove())
				EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath,1);

			HandleClickDiamondDrawTen(DrawTypeEnum.Diamond_ten_equip);
			break;
		// Clicking the background closes the window through the same InitWindow path, which also
		// cancels the timers.
		case "bg":
			InitWindow(false,0);
			break;
		case "generalpreview":
			ShowLotteryPreview(true,1);
			break;
		case "equippreview":
			ShowLotteryPreview(true,2);
			break;
		case "previewbg":
		case "closebtn":
			ShowLotteryPreview(false);
			break;
		}
	}

	//初始化主界面
	private void InitWindowDetail(int state)
	{
		//初始化顶部bar
		InitTopBar();
		setCommonPara(state);
	}

	/// <summary>
	/// Shared by InitWindowDetail and the refresh event. Example: state 1 hides both preview
	/// buttons, places oneFreeSec at (0,-58,0) and shows the gold layout. State 2 places it at
	/// (0,-44,0) and shows all three diamond buttons.
	/// </summary>
	private void setCommonPara(int state)
	{
		Transform oneFreeSec = GetTrans("oneFreeSec");
		// oneFreeSec is switched on here every time, because HandleDiamondFree hides it and a
		// later refresh has to bring it back.
		SetActive(GetTrans("oneFreeSec"),true);
		SetLabel(GetTrans("label_tips"),TextData.GetText(EnumText.ET_LotteryTips));
		SetActive(GetTrans("info"),false);

		SetActive(GetTrans("generalpreview"),state!=1);
		SetActive(GetTrans("equippreview"),state!=1);
		if(state == 1)
		{
			oneFreeSec.localPosition = m_goldOnceHeight;
			ShowGoldDrawPara();
		}
		else
		{
			oneFreeSec.localPosition = m_diamondOnceHeight;
			ShowDiamondDrawPara();
		}
	}


	private void ShowGoldDrawPara()
	{
		// The equip ten-draw has no gold version, so its root is hidden in gold mode.
		SetActive(m_tenEquipRootTrans,false);
		m_oneRootTrans.localPosition = m_goldOncePos;
		m_tenCardRootTrans.localPosition = m_goldTenPos;

		ShowOneToolFunction(m_oneRootTrans,DrawTypeEnum.Gold_one);
		ShowTenToolFunction(m_tenCardRootTrans,DrawTypeEnum.Gold_ten);
	}

	private void ShowDiamondDrawPara()
	{
		SetActive(m_tenEquipRootTrans,true);

		m_oneRootTrans.localPosition = m_diamondOncePos;
		m_tenCardRootTrans.localPosition = m_diamondTenPos;
		m_tenEquipRootTrans.localPosition = m_equipTenPos;

		ShowOneToolFunction(m_oneRootTrans,DrawTypeEnum.Diamond_one);
		ShowTenToolFunction(m_tenCardRootTrans,DrawTypeEnum.Diamond_ten_card);
		ShowTenToolFunction(m_tenEquipRootTrans,DrawTypeEnum.Diamond_ten_equip);
	}

	/// <summary>
	/// The layout is decided by the draw type. Both single-draw helpers work on the cached
	/// m_oneRootTrans.
	/// </summary>
	private void ShowOneToolFunction(Transform rootTrans,DrawTypeEnum type)
	{
		switch(type)
		{
		case DrawTypeEnum.Gold_one:
			SetGoldOneDrawShow();
			break;
		case DrawTypeEnum.Diamond_one:
			SetDiamondOneDrawShow();
			break;
		}
	}

	/// <summary>
	/// The ten-card root is reused by both modes, so every widget it shares is set in each branch.
	/// The gold branch clears the title tip, fx and red point that a diamond layout may have turned
	/// on.
	/// </summary>
	private void ShowTenToolFunction(Transform rootTrans,DrawTypeEnum type)
	{
		string str = "";
		bool showYinpiao = false;
		Transform cost_ten = null;
		switch(type)
		{
		case DrawTypeEnum.Gold_ten:
			showYinpiao = false;
			cost_ten = GetTrans(m_tenCardRootTrans,"cost_ten");
			SetLabel(GetTrans(cost_ten,"label"),TextData.GetText(1506));
			SetActive(GetTrans(m_tenCardRootTrans,"label_titletips_one"),false);
			SetActive(GetTrans(cost_ten,"fx"),false);
			SetActive(GetTrans(m_tenCardRootTrans,"redpoint"),false);
			SetSprite(GetTrans(cost_ten,"ico_cost_ten"),"ico_hud_money");
			SetLabel(GetTrans(cost_ten,"cost_value_ten"),LotterySys.Instance.GetGoldDrawTenPrice());
			break;
		case DrawTypeEnum.Diamond_ten_card:
			str =TextData.GetText(1533);
			SetLabel(GetTrans(GetTrans(rootTrans,"cost_ten"),"label"),TextData.GetText(1535));
			showYinpiao = true;
			break;	
		case DrawTypeEnum.Diamond_ten_equip:
			str = TextData.GetText(1534);
			showYinpiao = true;
			break;
		}
		// The diamond ten-draws pay with one YinPiao when the player holds any, showing the count
		// as "n/1" with a red point. Otherwise they show the diamond price with no red point.
		if(showYinpiao)
		{
			cost_ten = GetTrans(rootTrans,"cost_ten");
			SetActive(GetTrans(rootTrans,"label_titletips_one"),true);
			SetLabel(GetTrans(rootTrans,"label_titletips_one"),str);
			SetActive(GetTrans(cost_ten,"fx"),true);
			if(LotterySys.Instance.CheckHasYinPiao())
			{
				SetSprite(GetTrans(cost_ten,"ico_cost_ten"),"ico_common_yinpiao");
				SetActive(GetTrans(rootTrans,"redpoint"),true);
				SetLabel(GetTrans(cost_ten,"cost_value_ten"),LotterySys.Instance.getYinPiaoCount().ToString() + "/1");
			}
			else
			{
				SetSprite(GetTrans(cost_ten,"ico_cost_ten"),"ico_hud_diamond");
				SetActive(GetTrans(rootTrans,"redpoint"),false);
				SetLabel(GetTrans(cost_ten,"cost_value_ten"),LotterySys.Instance.GetDiamondDrawTenPrice());
			}
		}

	}

	private void SetDiamondOneDrawShow()
	{
		Transform cost_one = GetTrans(m_oneRootTrans,"cost_one");
		SetActive(GetTrans(GetTrans("cost_one"),"fx"),true);
		SetActive(GetTrans(GetTrans("onece"),"sale"),false);
		//取得免费抽卡倒计时
		int needtime = LotterySys.Instance.CheckGetGiftNeedTime();
		Transform labelnum = GetTrans(GetTrans(m_oneRootTrans,"label_titletips_one"),"num");
		SetActive(labelnum,false);
		if(needtime == -1)
		{
			SetActive(GetTrans(m_oneRootTrans,"label_titletips_one"),true);
			SetLabel(GetTrans(m_oneRootTrans,"label_titletips_one"),TextData.GetText(1509));
		}
		else if(needtime == 1)
		{
			SetActive(GetTrans(m_oneRootTrans,"label_titletips_one"),true);
			SetLabel(GetTrans(m_oneRootTrans,"label_titletips_one"),TextData.GetText(1531));
		}
		else
		{
			SetActive(GetTrans(m_oneRootTrans,"label_titletips_one"), true);
			SetLabel(GetTrans(m_oneRootTrans,"label_titletips_one"),TextData.GetText(1532, needtime.ToString()));
		}

		// Cost display priority: free draw, then a held Tongbao ("n/1"), then the half-price
		// offer, then the full diamond price. On full price the red point shows only when
		// LotterySys reports a first diamond draw.
		if(LotterySys.Instance.CheckDiamondFree())
		{	
			HandleDiamondFree();
			SetSprite(GetTrans(cost_one,"ico_cost_one"),"ico_hud_diamond");
		}
		else
		{
			HandleHalfDiamondDiable();
			if(LotterySys.Instance.CheckHasTongbao())
			{
				SetActive(GetTrans(GetTrans("onece"),"redpoint"),true);
				SetLabel(GetTrans(cost_one,"cost_value_one"),LotterySys.Instance.getTongBaoCount().ToString() + "/1");
				SetSprite(GetTrans(cost_one,"ico_cost_one"),"ico_common_tongbao");
			}
			else if(LotterySys.Instance.CheckHasHalfDiamond())
			{
				HandleHalfDiamond();
				SetSprite(GetTrans(cost_one,"ico_cost_one"),"ico_hud_diamond");
			}
			else
			{
				SetLabel(GetTrans(cost_one,"cost_value_one"),LotterySys.Instance.GetDiamondDrawPrice());
				if(LotterySys.Instance.CheckFirstDiamondDraw())
				{
					SetActive(GetTrans(GetTrans("onece"),"redpoint"),true);
				}
				else
				{
					SetActive(GetTrans(GetTrans("onece"),"redpoint"),false);
				}
				SetSprite(GetTrans(cost_one,"ico_cost_one"),"ico_hud_diamond");
			}
		}
		// Starts immediately and repeats every second. Calls that repeat the layout, such as the
		// refresh event, may start it again.
		InvokeRepeating("UpdateDiamondFreeSec",0f,1);


	}

	private void SetGoldOneDrawShow()
	{
		Transform cost_one = GetTrans(m_oneRootTrans,"cost_one");
		SetActive(GetTrans(m_oneRootTrans,"oneFreeSec"),true);
		// Clears every diamond-only widget on the shared single-draw button (fx, sale, half-price
		// mask and icon) before the gold state is applied.
		SetActive(GetTrans(m_oneRootTrans,"label_titletips_one"),false);
		SetActive(GetTrans(GetTrans("cost_one"),"fx"),false);
		SetActive(GetTrans(GetTrans("cost_one"),"half_value_mask"),false);
		SetActive(GetTrans(GetTrans("onece"),"sale"),false);
		Transform drawone =GetTrans(GetTrans("onece"),"draw_one");
		SetActive(GetTrans(drawone,"half_value"),false);
		SetActive(GetTrans(drawone,"ico_cost_half"),false);
		SetLabel(drawone,TextData.GetText(1543));
		if(LotterySys.Instance.CheckGoldFree())
		{
			HandleGoldFree();
		}
		else
		{
			// With no free gold draws left, no countdown is started and oneFreeSec shows a fixed
			// text instead. Otherwise the timer counts down to the next free draw.
			if(LotterySys.Instance.GetGoldFreeNums()==0)
			{
				SetLabel(GetTrans("oneFreeSec"),TextData.GetText(EnumText.ET_LotteryNoGoldFreeNumbers));
				SetLabel(GetTrans("goldDrawValue"),LotterySys.Instance.GetGoldDrawPrice());
				SetLabel(GetTrans("cost_value_one"),LotterySys.Instance.GetGoldDrawPrice());
				SetActive(GetTrans(GetTrans("onece"),"redpoint"),false);
			}
			else
			{
				SetLabel(GetTrans("cost_value_one"),LotterySys.Instance.GetGoldDrawPrice());
				SetActive(GetTrans(GetTrans("onece"),"redpoint"),false);
				InvokeRepeating("UpdateGoldFreeSec",0f,1);
			}
		}

		SetSprite(GetTrans(cost_one,"ico_cost_one"),"ico_hud_money");


	}

	//抽一次
	private void HandleClickDraw()
	{
		//金钱
		if(m_currentLotteryType == 1)
		{
			HandleClickGoldDraw();
		}
		else
		{
			HandleClickDiamondDraw();
		}
	}

	//十连抽
	private void HandleClickDrawTen()
	{
		if(m_currentLotteryType == 1)
		{
			HandleClickGoldDrawTen();
		}
		else
		{
			HandleClickDiamondDrawTen(DrawTypeEnum.Diamond_ten_card);
		}
	}

	//抽卡的时候如果聚贤庄是开着的处理一下打开状态
	private void HandleDradeRaZhuangWindowStatus()
	{
		if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.juxianzhuang_ui_window))
		{
			// The recovering flag is forced to true only while the two windows are closed, and its
			// earlier value is then restored so the change does not last past this call.
			bool temprecover = TortaDorWindowMgr.Instance.m_isRecovering;
			TortaDorWindowMgr.Instance.m_isRecovering =true;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_ui_window,false);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.main_chat_ui_window,false);
			TortaDorWindowMgr.Instance.m_isRecovering =temprecover;
		}
	}

	//请求---金币单抽
	private void HandleClickGoldDraw()
	{
		CSPackageBody request = new CSPackageBody();
		request.drawDo = new CSDrawDoReq();
		request.drawDo.type =1;
		// Gold single draws are free only when LotterySys says so at click time. The same flag is
		// passed to HandleGoldLottery on success.
		request.drawDo.isFree = LotterySys.Instance.CheckGoldFree()?1:0;
		request.drawDo.isBatch = 0;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_DRAW_DO, request, (msg) => {
			HandleDradeRaZhuangWindowStatus();
			LotterySys.Instance.HandleGoldLottery(msg.body.drawDo,request.drawDo.isFree ==1);
			// The request, not the response, is stored for the result window. detailType must be
			// set before the window is opened below.
			UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData,request);
			HandleLotteryResultWindow.detailType = DrawTypeEnum.Gold_one;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);
		},()=>{
			// Every draw request sets this flag on failure. Nothing in this window reads it.
			LotterySys.Instance.m_hasNetError=true;
		},true);

	}

	//请求---金币十连抽
	private void HandleClickGoldDrawTen()
	{
		CSPackageBody request = new CSPackageBody();
		request.drawDo = new CSDrawDoReq();
		// Ten gold draws are never sent as free: isFree is 0 and isBatch is 1.
		request.drawDo.type =1;
		request.drawDo.isFree = 0;
		request.drawDo.isBatch = 1;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_DRAW_DO, request, (msg) => {
			HandleDradeRaZhuangWindowStatus();
			LotterySys.Instance.HandleGoldLottery(msg.body.drawDo,false);
			UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData,request);
			HandleLotteryResultWindow.detailType = DrawTypeEnum.Gold_ten;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);
		},()=>{
			LotterySys.Instance.m_hasNetError=true;
		},true);


	}

	//钻石抽卡
	private void HandleClickDiamondDraw()
	{
		CSPackageBody request = new CSPackageBody();
		request.drawDo = new CSDrawDoReq();
		request.drawDo.type =2;
		//0 = 花钱 2 第一次免费  1 普通免费
		request.drawDo.isFree = LotterySys.Instance.GetDiamondType(DrawTypeEnum.Diamond_one);
		request.drawDo.isBatch = 0;
		// isQuan is 1 when a Tongbao is held, which matches the Tongbao cost shown by
		// SetDiamondOneDrawShow.
		request.drawDo.isQuan = LotterySys.Instance.CheckHasTongbao()?1:0;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_DRAW_DO, request, (msg) => {
			HandleDradeRaZhuangWindowStatus();
			// The two flags passed on are isFree == 1 and isFree == 2. A paid draw (0) passes
			// false for both.
			LotterySys.Instance.HandleDiamondLottery(msg.body.drawDo,request.drawDo.isFree == 1,request.drawDo.isFree == 2);
			UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData,request);
			HandleLotteryResultWindow.detailType = DrawTypeEnum.Diamond_one;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);
		},()=>{
			LotterySys.Instance.m_hasNetError=true;
		},true);


	}

	//钻石十连抽
	private void HandleClickDiamondDrawTen(DrawTypeEnum type)
	{
		CSPackageBody request = new CSPackageBody();
		request.drawDo = new CSDrawDoReq();
		// Card ten-draws send type 5 and equip ten-draws send type 4. Any other draw type falls
		// back to the equip request.
		switch(type)
		{
		case DrawTypeEnum.Diamond_ten_card:
			request.drawDo.type =5;
			request.drawDo.isFree = LotterySys.Instance.GetDiamondType(DrawTypeEnum.Diamond_ten_card);
			break;
		case DrawTypeEnum.Diamond_ten_equip:
			request.drawDo.type =4;
			request.drawDo.isFree = LotterySys.Instance.GetDiamondType(DrawTypeEnum.Diamond_ten_equip);
			break;
		default:
			request.drawDo.type =4;
			request.drawDo.isFree = LotterySys.Instance.GetDiamondType(DrawTypeEnum.Diamond_ten_equip);
			break;
		}
		request.drawDo.isBatch = 1;
		// isQuan for ten-draws is based on YinPiao, matching ShowTenToolFunction's cost display.
		request.drawDo.isQuan = LotterySys.Instance.CheckHasYinPiao()?1:0;

		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_DRAW_DO, request, (msg) => {
			HandleDradeRaZhuangWindowStatus();
			LotterySys.Instance.HandleDiamondLottery(msg.body.drawDo,false,false);
			UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData,request);
			// The caller's type is passed to the result window as it is, including for the default
			// branch.
			HandleLotteryResultWindow.detailType = type;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);
		},()=>{
			LotterySys.Instance.m_hasNetError=true;
		},true);
	}



	private void HandleGoldFree()
	{
		// Clears the half-price widgets first, because the single-draw button is shared with
		// diamond mode. The label then shows the free count out of the total.
		HandleHalfDiamondDiable();
		Transform onecetrans = GetTrans("onece");
		SetActive(GetTrans(onecetrans,"sale"),false);
		SetLabel(GetTrans("oneFreeSec"),TextData.GetText(EnumText.ET_LotteryFreeNums,LotterySys.Instance.GetGoldFreeNums().ToString(),LotterySys.Instance.GetGoldTotalNums().ToString()));
		SetLabel(GetTrans("cost_value_one"),TextData.GetText(EnumText.ET_LotteryFree));
		SetActive(GetTrans(GetTrans("onece"),"redpoint"), true);
		// The free state has no countdown, so the gold timer is stopped.
		CancelInvoke("UpdateGoldFreeSec");
	}

	private void HandleDiamondFree()
	{
		// oneFreeSec is hidden while the diamond draw is free. setCommonPara turns it back on.
		SetActive(GetTrans("oneFreeSec"),false);
		SetLabel(GetTrans("cost_value_one"),TextData.GetText(EnumText.ET_LotteryFree));
		SetActive(GetTrans(GetTrans("onece"),"redpoint"), true);
		CancelInvoke("UpdateDiamondFreeSec");
		Transform onecetrans = GetTrans("onece");
		SetActive(GetTrans(onecetrans,"sale"),false);
		SetHalfDiamondState(onecetrans,false);
	}

	private void HandleHalfDiamond()
	{
		SetActive(GetTrans(GetTrans("onece"),"redpoint"), true);
		SetActive(GetTrans(GetTrans("onece"),"oneFreeSec"),true);
		// The half-price offer keeps the diamond countdown running in oneFreeSec.
		InvokeRepeating("UpdateDiamondFreeSec",0f,1f);
		Transform onecetrans = GetTrans("onece");
		SetActive(GetTrans(onecetrans,"sale"),true);
		SetLabel(GetTrans("cost_value_one"),LotterySys.Instance.GetDiamondDrawPrice());
		SetHalfDiamondState(onecetrans,true);
		// The half_value label shows half of the diamond price. For example, a price of 300 shows
		// 150.
		SetLabel(GetTrans("half_value"),"[0eef48]"+(LotterySys.Instance.GetDiamondDrawPrice()/2));
	}

	//活动结束，钻石半价按钮不可使用
	private void HandleHalfDiamondDiable()
	{
		// Resets the single-draw button to full diamond price with no sale mark or red point.
		// Callers then overlay free, Tongbao or half-price state.
		Transform onecetrans = GetTrans("onece");
		SetActive(GetTrans(onecetrans,"sale"),false);
		SetActive(GetTrans(onecetrans,"oneFreeSec"),true);
		SetLabel(GetTrans("cost_value_one"),LotterySys.Instance.GetDiamondDrawPrice());
		SetActive(GetTrans(GetTrans("onece"),"redpoint"),false);
		SetHalfDiamondState(onecetrans,false);
	}

	/// <summary>
	/// When enabled, the draw_one text is blanked so the half-price value and icon appear in its
	/// place. When disabled, the normal draw text is restored.
	/// </summary>
	private void SetHalfDiamondState(Transform trans,bool enable)
	{
		SetActive(GetTrans(trans,"half_value_mask"),enable);
		SetActive(GetTrans(trans,"ico_cost_half"),enable);
		SetActive(GetTrans(trans,"half_value"),enable);
		if(!enable)
		{
			SetLabel(GetTrans(trans,"draw_one"),TextData.GetText(1543));
		}
		else
		{
			SetLabel(GetTrans(trans,"draw_one"),"");
		}
	}

	private void UpdateGoldFreeSec()
	{
		// Remaining seconds are the stored free-draw time minus the current time, clamped at zero.
		// For example, 1000 - 1200 = -200 shows 0.
		int needtime = LotterySys.Instance.GetGoldFreeSec() - TimerSys.Instance.GetCurrentDateTime();
		needtime = needtime<0?0:needtime;
		SetLabel(GetTrans("oneFreeSec"),TextData.GetText(EnumText.ET_LotterySecDesc,TortaDorTools.GetSecToStr(needtime)));
	}

	private void UpdateDiamondFreeSec()
	{
		int needtime = LotterySys.Instance.GetDiamondFreeSec() - TimerSys.Instance.GetCurrentDateTime();
		needtime = needtime<0?0:needtime;
		SetLabel(GetTrans("oneFreeSec"),TextData.GetText(EnumText.ET_LotterySecDesc,TortaDorTools.GetSecToStr(needtime)));
	}


	/// <summary>
	/// A type of 1 shows the general pool texts, and any other type shows the equip pool. Hiding
	/// needs only show set to false.
	/// </summary>
	private void ShowLotteryPreview(bool show,int type =1)
	{
		SetActive(GetTrans("info"),show);
		if(show)
		{
			EnumText textKeyId1 = type==1?EnumText.ET_LotteryGeneralName:EnumText.ET_LotteryEquipName;
			EnumText textKeyId2 = type==1?EnumText.ET_LotteryGeneral:EnumText.ET_LotteryEquip;
			SetLabel(GetTrans(GetTrans("info"),"label_name"),TextData.GetText(textKeyId1));
			SetLabel(GetTrans(GetTrans("info"),"text"),TextData.GetText(textKeyId2));
		}
	}


}
