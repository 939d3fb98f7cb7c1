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
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class TeamMapFeature : IFeature
    {
        /// <summary>A map: the members it takes (ResTeamMapList.dungeon47.json's playerNum).</summary>
        static readonly Dictionary<int, int> Maps = new Dictionary<int, int> { { 1, 2 } };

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
                    s_runs[t.Tid] = new Run { Map = ask.Map, Start = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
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
