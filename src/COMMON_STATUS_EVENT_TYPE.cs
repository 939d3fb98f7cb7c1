/// <summary>Common status event from the voice chat service; no file names a member.</summary>
public enum COMMON_STATUS_EVENT_TYPE
{
}
