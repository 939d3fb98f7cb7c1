// Stand-in of the game's servers: guilds. It keeps each zone's guilds (name, level, leader, notice, members
// with their jobs, applicants, log) and answers: the role's own guild (GUILD_MINE_INFO, also pushed to a role
// when it is accepted), the guild list (GUILD_LIST), a guild's preview (GUILD_PREVIEW), the saved-guild option
// of the create window (GUILD_CREATE_OPTION: none kept), creating a guild (GUILD_CREATE: a name of its own, not
// empty, no spaces, for 500 coins or 100 diamonds taken from the bag; a role already in a guild is refused),
// applying (GUILD_APPLY_INFO, GUILD_APPLY: kept until the leader or vice leader accepts it, pushed to them as
// GUILD_APPLICANT_PUSH), the guild's info, members, applicants and log (GUILD_INFO, GUILD_MEMBERS,
// GUILD_APPLICANTS, GUILD_READ_LOG), accepting an applicant (GUILD_ACCEPT: the new member is pushed to the
// online members as GUILD_NEWER_PUSH with its log line as GUILD_LOG_PUSH, and the guild to the applicant as
// GUILD_MINE_INFO), renaming (GUILD_RENAME, the leader only, for a rename card or the diamonds of its price;
// pushed to the online members as GUILD_RENAME_PUSH), donations (GUILD_DONATE: the guild's exp and level, pushed
// to the online members as GUILD_LEVEL_PUSH, and the row's guild contribution, item 100095, to the donor for the day's
// first five, counted as the member's contribution; the guild info's donate_times), the members' logout time (0
// while online) and combat value (Combat.cs) (the treasure
// tower is GuildActivity.cs's, the dungeon GuildPworld.cs's); the members who gained the guild experience today by
// source, donation 1 and the dungeon 2 (GUILD_ADD_EXP_VALID, pushed to the online members as each gains it,
// GUILD_ADD_EXP_VALID_PUSH; the peach party is GuildPeach.cs's). A founding may crown its leader
// (CountryFeature.GuildFounded). Its management: jobs set (GUILD_PROMOT), the lead handed over (GUILD_TRANSFER),
// members kicked (GUILD_KICK_MEMBER) or leaving (GUILD_QUIT), the guild dissolved (GUILD_DISSOLVE), each pushed to
// the members it concerns; search (GUILD_SEARCH), one-key join (GUILD_ONE_KEY_ADD) and an application to a guild
// without review joining at once (an applicant accepted, founding or joining a guild leaves every guild's applicants,
// their officers online told: GUILD_APPLICANT_DELETED); all applicants rejected (GUILD_REJECT_ALL, the other officers
// online told: GUILD_APPLICANT_FLUSHED); the notice (GUILD_SET_NOTICE), the
// join condition (GUILD_SET_ADD_CONDITION) and the recruit call to the zone's roles without a guild (GUILD_RECRUIT).
// The guild's booty (what its dungeon's cities taken bring, GuildPworld.cs): listed (GUILD_ZLP_INFO), applied for by
// a member (GUILD_ZLP_REQ) and given to an applicant by an officer (GUILD_ZLP_FEN: into its bag); each change is
// pushed to the online members (GUILD_ZLP_NOTIFY).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class GuildFeature : IFeature
    {
        // The costs of tools/start-tables/rows/ResConstantList.guild.json (220002, 220003) and the member limit
        // of ResGuildList.guild.json's level 1.
        public const int CreateGold = 500;
        public const int CreateDiamond = 100;
        const int MemberLimit = 20;
        // Renaming takes a rename card (item 100270, HandleGuildReNameWindow) or the diamonds of constant 501536,
        // which ResConstantList ships no row of: the client reads 0 (ConstantsData.GetValue).
        const int RenameCard = 100270;
        const int RenameDiamond = 0;
        public const int Leader = 1, ViceLeader = 2, Elder = 3, Member = 4;
        // ResGuildList.guild.json's generalNum (elders) by level; one vice leader (GuildSys.OpMember).
        static readonly int[] Elders = { 0, 2, 3 };
        // GuildMemberKeyType.job: a member's job in GUILD_ATTRIBUTE_PUSH.
        const int KeyJob = 5;
        // GuildLogType: a new member (newer).
        const int LogNewer = 3;

        public class Guild
        {
            public int Id;
            public int Sid;
            public string Name;
            public int Level = 1;
            public long Exp;
            public string Notice = "";
            public int Audit = 1;
            public int NewerFight;      // the combat value a newcomer needs (the join condition)
            public long RecruitTime;    // the last recruit call
            public List<Role> Members = new List<Role>();
            public Dictionary<long, int> Jobs = new Dictionary<long, int>();
            public Dictionary<long, int> Contributed = new Dictionary<long, int>();   // each member's donations' contribution
            public List<tortador.GuildApplicant> Applicants = new List<tortador.GuildApplicant>();
            public List<tortador.GuildLog> Logs = new List<tortador.GuildLog>();
            public List<tortador.ZlpInfo> Booty = new List<tortador.ZlpInfo>();   // items, how many left, who applied
            public int GainedDay;                                                   // the day of Gained
            public Dictionary<int, HashSet<long>> Gained = new Dictionary<int, HashSet<long>>();   // by source, the members who gained it exp that day

            public Role LeaderRole
            {
                get { return Members.Find(r => Jobs[r.Rid] == Leader); }
            }
        }

        public class State
        {
            public Guild Guild;
            public int DonateDay, Donates;   // the day of the role's donations counted, and their count that day
        }

        static readonly List<Guild> s_guilds = new List<Guild>();
        static int s_nextId = 1;

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_MINE_INFO, MineInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_LIST, List);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PREVIEW, Preview);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_CREATE_OPTION, call =>
            {
                call.Reply(new tortador.SCPackageBody { guildShowCreateOptionRsp = new tortador.SCGuildShowCreateOptionRsp() });
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_CREATE, Create);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_APPLY_INFO, call =>
            {
                call.Reply(new tortador.SCPackageBody { guildApplyInfoRsp = new tortador.SCGuildApplyInfoRsp() });
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_APPLY, Apply);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_INFO, Info);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_MEMBERS, Members);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANTS, Applicants);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_READ_LOG, ReadLog);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ACCEPT, Accept);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_RENAME, Rename);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_DONATE, Donate);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_PROMOT, Promote);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_TRANSFER, Transfer);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_KICK_MEMBER, Kick);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_QUIT, Quit);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE, Dissolve);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_SEARCH, Search);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ONE_KEY_ADD, OneKeyAdd);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_REJECT_ALL, RejectAll);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_SET_NOTICE, SetNotice);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_SET_ADD_CONDITION, SetCondition);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_RECRUIT, Recruit);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_FIGHT_RANK_INFO, FightRank);
            // The treasure tower (GUILD_DICE_*) is GuildActivityFeature's, its dungeon GuildPworldFeature's, the peach party GuildPeachFeature's.
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_INFO, BootyList);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_REQ, ApplyBooty);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_FEN, ShareBooty);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ADD_EXP_VALID, call =>
            {
                tortador.SCGuildAddexpvalidRsp rsp = new tortador.SCGuildAddexpvalidRsp();
                Guild g = call.Role != null ? Of(call.Role) : null;
                if (g != null)
                {
                    lock (s_guilds)
                    {
                        foreach (int source in GainedToday(g).Keys)
                        {
                            rsp.valids.Add(new tortador.AddExpValid { source = source, num = g.Gained[source].Count });
                        }
                    }
                }
                call.Reply(new tortador.SCPackageBody { guildAddexpvalidRsp = rsp });
            });
        }

        /// <summary>The role's guild, or null.</summary>
        public static Guild Of(Role role)
        {
            lock (s_guilds)
            {
                return role.Feature<State>().Guild;
            }
        }

        static tortador.SCGuildMineInfoRsp Mine(Role role)
        {
            tortador.SCGuildMineInfoRsp rsp = new tortador.SCGuildMineInfoRsp();
            Guild g = role.Feature<State>().Guild;
            if (g != null)
            {
                rsp.gid = g.Id;
                rsp.info = new tortador.GuildMineInfo { job = g.Jobs[role.Rid] };
            }
            return rsp;
        }

        static void MineInfo(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            lock (s_guilds)
            {
                call.Reply(new tortador.SCPackageBody { guildMineInfoRsp = Mine(call.Role) });
            }
        }

        static tortador.GuildListItem Item(Guild g)
        {
            Role leader = g.LeaderRole;
            return new tortador.GuildListItem
            {
                id = g.Id, name = g.Name, level = g.Level, member_num = g.Members.Count,
                leader = (int)leader.Rid, leader_name = leader.Name, leader_avatar = leader.Model, leader_level = leader.Level,
            };
        }

        static void List(Call call)
        {
            tortador.CSGuildListReq req = call.Body != null ? call.Body.guildListReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCGuildListRsp rsp = new tortador.SCGuildListRsp();
            lock (s_guilds)
            {
                List<Guild> zone = s_guilds.FindAll(g => g.Sid == call.Role.Sid);
                rsp.g_num = zone.Count;
                for (int i = Math.Max(req.off, 0); i < zone.Count && i < req.off + req.num; i++)
                {
                    rsp.items.Add(Item(zone[i]));
                }
            }
            call.Reply(new tortador.SCPackageBody { guildListRsp = rsp });
        }

        static Guild Find(int sid, int gid)
        {
            return s_guilds.Find(g => g.Sid == sid && g.Id == gid);
        }

        static void Preview(Call call)
        {
            tortador.CSGuildPreviewReq req = call.Body != null ? call.Body.guildPreviewReq : null;
            lock (s_guilds)
            {
                Guild g = call.Role != null && req != null ? Find(call.Role.Sid, req.gid) : null;
                if (g == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                tortador.SCGuildPreviewRsp rsp = new tortador.SCGuildPreviewRsp
                {
                    rank = Rank(g), level = g.Level, name = g.Name, member_num = g.Members.Count, exp = (int)g.Exp, notice = g.Notice,
                };
                foreach (Role r in g.Members)
                {
                    rsp.members.Add(new tortador.GuildPreviewMember { rid = (int)r.Rid, name = r.Name, level = r.Level, job = g.Jobs[r.Rid], avatar = r.Model });
                }
                call.Reply(new tortador.SCPackageBody { guildPreviewRsp = rsp });
            }
        }

        /// <summary>A guild's place in its zone's list (1-based, by founding).</summary>
        static int Rank(Guild g)
        {
            return s_guilds.FindAll(x => x.Sid == g.Sid).IndexOf(g) + 1;
        }

        static void Create(Call call)
        {
            tortador.CSGuildCreateReq req = call.Body != null ? call.Body.guildCreateReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            string name = req.name ?? "";
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            Guild g;
            lock (s_guilds)
            {
                if (call.Role.Feature<State>().Guild != null)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_GUILD);
                    return;
                }
                if (name.Length == 0 || name.Contains(" "))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_NAME_INVALID);
                    return;
                }
                if (s_guilds.Exists(x => x.Sid == call.Role.Sid && x.Name == name))
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_NAME_DUPLICATION);
                    return;
                }
                int item = req.cost == 2 ? BagFeature.Diamond : BagFeature.Coin;
                int cost = req.cost == 2 ? CreateDiamond : CreateGold;
                if (BagFeature.Count(call.Role, item) < cost)
                {
                    call.Fail(req.cost == 2 ? tortador.CS_ERRNO.ERRNO_DIAMOND_LESS : tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                    return;
                }
                BagFeature.Add(call.Role, item, -cost, changed);
                g = new Guild { Id = s_nextId++, Sid = call.Role.Sid, Name = name };
                g.Members.Add(call.Role);
                g.Jobs[call.Role.Rid] = Leader;
                s_guilds.Add(g);
                call.Role.Feature<State>().Guild = g;
                s_guilds.ForEach(o => DropApplicant(call.World, o, call.Role.Rid));
            }
            BagFeature.PushChange(call, changed);
            Log.Line("guild: " + call.Role.Name + " founds \"" + name + "\" (" + g.Id + ", rid " + call.Role.Rid + ")");
            call.Reply();
            // A kingless country crowns its first guild's leader (CountryFeature).
            CountryFeature.GuildFounded(call.World, call.Role);
        }

        static void Apply(Call call)
        {
            tortador.CSGuildApplyReq req = call.Body != null ? call.Body.guildApplyReq : null;
            List<Conn> officers;
            tortador.GuildApplicant a;
            lock (s_guilds)
            {
                Guild g = call.Role != null && req != null ? Find(call.Role.Sid, req.gid) : null;
                if (g == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (call.Role.Feature<State>().Guild != null)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_GUILD);
                    return;
                }
                if (g.Applicants.Exists(x => x.rid == call.Role.Rid))
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_APPLY_AGAIN);
                    return;
                }
                if (Combat.Of(call.Role) < g.NewerFight)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_NEWER_FIGHT);
                    return;
                }
                // A guild that lets newcomers in without review takes the role at once (gid set: joined).
                if (g.Audit == 0 && g.Members.Count < MemberLimit)
                {
                    Log.Line("guild: " + call.Role.Name + " joins \"" + g.Name + "\"");
                    Join(call.World, g, call.Role, false);
                    call.Reply(new tortador.SCPackageBody { guildApplyRsp = new tortador.SCGuildApplyRsp { gid = g.Id } });
                    return;
                }
                a = new tortador.GuildApplicant
                {
                    rid = (int)call.Role.Rid, name = call.Role.Name, level = call.Role.Level, avatar = call.Role.Model,
                    atime = World.Now().ToUnixTimeSeconds(),
                };
                g.Applicants.Add(a);
                officers = Online(call.World, g, r => g.Jobs[r.Rid] <= 2);
                Log.Line("guild: " + call.Role.Name + " applies to \"" + g.Name + "\"");
            }
            // gid 0: the application waits for the guild's answer.
            call.Reply(new tortador.SCPackageBody { guildApplyRsp = new tortador.SCGuildApplyRsp() });
            foreach (Conn c in officers)
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_PUSH,
                    new tortador.SCPackageBody { guildApplicantPush = new tortador.SCGuildApplicantPush { applicant = a } });
            }
        }

        // tools/start-tables/rows/ResGuildDonateList.guild2.json: id -> cost item, its count, the guild exp it adds,
        // the guild contribution (item Contribution) it gives; ResGuildList.guild.json: the exp each level needs.
        static readonly Dictionary<int, int[]> Donations = new Dictionary<int, int[]>
        {
            { 1, new[] { BagFeature.Coin, 100, 1000, 10 } },
            { 2, new[] { BagFeature.Diamond, 50, 2000, 100 } },
        };
        const int Contribution = 100095;
        // ResConstantList's 501209: the donations a day that still give their items (HandleCountryDonateWindow).
        const int RewardedDonations = 5;
        static readonly int[] LevelExp = { 0, 1000, 2000 };

        /// <summary>
        /// A donation to the role's guild (GUILD_DONATE): its cost taken from the bag, its exp added to the guild,
        /// which rises a level for each level's exp it gathers; the guild's level and exp are pushed to the online
        /// members (GUILD_LEVEL_PUSH).
        /// </summary>
        static void Donate(Call call)
        {
            tortador.CSGuildDonate req = call.Body != null ? call.Body.guildDonate : null;
            Guild g = call.Role != null ? Of(call.Role) : null;
            int[] row;
            if (g == null || req == null || !Donations.TryGetValue(req.id, out row))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCGuildLevelPush push;
            lock (s_guilds)
            {
                if (BagFeature.Count(call.Role, row[0]) < row[1])
                {
                    call.Fail(row[0] == BagFeature.Coin ? tortador.CS_ERRNO.ERRNO_GOLD_LESS : tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, row[0], -row[1], changed);
                int given = DonatesToday(call.Role) < RewardedDonations ? row[3] : 0;
                call.Role.Feature<State>().Donates++;
                BagFeature.Add(call.Role, Contribution, given, changed);
                int had;
                g.Contributed.TryGetValue(call.Role.Rid, out had);
                g.Contributed[call.Role.Rid] = had + given;
                GainExp(g, row[2]);
                Gained(call.World, g, call.Role, 1);
                push = new tortador.SCGuildLevelPush { level = g.Level, exp = (int)g.Exp };
                Log.Line("guild: " + call.Role.Name + " donates " + row[1] + " of item " + row[0] + " to \"" + g.Name + "\", level " + g.Level + ", exp " + g.Exp + ", contribution " + given);
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
            foreach (Conn c in Online(call.World, g, r => true))
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_LEVEL_PUSH, new tortador.SCPackageBody { guildLevelPush = push });
            }
        }

        /// <summary>The members who gained the guild experience today, by source (donation 1, its dungeon 2).</summary>
        static Dictionary<int, HashSet<long>> GainedToday(Guild g)
        {
            if (g.GainedDay != World.Today())
            {
                g.GainedDay = World.Today();
                g.Gained.Clear();
            }
            return g.Gained;
        }

        /// <summary>Member r gained g experience from source: its members online are told how many did today.</summary>
        public static void Gained(World world, Guild g, Role r, int source)
        {
            tortador.AddExpValid valid;
            lock (s_guilds)
            {
                HashSet<long> rids;
                if (!GainedToday(g).TryGetValue(source, out rids))
                {
                    g.Gained[source] = rids = new HashSet<long>();
                }
                rids.Add(r.Rid);
                valid = new tortador.AddExpValid { source = source, num = rids.Count };
            }
            foreach (Conn c in Online(world, g, m => true))
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ADD_EXP_VALID_PUSH,
                    new tortador.SCPackageBody { guildAddexpvalidPushRsp = new tortador.SCGuildAddexpvalidPushRsp { valid = valid } });
            }
        }

        /// <summary>The role's donations today (the guild info's donate_times).</summary>
        static int DonatesToday(Role r)
        {
            State s = r.Feature<State>();
            if (s.DonateDay != World.Today())
            {
                s.DonateDay = World.Today();
                s.Donates = 0;
            }
            return s.Donates;
        }

        /// <summary>The role's job in the guild.</summary>
        public static int JobOf(Guild g, Role r)
        {
            lock (s_guilds)
            {
                return g.Jobs[r.Rid];
            }
        }

        /// <summary>Adds exp to the guild, which rises a level for each level's exp it gathers.</summary>
        public static void GainExp(Guild g, long exp)
        {
            lock (s_guilds)
            {
                g.Exp += exp;
                while (g.Level < LevelExp.Length - 1 && g.Exp >= LevelExp[g.Level])
                {
                    g.Exp -= LevelExp[g.Level];
                    g.Level++;
                }
            }
        }

        /// <summary>The online connections of a guild's members that match.</summary>
        public static List<Conn> Online(World world, Guild g, Predicate<Role> match)
        {
            List<Conn> conns = new List<Conn>();
            foreach (Role r in g.Members)
            {
                Conn c = world.OnlineConn(r);
                if (c != null && match(r))
                {
                    conns.Add(c);
                }
            }
            return conns;
        }

        /// <summary>The caller's guild, or a failed reply (and null) when it has none.</summary>
        static Guild Own(Call call)
        {
            Guild g = call.Role != null ? call.Role.Feature<State>().Guild : null;
            if (g == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
            }
            return g;
        }

        static void Info(Call call)
        {
            lock (s_guilds)
            {
                Guild g = Own(call);
                if (g == null)
                {
                    return;
                }
                Role leader = g.LeaderRole;
                call.Reply(new tortador.SCPackageBody
                {
                    guildInfoRsp = new tortador.SCGuildInfoRsp
                    {
                        id = g.Id, name = g.Name, level = g.Level, exp = g.Exp, rank = Rank(g), member_num = g.Members.Count,
                        notice = g.Notice, audit = g.Audit, leader = leader.Rid, leader_name = leader.Name,
                        leader_avatar = leader.Model, leader_level = leader.Level, donate_times = DonatesToday(call.Role),
                        newer_fight = g.NewerFight, recruit_time = g.RecruitTime,
                        collect_time_id = GuildActivityFeature.CollectTimeOf(g),   // the guild2 part's
                        collection_open_real_time = GuildActivityFeature.CollectionOpenOf(g), today_collected = GuildActivityFeature.CollectedToday(g),   // the collect part's
                    },
                });
            }
        }

        /// <summary>A member as the member list shows it: logout_time 0 while online (HandleGuildMenuWindow greys the others),
        /// its combat value (Combat.cs).</summary>
        static tortador.GuildMember MemberOf(World world, Guild g, Role r)
        {
            int contributed;
            g.Contributed.TryGetValue(r.Rid, out contributed);
            return new tortador.GuildMember
            {
                rid = (int)r.Rid, name = r.Name, level = r.Level, avatar = r.Model, job = g.Jobs[r.Rid],
                logout_time = world.OnlineConn(r) != null ? 0 : r.LogoutTime, contribute = contributed, fight = Combat.Of(r),
            };
        }

        static void Members(Call call)
        {
            lock (s_guilds)
            {
                Guild g = Own(call);
                if (g == null)
                {
                    return;
                }
                tortador.SCGuildMembersRsp rsp = new tortador.SCGuildMembersRsp();
                foreach (Role r in g.Members)
                {
                    rsp.members.Add(MemberOf(call.World, g, r));
                }
                call.Reply(new tortador.SCPackageBody { guildMembersRsp = rsp });
            }
        }

        static void Applicants(Call call)
        {
            lock (s_guilds)
            {
                Guild g = Own(call);
                if (g == null)
                {
                    return;
                }
                tortador.SCGuildApplicantsRsp rsp = new tortador.SCGuildApplicantsRsp();
                rsp.applicants.AddRange(g.Applicants);
                call.Reply(new tortador.SCPackageBody { guildApplicantsRsp = rsp });
            }
        }

        static void ReadLog(Call call)
        {
            lock (s_guilds)
            {
                Guild g = Own(call);
                if (g == null)
                {
                    return;
                }
                tortador.SCGuildReadLogRsp rsp = new tortador.SCGuildReadLogRsp();
                rsp.logs.AddRange(g.Logs);
                call.Reply(new tortador.SCPackageBody { guildReadLogRsp = rsp });
            }
        }

        static void Accept(Call call)
        {
            tortador.CSGuildAcceptReq req = call.Body != null ? call.Body.guildAcceptReq : null;
            lock (s_guilds)
            {
                Guild g = Own(call);
                if (g == null)
                {
                    return;
                }
                if (req == null || g.Jobs[call.Role.Rid] > 2)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_JOB_INVILID);
                    return;
                }
                tortador.GuildApplicant a = g.Applicants.Find(x => x.rid == req.rid);
                Role r = a != null ? call.World.RolesOf(g.Sid).Find(x => x.Rid == req.rid) : null;
                if (r == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                    return;
                }
                DropApplicant(call.World, g, a.rid);
                if (r.Feature<State>().Guild != null)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_ALREADY_MEMBER);
                    return;
                }
                if (g.Members.Count >= MemberLimit)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_MEMBER_FLOAT);
                    return;
                }
                Log.Line("guild: " + call.Role.Name + " accepts " + r.Name + " into \"" + g.Name + "\" (rid " + r.Rid + ")");
                call.Reply();
                Join(call.World, g, r, true);
            }
        }

        /// <summary>
        /// Makes the role a member: its log line kept, the new member pushed to the online members (GUILD_NEWER_PUSH,
        /// GUILD_LOG_PUSH) and, when told, the guild to the newcomer (GUILD_MINE_INFO; a joiner's own reply tells it).
        /// </summary>
        static void Join(World world, Guild g, Role r, bool tell)
        {
            List<Conn> members = Online(world, g, x => true);
            g.Members.Add(r);
            g.Jobs[r.Rid] = Member;
            s_guilds.ForEach(o => DropApplicant(world, o, r.Rid));
            // The log is kept newest first, as the client reads it.
            tortador.GuildLog log = new tortador.GuildLog { op = LogNewer, name_1 = r.Name, time = (int)World.Now().ToUnixTimeSeconds() };
            g.Logs.Insert(0, log);
            r.Feature<State>().Guild = g;
            tortador.GuildMember m = MemberOf(world, g, r);
            Conn newcomer = world.OnlineConn(r);
            foreach (Conn c in members)
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_NEWER_PUSH,
                    new tortador.SCPackageBody { guildNewerPush = new tortador.SCGuildNewerPush { newer = m } });
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_LOG_PUSH,
                    new tortador.SCPackageBody { guildLogPush = new tortador.SCGuildLogPush { item = log } });
            }
            if (tell && newcomer != null)
            {
                Dispatcher.Push(newcomer, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_MINE_INFO,
                    new tortador.SCPackageBody { guildMineInfoRsp = Mine(r) });
            }
        }

        /// <summary>Takes rid off g's applicants: its officers online are told (GUILD_APPLICANT_DELETED).</summary>
        static void DropApplicant(World world, Guild g, long rid)
        {
            if (g.Applicants.RemoveAll(x => x.rid == rid) > 0)
            {
                foreach (Conn c in Online(world, g, r => g.Jobs[r.Rid] <= ViceLeader))
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_DELETED,
                        new tortador.SCPackageBody { guildApplicantDeleted = new tortador.SCGuildApplicantDeleted { rid = (int)rid } });
                }
            }
        }

        static void Rename(Call call)
        {
            tortador.CSGuildRenameReq req = call.Body != null ? call.Body.guildRenameReq : null;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_guilds)
            {
                Guild g = Own(call);
                if (g == null)
                {
                    return;
                }
                string name = req != null ? req.name ?? "" : "";
                if (g.Jobs[call.Role.Rid] != Leader)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_JOB_INVILID);
                    return;
                }
                int item = req.isItem ? RenameCard : BagFeature.Diamond;
                int cost = req.isItem ? 1 : RenameDiamond;
                if (BagFeature.Count(call.Role, item) < cost)
                {
                    call.Fail(req.isItem ? tortador.CS_ERRNO.ERRNO_ITEM_LESS : tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                if (name.Length == 0 || name.Contains(" "))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_NAME_INVALID);
                    return;
                }
                if (s_guilds.Exists(x => x.Sid == g.Sid && x.Name == name))
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_NAME_DUPLICATION);
                    return;
                }
                Log.Line("guild: \"" + g.Name + "\" renamed \"" + name + "\" by " + call.Role.Name);
                g.Name = name;
                if (cost > 0)
                {
                    BagFeature.Add(call.Role, item, -cost, changed);
                    BagFeature.PushChange(call, changed);
                }
                call.Reply();
                foreach (Conn c in Online(call.World, g, x => true))
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_RENAME_PUSH,
                        new tortador.SCPackageBody { guildRenamePushRsp = new tortador.SCGuildRenamePushRsp { newname = name } });
                }
            }
        }
        /// <summary>
        /// The guilds that vie for a kingless throne (GUILD_FIGHT_RANK_INFO, the main city's king icon while the client
        /// knows no king): the guilds of the role's zone whose leader is of its country, by their members' combat
        /// value summed (Combat.cs), from the request's start (1-based) for its num.
        /// </summary>
        static void FightRank(Call call)
        {
            tortador.CSGuildFightRankInfo req = call.Body != null ? call.Body.guildFightRankInfo : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.GuildFightRankItem> items = new List<tortador.GuildFightRankItem>();
            lock (s_guilds)
            {
                foreach (Guild g in s_guilds.FindAll(x => x.Sid == call.Role.Sid && x.LeaderRole.Country == call.Role.Country))
                {
                    Role leader = g.LeaderRole;
                    int fight = 0;
                    g.Members.ForEach(r => fight += Combat.Of(r));
                    items.Add(new tortador.GuildFightRankItem
                    {
                        gid = g.Id, name = g.Name, level = g.Level, leader_name = leader.Name, leader_avatar = leader.Model, fight = fight,
                    });
                }
            }
            items.Sort((x, y) => y.fight.CompareTo(x.fight));
            tortador.SCGuildFightRankInfoRsp rsp = new tortador.SCGuildFightRankInfoRsp();
            for (int i = Math.Max(req.start, 1) - 1; i < items.Count && i < req.start - 1 + req.num; i++)
            {
                items[i].rank = i + 1;
                rsp.infos.Add(items[i]);
            }
            call.Reply(new tortador.SCPackageBody { guildFightRankInfoRsp = rsp });
        }

        /// <summary>The caller's guild when its job is at least the given one (a lower number ranks higher), or a
        /// failed reply (and null): a post that cannot do it is refused with ERROR_GUILD_JOB_INVILID (68009), as
        /// Accept and Rename refuse it.</summary>
        public static Guild Officer(Call call, int job)
        {
            lock (s_guilds)
            {
                Guild g = Own(call);
                if (g != null && g.Jobs[call.Role.Rid] > job)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_JOB_INVILID);
                    return null;
                }
                return g;
            }
        }

        /// <summary>Adds num of item to the guild's booty (the dungeon's city taken: its finishReward).</summary>
        public static void AddBooty(World world, Guild g, int item, int num)
        {
            lock (s_guilds)
            {
                tortador.ZlpInfo b = g.Booty.Find(x => x.itemid == item);
                if (b == null)
                {
                    g.Booty.Add(b = new tortador.ZlpInfo { itemid = item });
                }
                b.num += num;
            }
            NotifyBooty(world, g);
        }

        /// <summary>The guild's booty: its items, how many are left, who applied.</summary>
        static tortador.SCPackageBody Booty(Guild g)
        {
            var rsp = new tortador.SCGuildZlpInfoRsp();
            lock (s_guilds)
            {
                foreach (tortador.ZlpInfo b in g.Booty)
                {
                    var copy = new tortador.ZlpInfo { itemid = b.itemid, num = b.num };
                    copy.reqRole.AddRange(b.reqRole);
                    rsp.items.Add(copy);
                }
            }
            return new tortador.SCPackageBody { guildZlpInfoRsp = rsp };
        }

        /// <summary>The booty changed: pushed to the online members (GUILD_ZLP_NOTIFY, GuildSys.OnBootyInfoChanged).</summary>
        static void NotifyBooty(World world, Guild g)
        {
            foreach (Conn c in Online(world, g, r => true))
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ZLP_NOTIFY, Booty(g));
            }
        }

        // The guild's booty (GuildSys.PullBootyList, HandleGuildShopWindow).
        static void BootyList(Call call)
        {
            Guild g;
            lock (s_guilds)
            {
                g = Own(call);
            }
            if (g != null)
            {
                call.Reply(Booty(g));
            }
        }

        // A member applies for an item of the booty (GUILD_ZLP_REQ): one application at a time, so an earlier
        // one elsewhere is withdrawn (GuildSys.ApplyBooty confirms the switch).
        static void ApplyBooty(Call call)
        {
            tortador.CSGuildZlpSqReq req = call.Body != null ? call.Body.guildZlpSqReq : null;
            Guild g;
            lock (s_guilds)
            {
                g = Own(call);
                if (g == null)
                {
                    return;
                }
                tortador.ZlpInfo b = req != null ? g.Booty.Find(x => x.itemid == req.itemid) : null;
                if (b == null || b.num <= 0)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                foreach (tortador.ZlpInfo other in g.Booty)
                {
                    other.reqRole.Remove(call.Role.Rid);
                }
                b.reqRole.Add(call.Role.Rid);
                Log.Line("guild: " + call.Role.Name + " applies for booty " + b.itemid + " of \"" + g.Name + "\"");
            }
            call.Reply();
            NotifyBooty(call.World, g);
        }

        // An officer with the Assign right (leader, vice leader, elder: GuildSys.InitTitleOperatorMap) gives one of
        // an item of the booty to a member who applied for it (GUILD_ZLP_FEN): into its bag, its application done.
        static void ShareBooty(Call call)
        {
            tortador.CSGuilZlpFenReq req = call.Body != null ? call.Body.guildZlpFenReq : null;
            Guild g = Officer(call, Elder);
            if (g == null)
            {
                return;
            }
            Role to;
            lock (s_guilds)
            {
                tortador.ZlpInfo b = req != null ? g.Booty.Find(x => x.itemid == req.itemid) : null;
                to = req != null ? g.Members.Find(r => r.Rid == req.rid) : null;
                if (b == null || b.num <= 0 || to == null || !b.reqRole.Contains(to.Rid))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                b.num--;
                b.reqRole.Remove(to.Rid);
                Log.Line("guild: " + call.Role.Name + " gives booty " + b.itemid + " to " + to.Name + ", " + b.num + " left");
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            BagFeature.Add(to, req.itemid, 1, changed);
            if (to == call.Role)
            {
                BagFeature.PushChange(call, changed);
            }
            else
            {
                var body = new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush() };
                body.bagChangePush.items.AddRange(changed);
                call.World.PushTo(to, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, body);
            }
            call.Reply();
            NotifyBooty(call.World, g);
        }

        /// <summary>The member of the guild with the rid, or a failed reply (and null).</summary>
        static Role MemberRole(Call call, Guild g, long rid)
        {
            Role r = g.Members.Find(x => x.Rid == rid);
            if (r == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_NOT_MEMBER);
            }
            return r;
        }

        /// <summary>Takes the role out of its guild.</summary>
        static void Leave(Guild g, Role r)
        {
            g.Members.Remove(r);
            g.Jobs.Remove(r.Rid);
            g.Contributed.Remove(r.Rid);
            r.Feature<State>().Guild = null;
        }

        /// <summary>Pushes the body to the guild's online members but the caller.</summary>
        static void PushOthers(Call call, Guild g, tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            foreach (Conn c in Online(call.World, g, r => r != call.Role))
            {
                Dispatcher.Push(c, cmd, body);
            }
        }

        /// <summary>
        /// A member's job set (GUILD_PROMOT): by the leader or vice leader, of a member below it, to a job below it
        /// (vice leader, elder or member); one vice leader and the level's elders (ResGuildList's generalNum) at most;
        /// any other job is refused (ERROR_GUILD_JOB_INVILID). The others see it as GUILD_ATTRIBUTE_PUSH (job).
        /// </summary>
        static void Promote(Call call)
        {
            tortador.CSGuildPromoteReq req = call.Body != null ? call.Body.guildPromoteReq : null;
            lock (s_guilds)
            {
                Guild g = Officer(call, ViceLeader);
                Role r = g != null && req != null ? MemberRole(call, g, req.rid) : null;
                if (r == null)
                {
                    return;
                }
                int mine = g.Jobs[call.Role.Rid];
                if (req.job <= mine || req.job > Member || g.Jobs[r.Rid] <= mine || g.Jobs[r.Rid] == req.job)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_JOB_INVILID);
                    return;
                }
                int holders = 0;
                foreach (int j in g.Jobs.Values)
                {
                    holders += j == req.job ? 1 : 0;
                }
                if (req.job == ViceLeader && holders >= 1)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_VICE_LEADER_FLOAT);
                    return;
                }
                if (req.job == Elder && holders >= Elders[g.Level])
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_GENERAL_FLOAT);
                    return;
                }
                g.Jobs[r.Rid] = req.job;
                Log.Line("guild: " + call.Role.Name + " sets " + r.Name + "'s job in \"" + g.Name + "\" to " + req.job);
                call.Reply();
                PushOthers(call, g, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_ATTRIBUTE_PUSH, new tortador.SCPackageBody
                {
                    guildAttributePush = new tortador.SCGuildAttributePush { rid = (int)r.Rid, key = KeyJob, ivalue = req.job },
                });
            }
        }

        /// <summary>The lead handed to a member (GUILD_TRANSFER, the leader only): the old leader takes the member's
        /// job; all online members (the giver too) are told (GUILD_TRANSFER_PUSH).</summary>
        static void Transfer(Call call)
        {
            tortador.CSGuildTransferReq req = call.Body != null ? call.Body.guildTransferReq : null;
            lock (s_guilds)
            {
                Guild g = Officer(call, Leader);
                Role r = g != null && req != null ? MemberRole(call, g, req.rid) : null;
                if (r == null)
                {
                    return;
                }
                if (r == call.Role)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_NEEDNOT_LEADER);
                    return;
                }
                g.Jobs[call.Role.Rid] = g.Jobs[r.Rid];
                g.Jobs[r.Rid] = Leader;
                Log.Line("guild: " + call.Role.Name + " hands \"" + g.Name + "\" to " + r.Name);
                call.Reply();
                foreach (Conn c in Online(call.World, g, x => true))
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_TRANSFER_PUSH,
                        new tortador.SCPackageBody { guildTransferPush = new tortador.SCGuildTransferPush { rid = (int)r.Rid } });
                }
            }
        }

        /// <summary>A member put out (GUILD_KICK_MEMBER) by the leader or vice leader, of a member below it; the
        /// others, the kicked role among them, are told (GUILD_KICKED_PUSH).</summary>
        static void Kick(Call call)
        {
            tortador.CSGuildKickMemberReq req = call.Body != null ? call.Body.guildKickMemberReq : null;
            lock (s_guilds)
            {
                Guild g = Officer(call, ViceLeader);
                Role r = g != null && req != null ? MemberRole(call, g, req.rid) : null;
                if (r == null)
                {
                    return;
                }
                if (g.Jobs[r.Rid] <= g.Jobs[call.Role.Rid])
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_JOB_INVILID);
                    return;
                }
                List<Conn> told = Online(call.World, g, x => x != call.Role);
                Leave(g, r);
                Log.Line("guild: " + call.Role.Name + " kicks " + r.Name + " out of \"" + g.Name + "\"");
                call.Reply();
                foreach (Conn c in told)
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_KICKED_PUSH,
                        new tortador.SCPackageBody { guildKickedPush = new tortador.SCGuildKickedPush { rid = (int)r.Rid } });
                }
            }
        }

        /// <summary>A member leaves (GUILD_QUIT; the leader dissolves instead, GuildSys.DisbandOrQuitGuild); the
        /// others are told (GUILD_QUIT_PUSH).</summary>
        static void Quit(Call call)
        {
            lock (s_guilds)
            {
                Guild g = Own(call);
                if (g == null)
                {
                    return;
                }
                if (g.Jobs[call.Role.Rid] == Leader)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_JOB_INVILID);
                    return;
                }
                Leave(g, call.Role);
                Log.Line("guild: " + call.Role.Name + " quits \"" + g.Name + "\"");
                call.Reply();
                foreach (Conn c in Online(call.World, g, x => true))
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_QUIT_PUSH,
                        new tortador.SCPackageBody { guildQuitPush = new tortador.SCGuildQuitPush { rid = (int)call.Role.Rid } });
                }
            }
        }

        /// <summary>The guild dissolved by its leader (GUILD_DISSOLVE; no guild is kept for a later founding, the
        /// create window's option stays empty); the other members are told (GUILD_DISSOLVE_PUSH).</summary>
        static void Dissolve(Call call)
        {
            lock (s_guilds)
            {
                Guild g = Officer(call, Leader);
                if (g == null)
                {
                    return;
                }
                List<Conn> told = Online(call.World, g, x => x != call.Role);
                foreach (Role r in g.Members.ToArray())
                {
                    Leave(g, r);
                }
                s_guilds.Remove(g);
                Log.Line("guild: " + call.Role.Name + " dissolves \"" + g.Name + "\"");
                call.Reply();
                foreach (Conn c in told)
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_DISSOLVE_PUSH, new tortador.SCPackageBody());
                }
            }
        }

        /// <summary>The zone's guilds whose name holds the text (GUILD_SEARCH).</summary>
        static void Search(Call call)
        {
            tortador.CSGuildSearchReq req = call.Body != null ? call.Body.guildSearchReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCGuildSearchRsp rsp = new tortador.SCGuildSearchRsp();
            lock (s_guilds)
            {
                foreach (Guild g in s_guilds.FindAll(x => x.Sid == call.Role.Sid && x.Name.Contains(req.name ?? "")))
                {
                    rsp.items.Add(Item(g));
                }
            }
            call.Reply(new tortador.SCPackageBody { guildSearchRsp = rsp });
        }

        /// <summary>One-key join (GUILD_ONE_KEY_ADD): the first guild of the zone that takes newcomers without review,
        /// has room and asks no more combat value than the role's; gid 0 when none does.</summary>
        static void OneKeyAdd(Call call)
        {
            lock (s_guilds)
            {
                if (call.Role == null || call.Role.Feature<State>().Guild != null)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_GUILD);
                    return;
                }
                Guild g = s_guilds.Find(x => x.Sid == call.Role.Sid && x.Audit == 0 && x.Members.Count < MemberLimit
                    && x.NewerFight <= Combat.Of(call.Role));
                if (g != null)
                {
                    Log.Line("guild: " + call.Role.Name + " joins \"" + g.Name + "\"");
                    Join(call.World, g, call.Role, false);
                }
                call.Reply(new tortador.SCPackageBody { guildOneKeyAddRsp = new tortador.SCGuildOneKeyAddRsp { gid = g != null ? g.Id : 0 } });
            }
        }

        /// <summary>All applicants turned down at once (GUILD_REJECT_ALL, the leader or vice leader).</summary>
        static void RejectAll(Call call)
        {
            lock (s_guilds)
            {
                Guild g = Officer(call, ViceLeader);
                if (g == null)
                {
                    return;
                }
                Log.Line("guild: " + call.Role.Name + " rejects " + g.Applicants.Count + " applicants of \"" + g.Name + "\"");
                g.Applicants.Clear();
                call.Reply();
                foreach (Conn c in Online(call.World, g, r => g.Jobs[r.Rid] <= ViceLeader && r != call.Role))
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_APPLICANT_FLUSHED, new tortador.SCPackageBody());
                }
            }
        }

        /// <summary>The guild's notice (GUILD_SET_NOTICE, the leader or vice leader); the others see it
        /// (GUILD_NOTICE_PUSH).</summary>
        static void SetNotice(Call call)
        {
            tortador.CSGuildSetNoticeReq req = call.Body != null ? call.Body.guildSetNoticeReq : null;
            lock (s_guilds)
            {
                Guild g = req != null ? Officer(call, ViceLeader) : null;
                if (g == null)
                {
                    return;
                }
                g.Notice = req.notice ?? "";
                Log.Line("guild: " + call.Role.Name + " sets the notice of \"" + g.Name + "\": " + g.Notice);
                call.Reply();
                PushOthers(call, g, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_NOTICE_PUSH,
                    new tortador.SCPackageBody { guildNoticePush = new tortador.SCGuildNoticePush { notice = g.Notice } });
            }
        }

        /// <summary>The join condition (GUILD_SET_ADD_CONDITION, the leader or vice leader): the combat value a
        /// newcomer needs and whether it joins without review (audit 0); the others see it (GUILD_AUDIT_PUSH).</summary>
        static void SetCondition(Call call)
        {
            tortador.CSGuildSetAddConditionReq req = call.Body != null ? call.Body.guildSetAddConditionReq : null;
            lock (s_guilds)
            {
                Guild g = req != null ? Officer(call, ViceLeader) : null;
                if (g == null)
                {
                    return;
                }
                g.NewerFight = Math.Max(req.fight, 0);
                g.Audit = req.audit != 0 ? 1 : 0;
                Log.Line("guild: " + call.Role.Name + " sets the join condition of \"" + g.Name + "\": combat " + g.NewerFight + ", audit " + g.Audit);
                call.Reply();
                PushOthers(call, g, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_AUDIT_PUSH,
                    new tortador.SCPackageBody { guildAuditPush = new tortador.SCGuildAuditPush { fight = g.NewerFight, audit = g.Audit } });
            }
        }

        /// <summary>A recruit call (GUILD_RECRUIT, the leader or vice leader, once each ResConstantList interval, which
        /// the client counts from recruit_time): pushed to the zone's online roles without a guild
        /// (GUILD_RECRUIT_PUSH).</summary>
        static void Recruit(Call call)
        {
            List<Conn> told = new List<Conn>();
            tortador.SCGuildRecuritPush push;
            lock (s_guilds)
            {
                Guild g = Officer(call, ViceLeader);
                if (g == null)
                {
                    return;
                }
                g.RecruitTime = World.Now().ToUnixTimeSeconds();
                push = new tortador.SCGuildRecuritPush { id = g.Id, name = g.Name, notice = g.Notice, fight = g.NewerFight };
                foreach (Role r in call.World.RolesOf(g.Sid))
                {
                    Conn c = call.World.OnlineConn(r);
                    if (c != null && r.Feature<State>().Guild == null)
                    {
                        told.Add(c);
                    }
                }
                Log.Line("guild: " + call.Role.Name + " recruits for \"" + g.Name + "\"");
            }
            call.Reply();
            foreach (Conn c in told)
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_RECRUIT_PUSH, new tortador.SCPackageBody { guildRecuritPush = push });
            }
        }
    }
}
