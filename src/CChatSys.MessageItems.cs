/*
 * Holds the chat system's data items: system broadcasts, scheduled GM broadcasts, the emotion
 * positions in a message, and chat lines in every channel. ChatMessageItem has one constructor per
 * source: world, private and social pushes, history records, the local file, local system lines,
 * and outgoing private text or voice. Every ChatMessageItem constructor except the content-only
 * one sets m_recTime to DateTime.Now when it runs. Items rebuilt from history or the file
 * therefore carry their load time, not their send time. Every constructor reads the zone from
 * CAccMgr.Instance.ZID, so the account must be set up before any item is built.
 */
using tortador;
using System;

//现在私聊，上限是10个人
public partial class CChatSys : ISystem
{

    /// <summary>
    /// A system broadcast. m_type 1 is the live form; the GM-timing constructor marks scheduled GM
    /// broadcasts.
    /// </summary>
    public class CSystemChatInoItem
    {
        /// <summary>
        /// Push items keep the server's msg_type as sent. GM replays get SMST_GM_TIMING, and the
        /// parameterless constructor leaves 0.
        /// </summary>
        public int m_type;          //0离线，1在线
        public int m_msgId;
        public int m_exId;
        /// <summary>
        /// Starts as an empty list. The push constructor replaces it with the push's params, while
        /// the GM and parameterless constructors leave it empty.
        /// </summary>
        public System.Collections.Generic.List<string> m_para = new System.Collections.Generic.List<string>();
        public GMMessage m_gmMsg;

        public CSystemChatInoItem(SCChatSystemPush systemChatInfo)
        {
            m_type = systemChatInfo.msg_type;
            m_msgId = systemChatInfo.mid;
            m_para = systemChatInfo.@params;
            m_exId = systemChatInfo.ex;
            m_gmMsg = systemChatInfo.gm_message;
        }
        /// <summary>
        /// Used for GM broadcasts being replayed, so the type is always the timing kind.
        /// </summary>
        public CSystemChatInoItem(GMMessage gmMsg, int msgId = 0)
        {
            // m_exId is not set here and stays 0.
            m_type = (int)SYSTEM_MESSAGE_SHOWTYPE.SMST_GM_TIMING;
            m_gmMsg = gmMsg;
            m_msgId = msgId;
        }

        public CSystemChatInoItem()
        {

        }

        ~CSystemChatInoItem()
        {

        }
    }

    /// <summary>
    /// m_lastTime is 0 until UpdateGMMessage sets it to the first schedule point.
    /// </summary>
    public class CGMMessageItem
    {
        public GMMessage m_msg;
        public int m_lastTime;
        public int m_msgID;
        public CGMMessageItem(GMMessage msg, int last_time)
        {
            m_msg = msg;
            m_lastTime = last_time;
            // The id is read once from msg.mid, so msg must not be null.
            m_msgID = msg.mid;
        }
    }

    #region EmotionPosInfo

    //表情和位置
    //<--->//一条消息，表情对应的位置
    public class CEmotionItemPosInfo
    {
        public string m_msgContent;
        /// <summary>
        /// Maps an emotion id to every position where that emotion appears in m_msgContent, because
        /// one message can hold the same emotion several times.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>> m_EmotionPosDic = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>>();
        public CEmotionItemPosInfo(string msg)
        {
            m_msgContent = msg;
            m_EmotionPosDic.Clear();
        }
        public void Add(string emotionIdStr, UnityEngine.Vector2 pos)
        {
            // The first position of an id creates its list, and later ones append. For example,
            // Add("3",(10,0)) then Add("3",(40,0)) gives "3" → [(10,0),(40,0)].
            if (m_EmotionPosDic.ContainsKey(emotionIdStr))
            {
                m_EmotionPosDic[emotionIdStr].Add(pos);
            }
            else
            {
                System.Collections.Generic.List<UnityEngine.Vector2> posList = new System.Collections.Generic.List<UnityEngine.Vector2>();
                m_EmotionPosDic.Add(emotionIdStr, posList);
                m_EmotionPosDic[emotionIdStr].Add(pos);
            }
        }

        ~CEmotionItemPosInfo()
        {
            m_EmotionPosDic.Clear();
        }
    }

    #endregion EmotionPosInfo

    #region ChatMessageItem
    /// <summary>
    /// One chat line in any channel. m_sendToRole is set only for private messages sent by this
    /// player, and that choice decides which contact the message is stored under.
    /// </summary>
    public class ChatMessageItem
    {
        /// <summary>
        /// Only the push constructors turn CMT_ACTION into CMT_TEXT. The history and file
        /// constructors store the type unchanged.
        /// </summary>
        public int m_type;          //1时特殊处理 0/1/2/3文本/本地化/语音
        public int m_roleId;
        public int m_icon;
        public string m_senderName;
        public int m_roleLevel;
        public int m_vipLv;
        public int m_country;
        public int m_countryJob;    //world and private only
        public string m_content;
        public byte[] m_voice;
        public int voice_time;
        public int voice_length;
        public ChatMessageType m_chatType;
        public SystemMsgType m_systemType;
        public DateTime m_recTime;
        /// <summary>
        /// Only the world and local-system constructors take a callback. Every other constructor
        /// leaves it null.
        /// </summary>
        public System.Action m_systemAction;
        /// <summary>
        /// The file constructor also sets it when the saved record has a receiver.
        /// </summary>
        public CRoleInfo m_sendToRole;
        public int m_zid;
        /// <summary>
        /// These per-view flags start false on every new item, and no constructor here sets them.
        /// </summary>
        public bool hasShown_MainWindow = false;
        public bool hasShown_MainCity = false;
        public bool hasShown_DradeRaZhuang = false;

        /// <summary>
        /// The channel is World even when systemType marks a system message. The optional action
        /// becomes m_systemAction.
        /// </summary>
        public ChatMessageItem(SCChatWorldPush worldChatInfo, SystemMsgType systemType = SystemMsgType.SystemMsg_None, System.Action action = null)
        {
            m_type = worldChatInfo.type;
            // Action messages are shown as plain text.
            if (m_type == (int)CHAT_MSG_TYPE.CMT_ACTION)
            {
                m_type = (int)CHAT_MSG_TYPE.CMT_TEXT;
            }
            m_roleId = worldChatInfo.rid;
            m_icon = worldChatInfo.icon;
            m_senderName = worldChatInfo.name;
            m_roleLevel = worldChatInfo.level;
            m_vipLv = worldChatInfo.vip;
            m_country = worldChatInfo.country;
            m_countryJob = worldChatInfo.country_job;
            m_content = worldChatInfo.msg;
            m_voice = worldChatInfo.voice;
            voice_time = worldChatInfo.voice_time;
            voice_length = worldChatInfo.voice_length;
            m_chatType = ChatMessageType.World;
            m_systemType = systemType;
            // Local receive time, not the time the sender sent it.
            m_recTime = System.DateTime.Now;
            m_systemAction = action;
            m_sendToRole = null;
            m_zid = CAccMgr.Instance.ZID;
        }
        /// <summary>
        /// m_country and m_countryJob are never set here and stay 0.
        /// </summary>
        public ChatMessageItem(string contentStr, SystemMsgType systemType = SystemMsgType.SystemMsg_None, System.Action action = null)
        {
            // Local system line with no sender; the sender name is set to the system label.
            m_type = 1;
            // There is no sender, so the role id and icon are 0.
            m_roleId = 0;
            m_icon = 0;
            m_senderName = TextData.GetText(400014);
            m_roleLevel = 0;
            m_vipLv = 0;
            m_content = contentStr;
            m_voice = null;
            voice_time = 0;
            voice_length = 0;
            m_chatType = ChatMessageType.World;
            m_systemType = systemType;
            m_recTime = System.DateTime.Now;
            m_systemAction = action;
            m_sendToRole = null;
            m_zid = CAccMgr.Instance.ZID;
        }
        /// <summary>
        /// An incoming private message leaves m_sendToRole null, so it is filed under its sender
        /// rather than a recipient.
        /// </summary>
        public ChatMessageItem(SCChatPrivatePush privateChatInfo)
        {
            m_type = privateChatInfo.type;
            if (m_type == (int)CHAT_MSG_TYPE.CMT_ACTION)
            {
                m_type = (int)CHAT_MSG_TYPE.CMT_TEXT;
            }
            m_roleId = privateChatInfo.rid;
            m_icon = privateChatInfo.icon;
            m_senderName = privateChatInfo.name;
            m_roleLevel = privateChatInfo.level;
            m_vipLv = privateChatInfo.vip;
            m_country = privateChatInfo.country;
            m_countryJob = privateChatInfo.country_job;
            m_content = privateChatInfo.msg;
            m_voice = privateChatInfo.voice;
            voice_time = privateChatInfo.voice_time;
            voice_length = privateChatInfo.voice_length;
            m_chatType = ChatMessageType.Private;
            m_systemType = SystemMsgType.SystemMsg_None;
            m_recTime = System.DateTime.Now;
            m_systemAction = null;
            m_sendToRole = null;
            m_zid = CAccMgr.Instance.ZID;
        }
        /// <summary>
        /// Outgoing private text. roleInfo must not be null, because its country is read here.
        /// </summary>
        public ChatMessageItem(string msg, CRoleInfo roleInfo = null)
        {
            // m_icon is not set by either outgoing constructor and stays 0.
            m_type = 1;
            // The sender fields come from the current account, VipSys and CCountrySys, so those
            // singletons must be ready when the item is built.
            m_roleId = (int)CAccMgr.Instance.RID;
            m_senderName = CAccMgr.Instance.Name;
            m_roleLevel = CAccMgr.Instance.Level;
            m_vipLv = VipSys.Instance.GetVipLv();
            m_country = roleInfo.m_country;
            m_countryJob = CCountrySys.Instance.GetCurrentJob();
            m_content = msg;
            m_voice = null;
            voice_time = 0;
            voice_length = 0;
            m_chatType = ChatMessageType.Private;
            m_systemType = SystemMsgType.SystemMsg_None;
            m_recTime = System.DateTime.Now;
            m_systemAction = null;
            m_sendToRole = roleInfo;
            m_zid = CAccMgr.Instance.ZID;
        }
        /// <summary>
        /// Outgoing private voice. data is the compressed clip, data_len is the Speex byte length
        /// and data_time is the play time in seconds.
        /// </summary>
        public ChatMessageItem(byte[] data, int data_time, int data_len, CRoleInfo roleInfo = null)//语音
        {
            // Voice items carry no text, so m_content is the empty string rather than null.
            m_type = (int)CHAT_MSG_TYPE.CMT_VOICE;
            m_roleId = (int)CAccMgr.Instance.RID;
            m_senderName = CAccMgr.Instance.Name;
            m_roleLevel = CAccMgr.Instance.Level;
            m_vipLv = VipSys.Instance.GetVipLv();
            m_country = roleInfo.m_country;
            m_countryJob = CCountrySys.Instance.GetCurrentJob();
            m_content = "";
            // The byte array is stored as given, and voice_time and voice_length come straight
            // from the caller.
            m_voice = data;
            voice_time = data_time;
            voice_length = data_len;
            m_chatType = ChatMessageType.Private;
            m_systemType = SystemMsgType.SystemMsg_None;
            m_recTime = System.DateTime.Now;
            m_systemAction = null;
            m_sendToRole = roleInfo;
            m_zid = CAccMgr.Instance.ZID;
        }
        public ChatMessageItem(SCChatSocialPush sociatyChatInfo)
        {
            m_type = sociatyChatInfo.type;
            if (m_type == (int)CHAT_MSG_TYPE.CMT_ACTION)
            {
                m_type = (int)CHAT_MSG_TYPE.CMT_TEXT;
            }
            m_roleId = sociatyChatInfo.rid;
            m_icon = sociatyChatInfo.icon;
            m_senderName = sociatyChatInfo.name;
            m_roleLevel = sociatyChatInfo.level;
            m_vipLv = sociatyChatInfo.vip;
            m_country = sociatyChatInfo.country;
            m_countryJob = sociatyChatInfo.country_job;
            m_content = sociatyChatInfo.msg;
            m_voice = sociatyChatInfo.voice;
            voice_time = sociatyChatInfo.voice_time;
            voice_length = sociatyChatInfo.voice_length;
            m_chatType = ChatMessageType.Sociaty;
            m_systemType = SystemMsgType.SystemMsg_None;
            m_recTime = System.DateTime.Now;
            m_systemAction = null;
            m_sendToRole = null;
            m_zid = CAccMgr.Instance.ZID;
        }
        /// <summary>
        /// The caller chooses the channel through type, since a history record does not say which
        /// list it came from.
        /// </summary>
        public ChatMessageItem(ChatMessage chat, ChatMessageType type)
        {
            // History messages keep their type as sent, and action messages are not turned into
            // text here.
            m_type = chat.type;
            m_roleId = chat.rid;
            m_icon = chat.icon;
            m_senderName = chat.name;
            m_roleLevel = chat.level;
            m_vipLv = chat.vip;
            m_country = chat.country;
            m_countryJob = chat.country_job;
            m_content = chat.msg;
            m_voice = chat.voice;
            voice_time = chat.voice_time;
            voice_length = chat.voice_length;
            m_chatType = type;
            m_systemType = SystemMsgType.SystemMsg_None;
            // This is the time the history was loaded, not the time the message was sent.
            m_recTime = System.DateTime.Now;
            m_systemAction = null;
            m_sendToRole = null;
            m_zid = CAccMgr.Instance.ZID;
        }

        /// <summary>
        /// Rebuilt from the local file. Country is not saved there, so it stays 0.
        /// </summary>
        public ChatMessageItem(ChatMessageClient msg, ChatMessageType type)
        {
            // m_country and m_countryJob are not saved in the file and stay 0.
            m_type = msg.type;
            m_roleId = msg.sender.rid;
            m_icon = msg.sender.headIcon;
            m_senderName = msg.sender.name;
            m_roleLevel = msg.sender.level;
            m_vipLv = msg.sender.vip;
            m_content = msg.msg;
            m_voice = msg.voice;
            voice_time = msg.voice_time;
            voice_length = msg.voice_length;
            m_chatType = type;
            m_systemType = SystemMsgType.SystemMsg_None;
            m_recTime = System.DateTime.Now;
            m_systemAction = null;
            // A receiver is only present on records the player sent. Others get a null
            // m_sendToRole and are filed under their sender.
            if (msg.receiver != null)
            {
                // The role is rebuilt from the saved receiver fields, with 0 passed as the fifth
                // argument.
                m_sendToRole = new CRoleInfo(msg.receiver.rid, msg.receiver.name, msg.receiver.level, msg.receiver.headIcon, 0, msg.receiver.vip);
            }
            else
            {
                m_sendToRole = null;
            }
            m_zid = CAccMgr.Instance.ZID;
        }


        /// <summary>
        /// Only content, channel and zone are set. Callers must fill in the type, sender name and
        /// time.
        /// </summary>
        public ChatMessageItem(string msg, ChatMessageType type)
        {
            // Every other field keeps its default: m_type 0, m_roleId 0, m_senderName null,
            // m_voice null, m_sendToRole null, and m_recTime the default DateTime.
            m_content = msg;
            m_chatType = type;
            m_zid = CAccMgr.Instance.ZID;
        }

        ~ChatMessageItem()
        {

        }
    }
    #endregion ChatMessageItem
}
