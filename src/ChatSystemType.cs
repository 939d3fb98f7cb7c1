/// <summary> System chat kinds, as SystemMsgType values. </summary>
public static class ChatSystemType
{
    public const SystemMsgType UI = SystemMsgType.SystemMsg_UI;
}
