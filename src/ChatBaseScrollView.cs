/*
 * Renders one chat channel's messages as a vertical list of pooled NGUI items and keeps a scroll
 * bar and the attached input box in step with it. A constructor wires the window, template item
 * and input root, and registers a handler for new chat messages. InitDetail then creates the
 * scroll view, and showWindowByType or ChangeChatType rebuilds the list from CChatSys data. Each
 * message goes through addMsgItem: its markup text is built, its rows measured, and a pooled item
 * is placed below the previous one. The running content height drives both the camera scroll and
 * the scroll-bar geometry that Update reads every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatBaseScrollView
{
    /// <summary>
    /// Static, so it is shared by every instance. Zero means no private-chat partner is selected,
    /// which picks the generic private placeholder text in showWindowByType.
    /// </summary>
    public static int m_select_privateChat_roleID;

    private WindowRoot m_windowRoot;

    private bool m_isDestroy;

    //chatInput----------------------------
    private ChatBaseScrollView.InputType m_inputType;

    /// <summary>
    /// The txt_content label of the template item, used to measure rows and sender-name width
    /// before text is put on the real items.
    /// </summary>
    private Transform txt_test_content;

    private int chat_voice_time;

    //scrollView
    private TortaDorScollView m_scrollView;
    private GameObject m_chatContent_item1;

    private Transform m_rootTrans;
    private Transform m_curActiveBtnTrans;
    private Transform m_inputRootTrans;
    private Transform @record;
    private Transform text_input;

    /// <summary>
    /// Pixel height of one text row. Init overwrites it with the template widget's height.
    /// </summary>
    private int RowNumPixel = 30;
    private EmotionType m_emotionTime = EmotionType.PIXEL_20;
    /// <summary>
    /// Upper bound on pooled item objects. Once it is reached, GetChatItemTrans reuses the oldest
    /// item.
    /// </summary>
    private int chatItemNum = 20;//滚动视图中一共可以显示几条数据，数据过多时会优先销毁掉最老的数据

    /// <summary>
    /// Top anchor for the first item. Init replaces it with half the root collider's height.
    /// </summary>
    private Vector3 m_startPos = new Vector3(0f, 133f, 0f);
    /// <summary>
    /// Y position of the most recently placed item. SetTrans steps it down for each new item.
    /// </summary>
    private Vector3 m_lastItemPos = Vector3.zero;

    /// <summary>
    /// Single construct description handed to TortaDorScollView, built in Init from the template
    /// item.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    private List<CChatSys.ChatMessageItem> m_showMsgList = new List<CChatSys.ChatMessageItem>();

    /// <summary>
    /// Pool of item transforms in placement order. Index 0 is the oldest and is recycled first.
    /// </summary>
    private List<UnityEngine.Transform> m_transList = new List<UnityEngine.Transform>();

    private bool m_firstEnterChatWindow = true;

    private Dictionary<int, List<CChatSys.ChatMessageItem>> m_private_showMsgList = new Dictionary<int, List<CChatSys.ChatMessageItem>>();

    private List<CRoleInfo> private_role_info = new List<CRoleInfo>();


    private List<UnityEngine.Transform> m_private_item_transList = new List<UnityEngine.Transform>();

    /// <summary>
    /// Maps each visible item object to the message it shows. Click handlers use it to find the
    /// message, and entries are dropped when an item is recycled.
    /// </summary>
    private Dictionary<UnityEngine.GameObject, CChatSys.ChatMessageItem> m_chatItemToChatInfoDic = new Dictionary<UnityEngine.GameObject,CChatSys.ChatMessageItem>();

    private ChatMessageType m_curChatTypeSelectedRole = ChatMessageType.World;

    /// <summary>
    /// Content height past which MoveScrollCamera starts scrolling the camera to keep the newest
    /// item in view.
    /// </summary>
    private int m_scrollViewMoveHeight = 266;
    private int m_scrollViewPrivateMoveHeight = 300;

    private Transform scrollView_private_root;

    private Transform private_scroll_btn_trans;
    private Transform private_scroll_item_trans;
    private ChatMessageType m_curType;

    /// <summary>
    /// Row count of the last item placed. Zero makes the next item start again at m_startPos.
    /// </summary>
    private int m_lastItemRowNum;
    private int m_lastPrivateItemRowNum;
    private int m_curPrivateChatRoleId;

    private int m_curPrivateChatIcon;
    private string m_curPrivateChatRoleName;
    private int m_curPrivateRoleLevel;
    private int m_curPrivateRoleVip;

    //聊天界面中的输入控件---------------------------
    private int m_inPutLimitNum;
    private UILabel m_txtInputText;
    private UIInput m_txtInput;
    private ChatInput m_chatInput;

    //vip偏移
    private Vector3 m_VipIconPriVatePos = new Vector3(-375.5f,-11.6f, 0);
    private Vector3 m_VipIconNormalPos = Vector3.zero;

    private GameObject m_roleInfoGB;
    private float VIP1Offset;
    private float VIP2Offset;

    private UIDraggableCamera m_draggableCamera;

    //滚动条----------------
    private Rect m_dragBox;
    private Vector3 m_dragCameraStartPos;

    private Transform m_scrollBarTrans;
    private float m_totalScrollViewHeight;
    private Vector3 m_dragCameraVisibleSize;

    /// <summary>
    /// Copies the partner's id, name, icon, level and VIP level. The name is later put into the
    /// private-chat placeholder text.
    /// </summary>
    public void SetPrivateRoleInfo(CRoleInfo roleInfo)
    {
        m_curPrivateChatRoleId = roleInfo.m_roleId;
        m_curPrivateChatRoleName = roleInfo.m_roleName;
        m_curPrivateChatIcon = roleInfo.m_roleIco;
        m_curPrivateRoleLevel = roleInfo.m_roleLevel;
        m_curPrivateRoleVip = roleInfo.m_vipLevel;
    }

    /// <summary>
    /// Height of an item with the given number of rows plus a 2 pixel gap. For example, with 30
    /// pixel rows, 2 rows give 62.
    /// </summary>
    public float GetMsgHighByRow(int row)
    {
        return RowNumPixel * row + 2f;
    }

    /// <summary>
    /// Takes the chat type as an int, casts it to ChatMessageType and delegates to Init.
    /// </summary>
    public ChatBaseScrollView(WindowRoot windowRoot, Transform rootTrans, Transform barTrans, Transform inputRootTrans, GameObject chatContent1Item, int chatType)
    {
        m_isDestroy = false;
        Init(windowRoot, rootTrans, barTrans, inputRootTrans, chatContent1Item, (ChatMessageType)chatType);
    }

    public ChatBaseScrollView(WindowRoot windowRoot,Transform rootTrans, Transform barTrans,Transform inputRootTrans,GameObject chatContent1Item, ChatMessageType chatType)
    {
        Init(windowRoot, rootTrans, barTrans, inputRootTrans, chatContent1Item, chatType);
    }

    /// <summary>
    /// Init has to run before InitDetail, because InitDetail and the list code need the input,
    /// template label, row height and start position set here. The template's height picks the
    /// emotion size nearest to it, and ties go to 20. For example, a height of 26 gives diffs of 4
    /// and 6, so PIXEL_30; a height of 25 gives 5 and 5, so PIXEL_20.
    /// </summary>
    private void Init(WindowRoot windowRoot,Transform rootTrans, Transform barTrans  ,Transform inputRootTrans, GameObject chatContent1Item, ChatMessageType chatType)
    {
        m_isDestroy = false;
        m_curType = chatType;
        m_windowRoot = windowRoot;
        m_inputRootTrans = inputRootTrans;
        m_chatInput = new ChatInput(m_inputRootTrans,true);
        Transform t = GetTrans(chatContent1Item.transform, "txt_content");
        txt_test_content = t;
        m_rootTrans = rootTrans;
        m_scrollBarTrans = barTrans;
        m_chatContent_item1 = chatContent1Item;
        m_VipIconNormalPos = GetTrans(chatContent1Item.transform, "vipfont1").localPosition;
        RowNumPixel = chatContent1Item.GetComponent<UIWidget>().height;
        int diff30 = Mathf.Abs(RowNumPixel - 30);
        int diff20 = Mathf.Abs(RowNumPixel - 20);
        if (diff30 < diff20)
        {
            m_emotionTime = EmotionType.PIXEL_30;
        }else
        {
            m_emotionTime = EmotionType.PIXEL_20;
        }

        Transform textTrans = GetTrans(m_inputRootTrans,"msg_input");
        m_txtInput = textTrans.GetComponent<UIInput>();
        m_txtInputText = m_txtInput.label;
        Vector2 size = new Vector2(0f, RowNumPixel + 1.5f);
        CScrollConstruct csc = new CScrollConstruct(m_chatContent_item1, size, 1);
        m_cscList.Clear();
        m_cscList.Add(csc);
        BoxCollider bc = m_rootTrans.GetComponent<BoxCollider>();
        m_startPos = new Vector3(0f, bc.size.y / 2f, 0f);
        m_firstEnterChatWindow = true;

        //#############################监听new msg
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChatNewMsg, (eventId, p2, p3) =>
        {
            if (m_windowRoot.m_open == true && !m_isDestroy)
            {
                CChatSys.ChatMessageItem chatMessageItem = (CChatSys.ChatMessageItem)p2;
                if (chatMessageItem.m_chatType != ChatMessageType.System && chatMessageItem.m_chatType != ChatMessageType.Private)
                {
                    int checkRoleId = chatMessageItem.m_sendToRole != null ? chatMessageItem.m_sendToRole.m_roleId : chatMessageItem.m_roleId;
                    if (!(chatMessageItem.m_sendToRole == null && FriendSys.instance.InBlackList(checkRoleId)))
                    {
                        if (chatMessageItem.m_chatType == m_curType)
                        {
                            ShowProcessNewMsgByType(chatMessageItem.m_chatType, false);
                        }
                    }
                }
            }
        });
    }

    /// <summary>
    /// Private, so every instance goes through Init.
    /// </summary>
    private ChatBaseScrollView(){}

    /// <summary>
    /// Sets the channel and then runs the private overload.
    /// </summary>
    public void InitDetail(int state,int type)
    {
        m_curType = (ChatMessageType) type;
        InitDetail(state);
    }

    /// <summary>
    /// The scroll view is created only once. Its draggable camera and that camera's starting
    /// position are cached for later resets. Only state 0 builds the list; any other state just
    /// resets the input widgets to text mode.
    /// </summary>
    private void InitDetail(int state)
    {
        m_chatInput.STATE_Window = true;
        m_chatItemToChatInfoDic.Clear();
        //显示聊天滚动视图
        //create scrollView
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(m_rootTrans, m_cscList, ScrollViewDirection.SVD_Vertical,null,false);
            m_scrollView.m_hasShowd = false;
            m_draggableCamera = m_scrollView.getDraggableCamera();
            m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
        }

        if (state == 0)
        {
            if (m_curType != ChatMessageType.Private)
            {
                SetActive(m_rootTrans, true);
            }
            showWindowByType(m_curType);
        }

        TortaDorUITools.SetSprite(GetTrans(m_inputRootTrans, "btn_record"), "btn_chat_record");
        SetActive(GetTrans(m_inputRootTrans, "record_root"), false);
        SetActive(GetTrans(m_inputRootTrans, "btn_record"), true);
        SetActive(GetTrans(m_inputRootTrans, "msg_input_root"), true);
    }

    public void ChangeChatType(int curType)
    {
        ChangeChatType((ChatMessageType)curType);
    }

    /// <summary>
    /// Switching to the same channel does nothing. Otherwise row counters and item mappings are
    /// cleared and every pooled item is hidden before the new channel is drawn.
    /// </summary>
    public void ChangeChatType(ChatMessageType curType)
    {
        if(m_curType == curType)
        {
            return;
        }
        m_curType = curType;
        //reset
        m_lastItemRowNum = 0;
        m_lastPrivateItemRowNum = 0;
        m_chatItemToChatInfoDic.Clear();
        //recycle && hide

        SetChatListTransToFalse();
        SetPrivateChatListTransToFalse();

        SetActive(m_rootTrans, true);
        showWindowByType(m_curType);
    }

    /// <summary>
    /// The click name is always forwarded to the chat input first, and HandleItemClick also runs
    /// for every click. The method always returns false.
    /// </summary>
    public bool HandleObjectClick(GameObject gb)
    {
        string str = gb.name;
        m_chatInput.Click(str,m_curType);
        switch (str)
        {
            case "btn_sender_name":
                {
                    // The clicked name button's parent is the chat item, so its mapping gives the
                    // message.
                    CChatSys.ChatMessageItem chatInfo = GetChatItemInfo(gb.transform.parent.gameObject);
                    if (chatInfo != null)
                    {
                        Transform parentBoxColider = gb.transform.parent;
                        // Parses the integer before the first underscore in the item's name.
                        // int.Parse throws if that segment is not a number.
                        int roleId = int.Parse(parentBoxColider.name.Split('_')[0]);
                        //在设置邮件聊天时使用
                        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleId(roleId);

                        m_curChatTypeSelectedRole = m_curType;

                        //不是自己的消息
                        CRoleInfo p_info = null;
                        // For own private messages, the person to show is the recipient. Other
                        // private messages ask CChatSys for the role, using the selected partner
                        // id and the parsed id. All other channels build the role info from the
                        // message's own fields.
                        if (m_curType == ChatMessageType.Private)
                        {
                            if (chatInfo.m_roleId == (int)CAccMgr.Instance.RID)
                            {
                                p_info = chatInfo.m_sendToRole;
                            }
                            else
                            {
                                p_info = CChatSys.Instance.getPrivateCurSelectRoleInfo(m_select_privateChat_roleID,roleId);
                            }
                        }
                        else
                        {
                            p_info = new CRoleInfo();
                            p_info.m_roleId = chatInfo.m_roleId;
                            p_info.m_roleName = chatInfo.m_senderName;
                            p_info.m_roleLevel = chatInfo.m_roleLevel;
                            p_info.m_roleIco = chatInfo.m_icon;
                            p_info.m_watchType = 0;
                            p_info.m_vipLevel = chatInfo.m_vipLv;
                        }

                        // A zero role id opens no window. Otherwise the click position, the role
                        // and the scroll camera are stored for the watch-people window, which is
                        // then opened.
                        if (p_info.m_roleId != 0)
                        {
                            if (m_curType == ChatMessageType.Private)
                            {
                                CWatchPeopleData data = new CWatchPeopleData(gb.transform, p_info, m_draggableCamera.transform);
                                UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
                            }
                            else
                            {
                                CWatchPeopleData data = new CWatchPeopleData(gb.transform, p_info, m_draggableCamera.transform);
                                UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, data);
                            }
                            GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(p_info);
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
                        }
                    }
                }
                break;
            case "record":
                {
                    // Voice playback works only for message type 2 on a mapped item. The horn's
                    // alpha tween is restarted, and a timer stops it after voice_time, so the
                    // blinking lasts as long as the clip.
                    if (m_chatItemToChatInfoDic.ContainsKey(gb.transform.parent.gameObject))
                    {
                        CChatSys.ChatMessageItem itemInfo = m_chatItemToChatInfoDic[gb.transform.parent.gameObject];
                        if (itemInfo.m_type == 2)
                        {
                            CChatSys.Instance.PlayClipData(itemInfo.m_voice, itemInfo.voice_length,itemInfo.voice_time);
                            TweenAlpha alphaTween = GetTrans(gb.transform,"horn_record").GetComponent<TweenAlpha>();
                            TimerSys.Instance.AddTimerEventByLeftTime(() =>
                            {
                                alphaTween.enabled = false;
                            }, itemInfo.voice_time);
                            alphaTween.ResetToBeginning();
                            alphaTween.Play();
                        }
                    }
                }
                break;
        }
        HandleItemClick(gb);
        return false;
    }

    public void HandleWidgetPressed(Transform trans)
    {
        m_chatInput.ChatInputWidgetPressed(trans);
    }

    public void HandleWidgetRelease(Transform trans)
    {
        m_chatInput.ChatInputWidgetRelease(trans,m_curType);
    }

    /// <summary>
    /// Only world messages with a nonzero system type run their attached action. addMsgItem enables
    /// the item collider for system messages only, so only those items can reach here.
    /// </summary>
    private void HandleItemClick(GameObject gb)
    {
        if (!m_chatItemToChatInfoDic.ContainsKey(gb)) return;
        CChatSys.ChatMessageItem itemInfo = m_chatItemToChatInfoDic[gb];
        if (itemInfo.m_chatType == ChatMessageType.World)
        {
            if(itemInfo.m_systemType != 0)
            {
                if (itemInfo.m_systemAction != null)
                {
                    itemInfo.m_systemAction();
                }
            }
        }
    }

    /// <summary>
    /// Clears the row counters and item mappings and hides all pooled items. The items stay in the
    /// pool for the next open. RTPVPRoom chat data is dropped only when the owning window is
    /// new_pvp_team_ui_window.
    /// </summary>
    public void OnWindowClose()
    {
        //reset
        m_lastItemRowNum = 0;
        m_lastPrivateItemRowNum = 0;
        m_chatItemToChatInfoDic.Clear();

        SetChatListTransToFalse();
        SetPrivateChatListTransToFalse();

        m_chatInput.STATE_Window = false;

        if (m_windowRoot.m_luaWindowName == "new_pvp_team_ui_window")
        {
            CChatSys.Instance.CleanChatDataByType(ChatMessageType.RTPVPRoom);
        }
    }

    /// <summary>
    /// Set the flag before closing so the new-message handler stops rebuilding, and remove that
    /// handler so the destroyed view is not kept alive by it.
    /// </summary>
    public void OnWindowDestroy()
    {
        m_isDestroy = true;
        GameRoot.GetGameSystem<EventSys>().RemoveHander(this);
        OnWindowClose();
    }

    /// <summary>
    /// Returns null for objects that are not current chat items.
    /// </summary>
    public CChatSys.ChatMessageItem GetChatItemInfo(GameObject gb)
    {
        if (m_chatItemToChatInfoDic.ContainsKey(gb))
        {
            return m_chatItemToChatInfoDic[gb];
        }
        return null;
    }

    /// <summary>
    /// Instantiates the role info popup under the item's name button. Items above y = -120 get the
    /// popup 40 below the button, and lower items get it 40 above.
    /// </summary>
    private void showRoleWindow(Transform parentTrans)
    {
        m_roleInfoGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "chat_role_info_item", RessStorgeType.RST_Never);

        Transform t = m_roleInfoGB.transform;
        t.parent = GetTrans(parentTrans, "btn_sender_name");
        t.localScale = Vector3.one;

        if ((parentTrans.localPosition.y) > -120)
        {
            t.localPosition = new Vector3(50, -40, 0);
        }else
        {
            t.localPosition = new Vector3(50, 40, 0);
        }
        
    }

    private void DestoryRoleWindow()
    {
        GameObject.Destroy(m_roleInfoGB);
        m_roleInfoGB = null;
    }

    //#######################################################################
    //内部方法

    private void showWindowByType(ChatMessageType type)
    {
        if(m_roleInfoGB != null)
        {
            DestoryRoleWindow();
        }
        m_chatItemToChatInfoDic.Clear();
        initScrollBarPara();

        //top to init
        List<CScrollGet> csgList = new List<CScrollGet>();
        csgList.Clear();
        CScrollGet csg = new CScrollGet(0, 0, null);
        csgList.Add(csg);

        m_scrollView.GetScrollView(csgList, true);
        m_lastItemPos = m_startPos;

        ShowProcessNewMsgByType(type, true);

        switch (type)
        {
            case ChatMessageType.World:
                m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
                break;
            case ChatMessageType.Sociaty:
                m_chatInput.SetInputTextDefaultText(TextData.GetText(400316));
                break;
            case ChatMessageType.Private:
                {
                    m_txtInput.onChange.Clear();
                    if (m_select_privateChat_roleID == 0)
                    {
                        m_chatInput.SetInputTextDefaultText(TextData.GetText(400006));
                    }
                    else
                    {
                        m_chatInput.SetInputTextDefaultText(TextData.GetText(400007) + m_curPrivateChatRoleName + TextData.GetText(400008));
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The drag camera accepts touches only when the channel has messages. The total height and
    /// camera position are reset before items are re-added. An initial show divides each item's
    /// tween time by the message count, so a full load scrolls fast; for example, 20 messages give
    /// 0.1/20 = 0.005 s per step. The list index is passed on even for skipped entries, so pool
    /// indices can have gaps.
    /// </summary>
    private void ShowProcessNewMsgByType(ChatMessageType type, bool initShow)
    {
        m_showMsgList = CChatSys.Instance.GetChatDataList(type);
        
        m_scrollView.setDragCameraTouched(m_showMsgList.Count > 0);

        if(!initShow)
        {
            m_lastItemRowNum = 0;
        }
        m_totalScrollViewHeight = 0;
        m_draggableCamera.transform.localPosition = m_dragCameraStartPos;
        for (int i = 0; i < m_showMsgList.Count; i++)
        {
            // Messages with a recipient are always kept. Otherwise the sender's blacklist status
            // decides, and private messages are never drawn here.
            if (m_showMsgList[i].m_sendToRole != null || !FriendSys.instance.InBlackList(m_showMsgList[i].m_roleId))
            {
                float speedNum = 1;
                if (initShow)
                {
                    speedNum = m_showMsgList.Count;
                }
                if (m_showMsgList[i].m_chatType != ChatMessageType.Private)
                {
                    addMsgItem(i, m_showMsgList[i], speedNum);
                }
            }
        }
    }

    /// <summary>
    /// Builds the markup text and counts its rows against the template label. It then places a
    /// pooled item one previous-item height below the last one. Only after placement is
    /// m_lastItemRowNum set to this item's rows, so the next item is offset by this item's height.
    /// For example, with 30 pixel rows and a start y of 133, a 2-row first item sits at 133 and the
    /// next item at 133 - 62 = 71.
    /// </summary>
    private void addMsgItem(int index, CChatSys.ChatMessageItem chatItem, float speedNum)
    {
        // A message counts as own only when it was sent by this player and has a recipient. In
        // that case the recipient's VIP level is shown instead of the sender's.
        bool ownMsg = (chatItem.m_roleId == (int)CAccMgr.Instance.RID && chatItem.m_sendToRole != null);
        bool isWorld = (chatItem.m_chatType == ChatMessageType.World && (uint)chatItem.m_systemType != 0);
        int vipLevel = chatItem.m_vipLv;
        if(ownMsg)
        {
            vipLevel = chatItem.m_sendToRole.m_vipLevel;
        }

        string msg = AssembleMsg(chatItem, vipLevel, ownMsg);
        string txtOfBox = CChatSys.Instance.ReplaceEmotionBySpace(msg, 28);
        string txtInBoxCollider = GetStrInBoxColider(chatItem, vipLevel, ownMsg);
        int curRowNum = CChatSys.Instance.computeMsgLabelNum(txt_test_content, txtOfBox, RowNumPixel);

        //item
        UnityEngine.Transform item = GetChatItemTrans(index);
        // Only system messages get a clickable item collider, which is what HandleItemClick needs.
        item.GetComponent<BoxCollider>().enabled = chatItem.m_systemType != 0;
        SetTrans(item, m_lastItemRowNum);
        SetActive(GetTrans(item, "horn"), isWorld);
        Transform vipTrans = CChatSys.Instance.SetChatItemVIP(item, vipLevel);

        // The name button's collider covers only the plain sender prefix, not the message body.
        SetBoxColiderSize(item, txtInBoxCollider);
        if(chatItem.m_type == 1)//normal msg
        {
            SetActive(GetTrans(item, "record"), false);
        }else if(chatItem.m_type == 2)//voice msg
        {
            SetActive(GetTrans(item, "record"), true);
            SetLabel(GetTrans(GetTrans(item,"record"), "txt"), "[370f03]" + chatItem.voice_time + "s");
            SetRecordSize(item, chatItem);
        }
        
        CChatSys.Instance.ShowChatContent_ContainEmotion(item, msg, txtOfBox, RowNumPixel, m_emotionTime);

        // The VIP icon goes back to the template position for each reuse. For world system
        // messages it moves right by the horn's width so the two do not overlap.
        if (vipTrans != null && !ownMsg)
        {
            Vector3 tmpPos = new Vector3(m_VipIconNormalPos.x, m_VipIconNormalPos.y, m_VipIconNormalPos.z);
            if (isWorld)
            {
                UIWidget hornWidget = GetTrans(item, "horn").GetComponent<UIWidget>();
                tmpPos.x += hornWidget.width;
            }
            vipTrans.localPosition = tmpPos;
        }
        m_lastItemRowNum = curRowNum;
        updateScrollBarPara(curRowNum);
        MoveScrollCamera(speedNum);

        //item info
        if (m_chatItemToChatInfoDic.ContainsKey(item.gameObject))
        {
            m_chatItemToChatInfoDic.Remove(item.gameObject);
        }
        m_chatItemToChatInfoDic.Add(item.gameObject, chatItem);
    }

    /// <summary>
    /// The voice bubble grows 10 pixels per second past the first and stays 22 high. For example, 5
    /// s gives 50 + 40 = 90. The collider is centred at half the width, so it spans from the pivot
    /// to the right edge.
    /// </summary>
    private void SetRecordSize(Transform trans,CChatSys.ChatMessageItem item)
    {
        Component comp = GetTrans(trans,"record");
        UISprite uisprite = comp.GetComponent<UISprite>();
        BoxCollider bc = comp.GetComponent<BoxCollider>();
        int width = 50 + (item.voice_time - 1) * 10;
        uisprite.SetDimensions(width, 22);
        bc.center = new Vector3(width/2f, 0, 0);
        bc.size = new Vector3(width, 22, 1);
    }

    /// <summary>
    /// Builds NGUI color-tagged text in the order: sender prefix, body, optional voice padding,
    /// then a zero-padded receive time. For example, a message received at 9:05 ends with
    /// "(09:05)". Six leading spaces are inserted where a VIP icon will be drawn. World and
    /// RTPVPRoom system messages get six more spaces.
    /// </summary>
    private string AssembleMsg(CChatSys.ChatMessageItem item, int vipLevel, bool isOwn)
    {
        VIP1Offset = 0;
        string timeStr = "[a1a1a1](" + (item.m_recTime.Hour < 10 ? "0":"") + item.m_recTime.Hour + ":" + (item.m_recTime.Minute < 10 ? "0" : "") + item.m_recTime.Minute + ")";
        string senderStr = "";

        if (item.m_chatType == ChatMessageType.World)
        {
            if (vipLevel > 0)
            {
                senderStr += "      ";
            }
            //系统消息
            if(item.m_systemType != 0)
            {
                senderStr = senderStr + "      [ff0e0e]【" + item.m_senderName + "】: ";
            }else
            {
                senderStr = senderStr + "[f6b202]【" + item.m_senderName + "】: ";
            }
        }
        if (item.m_chatType == ChatMessageType.RTPVPRoom)
        {
            if (vipLevel > 0)
            {
                senderStr += "      ";
            }
            //系统消息
            if (item.m_systemType != 0)
            {
                senderStr = senderStr + "      [ff0e0e]【" + item.m_senderName + "】: ";
            }
            else
            {
                senderStr = senderStr + "[f6b202]【" + item.m_senderName + "】: ";
            }
        }
        if (item.m_chatType == ChatMessageType.Sociaty)
        {
            //vip1 offset
            if (vipLevel > 0)
            {
                senderStr += "      ";
            }
            senderStr = senderStr + "[37c4ff]【" + item.m_senderName + "】: ";
        }
        if (item.m_chatType == ChatMessageType.Private)
        {
            if (isOwn)
            {
                senderStr += TextData.GetText(400013);
            }

            //vip1 offset
            if (vipLevel > 0)
            {
                senderStr += "      ";
            }

            if (isOwn)
            {
                senderStr = senderStr + "[06ff00][u]" + item.m_sendToRole.m_roleName + "[/u]" + TextData.GetText(400008);
            }
            else
            {
                senderStr = senderStr + "[06ff00][u]" + item.m_senderName + "[/u]" + TextData.GetText(400008);
            }
        }
        string msg = senderStr + "[ffe1ad]" + item.m_content;
        // Voice messages get blank space so the record bubble does not cover the time. For 5 s
        // this is 7 + 5 + 2 = 14 spaces (integer division).
        if(item.m_type == 2)
        {
            int addSpace = 7 + item.voice_time + (item.voice_time / 2);
            for(int i = 0;i < addSpace;i++)
            {
                msg += " ";
            }
        }
        msg += "  " + timeStr;
        return msg;
    }

    /// <summary>
    /// Builds the same prefix as AssembleMsg but without color tags, so its measured width matches
    /// the visible name. Here the extra system spacing applies only when the system type equals
    /// SystemMsg_Guild.
    /// </summary>
    private string GetStrInBoxColider(CChatSys.ChatMessageItem item, int vipLevel, bool isOwn)
    {
        string senderStr = "";
        if (item.m_chatType == ChatMessageType.World)
        {
            if (vipLevel > 0)
            {
                senderStr += "      ";
            }
            if (item.m_systemType == SystemMsgType.SystemMsg_Guild)
            {
                senderStr = senderStr + "      【" + item.m_senderName + "】: ";
            }else
            {
                senderStr = senderStr + "【" + item.m_senderName + "】: ";
            }
        }
        if (item.m_chatType == ChatMessageType.RTPVPRoom)
        {
            if (vipLevel > 0)
            {
                senderStr += "      ";
            }
            if (item.m_systemType == SystemMsgType.SystemMsg_Guild)
            {
                senderStr = senderStr + "      【" + item.m_senderName + "】: ";
            }
            else
            {
                senderStr = senderStr + "【" + item.m_senderName + "】: ";
            }
        }
        if (item.m_chatType == ChatMessageType.Sociaty)
        {
            //vip1 offset
            if (vipLevel > 0)
            {
                senderStr += "      ";
            }
            senderStr = senderStr + "【" + item.m_senderName + "】: ";
        }
        if (item.m_chatType == ChatMessageType.Private)
        {
            if (isOwn)
            {
                senderStr += TextData.GetText(400013);
            }

            //vip1 offset
            if (vipLevel > 0)
            {
                senderStr += "      ";
            }

            if (isOwn)
            {
                senderStr = senderStr + item.m_sendToRole.m_roleName + TextData.GetText(400008);
            }
            else
            {
                senderStr = senderStr + item.m_senderName + TextData.GetText(400008);
            }
        }
        return senderStr;
    }

    /// <summary>
    /// Once chatItemNum items exist, the oldest is taken from the front, its mapping is dropped,
    /// and it is moved to the back without being renamed. Below the limit, an existing item at this
    /// index is reused and renamed, or a copy of the template is made. For example, with 25
    /// messages the first 20 are created and the 21st reuses the first one.
    /// </summary>
    private UnityEngine.Transform GetChatItemTrans(int index)
    {
        UnityEngine.Transform trans = null;

        if (m_transList.Count > chatItemNum-1)
        {
            if(m_chatItemToChatInfoDic.ContainsKey(m_transList[0].gameObject))
            {
                m_chatItemToChatInfoDic.Remove(m_transList[0].gameObject);
            }
            trans = m_transList[0];
            m_transList.RemoveAt(0);
            m_transList.Add(trans);
        }
        else
        {
            if (index < m_transList.Count)
            {
                trans = m_transList[index];
                trans.name = index + "_chat_content_item_" + m_curType;
            }
        }

        if (trans == null)
        {
            GameObject go = MonoBehaviour.Instantiate(m_chatContent_item1);
            go.name = index + "_chat_content_item_" + m_curType;
            trans = go.transform;
            m_transList.Add(trans);
        }
        return trans;
    }

    /// <summary>
    /// Runs only when the content is taller than m_scrollViewMoveHeight. It moves the camera so the
    /// bottom of the content is in view: a total of 400 gives y = 266 - 400 = -134. It starts a
    /// tween and also sets the position directly.
    /// </summary>
    private void MoveScrollCamera(float speedNum)
    {
        if (m_totalScrollViewHeight > m_scrollViewMoveHeight)
        {
            Vector3 pos = m_draggableCamera.transform.localPosition;
            pos.y = m_scrollViewMoveHeight - m_totalScrollViewHeight;
            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.1f / speedNum, pos);
            m_draggableCamera.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Briefly activates the template item so its test label can take the string. The text is
    /// wrapped and measured with NGUIText, and the template is hidden again. The measured size
    /// becomes the name button's collider and widget width, centred at half the width so it grows
    /// to the right.
    /// </summary>
    private void SetBoxColiderSize(Transform trans, string str)
    {
        SetActive(m_chatContent_item1.transform, true);
        SetActive(txt_test_content, true);
        SetLabel(txt_test_content, str);
        UnityEngine.Vector2 r1;

        string r;
        NGUIText.WrapText(str, out r, false);

        r1 = NGUIText.CalculatePrintedSize(r);
        BoxCollider collider = GetTrans(trans, "btn_sender_name").GetComponent<BoxCollider>();
        UIWidget widget = GetTrans(trans, "btn_sender_name").GetComponent<UIWidget>();
        SetActive(m_chatContent_item1.transform, false);
        collider.center = new UnityEngine.Vector3(r1.x / 2f, 0f, 0f);
        collider.size = new Vector3(r1.x, r1.y, 1);
        widget.width = (int)r1.x;
    }

    /// <summary>
    /// Items are parented under the root's child that has the root's own name. A previous row count
    /// of zero restarts at the top; any other value steps down by that item's height.
    /// </summary>
    private void SetTrans(UnityEngine.Transform trans, int lastRowNum)
    {
        trans.parent = GetTrans(m_rootTrans, m_rootTrans.name);
        trans.localScale = UnityEngine.Vector3.one;
        UnityEngine.Vector3 nextPos = UnityEngine.Vector3.zero;
        if (lastRowNum == 0)
        {
            m_lastItemPos = m_startPos;
        }
        else
        {
            m_lastItemPos.y -= GetMsgHighByRow(lastRowNum);
        }
        nextPos.y = m_lastItemPos.y;
        trans.localPosition = nextPos;
        NGUITools.SetActive(trans.gameObject, true);
    }

    /// <summary>
    /// Accumulates content height. The bar is shown only when the content is taller than the
    /// camera's visible area. The drag box height is the overflow; for example, a total of 400 with
    /// 266 visible gives 134.
    /// </summary>
    private void updateScrollBarPara(int RowNum)
    {
        m_totalScrollViewHeight += GetMsgHighByRow(RowNum);
        if (m_totalScrollViewHeight > m_dragCameraVisibleSize.y)
        {
            SetActive(m_scrollBarTrans, true);
        }
        else
        {
            SetActive(m_scrollBarTrans, false);
        }
        m_dragBox = new Rect(m_dragCameraStartPos.x, m_dragCameraStartPos.y, -m_dragCameraVisibleSize.x, m_totalScrollViewHeight - m_dragCameraVisibleSize.y);
    }

    /// <summary>
    /// Looks the scroll bar up by name, replacing the transform passed to the constructor. It takes
    /// the visible size from the draggable camera's collider and hides the bar until content
    /// overflows.
    /// </summary>
    private void initScrollBarPara()
    {
        m_totalScrollViewHeight = 0f;
        m_scrollBarTrans = GetTrans("scroll_bar");
        SetActive(m_scrollBarTrans, false);
        BoxCollider draggableBC = m_draggableCamera.transform.GetComponent<BoxCollider>();
        m_dragCameraVisibleSize = draggableBC.size;
    }

    /// <summary>
    /// The bar size is visible / (overflow + visible): with 266 visible and 134 overflow that is
    /// 266/400 = 0.665. The value is the camera's distance below the drag start divided by the
    /// overflow, clamped to the 0..1 range.
    /// </summary>
    public void Update()
    {
        if (m_scrollBarTrans != null)
        {
            Rect boundaryLimitBox = m_dragBox;
            UIScrollBar scrollBar = m_scrollBarTrans.GetComponent<UIScrollBar>();
            scrollBar.barSize = 1f / ((boundaryLimitBox.height / m_dragCameraVisibleSize.y) + 1f);
            scrollBar.value = (boundaryLimitBox.y - m_draggableCamera.transform.localPosition.y) / boundaryLimitBox.height;
            if (scrollBar.value > 1f)
            {
                scrollBar.value = 1f;
            }
            if (scrollBar.value < 0f)
            {
                scrollBar.value = 0f;
            }
        }

        //输入栏update
        m_chatInput.ChatInputUpdate(m_curType);
    }

    private void SetChatListTransToFalse()
    {
        for (int i = 0; i < m_transList.Count; i++)
        {
            SetActive(m_transList[i], false);
        }
    }

    private void SetPrivateChatListTransToFalse()
    {
        for (int i = 0; i < m_private_item_transList.Count; i++)
        {
            SetActive(m_private_item_transList[i], false);
        }
    }


    /// <summary>
    /// When the window root is null, these helpers do nothing, or return null for the lookups.
    /// </summary>
    private bool m_checkWinRoot
    {
        get { return !NullUtil.IsNull(m_windowRoot); }
    }

    public void SetLabel(UnityEngine.Transform trans, string txt)
    {
        if (m_checkWinRoot)
        {
            m_windowRoot.SetLabel(trans, txt);
        }
    }
    private void SetActive(UnityEngine.Transform trans, bool state)
    {
        if (m_checkWinRoot)
        {
            m_windowRoot.SetActive(trans, state);
        }
    }

    public UnityEngine.Transform GetTrans(string m_need_node_trans_name, bool forceInit)
    {
        if (m_checkWinRoot)
        {
            return m_windowRoot.GetTrans(m_need_node_trans_name, forceInit);
        }
        return null;
    }

    public UnityEngine.Transform GetTrans(string m_need_node_trans_name)
    {
        if (m_checkWinRoot)
        {
            return m_windowRoot.GetTrans(m_need_node_trans_name);
        }
        return null;
    }

    public UnityEngine.Transform GetTrans(UnityEngine.Transform m_parent_trans, string m_need_trans_name)
    {
        if (m_checkWinRoot)
        {
            return m_windowRoot.GetTrans(m_parent_trans, m_need_trans_name);
        }
        return null;
    }


    private enum InputType
    {
        TEXT = 0,
        VOICE = 1,
    }
}
