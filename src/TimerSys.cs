using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器系统: timers that fire after a number of seconds, at a server time or after a number of
/// frames, and the server clock (Unix seconds) kept from the time the server last sent.
/// </summary>
public class TimerSys : ISystem
{
    public delegate void CallBack();

    public static TimerSys Instance = null;

    // Shared sequence counter; CCutSceneTimer takes its numbers from it too.
    public static int m_seq_ = 1;

    private class TimerEvent
    {
        public CallBack m_callBack;
        // Seconds of Time.time for left-time events, server seconds for dest-time events.
        public double m_destTime;
        public bool m_isServerTime;
        public int m_seq;

        public TimerEvent(CallBack callBack, double destTime, bool isServerTime)
        {
            m_callBack = callBack;
            m_destTime = destTime;
            m_isServerTime = isServerTime;
            m_seq = TimerSys.m_seq_++;
        }
    }

    private class FrameEvent
    {
        public CallBack m_callBack;
        public int m_destFrame;
        public int m_seq;

        public FrameEvent(CallBack callBack, int destFrame)
        {
            m_callBack = callBack;
            m_destFrame = destFrame;
            m_seq = TimerSys.m_seq_++;
        }
    }

    private List<TimerEvent> m_timerEventList = new List<TimerEvent>();
    private List<TimerEvent> m_tmpList = new List<TimerEvent>();
    private List<FrameEvent> m_frameEventList = new List<FrameEvent>();
    private List<FrameEvent> m_tmpFrameList = new List<FrameEvent>();

    // Server clock: the server time last received and the realtimeSinceStartup it came at.
    private double m_serverTime;
    private float m_serverTimeRecvAt;
    // Seconds between two logic heartbeats, as the PVP one (RealTimePVPSys.PVP_HEARTBEAT_TIME):
    // well within the CNetConnection.HEARTBEAT_TIMEOUT after which a silent connection counts as lost.
    public const float HEARTBEAT_TIME = 10.0f;
    // realtimeSinceStartup of the last heartbeat sent or answered.
    private float m_lastHBTime;

    // Seconds east of UTC of the server's zone (the server sends -UTCZone).
    public int UTCZone = 0;

    // Whether the logic heartbeat may be sent: set once the login's server time arrives
    // (InitLocalTime), cleared on a reset and while a reconnect logs in again.
    public bool m_canSendHB = false;

    // realtimeSinceStartup of the player's last move or touch.
    private float m_lastOperateTime;
    // Seconds without a move or touch after which the main city drops to the UI frame rate.
    public const float FPS_WATCH_IDLE_TIME = 30.0f;
    // Whether the main city runs at the UI frame rate for want of a move or touch.
    private bool m_fpsLowered = false;

    private int m_5AMEventSeq = -1;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
        // Until the server sends its time, the device clock stands for it.
        m_serverTime = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        m_serverTimeRecvAt = Time.realtimeSinceStartup;
        m_lastOperateTime = Time.realtimeSinceStartup;
        if (EventSys.Instance != null)
        {
            EventSys.Instance.AddHander(EEventType.TimeNetReq, OnTimeNetReq);
        }
    }

    public override void Reset()
    {
        base.Reset();
        m_canSendHB = false;
    }

    public override void SysUpdate()
    {
        base.SysUpdate();

        // Events added inside a callback wait for the next update.
        if (m_tmpList.Count > 0)
        {
            m_timerEventList.AddRange(m_tmpList);
            m_tmpList.Clear();
        }
        if (m_tmpFrameList.Count > 0)
        {
            m_frameEventList.AddRange(m_tmpFrameList);
            m_tmpFrameList.Clear();
        }

        UpdateTimerEvent();
        UpdateFrameEvent();
        UpdateHeartBeat();
        UpdateFpsWatch();
    }

    /// <summary>
    /// The main city, idle for FPS_WATCH_IDLE_TIME, runs at the UI frame rate until the next move or
    /// touch (ChangeFpsWatchState) brings back the game's.
    /// </summary>
    private void UpdateFpsWatch()
    {
        if (GameRoot.Instance == null || GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.MainCityState)
        {
            // Other states set their own frame rate.
            m_fpsLowered = false;
            return;
        }
        if (m_fpsLowered || Time.realtimeSinceStartup - m_lastOperateTime < FPS_WATCH_IDLE_TIME)
        {
            return;
        }
        m_fpsLowered = true;
        GameRoot.Instance.SetFPS(GameRoot.ms_uiFPS);
    }

    /// <summary>
    /// Sends the logic heartbeat every HEARTBEAT_TIME seconds while it may be sent.
    /// </summary>
    private void UpdateHeartBeat()
    {
        if (!m_canSendHB || CNetSys.Instance == null || Time.realtimeSinceStartup - m_lastHBTime < HEARTBEAT_TIME)
        {
            return;
        }
        m_lastHBTime = Time.realtimeSinceStartup;
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.heartbeat = GetTimeHeart();
        // Not kept for a replay: the next one follows anyway.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_HEARTBEAT, body, delegate(tortador.SCPackage msg)
        {
            m_lastHBTime = Time.realtimeSinceStartup;
        }, null, true);
    }

    /// <summary>
    /// A request the server refused for a wrong client time (COMMON_SERVER_TIME_ERROR, raised by
    /// CNetSys with the request's fail callback): the request fails, and the time is reported as
    /// unlawful (TimeUnlegalEvt).
    /// </summary>
    private void OnTimeNetReq(EEventType eventId, object p1, object p2)
    {
        NetMsgSpecialFailCallBack failCallBack = p2 as NetMsgSpecialFailCallBack;
        if (failCallBack != null)
        {
            failCallBack(p1 as tortador.SCPackage);
        }
        EventSys.Instance.AddEvent(EEventType.TimeUnlegalEvt, p1);
    }

    private void UpdateTimerEvent()
    {
        double now = Time.time;
        double serverNow = GetCurrentDoubleTime();
        int i = 0;
        while (i < m_timerEventList.Count)
        {
            TimerEvent te = m_timerEventList[i];
            if ((te.m_isServerTime ? serverNow : now) < te.m_destTime)
            {
                ++i;
                continue;
            }

            // Removed before the call, so a callback that removes its own timer finds nothing, and
            // a throwing callback never runs twice.
            m_timerEventList.RemoveAt(i);
            try
            {
                te.m_callBack();
            }
            catch (Exception e)
            {
                CDebug.LogError(e.ToString());
            }
            // A callback may have removed other events; start over from the last valid index.
            if (i > m_timerEventList.Count)
            {
                i = m_timerEventList.Count;
            }
        }
    }

    private void UpdateFrameEvent()
    {
        int frame = Time.frameCount;
        int i = 0;
        while (i < m_frameEventList.Count)
        {
            FrameEvent fe = m_frameEventList[i];
            if (frame < fe.m_destFrame)
            {
                ++i;
                continue;
            }

            m_frameEventList.RemoveAt(i);
            try
            {
                fe.m_callBack();
            }
            catch (Exception e)
            {
                CDebug.LogError(e.ToString());
            }
            if (i > m_frameEventList.Count)
            {
                i = m_frameEventList.Count;
            }
        }
    }

    /// <summary>
    /// Calls callBack once leftTime seconds have passed; returns the timer's id.
    /// </summary>
    public int AddTimerEventByLeftTime(CallBack callBack, float leftTime)
    {
        TimerEvent te = new TimerEvent(callBack, Time.time + leftTime, false);
        m_tmpList.Add(te);
        return te.m_seq;
    }

    /// <summary>
    /// Calls callBack when the server time reaches destTime (Unix seconds); returns the timer's id.
    /// </summary>
    public int AddTimerEventByDestTime(CallBack callBack, long destTime)
    {
        TimerEvent te = new TimerEvent(callBack, destTime, true);
        m_tmpList.Add(te);
        return te.m_seq;
    }

    public void RemoveTimerEvt(int seq)
    {
        m_tmpList.RemoveAll(delegate(TimerEvent te) { return te.m_seq == seq; });
        m_timerEventList.RemoveAll(delegate(TimerEvent te) { return te.m_seq == seq; });
    }

    /// <summary>
    /// Calls callBack after frame more frames; returns the event's id.
    /// </summary>
    public int AddFrameEvtByLeftFrame(CallBack callBack, int frame)
    {
        FrameEvent fe = new FrameEvent(callBack, Time.frameCount + frame);
        m_tmpFrameList.Add(fe);
        return fe.m_seq;
    }

    public void RemoveFrameEvtByLeftFrame(int seq)
    {
        m_tmpFrameList.RemoveAll(delegate(FrameEvent fe) { return fe.m_seq == seq; });
        m_frameEventList.RemoveAll(delegate(FrameEvent fe) { return fe.m_seq == seq; });
    }

    //==================== server clock ====================

    /// <summary>
    /// Sets the server clock from the server's time (Unix seconds).
    /// </summary>
    public void UpdateCurrentDataTime(int serverTime)
    {
        m_serverTime = serverTime;
        m_serverTimeRecvAt = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// The login's server time has arrived (CAccMgr.InitInfo, also after a reconnect): the
    /// logic heartbeat starts, its first one HEARTBEAT_TIME seconds from now.
    /// </summary>
    public void InitLocalTime(int serverTime)
    {
        m_lastHBTime = Time.realtimeSinceStartup;
        m_canSendHB = true;
    }

    /// <summary>
    /// Adds the timer that sends SysResetEvt5AM at the next 5:00 server time, and again each day.
    /// </summary>
    public void Add5AMEvent()
    {
        if (m_5AMEventSeq >= 0)
        {
            RemoveTimerEvt(m_5AMEventSeq);
        }
        m_5AMEventSeq = AddTimerEventByDestTime(delegate()
        {
            m_5AMEventSeq = -1;
            EventSys.Instance.AddEvent(EEventType.SysResetEvt5AM);
            Add5AMEvent();
        }, GetUtcTime(false, 5, 0, 0));
    }

    public double GetCurrentDoubleTime()
    {
        return m_serverTime + (Time.realtimeSinceStartup - m_serverTimeRecvAt);
    }

    public int GetCurrentDateTime()
    {
        return (int)GetCurrentDoubleTime();
    }

    public long GetCurrentDateTimeLong()
    {
        return (long)GetCurrentDoubleTime();
    }

    /// <summary>
    /// Server time in the server's zone, seconds.
    /// </summary>
    public long GetCurDateTimeLocalLong()
    {
        return GetCurrentDateTimeLong() + UTCZone;
    }

    public double GetLocalTime()
    {
        return GetCurrentDoubleTime() + UTCZone;
    }

    /// <summary>
    /// The date that Unix second 0 is in the server's zone; adding a server time in seconds to it
    /// gives the server's wall-clock date of that time.
    /// </summary>
    public DateTime GetaServerUtcStart()
    {
        return new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(UTCZone);
    }

    public DateTime GetDateByUtcTime(long utcTime)
    {
        return GetaServerUtcStart().AddSeconds(utcTime);
    }

    public DateTime GetCurrentDate()
    {
        return GetDateByUtcTime(GetCurrentDateTimeLong());
    }

    public int GetCurrentYear()
    {
        return GetCurrentDate().Year;
    }

    public int GetCurrentMonth()
    {
        return GetCurrentDate().Month;
    }

    public int GetCurrentDay()
    {
        return GetCurrentDate().Day;
    }

    /// <summary>
    /// The month it will be second seconds from now.
    /// </summary>
    public int GetMonthAddSecends(int second)
    {
        return GetDateByUtcTime(GetCurrentDateTimeLong() + second).Month;
    }

    /// <summary>
    /// Server time (Unix seconds) of hour:min:sec today in the server's zone; with isToday false, of
    /// the next such time (tomorrow once today's has passed).
    /// </summary>
    public int GetUtcTime(bool isToday, int hour, int min, int sec)
    {
        long local = GetCurDateTimeLocalLong();
        long dayStart = local - ((local % 86400) + 86400) % 86400;
        long dest = dayStart + hour * 3600 + min * 60 + sec - UTCZone;
        if (!isToday && dest <= GetCurrentDateTimeLong())
        {
            dest += 86400;
        }
        return (int)dest;
    }

    /// <summary>
    /// Seconds left until the next midnight in the server's zone.
    /// </summary>
    public int UtcNeedSeconds()
    {
        return GetUtcTime(true, 0, 0, 0) + 86400 - GetCurrentDateTime();
    }

    /// <summary>
    /// Two digits: 5 gives "05".
    /// </summary>
    public string GetTimeStr(int time)
    {
        return time.ToString("D2");
    }

    public string GetCurrentTimeStr()
    {
        DateTime date = GetCurrentDate();
        return GetTimeStr(date.Hour) + ":" + GetTimeStr(date.Minute) + ":" + GetTimeStr(date.Second);
    }

    public string GetCurrentTimeStrHour()
    {
        return GetTimeStr(GetCurrentDate().Hour);
    }

    public string GetCurrentTimeStrMin()
    {
        return GetTimeStr(GetCurrentDate().Minute);
    }

    public tortador.SCHeartBeat GetTimeHeart()
    {
        return new tortador.SCHeartBeat();
    }

    /// <summary>
    /// Notes that the player moved or touched now.
    /// </summary>
    public void ChangeFpsWatchState()
    {
        m_lastOperateTime = Time.realtimeSinceStartup;
        if (m_fpsLowered)
        {
            m_fpsLowered = false;
            GameRoot.Instance.SetFPS(GameRoot.ms_gameFPS);
        }
    }
}
