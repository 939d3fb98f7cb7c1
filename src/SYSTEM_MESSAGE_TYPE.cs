/// <summary> Kind of system message. </summary>
public enum SYSTEM_MESSAGE_TYPE
{
    SMT_GM_MSG = 0
}
