// Stand-in of the XG (Tencent) push SDK: the device gets no notifications, so clearing them leaves none.
public static class XgPush
{
    public static int NotificationCount { get; private set; }

    public static void CleanNotification() { NotificationCount = 0; }
}
