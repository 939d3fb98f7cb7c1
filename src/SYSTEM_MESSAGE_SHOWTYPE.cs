/// <summary> How a system message shows (stored as int in m_type). </summary>
public enum SYSTEM_MESSAGE_SHOWTYPE
{
    SMST_GM_TIMING = 0
}
