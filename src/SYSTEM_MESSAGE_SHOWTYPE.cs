/// <summary> How a system broadcast shows (its m_type: 0 offline, 1 online): 2 is a timed GM broadcast being replayed. </summary>
public enum SYSTEM_MESSAGE_SHOWTYPE
{
    SMST_GM_TIMING = 2
}
