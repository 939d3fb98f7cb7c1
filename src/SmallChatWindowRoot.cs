/*
 * Base chat window that shows incoming chat messages in a small vertical scroll list and forwards
 * button presses to a voice-input helper. CreateWindow loads the item prefab, builds the scroll
 * layout and registers the camera-depth event. Each open resets the layout cursor through
 * InitWindowDetail. InitSmallChatWindowScrollView must run before addMsgItem, because
 * MoveScrollCamera reads the cached draggable camera. Each message takes a recycled item transform
 * from GetChatItemTrans. It is placed below the previous item by an offset chosen from that item's
 * row count. The running height then decides whether the camera scrolls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using zenrelin;

public class SmallChatWindowRoot : WindowRoot
{
    protected GameObject m_chatContent_item1;
    protected int chatItemNum = 5;

    /// <summary>
    /// Offsets for previous items of one to four rows, each 18 more than the last. SetTrans moves
    /// the cursor down by them and UpdateScrollViewHeight adds them, giving 23, 41, 59 and 77.
    /// </summary>
    protected Vector3 m_infoScrollViewScale1 = new Vector3(0, 23+0, 0);
    protected Vector3 m_infoScrollViewScale2 = new Vector3(0, 23 + 18, 0);
    protected Vector3 m_infoScrollViewScale3 = new Vector3(0, 23 + 18 + 18, 0);
    protected Vector3 m_infoScrollViewScale4 = new Vector3(0, 23 + 18 + 18 + 18, 0);
    //评论后的间隔差
    protected Vector2 m_infoScrollViewScale = new Vector2(0, 2 + 21);

    protected Vector3 m_startPos = new Vector3(0, 49.38f , 0);
    protected const int RowNumPixel = 20;

    /// <summary>
    /// Layout cursor: where the next item goes. It moves downward as items are added and is reset
    /// to m_startPos on open.
    /// </summary>
    protected Vector3 m_lastItemPos = new Vector3(0, 49.38f , 0) ;
    protected float m_totalScrollViewHeight = 0;
    /// <summary>
    /// Row count of the most recent item; the next call to SetTrans reads it to decide how far to
    /// step down.
    /// </summary>
    protected int m_lastItemRowNum = 0;

    /// <summary>
    /// Once the summed item height passes this value, MoveScrollCamera shifts the camera so the
    /// newest item stays visible.
    /// </summary>
    protected const int m_scrollViewMoveHeight = 95;

    /// <summary>
    /// Pool of item transforms, oldest first; GetChatItemTrans rotates it once it holds chatItemNum
    /// entries.
    /// </summary>
    protected List<Transform> m_transList = new List<Transform>();
    protected List<CChatSys.ChatMessageItem> m_showChatDataList = new List<CChatSys.ChatMessageItem>();

    private bool m_needChangeAlpha = true;

    protected TortaDorScollView m_scrollView = null;

    protected List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

    protected UIDraggableCamera m_draggableCamera;

    protected Vector3 m_dragCameraStartPos = Vector3.zero;

    private ChatInputVoice m_voice = null;

    //用于生成聊天框
    private ChatChannelFactory chatFactory;

    /// <summary>
    /// Closing the window stops any voice recording still in progress.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            if (m_voice != null)
            {
                m_voice.StopRecording();
            }
            
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitTransformOrGameObject();
        InitVariable();
        InitEvent();
        m_voice = new ChatInputVoice();
    }



    void InitTransformOrGameObject()
    {
        m_chatContent_item1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "show_chat_item1", RessStorgeType.RST_Never, null);
    }
    void InitVariable()
    {
        CScrollConstruct csc = new CScrollConstruct(m_chatContent_item1, m_infoScrollViewScale);
        m_cscList.Clear();
        m_cscList.Add(csc);
    }
    void InitEvent()
    {
        EventSys.Instance.AddHander(EEventType.UI_Msg_UpdateMainChatWindowScrollCamera, new EventSysCallBack(UpdateScrollCameraDepth));
    }
    /// <summary>
    /// Handler for the camera-depth event. SetDepth runs one frame later, and only when the scroll
    /// view's layer differs from the window's layer. The lambda checks m_scrollView again when it
    /// runs.
    /// </summary>
    void UpdateScrollCameraDepth(EEventType eventID, object param1, object param2)
    {
        if (m_open && m_scrollView != null && m_scrollView.m_layer != m_currentTrans.gameObject.layer)
        {
            TimerSys.Instance.AddFrameEvtByLeftFrame(new TimerSys.CallBack(() => { if(m_scrollView!=null) m_scrollView.SetDepth(); }),1);
        }
    }

    void InitWindowDetail()
    {
        m_totalScrollViewHeight = 0;
        m_lastItemRowNum = 0;
        m_lastItemPos = m_startPos;
    }

    /// <summary>
    /// Builds the scroll view on the first call and caches its camera's start position. Later calls
    /// only put the camera back there. Either way dragging is turned off and every pooled item is
    /// hidden until it is reused.
    /// </summary>
    protected void InitSmallChatWindowScrollView(Transform rootTrans)
    {
        if (m_scrollView == null)
        {
            m_scrollView = new TortaDorScollView(rootTrans, m_cscList, ScrollViewDirection.SVD_Vertical);
            m_scrollView.m_hasShowd = false;
            m_draggableCamera = m_scrollView.getDraggableCamera();
            m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
        }
        else {
            m_draggableCamera.transform.localPosition = m_dragCameraStartPos;
        }

        List<CScrollGet> listOfScrollGet = new List<CScrollGet>();

        listOfScrollGet.Clear();
        listOfScrollGet.Add(new CScrollGet(0, 0, null));

        m_scrollView.SetCanDrag(false);
        m_scrollView.GetScrollView(listOfScrollGet);
        SetChatItemTransActive(false);
    }

    /// <summary>
    /// Presses are dropped while the button can't be clicked or the fishing window is open;
    /// otherwise they also go to the voice helper created in CreateWindow.
    /// </summary>
    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        
            if (!CheckBtnCanClick(pressObj.m_GameObject, false) || TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fishing_ui_window))
            {
                return;
            }
            base.HandleWidgetPressed(pressObj);
            m_voice.ChatInputWidgetPressed(pressObj.m_GameObject.transform);
    }

    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
       

            if (!CheckBtnCanClick(pressObj.m_GameObject, false) || TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.fishing_ui_window))
            {
                return;
            }
            base.HandleWidgetRelease(pressObj);
            m_voice.ChatInputWidgetRelease(pressObj.m_GameObject.transform);
  }

    public  void Update()
    {
        base.Update();
        m_voice.ChatInputVoiceUpdate();
    }

    /// <summary>
    /// Placement uses the row count stored from the previous item, so m_lastItemRowNum is updated
    /// only after SetTrans. The new item's row count, taken from the channel factory after it fills
    /// the item, then grows the height and may scroll the camera.
    /// </summary>
    protected void addMsgItem(int idx,CChatSys.ChatMessageItem item, Transform rootTrans, Transform txt_test)
    {
        Transform chatItem = GetChatItemTrans(idx);
        SetTrans(rootTrans, chatItem, m_lastItemRowNum);
        SetVipRoot(GetTrans(chatItem, "VIPRoot"), item.m_vipLv);

        chatFactory = CChatSys.Instance.GetChannelFactory(item, chatItem, txt_test);
        chatFactory.SetTransInfoSmallWindow(RowNumPixel, EmotionType.PIXEL_20);
        int rowNum = chatFactory.GetContentRowNum();
        m_lastItemRowNum = rowNum;
        UpdateScrollViewHeight(rowNum);
        MoveScrollCamera();
    }

    /// <summary>
    /// Sizes the sender-name widget to the printed width of str. The hidden test label is switched
    /// on only long enough for NGUIText to wrap and measure the text with that label's settings.
    /// </summary>
    protected void SetBoxColiderSize(Transform trans,string str,Transform test)
    {
        SetActive(test, true);
        UILabel label = test.GetComponent<UILabel>();
        if (label != null)
        {
            label.text = str;
            label.UpdateNGUIText();
        }
        string newStr;
        NGUIText.WrapText(str,out newStr);
        Vector2 v = NGUIText.CalculatePrintedSize(newStr);
        UIWidget wi = GetTrans(trans, "btn_sender_name").GetComponent<UIWidget>();
        SetActive(test, false); 
        wi.width = (int)v.x;      
    }




    #region item管理

    protected void SetChatItemTransActive(bool state)
    {
        for (int i = 0; i < m_transList.Count; i++)
            SetActive(m_transList[i], state);
    }

    /// <summary>
    /// While the pool holds at most chatItemNum-1 (4) items, an in-range index reuses that slot and
    /// anything else instantiates a new item. With 5 items the oldest is moved to the end and
    /// reused, so at most five items exist. Renaming happens only in the first two branches.
    /// </summary>
    protected Transform GetChatItemTrans(int index)
    {
        Transform chatItemTran = null;

        if (m_transList.Count <= chatItemNum - 1)
        {
            if (index < m_transList.Count)
            {
                chatItemTran = m_transList[index];
                chatItemTran.name = "chat_content_item_x" + index;
            }
        }
        else
        {
            chatItemTran = m_transList[0];
            m_transList.RemoveAt(0);
            m_transList.Add(chatItemTran);
        }
        if (chatItemTran == null)
        {
            GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "show_chat_item1", RessStorgeType.RST_Never, false, this);
            go.name = "chat_content_item_x" + index;
            chatItemTran = go.transform;
            m_transList.Add(chatItemTran);
        }

        return chatItemTran;
    }

    #endregion
     

    /// <summary>
    /// Parents the item under scroll_view_root and takes that node's layer. A row count of 0 (first
    /// item after a reset) or above 4 leaves the cursor where it is. For example, with the cursor
    /// at y 49.38 and a previous item of 2 rows, the new item goes to 49.38 - 41 = 8.38.
    /// </summary>
    protected void SetTrans(Transform rootTrans, Transform trans, int lastRowNum)
    {
        trans.parent = GetTrans(rootTrans, "scroll_view_root");
        trans.localScale = Vector3.one;
        WindowRoot.SetLayer(trans, trans.parent.gameObject.layer);
        switch (lastRowNum)
        {
            case 1:
                m_lastItemPos -= m_infoScrollViewScale1;
                break;
            case 2:
                m_lastItemPos -= m_infoScrollViewScale2;
                break;
            case 3:
                m_lastItemPos -= m_infoScrollViewScale3;
                break;
            case 4:
                m_lastItemPos -= m_infoScrollViewScale4;
                break;
            default:
                break;
        }

        trans.localPosition = m_lastItemPos;
        NGUITools.SetActive(trans.gameObject, true);
    }
    /// <summary>
    /// Row counts outside 1 to 4 add no height.
    /// </summary>
    protected void UpdateScrollViewHeight(int curRowNum)
    {
        if (curRowNum == 1)
        {
            m_totalScrollViewHeight += m_infoScrollViewScale1.y;
        }

        else if (curRowNum == 2)
        {
            m_totalScrollViewHeight += m_infoScrollViewScale2.y;
        }
        else if (curRowNum == 3)
        {
            m_totalScrollViewHeight += m_infoScrollViewScale3.y;
        }
        else if (curRowNum == 4)
        {
            m_totalScrollViewHeight += m_infoScrollViewScale4.y;
        }
    }
    /// <summary>
    /// Example: items of 1, 2 and 3 rows total 23 + 41 + 59 = 123, which is above 95, so the camera
    /// moves to y = 95 - 123 = -28. The position is tweened over 0.1 seconds and also assigned
    /// directly.
    /// </summary>
    protected void MoveScrollCamera()
    {
        if (m_totalScrollViewHeight > m_scrollViewMoveHeight)
        {
            Vector3 vPos = m_draggableCamera.transform.localPosition;
            vPos.y = m_scrollViewMoveHeight - m_totalScrollViewHeight  ;
            TweenPosition.Begin(m_draggableCamera.transform.gameObject, 0.1f, vPos);
            m_draggableCamera.transform.localPosition = vPos;
        }
    }
    /// <summary>
    /// Sets full opacity only the first time it is called on this window instance.
    /// </summary>
    protected void SetBGAlpha(Transform trans)
    {
        if (m_needChangeAlpha)
        {
            trans.GetComponent<UIWidget>().alpha = 1;
            m_needChangeAlpha = false;
        }
    }

    private Vector3 vipBG_position_1 = new Vector3(0f, -5f, 0);
    private Vector3 vipBG_position_2 = new Vector3(0f, -2f, 0);
    private Vector3 vipNum_position_1 = new Vector3(0f, -2f, 0);
    private Vector3 vipNum_position_2 = new Vector3(0f, -7f, 0);
    /// <summary>
    /// A null root is ignored and a level of 0 or below hides the badge. Otherwise the background
    /// sprite name is "ico_vipbg_min" plus only the digits of the entry's vipBGicon; for example
    /// "bg12" gives "ico_vipbg_min12". Only the name ending in 2 uses the first pair of offsets.
    /// </summary>
    public void SetVipRoot(Transform trans, int vipLevel)
    {
        if (trans == null) return;

        if (vipLevel <= 0)
        {
            SetActive(trans, false);
        }
        else
        {



            SetActive(trans, true);

            zenrelin.VIP vip = (zenrelin.VIP)ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>(vipLevel);

            Transform transBG = GetTrans(trans, "VIP_BG");
            Transform transNUM = GetTrans(trans, "VIP_Num");
            string tempstr = "ico_vipbg_min" + System.Text.RegularExpressions.Regex.Replace(vip.vipBGicon, "[^0-9]", "");

            if (tempstr.Equals("ico_vipbg_min2"))
            {
                transBG.localPosition = vipBG_position_1;
                transNUM.localPosition = vipNum_position_1;
            }
            else
            {
                transBG.localPosition = vipBG_position_2;
                transNUM.localPosition = vipNum_position_2;
            }
            

            SetSpriteFromSelfAtlas(transBG, tempstr);
            
            SetLabel(transNUM, ("v" + vipLevel));

        }

    }
}
