// Stand-in of the game's servers: countries. It keeps each zone's three countries (treasury, power, notice,
// prosperity) and each role's part in its country (feats, today's feats and donations, peerage, the peerage
// salary picked today), puts them into the player's INFO at login (countryInfo), and answers: the country's
// info (COUNTRY_INFO), its office holders (COUNTRY_JOB_INFO, CountryManage.cs), the main palace and the
// countries' buildings (COUNTRY_MAIN_PALACE_INFO, COUNTRY_BUILDING_INFO: today's prosperity, the day before's and
// the level it reached), a donation (COUNTRY_DONATE: its cost taken from the bag, its feats given to the role and
// to the country's power, its value to the treasury and to the day's prosperity, pushed to the country's online
// roles as COUNTRY_INFO; refused without the money), activating the next peerage
// (COUNTRY_UPGRADE_PEERAGE, for the feats it needs) and picking the peerage salary (COUNTRY_PICK_SALARY type
// 1: once a day and peerage, for a role with a peerage; type 0, the office's salary: the king's, a country convene
// order, once a day); the countries' ranks (RANK_SHOWINFO) are Rank.cs's. The donations and peerages match
// tools/start-tables/rows/*.guild.json.
// The throne: a country with no king crowns the leader of the first guild founded in it (the client shows the
// guild rank for a kingless country), pushed to its online roles as COUNTRY_INFO with the king among the jobs, and
// its crowning (COUNTRY_KING_THRONE: the king's and the country's name) to those roles; a role of the country who has
// not seen the crowning is told at its next login (its INFO's receive_king_throne false, once).
// The zone's election ends 12 hours after the server starts: leaders of the country's other guilds enrol in its
// first 8 hours (COUNTRY_KING_ELECT_ENROLL, the king and a role already enrolled refused), and the candidates show
// with the king (COUNTRY_KING_ELECT_INFO). The vote (COUNTRY_KING_ELECT_VOTE_INFO: the king and the first candidate,
// the votes each has, their voters ranked, the role's own votes; COUNTRY_KING_ELECT_VOTE: one vote for either, while
// the election runs, each vote beyond the VIP level's free ones (none at VIP 0) for the diamonds of
// rows/ResBuytimesList.capital.json's sys 21 by the votes bought, refused with ERRNO_DIAMOND_LESS). War: the king declares war on another country (CWAR_DECLARE, once
// while a war is pending, for the treasury cost of ResConstantList.guild.json's 501307 when the treasury holds
// 501306); the war, starting at the second full hour after on the declaration's day, is pushed to both countries'
// online roles (CWAR_DECLARE_PUSH) and answers CWAR_INFO (with the role's kills and deaths and the guards once it is
// fought, CountryWar.cs); a country's view (COUNTRY_VIEW) shows its power, treasury and king.
// A capital whose country has a king shows his statue to the roles entering it (AREA_CMD_ENTER's kingStatueEnter), and
// to those in it at his crowning (SC_AREA_CMD_KING_STATUE_ENTER).
// A role of another country strikes it there (AREA_CMD_KING_STATUE_DAMAGE): its HP, kept by the country until a new
// king is crowned, drops by the blow and is pushed to the roles in the capital (SC_AREA_CMD_KING_STATUE_SYNCHP; at 0
// it falls there).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class CountryFeature : IFeature
    {
        // ResCountryDonateList.guild.json: id -> cost in coins, feats given, treasury value.
        static readonly Dictionary<int, int[]> Donations = new Dictionary<int, int[]>
        {
            { 1, new[] { 100, 20, 100 } },
            { 2, new[] { 2000, 200, 2000 } },
        };
        // ResPeerageList.guild.json: peerage -> feats it needs, salary in coins.
        static readonly Dictionary<int, int[]> Peerages = new Dictionary<int, int[]>
        {
            { 1, new[] { 10, 200 } },
            { 2, new[] { 500, 400 } },
        };
        // ResConstantList.guild.json: donations a day (501089), feats a day (501088).
        const int DonationsADay = 5;
        const int FeatsADay = 100;
        // The feat item of the donation rows.
        const int FeatItem = 100115;
        // ResCountryJobList.guild.json: the king's job; ResConstantList.guild.json: the treasury a declaration
        // needs (501306) and takes (501307).
        public const int King = 1;
        // ResCountryJobList.guild.json: the king's salary, a country convene order (item, count).
        static readonly int[] KingSalary = { 810001, 1 };
        const int DeclareNeed = 2000, DeclareCost = 2000;
        // The election's end: 12 hours after the server starts; candidates enrol until 4 hours before it.
        static readonly int s_electEnd = (int)World.Now().ToUnixTimeSeconds() + 12 * 3600;

        public class Country
        {
            public int Treasury = 10000;
            public int Power = 1000;          // grows by the feats its donations give
            public int Prosperity;            // today's: the treasury value of today's donations
            public int YesterdayProsperity;   // the day before's, and the level it reached (HandleZhuDianWindow's bands)
            public int YesterdayLevel = 1;
            public int Day = int.MinValue;
            public string Notice = "";
            public Role King;
            // The king's statue's HP in the capital (full at his crowning).
            public long Statue = StatueHp;
            // How many kings the country has crowned: a role has seen the crowning when its SeenReign is this.
            public int Reign;
            // The candidates in the order they enrolled, with the funds each gave.
            public List<Role> Candidates = new List<Role>();
            public Dictionary<long, int> Funds = new Dictionary<long, int>();
            // The votes for each candidate (the king too) by rid: voter rid -> votes.
            public Dictionary<long, Dictionary<long, int>> Votes = new Dictionary<long, Dictionary<long, int>>();
            // Each voter's votes bought with diamonds.
            public Dictionary<long, int> Bought = new Dictionary<long, int>();
            // The war this country declared or was declared on, or null.
            public tortador.SCCWarInfo War;
            // The offices below the king (CountryManage.cs): job -> holder.
            public Dictionary<int, Role> Jobs = new Dictionary<int, Role>();
            // The treasury's log by day (unix days), the last handout of the offices' salaries and when.
            public Dictionary<int, List<tortador.TreasuryLog>> Logs = new Dictionary<int, List<tortador.TreasuryLog>>();
            public List<tortador.RoleRewardInfo> LastReward = new List<tortador.RoleRewardInfo>();
            public int LastRewardTime;
            // The campaign's declarations by rid.
            public Dictionary<long, string> Declarations = new Dictionary<long, string>();
            // The command channel's seats and the guard's commanders (CountryCommand.cs).
            public Command Seats = new Command();
        }

        public class State
        {
            public int Feat;
            public int DayFeat;
            public int Donates;
            public int Peerage;
            public bool PeerageSalary;
            public bool JobSalary;
            public int Day;
            public int SeenReign;
            public int RewardTime;      // the main palace's contribution reward, when last taken
            public int ImmigrateTime;   // the role's last move to another country
            public bool Rewarded;       // the contribution reward taken today
        }

        // The countries' names (rows/ResTextList: CountryJinLing, CountryChiYan, CountryQingQiu) by country.
        static readonly string[] Names = { "", "Jinling", "Chiyan", "Qingqiu" };

        static readonly Dictionary<string, Country> s_countries = new Dictionary<string, Country>();

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                if (call.Role != null && body.countryInfo != null)
                {
                    Fill(call.Role, body.countryInfo);
                    lock (s_countries)
                    {
                        // The login tells the crowning the role has not seen, once.
                        Country c = Of(call.Role.Sid, call.Role.Country);
                        State s = Mine(call.Role);
                        body.countryInfo.user.receive_king_throne = s.SeenReign == c.Reign;
                        s.SeenReign = c.Reign;
                    }
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_INFO, call =>
            {
                if (call.Role == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                    return;
                }
                tortador.SCCountryInfo info = new tortador.SCCountryInfo { country = call.Role.Country };
                Fill(call.Role, info);
                call.Reply(new tortador.SCPackageBody { countryInfo = info });
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_MAIN_PALACE_INFO, MainPalace);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_BUILDING_INFO, Buildings);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_DONATE, Donate);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_UPGRADE_PEERAGE, UpgradePeerage);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_PICK_SALARY, PickSalary);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_INFO, ElectInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_ENROLL, Enroll);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE_INFO, VoteInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_VOTE, Vote);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_VIEW, View);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CWAR_INFO, WarInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CWAR_DECLARE, Declare);
            d.AddTo(tortador.CS_CMD.CS_AREA_CMD_ENTER, StatueEnter);
            d.On(tortador.CS_CMD.CS_AREA_CMD_KING_STATUE_DAMAGE, StatueDamage);
            RegisterManage(d);
            RegisterCommand(d);
            RegisterWar(d);
        }

        static Country Of(int sid, int country)
        {
            string key = sid + "/" + country;
            Country c;
            if (!s_countries.TryGetValue(key, out c))
            {
                c = new Country { Day = World.Today() };
                s_countries.Add(key, c);
            }
            if (c.Day != World.Today())
            {
                // The level the day reached: the highest i of 1..3 whose i ninths of the day before it reached.
                int level = 1;
                for (int i = 2; i <= 3; i++)
                {
                    level = c.Prosperity * 9 >= i * c.YesterdayProsperity ? i : level;
                }
                c.YesterdayLevel = c.Day == World.Today() - 1 ? level : 1;
                c.YesterdayProsperity = c.Day == World.Today() - 1 ? c.Prosperity : 0;
                c.Prosperity = 0;
                c.Day = World.Today();
            }
            return c;
        }

        /// <summary>A country of the zone (the countries' rank reads its power and king).</summary>
        public static Country Get(int sid, int country)
        {
            lock (s_countries)
            {
                return Of(sid, country);
            }
        }

        /// <summary>The role's part, its daily counts cleared on a new day.</summary>
        static State Mine(Role r)
        {
            State s = r.Feature<State>();
            int day = World.Today();
            if (s.Day != day)
            {
                s.Day = day;
                s.DayFeat = 0;
                s.Donates = 0;
                s.PeerageSalary = false;
                s.JobSalary = false;
                s.Rewarded = false;
            }
            return s;
        }

        static void Fill(Role r, tortador.SCCountryInfo info)
        {
            lock (s_countries)
            {
                Country c = Of(r.Sid, r.Country);
                State s = Mine(r);
                info.tresury = c.Treasury;
                info.power = c.Power;
                info.notice = c.Notice;
                info.rank = r.Country;
                info.user = new tortador.User
                {
                    feat = s.Feat, dayFeat = s.DayFeat, donate = s.Donates, peerage = s.Peerage, peerage_salary = s.PeerageSalary,
                    job_salary = s.JobSalary, immigrate_cd = s.ImmigrateTime > 0 ? s.ImmigrateTime + ImmigrateCd : 0,
                };
                info.electTimeout = s_electEnd;
                if (c.King != null)
                {
                    info.jobs.Add(new tortador.CountryJob { job = King, rid = c.King.Rid, name = c.King.Name });
                }
                foreach (KeyValuePair<int, Role> j in c.Jobs)
                {
                    info.jobs.Add(new tortador.CountryJob { job = j.Key, rid = j.Value.Rid, name = j.Value.Name });
                }
                info.lastRewardTime = c.LastRewardTime;
            }
        }

        /// <summary>Pushes each online role of the country its country's info.</summary>
        static void PushInfo(World world, int sid, int country)
        {
            foreach (Role r in world.RolesOf(sid))
            {
                Conn c = world.OnlineConn(r);
                if (r.Country == country && c != null)
                {
                    tortador.SCCountryInfo info = new tortador.SCCountryInfo { country = r.Country };
                    Fill(r, info);
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_INFO, new tortador.SCPackageBody { countryInfo = info });
                }
            }
        }

        /// <summary>Whether the role is its country's king.</summary>
        public static bool IsKing(Role r)
        {
            lock (s_countries)
            {
                return Of(r.Sid, r.Country).King == r;
            }
        }

        /// <summary>A guild was founded: its leader takes the throne of a country that has no king.</summary>
        public static void GuildFounded(World world, Role leader)
        {
            lock (s_countries)
            {
                Country c = Of(leader.Sid, leader.Country);
                if (c.King != null)
                {
                    return;
                }
                c.King = leader;
                c.Statue = StatueHp;
                c.Reign++;
                Log.Line("country: " + leader.Name + " is crowned king of country " + leader.Country);
            }
            PushInfo(world, leader.Sid, leader.Country);
            // His statue, to the roles in the capital.
            tortador.SCPackageBody statue = new tortador.SCPackageBody { kingStatueEnter = Statue(leader.Sid, leader.Country) };
            foreach (Conn conn in PortalFeature.ConnsIn(leader.Country))
            {
                Dispatcher.Push(conn, tortador.CS_CMD.SC_AREA_CMD_KING_STATUE_ENTER, statue);
            }
            foreach (Role r in world.RolesOf(leader.Sid))
            {
                Conn conn = world.OnlineConn(r);
                if (r.Country == leader.Country && conn != null)
                {
                    lock (s_countries)
                    {
                        Mine(r).SeenReign = Of(leader.Sid, leader.Country).Reign;
                    }
                    Log.Line("country: " + r.Name + " is told of the crowning");
                    Dispatcher.Push(conn, tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_THRONE, new tortador.SCPackageBody
                    {
                        countryKingThroneRsp = new tortador.SCCountryKingThroneRsp { kingName = leader.Name, countryName = Names[leader.Country] },
                    });
                }
            }
        }

        static List<tortador.KingElectItem> Candidates(Country c)
        {
            List<Role> ranked = new List<Role>(c.Candidates);
            // More funds first; the earlier candidate first among equals.
            ranked.Sort((a, b) => c.Funds[b.Rid] != c.Funds[a.Rid] ? c.Funds[b.Rid] - c.Funds[a.Rid] : c.Candidates.IndexOf(a) - c.Candidates.IndexOf(b));
            List<tortador.KingElectItem> items = new List<tortador.KingElectItem>();
            foreach (Role r in ranked)
            {
                GuildFeature.Guild g = GuildFeature.Of(r);
                items.Add(new tortador.KingElectItem
                {
                    rid = r.Rid, rank = items.Count + 1, money = c.Funds[r.Rid], guildName = g != null ? g.Name : "",
                    guildLeaderName = r.Name, avatar = r.Model,
                });
            }
            return items;
        }

        static void ElectInfo(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCCountryKingElectInfoRsp rsp = new tortador.SCCountryKingElectInfoRsp();
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                if (c.King != null)
                {
                    GuildFeature.Guild g = GuildFeature.Of(c.King);
                    rsp.kingName = c.King.Name;
                    rsp.kingLevel = c.King.Level;
                    rsp.kingGuildName = g != null ? g.Name : "";
                }
                rsp.infos.AddRange(Candidates(c));
            }
            call.Reply(new tortador.SCPackageBody { countryKingElectInfoRsp = rsp });
        }

        static void Enroll(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            GuildFeature.Guild g = GuildFeature.Of(call.Role);
            tortador.SCCountryKingElectEnrollRsp rsp = new tortador.SCCountryKingElectEnrollRsp();
            int now = (int)World.Now().ToUnixTimeSeconds();
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                if (c.King == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_NO_KING);
                    return;
                }
                if (c.King == call.Role || c.Candidates.Contains(call.Role))
                {
                    Log.Line("country: " + call.Role.Name + "'s enrolment refused, king or candidate already");
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_HAS_BEEN_KING);
                    return;
                }
                if (g == null || g.LeaderRole != call.Role || now >= s_electEnd - 4 * 3600)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                c.Candidates.Add(call.Role);
                c.Funds[call.Role.Rid] = 0;
                rsp.infos.AddRange(Candidates(c));
                Log.Line("country: " + call.Role.Name + " of \"" + g.Name + "\" enrols against king " + c.King.Name);
            }
            call.Reply(new tortador.SCPackageBody { countryKingElectEnrollRsp = rsp });
        }

        // rows/ResBuytimesList.capital.json: a bought vote's diamonds by the votes bought before it (the last for more).
        static readonly int[] VoteCost = { 10, 20, 30, 50 };
        // ResVIPList: the free votes of VIP level 0 (its votetimes).
        const int FreeVotes = 0;

        /// <summary>The king and the first candidate (the caller holds the lock); null without both.</summary>
        static List<Role> Contenders(Country c)
        {
            List<tortador.KingElectItem> ranked = Candidates(c);
            if (c.King == null || ranked.Count == 0)
            {
                return null;
            }
            return new List<Role> { c.King, c.Candidates.Find(r => r.Rid == ranked[0].rid) };
        }

        /// <summary>
        /// A contender's vote item: the votes, and the voters ranked by the votes they gave (the message's names are
        /// numbers, so no name is sent).
        /// </summary>
        static tortador.KingElectVoteItem VoteItem(World w, Country c, Role r)
        {
            Dictionary<long, int> votes;
            if (!c.Votes.TryGetValue(r.Rid, out votes))
            {
                votes = new Dictionary<long, int>();
                c.Votes[r.Rid] = votes;
            }
            tortador.KingElectVoteItem item = new tortador.KingElectVoteItem { rid = (int)r.Rid, avatar = r.Model, declaration = c.Declarations.ContainsKey(r.Rid) ? c.Declarations[r.Rid] : "" };
            List<KeyValuePair<long, int>> voters = new List<KeyValuePair<long, int>>(votes);
            voters.Sort((a, b) => b.Value - a.Value);
            foreach (KeyValuePair<long, int> v in voters)
            {
                item.votes += v.Value;
                Role voter = w.RoleOf(r.Sid, v.Key);
                item.rank.Add(new tortador.KingVoteRankItem
                {
                    rid = v.Key, rank = item.rank.Count + 1, votes = v.Value, avatar = voter != null ? voter.Model : 0,
                });
            }
            return item;
        }

        static void VoteInfo(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCCountryKingElectVoteInfoRsp rsp = new tortador.SCCountryKingElectVoteInfoRsp();
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                List<Role> contenders = Contenders(c);
                if (contenders != null)
                {
                    foreach (Role r in contenders)
                    {
                        tortador.KingElectVoteItem item = VoteItem(call.World, c, r);
                        rsp.infos.Add(item);
                        int mine;
                        c.Votes[r.Rid].TryGetValue(call.Role.Rid, out mine);
                        rsp.role_votes.Add(new tortador.KingElectVoteItem { rid = (int)r.Rid, votes = mine });
                    }
                }
                int bought;
                c.Bought.TryGetValue(call.Role.Rid, out bought);
                rsp.buy_times = bought;
            }
            call.Reply(new tortador.SCPackageBody { countryKingElectVoteInfoRsp = rsp });
        }

        static void Vote(Call call)
        {
            tortador.CSCountryKingELectVote req = call.Body != null ? call.Body.countryKingElectVote : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCCountryKingElectVoteRsp rsp = new tortador.SCCountryKingElectVoteRsp();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                List<Role> contenders = Contenders(c);
                Role target = contenders != null ? contenders.Find(r => r.Rid == req.rid) : null;
                if (target == null || World.Now().ToUnixTimeSeconds() >= s_electEnd)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                int given = 0, bought;
                foreach (Role r in contenders)
                {
                    int v;
                    VoteItem(call.World, c, r);
                    c.Votes[r.Rid].TryGetValue(call.Role.Rid, out v);
                    given += v;
                }
                c.Bought.TryGetValue(call.Role.Rid, out bought);
                if (given - bought >= FreeVotes)
                {
                    int cost = VoteCost[Math.Min(bought, VoteCost.Length - 1)];
                    if (BagFeature.Count(call.Role, BagFeature.Diamond) < cost)
                    {
                        Log.Line("country: " + call.Role.Name + "'s vote for " + target.Name + " refused, too few diamonds");
                        call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, BagFeature.Diamond, -cost, changed);
                    c.Bought[call.Role.Rid] = bought + 1;
                    rsp.is_diamond = true;
                }
                int mine;
                c.Votes[target.Rid].TryGetValue(call.Role.Rid, out mine);
                c.Votes[target.Rid][call.Role.Rid] = mine + 1;
                foreach (tortador.KingVoteRankItem item in VoteItem(call.World, c, target).rank)
                {
                    if (item.rid == call.Role.Rid)
                    {
                        rsp.my_rank = item.rank;
                    }
                }
                rsp.is_success = true;
                Log.Line("country: " + call.Role.Name + " votes for " + target.Name);
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { countryKingElectVoteRsp = rsp });
        }

        static void View(Call call)
        {
            tortador.CSCountryView req = call.Body != null ? call.Body.countryView : null;
            if (call.Role == null || req == null || req.country < 1 || req.country > 3)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCCountryView rsp = new tortador.SCCountryView();
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, req.country);
                rsp.power = c.Power;
                rsp.tresury = c.Treasury;
                if (c.King != null)
                {
                    rsp.king = new tortador.CountryViewKing { rid = c.King.Rid };
                }
            }
            call.Reply(new tortador.SCPackageBody { countryView = rsp });
        }

        static void WarInfo(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCCWarInfo war;
            lock (s_countries)
            {
                war = WarOf(Of(call.Role.Sid, call.Role.Country).War, call.Role);
            }
            call.Reply(new tortador.SCPackageBody { cwarInfo = war ?? new tortador.SCCWarInfo() });
        }

        static void Declare(Call call)
        {
            tortador.CSCWarDeclare req = call.Body != null ? call.Body.cwarDeclare : null;
            if (call.Role == null || req == null || req.target < 1 || req.target > 3 || req.target == call.Role.Country)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCCWarInfo war;
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                Country target = Of(call.Role.Sid, req.target);
                if (c.King != call.Role)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_CWAR_DECLARE_PRIVILEGE);
                    return;
                }
                if (c.War != null || target.War != null)
                {
                    Log.Line("country: " + call.Role.Name + "'s declaration refused, a war is pending");
                    call.Fail(tortador.CS_ERRNO.ERRNO_CWAR_ALREADY_DECLARE);
                    return;
                }
                if (c.Treasury < DeclareNeed)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_TREASURY_LESS);
                    return;
                }
                c.Treasury -= DeclareCost;
                LogTreasury(c, 3, -DeclareCost);
                long now = World.Now().ToUnixTimeSeconds();
                // The war begins at the second full hour after, on the declaration's day: the client holds it there (its
                // minute of the day, CountryWarSys.WarInfo, added to today's midnight, GetClientWarTime; zone 0). One
                // that would begin the next day begins at 23:30, fought by midnight, or declared later at the next minute
                // (in the day's last minute at once).
                long start = (now / 3600 + 2) * 3600, midnight = (now / 86400 + 1) * 86400;
                if (start >= midnight)
                {
                    start = Math.Min(Math.Max(midnight - WarSeconds, (now / 60 + 1) * 60), midnight - 60);
                }
                war = new tortador.SCCWarInfo
                {
                    declare = call.Role.Country, bedeclare = req.target, status = 1, gm_war_time = (int)start,
                };
                war.groups.Add(new tortador.CWarCountryGroup { country = call.Role.Country, group = 1 });
                war.groups.Add(new tortador.CWarCountryGroup { country = req.target, group = 2 });
                c.War = war;
                target.War = war;
                Log.Line("country: " + call.Role.Name + " declares war on country " + req.target + ", treasury " + c.Treasury);
            }
            call.Reply();
            PushInfo(call.World, call.Role.Sid, call.Role.Country);
            foreach (Role r in call.World.RolesOf(call.Role.Sid))
            {
                Conn conn = call.World.OnlineConn(r);
                if ((r.Country == war.declare || r.Country == war.bedeclare) && conn != null)
                {
                    Dispatcher.Push(conn, tortador.CS_CMD.SC_LOGIC_CMD_CWAR_DECLARE_PUSH, new tortador.SCPackageBody { cwarInfo = war });
                }
            }
        }

        static void MainPalace(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                call.Reply(new tortador.SCPackageBody
                {
                    countryMainPalaceInfoRsp = new tortador.SCCountryMainPalaceInfoRsp
                    {
                        prosperity = c.Prosperity, yesterday_prosperity = c.YesterdayProsperity, yesterday_level = c.YesterdayLevel,
                        reward_times = Mine(call.Role).Rewarded ? 1 : 0, last_reward_time = Mine(call.Role).RewardTime,
                    },
                });
            }
        }

        /// <summary>The three countries' buildings: each one's prosperity, the zone's in all.</summary>
        static void Buildings(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCCountryBuildingInfoRsp rsp = new tortador.SCCountryBuildingInfoRsp();
            lock (s_countries)
            {
                for (int country = 1; country <= 3; country++)
                {
                    Country c = Of(call.Role.Sid, country);
                    rsp.all_prosperity += c.YesterdayProsperity;
                    rsp.infos.Add(new tortador.countryBuildingInfo { yesterday_prosperity = c.YesterdayProsperity });
                }
            }
            call.Reply(new tortador.SCPackageBody { countryBuildingInfoRsp = rsp });
        }

        static void Donate(Call call)
        {
            tortador.CSCountryDonate req = call.Body != null ? call.Body.countryDonate : null;
            int[] row;
            if (call.Role == null || req == null || !Donations.TryGetValue(req.id, out row))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_countries)
            {
                State s = Mine(call.Role);
                if (BagFeature.Count(call.Role, BagFeature.Coin) < row[0])
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Coin, -row[0], changed);
                Country c = Of(call.Role.Sid, call.Role.Country);
                c.Treasury += row[2];
                c.Prosperity += row[2];
                LogTreasury(c, 1, row[2]);
                // The feats and the day's count go only while donations are left today; the treasury always gains.
                if (s.Donates < DonationsADay)
                {
                    int feat = Math.Min(row[1], FeatsADay - s.DayFeat);
                    s.Feat += feat;
                    s.DayFeat += feat;
                    s.Donates++;
                    c.Power += feat;
                }
                Log.Line("country: " + call.Role.Name + " donates " + row[0] + " coins, treasury " + c.Treasury + ", feats " + s.Feat);
                Log.Line("country: power " + c.Power + ", prosperity today " + c.Prosperity);
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
            // The country's online roles get its new treasury (each its own part too).
            PushInfo(call.World, call.Role.Sid, call.Role.Country);
        }

        static void UpgradePeerage(Call call)
        {
            tortador.CSCountryUpgradePeerage req = call.Body != null ? call.Body.countryUpgradePeerage : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_countries)
            {
                State s = Mine(call.Role);
                int[] row;
                if (req.peerage != s.Peerage + 1 || !Peerages.TryGetValue(req.peerage, out row))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (s.Feat < row[0])
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_FEATS_LESS);
                    return;
                }
                s.Peerage = req.peerage;
                // A new peerage's salary is still to be picked.
                s.PeerageSalary = false;
                Log.Line("country: " + call.Role.Name + " takes peerage " + s.Peerage);
            }
            call.Reply();
        }

        static void PickSalary(Call call)
        {
            tortador.CSCountryPickSalary req = call.Body != null ? call.Body.pickCountrySalary : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            if (req.type == 0)
            {
                PickJobSalary(call, req);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCCountryPickSalary rsp = new tortador.SCCountryPickSalary();
            lock (s_countries)
            {
                State s = Mine(call.Role);
                int[] row;
                if (req.type != 1 || s.Peerage == 0 || req.job != s.Peerage || !Peerages.TryGetValue(s.Peerage, out row))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                if (s.PeerageSalary)
                {
                    Log.Line("country: " + call.Role.Name + "'s salary refused, picked already");
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_SALARY_ALREADY_PICKED);
                    return;
                }
                s.PeerageSalary = true;
                BagFeature.Add(call.Role, BagFeature.Coin, row[1], changed);
                rsp.items.Add(new tortador.CSItem { id = BagFeature.Coin, num = row[1] });
                Log.Line("country: " + call.Role.Name + " picks the salary of peerage " + s.Peerage + ", " + row[1] + " coins");
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { pickCountrySalary = rsp });
        }

        /// <summary>The office's salary (HandleCountryUIWindow's salary, type 0): the king's, once a day.</summary>
        static void PickJobSalary(Call call, tortador.CSCountryPickSalary req)
        {
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCCountryPickSalary rsp = new tortador.SCCountryPickSalary();
            lock (s_countries)
            {
                State s = Mine(call.Role);
                if (req.job != King || Of(call.Role.Sid, call.Role.Country).King != call.Role)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                if (s.JobSalary)
                {
                    Log.Line("country: " + call.Role.Name + "'s office salary refused, picked already");
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_SALARY_ALREADY_PICKED);
                    return;
                }
                s.JobSalary = true;
                BagFeature.Add(call.Role, KingSalary[0], KingSalary[1], changed);
                rsp.items.Add(new tortador.CSItem { id = KingSalary[0], num = KingSalary[1] });
                Log.Line("country: king " + call.Role.Name + " picks the office's salary, " + KingSalary[1] + " of item " + KingSalary[0]);
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { pickCountrySalary = rsp });
        }

        // The king statue: a capital (areas 1-3, Portal.cs) whose country has a king shows his statue, listed in the
        // enter reply (SCKingStatueEnter: the king's look, name and country, its HP full).
        public const long StatueHp = 100000;

        static void StatueEnter(Call call, tortador.SCPackageBody body)
        {
            int aid = call.Body.areaEnter != null ? call.Body.areaEnter.aid : 0;
            Conn logic = call.Account != null ? call.World.LogicConn(call.Account.Uid) : null;
            Role role = call.Role ?? (logic != null ? logic.Role : null);
            if (role == null || aid < 1 || aid > 3)
            {
                return;
            }
            body.kingStatueEnter = Statue(role.Sid, aid);
            if (body.kingStatueEnter != null)
            {
                Log.Line("country: " + role.Name + " sees king " + body.kingStatueEnter.units.model.name + "'s statue in area " + aid);
            }
        }

        /// <summary>The statue of country aid's king (his look, name and country, its HP), or null without a king.</summary>
        static tortador.SCKingStatueEnter Statue(int sid, int aid)
        {
            Role king;
            long hp;
            lock (s_countries)
            {
                king = Of(sid, aid).King;
                hp = Of(sid, aid).Statue;
            }
            if (king == null)
            {
                return null;
            }
            return new tortador.SCKingStatueEnter
            {
                hp = hp,
                units = new tortador.UnitDetailInfo
                {
                    rid = king.Rid, hp = hp, max_hp = StatueHp,
                    model = new tortador.SCActivityViewEnterNotify
                    {
                        rid = king.Rid, name = king.Name, level = king.Level, country = aid, avatar = CityFeature.StarterCostume(king.Model),
                    },
                },
            };
        }

        /// <summary>
        /// A blow on the statue of the capital the role is in (a role of another country): its HP drops, pushed to the
        /// roles in the capital (SYNCHP: the country, the king's rid, the HP left).
        /// </summary>
        static void StatueDamage(Call call)
        {
            tortador.CSKingStatueDamage req = call.Body != null ? call.Body.kingStatueDamage : null;
            Role role = PortalFeature.RoleOf(call);
            int aid = PortalFeature.AreaOf(call.Conn);
            if (role == null || req == null || aid < 1 || aid > 3 || aid == role.Country || req.damage <= 0)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            long hp;
            string king;
            lock (s_countries)
            {
                Country c = Of(role.Sid, aid);
                if (c.King == null || c.King.Rid != req.rid || c.Statue <= 0)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                c.Statue = Math.Max(0, c.Statue - req.damage);
                hp = c.Statue;
                king = c.King.Name;
            }
            call.Reply();
            tortador.SCPackageBody push = new tortador.SCPackageBody
            {
                kingStatueSyncHP = new tortador.SCKingStatueSyncHP { country = aid, rid = req.rid, hp = hp },
            };
            List<Conn> conns = PortalFeature.ConnsIn(aid);
            foreach (Conn conn in conns)
            {
                Dispatcher.Push(conn, tortador.CS_CMD.SC_AREA_CMD_KING_STATUE_SYNCHP, push);
            }
            Log.Line("country: " + role.Name + " strikes king " + king + "'s statue for " + req.damage + ", hp " + hp
                + (hp == 0 ? ", it falls" : "") + ", pushed to " + conns.Count + " roles");
        }
    }
}
