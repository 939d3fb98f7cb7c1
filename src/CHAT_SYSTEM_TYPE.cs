/// <summary> System kinds of a chat item, as SystemMsgType values. </summary>
public static class CHAT_SYSTEM_TYPE
{
    public const SystemMsgType CHAT_SYSTEM_NONE = SystemMsgType.SystemMsg_None;
}
