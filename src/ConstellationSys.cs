/*
 * Keeps the player's constellations as a list sorted by ID, built from the server's artifact
 * response, and keeps running totals of their stats. InitConstellationSys creates the finished
 * constellations at level 100 and the current one at the server's level. CheckAddNext may then
 * append the next one at level 0, and RefreshTotalAttr recomputes the totals. ConstellationLvUp
 * applies a level-up response to the matching entry and repeats those two steps. Most queries
 * treat the last list entry as the one being upgraded, so they expect a non-empty list, and the
 * response-based checks also expect data to be set.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;


public class ConstellationSys : ISystem
{
    /// <summary>
    /// Records the last result of IsLvupble; the early exit for an empty list leaves it unchanged.
    /// </summary>
    private bool m_lvupble = false;
    public static ConstellationSys Instance;

    /// <summary>
    /// Last artifact response. It is null until InitConstellationSys receives a valid one and again
    /// after Reset; ConstellationLvUp updates its cur_exp.
    /// </summary>
    public SCArtifactInfoRsp data { get; set; }
    public List<Constellation> m_constellationList = new List<Constellation>();

    public override void Init()
    {
        Instance = this;
        base.Init();
        m_isControlUpdate = true;
    }

    public override void Reset()
    {

        // The list is cleared before RefreshTotalAttr so that the totals drop to zero.
        base.Reset();
        data = null;
        m_constellationList.Clear();
        RefreshTotalAttr();
        m_lvupble = false;
    }

    public Constellation currentConstellation
    {
        get;
        set;  
    }
    public int hp
    {
        get { return _m_hp.m_value; }
        private set{_m_hp.m_value = value;}
    }
    public int attack
    {
        get { return _m_attack.m_value; }
        private set { _m_attack.m_value = value; }
    }
    public int defense
    {
        get { return _m_defense.m_value; }
        private set { _m_defense.m_value = value; }
    }
    public int magicDefense
    {
        get { return _m_magicDefense.m_value; }
        private set { _m_magicDefense.m_value = value; }
    }
    public int crit
    {
        get { return _m_crit.m_value; }
        private set { _m_crit.m_value = value; }
    }
    public int hit
    {
        get { return _m_hit.m_value; }
        private set { _m_hit.m_value = value; }
    }
    public int dodge
    {
        get { return _m_dodge.m_value; }
        private set { _m_dodge.m_value = value; }
    }
    public int score
    {
        get { return _m_score.m_value; }
        private set { _m_score.m_value = value;}
    }

    /// <summary>
    /// Each total lives in an EvalueInit and is read and written only through its m_value by the
    /// properties above.
    /// </summary>
    private EvalueInit _m_hp = new EvalueInit(0);
    private EvalueInit _m_attack = new EvalueInit(0);
    private EvalueInit _m_defense = new EvalueInit(0);
    private EvalueInit _m_magicDefense = new EvalueInit(0);
    private EvalueInit _m_crit = new EvalueInit(0);
    private EvalueInit _m_hit = new EvalueInit(0);
    private EvalueInit _m_dodge = new EvalueInit(0);
    private EvalueInit _m_score = new EvalueInit(0);

    /// <summary>
    /// Reports locked only when the server puts the player on constellation 1 at level 0; data must
    /// be set.
    /// </summary>
    public bool CheckUnlock()
    {
        if (data.id == 1 && data.lev == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Zeroes and re-sums every total, so it must run after each change to the list or to a
    /// member's level.
    /// </summary>
    public void RefreshTotalAttr()
    {
        hp = 0;
        attack = 0;
        defense = 0;
        magicDefense = 0;
        crit = 0;
        hit = 0;
        dodge = 0;
        score = 0;
        for (int i = 0;i < m_constellationList.Count;++i)
        {
            Constellation tempConstellation = m_constellationList[i];
            hp += tempConstellation.maxHP;
            attack += tempConstellation.attack;
            defense += tempConstellation.defense;
            magicDefense += tempConstellation.magicDefense;
            crit += tempConstellation.crit;
            hit += tempConstellation.hit;
            dodge += tempConstellation.dodge;
            score += tempConstellation.score;
        }
    }

    public void InitConstellationSys(SCPackage msg)
    {
        // The handler is registered before the message is checked, so it exists even when the
        // response is missing.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ConstellationCheckIfNeedRefreshTips, (eventId, p1, p2) =>
        {
            CheckIfRefreshTips();
        });
        if (msg == null || msg.body == null || msg.body.artifactInfoRsp == null)
        {
            return;
        }
        data = msg.body.artifactInfoRsp;
        Constellation tempConstellation = null;
        // Every ID the server lists as completed is created at level 100; IDs with no table row
        // are dropped.
        for (int i = 0; i < data.id_list.Count; ++i)
        {
            tempConstellation = Constellation.CreateInstance(data.id_list[i], 100);
            if (tempConstellation != null)
            {
                m_constellationList.Add(tempConstellation);
            }
        }

        // The completed entries must be exactly constellations 1 to data.id - 1, and a count
        // mismatch rebuilds them from those IDs. With data.id 4 the rebuild gives IDs 1, 2 and 3
        // at level 100.
        if (m_constellationList.Count != data.id - 1)
        {
            m_constellationList.Clear();
            for (int i = 1; i < data.id; ++i)
            {
                tempConstellation = Constellation.CreateInstance(i, 100);
                if (tempConstellation != null)
                {
                    m_constellationList.Add(tempConstellation);
                }
            }
        }

        tempConstellation = Constellation.CreateInstance(data.id, data.lev);
        if (tempConstellation != null)
        {
            m_constellationList.Add(tempConstellation);
        }

        // Ascending ID order leaves the highest ID last, which CheckAddNext and the later queries
        // rely on.
        m_constellationList.Sort((x, y) =>
        {
            return x.ID - y.ID;
        });
        CheckAddNext();
        RefreshTotalAttr();
    }

    /// <summary>
    /// Counts 100 for each entry before the last, plus the last one's level. Three entries with the
    /// last at level 42 give 242. An empty list throws.
    /// </summary>
    public int GetConstellationTotalLevel()
    { 
        return (m_constellationList.Count-1)*100+m_constellationList[m_constellationList.Count-1].level;
    }

    /// <summary>
    /// Returns an empty string when the ID has no table row.
    /// </summary>
    public string GetConstellationName(int id)
    {
        ResConstellation res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstellationList>(id) as ResConstellation;
        if(res!=null)
        {
            return res.name;
        }
        return "";
    }

    public int GetConstellationNum()
    {
        return ResourceSys.Instance.GetTable<ResConstellationList>().Count;
    }

    /// <summary>
    /// Only the entry whose ID matches body.id is levelled, and cur_exp is copied only in that
    /// case. The list is extended and the totals recomputed either way.
    /// </summary>
    public void ConstellationLvUp(SCArtifactRefiningRsp body)
    {
        Constellation tempConstellation = null;
        for (int i = 0; i < m_constellationList.Count;++i )
        {
            tempConstellation = m_constellationList[i];
            if(tempConstellation.ID == body.id)
            {
                tempConstellation.LvUp(body.lev);
                data.cur_exp = body.cur_exp;
            }
        }
        CheckAddNext();
        RefreshTotalAttr();
    }

    /// <summary>
    /// When the last entry is at level 100 and its ID is below the table's row count, appends the
    /// next ID at level 0. With a 12-row table, a finished ID 12 adds nothing. Expects a non-empty
    /// list.
    /// </summary>
    public void CheckAddNext()
    {
        Constellation tempConstellation = m_constellationList[m_constellationList.Count - 1];
        if (tempConstellation.level == 100 && tempConstellation.ID < ResourceSys.Instance.GetTable<ResConstellationList>().Count)
        {
            m_constellationList.Add(Constellation.CreateInstance(tempConstellation.ID + 1, 0));
        }
    }

    public string GetZhuchengShenshouModel()
    {
        // A last entry at level 0 other than ID 1 has not been started, so the model of the entry
        // before it is shown instead. That branch needs at least two entries.
        if (m_constellationList[m_constellationList.Count - 1].ID == 1 || m_constellationList[m_constellationList.Count - 1].level > 0)
        {
            return m_constellationList[m_constellationList.Count - 1].model + "_zhucheng";
        }
        else
        {
            return m_constellationList[m_constellationList.Count - 2].model + "_zhucheng";
        }
    }

    /// <summary>
    /// Maps the last entry's level to a pose in steps of ten: levels 0 to 10 give pose1, 11 to 20
    /// give pose2, and 100 gives pose10.
    /// </summary>
    public string GetZhuchengShenshouAnim()
    {
        int i = 1;
        if (m_constellationList[m_constellationList.Count - 1].level > 0)
        {
            i = (m_constellationList[m_constellationList.Count - 1].level - 1) / 10 + 1;
        }
        return "pose" + i;
    }

    /// <summary>
    /// Checks in this order: the function unlock level, a non-empty list, enough items for the
    /// remaining cost, and not already at the final level.
    /// </summary>
    public bool IsLvupble()
    {
        if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ShenShou) > CAccMgr.Instance.Level)
        {
            m_lvupble = false;
            return false;
        }
        if (m_constellationList.Count == 0)
        {
            return false;
        }
        Constellation constellation = m_constellationList[m_constellationList.Count - 1];
        // Number of expper-sized gains still needed to reach expupgrade, and at least 1. With
        // expupgrade 500, cur_exp 120 and expper 100, 3.8 rounds up to 4, so each cost item must
        // be held at four times its listed count.
        int needTimes = Mathf.CeilToInt((constellation.expupgrade - data.cur_exp) / constellation.expper);
        if (needTimes <= 0)
        {
            needTimes = 1;
        }
        for (int i = 0; i < constellation.cost.Count;++i )
        {
            ResCostItem item = constellation.cost[i];
            if (PackSys.CreateInstance().GetItemByID(item.id).num < item.num * needTimes)
            {
                m_lvupble = false;
                return false;
            }
        }
        // The last table row is fully levelled, so nothing is left to raise.
        if (GetConstellationNum() == m_constellationList.Count && constellation.level == 100)
        {
            m_lvupble = false;
            return false;
        }
        m_lvupble = true;
        return true;
    }

    /// <summary>
    /// Sends the current IsLvupble result with the ShenShou function id on the red-point event.
    /// </summary>
    private void CheckIfRefreshTips()
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.ShenShou, IsLvupble());
    }

    /// <summary>
    /// Sums expc-scaled expupgrade for levels aLv up to but not including bLv, so aLv 3 and bLv 5
    /// add levels 3 and 4. Returns 0 when aLv is not below bLv. The id and each level entry must
    /// exist in the tables.
    /// </summary>
    public float GetEXP(int id, int aLv, int bLv)
    {
        if (aLv >= bLv)
        {
            return 0;
        }

        ResourceSys sys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.ResConstellation res1 = sys.GetEntry<ResConstellationList>(id) as zenrelin.ResConstellation;
        zenrelin.ResConstellationModel res2;
        
        float exp = 0;
        for(int i=aLv; i<bLv; ++i)
        {
            res2 = sys.GetEntry<ResConstellationModelList>(i) as ResConstellationModel;
            exp += res2.expupgrade*res1.expc;
        }
        return exp;
    }

    /// <summary>
    /// Uses the same stat order and zero filtering as Constellation.getConstellationStr, but over
    /// the totals, wraps label and value in the bracketed tags, and leaves a blank line between
    /// entries.
    /// </summary>
    public string getConstellationStr()
    {
        string strContent = "";
        if (hp > 0)
        {
            strContent += "[370f03]" + TextData.GetText(4104) + "  [0b7200]+" + hp + "\n\n";
        }
        if (attack > 0)
        {
            strContent += "[370f03]" + TextData.GetText(4105) + "  [0b7200]+" + attack + "\n\n";
        }
        if (defense > 0)
        {
            strContent += "[370f03]" + TextData.GetText(4106) + "  [0b7200]+" + defense + "\n\n";
        }
        if (magicDefense > 0)
        {
            strContent += "[370f03]" + TextData.GetText(4107) + "  [0b7200]+" + magicDefense + "\n\n";
        }
        if (hit > 0)
        {
            strContent += "[370f03]" + TextData.GetText(4108) + "  [0b7200]+" + hit + "\n\n";
        }
        if (dodge > 0)
        {
            strContent += "[370f03]" + TextData.GetText(4109) + "  [0b7200]+" + dodge + "\n\n";
        }
        if (crit > 0)
        {
            strContent += "[370f03]" + TextData.GetText(4110) + "  [0b7200]+" + crit + "\n\n";
        }
        return strContent;
    }

    /// <summary>
    /// Returns false while the function is locked. An entry appended at level 0 does not count as
    /// owned; only a matching ID above level 0 does.
    /// </summary>
    public bool CheckHasConstellation(int id)
    {
        if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ShenShou) > CAccMgr.Instance.Level)
        {
            return false;
        }
        if(m_constellationList != null)
        {
            for (int i = 0; i < m_constellationList.Count; ++i)
            {
                if (m_constellationList[i].ID == id && m_constellationList[i].level > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
