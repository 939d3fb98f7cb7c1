/*
 * Sends small typed notices to other players' role ids through the logic server and handles the
 * ones that arrive, both over CS_LOGIC_CMD_NOTICE_CLIENT. The single instance is created lazily by
 * InitNotice or Instance, and SelfInit registers the receive handler once when it is created.
 * Reply helpers wrap one target rid and a reply code into SendMsgToElseClient, which builds and
 * sends the package. Incoming notices show a tip one second later, chosen by the notice type.
 */
using System.Collections.Generic;
using tortador;

/// <summary>
/// 客户端到客户端的中转
/// 由于某种原因，直接转移至逻辑服务器
/// </summary>
class ClientNotice
{
    public enum CLIENTNOTICE_TYPE
    {
        RTPVP3v3IVReply = 1,
        RTPVP1v1IVReply = 2,
        TeamFubenIVReply = 3,

    }

    /// <summary>
    /// Copied into the seq of every outgoing notice; SelfInit sets it to 0.
    /// </summary>
    private int m_seq;

    static ClientNotice _instance;

    void SelfInit()
    {
        CNetSys.Instance.registerMsgDeal(CS_CMD.CS_LOGIC_CMD_NOTICE_CLIENT,ReciveElseClientMsg);
        m_seq = 0;
    }

    public static void InitNotice()
    {
        if (_instance == null)
        {
            _instance = new ClientNotice();
            _instance.SelfInit();
        }
    }

    public static ClientNotice Instance
    {
        get 
        { 
            if (_instance == null)
            {
                _instance = new ClientNotice();
                _instance.SelfInit();
            }
            return _instance; 
        }
    }

    void ReciveElseClientMsg(SCPackage pack)
    {
        // Packages with an error code are ignored; only types 1 and 3 act, so a 1v1 reply (2)
        // reaches the default case and does nothing.
        if (pack.head.errno == EzProtocolErr.EzPro_Ok)
        {
            tortador.NoticeClient info = pack.body.noticeClient.info;
            switch ((CLIENTNOTICE_TYPE)info.type)
            {
                case CLIENTNOTICE_TYPE.RTPVP3v3IVReply:
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        WindowRoot.ShowTips(TextData.GetText(182156));
                    }, 1.0f);
                    break;
                case CLIENTNOTICE_TYPE.TeamFubenIVReply:
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        WindowRoot.ShowTips(TextData.GetText(5175));
                    }, 1.0f);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 群发消息
    /// 【包括发送自己】
    /// 请自行避免发送自己
    /// </summary>
    public void SendMsgToElseClient(
        CLIENTNOTICE_TYPE ty,
        List<long> tRids,
        List<long> ints,
        List<string> strings)
    {
        // Null lists become empty so the AddRange calls below always get a list.
        if (NullUtil.IsNull(ints))
        {
            ints = new List<long>();
        }
        if (NullUtil.IsNull(strings))
        {
            strings = new List<string>();
        }
        int selfIndex = -1;
        // The scan keeps the index of the last entry equal to the own RID, and removal also
        // requires that index to be below ints.Count; tRids is the caller's list and is changed in
        // place.
        for (int i = 0; i < tRids.Count;i++)
        {
            if (tRids[i] == CAccMgr.Instance.RID)
            {
                selfIndex = i;
            }
        }
        if (selfIndex >= 0 && selfIndex < ints.Count)
        {
            //去掉自己
            tRids.RemoveAt(selfIndex);
        }

        // An empty target list returns without a network request and without reporting an error.
        if (tRids.Count == 0)
        {
            //未查询到目标邀请玩家
            return;
        }

        tortador.CSPackageBody bb = new tortador.CSPackageBody();
        bb.noticeClient = new tortador.CSNoticeClient();
        bb.noticeClient.dst_rid.AddRange(tRids);
        bb.noticeClient.info = new tortador.NoticeClient();
        bb.noticeClient.info.type = (int)ty;
        bb.noticeClient.info.seq = m_seq;
        // The ints and strings travel in the given order; the receive handler here reads only the
        // type.
        bb.noticeClient.info.ints.AddRange(ints);
        bb.noticeClient.info.strs.AddRange(strings);
        WindowRoot.SendNetRequest_op(CS_CMD.CS_LOGIC_CMD_NOTICE_CLIENT,bb, null, null, true, false, true,new CNetSendOption(-1, false, 8000));
    }

    public void testSend()
    {
        List<long> ints = new List<long>();
        ints.Add(1);
        List<long> dstrids = new List<long>();
        dstrids.Add(220090013);
        SendMsgToElseClient(CLIENTNOTICE_TYPE.RTPVP3v3IVReply,dstrids,ints,null);
    }

    /// <summary>
    /// 通知 邀请玩家选择
    /// </summary>
    /// <param name="rid"></param>
    /// <param name="reply"></param>
    public void PVP3v3InviteReply(long rid, int reply)
    {
        // One target rid, with the reply code as the only int, widened to long.
        List<long> dstrids = new List<long>();
        dstrids.Add(rid);
        List<long> ints = new List<long>();
        ints.Add(reply);
        Instance.SendMsgToElseClient(CLIENTNOTICE_TYPE.RTPVP3v3IVReply,dstrids,ints,null);
    }



    public void TeamFubenInviteReply(long rid, int reply)
    {
        List<long> dstrids = new List<long>();
        dstrids.Add(rid);
        List<long> ints = new List<long>();
        ints.Add(reply);
        Instance.SendMsgToElseClient(CLIENTNOTICE_TYPE.TeamFubenIVReply,dstrids,ints,null);
    }
}
