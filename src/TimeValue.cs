/*
 * Counts down from a number of seconds: the setter records the time it was set, and the getter
 * returns the seconds left, never below 0. For example, setting 60 and reading 25 seconds later
 * returns 35.
 */
using UnityEngine;
using System; using System.Collections; using System.Collections.Generic;

public class TimeValue
{
    private int m_avoidTime;
    private DateTime m_avoidLastOpTime;

    public int Value
    {
        set
        {
            m_avoidLastOpTime = DateTime.Now;
            m_avoidTime = value;
        }
        get
        {
            DateTime cur_time = DateTime.Now;
            TimeSpan s = cur_time.Subtract(m_avoidLastOpTime);

            // Elapsed time is truncated to whole seconds.
            int time_left = m_avoidTime - (int)s.TotalSeconds;
            if (time_left < 0)
            {
                time_left = 0;
            }
            return time_left;
        }
    }
    
}
