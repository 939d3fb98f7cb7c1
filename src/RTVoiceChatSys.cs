using System;
using tortador;
using UnityEngine;
using YouMe;

/// <summary>
/// 实时语音系统: the voice channels (silent, host, guild, country), which one the player is in and
/// its state, the server's side of each channel (entering, speaking, speak mode, calling members)
/// and the voice SDK's events, handed to the current channel.
/// </summary>
public class RTVoiceChatSys : ISystem
{
    public static RTVoiceChatSys Instance = null;

    public enum EnumChatState
    {
        NonChannel = 0,
        Entering,
        Entered,
        Leaving,
        Reconnect,
    }

    // Level from which the host channel opens (0: no level needed).
    public static int OpenLv = 0;
    // Whether the host channel is hidden for this player.
    public static bool ScreenHost = false;
    // Whether the device is too old for voice chat.
    public static bool IsLowVersion = false;
    // Seconds the player has spent in the host channel (from the host task).
    public static int HostChannelTime = 0;

    // The speak modes of a channel (VoiceChannelInfo.speak_type).
    public const int SPEAK_TYPE_ORDER = 1;
    public const int SPEAK_TYPE_FREE = 2;

    // The player's id in the voice SDK.
    public static string UserID
    {
        get { return CAccMgr.Instance == null ? "" : CAccMgr.Instance.RID.ToString(); }
    }

    public VoiceChannelInfo m_curVoiceChannelInfo = new VoiceChannelInfo();
    // Whether the level-2 gift effect waits to be played.
    public bool m_isShowFxLv2 = false;
    // Whether the host left the mic on purpose (so it is not put back on reconnect).
    public bool m_hostNeedDisaboard = false;

    private TortaDorDictionary<ChatMessageType, VoiceChatChannel> m_channels = new TortaDorDictionary<ChatMessageType, VoiceChatChannel>();
    private VoiceChatChannel m_curChannel = null;
    private EnumChatState m_curState = EnumChatState.NonChannel;
    private bool m_micState = true;
    private bool m_speakerState = false;
    private int m_bgmVolume = 100;
    private bool m_isPaused = false;

    public EnumChatState CurState
    {
        get { return m_curState; }
    }

    // Whether the player lets the mic be used at all.
    public bool MicState
    {
        get { return m_micState; }
    }

    // Whether the speaker is playing the channel (turned off while a voice message plays).
    public bool SpeakerState
    {
        get { return m_speakerState; }
        set
        {
            m_speakerState = value;
            YouMeVoiceAPI.GetInstance().SetSpeakerMute(!value);
        }
    }

    public int BgmVolume
    {
        get { return m_bgmVolume; }
    }

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        base.Init();
        Instance = this;

        m_channels.Clear();
        AddChannel(new VoiceChatChannel(), ChatMessageType.Silent, EnumVoiceChannelType.None, "关闭语音");
        AddChannel(new HostVoiceChatChannel(), ChatMessageType.Host, EnumVoiceChannelType.Host, "主播频道");
        AddChannel(new GuildVoiceChatChannel(), ChatMessageType.Sociaty, EnumVoiceChannelType.Guild, "公会频道");
        AddChannel(new CountryVoiceChatChannel(), ChatMessageType.Country, EnumVoiceChannelType.Country, "国家频道");
        m_curChannel = m_channels[ChatMessageType.Silent];
        m_curState = EnumChatState.NonChannel;

        YouMeVoiceAPI.GetInstance().Init(GameRoot.GameName, "");
        YouMeVoiceAPI.GetInstance().SetCallback(OnCallEvent, OnMemberChange);

        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_VOICE_INFO, OnPushHostInfo);
        EventSys.Instance.AddHander(EEventType.NetReconnectSuccess, delegate(EEventType eventId, object p1, object p2)
        {
            if (m_curChannel != null && m_curState == EnumChatState.Entered)
            {
                m_curChannel.OnReconnect();
            }
        });
    }

    private void AddChannel(VoiceChatChannel channel, ChatMessageType chatType, EnumVoiceChannelType channelType, string name)
    {
        channel.Init(chatType, channelType, name);
        m_channels.Add(chatType, channel);
    }

    public override void Reset()
    {
        base.Reset();
        LeaveCurrentChannel(null);
        m_curVoiceChannelInfo = new VoiceChannelInfo();
        m_curChannel = m_channels.ContainsKey(ChatMessageType.Silent) ? m_channels[ChatMessageType.Silent] : null;
        m_curState = EnumChatState.NonChannel;
    }

    public override void Release()
    {
        base.Release();
        LeaveCurrentChannel(null);
        for (int i = 0; i < m_channels.Count; ++i)
        {
            m_channels.GetValue(i).Release();
        }
    }

    //============================== channels ==============================

    /// <summary>
    /// Whether voice chat can be used on this device.
    /// </summary>
    public bool CanUseVoiceChat()
    {
        return !IsLowVersion && YouMeVoiceAPI.GetInstance().IsInited;
    }

    public VoiceChatChannel GetCurrentChannel()
    {
        return m_curChannel;
    }

    public VoiceChatChannel GetChannelByType(ChatMessageType chatType)
    {
        VoiceChatChannel channel;
        m_channels.TryGetValue(chatType, out channel);
        return channel;
    }

    /// <summary>
    /// The channels, the current one first.
    /// </summary>
    public TortaDorDictionary<ChatMessageType, VoiceChatChannel> GetAllChannels()
    {
        TortaDorDictionary<ChatMessageType, VoiceChatChannel> channels = new TortaDorDictionary<ChatMessageType, VoiceChatChannel>();
        if (m_curChannel != null)
        {
            channels.Add(m_curChannel.ChatType, m_curChannel);
        }
        for (int i = 0; i < m_channels.Count; ++i)
        {
            ChatMessageType chatType = m_channels.GetKey(i);
            if (chatType == ChatMessageType.Host && ScreenHost)
            {
                continue;
            }
            if (!channels.ContainsKey(chatType))
            {
                channels.Add(chatType, m_channels.GetValue(i));
            }
        }
        return channels;
    }

    public bool IsInVoiceChatChannel()
    {
        return m_curChannel != null && m_curChannel.ChatType != ChatMessageType.Silent && m_curState == EnumChatState.Entered;
    }

    /// <summary>
    /// The voice room of a channel: one host room, one per guild, one per country; "" when the
    /// player has no room there.
    /// </summary>
    public string GenRoomID(ChatMessageType chatType)
    {
        switch (chatType)
        {
            case ChatMessageType.Silent:
                return "silent";
            case ChatMessageType.Host:
                return "host";
            case ChatMessageType.Sociaty:
                return GuildSys.Instance.CheckHasJoinGuild() ? "guild_" + GuildSys.Instance.m_data.m_guildID : "";
            case ChatMessageType.Country:
                return "country_" + CAccMgr.Instance.CountryType;
        }
        return "";
    }

    /// <summary>
    /// Leaves the current channel and enters the one of chatType.
    /// </summary>
    public void EnterChannel(ChatMessageType chatType)
    {
        VoiceChatChannel channel = GetChannelByType(chatType);
        if (channel == null || !channel.CheckCanEnterChannel())
        {
            return;
        }
        if (channel == m_curChannel && (m_curState == EnumChatState.Entered || m_curState == EnumChatState.Entering))
        {
            return;
        }

        LeaveCurrentChannel(delegate()
        {
            m_curChannel = channel;
            m_curState = EnumChatState.Entering;
            m_curVoiceChannelInfo.SetData((int)channel.VoiceChannelType);
            RefreshMainView();
            UpdateVoiceChatChannel(true);
            channel.EnterChannel(delegate(YouMeCallEvent evt, YouMeErrorCode code)
            {
                bool entered = code == YouMeErrorCode.YOUME_SUCCESS && evt == YouMeCallEvent.YOUME_CALL_CONNECTED;
                if (entered)
                {
                    m_curState = EnumChatState.Entered;
                    SpeakerState = true;
                }
                else
                {
                    m_curState = EnumChatState.NonChannel;
                    m_curChannel = GetChannelByType(ChatMessageType.Silent);
                }
                RefreshMainView();
                // A failed entry puts the player back in the silent channel.
                UpdateVoiceChatChannel(!entered);
            });
        });
    }

    private void LeaveCurrentChannel(Action cb)
    {
        if (m_curChannel == null || m_curState == EnumChatState.NonChannel)
        {
            if (cb != null)
            {
                cb();
            }
            return;
        }

        m_curState = EnumChatState.Leaving;
        m_curChannel.LeaveChannel(delegate(YouMeCallEvent evt, YouMeErrorCode code)
        {
            m_curState = EnumChatState.NonChannel;
            if (cb != null)
            {
                cb();
            }
        });
        // A channel that was never joined answers at once; one that was answers when the SDK
        // reports TERMINATED (OnCallEvent).
    }

    // The voice SDK's call events go to the current channel.
    private void OnCallEvent(YouMeCallEvent evt, YouMeErrorCode code)
    {
        if (m_curChannel == null)
        {
            return;
        }
        if (code == YouMeErrorCode.YOUME_SUCCESS)
        {
            m_curChannel.HandleCallEvent(evt);
        }
        else
        {
            m_curChannel.HandleCallEventError(evt, code);
        }

        if (evt == YouMeCallEvent.YOUME_CALL_CONNECTED && m_curState == EnumChatState.Entering)
        {
            m_curState = EnumChatState.Entered;
            SpeakerState = true;
            RefreshMainView();
            UpdateVoiceChatChannel(false);
        }
        else if (evt == YouMeCallEvent.YOUME_CALL_TERMINATED || evt == YouMeCallEvent.YOUME_CALL_FAILED)
        {
            if (m_curState != EnumChatState.Entering)
            {
                m_curState = EnumChatState.NonChannel;
            }
            RefreshMainView();
            UpdateVoiceChatChannel(false);
        }
    }

    private void OnMemberChange(string[] members)
    {
        if (m_curChannel != null)
        {
            m_curChannel.HandleMemberChangeEvent(members);
        }
    }

    /// <summary>
    /// Tells the main window the voice state changed.
    /// </summary>
    public void RefreshMainView()
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshMainWindow);
    }

    /// <summary>
    /// Tells the main window's voice panel: channelChanged when the current channel is another
    /// one (the channel list is set up again), else only the channel's state changed.
    /// </summary>
    private void UpdateVoiceChatChannel(bool channelChanged)
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateVoiceChatChannel, channelChanged);
    }

    public void PauseVoiceChat()
    {
        m_isPaused = true;
        YouMeVoiceAPI.GetInstance().SetSpeakerMute(true);
        YouMeVoiceAPI.GetInstance().SetMicrophoneMute(true);
    }

    public void ResumeVoiceChat()
    {
        if (!m_isPaused)
        {
            return;
        }
        m_isPaused = false;
        YouMeVoiceAPI.GetInstance().SetSpeakerMute(!m_speakerState);
        if (m_curChannel != null)
        {
            YouMeVoiceAPI.GetInstance().SetMicrophoneMute(!m_curChannel.IsAboardMic || !m_micState);
        }
    }

    //============================== host ==============================

    /// <summary>
    /// Takes the host of the host channel from the server's data.
    /// </summary>
    public void OnPushHostInfo(SCPackage msg)
    {
        if (msg == null || msg.body == null || msg.body.voiceInfo == null || msg.body.voiceInfo.anchor == null)
        {
            return;
        }
        m_curVoiceChannelInfo.SetHostData(msg.body.voiceInfo.anchor.name, msg.body.voiceInfo.anchor.rid);
        RefreshMainView();
        // The host panel shows the new host's name and photo.
        EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdateHostPhoto);
    }

    public bool IsHost()
    {
        return m_curVoiceChannelInfo.host_rid != 0 && m_curVoiceChannelInfo.host_rid == CAccMgr.Instance.RID;
    }

    /// <summary>
    /// The name of who speaks now in the channel: the host in the host channel, else the first
    /// on the mic; "" when nobody does.
    /// </summary>
    public string SpeakHostName()
    {
        if (m_curChannel != null && m_curChannel.ChatType == ChatMessageType.Host)
        {
            return m_curVoiceChannelInfo.host_name;
        }
        if (m_curVoiceChannelInfo.role_name != null && m_curVoiceChannelInfo.role_name.Count > 0)
        {
            return m_curVoiceChannelInfo.role_name[0];
        }
        return "";
    }

    /// <summary>
    /// The host's photo; the game has none to show, so the default picture is used.
    /// </summary>
    public Texture2D GetHostPhoto()
    {
        return null;
    }

    /// <summary>
    /// While the host is on the mic the game's music stops, so the channel's own background music
    /// (at BgmVolume) and the host are heard; it comes back when the host leaves the mic.
    /// </summary>
    public void PlayBGM(bool play)
    {
        if (play)
        {
            SoundManager.instance.PauseBGMusic();
        }
        else
        {
            SoundManager.instance.ResumeBGMusic();
        }
    }

    /// <summary>
    /// Volume (0 to 100) of the channel's background music, which the voice SDK mixes in.
    /// </summary>
    public void SetBGMVolume(int volume)
    {
        m_bgmVolume = Mathf.Clamp(volume, 0, 100);
        YouMeVoiceAPI.GetInstance().SetBackgroundMusicVolume(m_bgmVolume);
    }

    //============================== server ==============================

    private int GetCurChannelType()
    {
        return m_curChannel == null ? 0 : (int)m_curChannel.VoiceChannelType;
    }

    /// <summary>
    /// Asks the server to enter a channel; its reply gives who is on the mic and the speak mode.
    /// </summary>
    public void VoiceEnterChannel(int channelType, Action<bool> cb)
    {
        CSPackageBody body = new CSPackageBody();
        body.voiceEnterChannel = new CSVoiceEnterChannel();
        body.voiceEnterChannel.channel_type = channelType;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_VOICE_ENTER_CHANNEL, body, delegate(SCPackage msg)
        {
            if (msg.body.voiceEnterChannel != null)
            {
                m_curVoiceChannelInfo.SetData(msg.body.voiceEnterChannel);
            }
            if (cb != null)
            {
                cb(true);
            }
        }, delegate()
        {
            if (cb != null)
            {
                cb(false);
            }
        });
    }

    /// <summary>
    /// Asks the server to go on (state true) or off the mic.
    /// </summary>
    public void VoiceRequestToSpeak(int channelType, bool state, Action<bool> cb)
    {
        CSPackageBody body = new CSPackageBody();
        CS_CMD cmd;
        if (state)
        {
            cmd = CS_CMD.CS_LOGIC_CMD_VOICE_REQUEST_TO_SPEAK;
            body.voiceRequestToSpeak = new CSVoiceRequestToSpeak();
            body.voiceRequestToSpeak.channel_type = channelType;
        }
        else
        {
            cmd = CS_CMD.CS_LOGIC_CMD_VOICE_END_SPEAK;
            body.voiceEndSpeak = new CSVoiceEndSpeak();
            body.voiceEndSpeak.channel_type = channelType;
        }
        CNetSys.Instance.SendNetMsg(cmd, body, delegate(SCPackage msg)
        {
            if (msg.body.voiceRequestToSpeak != null)
            {
                m_curVoiceChannelInfo.role_name = msg.body.voiceRequestToSpeak.role_name_list;
            }
            if (cb != null)
            {
                cb(true);
            }
        }, delegate()
        {
            if (cb != null)
            {
                cb(false);
            }
        });
    }

    public bool IsFreeMic()
    {
        return m_curVoiceChannelInfo.speak_type == SPEAK_TYPE_FREE;
    }

    /// <summary>
    /// Switches the current channel between free mic and mic in order.
    /// </summary>
    public void ChangeSpeakMode()
    {
        CSPackageBody body = new CSPackageBody();
        body.voiceChangeSpeakMode = new CSVoiceChangeSpeakMode();
        body.voiceChangeSpeakMode.channel_type = GetCurChannelType();
        body.voiceChangeSpeakMode.speak_type = IsFreeMic() ? SPEAK_TYPE_ORDER : SPEAK_TYPE_FREE;
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_VOICE_SWITCH_SPEAK_MODE, body, delegate(SCPackage msg)
        {
            if (msg.body.voiceChangeSpeakMode != null)
            {
                m_curVoiceChannelInfo.speak_type = msg.body.voiceChangeSpeakMode.speak_type;
            }
            RefreshMainView();
            EventSys.Instance.AddEvent(EEventType.UI_Msg_ChangeVoiceChatMode, m_curVoiceChannelInfo.speak_type);
        });
    }

    /// <summary>
    /// Calls the channel's members to come in.
    /// </summary>
    public void CallPeople(Action<bool> cb)
    {
        CSPackageBody body = new CSPackageBody();
        body.voiceCallRole = new CSVoiceCallRole();
        body.voiceCallRole.channel_type = GetCurChannelType();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_VOICE_CALL_ROLE, body, delegate(SCPackage msg)
        {
            if (cb != null)
            {
                cb(true);
            }
        }, delegate()
        {
            if (cb != null)
            {
                cb(false);
            }
        });
    }

    /// <summary>
    /// Asks when calling members is possible again (m_curVoiceChannelInfo.outTS).
    /// </summary>
    public void PullCallCDInfo(Action<bool> cb)
    {
        CSPackageBody body = new CSPackageBody();
        body.voiceCallRoleCD = new CSVoiceCallRoleCD();
        body.voiceCallRoleCD.channel_type = GetCurChannelType();
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_VOICE_CALL_ROLE_CD, body, delegate(SCPackage msg)
        {
            if (msg.body.voiceCallRoleCD != null)
            {
                m_curVoiceChannelInfo.outTS = msg.body.voiceCallRoleCD.outTS;
                m_curVoiceChannelInfo.has_pull_outTS = true;
            }
            if (cb != null)
            {
                cb(true);
            }
        }, delegate()
        {
            if (cb != null)
            {
                cb(false);
            }
        });
    }
}
