using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// TCP连接: connects to a server, frames and sends messages, receives frames and hands them on.
///
/// Framing (both ways): each frame is a 2-byte big-endian body length, then the body
/// (NetBinaryWriter.getBytes).
/// - The client's first frame on a connection is the handshake: one byte 1 and the token
///   (NetToken.Pack) when the connection has a token, else one byte 0.
/// - Every other frame body is one message, NetCrypte-encrypted with the connection's key
///   (m_crypte): the message's 2-byte length, then its AES-CBC bytes.
/// Connecting and reading run on their own thread; Update, called each frame on the game thread,
/// hands on what happened there: the connect result, the messages received (unpacked), the
/// disconnect.
/// </summary>
public class CNetConnection : NetConnectionBase
{
    public delegate void DisconnectedCallBack();

    // Called on the game thread when the connection drops or is closed with notify set.
    public DisconnectedCallBack m_fnDisconnectedCB;

    public NetCrypte m_crypte = new NetCrypte();

    // Seconds without any frame from the server after which the connection is taken as dead.
    public const float HEARTBEAT_TIMEOUT = 30f;
    public const int CONNECT_TIMEOUT_MS = 8000;

    private TcpClient m_client;
    private NetworkStream m_stream;
    private Thread m_thread;
    // Bumped on every connect and disconnect, so a thread of an old connection hands nothing on.
    private int m_generation = 0;

    private ConnectCallBack m_connectCB;
    private ConnectRecvPack m_recvCB;

    private readonly object m_lock = new object();
    private List<CNetConnectionMsg> m_recvQueue = new List<CNetConnectionMsg>();
    // Frames to send once connected.
    private List<byte[]> m_sendQueue = new List<byte[]>();
    // The handshake and first message of the current connection, sent before the queue.
    private byte[] m_handshake;
    private byte[] m_firstFrame;
    private bool m_hasConnectResult = false;
    private bool m_connectResult = false;
    private bool m_hasDisconnected = false;
    private DateTime m_lastRecvTime = DateTime.Now;

    public CNetConnection(string name) : base(name)
    {
    }

    public virtual CNetConnectionMsg NewNetConnectionMsg()
    {
        return new CNetConnectionMsg();
    }

    /// <summary>
    /// Connects to strIp (or strAddr when there is no ip) at port nPort and sends the handshake,
    /// then first_pkg when given. connectCB gets the result, recvPack each message received.
    /// </summary>
    public void ConnectServer(string strAddr, string strIp, int nPort, NetToken token, ConnectCallBack connectCB, ConnectRecvPack recvPack, byte[] first_pkg)
    {
        Close(false);

        string host = string.IsNullOrEmpty(strIp) ? strAddr : strIp;
        m_connectCB = connectCB;
        m_recvCB = recvPack;

        NetBinaryWriter handshake = new NetBinaryWriter();
        if (token != null)
        {
            handshake.PushByte(1);
            token.Pack(handshake);
        }
        else
        {
            handshake.PushByte(0);
        }

        int generation;
        lock (m_lock)
        {
            generation = ++m_generation;
            m_hasConnectResult = false;
            m_hasDisconnected = false;
            m_recvQueue.Clear();
            m_handshake = handshake.getBytes();
            m_firstFrame = first_pkg == null ? null : Frame(first_pkg);
        }

        m_state = NETSTATE.ns_Connecting;
        m_thread = new Thread(delegate() { Run(host, nPort, generation); });
        m_thread.IsBackground = true;
        m_thread.Start();
    }

    /// <summary>
    /// Packs and sends msg; before the connection is up it waits in the queue.
    /// </summary>
    public void SendMsg(CNetConnectionMsg msg)
    {
        byte[] pkg = msg.pack();
        if (pkg == null)
        {
            return;
        }
        byte[] frame = Frame(pkg);
        lock (m_lock)
        {
            m_sendQueue.Add(frame);
        }
        if (m_state == NETSTATE.ns_Connected)
        {
            Flush();
        }
    }

    public void clearQueue()
    {
        lock (m_lock)
        {
            m_sendQueue.Clear();
        }
    }

    /// <summary>
    /// Closes the connection; with notify, m_fnDisconnectedCB is called on the next Update.
    /// </summary>
    public void Disconnect(bool notify)
    {
        bool wasOpen = m_state != NETSTATE.ns_Disconnected;
        Close(false);
        if (notify && wasOpen)
        {
            lock (m_lock)
            {
                m_hasDisconnected = true;
            }
        }
    }

    /// <summary>
    /// Ends the connection's thread and closes it without any callback (the app is quitting).
    /// </summary>
    public void CloseThread()
    {
        Close(true);
    }

    public bool IsOutOfHeatBeatTime()
    {
        if (m_state != NETSTATE.ns_Connected)
        {
            return false;
        }
        lock (m_lock)
        {
            return (DateTime.Now - m_lastRecvTime).TotalSeconds > HEARTBEAT_TIMEOUT;
        }
    }

    /// <summary>
    /// Hands on, on the game thread, what the connection's thread has met since the last call.
    /// </summary>
    public void Update()
    {
        bool hasConnectResult;
        bool connectResult;
        bool hasDisconnected;
        CNetConnectionMsg[] msgs;
        lock (m_lock)
        {
            hasConnectResult = m_hasConnectResult;
            connectResult = m_connectResult;
            m_hasConnectResult = false;
            hasDisconnected = m_hasDisconnected;
            m_hasDisconnected = false;
            msgs = m_recvQueue.Count > 0 ? m_recvQueue.ToArray() : null;
            m_recvQueue.Clear();
        }

        if (hasConnectResult)
        {
            if (connectResult)
            {
                Flush();
            }
            if (m_connectCB != null)
            {
                m_connectCB(connectResult);
            }
        }

        if (msgs != null)
        {
            for (int i = 0; i < msgs.Length; ++i)
            {
                if (m_recvCB == null)
                {
                    break;
                }
                try
                {
                    msgs[i].unpack();
                }
                catch (Exception e)
                {
                    CDebug.LogError("[" + m_name + "] bad message: " + e.Message);
                    continue;
                }
                m_recvCB(msgs[i]);
            }
        }

        if (hasDisconnected && m_fnDisconnectedCB != null)
        {
            m_fnDisconnectedCB();
        }
    }

    //============================== inside ==============================

    private byte[] Frame(byte[] pkg)
    {
        NetBinaryWriter bw = new NetBinaryWriter();
        lock (m_crypte)
        {
            bw.PushData(m_crypte.Encrypte(pkg));
        }
        return bw.getBytes();
    }

    private void Close(bool quiet)
    {
        lock (m_lock)
        {
            ++m_generation;
            if (quiet)
            {
                m_hasConnectResult = false;
                m_hasDisconnected = false;
            }
        }
        m_state = NETSTATE.ns_Disconnected;
        if (m_stream != null)
        {
            try { m_stream.Close(); } catch (Exception) { }
            m_stream = null;
        }
        if (m_client != null)
        {
            try { m_client.Close(); } catch (Exception) { }
            m_client = null;
        }
        m_thread = null;
    }

    private void Flush()
    {
        NetworkStream stream = m_stream;
        if (stream == null || m_state != NETSTATE.ns_Connected)
        {
            return;
        }
        List<byte[]> frames = new List<byte[]>();
        lock (m_lock)
        {
            if (m_handshake != null)
            {
                frames.Add(m_handshake);
                m_handshake = null;
            }
            if (m_firstFrame != null)
            {
                frames.Add(m_firstFrame);
                m_firstFrame = null;
            }
            frames.AddRange(m_sendQueue);
            m_sendQueue.Clear();
        }
        try
        {
            for (int i = 0; i < frames.Count; ++i)
            {
                stream.Write(frames[i], 0, frames[i].Length);
            }
        }
        catch (Exception e)
        {
            CDebug.LogError("[" + m_name + "] send failed: " + e.Message);
            Disconnect(true);
        }
    }

    private bool IsCurrent(int generation)
    {
        lock (m_lock)
        {
            return generation == m_generation;
        }
    }

    // The connection's thread: connects, then reads frames until the connection ends.
    private void Run(string host, int port, int generation)
    {
        TcpClient client = new TcpClient();
        bool connected = false;
        try
        {
            IAsyncResult ar = client.BeginConnect(host, port, null, null);
            connected = ar.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT_MS) && client.Connected;
            if (connected)
            {
                client.EndConnect(ar);
                client.NoDelay = true;
            }
        }
        catch (Exception e)
        {
            CDebug.LogError("[" + m_name + "] connect " + host + ":" + port + " failed: " + e.Message);
            connected = false;
        }

        lock (m_lock)
        {
            if (generation != m_generation)
            {
                client.Close();
                return;
            }
            if (connected)
            {
                m_client = client;
                m_stream = client.GetStream();
                m_lastRecvTime = DateTime.Now;
                m_state = NETSTATE.ns_Connected;
            }
            else
            {
                m_state = NETSTATE.ns_Disconnected;
            }
            m_hasConnectResult = true;
            m_connectResult = connected;
        }
        if (!connected)
        {
            client.Close();
            return;
        }

        NetworkStream stream = client.GetStream();
        byte[] head = new byte[2];
        try
        {
            while (IsCurrent(generation))
            {
                if (!ReadAll(stream, head, 2))
                {
                    break;
                }
                int len = (head[0] << 8) | head[1];
                byte[] body = new byte[len];
                if (!ReadAll(stream, body, len))
                {
                    break;
                }

                CNetConnectionMsg msg = NewNetConnectionMsg();
                lock (m_crypte)
                {
                    msg.pkg = m_crypte.Decrypte(body);
                }
                lock (m_lock)
                {
                    if (generation != m_generation)
                    {
                        return;
                    }
                    m_recvQueue.Add(msg);
                    m_lastRecvTime = DateTime.Now;
                }
            }
        }
        catch (Exception e)
        {
            if (IsCurrent(generation))
            {
                CDebug.LogError("[" + m_name + "] receive failed: " + e.Message);
            }
        }

        // The server closed the connection, or reading failed.
        lock (m_lock)
        {
            if (generation != m_generation)
            {
                return;
            }
            ++m_generation;
            m_state = NETSTATE.ns_Disconnected;
            m_hasDisconnected = true;
        }
        try { client.Close(); } catch (Exception) { }
    }

    private static bool ReadAll(NetworkStream stream, byte[] buffer, int count)
    {
        int read = 0;
        while (read < count)
        {
            int n = stream.Read(buffer, read, count - read);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }
}
