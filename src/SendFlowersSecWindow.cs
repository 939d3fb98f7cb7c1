/*
 * Confirmation dialog for sending one flower: opening it fills the prompt with the cost, receiver
 * name and charm gain, and the confirm button sends the request. The receiver id comes from the
 * chat selection or, in return mode, from the id stored in CSendFlowersSys, and both setCommonPara
 * and sendSendNetReq make that choice. On success the reply body is not read; the window closes,
 * updates the sent roles, charm, shown flowers and remaining count locally, raises refresh events,
 * and opens the tips and effect windows with a sound.
 */
using UnityEngine;
using tortador;

public class SendFlowersSecWindow : WindowRoot
{
    /// <summary>
    /// While true, every click is ignored before any other check.
    /// </summary>
    private bool isPlayFx = false;
    /// <summary>
    /// Set at open from whether the player has already sent to this receiver; the success handler
    /// reads it, so it reflects the state before addRoleId runs.
    /// </summary>
    private bool sameRoleID;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }
    /// <summary>
    /// 创建窗口
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (isPlayFx)
        {
            return;
        }
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string gbName = gb.name;
        switch (gbName)
        {
            case "confirm_btn"://确定  
                {
                    // The flower id is read from CSendFlowersSys at click time, the same source
                    // setCommonPara used for the prompt.
                    int flowerId = GameRoot.GetGameSystem<CSendFlowersSys>().getSendFlowerId();
                    sendSendNetReq(flowerId);
                    break;
                }
            case "cancel_btn"://取消
            // Cancel and the background both just close the dialog.
            case "bg_blk":
                {
                    InitWindow(false);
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
        int flowerId = GameRoot.GetGameSystem<CSendFlowersSys>().getSendFlowerId();
        int remainTimes = GameRoot.GetGameSystem<CSendFlowersSys>().getRemainTimes();
        
        int sendRoleId = 0;
        if (!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
        {
            sendRoleId = CChatSys.Instance.getCurSelectRoleInfoFromOther().m_roleId;
        }
        else
        {
            sendRoleId = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
        }
        CSendFlowersSys.CFlowerItem item = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerMesById(flowerId);
        // Computed here, before the send, so the send's own addRoleId does not affect it.
        sameRoleID = GameRoot.GetGameSystem<CSendFlowersSys>().CheckIsSend(sendRoleId);

        //确认描述
        if (flowerId == 3 && CSendFlowersSys.Instance.IsSendNineNineFlowerFirst() && VipSys.Instance.GetVipLv() >= item.m_VipLevel)//检测是否可以免费，不免费正常处理，免费显示0
        {
            // Flower 3 is shown with cost 0 when IsSendNineNineFlowerFirst is true and the VIP
            // level reaches the item's m_VipLevel; with VIP 5 and m_VipLevel 4 the prompt shows 0.
            SetLabel(GetTrans("head"), TextData.GetText(3734,
                new string[] { 0.ToString(),
                CSendFlowersSys.Instance.getSendName(),
                item.m_charmValue.ToString()}));
        }
        else
        {
            //鲜花需要提示vip
            if (flowerId == 1)
            {
                // Flower 1 uses text 3735 while every other paid case uses 3734, each with the
                // item's cost and charm.
                SetLabel(GetTrans("head"), TextData.GetText(3735,
                    new string[] { item.m_costNum.ToString(),
                CSendFlowersSys.Instance.getSendName(),
                item.m_charmValue.ToString()}));
            }
            else
            {
                SetLabel(GetTrans("head"), TextData.GetText(3734,
                    new string[] { item.m_costNum.ToString(),
                CSendFlowersSys.Instance.getSendName(),
                item.m_charmValue.ToString()}));
            }
        }
        
    }
    //发送
    private void sendSendNetReq(int type)
    {
        tortador.CSPackageBody msgData = new tortador.CSPackageBody();
        tortador.CSSendflowersSendReq msgReq = new tortador.CSSendflowersSendReq();
        // The type parameter is the flower id.
        msgReq.flower_id = type;
        int roleId = 0;
        // The receiver name is read before the request so the success tip uses the same name.
        string recieverName = GameRoot.GetGameSystem<CSendFlowersSys>().getSendName();
        if (!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
        {
            roleId = CChatSys.Instance.getCurSelectRoleInfoFromOther().m_roleId;
        }
        else
        {
            roleId = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
        }
        msgReq.sender_rid = roleId;
        msgData.sendflowersSendReq = msgReq;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_SENDFLOWERS_SEND, msgData,
            (tortador.SCPackage msg) =>
            {
                
                // Success closes the dialog first, then applies the send to local state without
                // reading the reply.
                InitWindow(false);
                GameRoot.GetGameSystem<CSendFlowersSys>().addRoleId(roleId);
                GameRoot.GetGameSystem<CSendFlowersSys>().updateSingleFlowerByIndex(roleId, 1);
                CSendFlowersSys.CFlowerItem item = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerMesById(type);
                GameRoot.GetGameSystem<CSendFlowersSys>().addCharmValue(item.m_charmValue);
                //将我的信息放进列表
                tortador.OppFlowerRecvInfo tempInfo = new OppFlowerRecvInfo();
                // A local record with text 400276 as the name and the current time is added to the
                // shown flowers.
                tempInfo.flower_id = type;
                tempInfo.name = TextData.GetText(400276);
                tempInfo.time = TimerSys.Instance.GetCurrentDateTime();
                if (type == 3)
                {
                    // Only flower 3 increments its own send counter.
                    GameRoot.GetGameSystem<CSendFlowersSys>().addNineNineFlowerSendTimes(1);
                }
                GameRoot.GetGameSystem<CSendFlowersSys>().addShowFlowers(tempInfo);
                
                if (!sameRoleID)//检查是否赠送过
                {
                    // The remaining count drops only for a receiver not sent to before this open.
                    GameRoot.GetGameSystem<CSendFlowersSys>().subRemainTimes(1);
                }
               
                if (GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
                {
                    // Only in return mode is the record window told to re-sort and recount its
                    // list.
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshRecvSendFlowersMsg);
                }

                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindowSendFlowersMsg);
                //刷新好友的魅力值
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList);
                //显示“发送消息提示（您已成功赠送xx魅力X）
                HandleErrTipsWindow.m_contentStr =
                    TextData.GetText(3732,
                    new string[] { recieverName, item.m_charmValue.ToString() });
                // The tip text must be set on HandleErrTipsWindow before the tips window opens.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);

                NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module73);

                //显示特效
                SendFlowersFxWindow.SetSendFlowerType(type);
                // The effect window reads the flower type set just before it opens.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_fx_ui_window, true);
                //鲜花声音在这儿执行
                if (null != SoundManager.instance)
                {
                    // Ids 1 and 2 have their own sounds; any other id plays the third.
                    if (type == 1)
                        SoundManager.instance.PlaySounds(EnumUISounds.UI_flower_1);
                    else if (type == 2)
                        SoundManager.instance.PlaySounds(EnumUISounds.UI_flower_2);
                    else
                        SoundManager.instance.PlaySounds(EnumUISounds.UI_flower_3);
                }
            },
            () =>
            {
                // On failure the dialog stays open and only the network-error state is set.
                GameRoot.GetGameSystem<CSendFlowersSys>().setNetErr();
            });
    }
}
