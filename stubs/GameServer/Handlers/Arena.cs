// Stand-in of the game's servers: the arena (PVPSys, HandlePVPMainWindow). It keeps the zone's arena ranking
// (every role of the zone, ranked in the order they came to it: the earlier-made roles first) and each role's
// challenges of the day (TriesADay), best rank and records, and answers: the arena's data (ARENA_DATA: the
// role's rank, best rank, tries left, no cool-down, the records, and as opponents the up to three roles ranked
// just above it, or just below for the first), a challenge (ARENA_START: refused with no tries left or when the
// opponent's rank has changed; it takes a try and answers the opponent's details for the fight), a fight's end
// (ARENA_FINISH: a won challenge against a better-ranked opponent swaps their ranks; both get a record, and a new
// best rank is pushed as ARENA_BESTRANK_CHANGE_PUSH), the opponent's details (ARENA_OPPONENT_INFO), and the
// diamond-paid reset of the cool-down and extra tries (ARENA_RESET_CD, ARENA_BUY_TIMES: refused without the
// diamonds).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class ArenaFeature : IFeature
    {
        /// <summary>Challenges a role has a day (the main window shows them out of 5).</summary>
        public const int TriesADay = 5;
        /// <summary>Diamonds for an extra try or a reset cool-down.</summary>
        const int Diamond = 100030;
        const int BuyCost = 10;

        class State
        {
            public int Day;
            public int Tries;
            public int Bought;
            public int BestRank;
            public long FightRid;
            public List<tortador.Record> Records = new List<tortador.Record>();
        }

        // The ranking of each zone: index + 1 is the rank.
        static readonly Dictionary<int, List<Role>> s_ranks = new Dictionary<int, List<Role>>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ARENA_DATA, Data);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ARENA_START, Start);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ARENA_FINISH, Finish);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ARENA_OPPONENT_INFO, OpponentInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ARENA_RESET_CD, call => Pay(call, false));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ARENA_BUY_TIMES, call => Pay(call, true));
        }

        static State Of(Role r)
        {
            State s = r.Feature<State>();
            int day = World.Today();
            if (s.Day != day)
            {
                s.Day = day;
                s.Tries = TriesADay;
                s.Bought = 0;
            }
            return s;
        }

        /// <summary>The zone's first n roles of the arena ranking, best first (the arena's worship statues).</summary>
        public static List<Role> Top(World world, int sid, int n)
        {
            lock (s_ranks)
            {
                List<Role> ranks = Ranking(world, sid);
                return ranks.GetRange(0, Math.Min(n, ranks.Count));
            }
        }

        /// <summary>The zone's ranking, every role of the zone in it (newcomers at the end, in the order made).</summary>
        static List<Role> Ranking(World world, int sid)
        {
            List<Role> ranks;
            if (!s_ranks.TryGetValue(sid, out ranks))
            {
                ranks = new List<Role>();
                s_ranks.Add(sid, ranks);
            }
            List<Role> roles = world.RolesOf(sid);
            roles.Sort((a, b) => a.Rid.CompareTo(b.Rid));
            foreach (Role r in roles)
            {
                if (!ranks.Contains(r))
                {
                    ranks.Add(r);
                }
            }
            foreach (Role r in ranks)
            {
                State s = Of(r);
                int rank = ranks.IndexOf(r) + 1;
                if (s.BestRank == 0 || rank < s.BestRank)
                {
                    s.BestRank = rank;
                }
            }
            return ranks;
        }

        internal static tortador.Opponent Opponent(Role r, int rank)
        {
            return new tortador.Opponent
            {
                rid = (int)r.Rid, name = r.Name, level = r.Level, rank = rank, avtar = CityFeature.StarterCostume(r.Model), guildName = "",
                fight = Combat.Of(r),
            };
        }

        internal static tortador.DetailInfo Detail(Role r)
        {
            tortador.DetailInfo d = new tortador.DetailInfo();
            d.avatar = new tortador.Avatar { id = CityFeature.StarterCostume(r.Model) };
            d.wing = new tortador.WingInfo();
            // What the client reads of a role that has none of them yet (CAttributeDataMgr.AddDetailInfo).
            d.artifactInfo = new tortador.ArtifactInfo();
            d.gemInfo = new tortador.SCGemInfoRsp();
            d.fetterInfo = new tortador.SCFetterInfoRsp();
            d.phalanxData = new tortador.SCPhalanxDataRsp();
            d.ranks = new tortador.CheckRank();
            d.titleInfo = new tortador.SCTitleInfoRsp();
            d.battleInfo = new tortador.OpponentBattle();
            d.countryInfo = new tortador.OpponentCountry();
            d.pet = new tortador.PetTeamInfo();
            d.online = true;
            return d;
        }

        static void Data(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCArenaDataRsp rsp = new tortador.SCArenaDataRsp();
            lock (s_ranks)
            {
                List<Role> ranks = Ranking(call.World, call.Role.Sid);
                int mine = ranks.IndexOf(call.Role);
                State s = Of(call.Role);
                rsp.currRank = mine + 1;
                rsp.historyRank = s.BestRank;
                rsp.times = s.Tries;
                rsp.buy_times = s.Bought;
                rsp.CDTime = 0;
                rsp.records.AddRange(s.Records);
                int from = mine > 0 ? Math.Max(0, mine - 3) : 1;
                for (int i = from; i < ranks.Count && rsp.opponent.Count < 3; i++)
                {
                    if (i != mine)
                    {
                        rsp.opponent.Add(Opponent(ranks[i], i + 1));
                    }
                }
            }
            call.Reply(new tortador.SCPackageBody { arenaDataRsp = rsp });
        }

        static void Start(Call call)
        {
            tortador.CSArenaStartReq req = call.Body != null ? call.Body.arenaStartReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role opponent;
            lock (s_ranks)
            {
                List<Role> ranks = Ranking(call.World, call.Role.Sid);
                State s = Of(call.Role);
                if (s.Tries <= 0)
                {
                    Log.Line("arena: " + call.Role.Name + " has no tries left");
                    call.Fail(tortador.CS_ERRNO.ERRNO_ARENA_CHALLENGETIMES_LIMIT);
                    return;
                }
                int at = req.rank - 1;
                if (at < 0 || at >= ranks.Count || ranks[at].Rid != req.rid || ranks[at] == call.Role)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ARENA_FAILURE_RANK);
                    return;
                }
                opponent = ranks[at];
                s.Tries--;
                s.FightRid = opponent.Rid;
                Log.Line("arena: " + call.Role.Name + " (rank " + (ranks.IndexOf(call.Role) + 1) + ") challenges "
                    + opponent.Name + " (rank " + req.rank + "), " + s.Tries + " tries left");
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.arenaStartRsp = new tortador.SCArenaStartRsp { detailInfo = Detail(opponent) };
            call.Reply(body);
        }

        static tortador.Record Record(int type, int status, int oldRank, int newRank, Role other)
        {
            return new tortador.Record
            {
                type = type, status = status, oldrank = oldRank, newrank = newRank, avtar = CityFeature.StarterCostume(other.Model),
                opponentLevel = other.Level, opponentName = other.Name, time = (int)World.Now().ToUnixTimeSeconds(),
            };
        }

        /// <summary>
        /// The end of the sender's challenge (status 1 won): a win over a better-ranked opponent swaps their
        /// ranks. The challenger gets a record of type 1, the opponent of type 2, each with its own rank change.
        /// </summary>
        static void Finish(Call call)
        {
            tortador.CSArenaFinishReq req = call.Body != null ? call.Body.arenaFinishReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCArenaBestRankChangePush best = null;
            lock (s_ranks)
            {
                List<Role> ranks = Ranking(call.World, call.Role.Sid);
                State s = Of(call.Role);
                Role opponent = ranks.Find(r => r.Rid == req.rid);
                if (opponent == null || s.FightRid != req.rid)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ARENA_FAILURE_RANK);
                    return;
                }
                s.FightRid = 0;
                int mine = ranks.IndexOf(call.Role) + 1;
                int theirs = ranks.IndexOf(opponent) + 1;
                bool won = req.status == 1;
                if (won && theirs < mine)
                {
                    ranks[theirs - 1] = call.Role;
                    ranks[mine - 1] = opponent;
                    s.Records.Add(Record(1, 1, mine, theirs, opponent));
                    Of(opponent).Records.Add(Record(2, 0, theirs, mine, call.Role));
                    if (theirs < s.BestRank)
                    {
                        s.BestRank = theirs;
                        // The award of a new best rank (its diamonds): none, as the reward brackets' upprize is 0.
                        best = new tortador.SCArenaBestRankChangePush
                        {
                            currRank = theirs, bestRank = theirs, item = new tortador.CSItem { id = Diamond, num = 0 },
                        };
                    }
                }
                else
                {
                    s.Records.Add(Record(1, won ? 1 : 0, mine, mine, opponent));
                    Of(opponent).Records.Add(Record(2, won ? 0 : 1, theirs, theirs, call.Role));
                }
                Log.Line("arena: " + call.Role.Name + (won ? " won against " : " lost against ") + opponent.Name
                    + ", now rank " + (ranks.IndexOf(call.Role) + 1));
            }
            if (best != null)
            {
                call.Push(tortador.CS_CMD.CS_LOGIC_CMD_ARENA_BESTRANK_CHANGE_PUSH, new tortador.SCPackageBody { arenaBestRankChangePush = best });
            }
            call.Reply(new tortador.SCPackageBody { arenaFinishRsp = new tortador.SCArenaFinishRsp() });
        }

        static void OpponentInfo(Call call)
        {
            tortador.CSArenaOpponentInfoReq req = call.Body != null ? call.Body.arenaOpponentInfoReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_ranks)
            {
                List<Role> ranks = Ranking(call.World, call.Role.Sid);
                Role r = ranks.Find(x => x.Rid == req.rid);
                if (r == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                    return;
                }
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.arenaOpponentInfoRsp = new tortador.SCArenaOpponentInfoRsp
                {
                    basicInfo = Opponent(r, ranks.IndexOf(r) + 1),
                    detailInfo = Detail(r),
                    rid = (int)r.Rid,
                };
                call.Reply(body);
            }
        }

        /// <summary>An extra try (buy) or the cool-down's reset, each for BuyCost diamonds from the bag.</summary>
        static void Pay(Call call, bool buy)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_ranks)
            {
                if (BagFeature.Count(call.Role, Diamond) < BuyCost)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, Diamond, -BuyCost, changed);
                if (buy)
                {
                    State s = Of(call.Role);
                    s.Bought++;
                    s.Tries++;
                }
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }
    }
}
