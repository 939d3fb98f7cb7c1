// Stand-in of the game's servers: the guild's peach party (GuildSys, HandleGuildPeachPartyOpenWindow). It keeps each
// guild's party of the day (its tier, its end, the tier it opens by itself) and each member's peaches eaten that day
// (the daily window's campaign 15, DAY_ACTIVE_INFO: 1 once eaten), and answers: the party's status
// (GUILD_PANTAOHUI_STATUS: 0 not opened today, 1 open with the seconds left, 2 ended; the tier and the tier picked
// to open by itself) and the peaches eaten (PANTAO_EAT_TIMES); the opening (GUILD_PANTAOHUI_OPEN: by the leader or
// vice leader of a guild of level 501312, once a day, for the tier's cost, ResConstantList.peach.json's
// 501029-501031; the other online members are told by PANTAOHUI_OPEN_PUSH); a peach eaten (GUILD_PANTAOHUI_EAT:
// while the party is open, 501020 a day, each the level's peach experience, ResLevelFunction.peach.json, shared over
// the day's peaches and times the tier's 220050-220052, as experience); the tier picked to open by itself
// (GUILD_PANTAOHUI_AUTO: by the leader or vice leader, 0 none; the other online members are told by a
// GUILD_PANTAOHUI_STATUS push): the first look at the party on a later day opens it with that tier, for its cost
// from the one who picked it while that one is still an officer and has it. A member's eating (ROLE_STATUS_CHANGE,
// action 1 sitting down, 2 standing up) is shown to the others in its view (VIEW_STATUS 5), and to a role entering
// that view later (ENTER_VIEW's eat_pantao_status). The party's length is the server's own (no row names it): 30
// minutes.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class GuildPeachFeature : IFeature
    {
        const int Campaign = 15;          // the daily window's (ResCampaignList.peach.json)
        const int OpenLevel = 2;          // 501312, the guild's level (ResConstantList.guild.json)
        const int PeachesADay = 3;        // 501020
        const int Lasts = 30 * 60;        // the party's length in seconds
        const int Contribution = 100095;  // the guild contribution (ResGuildDonateList.guild2.json)
        const int MaxLevel = 6;           // 70005 (ResConstantList.npc.json): from it a peach pays 220055's rate
        const double MaxLevelRate = 1;    // 220055
        // Each tier's cost (501029-501031) and a peach's multiple (220050-220052).
        static readonly int[][] Costs = { new[] { Contribution, 10 }, new[] { BagFeature.Diamond, 100 }, new[] { BagFeature.Diamond, 300 } };
        static readonly int[] Multiples = { 1, 2, 3 };
        // ResLevelFunction.peach.json's peachexp by the role's level.
        static readonly int[] PeachExp = { 0, 30, 30, 60, 60, 90, 90 };

        /// <summary>A guild's party: the day it opened (-1 none), its tier and end (unix seconds); the tier it opens by
        /// itself (0 none), the day it was picked and who picked it.</summary>
        class Party
        {
            public int Day = -1, Type, Auto, AutoDay;
            public long Ends;
            public Role AutoBy;
        }

        /// <summary>A member's peaches eaten on a day.</summary>
        public class Eaten
        {
            public int Day = -1, Times;
        }

        static readonly object s_lock = new object();
        static readonly Dictionary<GuildFeature.Guild, Party> s_parties = new Dictionary<GuildFeature.Guild, Party>();
        static readonly HashSet<long> s_eating = new HashSet<long>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_STATUS, call =>
            {
                GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
                call.Reply(new tortador.SCPackageBody { guildPantaohuiStatusRsp = g != null ? Status(call.World, g) : new tortador.SCGuildPanTaoHuiStatusRsp() });
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PANTAO_EAT_TIMES, call =>
            {
                call.Reply(new tortador.SCPackageBody { eatPantaoTimes = new tortador.SCEatPantaoTimesPush { times = call.Role != null ? EatenToday(call.Role).Times : 0 } });
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_OPEN, Open);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_EAT, Eat);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_AUTO, Auto);
            // The daily window's peach party (campaign 15, ResCampaignList.peach.json): 1 once the role ate today.
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_DAY_ACTIVE_INFO, (call, body) =>
            {
                if (call.Role == null)
                {
                    return;
                }
                if (body.activeTimesRsp == null)
                {
                    body.activeTimesRsp = new tortador.SCActiveTimesRsp();
                }
                body.activeTimesRsp.activeTimes.Add(new tortador.activeTimesItem { active_id = Campaign, times = EatenToday(call.Role).Times > 0 ? 1 : 0 });
            });
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_ENTER_VIEW, Entered);
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_ROLE_STATUS_CHANGE, (call, body) =>
            {
                tortador.CSRoleStatusChangeReq req = call.Body != null ? call.Body.roleStatusChangeReq : null;
                if (req == null || req.type != 0 || call.Role == null)
                {
                    return;
                }
                lock (s_lock)
                {
                    if (req.action == 1) s_eating.Add(call.Role.Rid);
                    else s_eating.Remove(call.Role.Rid);
                }
                tortador.SCActivityViewStatus status = new tortador.SCActivityViewStatus { rid = (int)call.Role.Rid, status = 5, statusData = req.action };
                foreach (Conn c in CityFeature.Others(call.World, call.Role))
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_VIEW_STATUS, new tortador.SCPackageBody { viewStatusRsp = status });
                }
            });
        }

        /// <summary>Those eating (sat down, not yet up) are shown eating to a role entering their view; the role
        /// entering eats nowhere yet.</summary>
        static void Entered(Call call, tortador.SCPackageBody body)
        {
            lock (s_lock)
            {
                if (call.Role != null)
                {
                    s_eating.Remove(call.Role.Rid);
                }
                foreach (tortador.SCActivityViewEnterNotify seen in body.viewEnterRsp != null ? body.viewEnterRsp.list : new List<tortador.SCActivityViewEnterNotify>())
                {
                    seen.eat_pantao_status = s_eating.Contains(seen.rid) ? 1 : 0;
                }
            }
        }

        static Party PartyOf(GuildFeature.Guild g)
        {
            Party p;
            if (!s_parties.TryGetValue(g, out p))
            {
                p = s_parties[g] = new Party();
            }
            return p;
        }

        static Eaten EatenToday(Role role)
        {
            Eaten e = role.Feature<Eaten>();
            lock (s_lock)
            {
                if (e.Day != World.Today())
                {
                    e.Day = World.Today();
                    e.Times = 0;
                }
                return e;
            }
        }

        /// <summary>The guild's party as the client reads it; a tier picked to open by itself opens it on a day it has
        /// not opened (the other online members told).</summary>
        static tortador.SCGuildPanTaoHuiStatusRsp Status(World world, GuildFeature.Guild g)
        {
            bool opened = false;
            tortador.SCGuildPanTaoHuiStatusRsp rsp = new tortador.SCGuildPanTaoHuiStatusRsp();
            long now = World.Now().ToUnixTimeSeconds();
            lock (s_lock)
            {
                Party p = PartyOf(g);
                if (p.Day != World.Today() && p.Auto > 0 && World.Today() > p.AutoDay && g.Level >= OpenLevel && p.AutoBy != null
                    && g.Members.Contains(p.AutoBy) && GuildFeature.JobOf(g, p.AutoBy) <= GuildFeature.ViceLeader
                    && BagFeature.Count(p.AutoBy, Costs[p.Auto - 1][0]) >= Costs[p.Auto - 1][1])
                {
                    List<tortador.BagItem> changed = new List<tortador.BagItem>();
                    BagFeature.Add(p.AutoBy, Costs[p.Auto - 1][0], -Costs[p.Auto - 1][1], changed);
                    p.Day = World.Today();
                    p.Type = p.Auto;
                    p.Ends = now + Lasts;
                    opened = true;
                    Log.Line("guild: \"" + g.Name + "\"'s peach party opens by itself, tier " + p.Type + ", paid by " + p.AutoBy.Name);
                    Conn c = world.OnlineConn(p.AutoBy);
                    if (c != null)
                    {
                        var body = new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush() };
                        body.bagChangePush.items.AddRange(changed);
                        Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, body);
                    }
                }
                rsp.auto_type = p.Auto;
                if (p.Day == World.Today())
                {
                    rsp.type = p.Type;
                    rsp.status = now < p.Ends ? 1 : 2;
                    rsp.rest_time = Math.Max(0, p.Ends - now);
                }
            }
            if (opened)
            {
                foreach (Conn c in GuildFeature.Online(world, g, r => true))
                {
                    Dispatcher.Push(c, tortador.CS_CMD.SC_LOGIC_CMD_PANTAOHUI_OPEN_PUSH, new tortador.SCPackageBody());
                }
            }
            return rsp;
        }

        /// <summary>The leader or vice leader opens the day's party of a tier (1-3) for its cost.</summary>
        static void Open(Call call)
        {
            tortador.CSGuildPanTaoHuiOpenReq req = call.Body != null ? call.Body.guildPantaohuiOpenReq : null;
            GuildFeature.Guild g = GuildFeature.Officer(call, GuildFeature.ViceLeader);
            if (g == null)
            {
                return;
            }
            if (req == null || req.type < 1 || req.type > Costs.Length)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            if (g.Level < OpenLevel)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_LEVEL_LACK);
                return;
            }
            int[] cost = Costs[req.type - 1];
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_lock)
            {
                Party p = PartyOf(g);
                if (p.Day == World.Today())
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_PANTAOHUI_OPENED);
                    return;
                }
                if (BagFeature.Count(call.Role, cost[0]) < cost[1])
                {
                    call.Fail(cost[0] == BagFeature.Diamond ? tortador.CS_ERRNO.ERRNO_DIAMOND_LESS : tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                    return;
                }
                BagFeature.Add(call.Role, cost[0], -cost[1], changed);
                p.Day = World.Today();
                p.Type = req.type;
                p.Ends = World.Now().ToUnixTimeSeconds() + Lasts;
            }
            Log.Line("guild: " + call.Role.Name + " opens \"" + g.Name + "\"'s peach party, tier " + req.type + ", for " + cost[1] + " of " + cost[0]);
            BagFeature.PushChange(call, changed);
            call.Reply();
            foreach (Conn c in GuildFeature.Online(call.World, g, r => r != call.Role))
            {
                Dispatcher.Push(c, tortador.CS_CMD.SC_LOGIC_CMD_PANTAOHUI_OPEN_PUSH, new tortador.SCPackageBody());
            }
        }

        /// <summary>A peach eaten while the guild's party is open: the day's peaches counted, its experience given.</summary>
        static void Eat(Call call)
        {
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            if (g == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            Eaten e = EatenToday(call.Role);
            int type;
            lock (s_lock)
            {
                Party p = PartyOf(g);
                if (p.Day != World.Today() || World.Now().ToUnixTimeSeconds() >= p.Ends)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_OPEN_PANTAO_TIME);
                    return;
                }
                if (e.Times >= PeachesADay)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_EAT_PANTAO_TIMES_LESS);
                    return;
                }
                e.Times++;
                type = p.Type;
            }
            int level = Math.Min(call.Role.Level, PeachExp.Length - 1);
            int exp = PeachExp[level] / PeachesADay * Multiples[type - 1];
            if (call.Role.Level >= MaxLevel)
            {
                exp = (int)(exp * MaxLevelRate);
            }
            Log.Line("guild: " + call.Role.Name + " eats peach " + e.Times + " at \"" + g.Name + "\"'s party, " + exp + " exp");
            TaskFeature.AddExp(call, exp);
            call.Reply(new tortador.SCPackageBody { eatPantaoTimes = new tortador.SCEatPantaoTimesPush { times = e.Times } });
        }

        /// <summary>The leader or vice leader picks the tier the party opens by itself (0 none).</summary>
        static void Auto(Call call)
        {
            tortador.CSGuildPanTaoHuiAuto req = call.Body != null ? call.Body.guildPantaohuiAuto : null;
            GuildFeature.Guild g = GuildFeature.Officer(call, GuildFeature.ViceLeader);
            if (g == null)
            {
                return;
            }
            if (req == null || req.type < 0 || req.type > Costs.Length)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_lock)
            {
                Party p = PartyOf(g);
                p.Auto = req.type;
                p.AutoBy = req.type > 0 ? call.Role : null;
                p.AutoDay = World.Today();
            }
            Log.Line("guild: " + call.Role.Name + " sets \"" + g.Name + "\"'s peach party to open by itself at tier " + req.type);
            call.Reply();
            foreach (Conn c in GuildFeature.Online(call.World, g, r => r != call.Role))
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PANTAOHUI_STATUS, new tortador.SCPackageBody { guildPantaohuiStatusRsp = Status(call.World, g) });
            }
        }
    }
}
