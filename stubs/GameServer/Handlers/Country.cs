// Stand-in of the game's servers: countries. It keeps each zone's three countries (treasury, power, notice,
// prosperity) and each role's part in its country (feats, today's feats and donations, peerage, the peerage
// salary picked today), puts them into the player's INFO at login (countryInfo), and answers: the country's
// info (COUNTRY_INFO), its office holders (COUNTRY_JOB_INFO: none appointed), the main palace and the
// countries' buildings (COUNTRY_MAIN_PALACE_INFO, COUNTRY_BUILDING_INFO), a donation (COUNTRY_DONATE: its
// cost taken from the bag, its feats given to the role and its value to the treasury, which is pushed to the
// country's online roles as COUNTRY_INFO; refused without the money), activating the next peerage
// (COUNTRY_UPGRADE_PEERAGE, for the feats it needs) and picking the peerage salary (COUNTRY_PICK_SALARY type
// 1: once a day and peerage, for a role with a peerage; a job salary is refused, for no role holds an
// office); until a feature keeps ranks, a rank (RANK_SHOWINFO) is empty. The donations and peerages match
// tools/start-tables/rows/*.guild.json.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class CountryFeature : IFeature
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

        public class Country
        {
            public int Treasury = 10000;
            public int Power = 1000;
            public int Prosperity = 500;
            public string Notice = "";
        }

        public class State
        {
            public int Feat;
            public int DayFeat;
            public int Donates;
            public int Peerage;
            public bool PeerageSalary;
            public int Day;
        }

        static readonly Dictionary<string, Country> s_countries = new Dictionary<string, Country>();

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                if (call.Role != null && body.countryInfo != null)
                {
                    Fill(call.Role, body.countryInfo);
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
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_JOB_INFO, call =>
            {
                call.Reply(new tortador.SCPackageBody { countryJobInfo = new tortador.SCCountryJobInfo() });
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_MAIN_PALACE_INFO, MainPalace);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_BUILDING_INFO, Buildings);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_DONATE, Donate);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_UPGRADE_PEERAGE, UpgradePeerage);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_PICK_SALARY, PickSalary);
            // The ranks (the peerage window asks for the countries' book rank) until a feature keeps them: empty.
            d.Fallback(tortador.CS_CMD.CS_LOGIC_CMD_RANK_SHOWINFO, call =>
            {
                tortador.CSRankShowInfoReq req = call.Body != null ? call.Body.RankShowInfoReq : null;
                call.Reply(new tortador.SCPackageBody
                {
                    RankShowInfoRsp = new tortador.SCRankShowInfoRsp { rank_type = (tortador.RankEnum)(req != null ? req.rank_type : 0), rank_page = req != null ? req.rank_page : 0 },
                });
            });
        }

        static Country Of(int sid, int country)
        {
            string key = sid + "/" + country;
            Country c;
            if (!s_countries.TryGetValue(key, out c))
            {
                c = new Country();
                s_countries.Add(key, c);
            }
            return c;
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
                };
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
                        prosperity = c.Prosperity, yesterday_prosperity = c.Prosperity, yesterday_level = 1,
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
                    rsp.all_prosperity += c.Prosperity;
                    rsp.infos.Add(new tortador.countryBuildingInfo { yesterday_prosperity = c.Prosperity });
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
                // The feats and the day's count go only while donations are left today; the treasury always gains.
                if (s.Donates < DonationsADay)
                {
                    int feat = Math.Min(row[1], FeatsADay - s.DayFeat);
                    s.Feat += feat;
                    s.DayFeat += feat;
                    s.Donates++;
                }
                Log.Line("country: " + call.Role.Name + " donates " + row[0] + " coins, treasury " + c.Treasury + ", feats " + s.Feat);
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
            // The country's online roles get its new treasury (each its own part too).
            foreach (Role r in call.World.RolesOf(call.Role.Sid))
            {
                Conn c = call.World.OnlineConn(r);
                if (r.Country == call.Role.Country && c != null)
                {
                    tortador.SCCountryInfo info = new tortador.SCCountryInfo { country = r.Country };
                    Fill(r, info);
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_COUNTRY_INFO, new tortador.SCPackageBody { countryInfo = info });
                }
            }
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
    }
}
