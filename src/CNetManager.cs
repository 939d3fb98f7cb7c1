/*
 * Holds the data a client carries for server requests: a login token unpacked from the login token
 * response and written back out in a fixed binary order, per-send options, and a dispatch callback
 * that remembers its request, options and send time.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using tortador;

public class NetToken
{
    public UInt64 m_UID;          // 玩家ID
    public UInt32 m_TimeStamp;    // 令牌时间
    public UInt16 m_Ver;          // 协议版本
    public UInt16 m_TokenIndex;   // 令牌索引
    public byte[] m_Token;        // 令牌
    private DateTime m_RecvTime;  // 接受时间
    public string m_openid;       // openid
    public NetToken(login.SCLoginTockenRsp tokenRsp)
    {
        m_UID = tokenRsp.uid;
        // The version and token index are narrowed to 16 bits here, so Pack always writes them as
        // two-byte fields.
        m_TimeStamp = tokenRsp.ts;
        m_Ver = (UInt16)tokenRsp.ver;
        m_TokenIndex = (UInt16)tokenRsp.tokenIdx;
        m_Token = NetCrypte.ParseHexString(tokenRsp.token);
        // Local receive time, not the server timestamp, drives isExpired.
        m_RecvTime = System.DateTime.Now;
        m_openid = tokenRsp.openid;
    }
    /// <summary>
    /// Leaves m_RecvTime at DateTime.MinValue, so isExpired returns true until a response-built
    /// token is used.
    /// </summary>
    public NetToken()
    {
    }
    /// <summary>
    /// Field order is the wire layout: 8-byte UID, 4-byte timestamp, 2-byte version, 2-byte index,
    /// then token bytes.
    /// </summary>
    public void Pack(NetBinaryWriter bw)
    {
        bw.PushUInt64(m_UID);
        bw.PushUInt32(m_TimeStamp);
        bw.PushUInt16(m_Ver);
        bw.PushUInt16(m_TokenIndex);
        bw.PushString(m_Token);
    }
    //默认token有效期为24小时
    public bool isExpired()
    {
        // 24 * 60 = 1440 minutes; a token received 1441 minutes ago counts as expired.
        return (DateTime.Now - m_RecvTime).TotalMinutes > 24 * 60;
    }
}

public class CNetSendOption
{
    public int m_startBlock = 3000;
    public int m_timeout = 8000;
    public bool m_hasRspMsg = true;
    public CNetSendOption(int startBlock, bool hasRspMsg = true, int timeOut = 8000)
    {
        m_startBlock = startBlock;
        m_hasRspMsg = hasRspMsg;
        m_timeout = timeOut;
    }
    /// <summary>
    /// Keeps the field defaults: start block 3000, timeout 8000, response expected.
    /// </summary>
    public CNetSendOption()
    {
    }
}

// 带上下文的调度回调对象
public class CDealerCBOP : CDealerCB
{
    public CNetSendOption m_op;        // 发送选项
    public DateTime m_sendTime;        // 发送时间
    public CSPackage m_req;
    public int m_autoRetryTimes;
    public bool m_canAbandon = true;

    public CDealerCBOP(Delegate cb, CNetSendOption op, CSPackage req, bool canAbandon = true)
        : base(cb)
    {
        m_op = op;
        m_req = req;
        // The send time is stamped when the callback object is built, not when the packet actually
        // goes out.
        m_sendTime = System.DateTime.Now;
        m_canAbandon = canAbandon;
        m_autoRetryTimes = 0;
    }
};
