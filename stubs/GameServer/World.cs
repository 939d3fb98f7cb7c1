// Stand-in of the game's servers: the state they keep, in memory for the life of the process:
// accounts (by guest or platform id), their session tokens and keys, and each account's roles, one
// a server (zone). A feature keeps its own per-role state with Role.Feature<T>().
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace GameServer
{
    public class Account
    {
        public ulong Uid;
        public string Id;
        public string Token;     // hex, as sent back in the handshake
        public byte[] Key;       // the session key
        public string KeyHex;
        public bool IsNew = true;
        public Dictionary<int, Role> Roles = new Dictionary<int, Role>();
    }

    public class Role
    {
        public long Rid;
        public ulong Uid;
        public int Sid;
        public string Name;
        public int Model;        // the profession / character chosen at creation
        public int Country;
        public int Level = 1;
        public long Exp;
        public int LoginNum;
        public float X, Y, Z;    // where the role stands in the city; zero until it has moved
        // The client's own saved values on the server (CLIENT_STORE_SET/GET), by type.
        public Dictionary<int, string> Store = new Dictionary<int, string>();
        public int CreateTime;
        public int LogoutTime;   // when its last logic connection closed (unix seconds), 0 before

        private Dictionary<Type, object> m_features = new Dictionary<Type, object>();

        /// <summary>The role's state of one feature, made on first use.</summary>
        public T Feature<T>() where T : new()
        {
            lock (m_features)
            {
                object o;
                if (!m_features.TryGetValue(typeof(T), out o))
                {
                    o = new T();
                    m_features.Add(typeof(T), o);
                }
                return (T)o;
            }
        }
    }

    /// <summary>One server of the dir list: its zone id, name, and where its router and logic server listen.</summary>
    public class Zone
    {
        public int Sid;
        public string Name;
        public int RouterPort;
        public int LogicId;
        public int LogicPort;
    }

    public class World
    {
        public const string Host = "127.0.0.1";
        public const int LoginPort = 5060;
        public const int DirPort = 7011;
        public const int RouterPort = 7021;
        public const int LogicPort = 7031;
        public const int AreaPort = 7041;

        public readonly object Lock = new object();
        public readonly List<Zone> Zones = new List<Zone>();
        private Dictionary<string, Account> m_byId = new Dictionary<string, Account>();
        private Dictionary<string, Account> m_byToken = new Dictionary<string, Account>();
        private Dictionary<ulong, Conn> m_logicConns = new Dictionary<ulong, Conn>();
        private ulong m_nextUid = 10001;
        private long m_nextRid = 20001;

        public World()
        {
            Zones.Add(new Zone { Sid = 1, Name = "S1", RouterPort = RouterPort, LogicId = 1, LogicPort = LogicPort });
        }

        public Zone GetZone(int sid)
        {
            return Zones.Find(z => z.Sid == sid);
        }

        /// <summary>The account of id, made on its first login; each login gives it a new token and key.</summary>
        public Account Login(string id)
        {
            lock (Lock)
            {
                Account acc;
                if (!m_byId.TryGetValue(id, out acc))
                {
                    acc = new Account { Uid = m_nextUid++, Id = id };
                    m_byId.Add(id, acc);
                }
                else
                {
                    acc.IsNew = false;
                    if (acc.Token != null)
                    {
                        m_byToken.Remove(acc.Token);
                    }
                }
                acc.Token = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant();
                acc.Key = RandomNumberGenerator.GetBytes(16);
                acc.KeyHex = Convert.ToHexString(acc.Key).ToLowerInvariant();
                m_byToken.Add(acc.Token, acc);
                return acc;
            }
        }

        public Account ByToken(string token)
        {
            lock (Lock)
            {
                Account acc;
                m_byToken.TryGetValue(token, out acc);
                return acc;
            }
        }

        public Role GetRole(Account acc, int sid)
        {
            lock (Lock)
            {
                Role role;
                acc.Roles.TryGetValue(sid, out role);
                return role;
            }
        }

        public Role NewRole(Account acc, int sid, string name, int model, int country)
        {
            lock (Lock)
            {
                Role role = new Role
                {
                    Rid = m_nextRid++,
                    Uid = acc.Uid,
                    Sid = sid,
                    Name = name,
                    Model = model,
                    Country = country,
                    CreateTime = (int)Now().ToUnixTimeSeconds(),
                };
                acc.Roles[sid] = role;
                return role;
            }
        }

        public bool NameTaken(string name)
        {
            lock (Lock)
            {
                foreach (Account acc in m_byId.Values)
                {
                    foreach (Role r in acc.Roles.Values)
                    {
                        if (r.Name == name)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>Every role (of any account) on a zone, for features that reach other players.</summary>
        public List<Role> RolesOf(int sid)
        {
            lock (Lock)
            {
                List<Role> list = new List<Role>();
                foreach (Account acc in m_byId.Values)
                {
                    Role r;
                    if (acc.Roles.TryGetValue(sid, out r))
                    {
                        list.Add(r);
                    }
                }
                return list;
            }
        }

        /// <summary>The text the first client of an account logged in a second time is shown (ResTextList.push61.json).</summary>
        public const int KickedText = 610001;

        /// <summary>
        /// The account's logic connection: a second login of the account tells the first connection why (KICKOFF),
        /// and the role's friends learn that it is online.
        /// </summary>
        public void SetLogicConn(ulong uid, Conn conn)
        {
            Conn old;
            lock (Lock)
            {
                m_logicConns.TryGetValue(uid, out old);
                m_logicConns[uid] = conn;
            }
            if (old != null && old != conn)
            {
                Log.Line("logic: uid " + uid + " logged in again, the first connection kicked off");
                Dispatcher.Push(old, tortador.CS_CMD.CS_LOGIC_CMD_KICKOFF, new tortador.SCPackageBody { kickoff = new tortador.SCKickoff { why_id = KickedText } });
            }
            else
            {
                FriendFeature.PushOnline(this, conn.Role, 1);
            }
        }

        public void DropLogicConn(ulong uid, Conn conn)
        {
            lock (Lock)
            {
                Conn cur;
                if (m_logicConns.TryGetValue(uid, out cur) && cur == conn)
                {
                    m_logicConns.Remove(uid);
                    if (conn.Role != null)
                    {
                        conn.Role.LogoutTime = (int)Now().ToUnixTimeSeconds();
                    }
                }
                else
                {
                    return;
                }
            }
            FriendFeature.PushOnline(this, conn.Role, 0);
        }

        /// <summary>The logic connection of an account that is online, or null.</summary>
        public Conn LogicConn(ulong uid)
        {
            lock (Lock)
            {
                Conn c;
                m_logicConns.TryGetValue(uid, out c);
                return c;
            }
        }

        /// <summary>The logic connection on which role r plays now, or null (offline, or its account plays
        /// another role).</summary>
        public Conn OnlineConn(Role r)
        {
            Conn c = LogicConn(r.Uid);
            return c != null && c.Role == r ? c : null;
        }

        /// <summary>Pushes cmd with body to role r where it plays now (nothing when r is null or offline).</summary>
        public void PushTo(Role r, tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            Conn c = r != null ? OnlineConn(r) : null;
            if (c != null)
            {
                Dispatcher.Push(c, cmd, body);
            }
        }

        /// <summary>The hour (UTC) of the server's daily reset: a day begins then.</summary>
        public const int ResetHour = 5;

        /// <summary>
        /// The server's time: the machine's, plus the hours written in the file named by the environment variable
        /// GAMESERVER_CLOCK_FILE (read at each call), so that a run can cross the daily reset.
        /// </summary>
        public static DateTimeOffset Now()
        {
            DateTimeOffset now = DateTimeOffset.UtcNow;
            string file = Environment.GetEnvironmentVariable("GAMESERVER_CLOCK_FILE");
            if (!string.IsNullOrEmpty(file) && System.IO.File.Exists(file))
            {
                double hours;
                if (double.TryParse(System.IO.File.ReadAllText(file).Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out hours))
                {
                    now = now.AddHours(hours);
                }
            }
            return now;
        }

        /// <summary>The number of the day a moment belongs to; a day begins at the daily reset.</summary>
        public static int DayOf(DateTimeOffset t)
        {
            return (int)Math.Floor((t.ToUnixTimeSeconds() - ResetHour * 3600) / 86400.0);
        }

        /// <summary>Today on the server's clock: the day that the features' daily counts belong to.</summary>
        public static int Today()
        {
            return DayOf(Now());
        }

        /// <summary>The role rid of zone sid, or null.</summary>
        public Role RoleOf(int sid, long rid)
        {
            return RolesOf(sid).Find(r => r.Rid == rid);
        }
    }
}
