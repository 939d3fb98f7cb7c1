// Stand-in of the game's servers: the one-on-one challenge (CSoloPvpSys) on the logic server and its fight on the
// area/PvP server (RealTimePVPSys, registerPVPMsgDeal; the "area" endpoint on World.AreaPort). On the logic server a
// challenge (PVP_CHANLLENGE) is pushed to the online role challenged (PVP_CHANLLENGE_PUSH); its reply
// (PVP_CHANLLENGE_REPLY) either refuses (the challenger is told by PVP_CHANLLENGE_REJECTED) or accepts: then both
// are put in a room of two, the accepter gets the challenger's details and the area server's address, the
// challenger the same of the accepter (PVP_CHANLLENGE_ACCEPTED). On the area server the room's two connections
// tell they are ready (CHANLLENGE_READY: answered whether both are, the other told by SC_CHANLLENGE_READY) and
// their moves, skill moves and inputs are relayed to the other (CHANLLENGE_MOVE, SKILL_MOVE, INPUT, each as its
// _PUSH); one quitting (CHANLLENGE_QUIT) ends the room and the other is told (CHANLLENGE_QUIT_PUSH). The area
// connection's heartbeat (AREA_CMD_HEARTBEAT) is answered.
using System.Collections.Generic;

namespace GameServer
{
    public class PvpFeature : IFeature
    {
        class Room
        {
            public Role Inviter;
            public Role Accepter;
            public Conn[] Area = new Conn[2];
            public bool[] Ready = new bool[2];

            public int Side(ulong uid)
            {
                return Inviter.Uid == uid ? 0 : 1;
            }

            public Role Of(int side)
            {
                return side == 0 ? Inviter : Accepter;
            }
        }

        // The challenges waiting for an answer: the challenged role's rid -> the challenger.
        static readonly Dictionary<long, Role> s_invites = new Dictionary<long, Role>();
        // The rooms of the fights, by each member's account.
        static readonly Dictionary<ulong, Room> s_rooms = new Dictionary<ulong, Room>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE, Challenge);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REPLY, Reply);
            d.On(tortador.CS_CMD.CS_CHANLLENGE_READY, Ready);
            d.On(tortador.CS_CMD.CS_CHANLLENGE_MOVE, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_MOVE_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_SKILL_MOVE, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_SKILL_MOVE_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_INPUT, call => Relay(call, tortador.CS_CMD.CS_CHANLLENGE_INPUT_PUSH));
            d.On(tortador.CS_CMD.CS_CHANLLENGE_QUIT, Quit);
            // The area connection's heartbeat (RealTimePVPSys): answered as it comes.
            d.On(tortador.CS_CMD.CS_AREA_CMD_HEARTBEAT, call => call.Reply());
        }

        static void Challenge(Call call)
        {
            tortador.CSPVPChanllengeReq req = call.Body != null ? call.Body.PVPChanllengeReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role target = call.World.RoleOf(call.Role.Sid, req.rid);
            Conn conn = target != null ? call.World.OnlineConn(target) : null;
            if (conn == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            lock (s_rooms)
            {
                s_invites[target.Rid] = call.Role;
            }
            Log.Line("pvp: " + call.Role.Name + " challenges " + target.Name);
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            push.PVPChanllengePush = new tortador.SCPVPChanllengePush
            {
                name = call.Role.Name, level = call.Role.Level, fight = 1, rid = call.Role.Rid, zid = 0,
            };
            Dispatcher.Push(conn, tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_PUSH, push);
            call.Reply();
        }

        /// <summary>The challenged role's answer: 1 accepts, 2 refuses, 3 could not be asked.</summary>
        static void Reply(Call call)
        {
            tortador.CSPVPChanllengeReply req = call.Body != null ? call.Body.PVPChanllengeReply : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role inviter;
            lock (s_rooms)
            {
                if (!s_invites.TryGetValue(call.Role.Rid, out inviter) || inviter.Rid != req.rid)
                {
                    inviter = null;
                }
                s_invites.Remove(call.Role.Rid);
            }
            Conn conn = inviter != null ? call.World.OnlineConn(inviter) : null;
            if (conn == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            if (req.accept != 1)
            {
                Log.Line("pvp: " + call.Role.Name + " refuses " + inviter.Name + " (" + req.accept + ")");
                tortador.SCPackageBody no = new tortador.SCPackageBody();
                no.PVPChanllengeReject = new tortador.SCPVPChanllengeRejected { rid = call.Role.Rid, reply = req.accept };
                Dispatcher.Push(conn, tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_REJECTED, no);
                call.Reply();
                return;
            }
            Room room = new Room { Inviter = inviter, Accepter = call.Role };
            lock (s_rooms)
            {
                s_rooms[inviter.Uid] = room;
                s_rooms[call.Role.Uid] = room;
            }
            Log.Line("pvp: " + call.Role.Name + " accepts " + inviter.Name);
            tortador.SCPackageBody yes = new tortador.SCPackageBody();
            yes.PVPChanllengeAccepted = new tortador.SCPVPChanllengeAccepted
            {
                basicInfo = ArenaFeature.Opponent(call.Role, 0), detailInfo = ArenaFeature.Detail(call.Role),
                ip = World.Host, port = World.AreaPort,
            };
            Dispatcher.Push(conn, tortador.CS_CMD.CS_LOGIC_CMD_PVP_CHANLLENGE_ACCEPTED, yes);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.PVPChanllengeReply = new tortador.SCPVPChanllengeReply
            {
                basicInfo = ArenaFeature.Opponent(inviter, 0), detailInfo = ArenaFeature.Detail(inviter),
                ip = World.Host, port = World.AreaPort,
            };
            call.Reply(body);
        }

        /// <summary>The room of the area connection's account, the connection kept as its side's.</summary>
        static Room RoomOf(Call call, out int side)
        {
            side = 0;
            if (call.Account == null)
            {
                return null;
            }
            Room room;
            lock (s_rooms)
            {
                if (!s_rooms.TryGetValue(call.Account.Uid, out room))
                {
                    return null;
                }
                side = room.Side(call.Account.Uid);
                room.Area[side] = call.Conn;
            }
            return room;
        }

        static void Ready(Call call)
        {
            int side;
            Room room = RoomOf(call, out side);
            if (room == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Conn other;
            bool both;
            lock (s_rooms)
            {
                room.Ready[side] = true;
                both = room.Ready[0] && room.Ready[1];
                other = room.Area[1 - side];
            }
            Log.Line("pvp: " + room.Of(side).Name + " is ready" + (both ? ", the fight begins" : ""));
            if (other != null)
            {
                tortador.SCPackageBody push = new tortador.SCPackageBody();
                push.chanllengeReadyPush = new tortador.SCChanllengeReadyPush
                {
                    rid = room.Of(side).Rid, hp = call.Body != null && call.Body.chanllengeReady != null ? call.Body.chanllengeReady.hp : 0,
                };
                Dispatcher.Push(other, tortador.CS_CMD.SC_CHANLLENGE_READY, push);
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.chanllengeReady = new tortador.SCChanllengeReady { can_fight = both };
            call.Reply(body);
        }

        /// <summary>A move, skill move or input of one side, pushed to the other with the sender's rid.</summary>
        static void Relay(Call call, tortador.CS_CMD pushCmd)
        {
            int side;
            Room room = RoomOf(call, out side);
            if (room == null || call.Body == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Conn other;
            lock (s_rooms)
            {
                other = room.Area[1 - side];
            }
            long rid = room.Of(side).Rid;
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            if (call.Body.chanllengeMove != null)
            {
                tortador.CSChanllengeMove m = call.Body.chanllengeMove;
                push.chanllengeMove = new tortador.SCChanllengeMove { rid = rid, posNow = m.posNow, pet_id = m.pet_id };
            }
            else if (call.Body.chanllengeInput != null)
            {
                tortador.CSChanllengeInput i = call.Body.chanllengeInput;
                push.chanllengeInput = new tortador.SCChanllengeInput
                {
                    targetRid = rid, input = i.input, skillInfo = i.skillInfo, posNow = i.posNow, type = i.type,
                    angle = i.angle, posTarget = i.posTarget, pet_id = i.pet_id,
                };
                push.chanllengeInput.damagePotInfo.AddRange(i.damagePotInfo);
            }
            else
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Log.Line("pvp: " + pushCmd + " of " + room.Of(side).Name + " relayed");
            if (other != null)
            {
                Dispatcher.Push(other, pushCmd, push);
            }
            call.Reply();
        }

        static void Quit(Call call)
        {
            int side;
            Room room = RoomOf(call, out side);
            if (room == null)
            {
                call.Reply();
                return;
            }
            Conn other;
            lock (s_rooms)
            {
                s_rooms.Remove(room.Inviter.Uid);
                s_rooms.Remove(room.Accepter.Uid);
                other = room.Area[1 - side];
            }
            Log.Line("pvp: " + room.Of(side).Name + " quits the fight with " + room.Of(1 - side).Name);
            if (other != null)
            {
                Dispatcher.Push(other, tortador.CS_CMD.CS_CHANLLENGE_QUIT_PUSH, null);
            }
            call.Reply();
        }
    }
}
