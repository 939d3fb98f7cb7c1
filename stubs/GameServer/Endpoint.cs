// Stand-in of the game's servers: one listening port on 127.0.0.1 (login, dir, router, logic, area).
// A connection's thread reads the handshake, takes the session key of its token (the all-zero key
// when it has none), then hands each message's plain bytes on to the endpoint's handler.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class Conn
    {
        public readonly string Endpoint;
        public Account Account;
        public Role Role;
        public int Sid;          // the zone a router or logic connection asked for
        public byte[] Key = new byte[16];
        private NetworkStream m_stream;
        private readonly object m_sendLock = new object();

        public Conn(string endpoint, NetworkStream stream)
        {
            Endpoint = endpoint;
            m_stream = stream;
        }

        public void Send<T>(T msg)
        {
            byte[] frame = Wire.Seal(Wire.Write(msg), Key);
            lock (m_sendLock)
            {
                try
                {
                    m_stream.Write(frame, 0, frame.Length);
                }
                catch (Exception e)
                {
                    Log.Line(Endpoint + ": send failed: " + e.Message);
                }
            }
        }

        public void Close()
        {
            try { m_stream.Close(); } catch (Exception) { }
        }
    }

    public class Endpoint
    {
        public readonly string Name;
        public readonly int Port;
        // Whether a connection's messages are sealed with its account's session key once its token is known. The
        // client sets that key on its dir, router and logic connections only (CNetSys): its PvP connection keeps
        // the zero key, so the area server's endpoint turns this off.
        public bool SessionKey = true;
        private readonly World m_world;
        private readonly Action<Conn, byte[]> m_onMessage;
        private readonly Action<Conn> m_onClose;
        private TcpListener m_listener;

        public Endpoint(string name, int port, World world, Action<Conn, byte[]> onMessage, Action<Conn> onClose = null)
        {
            Name = name;
            Port = port;
            m_world = world;
            m_onMessage = onMessage;
            m_onClose = onClose;
        }

        /// <summary>Listens on the port; false when it is taken (another server stand-in runs).</summary>
        public bool Listen()
        {
            m_listener = new TcpListener(IPAddress.Parse(World.Host), Port);
            try
            {
                m_listener.Start();
                return true;
            }
            catch (SocketException)
            {
                m_listener = null;
                return false;
            }
        }

        public void Stop()
        {
            if (m_listener != null)
            {
                m_listener.Stop();
                m_listener = null;
            }
        }

        public void Start()
        {
            Thread t = new Thread(AcceptLoop);
            t.IsBackground = true;
            t.Start();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = m_listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                client.NoDelay = true;
                Thread t = new Thread(() => Serve(client));
                t.IsBackground = true;
                t.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            Conn conn = new Conn(Name, stream);
            try
            {
                byte[] hello = Wire.ReadFrame(stream);
                ulong uid;
                string token = Wire.HandshakeToken(hello, out uid);
                if (token != null)
                {
                    Account acc = m_world.ByToken(token);
                    if (acc == null || acc.Uid != uid)
                    {
                        Log.Line(Name + ": unknown token, closed");
                        return;
                    }
                    conn.Account = acc;
                    if (SessionKey)
                    {
                        conn.Key = acc.Key;
                    }
                }
                Log.Line(Name + ": connected" + (conn.Account != null ? " uid " + conn.Account.Uid : ""));
                while (true)
                {
                    byte[] body = Wire.ReadFrame(stream);
                    if (body == null)
                    {
                        break;
                    }
                    byte[] plain = Wire.Open(body, conn.Key);
                    try
                    {
                        m_onMessage(conn, plain);
                    }
                    catch (Exception e)
                    {
                        Log.Line(Name + ": handler failed: " + e);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Line(Name + ": connection ended: " + e.Message);
            }
            finally
            {
                if (m_onClose != null)
                {
                    m_onClose(conn);
                }
                client.Close();
            }
        }
    }

    public static class Log
    {
        public static void Line(string text)
        {
            Console.Out.WriteLine("[GameServer] " + text);
            Console.Out.Flush();
        }
    }
}
