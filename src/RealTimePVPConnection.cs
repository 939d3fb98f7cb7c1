/*
 * Wraps the shared CNetSys instance for the real-time PVP link. InitData stores the server address
 * and port, which Connect later hands to CNetSys. Message sending, push handler registration,
 * connection checks and disconnection are forwarded to that same instance. GetConnectReq builds
 * the client-info packet for a first connection.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using tortador;


public class RealTimePVPConnection
{
    private NetMsgFailCallBack m_reconnectCB = null;
    private string m_ip;
    private int m_port;
    private float m_reconnTime = 0;
    /// <summary>
    /// Must run before Connect, which reads the stored ip and port.
    /// </summary>
    public void InitData(string ip, int port, NetMsgFailCallBack reconnectCB = null)
    {
        m_ip = ip;
        m_port = port;
        m_reconnectCB = reconnectCB;
    }

    //Message To Client
    public void RegPushCB(tortador.CS_CMD cmd, NetMsgCallBack cb, bool needSeq = true)
    {
        // Handlers are registered in CNetSys's PVP table under cmd.
        CNetSys.Instance.registerPVPMsgDeal(cmd, cb);
    }

    private void AddReqCB(CSPackageHead head, NetMsgCallBack sucCB, NetMsgFailCallBack failCB, NetMsgFailCallBack notconnectCB, bool canAbandon = false,bool needErrorWindow = false, CNetSendOption op = null)
    {
    }

    private void AddReqReCB(CS_CMD cmd, CSPackageBody body, NetMsgCallBack sucCB, NetMsgFailCallBack failCB, NetMsgFailCallBack notconnectCB, bool needErrorWindow = false)
    {
    }


    public void Update()
    {
    }

    private CSPackage GetConnectReq()
    {
        // This variable holds the whole package, with its head and body.
        CSPackage head = new CSPackage();
        head.head = new CSPackageHead();
        head.head.cmd = CS_CMD.CS_LOGIC_CMD_CLIENT_INFO;

        head.body = new CSPackageBody();
        head.body.ConnectServerReq = new CSConnectServerReq();
        // The server id comes from the zone node that CNetSys currently has selected.
        head.body.ConnectServerReq.sid = CNetSys.Instance.getCurZoneNode().sid;
        // This request always describes a fresh connection, never a reconnect.
        head.body.ConnectServerReq.is_reconnect = false;

        // The value is taken from Version's pre-publish check.
        head.body.ConnectServerReq.is_pre = Version.Instance.CheckIsPrePublish();

        //增加版本号字段
        head.body.ConnectServerReq.ver = Version.GetVersion(Constants.APP_VERSION);
        return head;
    }

    public void Connect(ConnectCallBack connetCB = null)
    {
        // Connects to the endpoint stored by InitData, and connetCB is passed through unchanged.
        CNetSys.Instance.ConnectToPVPServer(m_ip, m_port, connetCB);
    }

    public void DisConnect(bool isReconn = false)
    {
        CNetSys.Instance.PVPDisConnect();
    }

    public void SendMsg(tortador.CS_CMD cmd, tortador.CSPackageBody body, NetMsgCallBack sucCB = null, NetMsgSpecialFailCallBack failCB = null, NetMsgFailCallBack notConnectCB = null, bool canAbandon = false, bool needErrorWindow = false, CNetSendOption op = null)
    {
        // Forwards the call to CNetSys.Instance.PVPSendNetMsg; the literal false arguments cannot
        // be changed by callers of this method.
        CNetSys.Instance.PVPSendNetMsg(cmd, body, sucCB, false, failCB, canAbandon, false, op, needErrorWindow, false, notConnectCB);
    }

    public bool CheckConnected()
    {
        // Connection state is kept in CNetSys, not in this class.
        return CNetSys.Instance.IsPVPConnected();
    }

    public void Reset()
    {
    }

    public void CloseThread()
    {
    }

}
