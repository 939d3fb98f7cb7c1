/*
 * Drives push-to-talk voice chat for three channels, each tied to a button named btn_country,
 * btn_guild or btn_commander. A press checks for no live voice channel and the chat level, stores
 * the channel in message_type, shows the record window, starts recording and sets voice_update.
 * ChatInputVoiceUpdate must be called while recording to sample elapsed time, reflect the pointer
 * position in the window and stop at 10. Release or that limit stops recording and may send the
 * clip, while StopRecording cancels without sending.
 */
using ProtoBuf;
using zenrelin;
using LitJson;

public class ChatInputVoice : ChatInputBase
{
    /// <summary>
    /// Channel picked by the last accepted press. Release and update compare against it, so a
    /// release on a different button is ignored and recording goes on.
    /// </summary>
    private ChatMessageType message_type;

    /// <summary>
    /// True only between StartRecord and its matching StopRecord. It keeps release, update and
    /// StopRecording from stopping twice.
    /// </summary>
    private bool voice_update = false;
    /// <summary>
    /// Integer record time last sampled by ChatInputVoiceUpdate; the send requests report it as
    /// voice_time.
    /// </summary>
    private int chat_voice_time = 0;
    public void ChatInputWidgetPressed(UnityEngine.Transform trans)
    {
        // Presses on any other widget are ignored before any check or state change.
        if (trans.name != "btn_country" && trans.name != "btn_guild" && trans.name != "btn_commander")
            return;
        VoiceChatChannel channel = RTVoiceChatSys.Instance.GetCurrentChannel();
        // A joined real-time voice channel blocks recording unless its type is Silent; a null
        // channel passes.
        if (channel != null && channel.ChatType != ChatMessageType.Silent)
        {

            WindowRoot.ShowTips(TextData.GetText(2000169));
            return;
        }
        int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
        if (CAccMgr.Instance.Level < level)
        {
            WindowRoot.ShowTips(TextData.GetText(62008, level.ToString()));
            return;
        }
        if (trans.name == "btn_country")
        {
            message_type = ChatMessageType.Country;
        }
        else if (trans.name == "btn_guild")
        {
            message_type = ChatMessageType.Sociaty;
        }
        else if (trans.name == "btn_commander")
        {
            message_type = ChatMessageType.Command;
        }

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_record_ui_window, true);
        ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.RECORD_1);
        CChatSys.Instance.StartRecord();
        voice_update = true;
    }
    public void ChatInputWidgetRelease(UnityEngine.Transform trans)
    {
        if (voice_update == false)
        {
            return;
        }
        // Only the button that started the recording can end it.
        if (message_type == ChatMessageType.Country && trans.name == "btn_country" ||
                    message_type == ChatMessageType.Command && trans.name == "btn_commander" ||
                    message_type == ChatMessageType.Sociaty && trans.name == "btn_guild")
        {
            int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
            if (CAccMgr.Instance.Level < level)
            {
                return;
            }
            ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
            CChatSys.Instance.StopRecord();
            if (voice_update == true)
            {
                // For the clip to be sent, the pointer may be over any of the three buttons, not
                // just the starting one. Takes of 0.5 or less, or not marked successful, are
                // dropped.
                if (WindowRoot.ClickPointInCollider("btn_country") || WindowRoot.ClickPointInCollider("btn_guild") || WindowRoot.ClickPointInCollider("btn_commander"))
                {
                    if (CChatSys.Instance.GetRecordFloatTime() > 0.5 && CChatSys.Instance.m_recordSuccess != false)
                    {
                        SendVoiceMsg(message_type);
                    }
                }

            }
            voice_update = false;
        }
    }

    public void ChatInputVoiceUpdate()
    {
        if (voice_update == true)
        {
            chat_voice_time = CChatSys.Instance.GetRecordIntTime();
            // Progress is shown against 10, the same limit that ends the recording below.
            ChatRecordShowWindow.Instance.SetProgress(chat_voice_time, 10);

            // RECORD_1 while the pointer stays on the starting button, RECORD_2 once it moves off,
            // so the window shows where the pointer is.
            if ((message_type == ChatMessageType.Country && WindowRoot.ClickPointInCollider("btn_country")) ||
                (message_type == ChatMessageType.Command && WindowRoot.ClickPointInCollider("btn_commander")) ||
                (message_type == ChatMessageType.Sociaty && WindowRoot.ClickPointInCollider("btn_guild")))
            {
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.RECORD_1);
            }
            else
            {
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.RECORD_2);
            }

            // At the limit the recording stops itself. Here, unlike on release, the pointer must
            // be on the starting button for the send.
            if (chat_voice_time >= 10)
            {
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
                CChatSys.Instance.StopRecord();
                voice_update = false;
                if ((message_type == ChatMessageType.Country && WindowRoot.ClickPointInCollider("btn_country")) ||
                    (message_type == ChatMessageType.Command && WindowRoot.ClickPointInCollider("btn_commander")) ||
                    (message_type == ChatMessageType.Sociaty && WindowRoot.ClickPointInCollider("btn_guild")))
                {
                    if (CChatSys.Instance.GetRecordFloatTime() > 0.5 && CChatSys.Instance.m_recordSuccess != false)
                    {
                        SendVoiceMsg(message_type);
                    }
                }
            }
        }
    }

    public void StopRecording()
    {
        if (voice_update == true)
        {
            ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
            CChatSys.Instance.StopRecord();
            voice_update = false;
        }
    }

    void SendVoiceMsg(ChatMessageType type)
    {
        // Level is checked again just before sending, showing the same tip as on press.
        int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
        if (CAccMgr.Instance.Level < level)
        {
            WindowRoot.ShowTips(TextData.GetText(62008, level.ToString()));
            return;
        }
        // Types other than the three channels fall through without sending.
        switch (type)
        {
            case ChatMessageType.Country:
                {
                    SendCountryChatVoiceReq();
                }
                break;
            case ChatMessageType.Sociaty://军团
                {
                    SendSociatyChatVoiceReq();
                }
                break;
            case ChatMessageType.Command:
                {
                    SendCommandChatVoiceReq();
                }
                break;
        }
    }

    void SendSociatyChatVoiceReq()
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CSChatSocialdReq req = new tortador.CSChatSocialdReq();
        // Each request carries type 2 with an empty text. GetClipData returns the clip bytes and
        // writes their count into length, which is sent as voice_length.
        req.type = 2;
        req.msg = "";
        int length = 0;
        req.voice = CChatSys.Instance.GetClipData(out length);
        req.voice_time = chat_voice_time;
        req.voice_length = length;
        // Legion messages use the social request with no target. Country and command share the
        // talk request and differ only by target.
        body.chatSocial = req;
        // The reply handler is empty, so nothing follows the send on this side.
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_SOCIAL, body, delegate(tortador.SCPackage msg)
        {
        }, null, true, false, true);
    }
    void SendCountryChatVoiceReq()
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CSChatTalkReq req = new tortador.CSChatTalkReq();
        req.type = 2;
        req.msg = "";
        int length = 0;
        req.voice = CChatSys.Instance.GetClipData(out length);
        req.voice_time = chat_voice_time;
        req.voice_length = length;
        // Target 7 routes the talk request to the country channel; SendCommandChatVoiceReq uses 8.
        req.target =7;//国家
        body.chatTalk = req;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate(tortador.SCPackage msg)
        {
        }, null, true, false, true);
    }
    void SendCommandChatVoiceReq()
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        tortador.CSChatTalkReq req = new tortador.CSChatTalkReq();
        req.type = 2;
        req.msg = "";
        int length = 0;
        req.voice = CChatSys.Instance.GetClipData(out length);
        req.voice_time = chat_voice_time;
        req.voice_length = length;
        req.target = 8;//指挥
        body.chatTalk = req;
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate(tortador.SCPackage msg)
        {
        }, null, true, false, true);
    }
}
