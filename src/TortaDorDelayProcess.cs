/*
 * Queues callbacks that run a set number of times, either when a polled condition holds or when a
 * given event fires. Update checks the condition entries and walks the list backward, so removals
 * inside Process do not skip any. Event entries register an EventSys handler that runs Process and
 * unregisters itself after the last run. Init must run before Instance is used.
 */
using System.Collections.Generic;
internal class TortaDorDelayProcess :ISystem
{
    private List<TortaDorDelayProcessData> m_data = new List<TortaDorDelayProcessData>() ;
    public static TortaDorDelayProcess Instance ;
    public override void Init()
    {
        base.Init() ;
        Instance = this ;
    }    
    public int Add(ConditionDelegate cd , ProcessDelegate pd , int times = 1)
    {
        return Add(new TortaDorDelayProcessData(cd , pd , times)) ;
    }
    public int Add(EEventType eventType , ProcessDelegate pd , int times = 1)
    {
        return Add(new TortaDorDelayProcessData(eventType , pd , times)) ;
    }    
    private int Add(TortaDorDelayProcessData pd)
    {
        // Returns -1 and stores nothing when there is no process, or when there is neither an
        // event nor a condition to trigger it.
        if(pd == null || pd.m_process == null || (pd.m_eventType == EEventType.EventTypeNull && pd.m_condition == null))
            return -1 ;

        m_data.Add(pd) ;
        if(pd.m_eventType != EEventType.EventTypeNull)
        {
            // The variable is declared before the delegate is assigned so that the delegate can
            // reach its own handler when it unsubscribes.
            EventSysCallBack handler = null ;
            handler = delegate(EEventType eventId, object param1, object param2) {
                Process(pd) ;
                // The entry's last run also drops its handler.
                if(pd.m_processTimes <= 0)
                    EventSys.Instance.RemoveHander(handler.Target) ;
            } ;
            EventSys.Instance.AddHander(pd.m_eventType , handler) ;
        }

        return pd.m_index ;
    }   
    
    private void Remove(int index)
    {
        for(int i = 0 ; i < m_data.Count ; i++)
            if(m_data[i].m_index == index)
            {
                m_data.RemoveAt(i) ;
                return ;
            }
    }
    private  void Update ()
    {
        for(int i = m_data.Count - 1 ; i >= 0 ; i--)
            if(m_data[i] != null && m_data[i].m_condition != null && m_data[i].m_condition() && m_data[i].m_process != null)
                Process(m_data[i]) ;
    }
    private void Process(TortaDorDelayProcessData pd)
    {
        // Uses up one of the entry's runs; it is dropped once m_processTimes is zero or below.
        pd.Process() ;
        if(pd.m_processTimes <= 0)
            m_data.Remove(pd) ;
    }
}
