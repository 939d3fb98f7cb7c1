/*
 * Shows the flowers the player has received, with the remaining send count, charm value and charm
 * rank, and lets the player send a flower back from any row. CreateWindow loads the row prefab and
 * subscribes to the refresh event, and opening the window through InitWindow fills the header
 * labels and hands the sorted list from CSendFlowersSys to a limited scroll view that calls
 * ItemShow per row. A row's return button yields the sender's role id from the row object's name;
 * that id is stored in CSendFlowersSys as the return target, and the server is asked for that
 * role's flower info before the send window opens. A send made elsewhere raises the refresh event,
 * which re-sorts the list and resets the row count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SendFlowersRecordWindow : WindowRoot
{                                                                    
    /// <summary>
    /// Created on the first open in setCommonPara and reused afterwards; ClearMemory empties it but
    /// keeps the reference.
    /// </summary>
    private TortaDorLimitScrollView m_flowersRecordScrollView;//显示鲜花列表
    /// <summary>
    /// Used both to load and to unload the row prefab, and as the suffix of every row object's
    /// name, which HandleClickItem parses back into a role id.
    /// </summary>
    private string m_flowersRecordItemName = "flowers_record_item";
    private GameObject m_flowersRecordItem;
    /// <summary>
    /// Row size passed to the scroll view's Init.
    /// </summary>
    private Vector2 m_flowersRecordItemScale = new Vector2(750f, 110f);
    private Transform m_scrollViewRootNode;
    private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    /// <summary>
    /// Holds the return-button label's effect from before it is cleared on returned rows, so a row
    /// object later showing an unreturned entry can get it back; while it equals None nothing has
    /// been saved.
    /// </summary>
    private UILabel.Effect m_sendEffectBak;

    /// <summary>
    /// Taken from CSendFlowersSys on every open and refresh; ItemShow indexes it by row, so the
    /// scroll view's item count must match its Count.
    /// </summary>
    private List<tortador.FlowerRecvInfo> m_dataList;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
            // Opening the window raises the main-city red-point check for the send-flower function
            // with false, then clears the unseen-flower flag, so the flag is cleared on every
            // open.
            if (GameRoot.GetGameSystem<CSendFlowersSys>().checkNeedRedPoint())
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint,EnumFunctionID.SendFlower,false);
            }
            GameRoot.GetGameSystem<CSendFlowersSys>().setNotSeeFlower(false);
        }
    }

    /// <summary>
    /// 清理内存State == WindowState.PreUnload
    /// </summary>
    protected override void ClearMemory()
    {
        base.ClearMemory();

        // Null when the window was never opened, because the scroll view is only created in
        // setCommonPara.
        if (m_flowersRecordScrollView != null)
        {
            m_flowersRecordScrollView.ClearAndDestoryFromMemory();
        }
        m_flowersRecordItem = null;

        m_cscList.Clear();

        // Removes the instance loaded in CreateWindow under the same name, so the next
        // CreateWindow loads it again.
        ResourceMgr.RemoveObjectInstance(RessType.RT_UIItem, m_flowersRecordItemName);
    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_flowersRecordItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_flowersRecordItemName, RessStorgeType.RST_Never);

        // The handler ignores the event arguments and only reloads the list and remaining count.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshRecvSendFlowersMsg,
            (eventId, p1, p2) =>
            {
                RefreshSendFlowersRecordMsg();
            });

        // setCommonPara attaches the scroll view to this node, so this lookup has to have happened
        // first.
        m_scrollViewRootNode = GetTrans("scroll_view_root");//滑动列表节点
    }

    /// <summary>
    /// Scroll-view callback that fills one row from m_dataList at the given index.
    /// </summary>
    public void ItemShow(Transform trans, int index)
    {
        string tempDesc = null;
        // For rid 1005 the row becomes "1005_flowers_record_item"; HandleClickItem reads the role
        // id back from this name.
        trans.gameObject.name = m_dataList[index].rid + "_" + m_flowersRecordItemName;
        int charm = CSendFlowersSys.Instance.getFlowerMesById(m_dataList[index].flower_id).m_charmValue;
        // Flower ids 1, 2 and 3 each pick their own description text; any other id leaves tempDesc
        // null, so the flower label gets only the colour prefix.
        if (m_dataList[index].flower_id == 1)
        {
            tempDesc = TextData.GetText(3706);
        }
        if (m_dataList[index].flower_id == 2)
        {
            tempDesc = TextData.GetText(3707);
        }
        if (m_dataList[index].flower_id == 3)
        {
            tempDesc = TextData.GetText(3708);
        }
       //头像 
        SetSprite(GetTrans(trans, "ico_head"), GetHeadByAvatar(m_dataList[index].avatar));
        //发送者信息
        long date = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        // The current time is cut to int before the elapsed-time text is built from it and the
        // record's time.
        string hasUsedTimeStr = CSendFlowersSys.Instance.calculateHasUsedTime((int)date, m_dataList[index].time);
        SetLabel(GetTrans(trans, "txt_sender_name"),
            "[f6f5ff]" + TextData.GetText(3716, new string[]{m_dataList[index].name, "[4be432]" + hasUsedTimeStr }));//收到1
        //收到xx鲜花
        SetLabel(GetTrans(trans, "txt_flower_info"),
            TextData.GetText(3727, new string[] { WindowRoot.GetColorStrByFlowerIndex(m_dataList[index].flower_id) + tempDesc }));//收到1
        //回赠按钮
        SetActive(GetTrans(trans, "btn_retreat"), true);
        // Every row shows the return button and hides txt_huizeng; only the button's state changes
        // below.
        SetActive(GetTrans(trans, "txt_huizeng"), false);
        //计算进入颜色
        if (GameRoot.GetGameSystem<CSendFlowersSys>().CheckIsSend(m_dataList[index].rid) ||
            m_dataList[index].rebase ==  1)//判断是否回赠过
        {
            // A row counts as returned when the player has already sent to this rid or the
            // record's rebase is 1; the button is then grey and not clickable.
            SetBtnGrayAndUnClick(GetTrans(trans, "btn_retreat"),true);
            SetLabel(GetTrans(trans, "txt_btn_name"), TextData.GetText(3733));//回赠了1,
            UILabel titleEffect = GetTrans(trans, "txt_btn_name").GetComponent<UILabel>();

            // The first returned row saves the label's current effect; later returned rows keep
            // that saved value because it is no longer None, then the effect is cleared.
            m_sendEffectBak = (m_sendEffectBak == UILabel.Effect.None) ? titleEffect.effectStyle : m_sendEffectBak;
            titleEffect.effectStyle = UILabel.Effect.None;
        }
        else
        {
            SetBtnGrayAndUnClick(GetTrans(trans, "btn_retreat"), false);
            SetLabel(GetTrans(trans, "txt_btn_name"), TextData.GetText(3717));//回赠11
 
            // A row object shown earlier as returned had its effect set to None; once a value is
            // saved, it is put back here.
            if (m_sendEffectBak != UILabel.Effect.None)
            {
                GetTrans(trans, "txt_btn_name").GetComponent<UILabel>().effectStyle = m_sendEffectBak;
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick stop here before the base handler runs.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string gbName = gb.name;
        switch (gbName)
        {
            case "btn_hide":
            // Both close controls shut this window and the friend window together.
            case "bg"://关闭
                {
                    InitWindow(false);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Friend_ui_window, false);
                    break;
                }
            case "btn_yeqian1"://跳转回到好友界面
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Friend_ui_window, true);
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFriendList);
                    InitWindow(false);
                    // Leaving by either tab clears the shared flag that marks the flowers window
                    // as shown in the friend window.
                    HandFriendWindow.m_isShowFlowersWindow = false;
                    break;
                }
            case "btn_yeqian3"://跳转回到黑名单界面
                {
                    // Unlike the friend tab, this does not reopen the friend window; it only
                    // raises the blacklist refresh and closes.
                    EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshBlackList);
                    InitWindow(false);
                    HandFriendWindow.m_isShowFlowersWindow = false;
                    break;
                }
            case "btn_checkReward":
                {
                //查看魅力奖励
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charm_reward_ui_window, true, 1);
                    break;
                }
            case "btn_retreat":
                {
                    // The button's parent is the row root, whose name carries the sender's rid.
                    Transform parent = gb.transform.parent;
                    HandleClickItem(parent);
                    break;
                }
            case "btn_checkYuxiang"://查看御香进入商店
                {
                    StoreSys.EnumStoreType type = StoreSys.EnumStoreType.EST_YaBiao;
                    // When the store data still needs loading it is requested first, and the store
                    // opens only if the reply's errno is 0; on any other errno nothing opens.
                    if (StoreSys.Instance.CheckNeedInitData(type))//检测在请求一次商店信息
                    {
                        tortador.CSPackageBody msgBody = new tortador.CSPackageBody();
                        msgBody.ShopPayUpdateReq = new tortador.CSShopPayUpdateReq();
                        msgBody.ShopPayUpdateReq.shopid = StoreSys.Instance.GetStoreID(type);
                        msgBody.ShopPayUpdateReq.ispay_update = false;
                        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_SHOP_PAYUPDATA, msgBody,
                            msg =>
                            {
                                if ( msg.head.errno == 0 )
                                {
                                    StoreSys.Instance.InitData(type, msg.body.ShopPayUpdateRsp.shop);
                                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)type);
                                }
                            }, null);
                    }
                    else //进入商店
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)type);
                    }
                    break;
                }
        }
    }                                   

    //初始化
    private void InitWindowDetail()
    {
        setCommonPara();
    }
    //设置通用参数
    private void setCommonPara()
    {
        //位置还原
        GetTrans("move_root").localPosition = new Vector3(0f, 0f, 0f);
        // Each open puts move_root back to the origin and shows the scroll area.
        SetActive(GetTrans("anchor_scroll_root"), true);
        //剩余次数
        SetLabel(GetTrans("txt_remain_time"),
         "[26d4df]" + GameRoot.GetGameSystem<CSendFlowersSys>().getRemainTimes().ToString() +
            "/" + ConstantsData.GetValue(110003).ToString());

        //魅力值
        SetLabel(GetTrans("txt_charm"),
         GameRoot.GetGameSystem<CSendFlowersSys>().getMyCharm().ToString());
        //魅力排名
        if (GameRoot.GetGameSystem<CSendFlowersSys>().getCurRank() == 0)
        {
            SetLabel(GetTrans("txt_rank"),
                TextData.GetText(3725));//未上榜
        }
        else
        {
            // A rank of 0 takes the branch above; any other rank is inserted into text 3713.
            SetLabel(GetTrans("txt_rank"),
               TextData.GetText(3713, new string[]{ GameRoot.GetGameSystem<CSendFlowersSys>().getCurRank().ToString() }));
        }
        
          //右侧列表
        m_dataList = GameRoot.GetGameSystem<CSendFlowersSys>().getSortFlowerItemList();
        if (m_flowersRecordScrollView == null)
        {
            // Created once and wired to ItemShow; later opens only reset the count.
            m_flowersRecordScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_scrollViewRootNode.gameObject);
            m_flowersRecordScrollView.Init(m_scrollViewRootNode, m_flowersRecordItem,
                null, null, null, m_flowersRecordItemScale, new Vector2(1f, 4f), LimitScrollViewDirection.SVD_Vertical);
            m_flowersRecordScrollView.SetInitItemCall(ItemShow);
        }
        // Resetting the count on every open makes the scroll view redraw rows from the newly
        // fetched list.
        m_flowersRecordScrollView.InitItemCount(m_dataList.Count);
        if (m_dataList.Count == 0)
        {
            // An empty list shows the no-flower text instead of rows.
            SetActive(GetTrans("txt_no_flower"), true);
            SetLabel(GetTrans("txt_no_flower"),TextData.GetText(400281));
        }
        else
        {
            SetActive(GetTrans("txt_no_flower"), false);
        }
        //没有送过，显示暂无

    }

    /// <summary>
    /// Refreshes only the list and the remaining-count label; charm and rank keep the values set at
    /// the last open. The scroll view must already exist, which it does after the first open.
    /// </summary>
    public void RefreshSendFlowersRecordMsg()
    {
        //右侧列表
        GameRoot.GetGameSystem<CSendFlowersSys>().sortFlowersItemListByTime();
        m_dataList = GameRoot.GetGameSystem<CSendFlowersSys>().getSortFlowerItemList();
       
        m_flowersRecordScrollView.InitItemCount(m_dataList.Count);
    
        //剩余次数
        SetLabel(GetTrans("txt_remain_time"),
         "[26d4df]" + GameRoot.GetGameSystem<CSendFlowersSys>().getRemainTimes().ToString() +
            "/" + ConstantsData.GetValue(110003).ToString());
    }

    protected  void OnDestroy()
    {
        base.OnDestroy();
    }

    public void HandleClickItem(Transform gb)
    {
        // Switches CSendFlowersSys to return mode, so later reads of the target use the stored rid
        // rather than the chat selection.
        GameRoot.GetGameSystem<CSendFlowersSys>().setIsRetreat(true);
        // The row name, such as "1005_flowers_record_item", is turned back into the role id set by
        // ItemShow.
        int rid = GameRoot.GetGameSystem<GuildSys>().splitStr(gb.transform.name);
        GameRoot.GetGameSystem<CSendFlowersSys>().setRetCurRoleId(rid);
        sendSaveSenfFlowerWindowInfoReq();
    }
    //保存选择界面信息
    private void sendSaveSenfFlowerWindowInfoReq()
    {
        tortador.CSPackageBody msg = new tortador.CSPackageBody();
        tortador.CSSendflowersOppreceiveReq req = new tortador.CSSendflowersOppreceiveReq();
        // Outside return mode the target is the role currently selected in chat.
        if (!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
        {
            req.rid = CChatSys.Instance.getCurSelectRoleInfoFromOther().m_roleId;
        }
        else
        {
            req.rid = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
        }
        msg.sendflowersOppreceiveReq = req;
        // On success the reply's avatar, charm, name, level and flower info are stored before the
        // send window opens in state 1; on failure only the network-error state is set.
        SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_OPP_RECEIVE, msg,
        (tortador.SCPackage reqMsg) =>
        {
            GameRoot.GetGameSystem<CSendFlowersSys>().setRetAvatarId(reqMsg.body.sendflowersOppreceiveRsp.avatar);
            GameRoot.GetGameSystem<CSendFlowersSys>().setCharmValue(reqMsg.body.sendflowersOppreceiveRsp.curcharm_value);
            GameRoot.GetGameSystem<CSendFlowersSys>().setSendName(reqMsg.body.sendflowersOppreceiveRsp.name);
            GameRoot.GetGameSystem<CSendFlowersSys>().setSenderLevel(reqMsg.body.sendflowersOppreceiveRsp.level);
            GameRoot.GetGameSystem<CSendFlowersSys>().setShowDataList(reqMsg.body.sendflowersOppreceiveRsp.info);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_ui_window, true, 1);
        },
        () =>
        {
            GameRoot.GetGameSystem<CSendFlowersSys>().setNetErr();
        });
    }
    /// <summary>
    /// Grey and unclickable always change together, so a grey button cannot be pressed.
    /// </summary>
    private void SetBtnGrayAndUnClick(Transform trans, bool state)
    {
        SetGray(trans, state, false);
        SetClickable(trans, !state);
    }
}
