/// <summary>
/// Parameter of EEventType.UI_Msg_SyncSysMsgToWebview.
/// </summary>
public class EventData_SyncSysMsgToWebview
{
    /// <summary>What the event does: remove the system messages or send one.</summary>
    public enum Type
    {
        DelSystemMsg = 1,
        SrcSystemMsg = 2,
    }
}
