/*
 * Tracks how much experience a player can recover and how many recovery attempts each recovery
 * type has left. Init must run first: it publishes Instance and registers the server push handler.
 * Each push rebuilds m_data from the server's per-type counts, then adds resource-table types the
 * server did not mention. Requests, red-point checks and availability queries all read those
 * entries, and the refresh event tells listeners to redraw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using zenrelin;
using tortador;

public class ChaseLvlSys : ISystem
{
    public static ChaseLvlSys Instance;

    public int m_fallOutLvl = 0;
    public long m_exp = 0;

    private HandleChaseLvlWindow _m_chaseLvlWnd = null;
    private HandleChaseLvlWindow m_chaseLvlWnd
    {
        get
        {
            if (_m_chaseLvlWnd == null)
            {
                _m_chaseLvlWnd = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.exp_find_ui_window) as HandleChaseLvlWindow;
            }

            return _m_chaseLvlWnd;
        }
    }

    /// <summary>
    /// Keyed by recovery type ID; holds entries from the server push plus the remaining table
    /// entries.
    /// </summary>
    public Dictionary<int, ChaseLvlData> m_data = new Dictionary<int, ChaseLvlData>();

    public override void Init()
    {
        base.Init();
        Instance = this;

        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FIND_EXP_INFO, OnPushCanChaseLvl);
    }

    public override void Reset()
    {
        base.Reset();
        m_data.Clear();
    }

    #region Proto Event

    // 推送可追击数据
    public void OnPushCanChaseLvl(SCPackage msg)
    {
        // Cleared first so values from an earlier push never survive. If msg or find_exp is null,
        // everything stays empty and no event is raised.
        m_data.Clear();
        m_exp = 0;
        m_fallOutLvl = 0;

        if (msg != null && msg.body.find_exp != null)
        {
            // Data is built only when the fall-out level is positive and the day level meets the
            // threshold constant. Otherwise m_data stays empty, but the refresh event below still
            // fires.
            if (msg.body.find_exp.fall_out_level > 0 && 
                msg.body.find_exp.day_level >= (int)ConstantsData.GetValue(ConstantEnum.FINDEXP_VIP_LEVEL))
            {
                m_fallOutLvl = msg.body.find_exp.fall_out_level - (int)ConstantsData.GetValue(ConstantEnum.FINDEXP_SUB);

                // t 计算经验总和
                for (int i = msg.body.find_exp.day_level, count = m_fallOutLvl - 1; i <= count; i++)
                {
                    m_exp += (CAccMgr.Instance.GetNeedEXPByLv(i));
                }

                // If the server sends the same type twice, the later entry replaces the earlier
                // one.
                for (int i = 0; i < msg.body.find_exp.times.Count; i++)
                {
                    var tm = msg.body.find_exp.times[i];
                    if (!m_data.ContainsKey(tm.type))
                    {
                        m_data.Add(tm.type, new ChaseLvlData(tm, m_exp));
                    }
                    else
                    {
                        m_data[tm.type] = new ChaseLvlData(tm, m_exp);
                    }
                }

                // Types the server did not report get the full count from the table and no
                // cooldown.
                var itor = ResourceSys.Instance.GetTable<ResExpFindlist>().Values.GetEnumerator();
                while (itor.MoveNext())
                {
                    ResExpFind serverRes = itor.Current as ResExpFind;
                    if (!m_data.ContainsKey(serverRes.ID))
                    {
                        m_data.Add(serverRes.ID, new ChaseLvlData(serverRes, m_exp));
                    }
                }
            }

            EventSys.Instance.AddEvent(EEventType.Dradera_Msg_OnRefreshChaseLvl, null);
        }
    }
    #endregion

    #region Called By Other System

    // 发送追击请求
    public void SendChaseLevelReq(int type, Action<bool> cb = null)
    {
        ChaseLvlData chaseData;
        // An unknown type, or an entry rejected by the check below, returns without invoking cb.
        if (m_data.TryGetValue(type, out chaseData))
        {
            if (chaseData.res == null || chaseData.leftTime <= 0 || chaseData.cd > Time.realtimeSinceStartup)
            {
                return;
            }

            CSPackageBody req = new CSPackageBody();
            req.findExpFind = new CSFindExpFind();
            req.findExpFind.type = type;

            CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_FIND_EXP_FIND, req, (SCPackage msg) =>
            {
                // A non-success errno changes nothing and does not call cb. Only the failure
                // delegate reports false.
                if (msg.head.errno == Errno.Success)
                {
                    chaseData.leftTime--;
                    // The cooldown is kept as a Time.realtimeSinceStartup deadline, in the same
                    // units the checks compare against.
                    chaseData.cd = Time.realtimeSinceStartup + chaseData.res.countdown;
                    if (cb != null)
                    {
                        cb(true);
                    }
                    EventSys.Instance.AddEvent(EEventType.Dradera_Msg_OnRefreshChaseLvl, null);
                }
            }, delegate
            {
                if (cb != null)
                {
                    cb(false);
                }
            }, true);
        }
    }

    public bool CanChaseLvl()
    {
        // Requires the player's current level to meet the threshold, the fall-out level to still
        // be above it, and at least one configured entry with attempts left.
        if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(ConstantEnum.FINDEXP_VIP_LEVEL) &&
            m_fallOutLvl > CAccMgr.Instance.Level && m_data.Count > 0)
        {
            var itor = m_data.Values.GetEnumerator();
            while (itor.MoveNext())
            {
                if (itor.Current.res != null && itor.Current.leftTime > 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    // 是否可以显示红点
    public bool CheckRedPoint()
    {
        // Unlike CanChaseLvl, this ignores player level and also requires the cooldown to have
        // expired.
        if (m_data.Count > 0)
        {
            float realTime = Time.realtimeSinceStartup;

            var itor = m_data.Values.GetEnumerator();
            while (itor.MoveNext())
            {
                if (itor.Current.res != null && itor.Current.leftTime > 0 && itor.Current.cd < realTime)
                {
                    return true;
                }
            }
        }
        
        return false;
    }

    public int GetFallOutLevel()
    {
        return m_fallOutLvl;
    }

    public ChaseLvlData GetChaseLvlData(int type)
    {
        ChaseLvlData currentData = null;
        // Returns null for an unknown type.
        m_data.TryGetValue(type, out currentData);
        return currentData;
    }
    #endregion

    public class ChaseLvlData
    {
        public int leftTime;
        public float cd;
        public ResExpFind res;
        public long findExp;

        public ChaseLvlData(FindExpTimes netData, long totalFindExp)
        {
            res = ResourceSys.Instance.GetEntry<ResExpFindlist>(netData.type) as ResExpFind;
            if (res != null)
            {
                findExp = Convert.ToInt64(totalFindExp * res.exp_ratio);
                leftTime = res.findnum - netData.times;
                // Converts the server deadline (last use plus countdown) into local realtime. For
                // example, cd 1000, countdown 60 and current server time 1030 give 30 seconds
                // left, so the deadline is realtimeSinceStartup + 30. When res is null, leftTime
                // stays 0 and res stays null, so the entry is skipped by every availability check.
                cd = netData.cd + res.countdown - TimerSys.Instance.GetCurrentDateTime() + Time.realtimeSinceStartup;
            }
        }

        public ChaseLvlData(ResExpFind resData, long totalFindExp)
        {
            leftTime = resData.findnum;
            cd = 0;
            res = resData;
            // findExp is the total scaled by this type's ratio; a ratio of 0.5 on 10000 gives
            // 5000.
            findExp = Convert.ToInt64(totalFindExp * res.exp_ratio);
        }
    }
}
