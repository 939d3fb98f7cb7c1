// Stand-in of the game's servers: the country's management (the rest of CountryFeature, Country.cs). The king
// appoints the offices 2-8 (COUNTRY_APPOINT: a role of the country with no office, job 0 recalls one, or a holder
// resigns; the country's online roles are pushed its COUNTRY_INFO, so the holder sees the post) and the offices'
// holders are listed (COUNTRY_JOB_INFO); an office with the notice right changes the country's notice
// (COUNTRY_CHANGE_NOTICE).
// The treasury's log (COUNTRY_TREASURY_LOG_INFO: the day's donations, handouts and war declarations, TreasuryLog.source
// 1-3, text rows 2000400-2000402) and the offices' salaries (COUNTRY_TREASURY_REWARD: the king hands out a tenth of the
// treasury, each holder its share in percent, in coins, once in ResConstantList.country44.json's 501546 seconds;
// COUNTRY_LAST_REWARD_INFO: the last handout). The main palace's contribution reward (COUNTRY_CONTRIBUTION_REWARD:
// once a day, rows 501954/501962/501963/501965 of ResConstantList.country44.json, of item 100900). A role with no
// guild and no office moves to another country (COUNTRY_IMMIGRATE, for the diamonds of 501058-501060 by the
// country's rank, once a day: the country's INFO carries the cool-down's end). The campaign: a candidate adds
// funds (COUNTRY_KING_ELECT_ADD_MONEY, steps of 501548 diamonds) and sets a declaration
// (COUNTRY_KING_ELECT_SET_NOTICE), shown in the vote.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class CountryFeature
    {
        // A handout pays out this part of the treasury, shared by percent; once in this many seconds (501546).
        const int HandoutPart = 10, HandoutCd = 86400;
        // The contribution reward: item, amount at level 30 and below (501954), more at the palace's levels 2 and 3
        // (501962, 501963).
        const int ContributionItem = 100900;
        static readonly int[] ContributionReward = { 100, 100, 150, 200 };
        // Immigration's diamonds to the country ranked 1, 2 and 3 (501059, 501058, 501060), and the seconds before the
        // next (501206).
        static readonly int[] ImmigrateCost = { 0, 30, 20, 10 };
        const int ImmigrateCd = 86400;
        // A campaign fund's step in diamonds (501548).
        const int FundStep = 10;
        // Offices that may change the notice (ResCountryJobList: announcement).
        static readonly int[] NoticeJobs = { King, 2 };

        void RegisterManage(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_JOB_INFO, JobInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_APPOINT, Appoint);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_CHANGE_NOTICE, ChangeNotice);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_TREASURY_LOG_INFO, TreasuryLog);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_TREASURY_REWARD, TreasuryReward);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_LAST_REWARD_INFO, call =>
            {
                if (call.Role == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                    return;
                }
                tortador.SCCountryLastRewardInfoRsp rsp = new tortador.SCCountryLastRewardInfoRsp();
                lock (s_countries)
                {
                    rsp.last_reward_info.AddRange(Of(call.Role.Sid, call.Role.Country).LastReward);
                }
                call.Reply(new tortador.SCPackageBody { countryLastRewardInfoRsp = rsp });
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_CONTRIBUTION_REWARD, ContributionRewardTaken);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_IMMIGRATE, Immigrate);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_ADD_MONEY, AddFunds);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_KING_ELECT_SET_NOTICE, SetDeclaration);
        }

        /// <summary>The office of role r in country c (the caller holds the lock), 0 for none.</summary>
        static int JobOf(Country c, Role r)
        {
            if (c.King == r)
            {
                return King;
            }
            foreach (KeyValuePair<int, Role> j in c.Jobs)
            {
                if (j.Value == r)
                {
                    return j.Key;
                }
            }
            return 0;
        }

        static tortador.CountryJobInfo JobItem(World w, Role r, int job)
        {
            return new tortador.CountryJobInfo
            {
                rid = r.Rid, name = r.Name, level = r.Level, avatar = r.Model, job = job, is_online = w.OnlineConn(r) != null,
            };
        }

        static void JobInfo(Call call)
        {
            tortador.SCCountryJobInfo rsp = new tortador.SCCountryJobInfo();
            if (call.Role != null)
            {
                lock (s_countries)
                {
                    Country c = Of(call.Role.Sid, call.Role.Country);
                    if (c.King != null)
                    {
                        rsp.info.Add(JobItem(call.World, c.King, King));
                    }
                    foreach (KeyValuePair<int, Role> j in c.Jobs)
                    {
                        rsp.info.Add(JobItem(call.World, j.Value, j.Key));
                    }
                }
            }
            call.Reply(new tortador.SCPackageBody { countryJobInfo = rsp });
        }

        static void Appoint(Call call)
        {
            tortador.CSCountryAppoint req = call.Body != null ? call.Body.appointCountryJob : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCCountryJobInfo rsp = new tortador.SCCountryJobInfo();
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                Role target = call.World.RoleOf(call.Role.Sid, req.rid);
                // The king appoints and recalls; a holder resigns (job 0 for oneself).
                bool resigns = req.job == 0 && target == call.Role && c.King != call.Role;
                if (!resigns && (c.King != call.Role || target == null || target.Country != call.Role.Country || target == call.Role))
                {
                    Log.Line("country: " + call.Role.Name + "'s appointment of " + req.rid + " refused");
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                int held = JobOf(c, target);
                if (req.job == 0)
                {
                    c.Jobs.Remove(held);
                    Log.Line("country: " + target.Name + (resigns ? " resigns" : " is recalled") + " from office " + held);
                }
                else
                {
                    if (req.job <= King || req.job > 8 || c.Jobs.ContainsKey(req.job) || held != 0)
                    {
                        Log.Line("country: " + call.Role.Name + "'s appointment of " + target.Name + " refused, office held");
                        call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                        return;
                    }
                    c.Jobs[req.job] = target;
                    rsp.info.Add(JobItem(call.World, target, req.job));
                    Log.Line("country: king " + call.Role.Name + " appoints " + target.Name + " to office " + req.job);
                }
            }
            call.Reply(new tortador.SCPackageBody { countryJobInfo = rsp });
            PushInfo(call.World, call.Role.Sid, call.Role.Country);
        }

        static void ChangeNotice(Call call)
        {
            tortador.CSCountryChangeNotice req = call.Body != null ? call.Body.countryChangeNotice : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                if (Array.IndexOf(NoticeJobs, JobOf(c, call.Role)) < 0)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                c.Notice = req.text ?? "";
                Log.Line("country: " + call.Role.Name + " sets the notice of country " + call.Role.Country + ": " + c.Notice);
            }
            call.Reply();
            PushInfo(call.World, call.Role.Sid, call.Role.Country);
        }

        static int UnixDay()
        {
            return (int)(World.Now().ToUnixTimeSeconds() / 86400);
        }

        /// <summary>Logs a treasury change of the country (the caller holds the lock).</summary>
        static void LogTreasury(Country c, int source, int amount)
        {
            List<tortador.TreasuryLog> day;
            if (!c.Logs.TryGetValue(UnixDay(), out day))
            {
                day = new List<tortador.TreasuryLog>();
                c.Logs[UnixDay()] = day;
            }
            day.Insert(0, new tortador.TreasuryLog { source = source, treasury = amount });
        }

        static void TreasuryLog(Call call)
        {
            tortador.CSCountryTreasuryLogInfo req = call.Body != null ? call.Body.countryTreasuryLogInfo : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCCountryTreasuryLogInfo rsp = new tortador.SCCountryTreasuryLogInfo();
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                List<tortador.TreasuryLog> day;
                if (c.Logs.TryGetValue(req.day, out day))
                {
                    rsp.info.AddRange(day);
                }
                rsp.min_day = UnixDay();
                foreach (int d in c.Logs.Keys)
                {
                    rsp.min_day = Math.Min(rsp.min_day, d);
                }
            }
            call.Reply(new tortador.SCPackageBody { countryTreasuryLogInfo = rsp });
        }

        static void TreasuryReward(Call call)
        {
            tortador.CSCountryTreasuryReward req = call.Body != null ? call.Body.countryTreasuryReward : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            int now = (int)World.Now().ToUnixTimeSeconds();
            List<KeyValuePair<Role, int>> paid = new List<KeyValuePair<Role, int>>();
            int left;
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                int shares = 0;
                foreach (tortador.RoleRewardInfo i in req.infos)
                {
                    shares += i.num;
                }
                if (c.King != call.Role || shares > 100 || req.infos.Exists(i => i.num < 0 || JobOf(c, call.World.RoleOf(call.Role.Sid, i.rid)) == 0))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                if (now - c.LastRewardTime < HandoutCd)
                {
                    Log.Line("country: king " + call.Role.Name + "'s handout refused, handed out already");
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_SALARY_ALREADY_PICKED);
                    return;
                }
                int pool = c.Treasury / HandoutPart, total = 0;
                foreach (tortador.RoleRewardInfo i in req.infos)
                {
                    int coins = pool * i.num / 100;
                    total += coins;
                    paid.Add(new KeyValuePair<Role, int>(call.World.RoleOf(call.Role.Sid, i.rid), coins));
                }
                c.Treasury -= total;
                c.LastRewardTime = now;
                c.LastReward = new List<tortador.RoleRewardInfo>(req.infos);
                LogTreasury(c, 2, -total);
                left = c.Treasury;
                Log.Line("country: king " + call.Role.Name + " hands out " + total + " coins of the treasury, " + left + " left");
            }
            foreach (KeyValuePair<Role, int> p in paid)
            {
                List<tortador.BagItem> changed = new List<tortador.BagItem>();
                BagFeature.Add(p.Key, BagFeature.Coin, p.Value, changed);
                Conn conn = call.World.OnlineConn(p.Key);
                if (conn != null)
                {
                    tortador.SCPackageBody body = new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush() };
                    body.bagChangePush.items.AddRange(changed);
                    Dispatcher.Push(conn, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, body);
                }
                Log.Line("country: " + p.Key.Name + " is paid " + p.Value + " coins");
            }
            call.Reply(new tortador.SCPackageBody { countryTreasuryRewardRsp = new tortador.SCCountryTreasuryRewardRsp { last_treasury = left } });
            PushInfo(call.World, call.Role.Sid, call.Role.Country);
        }

        static void ContributionRewardTaken(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_countries)
            {
                State s = Mine(call.Role);
                if (s.Rewarded)
                {
                    Log.Line("country: " + call.Role.Name + "'s contribution reward refused, taken today");
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                int level = Of(call.Role.Sid, call.Role.Country).YesterdayLevel;
                int reward = ContributionReward[0] + (level > 1 ? ContributionReward[level] - ContributionReward[0] : 0);
                s.Rewarded = true;
                s.RewardTime = (int)World.Now().ToUnixTimeSeconds();
                BagFeature.Add(call.Role, ContributionItem, reward, changed);
                Log.Line("country: " + call.Role.Name + " takes the contribution reward, " + reward + " of item " + ContributionItem);
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        static void Immigrate(Call call)
        {
            tortador.CSCountryImmigrate req = call.Body != null ? call.Body.countryImmigrate : null;
            if (call.Role == null || req == null || req.country < 1 || req.country > 3 || req.country == call.Role.Country)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            int cost = ImmigrateCost[req.rank >= 1 && req.rank <= 3 ? req.rank : 2];
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int from = call.Role.Country;
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, from);
                if (JobOf(c, call.Role) != 0 || GuildFeature.Of(call.Role) != null || c.Candidates.Contains(call.Role))
                {
                    Log.Line("country: " + call.Role.Name + "'s move refused, in office or a guild");
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                State s = Mine(call.Role);
                if (s.ImmigrateTime > 0 && World.Now().ToUnixTimeSeconds() < s.ImmigrateTime + ImmigrateCd)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < cost)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Diamond, -cost, changed);
                // The old country's command seats and guard let him go.
                Command seats = c.Seats;
                for (int i = 0; i < seats.Spokers.Length; i++)
                {
                    seats.Spokers[i] = seats.Spokers[i] == call.Role ? null : seats.Spokers[i];
                }
                seats.Commander = seats.Commander == call.Role ? null : seats.Commander;
                foreach (KeyValuePair<int, Role> g in new List<KeyValuePair<int, Role>>(seats.Guards))
                {
                    if (g.Value == call.Role)
                    {
                        seats.Guards.Remove(g.Key);
                    }
                }
                call.Role.Country = req.country;
                s.ImmigrateTime = (int)World.Now().ToUnixTimeSeconds();
                Log.Line("country: " + call.Role.Name + " moves from country " + from + " to " + req.country + " for " + cost + " diamonds");
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        static void AddFunds(Call call)
        {
            tortador.CSCountryKingElectAddMoney req = call.Body != null ? call.Body.countryKingElectAddMoney : null;
            if (call.Role == null || req == null || req.num <= 0)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCCountryKingAddMoneyRsp rsp = new tortador.SCCountryKingAddMoneyRsp();
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                if (!c.Candidates.Contains(call.Role) || World.Now().ToUnixTimeSeconds() >= s_electEnd)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                int cost = req.num * FundStep;
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < cost)
                {
                    Log.Line("country: " + call.Role.Name + "'s funds refused, too few diamonds");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Diamond, -cost, changed);
                c.Funds[call.Role.Rid] += cost;
                rsp.infos.AddRange(Candidates(c));
                Log.Line("country: " + call.Role.Name + " adds " + cost + " diamonds to the campaign's funds");
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { countryKingAddMoneyRsp = rsp });
        }

        static void SetDeclaration(Call call)
        {
            tortador.CSCountryKingELectSetNotice req = call.Body != null ? call.Body.countryKingElectVoteSetNotice : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_countries)
            {
                Country c = Of(call.Role.Sid, call.Role.Country);
                List<Role> contenders = Contenders(c);
                if (contenders == null || !contenders.Contains(call.Role))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                c.Declarations[call.Role.Rid] = req.notice ?? "";
                Log.Line("country: " + call.Role.Name + " declares: " + req.notice);
            }
            call.Reply();
        }
    }
}
