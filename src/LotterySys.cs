/*
 * Keeps client-side lottery state: the times at which gold and diamond draws become free,
 * remaining free gold draws, the card rate, the diamond counter, voucher items and the soul box
 * ids. InitData and InitSoulBoxData load server snapshots, and HandleGoldLottery and
 * HandleDiamondLottery update state after a draw. Timers raise UI events when a free time is
 * reached. GetDiamondType can set a voucher flag that the following HandleDiamondLottery consumes,
 * so for a paid diamond draw those two calls must come in that order.
 */
using UnityEngine;
using System;
using tortador;
using System.Collections.Generic;
public class LotterySys : ISystem
{
    public static LotterySys Instance;

    /// <summary>
    /// These are compared against TimerSys.GetCurrentDateTime, so they hold absolute times.
    /// int.MaxValue means no draw is free until InitData sets them.
    /// </summary>
    int m_goldFreeSec = int.MaxValue;
    int m_diamondFreeSec = int.MaxValue;

    bool m_hasInitData = false;
    bool m_hasInitSoulBoxData = false;

	int m_goldFreeNums = 0;
	float m_drawCardRate = 0;

    public int m_weekId;
    public List<int> m_dayIds;

    SCDrawDoRsp m_resultData;
    
    public bool m_hasNetError = false;

    public bool m_hasUsedDiamond = false;
    public bool m_hasHalfDiamond = false;
    public int m_hasUsedDiamondTime = 0;

    /// <summary>
    /// Set by GetDiamondType and cleared by the next paid HandleDiamondLottery, so that a draw paid
    /// with a voucher does not mark diamonds as used.
    /// </summary>
    bool m_useTongbao = false;
    bool m_useYinPiao = false;

    /// <summary>
    /// Defaults to true, and Reset leaves it, saveNetTime, m_hasHalfDiamond and the soul box ids
    /// unchanged.
    /// </summary>
    bool m_isRequstUpdateTime = true;

    public DateTime saveNetTime;

    public override void Init()
    {
        base.Init();

        RegistNewSoulBox();
        Instance = this;
        m_isControlUpdate = true;
    }

    public override void Reset()
    {
        base.Reset();

        m_hasInitData = false;
        m_hasInitSoulBoxData = false;
        m_goldFreeSec = int.MaxValue;
        m_diamondFreeSec = int.MaxValue;
        m_goldFreeNums = 0;
        m_drawCardRate = 0;
        if (m_dayIds != null)
        {
            m_dayIds.Clear();
        }
        m_resultData = null;

        m_hasNetError = false;
        m_hasUsedDiamond = false;
        m_hasUsedDiamondTime = 0;

        m_useTongbao = false;
        m_useYinPiao = false;
    }

    public bool CheckNeedInitData()
    {
        // True while either snapshot is missing or the last draw reported a net error.
        if (!m_hasInitSoulBoxData || !m_hasInitData || m_hasNetError)
            return true; 
        else
            return false;
    }

    /// <summary>
    /// 检查当前钻石抽奖几次可以获得必得
    /// </summary>
    /// <returns></returns>
    public int CheckGetGiftNeedTime()
    {
        // Returns -1 before any diamond draw, counts down to 5 for the first five, and then
        // repeats in cycles of 10. For example, 3 gives 2, 5 gives 10, 12 gives 3 and 14 gives 1.
        if (m_hasUsedDiamondTime == 0 && !m_hasUsedDiamond)
            return -1;
        else if (m_hasUsedDiamondTime < 5)
            return 5 - m_hasUsedDiamondTime;

        return (10 - (m_hasUsedDiamondTime - 5) % 10);
    }

    public void InitData(SCDrawInfoRsp data)
    {
        m_goldFreeSec = data.goldFreeSec;
        m_diamondFreeSec = data.diamondFreeSec;
        // The server reports used free draws, and the count is stored as remaining. For example, a
        // total of 5 with 2 used leaves 3.
        m_goldFreeNums = GetGoldTotalNums() - data.goldFreeTimes;
        m_drawCardRate = data.cardOdd;
        m_hasHalfDiamond = data.half_diamond;

        // Both timers are scheduled even when the free time has already passed.
        TimerSys.Instance.AddTimerEventByDestTime(delegate()
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryGoldFree);
        }, m_goldFreeSec);
        TimerSys.Instance.AddTimerEventByDestTime(delegate()
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryDiamondFree);
        }, m_diamondFreeSec);

        m_hasUsedDiamond = data.isDiamondDraw == 1 ? true : false;
        m_hasUsedDiamondTime = data.diamondTimes;
        m_hasInitData = true;
    }

    public int GetGoldFreeNums()
    {
        return m_goldFreeNums;
    }

    public int GetGoldFreeSec()
    {
        return m_goldFreeSec;
    }

    public int GetDiamondFreeSec()
    {
        return m_diamondFreeSec;
    }

    public SCDrawDoRsp GetResult()
    {
        return m_resultData;
    }

	public float GetCardRate()
	{
		return m_drawCardRate;
	}

    public void HandleGoldLottery(SCDrawDoRsp body, bool free)
    {
        m_resultData = body;
        m_hasNetError = false;
        if (free)
        {
            // Clamped at 0. A new cooldown timer is scheduled only while free draws remain, but
            // the UI event is raised either way.
            m_goldFreeNums--;
            m_goldFreeNums = m_goldFreeNums < 0 ? 0 : m_goldFreeNums;
            if (m_goldFreeNums > 0)
            {
                m_goldFreeSec = TimerSys.Instance.GetCurrentDateTime() + (int)ConstantsData.GetValue(EnumConstants.EC_GoldLotteryCD);
                TimerSys.Instance.AddTimerEventByDestTime(delegate()
               {
                   GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryGoldFree);
               }, m_goldFreeSec);
           }
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryGoldFree);
        }
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module10);
    }

    public void HandleDiamondLottery(SCDrawDoRsp body,bool free,bool isHalf)
    {
        m_resultData = body;
        m_hasNetError = false;
        m_hasUsedDiamondTime = body.diamondTimes;
        if (free)
        {
            // The free diamond cooldown restarts from now, and when it expires the half-price flag
            // is also cleared.
            m_diamondFreeSec = TimerSys.Instance.GetCurrentDateTime() + (int)ConstantsData.GetValue(EnumConstants.EC_DiamondLotteryCD);
            TimerSys.Instance.AddTimerEventByDestTime(delegate()
           {
               GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryDiamondFree);
               m_hasHalfDiamond = false;
           }, m_diamondFreeSec);
            if (m_hasUsedDiamond)
            {
                if (CheckGetGiftNeedTime() != -1)
                {
                    m_hasHalfDiamond = true;
                    if(!CheckHasTongbao() && !CheckHasYinPiao())
                        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LotteryDiamondHalf);
                }
            }
        }
        else
        {
            // A paid draw consumes at most one voucher flag, checking tongbao before yinpiao. Only
            // a draw without a voucher marks diamonds as used.
            if (m_useTongbao)
            {
                m_useTongbao = false;
            }
            else if (m_useYinPiao)
            {
                m_useYinPiao = false;
            }
            else
            {
                m_hasUsedDiamond = true;
            }
            if(isHalf)
                m_hasHalfDiamond = false;
        }
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_LotteryDiamondFree);
        NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module9);
    }

	public bool CheckHasFree()
	{
        bool res = false;
        // Nothing counts as free below the JubaogeSystem level. Owning vouchers or meeting
        // CheckFirstDiamondDraw also returns true.
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeSystem))
        {
            if (TimerSys.Instance.GetCurrentDateTime() >= m_goldFreeSec && m_goldFreeNums > 0)
            {
                res = true;
            }
            if ((TimerSys.Instance.GetCurrentDateTime()) >= m_diamondFreeSec && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeDiamond))
            {
                res = true;
            }
            if (CheckHasVouchers())
            {
                res = true;
            }

            if (CheckFirstDiamondDraw())
			{
				return true;
			}
        }

        return res;
	}

	public bool CheckHasHalfDiamond()
	{
		bool res = false;
		if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeSystem) && m_hasUsedDiamond)
        {
			res = m_hasHalfDiamond;
		}

		return res;
	}

	public bool CheckGoldFree()
	{
        return (TimerSys.Instance.GetCurrentDateTime() >= m_goldFreeSec && m_goldFreeNums > 0) && !(CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeSystem));
	}

	public bool CheckDiamondFree()
	{
        return (TimerSys.Instance.GetCurrentDateTime()) >= m_diamondFreeSec && !(CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.JubaogeDiamond));
	}

	/// <summary>
	/// 抽单抽奖使用道具
	/// </summary>
	/// <returns>0钻石，1免费，2半价</returns>
	public int GetDiamondType(DrawTypeEnum drawType)
	{
		if (drawType == DrawTypeEnum.Diamond_one)
		{
			// For single draws, a free draw comes before a tongbao, which comes before half price.
			// Choosing a voucher sets its flag and returns 0.
			if (CheckDiamondFree())
			{
				return 1;
			}
			if (CheckHasTongbao())
			{
                m_useTongbao = true;
				return 0;
			}
			if (CheckHasHalfDiamond())
			{
				return 2;
			}
		}
		// Ten-card and ten-equip diamond draws can use only a yinpiao; every other case costs full
		// diamonds.
		if (drawType == DrawTypeEnum.Diamond_ten_card || drawType == DrawTypeEnum.Diamond_ten_equip)
		{
			if (CheckHasYinPiao())
			{
                m_useYinPiao = true;
				return 0;
			}
		}
		return 0;
	}

	public bool CheckFirstDiamondDraw()
	{
		// True one draw before the counter completes, or when diamonds and level meet the fixed
		// thresholds and no diamond draw has been made yet.
		if (CheckGetGiftNeedTime() == 1)
		{
			return true;
		}

		if (PackSys.CreateInstance().GetDiamond() >= 288 && CAccMgr.Instance.Level >= 15 
			&& !m_hasUsedDiamond)
		{
			return true;
		}

		return false;
	}

    public int GetGoldDrawPrice()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_LotteryGoldPrice);
    }

    public int GetGoldDrawTenPrice()
    {
        var price = GetGoldDrawPrice();
        var saleOff = ConstantsData.GetValue(EnumConstants.EC_GoldDrawTenSaleOff);
        // Adding 0.5 before the int cast rounds to the nearest whole price. For example, a price
        // of 15 with a sale factor of 0.75 gives 112.5, which becomes 113.
        return (int)(price * 10 * saleOff + 0.5f);
    }

    public int GetDiamondDrawPrice()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_LotteryDiamondPrice);
    }

    public int GetDiamondDrawTenPrice()
    {
        var price = GetDiamondDrawPrice();
        var saleOff = ConstantsData.GetValue(EnumConstants.EC_DiamondTenSaleOff);
        return (int)(price * 10 * saleOff + 0.5f);
    }

    public int GetGoldTotalNums()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_GoldLotteryFreeNums);
    }
	
	public int GetDrawCardRate()
	{
		// Maps the rate into tier 1, 2 or 3 using the low and high thresholds as exclusive upper
		// bounds.
		if (m_drawCardRate < ConstantsData.GetValue(EnumConstants.EC_LotteryCardRateLow))
        {
			return 1;
		}
		else if (m_drawCardRate < ConstantsData.GetValue(EnumConstants.EC_LotteryCardRateHigh))
        {
            return 2;
        }
        else
        {
            return 3;
        }
	}

	public void UpdateDrawCardRate()
	{
		m_drawCardRate += ConstantsData.GetValue(EnumConstants.EC_DrawCardAddRate);
		// The rate is capped at 1.
		m_drawCardRate = m_drawCardRate > 1 ? 1 : m_drawCardRate;
	}

	public void ResetDrawCardRate()
	{
		m_drawCardRate = ConstantsData.GetValue(EnumConstants.EC_DrawCardInitRate);
	}

	public bool CheckHasVouchers()
	{
		return CheckHasTongbao() || CheckHasYinPiao();
	}

	public bool CheckHasTongbao()
	{
		// Uses the same item ID as getTongBaoCount, and the yinpiao check pairs with
		// getYinPiaoCount in the same way.
		return PackSys.CreateInstance().GetItemByID(40060).num > 0;
	}

	public bool CheckHasYinPiao()
	{
		return PackSys.CreateInstance().GetItemByID(40061).num > 0;
	}

	public int getTongBaoCount()
	{
		return PackSys.CreateInstance().GetItemByID(40060).num;
	}

	public int getYinPiaoCount()
	{
		return PackSys.CreateInstance().GetItemByID(40061).num;
	}

    public void testData()
    {
        // Fills in fixed week and day ids without setting m_hasInitSoulBoxData, so
        // CheckNeedInitData still reports that data is missing.
        int week = 106;
        int[] day = new int[3] { 30111, 30112, 30113 };
        List<int> dayData = new List<int>();
        for (int i = 0; i < day.Length; ++i)
        {
            dayData.Add(day[i]);
        }
        m_weekId = week;
        m_dayIds = dayData;
    }

    public void InitSoulBoxData(SCCasketInfoRsp data)
    {
        m_weekId = data.weekId;
        m_dayIds = data.dayIds;
        m_hasInitSoulBoxData = true;

        // The flag is cleared at the time from GetUtcTime(false, 5, 0, 0), so CheckNeedInitData
        // requests the soul box data again after that.
        TimerSys.Instance.AddTimerEventByDestTime(delegate () { m_hasInitSoulBoxData = false; }, TimerSys.Instance.GetUtcTime(false, 5, 0, 0));
    }

    void RegistNewSoulBox()
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_DRAW_PUSH, UpdateSoulBoxItem);
    }

    private void UpdateSoulBoxItem(SCPackage msg)
    {
        // Pushes that lack casketInfo are ignored. A valid push replaces the ids without touching
        // the init flag.
        if (msg.body != null && msg.body.casketInfo != null)
        {
            m_weekId = msg.body.casketInfo.weekId;
            m_dayIds = msg.body.casketInfo.dayIds;
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ChangeSoulBoxIconId);
        }
    }

    public int GetWeekId()
    {
        return m_weekId;
    }

    public List<int> GetDayIdList()
    {
        return m_dayIds;
    }

    public int GetDiamondDrawSoulStonePrice()
    {
        return (int)ConstantsData.GetValue(EnumConstants.EC_LotterySoulBoxPrice);
    }



    public bool CheckIsRequstUpdateTimeFromNet()
    {
       return  m_isRequstUpdateTime;
    }

    public void SetRequstUpdateTime(bool isRec)
    {
       m_isRequstUpdateTime = isRec;
    }

    public void saveSendReqTime(DateTime Item)
    {
       saveNetTime = Item;
    }

    public DateTime getSendNetTime()
    {
        return saveNetTime;
    }

    public bool checkCanOpenSoulBox()
    {
        // Opening the soul box requires the configured VIP level, and the bound is inclusive.
        if(VipSys.Instance.GetVipLv() >= (int)ConstantsData.GetValue(EnumConstants.EC_OpenSoulBoxVIPLv) )
        {
            return true;
        }
        return false;
    }
    

}
