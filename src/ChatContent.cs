/// <summary>
/// 聊天的内容，主要用于NPC闲聊
/// </summary>
class ChatContent
{
    public string npcName { get; private set; }
    public string npcChat { get; private set; }
    public int sysID { get; private set; }
    /// <summary>
    /// Only this constructor assigns the three values, as the setters are private, so they stay as
    /// passed.
    /// </summary>
    public ChatContent(string _npcName, string _npcChat, int _sysID)
    {
        npcName = _npcName;
        npcChat = _npcChat;
        sysID = _sysID;
    }
}
