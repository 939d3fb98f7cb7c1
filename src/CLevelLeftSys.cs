/*
 * Tracks how many stamina purchases are allowed and what the next one costs. Init loads a map from
 * VIP level to purchase limit, plus the cost rows whose ID.sys is 18. GetTotalTimes then reads the
 * limit for the current VIP level, and GetNeedDiamond prices purchase number BUY_TIME + 1.
 * BUY_TIME is set from outside, and neither lookup changes it.
 */
using System.Collections.Generic;

public class CLevelLeftSys : ISystem
{
    public static CLevelLeftSys Instance;

    Dictionary<int, int> Vip_PhysicalBuyTimes = new Dictionary<int, int>();
    List<zenrelin.Buytimes> BuyTime_cost = new List<zenrelin.Buytimes>();

    private int buy_time;//购买体力次数
    public int BUY_TIME
    {
        get
        {
            return buy_time;
        }
        set
        {
            buy_time = value;
        }
    }

    public override void Init()
    {
        base.Init();

        Instance = GameRoot.GetGameSystem<CLevelLeftSys>();
        // Both tables are read only here, so later lookups see the config as loaded at Init; a
        // repeated VIP ID makes Dictionary.Add throw.
        InitDic_VIPBuyTimes();
        InitList_Cost();

        m_isControlUpdate = true;
    }
    public override void Reset()
    {
        base.Reset();
    }
    void InitDic_VIPBuyTimes()
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> table = sys.GetTable<zenrelin.ResVIPList>();
        foreach (var vip in table)
        {
            zenrelin.VIP ivip = vip.Value as zenrelin.VIP;
            Vip_PhysicalBuyTimes.Add(ivip.ID, ivip.physicallimitquick);
        }
    }
    void InitList_Cost()
    {
        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> table = sys.GetTable<zenrelin.ResBuytimesList>();
        foreach (var buytimes in table)
        {
            zenrelin.Buytimes ibuytimes = buytimes.Value as zenrelin.Buytimes;
			if (ibuytimes.ID.sys == 18)
            {
                BuyTime_cost.Add(ibuytimes);
            }
        }
    }

    /// <summary>
    /// 当前VIP等级拥有的总购买次数
    /// </summary>
    /// <returns></returns>
    public int GetTotalTimes()
    {
        // Throws KeyNotFoundException when the current VIP level had no row in the VIP table.
        return Vip_PhysicalBuyTimes[VipSys.Instance.GetVipLv()];
    }
    /// <summary>
    /// 下一次购入需要的游戏币数量
    /// </summary>
    /// <returns></returns>
    public int GetNeedDiamond()
    {
        // With BUY_TIME 2 the loop looks for the cost row whose ID.num is 3 and returns its
        // coinnum; if none matches, int.MaxValue comes back.
        int add = buy_time + 1;
        for (int i = 0; i < BuyTime_cost.Count; i++)
        {
            if (add == BuyTime_cost[i].ID.num)
            {
                return BuyTime_cost[i].coinnum;
            }
        }
        return int.MaxValue;
    }
}
