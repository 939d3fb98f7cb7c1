/// <summary> Kind of a chat line (ChatMessageItem.m_type, stored as int): a recorded voice message or text, the numbers of CHAT_MSG_TYPE. </summary>
public enum ChatInfoType
{
    ChatIsRecordInfo = 2,
    Only_Text = 1
}
