/*
 * Drives a voice chat panel with two layouts, chosen by the state passed to InitWindow: state 4
 * shows two speaker seats and a commander seat, and state 9 shows the channel host's name and
 * photo. CreateWindow caches the seat and host transforms and registers two event handlers.
 * InitWindow then stores the state and fills in the chosen layout. A click on a seat runs
 * permission and occupancy checks that end in a tip, in a confirmation dialog whose OK sends a
 * seat request, or in the appoint window whose OK sends a set commander request. While the window
 * is open, incoming events redraw a single seat or the host photo.
 */
using UnityEngine;
using tortador;

public class ChatCommandWindow : WindowRoot
{
    /// <summary>
    /// m_spoker_1, m_spoker_2 and m_commander are the roots of positions 0, 1 and 2. Each holds
    /// name, mic_on and mic_off children, and the two speaker seats also hold a job label.
    /// </summary>
    private Transform m_spoker_1;
    private Transform m_spoker_2;
    private Transform m_commander;
    /// <summary>
    /// Root of the host layout, shown only in state 9. OnUpdateHostPhoto checks its activeSelf to
    /// tell which layout is up.
    /// </summary>
    private Transform m_hostRoot;
    private Transform m_hostName;
    /// <summary>
    /// Both sit on the same photo node: the texture shows a loaded host photo and the sprite is the
    /// fallback. SetupHostInfo enables one and disables the other.
    /// </summary>
    private UITexture m_hostPhoto;
    private UISprite m_defaultHostPhoto;

    /// <summary>
    /// Layout selector kept from the last opening call. Only 4 and 9 change what is shown; any
    /// other value leaves the seats and the host root untouched.
    /// </summary>
    private int m_state;
    //初始化字段
    public override void InitWindow(bool open = true, int state = 0)
    {
        //进行必要的模型摄像机初始化        
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            // The state is stored only when opening, so a closing call keeps the previous value.
            m_state = state;
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Transforms are cached before the handlers are added, because both handlers read them as
        // soon as an event arrives while the window is open.
        InitTransformAndGameObject();
        InitVariable();
        InitSysEvent();
    }

    private void InitTransformAndGameObject()
    {
        m_spoker_1 = GetTrans("spoker_1");
        m_spoker_2 = GetTrans("spoker_2");
        m_commander = GetTrans("commander_1");
        m_hostRoot = GetTrans("zhubo");
        // The host name label sits two levels down, under bg_mic inside the host root.
        m_hostName = GetTrans(GetTrans(m_hostRoot, "bg_mic"), "label");
        var photoTrans = GetTrans(m_hostRoot, "photo");
        // Without a photo node both photo fields stay null.
        if(photoTrans != null)
        {
            m_hostPhoto = photoTrans.GetComponent<UITexture>();
            m_defaultHostPhoto = photoTrans.GetComponent<UISprite>();
        }
    }

    private void InitVariable()
    {
    }

    private void InitSysEvent()
    {
        // p1 carries the seat position 0, 1 or 2. Events are ignored while the window is closed,
        // because the next opening in state 4 redraws all three seats anyway.
        EventSys.Instance.AddHander(EEventType.UI_Msg_ChangeCommander,
            (eventid, p1, p2) => 
            {
                if (m_open)
                {
                    RefreshCommander((int)p1);
                }
            });
        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateHostPhoto, OnUpdateHostPhoto);
    }

    private void InitWindowDetail()
    {
        if (m_state == 4)
        {
            SetCommanderInfo();
            return;
        }

        if (m_state == 9)
        {
            SetupHostInfo();
            return;
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        if (gb == null) return;
        string name = gb.name;

        // Button names map to positions: spoker_1 is 0, spoker_2 is 1 and commander_1 is 2.
        switch (name)
        {
            case "spoker_1":
                ClickCommander(0);
                break;
            case "spoker_2":
                ClickCommander(1);
                break;
            case "commander_1":
                ClickCommander(2);
                break;
            case "giveBtn":
                // Giving needs a channel host. A null or empty host name shows tip 2000208 instead
                // of opening the zengsong window.
                if (string.IsNullOrEmpty(RTVoiceChatSys.Instance.m_curVoiceChannelInfo.host_name))
                {
                    WindowRoot.ShowTips(TextData.GetText(2000208));
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.zengsong_ui_window, true);
                }
                break;
        }
    }

    private void SetCommanderInfo()
    {
        SetActive(m_hostRoot, false);
        SetActive(m_spoker_1, true);
        SetActive(m_spoker_2, true);
        SetActive(m_commander, true);
        // Redraws positions 0, 1 and 2 in turn.
        for (int i = 0; i < 3; ++i)
        {
            RefreshCommander(i);
        }
    }

    private void RefreshCommander(int position)
    {
        switch (position)
        {
            case 0:
                RefreshCommanderInfo(m_spoker_1, position);
                break;
            case 1:
                RefreshCommanderInfo(m_spoker_2, position);
                break;
            case 2:
                RefreshCommanderInfo(m_commander, position);
                break;
        }
    }

    private void RefreshCommanderInfo(Transform trans, int position)
    {
        // Position 2 reads the commander record, and 0 and 1 read the speaker records. The mic
        // icons are set for every position, including ones with an empty record.
        ChatSpokerInfo spokerInfo = GetSpokerInfo(position);
        switch (position)
        {
            case 0:
            case 1:
                SetLabel(GetTrans(trans, "job"), CCountrySys.Instance.GetJobName(spokerInfo.rid));
                SetLabel(GetTrans(trans, "name"), spokerInfo.name);
                break;
            case 2:
                SetLabel(GetTrans(trans, "name"), spokerInfo.name);
                break;
        }

        SetCommanderMicphone(trans, spokerInfo);
    }

    /// <summary>
    /// Positions 0 and 1 are speaker seats and need speak permission from the player's job;
    /// position 2 is the commander seat. Seat requests send position + 1, so position 0 asks for
    /// seat 1 and position 1 asks for seat 2, while 0 is sent when the player clicks their own
    /// seat.
    /// </summary>
    private void ClickCommander(int position)
    {
        if (position == 0 || position == 1)
        {
            if(!CChatSys.Instance.CheckMyJobHasSpeakPermissionInCommander())
            {
                return;
            }

            // For an occupied seat the checks run in this order: the player's own seat, then the
            // speaking check, then the replacement check.
            if(CheckHasOfficerInPosition(position))
            {
                if(CheckPositionIsMy(position))
                {
                    // Clicking one's own seat asks for confirmation with text 1100057, and OK then
                    // sends 0.
                    HandleSecErrorWindow.CallBack tempCallBack = (p1, p2) =>
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
                        CChatSys.Instance.SendSetSpokerReq(0);                  
                    };

                    ShowSetWindow_1(tempCallBack, TextData.GetText(1100057));
                    return;
                }

                // When CheckCanSpeakInCommander is true, tip 1100071 is shown and nothing is sent.
                // This runs after the own-seat check, so the seat holder can still give the seat
                // up.
                if(CChatSys.Instance.CheckCanSpeakInCommander())
                {
                    ShowTips(1100071);
                    return;
                }

                // Taking an occupied seat goes ahead only when CheckCanInsteadPosition allows it;
                // otherwise the click does nothing.
                if(CheckCanInsteadPosition(position))
                {
                    HandleSecErrorWindow.CallBack tempCallBack = (p1, p2) =>
                    {       
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
                        CChatSys.Instance.SendSetSpokerReq(position + 1);
                    };

                    ShowSetWindow_1(tempCallBack, TextData.GetText(1100059));
                    return;
                }
                return;
            }
            else
            {
                // For an empty seat the same speaking check runs first, then confirmation 1100058
                // comes before the seat is requested.
                if (CChatSys.Instance.CheckCanSpeakInCommander())
                {
                    ShowTips(1100071);
                    return;
                }

                HandleSecErrorWindow.CallBack callBack = (p1, p2) =>
                {    
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
                    CChatSys.Instance.SendSetSpokerReq(position + 1);
                };

                ShowSetWindow_1(callBack, TextData.GetText(1100058));
                return;
            }
        }
        else
        {
            // On the commander seat, the holder confirms 1100057 and then sends an unset request.
            // Anyone else needs set commander permission to open the appoint window.
            if (CheckCommanderPositionIsMe())
            {
                HandleSecErrorWindow.CallBack tempCallBack = (p1, p2) =>
                {      
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
                    SendCommanderUnSetReq();
                };

                ShowSetWindow_1(tempCallBack, TextData.GetText(1100057));
                return;
            }


            if(CChatSys.Instance.CheckMyHasSetCommanderPermissionInCommander())
            {
                // The appoint window reports the chosen rid in p1, which becomes the rid of the
                // set commander request. The callback is a static field, so it replaces whatever
                // callback was stored before.
                HandleCountryAppointWindow.m_okCallBack = (p1, p2) =>
                {
                    SendSetCommanderReq((int)p1);
                };

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.country_appoint_ui_window, true, 1);
            }
        }
    }

    private void SendSetCommanderReq(int rid)
    {
        CSPackageBody body = new CSPackageBody();
        CSChatSetCommanderReq csBody = new CSChatSetCommanderReq();
        csBody.rid = rid;
        body.chatSetCommander = csBody;

        // The reply handler is empty, so nothing on this window changes when the reply arrives.
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_SET_COMMANDER, body, delegate(SCPackage msg)
            {
            });
    }

    private void SendCommanderUnSetReq()
    {
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_UNSET_COMMANDER, null, delegate(SCPackage msg)
           {

           });
    }

    /// <summary>
    /// Fills the shared confirmation window through its static fields and then opens it. Cancel
    /// only closes the window, and every OK callback built in ClickCommander also closes it before
    /// sending.
    /// </summary>
    private void ShowSetWindow_1(HandleSecErrorWindow.CallBack callBack, string text)
    {
        HandleSecErrorWindow.m_contentStr = text;
        HandleSecErrorWindow.m_okCallBack = callBack;
        HandleSecErrorWindow.m_noCallBack = (p1, p2) =>
        {           
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, false);
        };

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_sec_ui_window, RessType.RT_CommonWindow, true, 1);
    }

    /// <summary>
    /// Any position other than 0 to 2 gets a freshly constructed ChatSpokerInfo.
    /// </summary>
    private ChatSpokerInfo GetSpokerInfo(int position)
    {
        switch (position)
        {
            case 0:
            case 1:
                return CChatSys.Instance.GetSpokerInfo(position);
            case 2:
                return CChatSys.Instance.GetCommanderInfo();
        }
        return new ChatSpokerInfo();
    }

    /// <summary>
    /// A speaker seat counts as occupied when its rid is non-zero. Position 2 gives false here,
    /// because the commander seat is handled on its own path.
    /// </summary>
    private bool CheckHasOfficerInPosition(int position)
    {
        if(position == 0 || position == 1)
        {
            ChatSpokerInfo info = GetSpokerInfo(position);
            if(info.rid != 0)
            {
                return true;
            }
            return false;
        }
        return false;
    }

    private bool CheckCommanderPositionIsMe()
    {
        return CChatSys.Instance.CheckIsInCommanderPosition(CAccMgr.Instance.RID);
    }

    /// <summary>
    /// Replacement needs speak permission, a non-zero job and an occupied seat, and then compares
    /// job values. With my job 2 against the holder's job 3, 2 &lt;= 3 gives true; with my job 4
    /// against 3 it gives false.
    /// </summary>
    private bool CheckCanInsteadPosition(int position)
    {
        if(CChatSys.Instance.CheckMyJobHasSpeakPermissionInCommander())
        {
            if(position == 0 || position == 1)
            {
                int sourceJob = CCountrySys.Instance.GetCurrentJob();
                if (sourceJob == 0)
                {
                    return false;
                }

                ChatSpokerInfo info = GetSpokerInfo(position);
                if (info.rid == 0) 
                {
                    return false;
                }

                int destJob = CCountrySys.Instance.GetJob(info.rid);

                return sourceJob <= destJob;
            }
            else
            {
                return false;
            }

        }

        return false;
    }

    private bool CheckPositionIsMy(int position)
    {
        // Called only after the seat is known to be occupied, so a match means the player holds
        // it.
        return CAccMgr.Instance.RID == GetSpokerInfo(position).rid;
    }

    private void SetCommanderMicphone(Transform trans, ChatSpokerInfo info)
    {
        // A non-zero rid means the seat is held, so mic_on is shown; otherwise mic_off is shown.
        if(info.rid != 0)
        {
            SetActive(GetTrans(trans, "mic_on"), true);
            SetActive(GetTrans(trans, "mic_off"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "mic_on"), false);
            SetActive(GetTrans(trans, "mic_off"), true);
        }
    }

    private void SetupHostInfo()
    {
        // State 9 hides all three seats and shows the host root.
        SetActive(m_hostRoot, true);
        SetActive(m_spoker_1, false);
        SetActive(m_spoker_2, false);
        SetActive(m_commander, false);
        // A null or empty host name falls back to text 2000158.
        if(string.IsNullOrEmpty(RTVoiceChatSys.Instance.m_curVoiceChannelInfo.host_name))
        {
            SetLabel(m_hostName, TextData.GetText(2000158));
        }
        else
        {
            SetLabel(m_hostName, RTVoiceChatSys.Instance.m_curVoiceChannelInfo.host_name);
        }
        // With no photo, the default sprite stands in. Both photo fields are used without a null
        // check, so this layout needs the photo node.
        var texture = RTVoiceChatSys.Instance.GetHostPhoto();
        if (texture != null)
        {
            m_defaultHostPhoto.enabled = false;
            m_hostPhoto.enabled = true;
            m_hostPhoto.mainTexture = texture;
        }
        else
        {
            m_defaultHostPhoto.enabled = true;
            m_hostPhoto.enabled = false;
        }
    }

    /// <summary>
    /// Runs only while the window is open and in the host layout. Unlike SetupHostInfo, a null
    /// texture leaves the current picture as it is, while the name label is redrawn on every event.
    /// </summary>
    private void OnUpdateHostPhoto(EEventType eventId, object p1, object p2)
    {
        if (m_open)
        {
            if (m_hostRoot.gameObject.activeSelf)
            {
                var texture = RTVoiceChatSys.Instance.GetHostPhoto();
                if (texture != null)
                {
                    m_defaultHostPhoto.enabled = false;
                    m_hostPhoto.mainTexture = texture;
                    ///刷新贴图
                    m_hostPhoto.enabled = false;
                    m_hostPhoto.enabled = true;
                }

                if (string.IsNullOrEmpty(RTVoiceChatSys.Instance.m_curVoiceChannelInfo.host_name))
                {
                    SetLabel(m_hostName, TextData.GetText(2000158));
                }
                else
                {
                    SetLabel(m_hostName, RTVoiceChatSys.Instance.m_curVoiceChannelInfo.host_name);
                }
            }
        }
    }
}
