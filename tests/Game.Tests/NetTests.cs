/*
 * Plays a hand-built server on a loopback TcpListener against CNetConnection and checks the bytes
 * in both directions. It also tests the lower pieces on their own: NetCrypte with NetBinaryWriter
 * framing, the TransferState state machine, and CDealerMap handler removal. The helpers ReadFrame,
 * Open, SealFrame, ToBytes and FromBytes rebuild the framing and crypto, so each side checks the
 * other. The connection only advances when Pump calls Update, which means its callbacks run on the
 * test thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using ProtoBuf;
using Xunit;

/// <summary>
/// The network: the login connection framing a CSPackage to a server on 127.0.0.1 and handing the
/// SCPackage back, and the framing, crypto, state machine and handler rules the login rests on.
/// </summary>
public class NetTests
{
    // The server's side of the wire, written from the format (not from the client's code): each frame
    // is a 2-byte big-endian body length and the body; after the handshake a body is the 2-byte plain
    // length then AES-128-CBC with the session key (zero before login), zero IV and zero padding.
    static byte[] ReadN(NetworkStream s, int n)
    {
        byte[] b = new byte[n];
        // The loop is needed because NetworkStream.Read may return fewer bytes than asked. A
        // return of zero means the peer closed, and it is thrown as EndOfStreamException so the
        // serving task ends instead of spinning.
        for (int r = 0; r < n; )
        {
            int k = s.Read(b, r, n - r);
            if (k <= 0) throw new EndOfStreamException();
            r += k;
        }
        return b;
    }

    static byte[] ReadFrame(NetworkStream s)
    {
        byte[] head = ReadN(s, 2);
        // The length is big-endian: a head of 0x01,0x32 gives 0x0132, which is 306 body bytes.
        return ReadN(s, (head[0] << 8) | head[1]);
    }

    const string Key = "00112233445566778899aabbccddeeff";

    static Aes NewAes(string hexKey)
    {
        Aes a = Aes.Create();
        // A null hexKey selects the pre-login key. Otherwise the 32 hex digits become the 16 bytes
        // that AES-128 needs.
        a.Key = hexKey == null ? new byte[16] : Convert.FromHexString(hexKey);
        a.IV = new byte[16];
        a.Mode = CipherMode.CBC;
        // Zero padding fills the last 16-byte block without recording how much was added. That is
        // why every body carries its plain length up front.
        a.Padding = PaddingMode.Zeros;
        return a;
    }

    static byte[] Open(byte[] body, string hexKey = null)
    {
        using (Aes a = NewAes(hexKey))
        {
            byte[] plain = a.CreateDecryptor().TransformFinalBlock(body, 2, body.Length - 2);
            // This cuts the padded output back to the stated length. For example, 3 plain bytes
            // decrypt to 16 bytes, and Resize keeps the first 3. Zero bytes that really end the
            // message survive, because the cut rests on the length, not on the padding.
            Array.Resize(ref plain, (body[0] << 8) | body[1]);
            return plain;
        }
    }

    static byte[] SealFrame(byte[] plain, string hexKey = null)
    {
        using (Aes a = NewAes(hexKey))
        {
            byte[] c = a.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
            // The frame is the outer length, then the plain length, then the cipher text. The
            // outer length is c.Length + 2 because it counts the inner prefix. For example, 3
            // plain bytes give 16 cipher bytes, an outer length of 18, and a 20-byte frame.
            byte[] frame = new byte[c.Length + 4];
            frame[0] = (byte)((c.Length + 2) >> 8);
            frame[1] = (byte)(c.Length + 2);
            frame[2] = (byte)(plain.Length >> 8);
            frame[3] = (byte)plain.Length;
            c.CopyTo(frame, 4);
            return frame;
        }
    }

    static T FromBytes<T>(byte[] data)
    {
        return Serializer.Deserialize<T>(new MemoryStream(data));
    }

    static byte[] ToBytes<T>(T msg)
    {
        MemoryStream ms = new MemoryStream();
        Serializer.Serialize(ms, msg);
        return ms.ToArray();
    }

    // Calls Update on the game thread until done or 5 s have passed.
    static void Pump(CNetConnection conn, Func<bool> done)
    {
        // The 5-second cap makes a stalled connection fail on the asserts instead of hanging the
        // test run.
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!done() && DateTime.Now < end)
        {
            conn.Update();
            Thread.Sleep(5);
        }
    }

    // A server on 127.0.0.1 that serves one connection with serve.
    static TcpListener Serve(Action<NetworkStream> serve)
    {
        // Port 0 lets the system choose a free port, which Port reads back from LocalEndpoint
        // after Start.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task.Run(() =>
        {
            // Errors are swallowed here, such as EndOfStream when the client disconnects or a
            // failed accept after Stop. The test's own asserts report the failure instead.
            try
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    serve(c.GetStream());
                }
            }
            catch (Exception) { }
        });
        return listener;
    }

    static int Port(TcpListener listener)
    {
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    [Fact]
    public void GuestLoginGoesFramedToTheLoginServerAndItsTokenComesBack()
    {
        byte[] hello = null;
        login.CSPackage got = null;
        TcpListener server = Serve(s =>
        {
            // The first frame is the unencrypted handshake. With no token it is the single byte 0.
            hello = ReadFrame(s);
            got = FromBytes<login.CSPackage>(Open(ReadFrame(s)));
            login.SCPackage rsp = new login.SCPackage();
            rsp.head = new login.SCPackageHead();
            rsp.head.cmd = got.head.cmd;
            rsp.body = new login.SCPackageBody();
            rsp.body.tokenRsp = new login.SCLoginTockenRsp();
            rsp.body.tokenRsp.uid = 90001;
            rsp.body.tokenRsp.token = "0a0b0c";
            rsp.body.tokenRsp.key = Key;
            byte[] f = SealFrame(ToBytes(rsp));
            s.Write(f, 0, f.Length);
            // This blocks on one more byte so the socket stays open until the client disconnects.
            // That read then throws, and Serve catches it.
            ReadN(s, 1);
        });
        login.CSPackage req = new login.CSPackage();
        req.head = new login.CSPackageHead();
        req.head.cmd = login.CS_CMD.CS_LOGIN_CMD_GUEST;
        req.body = new login.CSPackageBody();
        req.body.guestReq = new login.CSLoginGuestReq();
        req.body.guestReq.platform = login.PLATFORM_TYPE.debug;
        req.body.guestReq.id = "tester";

        CNetConnection conn = new CNetConnection("login");
        bool? connected = null;
        NetToken token = null;
        conn.ConnectServer(null, "127.0.0.1", Port(server), null, ok => connected = ok,
            m => token = new NetToken(FromBytes<login.SCPackage>(m.pkg).body.tokenRsp), ToBytes(req));
        Pump(conn, () => token != null);
        conn.Disconnect(false);
        server.Stop();

        Assert.True(connected);
        Assert.Equal(new byte[] { 0 }, hello);
        Assert.Equal(login.CS_CMD.CS_LOGIN_CMD_GUEST, got.head.cmd);
        Assert.Equal("tester", got.body.guestReq.id);
        Assert.NotNull(token);
        Assert.Equal(90001UL, token.m_UID);
        // The token's hex text "0a0b0c" is parsed into the bytes 10, 11 and 12.
        Assert.Equal(new byte[] { 10, 11, 12 }, token.m_Token);
        Assert.False(token.isExpired());
    }

    [Fact]
    public void TokenLeadsTheHandshakeAndQueuedMessagesFollowUnderTheSessionKey()
    {
        byte[] hello = null;
        login.CSPackage got = null;
        TcpListener server = Serve(s =>
        {
            hello = ReadFrame(s);
            got = FromBytes<login.CSPackage>(Open(ReadFrame(s), Key));
            ReadN(s, 1);
        });
        NetToken token = new NetToken();
        token.m_UID = 0x0102030405060708UL;
        token.m_Token = NetCrypte.ParseHexString("abcd");
        login.CSPackage req = new login.CSPackage();
        req.head = new login.CSPackageHead();
        req.head.seq = 3;

        CNetConnection conn = new CNetConnection("main");
        // The session key has to be set before connecting, because the request below is opened
        // with Key on the server side.
        conn.m_crypte.setKey(Key);
        conn.ConnectServer(null, "127.0.0.1", Port(server), token, ok => { }, m => { }, null);
        // The message is sent before any Update has run. It waits and goes out after the token
        // handshake, as the order of the server's reads shows.
        conn.SendMsg(new CNetConnectionMsg { pkg = ToBytes(req) });
        Pump(conn, () => got != null);
        conn.Disconnect(false);
        server.Stop();

        // The hello starts with byte 1, followed by the UID in big-endian order, 01 through 08.
        Assert.Equal(new byte[] { 1, 1, 2, 3, 4, 5, 6, 7, 8 }, hello[0..9]);
        // The hello ends with the token length as 2 big-endian bytes (0, 2), then the token bytes
        // AB and CD.
        Assert.Equal(new byte[] { 0, 2, 0xAB, 0xCD }, hello[^4..]);
        Assert.Equal(3, got.head.seq);
    }

    class LoginConnection : CNetConnection
    {
        public LoginConnection() : base("login") { }
        /// <summary>
        /// This makes every received message a LoginMsg, whose unpack decodes an SCPackage that the
        /// message callback can read from sc.
        /// </summary>
        public override CNetConnectionMsg NewNetConnectionMsg() { return new LoginMsg(); }
    }

    class LoginMsg : CNetConnectionMsg
    {
        public login.SCPackage sc;
        public override void unpack() { sc = FromBytes<login.SCPackage>(pkg); }
    }

    [Fact]
    public void ConnectionFaultsReachTheGameThreadWithoutStoppingIt()
    {
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int closedPort = Port(closed);
        // Stopping the listener at once leaves a port with nothing behind it, so the connect is
        // refused.
        closed.Stop();
        CNetConnection refused = new CNetConnection("refused");
        bool? result = null;
        refused.ConnectServer(null, "127.0.0.1", closedPort, null, ok => result = ok, m => { }, null);
        Pump(refused, () => result != null);
        Assert.False(result);
        Assert.False(refused.IsConnected());

        TcpListener server = Serve(s =>
        {
            ReadFrame(s);
            login.SCPackage rsp = new login.SCPackage();
            rsp.head = new login.SCPackageHead();
            rsp.head.seq = 9;
            // Three 0xFF bytes are not a valid package. The test expects this frame to be dropped
            // while the frame after it still arrives, and the server then closes, which
            // disconnects the client.
            byte[] bad = SealFrame(new byte[] { 0xFF, 0xFF, 0xFF });
            byte[] good = SealFrame(ToBytes(rsp));
            s.Write(bad, 0, bad.Length);
            s.Write(good, 0, good.Length);
        });
        LoginConnection dropped = new LoginConnection();
        List<int> seqs = new List<int>();
        int disconnects = 0;
        dropped.m_fnDisconnectedCB = () => disconnects++;
        dropped.ConnectServer(null, "127.0.0.1", Port(server), null, ok => { }, m => seqs.Add(((LoginMsg)m).sc.head.seq), null);
        Pump(dropped, () => disconnects > 0);
        server.Stop();
        // One more Update after the disconnect shows the callback is not fired a second time.
        dropped.Update();

        Assert.Equal(new[] { 9 }, seqs);
        Assert.Equal(1, disconnects);
        Assert.False(dropped.IsConnected());
    }

    [Fact]
    public void CrypteAndFrameKeepExactLengthsAboveOneByte()
    {
        // 300 bytes make both lengths need two bytes. 300 pads to 304 cipher bytes, so the body is
        // 306 (0x0132) and the plain length is 300 (0x012C).
        byte[] plain = new byte[300];
        plain[0] = 42;
        NetCrypte crypte = new NetCrypte();

        byte[] body = crypte.Encrypte(plain);
        NetBinaryWriter bw = new NetBinaryWriter();
        bw.PushData(body);
        byte[] frame = bw.getBytes();

        Assert.Equal(new byte[] { 0x01, 0x32, 0x01, 0x2C }, frame[0..4]);
        // Open, built on Aes directly, reads NetCrypte's body with the pre-login key, so the two
        // agree byte for byte.
        Assert.Equal(plain, Open(body));
        Assert.Equal(plain, crypte.Decrypte(body));
    }

    enum Step { None, Connecting, Logined, Lost }

    [Fact]
    public void StateMachineTriesStateEntriesFirstAndFallsThroughARefusal()
    {
        TransferState<Step> sm = new TransferState<Step>(Step.None);
        TransferStateInputEnum<int> connect = new TransferStateInputEnum<int>(1), lost = new TransferStateInputEnum<int>(2);
        List<string> seen = new List<string>();
        // There is one all-state entry for each input, plus two Connecting entries for lost. The
        // first Connecting entry refuses and the second accepts.
        sm.addTransferAll(lost, Step.Lost, (c, i, d) => { seen.Add("all"); return true; });
        sm.addTransferAll(connect, Step.Connecting, null);
        sm.addTransfer(Step.Connecting, lost, Step.Logined, (c, i, d) => { seen.Add("refuse"); return false; });
        sm.addTransfer(Step.Connecting, lost, Step.None, (c, i, d) => { seen.Add("state"); return true; });

        // A new input object with the value 1 matches connect, so inputs compare by value.
        sm.InputData(new TransferStateInputEnum<int>(1));
        Assert.True(sm == Step.Connecting);
        sm.InputData(lost);
        Assert.True(sm == Step.None);
        // Both Connecting entries ran in the order they were added, and the all-state entry was
        // never reached.
        Assert.Equal(new[] { "refuse", "state" }, seen);
        sm.InputData(lost);
        // From None there is no state entry for lost, so the all-state entry applies.
        Assert.True(sm == Step.Lost);
    }

    [Fact]
    public void StateMachineQueuesInputsFromCallbacksAndSurvivesAThrowingOne()
    {
        TransferState<Step> sm = new TransferState<Step>(Step.None);
        TransferStateInputEnum<int> connect = new TransferStateInputEnum<int>(1), done = new TransferStateInputEnum<int>(2), lost = new TransferStateInputEnum<int>(3);
        List<Step> order = new List<Step>();
        sm.m_transfer = (pre, aft) => order.Add(aft);
        // This callback sends done while the transfer is still running. The order shows it is
        // applied after the move to Connecting finishes.
        sm.addTransfer(Step.None, connect, Step.Connecting, (c, i, d) => { sm.InputData(done); return true; });
        sm.addTransfer(Step.Connecting, done, Step.Logined, null);
        sm.addTransfer(Step.Logined, lost, Step.Lost, (c, i, d) => { throw new InvalidOperationException(); });
        sm.addTransfer(Step.Logined, connect, Step.Connecting, null);

        sm.InputData(connect);
        Assert.Equal(new[] { Step.Connecting, Step.Logined }, order);
        Assert.Throws<InvalidOperationException>(() => sm.InputData(lost));
        // After the throw the machine still takes input. Since connect leads to Connecting only
        // from Logined, this shows the state stayed at Logined.
        sm.InputData(connect);
        Assert.True(sm == Step.Connecting);
    }

    class Owner
    {
        public void On() { }
    }

    [Fact]
    public void HandlersOfARemovedOwnerGoAndEmptiedKeysWithThem()
    {
        CDealerMap<string, CDealerCB> map = new CDealerMap<string, CDealerCB>();
        Owner window = new Owner(), sys = new Owner();
        map.AddHandle("ROUTER_GET", new CDealerCB((Action)window.On));
        map.AddHandle("ROUTER_GET", new CDealerCB((Action)sys.On));
        map.AddHandle("HEARTBEAT", new CDealerCB((Action)window.On));

        // This removes every handler whose delegate Target is window, under every key.
        map.RemoveHandleByTarget(window);

        Assert.Same(sys, Assert.Single(map.GetDealer("ROUTER_GET")).cb.Target);
        // HEARTBEAT lost its only handler, so the key itself is removed from m_dealerMap.
        Assert.Null(map.GetDealer("HEARTBEAT"));
        Assert.False(map.m_dealerMap.ContainsKey("HEARTBEAT"));
    }
}
