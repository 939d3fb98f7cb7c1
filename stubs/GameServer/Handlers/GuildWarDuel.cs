// Stand-in of the game's servers: the guild war's duels as the members take part (CGuildWarSys's duel path) and the
// siege's paid helps. A member enters the duels (GWAR_DUEL_ENTER): its guild meets the guild the war pairs it with
// in the turn now (GuildWarFeature.DuelOpponent: the first turn by the siege rank, the better ranked red; a later
// one the winners of the turn before). In each round (turn and round of the request) a member asks for its opponent
// (GWAR_DUEL_GET_OPPONENT): the first of the other guild's entered members not yet paired that round (none: it only
// watches). The duel is the clients' own fight: the first of the two to report its end (GWAR_DUEL_FIGTH_OVER,
// is_win) decides it; the winner's guild scores a point in the turn (its score decides the turn's duel for the war,
// TurnScore), pushed to both guilds' entered members (GWAR_DUEL_FIGTH_PUSH), and the round's fights and scores
// answer GWAR_DUEL_ROUND_RST. Leaving (GWAR_DUEL_LEAVE) takes the member off the entered (GWAR_DUEL_ROLE_NUM
// tells both sides their numbers). The siege's inspire and revive are GuildWar.cs's.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class GuildWarDuelFeature : IFeature
    {
        /// <summary>A guild in the duels: its members who entered, the pair it is in each turn.</summary>
        class Side
        {
            public GuildFeature.Guild Guild;
            public List<Role> Entered = new List<Role>();
            public Dictionary<int, Pair> Pairs = new Dictionary<int, Pair>();
        }

        /// <summary>Two guilds' duel in a turn: red and black, their scores, the fights by turn and round.</summary>
        class Pair
        {
            public Side Red, Black;
            public int RedScore, BlackScore;
            public Dictionary<int, List<tortador.GWarDuelFight>> Fights = new Dictionary<int, List<tortador.GWarDuelFight>>();
            public Dictionary<int, Dictionary<long, Role>> Matched = new Dictionary<int, Dictionary<long, Role>>();

            public Side Other(Side s)
            {
                return s == Red ? Black : Red;
            }

            public int ScoreOf(Side s)
            {
                return s == Red ? RedScore : BlackScore;
            }
        }

        /// <summary>The guild's score in its duel of the turn: the fights its members won (0 without a duel).</summary>
        public static int TurnScore(GuildFeature.Guild g, int turn)
        {
            lock (s_lock)
            {
                Side s;
                Pair p;
                return s_sides.TryGetValue(g.Id, out s) && s.Pairs.TryGetValue(turn, out p) ? p.ScoreOf(s) : 0;
            }
        }

        /// <summary>The side's pair of the turn, made with foe (the war's pairing, asked outside the lock) at the first ask.</summary>
        static Pair PairOf(Side side, int turn, GuildFeature.Guild foe, bool red)
        {
            Pair p;
            if (!side.Pairs.TryGetValue(turn, out p) && foe != null)
            {
                Side other = SideOf(foe);
                p = red ? new Pair { Red = side, Black = other } : new Pair { Red = other, Black = side };
                side.Pairs[turn] = other.Pairs[turn] = p;
                Log.Line("guildwar: duels \"" + p.Red.Guild.Name + "\" (red) against \"" + p.Black.Guild.Name + "\" (black) in turn " + turn);
            }
            return p;
        }

        static readonly Dictionary<int, Side> s_sides = new Dictionary<int, Side>();   // by guild id
        static readonly object s_lock = new object();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_ENTER, Enter);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_LEAVE, Leave);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_GET_OPPONENT, GetOpponent);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_FIGTH_OVER, FightOver);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_ROUND_RST, RoundResult);
        }

        static Side SideOf(Role r)
        {
            GuildFeature.Guild g = r != null ? GuildFeature.Of(r) : null;
            Side s;
            return g != null && s_sides.TryGetValue(g.Id, out s) ? s : null;
        }

        /// <summary>The guild's side in the duels, made at the first ask.</summary>
        static Side SideOf(GuildFeature.Guild g)
        {
            Side s;
            if (!s_sides.TryGetValue(g.Id, out s))
            {
                s = new Side { Guild = g };
                s_sides.Add(g.Id, s);
            }
            return s;
        }

        /// <summary>The member's job in its guild (1 leader, 2 vice leader, 3 elder), as the fight reports show it.</summary>
        static int JobOf(Side s, Role r)
        {
            int job;
            return s.Guild.Jobs.TryGetValue(r.Rid, out job) ? job : 0;
        }

        static int Key(int turn, int round)
        {
            return turn * 100 + round;
        }

        static tortador.GWarDuelEnterGuild Info(Side s, Pair p)
        {
            return s == null ? null : new tortador.GWarDuelEnterGuild { name = s.Guild.Name, score = p != null ? p.ScoreOf(s) : 0 };
        }

        static void Enter(Call call)
        {
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            if (g == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            tortador.SCGWarDuelEnter rsp = new tortador.SCGWarDuelEnter { screen = 1 };
            int turn = GuildWarFeature.DuelTurn(g);
            bool red;
            GuildFeature.Guild foe = GuildWarFeature.DuelOpponent(g, turn, out red);
            Side side;
            Pair pair;
            lock (s_lock)
            {
                side = SideOf(g);
                pair = PairOf(side, turn, foe, red);
                if (!side.Entered.Contains(call.Role))
                {
                    side.Entered.Add(call.Role);
                }
                rsp.ours = Info(side, pair);
                rsp.pos = pair != null && pair.Black == side ? CGuildWarSys.BattleBornType.ES_TeamSec : CGuildWarSys.BattleBornType.ES_TeamOne;
                if (pair != null)
                {
                    rsp.opponents = Info(pair.Other(side), pair);
                    foreach (KeyValuePair<int, List<tortador.GWarDuelFight>> f in pair.Fights)
                    {
                        tortador.GWarDuelHistoryFights h = new tortador.GWarDuelHistoryFights { round = f.Key % 100 };
                        h.fights.AddRange(f.Value);
                        rsp.historyFights.Add(h);
                    }
                }
            }
            Log.Line("guildwar: " + call.Role.Name + " of \"" + g.Name + "\" enters the duels, " + side.Entered.Count + " of the guild in them");
            call.Reply(new tortador.SCPackageBody { gwarDuelEnterRsp = rsp });
            PushNumbers(call.World, side, pair);
        }

        static void Leave(Call call)
        {
            Side side;
            lock (s_lock)
            {
                side = SideOf(call.Role);
                if (side != null)
                {
                    side.Entered.Remove(call.Role);
                }
            }
            Log.Line("guildwar: " + (call.Role != null ? call.Role.Name : "?") + " leaves the duels");
            call.Reply(new tortador.SCPackageBody { gwarDuelLeaveRsp = new tortador.SCGWarDuelLeave() });
            if (side != null)
            {
                Pair pair;
                int turn = GuildWarFeature.DuelTurn(side.Guild);
                lock (s_lock) side.Pairs.TryGetValue(turn, out pair);
                PushNumbers(call.World, side, pair);
            }
        }

        /// <summary>Tells both guilds of a pair how many of each side are in the duels.</summary>
        static void PushNumbers(World world, Side side, Pair p)
        {
            tortador.SCGWarDuelRoleNum num;
            List<Role> to = new List<Role>();
            lock (s_lock)
            {
                num = new tortador.SCGWarDuelRoleNum
                {
                    red = p != null ? p.Red.Entered.Count : side.Entered.Count,
                    black = p != null ? p.Black.Entered.Count : 0,
                };
                to.AddRange(side.Entered);
                if (p != null)
                {
                    to.AddRange(p.Other(side).Entered);
                }
            }
            foreach (Role r in to)
            {
                Conn c = world.OnlineConn(r);
                if (c != null)
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_ROLE_NUM, new tortador.SCPackageBody { gwarDuelRoleNum = num });
                }
            }
        }

        static void GetOpponent(Call call)
        {
            tortador.CSGWarDuelGetOpponents req = call.Body != null ? call.Body.gwarDuelGetOpponentsReq : null;
            tortador.SCGWarDuelGetOpponents rsp = new tortador.SCGWarDuelGetOpponents();
            Role foe = null;
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            bool red = true;
            GuildFeature.Guild foeGuild = g != null && req != null ? GuildWarFeature.DuelOpponent(g, req.turn, out red) : null;
            lock (s_lock)
            {
                Side side = SideOf(call.Role);
                Pair pair = side != null && req != null ? PairOf(side, req.turn, foeGuild, red) : null;
                if (req != null && pair != null && side.Entered.Contains(call.Role))
                {
                    rsp.is_in_fight = 1;
                    int key = Key(req.turn, req.round);
                    Dictionary<long, Role> matched;
                    if (!pair.Matched.TryGetValue(key, out matched))
                    {
                        matched = new Dictionary<long, Role>();
                        pair.Matched.Add(key, matched);
                    }
                    if (!matched.TryGetValue(call.Role.Rid, out foe))
                    {
                        foe = pair.Other(side).Entered.Find(r => !matched.ContainsKey(r.Rid));
                        if (foe != null)
                        {
                            matched[call.Role.Rid] = foe;
                            matched[foe.Rid] = call.Role;
                        }
                    }
                }
            }
            if (foe != null)
            {
                rsp.rid = (int)foe.Rid;
                rsp.detail = new tortador.SnatchPlayerDetail { basicInfo = ArenaFeature.Opponent(foe, 0), detailInfo = ArenaFeature.Detail(foe) };
                Log.Line("guildwar: " + call.Role.Name + " duels " + foe.Name + " in turn " + req.turn + " round " + req.round);
            }
            call.Reply(new tortador.SCPackageBody { gwarDuelGetOpponentsRsp = rsp });
        }

        /// <summary>A duel's end as the client fought it: the first report of the two decides it.</summary>
        static void FightOver(Call call)
        {
            tortador.CSGWarDuelFightOver req = call.Body != null ? call.Body.gwarDuelFightOverReq : null;
            tortador.SCGWarDuelFightPush push = null;
            List<Role> to = new List<Role>();
            lock (s_lock)
            {
                Side side = SideOf(call.Role);
                Dictionary<long, Role> matched;
                Role foe;
                Pair p = null;
                if (req == null || side == null || !side.Pairs.TryGetValue(req.turn, out p) || !p.Matched.TryGetValue(Key(req.turn, req.round), out matched)
                    || !matched.TryGetValue(call.Role.Rid, out foe))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                List<tortador.GWarDuelFight> fights;
                if (!p.Fights.TryGetValue(Key(req.turn, req.round), out fights))
                {
                    fights = new List<tortador.GWarDuelFight>();
                    p.Fights.Add(Key(req.turn, req.round), fights);
                }
                if (!fights.Exists(f => f.red_rid == call.Role.Rid || f.black_rid == call.Role.Rid))
                {
                    Role winner = req.is_win == 1 ? call.Role : foe;
                    Side won = winner == call.Role ? side : p.Other(side);
                    if (won == p.Red) p.RedScore++; else p.BlackScore++;
                    Role red = side == p.Red ? call.Role : foe, black = red == call.Role ? foe : call.Role;
                    tortador.GWarDuelFight fight = new tortador.GWarDuelFight
                    {
                        red_rid = (int)red.Rid, red_name = red.Name, red_job = JobOf(p.Red, red),
                        black_rid = (int)black.Rid, black_name = black.Name, black_job = JobOf(p.Black, black),
                        winner = (int)winner.Rid, fight_score = 1, red_score = p.RedScore, black_score = p.BlackScore,
                        time = (int)World.Now().ToUnixTimeSeconds(),
                    };
                    fights.Add(fight);
                    push = new tortador.SCGWarDuelFightPush { round = req.round, red_score = p.RedScore, black_score = p.BlackScore };
                    push.rst.Add(fight);
                    to.AddRange(p.Red.Entered);
                    to.AddRange(p.Black.Entered);
                    Log.Line("guildwar: " + winner.Name + " wins the duel of " + red.Name + " and " + black.Name + ", \"" + p.Red.Guild.Name + "\" "
                        + p.RedScore + " : " + p.BlackScore + " \"" + p.Black.Guild.Name + "\" in turn " + req.turn);
                }
            }
            call.Reply(new tortador.SCPackageBody { gwarDuelFightOverRsp = new tortador.SCGWarDuelFightOver() });
            if (push != null)
            {
                foreach (Role r in to)
                {
                    Conn c = call.World.OnlineConn(r);
                    if (c != null)
                    {
                        Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_FIGTH_PUSH, new tortador.SCPackageBody { gwarDuelFightPush = push });
                    }
                }
            }
        }

        static void RoundResult(Call call)
        {
            tortador.CSGWarDuelRoundRst req = call.Body != null ? call.Body.gwarDuelRoundRstReq : null;
            tortador.SCGWarDuelRoundRst rsp = new tortador.SCGWarDuelRoundRst();
            lock (s_lock)
            {
                Side side = SideOf(call.Role);
                Pair p;
                if (req != null && side != null && side.Pairs.TryGetValue(req.turn, out p))
                {
                    rsp.red_score = p.RedScore;
                    rsp.black_score = p.BlackScore;
                    List<tortador.GWarDuelFight> fights;
                    if (p.Fights.TryGetValue(Key(req.turn, req.round), out fights))
                    {
                        rsp.rst.AddRange(fights);
                    }
                }
            }
            call.Reply(new tortador.SCPackageBody { gwarDuelRoundRstRsp = rsp });
        }
    }
}
