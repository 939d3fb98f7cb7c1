// Stand-in of the game's servers: the guild war (CGuildWarSys, HandleGuildWarMainWindow, the rank windows). It runs
// one war a zone: its siege opens at the minute the server started and lasts the siege's length of the constants
// (told to the client as the war's start, GWAR_GM_TIME, which the client turns into its war's times). A guild
// of the war's level signs up by entering the siege (GWAR_SIEGE_ENTER: the member's entry, the first one the
// guild's); the damage its fighters report (GWAR_SIEGE_SYNC) ranks the guilds (GWAR_SIEGE_GRANK) and the
// members (GWAR_SIEGE_RANK); a fighter's fall (GWAR_SIEGE_DEAD) is kept for the revive's wait, in which a revive
// takes diamonds (GWAR_SIEGE_RELIVE); inspires are bought for diamonds (GWAR_SIEGE_INSPIRE). When the siege is over the duels run once: the signed-up guilds in their siege rank
// are the finalists (GWAR_DUEL_GUILDS), paired first with second, third with fourth... turn by turn
// (GWAR_DUEL_PARIS: a turn's pairs once the turn before it is over); a turn's duel is won by the guild whose members
// won more of its fights (GuildWarDuel.cs's score of the turn), a draw by the better siege rank (GWAR_DUEL_STATUS, as
// each turn's time ends); the standings follow once the duels' time is over (GWAR_DUEL_RESULT: the last winner
// first, then the losers of the later turns before those of the earlier, each by siege rank).
// GWAR_CLIENT_UI answers all of these in one body (a past week's war is not kept: its asks get none).
// Pushed: a guild's fighters in the siege as one enters (GWAR_SIEGE_ROLE_NUM), the guilds' damage ranks after each sync
// (GWAR_SIEGE_GTOP), the boss's fall with the kill's duration to every fighter (GWAR_SIEGE_VICTORY; the syncs after it
// carry that duration), and the duels' opening to the signed-up guilds' members online (GWAR_DUEL_UI_ENTER).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class GuildWarFeature : IFeature
    {
        // tools/start-tables/rows/ResConstantList.guildwar.json: the siege from 800710 to 800711 (minutes from
        // Monday), the guild level the war takes (800718), the siege boss (800714, ResMonsterList's HP).
        const int SiegeMinutes = 60;
        const int NeedLevel = 1;
        const long BossHp = 2500;
        // ResConstantList.guild43.json: an inspire's diamonds (800712) and the inspires a fighter may buy (800719);
        // ResConstantList.guildwar.json: the revive's wait (800713); a revive in it takes the client's 50 diamonds
        // (CGuildWarSys.m_reviveDiamondCost, which no row sets).
        const int InspireDiamonds = 20, Inspires = 5, ReviveWait = 30, ReviveDiamonds = 50;

        /// <summary>A guild signed up: its fighters (the members who entered the siege) and their damage.</summary>
        class Entry
        {
            public GuildFeature.Guild Guild;
            public List<Role> Fighters = new List<Role>();
            public Dictionary<long, long> Harm = new Dictionary<long, long>();
            public Dictionary<long, long> Fell = new Dictionary<long, long>();
            public Dictionary<long, int> Inspired = new Dictionary<long, int>();
            public Dictionary<long, int> Relived = new Dictionary<long, int>();

            public long TotalHarm
            {
                get
                {
                    long sum = 0;
                    foreach (long h in Harm.Values)
                    {
                        sum += h;
                    }
                    return sum;
                }
            }
        }

        /// <summary>A zone's war: its siege's start, the guilds signed up, once run its duels and standings.</summary>
        class War
        {
            public DateTimeOffset Start;
            public List<Entry> Signed = new List<Entry>();
            public tortador.SCGWarDuelPairs Pairs;
            public tortador.SCGWarDuelStatus Status;
            public tortador.SCGWarDuelResult Result;
            public int Decided;   // the duels' turns decided so far
            public long KillSeconds;   // how long the siege's boss took to fall (0 while it stands)
            public bool DuelsTold;     // the duels' opening pushed
        }

        static readonly Dictionary<int, War> s_wars = new Dictionary<int, War>();
        static DateTimeOffset s_opened;

        public void Register(Dispatcher d)
        {
            s_opened = World.Now();
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_GM_TIME, GmTime);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_ENTER, SiegeEnter);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_LEAVE, call =>
            {
                Log.Line("guildwar: " + (call.Role != null ? call.Role.Name : "?") + " leaves the siege");
                call.Reply(new tortador.SCPackageBody());
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_START, call => call.Reply(new tortador.SCPackageBody
            {
                gwarSiegeStartRsp = new tortador.SCGWarSiegeStart { boss_hp = BossLeft(WarOf(call)), boss_level = 1 },
            }));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_SYNC, SiegeSync);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_DEAD, SiegeDead);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_INSPIRE, SiegeInspire);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_RELIVE, SiegeRelive);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_RANK, call => call.Reply(new tortador.SCPackageBody { gwarSiegeRankRsp = MemberRank(call) }));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_GRANK, call => call.Reply(new tortador.SCPackageBody { gwarSiegeGRankRsp = GuildRank(WarOf(call)) }));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_GUILDS, call => call.Reply(new tortador.SCPackageBody { gwarDuelFinalistRsp = Finalists(WarOf(call)) }));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_PARIS, call => call.Reply(new tortador.SCPackageBody { gwarDuelPairsRep = Run(WarOf(call)).Pairs }));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_STATUS, call => call.Reply(new tortador.SCPackageBody { gwarDuelStatusRsp = DuelsOver(WarOf(call)) ? Run(WarOf(call)).Status : null }));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_RESULT, call => call.Reply(new tortador.SCPackageBody { gwarDuelResultRep = DuelsOver(WarOf(call)) ? Run(WarOf(call)).Result : null }));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_CLIENT_UI, ClientUi);
            World world = d.World;
            s_clock = new System.Threading.Timer(_ => { try { Clock(world); } catch (Exception e) { Log.Line("guildwar: clock: " + e.Message); } }, null, 1000, 1000);
        }

        static System.Threading.Timer s_clock;

        /// <summary>As the duels open (5 minutes after the siege), the signed-up guilds' members online are invited.</summary>
        static void Clock(World world)
        {
            List<Role> told = new List<Role>();
            lock (s_wars)
            {
                foreach (War w in s_wars.Values)
                {
                    if (!w.DuelsTold && World.Now() >= w.Start.AddMinutes(SiegeMinutes + 5))
                    {
                        w.DuelsTold = true;
                        w.Signed.ForEach(e => told.AddRange(e.Guild.Members));
                    }
                }
            }
            foreach (Role r in told)
            {
                world.PushTo(r, tortador.CS_CMD.CS_LOGIC_CMD_GWAR_DUEL_UI_ENTER, new tortador.SCPackageBody());
            }
            if (told.Count > 0)
            {
                Log.Line("guildwar: the duels open, " + told.Count + " members invited");
            }
        }

        /// <summary>Pushes cmd with body to the online fighters of the entries.</summary>
        static void ToFighters(World world, List<Entry> entries, tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            List<Role> fighters = new List<Role>();
            lock (s_wars)
            {
                entries.ForEach(e => fighters.AddRange(e.Fighters));
            }
            fighters.ForEach(r => world.PushTo(r, cmd, body));
        }

        static War WarOf(Call call)
        {
            int sid = call.Role != null ? call.Role.Sid : 0;
            lock (s_wars)
            {
                War w;
                if (!s_wars.TryGetValue(sid, out w))
                {
                    w = new War { Start = new DateTimeOffset(s_opened.Year, s_opened.Month, s_opened.Day, s_opened.Hour, s_opened.Minute, 0, TimeSpan.Zero) };
                    s_wars.Add(sid, w);
                }
                return w;
            }
        }

        /// <summary>
        /// The guild's opponent in the duels' turn (the first turn: first with second, third with fourth... of the
        /// siege rank; a later one: the winners of the turn before, in their order; red the first of the two), null
        /// when it has none or the turn's pairs are not known yet. GuildWarDuelFeature pairs the members who enter by it.
        /// </summary>
        public static GuildFeature.Guild DuelOpponent(GuildFeature.Guild g, int turn, out bool red)
        {
            red = true;
            War w;
            lock (s_wars)
            {
                if (!s_wars.TryGetValue(g.Sid, out w) || !SiegeOver(w))
                {
                    return null;
                }
            }
            Run(w);
            lock (s_wars)
            {
                if (w.Pairs == null || turn < 1 || turn > w.Pairs.turns.Count)
                {
                    return null;
                }
                foreach (tortador.GWarDuelPair p in w.Pairs.turns[turn - 1].groups[0].pairs)
                {
                    if (p.red == g.Id || p.black == g.Id)
                    {
                        red = p.red == g.Id;
                        int other = red ? p.black : p.red;
                        Entry e = w.Signed.Find(x => x.Guild.Id == other);
                        return e != null ? e.Guild : null;
                    }
                }
                return null;
            }
        }

        // ResConstantList.guildwar.json: the duels from 5 minutes after the siege, Turns turns of 5 rounds of 800761 +
        // 800762 seconds, 800760 seconds between turns (CGuildWarSys.GetPKWarStarTime).
        const int Turns = 3, TurnSeconds = 5 * (60 + 120), TurnGap = 60;

        /// <summary>When the duels' turn (from 1) is over.</summary>
        static DateTimeOffset TurnEnd(War w, int turn)
        {
            return w.Start.AddMinutes(SiegeMinutes + 5).AddSeconds(turn * TurnSeconds + (turn - 1) * TurnGap);
        }

        static bool DuelsOver(War w)
        {
            return World.Now() > TurnEnd(w, Turns);
        }

        /// <summary>The duels' turn being fought or next (the first not over), at most the last.</summary>
        public static int DuelTurn(GuildFeature.Guild g)
        {
            War w;
            lock (s_wars)
            {
                if (!s_wars.TryGetValue(g.Sid, out w))
                {
                    return 1;
                }
            }
            int turn = 1;
            while (turn < Turns && World.Now() > TurnEnd(w, turn))
            {
                turn++;
            }
            return turn;
        }

        static bool SiegeOver(War w)
        {
            return World.Now() > w.Start.AddMinutes(SiegeMinutes);
        }

        static long BossLeft(War w)
        {
            lock (s_wars)
            {
                long left = BossHp;
                foreach (Entry e in w.Signed)
                {
                    left -= e.TotalHarm;
                }
                return Math.Max(0, left);
            }
        }

        /// <summary>The war's start in minutes from Monday 00:00 of its week (the clock's zone is UTC).</summary>
        static void GmTime(Call call)
        {
            War w = WarOf(call);
            int monday = ((int)w.Start.DayOfWeek + 6) % 7;
            int minutes = monday * 1440 + w.Start.Hour * 60 + w.Start.Minute;
            call.Reply(new tortador.SCPackageBody { gwarGMTimeRep = new tortador.SCGWarGMTime { time = Math.Max(1, minutes) } });
        }

        static void SiegeEnter(Call call)
        {
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            if (g == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            War w = WarOf(call);
            List<Entry> room;
            int num;
            lock (s_wars)
            {
                if (g.Level < NeedLevel || World.Now() < w.Start || SiegeOver(w))
                {
                    Log.Line("guildwar: " + call.Role.Name + "'s entry refused, guild level " + g.Level + (SiegeOver(w) ? ", the siege is over" : ""));
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                Entry e = w.Signed.Find(x => x.Guild == g);
                if (e == null)
                {
                    e = new Entry { Guild = g };
                    w.Signed.Add(e);
                    Log.Line("guildwar: " + call.Role.Name + " signs \"" + g.Name + "\" up, guild " + w.Signed.Count + " of the war");
                }
                if (!e.Fighters.Contains(call.Role))
                {
                    e.Fighters.Add(call.Role);
                }
                Log.Line("guildwar: " + call.Role.Name + " of \"" + g.Name + "\" enters the siege, " + e.Fighters.Count + " of the guild in it");
                room = new List<Entry> { e };
                num = e.Fighters.Count;
            }
            long fell;
            int inspired, relived;
            lock (s_wars)
            {
                Entry e = w.Signed.Find(x => x.Guild == g);
                e.Fell.TryGetValue(call.Role.Rid, out fell);
                e.Inspired.TryGetValue(call.Role.Rid, out inspired);
                e.Relived.TryGetValue(call.Role.Rid, out relived);
            }
            call.Reply(new tortador.SCPackageBody
            {
                gwarSiegeEnterRsp = new tortador.SCGWarSiegeEnter
                {
                    boss_hp = BossLeft(w), screen = 1, dead_time = (int)fell, guild_inspire = inspired, relive_times = relived,
                },
            });
            ToFighters(call.World, room, tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_ROLE_NUM,
                new tortador.SCPackageBody { gwarSiegeRoleNum = new tortador.SCGWarSiegeRoleNum { num = num } });
        }

        static void SiegeSync(Call call)
        {
            tortador.CSGWarSiegeSync req = call.Body != null ? call.Body.gwarSiegeSyncReq : null;
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            War w = WarOf(call);
            lock (s_wars)
            {
                Entry e = g != null ? w.Signed.Find(x => x.Guild == g) : null;
                if (e == null || req == null || req.harm < 0 || SiegeOver(w))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                long had;
                e.Harm.TryGetValue(call.Role.Rid, out had);
                e.Harm[call.Role.Rid] = had + req.harm;
            }
            if (req.harm > 0)
            {
                Log.Line("guildwar: " + call.Role.Name + " did " + req.harm + " to the siege's boss, boss hp " + BossLeft(w));
            }
            bool fell = false;
            lock (s_wars)
            {
                if (BossLeft(w) == 0 && w.KillSeconds == 0)
                {
                    w.KillSeconds = Math.Max(1, (long)(World.Now() - w.Start).TotalSeconds);
                    fell = true;
                }
            }
            call.Reply(new tortador.SCPackageBody
            {
                gwarSiegeSyncRsp = new tortador.SCGWarSiegeSync { boss_hp = BossLeft(w), time = w.KillSeconds },
            });
            tortador.SCGWarSiegeGTop top = new tortador.SCGWarSiegeGTop { our_harm = BossHp - BossLeft(w), boss_level = 1 };
            top.items.AddRange(GuildRank(w).items);
            lock (s_wars)
            {
                top.my_rank = Ranked(w).FindIndex(x => x.Guild == g) + 1;
            }
            call.Push(tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_GTOP, new tortador.SCPackageBody { gwarSiegeGTopPush = top });
            if (fell)
            {
                Log.Line("guildwar: the siege's boss falls after " + w.KillSeconds + " s");
                ToFighters(call.World, w.Signed, tortador.CS_CMD.CS_LOGIC_CMD_GWAR_SIEGE_VICTORY,
                    new tortador.SCPackageBody { gwarSiegeVictoryPush = new tortador.SCGWarSiegeVictory { time = w.KillSeconds } });
            }
        }

        /// <summary>A fighter fell in the siege: the time counts for the revive's wait when it enters again.</summary>
        static void SiegeDead(Call call)
        {
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            War w = WarOf(call);
            lock (s_wars)
            {
                Entry e = g != null ? w.Signed.Find(x => x.Guild == g) : null;
                if (e == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                e.Fell[call.Role.Rid] = World.Now().ToUnixTimeSeconds();
            }
            Log.Line("guildwar: " + call.Role.Name + " falls in the siege");
            call.Reply(new tortador.SCPackageBody());
        }

        /// <summary>The fighter's entry in the running siege, or a failed reply (and null).</summary>
        static Entry Fighting(Call call, War w)
        {
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            Entry e = g != null && !SiegeOver(w) ? w.Signed.Find(x => x.Guild == g) : null;
            if (e == null || !e.Fighters.Contains(call.Role))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return null;
            }
            return e;
        }

        /// <summary>An inspire bought in the siege (GWAR_SIEGE_INSPIRE): its diamonds taken (refused when short), at most
        /// the constants' inspires a fighter; the count comes back with the next entry (guild_inspire).</summary>
        static void SiegeInspire(Call call)
        {
            War w = WarOf(call);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_wars)
            {
                Entry e = Fighting(call, w);
                if (e == null)
                {
                    return;
                }
                int done;
                e.Inspired.TryGetValue(call.Role.Rid, out done);
                if (done >= Inspires)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LESS);
                    return;
                }
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < InspireDiamonds)
                {
                    Log.Line("guildwar: " + call.Role.Name + "'s inspire refused, diamonds short");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Diamond, -InspireDiamonds, changed);
                e.Inspired[call.Role.Rid] = done + 1;
                Log.Line("guildwar: " + call.Role.Name + " is inspired, " + (done + 1) + " of " + Inspires);
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody());
        }

        /// <summary>A fallen fighter revived (GWAR_SIEGE_RELIVE): within the revive's wait for its diamonds (refused when
        /// short), after it free; its fall is forgotten.</summary>
        static void SiegeRelive(Call call)
        {
            War w = WarOf(call);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_wars)
            {
                Entry e = Fighting(call, w);
                long fell;
                if (e == null || !e.Fell.TryGetValue(call.Role.Rid, out fell))
                {
                    if (e != null)
                    {
                        call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    }
                    return;
                }
                if (World.Now().ToUnixTimeSeconds() - fell < ReviveWait)
                {
                    if (BagFeature.Count(call.Role, BagFeature.Diamond) < ReviveDiamonds)
                    {
                        Log.Line("guildwar: " + call.Role.Name + "'s revive refused, diamonds short");
                        call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, BagFeature.Diamond, -ReviveDiamonds, changed);
                }
                e.Fell.Remove(call.Role.Rid);
                int relived;
                e.Relived.TryGetValue(call.Role.Rid, out relived);
                e.Relived[call.Role.Rid] = relived + 1;
                Log.Line("guildwar: " + call.Role.Name + " revives in the siege");
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody());
        }

        /// <summary>The signed-up guilds by their damage, then by their fighters, then by the order they signed up.</summary>
        static List<Entry> Ranked(War w)
        {
            List<Entry> list = new List<Entry>(w.Signed);
            List<Entry> order = w.Signed;
            list.Sort((a, b) =>
            {
                int c = b.TotalHarm.CompareTo(a.TotalHarm);
                if (c == 0)
                {
                    c = b.Fighters.Count.CompareTo(a.Fighters.Count);
                }
                return c != 0 ? c : order.IndexOf(a).CompareTo(order.IndexOf(b));
            });
            return list;
        }

        static tortador.SCGWarSiegeGRank GuildRank(War w)
        {
            tortador.SCGWarSiegeGRank rsp = new tortador.SCGWarSiegeGRank();
            lock (s_wars)
            {
                foreach (Entry e in Ranked(w))
                {
                    Role leader = e.Guild.LeaderRole;
                    rsp.items.Add(new tortador.GWarSiegeGRankItem
                    {
                        gid = e.Guild.Id,
                        rid = leader != null ? leader.Rid : 0,
                        name = e.Guild.Name,
                        harm = e.TotalHarm,
                        mnum = e.Fighters.Count,
                    });
                }
            }
            return rsp;
        }

        /// <summary>The caller's guild's fighters by their damage.</summary>
        static tortador.SCGWarSiegeRank MemberRank(Call call)
        {
            tortador.SCGWarSiegeRank rsp = new tortador.SCGWarSiegeRank();
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            War w = WarOf(call);
            lock (s_wars)
            {
                Entry e = g != null ? w.Signed.Find(x => x.Guild == g) : null;
                if (e != null)
                {
                    List<Role> fighters = new List<Role>(e.Fighters);
                    fighters.Sort((a, b) => HarmOf(e, b).CompareTo(HarmOf(e, a)));
                    foreach (Role r in fighters)
                    {
                        rsp.items.Add(new tortador.GWarSiegeRankItem { rid = (int)r.Rid, harm = HarmOf(e, r) });
                    }
                }
            }
            return rsp;
        }

        static long HarmOf(Entry e, Role r)
        {
            long h;
            e.Harm.TryGetValue(r.Rid, out h);
            return h;
        }

        static tortador.SCGWarDuelFinalist Finalists(War w)
        {
            tortador.SCGWarDuelFinalist rsp = new tortador.SCGWarDuelFinalist();
            lock (s_wars)
            {
                if (SiegeOver(w))
                {
                    foreach (Entry e in Ranked(w))
                    {
                        rsp.finalist.Add(new tortador.GWarDuelFinalistItem { gid = e.Guild.Id });
                    }
                }
            }
            return rsp;
        }

        /// <summary>
        /// Once the siege is over, runs the duels as far as their time has come: knockout turns of the guilds in siege
        /// rank, each turn's pairs known once the turn before is over, each pair won at the turn's end by the higher
        /// duel score of the turn (GuildWarDuelFeature.TurnScore; a draw by the better rank); a lone last guild of a
        /// turn goes on unopposed. The standings once the duels' time is over (then kept).
        /// </summary>
        static War Run(War w)
        {
            lock (s_wars)
            {
                if (w.Result != null || !SiegeOver(w) || w.Signed.Count == 0)
                {
                    return w;
                }
                List<Entry> ranked = Ranked(w);
                List<Entry> alive = new List<Entry>(ranked);
                List<List<Entry>> losers = new List<List<Entry>>();
                tortador.SCGWarDuelPairs pairs = new tortador.SCGWarDuelPairs();
                tortador.SCGWarDuelStatus status = new tortador.SCGWarDuelStatus();
                for (int t = 1; alive.Count > 1; t++)
                {
                    tortador.GWarDuelTurnGroupPair group = new tortador.GWarDuelTurnGroupPair();
                    tortador.GWarDuelGropTurnStatus groupStatus = new tortador.GWarDuelGropTurnStatus();
                    List<Entry> next = new List<Entry>();
                    List<Entry> lost = new List<Entry>();
                    bool over = World.Now() > TurnEnd(w, t);
                    for (int i = 0; i < alive.Count; i += 2)
                    {
                        if (i + 1 >= alive.Count)
                        {
                            next.Add(alive[i]);
                            continue;
                        }
                        Entry red = alive[i], black = alive[i + 1];
                        group.pairs.Add(new tortador.GWarDuelPair { red = red.Guild.Id, red_name = red.Guild.Name, black = black.Guild.Id, black_name = black.Guild.Name });
                        if (!over)
                        {
                            continue;
                        }
                        int redScore = GuildWarDuelFeature.TurnScore(red.Guild, t), blackScore = GuildWarDuelFeature.TurnScore(black.Guild, t);
                        Entry winner = blackScore > redScore ? black : red;
                        Entry loser = winner == red ? black : red;
                        next.Add(winner);
                        lost.Add(loser);
                        groupStatus.status.Add(new tortador.GWarDuelGropTurnPairStatus
                        {
                            red = red.Guild.Id, red_name = red.Guild.Name, red_score = redScore,
                            black = black.Guild.Id, black_name = black.Guild.Name, black_score = blackScore,
                            winner = winner.Guild.Id,
                        });
                        if (t > w.Decided)
                        {
                            Log.Line("guildwar: duel \"" + red.Guild.Name + "\" " + redScore + " : " + blackScore + " \"" + black.Guild.Name + "\" in turn " + t + ", \"" + winner.Guild.Name + "\" wins");
                        }
                    }
                    tortador.GWarDuelTurnPair turn = new tortador.GWarDuelTurnPair();
                    turn.groups.Add(group);
                    pairs.turns.Add(turn);
                    if (!over)
                    {
                        break;
                    }
                    w.Decided = Math.Max(w.Decided, t);
                    tortador.GWarDuelTurnStatus turnStatus = new tortador.GWarDuelTurnStatus();
                    turnStatus.groups.Add(groupStatus);
                    status.turns.Add(turnStatus);
                    losers.Insert(0, lost);
                    alive = next;
                }
                w.Pairs = pairs;
                w.Status = status;
                if (!DuelsOver(w))
                {
                    return w;
                }
                tortador.SCGWarDuelResult result = new tortador.SCGWarDuelResult();
                List<Entry> standing = new List<Entry>(alive);
                foreach (List<Entry> lost in losers)
                {
                    lost.Sort((a, b) => ranked.IndexOf(a).CompareTo(ranked.IndexOf(b)));
                    standing.AddRange(lost);
                }
                foreach (Entry e in standing)
                {
                    Role leader = e.Guild.LeaderRole;
                    result.result.Add(new tortador.GWarDuelResultItem
                    {
                        gid = e.Guild.Id,
                        name = e.Guild.Name,
                        leader = leader == null ? null : new tortador.RolePreview { rid = leader.Rid, name = leader.Name, avatar = leader.Model, lev = leader.Level, guildname = e.Guild.Name },
                    });
                }
                w.Result = result;
                Log.Line("guildwar: the duels are over, \"" + standing[0].Guild.Name + "\" first of " + standing.Count);
                return w;
            }
        }

        /// <summary>The war window's data in one body: this week's war (a past week's is not kept).</summary>
        static void ClientUi(Call call)
        {
            tortador.CSGWarDuelUI req = call.Body != null ? call.Body.gwarDuelUIReq : null;
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            if (req == null || req.is_last_week == 0)
            {
                War w = Run(WarOf(call));
                body.gwarSiegeRankRsp = MemberRank(call);
                body.gwarSiegeGRankRsp = GuildRank(w);
                if (SiegeOver(w))
                {
                    body.gwarDuelFinalistRsp = Finalists(w);
                }
                body.gwarDuelPairsRep = w.Pairs;
                // The standings once the duels' time is over (a turn 5 rounds of 800761+800762 s, 800760 s between
                // turns, from 800750): before it the client, given them, shows the war as over and no duel is fought.
                body.gwarDuelStatusRsp = DuelsOver(w) ? w.Status : null;
                body.gwarDuelResultRep = DuelsOver(w) ? w.Result : null;
            }
            call.Reply(body);
        }
    }
}
