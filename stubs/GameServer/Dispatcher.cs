// Stand-in of the game's servers: the dispatcher. Each feature's handlers live in a file of their own
// under Handlers/ as a class implementing IFeature; its Register names the commands it answers. The
// dispatcher finds every IFeature of this program at start, so a new feature adds its file and
// nothing else. A request nobody handles is answered with COMMON_DISPATCHER_NO_SUCH_CMD. Fallback
// answers hold only until a feature registers the command with On; AddTo lets a feature put its part
// into another feature's reply (e.g. the player's INFO at login), After a step of its own after each request.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameServer
{
    public interface IFeature
    {
        void Register(Dispatcher d);
    }

    public delegate void LogicHandler(Call call);
    public delegate login.SCPackage LoginHandler(World world, login.CSPackage req);
    public delegate lorlano.SCPackage DirHandler(World world, Conn conn, lorlano.CSPackage req);

    /// <summary>
    /// One request to the router, logic or area server: who sent it and what, and the reply and pushes.
    /// A handler that sends no reply gets an empty success reply echoing cmd and seq.
    /// </summary>
    public class Call
    {
        public World World;
        public Conn Conn;
        public tortador.CSPackage Req;
        public bool Replied;

        public Account Account { get { return Conn.Account; } }
        public Role Role { get { return Conn.Role; } set { Conn.Role = value; } }
        public tortador.CSPackageBody Body { get { return Req.body; } }

        public Dispatcher Dispatcher;

        public void Reply(tortador.SCPackageBody body = null, tortador.CS_ERRNO errno = tortador.CS_ERRNO.COMMON_SUCCESS)
        {
            Replied = true;
            body = body ?? new tortador.SCPackageBody();
            if (errno == tortador.CS_ERRNO.COMMON_SUCCESS && Dispatcher != null)
            {
                Dispatcher.AddParts(this, body);
            }
            tortador.SCPackage rsp = new tortador.SCPackage();
            rsp.head = new tortador.SCPackageHead();
            rsp.head.cmd = Req.head.cmd;
            rsp.head.seq = Req.head.seq;
            rsp.head.errno = errno;
            rsp.body = body ?? new tortador.SCPackageBody();
            Conn.Send(rsp);
        }

        public void Fail(tortador.CS_ERRNO errno, tortador.SCPackageBody body = null)
        {
            Reply(body, errno);
        }

        /// <summary>Pushes cmd to this connection (seq 0).</summary>
        public void Push(tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            Dispatcher.Push(Conn, cmd, body);
        }
    }

    public class Dispatcher
    {
        private Dictionary<string, LogicHandler> m_logic = new Dictionary<string, LogicHandler>();
        private Dictionary<login.CS_CMD, LoginHandler> m_login = new Dictionary<login.CS_CMD, LoginHandler>();
        private Dictionary<lorlano.CS_CMD, DirHandler> m_dir = new Dictionary<lorlano.CS_CMD, DirHandler>();
        public readonly World World;

        public Dispatcher(World world)
        {
            World = world;
        }

        /// <summary>Registers every IFeature of this program.</summary>
        public void RegisterAll()
        {
            foreach (Type t in Assembly.GetExecutingAssembly().GetTypes())
            {
                if (typeof(IFeature).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract)
                {
                    ((IFeature)Activator.CreateInstance(t)).Register(this);
                }
            }
        }

        private Dictionary<string, LogicHandler> m_fallback = new Dictionary<string, LogicHandler>();

        public void On(tortador.CS_CMD cmd, LogicHandler h)
        {
            m_logic.Add(cmd.ToString(), h);
        }

        /// <summary>
        /// An answer used only while no feature registers cmd with On: the city entry's pulls of the
        /// features this stand-in does not keep yet, answered as for a role that has nothing there.
        /// </summary>
        public void Fallback(tortador.CS_CMD cmd, LogicHandler h)
        {
            m_fallback[cmd.ToString()] = h;
        }

        private Dictionary<tortador.CS_CMD, List<Action<Call, tortador.SCPackageBody>>> m_parts = new Dictionary<tortador.CS_CMD, List<Action<Call, tortador.SCPackageBody>>>();

        /// <summary>
        /// A feature's part of another handler's successful reply to cmd (e.g. its data in the
        /// player's INFO at login), set on the body before it is sent.
        /// </summary>
        public void AddTo(tortador.CS_CMD cmd, Action<Call, tortador.SCPackageBody> part)
        {
            List<Action<Call, tortador.SCPackageBody>> list;
            if (!m_parts.TryGetValue(cmd, out list))
            {
                list = new List<Action<Call, tortador.SCPackageBody>>();
                m_parts.Add(cmd, list);
            }
            list.Add(part);
        }

        public void AddParts(Call call, tortador.SCPackageBody body)
        {
            List<Action<Call, tortador.SCPackageBody>> list;
            if (m_parts.TryGetValue(call.Req.head.cmd, out list))
            {
                foreach (Action<Call, tortador.SCPackageBody> part in list)
                {
                    part(call, body);
                }
            }
        }

        private List<LogicHandler> m_after = new List<LogicHandler>();

        /// <summary>
        /// A feature's step after each request to the logic server is handled and answered (e.g. telling others
        /// what the request changed of its role).
        /// </summary>
        public void After(LogicHandler h)
        {
            m_after.Add(h);
        }

        /// <summary>A Lua request (CS_LOGIC_CMD_CLIENT_LUA) by its inner command.</summary>
        public void OnLua(string luaCmd, LogicHandler h)
        {
            m_logic.Add(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LUA + "-" + luaCmd, h);
        }

        public void OnLogin(login.CS_CMD cmd, LoginHandler h)
        {
            m_login.Add(cmd, h);
        }

        public void OnDir(lorlano.CS_CMD cmd, DirHandler h)
        {
            m_dir.Add(cmd, h);
        }

        public void LoginMessage(Conn conn, byte[] plain)
        {
            login.CSPackage req = Wire.Read<login.CSPackage>(plain);
            Log.Line(conn.Endpoint + ": " + req.head.cmd + " seq " + req.head.seq);
            LoginHandler h;
            login.SCPackage rsp;
            if (m_login.TryGetValue(req.head.cmd, out h))
            {
                rsp = h(World, req);
            }
            else
            {
                Log.Line("login: no handler for " + req.head.cmd);
                rsp = new login.SCPackage();
                rsp.head = new login.SCPackageHead();
                rsp.head.errno = (int)tortador.CS_ERRNO.COMMON_DISPATCHER_NO_SUCH_CMD;
            }
            rsp.head.cmd = req.head.cmd;
            rsp.head.seq = req.head.seq;
            conn.Send(rsp);
        }

        public void DirMessage(Conn conn, byte[] plain)
        {
            lorlano.CSPackage req = Wire.Read<lorlano.CSPackage>(plain);
            Log.Line(conn.Endpoint + ": " + req.head.cmd + " seq " + req.head.seq);
            DirHandler h;
            lorlano.SCPackage rsp;
            if (m_dir.TryGetValue(req.head.cmd, out h))
            {
                rsp = h(World, conn, req);
            }
            else
            {
                Log.Line("dir: no handler for " + req.head.cmd);
                rsp = new lorlano.SCPackage();
                rsp.head = new lorlano.SCPackageHead();
                rsp.head.errno = (int)tortador.CS_ERRNO.COMMON_DISPATCHER_NO_SUCH_CMD;
            }
            rsp.head.cmd = req.head.cmd;
            rsp.head.seq = req.head.seq;
            conn.Send(rsp);
        }

        public void LogicMessage(Conn conn, byte[] plain)
        {
            tortador.CSPackage req = Wire.Read<tortador.CSPackage>(plain);
            string key = req.head.cmd.ToString();
            if (req.head.cmd == tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LUA && req.body != null && req.body.clientLuaReq != null)
            {
                key += "-" + req.body.clientLuaReq.cmd;
            }
            Log.Line(conn.Endpoint + ": " + key + " seq " + req.head.seq);
            Call call = new Call { World = World, Conn = conn, Req = req, Dispatcher = this };
            LogicHandler h;
            if (m_logic.TryGetValue(key, out h) || m_fallback.TryGetValue(key, out h))
            {
                h(call);
                if (!call.Replied)
                {
                    call.Reply();
                }
                foreach (LogicHandler after in m_after)
                {
                    after(call);
                }
            }
            else
            {
                Log.Line(conn.Endpoint + ": no handler for " + key);
                call.Reply(null, tortador.CS_ERRNO.COMMON_DISPATCHER_NO_SUCH_CMD);
            }
        }

        /// <summary>A push (seq 0) of cmd with body to a connection.</summary>
        public static void Push(Conn conn, tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            tortador.SCPackage msg = new tortador.SCPackage();
            msg.head = new tortador.SCPackageHead();
            msg.head.cmd = cmd;
            msg.head.seq = 0;
            msg.body = body ?? new tortador.SCPackageBody();
            conn.Send(msg);
        }
    }
}
