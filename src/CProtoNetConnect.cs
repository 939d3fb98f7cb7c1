/*
 * Layers typed protobuf messages over CNetConnection. Outgoing CST messages are serialized with
 * protobuf-net into byte arrays. Incoming bytes become SCT objects through
 * CProtoNetConnectMsg.unpack. The NewNetConnectionMsg override makes the base connection build
 * messages of this type, which the receive callback casts back before forwarding the typed
 * message.
 */
using System;
using System.IO;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Net.Sockets;

class CProtoNetConnect<CST, SCT> : CNetConnection where CST : IExtensible where SCT : IExtensible
{
    public class CProtoNetConnectMsg : CNetConnectionMsg
    {
        public CST cs_msg;
        public SCT sc_msg;

        public override byte[] pack()
        {
            if (cs_msg == null)
                return null;
            MemoryStream memStram = new MemoryStream();
            Serializer.Serialize<CST>(memStram, cs_msg);

            byte[] pkg = new byte[memStram.Length];
            // GetBuffer exposes the stream's whole internal buffer, which can be longer than the
            // data, so exactly Length bytes are copied.
            Buffer.BlockCopy(memStram.GetBuffer(), 0, pkg, 0, (int)memStram.Length);

            return pkg;
        }

        public override void unpack()
        {
            MemoryStream memStram = new MemoryStream(pkg);
            sc_msg = Serializer.Deserialize<SCT>(memStram);
        }
    }

    public CProtoNetConnect(String name) : base(name)
    {

    }

    private SCT unpackMsg(byte[] pkg)
    {
        MemoryStream memStram = new MemoryStream(pkg);
        SCT msg = Serializer.Deserialize<SCT>(memStram);
        return msg;
    }

    private byte[] packMsg(CST msg)
    {
        if (msg == null)
            return null;
        MemoryStream memStram = new MemoryStream();
        Serializer.Serialize<CST>(memStram, msg);

        byte[] pkg = new byte[memStram.Length];
        Buffer.BlockCopy(memStram.GetBuffer(), 0, pkg, 0, (int)memStram.Length);

        return pkg;
    }

    public void ConnectServer(String strAddr, String strIp, int nPort, NetToken token, ConnectCallBack ConnetCallback, ConnectRecvProtoMsg<SCT> connectRecvPack, CST cmsg)
    {
        byte[] first_pkg = null;
        // An optional first message is serialized up front and handed to the base connect as its
        // first packet.
        if (cmsg != null)
        {
            first_pkg = packMsg(cmsg);
        }

        base.ConnectServer(strAddr, strIp, nPort, token, ConnetCallback, delegate(CNetConnectionMsg nmsg)
        {
            // The cast holds for messages built by NewNetConnectionMsg; the typed callback
            // receives the deserialized sc_msg.
            CProtoNetConnectMsg msg = (CProtoNetConnectMsg)nmsg;
            connectRecvPack(msg.sc_msg);
        }, first_pkg);
    }

    public void SendMsg(CST msg)
    {
        CProtoNetConnectMsg nmsg = new CProtoNetConnectMsg();
        nmsg.cs_msg = msg;
        base.SendMsg(nmsg);
    }

   
    /// <summary>
    /// Makes the base connection create protobuf-aware messages, so unpack yields SCT objects.
    /// </summary>
    public override CNetConnectionMsg NewNetConnectionMsg()
    {
        return new CProtoNetConnectMsg();
    }
}
