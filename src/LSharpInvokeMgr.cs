using System.Collections.Generic;

/// <summary>
/// Delayed calls made for script objects (LSharpWindowRoot): Invoke runs an action after a delay
/// through TimerSys, and CancelByTarget drops every call still pending for a target (when its
/// window is destroyed).
/// </summary>
public class LSharpInvokeMgr
{
    private static LSharpInvokeMgr s_instance;

    public static LSharpInvokeMgr Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new LSharpInvokeMgr();
            }
            return s_instance;
        }
    }

    private class Pending
    {
        public object m_target;
        public int m_timerSeq;
    }

    private List<Pending> m_pending = new List<Pending>();

    public void Invoke(object target, float delay, System.Action action)
    {
        if (action == null)
        {
            return;
        }
        Pending pending = new Pending();
        pending.m_target = target;
        pending.m_timerSeq = TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            m_pending.Remove(pending);
            action();
        }, delay);
        m_pending.Add(pending);
    }

    public void CancelByTarget(object target)
    {
        for (int i = m_pending.Count - 1; i >= 0; i--)
        {
            if (m_pending[i].m_target == target)
            {
                if (TimerSys.Instance != null)
                {
                    TimerSys.Instance.RemoveTimerEvt(m_pending[i].m_timerSeq);
                }
                m_pending.RemoveAt(i);
            }
        }
    }
}
