/*
 * Fires delayed callbacks only while a cut scene is running, measured against GameRoot.m_gameTime.
 * New events go into a pending list. Each SysUpdate during a cut scene merges that list into the
 * active one, sorts it by due time, then fires and removes the due events. The id returned when
 * adding lets RemoveTimerEvt cancel an event from either list.
 */
using System;
using System.Collections.Generic;

public class CCutSceneTimer : ISystem
{
	public delegate void CallBack();
	
	public static int m_seq_;
	public static CCutSceneTimer instance;
	
	private int m_seq = 0;	
	
    private class TimerEvent
    {
        public CallBack m_callBack;
        public double  m_destTime;
        public int m_seq;

        public TimerEvent(CallBack callBack, double destTime)
        {
            m_callBack = callBack;
            m_destTime = destTime;
            // Ids come from the static TimerSys.m_seq_ counter, which is read and then advanced.
            m_seq = TimerSys.m_seq_++;
        }        
    }

    private List<TimerEvent> m_timerEventList = new List<TimerEvent>();
    private List<TimerEvent> m_tmpList = new List<TimerEvent>();
	
	public override void Init()
	{
		base.Init();
		instance = this;
		m_timerEventList.Clear();
		m_isControlUpdate = true;
	}
	
	public override void Reset()
	{
		base.Reset();
	}

    public override void SysUpdate()
    {
		if(null == CutSceneSys.Instance || !CutSceneSys.Instance.CheckIsInCutScene())
			return;
		
        base.SysUpdate();
        // Merging here rather than on add means a callback that schedules a new event never
        // changes the list being walked.
        for (int i = 0; i < m_tmpList.Count; i++)
        {
            m_timerEventList.Add(m_tmpList[i]);
        }
        m_tmpList.Clear();

        m_timerEventList.Sort(delegate(TimerEvent x, TimerEvent y)
        {
            // The gap is truncated, so times less than one apart compare as equal; for example,
            // 2.7 and 2.2 give (int)0.5 = 0.
            return (int)(x.m_destTime - y.m_destTime);
        });

        UpdateTimerEvent();
    }

    private void UpdateTimerEvent()
    {
        for (int i = m_timerEventList.Count-1; i >= 0; --i)
        {
            TimerEvent te = m_timerEventList[i];
            if (GameRoot.m_gameTime < te.m_destTime)
            {
                continue;
            }

            CallBack callBack = te.m_callBack;

            try
            {
                callBack();
            }
            catch (Exception e)
            {
                CDebug.LogError(e.ToString());
            }

            // A callback may have removed events, so the event is looked up again before removal.
            int idx = m_timerEventList.IndexOf(te);
            if (idx < 0) // 在Callback中移除了 可能会引起溢出
            {
                break;
            }
            m_timerEventList.RemoveAt(idx);
            // Restarting from idx lets --i continue just below the removed slot, even if the
            // callback shifted entries.
            i = idx;
        }
    }

    public int AddTimerEventByLeftFrame(CallBack callBack, int frame)
    {
        // For example, 45 frames at an ms_gameFPS of 30 give a delay of 1.5.
        return AddTimerEventByLeftTime(callBack, ((float)frame)/GameRoot.ms_gameFPS);
    }

    public int AddTimerEventByLeftTime(CallBack callBack, float leftTime)
    {
        TimerEvent te = new TimerEvent(callBack, GameRoot.m_gameTime + leftTime);
        m_tmpList.Add(te);
		
		return te.m_seq;
    }

    public void RemoveTimerEvt(int seq)
    {
        // Each list is searched, and only the first event with the id is removed from it.
        if (m_tmpList != null)
        {
            for (int i = 0; i < m_tmpList.Count; i++)
            {
                if (m_tmpList[i].m_seq == seq)
                {
                    m_tmpList.RemoveAt(i);
                    break;
                }
            }
        }

        if (m_timerEventList != null)
        {
            for (int i = 0; i < m_timerEventList.Count; i++)
            {
                if (m_timerEventList[i].m_seq == seq)
                {
                    m_timerEventList.RemoveAt(i);
                    break;
                }
            }
        }
    }
}
