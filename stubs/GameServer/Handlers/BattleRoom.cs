// Stand-in of the game's servers: the battle rooms of the new PvP mode (CBattlePVPSys, MultiPlayerPVPBaseSys, the Lua
// room newPvpDataSys / new_pvp_team_ui_window) and their battle on the area/PvP server (RealTimePVPSys; the "area"
// endpoint on World.AreaPort). The room is the one the Lua commands pvp_room_enter / pvp_room_leave put a role in
// (Lua.cs answers them; this file keeps who sits in it from their replies): when RoomSize roles sit in it the room's
// battle begins, each told where its PvP server is (SC_LOGIC_CMD_BATTLE_START_PUSH, on the logic connection). On the
// area server a role enters the battle (CS_BATTLE_ENTER: the reply lists the battle's fighters, one team a side,
// index 1001 / 2001 their points on the map Battle_PVP; the other already in is told, CS_BATTLE_ENTER_PUSH); the battle
// is an area of its own (Portal.cs), so its fighters are answered ready and their moves and inputs are passed on. The damage a
// fighter reports on the other (CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE, which Pvp.cs hands on here when the role has no
// duel) is taken from the other's hp (known from the first report: its hp left plus the damage) and pushed to it; at
// 0 the striker kills it instead: both are told (SC_PVP_CMD_BATTLE_KILL: killer, victim, the scores) and, at KillsToWin kills,
// the battle ends with its result (SC_PVP_CMD_BATTLE_RESULT_PUSH: the winning team, the MVP, each fighter's kills and
// deaths). A fallen fighter revives (CS_PVP_CMD_BATTLE_RELIVE; a role in no battle is handed on to TeamMap.cs: free,
// type 1; a paid revive has no price in the rows
// and is refused as by too few diamonds; a living one is refused ERRNO_NOT_DEADED): its hp is learned again from the
// next damage on it and the other is told (SC_PVP_CMD_BATTLE_RELIVE). A fighter's ready is followed by the battle's end
// (SC_PVP_CMD_BATTLE_COUNT_DOWN: BattleSeconds from the battle's start, in server seconds); at a request of the battle
// after it the fighter with more kills wins (a tie goes to team 1). A fighter leaving before the result
// (CS_CHANLLENGE_QUIT, which Pvp.cs hands on here) ends the battle: the other is told (CS_CHANLLENGE_QUIT_PUSH with
// the leaver's rid) and wins; both get the result (the leaver's panel takes it back to the city).
using System.Collections.Generic;

namespace GameServer
{
    public class BattleRoomFeature : IFeature
    {
        /// <summary>The fighters a room needs for its battle (one a side).</summary>
        const int RoomSize = 2;
        /// <summary>The kills that win the battle.</summary>
        const int KillsToWin = 2;
        /// <summary>The battle's seconds from its start (no more than the client's constant 806101).</summary>
        const int BattleSeconds = 300;
        /// <summary>The honour a kill brings its killer (the kill push's add_credit).</summary>
        const int KillCredit = 10;

        class Battle
        {
            public int Aid;
            public Role[] Roles = new Role[RoomSize];
            public Conn[] Area = new Conn[RoomSize];
            // Each side's hp, -1 until the first damage on it tells it.
            public long[] Hp = { -1, -1 };
            public int[] Kills = new int[RoomSize];
            public int[] Dead = new int[RoomSize];
            public int[] Relives = new int[RoomSize];
            public bool Over;
            public System.DateTimeOffset Ends;

            public int Side(ulong uid)
            {
                return Roles[0].Uid == uid ? 0 : 1;
            }
        }

        // The roles sitting in the room, in the order they came.
        static readonly List<Role> s_room = new List<Role>();
        // The battles by each fighter's account.
        static readonly Dictionary<ulong, Battle> s_battles = new Dictionary<ulong, Battle>();
        // The area numbers of the battles (Portal.cs's areas are 1-3 and 101).
        static int s_nextAid = 1000;

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LUA, RoomPart);
            d.On(tortador.CS_CMD.CS_BATTLE_ENTER, Enter);
            d.On(tortador.CS_CMD.CS_PVP_CMD_BATTLE_RELIVE, Relive);
        }

        /// <summary>Who sits in the room, from the Lua room's enter and leave replies; a full room's battle begins.</summary>
        static void RoomPart(Call call, tortador.SCPackageBody body)
        {
            string cmd = call.Body != null && call.Body.clientLuaReq != null ? call.Body.clientLuaReq.cmd : null;
            if (call.Role == null || (cmd != "pvp_room_enter" && cmd != "pvp_room_leave"))
            {
                return;
            }
            Battle battle = null;
            lock (s_room)
            {
                s_room.Remove(call.Role);
                if (cmd == "pvp_room_enter")
                {
                    s_room.Add(call.Role);
                }
                if (s_room.Count >= RoomSize)
                {
                    battle = new Battle { Aid = s_nextAid++, Ends = World.Now().AddSeconds(BattleSeconds) };
                    for (int i = 0; i < RoomSize; i++)
                    {
                        battle.Roles[i] = s_room[i];
                        s_battles[s_room[i].Uid] = battle;
                        // Out of the room (and free for a duel again) once its battle begins.
                        LuaFeature.LeaveRoom(s_room[i]);
                    }
                    s_room.RemoveRange(0, RoomSize);
                }
            }
            Log.Line("battle: " + call.Role.Name + (cmd == "pvp_room_enter" ? " sits in" : " leaves") + " the room");
            if (battle == null)
            {
                return;
            }
            Log.Line("battle: " + battle.Roles[0].Name + " and " + battle.Roles[1].Name + " begin battle " + battle.Aid);
            World world = call.World;
            // Told once the room's reply is on its way.
            System.Threading.Tasks.Task.Delay(200).ContinueWith(t =>
            {
                foreach (Role r in battle.Roles)
                {
                    world.PushTo(r, tortador.CS_CMD.SC_LOGIC_CMD_BATTLE_START_PUSH, new tortador.SCPackageBody
                    {
                        battleStartPush = new tortador.SCBattleStartPush { ip = World.Host, port = World.AreaPort },
                    });
                }
            });
        }

        static tortador.UnitDetailInfo Unit(Battle battle, int side)
        {
            Role r = battle.Roles[side];
            return new tortador.UnitDetailInfo
            {
                rid = r.Rid, basicInfo = ArenaFeature.Opponent(r, 0), detailInfo = ArenaFeature.Detail(r),
                team = side + 1, index = (side + 1) * 1000 + 1, zname = "",
            };
        }

        static Battle BattleOf(Call call, out int side)
        {
            side = 0;
            Battle battle;
            lock (s_room)
            {
                if (call.Account == null || !s_battles.TryGetValue(call.Account.Uid, out battle))
                {
                    return null;
                }
                side = battle.Side(call.Account.Uid);
                battle.Area[side] = call.Conn;
            }
            bool timeUp = false;
            lock (s_room)
            {
                if (!battle.Over && World.Now() >= battle.Ends)
                {
                    battle.Over = timeUp = true;
                }
            }
            if (timeUp)
            {
                // The time ran out: the fighter with more kills wins.
                Log.Line("battle: time runs out in battle " + battle.Aid);
                Result(battle, battle.Kills[1] > battle.Kills[0] ? 1 : 0);
                return null;
            }
            return battle;
        }

        static void Enter(Call call)
        {
            int side;
            Battle battle = BattleOf(call, out side);
            if (battle == null || battle.Over)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_BATTLE_NO_ROOM);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody { battleEnter = new tortador.SCBattleEnter() };
            for (int i = 0; i < RoomSize; i++)
            {
                body.battleEnter.units.Add(Unit(battle, i));
            }
            List<Conn> others = PortalFeature.EnterBattle(battle.Roles[side], call.Conn, battle.Aid, Unit(battle, side));
            Log.Line("battle: " + battle.Roles[side].Name + " enters battle " + battle.Aid);
            call.Reply(body);
            tortador.SCPackageBody push = new tortador.SCPackageBody { battleEnterPush = new tortador.SCBattleEnterPush() };
            push.battleEnterPush.units.Add(Unit(battle, side));
            foreach (Conn other in others)
            {
                Dispatcher.Push(other, tortador.CS_CMD.CS_BATTLE_ENTER_PUSH, push);
            }
        }

        /// <summary>
        /// The damage a fighter reports on the other (false when the role is in no battle): taken from the other's hp
        /// and pushed to it; at 0 the kill is told to both, and at KillsToWin kills the battle's result.
        /// </summary>
        public static bool Damage(Call call)
        {
            int side;
            Battle battle = BattleOf(call, out side);
            tortador.CSChanllengeNormalAttackDamage req = call.Body != null ? call.Body.chanllengeNormalAttackDamage : null;
            if (battle == null || req == null)
            {
                return false;
            }
            int other = 1 - side;
            Role target = battle.Roles[other];
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            push.chanllengeNormalAttackDamage = new tortador.SCChanllengeNormalAttackDamage { rid = battle.Roles[side].Rid, skill = req.skill };
            bool killed = false, won = false;
            long left;
            Conn conn;
            lock (s_room)
            {
                foreach (tortador.DamageInfo di in req.damages)
                {
                    if (battle.Over || di.targetRid != target.Rid || di.hpChanged <= 0 || battle.Hp[other] == 0)
                    {
                        continue;
                    }
                    if (battle.Hp[other] < 0)
                    {
                        battle.Hp[other] = di.curHP + di.hpChanged;
                    }
                    battle.Hp[other] = System.Math.Max(0, battle.Hp[other] - di.hpChanged);
                    push.chanllengeNormalAttackDamage.damages.Add(new tortador.DamageInfo
                    {
                        targetRid = di.targetRid, hpChanged = di.hpChanged, curHP = battle.Hp[other], isCrit = di.isCrit,
                    });
                    if (battle.Hp[other] == 0)
                    {
                        killed = true;
                        battle.Kills[side]++;
                        battle.Dead[other]++;
                        won = battle.Kills[side] >= KillsToWin;
                        battle.Over = won;
                    }
                }
                left = battle.Hp[other];
                conn = battle.Area[other];
            }
            call.Reply();
            if (push.chanllengeNormalAttackDamage.damages.Count == 0)
            {
                return true;
            }
            Log.Line("battle: " + battle.Roles[side].Name + " hits " + target.Name + ", " + left + " hp left");
            if (killed)
            {
                // The fatal blow is told by the kill: the victim's client plays its own death from it.
                Kill(battle, side);
            }
            else if (conn != null)
            {
                Dispatcher.Push(conn, tortador.CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH, push);
            }
            if (won)
            {
                Result(battle, side);
            }
            return true;
        }

        /// <summary>A fallen fighter revives: free (type 1) only; the other is told.</summary>
        static void Relive(Call call)
        {
            int side;
            Battle battle = BattleOf(call, out side);
            tortador.CSBattleRelive req = call.Body != null ? call.Body.battleRelive : null;
            if (battle == null && TeamMapFeature.Relive(call))
            {
                return;
            }
            if (battle == null || battle.Over || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_BATTLE_NO_ROOM);
                return;
            }
            int times;
            Conn other;
            lock (s_room)
            {
                if (battle.Hp[side] != 0)
                {
                    times = -1;
                }
                else if (req.type != 1)
                {
                    times = -2;
                }
                else
                {
                    battle.Hp[side] = -1;
                    times = ++battle.Relives[side];
                }
                other = battle.Area[1 - side];
            }
            if (times < 0)
            {
                call.Fail(times == -1 ? tortador.CS_ERRNO.ERRNO_NOT_DEADED : tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                return;
            }
            Log.Line("battle: " + battle.Roles[side].Name + " revives in battle " + battle.Aid);
            call.Reply(new tortador.SCPackageBody { battleRelive = new tortador.SCBattleRelive { total_relive_times = times } });
            if (other != null)
            {
                Dispatcher.Push(other, tortador.CS_CMD.SC_PVP_CMD_BATTLE_RELIVE, new tortador.SCPackageBody
                {
                    battleRelivePush = new tortador.SCBattleRelivePush { rid = battle.Roles[side].Rid, type = req.type, invisible = req.invisible },
                });
            }
        }

        /// <summary>
        /// A fighter leaves its battle before the result (false when the role is in no battle): the other is told and
        /// wins.
        /// </summary>
        public static bool Quit(Call call)
        {
            int side;
            Battle battle = BattleOf(call, out side);
            if (battle == null)
            {
                return false;
            }
            Conn other;
            bool wasOver;
            lock (s_room)
            {
                other = battle.Area[1 - side];
                wasOver = battle.Over;
                battle.Over = true;
            }
            if (!wasOver)
            {
                Log.Line("battle: " + battle.Roles[side].Name + " leaves battle " + battle.Aid + ", " + battle.Roles[1 - side].Name + " is told");
                if (other != null)
                {
                    Dispatcher.Push(other, tortador.CS_CMD.CS_CHANLLENGE_QUIT_PUSH, new tortador.SCPackageBody
                    {
                        chanllengeQuitPush = new tortador.SCChanllengeQuitPush { rid = battle.Roles[side].Rid },
                    });
                }
                // The result before the quit's answer: the leaver's client closes its connection on the answer.
                Result(battle, 1 - side);
            }
            call.Reply();
            return true;
        }

        /// <summary>A fighter ready in its battle is told the battle's end (its panel counts down to it).</summary>
        public static void CountDown(Call call)
        {
            int side;
            Battle battle = BattleOf(call, out side);
            if (battle != null)
            {
                Dispatcher.Push(call.Conn, tortador.CS_CMD.SC_PVP_CMD_BATTLE_COUNT_DOWN, new tortador.SCPackageBody
                {
                    battleCountDown = new tortador.SCBattleCountDown { time = (int)battle.Ends.ToUnixTimeSeconds() },
                });
            }
        }

        /// <summary>Whether the role of the call lies dead in its battle (false in none).</summary>
        public static bool Dead(Call call)
        {
            int side;
            Battle battle = BattleOf(call, out side);
            lock (s_room)
            {
                return battle != null && battle.Hp[side] == 0;
            }
        }

        static void Kill(Battle battle, int killer)
        {
            tortador.SCBattleKillPush kill = new tortador.SCBattleKillPush
            {
                killer = battle.Roles[killer].Rid, be_kill = battle.Roles[1 - killer].Rid, add_credit = KillCredit,
            };
            for (int i = 0; i < RoomSize; i++)
            {
                kill.new_scores.Add(new tortador.ChanllengeObjectScore
                {
                    rid = battle.Roles[i].Rid, kill_num = battle.Kills[i], acc_kill = battle.Kills[i], combo_kill = i == killer ? 1 : 0,
                    dead_num = battle.Dead[i], acc_dead = battle.Dead[i],
                });
            }
            Log.Line("battle: " + battle.Roles[killer].Name + " kills " + battle.Roles[1 - killer].Name + " in battle " + battle.Aid);
            PushAll(battle, tortador.CS_CMD.SC_PVP_CMD_BATTLE_KILL, new tortador.SCPackageBody { battleKillPush = kill });
        }

        static void Result(Battle battle, int winner)
        {
            tortador.SCBattleResultPush result = new tortador.SCBattleResultPush { mvp = battle.Roles[winner].Rid, winner = winner + 1 };
            for (int i = 0; i < RoomSize; i++)
            {
                result.members.Add(new tortador.BattleResultMember
                {
                    rid = battle.Roles[i].Rid, kill = battle.Kills[i], dead = battle.Dead[i], add_credit = battle.Kills[i] * KillCredit,
                });
            }
            lock (s_room)
            {
                foreach (Role r in battle.Roles)
                {
                    s_battles.Remove(r.Uid);
                }
            }
            Log.Line("battle: team " + (winner + 1) + " (" + battle.Roles[winner].Name + ") wins battle " + battle.Aid);
            PushAll(battle, tortador.CS_CMD.SC_PVP_CMD_BATTLE_RESULT_PUSH, new tortador.SCPackageBody { battleResultPush = result });
        }

        static void PushAll(Battle battle, tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            Conn[] area;
            lock (s_room)
            {
                area = (Conn[])battle.Area.Clone();
            }
            foreach (Conn c in area)
            {
                if (c != null)
                {
                    Dispatcher.Push(c, cmd, body);
                }
            }
        }
    }
}
