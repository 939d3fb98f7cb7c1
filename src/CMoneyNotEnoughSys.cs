/*
 * Groups the Currencyguide table rows by lackitemid into two lookups (one for ID.type 1, one for
 * ID.type 2) and the GoStronger rows by ID.id into a third. These lookups are built once in Init.
 * Query methods then filter them by the player's level, through OpenFunctionAdvanceSys, and
 * sometimes by guild state, and they re-index or sort the result for display. The window state
 * field is only stored and read back here.
 */
using zenrelin;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small value object that GetSysSimpleDataList builds from the first GoStronger row of each group,
/// so it can be sorted.
/// </summary>
public class SysSimpleData {
    public int sysID;
    public string sysName;
    public int sysOpenLevelID;
    public SysSimpleData(int id, string name, int openLevelID) {
        sysID = id;
        sysName = name;
        sysOpenLevelID = openLevelID;
    }
}

public class CMoneyNotEnoughSys : ISystem
{
    public CMoneyNotEnoughSys() { }

    private enum WindowType
    {
        MoneyActivityNotEnoughWindow = 1,
        woyaobianqiang = 2,
    }

    public enum LackItemIds
    {
        gold=100000,
        diamond=100030,
        physical_power=100010,
        refiningStone=100120,
        weapon_coin=100190,
        yuHuan=100195,
        sixtaobook=100180,
    }

    public static CMoneyNotEnoughSys Instance;

    /// <summary>
    /// Defaults to MoneyActivityNotEnoughWindow (1) and only changes through SetStrongWindowState.
    /// </summary>
    public int STRONG_WINDOW_STATE = (int)WindowType.MoneyActivityNotEnoughWindow;

    /// <summary>
    /// dic_1 holds rows of ID.type 1 and dic_2 rows of ID.type 2, both keyed by lackitemid. dic_3
    /// is keyed by GoStronger ID.id. Rows keep their table order within each list.
    /// </summary>
    Dictionary<int, List<Currencyguide>> dic_1 = new Dictionary<int, List<Currencyguide>>();
    Dictionary<int, List<Currencyguide>> dic_2 = new Dictionary<int, List<Currencyguide>>();
    Dictionary<int, List<GoStronger>> dic_3 = new Dictionary<int, List<GoStronger>>();

    public override void Init()
    {
        base.Init();
        Instance = GameRoot.GetGameSystem<CMoneyNotEnoughSys>();
        InitDic();
        m_isControlUpdate = true;
    }

    /// <summary>
    /// Nothing is cleared before adding, so a second call appends duplicate rows to the existing
    /// lists.
    /// </summary>
    public void InitDic()
    {
        foreach (var kv in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResCurrencyguideList>())
        {
            Currencyguide info = (Currencyguide)kv.Value;
            if (info.ID.type == 1)
            {
                DicAddData(dic_1, info);
            }
            if (info.ID.type == 2)
            {
                DicAddData(dic_2, info);
            }
        }

        foreach (var kv in GameRoot.GetGameSystem<ResourceSys>().GetTable<ResGoStrongerList>())
        {
            GoStronger info = (GoStronger)kv.Value;
            if (dic_3.ContainsKey(info.ID.id))
            {
                dic_3[info.ID.id].Add(info);
            }
            else
            {
                List<GoStronger> infoList = new List<GoStronger>();
                infoList.Add(info);
                dic_3.Add(info.ID.id, infoList);
            }
        }
    }

    void DicAddData(Dictionary<int, List<Currencyguide>> dic, Currencyguide data)
    {
        if (dic.ContainsKey(data.lackitemid))
        {
            dic[data.lackitemid].Add(data);
        }
        else
        {
            List<Currencyguide> dataList = new List<Currencyguide>();
            dataList.Add(data);
            dic.Add(data.lackitemid, dataList);
        }
    }

    /// <summary>
    /// Returns a new list each time. An unknown index logs an error and returns an empty list.
    /// </summary>
    public List<zenrelin.Currencyguide> GetShowList(int index)
    {
        int mylevel = CAccMgr.Instance.Level;
        List<Currencyguide> info;
        List<Currencyguide> showList = new List<Currencyguide>();
        if (dic_1.TryGetValue(index, out info))
        {
            for (int i = 0; i < info.Count; i++)
            {
                Currencyguide data = info[i];
                // An openLevelID of 0 means the row is always unlocked. Any other value is
                // resolved to a required player level.
                if (data.openLevelID == 0 || mylevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(data.openLevelID))
                {
                    //仙盟副本问题，当前没有仙盟
                    if (data.openLevelID == 31) {
                        // Rows with openLevelID 31 need guild info that is not null. completeType
                        // 26 needs only that, 28 also needs a guild level of at least 2, and any
                        // other completeType under 31 is never shown.
                        tortador.SCGuildInfoRsp GuildSysInof = GuildSys.Instance.getGuildInfo();
                        if (data.completeType == 26 && GuildSysInof != null ) { //当前有仙盟
                            showList.Add(data);
                        }
                        if (data.completeType == 28 && GuildSysInof != null && GuildSysInof.level >= 2) { //当前有仙盟，通天观楼层>=2
                            showList.Add(data);
                        }
                    }
                    else {
                        showList.Add(data);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("CMoneyNotEnoughtSys.GetShowList,找不到Currencyguide配置  id : " + index);
        }

        return showList;
    }

    public void SetStrongWindowState(int state)
    {
        STRONG_WINDOW_STATE = state;
    }

    public int GetStrongWindowState()
    {
        return STRONG_WINDOW_STATE;
    }

    /// <summary>
    /// Groups are numbered 0, 1, 2, ... in dictionary enumeration order, skipping locked ones. With
    /// three groups and the second one locked, the keys are 0 and 1.
    /// </summary>
    public Dictionary<int, List<Currencyguide>> GetResourceDic()
    {
        Dictionary<int, List<Currencyguide>> dic = new Dictionary<int, List<Currencyguide>>();
        int index = 0;

        int mylevel = CAccMgr.Instance.Level;
        foreach (var info in dic_2)
        {
            // Only the first row of a group decides whether the whole group is shown.
            if (info.Value[0].apperencelevel == 0 || mylevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(info.Value[0].apperencelevel))
            {
                dic.Add(index, info.Value);
                index++;
            }
        }

        return dic;
    }

    public int GetSysNum()
    {
        return dic_3.Count;
    }

    public List<GoStronger> GetSysList(int index)
    {
        if (dic_3.ContainsKey(index))
        {
            return dic_3[index];
        }
        else
        {
            return new List<GoStronger>();
        }
    }

    public string GetSysName(int index)
    {
        if (dic_3.ContainsKey(index))
        {
            // Name and open level are taken from the first row of the group.
            return dic_3[index][0].systitle;
        }
        else
        {
            return "";
        }
    }

    public int GetSysOpenLevelID(int index) {
        if (dic_3.ContainsKey(index)) {
            return dic_3[index][0].openLevelID;
        }
        else {
            return -1;
        }
    }

    /// <summary>
    /// Builds one entry per dic_3 group and sorts them with SysSimpleDataSortRule.
    /// </summary>
    public List<SysSimpleData> GetSysSimpleDataList() {
        List<SysSimpleData> ret_list = new List<SysSimpleData>();
        foreach (var tmp_SysInfo in dic_3) {
            ret_list.Add(new SysSimpleData(tmp_SysInfo.Key, tmp_SysInfo.Value[0].systitle, tmp_SysInfo.Value[0].openLevelID));
        }
        ret_list.Sort((SysSimpleData a, SysSimpleData b)=>
        {
            return SysSimpleDataSortRule(a, b);
        }
        );
        return ret_list;
    }
    /// <summary>
    /// An openLevelID of 0 counts as level 0. When the player has reached both levels, entries
    /// order by sysID. Otherwise they order by required level, so with open levels 10 and 40 at
    /// player level 20, the level-10 entry comes first.
    /// </summary>
    private int SysSimpleDataSortRule(SysSimpleData a, SysSimpleData b) {
        // 开放等级不同的功能homeType按openLevelID排序
        // 开放等级相同的功能homeType按升序排序
        var openLevelA = a.sysOpenLevelID == 0 ? 0 : OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(a.sysOpenLevelID);
        var openLevelB = b.sysOpenLevelID == 0 ? 0 : OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(b.sysOpenLevelID);
        if (CAccMgr.Instance.Level >= openLevelA && CAccMgr.Instance.Level >= openLevelB) {
            return a.sysID.CompareTo(b.sysID);
        }
        else {
            return openLevelA.CompareTo(openLevelB);
        }
    }
}
