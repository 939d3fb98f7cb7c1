// Stand-in of the game's servers: the team maps (RealTimeTeamFubenSys; rows tools/start-tables/rows/ResTeamMapList.
// dungeon47.json). A team's leader asks its members to enter a map (TEAM_PWORLD_START_ASK: refused as no leader,
// with fewer members than the map's players or an unknown map); each member is pushed the question
// (TEAM_PWORLD_ASK_MEMBER_PUSH) and answers it (TEAM_PWORLD_ASK_REACT: 1 yes, 2 no); the leader is pushed the
// answers (TEAM_PWORLD_ASK_LEADER_PUSH) on each, and asks for them again after its wait (TEAM_PWORLD_ASK_INFO). When
// every member said yes the team enters: each member is pushed the map and the area server's address with the
// team's area (TEAM_PWORLD_START_PUSH), enters that area there (Portal.cs answers AREA_CMD_ENTER; this feature adds
// the map's floor, batch, start time and progress, teamPworldServerInfo, which a member entering again reads).
// On the area server each member's floor reached (TEAM_PWROLD_TRIGGER) and progress title (TEAM_PWROLD_PROGRESS)
// are kept for the team's area.
// The fight (RealTimeMonsterSys, RealTimeTeamFubenSys): the map's monsters (ResRTMonsterList.teammap.json, Monsters)
// stand by batches; the run starts with the first, which the enter reply lists (areaRTmonsterInfo; so does a member
// entering again). Each client fights its own copy: the killer reports the kill (RTMONSTER_FINISH; refused for a
// monster not standing, ERRNO_AREA_RTMONSTER_ERROR), gets its drop (coins) and every role in the area is pushed it
// (RTMONSTER_FINISH_PUSH, which fells it there too). The blows a monster deals a role (RTMONSTER_CHANLLENGE_NORMAL_
// ATTACK_DAMAGE) are taken from the hp it entered the area with (Portal.cs) and pushed to the area, the role's own
// client too (its _PUSH); at 0 the role falls, and revives free (CS_PVP_CMD_BATTLE_RELIVE, handed on by
// BattleRoom.cs) at that hp, the others told. A batch fallen, the next is pushed to the area
// (RTMONSTER_REFRESH_PUSH); the last fallen, each member gets the map's prize (its shown drop, 1 Iron Ore) and the
// entries it used today (TEAM_PWROLD_FINISHED_PUSH, on its logic connection as the client registers it) and the run
// ends. A member's entries are counted when its team enters (EntriesPerDay, the map's mapCount; TEAM_DETAILINFO
// lists them, pworld_times); a team with a member who has none left is refused the ask (ERRNO_TWORLD_NO_TIMES).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class TeamMapFeature : IFeature
    {
        /// <summary>A map: the members it takes (ResTeamMapList.dungeon47.json's playerNum).</summary>
        static readonly Dictionary<int, int> Maps = new Dictionary<int, int> { { 1, 2 } };

        /// <summary>A map's entries a day (ResTeamMapList.dungeon47.json's mapCount).</summary>
        const int EntriesPerDay = 3;

        /// <summary>
        /// The map's monsters (ResRTMonsterList.teammap.json, type MonsterType): id, batch, the coins of its drop.
        /// </summary>
        static readonly int[][] Monsters = { new[] { 1, 1, 20 }, new[] { 2, 2, 50 } };
        const int MonsterType = 2;

        /// <summary>The map's prize, each member's when the last batch falls (its shown drop, dropShow: Iron Ore).</summary>
        const int Prize = 200001;

        class State
        {
            public int Day = -1;
            public Dictionary<int, int> Entries = new Dictionary<int, int>();   // today's entries by map
        }

        /// <summary>The team areas' ids on the area server: this base plus the team's id.</summary>
        const int AreaBase = 10000;

        class Ask
        {
            public int Map;
            public Dictionary<Role, int> Answers = new Dictionary<Role, int>();
        }

        class Run
        {
            public int Map;
            public int Pass;
            public int Progress;
            public long Start;
            public int Batch;
            public int Seq;
            public Dictionary<int, int> Alive = new Dictionary<int, int>();   // the monsters standing: id, seq
            public int Tid;
            public List<Role> Members;
            public Dictionary<Role, int> Relives = new Dictionary<Role, int>();
        }

        static readonly Dictionary<int, Ask> s_asks = new Dictionary<int, Ask>();
        static readonly Dictionary<int, Run> s_runs = new Dictionary<int, Run>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TEAM_PWORLD_START_ASK, StartAsk);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TEAM_PWORLD_ASK_REACT, React);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TEAM_PWORLD_ASK_INFO, AskInfo);
            d.AddTo(tortador.CS_CMD.CS_AREA_CMD_ENTER, (call, body) =>
            {
                tortador.CSAreaEnter req = call.Body != null ? call.Body.areaEnter : null;
                Run run;
                lock (s_asks)
                {
                    if (req == null || !s_runs.TryGetValue(req.aid - AreaBase, out run))
                    {
                        return;
                    }
                    body.teamPworldServerInfo = new tortador.SCTeamPworldServerInfo { pass = run.Pass, batch = 0, start_time = (int)run.Start, progress = run.Progress };
                    body.areaRTmonsterInfo = new tortador.SCAreaRTmonsterInfo();
                    body.areaRTmonsterInfo.monsters.AddRange(Standing(run));
                    Log.Line("teammap: area " + req.aid + " shows " + run.Alive.Count + " monsters of batch " + run.Batch);
                }
            });
            d.On(tortador.CS_CMD.CS_AREA_CMD_TEAM_PWROLD_TRIGGER, call =>
            {
                Run run = RunOf(call);
                if (run != null && call.Body.areaTeamPworldTrigger != null)
                {
                    lock (s_asks)
                    {
                        run.Pass = Math.Max(run.Pass, call.Body.areaTeamPworldTrigger.pass);
                    }
                }
                call.Reply();
            });
            d.On(tortador.CS_CMD.CS_AREA_CMD_RTMONSTER_FINISH, Finish);
            d.On(tortador.CS_CMD.CS_AREA_CMD_RTMONSTER_CHANLLENGE_NORMAL_ATTACK_DAMAGE, Blows);
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_TEAM_DETAILINFO, (call, body) =>
            {
                if (call.Role != null && body.teamDetailInfoPush != null)
                {
                    foreach (int map in Maps.Keys)
                    {
                        body.teamDetailInfoPush.pworld_times.Add(new tortador.TeamPworldTimes { pworld_id = map, times = Entries(call.Role, map) });
                    }
                }
            });
            d.On(tortador.CS_CMD.CS_AREA_CMD_TEAM_PWROLD_PROGRESS, call =>
            {
                Run run = RunOf(call);
                if (run != null && call.Body.areaTeamPworldProgress != null)
                {
                    lock (s_asks)
                    {
                        run.Progress = call.Body.areaTeamPworldProgress.progress;
                    }
                }
                call.Reply();
            });
        }

        /// <summary>The run of the team of the area connection's role, or null.</summary>
        static Run RunOf(Call call)
        {
            Role role = call.Role;
            if (role == null && call.Account != null)
            {
                Conn logic = call.World.LogicConn(call.Account.Uid);
                role = logic != null ? logic.Role : null;
            }
            TeamFeature.Team t = role != null ? TeamFeature.TeamOf(role) : null;
            Run run = null;
            lock (s_asks)
            {
                if (t != null)
                {
                    s_runs.TryGetValue(t.Tid, out run);
                }
            }
            return run;
        }

        static tortador.SCPackageBody Answers(Ask ask)
        {
            tortador.SCTeamPworldAskLeaderPush push = new tortador.SCTeamPworldAskLeaderPush();
            foreach (KeyValuePair<Role, int> a in ask.Answers)
            {
                push.items.Add(new tortador.TeamPworldAskItem { name = a.Key.Name, action = a.Value });
            }
            return new tortador.SCPackageBody { teamPworldAskLeaderPush = push };
        }

        static void StartAsk(Call call)
        {
            int map = call.Body != null && call.Body.teamPworldStartAskReq != null ? call.Body.teamPworldStartAskReq.pworld_id : 0;
            TeamFeature.Team t = TeamFeature.TeamOf(call.Role);
            int players;
            if (t == null || t.Leader != call.Role.Rid)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_LEADER);
                return;
            }
            if (!Maps.TryGetValue(map, out players))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_ID_ERROR);
                return;
            }
            List<Role> members = new List<Role>(t.Members);
            if (members.Count < players)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_SUIT_TEAM);
                return;
            }
            if (!members.TrueForAll(m => Entries(m, map) < EntriesPerDay))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NO_TIMES);
                return;
            }
            lock (s_asks)
            {
                Ask ask = new Ask { Map = map };
                ask.Answers[call.Role] = 1;
                s_asks[t.Tid] = ask;
            }
            call.Reply();
            Log.Line("teammap: " + call.Role.Name + " asks team " + t.Tid + " into map " + map);
            foreach (Role m in members)
            {
                if (m != call.Role)
                {
                    call.World.PushTo(m, tortador.CS_CMD.SC_LOGIC_CMD_TEAM_PWORLD_ASK_MEMBER_PUSH, new tortador.SCPackageBody
                    {
                        teamPworldAskMemberPush = new tortador.SCTeamPworldAskMemberPush { pworld_id = map },
                    });
                }
            }
        }

        static void React(Call call)
        {
            tortador.CSTeamPworldAskReactReq req = call.Body != null ? call.Body.teamPworldAskReactReq : null;
            TeamFeature.Team t = TeamFeature.TeamOf(call.Role);
            Ask ask;
            Role leader;
            bool all;
            List<Role> members;
            lock (s_asks)
            {
                if (req == null || t == null || !s_asks.TryGetValue(t.Tid, out ask) || ask.Map != req.pworld_id)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TWORLD_NOT_MEMBER);
                    return;
                }
                ask.Answers[call.Role] = req.action;
                members = new List<Role>(t.Members);
                leader = members.Find(m => m.Rid == t.Leader);
                all = members.TrueForAll(m => ask.Answers.ContainsKey(m) && ask.Answers[m] == 1);
                if (all || req.action != 1)
                {
                    s_asks.Remove(t.Tid);
                }
                if (all)
                {
                    Run run = new Run { Map = ask.Map, Start = World.Now().ToUnixTimeSeconds(), Tid = t.Tid, Members = members };
                    Spawn(run, 1);
                    s_runs[t.Tid] = run;
                    foreach (Role m in members)
                    {
                        Entries(m, ask.Map);
                        m.Feature<State>().Entries[ask.Map]++;
                    }
                }
            }
            call.Reply();
            Log.Line("teammap: " + call.Role.Name + (req.action == 1 ? " agrees to map " : " refuses map ") + req.pworld_id);
            if (leader != null)
            {
                call.World.PushTo(leader, tortador.CS_CMD.SC_LOGIC_CMD_TEAM_PWORLD_ASK_LEADER_PUSH, Answers(ask));
            }
            if (!all)
            {
                return;
            }
            Log.Line("teammap: team " + t.Tid + " enters map " + ask.Map);
            tortador.SCTeamPworldStarPush start = new tortador.SCTeamPworldStarPush
            {
                pworld_id = ask.Map, ip = World.Host, port = World.AreaPort, aid = AreaBase + t.Tid,
            };
            foreach (Role m in members)
            {
                call.World.PushTo(m, tortador.CS_CMD.CS_LOGIC_CMD_TEAM_PWORLD_START_PUSH, new tortador.SCPackageBody { teamPworldStartPush = start });
            }
        }

        /// <summary>The role's entries of map today (the day's count starts at 0).</summary>
        static int Entries(Role role, int map)
        {
            State s = role.Feature<State>();
            lock (s_asks)
            {
                if (s.Day != World.Today())
                {
                    s.Day = World.Today();
                    s.Entries.Clear();
                }
                int n;
                if (!s.Entries.TryGetValue(map, out n))
                {
                    s.Entries[map] = 0;
                }
                return n;
            }
        }

        /// <summary>Puts up the run's monsters of batch (the caller holds the lock); false when the map has none.</summary>
        static bool Spawn(Run run, int batch)
        {
            foreach (int[] m in Monsters)
            {
                if (m[1] == batch)
                {
                    run.Alive[m[0]] = ++run.Seq;
                }
            }
            run.Batch = batch;
            return run.Alive.Count > 0;
        }

        /// <summary>The run's standing monsters as the client reads them (the caller holds the lock).</summary>
        static List<tortador.RTmonster> Standing(Run run)
        {
            List<tortador.RTmonster> list = new List<tortador.RTmonster>();
            foreach (KeyValuePair<int, int> m in run.Alive)
            {
                list.Add(new tortador.RTmonster { type = MonsterType, id = m.Key, seq = m.Value });
            }
            return list;
        }

        /// <summary>
        /// A monster felled by the caller: its drop to the killer, the fall to the area; then the next batch to the
        /// area, or, the last fallen, the map's prize and the day's entries to each member and the run's end.
        /// </summary>
        static void Finish(Call call)
        {
            tortador.CSAreaRTmonsterFinishReq req = call.Body != null ? call.Body.areaRTmonsterFinishReq : null;
            if (req != null && req.type == GuildActivityFeature.OreType)
            {
                GuildActivityFeature.Gather(call);   // the guild collection's ore
                return;
            }
            Role role = PortalFeature.RoleOf(call);
            Run run = RunOf(call);
            int aid = PortalFeature.AreaOf(call.Conn);
            int coins = 0;
            bool next = false, won = false;
            List<tortador.RTmonster> batch = null;
            lock (s_asks)
            {
                int seq;
                if (req == null || run == null || req.type != MonsterType || !run.Alive.TryGetValue(req.id, out seq) || seq != req.seq)
                {
                    Log.Line("teammap: " + (role != null ? role.Name : "?") + "'s kill refused, no such monster standing");
                    call.Fail(tortador.CS_ERRNO.ERRNO_AREA_RTMONSTER_ERROR);
                    return;
                }
                run.Alive.Remove(req.id);
                coins = Array.Find(Monsters, m => m[0] == req.id)[2];
                if (run.Alive.Count == 0)
                {
                    next = Spawn(run, run.Batch + 1);
                    won = !next;
                    batch = Standing(run);
                    if (won)
                    {
                        s_runs.Remove(run.Tid);
                    }
                }
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            BagFeature.Add(role, BagFeature.Coin, coins, changed);
            call.Reply();
            Log.Line("teammap: " + role.Name + " fells monster " + req.id + " in area " + aid + ", " + coins + " coins");
            call.World.PushTo(role, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush { items = { changed[0] } } });
            tortador.SCAreaRTmonsterFinishPush fell = new tortador.SCAreaRTmonsterFinishPush { type = req.type, id = req.id, seq = req.seq, killer = role.Rid };
            fell.items.Add(new tortador.BagItem { id = BagFeature.Coin, num = coins });
            List<Conn> area = PortalFeature.ConnsIn(aid);
            foreach (Conn c in area)
            {
                Dispatcher.Push(c, tortador.CS_CMD.SC_AREA_CMD_RTMONSTER_FINISH_PUSH, new tortador.SCPackageBody { areaRTmonsterFinishPush = fell });
            }
            if (next)
            {
                Log.Line("teammap: area " + aid + " batch " + run.Batch + " comes, " + batch.Count + " monsters");
                tortador.SCAreaRTmonsterRefreshPush refresh = new tortador.SCAreaRTmonsterRefreshPush();
                refresh.monsters.AddRange(batch);
                foreach (Conn c in area)
                {
                    Dispatcher.Push(c, tortador.CS_CMD.SC_AREA_CMD_RTMONSTER_REFRESH_PUSH, new tortador.SCPackageBody { areaRTmonsterRefreshPush = refresh });
                }
            }
            if (!won)
            {
                return;
            }
            Log.Line("teammap: area " + aid + " cleared map " + run.Map);
            // The map's end follows the last fall by a second (the logic server's push would otherwise reach the
            // clients before the area's, and the result window would miss the last drop).
            System.Threading.Tasks.Task.Delay(1000).ContinueWith(t => Won(call.World, run));
        }

        /// <summary>The map cleared: each member's prize and entries of the day.</summary>
        static void Won(World world, Run run)
        {
            foreach (Role m in run.Members)
            {
                List<tortador.BagItem> prize = new List<tortador.BagItem>();
                BagFeature.Add(m, Prize, 1, prize);
                world.PushTo(m, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush { items = { prize[0] } } });
                tortador.SCPackageBody end = new tortador.SCPackageBody
                {
                    areaTeamPworldFinishPush = new tortador.SCAreaTeamPworldFinishPush { pworld_times = Entries(m, run.Map) },
                    bagDataRsp = new tortador.SCBagDataRsp(),
                };
                end.bagDataRsp.items.Add(new tortador.BagItem { id = Prize, num = 1 });
                world.PushTo(m, tortador.CS_CMD.SC_AREA_CMD_TEAM_PWROLD_FINISHED_PUSH, end);
                Log.Line("teammap: " + m.Name + " gets the map's prize, " + Entries(m, run.Map) + " entries today");
            }
        }

        /// <summary>
        /// The blows a monster dealt the caller's role: taken from the hp it entered its area with (a fallen role is
        /// struck no more) and pushed to the area, the role's own client too (it takes its hp only from the push).
        /// </summary>
        static void Blows(Call call)
        {
            tortador.CSChanllengeNormalAttackDamage req = call.Body != null ? call.Body.chanllengeNormalAttackDamage : null;
            Role role = PortalFeature.RoleOf(call);
            int aid = PortalFeature.AreaOf(call.Conn);
            if (req == null || role == null || aid == 0)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCPackageBody push = new tortador.SCPackageBody
            {
                chanllengeNormalAttackDamage = new tortador.SCChanllengeNormalAttackDamage { rid = role.Rid, skill = req.skill },
            };
            long left = -1;
            foreach (tortador.DamageInfo di in req.damages)
            {
                if (di.targetRid == role.Rid && di.hpChanged > 0 && PortalFeature.Hurt(role, 0) > 0)
                {
                    left = PortalFeature.Hurt(role, di.hpChanged);
                    push.chanllengeNormalAttackDamage.damages.Add(new tortador.DamageInfo { targetRid = role.Rid, hpChanged = di.hpChanged, curHP = left, isCrit = di.isCrit });
                }
            }
            call.Reply();
            if (left < 0)
            {
                return;
            }
            Log.Line("teammap: a monster strikes " + role.Name + " in area " + aid + ", hp " + left + (left == 0 ? ", " + role.Name + " falls" : ""));
            foreach (Conn c in PortalFeature.ConnsIn(aid))
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_AREA_CMD_RTMONSTER_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH, push);
            }
        }

        /// <summary>
        /// A fallen role of a team map revives (CS_PVP_CMD_BATTLE_RELIVE, which BattleRoom.cs hands on when the role has
        /// no battle; false when the role is in no team map): free (type 1) only, with the hp it entered with; a living
        /// one is refused (ERRNO_NOT_DEADED). The others in the area are told (SC_PVP_CMD_BATTLE_RELIVE).
        /// </summary>
        public static bool Relive(Call call)
        {
            tortador.CSBattleRelive req = call.Body != null ? call.Body.battleRelive : null;
            Role role = PortalFeature.RoleOf(call);
            Run run = RunOf(call);
            if (req == null || run == null || role == null || PortalFeature.Hurt(role, 0) < 0)
            {
                return false;
            }
            if (PortalFeature.Hurt(role, 0) != 0)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NOT_DEADED);
                return true;
            }
            if (req.type != 1)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                return true;
            }
            List<Conn> others = new List<Conn>();
            long hp = PortalFeature.Heal(role, others);
            int times;
            lock (s_asks)
            {
                run.Relives.TryGetValue(role, out times);
                run.Relives[role] = ++times;
            }
            Log.Line("teammap: " + role.Name + " revives in area " + PortalFeature.AreaOf(call.Conn) + ", hp " + hp);
            call.Reply(new tortador.SCPackageBody { battleRelive = new tortador.SCBattleRelive { total_relive_times = times } });
            foreach (Conn other in others)
            {
                Dispatcher.Push(other, tortador.CS_CMD.SC_PVP_CMD_BATTLE_RELIVE, new tortador.SCPackageBody
                {
                    battleRelivePush = new tortador.SCBattleRelivePush { rid = role.Rid, type = req.type, invisible = req.invisible },
                });
            }
            return true;
        }

        static void AskInfo(Call call)
        {
            TeamFeature.Team t = TeamFeature.TeamOf(call.Role);
            tortador.SCPackageBody answers = null;
            lock (s_asks)
            {
                Ask ask;
                if (t != null && s_asks.TryGetValue(t.Tid, out ask))
                {
                    answers = Answers(ask);
                }
            }
            call.Reply();
            if (answers != null)
            {
                call.Push(tortador.CS_CMD.SC_LOGIC_CMD_TEAM_PWORLD_ASK_LEADER_PUSH, answers);
            }
        }
    }
}
