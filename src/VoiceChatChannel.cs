/*
 * Wraps one chat channel's voice room in the YouMe voice SDK, and subclasses change only the
 * permission checks and hooks. EnterChannel generates a room id, asks RTVoiceChatSys to prepare
 * the channel, then AfterPrepareMustData mutes the mic and joins the conference. SDK events arrive
 * through the Handle methods, and HandleCallEvent keeps m_isInRoom. Going on or off the mic runs
 * AboardMic, then the overridable CheckCanAboardMic, then TruelyAboardMic, which stores the state,
 * re-mutes the mic and fires a one-shot callback. In the Windows editor the SDK calls are skipped
 * and success is reported directly.
 */
using System;
using UnityEngine;
using YouMe;

public class VoiceChatChannel
{
    /// <summary>
    /// 聊天渠道的类型
    /// </summary>
    protected ChatMessageType m_type;
    protected EnumVoiceChannelType m_ChannelType;

    /// <summary>
    /// 当前使用的房间id, 即要加入的房间id
    /// </summary>
    protected string m_curRoomId;
    /// <summary>
    /// 当前已经加入的房间id
    /// </summary>
    protected string m_joinRoomId;

    /// <summary>
    /// 频道名称
    /// </summary>
    protected string m_channelName;

    /// <summary>
    /// 是否需要获取频道中的所有成员
    /// </summary>
    protected bool m_needUserList;
    /// <summary>
    /// 是否需要麦克风
    /// </summary>
    protected bool m_needMic;
    /// <summary>
    /// 是否需要获取扬声器
    /// </summary>
    protected bool m_needSpeaker;
    /// <summary>
    /// 是否需要通知状态改变
    /// </summary>
    protected bool m_needNotifyStatus;
    /// <summary>
    /// 是否说话
    /// </summary>
    protected bool m_isAboardMic;
    /// <summary>
    /// 背景音乐音量
    /// </summary>
    protected int m_bgmVolume;

    /// <summary>
    /// Upper bound on role_name entries before going on the mic is refused; read as an int from the
    /// constants table in Init.
    /// </summary>
    protected int m_maxAboardNum;

    /// <summary>
    /// Set true only by YOUME_CALL_CONNECTED and false by termination, a new entry or a failed
    /// leave.
    /// </summary>
    protected bool m_isInRoom;
    protected string[] m_memberList;

    /// <summary>
    /// 请求上麦的结果回调
    /// </summary>
    protected Action<bool> m_aboardMicCB;

    /// <summary>
    /// 进入频道的回调
    /// </summary>
    protected Action<YouMeCallEvent, YouMeErrorCode> m_eventCB;

    public ChatMessageType ChatType
    {
        get { return m_type; }
    }

    public EnumVoiceChannelType VoiceChannelType
    {
        get { return m_ChannelType; }
    }

    public string CurRoomID
    {
        get { return m_curRoomId; }
    }

    public string JoinRoomID
    {
        get { return m_joinRoomId; }
    }

    public string ChannelName
    {
        get { return m_channelName; }
    }

    /// <summary>
    /// 静音, 不能播放收到的所有声音, 但不能说话
    /// </summary>
    public bool MicPermission
    {
        get { return m_needMic; }
        set
        {
            m_needMic = value;
        }
    }
    /// <summary>
    /// 不播放声音, 但可以说话
    /// </summary>
    public bool SpeakerPermission
    {
        get { return m_needSpeaker; }
        set
        {
            m_needSpeaker = value;
        }
    }

    public bool IsAboardMic
    {
        // In the Windows editor only the flag counts; elsewhere an unmuted SDK microphone also
        // counts as being on the mic.
        get { return m_isAboardMic || (Application.platform != RuntimePlatform.WindowsEditor && !YouMeVoiceAPI.GetInstance().GetMicrophoneMute()); }
    }

    public virtual bool ShowSet
    {
        get
        {
            return false;
        } 
    }

    public virtual bool ShowGift
    {
        get
        {
            return false;
        }
    }

    public bool IsInRoom
    {
        get { return m_isInRoom; }
    }

    /// <summary>
    /// Resets all per-channel state; subclasses call this first and then assign their own flags.
    /// </summary>
    public virtual void Init(ChatMessageType chatType, EnumVoiceChannelType channelType, string channelName, string defaultRoomId = "")
    {
        m_type = chatType;
        m_ChannelType = channelType;
        m_curRoomId = defaultRoomId;
        m_joinRoomId = "";
        m_channelName = channelName;
        m_isInRoom = false;

        m_needUserList = false;
        m_needMic = true;
        m_needSpeaker = true;
        m_needNotifyStatus = false;
        m_isAboardMic = false;
        m_aboardMicCB = null;
        m_bgmVolume = 100;

        m_maxAboardNum = (int)ConstantsData.GetValue(501527);
    }

    /// <summary>
    /// Handle youme callback
    /// </summary>
    /// <param name="eventType"></param>
    public virtual void HandleCallEvent(YouMeCallEvent eventType)
    {
        // Only connected and terminated change the in-room flag; other events are ignored here.
        switch (eventType)
        {
            case YouMeCallEvent.YOUME_CALL_CONNECTED:
                m_isInRoom = true;
                break;
            case YouMeCallEvent.YOUME_CALL_TERMINATED:
                m_isInRoom = false;
                break;
        }
    }
    public virtual void HandleCallEventError(YouMeCallEvent eventType, YouMeErrorCode errorCode)
    {
    }

    public virtual void HandleCommonStatusEvent(COMMON_STATUS_EVENT_TYPE eventType, string userId, int status)
    {
    }

    public virtual void HandleMemberChangeEvent(string[] arrUserIds)
    {
        // Stores the array the SDK passed in, not a copy.
        m_memberList = arrUserIds;
    }

    public virtual void Release()
    {
    }

    public void EnterChannel(Action<YouMeCallEvent, YouMeErrorCode> cb)
    {
        // The room id is always regenerated from the chat type, replacing any default or SetRoom
        // value; an empty id fails at once and leaves m_eventCB unchanged.
        m_curRoomId = RTVoiceChatSys.Instance.GenRoomID(m_type);
        if (string.IsNullOrEmpty(m_curRoomId))
        {
            if (cb != null)
                cb(YouMeCallEvent.YOUME_CALL_INPROGRESS, YouMeErrorCode.YOUME_ERROR_INVALID_PARA);
            return;
        }

        // Stored before preparing because AfterPrepareMustData reports every outcome through
        // m_eventCB.
        m_eventCB = cb;
        PrepareMustData();
    }

    protected virtual void PrepareMustData()
    {
        RTVoiceChatSys.Instance.VoiceEnterChannel((int)VoiceChannelType, (bool suc) => { AfterPrepareMustData(suc); });
    }

    protected void AfterPrepareMustData(bool success)
    {
        if (success)
        {
            // Joining starts listen-only, and speaking needs a later AboardMic.
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                //静麦...只听
                YouMeVoiceAPI.GetInstance().SetMicrophoneMute(true);
            }
            AfterEnterChannel();

            // m_joinRoomId is recorded before the join result is known, so LeaveChannel can target
            // the room even if joining fails; m_isInRoom waits for the connected event.
            m_isInRoom = false;
            m_isAboardMic = false;
            m_joinRoomId = m_curRoomId;
            // Silent channels and the editor join no conference and report connected at once;
            // Silent stays out of room, so leaving it makes no SDK call.
            if (ChatType == ChatMessageType.Silent || Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (m_eventCB != null)
                    m_eventCB(YouMeCallEvent.YOUME_CALL_CONNECTED, YouMeErrorCode.YOUME_SUCCESS);

                if (ChatType == ChatMessageType.Silent)
                {
                    m_isInRoom = false;
                }
            }
            else
            {
                YouMeErrorCode iRet = YouMeVoiceAPI.GetInstance().JoinConference(RTVoiceChatSys.UserID, m_curRoomId, m_needUserList, m_needMic, m_needSpeaker, m_needNotifyStatus);
                // Only a failed return code is reported here; otherwise m_eventCB is not called by
                // this method.
                if (iRet != YouMeErrorCode.YOUME_SUCCESS)
                {
                    if (m_eventCB != null)
                        m_eventCB(YouMeCallEvent.YOUME_CALL_INPROGRESS, iRet);
                }
            }
        }
        else
        {
            if(m_eventCB != null)
                m_eventCB(YouMeCallEvent.YOUME_CALL_INPROGRESS, YouMeErrorCode.YOUME_ERROR_PREPARE_DATA_FAILED);
        }
    }

    protected virtual void AfterEnterChannel()
    {
    }

    /// <summary>
    /// 退出频道
    /// </summary>
    /// <param name="cb"></param>
    /// <returns></returns>
    public void LeaveChannel(Action<YouMeCallEvent, YouMeErrorCode> cb)
    {
		if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.zhubo_ui_window, ""))
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.zhubo_ui_window, false, 0, "");
		}

		// Off the editor, leaving turns the speaker off, mutes the mic and stops background music
		// before the room checks.
		if (Application.platform != RuntimePlatform.WindowsEditor)
		{
			RTVoiceChatSys.Instance.SpeakerState = false;

			//静麦...只听
			YouMeVoiceAPI.GetInstance().SetMicrophoneMute(true);

			RTVoiceChatSys.Instance.PlayBGM(false);
		}

		if (m_isAboardMic)
        {
            // Drops the mic locally without a server request; any pending AboardMic callback fires
            // with true.
            TruelyAboardMic(true, false);
        }

        // Never joined: the callback gets TERMWAITING with INVALID_PARA.
        if (string.IsNullOrEmpty(m_joinRoomId))
        {
            if (m_isAboardMic)
            {
                TruelyAboardMic(true, false);
            }

            if (cb != null)
                cb(YouMeCallEvent.YOUME_CALL_TERMWAITING, YouMeErrorCode.YOUME_ERROR_INVALID_PARA);
            return;
        }
        // Joined id recorded but not connected, as for Silent channels, counts as left with no SDK
        // call, and m_joinRoomId is kept.
        if (!m_isInRoom)
        {
            if (m_isAboardMic)
            {
                AboardMic(false, null);
            }

            if (cb != null)
                cb(YouMeCallEvent.YOUME_CALL_TERMINATED, YouMeErrorCode.YOUME_SUCCESS);

            return;
        }
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            m_isInRoom = false;
            if (cb != null)
                cb(YouMeCallEvent.YOUME_CALL_TERMINATED, YouMeErrorCode.YOUME_SUCCESS);
        }
        else
        {
            string oldRoomId = m_joinRoomId;
            // Cleared before the SDK call so it is empty whatever LeaveConference returns; on
            // success the terminated event, not this method, clears m_isInRoom.
            m_joinRoomId = "";

            YouMeErrorCode ret = YouMeVoiceAPI.GetInstance().LeaveConference(oldRoomId);
            if (ret != YouMeErrorCode.YOUME_SUCCESS)
            {
                // A failed leave still counts as out of room and reports TERMWAITING with the SDK
                // code.
                m_isInRoom = false;
                if (cb != null)
                    cb(YouMeCallEvent.YOUME_CALL_TERMWAITING, ret);
            }
        }
    }

    public virtual void SetRoom(object room)
    {
        // Non-string values are ignored, and EnterChannel overwrites this id anyway.
        if (room is string)
        {
            m_curRoomId = (string)room;
        }
    }

    /// <summary>
    /// 上麦
    /// </summary>
    public void AboardMic(bool state, Action<bool> cb)
    {
        // Stored first so both the limit refusal below and TruelyAboardMic deliver the result
        // through it.
        m_aboardMicCB = cb;

        //上麦 && 人数超限 提示
        if (state && RTVoiceChatSys.Instance.m_curVoiceChannelInfo.role_name.Count >= m_maxAboardNum)
        {
            WindowRoot.ShowTips(TextData.GetText(2000157));
            TruelyAboardMic(false, state);
            return;
        }

        CheckCanAboardMic(state);
    }

    protected virtual void CheckCanAboardMic(bool state)
    {
        // The base grants any change without asking the server; subclasses request it through
        // RTVoiceChatSys.
        TruelyAboardMic(true, state);
    }

    public void TruelyAboardMic(bool success = true,bool state = false)
    {
        if (success)
        {
            // The state and AfterAboardMic change only on success, but the mute below is
            // recomputed either way.
            m_isAboardMic = state;
            AfterAboardMic();
        }

        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            //静麦...只听
            YouMeVoiceAPI.GetInstance().SetMicrophoneMute(!m_isAboardMic || !RTVoiceChatSys.Instance.MicState);
        }

        if (m_aboardMicCB != null)
        {
            var tmpAboardMicCB = m_aboardMicCB;
            // Cleared before the call, so a callback that starts another AboardMic keeps the
            // callback it stores.
            m_aboardMicCB = null;
            tmpAboardMicCB(success);
        }
    }

    protected virtual void AfterAboardMic()
    {
    }

    public virtual bool CheckCanEnterChannel(bool needTips = true)
    {
        return true;
    }

    public virtual void OnReconnect()
    {
        // By default a reconnect drops the mic locally and fires any pending mic callback with
        // true.
        TruelyAboardMic(true, false);
    }
}
