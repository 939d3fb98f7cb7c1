/*
 * Turns game analytics events into log lines, each written only when the build has a DataEye id.
 * Init subscribes to the event system for login, level start, level failure and quit, and the
 * public methods report everything else. All reports pass through Report, which builds "[DataEye]
 * name arg1 arg2 ..." and sends it to CDebug.Log. Once-a-day click keys live in a set that
 * UpdateReportedEvtDataFromSvr loads from PlayerPrefs under the current role id.
 * onDayOnceEventClick checks that set, adds to it and saves it, so the set should be loaded after
 * the role id is known.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// DataEye统计: the game's analytics events (logins, levels, clicks, joins, tags). The DataEye
/// SDK is not in this build, so the events are only written to the log; the events to report once
/// a day are remembered per role (PlayerPrefs) so each goes out once.
/// </summary>
public class DataEyeSys : ISystem
{
    /// <summary>
    /// Set in both Awake and Init, so it is ready whichever of the two runs first.
    /// </summary>
    public static DataEyeSys Instance = null;

    public enum EnumLoginEvt
    {
        ELE_Regist = 0,
        ELE_Login,
        ELE_MainCityLoading,
    }

    public enum EnumLevelType
    {
        ELT_Fuben = 0,
        ELT_Activity,
    }

    public enum EnumLevelFailError
    {
        ELTE_PlayerDie = 0,
        ELTE_NPCDie,
        ELTE_TimeOut,
        ELTE_ExitLv,
    }

    /// <summary>
    /// The PlayerPrefs key is this prefix plus CAccMgr.Instance.RID. Its value is the reported keys
    /// joined with ';'.
    /// </summary>
    private const string ONCE_KEY = "DataEyeOnce_";

    // "event|day" of the once-a-day events already reported.
    private HashSet<string> m_reportedOnce = new HashSet<string>();

    // The level being played: its map id and kind (from LevelBegin).
    private int m_curLevelID = 0;
    /// <summary>
    /// LevelFail reports these stored values. Before any LevelBegin they are 0 and ELT_Fuben.
    /// </summary>
    private EnumLevelType m_curLevelType = EnumLevelType.ELT_Fuben;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
        EventSys.Instance.AddHander(EEventType.LoginReportEvt, delegate(EEventType eventId, object p1, object p2)
        {
            Report("login", p1);
        });
        EventSys.Instance.AddHander(EEventType.LevelBegin, delegate(EEventType eventId, object p1, object p2)
        {
            // A payload of the wrong type falls back to map 0 or ELT_Fuben instead of throwing.
            m_curLevelID = p1 is int ? (int)p1 : 0;
            m_curLevelType = p2 is EnumLevelType ? (EnumLevelType)p2 : EnumLevelType.ELT_Fuben;
            Report("levelBegin", m_curLevelType, m_curLevelID);
        });
        EventSys.Instance.AddHander(EEventType.LevelFail, delegate(EEventType eventId, object p1, object p2)
        {
            Report("levelFail", m_curLevelType, m_curLevelID, p1);
        });
        EventSys.Instance.AddHander(EEventType.DataEyeApplicationQuit, delegate(EEventType eventId, object p1, object p2)
        {
            Report("quit");
        });
    }

    /// <summary>
    /// Whether events may be reported: the build has a DataEye app id.
    /// </summary>
    public static bool CheckLegal()
    {
        // A null or empty Constants.DATAEYE_ID turns every report into a no-op.
        return !string.IsNullOrEmpty(Constants.DATAEYE_ID);
    }

    private void Report(string name, params object[] args)
    {
        if (!CheckLegal())
        {
            return;
        }
        // For example, Report("level", 12) logs "[DataEye] level 12". A null argument adds a space
        // followed by nothing.
        string str = "[DataEye] " + name;
        for (int i = 0; i < args.Length; ++i)
        {
            str += " " + args[i];
        }
        CDebug.Log(str);
    }

    /// <summary>
    /// The user part of the client info sent at login.
    /// </summary>
    public void InitUserMsg(ref tortador.dataeye_ui_Info info)
    {
        // Only replaces a null reference. An existing info object is left as it is.
        if (info == null)
        {
            info = new tortador.dataeye_ui_Info();
        }
    }

    /// <summary>
    /// Reads which once-a-day events this role has reported, then calls cb.
    /// </summary>
    public void UpdateReportedEvtDataFromSvr(Action cb)
    {
        // Clearing first drops keys left over from a previously loaded role.
        m_reportedOnce.Clear();
        string saved = PlayerPrefs.GetString(ONCE_KEY + CAccMgr.Instance.RID, "");
        if (!string.IsNullOrEmpty(saved))
        {
            // Empty pieces, such as those produced by a trailing ';', are skipped.
            string[] items = saved.Split(';');
            for (int i = 0; i < items.Length; ++i)
            {
                if (items[i].Length > 0)
                {
                    m_reportedOnce.Add(items[i]);
                }
            }
        }
        if (cb != null)
        {
            cb();
        }
    }

    public void LoginOut()
    {
        Report("logout");
    }

    public void OnPauseDownload()
    {
        Report("download", DataEyeDownloadState.PauseDownload);
    }

    public void ReportPlayerLevel(int level)
    {
        Report("level", level);
    }

    public void OnPlayerTag(DataEyeTag tag)
    {
        // Converts the enum to its tag string through DataEyeStaticSys, then uses the string
        // overload.
        OnPlayerTag(DataEyeStaticSys.GetTag(tag));
    }

    public void OnPlayerTag(string tag)
    {
        Report("tag", tag);
    }

    public void DataEyeLevelComplete(LevelType type, int levelID)
    {
        Report("levelComplete", type, levelID);
    }

    public void DataEyeBranchLineComplete(int stage)
    {
        Report("branchLineComplete", stage);
    }

    public void DataEyeActivityComplete(string activity)
    {
        Report("activityComplete", activity);
    }

    public void onEventClick(DataEyeEvent_click evt)
    {
        // The logged name comes from DataEyeStaticSys, looked up by the click's int value.
        Report("click", DataEyeStaticSys.GetDataEyeClickName((int)evt));
    }

    /// <summary>
    /// Reports a click at most once a (server) day.
    /// </summary>
    public void onDayOnceEventClick(DataEyeEvent_click evt)
    {
        // The key is the click's int value, '|', and the current date from TimerSys as yyyyMMdd.
        // For example, value 5 gives "5|" followed by the eight date digits. Nothing here removes
        // keys from earlier days, so they stay in the set and in the saved string.
        string key = (int)evt + "|" + TimerSys.Instance.GetCurrentDate().ToString("yyyyMMdd");
        if (m_reportedOnce.Contains(key))
        {
            return;
        }
        // The key is stored and saved before reporting. If CheckLegal fails, the click is still
        // counted as done for that day.
        m_reportedOnce.Add(key);
        // The whole set is rewritten each time, in the set's own enumeration order.
        PlayerPrefs.SetString(ONCE_KEY + CAccMgr.Instance.RID, string.Join(";", new List<string>(m_reportedOnce).ToArray()));
        onEventClick(evt);
    }

    public void onWeekCheckInEventClick(int dayWeek)
    {
        Report("weekCheckIn", DataEyeStaticSys.GetDataEyeWeekCheckInClickEvent(dayWeek));
    }

    public void onEventjoin(DataEyeEvent_Join evt)
    {
        Report("join", DataEyeStaticSys.GetDataEyeJoinName((int)evt));
    }

    public void onEventWorldChat(int type)
    {
        Report("worldChat", type);
    }

    public void onEventHostChat(int type)
    {
        Report("hostChat", type);
    }

    public void onEventHostFlower(int num)
    {
        Report("hostFlower", num);
    }

    public void onEventTreasureMap(string name)
    {
        Report("treasureMap", name);
    }

    public void onEventObtainTreasureMap(string name)
    {
        Report("obtainTreasureMap", name);
    }

    public void onEventTaskQuality(string taskName, int quality)
    {
        Report("taskQuality", taskName, quality);
    }

    public void onEventRTTeamFubenjoin(string fubenName)
    {
        Report("rtTeamFubenJoin", fubenName);
    }

    public void onEventObtainPet(int petID)
    {
        Report("obtainPet", petID);
    }

    public void onEventGuildDonate(int index)
    {
        Report("guildDonate", index);
    }

    public void onEventCountryDonate(int index)
    {
        Report("countryDonate", index);
    }

    public void onEventComposeMountEquip(int composeID)
    {
        Report("composeMountEquip", composeID);
    }

    public void onEventCardWakeUpNum(string cardName)
    {
        Report("cardWakeUp", cardName);
    }

    public void onEventActiveMount(int mountID)
    {
        Report("activeMount", mountID);
    }
}
