using System;

/// <summary>
/// A value that refills by one point every interval seconds up to a cap (the player's physical
/// power). The refill is worked out from the clock whenever the value is read; a change made by
/// the refill or by Add raises the event given at creation with the new value.
/// </summary>
public class PowerTime
{
    private int m_maxValue;
    private int m_curValue;
    private int m_interval;
    private EEventType m_changeEvent;

    /// <summary>UTC time the next point comes; only meaningful while below the cap.</summary>
    private DateTime m_nextTime;

    /// <param name="maxValue">Cap the refill stops at.</param>
    /// <param name="interval">Seconds per point.</param>
    /// <param name="curValue">Current value.</param>
    /// <param name="nextTime">When the next point comes: seconds from now, or a Unix time in seconds.</param>
    /// <param name="changeEvent">Event raised with the new value when it changes.</param>
    public PowerTime(int maxValue, int interval, int curValue, int nextTime, EEventType changeEvent)
    {
        m_maxValue = maxValue;
        m_interval = Math.Max(1, interval);
        m_curValue = curValue;
        m_changeEvent = changeEvent;
        DateTime now = DateTime.UtcNow;
        if (nextTime > 1000000000)
        {
            m_nextTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(nextTime);
        }
        else if (nextTime > 0)
        {
            m_nextTime = now.AddSeconds(nextTime);
        }
        else
        {
            m_nextTime = now.AddSeconds(m_interval);
        }
    }

    public int CurValue
    {
        get
        {
            Refill();
            return m_curValue;
        }
    }

    public int MaxValue
    {
        get { return m_maxValue; }
        set
        {
            Refill();
            m_maxValue = value;
        }
    }

    /// <summary>Time to the next point as mm:ss, or "" when full.</summary>
    public string NextTimeStr
    {
        get
        {
            Refill();
            if (m_curValue >= m_maxValue)
            {
                return "";
            }
            return FormatTime(m_nextTime - DateTime.UtcNow, false);
        }
    }

    /// <summary>Time until full as hh:mm:ss, or "" when full.</summary>
    public string FullTimeStr
    {
        get
        {
            Refill();
            if (m_curValue >= m_maxValue)
            {
                return "";
            }
            TimeSpan left = (m_nextTime - DateTime.UtcNow) + TimeSpan.FromSeconds((double)(m_maxValue - m_curValue - 1) * m_interval);
            return FormatTime(left, true);
        }
    }

    /// <summary>Adds num points (negative to spend); the cap does not limit additions.</summary>
    public void Add(int num)
    {
        Refill();
        bool wasFull = m_curValue >= m_maxValue;
        m_curValue += num;
        if (m_curValue < 0)
        {
            m_curValue = 0;
        }
        if (wasFull && m_curValue < m_maxValue)
        {
            // The refill clock starts when the value drops below the cap.
            m_nextTime = DateTime.UtcNow.AddSeconds(m_interval);
        }
        RaiseChange();
    }

    private void Refill()
    {
        if (m_curValue >= m_maxValue)
        {
            return;
        }
        DateTime now = DateTime.UtcNow;
        if (now < m_nextTime)
        {
            return;
        }
        int points = 1 + (int)((now - m_nextTime).TotalSeconds / m_interval);
        int before = m_curValue;
        m_curValue = Math.Min(m_maxValue, m_curValue + points);
        m_nextTime = m_nextTime.AddSeconds((double)points * m_interval);
        if (m_curValue != before)
        {
            RaiseChange();
        }
    }

    private void RaiseChange()
    {
        if (EventSys.Instance != null)
        {
            EventSys.Instance.AddEvent(m_changeEvent, m_curValue);
        }
    }

    private static string FormatTime(TimeSpan span, bool withHours)
    {
        if (span < TimeSpan.Zero)
        {
            span = TimeSpan.Zero;
        }
        int total = (int)Math.Ceiling(span.TotalSeconds);
        int h = total / 3600;
        int m = (total % 3600) / 60;
        int s = total % 60;
        if (withHours)
        {
            return string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);
        }
        return string.Format("{0:D2}:{1:D2}", h * 60 + m, s);
    }
}
