/*
 * Runs the soul box lottery screen. Each open sets up the top bar, the labels and the weekly and
 * daily reward icons, and the start button sends a batch draw request whose reply opens the
 * lottery result window. CreateWindow pins the left and right roots to the screen edges. It also
 * subscribes to an icon-change event, which rebuilds the icons only while a GameObject named
 * soulbox_ui_window is active. Update rewrites the timer label every frame with the time left in
 * the current refresh cycle.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using tortador;


public class HandleLotterySoulBoxWindow : TopBarRoot
{
	private Transform tran_timer;
	private bool isTest;

	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open, false, true, false, -1);
		base.InitWindow(open, state);
		// Detail setup runs only when opening; a close call stops after the base handling.
		if (open)
		{
			InitWindowDetail();
		}
	}
	    
	protected override void CreateWindow()
	{
		base.CreateWindow();
		// Cached once here because Update writes the countdown into it every frame.
		this.tran_timer = this.GetTrans(this.GetTrans("right_root"),"timer");
		// Screen width in UI units is the aspect ratio times the manager's UI height. For example,
		// 1920x1080 with a height of 640 gives about 1137.8, so the roots go to about -568.9 and
		// +568.9.
		float screen_width = (float)Screen.width / Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight();
		this.GetTrans("left_root").localPosition = new Vector3(-screen_width / 2f, this.GetTrans("left_root").localPosition.y, this.GetTrans("left_root").localPosition.z);
		this.GetTrans("right_root").localPosition = new Vector3(screen_width / 2f, this.GetTrans("right_root").localPosition.y, this.GetTrans("right_root").localPosition.z);
		
		// The icon refresh is skipped unless the soul box window object exists and is active, so
		// events that arrive while it is hidden change nothing.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChangeSoulBoxIconId, delegate(EEventType eventId, object p1, object p2) {
			if (GameObject.Find("soulbox_ui_window") != null && GameObject.Find("soulbox_ui_window").activeSelf)
				this.refreshSoulBoxIconId();
		});
		
		
		
		SetLabel(GetTrans(GetTrans("startBtn"),"label_start"),TextData.GetText(1505));
		
	}
	
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		// Clicks are ignored while the lottery result window is open, so a second draw cannot
		// start over a shown result.
		if (!CheckBtnCanClick(gb, false) || TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.lotteryResult_ui_window, ""))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		switch (gb.name)
		{
		case "startBtn":
			HandleClickDraw();
            break;
		case "jubaopenBtn":
			// Calling InitWindow with open false closes this window through the base class.
			InitWindow(false, 0);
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
		InitTopBar();
		InitWindowPara();
		InitWindowIcon();
		
	}
	
	
	//	初始化界面文字，输入框等
	void InitWindowPara()
	{
		
		Transform diamondTran = GetTrans("diamond_root");
		SetSprite(GetTrans(diamondTran, "ico_diamond"), "ico_hud_diamond");
		SetLabel(GetTrans(diamondTran, "label_spenddiamond"), LotterySys.Instance.GetDiamondDrawSoulStonePrice().ToString());


		
		SetLabel(GetTrans("label_explain"), TextData.GetText(110003));
		
		Transform weekHotTran = GetTrans("weekHot");
		Transform todayFujiangTran = GetTrans("todayFujiang");
		SetLabel(GetTrans(GetTrans(weekHotTran,"title"),"label"),TextData.GetText(400203));
		SetLabel(GetTrans(GetTrans(todayFujiangTran,"title"),"label"),TextData.GetText(110002));
		SetLabel(GetTrans("note"),TextData.GetText(110004));
		SetLabel(GetTrans("tips"),"[0eef48]"+TextData.GetText(EnumText.ET_LotterySoulTips));
	}
	
	//	初始化 物品信息的
	void InitWindowIcon()
	{
		
	    // Cleared first because this runs on every open and on every icon-change event; otherwise
	    // transforms would pile up.
	    this.m_needToolTipTouchTransList.Clear();
        if (this.isTest)
        {
            GameRoot.GetGameSystem<LotterySys>().testData();
        }
        int petId = GameRoot.GetGameSystem<LotterySys>().GetWeekId();
        List<int> itemId = new List<int>();
        itemId = GameRoot.GetGameSystem<LotterySys>().GetDayIdList();

	    Transform weekHotTran = GetTrans("weekHot");
        // The weekly id is first looked up as a card state entry; only if that lookup returns null
        // is the same id read as a pet entry.
        zenrelin.CardState resData = (zenrelin.CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResCardStateList>(petId);

        if (resData != null)
        {
            SetSprite(GetTrans(GetTrans(weekHotTran, "item"), "ico"), resData.icon);
            SetQulity(GetTrans(GetTrans(weekHotTran, "item"), "quality"), resData.quality);
            InitToolShowCardItem(GetTrans(weekHotTran, "item"), resData, false, null, null, true);
            this.m_needToolTipTouchTransList.Add(GetTrans(weekHotTran, "item"));
        }
        else
        {
            zenrelin.ResPet resPet = (zenrelin.ResPet)ResourceSys.Instance.GetEntry<zenrelin.ResPetList>(petId);
            InitToolShowPet(GetTrans(GetTrans(weekHotTran, "item"), "frame"), new CPetInfoItem(resPet), false, null, null);
        }

	    Transform todayFujiangTran = GetTrans("todayFujiang");
	    Transform todayFujiangItemTran = GetTrans(todayFujiangTran,"item");
	    // Daily ids fill the slots item1, item2 and so on in list order. For example, two ids fill
	    // item1 and item2, and any further slots keep whatever they showed before.
	    for (int i = 0; i < itemId.Count; i++)
        {
            zenrelin.ResItem resData1 = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(itemId[i]);
	        SetSprite(GetTrans(GetTrans(todayFujiangItemTran, "item" + (i + 1)), "ico"), resData1.icon);

            SetItemQulity(GetTrans(GetTrans(todayFujiangItemTran, "item" + (i + 1)), "quality"), resData1);
            
            
            //显示物品tooltip
            InitToolShowItem(GetTrans(todayFujiangItemTran, "item" + (i + 1)), resData1, false, null, null);

            this.m_needToolTipTouchTransList.Add(GetTrans(todayFujiangItemTran, "item" + (i + 1)));
        }

        // Turns on the BoxCollider of every registered item so its tooltip can be touched.
        for (int i = 0; i < this.m_needToolTipTouchTransList.Count; i++)
        {
            m_needToolTipTouchTransList[i].GetComponent<BoxCollider>().enabled = true;
        }
	}

    void refreshSoulBoxIconId()
    {
        this.InitWindowIcon();

    }
	
	
	DateTime UTC_START = new DateTime(1970, 1, 1, 0, 0, 0, 0);
    /// <summary>
    /// The refresh interval is constant 10026 counted in days and converted to seconds; a value of
    /// 1 gives 86400.
    /// </summary>
    long Refresh_Interval = (long)ConstantsData.GetValue(10026) * 24L * 60L * 60L;
    /// <summary>
    /// Added to the UTC epoch seconds before the modulo, which moves each cycle boundary 10800
    /// seconds earlier in UTC.
    /// </summary>
    long Diff_time = 10800;
    string update_str = TextData.GetText(110007);

    void Update()
    {
        long curTime = Convert.ToInt64((DateTime.UtcNow - this.UTC_START).TotalSeconds + Diff_time);
        // Remaining time equals the interval minus the current position in the cycle. With an
        // interval of 86400 and a position of 86000, the label shows 400 seconds; the shown value
        // ranges from 1 up to the full interval.
        SetLabel(tran_timer, TortaDorString.LinkString(this.update_str,TortaDorTools.GetSecToStr(Convert.ToInt32(Refresh_Interval - curTime%Refresh_Interval))));
    }

	
    List<Transform> m_needToolTipTouchTransList = new List<Transform>();
	
	
    void HandleClickDraw()
    {
        CSPackageBody _Csbody = new CSPackageBody();
        _Csbody.drawDo = new CSDrawDoReq();
        _Csbody.drawDo.type = 3;
        _Csbody.drawDo.isFree = 0;
        _Csbody.drawDo.isBatch = 1;
        // On success, the reply is handed to LotterySys, the request body is stored under
        // ETD_LotteryData and the detail type is set, all before the result window opens. On
        // failure, only the error flag is set.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_DRAW_DO, _Csbody, delegate(SCPackage msg)
        {
            LotterySys.Instance.HandleDiamondLottery(msg.body.drawDo, false, false);
            UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData, _Csbody);
            HandleLotteryResultWindow.detailType = DrawTypeEnum.Vip_lottery;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true, 0, "");
		}, delegate
		{
			LotterySys.Instance.m_hasNetError = true;
		}, true, false, true);
    }
}
