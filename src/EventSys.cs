using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 事件系统: handlers register by event type; AddEventNow calls them at once, AddEvent queues the
/// event and calls them on the next SysUpdate. Handlers are removed by the object they belong to.
/// </summary>
public class EventSys : ISystem
{
    public static EventSys Instance = null;

    private class EventData
    {
        public EEventType m_eventId;
        public object m_param1;
        public object m_param2;

        public EventData(EEventType eventId, object param1, object param2)
        {
            m_eventId = eventId;
            m_param1 = param1;
            m_param2 = param2;
        }
    }

    private Dictionary<EEventType, List<CDealerCB>> m_handlerDic = new Dictionary<EEventType, List<CDealerCB>>();

    // Events sent with AddEvent wait here until the next update.
    private List<EventData> m_eventList = new List<EventData>();
    private List<EventData> m_dealList = new List<EventData>();

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    public override void Release()
    {
        base.Release();
        m_handlerDic.Clear();
        m_eventList.Clear();
    }

    public void AddHander(EEventType eventId, EventSysCallBack callBack)
    {
        if (callBack == null)
        {
            return;
        }

        List<CDealerCB> list;
        if (!m_handlerDic.TryGetValue(eventId, out list))
        {
            list = new List<CDealerCB>();
            m_handlerDic.Add(eventId, list);
        }
        list.Add(new CDealerCB(callBack));
    }

    /// <summary>
    /// Removes every handler whose delegate belongs to target.
    /// </summary>
    public void RemoveHander(object target)
    {
        foreach (List<CDealerCB> list in m_handlerDic.Values)
        {
            list.RemoveAll(delegate(CDealerCB cb) { return cb.EqualsTarget(target); });
        }
    }

    /// <summary>
    /// Removes every handler whose delegate belongs to an object of type T.
    /// </summary>
    public void RemoveHandlerByType<T>()
    {
        foreach (List<CDealerCB> list in m_handlerDic.Values)
        {
            list.RemoveAll(delegate(CDealerCB cb) { return cb.cb.Target != null && cb.EqualsType<T>(); });
        }
    }

    /// <summary>
    /// Queues the event; its handlers run on the next update.
    /// </summary>
    public void AddEvent(EEventType eventId, object param1 = null, object param2 = null)
    {
        lock (m_eventList)
        {
            m_eventList.Add(new EventData(eventId, param1, param2));
        }
    }

    /// <summary>
    /// Calls the event's handlers at once.
    /// </summary>
    public void AddEventNow(EEventType eventId, object param1 = null, object param2 = null)
    {
        List<CDealerCB> list;
        if (!m_handlerDic.TryGetValue(eventId, out list) || list.Count == 0)
        {
            return;
        }

        // A handler may add or remove handlers, so the call walks a copy.
        CDealerCB[] handlers = list.ToArray();
        for (int i = 0; i < handlers.Length; ++i)
        {
            EventSysCallBack cb = (EventSysCallBack)handlers[i].cb;
            try
            {
                cb(eventId, param1, param2);
            }
            catch (Exception e)
            {
                CDebug.LogError("EventSys " + eventId + ": " + e.ToString());
            }
        }
    }

    public override void SysUpdate()
    {
        base.SysUpdate();

        lock (m_eventList)
        {
            if (m_eventList.Count == 0)
            {
                return;
            }
            m_dealList.AddRange(m_eventList);
            m_eventList.Clear();
        }

        // Events queued by these handlers wait for the next update.
        for (int i = 0; i < m_dealList.Count; ++i)
        {
            EventData data = m_dealList[i];
            AddEventNow(data.m_eventId, data.m_param1, data.m_param2);
        }
        m_dealList.Clear();
    }
}
