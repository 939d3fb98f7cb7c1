/// <summary>Shortcut that raises an event through EventSys.</summary>
public static class SDispatcher
{
    public static void AddEvent(EEventType eventId, object param1 = null, object param2 = null)
    {
        if (EventSys.Instance != null)
        {
            EventSys.Instance.AddEvent(eventId, param1, param2);
        }
    }
}
