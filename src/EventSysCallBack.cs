/// <summary>
/// 事件回调: the handler EventSys calls with the event id and the two parameters it was sent with.
/// </summary>
public delegate void EventSysCallBack(EEventType eventId, object param1, object param2);
