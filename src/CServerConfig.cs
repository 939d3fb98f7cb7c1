/*
 * Plain data holders for server endpoints: one node carries a display name plus game and login
 * addresses and ports, the other a logic server's IP, port and ID.
 */
using System;
using LitJson;
using tortador;

[Serializable]
public class CServerConfigNodeLogic
{
    public string logicIP;
    public int logicPort;
    public int logicID;
    public CServerConfigNodeLogic(string _logicIp, int _logicPort, int _logicID)
    {
        logicIP = _logicIp;
        logicPort = _logicPort;
        logicID = _logicID;
    }
}

public class CServerConfigNode
{
    public string name;
    public string ip;           //ip
    public int port;            //port
    public string addr;         //地址
    public string loginAddr;    //登录地址
    public string loginIP;      //登录IP
    public int loginPort;       //登录端口

    /// <summary>
    /// Parameters come as name, addr, ip, port, loginAddr, loginIP, loginPort, not in field order,
    /// so positional calls must follow this sequence.
    /// </summary>
    public CServerConfigNode(string _name, string _addr, string _ip, int _port, string _loginAddr, string _loginIP, int _loginPort)
    {
        name = _name;
        ip = _ip;
        port = _port;
        loginIP = _loginIP;
        loginPort = _loginPort;
        addr = _addr;
        loginAddr = _loginAddr;
    }
}
