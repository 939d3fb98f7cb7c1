/*
 * Pairs an event id with its callback in two public fields.
 */
using UnityEngine;


public class TargetEventData
{
	public EEventType m_eventId;
	public EventSysCallBack m_cb;
	public TargetEventData(EEventType eventId, EventSysCallBack cb)
	{
		m_eventId = eventId;
		m_cb = cb;
	}
}
