/// <summary> Kind of chat message content, stored as int in m_type: text (1), voice (2, played automatically) or action (3, shown as text). </summary>
public enum CHAT_MSG_TYPE
{
    CMT_TEXT = 1,
    CMT_VOICE = 2,
    CMT_ACTION = 3
}
