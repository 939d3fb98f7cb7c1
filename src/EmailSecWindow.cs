/*
 * Shows one selected mail as a vertical list of rows (a 2-unit spacer, the body text, an optional
 * reward strip, the sender and the send time) and lets the player claim rewards, mark the mail
 * read, close it or reply. InitWindow calls SetEmail, which measures each row's height with a
 * temporary label copy and fills m_cscList. It then calls InitWindowDetail, which requests those
 * rows from the scroll view by index, sums their heights and sizes the scroll bar. The itemShow_*
 * callbacks fill rows as the scroll view shows them. Claiming or reading sends a mail-read request
 * whose reply updates the mail system, closes this window and may open a reward window.
 */
using UnityEngine;
using System;
using tortador;
using zenrelin;
using System.Collections.Generic;

public class EmailSecWindow : WindowRoot
{
    private GameObject m_emailTxtItem;
    private GameObject m_emailDropItem;
    private Transform btn_yes;
    private Transform btn_reply;

    /// <summary>
    /// Row templates in display order; InitWindowDetail refers to them by position, so the order of
    /// the Add calls in SetEmail must match the indices it requests.
    /// </summary>
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    private List<int> m_bHaveHideList = new List<int>();
    /// <summary>
    /// Guards that let itemShow_txt and itemShow_drop fill their row only on the first call after
    /// each layout; InitWindowDetail resets them.
    /// </summary>
    private int showTxtItemIndex;
    private int showDropItemIndex;
    private CEmailSys.CEmailItem m_curShowEmailItem;
    /// <summary>
    /// Number of reward entries from m_showDropList to show, capped at 8, so that with up to two
    /// fixed slots before them no more than 10 drop_item slots are used.
    /// </summary>
    private int m_curDropLen;
    private bool m_isHaveDropItem;

    private List<mailitems> m_showDropList = new List<mailitems>();
    /// <summary>
    /// Reward id mapped to its summed count, filled by HandleGetEmail and read by the read-request
    /// callback to build the reward popup; when it is empty, no popup opens.
    /// </summary>
    private Dictionary<int, int> m_itemDic = new Dictionary<int, int>();
    private bool isNetTest = true;

    //ScrollView控制比例
    private Vector3 m_nullScale;
    /// <summary>
    /// Row sizes; only their y parts feed m_totalScrollViewHeight.
    /// </summary>
    private Vector3 m_txtScale;
    private Vector3 m_senderScale;
    private Vector3 m_timeScale;
    private Vector3 m_dropScale;

    private TortaDorScollView m_scrollView;
    private ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;
    //滚动条
    private Rect m_dragBox;
    private Vector3 m_dragCameraStartPos;
    private Transform m_scrollBarTrans;
    /// <summary>
    /// Sum of all requested row heights, compared with the camera's visible height to decide
    /// whether scrolling is needed.
    /// </summary>
    private float m_totalScrollViewHeight;
    private Vector3 m_dragCameraVisibleSize;
    private UIDraggableCamera m_draggableCamera;
    private UIScrollBar _m_sb;

    #region WindowRoot重载方法
    /// <summary>
    /// SetEmail must run before InitWindowDetail, because the latter reads the scales,
    /// m_isHaveDropItem and m_curShowEmailItem that SetEmail sets; closing (open false) skips both.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            SetEmail();
            InitWindowDetail();
        }
    }

    /// <summary>
    /// Releases the scroll view and the two row templates; the names passed to RemoveObjectInstance
    /// match the ones loaded in SetEmail.
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();

        if (m_scrollView != null)
        {
            m_scrollView.ClearAndDestoryFromMemory();
        }

        m_emailTxtItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "EmailDescribeItem", null);
        m_emailDropItem = null;
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, "EmailDropItem", null);
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// Unregisters the window under Email_notice_ui_window and destroys the whole window object.
    /// </summary>
    public override void CloseWindowDelayProcess()
    {
        TortaDorWindowMgr.Instance.RemoveWindow(TortaDorWindowEnum.Email_notice_ui_window, "");
        GameObject.Destroy(transform.gameObject);
    }
    #endregion

    #region Awake初始化页面元素
    #region 重载方法
    protected override void CreateWindow()
    {
        base.CreateWindow();
        btn_yes = GetTrans("btn_yes");
        btn_reply = GetTrans("btn_reply");
    }
    #endregion
    #endregion

    #region 重载Awake方法
    /// <summary>
    /// Builds the row list and measures the row heights. A temporary copy of the text-row template
    /// is parented under scroll_view_root and filled, and its label's localSize is read. The same
    /// label is reused for the body, sender and time measurements, then the copy is destroyed at
    /// the end.
    /// </summary>
    void SetEmail()
    {
        m_cscList.Clear();
        m_showDropList.Clear();
        m_curShowEmailItem = GameRoot.GetGameSystem<CEmailSys>().getSelectEmailItem();
        ResEmailItem singleEmail = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(m_curShowEmailItem.m_textId, m_curShowEmailItem.m_selectParaList);
        //去除金币与钻石道具
        for (int i = 0; i < m_curShowEmailItem.m_dropItemList.Count; i++)
        {
            // Ids 100000 and 100030 are left out of the list that fills the generic reward slots.
            if (m_curShowEmailItem.m_dropItemList[i].id != 100000 && m_curShowEmailItem.m_dropItemList[i].id != 100030)
            {
                m_showDropList.Add(m_curShowEmailItem.m_dropItemList[i]);
            }
        }
        // The flag reads the full drop list, so a mail whose only entries are the excluded ids
        // still gets a reward row and the reward-related button label.
        if (m_curShowEmailItem.m_dropItemList.Count > 0)
        {
            m_isHaveDropItem = true;
        }else
        {
            m_isHaveDropItem = false;
        }

        m_curDropLen = m_showDropList.Count;
        // Example: 11 shown entries become 8.
        if (m_curDropLen > 8)
        {
            m_curDropLen = 8;
        }
        m_emailTxtItem = ResourceMgr.InitAsset(RessType.RT_UIItem, "EmailDescribeItem", RessStorgeType.RST_Never, null) as GameObject;
        // The template is kept inactive; only the measuring copy is activated below.
        NGUITools.SetActive(m_emailTxtItem, false);
        Transform scrollContent = GameObject.Instantiate(m_emailTxtItem).transform;
        scrollContent.parent = GetTrans("scroll_view_root");
        scrollContent.localScale = Vector3.one;
        UILabel scrollLabel = GetTrans(scrollContent,"txt_content").GetComponent<UILabel>();
        float itemWidth = GetTrans("scroll_view_root").GetComponent<TortaDorScrollViewSpacer>().itemWidth;
        //ScrollView的头宽度偏移
        m_nullScale = new Vector3(itemWidth, 2f);
        CScrollConstruct nullScc = new CScrollConstruct(m_emailTxtItem, m_nullScale, 1,itemShow_null);
        m_cscList.Clear();
        m_cscList.Add(nullScc);
        scrollLabel.text = GameRoot.GetGameSystem<CEmailSys>().TransfernText(singleEmail.content);
        SetActive(scrollContent, true);
        // Height is read after the text is set and the copy is active, so it reflects the wrapped
        // body text.
        float height = scrollLabel.localSize.y;
        m_txtScale = new Vector3(itemWidth, height);
        CScrollConstruct txtScc = new CScrollConstruct(m_emailTxtItem, m_txtScale, 1,itemShow_txt);
        m_cscList.Add(txtScc);

        UILabel senderLabel = GetTrans(scrollContent, "txt_content").GetComponent<UILabel>();
        // The leading newline adds an empty line above the name, and the row is measured with
        // right alignment, matching what itemShow_sender displays.
        senderLabel.text = "\n"+GameRoot.GetGameSystem<CEmailSys>().TransfernText(singleEmail.name);
        senderLabel.alignment = NGUIText.Alignment.Right;
        float senderHeight = senderLabel.localSize.y;
        m_senderScale = new Vector3(itemWidth, senderHeight);
        CScrollConstruct senderScc = new CScrollConstruct(m_emailTxtItem, m_senderScale, 1,itemShow_sender);
        //掉落Item
        m_emailDropItem = ResourceMgr.InitAsset(RessType.RT_UIItem, "EmailDropItem", RessStorgeType.RST_Never, null) as GameObject;
        if (m_isHaveDropItem)
        {
            // The reward strip has a fixed height of 110 units, whatever number of slots it uses.
            m_dropScale = new Vector3(itemWidth, 110f);
            CScrollConstruct dropScc = new CScrollConstruct(m_emailDropItem, m_dropScale, 1, itemShow_drop);
            m_cscList.Add(dropScc);
        }

        //发送时间
        senderLabel.text = GameRoot.GetGameSystem<CEmailSys>().TransfernText(singleEmail.name);
        // The time row is measured with the sender name without its leading newline, not with the
        // date text that itemShow_time shows.
        senderHeight = senderLabel.localSize.y;
        m_timeScale = new Vector3(itemWidth, senderHeight);
        CScrollConstruct timeScc = new CScrollConstruct(m_emailTxtItem, m_timeScale, 2,itemShow_time);
        // The sender row is added after the optional reward row, giving the order spacer, body,
        // rewards, sender, time.
        m_cscList.Add(senderScc);
        m_cscList.Add(timeScc);
        // Destroys only the measuring copy; m_emailTxtItem stays as the template for the scroll
        // view.
        GameObject.Destroy(scrollContent.gameObject);
    }

    /// <summary>
    /// Blanks the spacer row's label so that no template text shows there.
    /// </summary>
    public void itemShow_null(Transform trans, int key_index, int index)
    {
        SetLabel(GetTrans(trans, "txt_content"), "");
    }

    public void itemShow_txt(Transform trans, int key_index, int index)
    {
        // Only the first call after a layout writes the text and renames the object; later calls
        // leave the row untouched.
        if (showTxtItemIndex < 1)
        {
            ResEmailItem singleEmail = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(m_curShowEmailItem.m_textId, m_curShowEmailItem.m_selectParaList);
            SetLabel(GetTrans(trans, "txt_content"), GameRoot.GetGameSystem<CEmailSys>().TransfernText(singleEmail.content));
            //***动态设置UI名字***//
            trans.gameObject.name = "EmailDescribleItem" + showTxtItemIndex;
            showTxtItemIndex++;
        }
    }

    /// <summary>
    /// Fetches the resolved mail text again and puts a color tag and a newline before the sender
    /// name.
    /// </summary>
    public void itemShow_sender(Transform trans, int key_index, int index)
    {
        GetTrans(trans, "txt_content").GetComponent<UILabel>().alignment = NGUIText.Alignment.Right;
        ResEmailItem singleEmail = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(m_curShowEmailItem.m_textId, m_curShowEmailItem.m_selectParaList);
        SetLabel(GetTrans(trans, "txt_content"), "\n[fbd88c]" + GameRoot.GetGameSystem<CEmailSys>().TransfernText(singleEmail.name));
    }

    public void itemShow_time(Transform trans, int key_index, int index)
    {
        GetTrans(trans, "txt_content").GetComponent<UILabel>().alignment = NGUIText.Alignment.Right;
        // Formats m_time through getDateDesBySecond and puts a color tag in front of it.
        SetLabel(GetTrans(trans, "txt_content"), "[0eadef]" + GameRoot.GetGameSystem<CEmailSys>().getDateDesBySecond(m_curShowEmailItem.m_time));
    }

    public void itemShow_drop(Transform trans, int key_index, int index)
    {
        if (showDropItemIndex < 1)
        {
            ResourceSys res_sys = GameRoot.GetGameSystem<ResourceSys>();
            // dropStart counts the fixed slots used before the generic list; slots are found from
            // the window root, not from trans. Example: if the diamond and the coin both resolve
            // and m_showDropList has 3 entries, dropStart becomes 2, the entries go to
            // drop_item3..5, and drop_item6..10 are hidden.
            int dropStart = 0;
            if (m_curShowEmailItem.m_diamond != null)
            {
                // The diamond slot is activated before the item lookup, so it stays visible with
                // template content when the id has no ResItemsList entry; dropStart only grows
                // when the lookup succeeds.
                Transform trans_drop = GetTrans("drop_item1");
                SetActive(trans_drop, true);
                ResItem itemdata = (ResItem)res_sys.GetEntry<ResItemsList>(m_curShowEmailItem.m_diamond.id);
                if (itemdata != null)
                {
                    SetSprite(GetTrans(trans_drop, "ico_item"), itemdata.icon1);
                    SetLabel(GetTrans(trans_drop, "txt_num"), "X" + GetShowNumber(m_curShowEmailItem.m_diamond.num, 100000));
                    InitToolShowItem(trans_drop, itemdata, false, null, null);
                    SetItemQulity(GetTrans(trans_drop, "square_item"), itemdata);//设置品质框显示
                    dropStart++;
                }
            }

            if (m_curShowEmailItem.m_coin != null)
            {
                ResItem itemdata = (ResItem)res_sys.GetEntry<ResItemsList>(m_curShowEmailItem.m_coin.id);
                if (itemdata != null)
                {
                    // The coin takes slot 1 or slot 2, depending on whether the diamond used slot
                    // 1.
                    Transform trans_drop = GetTrans("drop_item" + (1 + dropStart));
                    SetActive(trans_drop, true);
                    SetLabel(GetTrans(trans_drop, "txt_num"), "X" + GetShowNumber(m_curShowEmailItem.m_coin.num, 100000));
                    SetSprite(GetTrans(trans_drop, "ico_item"), itemdata.icon1);
                    SetItemQulity(GetTrans(trans_drop, "square_item"), itemdata);//设置品质框显示
                    InitToolShowItem(trans_drop, itemdata, false, null, null);
                    dropStart++;
                }
            }

            // i starts at 1 so that, after the offset, it maps straight to slot numbers. An entry
            // without item data leaves its slot untouched but still takes its number.
            for (int i = 1; i <= m_curDropLen; i++)
            {
                ResItem itemdata = (ResItem)res_sys.GetEntry<ResItemsList>(m_showDropList[i - 1].id);
                if (itemdata != null)
                {
                    Transform trans_drop = GetTrans("drop_item" + (i + dropStart));
                    SetActive(trans_drop, true);
                    // Generic entries use icon, while the diamond and coin slots use icon1.
                    SetSprite(GetTrans(trans_drop, "ico_item"), itemdata.icon);
                    SetLabel(GetTrans(trans_drop, "txt_num"), "X" + GetShowNumber(m_showDropList[i-1].num, 100000));
                    InitToolShowItem(trans_drop, itemdata, false, null, null);
                    SetItemQulity(GetTrans(trans_drop, "square_item"), itemdata);//设置品质框显示
                    CheckGemIsCanShow(trans_drop, itemdata, true, GetTrans(trans_drop, "ico_item"));
                }
            }
            //初始化隐藏
            for (int i = m_curDropLen + 1 + dropStart; i <= 10; i++)
            {
                SetActive(GetTrans("drop_item" + i), false);
            }

            //***动态设置UI名字***//
            trans.gameObject.name = "EmailDropItem" + showDropItemIndex;
            showDropItemIndex++;
        }
    }
    #endregion

    #region Button事件
    /// <summary>
    /// Every accepted click either sends a read request or closes the window.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string objName = gb.name;
        switch (objName)
        {
            // Because the reward map is cleared first, the read request's callback opens no reward
            // window. The request is sent only for an unread mail without drops; otherwise the
            // click just closes the window.
            case "btn_bg":
                m_itemDic.Clear();
                int emailId_delete = GameRoot.GetGameSystem<CEmailSys>().getSelectEmailId();
                CEmailSys.CEmailItem singEmailitem = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(emailId_delete);
                if (singEmailitem != null && singEmailitem.m_dropItemList.Count <= 0&&singEmailitem.m_isReaded ==0)
                {
                    sendEmailInfoReq();
                }
                else
                {
                    InitWindow(false, 0);
                }
                break;
            case "btn_close":
                // Closing an unread mail that has no rewards still marks it read; a mail with
                // rewards stays unclaimed.
                if (m_curShowEmailItem != null && m_curShowEmailItem.m_isReaded == 0 && !m_isHaveDropItem)
                {
                    HandleGetEmail();
                }
                else
                {
                    InitWindow(false, 0);
                }
                break;
            case "btn_yes":
                // For an unread mail this collects the rewards and marks the mail read;
                // HandleGetEmail closes the window itself if the mail can no longer be found.
                if (m_curShowEmailItem !=null&& m_curShowEmailItem.m_isReaded == 0)
                {
                    HandleGetEmail();
                }else
                {
                    InitWindow(false, 0);
                }
                break;

            case "btn_reply":
                // Replying requires the chat unlock level; a mail from the player's own RID shows
                // a tip instead of opening chat. The window closes in every branch.
                if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem))
                {
                    if (m_curShowEmailItem.m_senderId == CAccMgr.Instance.RID)
                    {
                        WindowRoot.ShowTips(5167);
                    }
                    else
                    {
                        CChatSys.Instance.ShowChatView((int)m_curShowEmailItem.m_senderId);
                    }
                }
                else
                {
                    int levelNeed = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
                    // Builds the error tip from two text entries placed around the required level,
                    // then opens the error window.
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(400043) + levelNeed.ToString() + TextData.GetText(400042);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);
                }
                InitWindow(false, 0);
                break;
        }
    }
    #endregion

    #region 初始其他信息
    /// <summary>
    /// Requests rows by their index in m_cscList while summing the same heights, so the indices
    /// must match SetEmail's Add order. Example: body 200, rewards 110, sender 40 and time 40 give
    /// 2 + 200 + 110 + 40 + 40 = 392.
    /// </summary>
    void InitWindowDetail()
    {
        if (m_scrollView == null)
        {
            // Created once per window instance and reused on later opens.
            m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"),m_cscList,m_direction, null, false);
            m_scrollView.m_hasShowd = false;
        }
        List<CScrollGet> cScrollGetList = new List<CScrollGet>();
        cScrollGetList.Clear();
        // Resetting the guard lets the text row fill again for the new layout.
        showTxtItemIndex = 0;
        m_totalScrollViewHeight = 0f;
        cScrollGetList.Add(new CScrollGet(0, 1, null)); ;
        m_totalScrollViewHeight += 2f;
        cScrollGetList.Add(new CScrollGet(1, 1, null)); ;
        m_totalScrollViewHeight += m_txtScale.y;
        int initIndex = 2;
        if (m_isHaveDropItem)
        {
            showDropItemIndex = 0;
            cScrollGetList.Add(new CScrollGet(initIndex, 1, null));
            m_totalScrollViewHeight += m_dropScale.y;
            initIndex++;
        }
        cScrollGetList.Add(new CScrollGet(initIndex, 1,null)); ;
        m_totalScrollViewHeight += m_senderScale.y;
        initIndex++;
        cScrollGetList.Add(new CScrollGet(initIndex, 1,null)); ;
        m_totalScrollViewHeight += m_timeScale.y;
        // Scroll bar setup runs after the rows are requested, because it reads the scroll view's
        // draggable camera.
        m_scrollView.GetScrollView(cScrollGetList, true);
        initScrollBarPara();                                //初始化滚动条参数
        updateScrollBarPara();

        ResEmailItem singleEmail = GameRoot.GetGameSystem<CEmailSys>().GetEmailTextTitle(m_curShowEmailItem.m_textId, m_curShowEmailItem.m_selectParaList);
        SetLabel(GetTrans("txt_title_name"), singleEmail.title);

        // The button label is one of three texts: unread with rewards, read with rewards, or no
        // rewards.
        if (m_isHaveDropItem)
        {
            if (m_curShowEmailItem.m_isReaded == 0)
            {
                SetLabel(GetTrans(btn_yes, "label_yes"),TextData.GetText(1806));
            }
            else
            {
                SetLabel(GetTrans(btn_yes, "label_yes"), TextData.GetText(1807));
            }
        }
        else
        {
            SetLabel(GetTrans(btn_yes, "label_yes"), TextData.GetText(1808));
        }

        //是否可以点击回复
        if (m_curShowEmailItem.m_senderId != 0 && m_curShowEmailItem.m_senderId != CAccMgr.Instance.RID)//有发送者且不是自己发的
        {
            SetActive(btn_reply, true);
            // When the reply button is shown, the confirm button shifts to x 120; otherwise it
            // sits at x 0.
            btn_yes.localPosition = new Vector3(120,-156);
        }
        else
        {
            btn_yes.localPosition = new Vector3(0, -156);
        }
    }
    #endregion

    /// <summary>
    /// Returns the number of passes that remove "STR", not the number of times it occurs, since
    /// each Replace removes all current matches. Example: "aSTRbSTR" gives 1, while "SSTRTR" gives
    /// 2 because the first pass leaves a new "STR".
    /// </summary>
    int getStringParaNum(string str)
    {
        int paramCount = 0;
        string newStr = str;
        while (newStr.Contains("STR"))
        {
            newStr = newStr.Replace("STR", "");
            paramCount++;
        }
        return paramCount;
    }

    void SaveDropItem()
    {
    }

    #region 网络通信
    /// <summary>
    /// Sums drop counts by id so that a repeated id shows once in the reward popup. Example:
    /// entries (5,3) and (5,2) give {5:5}.
    /// </summary>
    void HandleGetEmail()
    {
        m_itemDic.Clear();
        int emailId = GameRoot.GetGameSystem<CEmailSys>().getSelectEmailId();
        CEmailSys.CEmailItem singEmailitem = GameRoot.GetGameSystem<CEmailSys>().getSingleEmailById(emailId);
        // If the selected mail can no longer be found, the window closes without sending a
        // request.
        if (singEmailitem == null)
        {
            InitWindow(false, 0);
            return;
        }
        for (int i = 0; i < singEmailitem.m_dropItemList.Count; i++)
        {
            if (m_itemDic.ContainsKey(singEmailitem.m_dropItemList[i].id))
            {
                m_itemDic[singEmailitem.m_dropItemList[i].id] += singEmailitem.m_dropItemList[i].num;
            }
            else
            {
                m_itemDic.Add(singEmailitem.m_dropItemList[i].id, singEmailitem.m_dropItemList[i].num);
            }
        }
        sendEmailInfoReq();
    }

    /// <summary>
    /// Sends a read request for the selected mail, holding one node with that mail's id and type.
    /// </summary>
    void sendEmailInfoReq()
    {
        CSPackageBody CSbody = new CSPackageBody();
        CSMailReadedReq readReq = new CSMailReadedReq();
        readReq.mail_id = GameRoot.GetGameSystem<CEmailSys>().getSelectEmailId();//邮件Id
        mailNode m_mailNode = new mailNode();
        m_mailNode.id = CEmailSys.Instance.getSelectEmailId();
        m_mailNode.type = CEmailSys.Instance.getSelectEmailItem().m_type;
        readReq.mails.Add(m_mailNode);
        CSbody.MailReadedReq = readReq;
        // The callback runs on the server reply. It stores read state 1 locally, updates the red
        // point and re-sorts the list. It then closes this window before reopening the mail list
        // and, when m_itemDic has entries, the reward window.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_MAIL_READED, CSbody, delegate(SCPackage msg)
        {
            List<RewardItem> items = new List<RewardItem>();
            // Title text for the reward popup.
            string resultName = TextData.GetText(400066);
            GameRoot.GetGameSystem<CEmailSys>().updateSingleEmailById(readReq.mail_id, 1);//修改保存本次读取的值
            GameRoot.GetGameSystem<CEmailSys>().removeReadEmailId(readReq.mail_id);//本次登陆已读理邮以中移除该邮件
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_EmailNewMsg, GameRoot.GetGameSystem<CEmailSys>().checkRedPoint());//红点控制
            GameRoot.GetGameSystem<CEmailSys>().SortEmailIdList();

            InitWindow(false, 0);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Email_ui_window, true, 0, "");//刷新邮件面板
            //获得的道具提示
            if (m_itemDic.Count > 0)
            {
                foreach (KeyValuePair<int, int> kv in m_itemDic)
                {
                    items.Add(new RewardItem(kv.Key, kv.Value, 0));
                }
                UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData(resultName, items));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");
            }
        }, null, true, false, true);
    }

    #endregion

    #region 滚动条处理 ScrollBar
    /// <summary>
    /// Puts the draggable camera at a fixed local position and records that position as the scroll
    /// origin; the size of the camera's BoxCollider is taken as the visible area.
    /// </summary>
    void initScrollBarPara()
    {
        m_draggableCamera = m_scrollView.getDraggableCamera();
        m_draggableCamera.transform.localPosition = new Vector3(-50f, 23.45f,0f);
        m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
        m_scrollBarTrans = GetTrans("scroll_bar");
        SetActive(m_scrollBarTrans, false);
        BoxCollider dragBoxCollider = m_draggableCamera.transform.GetComponent<BoxCollider>();
        m_dragCameraVisibleSize = dragBoxCollider.size;
    }


    void updateScrollBarPara()
    {
        // Example: a total of 392 with a visible height of 300 shows the bar; a total of 250 hides
        // it.
        if (m_totalScrollViewHeight <= m_dragCameraVisibleSize.y)//没超过移动范围的一页，关闭滚动条
        {
            SetActive(m_scrollBarTrans,false);
        }
        else
        {
            SetActive(m_scrollBarTrans, true);
        }
        // The rect holds the origin and, as its height, the scroll range beyond one page, which
        // Update divides by. Example: 392 - 300 = 92.
        m_dragBox = new Rect(m_dragCameraStartPos.x, m_dragCameraStartPos.y, -m_dragCameraVisibleSize.x, m_totalScrollViewHeight - m_dragCameraVisibleSize.y);
    }

    /// <summary>
    /// Fetches the UIScrollBar from m_scrollBarTrans once and caches it.
    /// </summary>
    private UIScrollBar m_sb
    {
        get
        {
            if (_m_sb == null)
                _m_sb = m_scrollBarTrans.GetComponent<UIScrollBar>();
            return _m_sb;
        }
    }

    public void Update()
    {
        // m_scrollBarTrans stays null until initScrollBarPara runs, so nothing happens here before
        // the first open.
        if (m_scrollBarTrans != null)
        {
            if (m_direction == ScrollViewDirection.SVD_Vertical)
            {
                // 1 / (range / visible + 1) equals visible / (range + visible), the share of
                // content on screen. Example: range 92 with visible 300 gives 300 / 392 ≈ 0.77.
                m_sb.barSize = 1 / (m_dragBox.height / m_dragCameraVisibleSize.y + 1);
                // The value is how far the camera has moved below the start y, as a fraction of
                // the range, clamped to 0..1. Example: a camera 46 units below the start with
                // range 92 gives 0.5.
                m_sb.value = (m_dragBox.y - m_draggableCamera.transform.localPosition.y) / m_dragBox.height;
                if (m_sb.value > 1f)
                {
                    m_sb.value = 1f;
                }
                if (m_sb.value < 0f)
                {
                    m_sb.value = 0f;
                }
            }
            else
            {
                // The horizontal branch applies the same formula to width and x.
                m_sb.barSize = 1 / (m_dragBox.width / m_dragCameraVisibleSize.x + 1);
                m_sb.value = (m_draggableCamera.transform.localPosition.x - m_dragBox.x) / m_dragBox.width;
                if (m_sb.value > 1f)
                {
                    m_sb.value = 1f;
                }
                if (m_sb.value < 0f)
                {
                    m_sb.value = 0f;
                }
            }
        }
    }
    #endregion
}
