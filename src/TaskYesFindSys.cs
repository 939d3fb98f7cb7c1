/*
 * Computes what the player can retrieve from the previous period's unfinished activities. Every
 * GetCanFindTaskList call turns the server snapshot stored by InitData into TaskYesFindItem rows.
 * Each row joins a server count with a campaign row found through ChangeResCamId and a retrieve
 * row for the stored level, and its item amounts are raised by a VIP bonus. Rows still below their
 * target count and within their open level are returned, and RetrieveExp, GetItems and
 * GetTotalCost build requests, reward lists and cost totals from them. The 5 AM reset and
 * RefreshData fetch the snapshot again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

/// <summary>
/// One retrievable activity row, built from a server count, the campaign row, and the retrieve row
/// for its type and level.
/// </summary>
public class TaskYesFindItem
{
    public int type;            // 类型	
    public int count;           // 当前完成次数	
    public int totalCount;      // 总次数	
    public int cost;            // 每次消耗钻石
    public int totalCost;       // 总消耗钻石
    public int exp;
    public int level;
    public List<zenrelin.Item> items;  //已经加上vip加成的奖励物品列表
    public ResCampaign resCampaign;
    public ResRetrieve resRetrieve;
   
    public TaskYesFindItem(tortador.taskFinishTimesItem finishTimesItem, int _level, ResCampaign _resCampaign)
    {
        type = finishTimesItem.type;
        count = finishTimesItem.times;
        level = _level;
        // The retrieve row is keyed by the server's type and the stored level; cost and items come
        // from it.
        resRetrieve = ResourceSys.Instance.GetEntry<ResRetrieveList>(new ResRetrieveID(type, _level)) as ResRetrieve;
        resCampaign = _resCampaign;
        totalCount = resCampaign.attentNum;
        cost = resRetrieve.cost;
        // The total covers only the missed attempts, e.g. attentNum 5, count 2 and cost 10 give
        // 30.
        totalCost = (totalCount - count) * cost;

        items = new List<zenrelin.Item>();
        float vipadd = TaskYesFindSys.GetVipAdd(type);
        zenrelin.Item item;
        for(int i = 0; i < resRetrieve.item.Count; ++i)
        {
            item = new zenrelin.Item();
            item.id = resRetrieve.item[i].id;
            // The VIP bonus is a percentage rounded half up, e.g. 15 with a bonus of 10 gives
            // 16.5, which becomes 17.
            item.num = (int)((resRetrieve.item[i].num * (100.0f + vipadd) / 100.0f + 0.5f));
            items.Add(item);
        }
        // exp is the adjusted amount of the item with id 100040, or 0 when the row has none.
        item = items.Find(x => { return x.id == 100040; });
        exp = item == null? 0 : item.num;
    }

    
}


public class TaskYesFindSys : ISystem
{
    /// <summary>
    /// Constant table IDs read by GetItems for the free and paid retrieval percentages.
    /// </summary>
    public static int FreePercentConst = 501082;
    public static int CostPercentConst = 501083;

    private static TaskYesFindSys _Instance = null;

    /// <summary>
    /// Resolves lazily from GameRoot when Init hasn't set it yet.
    /// </summary>
    public static TaskYesFindSys Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = GameRoot.GetGameSystem<TaskYesFindSys>();
                return _Instance;
            }

            return _Instance;
        }
    }

    /// <summary>
    /// Latest server snapshot; it is null until the first response and after Reset, and in that
    /// case InitItems leaves the list as it is.
    /// </summary>
    private tortador.SCTaskFinishedTimes data;  //数据

    private List<TaskYesFindItem> m_TaskYesFindItemList;  // 可寻回的item列表
    /// <summary>
    /// One list instance reused by every GetCanFindTaskList call, so a reference held by a caller
    /// changes on the next call.
    /// </summary>
    private List<TaskYesFindItem> m_canFindItemList = new List<TaskYesFindItem>(); //可找回的 item列表

    public override void Init()
    {
        base.Init();
        _Instance = this;
        m_TaskYesFindItemList = new List<TaskYesFindItem>();
        EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, OnReset5AM);
    }


    /// <summary>
    /// Ignores empty responses and keeps the previous snapshot.
    /// </summary>
    public void InitData(tortador.SCPackage msg)
    {
        if (null == msg || null == msg.body || null == msg.body.yesTaskFinishedTimes)
            return;
        data = msg.body.yesTaskFinishedTimes;
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    private void InitItems()
    {
        if(null == data)
        {
            return;
        }
        ResourceSys.Instance.GetEntry<ResLevelFunction>(data.level);
        // The item list is rebuilt from the snapshot on each call.
        m_TaskYesFindItemList.Clear();
        if (data.items != null && data.items.Count > 0)
        {
            for (int i = 0; i < data.items.Count; i++)
            {
                AddItem(data.items[i], data.level);
            }
        }
    }


    private void AddItem(tortador.taskFinishTimesItem item, int level)
    {       
        // Types with no campaign row are dropped.
        ResCampaign cam = ResourceSys.Instance.GetEntry<ResCampaignList>(ChangeResCamId(item.type)) as ResCampaign;
        if(null != cam)
        {
            m_TaskYesFindItemList.Add(new TaskYesFindItem(item, level, cam));
        }
    }

    //获得可找回的活动列表
    public List<TaskYesFindItem> GetCanFindTaskList()
    {
        InitItems();
        m_canFindItemList.Clear();
        for(int i = 0; i < m_TaskYesFindItemList.Count; ++i)
        {
            TaskYesFindItem item = m_TaskYesFindItemList[i];
            // A row is kept only while attempts are missing and the stored level meets the
            // campaign's open level, e.g. count 2 of 5 at level 30 with openLevelID 25.
            if(item.count < item.totalCount && item.resCampaign.openLevelID <= item.level)
            {
                m_canFindItemList.Add(item);
            }
        }
        return m_canFindItemList;
    }
    //上期总消耗
    public int GetTotalCost()
    {
        int total = 0;
        List<TaskYesFindItem> itemsList = GetCanFindTaskList();
        for(int i = 0; i < itemsList.Count; ++i)
        {
            total += itemsList[i].totalCost;
        }
        return total;
    }


    //上期找回，type要寻回的类型，is_free是否是免费的， is_all是否是找回全部的类型
    public void RetrieveExp(int type, bool is_free, bool is_all, Action ac)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.retrieveExpReq = new tortador.CSRetrieveExpReq();
        body.retrieveExpReq.type = type;
        body.retrieveExpReq.is_free = is_free;
        body.retrieveExpReq.is_all = is_all;
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_TASK_EXP_RETRIEVE, body, (msg) =>
        {
            // Rewards are computed from the list before InitData stores the response, so they
            // reflect the counts before this retrieval.
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(null, GetItems(type, is_free, is_all)));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0);

            InitData(msg);
            ac();
        }, null, true, false, null, true, false);
    }

    private List<RewardItem> GetItems(int type, bool is_free, bool is_all)
    {
        Constant cons = is_free ? ResourceSys.Instance.GetEntry<ResConstantList>(TaskYesFindSys.FreePercentConst) as Constant : 
            ResourceSys.Instance.GetEntry<ResConstantList>(TaskYesFindSys.CostPercentConst) as Constant;

        // The constant holds a percentage, e.g. 50 gives a factor of 0.5.
        float percent = cons.value / 100.0f;

        List<RewardItem> items = new List<RewardItem>();
        if(is_all)
        {
            List<TaskYesFindItem> finsList = GetCanFindTaskList();
            for(int i=0; i < finsList.Count; ++i)
            {
                List<zenrelin.Item> temp = finsList[i].items;
                for (int j = 0; j < temp.Count; ++j)
                {
                    // For all types, each item is scaled by the missed attempts and the factor,
                    // then truncated; e.g. 3 missed, 120 per attempt and factor 0.5 give 180.
                    items.Add(new RewardItem(temp[j].id, (int)(Mathf.Round(finsList[i].totalCount - finsList[i].count) * temp[j].num * percent)));
                }
            }
        }
        else
        {
            // For a single type, each item's per-attempt amount is scaled by the factor and
            // rounded, e.g. 120 at 0.5 gives 60.
            List<zenrelin.Item> temp = GetCanFindTaskList().Find(x => { return x.type == type; }).items;
            for (int i = 0; i < temp.Count; ++i)
            {
                items.Add(new RewardItem(temp[i].id, (int)Mathf.Round(temp[i].num * percent)));
            }
        }
        return items;
    }

   /// <summary>
   /// 5点重置
   /// </summary>
   /// <param name="eventId"></param>
   /// <param name="p1"></param>
   /// <param name="p2"></param>
    private void OnReset5AM(EEventType eventId, object p1, object p2)
    {
        RefreshData();
    }

    public void RefreshData()
    {
        // Only stores the snapshot; the items are rebuilt on the next GetCanFindTaskList call.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_TASK_YES_FIN_TIMES, null, (msg) =>
        {
            InitData(msg);
        });
    }

    public override void Reset()
    {
        base.Reset();
        data = null;
        m_TaskYesFindItemList.Clear();
    }

    private int ChangeResCamId(int type)
    {
        //原本是沿用日常类的枚举，直接拷贝代码用的CampaignID,但是活动后台数据变更了，导致ID调整过，所以只能在创建的时候调整一下ID
        switch((TaskYesFindType)type)
        {
            case  TaskYesFindType.Experiment:
                return 2;
            case TaskYesFindType.Pantaohui:
                return 15;
            case TaskYesFindType.Set_fire:
                return 11;
            case TaskYesFindType.Intelligence:
                return 12;
            case TaskYesFindType.Steal_book:
                return 13;
            case TaskYesFindType.Letter:
                return 10;
            case TaskYesFindType.TeamPworld:
                return 6;
            case TaskYesFindType.FindTreasure:
                return 1;
            case TaskYesFindType.FindGold:
                return 4;
            case TaskYesFindType.MonsterExperiment:
                return 3;
            case TaskYesFindType.HadesExperiment:
                return 8;
            case TaskYesFindType.HeavenExperiment:
                return 9;
            case TaskYesFindType.ChargeDart:
                return 26;
        }
        // Types not listed map to campaign ID 0.
        return 0; 
    }

    /// <summary>获得vip对应的加成比例
    /// 返回正确的值，确保了vip等级一定是满足条件的
    /// 30级可以找回战场，只要在vip开启表中包含了活动对应的vip等级及以上的vip等级，
    /// 找回类型使用活动id
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static float GetVipAdd(int type)
    {
        // For six types, the bonus constant is returned once the VIP level reaches that type's
        // threshold constant; every other case yields 0, which leaves item amounts unchanged.
        switch((TaskYesFindType)type)
        {
            case TaskYesFindType.Experiment:
                        if(VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80026))
                        {
                            return ConstantsData.GetValue(80027);
                        }
                        break;
            case TaskYesFindType.FindTreasure:              //寻宝
                        if(VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80054))
                        {
                            return ConstantsData.GetValue(80055);
                        }
                        break;
            case TaskYesFindType.FindGold:                  //黄金
                        if(VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80023))
                        {
                            return ConstantsData.GetValue(80024);
                        }
                        break;
            case TaskYesFindType.MonsterExperiment:         //魔界
                        if(VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80035))
                        {
                            return ConstantsData.GetValue(80036);
                        }
                        break;
            case TaskYesFindType.HadesExperiment:           //冥界
                        if(VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80032))
                        {
                            return ConstantsData.GetValue(80033);
                        }
                        break;
            case TaskYesFindType.HeavenExperiment:          //天界
                        if(VipSys.Instance.GetVipLv() >= ConstantsData.GetValue(80029))
                        {
                            return ConstantsData.GetValue(80030);
                        }
                        break;
        }
        return 0;
    }


}
