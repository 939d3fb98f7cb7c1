// Stand-in of the YouMe voice chat SDK (namespace YouMe): keeps its own state (initialised, the room joined, the
// user, microphone and speaker mute, the background music's volume) and answers joins and leaves through the callback the game registers with
// SetCallback, on the next frame as the SDK does. No audio is recorded or played; the room has no other members.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace YouMe
{
    public enum YouMeCallEvent
    {
        YOUME_CALL_INPROGRESS = 0,
        YOUME_CALL_CONNECTED = 1,
        YOUME_CALL_TERMWAITING = 2,
        YOUME_CALL_TERMINATED = 3,
        YOUME_CALL_FAILED = 4,
    }

    public enum YouMeErrorCode
    {
        YOUME_SUCCESS = 0,
        YOUME_ERROR_API_NOT_SUPPORTED = -1,
        YOUME_ERROR_INVALID_PARA = -2,
        YOUME_ERROR_ALREADY_INIT = -3,
        YOUME_ERROR_NOT_INIT = -4,
        YOUME_ERROR_CHANNEL_EXIST = -5,
        YOUME_ERROR_CHANNEL_NOT_EXIST = -6,
        YOUME_ERROR_WRONG_STATE = -7,
        YOUME_ERROR_PREPARE_DATA_FAILED = -100,
    }

    public class YouMeVoiceAPI
    {
        static YouMeVoiceAPI s_Instance;

        // Call events: CONNECTED after a join, TERMINATED after a leave.
        Action<YouMeCallEvent, YouMeErrorCode> m_OnCallEvent;
        // Room members after a join that asked for the user list.
        Action<string[]> m_OnMemberChange;

        readonly List<Action> m_Pending = new List<Action>();
        GameObject m_Dispatcher;

        bool m_Inited;
        string m_UserId;
        string m_RoomId;
        bool m_MicMute = true;
        bool m_SpeakerMute;
        int m_BgmVolume = 100;

        public static YouMeVoiceAPI GetInstance()
        {
            if (s_Instance == null) s_Instance = new YouMeVoiceAPI();
            return s_Instance;
        }

        public bool IsInited { get { return m_Inited; } }
        public string RoomId { get { return m_RoomId; } }
        public string UserId { get { return m_UserId; } }
        public bool IsInRoom { get { return !string.IsNullOrEmpty(m_RoomId); } }

        public YouMeErrorCode Init(string appKey, string appSecret)
        {
            if (string.IsNullOrEmpty(appKey)) return YouMeErrorCode.YOUME_ERROR_INVALID_PARA;
            m_Inited = true;
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        public void SetCallback(Action<YouMeCallEvent, YouMeErrorCode> onCallEvent, Action<string[]> onMemberChange)
        {
            m_OnCallEvent = onCallEvent;
            m_OnMemberChange = onMemberChange;
        }

        public void SetMicrophoneMute(bool mute) { m_MicMute = mute; }
        public bool GetMicrophoneMute() { return m_MicMute; }
        public void SetSpeakerMute(bool mute) { m_SpeakerMute = mute; }
        public bool GetSpeakerMute() { return m_SpeakerMute; }
        // Volume (0 to 100) of the background music mixed into what the user sends.
        public void SetBackgroundMusicVolume(int volume) { m_BgmVolume = Math.Max(0, Math.Min(100, volume)); }
        public int GetBackgroundMusicVolume() { return m_BgmVolume; }

        // Starts joining the room; the result comes through the call-event callback (CONNECTED) on the next frame.
        // Needs Init first; only one room at a time: joining while in a room is refused with WRONG_STATE.
        public YouMeErrorCode JoinConference(string userId, string roomId, bool needUserList, bool needMic, bool needSpeaker, bool autoSendStatus)
        {
            if (!m_Inited) return YouMeErrorCode.YOUME_ERROR_NOT_INIT;
            if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(roomId)) return YouMeErrorCode.YOUME_ERROR_INVALID_PARA;
            if (!string.IsNullOrEmpty(m_RoomId)) return YouMeErrorCode.YOUME_ERROR_WRONG_STATE;
            m_UserId = userId;
            m_RoomId = roomId;
            m_MicMute = !needMic;
            m_SpeakerMute = !needSpeaker;
            Post(() =>
            {
                if (m_OnCallEvent != null) m_OnCallEvent(YouMeCallEvent.YOUME_CALL_CONNECTED, YouMeErrorCode.YOUME_SUCCESS);
                if (needUserList && m_OnMemberChange != null) m_OnMemberChange(new string[] { userId });
            });
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        // Starts leaving the room; TERMINATED comes through the call-event callback on the next frame.
        public YouMeErrorCode LeaveConference(string roomId)
        {
            if (string.IsNullOrEmpty(roomId)) return YouMeErrorCode.YOUME_ERROR_INVALID_PARA;
            if (m_RoomId != roomId) return YouMeErrorCode.YOUME_ERROR_CHANNEL_NOT_EXIST;
            m_RoomId = null;
            m_MicMute = true;
            Post(() =>
            {
                if (m_OnCallEvent != null) m_OnCallEvent(YouMeCallEvent.YOUME_CALL_TERMINATED, YouMeErrorCode.YOUME_SUCCESS);
            });
            return YouMeErrorCode.YOUME_SUCCESS;
        }

        void Post(Action a)
        {
            m_Pending.Add(a);
            if (m_Dispatcher == null)
            {
                m_Dispatcher = new GameObject("YouMeVoiceAPI");
                UnityEngine.Object.DontDestroyOnLoad(m_Dispatcher);
                m_Dispatcher.AddComponent<YouMeDispatcher>();
            }
        }

        // Runs the events waiting since the last frame.
        internal void Dispatch()
        {
            if (m_Pending.Count == 0) return;
            Action[] list = m_Pending.ToArray();
            m_Pending.Clear();
            foreach (Action a in list) a();
        }
    }

    // The SDK's messages reach the game in the frame loop.
    public class YouMeDispatcher : MonoBehaviour
    {
        void Update() { YouMeVoiceAPI.GetInstance().Dispatch(); }
    }
}
