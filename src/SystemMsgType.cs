/// <summary> Kind of system message a chat item carries (SystemMsg_None for a normal chat message); SystemMsg_UI items show no text body. </summary>
public enum SystemMsgType
{
    SystemMsg_None = 0,
    SystemMsg_Guild = 1,
    SystemMsg_TeamFuben = 2,
    SystemMsg_rtPvp = 3,
    SystemMsg_PositionLink = 4,
    SystemMsg_UI = 5,
    Null = SystemMsg_None
}
