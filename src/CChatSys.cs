/*
 * Runs the game's chat as a component-backed system. Network push handlers registered in Init turn
 * server messages into ChatMessageItem objects, file them into per-channel lists capped at 24 and
 * a five-item main-window list, and announce each one through three UI events. Private chats are
 * also kept per partner, at most ten partners with the most recent first, and the last 200 private
 * messages are rewritten to a per-account protobuf file after every append. System broadcasts go
 * into a ten-entry priority queue that callers pop; it is fed directly or by a once-per-second GM
 * rotation that saveNetData starts. Voice clips are taken from the first microphone, Speex-encoded
 * and gzipped for sending, and incoming clips are unpacked the same way and played while
 * background music and the real-time voice speaker are paused.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ProtoBuf;
using tortador;
using zenrelin;

[RequireComponent(typeof(AudioSource))]
public partial class CChatSys : ISystem
{
    /// <summary>
    /// Pairs a text line with a role id field and an optional callback; the constructor fills
    /// m_content from msg.
    /// </summary>
    public class CTeamFubenInfoTeamItem
    {
        public long rid;
        public string m_content;
        public System.Action m_callAction;
        public CTeamFubenInfoTeamItem(string msg, long rid)
        {
            m_content = msg;
        }
    }

    /// <summary>
    /// Marker substring checked by AddChatData, GetPosMsg, ShowChatContent_ContainEmotion and
    /// computeMsgLabelNum; any message whose content contains it is treated as a clickable map
    /// position link, and the marker is stripped before display.
    /// </summary>
    public static string m_posLink = ";poslink;";
    /// <summary>
    /// Assigned from GameRoot at the top of Init; stays null until then, and the network callbacks
    /// in RefreshChatData and ShowChatView go through it.
    /// </summary>
    public static CChatSys Instance = null;

    /// <summary>
    /// Both sources sit on child objects that InitAudioSource finds or creates; the record source
    /// is muted during capture so the microphone clip is not heard live.
    /// </summary>
    private AudioSource m_recordAudio;
    /// <summary>
    /// Used for every voice playback; PlayClipData replaces its clip each time, and PlayRecord
    /// replays whatever clip it last held.
    /// </summary>
    private AudioSource m_playAudio;

    /// <summary>
    /// In-memory copy of the saved private history; set only by PrivateChatReadFile, capped at 200
    /// entries by AddSaveFileData, and serialized in full on each append.
    /// </summary>
    private PrivateChatSave all_private_record;

    #region OnlyForDebug
    /// <summary>
    /// Set together with saveNetDatahasPirvate_MainWindow in saveNetData when restored private
    /// history has a sender who is not blacklisted.
    /// </summary>
    [HideInInspector]
    public bool saveNetDataHasPrivate_Main = false;
    [HideInInspector]
    public bool saveNetDataHasPrivate_DradeRa = false;
    #endregion

    //主界面小聊天盒子需要末尾处显示新私聊提示
    public bool saveNetDatahasPirvate_MainWindow = false;

    /// <summary>
    /// Each list in data_chat and data_chat_private is trimmed to this size: adding a 25th item
    /// drops the oldest at index 0.
    /// </summary>
    public const int MAINWINDOWCHATITEMLIMIT = 24;    //世界、军团、私聊，主界面聊天通用
    /// <summary>
    /// Maximum number of private conversations; when a new partner arrives with ten present, the
    /// partner at index 9 of private_chat_role (least recently active) is evicted from all three
    /// private collections.
    /// </summary>
    private const int PRIVATECHATPERSONLIMIT = 10;    //存储玩家个数，其中会有重复
    /// <summary>
    /// AddSmallWindowDataToList drops the oldest item once a sixth is added, so the list always
    /// ends with the newest message.
    /// </summary>
    private const int SMALLWINDOWCHATITEMLIMIT = 5;   //主界面聊天小窗口
    /// <summary>
    /// Only stored and returned by getCurSelectRoleId/setCurSelectRoleId; Reset and
    /// ClearAllChatData put it back to 0.
    /// </summary>
    private int m_curSelectRoleIdx = 0;
    /// <summary>
    /// Each factory is created on first request and then reused; every request overwrites its item
    /// and transforms, so a returned factory reflects only the latest call.
    /// </summary>
    private ChatWorldChannelFacotry worldFactory;
    private ChatCountryChannelFactory countryFactory;
    private ChatSociatyChannelFactory sociatyFactory;
    private ChatCommandChannelFactory commandFactory;
    private ChatPrivateChannelFactory privateFactory;
    private ChatSysChannelFactory chatSysFactory;
    private ChatRTPVPRoomChannelFactory rtPVPRoomFactory;
    private ChatHostChannelFactory hostFactory;
    private ChatTeamChannelFactory teamFactory;

    //服务器当前存储的世界聊天文本
    private int m_worldTimes = 0;
    //消息系统
    private CRoleInfo m_roleInfoFromOther = null;   //消息系统（Send按钮）

    /// <summary>
    /// Holds every emotion code from the emotion table; GetEmotionIDs filters regex matches against
    /// it and ReplaceEmotionBySpace swaps each listed code for blanks.
    /// </summary>
    [HideInInspector]
    public List<string> m_emotionIDList = new List<string>();
    /// <summary>
    /// Emotion table entries grouped by their page number, filled by initEmotionList and handed out
    /// by GetEmotionDic.
    /// </summary>
    private Dictionary<int, List<ResEmotionItem>> emotionDic = new Dictionary<int, List<ResEmotionItem>>();
    /// <summary>
    /// Channel history keyed by message type; a list is created on the first item of its type, so
    /// types never used have no key.
    /// </summary>
    private Dictionary<ChatMessageType, List<CChatSys.ChatMessageItem>> data_chat = new Dictionary<ChatMessageType, List<CChatSys.ChatMessageItem>>();
    /// <summary>
    /// Private history keyed by the other party's role id: the sender for received messages and
    /// m_sendToRole for sent ones.
    /// </summary>
    private Dictionary<int, List<CChatSys.ChatMessageItem>> data_chat_private = new Dictionary<int, List<CChatSys.ChatMessageItem>>();//drop user made
    /// <summary>
    /// Conversation partners ordered by recent activity, index 0 most recent; AddPrivateChatData
    /// and AddPrivateChatRole move a partner to the front on each touch.
    /// </summary>
    private List<CRoleInfo> private_chat_role = new List<CRoleInfo>();   //list of role_id
    /// <summary>
    /// Partner ids in the order they were first added; unlike private_chat_role it is never
    /// reordered, only trimmed on eviction.
    /// </summary>
    private List<long> private_chat_role_list = new List<long>();//list of role_id
    private List<long> role_is_online_list = new List<long>();

    /// <summary>
    /// Last five messages across channels for the main-window box, filled by
    /// AddSmallWindowDataToList.
    /// </summary>
    private List<CChatSys.ChatMessageItem> m_showChatDataList = new List<CChatSys.ChatMessageItem>();
    /// <summary>
    /// Recording cap in seconds; at 8000 samples per second it gives 80000 samples, which matches
    /// the size of the three voice buffers below.
    /// </summary>
    public const int RECORD_TIME = 10;
    public const int SAMPLES_RATE = 8000;
    /// <summary>
    /// Filled from Microphone.devices in InitChatVoice; StartRecord refuses to record when it is
    /// empty.
    /// </summary>
    [HideInInspector]
    public string[] micArray;
    private string deviceName;

    //语音聊天
    public float duration_record = 0.0f;
    /// <summary>
    /// True from StartRecord until StopRecord; SysUpdate adds to duration_record while it holds,
    /// and PlayClipData refuses to play during a recording.
    /// </summary>
    public bool IsRecording = false;
    /// <summary>
    /// Set by PlayClipData and cleared by SysUpdate once playPosition reaches playTime; while true,
    /// no other incoming voice message auto-plays.
    /// </summary>
    private bool isPlaying = false;

    private float playPosition = 0.0f;//语音回放进度
    private float playTime = 0.0f;//服务器端传来的录制时间，used to calculate playTime
    /// <summary>
    /// True only when StopRecord saw a non-zero microphone position; StartRecord clears it first.
    /// </summary>
    public bool m_recordSuccess;
    private List<CChatSys.CSystemChatInoItem> m_systemMsgList = new List<CChatSys.CSystemChatInoItem>(); //主界面滚字系统消息列表
    private List<CChatSys.CGMMessageItem> m_gmSystemMsgLisg = new List<CGMMessageItem>();      //GM广播系统消息列表
    /// <summary>
    /// Current chat tab as set by SetCurChatType; Reset and ClearAllChatData return it to World.
    /// </summary>
    private ChatMessageType m_curSelectRoleType = ChatMessageType.World;
    /// <summary>
    /// Entry k holds k+1 asterisks (entry 0 is "*", entry 2 is "***"), so replaceDisableString can
    /// pick a mask of the same length as a banned word.
    /// </summary>
    private List<string> xingStr = new List<string>();
    /// <summary>
    /// Encoder and decoder share the narrowband mode; SpeexCompress pads input to the encoder's
    /// frame size, so both must stay in the same mode.
    /// </summary>
    private NSpeex.SpeexEncoder speexEnc = new NSpeex.SpeexEncoder(NSpeex.BandMode.Narrow);   //窄带解决音质问题
    private NSpeex.SpeexDecoder speexDec = new NSpeex.SpeexDecoder(NSpeex.BandMode.Narrow, true);

    //語音播放->auto play
    private bool auto_play_world = true;
    /// <summary>
    /// Per-channel auto-play switches, loaded from PlayerPrefs by InitChatVoice (default on) and
    /// saved by SetAutoPlay.
    /// </summary>
    private bool auto_play_guild = true;
    private bool auto_play_private = true;
    private bool auto_play_country = true;
    private bool auto_play_command = true;
    private bool auto_play_team = true;

    /// <summary>
    /// Shared scratch buffers for the whole voice path: GetClipData, ToShortArray, ToFloatArray and
    /// SpeexCompress return these same arrays, so each call overwrites the result of the previous
    /// one.
    /// </summary>
    private float[] voiceFloatBuff = new float[80000];
    private short[] voiceShortBuff = new short[80000];

    //byte buffer for output
    private byte[] voiceByteBuff = new byte[80000];

    /// <summary>
    /// Both values come from the server snapshot in saveNetData; ForbidTimeInCountryAdd only raises
    /// the local count until the next snapshot.
    /// </summary>
    private int m_forbidSpeckTime = 0;          //军团指挥官车禁言次数
    private int m_countrySilentEndTime = 0;     //全服禁言时间

    //窄带解决音质问题
    private float reserverShortMax = 1.0f / 32767.0f;

    //语音聊天ID列表
    private List<ChatSpokerInfo> spokerList = new List<ChatSpokerInfo>();
    /// <summary>
    /// Replaced whole by RefreshCommander and saveNetData, and reset to an empty ChatSpokerInfo by
    /// ClearAllChatData so an old commander id no longer matches.
    /// </summary>
    private ChatSpokerInfo commander = new ChatSpokerInfo();

    /// <summary>
    /// Banned words copied from the resource table by CreateBanStringList; the table is released
    /// afterwards, so this list is the only copy.
    /// </summary>
    private List<string> ReChatStrList = new List<string>();

    /// <summary>
    /// Plain store; nothing else here reacts to the change.
    /// </summary>
    public void SetCurChatType(ChatMessageType type)
    {
        m_curSelectRoleType = type;
    }

    public ChatMessageType GetCurChatType()
    {
        return m_curSelectRoleType;
    }

    /// <summary>
    /// Copies each banned-word entry's content, then removes the table from ResourceSys, so this
    /// must run only once per session; productXingStrLisg calls it.
    /// </summary>
    private void CreateBanStringList()
    {
        foreach (KeyValuePair<object, IExtensible> var in ResourceSys.Instance.GetTable<ResBannedChatWordsList>())
        {
            ResBannedChatWordsItem item = (ResBannedChatWordsItem)var.Value;
            ReChatStrList.Add(item.content);
        }
        ResourceSys.Instance.RemoveTable<ResBannedChatWordsList>();
    }

    /// <summary>
    /// Replaces every occurrence of each banned word, in table order, with asterisks of the same
    /// length: with banned word "abc", "xabcx" becomes "x***x". Because replacements run in
    /// sequence, an earlier mask can change what a later word matches.
    /// </summary>
    public string replaceDisableString(string msg)
    {
        int count = ReChatStrList.Count;
        for (int i = 0; i < count; i++)
        {
           msg = msg.Replace(ReChatStrList[i], xingStr[ReChatStrList[i].Length-1]);
        }

        return msg;
    }

    /// <summary>
    /// Returns true at the first banned word found. An empty table entry is skipped because
    /// string.Contains("") is true for every message and would otherwise flag all text.
    /// </summary>
    public bool HaveBannnedWord(string msg)
    {
        bool retBool = false;
        int count = ReChatStrList.Count;
        for (int i = 0; i < count; i++)
        {
            if (msg.Contains(ReChatStrList[i]) && !string.IsNullOrEmpty(ReChatStrList[i]))
            {
                retBool = true;
                break;
            }
        }

        return retBool;
    }

    /// <summary>
    /// Outside the Southeast Asia build, any whitespace character (the regex \s covers spaces, tabs
    /// and line breaks) rejects a name before the banned-word scan.
    /// </summary>
    public bool NameHaveBannedWord(string name)
    {
        if (!Version.Instance.IsSoutheastAsia())
        {
            if (Regex.IsMatch(name, @"\s"))
            {
                return true;
            }
        }

        return HaveBannnedWord(name);
    }



    /// <summary>
    /// Builds the 500 mask strings and then loads the banned list, so the masks exist before
    /// replaceDisableString can run.
    /// </summary>
    public void productXingStrLisg()
    { 
        string starStr = "";
        for (int i = 0; i < 500; i++)
        {
            starStr = starStr + "*";
            xingStr.Add(starStr);
        }

        CreateBanStringList();
    }

    /// <summary>
    /// Instance is set before the rest so handlers and callbacks can use CChatSys.Instance.
    /// InitPrivateChat reads the file named after CAccMgr.Instance.RID, so the account id must
    /// already be known when Init runs.
    /// </summary>
    public override void Init()
    {
        Instance = GameRoot.GetGameSystem<CChatSys>();

        base.Init();
        productXingStrLisg();
        RegisterNewMsg();
        initEmotionList();
        InitChatVoice();
        InitPrivateChat();
        InitSpokerList();   //初始化语音聊天信息
        InitAudioSource();

        m_isControlUpdate = true;
    }

    /// <summary>
    /// Looks up the RecordAudio and PlayAudio children and creates a child GameObject under this
    /// transform for any that is missing, then takes an AudioSource from each through
    /// GetOrAddComponent.
    /// </summary>
    private void InitAudioSource()
    {
        Transform recordAudioTrans = transform.FindChild("RecordAudio");
        if (recordAudioTrans == null)
        {
            GameObject recordAudioObj = new GameObject();
            recordAudioObj.name = "RecordAudio";
            recordAudioObj.transform.parent = transform;
            recordAudioTrans = recordAudioObj.transform;
        }
        m_recordAudio = recordAudioTrans.gameObject.GetOrAddComponent<AudioSource>();
        Transform playAudioTrans = transform.FindChild("PlayAudio");
        if (playAudioTrans == null)
        {
            GameObject playAudioObj = new GameObject();
            playAudioObj.name = "PlayAudio";
            playAudioObj.transform.parent = transform;
            playAudioTrans = playAudioObj.transform;
        }
        m_playAudio = playAudioTrans.gameObject.GetOrAddComponent<AudioSource>();
    }

    /// <summary>
    /// Replays the saved records through AddPrivateChatData in stored order, so the ten-partner and
    /// 24-message caps apply again and the last active partner ends up first. Records with a
    /// receiver are ones this player sent and are keyed by the receiver; others are keyed by the
    /// sender. Nothing is written back to the file here.
    /// </summary>
    private void InitPrivateChat()
    {
        // When the file read fails, all_private_record starts as an empty record set and nothing
        // is restored. AddSaveFileData has no null check and relies on it being set.
        PrivateChatReadFile();
        if(all_private_record == null) return;
        for (int i = 0; i < all_private_record.record_private.Count; i++)
        {
            if (all_private_record.record_private[i].receiver != null)
                AddPrivateChatData(new CChatSys.ChatMessageItem(all_private_record.record_private[i], ChatMessageType.Private), all_private_record.record_private[i].receiver.rid);
            else
                AddPrivateChatData(new CChatSys.ChatMessageItem(all_private_record.record_private[i], ChatMessageType.Private), all_private_record.record_private[i].sender.rid);
        }
    }

    /// <summary>
    /// Clears all chat lists, both system queues and the selection, and stops playback. Spokers,
    /// commander, the world-chat counter and all_private_record are left as they are.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        data_chat.Clear();
        data_chat_private.Clear();
        private_chat_role.Clear();
        private_chat_role_list.Clear();
        m_showChatDataList.Clear();
        m_systemMsgList.Clear();
        m_gmSystemMsgLisg.Clear();
        m_curSelectRoleIdx = 0;
        m_curSelectRoleType = ChatMessageType.World;
        if (m_playAudio != null)
        {
            m_playAudio.Stop();
        }
    }

    /// <summary>
    /// 清空所有聊天数据，主要为了在注销和切区时处理
    /// </summary>
    private void ClearAllChatData()
    {
        // Called from RefreshChatData before saveNetData fills the lists again, so each server
        // snapshot replaces earlier data instead of adding to it. The system queues are not
        // cleared here.
        data_chat.Clear();
        data_chat_private.Clear();
        private_chat_role.Clear();
        private_chat_role_list.Clear();
        m_showChatDataList.Clear();
        m_curSelectRoleIdx = 0;
        m_curSelectRoleType = ChatMessageType.World;
        // Rebuilds the two empty spoker slots, because saveNetData and RefreshSpoker write into
        // them by index.
        InitSpokerList();
        commander = new tortador.ChatSpokerInfo();
    }

    /// <summary>
    /// Fills both the flat code list and the per-page map in one pass over the table, then releases
    /// the table; a second call would find no table data to read.
    /// </summary>
    private void initEmotionList()
    {
        m_emotionIDList.Clear();
        emotionDic.Clear();
        foreach (KeyValuePair<object, IExtensible> var in ResourceSys.Instance.GetTable<ResEmotionList>())
        {
            ResEmotionItem item = (ResEmotionItem)var.Value;
            m_emotionIDList.Add(item.pCode);
            if (emotionDic.ContainsKey(item.ID.page))
            {
                emotionDic[item.ID.page].Add(item);
            }
            else
            {
                List<ResEmotionItem> list = new List<ResEmotionItem>();
                list.Add(item);
                emotionDic.Add(item.ID.page, list);
            }
        }
        ResourceSys.Instance.RemoveTable<ResEmotionList>();
    }

    /// <summary>
    /// Maps each chat push command to its handler. Two commands (TALK_PUSH_NEW and TALK_PUSH) both
    /// read chatTalkPush but route through different target switches.
    /// </summary>
    private void RegisterNewMsg()
    {
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_CHAT_TALK_PUSH_NEW, AddPosNewMsgItem);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_WORLD_PUSH, AddWorldNewMsgItem);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_SOCIATY_PUSH, AddSociatyNewMsgItem);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_PRIVATE_PUSH, AddPrivateNewMsgItem);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_SYSTEM_PUSH, AddSystemNewMsgItem);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_CHAT_TALK_PUSH, AddRTPVPRoomMsgChatItem);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_CHAT_SET_SPOKER, RefreshSpoker);
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_CHAT_SET_COMMANDER, RefreshCommander);

        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, (EEventType eventId, System.Object p1, System.Object p2) =>
            {
                // Fires only when the new level equals the configured country-battle level
                // exactly, so AddCountryPkLimitMsg then takes its "out of limit" branch.
                if (CAccMgr.Instance.Level == (int)ConstantsData.GetValue(EnumConstants.CountryPKLevel))
                    AddCountryPkLimitMsg(CAccMgr.Instance.Level);
            });
    }//RegisterNewMsg


    #region 位置链接点击

    /// <summary>
    /// Reads the target from the content: the segment after the first '=' is the map id, and the
    /// first two comma-separated values after the first '(' are x and z, with ')' removed from z.
    /// For "...=1001=(10.5,20)" this gives map 1001 and destination (10.5, 0, 20).
    /// </summary>
    private void OnPositionLinkClick(ChatMessageItem chatItem)
    {
        if (chatItem == null) return;
        string[] posInfo = chatItem.m_content.Split('(');
        if (posInfo == null || posInfo.Length < 2) return;
        string[] posX = posInfo[1].Split(',');
        if (posX == null || posX.Length < 2) return;
        string[] sceneNPC = chatItem.m_content.Split('=');
        if (sceneNPC == null || sceneNPC.Length < 2) return;
        int npcId = int.Parse(sceneNPC[1]);

        // On the guild map the segment after the second '=' is a guild id; the move goes ahead
        // only when the player has a guild and its id matches, otherwise a tip is shown and
        // nothing moves.
        if (npcId == (int)FIXED_MAP_IDS.MAP_JUNTUAN)
        {
            string parStr = sceneNPC[2];
            int guildId = 0;
            if (GuildSys.Instance != null && GuildSys.Instance.m_data != null)
            {
                guildId = GuildSys.Instance.m_data.m_guildID;
            }

            if (guildId == 0)
            {
                WindowRoot.ShowTips(2000810);
                return;
            }
            else
            {
                int guildId2 = int.Parse(parStr);
                if (guildId != guildId2)
                {
                    WindowRoot.ShowTips(2000810);
                    return;
                }
            }
        }

        string posZ = posX[1].Replace(")","");
        // The last bool passes whether the link's map differs from the current map.
        HandleMapWindow.MoveToDestSceneNpc(new Vector3(float.Parse(posX[0]), 0, float.Parse(posZ)), npcId, npcId != (int)HandleMapWindow.GetCurMapEnum(), null);
    }
    #endregion

    #region 添加聊天信息
    /// <summary>
    /// Routes TALK_PUSH_NEW by target: 1 world, 4 guild, 7 country, 10 team, 11 private; targets 8,
    /// 9 and any others are dropped. Country and team go through the ChatMessageItem overload of
    /// AddRTPVPRoomMsgChatItem, which files them but has no auto-play step.
    /// </summary>
    private void AddPosNewMsgItem(SCPackage msg)
    {
        CChatSys.ChatMessageItem chatItem = null;
        int target = msg.body.chatTalkPush.msg.target;
        // The pushed message's type field is set to 0 before any item is built, and the downstream
        // voice auto-play checks test for m_type == 2.
        msg.body.chatTalkPush.msg.type = 0;

        switch (target)
        {
            case 1:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.World);
                AddWorldNewMsgItem(chatItem);
                break;
            case 4:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.Sociaty);
                AddSociatyNewMsgItem(chatItem);
                break;
            case 7:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.Country);
                AddRTPVPRoomMsgChatItem(chatItem);
                break;
            case 10:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.Team);
                AddRTPVPRoomMsgChatItem(chatItem);
                break;
            case 11:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.Private);
                AddPrivateNewMsgItem(chatItem);
                break;
            case 8://指挥
            case 9://主持人
            default:break;
        }

    }

    /// <summary>
    /// World pushes are wrapped as ordinary, non-system items with no click action.
    /// </summary>
    private void AddWorldNewMsgItem(SCPackage msg)
    {
        CChatSys.ChatMessageItem chatItem = new CChatSys.ChatMessageItem(msg.body.chatWorld, SystemMsgType.SystemMsg_None, null);
        AddWorldNewMsgItem(chatItem);
    }

    /// <summary>
    /// Files the item under World and the small window and raises the UI events. Voice auto-play
    /// needs all of: a voice message (m_type 2), world auto-play on, nothing playing, and no active
    /// real-time voice channel.
    /// </summary>
    private void AddWorldNewMsgItem(CChatSys.ChatMessageItem newMsg)
    {
        AddChatData(ChatMessageType.World, newMsg);
        AddSmallWindowDataToList(newMsg);
        SendEventToChatWindow(newMsg);
        //auto play voice
        if (newMsg.m_type == 2 && auto_play_world && !isPlaying && !RTVoiceChatSys.Instance.IsInVoiceChatChannel())
        {
            PlayClipData(newMsg.m_voice, newMsg.voice_length, newMsg.voice_time);
        }
    }

    /// <summary>
    /// Builds a system line in the world channel. The guild case hands all strs to the text
    /// template; the other cases read fixed positions from strs and use TryParse, so a bad number
    /// leaves that field at 0.
    /// </summary>
    public void AddWorldOtherSysMsgItem(SystemMsgType systemType, System.Action action, params string[] strs)
    {
        switch (systemType)
        {
            case SystemMsgType.SystemMsg_Guild:
                CChatSys.ChatMessageItem chatItem = new CChatSys.ChatMessageItem(TextData.GetText(EnumText.ET_Guild362, strs), systemType, action);
                AddChatData(ChatMessageType.World, chatItem);
                AddSmallWindowDataToList(chatItem);
                SendEventToChatWindow(chatItem);
                break;
            // Expected strs: [0] text argument, [1] role id, [2] sender name, [3] level, [4] VIP,
            // [5] country, [6] icon, so at least seven entries.
            case SystemMsgType.SystemMsg_TeamFuben:
                string msg = TextData.GetText(5124, strs[0]);
                CChatSys.ChatMessageItem teamchatItem = new CChatSys.ChatMessageItem(msg, systemType, action);
                int nRoleId = 0;
                int.TryParse(strs[1], out nRoleId);
                int nLevel = 0;
                int.TryParse(strs[3], out nLevel);
                int nVip = 0;
                int.TryParse(strs[4], out nVip);
                int nCountry = 0;
                int.TryParse(strs[5], out nCountry);
                int nIcon = 0;
                int.TryParse(strs[6], out nIcon);
                teamchatItem.m_roleId = nRoleId;
                teamchatItem.m_senderName = strs[2];
                teamchatItem.m_roleLevel = nLevel;
                teamchatItem.m_vipLv = nVip;
                teamchatItem.m_country = nCountry;
                teamchatItem.m_icon = nIcon;
                AddChatData(ChatMessageType.World, teamchatItem);
                AddSmallWindowDataToList(teamchatItem);
                SendEventToChatWindow(teamchatItem);
                break;
            // Same layout as the team case but only entries 0 to 4 are read; country and icon stay
            // at their defaults.
            case SystemMsgType.SystemMsg_rtPvp:
                string tempMsg = TextData.GetText(182079, strs[0]);
                CChatSys.ChatMessageItem teamTempchatItem = new CChatSys.ChatMessageItem(tempMsg, systemType, action);
                int nTempRoleId = 0;
                int.TryParse(strs[1], out nTempRoleId);
                int nTempLevel = 0;
                int.TryParse(strs[3], out nTempLevel);
                int nTempVip = 0;
                int.TryParse(strs[4], out nTempVip);
                teamTempchatItem.m_roleId = nTempRoleId;
                teamTempchatItem.m_senderName = strs[2];
                teamTempchatItem.m_roleLevel = nTempLevel;
                teamTempchatItem.m_vipLv = nTempVip;

                AddChatData(ChatMessageType.World, teamTempchatItem);
                AddSmallWindowDataToList(teamTempchatItem);
                SendEventToChatWindow(teamTempchatItem);
                break;
            default: break;
        }
    }

    private void AddSociatyNewMsgItem(SCPackage msg)
    {
        CChatSys.ChatMessageItem chatItem = new CChatSys.ChatMessageItem(msg.body.chatSocial);
        AddSociatyNewMsgItem(chatItem);
    }

    /// <summary>
    /// Each guild message is stored in both the Sociaty and World lists but added to the small
    /// window once; the guild auto-play switch controls voice.
    /// </summary>
    private void AddSociatyNewMsgItem(CChatSys.ChatMessageItem newMsg)
    {
        //added on 2014-12-13, New Policy, Sociaty messages appear in world channel now.
        AddChatData(ChatMessageType.Sociaty, newMsg);
        AddChatData(ChatMessageType.World, newMsg);
        AddSmallWindowDataToList(newMsg);
        SendEventToChatWindow(newMsg);
        //auto play voice
        if (newMsg.m_type == 2 && auto_play_guild && !isPlaying && !RTVoiceChatSys.Instance.IsInVoiceChatChannel())
        {
            PlayClipData(newMsg.m_voice, newMsg.voice_length, newMsg.voice_time);
        }
    }

    private void AddPrivateNewMsgItem(SCPackage msg)
    {
        CChatSys.ChatMessageItem chatItem = new CChatSys.ChatMessageItem(msg.body.chatPrivate);
        AddPrivateNewMsgItem(chatItem);
    }

    /// <summary>
    /// Unread flag is raised unless the sender is blacklisted, yet the message is still stored.
    /// Partner info is refreshed before AddPrivateChatData so an existing entry shows the sender's
    /// latest name, icon and levels, and every message is also appended to the save file.
    /// </summary>
    private void AddPrivateNewMsgItem(CChatSys.ChatMessageItem newMsg)
    {
        //需要判断是否有未读私聊信息
        if (!FriendSys.instance.InBlackList(newMsg.m_roleId))
        {
            saveNetDatahasPirvate_MainWindow = true;
        }

        AddChatData(ChatMessageType.World, newMsg);
        UpdatePrivateRoleInfo(newMsg);
        AddPrivateChatData(newMsg, newMsg.m_roleId);
        AddSmallWindowDataToList(newMsg);
        SendEventToChatWindow(newMsg);
        AddSaveFileData(ChatMessageItemToClient(newMsg));

        //auto play voice
        if (newMsg.m_type == 2 && auto_play_private && !isPlaying && !RTVoiceChatSys.Instance.IsInVoiceChatChannel())
        {
            PlayClipData(newMsg.m_voice, newMsg.voice_length, newMsg.voice_time);
        }
    }

    /// <summary>
    /// Only updates a partner already in private_chat_role; new partners are added by
    /// AddPrivateChatData.
    /// </summary>
    private void UpdatePrivateRoleInfo(CChatSys.ChatMessageItem newMsg)
    {
        for (int i = 0; i < private_chat_role.Count; i++)
        {
            if (private_chat_role[i].m_roleId == newMsg.m_roleId)
            {
                private_chat_role[i].m_roleIco = newMsg.m_icon;
                private_chat_role[i].m_roleName = newMsg.m_senderName;
                private_chat_role[i].m_roleLevel = newMsg.m_roleLevel;
                private_chat_role[i].m_vipLevel = newMsg.m_vipLv;
                private_chat_role[i].m_country = newMsg.m_country;
                return;
            }
        }
    }

    /// <summary>
    /// For the player's own outgoing message; it is keyed by m_sendToRole, so that must be set, and
    /// it is saved to file like received ones.
    /// </summary>
    public void AddPrivateOwnMsgChatItem(CChatSys.ChatMessageItem item)
    {
        AddChatData(ChatMessageType.World, item);
        AddPrivateChatData(item, item.m_sendToRole.m_roleId);
        AddSmallWindowDataToList(item);
        SendEventToChatWindow(item);
        AddSaveFileData(ChatMessageItemToClient(item));
    }

    /// <summary>
    /// Target mapping: 6 room, 7 country, 8 command, 9 host, 10 team. Country and room use the
    /// world auto-play switch, host never auto-plays, and team items get their zid from team data,
    /// or 0 when the sender is not a known teammate.
    /// </summary>
    private void AddRTPVPRoomMsgChatItem(SCPackage msg)
    {
        CChatSys.ChatMessageItem chatItem = null;
        bool needPlay = false;
        int target = msg.body.chatTalkPush.msg.target;

        switch (target)
        {
            case 6:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.RTPVPRoom);
                needPlay = auto_play_world;
                break;
            case 7:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.Country);
                needPlay = auto_play_world;
                break;
            case 8:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.Command);
                needPlay = auto_play_command;
                break;
            case 9:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.Host);
                break;
            case 10:
                chatItem = new CChatSys.ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.Team);
                //得到zid信息
                TeammateData teammateData = TeamSys.Instance.GetTeammateDataByRid(chatItem.m_roleId);
                if (teammateData != null)
                {
                    chatItem.m_zid = teammateData.netData.zid;
                }
                else
                {
                    chatItem.m_zid = 0;
                }
                needPlay = auto_play_team;
                break;
        }
        // Filing and UI events happen in the overload; only the voice auto-play decision stays
        // here.
        AddRTPVPRoomMsgChatItem(chatItem);
        //auto play voice
        if (chatItem.m_type == 2 & needPlay && !isPlaying && !RTVoiceChatSys.Instance.IsInVoiceChatChannel())
        {
            PlayClipData(chatItem.m_voice, chatItem.voice_length, chatItem.voice_time);
        }
    }//AddRTPVPRoomMsgChatItem

    /// <summary>
    /// Room and host items stay in their own lists; country, command and team are also added to
    /// World and the small window. Silent and unknown types are stored nowhere, but the UI events
    /// still fire.
    /// </summary>
    public void AddRTPVPRoomMsgChatItem(ChatMessageItem newMsg)
    {
        switch (newMsg.m_chatType)
        {
            case ChatMessageType.RTPVPRoom:
                AddChatData(ChatMessageType.RTPVPRoom, newMsg);
                break;
            case ChatMessageType.Country:
                AddSmallWindowDataToList(newMsg);
                AddChatData(ChatMessageType.Country, newMsg);
                AddChatData(ChatMessageType.World, newMsg);//auto add to world channel
                break;
            case ChatMessageType.Command:
                AddSmallWindowDataToList(newMsg);
                AddChatData(ChatMessageType.Command, newMsg);
                AddChatData(ChatMessageType.World, newMsg);
                break;
            case ChatMessageType.Host:
                AddChatData(ChatMessageType.Host, newMsg);
                break;
            case ChatMessageType.Team:
                AddSmallWindowDataToList(newMsg);
                AddChatData(ChatMessageType.World, newMsg);
                AddChatData(ChatMessageType.Team, newMsg);
                break;

            case ChatMessageType.Silent://禁言
            default:
                break;
        }
        SendEventToChatWindow(newMsg);
    }

    /// <summary>
    /// Builds a local system-channel line stamped with the current date and a fixed sender label
    /// from the text table, marked as m_type 1.
    /// </summary>
    public void AddChatSystemChannelInfo(string str)
    {
        CChatSys.ChatMessageItem item = new CChatSys.ChatMessageItem(str, ChatMessageType.ChatSystem);
        item.m_senderName = TextData.GetText(400014);
        item.m_type = 1;
        item.m_recTime = TimerSys.Instance.GetCurrentDate();
        AddChatData(ChatMessageType.ChatSystem, item);
        AddSmallWindowDataToList(item);
        SendEventToChatWindow(item);
    }


    /// <summary>
    /// Runs only on country-border servers. With a configured level of 30: levels 7 to 29 post the
    /// "in limit" text, level 30 posts the "out of limit" text, and levels up to 6 or above 30 post
    /// nothing.
    /// </summary>
    public void AddCountryPkLimitMsg(int level)
    {
        //非国战服务器直接跳出
        if (!RealTimePVPSys.Instance.CheckIsCountryBorder())
            return;

        int countryLevelLimit = (int)ConstantsData.GetValue( EnumConstants.CountryPKLevel);
        if (level < countryLevelLimit && level > 6)   //比7级禁令限制等级高或等于，比enum设置低
        {
            string msg = TextData.GetText(EnumText.CountryFightLevelInLimit);
            AddChatSystemChannelInfo(msg);
        }
        else if (level == countryLevelLimit)
        {
            string msg = TextData.GetText(EnumText.CountryFightLevelOutLimit);
            AddChatSystemChannelInfo(msg);
        }

        
    }


    /// <summary>
    /// Picks one text id for a player joining (isIn) and another for leaving, fills in the name,
    /// and files it as a room-only system line.
    /// </summary>
    public void AddRTPVPRoomNewPlayInOrOut(string playerName,bool isIn)
    {
        int textid = 182029;
        if (isIn)
        {
            textid = 182028;
        }
        CChatSys.ChatMessageItem item = new CChatSys.ChatMessageItem(TextData.GetText(textid, playerName), ChatMessageType.RTPVPRoom);
        item.m_senderName = TextData.GetText(182142);
        item.m_type = 1;
        item.m_recTime = TimerSys.Instance.GetCurrentDate();

        AddPVPRoomOwnMsgChatItem(item);
    }//AddPVPRoomNewMsgItem

    /// <summary>
    /// Room messages are stored only in the RTPVPRoom list; they skip the World mirror and the
    /// small window.
    /// </summary>
    public void AddPVPRoomOwnMsgChatItem(CChatSys.ChatMessageItem item)
    {
        AddChatData(ChatMessageType.RTPVPRoom, item);
        SendEventToChatWindow(item);
    }//AddPVPRoomOwnMsgChatItem

    /// <summary>
    /// Type 1 with the GM id becomes a 180-second broadcast repeating every 28 seconds from now;
    /// with now = 1000 it runs from 1000 to 1180. Other type-1 ids go to the priority queue, except
    /// ids 36, 37 and 42 naming this player, which are held as the top message instead. Timed GM
    /// messages join the rotation only if their end time is still ahead.
    /// </summary>
    private void AddSystemNewMsgItem(SCPackage msg)
    {
        CChatSys.CSystemChatInoItem systemMsg = new CChatSys.CSystemChatInoItem(msg.body.chatSystem);
        if (systemMsg.m_type == 1)
        {
            if (systemMsg.m_msgId == (int)SYSTEM_MESSAGE_TYPE.SMT_GM_MSG)  //GM系统消息
            {
                systemMsg.m_gmMsg = new GMMessage();
                SystemInformation gmSysInfo = ResourceSys.Instance.GetEntry<ResSystemInformationList>((int)SYSTEM_MESSAGE_TYPE.SMT_GM_MSG) as SystemInformation;
                // A missing table entry or empty parameter list drops the GM message entirely;
                // nothing is queued.
                if (gmSysInfo == null || systemMsg.m_para == null || systemMsg.m_para.Count <= 0)
                {
                    return;
                }
                systemMsg.m_gmMsg.msg = TextData.GetText(gmSysInfo.information, systemMsg.m_para[0]);
                systemMsg.m_gmMsg.interval = 28;
                systemMsg.m_gmMsg.time_begin = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();
                systemMsg.m_gmMsg.time_end = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime() + 180;
                systemMsg.m_gmMsg.mid = systemMsg.m_msgId;
                m_gmSystemMsgLisg.Add(new CChatSys.CGMMessageItem(systemMsg.m_gmMsg, 0));
            }
            else
            {
                if (systemMsg.m_msgId == 36 || // 恶搞
                    systemMsg.m_msgId == 37 ||
                    systemMsg.m_msgId == 42)
                {
                    // A substring match, so any first parameter that contains the player's name
                    // counts.
                    if (systemMsg.m_para[0].Contains(CAccMgr.Instance.Name))
                    {
                        saveShowTopMessage(systemMsg);
                        return;
                    }
                }

                // Ids 209 and 210 are also shown in the task collection text and are still queued
                // below.
                if (systemMsg.m_msgId == 209 ||
                    systemMsg.m_msgId == 210)
                {
                    TaskCollectionWindow.ShowTaskCollectionText(getTopShowMeg(systemMsg.m_msgId, systemMsg.m_para));
                }

                InsertToSystemMsgList(systemMsg);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_SystemBroadNewMsg, (int)MAINCITY_PLAYER_INFO_ANM_TYPE.MCPIAT_SYSTEM_INFO_SHOW, null);
            }
        }
        else if (systemMsg.m_type == (int)SYSTEM_MESSAGE_SHOWTYPE.SMST_GM_TIMING)
        {
            //只有全部收到正确信息才显示
            int nCurrentTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();
            if (systemMsg.m_gmMsg.time_end > nCurrentTime)
            {
                systemMsg.m_gmMsg.mid = systemMsg.m_msgId;
                m_gmSystemMsgLisg.Add(new CChatSys.CGMMessageItem(systemMsg.m_gmMsg, 0));
            }
        }
    }//AddSystemNewMsgItem

    /// <summary>
    /// Appends to the GM rotation with message id 0; UpdateGMMessage decides when it is first
    /// broadcast.
    /// </summary>
    public void AddSystemGMMsgItem(GMMessage msg,int msgId = 0)
    {
        m_gmSystemMsgLisg.Add(new CChatSys.CGMMessageItem(msg, 0));
    }

    /// <summary>
    /// Called by UpdateGMMessage when a GM broadcast is due, to push it into the scrolling queue
    /// and notify the main city UI.
    /// </summary>
    private void AddSystemNewMsgItem(GMMessage msg,int msgId = 0)
    {
        CChatSys.CSystemChatInoItem systemMsg = new CChatSys.CSystemChatInoItem(msg,msgId);
        InsertToSystemMsgList(systemMsg);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_SystemBroadNewMsg, (int)MAINCITY_PLAYER_INFO_ANM_TYPE.MCPIAT_SYSTEM_INFO_SHOW, null);
    }

    /// <summary>
    /// Queues a table message by id with its parameters; unknown ids are dropped by
    /// InsertToSystemMsgList.
    /// </summary>
    public void AddSystemNewMsgItem(int mid,List<string> param,int type = 1)
    {
        CChatSys.CSystemChatInoItem systemMsg = new CChatSys.CSystemChatInoItem();
        systemMsg.m_type = type;
        systemMsg.m_msgId = mid;
        systemMsg.m_para = param;
        InsertToSystemMsgList(systemMsg);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_SystemBroadNewMsg, (int)MAINCITY_PLAYER_INFO_ANM_TYPE.MCPIAT_SYSTEM_INFO_SHOW, null);
    }

    /// <summary>
    /// Keeps the queue sorted by the table's sort value, ascending. Strict &lt; puts a new entry
    /// after existing ones of equal sort: sorts [1,3,5] plus a 3 gives [1,3,3,5]. Ids with no table
    /// entry are dropped, and queued entries whose entry is missing are skipped when comparing.
    /// </summary>
    private void InsertToSystemMsgList(CChatSys.CSystemChatInoItem msg)
    {
        SystemInformation info = ResourceSys.Instance.GetEntry<ResSystemInformationList>(msg.m_msgId) as SystemInformation;
        if (info == null) return;

        bool inserted = false;
        for (int i = 0; i < m_systemMsgList.Count; i++)
        {
            SystemInformation sysInfo = ResourceSys.Instance.GetEntry<ResSystemInformationList>(m_systemMsgList[i].m_msgId) as SystemInformation;
            if (sysInfo == null) continue;
            if (info.sort < sysInfo.sort)
            {
                m_systemMsgList.Insert(i, msg);
                inserted = true;
                break;
            }
        }

        if (!inserted)
        {
            m_systemMsgList.Add(msg);
        }

        // Trimming from the end removes the entry with the highest sort value, which can be the
        // one just inserted.
        int count = m_systemMsgList.Count;
        if (count > 10)//最多存储10条
        {
            m_systemMsgList.RemoveAt(count - 1);
        }
    }

    public int getSystemMsgListCount()
    {
        return m_systemMsgList.Count;
    }

    /// <summary>
    /// Returns the head of the queue (lowest sort value) and removes it; returns null when the
    /// queue is empty.
    /// </summary>
    public CChatSys.CSystemChatInoItem PopSystemMsg()
    {
        if (m_systemMsgList.Count > 0)
        {
            CChatSys.CSystemChatInoItem ret = m_systemMsgList[0];
            m_systemMsgList.RemoveAt(0);
            return ret;
        }
        return null;
    }

    /// <summary>
    /// Both getters return the live collections, so changes made by callers change this system's
    /// state.
    /// </summary>
    public List<string> getEmotionIdList()
    {
        return m_emotionIDList;
    }

    public Dictionary<int,List<ResEmotionItem>> GetEmotionDic()
    {
        return emotionDic;
    }

    /// <summary>
    /// Asks the server for a full chat snapshot; the response first clears local chat data and then
    /// rebuilds it through saveNetData.
    /// </summary>
    public void RefreshChatData()
    {
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CHAT_INFO, null, (SCPackage msg) =>
        {
            ClearAllChatData();
            CChatSys.Instance.saveNetData(msg.body.chatInfo);
        }, null, false, false, null, false, false, null);
    }

    public void saveNetData(tortador.SCChatInfoRsp msg)
    {
        if(msg == null)
        {
            return ;
        }
        else
        {

            // The server's daily world-chat count replaces the local one that AddWorldChatTimes
            // raised.
            m_worldTimes = msg.world_times;

            //只进不出 for参数的写法一般不会出现问题
            for (int i = 0; i < msg.world_history.Count; i++)
            {
                tortador.ChatMessage value = msg.world_history[i];
                CChatSys.ChatMessageItem reChatItem = new CChatSys.ChatMessageItem(value, ChatMessageType.World);

                AddChatData(ChatMessageType.World, new CChatSys.ChatMessageItem(value, ChatMessageType.World));
                AddSmallWindowDataToList(reChatItem);
            }

            for (int i = 0; i < msg.guild_history.Count; i++)
            {
                tortador.ChatMessage value = msg.guild_history[i];
                new CChatSys.ChatMessageItem(value, ChatMessageType.Sociaty);
                AddChatData(ChatMessageType.Sociaty, new CChatSys.ChatMessageItem(value, ChatMessageType.Sociaty));
            }

            // Private history is keyed by value.rid and also appended to the save file, so the
            // file is rewritten once per restored message.
            for (int i = 0; i < msg.private_history.Count; i++)
            {
                tortador.ChatMessage value = msg.private_history[i];
                CChatSys.ChatMessageItem ReChatItem = new CChatSys.ChatMessageItem(value, ChatMessageType.Private);
                AddPrivateChatData(ReChatItem, value.rid);
                AddSaveFileData(ChatMessageItemToClient(ReChatItem));

                if (FriendSys.instance != null && !FriendSys.instance.InBlackList(ReChatItem.m_roleId))
                {
                    #region OnlyForDebug
                    saveNetDataHasPrivate_Main = true;
                    saveNetDataHasPrivate_DradeRa = true;
                    #endregion

                    //需要判断是否有未读私聊信息
                    saveNetDatahasPirvate_MainWindow = true;

                }

            }

            // GM messages are kept only when they repeat (interval above 0) and have not yet
            // ended.
            int currentTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();
            for (int i = 0; i < msg.gm_messages.Count; i++)
            {
                tortador.GMMessage value = msg.gm_messages[i];
                if (value.interval > 0 && value.time_end > currentTime)
                {
                    m_gmSystemMsgLisg.Add(new CChatSys.CGMMessageItem(value, 0));
                }
            }


            //语音聊天处理
            if(msg.country_spoker != null)
            {
                // Only the first two spokers are taken because spokerList has exactly two slots
                // from InitSpokerList.
                for (int i =0;i < msg.country_spoker.Count; i++)
                {
                    if (i < 2) 
                    {
                        spokerList[i] = msg.country_spoker[i];
                    }        
                }
            }

            // A null commander in the snapshot keeps the current one, which ClearAllChatData has
            // just reset.
            if(msg.country_commander != null)
            {
                commander = msg.country_commander;
            }

            m_forbidSpeckTime = msg.country_times;
            m_countrySilentEndTime = msg.country_silent;

            // Starts UpdateGMMessage now and then every second; Invoke works by method name, so
            // renaming UpdateGMMessage stops the rotation without any compile error.
            InvokeRepeating("UpdateGMMessage", 0.0f, 1.0f);
        }
    }//saveNetData

    #endregion 添加聊天信息

    #region 聊天数据管理 聊天数据结构:Dictionary<聊天类型枚举,聊天消息数据列表>
    /// <summary>
    /// Unlimited in the Southeast Asia build; otherwise true while the count is below the daily
    /// limit, so with a limit of 5 the sixth message is refused.
    /// </summary>
    public bool CheckHasWorldChatTimes()
    {
        if (Version.Instance.IsSoutheastAsia()) return true;

        return m_worldTimes < (int)ConstantsData.GetValue(EnumConstants.DailyWorldTalkTimes);
    }

    public int GetWorldChatTimes()
    {
        return m_worldTimes;
    }

    /// <summary>
    /// Raises only the local count; the next server snapshot replaces it.
    /// </summary>
    public void AddWorldChatTimes()
    {
        m_worldTimes++;
    }

    /// <summary>
    /// Appends and trims to 24. After storing, a plain item whose content has the link marker is
    /// turned into a position link whose action calls OnPositionLinkClick for that item. When one
    /// item goes into two lists, the first call converts it and the second finds it no longer
    /// SystemMsg_None.
    /// </summary>
    private void AddChatData(ChatMessageType type, CChatSys.ChatMessageItem item)
    {
        if (data_chat.ContainsKey(type))
        {
            data_chat[type].Add(item);
            if (data_chat[type].Count > MAINWINDOWCHATITEMLIMIT)
            {
                data_chat[type].RemoveAt(0);
            }
        }
        else
        {
            List<CChatSys.ChatMessageItem> itemList = new List<CChatSys.ChatMessageItem>();
            itemList.Add(item);
            data_chat.Add(type, itemList);
        }

        if (item.m_systemType == SystemMsgType.SystemMsg_None && item.m_content.Contains(m_posLink))
        {
            item.m_systemType = SystemMsgType.SystemMsg_PositionLink;
            item.m_systemAction = () =>
            {
                OnPositionLinkClick(item);
            };
        }
    }

    /// <summary>
    /// Returns the live list, or a fresh empty list that is not stored, so adding to that empty
    /// list does not reach data_chat.
    /// </summary>
    public List<CChatSys.ChatMessageItem> GetChatDataList(ChatMessageType type)
    {
        if (data_chat.ContainsKey(type))
        {
            return data_chat[type];
        }
        return new List<CChatSys.ChatMessageItem>();
    }

    public void CleanChatDataByType(ChatMessageType type)
    {
        if (data_chat.ContainsKey(type))
        {
            data_chat[type].Clear();
        }
    }

    /// <summary>
    /// Returns null for a negative index, a type with no list, or an index past the end.
    /// </summary>
    public CChatSys.ChatMessageItem GetChatItemByTypeAndIndex(ChatMessageType type, int index)
    {
        if (index >= 0 && data_chat.ContainsKey(type))
        {
            if (index < data_chat[type].Count)
            {
                return data_chat[type][index];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns false when the message joins an existing conversation and true when it opens a new
    /// one. An existing partner moves to index 0, with details refreshed from m_sendToRole for
    /// outgoing messages. A new conversation is keyed by m_sendToRole's id when present, otherwise
    /// by the sender id, and that partner is placed at index 0.
    /// </summary>
    private bool AddPrivateChatData(CChatSys.ChatMessageItem item, int roleID)
    {
        if (data_chat_private.ContainsKey(roleID))
        {
            data_chat_private[roleID].Add(item);
            if (data_chat_private[roleID].Count > MAINWINDOWCHATITEMLIMIT)
            {
                data_chat_private[roleID].RemoveAt(0);
            }
            for (int i = 0; i < private_chat_role.Count; i++)
            {
                if (private_chat_role[i].m_roleId == roleID)
                {
                    CRoleInfo info = private_chat_role[i];
                    if (item.m_sendToRole != null)
                    {
                        info.m_roleIco = item.m_sendToRole.m_roleIco;
                        info.m_roleName = item.m_sendToRole.m_roleName;
                        info.m_roleLevel = item.m_sendToRole.m_roleLevel;
                        info.m_vipLevel = item.m_sendToRole.m_vipLevel;
                        info.m_country = item.m_country;
                    }
                    private_chat_role.RemoveAt(i);
                    private_chat_role.Insert(0, info);
                    break;
                }
            }
            return false;
        }
        else
        {
            // With ten conversations, the partner at index 9 is removed from all three collections
            // first, so the counts stay at ten.
            if (data_chat_private.Count == PRIVATECHATPERSONLIMIT)
            {
                data_chat_private.Remove(private_chat_role[PRIVATECHATPERSONLIMIT - 1].m_roleId);
                private_chat_role_list.Remove(private_chat_role[PRIVATECHATPERSONLIMIT - 1].m_roleId);
                private_chat_role.RemoveAt(PRIVATECHATPERSONLIMIT - 1);
            }
            List<CChatSys.ChatMessageItem> itemList = new List<CChatSys.ChatMessageItem>();
            itemList.Add(item);
            if (item.m_sendToRole == null)
            {
                data_chat_private.Add(item.m_roleId, itemList);
            }
            else
            {
                data_chat_private.Add(item.m_sendToRole.m_roleId, itemList);
            }
            if (item.m_sendToRole == null)
            {
                CRoleInfo roleInfo = new CRoleInfo(item.m_roleId, item.m_senderName, item.m_roleLevel, item.m_icon, 0, item.m_vipLv);
                roleInfo.m_country = item.m_country;
                private_chat_role_list.Add(roleInfo.m_roleId);
                private_chat_role.Insert(0, roleInfo);
            }
            else
            {
                private_chat_role_list.Add(item.m_sendToRole.m_roleId);
                private_chat_role.Insert(0, item.m_sendToRole);
            }
            return true;
        }
    }

    /// <summary>
    /// Opens or focuses a conversation without a message: an existing partner moves to the front; a
    /// new one evicts the tenth partner when needed and gets an empty message list.
    /// </summary>
    public void AddPrivateChatRole(CRoleInfo role)
    {
        bool isNeedAdd = true;
        for (int i = 0; i < private_chat_role.Count; i++)
        {
            if (private_chat_role[i].m_roleId == role.m_roleId)
            {
                isNeedAdd = false;
                CRoleInfo info = private_chat_role[i];
                private_chat_role.RemoveAt(i);
                private_chat_role.Insert(0, info);
                break;
            }
        }
        if (isNeedAdd)
        {
            if (private_chat_role.Count == PRIVATECHATPERSONLIMIT)
            {
                data_chat_private.Remove(private_chat_role[PRIVATECHATPERSONLIMIT - 1].m_roleId);
                private_chat_role_list.Remove(private_chat_role[PRIVATECHATPERSONLIMIT - 1].m_roleId);
                private_chat_role.RemoveAt(PRIVATECHATPERSONLIMIT - 1);
            }
            private_chat_role.Insert(0, role);
            private_chat_role_list.Add(role.m_roleId);
            data_chat_private.Add(role.m_roleId, new List<CChatSys.ChatMessageItem>());
        }
    }

    /// <summary>
    /// Position in the recent-first order, or -1 when absent; after AddPrivateChatRole the added
    /// partner is at 0.
    /// </summary>
    public int GetRoleIndexInList(int roleID)
    {
        for (int i = 0; i < private_chat_role.Count; i++)
        {
            if (private_chat_role[i].m_roleId == roleID)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Like GetChatDataList, an unknown role gets a fresh empty list that is not stored.
    /// </summary>
    public List<CChatSys.ChatMessageItem> GetPrivateChatListByRoleID(int roleID)
    {
        if (data_chat_private.ContainsKey(roleID))
        {
            return data_chat_private[roleID];
        }
        return new List<CChatSys.ChatMessageItem>();
    }

    /// <summary>
    /// Both role lists are returned live; private_chat_role is recent-first and
    /// private_chat_role_list is in order of first contact.
    /// </summary>
    public List<CRoleInfo> GetPrivateChatRoleList()
    {
        return private_chat_role;
    }

    public CRoleInfo GetPrivateChatRoleByRoleID(int roleID)
    {
        for (int i = 0; i < private_chat_role.Count; i++)
        {
            CRoleInfo info = private_chat_role[i];
            if (info.m_roleId == roleID)
            {
                return info;
            }
        }
        return null;
    }

    public CRoleInfo GetPrivateChatRoleByIndex(int index)
    {
        if (index >= 0 && index < private_chat_role.Count)
        {
            return private_chat_role[index];
        }
        return null;
    }

    /// <summary>
    /// Returns null for a negative index, an unknown role, or an index past the end.
    /// </summary>
    public CChatSys.ChatMessageItem GetPrivateChatItemByRoleIDAndIndex(int roleID, int index)
    {
        if (index >= 0 && data_chat_private.ContainsKey(roleID))
        {
            if (index < data_chat_private[roleID].Count)
            {
                return data_chat_private[roleID][index];
            }
        }
        return null;
    }

    public List<long> GetPrivateChatRoleIDList()
    {
        return private_chat_role_list;
    }

    /// <summary>
    /// Keeps the newest five: adding a sixth removes index 0.
    /// </summary>
    private void AddSmallWindowDataToList(CChatSys.ChatMessageItem item)
    {
        m_showChatDataList.Add(item);
        if (m_showChatDataList.Count > SMALLWINDOWCHATITEMLIMIT)
        {
            m_showChatDataList.RemoveAt(0);
        }
    }

    public List<CChatSys.ChatMessageItem> getShowChatMainCityMsg()
    {
        return m_showChatDataList;
    }

    /// <summary>
    /// Every path that shows a message calls this, which raises the chat window, main city and play
    /// window refresh events with the same item.
    /// </summary>
    private void SendEventToChatWindow(CChatSys.ChatMessageItem item)
    {
        //add to chat window
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ChatNewMsg, item);
        //to cast refresh main city chat information
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshChatMainCityMsg, item);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshPlayWindowChat, item);
    }

    #endregion 聊天数据管理


    /// <summary>
    /// Looks up the template, turns each literal backslash-n into a newline, then replaces #STR0#,
    /// #STR1#, ... in order: "#STR0# beat #STR1#" with ["A","B"] gives "A beat B". An unknown id
    /// yields "[NO LABEL]" followed by the id.
    /// </summary>
    public static string GetText(int id, List<string> stringArray)
    {
        string result = "";
        SystemInformation info = (SystemInformation)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResSystemInformationList>(id);
        if (info != null)
        {
            result = info.information.Replace("\\n", "\n");
        }
        else
        {
            result = "[NO LABEL]" + id;
        }

        for (int i = 0; i < stringArray.Count; ++i)
        {
            string replaceSegment = String.Format("#STR{0}#", i.ToString());
            result = result.Replace(replaceSegment, stringArray[i]);
        }
        return result;
    }

    public int getCurSelectRoleId()
    {
        return m_curSelectRoleIdx;
    }
    
    public void setCurSelectRoleId(int roleIdx)
    {
        m_curSelectRoleIdx = roleIdx;
    }

    /// <summary>
    /// Builds a role from the private message at that index and also stores it as the current
    /// target through setCurSelectRoleInfoFromOther.
    /// </summary>
    public CRoleInfo getPrivateCurSelectRoleInfo(int RoleID, int index)
    {
        CChatSys.ChatMessageItem item = GetPrivateChatItemByRoleIDAndIndex(RoleID, index);
        CRoleInfo roleInfo = new CRoleInfo();
        roleInfo.m_roleId = item.m_roleId;
        roleInfo.m_roleName = item.m_senderName;
        roleInfo.m_roleLevel = item.m_roleLevel;
        roleInfo.m_roleIco = item.m_icon;
        roleInfo.m_vipLevel = item.m_vipLv;
        roleInfo.m_watchType = 0;

        //消息系统
        setCurSelectRoleInfoFromOther(roleInfo);
        return roleInfo;
    }
    /// <summary>
    /// Same as the private version but reads from a channel list; both set m_watchType to 0.
    /// </summary>
    public CRoleInfo getCurSelectRoleInfo(ChatMessageType curSelectRoleType, int curSelectRoleIdx)
    {
        CChatSys.ChatMessageItem item = GetChatItemByTypeAndIndex(curSelectRoleType, curSelectRoleIdx);
        CRoleInfo roleInfo = new CRoleInfo();
        roleInfo.m_roleId = item.m_roleId;
        roleInfo.m_roleName = item.m_senderName;
        roleInfo.m_roleLevel = item.m_roleLevel;
        roleInfo.m_roleIco = item.m_icon;
        roleInfo.m_vipLevel = item.m_vipLv;
        roleInfo.m_watchType = 0;

        //消息系统
        setCurSelectRoleInfoFromOther(roleInfo);
        return roleInfo;     
    }

    //消息系统------>
    public CRoleInfo getCurSelectRoleInfoFromOther()
    {
        // Holds the last role set by the two builders above, by setCurSelectRoleInfoFromOther, or
        // by ShowChatView.
        return m_roleInfoFromOther;
    }
    
    public void setCurSelectRoleInfoFromOther(CRoleInfo roleInfoFromOther)
    {
        m_roleInfoFromOther = roleInfoFromOther;
    }
    //消息系统<------


    //GM系统消息
    private void UpdateGMMessage()
    {
        // Runs once a second. An item inside its time window starts by snapping m_lastTime to the
        // latest time_begin + k*interval not after now, without broadcasting; later ticks
        // broadcast once now reaches m_lastTime + interval. Begin 1000, interval 28, first seen at
        // 1065: k = 2, m_lastTime = 1056, first broadcast at 1084. Items that have ended are
        // gathered and removed after the loop so indices stay valid.
        if (m_gmSystemMsgLisg.Count > 0)
        {
            int nCurrentTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();

            List<CChatSys.CGMMessageItem> deleteMsgList = new List<CChatSys.CGMMessageItem>();
            for (int i = 0; i < m_gmSystemMsgLisg.Count; i++)
            {
                if (m_gmSystemMsgLisg[i].m_msg.time_end >= nCurrentTime && nCurrentTime >= m_gmSystemMsgLisg[i].m_msg.time_begin && m_gmSystemMsgLisg[i].m_msg.interval > 0)
                {
                    if (m_gmSystemMsgLisg[i].m_lastTime == 0)
                    {
                        if (nCurrentTime >= m_gmSystemMsgLisg[i].m_msg.time_begin)
                        {
                            int nIntervalBegin = (nCurrentTime - m_gmSystemMsgLisg[i].m_msg.time_begin) / m_gmSystemMsgLisg[i].m_msg.interval;
                            m_gmSystemMsgLisg[i].m_lastTime = m_gmSystemMsgLisg[i].m_msg.time_begin + nIntervalBegin * m_gmSystemMsgLisg[i].m_msg.interval;
                        }
                    }
                    else if (nCurrentTime >= (m_gmSystemMsgLisg[i].m_lastTime + m_gmSystemMsgLisg[i].m_msg.interval))
                    {
                        // Uses the actual current time rather than the next grid point, so a late
                        // tick pushes all later broadcasts back.
                        m_gmSystemMsgLisg[i].m_lastTime = TimerSys.Instance.GetCurrentDateTime();
                        AddSystemNewMsgItem(m_gmSystemMsgLisg[i].m_msg, m_gmSystemMsgLisg[i].m_msgID);
                    }
                }
                else if (m_gmSystemMsgLisg[i].m_msg.time_end < nCurrentTime)
                {
                    deleteMsgList.Add(m_gmSystemMsgLisg[i]);
                }
            }

            for (int i = 0; i < deleteMsgList.Count; i++)
            {
                m_gmSystemMsgLisg.Remove(deleteMsgList[i]);
            }
            deleteMsgList.Clear();
        }
    }//UpdateGMMessage

    //顶部滚动广告信息
    private CChatSys.CSystemChatInoItem m_newShowTopMsg = new CChatSys.CSystemChatInoItem();
    /// <summary>
    /// Set true whenever a new top message is saved; InsertToSystemMsgList() requeues the held
    /// message only while it stays true, and callers turn it off through setCanShowTenTimesGongGao.
    /// </summary>
    public bool m_canShowTenTimesGongGao = true;

    /// <summary>
    /// Replaces any earlier held top message and re-enables requeueing.
    /// </summary>
    private void saveShowTopMessage(CChatSys.CSystemChatInoItem msg)
    {
        m_newShowTopMsg = msg;
        setCanShowTenTimesGongGao(true);
    }

    /// <summary>
    /// Requeues the held top message if it has parameters and requeueing is on; returns whether it
    /// was queued.
    /// </summary>
    public bool InsertToSystemMsgList()
    {
        if (m_newShowTopMsg.m_para.Count > 0 && m_canShowTenTimesGongGao)
        {
            InsertToSystemMsgList(m_newShowTopMsg);
            return true;
        }
        return false;
    }

    public void setCanShowTenTimesGongGao(bool flag)
    {
        m_canShowTenTimesGongGao = flag;
    }
    /// <summary>
    /// Id 4 copies the parameters and replaces parameter 1, read as a card-state id, with that
    /// state's name when it exists. Id 123 replaces parameter 0 when it is 1 or 2 with the matching
    /// result text; a non-numeric value falls back to the raw parameters. Other ids use the
    /// parameters as given.
    /// </summary>
    public string getTopShowMeg(int textID, List<string> para)
    {
        //恶搞技能学习
        if (textID == 4)
        {
            List<string> newListPraise = new List<string>();

            for (int i = 0; i < para.Count; i++)
            {
                newListPraise.Add(para[i]);
            }

            if (para[1] != null)
            {
                int cycle = int.Parse(para[1]);
                CardState cardState = (CardState)ResourceSys.Instance.GetEntry<ResCardStateList>(cycle);
                if (cardState != null)
                {
                    newListPraise[1] = cardState.name;
                }
            }

            return CChatSys.GetText(textID, newListPraise);
        }
        else if (textID == 123)
        {
            int type = 1;//1胜利 2失败 
            if (para.Count > 0 && int.TryParse(para[0], out type))
            {
                List<string> info = new List<string>(para);
                if (type == 1)
                {
                    info[0] = TextData.GetText(EnumText.TASKCOLLECTION_TEXT_100318);//胜利
                }
                else if (type == 2)
                {
                    info[0] = TextData.GetText(EnumText.TASKCOLLECTION_TEXT_100319);//失败
                }
                return CChatSys.GetText(textID, info);
            }
            else
            {
                return CChatSys.GetText(textID, para);
            }
        }
        else
            return CChatSys.GetText(textID, para);
    }

    #region 聊天记录写入

    /// <summary>
    /// Keeps only the newest 200 records and rewrites the whole file after every single append.
    /// </summary>
    private void AddSaveFileData(tortador.ChatMessageClient client)
    {
        all_private_record.record_private.Add(client);
        if (all_private_record.record_private.Count > 200)
            all_private_record.record_private.RemoveAt(0);
        PrivateChatWriteToFile();
    }

    /// <summary>
    /// One file per account, PrivateChat_&lt;RID&gt;.bytes under persistentDataPath. A new file is
    /// created; an existing one is opened with Truncate so a shorter serialization leaves no old
    /// bytes behind. Errors are logged and otherwise ignored.
    /// </summary>
    private void PrivateChatWriteToFile()
    {
        try
        {
            if (!File.Exists(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes"))
            {
                Stream stream = new FileStream(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes", FileMode.OpenOrCreate);
                Serializer.Serialize<PrivateChatSave>(stream, all_private_record);
                stream.Close();
                return;
            }
            else
            {
                Stream stream = new FileStream(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes", FileMode.Truncate);
                Serializer.Serialize<PrivateChatSave>(stream, all_private_record);
                stream.Close();
                return;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            return;
        }
    }

    /// <summary>
    /// A missing file starts a new empty record set. A read error also starts a new empty record
    /// set.
    /// </summary>
    private void PrivateChatReadFile()
    {
        try
        {
            // The path is built from the account id at call time, so each account reads only its
            // own history.
            if (File.Exists(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes"))
            {
                Stream stream = new FileStream(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes", FileMode.OpenOrCreate);
                all_private_record = Serializer.Deserialize<PrivateChatSave>(stream);
                stream.Close();
                return;
            }
            else
            {
                all_private_record = new PrivateChatSave();
                return;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            all_private_record = new PrivateChatSave();
            return;
        }
    }

    /// <summary>
    /// Sender fields always come from the item's own role fields; a receiver is written only when
    /// m_sendToRole is set, and InitPrivateChat uses that to choose the conversation key on reload.
    /// </summary>
    private tortador.ChatMessageClient ChatMessageItemToClient(CChatSys.ChatMessageItem item)
    {
        tortador.ChatMessageClient sendMsg = new tortador.ChatMessageClient();
        sendMsg.sender = new tortador.PlayerData();
        sendMsg.sender.rid = item.m_roleId;
        sendMsg.sender.name = item.m_senderName;
        sendMsg.sender.headIcon = item.m_icon;
        sendMsg.sender.level = item.m_roleLevel;
        sendMsg.sender.vip = item.m_vipLv;
        // Received messages have no m_sendToRole, so their saved record has no receiver.
        if (item.m_sendToRole != null)
        {
            sendMsg.receiver = new tortador.PlayerData();
            sendMsg.receiver.rid = item.m_sendToRole.m_roleId;
            sendMsg.receiver.name = item.m_sendToRole.m_roleName;
            sendMsg.receiver.headIcon = item.m_sendToRole.m_roleIco;
            sendMsg.receiver.level = item.m_sendToRole.m_roleLevel;
            sendMsg.receiver.vip = item.m_sendToRole.m_vipLevel;
        }
        sendMsg.msg = item.m_content;
        sendMsg.type = item.m_type;
        sendMsg.voice = item.m_voice;
        sendMsg.voice_time = item.voice_time;
        sendMsg.voice_length = item.voice_length;
        return sendMsg;
    }

    #endregion 聊天记录写入

    /// <summary>
    /// Job ids 1 to 8 get a formatted job label; any other id gives an empty string.
    /// </summary>
    public string GetChatWindowJobStr(int jobID)
    {
        if (jobID > 0 && jobID < 9)
        {
            return TextData.GetText(EnumText.CHAT_WINDOW_JOB, CCountrySys.Instance.GetJobName(jobID));
        }
        else
        {
            return string.Empty;
        }
    }

    #region 聊天VIP图标

    /// <summary>
    /// 不存储Transform引用
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="VIPLevel"></param>
    public Transform SetChatItemVIP(Transform trans, int VIPLevel)
    {
        // VIP 0 hides both badges and returns null. Levels 1 to 9 use the single-digit node; level
        // 1 hides its background. Levels 10 and up, and negative levels, use the two-digit node:
        // VIP 12 shows ico_vipfont_1 and ico_vipfont_2. The visible node is returned.
        Transform t1 = TortaDorUITools.GetTrans(trans, "vipfont1");
        Transform t2 = TortaDorUITools.GetTrans(trans, "vipfont2");
        Transform retTrans = null;
        if (VIPLevel == 0) { TortaDorUITools.SetActive(t1, false); TortaDorUITools.SetActive(t2, false); }
        else if (VIPLevel < 10 && VIPLevel > 0)
        {
            TortaDorUITools.SetActive(t1, true); TortaDorUITools.SetActive(t2, false); retTrans = t1;
            zenrelin.VIP info = ResourceSys.Instance.GetEntry<ResVIPList>(VIPLevel) as zenrelin.VIP;
            string bg = GetVipBgPicName(info.vipBGicon);
            if (VIPLevel == 1)
            { //vip1是X 不是牌现在
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(t1, "bg_vip"), false);
            }
            else if (bg != "")
            {
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(t1, "bg_vip"), true);
                TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(t1, "bg_vip"), bg);
            }

            TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(t1, "ico_level1"), "ico_vipfont_" + VIPLevel);
        }
        else
        {
            TortaDorUITools.SetActive(t1, false); TortaDorUITools.SetActive(t2, true); retTrans = t2;
            zenrelin.VIP info = ResourceSys.Instance.GetEntry<ResVIPList>(VIPLevel) as zenrelin.VIP;
            string bg = GetVipBgPicName(info.vipBGicon);
            if (bg != "")
            {
                TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(t2, "bg_vip"), bg);
            }
            // Splits the level into digits for the two sprites; this only covers levels up to 99.
            int tens = VIPLevel / 10;
            int ones = VIPLevel % 10;
            TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(t2, "ico_level1"), "ico_vipfont_" + tens);
            TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(t2, "ico_level2"), "ico_vipfont_" + ones);
        }

        return retTrans;
    }

    /// <summary>
    /// Uses the last character as a digit: a name ending in 3 gives "ico_vipbg_lv3"; an empty name
    /// or one ending in 0 gives an empty string, which callers treat as no background.
    /// </summary>
    public string GetVipBgPicName(string name)
    {
        if (name.Length > 0)
        {
            int lvNum = int.Parse(name.Substring(name.Length - 1));
            if (lvNum > 0)
            {
                return "ico_vipbg_lv" + lvNum;
            }
        }

        return "";
    }
    #endregion 聊天VIP图标

    #region 聊天表情
    //聊天显示：聊天内容+表情
    public void ShowChatContent_ContainEmotion(Transform trans, string msg, string msg_space,int RowNumPixel,EmotionType type)
    {
        // msg is the raw text and msg_space the same text with emotion codes replaced by blanks;
        // if they differ, emotions are present and sprites are placed over the blanks. Otherwise
        // all emotion sprites under emotion_root are hidden. RowNumPixel is used as the line
        // height.
        if (trans == null) return;
        bool isContainModiType = !msg.Equals(msg_space);
        
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(trans, "txt_content"), true);
        string msgtext = msg_space;
        if(msg_space.Contains(m_posLink))
        {
            msgtext = GetPosMsg(msg_space);
        }
        TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(trans, "txt_content"), msgtext);
        UILabel chatLabelCmp = TortaDorUITools.GetTrans(trans, "txt_content").GetComponent<UILabel>();
        if (isContainModiType)
        {
            Dictionary<string, List<Vector2>> emotionIdStrPosDic = ComputeEmotionPos(msg, RowNumPixel, msg_space);
            showEmotionByPosDic(trans, emotionIdStrPosDic,msg, type);
        }
        else//没表情时，需要隐藏表情
        {
            Transform emotionTrans = TortaDorUITools.GetTrans(trans, "emotion_root");
            for (int i = 0; i < emotionTrans.childCount; i++)
            {
                Transform t = emotionTrans.GetChild(i);
                TortaDorUITools.SetActive(t, false);
            }
        }
    }//ShowChatContent_ContainEmotion

    //生成表情所在相对位置
    private Dictionary<string,List<Vector2>> ComputeEmotionPos(string msg, int FontSizeHeight, string msg_space)
    {
        //表情<--->所在相对位置集合
        Dictionary<string, List<Vector2>> emotionIdStrPosDic = new Dictionary<string, List<Vector2>>();
        // Relies on NGUIText's shared static settings (font, width, spacing), which must match the
        // target label when this runs. It walks the emotions found in msg in order, measuring the
        // text before each one to find its x offset and line.
        int appearEnterCount = 0;
        //获取可能换行的每行结束索引
        int[] emotionPosIndexArray = null;
        Vector2 basePos = Vector2.zero;
        string msgContent = msg;
        string contentBlock = "";//msg的一部分
        string afterReplaceContent = "";//替换之后的内容
        string headword;
        NGUIText.WrapText(msg_space, out headword);
        Vector2 tmpSize = NGUIText.CalculatePrintedSize(headword);
        // Array length is the number of printed lines, e.g. height 84 at line height 28 gives 3;
        // only its length is used later, as the limit on how many line breaks to follow.
        emotionPosIndexArray = new int[(int)tmpSize.y / FontSizeHeight];
        if (tmpSize.y > FontSizeHeight)
        {
            for (int i = 0; i < msg_space.Length; ++i)
            {
                NGUIText.WrapText(msg_space.Substring(0, i), out headword);
                // A prefix that first reaches k+2 lines marks where line k ended, so i-1 is the
                // last index on that line.
                if (NGUIText.CalculatePrintedSize(headword).y == (appearEnterCount + 2) * FontSizeHeight)
                {
                    emotionPosIndexArray[appearEnterCount] = i - 1;
                    appearEnterCount++;
                    if (appearEnterCount == emotionPosIndexArray.Length)
                    {
                        break;
                    }
                }
            }
        }
        //--------------------重置
        appearEnterCount = 0;
        //--------------------重置
        //获取出现的表情与位置信息
        List<string> hasAppearEmotionIDs = GetEmotionIDs(msg);
        bool isReplaceContinue = true;
        for (int j = 0; j < hasAppearEmotionIDs.Count; j++)
        {
            basePos = Vector2.zero;
            if (isReplaceContinue)
            {
                // contentBlock gathers the text before the current emotion; the rest of the
                // message becomes the new source with blanks in front standing in for the emotion
                // just passed, four for small fonts and five otherwise, matching
                // ReplaceEmotionBySpace.
                string[] tmpSplitArray = Regex.Split(msgContent, hasAppearEmotionIDs[j]);
                contentBlock += tmpSplitArray[0];
                //!此处：注意一下不同大小的表情对应不同的替换字符<-->为了计算位置
                if (FontSizeHeight <= 20)
                {
                    afterReplaceContent = "    " + getTwoSplitStringOfLast(msgContent, hasAppearEmotionIDs[j]);
                }
                else
                {
                    afterReplaceContent = "     " + getTwoSplitStringOfLast(msgContent, hasAppearEmotionIDs[j]);
                }
            }
            NGUIText.WrapText(contentBlock, out headword);
            Vector2 printSize = NGUIText.CalculatePrintedSize(headword);
            // One line or less: x is the width so far plus about half a line height (13 for 28, 11
            // for 18, otherwise half), and y moves down one line height per wrap already seen.
            // Width 100 at size 28 on the second line gives (113, -28).
            if (printSize.y == 0 || printSize.y == FontSizeHeight)
            {
                //前提：一定要替换字符串为同等大小的
                //!此处：注意一下不同大小的表情对应不同的替换字符<-->为了计算位置
                if (FontSizeHeight == 28)
                {
                    basePos.x = printSize.x + (FontSizeHeight - 2) / 2;
                }
                else if (FontSizeHeight == 18)
                {
                    basePos.x = printSize.x + (FontSizeHeight + 4) / 2;
                }
                else
                {
                    basePos.x = printSize.x + FontSizeHeight / 2;
                }
                
                basePos.y = -FontSizeHeight * appearEnterCount;
                if (emotionIdStrPosDic.ContainsKey(hasAppearEmotionIDs[j]))
                {
                    emotionIdStrPosDic[hasAppearEmotionIDs[j]].Add(basePos);
                }
                else
                {
                    List<Vector2> emotionPosList = new List<Vector2>();
                    emotionPosList.Add(basePos);
                    emotionIdStrPosDic.Add(hasAppearEmotionIDs[j], emotionPosList);
                }

                msgContent = afterReplaceContent;
                isReplaceContinue = true;
            }
            else
            {
                if (appearEnterCount >= emotionPosIndexArray.Length)
                {
                    break;
                }
                else
                {
                    // The block wrapped: only its last printed line is kept, the line count grows
                    // by the number of breaks, and j-- retries the same emotion without splitting
                    // the source again.
                    string[] tmpSplitArray = headword.Split(new Char[] { '\n' });
                    contentBlock = tmpSplitArray[tmpSplitArray.Length - 1];
                    appearEnterCount += tmpSplitArray.Length - 1;
                    j--;
                    isReplaceContinue = false;
                }
            }
        }
        return emotionIdStrPosDic;
    }

    //注意：每次可能换行的字符串都应该是从开头重新算起，而不是在原来的基础上变化
    private void showEmotionByPosDic(Transform trans, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string msg,EmotionType type)
    {
        // Existing children of emotion_root are reused first and new ones are created only beyond
        // that. Newly created children are not counted, so the last loop hides only leftover
        // pre-existing children.
        Transform tmpTrans = TortaDorUITools.GetTrans(trans, "emotion_root");
        int currentUsedNum = 0;
        int currentEmotionItemNum = tmpTrans.childCount;
        foreach (string emotionIdStr in emotionIdStrPosDic.Keys)
        {
            List<Vector2> posList = emotionIdStrPosDic[emotionIdStr];
            for (int i = 0; i < posList.Count; i++)
            {
                if (currentUsedNum < currentEmotionItemNum)
                {
                    TortaDorUITools.SetActive(tmpTrans.GetChild(currentUsedNum), true);
                    RefreshUsedEmotion(tmpTrans.GetChild(currentUsedNum), posList[i], emotionIdStr);     
                    currentUsedNum++;
                }
                else
                {
                    AddNewEmotion(tmpTrans, posList[i], emotionIdStr, GetEmotionGameObject(type));
                }
            }
        }
        for (int i = currentUsedNum; i < currentEmotionItemNum; i++)
        {
            TortaDorUITools.SetActive(tmpTrans.GetChild(i), false);
        }
    }

    //获取生成表情具体预设体
    private GameObject GetEmotionGameObject(EmotionType type)
    {
        // Only the 30-pixel and 20-pixel types have a prefab; any other type gives null.
        GameObject newEmotionObj = null;
        switch (type)
        {
            case EmotionType.PIXEL_30:
                newEmotionObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "input_show_emotion_item", RessStorgeType.RST_Never, false, null);
                break;
            case EmotionType.PIXEL_20:
                newEmotionObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "input_show_emotion_item_20", RessStorgeType.RST_Never, false, null);
                break;
            default:
                break;
        }
        return newEmotionObj;
    }

    //添加表情
    private void AddNewEmotion(Transform emotionTrans, Vector2 pos, string emotionIdStr, GameObject gb)
    {
        // Reparents the new instance under emotion_root; RefreshUsedEmotion then resets its scale
        // to one and moves it into place.
        Transform emotionObjTrans = gb.transform;
        emotionObjTrans.parent = emotionTrans;
        RefreshUsedEmotion(emotionObjTrans, pos, emotionIdStr);
    }

    //替换表情
    private void RefreshUsedEmotion(Transform emotionChildTrans, Vector2 pos, string emotionIdStr)
    {
        // Sprite name comes from the code: the part after 'e' or 'm' with one leading zero
        // removed, so "/e012" becomes "faces_12" and "/e005" becomes "faces_05".
        emotionChildTrans.localScale = Vector3.one;
        TortaDorUITools.SetActive(emotionChildTrans, true);
        float perWidth = emotionChildTrans.GetComponent<UISprite>().localSize.x;
        emotionChildTrans.localPosition = pos;
        string index = "";
        if (emotionIdStr.Contains("e"))
        {
            index = emotionIdStr.Split('e')[1];
        }
        else if (emotionIdStr.Contains("m"))
        {
            index = emotionIdStr.Split('m')[1];
        }
        if (!string.IsNullOrEmpty(index))
        {
            if (index[0] == '0')
            {
                index = index.Substring(1);
            }
            TortaDorUITools.SetSprite(emotionChildTrans, "faces_" + index);
        }
    }

    //获取msg中存在的表情ID
    private List<string> GetEmotionIDs(string msg)
    {
        // Matches a slash, a lowercase letter and three digits, then keeps only codes found in the
        // emotion table; repeats are kept in order, and ComputeEmotionPos depends on that order.
        List<string> tmpList = new List<string>();
        MatchCollection matches = Regex.Matches(msg, "/[a-z]\\d{3}");
        for (int i = 0; i < matches.Count; ++i)
        {
            if (m_emotionIDList.Contains(matches[i].Value))
            {
                tmpList.Add(matches[i].Value);
            }
        }
        return tmpList;
    }

    //判断字符串中是否存在表情
    private bool msgIsContainOfEmotionId(string msg)
    {
        // True at the first table code found anywhere in msg.
        for (int i = 0; i < m_emotionIDList.Count; i++)
        {
            if (msg.Contains(m_emotionIDList[i]))
            {
                return true;
            }
        }
        return false;
    }

    //主要用来计算有几个表情
    private int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
    {
        // Counts occurrences from the change in length: "ab/e001/e001" is 12 characters, 2 after
        // removal, so (12-2)/5 = 2.
        string withoutEmotion = sourceStr.Replace(emotionStr, "");
        return ((sourceStr.Length - withoutEmotion.Length) / emotionStr.Length);
    }

    private string getTwoSplitStringOfLast(string msg, string emotionIdStr)
    {
        // Text after the first occurrence: ("a/e001b", "/e001") gives "b"; an absent code gives an
        // empty string.
        int count = msg.IndexOf(emotionIdStr);
        if (count == -1)
        {
            return "";
        }
        return msg.Substring(count + emotionIdStr.Length, msg.Length - (count + emotionIdStr.Length));
    }

    private string GetSpaceReplaceEmotionStr(string msg, string emotionIdStr)
    {
        // Replaces only the first match with four spaces; the code is used as a regex pattern, and
        // emotion codes contain only a slash, a letter and digits.
        Regex r = new Regex(emotionIdStr);
        if (r.IsMatch(msg))
        {
            return r.Replace(msg, "    ", 1);
        }
        return msg;
    }

    public string ReplaceEmotionBySpace(string msg,int FontSizeHeight = 28)
    {
        // Replaces every table code with four spaces for fonts up to 20 or five above, the same
        // widths ComputeEmotionPos assumes. For small fonts a message ending in a code loses three
        // trailing blanks: "hi/e001" becomes "hi    " and then "hi ". Messages shorter than five
        // characters are returned unchanged.
        if (msg.Length < 5) return msg;
        bool isSpace = false;
        string msgTail = msg.Substring(msg.Length - 5);
        string msgTemp = msg;
        for (int i = 0; i < m_emotionIDList.Count; i++)
        {
            string emotionIDStr = m_emotionIDList[i];
            if (msgTemp.Contains(emotionIDStr))
            {
                if (FontSizeHeight <= 20)
                {

                    if (!isSpace && msgTail.Equals(emotionIDStr))
                    {
                        isSpace = true;
                    }
                    msgTemp = msgTemp.Replace(emotionIDStr, "    ");
                }
                else
                {
                    msgTemp = msgTemp.Replace(emotionIDStr, "     ");
                }
                
            }
        }//for

        if (isSpace)
        {
            msgTemp = msgTemp.Substring(0, msgTemp.Length - 3);
        }

        return msgTemp;
    }

    public int computeMsgLabelNum(Transform text, string msg_,int RowNumPixel)
    {
        // Puts the text, with any position link converted, into the label, forces NGUI to
        // recompute its size, and returns the line count rounded up: height 60 at 28 pixels per
        // row gives 3.
        string msg = msg_;
        if(msg_.Contains(m_posLink))
        {
            msg = GetPosMsg(msg_);
        }
        #region 计算代表学习的label的高度
        TortaDorUITools.SetActive(text, true);//先显示出来
        UILabel labelCmp = text.GetComponent<UILabel>();
        if (labelCmp != null)
        {
            labelCmp.text = msg;
            labelCmp.UpdateNGUIText();
        }
        return (int)(Mathf.Ceil(labelCmp.localSize.y / RowNumPixel));
        #endregion
    }
    #endregion 聊天表情

    #region 语音聊天


    // 开始录音
    public void StartRecord()
    {
        // Stops playback and ends any capture already running on the device before the guards, so
        // calling this twice restarts cleanly. Without a microphone, device name or record source
        // it returns before setting IsRecording.
        m_recordSuccess = false;
        if (m_playAudio != null)
        {
            m_playAudio.Stop();
        }
        // Ends any capture still running before the guards below.
        Microphone.End(deviceName);
        if (micArray.Length == 0 || string.IsNullOrEmpty(deviceName) || m_recordAudio == null)
            return;
        if (SoundManager.isPlayBG)
        {
            SoundManager.instance.PauseBGMusic();//录音的时候暂停背景音乐
        }
        duration_record = 0;
        IsRecording = true;
        m_recordAudio.loop = false;
        m_recordAudio.mute = true;
        //录音
        m_recordAudio.clip = Microphone.Start(deviceName, false, RECORD_TIME, SAMPLES_RATE);
    }

    // 停止录音
    public void StopRecord()
    {
        // IsRecording is cleared first, so SysUpdate stops counting even when the microphone was
        // not recording. Background music is resumed only on the path where it was still
        // recording.
        IsRecording = false;

        if (!Microphone.IsRecording(deviceName))
        {
            return;
        }

        if (SoundManager.isPlayBG)
        {
            SoundManager.instance.ResumeBGMusic();//录音结束恢复背景音乐
        }

        // A positive position means samples were captured; otherwise a tip appears only when the
        // counter passed 1.
        if (Microphone.GetPosition(deviceName) > 0)
        {
            m_recordSuccess = true;
        }
        else if (duration_record > 1)
        {
            WindowRoot.ShowTips(79014);
        }  

        Microphone.End(deviceName);
    }

    public override void SysUpdate()
    {
        // The record counter runs at twice real time, so it passes RECORD_TIME after about five
        // real seconds and StopRecord is called; GetRecordIntTime and GetClipData work from this
        // same counter.
        base.SysUpdate();
        if (IsRecording)
        {
            duration_record += Time.deltaTime*2.0f;
            if (duration_record > RECORD_TIME)
            {
                // 录音结束
                StopRecord();
            }
        }
        // Playback state ends after playTime seconds taken from the message, not when the clip
        // finishes. Background music then resumes and the real-time voice speaker is switched on
        // whenever a non-silent channel is current and it is off.
        if (isPlaying)
        {
            playPosition += Time.deltaTime;
            if (playPosition >= playTime)
            {
                isPlaying = false;
                playPosition = 0.0f;
                playTime = 0.0f;
                if (SoundManager.isPlayBG)
                {
                    SoundManager.instance.ResumeBGMusic();
                }
                VoiceChatChannel channel = RTVoiceChatSys.Instance.GetCurrentChannel();
                if (channel != null && channel.ChatType != ChatMessageType.Silent && !RTVoiceChatSys.Instance.SpeakerState)
                {
                    RTVoiceChatSys.Instance.SpeakerState = true;
                } 
            }
        }
    }

    //以下为录制和播放语音的函数
    public byte[] GetClipData(out int len)
    {
        // Copies the whole clip into voiceFloatBuff but encodes only GetRecordIntTime() * 8000
        // samples (4 counted seconds gives 32000), then gzips the Speex bytes. len returns the
        // Speex byte count, and the result is a new array.
        if (m_recordAudio == null || m_recordAudio.clip == null)
        {
            len = 0;
            return null;
        }
        m_recordAudio.clip.GetData(voiceFloatBuff, 0);
        return Compress(SpeexCompress(voiceFloatBuff, GetRecordIntTime()*SAMPLES_RATE, out len),len);
    }

    public void PlayClipData(byte[] byteArr, int len, int time)
    {
        // Nothing plays while recording, in the login state, or when the data is empty.
        // Decompression is limited to 80000 bytes, len must fit inside the decompressed data, and
        // any exception is logged before returning, with play state untouched.
        if (byteArr == null || byteArr.Length == 0||m_playAudio == null || IsRecording||GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.LoginState)
        {
            return;
        }
        int outLen = 0;
        float[] decodeBytes = null;
        try
        {
            // The limit equals voiceByteBuff's length, keeping decoder input within the size the
            // voice buffers use.
            byte[] voiceData = Decompress(byteArr, voiceByteBuff.Length);
            if (voiceData == null || len < 0 || len > voiceData.Length)
            {
                return;
            }
            decodeBytes = SpeexDecompress(voiceData, len, out outLen);
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            return;
        }
        // Playback state is set only after decoding succeeds, so a bad clip leaves auto-play free
        // for the next message.
        isPlaying = true;
        playPosition = 0.0f;
        playTime = time;
        if (SoundManager.isPlayBG)
        {
            SoundManager.instance.PauseBGMusic();
        }
        VoiceChatChannel channel = RTVoiceChatSys.Instance.GetCurrentChannel();
        if (channel != null && channel.ChatType != ChatMessageType.Silent && RTVoiceChatSys.Instance.SpeakerState)
        {
            RTVoiceChatSys.Instance.SpeakerState = false;
        }
        // A new mono clip at 8000 Hz sized to the decoded sample count; the samples are copied out
        // first because voiceFloatBuff is shared.
        m_playAudio.clip = AudioClip.Create("playRecordClip", outLen, 1, SAMPLES_RATE, false, false);
        float[] clipData = new float[outLen];
        Array.Copy(decodeBytes, clipData, outLen);
        m_playAudio.clip.SetData(clipData, 0);
        m_playAudio.mute = false;
        m_playAudio.Play();
    }

    public void StopPlayData()
    {
        // Stops the sound only; isPlaying stays set until SysUpdate's timer runs out.
        if(m_playAudio != null)
        {
            m_playAudio.Stop();
        }
    }

    //float时间
    public float GetRecordFloatTime()
    {
        return duration_record;
    }
    //int时间
    public int GetRecordIntTime()
    {
        // Rounds the doubled counter up and caps it at 10: 3.2 gives 4, 12 gives 10.
        return Mathf.Min(Mathf.CeilToInt(duration_record), RECORD_TIME);
    }

    //float 语音buffy
    #region 音频压缩
    public byte[] Compress(byte[] byteArr, int inputLen)
    {
        // Gzips the first inputLen bytes and returns them as a new array.
        ICSharpCode.SharpZipLib.GZip.GZipOutputStream zip;
        MemoryStream hostStream = new MemoryStream();//存放压缩数据的内存
        Stream imgStream = hostStream;
        zip = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(imgStream);
        byte[] zipFile = byteArr;   //要压缩的字节byte[]数组
        zip.Write(zipFile, 0, inputLen); //压缩的开始位置和长度
        zip.Close();
        hostStream.ToArray();//将压缩后的内存数组返回
        return hostStream.ToArray();
    }

    //解压
    public byte[] Decompress(byte[] byteArr)
    {
        // Reads the gzip stream in 4 KB chunks until it ends, with no size limit.
        ICSharpCode.SharpZipLib.GZip.GZipInputStream zip;
        MemoryStream hostStream = new MemoryStream(byteArr);//要解压的byte[]数组转换为流
        zip = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(hostStream);//把压缩的流放在unzip

        MemoryStream putoutStream = new MemoryStream();//建立一个空的内存流 解压流放进去
        putoutStream.Position = 0;
        byte[] buf = new byte[4096];//读取缓冲区//每次写4096个字节
        int size = 0;
        while ((size = zip.Read(buf, 0, buf.Length)) > 0)
        {
            putoutStream.Write(buf, 0, size);//把文件的字节放进空的内存里
        }
        zip.Close();
        return putoutStream.ToArray();//最后返回已经解压后的数据
    }

    //解压，超过maxLength字节时返回null
    private byte[] Decompress(byte[] byteArr, int maxLength)
    {
        // Returns null once the output would pass maxLength: at a limit of 80000, 19 full chunks
        // make 77824 bytes and the next 4096 would exceed it. Both input streams are disposed by
        // the using blocks.
        using (MemoryStream hostStream = new MemoryStream(byteArr))
        using (ICSharpCode.SharpZipLib.GZip.GZipInputStream zip = new ICSharpCode.SharpZipLib.GZip.GZipInputStream(hostStream))
        {
            MemoryStream putoutStream = new MemoryStream();
            byte[] buf = new byte[4096];
            int size = 0;
            while ((size = zip.Read(buf, 0, buf.Length)) > 0)
            {
                if (putoutStream.Length + size > maxLength)
                {
                    return null;
                }
                putoutStream.Write(buf, 0, size);
            }
            return putoutStream.ToArray();
        }
    }
    #endregion

    //压缩函数
    public byte[] SpeexCompress(float[] input, int inputLen, out int length)
    {
        // Converts to shorts, then zero-pads up to the next whole frame; with the 160-sample frame
        // the existing comment notes, 32050 samples become 32160, and 32000 also gains a full
        // frame to 32160. If padding would overrun the buffer (80000 + 160), the length is cut
        // down to whole frames instead. The encoded bytes land in voiceByteBuff, which is
        // returned.
        short[] shortBuff = ToShortArray(input, inputLen);
        //窄带需要把原来的数据再补长补短<--->窄带一帧包含160个数据单位
        int frameRemainder = (inputLen % speexEnc.FrameSize);
        int outPutLen = inputLen + (speexEnc.FrameSize - frameRemainder);
        if (outPutLen > shortBuff.Length)
        {
            outPutLen = inputLen - frameRemainder;
        }
        else
        {
            for (int i = inputLen; i < outPutLen; ++i)
            {
                shortBuff[i] = 0;
            }
        }

        length = speexEnc.Encode(shortBuff, 0, outPutLen, voiceByteBuff, 0, inputLen);
        return voiceByteBuff;
    }

    //解压函数
    public float[] SpeexDecompress(byte[] data, int dataLengt, out int outputLen)
    {
        // Decodes into voiceShortBuff; the value returned through end sets the gain 32767/end, so
        // end 16383 gives about 2, later multiplied by 1.2.
        int end = 32767;
        outputLen = speexDec.Decode(data, 0, dataLengt, voiceShortBuff, 0, false,out end);
        return ToFloatArray(voiceShortBuff, outputLen, 32767.0f/end);
    }

    private short[] ToShortArray(float[] input, int inputLen)
    {
        // Clamps each sample to [-1, 1] and scales by 32767; Convert.ToInt16 rounds to the nearest
        // even value, so 0.5 becomes 16384.
        for (int i = 0; i < inputLen; i++)
        {
            voiceShortBuff[i] = Convert.ToInt16(Mathf.Clamp(input[i], -1.0F, 1.0F) * 32767.0f);
        }

        return voiceShortBuff;
    }

    private float[] ToFloatArray(short[] data, int inputLen, float enlargeVal)
    {
        //增大1.2倍数
        enlargeVal *= 1.2f;
        // reserverShortMax is overwritten on every call; each result is clamped, so with gain 1 a
        // sample of 30000 gives about 1.099 and is cut to 1.0.
        reserverShortMax = enlargeVal / 32767.0f;
        for (int i = 0; i < inputLen; i++)
        {
            voiceFloatBuff[i] = Mathf.Clamp(data[i] * reserverShortMax, -1.0f, 1.0f);
        } 

        return voiceFloatBuff;
    }

    private void InitChatVoice()
    {
        // The first listed device is used for recording; with no devices deviceName stays unset
        // and StartRecord will not record.
        micArray = Microphone.devices;//获取麦克风列表
        if(micArray != null && micArray.Length > 0)
            deviceName = micArray[0];//获取默认的麦克风设备

        //load auto play setting
        auto_play_world = (PlayerPrefs.GetInt("AutoPlayWorldVoice", 1) == 0 ? false : true);
        // Each switch defaults to on; the PlayerPrefs keys must match the ones SetAutoPlay writes.
        auto_play_guild = (PlayerPrefs.GetInt("AutoPlayGuildVoice", 1) == 0 ? false : true);
        auto_play_country = (PlayerPrefs.GetInt("AutoPlayCountryVoice", 1) == 0 ? false : true);
        auto_play_private = (PlayerPrefs.GetInt("AutoPlayPrivateVoice", 1) == 0 ? false : true);
        auto_play_command = (PlayerPrefs.GetInt("AutoPlayCommandVoice", 1) == 0 ? false : true);
        auto_play_team = (PlayerPrefs.GetInt("AutoPlayTeamVoice", 1) == 0 ? false : true);
    }

    public void PlayRecord()
    {
        // Replays the current clip without touching isPlaying, so this playback does not block
        // auto-play or pause other audio.
        if (m_playAudio.clip == null) return;
        m_playAudio.mute = false;
        m_playAudio.loop = false;
        m_playAudio.Play();
    }

    public bool IsPlaying()
    {
        return isPlaying;
    }

    public void SetAutoPlay(ChatMessageType type, bool state)
    {
        // Stores and saves the switch; other types are ignored. The country switch is read only by
        // IsAutoPlay, since country and room pushes check the world switch.
        switch (type)
        {
            case ChatMessageType.World:
                auto_play_world = state;
                PlayerPrefs.SetInt("AutoPlayWorldVoice", state ? 1 : 0);
                break;
            case ChatMessageType.Sociaty:
                auto_play_guild = state;
                PlayerPrefs.SetInt("AutoPlayGuildVoice", state ? 1 : 0);
                break;
            case ChatMessageType.Private:
                auto_play_private = state;
                PlayerPrefs.SetInt("AutoPlayPrivateVoice", state ? 1 : 0);
                break;
            case ChatMessageType.Country:
                auto_play_country = state;
                PlayerPrefs.SetInt("AutoPlayCountryVoice", state ? 1 : 0);
                break;
            case ChatMessageType.Command:
                auto_play_command = state;
                PlayerPrefs.SetInt("AutoPlayCommandVoice", state ? 1 : 0);
                break;
            case ChatMessageType.Team:
                auto_play_team = state;
                PlayerPrefs.SetInt("AutoPlayTeamVoice", state ? 1 : 0);
                break;
            default:
                break;
        }
    }

    public bool IsAutoPlay(ChatMessageType type)
    {
        switch (type)
        {
            case ChatMessageType.World:
                return auto_play_world;
            case ChatMessageType.Sociaty:
                return auto_play_guild;
            case ChatMessageType.Private:
                return auto_play_private;
            case ChatMessageType.Country:
                return auto_play_country;
            case ChatMessageType.Command:
                return auto_play_command;
            case ChatMessageType.Team:
                return auto_play_team;
            default:
                return false;
        }
    }

    #region 语音聊天ID
    private void InitSpokerList()
    {
        // Always two slots, matching the two spoker indices the server uses.
        spokerList.Clear();
        for (int i = 0; i < 2; i++)
        {
            spokerList.Add(new ChatSpokerInfo());
        }
    }

    private void RefreshSpoker(SCPackage msg)
    {
        // The server uses slots 1 and 2, stored at 0 and 1; the UI event carries the stored index,
        // and RefreshCommander uses 2 for the commander.
        if(msg.body.chatSetSpoker.index == 1 || msg.body.chatSetSpoker.index == 2)
        {
            spokerList[msg.body.chatSetSpoker.index - 1] = msg.body.chatSetSpoker.spoker;
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeCommander, msg.body.chatSetSpoker.index - 1);
        }
    }

    private void RefreshCommander(SCPackage msg)
    {
        commander = msg.body.chatSetCommander.commander;
        EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeCommander, 2);
    }

    /// <summary>
    /// Compares against both slots, including empty ones, which hold whatever rid a new
    /// ChatSpokerInfo has.
    /// </summary>
    public bool CheckIsInSpokerPosition(long rid)
    {
        for(int i = 0;i < spokerList.Count;i++)
        {
            if(spokerList[i].rid == rid)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckIsInCommanderPosition(long rid)
    {
        return rid == commander.rid;
    }

    public ChatSpokerInfo GetSpokerInfo(int index)
    {
        // An index outside 0 and 1, or an empty slot, gets a new blank ChatSpokerInfo that is not
        // stored.
        if (index == 0 || index == 1)
        {
            if (spokerList[index] != null)
            {
                return spokerList[index];
            }
            else
            {
                return new ChatSpokerInfo();
            }
        }
        else
        {
            return new ChatSpokerInfo();
        }
    }

    public ChatSpokerInfo GetCommanderInfo()
    {
        return commander;
    }

    //判断自己是否可以发言
    public bool CheckCanSpeakInCommander()
    {
        // The player may speak if they are the commander or hold either spoker slot.
        if(CAccMgr.Instance.RID == commander.rid)
        {
            return true;
        }
        for (int i = 0;i < spokerList.Count;i++)
        {
            if(spokerList[i] != null && CAccMgr.Instance.RID == spokerList[i].rid)
            {
                return true;
            }
        }
        return false;
    }

    //判断官衔是否可以发言
    public bool CheckMyJobHasSpeakPermissionInCommander()
    {
        // Only job ids 1, 3, 5 and 7 can speak.
        int job = CCountrySys.Instance.GetCurrentJob();
        if (job == 1 || job == 3 || job == 5 || job == 7)
        { return true; }
        return false;
    }

    //判断可以设置指挥官
    public bool CheckMyHasSetCommanderPermissionInCommander()
    {
        // Only spokers, not the commander, may appoint a commander.
        for(int i = 0;i < spokerList.Count;i++)
        {
            if(spokerList[i] != null && CAccMgr.Instance.RID == spokerList[i].rid)
            {
                return true;
            }
        }
        return false;
    }

    public void SendSetSpokerReq(int index)
    {
        // The response callback does nothing; the local slots change only through RefreshSpoker
        // and saveNetData.
        CSPackageBody cspb = new CSPackageBody();
        CSChatSetSpokerReq req = new CSChatSetSpokerReq();
        req.index = index;
        cspb.chatSetSpoker = req;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_SET_SPOKER, cspb, (SCPackage msg) => { }, null, true, false, true);
    }
    #endregion 语音聊天ID

    #region 语音聊天禁言
    public int GetForbidTimeInCountry()
    {
        // Local count raised by ForbidTimeInCountryAdd and replaced by each server snapshot.
        return m_forbidSpeckTime;
    }

    public void ForbidTimeInCountryAdd()
    {
        m_forbidSpeckTime++;
    }

    #endregion 语音聊天禁言
    #endregion 语音聊天

    #region createChatChannelFactory
    public ChatChannelFactory GetChannelFactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
    {
		// Picks the factory by channel type, with world as the fallback. Each returned factory is
		// a shared instance holding the given item and transforms, so it must be used before the
		// same type is requested again.
		switch(chatItem.m_chatType)
		{
			case ChatMessageType.World:
				return GetWorldChannelFactory(chatItem,trans,testTrans);
			case ChatMessageType.Country:
				return GetCountryChannelFactory(chatItem, trans, testTrans);
			case ChatMessageType.Sociaty:
				return GetSociatyChannelFactory(chatItem, trans, testTrans);
			case ChatMessageType.Command:
				return GetCommandChannelFactory(chatItem, trans, testTrans);
			case ChatMessageType.Private:
				return GetPrivateChannelFactory(chatItem, trans, testTrans);
			case ChatMessageType.ChatSystem:
				return GetChatSysChannelFactory(chatItem, trans, testTrans);		
			case ChatMessageType.RTPVPRoom:
				return GetRTPVPRoomChannelfactory(chatItem, trans, testTrans);
			case ChatMessageType.Host:
				return GetHostChannelfactory(chatItem, trans, testTrans);	
			case ChatMessageType.Team:
				return GetTeamChannelfactory(chatItem, trans, testTrans);		
			default:
				return GetWorldChannelFactory(chatItem,trans,testTrans);
		}
    }

    //全服
    private ChatChannelFactory GetWorldChannelFactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
    {
        // The same lazy-create-then-reconfigure pattern is used by every factory getter below.
        if (worldFactory == null)
        {
            worldFactory = new ChatWorldChannelFacotry();
        }
        worldFactory.SetChatItem(chatItem);
        worldFactory.SetTrans(trans);
        worldFactory.SetTestTrans(testTrans);
        return worldFactory;
    }

    //国家
    private ChatChannelFactory GetCountryChannelFactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
    {
        if (countryFactory == null)
        {
            countryFactory = new ChatCountryChannelFactory();
        }
        countryFactory.SetChatItem(chatItem);
        countryFactory.SetTrans(trans);
        countryFactory.SetTestTrans(testTrans);
        return countryFactory;
    }
    //军团
    private ChatChannelFactory GetSociatyChannelFactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
    {
        if (sociatyFactory == null)
        {
            sociatyFactory = new ChatSociatyChannelFactory();
        }
        sociatyFactory.SetChatItem(chatItem);
        sociatyFactory.SetTrans(trans);
        sociatyFactory.SetTestTrans(testTrans);
        return sociatyFactory;
    }
    //官捕
    private ChatChannelFactory GetCommandChannelFactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
    {
        if (commandFactory == null)
        {
            commandFactory = new ChatCommandChannelFactory();
        }
        commandFactory.SetChatItem(chatItem);
        commandFactory.SetTrans(trans);
        commandFactory.SetTestTrans(testTrans);
        return commandFactory;
    }
    //私人
    private ChatChannelFactory GetPrivateChannelFactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
    {
        if (privateFactory == null)
        {
            privateFactory = new ChatPrivateChannelFactory();
        }
        privateFactory.SetChatItem(chatItem);
        privateFactory.SetTrans(trans);
        privateFactory.SetTestTrans(testTrans);
        return privateFactory;
    }
    //系统
    private ChatChannelFactory GetChatSysChannelFactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
    {
        if (chatSysFactory == null)
        {
            chatSysFactory = new ChatSysChannelFactory();
        }
        chatSysFactory.SetChatItem(chatItem);
        chatSysFactory.SetTrans(trans);
        chatSysFactory.SetTestTrans(testTrans);
        return chatSysFactory;
    }

    //战场实时Room类
    private ChatChannelFactory GetRTPVPRoomChannelfactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
     {
        if (rtPVPRoomFactory == null)
        {
            rtPVPRoomFactory = new ChatRTPVPRoomChannelFactory();
         }
        rtPVPRoomFactory.SetChatItem(chatItem);
        rtPVPRoomFactory.SetTrans(trans);
        rtPVPRoomFactory.SetTestTrans(testTrans);
        return rtPVPRoomFactory;

    }//GetRTPVPRoomChannelfactory

    //巅峰对决主持人
    private ChatChannelFactory GetHostChannelfactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
    {
        if (hostFactory == null)
        {
            hostFactory = new ChatHostChannelFactory();
        }
        hostFactory.SetChatItem(chatItem);
        hostFactory.SetTrans(trans);
        hostFactory.SetTestTrans(testTrans);
        return hostFactory;

    }//GetHostChannelfactory

    private ChatChannelFactory GetTeamChannelfactory(ChatMessageItem chatItem, Transform trans, Transform testTrans)
    {
        if (teamFactory == null)
        {
            teamFactory = new ChatTeamChannelFactory();
        }
        teamFactory.SetChatItem(chatItem);
        teamFactory.SetTrans(trans);
        teamFactory.SetTestTrans(testTrans);
        return teamFactory;
    }
    #endregion createChatChannelFactory

    #region 聊天邀请
    public void ShowChatView(int rid)
    {
        // Requests the player's opponent details, and on a valid response opens a private
        // conversation with them: adds or moves the partner to the front, selects them in the chat
        // window, sets them as the current target, and opens the chat window.
        CSPackageBody pkg = new CSPackageBody();
        pkg.arenaOpponentInfoReq = new CSArenaOpponentInfoReq();

        PVPSys.EnemyInfo enemy = null;
        enemy = new PVPSys.EnemyInfo();
        pkg.arenaOpponentInfoReq.rid = rid;
        pkg.arenaOpponentInfoReq.type = (byte)PKDemonType.PLUNDER;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_OPPONENT_INFO, pkg, (SCPackage msg) => {
            if (msg.body != null && msg.body.arenaOpponentInfoRsp != null)
            {
                enemy.data = msg.body.arenaOpponentInfoRsp.detailInfo;
                int rank = -1;
                if (enemy.base_data != null && enemy.base_data.rank > 0)
                {
                    rank = enemy.base_data.rank;
                }
                enemy.base_data = msg.body.arenaOpponentInfoRsp.basicInfo;
                if (rank > 0 && enemy.base_data.rank <= 0)
                {
                    enemy.base_data.rank = rank;
                }
                CRoleInfo m_roleSend = new CRoleInfo(enemy.base_data.rid, enemy.base_data.name, enemy.base_data.level, enemy.base_data.avtar, 1, enemy.base_data.vip);
                m_roleSend.m_country = enemy.data.countryInfo.country;
                CChatSys.Instance.AddPrivateChatRole(m_roleSend);
                ChatMainWindow.m_select_privateBtn_index = GetRoleIndexInList(rid);
                ChatMainWindow.m_select_privateChat_roleID = rid;
                CChatSys.Instance.setCurSelectRoleInfoFromOther(m_roleSend);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, 1);
            }
            
        }, null, true, false, null, true, false, null);
    }
    #endregion

    #region 位置链接
    /// <summary>
    /// Expects "content=...map(x,z)..." once the link marker is removed. A missing part returns
    /// the text without the marker.
    /// </summary>
    public string GetPosMsg(string msg_space)
    {
        // Drops the marker, treats the last '='-separated part as "name(x,z...". "tag=Town(12,34)"
        // gives name Town, x 12, z 34, formats the position-link text with those, and links it
        // after "tag".
        string plainMsg = msg_space.Replace(m_posLink, "");
        string[] contents = plainMsg.Split('=');//content和poslink字段
        string[] poss = contents[contents.Length - 1].Split('(');
        if (poss.Length < 2) return plainMsg;
        string[] posXZ = poss[1].Split(',');
        if (posXZ.Length < 2) return plainMsg;
        string[] posZ = posXZ[1].Split(')');
        string poslinks = TextData.GetText(EnumText.CHATSYS_POSLINK, poss[0], posXZ[0], posZ[0]);
        return TortaDorString.LinkString(contents[0], poslinks);
    }

    #endregion
}
