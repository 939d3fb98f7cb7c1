/*
 * Runs a reward-bag window configured through static fields. A caller first calls InitData with
 * the bag, then opens the window with a WindowType value as its state. InitWindow looks up the
 * AwardItem that has the bag's ID, lays out titles and buttons for that state, and fills a scroll
 * view with the bag's contents. The ok or cost button either runs the stored pick callback or
 * sends an open or use request. On success the request runs callbacks, refreshes related windows,
 * may show a result window, clears the bag and closes. UpdatePerSecond keeps the countdown labels
 * current.
 */
using System;
using tortador;
using zenrelin;
using System.Collections.Generic;

public class HandlePriceBagWindow : WindowRoot
{
	/// <summary>
	/// Passed as the state argument of InitWindow and kept in m_state; InitWindowDetail and
	/// OnClickOkBtn branch on it, and the success handler also tests for Pack (1).
	/// </summary>
	public enum WindowType
	{
		Normal = 0,
		Pack = 1, 
		LevelGift = 2,
		OnlineGift = 3,
		ShowCCPack = 4,
		PickCCPack = 5,
		ShowOlderCCPack = 6,
		PickOlderCCPack = 7
	}

	/// <summary>
	/// The AwardItem with the same ID as m_bagData; it supplies the titles, timelimit, needitem and
	/// the content list.
	/// </summary>
	private AwardItem m_pBag;
	private int m_state;
	private TortaDorLimitScrollView m_scrollView;
	/// <summary>
	/// Name of the UI item asset that is loaded as the scroll view's cell template.
	/// </summary>
	private string m_priceItem = "priceItem";
	private UnityEngine.Vector2 m_vec = new UnityEngine.Vector2(210f, 90f);

	/// <summary>
	/// The bag and the fields below are static so that InitData can set them before the window
	/// instance opens.
	/// </summary>
	private static ResItem m_bagData = null;
	//自增id 用于倒计时奖励礼包
	private static int m_gettime = 0;
	/// <summary>
	/// Cooldown end on TimerSys's clock, in seconds; 0 means no cooldown. It is reset when the
	/// window closes.
	/// </summary>
	private static int m_can_use_time = 0;
	
	/// <summary>
	/// When both m_actID and m_actIndex are nonzero, a successful open raises
	/// UI_Msg_OpenPackageSucc with them and zeroes them; m_actIndex is also passed to the Lua calls
	/// in InitShowCCPack.
	/// </summary>
	public static int m_actID = 0;
	public static int m_actIndex = 0;
	/// <summary>
	/// Multiplies the counts shown for plain items in SetItemDataToUI; it is reset to 1 on close.
	/// </summary>
	public static double m_multiple = 1;
	/// <summary>
	/// Runs at most once, from the pick states, and is then nulled.
	/// </summary>
	public static Action m_openCB = null;

	public delegate void CB();
	/// <summary>
	/// Invoked once after a successful request and then nulled.
	/// </summary>
	private static CB m_succCb = null;

	private static bool m_bCloseBtn = true;

	/// <summary>
	/// When set, the ok and cost buttons of level time-limit bags are grayed, and InitData leaves
	/// m_gettime as it was.
	/// </summary>
	private static bool m_isTips = false;

	/// <summary>
	/// Must run before the window opens; bagData is dereferenced, so it cannot be null. Passing
	/// gettime 0 asks AwardItemSys for the bag's get time.
	/// </summary>
	public static void InitData(ResItem bagData, CB succCb = null, bool bCanClose = true, int gettime = 0, bool is_tips = false)
	{
		m_bagData = bagData;
		m_succCb = succCb;
		m_bCloseBtn = bCanClose;
		m_isTips = is_tips;

		m_can_use_time = AwardItemSys.Instance.GetAwardItemCDTime(bagData.ID);

		if (!is_tips)
			m_gettime = gettime == 0 ? AwardItemSys.Instance.GetAwardItemGetTime(bagData.ID) : gettime;
	}

	/// <summary>
	/// On close, only the activity fields, the countdown flag and the cooldown are reset;
	/// m_bagData, m_succCb and m_gettime keep their values.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);
		base.InitWindow(open, state);

		if (open)
		{
			m_state = state;
			InitWindowDetail();
		}
		else
		{
			m_actID = 0;
			m_actIndex = 0;
			m_multiple = 1;
            m_openCB = null;
			m_showCountDownFlag = false;
			m_can_use_time = 0;
		}
	}

	protected override void ClearMemory()
    {
        base.ClearMemory();
        if (m_scrollView != null)
        {
            m_scrollView.ClearAndDestoryFromMemory();
        }
    }

	/// <summary>
	/// Only level time-limit bags with a recorded get time show a countdown. For example, get time
	/// 1000, timelimit 3600 and now 2000 leave 2600 seconds; every other case uses text 7211.
	/// </summary>
	private string GetTitle3Str()
	{
		if (m_bagData.type == (int)ResPackageList.PackType.PT_LevelTimeLimit)		
		{
			if (m_gettime > 0)
			{
				return TortaDorTools.GetLeftTimeStr(m_gettime + m_pBag.timelimit - TimerSys.Instance.GetCurrentDateTime());
			}
		}
		return TextData.GetText(7211);
	}

	/// <summary>
	/// Runs every second and rewrites the label only while the remaining time is not negative.
	/// After that the label keeps its last value, and the timeout event registered in CreateWindow
	/// closes the window.
	/// </summary>
	private void UpdateTitle3()
	{
		if (m_bagData == null || m_pBag == null)
			return;

		if (m_bagData.type == (int)ResPackageList.PackType.PT_LevelTimeLimit)
		{
			if (m_gettime > 0)
			{
				int left = m_gettime + m_pBag.timelimit - TimerSys.Instance.GetCurrentDateTime();
				if (left >= 0)
				{
					SetLabel(GetTrans("title3"), GetTitle3Str());
				}
			}
		}
	}
	
    /// <summary>
    /// Returns an empty string when there is no cooldown or it has passed. Otherwise it shows the
    /// whole hours left plus one: 5400 seconds give h = 1, so 2 is shown.
    /// </summary>
    private string GetCDTimeStr()
	{
		if(m_can_use_time <= 0 || m_can_use_time < TimerSys.Instance.GetCurrentDateTime())
		{
			return "";
		}

		int time = m_can_use_time - TimerSys.Instance.GetCurrentDateTime();
		int h = time / 3600;
        return TextData.GetText(186020, new string[] { (h + 1).ToString() });
	}

	//==================================================InitWindow===================================================
	void InitWindowDetail()
	{
		if (m_bagData == null)
		{
			InitWindow(false);
			return;
		}

		// Reset before RefreshItemList, whose cell callback can clear it for cards whose assets
		// are not ready.
		m_canOpenPrice = true;

		SetActive(GetTrans("closebtn"), m_bCloseBtn);
		// If no AwardItem has this ID, the window stays open without any content.
		m_pBag = (ResourceSys.Instance.GetEntry<ResAwarditemList>(m_bagData.ID) as AwardItem);
		if (m_pBag == null)
			return;

		// ShowCCPack and ShowOlderCCPack share one layout, differing only in the older-player
		// flag. Both pick states share another, and Normal, Pack, LevelGift and OnlineGift fall
		// through to InitNormalType.
		if (m_state == (int)WindowType.ShowCCPack)
		{
			InitShowCCPack(false);
		}
		else if (m_state == (int)WindowType.ShowOlderCCPack)
		{
			InitShowCCPack(true);
		}
		else if(m_state == (int)WindowType.PickCCPack || m_state == (int)WindowType.PickOlderCCPack)
		{
			InitPickCCPack();
		}
		else
		{
		    InitNormalType();
		}

		RefreshItemList();
	}

	/// <summary>
	/// When true, UpdateCDTime writes the daily reset countdown every second; InitWindow(false)
	/// clears it.
	/// </summary>
	bool m_showCountDownFlag = false;
	/// <summary>
	/// Counts down to the next 05:00 on TimerSys's clock. At 03:30 the target is 05:00 today, shown
	/// as 01:30:00; at 06:00 it is 05:00 tomorrow, shown as 23:00:00.
	/// </summary>
	string GetCCPackResetTime()
	{
		System.DateTime currTime = TimerSys.Instance.GetCurrentDate();
		System.DateTime tomorrow = currTime.AddDays(1);
		DateTime dest = new DateTime(currTime.Year, currTime.Month, currTime.Day, 5, 0, 0, 0);
		if (currTime.Hour >= 5)
		{
			dest = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day, 5, 0, 0, 0);
		}
		TimeSpan t = dest - currTime;
		int totalSec = (int)t.TotalSeconds;
		int hour = totalSec / 3600;
		int min = totalSec % 3600 / 60;
		int sec = totalSec % 60;
		return TextData.GetText(192506) + string.Format("{0:D2}:{1:D2}:{2:D2}", hour, min, sec);
	}
	
	/// <summary>
	/// Hides every timer label and the ok button; the only action offered is goCharge, shown
	/// ungrayed.
	/// </summary>
	void InitShowCCPack(bool isOlderPlayer)
	{
		SetLabel(GetTrans("title2"), m_pBag.maintitle);
		SetActive(GetTrans("title"), true);
		SetLabel(GetTrans("title"), m_pBag.subtitle);
		SetActive(GetTrans("txt_online_time"), false);
		SetActive(GetTrans("colddown_time"), false);
		SetActive(GetTrans("title3"), false);
		
		// Queries the ActivityData Lua system with m_actIndex and the older-player flag.
		LuaSystemRoot lua = GameRoot.Instance.GetLuaSystem("ActivityData");
		lua.GetLuaBoolData("CheckContinuousChargeCharged", m_actIndex, isOlderPlayer);
		lua.GetLuaDoubleData("GetContinuousChargeChargedNum", m_actIndex, isOlderPlayer);
		lua.GetLuaBoolData("CheckContinuousChargePicked", m_actIndex, isOlderPlayer);
		
	    SetActive(GetTrans("okbtn"), false);
		SetActive(GetTrans("goCharge"), true);
		SetGray(GetTrans("goCharge"), false, true);		
	}

	void InitNormalType()
	{
		SetLabel(GetTrans("colddown_time"), GetCDTimeStr());
		SetLabel(GetTrans("title3"), GetTitle3Str());
		SetLabel(GetTrans("title2"), m_pBag.maintitle);
		SetLabel(GetTrans("title"), m_pBag.subtitle);
		
		// A non-negative result from IsVipPriceBag marks a VIP bag, which gets text 7212 on its
		// button instead of 400229.
		if(PackSys.CreateInstance().IsVipPriceBag(m_bagData.ID) >= 0)
		{
			SetLabel(GetTrans("okbtn"), TextData.GetText(7212));
		}
		else
		{
		    SetLabel(GetTrans("okbtn"), TextData.GetText(400229));
		}

		if (m_bagData.type == (int)ResPackageList.PackType.PT_LevelTimeLimit)
		{
			SetActive(GetTrans("goCharge"), false);
			// A needitem count of zero or less means the bag is free, so the plain ok button is
			// used; otherwise the cost button shows the price.
			if(m_pBag.needitem.num <= 0)
			{
				SetActive(GetTrans("okbtn"), true);
				SetGray(GetTrans("okbtn"), m_isTips, true);
				SetActive(GetTrans("costbtn"), false);
			}
			else
			{
				SetActive(GetTrans("okbtn"), false);
				SetActive(GetTrans("costbtn"), true);
				SetGray(GetTrans("costbtn"), m_isTips, true);
				ResItem res = ResourceSys.Instance.GetEntry<ResItemsList>(m_pBag.needitem.id) as ResItem;
				// The cost icon and amount are filled only if the required item's ID resolves to a
				// ResItem.
				if (res != null)
				{
					SetLabel(GetTrans(GetTrans("costbtn"), "cost_value"), m_pBag.needitem.num);
					SetSprite(GetTrans(GetTrans("costbtn"), "cost"), res.icon1);
				}
			}
		}
		else
		{
			// LevelGift only offers goCharge, while every other state offers an active ok button.
			if (m_state == (int)WindowType.LevelGift)
			{
				SetActive(GetTrans("goCharge"), true);
				SetActive(GetTrans("okbtn"), false);
				SetActive(GetTrans("costbtn"), false);
			}
			else
			{
				SetActive(GetTrans("goCharge"), false);
				SetActive(GetTrans("okbtn"), true);
				SetGray(GetTrans("okbtn"), false, true);
				SetActive(GetTrans("costbtn"), false);
			}
		}
	}

	void InitPickCCPack()
	{
		SetLabel(GetTrans("title2"), m_pBag.maintitle);
		SetActive(GetTrans("title"), true);
		SetLabel(GetTrans("title"), m_pBag.subtitle);
		SetActive(GetTrans("txt_online_time"), false);
		SetActive(GetTrans("colddown_time"), false);
		SetActive(GetTrans("title3"), true);
		SetLabel(GetTrans("title3"), GetTitle3Str());		
        SetActive(GetTrans("okbtn"), true);
		SetGray(GetTrans("okbtn"), false, true);
		SetLabel(GetTrans("okbtn"), TextData.GetText(400229));
		SetActive(GetTrans("goCharge"), false);
	}
	
	//==================================================RefreshItemList==============================================
    private List<RewardItem> m_listAwardItem = new List<RewardItem>();
    /// <summary>
    /// Rebuilds m_listAwardItem, which later feeds the result window. The scroll view is created
    /// once per instance. Its cell callback reads m_pBag each time a cell is drawn, so a reopened
    /// window shows the current bag.
    /// </summary>
    void RefreshItemList()
    {
        if (m_pBag == null)
        {
            return;
        }   
        m_listAwardItem.Clear();
        for(int i=0;i<m_pBag.item.Count;i++)
        {
            RewardItem item = new RewardItem(m_pBag.item[i].id,m_pBag.item[i].num,0);
            m_listAwardItem.Add(item);
        }      
        if(null == m_scrollView)
        {
            m_scrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("itemScrollRoot").gameObject);
            UnityEngine.GameObject g = (UnityEngine.GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_priceItem, RessStorgeType.RST_Never, null);
            m_scrollView.Init(GetTrans("itemScrollRoot"), g, null, null, null, m_vec, new UnityEngine.Vector2(3, 2));
            m_scrollView.SetInitItemCall((UnityEngine.Transform trans, int index) =>
            {
                // Each ID is tried in order as an item, card, equip, avatar and then mount, and
                // the first match fills the cell; a cell with no match is left as it is.
                ResItem item = m_resourceSys.GetEntry<ResItemsList>(m_pBag.item[index].id) as ResItem;
                if (item != null)
                {
                    SetItemDataToUI(trans, item, m_pBag.item[index].num);
                }
                else
                {
                    CardState cardState = m_resourceSys.GetEntry<ResCardStateList>(m_pBag.item[index].id) as CardState;
                    if (cardState != null)
                    {
                        SetCardItemToUI(trans, cardState);
                        // Only cells that have been drawn can clear m_canOpenPrice; once cleared,
                        // the ok button opens the download prompt instead.
                        if (!DownLoadSys.Instance.CheckIsAssetsReady() && !DownLoadSys.Instance.CheckCanClickCard(m_pBag.item[index].id))
                        {
                            m_canOpenPrice = false;
                        }
                        return;
                    }
                    ResItem equip = EquipSys.GetEquipConfig(m_pBag.item[index].id);
                    if (equip != null)
                    {
                        SetEquipDataToUI(trans, equip, m_pBag.item[index].num);
                    }
                    else
                    {
                        // Derives the avatar ID from the player: Sex 2 adds 1000, and Profession 3
                        // or 4 adds 1. For example, 20100 with Sex 2 and Profession 3 becomes
                        // 21101.
                        int avatarID = m_pBag.item[index].id;
                        if (CAccMgr.Instance.Sex == 2)
                        {
                            avatarID += 1000;
                        }
                        if (CAccMgr.Instance.Profession == 3 || CAccMgr.Instance.Profession == 4)
                        {
                            avatarID++;
                        }
                        ResAvatar avatar = m_resourceSys.GetEntry<ResAvatarList>(avatarID) as ResAvatar;
                        if (avatar != null)
                        {
                            // The bag's attr[0] is a duration in seconds, or 0 if attr is empty.
                            int time = m_bagData.attr.Count > 0 ? m_bagData.attr[0] : 0;
                            SetAvatarDataToUI(trans, avatar, m_pBag.item[index].num, time, true);
                        }
                        else
                        {
                            ResMount mount = m_resourceSys.GetEntry<ResMountList>(m_pBag.item[index].id) as ResMount;
                            if (mount != null)
                            {
                                int time = m_bagData.attr.Count > 0 ? m_bagData.attr[0] : 0;
                                SetMountDataToUI(trans, mount, m_pBag.item[index].num, time);
                            }
                        }
                    }
                }
            });
        }
        m_scrollView.InitItemCount(m_pBag.item.Count);
    }
    
	void SetItemDataToUI(UnityEngine.Transform trans,ResItem item,int num)
	{
        InitToolShowItem(trans.Find("frame"), item, false, null, m_scrollView);
        SetSprite(trans.Find("ico"), item.icon);
        SetItemQulity(trans.Find("quality"), item);
        SetLabel(trans.Find("name"), GetQualityColorByQuality(item.quality) + item.name);
        // The count is scaled and then truncated: 3 × 1.5 = 4.5 shows as 4.
        SetLabel(trans.Find("num"), "[4be432]X" + GetShowNumber((int)(num * m_multiple)));
        CheckGemIsCanShow(trans, item, true, GetTrans(trans, "ico"));
	}

	void SetCardItemToUI(UnityEngine.Transform trans, CardState cardState)
	{
		// The card's display data comes from the item named by its itermid; its count always shows
		// as 1 and its quality slot as 0.
		ResItem card = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(cardState.itermid) as ResItem;
		SetLabel(GetTrans(trans, "name"), WindowRoot.GetQualityColorByQuality(card.quality) + cardState.name);
		LoadIcon(GetTrans(trans, "ico"), card.icon);
		CheckGemIsCanShow(trans, null, true, GetTrans(trans, "ico"));
		SetLabel(GetTrans(trans, "num"), "[0eef48]X" + 1);
		SetQulity(GetTrans(trans, "quality"), 0);
		InitToolShowCardItem(trans.Find("frame"), cardState);
	}

    void SetEquipDataToUI(UnityEngine.Transform trans, ResItem equip, int num)
    {
        SetSprite(trans.Find("ico"), equip.icon);
        SetQulity(trans.Find("quality"), equip.quality);
        SetLabel(trans.Find("name"), GetQualityColorByQuality(equip.quality) + equip.name);
        SetLabel(trans.Find("num"), "[0eef48]X" + GetShowNumber(num));
		InitToolShowItemClick(trans.Find("frame"), equip, equip == null, null, m_scrollView);
	}

    void SetMountDataToUI(UnityEngine.Transform trans,ResMount mount, int num, int time)
    {
		string forever = "";
		// A time of zero or less shows text 400782; otherwise it shows whole days, so 604800
		// seconds gives 7.
		if(time <= 0)
		{
            forever = TextData.GetText(400782);
		}
		else
		{
            forever = TextData.GetText(400781, (time / 86400).ToString());
		}
        SetSprite(trans.Find("ico"), mount.icon);
        SetQulity(trans.Find("quality"), mount.quality);
        SetLabel(trans.Find("name"), TortaDorString.LinkString(GetQualityColorByQuality(mount.quality), mount.name, forever));
        SetLabel(trans.Find("num"), "[0eef48]X" + GetShowNumber(num));
		MountItem item = new MountItem(mount);
		InitToolShowMount(trans.Find("frame"), item);
	}
	//==================================================Other Func===================================================
	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
		
		// 失效定时后关闭礼包界面
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_TimeLimitedItemTimeOut, (EEventType eventId, object p1, object p2) =>
		{
			int awardItemID = (int)p1;
			int gettime = (int)p2;

			if (m_bagData != null && awardItemID == m_bagData.ID && gettime == m_gettime)
			{
				InitWindow(false);
			}
		});
	}

	protected override void HandleWidgetClick(UnityEngine.GameObject gb)
	{
        if (!CheckBtnCanClick(gb)) return;

		base.HandleWidgetClick(gb);
		if(gb == null)
            return;
		string varName = gb.name;
		// Both closebtn and btn_bg close the window; okbtn and costbtn take the same path.
		if (varName == "closebtn")
		{
			InitWindow(false);
		}
		if (varName == "btn_bg")
		{
			InitWindow(false);
		}
		else if (varName == "okbtn")
		{
			OnClickOkBtn();
		}
		else if(varName == "costbtn")
		{
			OnClickOkBtn();
		}
		else if(varName == "goCharge")
		{
			DiamondChargeWindow.OpenDiamondChargeWindow();
			InitWindow(false);
		}
	}

	/// <summary>
	/// Values 1 and 2 come from localActid and mean the bag's avatar or mount is already owned
	/// permanently. In that case a message names it, the bag, and the first deequip item with its
	/// count. Otherwise the award list and attr[0] are stored in UITempDataPool, and the result
	/// window is closed and then reopened.
	/// </summary>
	void ShowPriceResultWindow(int param = -1)
	{
		if (param == 1)
		{
			ResItem resEquip = ResourceSys.Instance.GetEntry<ResItemsList>(m_bagData.deequip[0].id) as ResItem;
			ResAvatar resAvatar = ResourceSys.Instance.GetEntry<ResAvatarList>(m_bagData.attr[1]) as ResAvatar;
			string avatarColor = GetQualityColorByQuality(m_bagData.quality);
			string equipColor = GetQualityColorByQuality(resEquip.quality);
			ShowErrorWindow(TextData.GetText(2000359, TortaDorString.LinkString(avatarColor, resAvatar.name, "[ffffff]"), TortaDorString.LinkString(avatarColor, m_bagData.name, "[ffffff]"), TortaDorString.LinkString(equipColor, resEquip.name, "[ffffff]"), m_bagData.deequip[0].num.ToString()));
		}
		else if (param == 2)
		{
			ResItem resEquip = ResourceSys.Instance.GetEntry<ResItemsList>(m_bagData.deequip[0].id) as ResItem;
			ResMount resMount = ResourceSys.Instance.GetEntry<ResMountList>(m_bagData.attr[1]) as ResMount;
			string mountColor = GetQualityColorByQuality(m_bagData.quality);
			string equipColor = GetQualityColorByQuality(resEquip.quality);
			ShowErrorWindow(TextData.GetText(2000360, TortaDorString.LinkString(mountColor, resMount.name, "[ffffff]"), TortaDorString.LinkString(mountColor, m_bagData.name, "[ffffff]"), TortaDorString.LinkString(equipColor, resEquip.name, "[ffffff]"), m_bagData.deequip[0].num.ToString()));
		}
		else
		{
			HandleTaskResultWindow.m_cbk = null;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, false);

            List<RewardItem> awardItem = m_listAwardItem;
			UITempDataPool.InsetData(EnumUITempData.ETD_RewardData,new RewardData("",awardItem));
			UITempDataPool.InsetData(EnumUITempData.ETD_AwardAvatarTime, m_bagData.attr.Count > 0 ? m_bagData.attr[0] : 0);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window);
		}
	}

    /// <summary>
    /// 当礼包处于打包下载状态，在此提示用户
    /// </summary>
    private bool m_canOpenPrice = true;

	/// <summary>
	/// The download check comes first; the pick states only run the callback, and the other states
	/// send a request only if the bag resolves as a ResItem, closing otherwise.
	/// </summary>
	void OnClickOkBtn()
	{
	    if (!m_canOpenPrice)
	    {
            DownLoadSys.Instance.ShowSelectDownloadWindow();
	        return;
	    }
		int type = m_state;
		if (type == (int)WindowType.PickCCPack || type == (int)WindowType.PickOlderCCPack)
		{
			OnPickCCPack();
			return;
		}
		
		if (m_bagData != null)
		{
			ResItem item = m_resourceSys.GetEntry<ResItemsList>(m_bagData.ID) as ResItem;
			if(item != null)
			{
				SendBagGiftUseReq();
			}
			else
			{
			    InitWindow(false);
			}
		}
	}
	
	void OnPickCCPack()
	{
		if (m_openCB != null)
		{
			m_openCB();
			m_openCB = null;
		}

		InitWindow(false);
	}

	/// <summary>
	/// Level time-limit bags are opened by ID and get time; every other bag is used once through
	/// the gift-use command.
	/// </summary>
	private void SendBagGiftUseReq()
	{
		CSPackageBody req = new CSPackageBody();
		if (m_bagData == null)
			return;
		
		CS_CMD cmd;
		
		if (m_bagData.type == (int)ResPackageList.PackType.PT_LevelTimeLimit)
		{
            cmd = CS_CMD.CS_LOGIC_CMD_PACKAGE_OPEN;
            CSpackOpenReq reqPack = new CSpackOpenReq();
            reqPack.pack = new getPackInfo();
            reqPack.pack.id = m_bagData.ID;
            reqPack.pack.gettime = m_gettime;
            req.packOpenReq = reqPack;
		}
		else
		{
            cmd = CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE;
            CSBagGiftUseReq requse = new CSBagGiftUseReq();
            requse.id = m_bagData.ID;
            requse.num = 1;
            req.bagGiftUseReq = requse;
		}

		// Checked before sending, so it reflects ownership before this bag is opened: -1 means
		// neither, 1 a permanent avatar, 2 a permanent mount.
		int localActid = -1;
		if (CheckIsForeverAvatar())
			localActid = 1;
		else if (CheckIsForeverMount())
			localActid = 2;

        NetRequest(cmd, req, (SCPackage msg) => 
		{
			// Opened from the pack: if the pack window is open, its status is set again with its
			// own open state.
			if (m_state == 1)
			{
				WindowRoot windowRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
				if(null != windowRoot && windowRoot.m_open == true)
				{
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, windowRoot.m_selfOpenState);
				}
			}
			
            fty.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
            
            // VIP bags are removed from VipSys after use, and its main gift button is refreshed.
            int effectID = PackSys.CreateInstance().IsVipPriceBag(m_bagData.ID);
			if(effectID >= 0)
			{
				VipSys.Instance.RemoveVipPriceBag(effectID);
				VipSys.Instance.RefreshMainVipGiftBtn();
			}
            if (m_succCb != null)
            {
                m_succCb();
				m_succCb = null;
            }
            if (m_actID != 0 && m_actIndex != 0)
            {
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_OpenPackageSucc, m_actID, m_actIndex);
                m_actID = 0;
                m_actIndex = 0;
            }

			if (m_bagData.type == (int)ResPackageList.PackType.PT_PriceBag
			    || m_bagData.type == (int)ResPackageList.PackType.PT_LevelTimeLimit)
			{
				ShowPriceResultWindow(localActid);
			}
			// Cleared before closing so the timeout handler no longer matches, and a reopen
			// without InitData closes at once.
			m_bagData = null;
            InitWindow(false);
        }, false, (SCPackage msg) =>
		{
			HandleMsgError(msg);
		});
	}

	/// <summary>
	/// attr[1] is the avatar ID, shifted by 1000 for Sex 2, and its ID / 100 names a group. For
	/// example, 20105 with Sex 2 gives 21105, so the group is 211, which covers IDs 21100 to 21199.
	/// The first avatar of the group found in the clothes dictionary decides the result: it counts
	/// only if it is owned and its limit time is negative.
	/// </summary>
	bool CheckIsForeverAvatar()
	{
		if (m_bagData.attr.Count < 2)
			return false;
		ResAvatar res = ResourceSys.Instance.GetEntry<ResAvatarList>(m_bagData.attr[1]) as ResAvatar;
		if (res == null)
			return false;

		Dictionary<int, CClothesSys.CClothesItem> pDict = CClothesSys.Instance.getClothesDic();
		CClothesSys.CClothesItem pClothitem;

		int key = res.ID;
		if (CAccMgr.Instance.Sex == 2)
		{
			key += 1000;
		}
		int idd = key / 100;

		foreach (var kv in ResourceSys.Instance.GetTable<ResAvatarList>())
		{
			ResAvatar _res = kv.Value as ResAvatar;
			int id = _res.ID;
			if (id / 100 == idd)
			{
				if (pDict.TryGetValue(_res.ID, out pClothitem))
				{
					return pClothitem.m_isOwn == 1 && pClothitem.m_limitTime < 0;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// A mount counts as permanent if it is owned and either its limitTime or its activeTime is
	/// negative.
	/// </summary>
	bool CheckIsForeverMount()
	{
		if (m_bagData.attr.Count < 2)
			return false;
		ResMount res = ResourceSys.Instance.GetEntry<ResMountList>(m_bagData.attr[1]) as ResMount;
		if (res == null)
			return false;

		MountItem mountItem = null;
		if (!MountSys.Instance.MountItems.TryGetValue(res.ID, out mountItem))
		{
			return false;
		}
		return mountItem.limitTime < 0 || mountItem.activeTime < 0;
	}

    void HandleMsgError(SCPackage msg)
    {
        // The response's errno is used directly as the text ID of the tip.
        ShowTips(TextData.GetText((int)msg.head.errno));
    }

	/// <summary>
	/// Refreshes the title3 countdown and the cooldown labels once a second.
	/// </summary>
	protected override void UpdatePerSecond ()
	{
		base.UpdatePerSecond ();
		
		UpdateTitle3();
		UpdateCDTime();
	}

	void UpdateCDTime()
	{
		// The cooldown label is only rewritten while a cooldown was set at InitData.
		if(m_can_use_time > 0)
		{
			SetLabel(GetTrans("colddown_time"), GetCDTimeStr());
		}
		
		if(m_showCountDownFlag)
		{
			SetLabel(GetTrans("countdown_time"), GetCCPackResetTime());
		}
	}
}
