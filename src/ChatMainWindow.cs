/*
 * Runs the main chat window. It shows one channel at a time, either one of the shared channels in
 * a recycled list of rows or the private view, which has a partner list beside a message list.
 * Opening the window waits one frame, asks the server which private partners are online, and then
 * InitWindowByReq builds the scroll views and shows the requested channel. showWindowByType resets
 * per-channel state and lays out the messages held by CChatSys. Later messages arrive through an
 * event and are either appended or flagged with an ico_new badge. m_chatItemToChatInfoDic links
 * every visible row object back to its message for clicks, and Update keeps the scrollbar in step
 * with the scroll camera each frame.
 */
using System;
using System.Collections.Generic;
using tortador;
using UnityEngine;

public class ChatMainWindow : WindowRoot
{
    /// <summary>
    /// Maps each channel to the name of its left-side button. setBtnStatus uses it to move the
    /// ico_select highlight. Channel types that are not keys here, such as System or None, are
    /// skipped by TryGetValue.
    /// </summary>
    private Dictionary<ChatMessageType, string> btnNameDic;
    /// <summary>
    /// Cached in CreateWindow. SetBtnAuto dereferences it on every channel switch, so CreateWindow
    /// must run before showWindowByType.
    /// </summary>
    private Transform btn_auto;
    /// <summary>
    /// The TweenAlpha on the horn_record child of the voice row that is playing. It is null when no
    /// row is animating, and ResetAlphaTween both stops it and clears it.
    /// </summary>
    private TweenAlpha alphaTween;

    public ChatMainWindow()
    {
        // Dictionary.Add throws on a repeated key, so each channel may appear only once in this
        // table.
        this.btnNameDic = new Dictionary<ChatMessageType, string>();
        this.btnNameDic.Add(ChatMessageType.World, "btn_world");
        this.btnNameDic.Add(ChatMessageType.Country, "btn_country");
        this.btnNameDic.Add(ChatMessageType.Sociaty, "btn_sociaty");
        this.btnNameDic.Add(ChatMessageType.Command, "btn_command");
        this.btnNameDic.Add(ChatMessageType.Private, "btn_private");
        this.btnNameDic.Add(ChatMessageType.ChatSystem, "btn_chatSys");
        this.btnNameDic.Add(ChatMessageType.Host, "btn_zhubo");
        this.btnNameDic.Add(ChatMessageType.Team, "btn_team");
    }

    /// <summary>
    /// When open is true, InitWindowDetail is queued instead of run inline, and the lambda captures
    /// state so the later call still sees the requested start mode. When open is false, the
    /// window's channel state is torn down. The btn_zhubo labels are rewritten on both paths.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        this.InitCamera(open, true, -1, false);
        base.InitWindow(open, state);

        if (open)
        {
            // AddFrameEvtByLeftFrame with 1 defers the online-status request, and with it all
            // scroll-view building, to a later frame.
            TimerSys.Instance.AddFrameEvtByLeftFrame(() =>
            {
                this.InitWindowDetail(state);
            }, 1);
                
        }
        else
        {
            // Zeroing both row counters makes the next SetTrans or SetPrivateItemTrans start again
            // from the top position.
            this.m_lastItemRowNum = 0;
            this.m_lastPrivateItemRowNum = 0;
            // The rows are only hidden, not destroyed, so their old message links are dropped here
            // to keep clicks on reused rows from reaching stale messages.
            this.m_chatItemToChatInfoDic.Clear();
            this.SetChatListTransToFalse();
            this.SetPrivateChatListTransToFalse();
            CChatSys.Instance.StopPlayData();
            this.ResetAlphaTween();
            // m_chatInput exists only after CreateWindow. A recording in progress is stopped
            // before the input is closed.
            if (this.m_chatInput != null)
            {
                this.m_chatInput.STATE_Window = false;
                if (CChatSys.Instance.IsRecording)
                {
                    this.m_chatInput.StopRecord();
                }
                this.m_chatInput.CloseWindow();
            }
        }

        this.SetLabel(this.GetTrans(this.GetTrans( this.GetTrans("btn_zhubo"),"ico_select"), "txt_select"), TextData.GetText(5000023));
        this.SetLabel(this.GetTrans( this.GetTrans("btn_zhubo"), "txt_name"), TextData.GetText(5000023));
    }

    /// <summary>
    /// Releases the objects that CreateWindow acquired: the main scroll view and the three item
    /// templates loaded with RST_Never. The fields are nulled first so nothing keeps a handle to a
    /// released template.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();
        if (this.m_scrollView != null)
        {
            this.m_scrollView.ClearAndDestoryFromMemory();
        }
        this.m_chatContent_item1 = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "chat_content1_item", null);
        this.m_private_chat_btn = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "private_chat_btn", null);
        this.m_private_chat_item = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "chat_item_private", null);
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The three hidden text probes are passed to the channel factories to measure wrapped
        // text. Their widths also set the row label widths in GetChatItemTrans.
        this.txt_test_content = this.GetTrans("txt_test_content");
        this.txt_test_content_private = this.GetTrans("txt_test_content_private");
        this.txt_text_content_host = this.GetTrans("txt_test_content_host");

        // If a probe is missing, the field defaults of 750 and 574 stay in use as the row label
        // widths.
        if (this.txt_test_content != null)
        {
            this.m_contentWidth = this.txt_test_content.GetComponent<UILabel>().width;
        }

        if (this.txt_text_content_host != null)
        {
            this.m_contentWidthHost = this.txt_text_content_host.GetComponent<UILabel>().width;
        }
        this.m_rootTrans = this.GetTrans("scroll_view_root");
        this.scrollView_private_root = this.GetTrans("private_root");
        // These templates feed the scroll-view constructs below, and GetChatItemTrans and
        // GetPrivateItemTrans instantiate rows by the same asset names.
        this.m_chatContent_item1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "chat_content1_item",RessStorgeType.RST_Never);
        this.m_private_chat_btn = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "private_chat_btn",RessStorgeType.RST_Never);
        this.m_private_chat_item = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "chat_item_private",RessStorgeType.RST_Never);
        // Both the main and the private item constructs use the single-row height of 30.72 from
        // m_infoScrollViewScale.
        CScrollConstruct chatConstruct = new CScrollConstruct(this.m_chatContent_item1, this.m_infoScrollViewScale, 1, null);
        this.m_cscList.Clear();
        this.m_cscList.Add(chatConstruct);
        CScrollConstruct privateConstruct = new CScrollConstruct(this.m_private_chat_item, this.m_infoScrollViewScale, 1, null);
        this.m_cscList_private_item.Clear();
        this.m_cscList_private_item.Add(privateConstruct);
        String name = GameRoot.GetGameSystem<CAccMgr>().Name;


        SetLabel(GetTrans(GetTrans("input_root"), "note"), TextData.GetText(62007));

        this.btn_auto = this.GetTrans("btn_auto");

        // The input area starts on the World channel. showWindowByType later switches it to
        // whichever channel is shown.
        this.m_chatInput = new ChatInput(this.GetTrans("chat_root"),true);
        this.m_chatInput.ChangeChatChannelType(ChatMessageType.World);
        // When the commander changes while the window is open, the current channel is re-applied
        // to the input so its state follows the new commander.
        EventSys.Instance.AddHander(EEventType.UI_Msg_ChangeCommander, delegate(EEventType eventid, object p1, object p2)
        {
            if (this.m_open && this.m_chatInput != null)
            {
                this.m_chatInput.ChangeChatChannelType(this.m_curType);
            }
        });

        // The left-bar respacing runs only off the TL platform. On that platform the buttons keep
        // their authored positions.
        if (Version.Instance.IsTLPlatform() == false)
        {
            SetButtonPosition();
        }
    }

    /// <summary>
    /// Runs one frame after opening. It marks the input as belonging to an open window and then
    /// starts the online query, which goes on to InitWindowByReq.
    /// </summary>
    private void InitWindowDetail(int state)
    {
        this.m_chatInput.STATE_Window = true;
        this.SendRoleIsOnlineReq(state);
    }

    private void SetButtonPosition()
    {
        //设置聊天系统左边栏隐藏一个按钮位置往后移
        Transform top = GetTrans("top_root");
        // Needs at least two children, because the spacing divides by childCount - 1.
        if (top == null)
            return;

        int childCount = top.childCount;
        if (childCount <= 1)
            return;

        // The spacing comes from the first and last children before anything moves. For example,
        // with 4 children at y 200 and y -100, the step is (200 - -100) / 3 = 100. Each visible
        // child is then placed at 200, 100, 0 and so on in child order.
        Vector3 position = top.GetChild(0).localPosition;
        float height = (position.y - top.GetChild(childCount - 1).localPosition.y) / (childCount - 1);

        for (int index = 0; index < childCount; index++)
        {
            Transform child = top.GetChild(index);
            // When ScreenHost hides btn_zhubo, it takes no slot, so every later button moves up
            // one step and the last slot stays empty.
            if (child.name == "btn_zhubo")
            {
                if (RTVoiceChatSys.ScreenHost == true)
                {
                    SetActive(child, false);
                }
                else
                {
                    SetActive(child, true);
                    child.localPosition = position;
                    position.y -= height;
                }
            }
            else
            {
                child.localPosition = position;
                position.y -= height;
            }

        }

    }

    /// <summary>
    /// Builds the window after the online-status reply. The three scroll views are created lazily,
    /// so later openings reuse them. On the first opening it records the main camera's start
    /// position and subscribes to new-message events. It then shows World or Private according to
    /// state, or on later openings restores the previous channel.
    /// </summary>
    private void InitWindowByReq(int state)
    {
        // Row links are rebuilt by showWindowByType, so old entries are cleared up front.
        this.m_chatItemToChatInfoDic.Clear();
        if (this.m_scrollView == null)
        {
            this.m_scrollView = new TortaDorScollView(this.GetTrans("scroll_view_root"), this.m_cscList, ScrollViewDirection.SVD_Vertical, null, false);
            m_scrollView.m_hasShowd = false;
        }

        // The private root is switched on while its two scroll views are looked up and built, and
        // off again at the end. The branches below then decide what is finally visible.
        SetActive(this.scrollView_private_root, true);

        if (this.m_scrollView_private_btn == null)
        {
            // The partner list scroll view uses rows of 318 by 104 and can be dragged.
            this.m_scrollView_private_btn = new TortaDorScollView(this.GetTrans(this.scrollView_private_root,"left_scroll"),this.m_private_chat_btn, this.m_private_btn_scale, ScrollViewDirection.SVD_Vertical, 1, 0);
            m_scrollView_private_btn.m_hasShowd = false;
            m_scrollView_private_btn.SetCanDrag(true);
            this.private_scroll_btn_trans = this.GetTrans(this.GetTrans(this.scrollView_private_root, "left_scroll"),"left_scroll");
        }

        if (this.m_scrollView_private_item == null)
        {
            this.m_scrollView_private_item = new TortaDorScollView(this.GetTrans(this.scrollView_private_root, "right_scroll"), this.m_cscList_private_item, ScrollViewDirection.SVD_Vertical, null,false);
            m_scrollView_private_item.m_hasShowd = false;
            this.camera_private_item = this.m_scrollView_private_item.getDraggableCamera();
            // The x of the private camera's start position is forced to 0, while y and z keep
            // their current values. ChangePrivateBtn snaps the camera back to this point, and it
            // is also the origin of the private drag box.
            this.camera_private_item_startPos = new Vector3(0f,this.camera_private_item.transform.localPosition.y,this.camera_private_item.transform.localPosition.z);
            // The private camera needs a BoxCollider. Its size is the visible area used for the
            // private scrollbar size and the drag box height.
            this.m_private_item_dragCameraVisibleSize = this.camera_private_item.transform.GetComponent<BoxCollider>().size;
            this.private_scroll_item_trans = this.GetTrans(this.GetTrans(this.scrollView_private_root, "right_scroll"), "right_scroll");
        }

        SetActive(this.scrollView_private_root,false);


        // m_firstEnterChatWindow makes sure the new-message handler below is added once per window
        // instance, however often the window reopens.
        if (this.m_firstEnterChatWindow)
        {
            this.m_draggableCamera = this.m_scrollView.getDraggableCamera();
            // The camera position recorded here is the origin of m_dragBox for the shared
            // channels, so it must be taken before any message moves the camera.
            this.m_dragCameraStartPos = this.m_draggableCamera.transform.localPosition;
            // A state of 0 opens on World. Any other value opens straight on Private.
            if (state == 0)
            {
                SetActive(this.m_rootTrans, true);
                SetActive(this.scrollView_private_root, false);
                this.showWindowByType(ChatMessageType.World);
                SetActive(this.GetTrans(this.GetTrans("btn_world"),"ico_select"),true);
                this.m_curActiveBtnTrans = this.GetTrans("btn_world");
                // The private badge shows whether private messages were saved while the window was
                // closed. The flag is consumed so that it is shown only once.
                SetActive(this.GetTrans(this.GetTrans("btn_private"), "ico_new"), CChatSys.Instance.saveNetDatahasPirvate_MainWindow);
                CChatSys.Instance.saveNetDatahasPirvate_MainWindow = false;
            }
            else
            {
                SetActive(this.m_rootTrans, false);
                SetActive(this.scrollView_private_root, true);
                SetActive(this.GetTrans(this.GetTrans("btn_private"), "ico_select"), true);
                this.m_curActiveBtnTrans = this.GetTrans("btn_private");
                this.showWindowByType(ChatMessageType.Private);
                SetActive(this.GetTrans(this.GetTrans("btn_private"), "ico_new"), false);
            }
            this.m_firstEnterChatWindow = false;
            GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChatNewMsg, delegate(EEventType eventId, object p1, object p2)
            {
                if (this.m_open == false)
                {
                    return;
                }
                // p1 must be a CChatSys.ChatMessageItem. The cast throws on any other payload.
                CChatSys.ChatMessageItem item = (CChatSys.ChatMessageItem)p1;
                if(item.m_chatType == ChatMessageType.System)
                {
                    return;
                }
               
                // The partner id is the recipient when the message has m_sendToRole, and otherwise
                // the sender.
                int roleId = (item.m_sendToRole != null) ? item.m_sendToRole.m_roleId:item.m_roleId;
                // A message is dropped only when it has no recipient and its sender is
                // blacklisted. Messages with m_sendToRole set always pass.
                bool isValid = item.m_sendToRole != null || !FriendSys.instance.InBlackList(roleId);
                if (this.m_curType == ChatMessageType.Private)
                {
                    // The partner list can reorder when a message arrives, so the selected index
                    // is looked up again from the remembered role id before the buttons are
                    // rebuilt.
                    m_select_privateBtn_index = CChatSys.Instance.GetRoleIndexInList(m_select_privateChat_roleID);
                    this.InitPrivateChatBtn();
                    if (m_select_privateChat_roleID == roleId)
                    {
                        if (isValid == true)
                        {
                            // While Private is shown, this call can only raise the World badge,
                            // and only for World messages. The rows of the selected partner are
                            // appended by ProcessShowPrivateNewMsg.
                            this.ProcessNewMsg(ChatMessageType.World, item.m_chatType);
                            this.ProcessShowPrivateNewMsg();
                        }
                    }
                    
                }
                else
                {
                    if(isValid == true)
                    {
                        // The first call serves the World view. It appends rows if World is shown,
                        // or raises its badge for a World message. The second call serves the
                        // message's own channel. For a World message seen in World, the first call
                        // marks the new rows as shown, so the second adds nothing. For a Team
                        // message while Country is shown, only btn_team's badge turns on.
                        this.ProcessNewMsg(ChatMessageType.World, item.m_chatType);
                        this.ProcessNewMsg(item.m_chatType, item.m_chatType);
                    }
                  
                }
            });
        }
        else
        {
            // On a reopening with state 0, the last channel comes back. Any other state forces
            // Private and moves the select highlight from the previous button.
            if (state == 0)
            {
                if (this.m_curType == ChatMessageType.Private)
                {
                    SetActive(this.m_rootTrans, false);
                    SetActive(this.scrollView_private_root, true);
                    SetActive(this.GetTrans(this.GetTrans("btn_private"), "ico_new"), false);
                }
                else
                {
                    SetActive(this.m_rootTrans, true);
                    SetActive(this.scrollView_private_root, false);
                    SetActive(this.GetTrans(this.GetTrans("btn_private"), "ico_new"), CChatSys.Instance.saveNetDatahasPirvate_MainWindow);
                    CChatSys.Instance.saveNetDatahasPirvate_MainWindow = false;
                }
                this.showWindowByType(this.m_curType);
            }
            else
            {
                SetActive(this.m_rootTrans, false);
                SetActive(this.scrollView_private_root, true);
                if (this.m_curActiveBtnTrans != null)
                {
                    SetActive(this.GetTrans(this.m_curActiveBtnTrans, "ico_select"), false);
                }
                this.showWindowByType(ChatMessageType.Private);
                SetActive(this.GetTrans(this.GetTrans("btn_private"), "ico_select"), true);
                this.m_curActiveBtnTrans = this.GetTrans("btn_private");
                SetActive(this.GetTrans(this.GetTrans("btn_private"), "ico_new"), false);
            }

        }

    }

    /// <summary>
    /// Switches the visible channel and lays out its messages. The order matters: the input and
    /// CChatSys learn the new channel first, then row links, voice playback and the horn tween are
    /// cleared, and only then are rows placed. Callers that use setBtnStatus must call it before
    /// this method, because this method overwrites m_curType.
    /// </summary>
    private void showWindowByType(ChatMessageType type)
    {
        this.m_chatInput.ChangeChatChannelType(type);
        if (this.m_roleInfoGB != null)
        {
            this.DestoryRoleWindow();
        }
        this.m_lastChatType = this.m_curType;
        this.m_curType = type;
        CChatSys.Instance.SetCurChatType(this.m_curType);
        this.m_chatItemToChatInfoDic.Clear();
        CChatSys.Instance.StopPlayData();
        this.ResetAlphaTween();
        this.SetBtnAuto(this.m_curType);

        // btn_record is hidden only on the Host channel and shown on every other one.
        if (type == ChatMessageType.Host)
        {
            this.SetActive(this.GetTrans("btn_record"), false);
        }
        else
        {
            this.SetActive(this.GetTrans("btn_record"), true);
        }

        if (type != ChatMessageType.Private)
        {
            // initScrollBarPara resets the accumulated height and reads the visible size from the
            // main camera's collider. updateScrollBarPara depends on both.
            this.initScrollBarPara();

            List<CScrollGet> data = new List<CScrollGet>();
            data.Clear();
            data.Add(new CScrollGet(0, 0, null));
            this.m_scrollView.GetScrollView(data, true);
            
            // The first row of the shared list is placed at m_startPos, y 192.
            this.m_lastItemPos = this.m_startPos;
        }
        else
        {
            // The private height accumulator restarts at 0 and the scrollbar handle is looked up
            // again, because Update and updatePrivateScrollBarPara use it in the private view as
            // well.
            this.m_scrollViewPrivateItemTotalHeight = 0f;
            this.m_scrollBarTrans = GetTrans("scroll_bar");

            List<CScrollGet> data = new List<CScrollGet>();
            data.Clear();
            data.Add(new CScrollGet(0, 0, null));
            this.m_scrollView_private_item.GetScrollView(data, true);
            this.m_private_btn_lastPos = this.m_private_startPos;
            this.m_private_item_lastPost = this.m_private_startPos;
        }

        // For every listed channel, the channel's Process method clears state and the badge and
        // sets the input prompt, and then the rows are built. Types outside these cases stay empty
        // after the reset above.
        switch (type)
        {
            case ChatMessageType.World:
                this.ProcessWorldChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.Sociaty:
                this.ProcessSociatyChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.Private:
                this.ProcessPrivateChatInfo();
                this.InitPrivateChatBtn();

                this.InitPrivateChatItem();
                break;
            case ChatMessageType.Country:
                this.ProcessCountryChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.Command:
                this.ProcessCommandChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.ChatSystem:
                this.ProcessChatSystemChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.Host:
                this.ProcessHostChatInfo();
                this.InitWindowChatItemByType(type);
                break;
            case ChatMessageType.Team:
                this.ProcessTeamChatInfo();
                this.InitWindowChatItemByType(type);
                break;
        }
    }

    /// <summary>
    /// Routes a new message to one channel. msgType picks the channel to test. itemType is the
    /// incoming message's type and is consulted only for World. If the channel is shown, unseen
    /// rows are appended. Otherwise its button badge is raised. Sociaty never raises a badge,
    /// Private never appends here, and types with no branch, such as ChatSystem, do nothing.
    /// </summary>
    private void ProcessNewMsg(ChatMessageType msgType, ChatMessageType itemType = ChatMessageType.None)
    {
        if (msgType == ChatMessageType.World)
        {
            if (this.m_curType == msgType)
            {
                this.ShowProcessNewMsgByType(msgType);
            }
            else
            {
                // The World badge is raised only for messages whose own type is World, so messages
                // of other channels passed in as World do not flag it.
                if (itemType == ChatMessageType.World)
                {
                    this.SetActive(this.GetTrans(this.GetTrans("btn_world"), "ico_new"), true);
                }
            }
            return;
        }

        if (msgType == ChatMessageType.Sociaty)
        {
            if (this.m_curType == msgType)
            {
                this.ShowProcessNewMsgByType(msgType);
            }

            return;
        }

        if (msgType == ChatMessageType.Private)
        {
            if (this.m_curType != msgType)
            {
                this.SetActive(this.GetTrans(this.GetTrans("btn_private"), "ico_new"), true);
            }

            return;
        }

        if (msgType == ChatMessageType.Country)
        {
            if (this.m_curType == msgType)
            {
                this.ShowProcessNewMsgByType(msgType);
            }
            else
            {
                this.SetActive(this.GetTrans(this.GetTrans("btn_country"), "ico_new"), true);
            }

            return;
        }

        if (msgType == ChatMessageType.Command)
        {
            if (this.m_curType == msgType)
            {
                this.ShowProcessNewMsgByType(msgType);
            }
            else
            {
                this.SetActive(this.GetTrans(this.GetTrans("btn_command"), "ico_new"), true);
            }

            return;
        }

        if (msgType == ChatMessageType.Host)
        {
            if (this.m_curType == msgType)
            {
                this.ShowProcessNewMsgByType(msgType);
            }
            else
            {
                this.SetActive(this.GetTrans(this.GetTrans("btn_zhubo"), "ico_new"), true);
            }

            return;
        }

        if (msgType == ChatMessageType.Team)
        {
            if (this.m_curType == msgType)
            {
                this.ShowProcessNewMsgByType(msgType);
            }
            else
            {
                this.SetActive(this.GetTrans(this.GetTrans("btn_team"), "ico_new"), true);
            }

            return;
        }
    }

    /// <summary>
    /// Each channel's Process method zeroes m_lastItemRowNum so its first row starts at the top,
    /// clears the channel's badge, and sets the input placeholder.
    /// </summary>
    private void ProcessWorldChatInfo()
    {
        this.m_lastItemRowNum = 0;
        this.SetActive(this.GetTrans(this.GetTrans("btn_world"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }

    private void ProcessCountryChatInfo()
    {
        this.m_lastItemRowNum = 0;
        this.SetActive(this.GetTrans(this.GetTrans("btn_country"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }

    private void ProcessCommandChatInfo()
    {
        this.m_lastItemRowNum = 0;
        this.SetActive(this.GetTrans(this.GetTrans("btn_command"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }

    private void ProcessChatSystemChatInfo()
    {
        this.m_lastItemRowNum = 0;
        this.SetActive(this.GetTrans(this.GetTrans("btn_chatSys"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }

    /// <summary>
    /// Unlike the other shared channels, this one leaves the btn_sociaty badge as it is.
    /// </summary>
    private void ProcessSociatyChatInfo()
    {
        this.m_lastItemRowNum = 0;
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }

    /// <summary>
    /// Private uses its own row counter. The placeholder depends on whether a partner exists at the
    /// selected index.
    /// </summary>
    private void ProcessPrivateChatInfo()
    {
        this.m_lastPrivateItemRowNum = 0;
        this.SetActive(this.GetTrans(this.GetTrans("btn_private"), "ico_new"), false);
        // setPrivateChatPara also refreshes the static selected role id and the cached partner
        // name used in the prompts below.
        bool hasPrivateRole = setPrivateChatPara();
        if (hasPrivateRole == false)
        {
            this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400006));
        }
        else
        {
            // The default prompt puts the partner's name between two text entries. For idn it is
            // replaced with a fixed literal followed by the name and a colon. For tl both text
            // entries come first and the name goes last.
            this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400007) + this.m_curPrivateChatRoleName + TextData.GetText(400008));
            if (LocalSys.Instance.Language == EnumLocalLanguage.idn)
            {
                this.m_chatInput.SetInputTextDefaultText("ketik PM ke " + m_curPrivateChatRoleName + ":");
            }
            else if (LocalSys.Instance.Language == EnumLocalLanguage.tl)
            {
                this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400007) + TextData.GetText(400008) + m_curPrivateChatRoleName);
            }
        }
        // The rows of the previous partner are hidden, but the rows of the new partner are laid
        // out afterwards by InitPrivateChatItem.
        this.SetPrivateChatListTransToFalse();
    }

    private void ProcessHostChatInfo()
    {
        this.m_lastItemRowNum = 0;
        this.SetActive(this.GetTrans(this.GetTrans("btn_zhubo"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }

    private void ProcessTeamChatInfo()
    {
        this.m_lastItemRowNum = 0;
        this.SetActive(this.GetTrans(this.GetTrans("btn_team"), "ico_new"), false);
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
    }

    /// <summary>
    /// Lays out the full history of a shared channel. Every message is marked shown, including
    /// blacklisted ones that are skipped, so later new-message passes do not revisit them. A
    /// skipped message still uses up its index i.
    /// </summary>
    private void InitWindowChatItemByType(ChatMessageType type)
    {
        this.m_showMsgList = CChatSys.Instance.GetChatDataList(type);
        // Camera dragging is enabled only when the channel has at least one message.
        this.m_scrollView.setDragCameraTouched(this.m_showMsgList.Count > 0);
        for (int i = 0; i < this.m_showMsgList.Count; i++)
        {
            this.m_showMsgList[i].hasShown_MainWindow = true;

            if (this.m_showMsgList[i].m_sendToRole == null && FriendSys.instance.InBlackList(this.m_showMsgList[i].m_roleId))
            {
                continue;
            }

            // Passing the list count as speedNum shortens each camera tween to 0.1 / count
            // seconds. For 50 messages that is 0.002 s, so a full history scrolls almost at once.
            this.addMsgItem(i, this.m_showMsgList[i], this.m_showMsgList.Count);
        }
    }

    /// <summary>
    /// Appends only the messages not yet marked shown, each with a normal 0.1 s camera tween.
    /// Running it twice for the same channel is harmless, because the first run marks the messages
    /// shown.
    /// </summary>
    private void ShowProcessNewMsgByType(ChatMessageType type)
    {
        this.m_showMsgList = CChatSys.Instance.GetChatDataList(type);
        this.m_scrollView.setDragCameraTouched(this.m_showMsgList.Count > 0);
        for (int i = 0; i < this.m_showMsgList.Count; i++)
        {
            if (!this.m_showMsgList[i].hasShown_MainWindow)
            {
                this.m_showMsgList[i].hasShown_MainWindow = true;
                if (this.m_showMsgList[i].m_sendToRole == null && FriendSys.instance.InBlackList(this.m_showMsgList[i].m_roleId))
                    continue;

                this.addMsgItem(i, this.m_showMsgList[i], 1f);
            }
        }
    }

    /// <summary>
    /// Looks up the partner at the static selected index. If found, it copies the partner's id,
    /// name, icon, level and VIP into the window fields and returns true. If not, it returns false
    /// and leaves those fields unchanged.
    /// </summary>
    private bool setPrivateChatPara()
    {
        CRoleInfo selectRoleInfo = CChatSys.Instance.GetPrivateChatRoleByIndex(m_select_privateBtn_index);
        if (selectRoleInfo != null)
        {
            m_select_privateChat_roleID = selectRoleInfo.m_roleId;
            this.m_curPrivateChatRoleId = selectRoleInfo.m_roleId;
            this.m_curPrivateChatRoleName = selectRoleInfo.m_roleName ;
            this.m_curPrivateChatIcon = selectRoleInfo.m_roleIco;
            this.m_curPrivateRoleLevel = selectRoleInfo.m_roleLevel;
            this.m_curPrivateRoleVip = selectRoleInfo.m_vipLevel;
            return true;
        }
        else
        {
            return false;
        }
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// Every click is first passed to ChatInput with the normalised name, the current channel and
    /// the selected partner index. The switch below then handles the window's own buttons. A click
    /// that does not return early ends in HandleItemClick.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }
        string objName = gb.name;

        // Partner buttons are named "index_roleId_private_chat_btn" plus the channel by
        // AddPrivateMsgBtn, so they are folded into one case name here. ChangePrivateBtn still
        // gets the full gb.name to parse.
        if (objName.Contains("_private_chat_btn"))
        {
            objName = "private_chat_btn";
        }
        this.m_chatInput.Click(objName, this.m_curType, m_select_privateBtn_index);

        CChatSys.ChatMessageItem item;

        switch (objName)
        {
            case "btn_hide":
            case "btn_disableOther":
                this.InitWindow(false, 0);
                break;
            // Each channel button acts only when it changes the channel. setBtnStatus runs before
            // showWindowByType because it compares against m_curType, which showWindowByType
            // replaces.
            case "btn_world":
                {
                    if (this.m_curType != ChatMessageType.World)
                    {
                        this.SetActive(this.m_rootTrans, true);
                        this.SetActive(this.scrollView_private_root, false);
                        this.SetChatListTransToFalse();
                        this.setBtnStatus(ChatMessageType.World);
                        this.showWindowByType(ChatMessageType.World);
                    }
                    break;
                }
            case "btn_sociaty":
                {
                    if (this.m_curType != ChatMessageType.Sociaty)
                    {
                        this.SetActive(this.m_rootTrans, true);
                        this.SetActive(this.scrollView_private_root, false);
                        this.SetChatListTransToFalse();
                        this.setBtnStatus(ChatMessageType.Sociaty);
                        this.showWindowByType(ChatMessageType.Sociaty);
                    }
                    break;
                }
            case "btn_private":
                {
                    // The private view does not hide the shared rows, because their root is
                    // switched off instead.
                    if (this.m_curType != ChatMessageType.Private)
                    {
                        this.SetActive(this.m_rootTrans, false);
                        this.SetActive(this.scrollView_private_root, true);
                        this.setBtnStatus(ChatMessageType.Private);
                        this.showWindowByType(ChatMessageType.Private);
                    }
                    break;
                }
            case "btn_country":
                {
                    if (this.m_curType != ChatMessageType.Country)
                    {
                        this.SetActive(this.m_rootTrans, true);
                        this.SetActive(this.scrollView_private_root, false);
                        this.SetChatListTransToFalse();
                        this.setBtnStatus(ChatMessageType.Country);
                        this.showWindowByType(ChatMessageType.Country);
                    }
                    break;
                }
            case "btn_command":
                {
                    if (this.m_curType != ChatMessageType.Command)
                    {
                        this.SetActive(this.m_rootTrans, true);
                        this.SetActive(this.scrollView_private_root, false);
                        this.SetChatListTransToFalse();
                        this.setBtnStatus(ChatMessageType.Command);
                        this.showWindowByType(ChatMessageType.Command);
                    }
                    break;
                }
            case "btn_zhubo":
                {
                    if (this.m_curType != ChatMessageType.Host)
                    {
                        // Below the RTVoiceChatSys open level, a tip with the required level is
                        // shown and the method returns, which also skips HandleItemClick.
                        if (CAccMgr.Instance.Level < RTVoiceChatSys.OpenLv)
                        {
                            ShowTips(TextData.GetText(2000164, new string[]{RTVoiceChatSys.OpenLv.ToString()}));
                            return;
                        }
                        this.SetActive(this.m_rootTrans, true);
                        this.SetActive(this.scrollView_private_root, false);
                        this.SetChatListTransToFalse();
                        this.setBtnStatus(ChatMessageType.Host);
                        this.showWindowByType(ChatMessageType.Host);
                    }
                    this.SetLabel(this.GetTrans(this.GetTrans(this.GetTrans("btn_zhubo"), "ico_select"), "txt_select"), TextData.GetText(5000023));
                    break;
                }
            case "btn_chatSys":
                {
                    if (this.m_curType != ChatMessageType.ChatSystem)
                    {
                        this.SetActive(this.m_rootTrans, true);
                        this.SetActive(this.scrollView_private_root, false);
                        this.SetChatListTransToFalse();
                        this.setBtnStatus(ChatMessageType.ChatSystem);
                        this.showWindowByType(ChatMessageType.ChatSystem);
                    }
                    break;
                }
            case "btn_team":
                {
                    if (this.m_curType != ChatMessageType.Team)
                    {
                        this.SetActive(this.m_rootTrans, true);
                        this.SetActive(this.scrollView_private_root, false);
                        this.SetChatListTransToFalse();
                        this.setBtnStatus(ChatMessageType.Team);
                        this.showWindowByType(ChatMessageType.Team);
                    }
                    break;
                }
            case "btn_sender_name":
                {
                    // Opening the player window is allowed only at a country border, in the
                    // MainCity or GuildTerritory scene, or in a main-city fight. Anywhere else the
                    // click is ignored.
                    if (!RealTimePVPSys.Instance.CheckIsCountryBorder() && SceneManager.Instance.m_curSceneType != SceneType.MainCity && SceneManager.Instance.m_curSceneType != SceneType.GuildTerritory && CFightInfoSys.Instance.getFightType() != FightType.FIGHT_MIAN_CITY) return;

                    if (this.m_curType == ChatMessageType.ChatSystem)
                    {
                        return;
                    }
                    // The name button sits inside a message row, and the row's name starts with
                    // its index before the first underscore, for example
                    // "3_chat_content_item_World" gives 3. The renamed
                    // "n_chat_content_item_Private_x" rows keep the same prefix form.
                    Transform transParent = gb.transform.parent;
                    item = this.GetChatItemInfo(transParent.gameObject);
                    if (item != null)
                    {
                        int select_roleindexInTheList = int.Parse(transParent.name.Split(new char[] { '_' })[0]);
                        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleId(select_roleindexInTheList);
                        CRoleInfo tempInfo = null;
                        // In Private, the player's own messages open the recipient, and other
                        // messages look the partner up by the selected role id and row index. In
                        // the shared channels, a CRoleInfo is built from the fields of the
                        // message.
                        if(this.m_curType == ChatMessageType.Private)
                        {
                            if (item.m_roleId == (int)CAccMgr.Instance.RID)
                            {
                                tempInfo = item.m_sendToRole;
                            }
                            else
                            {
                                tempInfo = CChatSys.Instance.getPrivateCurSelectRoleInfo(m_select_privateChat_roleID, select_roleindexInTheList);
                            }

                        }
                        else
                        {
                            tempInfo = new CRoleInfo();
                            tempInfo.m_roleId = item.m_roleId;
                            tempInfo.m_roleName = item.m_senderName;
                            tempInfo.m_roleLevel = item.m_roleLevel;
                            tempInfo.m_roleIco = item.m_icon;
                            // m_watchType and the window state below both depend on whether the
                            // sender's zone id matches the player's zone.
                            tempInfo.m_watchType = (item.m_zid == CAccMgr.Instance.ZID) ? 0 : 7;
                            tempInfo.m_vipLevel = item.m_vipLv;
                            tempInfo.m_zid = item.m_zid;
                            tempInfo.m_country = item.m_country;
                        }

                        // A role id of 0 leaves the switch without opening the player window.
                        if (tempInfo.m_roleId == 0)
                        {
                            break;
                        }
                        // The watch window gets the camera of the scroll view that holds the
                        // clicked button, which is the private item camera in Private and the main
                        // camera otherwise.
                        if (this.m_curType == ChatMessageType.Private)
                        {
                            CWatchPeopleData mydata = new CWatchPeopleData(gb.transform, tempInfo, camera_private_item.transform);
                            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, mydata);
                        }
                        else
                        {
                            CWatchPeopleData mydata = new CWatchPeopleData(gb.transform, tempInfo, this.m_draggableCamera.transform);
                            UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, mydata);
                        }

                        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(tempInfo);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true, (tempInfo.m_zid == CAccMgr.Instance.ZID) ? 0 : 1);
                    }
                    break;
                }
            case "private_chat_btn":
                {
                    this.ChangePrivateBtn(gb.name);
                    break;
                }
            case "record":
                {
                    if (this.m_chatItemToChatInfoDic.ContainsKey(gb.transform.parent.gameObject))
                    {
                        // Only rows whose message has m_type 2 start playback. Any earlier horn
                        // tween is reset first, so only one row animates at a time.
                        CChatSys.ChatMessageItem chatItem = this.m_chatItemToChatInfoDic[gb.transform.parent.gameObject];
                        if (chatItem.m_type == 2)
                        {
                            this.ResetAlphaTween();
                            CChatSys.Instance.PlayClipData(chatItem.m_voice, chatItem.voice_length, chatItem.voice_time);
                            this.alphaTween = this.GetTrans(gb.transform, "horn_record").GetComponent<TweenAlpha>();
                            this.PlayAlphaTween();
                        }
                    }
                    break;
                }
            case "btn_auto":
                {
                    // Flips auto-play for the current channel. The icon is shown when the new
                    // value is true, which is the negation of the old one.
                    bool autoPlayValue = CChatSys.Instance.IsAutoPlay(this.m_curType);
                    this.SetActive(this.GetTrans(this.GetTrans("btn_auto"), "ico"), !autoPlayValue);
                    CChatSys.Instance.SetAutoPlay(this.m_curType,(autoPlayValue == false));
                    break;
                }
            case "btn_zuobiao":
                {
                    this.OnZuoBiaoClicked();
                    break;
                }
        }
        if (gb == null)
        {
            return;
        }
        // Runs for every click that reached this point, including channel buttons. It acts only
        // when gb itself is a message row.
        this.HandleItemClick(gb);
    }

    /// <summary>
    /// Sends the player's current position as a chat message on the current channel. Host and
    /// locations outside the RT-PVP state, the main city state and guild territory are refused with
    /// tips. Each channel then maps to a target code, and for Private a selected partner is
    /// required.
    /// </summary>
    private void OnZuoBiaoClicked()
    {
        int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
        if (CAccMgr.Instance.Level < level)
        {
            ShowTips(TextData.GetText(62008, new string[] { level.ToString() }));
        }

        if (this.m_curType == ChatMessageType.Host)
        {
            ShowTips(2000812);
            return;
        }

        if (!RealTimePVPSys.Instance.CheckIsRTPVPState() && GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.MainCityState && SceneManager.Instance.m_curSceneType != SceneType.GuildTerritory)
        {
            ShowTips(2000811);
            return;
        }

        CSChatTalkReq talkReq = new CSChatTalkReq();
        switch (this.m_curType)
        {
            case ChatMessageType.World:
                // World has an extra send check in ChatInput. When it fails, nothing is sent.
                if (!this.m_chatInput.CheckCanSendWorldChat())
                {
                    return;
                }

                talkReq.target = 1;
                break;
            case ChatMessageType.Sociaty:
                talkReq.target = 4;
                break;
            case ChatMessageType.Country:
                talkReq.target = 7;
                break;
            case ChatMessageType.Team:
                if (TeamSys.Instance.IsInTeam() == false)
                {
                    ShowTips(TextData.GetText(2000347));
                    return;
                }
                talkReq.target = 10;
                break;
            case ChatMessageType.Private:
                CRoleInfo info = CChatSys.Instance.GetPrivateChatRoleByIndex(m_select_privateBtn_index);
                if (info == null)
                {
                    ShowTips(400006);
                    return;
                }
                else
                {
                    talkReq.torid = info.m_roleId;
                }
                talkReq.target = 11;
                break;
            case ChatMessageType.Command:
                // Command leaves target at whatever CSChatTalkReq sets by default.
                break;
        }
        Vector3 selfPos = CPlayer.GetSelfPos();
        UIInput input = this.GetTrans("msg_input").GetComponent<UIInput>();
        int mapID = (int)HandleMapWindow.GetCurMapEnum();
        int guildID = 0;
        if (GuildSys.Instance != null &&  GuildSys.Instance.m_data != null)
        {
            guildID = GuildSys.Instance.m_data.m_guildID;
        }
        // The text is m_posLink, mapID, guildID and the map name joined by "=", then the x and z
        // coordinates in parentheses. The int casts truncate toward zero, so x 12.7 and z -3.2
        // give "(12 , -3)". guildID stays 0 when there is no guild data.
        input.value = TortaDorString.LinkString(new object[]{CChatSys.m_posLink,"=",mapID,"=",guildID,"=",DradeRaZhuangWindow.GetMapName(),"(",(int)selfPos.x," , ",(int)selfPos.z,")"});
        CSPackageBody body = new CSPackageBody();
        talkReq.type = 10;
        talkReq.msg = input.value;
        talkReq.voice = null;
        talkReq.voice_time = 0;
        talkReq.voice_length = 0;
        body.chatTalk = talkReq;
        // The reply handler reads m_curType when the reply arrives, not when the request was sent.
        // World records the send time. Private looks the partner up again and adds the player's
        // own message to CChatSys locally.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, body, (SCPackage msg) =>
        {
            switch (this.m_curType)
            {
                case ChatMessageType.World:
                    ChatInputBase.m_lastWorldChtSendTime = TimerSys.Instance.GetCurrentDateTimeLong();
                    break;
                case ChatMessageType.Private:
                    CRoleInfo info1 = CChatSys.Instance.GetPrivateChatRoleByIndex(m_select_privateBtn_index);
                    CChatSys.ChatMessageItem itemInfo = new CChatSys.ChatMessageItem(body.chatTalk.msg, info1) { };
                    CChatSys.Instance.AddPrivateOwnMsgChatItem(itemInfo);
                    break;
            }

        },
        null, true, false, true);
        // The input is cleared straight after the request is queued. The callback still has the
        // text through the captured body.chatTalk.msg.
        input.value = "";
    }

    /// <summary>
    /// In the Command channel, press and release reach ChatInput only if CChatSys allows speaking
    /// there. A press that ChatInput handles also stops any playing horn tween.
    /// </summary>
    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetPressed(pressObj);
        if (this.m_curType == ChatMessageType.Command)
        {
            if (CChatSys.Instance.CheckCanSpeakInCommander() == false)
            {
                return;
            }
        }

        if (this.m_chatInput.ChatInputWidgetPressed(pressObj.m_GameObject.transform))
        {
            this.ResetAlphaTween();
        }
    }
    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        base.HandleWidgetRelease(pressObj);
        if (this.m_curType == ChatMessageType.Command)
        {
            if (CChatSys.Instance.CheckCanSpeakInCommander() == false)
            {
                return;
            }
        }

        this.m_chatInput.ChatInputWidgetRelease(pressObj.m_GameObject.transform, this.m_curType, m_select_privateBtn_index);
    }

    /// <summary>
    /// Hides the pooled shared rows without destroying them, so later GetChatItemTrans calls can
    /// reuse them.
    /// </summary>
    private void SetChatListTransToFalse()
    {
        for (int i = 0; i < m_transList.Count; ++i)
        {
            SetActive(this.m_transList[i], false);
        }
    }

    private void SetPrivateChatListTransToFalse()
    {
        for (int i = 0; i < this.m_private_item_transList.Count; ++i)
        {
            SetActive(this.m_private_item_transList[i], false);
        }
    }

    /// <summary>
    /// Only system messages react. They run their m_systemAction when they are World channel
    /// messages or position links, and every other system message is ignored.
    /// </summary>
    private void HandleItemClick(GameObject gb)
    {
        if (!this.m_chatItemToChatInfoDic.ContainsKey(gb))
        {
            return;
        }
        CChatSys.ChatMessageItem item = this.m_chatItemToChatInfoDic[gb];
        if (item.m_systemType != SystemMsgType.Null)
        {
            if (item.m_chatType != ChatMessageType.World && item.m_systemType != SystemMsgType.SystemMsg_PositionLink)
            {
                return;
            }

            if(item.m_systemAction != null)
            {
                item.m_systemAction();
            }
        }
    }

    /// <summary>
    /// Returns null for objects that are not currently linked message rows.
    /// </summary>
    public CChatSys.ChatMessageItem GetChatItemInfo(GameObject gb)
    {
        if (this.m_chatItemToChatInfoDic.ContainsKey(gb))
        { 
            return this.m_chatItemToChatInfoDic[gb];
        }
        return null;
    }

    private void showRoleWindow(Transform parentTrans)
    {
        this.m_roleInfoGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "chat_role_info_item",RessStorgeType.RST_Never, false, this);
        Transform trans = this.m_roleInfoGB.transform;
        trans.parent = this.GetTrans(parentTrans,"btn_sender_name");
        trans.localScale = Vector3.one;
        // The popup goes under btn_sender_name, offset down by 40 for rows above y -120 and up by
        // 40 for rows at or below it.
        if (parentTrans.localPosition.y > -120)
        {
            trans.localPosition = new Vector3(50, -40, 0);
        }
        else
        {
            trans.localPosition = new Vector3(50, 40, 0);
        }
    }

    private void DestoryRoleWindow()
    {
        UnityEngine.Object.Destroy(this.m_roleInfoGB);
        this.m_roleInfoGB = null;
    }

    /// <summary>
    /// Does nothing when type is already current. Otherwise it turns on the new button's
    /// ico_select, records that button in m_curActiveBtnTrans, and turns off the old one's
    /// highlight. It reads the old highlight from m_curType, so it must run before m_curType
    /// changes.
    /// </summary>
    private void setBtnStatus(ChatMessageType type)
    {
        if (type != this.m_curType)
        {
            string str;
            if (this.btnNameDic.TryGetValue(type, out str))
            {
                SetActive(this.GetTrans(this.GetTrans(str), "ico_select"), true);
                this.m_curActiveBtnTrans = this.GetTrans(str);
            }
            if (this.btnNameDic.TryGetValue(this.m_curType, out str))
            {
                SetActive(this.GetTrans(this.GetTrans(str), "ico_select"),false);
            }
        }
    }

    /// <summary>
    /// Places one shared-channel row. The row position comes from the previous row's line count,
    /// and this row's own count is saved for the next row. The factory fills the content, and the
    /// total height and camera are then updated. Host rows are measured against the narrower Host
    /// probe.
    /// </summary>
    private void addMsgItem(int index, CChatSys.ChatMessageItem chatItem, float speedNum)
    {
        Transform itemTrans = this.GetChatItemTrans(index);

        this.SetTrans(itemTrans, this.m_lastItemRowNum);
        if (chatItem.m_chatType == ChatMessageType.Host)
        {
            this.chatFactory = CChatSys.Instance.GetChannelFactory(chatItem, itemTrans, this.txt_text_content_host);
        }
        else
        {
            this.chatFactory = CChatSys.Instance.GetChannelFactory(chatItem, itemTrans, this.txt_test_content);
        }
        // RowNumPixel, 28, is handed to the factory together with the emotion size, and the
        // factory reports how many lines the content wraps to.
        this.chatFactory.SetTransInfo(RowNumPixel, EmotionType.PIXEL_30);
        int RowNum = this.chatFactory.GetContentRowNum();
        this.m_lastItemRowNum = RowNum;
        this.updateScrollBarPara(index, RowNum);
        this.MoveScrollCamera(speedNum);

        // The row object may still link to a message it showed before, so that link is replaced
        // and the map keeps one entry per row object.
        if (this.m_chatItemToChatInfoDic.ContainsKey(itemTrans.gameObject))
        {
            this.m_chatItemToChatInfoDic.Remove(itemTrans.gameObject);
        }
        this.m_chatItemToChatInfoDic.Add(itemTrans.gameObject, chatItem);


        // Once the pool reaches 24 rows, the active children are renumbered 0, 1, 2 and so on in
        // hierarchy order, so that the index prefix parsed by btn_sender_name stays in range.
        if (this.m_transList.Count == 24)
        {
            Transform parent = GetTrans(this.m_rootTrans,"scroll_view_root");
            int showCount = 0;
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform item = parent.GetChild(i);
                if (item.gameObject.activeSelf)
                {
                    item.name = showCount + "_chat_content_item_Private_x";
                    showCount ++;
                }
            }
        }
    }

    /// <summary>
    /// 获取聊天消息面板位置，判断是否相应聊天类型面包已存在
    /// ，不存在则取消息面板的子类实例化一个，将其加入聊天类型面版的显示列表中
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private Transform GetChatItemTrans(int index)
    {
        // The pool holds at most 24 rows. When it is full, the oldest row at the front is
        // unlinked, moved to the back and reused under its old name. Below the cap, an existing
        // row at index is reused and renamed. Otherwise a new row is instantiated, registered with
        // the drag camera and added.
        Transform trans = null;
        if (this.m_transList.Count > 23)
        {
            if (this.m_chatItemToChatInfoDic.ContainsKey(this.m_transList[0].gameObject))
            {
                this.m_chatItemToChatInfoDic.Remove(this.m_transList[0].gameObject);
            }
            trans = this.m_transList[0];
            this.m_transList.RemoveAt(0);
            this.m_transList.Add(trans);
        }
        else if (index < this.m_transList.Count)
        {
            trans = this.m_transList[index];
            trans.name =  index + "_chat_content_item_" + this.m_curType.ToString();

        }
        if (trans == null)
        {
            GameObject  go= (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "chat_content1_item",RessStorgeType.RST_Never, false, this);
            go.name = index + "_chat_content_item_" + this.m_curType.ToString();
            trans = go.transform;
            this.m_scrollView.SetDragCamera(trans);
            this.m_transList.Add(trans);
        }

        // Each row's text label is widened to the Host or the normal probe width, because one
        // pooled row can serve either kind of channel.
        if (this.GetTrans(trans,"txt_content") != null)
        {
              UIWidget label = GetComponetInChild<UIWidget>(trans,"txt_content");
              if (label != null)
              {
                  if(m_curType == ChatMessageType.Host)
                  {
                      label.width = this.m_contentWidthHost;
                  }
                  else
                  {
                      label.width = this.m_contentWidth;
                  }
              }

        }
        return trans;
    }

    /// <summary>
    /// Scrolls only when the content is taller than 367. For a total of 400, the camera y becomes
    /// 367 - 400 = -33. The tween is started and the position is also set directly.
    /// </summary>
    private void MoveScrollCamera(float speedNum)
    {
        if (this.m_totalScrollViewHeight > this.m_scrollViewMoveHeight)
        {
            Vector3 pos = this.m_draggableCamera.transform.localPosition;
            pos.y = this.m_scrollViewMoveHeight - this.m_totalScrollViewHeight;
            TweenPosition.Begin(this.m_draggableCamera.transform.gameObject, 0.1f / speedNum, pos);
            this.m_draggableCamera.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Positions depend on the line count of the previous row. A count of 0 restarts at m_startPos,
    /// 1 moves down by 30.72, and 2 moves down by 57.5. Any other count leaves the position
    /// unchanged. For rows of 1, 2 and 1 lines: 192, then 161.28, then 103.78.
    /// </summary>
    private void SetTrans(Transform trans, int lastRowNum)
    {
        Transform parent = trans;
        ChatMessageType type = m_curType;
        
        // The row is re-parented under scroll_view_root inside the main root each time, so rows
        // that came from the instantiate call end up in the list.
        parent.parent = this.GetTrans(this.m_rootTrans, "scroll_view_root");
        parent.localScale = Vector3.one;
        if (lastRowNum == 0)
        {
            this.m_lastItemPos = this.m_startPos;
        }
        else
        {
            if (lastRowNum == 1)
            {
                this.m_lastItemPos -= this.m_infoScrollViewScale1;
            }
            if (lastRowNum == 2)
            {
                this.m_lastItemPos -= this.m_infoScrollViewScale2;
            }
        }
        parent.localPosition = this.m_lastItemPos;
        NGUITools.SetActive(parent.gameObject, true);
    }

    /// <summary>
    /// Only line counts of 1 and 2 add height. The scrollbar is shown once the content exceeds the
    /// camera's visible height. The drag box starts at the recorded camera position, and its height
    /// is the overflow, total minus visible height.
    /// </summary>
    private void updateScrollBarPara(int idx, int RowNum)
    {
        if (RowNum == 1)
        {
            this.m_totalScrollViewHeight += this.m_infoScrollViewScale1.y;
        }
        if (RowNum == 2)
        {
            this.m_totalScrollViewHeight += this.m_infoScrollViewScale2.y;
        }

        if (this.m_totalScrollViewHeight <= this.m_dragCameraVisibleSize.y)
        {
            SetActive(this.m_scrollBarTrans,false);
        }
        else
        {
            SetActive(this.m_scrollBarTrans, true);
        }
        this.m_dragBox = new Rect(this.m_dragCameraStartPos.x, this.m_dragCameraStartPos.y, -this.m_dragCameraVisibleSize.x, this.m_totalScrollViewHeight - this.m_dragCameraVisibleSize.y);
    }

    /// <summary>
    /// Must run after m_draggableCamera is set in InitWindowByReq, because it reads that camera's
    /// BoxCollider.
    /// </summary>
    private void initScrollBarPara()
    {
        this.m_totalScrollViewHeight = 0f;
        this.m_scrollBarTrans = this.GetTrans( "scroll_bar");
        SetActive(this.m_scrollBarTrans,false);
        BoxCollider dragCamera = this.m_draggableCamera.transform.GetComponent<BoxCollider>();
        this.m_dragCameraVisibleSize = dragCamera.size;
    }

    /// <summary>
    /// Called each frame. It does nothing with the scrollbar until a channel has looked up
    /// m_scrollBarTrans.
    /// </summary>
    public void Update()
    {
        if (this.m_scrollBarTrans != null)
        {
            Rect dragBox = this.m_dragBox;
            UIScrollBar scrollBar = this.m_scrollBarTrans.GetComponent<UIScrollBar>();
            if (this.m_curType == ChatMessageType.Private)
            {
                // The bar size is visible / (overflow + visible). With a visible height of 300 and
                // an overflow of 300, the bar fills 0.5. The value is the camera's distance below
                // the drag box origin divided by the overflow, clamped to 0 to 1, so a camera 150
                // below its start gives 0.5.
                scrollBar.barSize = 1f / (this.m_dragBox.height / this.m_private_item_dragCameraVisibleSize.y + 1f);
                scrollBar.value = (this.m_dragBox.y - this.camera_private_item.transform.localPosition.y) / this.m_dragBox.height;
                if (scrollBar.value > 1f)
                {
                    scrollBar.value = 1f;
                }
                if (scrollBar.value < 0f)
                {
                    scrollBar.value = 0f;
                }
            }
            else
            {
                scrollBar.barSize = 1f / (this.m_dragBox.height / this.m_dragCameraVisibleSize.y + 1f);
                scrollBar.value = (this.m_dragBox.y - this.m_draggableCamera.transform.localPosition.y) / this.m_dragBox.height;
                if (scrollBar.value > 1f)
                {
                    scrollBar.value = 1f;
                }
                if (scrollBar.value < 0f)
                {
                    scrollBar.value = 0f;
                }
            }
        }

        // ChatInput is updated each frame with the current channel and partner. The horn tween is
        // reset as soon as CChatSys stops playing.
        this.m_chatInput.ChatInputUpdate(this.m_curType, m_select_privateBtn_index);
        if (!CChatSys.Instance.IsPlaying())
        {
            this.ResetAlphaTween();
        }

    }

    /// <summary>
    /// Rebuilds the partner buttons from CChatSys's partner list and refreshes the static selected
    /// role id from the selected index. Each partner's online status comes from role_is_onLine,
    /// which is filled by the server reply in SendRoleIsOnlineReq.
    /// </summary>
    private void InitPrivateChatBtn()
    {
        this.private_role_info = CChatSys.Instance.GetPrivateChatRoleList();

        List<Transform> data = m_scrollView_private_btn.GetScrollView(this.private_role_info.Count, false, 0);

        for (int i = 0; i < this.private_role_info.Count; ++i)
        {
            if (i == m_select_privateBtn_index)
            {
                m_select_privateChat_roleID = this.private_role_info[i].m_roleId;
            }
            this.AddPrivateMsgBtn(data[i], this.private_role_info[i], i, this.role_is_onLine.Contains(private_role_info[i].m_roleId));

        }
    }

    private void AddPrivateMsgBtn(Transform trans, CRoleInfo info, int index, bool isOnLine)
    {
        // The name encodes the index and role id, for example "2_10045_private_chat_btnPrivate".
        // ChangePrivateBtn parses both fields back out by splitting on underscores.
        trans.name = index +"_"+info.m_roleId + "_private_chat_btn" + this.m_curType.ToString();
        this.SetPrivateBtnData(trans, info);
        SetActive(this.GetTrans(trans, "select"), (index == m_select_privateBtn_index));

        String txtStatus = isOnLine?TextData.GetText(4010):TextData.GetText(4011);
        SetLabel(this.GetTrans(trans, "status"), txtStatus);
        SetGray(this.GetTrans(trans, "status"), !isOnLine);
    }

    private void SetPrivateBtnData(Transform trans, CRoleInfo info)
    {
        SetSprite(this.GetTrans(trans,"Icoframe"),GetHeadByAvatar(info.m_roleIco, false));
        // The name label uses NGUI colour tags: the role name in one colour, followed by "LV." and
        // the level in another.
        SetLabel(this.GetTrans(trans,"name"), TortaDorString.LinkString(new object[]{"[f6f5ff]",info.m_roleName,"[48b4f2]","LV.",info.m_roleLevel }));
        SetLabel(this.GetTrans(trans,"VIP"), "VIP"+info.m_vipLevel);
        // The VIP label text is filled in but the label is hidden.
        this.SetActive(this.GetTrans(trans,"VIP"), false);
        SetLabel(this.GetTrans(trans,"rid"), TortaDorString.LinkString(new object[]{"ID:", info.m_roleId}));

        SetSprite(this.GetTrans(trans,"country"), GetCountryIcon(info.m_country));
    }

    /// <summary>
    /// Switches to another private partner. It clears the shown rows, resets the row counter,
    /// camera and height, moves the select highlight from the old button to the new one, loads the
    /// partner's details, updates the prompt, and lays out that partner's messages.
    /// </summary>
    private void ChangePrivateBtn(string btnName)
    {
        this.SetPrivateChatListTransToFalse();
        this.m_lastPrivateItemRowNum = 0;
        this.camera_private_item.transform.localPosition = this.camera_private_item_startPos;
        this.m_scrollViewPrivateItemTotalHeight = 0f;
        // The old index is checked against the child count before it is used, because the partner
        // list can shrink.
        if (m_select_privateBtn_index >= 0 && m_select_privateBtn_index < this.private_scroll_btn_trans.childCount)
        {
            Transform itemTrans = this.private_scroll_btn_trans.GetChild(m_select_privateBtn_index);
            this.SetActive(this.GetTrans(itemTrans, "select"),false);
        }
        string[] strArr = btnName.Split(new char[]{'_'});
        m_select_privateBtn_index = int.Parse(strArr[0]);
        m_select_privateChat_roleID = int.Parse(strArr[1]);
        this.setPrivateChatPara();
        this.m_chatInput.SetInputTextDefaultText(TextData.GetText(400007) + this.m_curPrivateChatRoleName + TextData.GetText(400008));

        this.SetActive(this.GetTrans(this.private_scroll_btn_trans.GetChild(m_select_privateBtn_index), "select"), true);
        this.InitPrivateChatItem();
    }

    /// <summary>
    /// Each path ends in InitWindowByReq. With no partners it runs at once. Otherwise it runs
    /// inside the reply handler, after role_is_onLine has been replaced with the server's list of
    /// online ids.
    /// </summary>
    private void SendRoleIsOnlineReq(int state)
    {
        List<long> roleIDList = CChatSys.Instance.GetPrivateChatRoleIDList();
        if (roleIDList.Count != 0)
        {
            CSPackageBody body = new CSPackageBody();
            CSRoleIsOnline req = new CSRoleIsOnline();
            for (int i = 0; i < roleIDList.Count; i++)
            {
                req.rids.Add(roleIDList[i]);
            }
            body.roleIsOnline = req;

            SendNetRequest(CS_CMD.CS_LOGIC_CMD_ROLE_IS_ONLINE,body,
                (SCPackage msg) =>
            {
                this.role_is_onLine = msg.body.roleIsOnline.onlines;
                
                this.InitWindowByReq(state);

            },
            null, true, false, true);
        }
        else
        {
            this.InitWindowByReq(state);
        }

    }

    /// <summary>
    /// Lays out every message with the selected partner, marking each one shown. Incoming messages
    /// from blacklisted senders are skipped but still use up their index.
    /// </summary>
    private void InitPrivateChatItem()
    {
        List<CChatSys.ChatMessageItem> data1 = CChatSys.Instance.GetPrivateChatListByRoleID(m_select_privateChat_roleID);

        for (int i = 0; i < data1.Count; i++)
        {
            data1[i].hasShown_MainWindow = true;

            if (data1[i].m_sendToRole == null && FriendSys.instance.InBlackList(data1[i].m_roleId))
                continue;

            this.AddPrivateMsgItem(i, data1[i]);
        }
    }

    /// <summary>
    /// Appends only the unseen messages of the selected partner. The blacklist test is done earlier
    /// by the new-message handler through isValid.
    /// </summary>
    private void ProcessShowPrivateNewMsg()
    {
        List<CChatSys.ChatMessageItem> privateChatList = CChatSys.Instance.GetPrivateChatListByRoleID(m_select_privateChat_roleID);
        for (int i = 0; i < privateChatList.Count; ++i)
        {
            if (!privateChatList[i].hasShown_MainWindow)
            {
                privateChatList[i].hasShown_MainWindow = true;
                AddPrivateMsgItem(i, privateChatList[i]);
            }
        }
    }

    /// <summary>
    /// The factory measures the content before placement. The row is placed using the previous
    /// row's count, m_lastPrivateItemRowNum, and only afterwards is the counter set to this row's
    /// count. The private camera then follows with a fixed 0.1 s tween.
    /// </summary>
    private void AddPrivateMsgItem(int index, CChatSys.ChatMessageItem item)
    {
        Transform itemTrans = this.GetPrivateItemTrans(index);
        this.chatFactory = CChatSys.Instance.GetChannelFactory(item, itemTrans, this.txt_test_content_private);
        this.chatFactory.SetTransInfo(RowNumPixel, EmotionType.PIXEL_30);
        int RowNum = this.chatFactory.GetContentRowNum();
        this.SetPrivateItemTrans(itemTrans, this.m_lastPrivateItemRowNum);
        this.m_lastPrivateItemRowNum = RowNum;
        this.updatePrivateScrollBarPara(index, RowNum);
        this.MovePrivateItemScrollCamera();

        if (this.m_chatItemToChatInfoDic.ContainsKey(itemTrans.gameObject))
        {
            this.m_chatItemToChatInfoDic.Remove(itemTrans.gameObject);
        }

        this.m_chatItemToChatInfoDic.Add(itemTrans.gameObject, item);

        // Once the private pool reaches 24 rows, the active rows under the private item root are
        // renumbered by hierarchy order, which keeps the index prefix read by btn_sender_name
        // valid.
        if (this.m_private_item_transList.Count == 24)
        {
            int showCount = 0;
            for (int i = 0; i < this.private_scroll_item_trans.childCount; ++i)
            {
                Transform childTrans = this.private_scroll_item_trans.GetChild(i);
                if (childTrans.gameObject.activeSelf)
                {
                    childTrans.name = showCount + "_chat_content_item_Private_x";
                    showCount ++;
                }
            }
        }
    }

    private Transform GetPrivateItemTrans(int index)
    {
        Transform itemTrans = null;
        // The same 24-row pool rule as the shared list applies. When the recycled row's horn tween
        // is still enabled, the current tween is reset so no animation carries over to the reused
        // row.
        if (this.m_private_item_transList.Count > 23)
        {
            if (this.m_chatItemToChatInfoDic.ContainsKey(this.m_private_item_transList[0].gameObject))
            {
                this.m_chatItemToChatInfoDic.Remove(this.m_private_item_transList[0].gameObject);
            }
            itemTrans = this.m_private_item_transList[0];

             if (this.GetTrans(itemTrans, "horn_record").GetComponent<TweenAlpha>().enabled)
             {
                 this.ResetAlphaTween();
             }

            this.m_private_item_transList.RemoveAt(0);
            this.m_private_item_transList.Add(itemTrans);

          
        }
        else if (index < this.m_private_item_transList.Count)
        {
            itemTrans = this.m_private_item_transList[index];
            itemTrans.name = index + "_private_chat_item" + this.m_curType.ToString();
        }

        if (itemTrans == null)
        {
            GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "chat_item_private",RessStorgeType.RST_Never, false, this);
            go.name = index + "_private_chat_item" + this.m_curType.ToString();
            itemTrans = go.transform;
            m_scrollView_private_item.SetDragCamera(itemTrans);
            this.m_private_item_transList.Add(itemTrans);
        }



        return itemTrans;
    }

    /// <summary>
    /// Supports heights for rows of up to 4 lines: 30.72, 57.5, 85.5 and 113.5. For example, after
    /// a 3-line row the next one sits 85.5 lower, and a count of 0 restarts at y 177.
    /// </summary>
    private void SetPrivateItemTrans(Transform trans, int lastRowNum)
    {
        trans.parent = this.private_scroll_item_trans;
        trans.localScale = Vector3.one;

        if (lastRowNum == 0)
        {
            this.m_private_item_lastPost = this.m_private_startPos;
        }
        else
        {
            if (this.m_lastPrivateItemRowNum == 1)
            {
                this.m_private_item_lastPost -= this.m_infoScrollViewScale1;
            }
            if (this.m_lastPrivateItemRowNum == 2)
            {
                this.m_private_item_lastPost -= this.m_infoScrollViewScale2;
            }
            if (this.m_lastPrivateItemRowNum == 3)
            {
                this.m_private_item_lastPost -= this.m_infoScrollViewScale3;
            }
            if (this.m_lastPrivateItemRowNum == 4)
            {
                this.m_private_item_lastPost -= this.m_infoScrollViewScale4;
            }
        }
        trans.localPosition = this.m_private_item_lastPost;
        NGUITools.SetActive(trans.gameObject, true);
    }

    /// <summary>
    /// Adds height for rows of 1 to 3 lines. The drag box uses the private camera's start position
    /// and collider, and its height is the overflow past that camera's visible height.
    /// </summary>
    private void updatePrivateScrollBarPara(int idx, int RowNum)
    {
        if (RowNum == 1)
        {
            this.m_scrollViewPrivateItemTotalHeight += this.m_infoScrollViewScale1.y;
        }
        if (RowNum == 2)
        {
            this.m_scrollViewPrivateItemTotalHeight += this.m_infoScrollViewScale2.y;
        }
        if (RowNum == 3)
        {
            this.m_scrollViewPrivateItemTotalHeight += this.m_infoScrollViewScale3.y;
        }
        if (this.m_scrollViewPrivateItemTotalHeight <= this.m_dragCameraVisibleSize.y)
        {
            SetActive(this.m_scrollBarTrans, false);
        }
        else
        {
            SetActive(this.m_scrollBarTrans, true);
        }
        this.m_dragBox = new Rect(this.camera_private_item_startPos.x, this.camera_private_item_startPos.y, -this.m_private_item_dragCameraVisibleSize.x, this.m_scrollViewPrivateItemTotalHeight - this.m_private_item_dragCameraVisibleSize.y);
    }

    /// <summary>
    /// Scrolls only once the private content is taller than 360. For a total of 420, the camera y
    /// becomes -60.
    /// </summary>
    private void MovePrivateItemScrollCamera()
    {
        if (this.m_scrollViewPrivateItemTotalHeight > this.m_scrollViewPrivateMoveHeight)
        {
            Vector3 pos = this.camera_private_item.transform.localPosition;
            pos.y = this.m_scrollViewPrivateMoveHeight - this.m_scrollViewPrivateItemTotalHeight;
            TweenPosition.Begin(this.camera_private_item.transform.gameObject, 0.1f, pos);
            this.camera_private_item.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Rewinds the tween, disables it and forgets it, so the next voice row can take over
    /// m_alphaTween. Calling it with no tween does nothing.
    /// </summary>
    private void ResetAlphaTween()
    {
        if (this.alphaTween == null)
            return;
        this.alphaTween.ResetToBeginning();
        this.alphaTween.enabled = false;
        this.alphaTween = null;
    }

    private void PlayAlphaTween()
    {
        if (this.alphaTween == null)
            return;
        this.alphaTween.Play(true);
    }

    /// <summary>
    /// The icon shows the stored auto-play setting of the channel. The button and its label appear
    /// for the voice-capable channels, and ChatSystem and Host hide the button. Types not listed
    /// leave the button as it was.
    /// </summary>
    private void SetBtnAuto(ChatMessageType type)
    {
        this.SetActive(this.GetTrans(this.btn_auto, "ico"), CChatSys.Instance.IsAutoPlay(type));//让ico在按钮里正确显示

        switch (type)
        {
            case ChatMessageType.World:
                this.SetActive(this.btn_auto, true);
                this.SetLabel(this.GetTrans(this.btn_auto, "txt"), TortaDorString.LinkString(new object[]{"[f6f5ff]", TextData.GetText(5171)}));
                break;
            case ChatMessageType.Country:
                this.SetActive(this.btn_auto, true);
                this.SetLabel(this.GetTrans(this.btn_auto, "txt"), TortaDorString.LinkString(new object[]{"[f6f5ff]", TextData.GetText(1100047)}));
                break;
            case ChatMessageType.Sociaty:
                this.SetActive(this.btn_auto, true);
                this.SetLabel(this.GetTrans(this.btn_auto, "txt"), TortaDorString.LinkString(new object[]{"[f6f5ff]", TextData.GetText(5173)}));
                break;
            case ChatMessageType.Command:
                this.SetActive(this.btn_auto, true);
                this.SetLabel(this.GetTrans(this.btn_auto, "txt"), TortaDorString.LinkString(new object[]{"[f6f5ff]", TextData.GetText(1100048)}));
                break;
            case ChatMessageType.Team:
                this.SetActive(this.btn_auto, true);
                this.SetLabel(this.GetTrans(this.btn_auto, "txt"), TortaDorString.LinkString(new object[]{"[f6f5ff]", TextData.GetText(5176)}));
                break;
            case ChatMessageType.Private:
                this.SetActive(this.btn_auto, true);
                this.SetLabel(this.GetTrans(this.btn_auto, "txt"), TortaDorString.LinkString(new object[]{"[f6f5ff]", TextData.GetText(5174)}));
                break;
            case ChatMessageType.ChatSystem: 
            case ChatMessageType.Host:
                this.SetActive(this.btn_auto, false);
                break;
        }
    }

    private Transform txt_test_content;
    private Transform txt_test_content_private;
    private Transform txt_text_content_host;
    private GameObject m_private_chat_btn;
    private GameObject m_private_chat_item;
    private Vector3 m_private_item_dragCameraVisibleSize;
    private float m_scrollViewPrivateItemTotalHeight;

    private GameObject m_chatContent_item1;
    private Vector3 m_lastItemPos;
    /// <summary>
    /// Row height handed to both scroll-view constructs. It equals the single-line step used by
    /// SetTrans.
    /// </summary>
    private Vector2 m_infoScrollViewScale = new Vector2(0.0f, 30.72f);
    private Vector3 m_infoScrollViewScale1 = new Vector3(0.0f, 30.72f, 0.0f);
    private Vector3 m_infoScrollViewScale2 = new Vector3(0.0f, 57.5f, 0.0f);
    private Vector3 m_infoScrollViewScale3 = new Vector3(0.0f, 85.5f, 0.0f);
    private Vector3 m_infoScrollViewScale4 = new Vector3(0.0f, 113.5f, 0.0f); //每一个文本部分高度
    /// <summary>
    /// Top position of the first shared row. SetTrans returns here whenever the previous row count
    /// is 0.
    /// </summary>
    private Vector3 m_startPos = new Vector3(0f, 192, 0f);
    private TortaDorScollView m_scrollView;
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private int m_contentWidth = 750;
    private int m_contentWidthHost = 574;
    /// <summary>
    /// Passed to every channel factory together with the emotion size when the factory wraps
    /// message text.
    /// </summary>
    private const int RowNumPixel = 28;
    private Transform m_rootTrans;
    private Transform m_curActiveBtnTrans;
    private Transform scrollView_private_root;

    private Transform private_scroll_btn_trans;
    private Transform private_scroll_item_trans;

    private List<CScrollConstruct> m_cscList_private_btn = new List<CScrollConstruct>();
    private List<CScrollConstruct> m_cscList_private_item = new List<CScrollConstruct>();

    private TortaDorScollView m_scrollView_private_btn;

    private TortaDorScollView m_scrollView_private_item;

    private Vector2 m_private_btn_scale = new Vector2(318, 104);
    /// <summary>
    /// Top position of the first private message row.
    /// </summary>
    private Vector3 m_private_startPos = new Vector3(0, 177, 0);

    private Vector3 m_private_btn_lastPos = Vector3.zero;

    private Vector3 m_private_item_lastPost = Vector3.zero;
    private List<Transform> m_transList = new List<Transform>();
    private UIDraggableCamera m_draggableCamera;
    private List<CChatSys.ChatMessageItem> m_showMsgList = new List<CChatSys.ChatMessageItem>();
    private ChatMessageType m_lastChatType = ChatMessageType.World;
    private ChatMessageType m_curType;
    /// <summary>
    /// Set to false after the first InitWindowByReq so that the camera start position and the event
    /// subscription are captured once.
    /// </summary>
    private bool m_firstEnterChatWindow = true;
    private Dictionary<int, List<CChatSys.ChatMessageItem>> m_private_showMsgList = new Dictionary<int, List<CChatSys.ChatMessageItem>>();
    private List<CRoleInfo> private_role_info = new List<CRoleInfo>();
    private List<Transform> m_private_item_transList = new List<Transform>();
    private UIDraggableCamera camera_private_item;
    private Vector3 camera_private_item_startPos;

    /// <summary>
    /// Shared by the shared and private rows. It links each visible row object to the message it
    /// shows, and clicks, voice playback and the sender lookup read from it.
    /// </summary>
    private Dictionary<GameObject, CChatSys.ChatMessageItem> m_chatItemToChatInfoDic = new Dictionary<GameObject, CChatSys.ChatMessageItem>();



    /// <summary>
    /// Line count of the last placed shared row. SetTrans uses it to position the next row.
    /// </summary>
    private int m_lastItemRowNum;
    private int m_lastPrivateItemRowNum;
    private int m_curPrivateChatRoleId;
    private int m_curPrivateChatIcon;
    private string m_curPrivateChatRoleName;
    private int m_curPrivateRoleLevel;
    private int m_curPrivateRoleVip;
    /// <summary>
    /// Content heights past which the main (367) and private (360) cameras start following the
    /// newest row.
    /// </summary>
    private int m_scrollViewMoveHeight = 367;
    private int m_scrollViewPrivateMoveHeight = 360;

    private List<long> role_is_onLine = new List<long>();
    private ChatInput m_chatInput;
    private ChatChannelFactory chatFactory;

    private GameObject m_roleInfoGB;

    /// <summary>
    /// Static, so the selected partner index and role id outlive a single window instance and are
    /// also read by ChatInput calls.
    /// </summary>
    public static int m_select_privateBtn_index;
    public static int m_select_privateChat_roleID;

    /// <summary>
    /// Scroll extent used by Update. Its origin is the camera's start position and its height is
    /// the content height that overflows the visible area. It is rebuilt after every added row, for
    /// whichever view added it.
    /// </summary>
    private Rect m_dragBox;
    private Vector3 m_dragCameraStartPos;
    private Transform m_scrollBarTrans;
    private float m_totalScrollViewHeight;
    private Vector3 m_dragCameraVisibleSize;

    private int chat_voice_time;
}
