/*
 * Holds the money-tree data. At start it keeps only the buy-times table rows whose key has sys 2,
 * and it tracks the shakes left, the crit list and a requested flag. A VIP level-up or the 5 AM
 * reset event clears the requested flag and asks the tree window to refresh. The shake total comes
 * from the current VIP row. getTotalShakeMoney combines the shakes left, the shake total, the
 * matching per-shake rows and a level multiplier to price a batch of shakes.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using zenrelin;

public class CGoldTreeSys : ISystem {
	public static CGoldTreeSys       Instance;
	private List<int>				m_shakeCrit = new List<int>();
	private Dictionary<BuytimesID,CGoldBuyTimeData> m_buyTimeList = new Dictionary<BuytimesID,CGoldBuyTimeData>();
	private bool 					m_isRequested;
	private int 					m_Apara;
	private int 					m_remainTime;
	private int 					m_totalTime;
	public 	int  					m_curVipLevel;
	
	public override void Init()
	{	
		// Init sets Instance from GameRoot's registered system, which is expected to be this same
		// object.
		Instance = GameRoot.GetGameSystem<CGoldTreeSys>();	
		ReadStaticData();
		base.Init();	

		m_curVipLevel = 0;
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_VipLvUp, (EEventType eventId, object p1, object p2)=>
		{
			m_isRequested = false;
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshGoldTreeWindow,null, null);
		});
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType. SysResetEvt5AM, (EEventType eventId, object p1, object p2)=>
		   {
			m_isRequested = false;
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshGoldTreeWindow,null, null);
		});
		m_isControlUpdate = true;
	}

	public override void Reset()
	{
		base.Reset();
		m_isRequested = false;
		m_Apara = 0;
		m_remainTime = 0;
		// 30 is only a default; getTotalTime overwrites it from the VIP table.
		m_totalTime = 30;
		m_curVipLevel = 0;
		m_shakeCrit.Clear ();
	}
	
	public void ReadStaticData()
	{
		foreach (System.Collections.Generic.KeyValuePair<object,IExtensible> kvp in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResBuytimesList>())
		{
			CGoldBuyTimeData m_buyTimeCtrl  = new CGoldBuyTimeData((zenrelin.Buytimes)kvp.Value);  
			// Only rows whose key has sys 2 are kept; every other table row is skipped.
			if(m_buyTimeCtrl.m_key.sys == 2)                     //摇钱树表
			{
				m_buyTimeList.Add(m_buyTimeCtrl.m_key,m_buyTimeCtrl);
			}
			
		}
		m_totalTime = 30;  
	}

	/// <summary>
	/// Keys are matched by their sys and num fields, so a newly built BuytimesID finds its row. If
	/// no key matches, the last row visited is returned, or null when the list is empty.
	/// </summary>
	public CGoldBuyTimeData getGoldBuyTimeSingle(BuytimesID buyTimeId)
	{	
        CGoldBuyTimeData t_buyTimeData_temp = null;
		foreach (System.Collections.Generic.KeyValuePair<BuytimesID,CGoldBuyTimeData> kvp in m_buyTimeList)
		{
			BuytimesID rowKey = kvp.Key;
            t_buyTimeData_temp = m_buyTimeList[kvp.Key];
			if(rowKey.sys == buyTimeId.sys && rowKey.num == buyTimeId.num)
			{
				return m_buyTimeList[kvp.Key];
			}
		}
        return t_buyTimeData_temp;
		
	}
	
	public void SaveShakeTime(int remainTime)
	{
		m_remainTime = remainTime;
	}
	
	public void SubShakeTime(int time)
	{
		m_remainTime -= time;
	}
	
	public int getShakeTime()
	{
		return m_remainTime;
	}
	
	/// <summary>
	/// Copies the items, so later changes to the caller's list do not reach m_shakeCrit.
	/// </summary>
	public void saveShakeCrit(List<int> critList)
	{
		m_shakeCrit.Clear();
		for(int i = 0; i < critList.Count; ++i)
		{
			m_shakeCrit.Add(critList[i]);
		}
	}
	
	/// <summary>
	/// Returns the live list, so the next saveShakeCrit call clears what callers hold.
	/// </summary>
	public List<int> getShakeCrit()
	{
		return m_shakeCrit;
	}
	
	/// <summary>
	/// Reads goldentimes from the VIP row for the current VIP level and caches it in m_totalTime.
	/// </summary>
	public int getTotalTime()
	{
		int curVipLs = GameRoot.GetGameSystem<VipSys>().GetVipLv();
		VIP vipItem = (VIP)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResVIPList>(curVipLs);
		m_totalTime = vipItem.goldentimes;
		
		return m_totalTime;
	}
	
	public void setRequestedFlag(bool flag)
	{
		m_isRequested = flag;
	}
	
	public bool getRequestedFlag()
	{
		return m_isRequested;
	}
	
	/// <summary>
	/// Returns the shakes left when that is 1 to 10, otherwise 10; for example, 4 gives 4, and both
	/// 0 and 25 give 10.
	/// </summary>
	public int GetYaoqianTimes() 
	{
		int times = 0;
		if (m_remainTime <= 10 && m_remainTime >= 1 )
		{
			times = m_remainTime;
		}
		else
		{
			times = 10;
		}
		return times;
	}
	
	/// <summary>
	/// Shuffles the first length items in place and returns the same array. For each i it swaps
	/// with an index in i..length-1; for example, length 4, i 0 and a draw of 7 give 7 % 4 = 3. It
	/// returns null for a null array or a length of zero.
	/// </summary>
	public int[] GetNewIntStr(int[] array,int length)  
	{  
		Random.seed = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();  
		if(array == null || length == 0)  
		{  
			return null;  
		}  
		for(int i= 0;i<length;i++)  
		{  
			int index = i + Random.Range(1, 1000) % (length - i);  
			int temp = array[i];  
			array[i] = array[index];  
			array[index] = temp;  
		}  
		return array;  
	}  
	
	/// <summary>
	/// Treats the stored shakes left as already reduced by this batch. With a total of 30, 25 left
	/// and 3 shakes, hasTime is 28 and rows num 3, 4 and 5 are used. Each entry of shakeList
	/// multiplies its row's outputnum. The sum is then multiplied by the level rate.
	/// </summary>
	public int getTotalShakeMoney(List<int> shakeList, int palyerLevel)
	{
		int hasTime = GameRoot.GetGameSystem<CGoldTreeSys>().getShakeTime() + shakeList.Count;
		int totalMoney = 0;
        int eachMoney = 0;
		for (int i =  1; i <= shakeList.Count; i++)
		{	
			BuytimesID t_buyTimeID_temp = new BuytimesID();
			t_buyTimeID_temp.sys = 2;
			t_buyTimeID_temp.num = GameRoot.GetGameSystem<CGoldTreeSys>().getTotalTime() - hasTime + i;

            CGoldBuyTimeData goldData = GameRoot.GetGameSystem<CGoldTreeSys>().getGoldBuyTimeSingle(t_buyTimeID_temp);
            eachMoney = shakeList[i - 1] * goldData.m_outPutNum;
			totalMoney += eachMoney;
		}
        return totalMoney * GetShakeRateByPlayerLevel(palyerLevel);
	}

	/// <summary>
	/// Returns moneytreeparam for the player level, or 1 when that level has no row.
	/// </summary>
	public int GetShakeRateByPlayerLevel(int playerLevel)  //读表
	{
						ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
						var data = rs.GetTable<ResLevelFunction>();
						ResLevelFunctionItem res1 = (ResLevelFunctionItem)rs.GetEntry<ResLevelFunction>(playerLevel);
						if (res1 != null) {
								return res1.moneytreeparam;
						}
						return 1;
	}

	public class CGoldBuyTimeData 
	{
		public BuytimesID m_key;
		public int    m_cost;
		public int    m_vipNeed;
		public int    m_outPutNum;
		public int    m_coinNum;
		
		public CGoldBuyTimeData(zenrelin.Buytimes buyTime)
		{
			m_key          = buyTime.ID;
			m_cost       = buyTime.cost;
			m_vipNeed    = buyTime.vipneed;
			m_outPutNum  = buyTime.outputnum;
			m_coinNum    = buyTime.coinnum;
		}
	}
}
