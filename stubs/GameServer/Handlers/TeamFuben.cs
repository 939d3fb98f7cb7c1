// Stand-in of the game's servers: team dungeon rooms (CTeamFuBenSys, TeamFubenMainWindow, TeamFubenWindow). It
// keeps the rooms of the zone (id, dungeon level, leader, at most one more member, reward multiple, the member's
// ready flag, waiting or fighting) and each role's runs of the day (at most RunsPerDay, ResConstantList 250002),
// and answers: the rooms of a dungeon level with the role's runs and its own room (TWORLD_ROOM_LIST), making a room
// (CREATE), joining a room by id or the first open one (JOIN; the leader gets JOIN_PUSH), the member's ready flag
// (READY; pushed to the leader), leaving (LEAVE; the other is told by LEAVE_PUSH: a member left, why 1, or the
// leader's room closed, why 2), the leader's kick (KICK; the member is told, why 1) and the leader's start (START:
// the dungeon's monster libraries in the reply and in START_PUSH to the member; the run is counted for both).
// Making or joining with a room, or with no runs left, joining a full, fighting or gone room, readying as no
// member, and starting as no leader or with a member not ready are refused.
// The room's fight (CTeamFuBenSys, CTeamfubenGameType; each client fights its own monsters of the libraries
// sent at the start): a member's scene loaded (LOADED: the run's floor and score; the other is pushed the
// member's look, LOADED_PUSH), the leader's wait for a member still loading (LOADING_TIMEOUT: those not loaded),
// each member's hp, score and kills every few seconds (SYNC: the next floor cleared when the room's score reaches
// its mark, PassScore a floor, ResHuanJingAward; the other is pushed the member and the floors, SYNC_PUSH), a
// revive (RELIVE) and a member's quit (QUIT; the other is pushed it as quited). When the last floor (MaxPass) is
// cleared the run is over: the members with a score get their prize and the room closes.
// In the room: a line of its chat (TWORLD_CHAT: pushed to the other member, TWORLD_CHAT_PUSH), an online friend
// invited into it (TWORLD_INVITE: pushed to the friend, TWORLD_INVITE_PUSH, whose yes joins the room) and the
// room's call to the zone's online roles (TWORLD_INVITE_WORLD: TWORLD_INVITE_WORLD_PUSH, a line of their world
// chat). Chatting or inviting with no room, into a full or fighting room, or a role offline are refused.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class TeamFubenFeature : IFeature
    {
        /// <summary>Runs of the team dungeon a day (ResConstantList 250002, TeamFubenMainWindow's limit).</summary>
        public const int RunsPerDay = 2;

        /// <summary>Members of a room at most (TeamFubenMainWindow shows "n/2").</summary>
        public const int RoomSize = 2;

        /// <summary>Floors of a run (CTeamFuBenSys.MaxPass).</summary>
        public const int MaxPass = 10;

        /// <summary>
        /// The room's score that clears each further floor (ResHuanJingAwardList.tworld.json: floor n at n times this,
        /// ten kills: more than the kills made before a floor's end is told, so each floor is fought after the last
        /// one's end was shown).
        /// </summary>
        public const int PassScore = 100;

        /// <summary>
        /// A member's prize for the run won (ResHuanJingArenaPrizeList.tworld.json, as the result window shows it): its
        /// coins, times the room's reward multiple, for a score of at least PrizeScore.
        /// </summary>
        public const int PrizeScore = 10;
        public const int PrizeCoins = 100;

        /// <summary>Monster libraries of a floor (its batches; CTeamFuBenSys.MaxBatch): one ResHuanJing row each.</summary>
        public const int Batches = 10;

        class Room
        {
            public int Rid;
            public int Wid;
            public Role Leader;
            public Role Member;
            public int RewardTimes = 1;
            public bool Ready;
            public int Status = 1;      // 1 waiting, 2 fighting (TeamFubenMainWindow: status 2 shows "fighting")
            public int Floor;           // floors cleared in the fight
            public Dictionary<Role, tortador.TWorldMember> Fighters = new Dictionary<Role, tortador.TWorldMember>();
        }

        class State
        {
            public int Rid;
            public int Day = -1;
            public int Runs;
            public int RunsBefore;      // the runs of the day before Day
        }

        static readonly Dictionary<int, Room> s_rooms = new Dictionary<int, Room>();
        static int s_nextRid = 1;

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_ROOM_LIST, List);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_CREATE, Create);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN, Join);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_READY, Ready);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE, Leave);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_KICK, Kick);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_START, Start);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED, Loaded);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_LOADING_TIMEOUT, LoadingTimeout);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_SYNC, Sync);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_RELIVE, Relive);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_QUIT, Quit);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_CHAT, Chat);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE, Invite);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE_WORLD, InviteWorld);
        }

        static void Chat(Call call)
        {
            string msg = call.Body != null && call.Body.tworldRoomChatReq != null ? call.Body.tworldRoomChatReq.msg : null;
            Role other;
            lock (s_rooms)
            {
                Room room = RoomOf(call.Role);
                if (room == null || msg == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_MEMBER);
                    return;
                }
                other = OtherOf(room, call.Role);
            }
            call.Reply();
            Log.Line("tworld: " + call.Role.Name + " says " + msg);
            if (other != null)
            {
                call.World.PushTo(other, tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_CHAT_PUSH, new tortador.SCPackageBody
                {
                    tworldRoomChatPush = new tortador.SCTWorldRoomChatPush { rid = (int)call.Role.Rid, msg = msg },
                });
            }
        }

        /// <summary>The role's room while it waits with a place left, or null after failing the call.</summary>
        static Room OpenRoomOf(Call call)
        {
            Room room = RoomOf(call.Role);
            if (room == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_MEMBER);
                return null;
            }
            if (room.Status != 1 || room.Member != null)
            {
                call.Fail(room.Status != 1 ? tortador.CS_ERRNO.ERRNO_TWORLD_TEAM_STARTED : tortador.CS_ERRNO.ERRNO_TWORLD_TEAM_FULL);
                return null;
            }
            return room;
        }

        static void Invite(Call call)
        {
            int rid = call.Body != null && call.Body.tworldRoomInviteReq != null ? call.Body.tworldRoomInviteReq.rid : 0;
            Role to = call.World.RoleOf(call.Role.Sid, rid);
            tortador.SCTWorldRoomInvitePush push;
            lock (s_rooms)
            {
                Room room = OpenRoomOf(call);
                if (room == null)
                {
                    return;
                }
                if (to == null || call.World.OnlineConn(to) == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                    return;
                }
                push = new tortador.SCTWorldRoomInvitePush { rid = room.Rid, wid = room.Wid, trid = (int)call.Role.Rid, name = call.Role.Name };
            }
            call.Reply();
            Log.Line("tworld: " + call.Role.Name + " invites " + to.Name + " to room " + push.rid);
            call.World.PushTo(to, tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE_PUSH, new tortador.SCPackageBody { tworldRoomInvitePush = push });
        }

        static void InviteWorld(Call call)
        {
            tortador.SCTWorldRoomInviteWorldPush push;
            lock (s_rooms)
            {
                Room room = OpenRoomOf(call);
                if (room == null)
                {
                    return;
                }
                push = new tortador.SCTWorldRoomInviteWorldPush
                {
                    rid = room.Rid, world_id = room.Wid, trid = (int)call.Role.Rid, level = call.Role.Level, name = call.Role.Name,
                };
            }
            call.Reply();
            Log.Line("tworld: " + call.Role.Name + " calls the world to room " + push.rid);
            foreach (Role r in call.World.RolesOf(call.Role.Sid))
            {
                if (r != call.Role && call.World.OnlineConn(r) != null)
                {
                    call.World.PushTo(r, tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_INVITE_WORLD_PUSH, new tortador.SCPackageBody { tworldRoomInviteWorldPush = push });
                }
            }
        }

        /// <summary>The role's runs today (the count starts again each day).</summary>
        static State StateOf(Role r)
        {
            State s = r.Feature<State>();
            int today = World.Today();
            if (s.Day != today)
            {
                s.RunsBefore = s.Day == today - 1 ? s.Runs : 0;
                s.Day = today;
                s.Runs = 0;
            }
            return s;
        }

        /// <summary>The role's runs today, or the day before (the daily window's count and its find-back).</summary>
        public static int Runs(Role r, bool before)
        {
            State s = StateOf(r);
            return before ? s.RunsBefore : s.Runs;
        }

        static Room RoomOf(Role r)
        {
            Room room;
            s_rooms.TryGetValue(r.Feature<State>().Rid, out room);
            return room;
        }

        static tortador.TWorldRoomMember Member(Role r)
        {
            return new tortador.TWorldRoomMember
            {
                rid = (int)r.Rid, name = r.Name, avatar = CityFeature.StarterCostume(r.Model), level = r.Level, zid = r.Sid, country = r.Country,
            };
        }

        /// <summary>The room as the given role sees it: the others are the members other than itself.</summary>
        static tortador.SCTWorldRoomJoin JoinInfo(Room room, Role self)
        {
            tortador.SCTWorldRoomJoin j = new tortador.SCTWorldRoomJoin
            {
                rid = room.Rid, leader = (int)room.Leader.Rid, reward_times = room.RewardTimes, wid = room.Wid,
            };
            foreach (Role m in new[] { room.Leader, room.Member })
            {
                if (m != null && m != self)
                {
                    j.others.Add(Member(m));
                }
            }
            return j;
        }

        static void List(Call call)
        {
            tortador.CSTWorldRoomList req = call.Body != null ? call.Body.tworldRoomListReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                tortador.SCTWorldRoomList rsp = new tortador.SCTWorldRoomList { times = StateOf(call.Role).Runs };
                foreach (Room room in s_rooms.Values)
                {
                    if (room.Wid == req.world_id && room.Leader.Sid == call.Role.Sid)
                    {
                        rsp.rooms.Add(new tortador.TWorldRoom
                        {
                            rid = room.Rid, leader = (int)room.Leader.Rid, name = room.Leader.Name,
                            avatar = CityFeature.StarterCostume(room.Leader.Model), level = room.Leader.Level, zid = room.Leader.Sid,
                            member_num = room.Member != null ? 2 : 1, reward_times = room.RewardTimes,
                            status = room.Status,
                        });
                    }
                }
                Room mine = RoomOf(call.Role);
                if (mine != null)
                {
                    rsp.myroom = JoinInfo(mine, call.Role);
                }
                call.Reply(new tortador.SCPackageBody { tworldRoomListRsp = rsp });
            }
        }

        static void Create(Call call)
        {
            tortador.CSTWorldRoomCreate req = call.Body != null ? call.Body.tworldRoomCreateReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                if (RoomOf(call.Role) != null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_HAVE_TEAM);
                    return;
                }
                if (StateOf(call.Role).Runs >= RunsPerDay)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TIMES);
                    return;
                }
                Room room = new Room
                {
                    Rid = s_nextRid++, Wid = req.world_id, Leader = call.Role, RewardTimes = Math.Max(1, req.reward_times),
                };
                s_rooms.Add(room.Rid, room);
                call.Role.Feature<State>().Rid = room.Rid;
                Log.Line("teamfuben: " + call.Role.Name + " made room " + room.Rid + " (level " + room.Wid + ")");
                call.Reply(new tortador.SCPackageBody { tworldRoomCreateRsp = new tortador.SCTWorldRoomCreate { rid = room.Rid } });
            }
        }

        static void Join(Call call)
        {
            tortador.CSTWorldRoomJoin req = call.Body != null ? call.Body.tworldRoomJoinReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                if (RoomOf(call.Role) != null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_HAVE_TEAM);
                    return;
                }
                if (StateOf(call.Role).Runs >= RunsPerDay)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TIMES);
                    return;
                }
                Room room = null;
                if (req.rid != 0)
                {
                    if (!s_rooms.TryGetValue(req.rid, out room))
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TEAM);
                        return;
                    }
                    if (room.Status == 2)
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_TEAM_STARTED);
                        return;
                    }
                    if (room.Member != null)
                    {
                        Log.Line("teamfuben: " + call.Role.Name + " may not join room " + room.Rid + " (full)");
                        call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_TEAM_FULL);
                        return;
                    }
                }
                else
                {
                    // The quick join: the first waiting room of the level with a place free.
                    foreach (Room r in s_rooms.Values)
                    {
                        if (r.Wid == req.wid && r.Status == 1 && r.Member == null && r.Leader.Sid == call.Role.Sid)
                        {
                            room = r;
                            break;
                        }
                    }
                    if (room == null)
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_SUIT_TEAM);
                        return;
                    }
                }
                room.Member = call.Role;
                room.Ready = false;
                call.Role.Feature<State>().Rid = room.Rid;
                Log.Line("teamfuben: " + call.Role.Name + " joined room " + room.Rid + " of " + room.Leader.Name);
                call.Reply(new tortador.SCPackageBody { tworldRoomJoinRsp = JoinInfo(room, call.Role) });
                call.World.PushTo(room.Leader, tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_JOIN_PUSH, new tortador.SCPackageBody
                {
                    tworldRoomJoinPush = new tortador.SCTWorldRoomJoinPush { member = Member(call.Role) },
                });
            }
        }

        static void Ready(Call call)
        {
            tortador.CSTWorldRoomReady req = call.Body != null ? call.Body.tworldRoomReadyReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                Room room = RoomOf(call.Role);
                if (room == null || room.Member != call.Role)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_MEMBER);
                    return;
                }
                room.Ready = req.is_ready == 1;
                Log.Line("teamfuben: " + call.Role.Name + (room.Ready ? " is ready" : " is not ready") + " in room " + room.Rid);
                call.Reply();
                call.World.PushTo(room.Leader, tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_READY_PUSH, new tortador.SCPackageBody
                {
                    tworldRoomReadyPush = new tortador.SCTWorldRoomReadyPush { rid = (int)call.Role.Rid, is_ready = req.is_ready },
                });
            }
        }

        /// <summary>
        /// Takes the role out of its room: a leader's room closes (its member told, why 2), a member's leader is
        /// told (why 1), as TeamFubenWindow reads the leave push.
        /// </summary>
        static void TakeOut(World world, Room room, Role who)
        {
            int why = who == room.Leader ? 2 : 1;
            Role other = who == room.Leader ? room.Member : room.Leader;
            who.Feature<State>().Rid = 0;
            if (who == room.Leader)
            {
                s_rooms.Remove(room.Rid);
                if (room.Member != null)
                {
                    room.Member.Feature<State>().Rid = 0;
                }
            }
            else
            {
                room.Member = null;
                room.Ready = false;
            }
            world.PushTo(other, tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE_PUSH, new tortador.SCPackageBody
            {
                tworldRoomLeavePush = new tortador.SCTWorldRoomLeavePush { rid = (int)who.Rid, why = why },
            });
        }

        static void Leave(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                Room room = RoomOf(call.Role);
                if (room == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TEAM);
                    return;
                }
                Log.Line("teamfuben: " + call.Role.Name + " left room " + room.Rid);
                TakeOut(call.World, room, call.Role);
                call.Reply();
            }
        }

        static void Kick(Call call)
        {
            tortador.CSTWorldRoomKick req = call.Body != null ? call.Body.tworldRoomKickReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                Room room = RoomOf(call.Role);
                if (room == null || room.Leader != call.Role)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_LEADER);
                    return;
                }
                if (room.Member == null || room.Member.Rid != req.rid)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_MEMBER);
                    return;
                }
                Log.Line("teamfuben: " + call.Role.Name + " kicked " + room.Member.Name + " from room " + room.Rid);
                Role member = room.Member;
                member.Feature<State>().Rid = 0;
                room.Member = null;
                room.Ready = false;
                call.World.PushTo(member, tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_LEAVE_PUSH, new tortador.SCPackageBody
                {
                    tworldRoomLeavePush = new tortador.SCTWorldRoomLeavePush { rid = (int)member.Rid, why = 1 },
                });
                call.Reply();
            }
        }

        static void Start(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                Room room = RoomOf(call.Role);
                if (room == null || room.Leader != call.Role)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_LEADER);
                    return;
                }
                if (room.Member != null && !room.Ready)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_ALL_READY);
                    return;
                }
                room.Status = 2;
                StateOf(room.Leader).Runs++;
                if (room.Member != null)
                {
                    StateOf(room.Member).Runs++;
                }
                Log.Line("teamfuben: room " + room.Rid + " of " + room.Leader.Name + " starts" + (room.Member != null ? " with " + room.Member.Name : " alone"));
                // The dungeon's monster libraries, one a batch of each floor (CTeamFuBenSys.GetMosnterByBatch): the
                // level's library (ResHuanJing row of the room's world id).
                tortador.SCTWorldStart rsp = new tortador.SCTWorldStart();
                tortador.SCTWorldStartPush push = new tortador.SCTWorldStartPush();
                for (int i = 0; i < MaxPass * Batches; i++)
                {
                    rsp.monsterLibID.Add(room.Wid);
                    push.monsterLibID.Add(room.Wid);
                }
                call.Reply(new tortador.SCPackageBody { tworldStartRsp = rsp });
                call.World.PushTo(room.Member, tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_START_PUSH, new tortador.SCPackageBody { tworldStartPush = push });
            }
        }

        /// <summary>The fighting room of the role (null when it has none or its room does not fight).</summary>
        static Room FightOf(Role r)
        {
            Room room = RoomOf(r);
            return room != null && room.Status == 2 ? room : null;
        }

        static Role OtherOf(Room room, Role r)
        {
            return r == room.Leader ? room.Member : room.Leader;
        }

        static int ScoreOf(Room room)
        {
            int score = 0;
            foreach (tortador.TWorldMember m in room.Fighters.Values)
            {
                score += m.score;
            }
            return score;
        }

        static tortador.TWorldStatus Status(Room room)
        {
            return new tortador.TWorldStatus { floor = room.Floor, score = ScoreOf(room), skip_name = "" };
        }

        static void Loaded(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                Room room = FightOf(call.Role);
                if (room == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_START);
                    return;
                }
                if (!room.Fighters.ContainsKey(call.Role))
                {
                    room.Fighters[call.Role] = new tortador.TWorldMember { rid = (int)call.Role.Rid, hp = 100 };
                }
                Log.Line("teamfuben: " + call.Role.Name + " is in the fight of room " + room.Rid);
                call.Reply(new tortador.SCPackageBody { tworldLoadedRsp = new tortador.SCTWorldLoaded { world = Status(room) } });
                tortador.Equip weapon = EquipFeature.Worn(call.Role).Find(e => e.pos == 9);
                call.World.PushTo(OtherOf(room, call.Role), tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_LOADED_PUSH, new tortador.SCPackageBody
                {
                    tworldLoadedPush = new tortador.SCTWorldLoadedPush
                    {
                        rid = (int)call.Role.Rid, weapon = weapon != null ? weapon.equip_id : -1,
                        wing_lev = -1, wing_adv = -1, wing_use = -1,
                    },
                });
            }
        }

        static void LoadingTimeout(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                Room room = FightOf(call.Role);
                if (room == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_START);
                    return;
                }
                tortador.SCTWorldLoadingTimeout rsp = new tortador.SCTWorldLoadingTimeout();
                Role other = OtherOf(room, call.Role);
                if (other != null && !room.Fighters.ContainsKey(other))
                {
                    rsp.timeout_rids.Add((int)other.Rid);
                    Log.Line("teamfuben: " + call.Role.Name + " waits no more for " + other.Name + " in room " + room.Rid);
                }
                call.Reply(new tortador.SCPackageBody { tworldLoadingTimeout = rsp });
            }
        }

        static void Sync(Call call)
        {
            tortador.CSTWorldSync req = call.Body != null ? call.Body.tworldSyncReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                Room room = FightOf(call.Role);
                if (room == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_START);
                    return;
                }
                tortador.TWorldMember me = new tortador.TWorldMember
                {
                    rid = (int)call.Role.Rid, hp = req.hp, score = req.score, kills = req.kills,
                };
                room.Fighters[call.Role] = me;
                // A floor at a time (the clients play one floor's end at each floor told): the next one is cleared
                // when the room's score reaches its mark.
                int score = ScoreOf(room);
                if (room.Floor < MaxPass && score >= (room.Floor + 1) * PassScore)
                {
                    room.Floor++;
                    Log.Line("teamfuben: room " + room.Rid + " cleared floor " + room.Floor + " (score " + score + ")");
                }
                call.Reply(new tortador.SCPackageBody { tworldSyncRsp = new tortador.SCTWorldSync { world = Status(room) } });
                call.World.PushTo(OtherOf(room, call.Role), tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_SYNC_PUSH, new tortador.SCPackageBody
                {
                    tworldSyncPush = new tortador.SCTWorldSyncPush { member = me, world = Status(room), score = score },
                });
                if (room.Floor >= MaxPass)
                {
                    // The run is over: each member with a score gets its prize and the room closes (its members' runs
                    // were counted at the start).
                    Log.Line("teamfuben: room " + room.Rid + " of " + room.Leader.Name + " won (score " + score + ")");
                    foreach (KeyValuePair<Role, tortador.TWorldMember> f in room.Fighters)
                    {
                        if (f.Value.score >= PrizeScore)
                        {
                            List<tortador.BagItem> changed = new List<tortador.BagItem>();
                            BagFeature.Add(f.Key, BagFeature.Coin, PrizeCoins * room.RewardTimes, changed);
                            Log.Line("teamfuben: " + f.Key.Name + " gets " + PrizeCoins * room.RewardTimes + " coins");
                            tortador.SCPackageBody bag = new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush() };
                            bag.bagChangePush.items.AddRange(changed);
                            call.World.PushTo(f.Key, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, bag);
                        }
                    }
                    s_rooms.Remove(room.Rid);
                    room.Leader.Feature<State>().Rid = 0;
                    if (room.Member != null)
                    {
                        room.Member.Feature<State>().Rid = 0;
                    }
                }
            }
        }

        static void Relive(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                if (FightOf(call.Role) == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_START);
                    return;
                }
                call.Reply();
            }
        }

        static void Quit(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_rooms)
            {
                Room room = FightOf(call.Role);
                if (room == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_MEMBER);
                    return;
                }
                Log.Line("teamfuben: " + call.Role.Name + " quit the fight of room " + room.Rid);
                tortador.TWorldMember me;
                if (!room.Fighters.TryGetValue(call.Role, out me))
                {
                    me = new tortador.TWorldMember { rid = (int)call.Role.Rid };
                }
                me.quited = 2;
                room.Fighters.Remove(call.Role);
                call.Role.Feature<State>().Rid = 0;
                Role other = OtherOf(room, call.Role);
                if (other == null || other.Feature<State>().Rid != room.Rid)
                {
                    s_rooms.Remove(room.Rid);
                }
                call.Reply();
                call.World.PushTo(other, tortador.CS_CMD.CS_LOGIC_CMD_TWORLD_SYNC_PUSH, new tortador.SCPackageBody
                {
                    tworldSyncPush = new tortador.SCTWorldSyncPush { member = me, world = Status(room), score = ScoreOf(room) },
                });
            }
        }
    }
}
