// Stand-in of the game's servers: the country's real-time areas that the portals lead to (CCountryBorderPVPSys).
// A role asks the logic server where an area is (AREA_ADDR: the area/PvP endpoint of this stand-in), connects to
// it and enters the area (AREA_CMD_ENTER, on the area connection): the reply lists the roles already in it (their
// model, position and HP as they entered), and the area keeps the role until it enters another area or its area
// connection closes (the client closes it on its way back to the main city, after the area's quit, which Pvp.cs
// answers). Areas 1-3 are the countries' capitals, 101 the border. The roles already in the area are told of one
// entering (CS_BATTLE_ENTER_PUSH with its unit), and a role's moves and inputs in its area (CS_CHANLLENGE_MOVE,
// SKILL_MOVE and INPUT, which Pvp.cs hands on here when the role has no duel, as its buffs and its pet's part) are
// sent on to the others in it (their _PUSH). A role's changed fight values (AREA_CMD_UPDATE_FIGHT: its attributes
// after a change of gear or buffs) are sent on to the others (SC_AREA_CMD_UPDATE_FIGHT with its rid); the target it
// locks (AREA_CMD_SET_TARGET) is answered (no push of the code tells it to others).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class PortalFeature : IFeature
    {
        /// <summary>Each area's roles by uid, with where each stands.</summary>
        static readonly Dictionary<int, Dictionary<ulong, tortador.UnitDetailInfo>> s_areas = new Dictionary<int, Dictionary<ulong, tortador.UnitDetailInfo>>();
        static readonly Dictionary<ulong, int> s_areaOf = new Dictionary<ulong, int>();
        // The area connection each role entered its area on.
        static readonly Dictionary<ulong, Conn> s_connOf = new Dictionary<ulong, Conn>();
        // The area and unit of a role whose area connection closed, until its reconnect (Rebind) puts it back.
        static readonly Dictionary<ulong, KeyValuePair<int, tortador.UnitDetailInfo>> s_dropped =
            new Dictionary<ulong, KeyValuePair<int, tortador.UnitDetailInfo>>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_AREA_ADDR, Addr);
            d.On(tortador.CS_CMD.CS_AREA_CMD_ENTER, Enter);
            d.On(tortador.CS_CMD.CS_AREA_CMD_UPDATE_FIGHT, UpdateFight);
            d.On(tortador.CS_CMD.CS_AREA_CMD_SET_TARGET, call =>
            {
                Role role = RoleOfAccount(call);
                Log.Line("area: " + (role != null ? role.Name : "?") + " locks on rid " + (call.Body != null && call.Body.areaSetTarget != null ? call.Body.areaSetTarget.rid : 0));
                call.Reply();
            });
        }

        static Role RoleOfAccount(Call call)
        {
            if (call.Role != null)
            {
                return call.Role;
            }
            Conn logic = call.Account != null ? call.World.LogicConn(call.Account.Uid) : null;
            return logic != null ? logic.Role : null;
        }

        static void Addr(Call call)
        {
            tortador.CSAreaAddr req = call.Body != null ? call.Body.areaAddr : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Log.Line("portal: " + call.Role.Name + " asks the way to area " + req.area_id);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.areaAddr = new tortador.SCAreaAddr { ip = World.Host, port = World.AreaPort };
            call.Reply(body);
        }

        static void Enter(Call call)
        {
            tortador.CSAreaEnter req = call.Body != null ? call.Body.areaEnter : null;
            Role role = RoleOfAccount(call);
            if (role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.battleEnter = new tortador.SCBattleEnter();
            lock (s_areas)
            {
                Leave(role.Uid);
                Dictionary<ulong, tortador.UnitDetailInfo> area;
                if (!s_areas.TryGetValue(req.aid, out area))
                {
                    area = new Dictionary<ulong, tortador.UnitDetailInfo>();
                    s_areas[req.aid] = area;
                }
                body.battleEnter.units.AddRange(area.Values);
                area[role.Uid] = new tortador.UnitDetailInfo
                {
                    rid = role.Rid, pos = req.pos, hp = req.cur_hp, max_hp = req.cur_hp, areaInfo = req.areaInfo,
                    model = new tortador.SCActivityViewEnterNotify
                    {
                        rid = role.Rid, name = role.Name, level = role.Level, country = role.Country,
                        avatar = CityFeature.StarterCostume(role.Model),
                    },
                };
                s_areaOf[role.Uid] = req.aid;
                s_connOf[role.Uid] = call.Conn;
            }
            Log.Line("portal: " + role.Name + " enters area " + req.aid + " at " + (req.pos != null ? req.pos.x + "," + req.pos.y + "," + req.pos.z : "?"));
            body.areaEnter = new tortador.SCAreaEnter();
            call.Reply(body);
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            push.battleEnterPush = new tortador.SCBattleEnterPush();
            List<Conn> others;
            lock (s_areas)
            {
                push.battleEnterPush.units.Add(s_areas[req.aid][role.Uid]);
                others = Others(role.Uid);
            }
            foreach (Conn other in others)
            {
                Dispatcher.Push(other, tortador.CS_CMD.CS_BATTLE_ENTER_PUSH, push);
            }
            Log.Line("portal: " + others.Count + " roles in area " + req.aid + " told of " + role.Name);
        }

        /// <summary>The area connections of the others in the role's area (the caller holds the lock).</summary>
        static List<Conn> Others(ulong uid)
        {
            List<Conn> others = new List<Conn>();
            int aid;
            if (s_areaOf.TryGetValue(uid, out aid))
            {
                foreach (ulong other in s_areas[aid].Keys)
                {
                    Conn conn;
                    if (other != uid && s_connOf.TryGetValue(other, out conn))
                    {
                        others.Add(conn);
                    }
                }
            }
            return others;
        }

        /// <summary>
        /// A move of a role in an area (no duel of its own): kept as where it stands and sent on to the others in the
        /// area as pushCmd. False when the role is in no area.
        /// </summary>
        public static bool Relay(Call call, tortador.CS_CMD pushCmd)
        {
            Role role = RoleOfAccount(call);
            tortador.CSChanllengeMove m = call.Body != null ? call.Body.chanllengeMove : null;
            if (role != null && m == null && call.Body != null)
            {
                return RelayInput(role, call, pushCmd);
            }
            if (role == null || m == null)
            {
                return false;
            }
            List<Conn> others;
            int aid;
            lock (s_areas)
            {
                if (!s_areaOf.TryGetValue(role.Uid, out aid))
                {
                    return false;
                }
                if (m.posNow != null)
                {
                    s_areas[aid][role.Uid].pos = m.posNow;
                }
                others = Others(role.Uid);
            }
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            push.chanllengeMove = new tortador.SCChanllengeMove { rid = role.Rid, posNow = m.posNow, pet_id = m.pet_id };
            foreach (Conn other in others)
            {
                Dispatcher.Push(other, pushCmd, push);
            }
            Log.Line("area: " + role.Name + " moves to (" + (m.posNow != null ? (int)m.posNow.x + "," + (int)m.posNow.y + "," + (int)m.posNow.z : "?")
                + ") in area " + aid + ", sent to " + others.Count + " roles");
            call.Reply();
            return true;
        }

        /// <summary>An area connection closed: its role leaves its area.</summary>
        public static void Closed(Conn conn)
        {
            lock (s_areas)
            {
                ulong uid = 0;
                foreach (KeyValuePair<ulong, Conn> e in s_connOf)
                {
                    if (e.Value == conn)
                    {
                        uid = e.Key;
                    }
                }
                if (uid != 0)
                {
                    Log.Line("portal: uid " + uid + " leaves area " + s_areaOf[uid]);
                    s_dropped[uid] = new KeyValuePair<int, tortador.UnitDetailInfo>(s_areaOf[uid], s_areas[s_areaOf[uid]][uid]);
                    Leave(uid);
                }
            }
        }

        /// <summary>The area connections of the roles in area aid now (for pushes to the area).</summary>
        public static List<Conn> ConnsIn(int aid)
        {
            List<Conn> conns = new List<Conn>();
            lock (s_areas)
            {
                foreach (KeyValuePair<ulong, int> e in s_areaOf)
                {
                    if (e.Value == aid)
                    {
                        conns.Add(s_connOf[e.Key]);
                    }
                }
            }
            return conns;
        }

        /// <summary>The area the role of area connection conn is in (0: none).</summary>
        public static int AreaOf(Conn conn)
        {
            lock (s_areas)
            {
                foreach (KeyValuePair<ulong, Conn> e in s_connOf)
                {
                    if (e.Value == conn)
                    {
                        return s_areaOf[e.Key];
                    }
                }
            }
            return 0;
        }

        /// <summary>Takes the role out of the area it is in (the caller holds the lock).</summary>
        static void Leave(ulong uid)
        {
            int aid;
            if (s_areaOf.TryGetValue(uid, out aid))
            {
                s_areas[aid].Remove(uid);
                s_areaOf.Remove(uid);
                s_connOf.Remove(uid);
            }
        }

        /// <summary>
        /// A battle room's fight (BattleRoom.cs) as an area of its own: the role is kept in area aid on its area
        /// connection (so that it is answered ready and its moves and inputs are sent on to the others in it). Returns the area
        /// connections of the others in it.
        /// </summary>
        public static List<Conn> EnterBattle(Role role, Conn conn, int aid, tortador.UnitDetailInfo unit)
        {
            lock (s_areas)
            {
                Leave(role.Uid);
                if (!s_areas.ContainsKey(aid))
                {
                    s_areas[aid] = new Dictionary<ulong, tortador.UnitDetailInfo>();
                }
                s_areas[aid][role.Uid] = unit;
                s_areaOf[role.Uid] = aid;
                s_connOf[role.Uid] = conn;
                return Others(role.Uid);
            }
        }

        /// <summary>
        /// An input of a role in an area (an attack or a skill, as Relay's move), a buff or its pet's part: sent on to
        /// the others in it as pushCmd with the role's rid, as the one-on-one fight relays it (Pvp.cs). False when the
        /// role is in no area or the request is none of these.
        /// </summary>
        static bool RelayInput(Role role, Call call, tortador.CS_CMD pushCmd)
        {
            tortador.CSChanllengeInput i = call.Body.chanllengeInput;
            tortador.SCPackageBody push = PvpFeature.PushOf(role.Rid, call.Body);
            if (push == null)
            {
                return false;
            }
            List<Conn> others;
            int aid;
            lock (s_areas)
            {
                if (!s_areaOf.TryGetValue(role.Uid, out aid))
                {
                    return false;
                }
                others = Others(role.Uid);
            }
            foreach (Conn other in others)
            {
                Dispatcher.Push(other, pushCmd, push);
            }
            Log.Line("area: " + (i != null ? "input " + i.input : pushCmd.ToString()) + " of " + role.Name + " in area " + aid + ", sent to " + others.Count + " roles");
            // The buffs are answered as they were sent (as in a duel).
            call.Reply(push.chanllengeBuff != null ? new tortador.SCPackageBody { chanllengeBuff = push.chanllengeBuff } : null);
            return true;
        }
    
        /// <summary>The role of an area or logic connection's account.</summary>
        public static Role RoleOf(Call call)
        {
            return RoleOfAccount(call);
        }

        /// <summary>
        /// A role's medicine in its area: its hp back at what it entered with; others gets the area connections of the
        /// others in it. -1 when the role is in no area.
        /// </summary>
        public static long Heal(Role role, List<Conn> others)
        {
            lock (s_areas)
            {
                int aid;
                if (!s_areaOf.TryGetValue(role.Uid, out aid))
                {
                    return -1;
                }
                tortador.UnitDetailInfo unit = s_areas[aid][role.Uid];
                unit.hp = unit.max_hp;
                others.AddRange(Others(role.Uid));
                return unit.hp;
            }
        }

        /// <summary>A blow of damage on role in its area: the hp left of what it entered with (-1: in no area).</summary>
        public static long Hurt(Role role, long damage)
        {
            lock (s_areas)
            {
                int aid;
                if (!s_areaOf.TryGetValue(role.Uid, out aid))
                {
                    return -1;
                }
                tortador.UnitDetailInfo unit = s_areas[aid][role.Uid];
                unit.hp = Math.Max(0, unit.hp - damage);
                return unit.hp;
            }
        }

        /// <summary>The area connection of role in its area, or null.</summary>
        public static Conn ConnOf(Role role)
        {
            lock (s_areas)
            {
                Conn conn;
                return s_connOf.TryGetValue(role.Uid, out conn) ? conn : null;
            }
        }

        /// <summary>
        /// A reconnected area connection becomes its role's in the area it is in, or was in when its connection dropped;
        /// returns the area (0: none).
        /// </summary>
        public static int Rebind(Call call)
        {
            Role role = RoleOfAccount(call);
            lock (s_areas)
            {
                int aid;
                KeyValuePair<int, tortador.UnitDetailInfo> dropped;
                if (role != null && !s_areaOf.ContainsKey(role.Uid) && s_dropped.TryGetValue(role.Uid, out dropped))
                {
                    s_dropped.Remove(role.Uid);
                    s_areas[dropped.Key][role.Uid] = dropped.Value;
                    s_areaOf[role.Uid] = dropped.Key;
                }
                if (role == null || !s_areaOf.TryGetValue(role.Uid, out aid))
                {
                    return 0;
                }
                s_connOf[role.Uid] = call.Conn;
                return aid;
            }
        }

        /// <summary>A role's changed fight values, sent on to the others in its area with its rid.</summary>
        static void UpdateFight(Call call)
        {
            Role role = RoleOfAccount(call);
            tortador.CSAreaUpdateFight req = call.Body != null ? call.Body.areaUpdateFight : null;
            if (role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCPackageBody push = new tortador.SCPackageBody { areaUpdateFight = new tortador.SCAreaUpdateFight { rid = role.Rid } };
            push.areaUpdateFight.keys.AddRange(req.keys);
            foreach (double v in req.values)
            {
                push.areaUpdateFight.values.Add((float)v);
            }
            List<Conn> others;
            lock (s_areas)
            {
                others = Others(role.Uid);
            }
            foreach (Conn other in others)
            {
                Dispatcher.Push(other, tortador.CS_CMD.SC_AREA_CMD_UPDATE_FIGHT, push);
            }
            Log.Line("area: " + req.keys.Count + " fight values of " + role.Name + " sent to " + others.Count + " roles");
            call.Reply();
        }
    }
}
