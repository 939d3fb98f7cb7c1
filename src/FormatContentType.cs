/// <summary> How a chat item's content is formatted, by its SystemMsgType: NormalType is a plain message. </summary>
public static class FormatContentType
{
    public const SystemMsgType NormalType = SystemMsgType.SystemMsg_None;
}
