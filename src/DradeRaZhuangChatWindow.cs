/*
 * Shows the latest main-city chat messages in a small scroll view and opens the full chat window
 * when its background or more button is clicked. CreateWindow caches transforms and subscribes to
 * the chat refresh event. InitWindow, when it opens during the game state, positions the view and
 * fills it through showChatMessage. Both showChatMessage and ProcessNewMsg set each item's
 * hasShown_DradeRaZhuang flag, so later events add only unshown items. A red point on the more
 * button marks private messages that arrive while the full chat window is closed.
 */
using UnityEngine;

public class DradeRaZhuangChatWindow : SmallChatWindowRoot
{
    Transform txt_test_content;
    Transform red_point;
    Transform m_rootTrans;
    Transform m_alphaTrans;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The detail setup runs only when opening while the game root is in GameState; otherwise
        // only the camera and base window are updated.
        InitCamera(open, true, 3);
        base.InitWindow(open, state);

        if (open && GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            InitWindowDetail(state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_rootTrans = GetTrans("scroll_view_root");
        txt_test_content = GetTrans("txt_test_content");
        red_point = GetTrans(GetTrans("btn_more"), "redpoint");

        // The saved private-message flag is consumed here: it lights the red point once and is
        // then cleared, so a recreated window does not show it again.
        SetActive(red_point, CChatSys.Instance.saveNetDataHasPrivate_DradeRa);
        CChatSys.Instance.saveNetDataHasPrivate_DradeRa = false;

        m_alphaTrans = GetTrans("bg");

        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshChatMainCityMsg,
            delegate(EEventType eventId, object p1, object p2)
            {
                // Events that arrive while the window is closed are ignored; showChatMessage adds
                // those items on the next open.
                if (m_open == true)
                {
                    CChatSys.ChatMessageItem item = (CChatSys.ChatMessageItem)p1;
                    ProcessNewMsg(item.m_chatType);

                    // The background turns opaque for any message with a recipient, and for others
                    // only when the sender is not blacklisted.
                    if(null != item.m_sendToRole)
                        SetBGAlpha(m_alphaTrans);
                    else
                    {
                        if (false == FriendSys.instance.InBlackList(item.m_roleId))
                            SetBGAlpha(m_alphaTrans);
                    }
                        
                }
            });
    }

    void InitWindowDetail(int state)
    {
        InitSmallChatWindowScrollView(m_rootTrans);

        Transform tPosRoot = GetTrans("pos_root");
        // 75 pixels as a fraction of screen height, matching the 75-unit move of pos_root; on a
        // 750-pixel screen this is 0.1.
        float height = 75f / TortaDorWindowMgr.Instance.GetScreenHeight();
        Rect rect = GetTrans("DraggableCamera").camera.rect;
        if (state == 0)
        {
            tPosRoot.localPosition = new Vector3(0, 0, 0);
            // The 0.3 threshold stops the shift from being applied twice: from rect.y 0.35, state
            // 0 gives 0.25, a second state 0 leaves it there, and state 1 brings it back to 0.35.
            if (rect.y >= 0.3f)
            {
                rect.y -= height;
            }
            GetTrans("DraggableCamera").camera.rect = rect;
        }
        else if (state == 1)
        {
            tPosRoot.localPosition = new Vector3(0, 75, 0);
            if (rect.y < 0.3f)
            {
                rect.y += height;
            }
            GetTrans("DraggableCamera").camera.rect = rect;
        }

        showChatMessage(m_alphaTrans, m_rootTrans, txt_test_content);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
            return;

        switch (gb.name)
        {
            case "btn_more":
            case "bg":
                {
                    SetActive(red_point, false);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, 0, "");
                    break;
                }
        }
    }

    public void showChatMessage(Transform alphaTrans, Transform rootTrans, Transform txt_test)
    {
        m_showChatDataList = CChatSys.Instance.getShowChatMainCityMsg();

        // Half alpha marks an empty list; any message makes the background fully opaque.
        alphaTrans.GetComponent<UIWidget>().alpha = m_showChatDataList.Count > 0 ? 1 : 0.5f;

        m_scrollView.getItemStartPos()[0] = m_startPos;

        if (m_scrollView != null)
        {
            m_scrollView.setUICameraEnable(true);
        }

        for (int i = 0; i < m_showChatDataList.Count; i++)
        {
            if (null != m_showChatDataList[i])
            {
                // Blacklisted senders are skipped here but still marked shown below, so
                // ProcessNewMsg never adds them later.
                if (false == FriendSys.instance.InBlackList(m_showChatDataList[i].m_roleId))
                    addMsgItem(i, m_showChatDataList[i], rootTrans, txt_test);
            }

            m_showChatDataList[i].hasShown_DradeRaZhuang = true;
        }
    }

    void ProcessNewMsg(ChatMessageType type)
    {
        m_showChatDataList = GameRoot.GetGameSystem<CChatSys>().getShowChatMainCityMsg();
        for (int i = 0; i < m_showChatDataList.Count; i++)
        {
            if (m_showChatDataList[i].hasShown_DradeRaZhuang == false)
            {
                if (false == FriendSys.instance.InBlackList(m_showChatDataList[i].m_roleId))
                {
                    addMsgItem(i, m_showChatDataList[i], m_rootTrans, txt_test_content);
                    m_showChatDataList[i].hasShown_DradeRaZhuang = true;

                    // The red point follows the type of the message that raised the event, not the
                    // type of each item added, and lights only while the full chat window is
                    // closed.
                    if (type == ChatMessageType.Private
                        && TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_ui_window) == false)
                    {
                        SetActive(red_point, true);
                    }
                }
                else
                {
                    m_showChatDataList[i].hasShown_DradeRaZhuang = true;
                }
            }
        }
    }
}
