/*
 * Runs a chat input bar that switches between typed text and hold-to-record voice, checks the
 * sender's level, cooldowns and cost, and sends a network request to the selected channel. Button
 * clicks and press or release events, plus a per-frame update while recording, all lead to
 * sendMsgData, then sendOwnMsg, then a per-channel sender that builds the request and calls
 * WindowRoot.SendNetRequest. Response callbacks clear the input box, store send timestamps and
 * refresh the channel display. The mode pair (m_inputType and m_lastInputType) and the channel
 * pair (m_chatType and m_lastChatType) let forced channel modes be undone later.
 * chat_voice_needUpdate and chat_voice_time tie the recording steps together: press starts
 * recording, the update polls its length, and release or a 10-second limit stops it and may send
 * the clip.
 */
using System;
using tortador;
using UnityEngine;

/// <summary>
/// 聊天输入
/// </summary>
public class ChatInput : ChatInputBase
{
    /// <summary>
    /// Current input mode. TEXT and POS both go through the text-sending path, and VOICE sends the
    /// clip recorded by CChatSys.
    /// </summary>
    public InputType m_inputType = InputType.TEXT;
    /// <summary>
    /// Mode in effect before the last toggle or SetInputType call. SetChannelTypeShow uses it to
    /// bring back the user's mode after leaving the Command channel, which forces VOICE.
    /// </summary>
    private InputType m_lastInputType = InputType.TEXT;
    Transform chat_root;
    Transform btn_record;
    Transform msg_input_root;
    Transform record_root;
    Transform btn_send_label_1;
    Transform btn_send_label_2;
    Transform record_diamond;
    Transform btn_normal_txt;
    UIInput m_txtInput;
    UILabel m_txtInputText;
    /// <summary>
    /// Gates the emotion event handler. The handler stays registered, but it only appends emotion
    /// text to the input while this is true.
    /// </summary>
    private bool m_state = false;
    /// <summary>
    /// True from a successful press on btn_normal until release, the 10-second auto-stop or
    /// StopRecord. ChatInputUpdate only polls while it is set, and ChatInputWidgetRelease ignores
    /// releases while it is false.
    /// </summary>
    bool chat_voice_needUpdate = false;
    /// <summary>
    /// Whole recorded seconds as last read by ChatInputUpdate. Every voice request copies this
    /// value into voice_time, so it reflects the most recent poll before sending.
    /// </summary>
    int chat_voice_time = 0;
    /// <summary>
    /// Channel most recently chosen through ChangeChatChannelType. Click reapplies it after
    /// switching modes.
    /// </summary>
    private ChatMessageType m_chatType = ChatMessageType.World;
    /// <summary>
    /// Previous channel. SetChannelTypeShow reads it to detect leaving Command, then overwrites it
    /// so the mode is restored only once.
    /// </summary>
    private ChatMessageType m_lastChatType = ChatMessageType.World;
    /// <summary>
    /// Set by SetChannelTypeShow when World has no free sends left. sendWorldChatInfoReq reads it
    /// before checking the diamond count.
    /// </summary>
    private bool m_needUseDiamond = false;

    /// <summary>
    /// Write-only switch for m_state. Lets the owner stop emotion input from reaching this bar.
    /// </summary>
    public bool STATE_Window
    {
        set { m_state = value; }
    }

    /// <summary>
    /// Looks up every child widget by name under the given root. If "msg_input" is not found,
    /// m_txtInput and m_txtInputText both stay null. The event handler is registered once for each
    /// constructed instance.
    /// </summary>
    public ChatInput(Transform trans, bool state = true)
    {
        chat_root = trans;
        btn_record = TortaDorUITools.GetTrans(chat_root, "btn_record");
        msg_input_root = TortaDorUITools.GetTrans(trans, "msg_input_root");

        record_root = TortaDorUITools.GetTrans(trans, "record_root");
        btn_send_label_1 = TortaDorUITools.GetTrans(msg_input_root, "Label_Type_1");
        btn_send_label_2 = TortaDorUITools.GetTrans(msg_input_root, "Label_Type_2");
        record_diamond = TortaDorUITools.GetTrans(record_root, "diamond");
        // The "txt" label under record_root/btn_normal. The World diamond badge hides it and the
        // normal state shows it again.
        btn_normal_txt = TortaDorUITools.GetTrans(TortaDorUITools.GetTrans(record_root, "btn_normal"), "txt");

        Transform input_msg = TortaDorUITools.GetTrans(msg_input_root, "msg_input");
        if (input_msg != null)
        {
            m_txtInput = input_msg.GetComponent<UIInput>();
            m_txtInputText = TortaDorUITools.GetTrans(input_msg, "txt_content").GetComponent<UILabel>();
        }
        m_state = true;
        // Adds this instance's handler to the shared EventSys. Nothing shown here removes it.
        AddTortaDorEvent();
    }

    #region 点击事件处理
    /// <summary>
    /// Dispatches a bar button by its name. message_type is the channel to send to, and
    /// private_chat_btn_index picks the private-chat target (only the Private channel uses it).
    /// </summary>
    public void Click(string click_name, ChatMessageType message_type, int private_chat_btn_index = -1)
    {
        // In the Command channel the mode toggle does nothing, because SetChannelTypeShow forces
        // VOICE there and hides btn_record.
        if (message_type == ChatMessageType.Command && click_name.Equals("btn_record"))
        {
            return;
        }
        switch (click_name)
        {
            case "btn_emotion":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_emotion_ui_window, true);
                break;
            case "btn_record":
                // Toggles the mode: TEXT becomes VOICE, and any other mode (VOICE or POS) becomes
                // TEXT. The previous mode is kept for later restoring.
                m_lastInputType = m_inputType;
                switch (m_inputType)
                {
                    case InputType.TEXT:
                        m_inputType = InputType.VOICE;
                        break;
                    default:
                        m_inputType = InputType.TEXT;
                        break;
                }
                ChangeInputType(m_inputType);
                // Reapplying the current channel refreshes the send-button labels or the diamond
                // badge, because SetChannelTypeShow chooses those widgets by m_inputType. It also
                // sets m_lastChatType equal to m_chatType.
                ChangeChatChannelType(m_chatType);
                break;
            case "btn_send":
                // Sends using the current mode. In VOICE mode this sends whatever clip CChatSys
                // currently holds.
                sendMsgData(m_inputType, message_type, private_chat_btn_index);
                break;
            default:
                break;
        }
    }
    #endregion

    #region touch事件处理
    /// <summary>
    /// Returns true only when recording actually started on btn_normal. Any other widget, or a
    /// failed check, returns false.
    /// </summary>
    public bool ChatInputWidgetPressed(Transform trans)
    {
        switch (trans.name)
        {
            case "btn_normal"://btn_chat_press
                VoiceChatChannel currentChannel = RTVoiceChatSys.Instance.GetCurrentChannel();
                // Recording is refused while the player is in a real-time voice channel whose type
                // is anything other than Silent.
                if (currentChannel != null && currentChannel.ChatType != ChatMessageType.Silent)
                {
                    WindowRoot.ShowTips(TextData.GetText(2000169));
                    return false;
                }
                // If the account level is below the chat system's unlock level, a tip shows the
                // required level and no recording starts.
                int functionOpenLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
                if (CAccMgr.Instance.Level < functionOpenLevel)
                {
                    WindowRoot.ShowTips(TextData.GetText(62008, functionOpenLevel.ToString()));
                    return false;
                }
                // Shows the pressed state, opens the record window and starts recording.
                // SetRecordWindowType only acts when ChatRecordShowWindow.Instance exists.
                TortaDorUITools.SetSprite(trans, "btn_chat_press2");
                TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(trans, "txt"), TextData.GetText(5166));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_record_ui_window, true);
                SetRecordWindowType(ChatRecordShowWindow.RecordShowType.RECORD_1);
                CChatSys.Instance.StartRecord();
                // Turns on polling in ChatInputUpdate and allows the matching release to finish
                // the recording.
                chat_voice_needUpdate = true;
                return true;
            default:
                break;
        }
        return false;
    }
    public void SetRecordRootTxt(string txt)
    {
        TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(record_root, "txt"), txt);
    }
    /// <summary>
    /// Returns false at once if no recording is active, so a release without a successful press has
    /// no effect.
    /// </summary>
    public bool ChatInputWidgetRelease(Transform trans, ChatMessageType message_type, int private_chat_btn_index = -1)
    {
        if (!chat_voice_needUpdate)
        {
            return false;
        }
        switch (trans.name)
        {
            case "btn_normal"://btn_chat_press
                // Checks the unlock level again before stopping the recording.
                int functionOpenLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
                if (CAccMgr.Instance.Level < functionOpenLevel)
                {
                    return false;
                }
                // Puts the button back to its released state and closes the record display before
                // stopping the recorder.
                TortaDorUITools.SetSprite(trans, "btn_chat_press1");
                TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(trans, "txt"), TextData.GetText(5165));
                SetRecordWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
                CChatSys.Instance.StopRecord();
                // Sends only if three things hold: the pointer is still inside btn_normal, the
                // clip is longer than 0.5 s, and the recorder reports success. Dragging off the
                // button (shown as RECORD_2) cancels the send, and so does a 0.4 s tap.
                if (chat_voice_needUpdate && WindowRoot.ClickPointInCollider("btn_normal") && CChatSys.Instance.GetRecordFloatTime() > 0.5f && CChatSys.Instance.m_recordSuccess)//确定打开录音
                {
                    sendMsgData(m_inputType, message_type, private_chat_btn_index);
                }
                // Clearing the flag ends per-frame polling and makes any later release return
                // false.
                chat_voice_needUpdate = false;
                return true;
            default:
                break;
        }
        return false;
    }
    #endregion

    #region 更新
    /// <summary>
    /// 聊天界面的更新
    /// </summary>
    public void ChatInputUpdate(ChatMessageType message_type, int private_chat_btn_index = -1)
    {
        // Meant to be called every frame. It does work only while a recording is active.
        if (chat_voice_needUpdate)
        {
            // Reads the current length in whole seconds. Voice requests later send this value as
            // voice_time.
            chat_voice_time = CChatSys.Instance.GetRecordIntTime();
            if (ChatRecordShowWindow.Instance != null)
            {
                // Shows progress against a fixed maximum of 10 seconds.
                ChatRecordShowWindow.Instance.SetProgress(chat_voice_time, 10);
            }
            // RECORD_1 shows while the pointer is over the button and RECORD_2 once it moves off.
            // Release uses the same collider test to decide whether to cancel.
            if (WindowRoot.ClickPointInCollider("btn_normal"))
            {
                SetRecordWindowType(ChatRecordShowWindow.RecordShowType.RECORD_1);
            }
            else
            {
                SetRecordWindowType(ChatRecordShowWindow.RecordShowType.RECORD_2);
            }
            // Auto-stops when the whole-second count reaches 10. For example, a read of 10 stops
            // the recording and sends only if the pointer is still on the button, the clip is over
            // 0.5 s and recording succeeded. The button is found through record_root because no
            // transform is passed in here.
            if (chat_voice_time >= 10)//自动到10s结束录音
            {
                Transform normalBtn = TortaDorUITools.GetTrans(record_root, "btn_normal");
                TortaDorUITools.SetSprite(normalBtn, "btn_chat_press1");
                TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(normalBtn, "txt"), TextData.GetText(5165));
                SetRecordWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
                CChatSys.Instance.StopRecord();
                // Clearing the flag here makes the user's later release return early, so the clip
                // cannot be sent a second time.
                chat_voice_needUpdate = false;
                if (WindowRoot.ClickPointInCollider("btn_normal") && CChatSys.Instance.GetRecordFloatTime() > 0.5f && CChatSys.Instance.m_recordSuccess)//确定打开录音
                {
                    sendMsgData(m_inputType, message_type, private_chat_btn_index);
                }
            }
        }
    }
    #endregion
    /// <summary>
    /// Sets the input's placeholder text. It depends on m_txtInput having been found in the
    /// constructor.
    /// </summary>
    public void SetInputTextDefaultText(string text)
    {
        m_txtInput.defaultText = text;
    }

    #region TortaDorEvent
    /// <summary>
    /// The handler casts the first event parameter to a string holding the emotion id and ignores
    /// the second.
    /// </summary>
    void AddTortaDorEvent()
    {
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChatEmotionEnter, (eventId, p1, p2) =>
        {
            if (m_state)
            {
                string emotionIdStr = (String)p1;
                ChatEmotionEnter(emotionIdStr);
            }
        });
    }

    /// <summary>
    /// Appends the id only if it fits in the remaining room. For example, with a limit of 50 and 45
    /// characters typed, "#12" fits (5 ≥ 3), but with 48 typed it is dropped (2 &lt; 3).
    /// </summary>
    private void ChatEmotionEnter(string emotionIdStr)
    {
        if (m_txtInput.characterLimit - m_txtInput.value.Length >= emotionIdStr.Length)
        {
            m_txtInput.value += emotionIdStr;
        }
    }
    #endregion

    #region 输入类型
    public InputType GetInputType()
    {
        return m_inputType;
    }

    private InputType GetLastInputType()
    {
        return m_lastInputType;
    }

    /// <summary>
    /// Records the previous mode on every call, even when nothing changes. For example,
    /// SetInputType(VOICE) while already in VOICE sets m_lastInputType to VOICE as well. Widgets
    /// are redrawn only on an actual change.
    /// </summary>
    private void SetInputType(InputType type)
    {
        m_lastInputType = m_inputType;
        if (m_inputType != type)
        {
            m_inputType = type;
            ChangeInputType(m_inputType);
        }
    }
    /// <summary>
    /// Swaps the toggle button's sprite and shows either the text root or the record root. POS and
    /// other values fall to default and change nothing.
    /// </summary>
    private void ChangeInputType(InputType type)
    {
        switch (type)
        {
            case InputType.TEXT:
                TortaDorUITools.SetSprite(btn_record, "btn_chat_record");
                TortaDorUITools.SetActive(record_root, false);
                TortaDorUITools.SetActive(msg_input_root, true);
                break;
            case InputType.VOICE:
                TortaDorUITools.SetSprite(btn_record, "btn_chat_keyboard");
                TortaDorUITools.SetActive(record_root, true);
                TortaDorUITools.SetActive(msg_input_root, false);
                break;
            default:
                break;
        }
    }


    #endregion

    #region 发送数据
    /// <summary>
    /// 发送消息
    /// </summary>
    void sendMsgData(InputType type, ChatMessageType message_type, int private_chat_btn_index)
    {
        // The level gate comes first, so nothing below runs for a player under the unlock level.
        int functionOpenLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
        if (CAccMgr.Instance.Level < functionOpenLevel)
        {
            WindowRoot.ShowTips(TextData.GetText(62008, functionOpenLevel.ToString()));
            return;
        }
        // POS is handled the same way as TEXT.
        if (type == InputType.TEXT || type == InputType.POS) //文本类型
        {
            // Both the displayed label text and the input value must be non-empty. The label's
            // text, not the input value, is what gets sent.
            if (m_txtInputText.text.Length > 0 && m_txtInput.value != "")
            {
                // Removes literal backslash-n sequences first, then real newline characters. For
                // example, "a\\nb\nc" becomes "abc".
                string sendMsg = m_txtInputText.text.Replace("\\n", "");
                sendMsg = sendMsg.Replace("\n", "");
                sendOwnMsg(sendMsg, message_type, type, private_chat_btn_index);
            }
            else
            {
                WindowRoot.ShowTips(400009);//输入不能为空
            }
        }
        else if (type == InputType.VOICE)//语音类型
        {
            // Voice messages pass an empty string. Each channel sender fetches the audio itself
            // from CChatSys.
            sendOwnMsg("", message_type, type, private_chat_btn_index);
        }
    }

    /// <summary>
    /// Replaces square brackets with full-width brackets before any channel sender runs, so
    /// bracketed text in the message is not read as NGUI label markup when shown.
    /// </summary>
    private void sendOwnMsg(string msg, ChatMessageType message_type, InputType type, int private_chat_btn_index)
    {
        msg = msg.Replace("[", "【");
        msg = msg.Replace("]", "】");

        // Channel types not listed here, such as ChatSystem or Silent, fall to default and nothing
        // is sent.
        switch (message_type)
        {
            case ChatMessageType.World:
                sendWorldChatInfoReq(msg, type);
                break;
            case ChatMessageType.Sociaty:
                sendSociatyChatInfoReq(msg, type);
                break;
            case ChatMessageType.Private:
                sendPrivateChatInfoReq(msg, type, private_chat_btn_index);
                break;
            case ChatMessageType.RTPVPRoom:
                sendRTPVPRoomChatInfoReq(msg, type);
                break;
            // Team chat is sent only while the player is in a team. Otherwise a tip is shown.
            case ChatMessageType.Team:
                {
                    //发送组队聊天
                    if (TeamSys.Instance.IsInTeam())
                    {
                        SendTeamChatInfoReq(msg, type);
                    }
                    else
                    {
                        WindowRoot.ShowTips(TextData.GetText(2000347));
                    }
                }
                break;
            case ChatMessageType.Country:
                sendCountryChatInfoReq(msg, type);
                break;
            case ChatMessageType.Command:
                sendCommandChatInfoReq(msg, type);
                break;
            case ChatMessageType.Host:
                SendHostChatInfoReq(msg, type);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Text is passed through CChatSys.replaceDisableString before the request is built. Voice
    /// needs no text.
    /// </summary>
    private void sendCountryChatInfoReq(string sendMsg, InputType type)
    {
        if (type == InputType.TEXT || type == InputType.POS) //文本类型
        {
            SendCountryChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
        }
        else if (type == InputType.VOICE)
        {
            SendCountryChatVoiceReq();
        }
    }

    /// <summary>
    /// Text request: type 1 with no voice data. target picks the channel on the shared CHAT_TALK
    /// command. The input box is cleared only in the response callback.
    /// </summary>
    private void SendCountryChatTxtReq(string sendMsg)
    {
        CSPackageBody body = new CSPackageBody();
        CSChatTalkReq req = new CSChatTalkReq();
        req.type = 1;
        req.msg = sendMsg;
        req.voice = null;
        req.voice_time = 0;
        req.voice_length = 0;
        req.target = 7;//国家
        body.chatTalk = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate(SCPackage msg)
        {
            m_txtInput.value = "";
        });
    }

    /// <summary>
    /// Voice request: type 2. GetClipData returns the clip bytes and sets their length through the
    /// out parameter, and voice_time comes from the last polled seconds. The callback is empty, so
    /// nothing is reset on success.
    /// </summary>
    private void SendCountryChatVoiceReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSChatTalkReq req = new CSChatTalkReq();
        req.type = 2;
        req.msg = "";
        int voice_length;
        req.voice = CChatSys.Instance.GetClipData(out voice_length);
        req.voice_time = chat_voice_time;
        req.voice_length = voice_length;
        req.target = 7;//国家
        body.chatTalk = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate(SCPackage msg)
        {
        });
    }

    /// <summary>
    /// Same text and voice split as the country channel, using the Command target.
    /// </summary>
    private void sendCommandChatInfoReq(string sendMsg, InputType type)
    {
        if (type == InputType.TEXT || type == InputType.POS) //文本类型
        {
            SendCommandChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
        }
        else if (type == InputType.VOICE)
        {
            SendCommandChatVoiceReq();
        }
    }

    /// <summary>
    /// Same layout as the country text request, with only the target value changed.
    /// </summary>
    private void SendCommandChatTxtReq(string sendMsg)
    {
        CSPackageBody body = new CSPackageBody();
        CSChatTalkReq req = new CSChatTalkReq();
        req.type = 1;
        req.msg = sendMsg;
        req.voice = null;
        req.voice_time = 0;
        req.voice_length = 0;
        req.target = 8;//指挥频道
        body.chatTalk = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate(SCPackage msg)
        {
            m_txtInput.value = "";
        });
    }

    /// <summary>
    /// Same layout as the country voice request, with only the target value changed.
    /// </summary>
    private void SendCommandChatVoiceReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSChatTalkReq req = new CSChatTalkReq();
        req.type = 2;
        req.msg = "";
        int voice_length;
        req.voice = CChatSys.Instance.GetClipData(out voice_length);
        req.voice_time = chat_voice_time;
        req.voice_length = voice_length;
        req.target = 8;//指挥频道
        body.chatTalk = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate(SCPackage msg)
        {
        });
    }

    /// <summary>
    /// Checks the World cooldown. It stores the current time in curTime, and the send callback
    /// later saves that value as the last send time. For example, with an interval of 30, a last
    /// send at 1000 and a current time of 1012, sub is 18, so the tip shows "18s" and the method
    /// returns false.
    /// </summary>
    public bool CheckCanSendWorldChat()
    {
        curTime = TimerSys.Instance.GetCurrentDateTimeLong();
        long realtime = curTime - m_lastWorldChtSendTime;
        long sub = (int)ConstantsData.GetValue(EnumConstants.EC_ChatWorldTimeVal) - realtime;
        if (sub > 0)
        {
            WindowRoot.ShowTips(TextData.GetText(400011) + sub + "s");
            return false;
        }
        return true;
    }

    /// <summary>
    /// 发送世界聊天
    /// </summary>
    private void sendWorldChatInfoReq(string sendMsg, InputType type)
    {
        //冷却时间
        if (!CheckCanSendWorldChat())
        {
            return;
        }
        // Blocks the send only when all three hold: free World sends are used up, the diamond
        // count is below the constant looked up by 30002, and the build is not the Southeast Asia
        // version. For example, with the flag set, 5 diamonds against a constant of 10 shows tip
        // 182115.
        if (m_needUseDiamond && PackSys.CreateInstance().GetDiamond(false) < (int)ConstantsData.GetValue(30002) && !Version.Instance.IsSoutheastAsia())
        {
            WindowRoot.ShowTips(182115);
            return;
        }
        if (type == InputType.TEXT || type == InputType.POS) //文本类型
        {
            SendWorldChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
        }
        else if (type == InputType.VOICE)
        {
            SendWorldChatVoiceReq();
        }
    }

    /// <summary>
    /// World chat uses its own command and a request type with no target. On success it saves the
    /// send time, clears the input, counts one more World send and refreshes the channel display,
    /// which can switch the labels to show the diamond cost. Analytics gets 0 for text.
    /// </summary>
    private void SendWorldChatTxtReq(string sendMsg)
    {
        CSPackageBody body = new CSPackageBody();
        CSChatWorldReq req = new CSChatWorldReq();
        req.type = 1;
        req.msg = sendMsg;
        req.voice = null;
        req.voice_time = 0;
        req.voice_length = 0;
        body.chatWorld = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_WORLD, body, delegate(SCPackage msg)
        {
            m_lastWorldChtSendTime = curTime;
            m_txtInput.value = "";
            CChatSys.Instance.AddWorldChatTimes();
            SetChannelTypeShow(ChatMessageType.World);
            DataEyeSys.Instance.onEventWorldChat(0);
        });
    }

    /// <summary>
    /// Voice version of the World send. It does not clear the text input, and it reports 1 to
    /// analytics.
    /// </summary>
    private void SendWorldChatVoiceReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSChatWorldReq req = new CSChatWorldReq();
        req.type = 2;
        req.msg = "";
        int voice_length;
        req.voice = CChatSys.Instance.GetClipData(out voice_length);
        req.voice_time = chat_voice_time;
        req.voice_length = voice_length;
        body.chatWorld = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_WORLD, body, delegate(SCPackage msg)
        {
            m_lastWorldChtSendTime = curTime;
            CChatSys.Instance.AddWorldChatTimes();
            SetChannelTypeShow(ChatMessageType.World);
            DataEyeSys.Instance.onEventWorldChat(1);
        });
    }

    /// <summary>
    /// 发送公会聊天
    /// </summary>
    private void sendSociatyChatInfoReq(string sendMsg, InputType type)
    {
        if (type == InputType.TEXT || type == InputType.POS) //文本类型
        {
            SendSociatyChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
        }
        else if (type == InputType.VOICE)
        {
            SendSociatyChatVoiceReq();
        }
    }

    /// <summary>
    /// Uses the CSChatSocialdReq body on the CHAT_SOCIAL command instead of CHAT_TALK.
    /// </summary>
    private void SendSociatyChatTxtReq(string sendMsg)
    {
        CSPackageBody body = new CSPackageBody();
        CSChatSocialdReq req = new CSChatSocialdReq();
        req.type = 1;
        req.msg = sendMsg;
        req.voice = null;
        req.voice_time = 0;
        req.voice_length = 0;
        body.chatSocial = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_SOCIAL, body, delegate(SCPackage msg)
        {
            m_txtInput.value = "";
        });
    }

    private void SendSociatyChatVoiceReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSChatSocialdReq req = new CSChatSocialdReq();
        req.type = 2;
        req.msg = "";
        int voice_length;
        req.voice = CChatSys.Instance.GetClipData(out voice_length);
        req.voice_time = chat_voice_time;
        req.voice_length = voice_length;
        body.chatSocial = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_SOCIAL, body, delegate(SCPackage msg)
        {
        });
    }

    /// <summary>
    /// Same text and voice split, for the team target. The caller has already checked team
    /// membership.
    /// </summary>
    private void SendTeamChatInfoReq(string sendMsg, InputType type)
    {
        if (type == InputType.TEXT || type == InputType.POS) //文本类型
        {
            SendTeamChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
        }
        else if (type == InputType.VOICE)
        {
            SendTeamChatVoiceReq();
        }
    }

    private void SendTeamChatTxtReq(string sendMsg)
    {
        CSPackageBody body = new CSPackageBody();
        CSChatTalkReq req = new CSChatTalkReq();
        req.type = 1;
        req.msg = sendMsg;
        req.voice = null;
        req.voice_time = 0;
        req.voice_length = 0;
        req.target = 10;//组队频道
        body.chatTalk = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate(SCPackage msg)
        {
            m_txtInput.value = "";
        });
    }

    private void SendTeamChatVoiceReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSChatTalkReq req = new CSChatTalkReq();
        req.type = 2;
        req.msg = "";
        int voice_length;
        req.voice = CChatSys.Instance.GetClipData(out voice_length);
        req.voice_time = chat_voice_time;
        req.voice_length = voice_length;
        req.target = 10;//组队频道
        body.chatTalk = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate (SCPackage msg)
        {
        });
    }

    /// <summary>
    /// Builds the request inline, with target 6 in both branches. The text branch filters the
    /// message through replaceDisableString, and the voice branch attaches the current clip.
    /// </summary>
    private void sendRTPVPRoomChatInfoReq(string sendMsg, InputType type)
    {
        CSPackageBody body = new CSPackageBody();
        CSChatTalkReq req = new CSChatTalkReq();
        if (type == InputType.VOICE)
        {
            req.type = 2;
            req.msg = "";
            int voice_length;
            req.voice = CChatSys.Instance.GetClipData(out voice_length);
            req.voice_time = chat_voice_time;
            req.voice_length = voice_length;
            req.target = 6;
            CChatSys.ChatMessageItem chatMessageItem = new CChatSys.ChatMessageItem(req.voice, req.voice_time, voice_length, null);
            chatMessageItem.m_chatType = ChatMessageType.RTPVPRoom;
        }
        else
        {
            req.type = 1;
            req.msg = CChatSys.Instance.replaceDisableString(sendMsg);
            req.voice = null;
            req.voice_time = 0;
            req.target = 6;
            CChatSys.ChatMessageItem chatMessageItem = new CChatSys.ChatMessageItem(sendMsg, null);
            chatMessageItem.m_chatType = ChatMessageType.RTPVPRoom;
        }

       
        body.chatTalk = req;


        // Clears the input after the response, whichever mode was used.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate(SCPackage msg)
        {
            m_txtInput.value = "";
        });
    }

    /// <summary>
    /// 发送私聊信息
    /// </summary>
    private void sendPrivateChatInfoReq(string sendMsg, InputType type, int private_chat_btn_index)
    {
        // Finds the private target by the button index. If none is found, a tip is shown and
        // nothing is sent.
        CRoleInfo roleInfo = CChatSys.Instance.GetPrivateChatRoleByIndex(private_chat_btn_index);
        if (roleInfo == null)
        {
            WindowRoot.ShowTips(400006);//私聊对象不能为空
        }
        else
        {
            if (type == InputType.VOICE)
            {
                CSPackageBody body = new CSPackageBody();
                CSChatPrivateReq req = new CSChatPrivateReq();
                req.type = 2;
                req.msg = "";
                sendMsg = "";
                req.rid = roleInfo.m_roleId;
                int voice_length;
                req.voice = CChatSys.Instance.GetClipData(out voice_length);
                req.voice_time = chat_voice_time;
                req.voice_length = voice_length;
                body.chatPrivate = req;
                // The local message item is built before sending and added to the private chat
                // list in the callback. It is added only when the target's role id differs from
                // this account's RID.
                CChatSys.ChatMessageItem chatMessageItem = new CChatSys.ChatMessageItem(req.voice, req.voice_time, req.voice_length, roleInfo);

                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_PRIVATE, body, delegate(SCPackage msg)
                {
                    m_txtInput.value = "";

                    // Rebuilds the placeholder around the target's name from text ids 400007 and
                    // 400008. For idn it uses a fixed phrase, and for tl the name goes at the end.
                    m_txtInput.defaultText = TextData.GetText(400007) + roleInfo.m_roleName + TextData.GetText(400008);
                    if (LocalSys.Instance.Language == EnumLocalLanguage.idn)
                    {
                        m_txtInput.defaultText = "ketik PM ke " + roleInfo.m_roleName + ":";
                    }
                    else if(LocalSys.Instance.Language == EnumLocalLanguage.tl)
                    {
                        m_txtInput.defaultText = TextData.GetText(400007) + TextData.GetText(400008)+ roleInfo.m_roleName;
                    }
                    if (roleInfo.m_roleId != (int)GameRoot.GetGameSystem<CAccMgr>().RID)
                    {
                        CChatSys.Instance.AddPrivateOwnMsgChatItem(chatMessageItem);
                    }
                });
            }
            else
            {
                CSPackageBody body = new CSPackageBody();
                CSChatPrivateReq req = new CSChatPrivateReq();
                req.type = 1;
                req.msg = CChatSys.Instance.replaceDisableString(sendMsg);
                // Reassigns sendMsg to the filtered text, so the local message item shows exactly
                // what was sent.
                sendMsg = req.msg;
                req.rid = roleInfo.m_roleId;
                req.voice = null;
                req.voice_time = 0;
                req.voice_length = 0;
                body.chatPrivate = req;
                CChatSys.ChatMessageItem chatMessageItem = new CChatSys.ChatMessageItem(sendMsg, roleInfo);

                WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_PRIVATE, body, delegate(SCPackage msg)
                {
                    m_txtInput.value = "";

                    m_txtInput.defaultText = TextData.GetText(400007) + roleInfo.m_roleName + TextData.GetText(400008);
                    if (LocalSys.Instance.Language == EnumLocalLanguage.idn)
                    {
                        m_txtInput.defaultText = "ketik PM ke " + roleInfo.m_roleName + ":";
                    }
                    else if (LocalSys.Instance.Language == EnumLocalLanguage.tl)
                    {
                        m_txtInput.defaultText = TextData.GetText(400007) + TextData.GetText(400008) + roleInfo.m_roleName;
                    }
                    if (roleInfo.m_roleId != (int)GameRoot.GetGameSystem<CAccMgr>().RID)
                    {
                        CChatSys.Instance.AddPrivateOwnMsgChatItem(chatMessageItem);
                    }
                });
            }
        }
    }

    private void SendHostChatInfoReq(string sendMsg, InputType type)
    {
        // Host chat accepts text only. Voice input returns here without any tip.
        if (type == InputType.VOICE)
        {//只能发文字
            return;
        }

        // Host cooldown works like the World one but uses HostChatInterval. For example, an
        // interval of 10 with 4 elapsed shows a tip with 6. curTime is shared with the World
        // check, so the callback stores whatever value curTime holds when the response arrives.
        curTime = TimerSys.Instance.GetCurrentDateTimeLong();
        long realtime = curTime - m_lastHostChtSendTime;
        long time = (int)ConstantsData.GetValue(EnumConstants.HostChatInterval) - realtime;
        if (time > 0)
        {
            WindowRoot.ShowTips(TextData.GetText(2000167, time.ToString()));
            return;
        }


        CSPackageBody body = new CSPackageBody();
        CSChatTalkReq req = new CSChatTalkReq();
        req.type = 1;
        req.msg = CChatSys.Instance.replaceDisableString(sendMsg);
        req.voice = null;
        req.voice_time = 0;
        req.target = 9;//房间
        body.chatTalk = req;

        // The cooldown timestamp is updated only on a response, so a failed request does not start
        // the cooldown.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, delegate(SCPackage msg)
        {
            m_txtInput.value = "";
            m_lastHostChtSendTime = curTime;
            DataEyeSys.Instance.onEventHostChat(0);
        });

    }
    #endregion

    #region 聊天频道选择
    /// <summary>
    /// Stores the old channel before applying the new one. SetChannelTypeShow relies on this to
    /// detect leaving Command.
    /// </summary>
    public void ChangeChatChannelType(ChatMessageType type)
    {
        m_lastChatType = m_chatType;
        m_chatType = type;
        SetChannelTypeShow(type);
    }

    /// <summary>
    /// ChatSystem hides the whole bar. Every other type shows it.
    /// </summary>
    void SetChannelTypeShow(ChatMessageType type)
    {
        if (type == ChatMessageType.ChatSystem)
        {
            TortaDorUITools.SetActive(chat_root, false);
        }
        else
        {
            TortaDorUITools.SetActive(chat_root, true);
        }

        // Command forces VOICE and Host forces TEXT. Both hide the mode toggle and open the
        // command window, passing the channel type as an int.
        if (type == ChatMessageType.Command || type == ChatMessageType.Host)
        {
            if (type == ChatMessageType.Command)
            {
                SetInputType(InputType.VOICE);
            }
            else
            {
                SetInputType(InputType.TEXT);
            }
         
            TortaDorUITools.SetActive(btn_record, false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_command_ui_window, true, (int)type);
        }
        else
        {
            // Undoes the forced mode after leaving Command. For example, from TEXT, entering
            // Command sets the last mode to TEXT and the current mode to VOICE. Switching to World
            // then finds VOICE ≠ TEXT and restores TEXT. Setting m_lastChatType to the new type
            // stops this from running again on later refreshes. Leaving Host does not trigger a
            // restore.
            if (m_lastChatType == ChatMessageType.Command)
            {
                if (GetInputType() != GetLastInputType())
                {
                    SetInputType(GetLastInputType());
                }
                m_lastChatType = type;
            }
            TortaDorUITools.SetActive(btn_record, true);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_command_ui_window, false);
        }

        // When World has no free sends left, the cost is shown: text mode swaps to the second send
        // label with the constant and a text string, and every other mode, including POS, shows
        // the diamond badge on the record button.
        if (type == ChatMessageType.World && !CChatSys.Instance.CheckHasWorldChatTimes())
        {
            m_needUseDiamond = true;
            if (m_inputType == InputType.TEXT)
            {
                TortaDorUITools.SetActive(btn_send_label_1, false);
                TortaDorUITools.SetActive(btn_send_label_2, true);
                TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(btn_send_label_2, "txt_name"), ConstantsData.GetValue(30002) + " " + TextData.GetText(182090));
            }
            else
            {
                //处理语音材料标示
                TortaDorUITools.SetActive(record_diamond, true);
                TortaDorUITools.SetActive(btn_normal_txt, false);
                TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(record_diamond, "num"), ConstantsData.GetValue(30002).ToString());
            }

        }
        else
        {
            // Free sends remain or the channel is not World, so no cost applies and the normal
            // labels come back.
            m_needUseDiamond = false;
            if (m_inputType == InputType.TEXT)
            {
                TortaDorUITools.SetActive(btn_send_label_1, true);
                TortaDorUITools.SetActive(btn_send_label_2, false);
            }
            else
            {
                TortaDorUITools.SetActive(record_diamond, false);
                TortaDorUITools.SetActive(btn_normal_txt, true);
            }
        }
        // In Command, if the player cannot speak as commander, record_root shows text 1100070.
        // Otherwise it shows text 5165, the same text the released record button uses.
        if (type == ChatMessageType.Command && !CChatSys.Instance.CheckCanSpeakInCommander())
        {
            SetRecordRootTxt(TextData.GetText(1100070));//未上指挥车无法发指挥频道
        }
        else
        {
            SetRecordRootTxt(TextData.GetText(5165));
        }
    }
    #endregion


    #region anim

    /// <summary>
    /// Does nothing when the record window instance does not exist.
    /// </summary>
    void SetRecordWindowType(ChatRecordShowWindow.RecordShowType type)
    {
        if (ChatRecordShowWindow.Instance != null)
        {
            ChatRecordShowWindow.Instance.SetWindowType(type);
        }
    }

    #endregion

    /// <summary>
    /// Cancels a recording without sending. Clearing the flag first makes later update polls and
    /// releases do nothing.
    /// </summary>
    public void StopRecord()
    {
        chat_voice_needUpdate = false;
        CChatSys.Instance.StopRecord();
        SetRecordWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
    }

    /// <summary>
    /// Closes the emotion and command windows if either is open. Recording state is left unchanged.
    /// </summary>
    public void CloseWindow()
    {
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_emotion_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_emotion_ui_window, false);
        }
        if (TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_command_ui_window))
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_command_ui_window, false);
        }
    }


}
