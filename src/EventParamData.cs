/*
 * Holds an event id and two untyped parameters, set only in the constructor and read back through
 * getters; callers cast the parameters to whatever types they expect.
 */
using UnityEngine;

public class EventParamData
{
	private EEventType m_eventId;
	public EventParamData(EEventType eventId, object param1, object param2)
	{
		m_eventId = eventId;
		m_param1 = param1;
		m_param2 = param2;
	}
	public EEventType GetEventId()
	{
		return m_eventId;
	}

	object m_param1;
	public object GetParam1()
	{
		return m_param1;
	}

	object m_param2;
	public object GetParam2()
	{
		return m_param2;
	}
}
