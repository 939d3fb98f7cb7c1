// Stand-in of the game's servers: the logic server's activities. The gold tree: each role's shakes of the day
// (SHAKEMONEY_UIINFO gives the shakes left, by the role's VIP level); a shake (SHAKEMONEY_SHAKE) costs the
// day's next price in diamonds (the first shakes free) and brings its gold (the shake's output times its crit,
// here always 1), pushed as BAG_CHANGE before the reply; refused past the day's shakes
// (ERRNO_SHAKEMONEY_OVERTIMES) or with too few diamonds. The catalogue is the server's copy of the rows the
// client ships (tools/start-tables/rows/ResBuytimesList.store.json sys 2, ResVIPList.store.json goldentimes).
// The money activities (the gold, experience and equipment challenges, and the three girl-protecting stages, played
// and swept the same way, ResActivityList.activity2.json): each role's runs of the day by type,
// given in the login INFO and by ACTIVITY_GET_CD_TIME (the runs left; no cooldown); a sweep (ACTIVITY_SWEEP) of an
// activity the role's level reaches runs all the day's runs left at once: paid with sweep tickets (item 40067, a
// run each), else with diamonds (the price a run), it brings the activity's drop for each run (BAG_CHANGE before
// the reply); refused with no runs left (ERRNO_TIMES_LIMIT), below the level (ERRNO_LEVEL_LESS) or with too few
// diamonds. A run is played: its start (ACTIVITY_START) wants a run left and takes the activity's stamina
// (StoreFeature.Power, BAG_CHANGE item 100010) and answers the fight's seeds; its finish (ACTIVITY_FINISH) uses the
// run and, for a win, grants the activity's drop and 20 coins for each star condition met (won; within 120 s; with
// 50% of the HP), listed in the reply (status 0 the answer's success). The catalogue is the server's copy of
// ResActivityList.activity.json (and .combat.json's gold one) and ResConstantList.activity.json
// (80004 runs a day, 80048 the price). The daily window's activity counts (DAY_ACTIVE_INFO) give the money
// activities' runs used today (campaign 1 of ResCampaignList.activity.json), pushed again (ACTIVE_TIMES_CHANGE)
// after each finish and sweep, the girl-protecting stages' as campaign 3 (ResCampaignList.activity2.json). The first win of each money activity also brings a treasure map (item 110110,
// ResItemsList.activity.json): GET_TREASURE_MAP_INFO gives its spot (the role's capital, a few steps from its
// born point) to a role holding one; a dig there (DIGTREASURE, within 2 steps) uses the map up and brings its goods
// (event 10, pushed as BAG_CHANGE before the reply).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class ActivityFeature : IFeature
    {
        // The n-th shake of the day: {price in diamonds, gold}, the last repeating; shakes a day by VIP level.
        static readonly int[][] Shakes = { new[] { 0, 100 }, new[] { 0, 120 }, new[] { 10, 140 }, new[] { 10, 160 }, new[] { 10, 180 } };
        static readonly int[] VipShakes = { 2, 5, 5 };
        static readonly int[] VipPointNeed = { 0, 100, 500 };

        public class GoldTree
        {
            public int Shaken;
        }

        static int DayShakes(Role role)
        {
            int points = BagFeature.Count(role, StoreFeature.VipPoints);
            int lv = 0;
            while (lv + 1 < VipPointNeed.Length && VipPointNeed[lv + 1] <= points)
            {
                lv++;
            }
            return VipShakes[lv];
        }

        // The money activities: id -> {type, level limit, drop item, drop count, stamina a run}; runs a day; diamonds a
        // swept run.
        static readonly Dictionary<int, int[]> MoneyActivities = new Dictionary<int, int[]>
        {
            { 10101, new[] { 1, 1, BagFeature.Coin, 100, 6 } },
            { 10201, new[] { 2, 1, 200201, 2, 0 } },
            { 10701, new[] { 7, 1, 200001, 1, 0 } },
            // The girl-protecting stages (ResActivityList.activity2.json).
            { 10301, new[] { 3, 1, 200201, 2, 0 } },
            { 10401, new[] { 4, 1, 200201, 2, 0 } },
            { 10501, new[] { 5, 1, 200201, 2, 0 } },
        };
        // A run's star conditions (the rows' condition): won; won within StarTime seconds; won keeping StarHp percent
        // of the HP; each met brings StarCoins.
        const int StarTime = 120, StarHp = 50, StarCoins = 20;
        // The first win of each money activity also brings an unidentified treasure map (TreasureMapSys.TreasureMapID,
        // ResItemsList.social48.json, type 26), which its tips' appraisal (APPRAISAL) turns into a treasure map
        // (ResItemsList.activity.json, type 26), pushed as BAG_CHANGE.
        public const int TreasureMap = 110110, UnidentifiedMap = 110100;
        // A treasure map's spot: the role's capital (scene 110 and the country as its instance, MapEnum 111-113; the
        // dig's prepare runs through the fight controller, which the capital's role has), a few steps from its born
        // point; a dig there (within DigReach) takes the map and finds the event DigItems (10) with its goods.
        const int TreasureScene = 110, DigItems = 10, DigReach = 2;
        static readonly int[] TreasureSpotAt = { 3, 0, 3 };
        static readonly int[][] TreasureGoods = { new[] { BagFeature.Coin, 500 }, new[] { 200001, 2 } };
        static readonly int[] MoneyTypes = { 1, 2, 7 };
        // The girl-protecting stages' types, counted in the daily window as campaign GirlCampaign
        // (ResCampaignList.activity2.json).
        static readonly int[] GirlTypes = { 3, 4, 5 };
        const int GirlCampaign = 3;
        const int RunsADay = 2;
        const int SweepPrice = 0;
        public const int SweepTicket = 40067;
        const int MoneyCampaign = 1;

        public class MoneyRuns
        {
            public int Day;
            public int Fighting;
            public HashSet<int> Won = new HashSet<int>();
            public Dictionary<int, int> Used = new Dictionary<int, int>();
            public Dictionary<int, int> UsedBefore = new Dictionary<int, int>();   // the runs of the day before Day

            /// <summary>The runs of type used today (the count starts over each day).</summary>
            public int UsedToday(int type)
            {
                if (Day != World.Today())
                {
                    UsedBefore = Day == World.Today() - 1 ? new Dictionary<int, int>(Used) : new Dictionary<int, int>();
                    Day = World.Today();
                    Used.Clear();
                }
                int n;
                Used.TryGetValue(type, out n);
                return n;
            }

            /// <summary>The runs of type used the day before today.</summary>
            public int UsedYesterday(int type)
            {
                UsedToday(type);
                int n;
                UsedBefore.TryGetValue(type, out n);
                return n;
            }
        }

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SHAKEMONEY_UIINFO, ShakeInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SHAKEMONEY_SHAKE, Shake);
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) => body.activityGetCDtimeRsp = RunsLeft(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVITY_GET_CD_TIME, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.activityGetCDtimeRsp = RunsLeft(call.Role);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVITY_SWEEP, Sweep);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVITY_START, StartRun);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVITY_FINISH, FinishRun);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GET_TREASURE_MAP_INFO, TreasureSpot);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_APPRAISAL, Appraise);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_DIGTREASURE, Dig);
            // The daily window's count of the money activities (campaign 1, ResCampaignList.activity.json): the
            // runs used today, all three together.
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_DAY_ACTIVE_INFO, call => call.Reply(ActiveTimes(call.Role)));
        }

        /// <summary>The daily window's count of the money activities and of the girl-protecting stages: the runs used today, each three together.</summary>
        internal static tortador.SCPackageBody ActiveTimes(Role role)
        {
            int used = 0, girls = 0;
            MoneyRuns runs = role.Feature<MoneyRuns>();
            lock (runs)
            {
                foreach (int type in MoneyTypes)
                {
                    used += runs.UsedToday(type);
                }
                foreach (int type in GirlTypes)
                {
                    girls += runs.UsedToday(type);
                }
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.activeTimesRsp = new tortador.SCActiveTimesRsp();
            body.activeTimesRsp.activeTimes.Add(new tortador.activeTimesItem { active_id = MoneyCampaign, times = used });
            body.activeTimesRsp.activeTimes.Add(new tortador.activeTimesItem { active_id = GirlCampaign, times = girls });
            return body;
        }

        /// <summary>The runs left today of each money activity (no cooldowns).</summary>
        static tortador.SCActivityGetCDtimeRsp RunsLeft(Role role)
        {
            tortador.SCActivityGetCDtimeRsp rsp = new tortador.SCActivityGetCDtimeRsp();
            MoneyRuns runs = role.Feature<MoneyRuns>();
            lock (runs)
            {
                foreach (int type in MoneyTypes)
                {
                    rsp.CDTimes.Add(new tortador.ActivityCD { type = type, times = RunsADay - runs.UsedToday(type) });
                }
                foreach (int type in GirlTypes)
                {
                    rsp.CDTimes.Add(new tortador.ActivityCD { type = type, times = RunsADay - runs.UsedToday(type) });
                }
            }
            return rsp;
        }

        /// <summary>Sweeps all the day's runs left of the activity mapID: paid in tickets, else diamonds; its drop for each run.</summary>
        static void Sweep(Call call)
        {
            tortador.CSActivitySweepReq req = call.Body != null ? call.Body.activitySweepReq : null;
            int[] act;
            if (call.Role == null || req == null || !MoneyActivities.TryGetValue(req.mapID, out act) || act[0] != req.type)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                return;
            }
            if (call.Role.Level < act[1])
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_LEVEL_LESS);
                return;
            }
            MoneyRuns runs = call.Role.Feature<MoneyRuns>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int count;
            string paid;
            lock (runs)
            {
                count = RunsADay - runs.UsedToday(act[0]);
                if (count <= 0)
                {
                    Log.Line("sweep: " + call.Role.Name + " has no runs of " + req.mapID + " left");
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                int tickets = BagFeature.Count(call.Role, SweepTicket);
                if (tickets > 0)
                {
                    count = Math.Min(count, tickets);
                    BagFeature.Add(call.Role, SweepTicket, -count, changed);
                    paid = count + " tickets";
                }
                else
                {
                    if (BagFeature.Count(call.Role, BagFeature.Diamond) < count * SweepPrice)
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                        return;
                    }
                    if (SweepPrice > 0)
                    {
                        BagFeature.Add(call.Role, BagFeature.Diamond, -count * SweepPrice, changed);
                    }
                    paid = count * SweepPrice + " diamonds";
                }
                runs.Used[act[0]] = runs.UsedToday(act[0]) + count;
                BagFeature.Add(call.Role, act[2], act[3] * count, changed);
            }
            Log.Line("sweep: " + call.Role.Name + " swept " + count + " runs of " + req.mapID + " for " + paid + ", " + act[3] * count + " of " + act[2] + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
            BagFeature.PushChange(call, changed);
            call.Push(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVE_TIMES_CHANGE, ActiveTimes(call.Role));
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.activitySweepRsp = new tortador.SCActivitySweepRsp();
            body.activitySweepRsp.rewardTimes = 1;
            body.activitySweepRsp.items.Add(new tortador.CSItem { id = act[2], num = act[3] * count });
            call.Reply(body);
        }

        /// <summary>Starts a run of the activity mapID: a run left today, the level and its stamina; answers the fight's seeds.</summary>
        static void StartRun(Call call)
        {
            tortador.CSActivityStartReq req = call.Body != null ? call.Body.activityStartReq : null;
            int[] act;
            if (call.Role == null || req == null || !MoneyActivities.TryGetValue(req.mapID, out act))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                return;
            }
            if (call.Role.Level < act[1])
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_LEVEL_LESS);
                return;
            }
            MoneyRuns runs = call.Role.Feature<MoneyRuns>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (runs)
            {
                if (RunsADay - runs.UsedToday(act[0]) <= 0)
                {
                    Log.Line("activity: " + call.Role.Name + " has no runs of " + req.mapID + " left");
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                StoreFeature.Power p = call.Role.Feature<StoreFeature.Power>();
                lock (p)
                {
                    if (p.Num < act[4])
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_POWER_LESS);
                        return;
                    }
                    p.Num -= act[4];
                    changed.Add(new tortador.BagItem { id = StoreFeature.Stamina, num = p.Num });
                }
                runs.Fighting = req.mapID;
            }
            Log.Line("activity: " + call.Role.Name + " starts " + req.mapID);
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.activityStartRsp = new tortador.SCActivityStartRsp();
            Random r = new Random(req.mapID);
            for (int i = 0; i < 10; i++)
            {
                body.activityStartRsp.random.Add(r.Next(1, 10000));
            }
            call.Reply(body);
        }

        /// <summary>
        /// Finishes the run started: it uses one of the day's runs; a win (status 1) brings the activity's drop and
        /// the coins of the star conditions met (pushed before the reply, which lists them; status 0 the answer's
        /// success).
        /// </summary>
        static void FinishRun(Call call)
        {
            tortador.CSActivityFinishReq req = call.Body != null ? call.Body.activityFinishReq : null;
            int[] act;
            MoneyRuns runs = call.Role != null ? call.Role.Feature<MoneyRuns>() : null;
            if (runs == null || req == null || !MoneyActivities.TryGetValue(req.mapID, out act) || runs.Fighting != req.mapID)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.activityFinishRsp = new tortador.SCActivityFinishRsp { mapID = req.mapID, status = 0, rewardTimes = 1 };
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            string stars = "";
            lock (runs)
            {
                runs.Fighting = 0;
                runs.Used[act[0]] = runs.UsedToday(act[0]) + 1;
                if (req.status == 1)
                {
                    int[] met = { 1, req.used_time <= StarTime ? 1 : 0, req.hp >= StarHp ? 1 : 0 };
                    for (int i = 0; i < met.Length; i++)
                    {
                        body.activityFinishRsp.starCond.Add(new tortador.Star { typeID = i + 1, status = met[i], items = new tortador.CSItem { id = BagFeature.Coin, num = StarCoins } });
                        if (met[i] == 1)
                        {
                            BagFeature.Add(call.Role, BagFeature.Coin, StarCoins, changed);
                        }
                        stars += met[i];
                    }
                    BagFeature.Add(call.Role, act[2], act[3], changed);
                    body.activityFinishRsp.currdropItems.Add(new tortador.CSItem { id = act[2], num = act[3] });
                    if (runs.Won.Add(req.mapID))
                    {
                        BagFeature.Add(call.Role, UnidentifiedMap, 1, changed);
                        body.activityFinishRsp.additionalItems.Add(new tortador.CSItem { id = UnidentifiedMap, num = 1 });
                    }
                }
            }
            Log.Line("activity: " + call.Role.Name + (req.status == 1 ? " won " : " lost ") + req.mapID + " in " + req.used_time + " s with " + req.hp +
                "% HP, stars " + stars + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin) + ", " + (RunsADay - runs.UsedToday(act[0])) + " runs left");
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            call.Push(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVE_TIMES_CHANGE, ActiveTimes(call.Role));
            call.Reply(body);
        }

        /// <summary>An unidentified treasure map appraised (APPRAISAL): it becomes a treasure map.</summary>
        static void Appraise(Call call)
        {
            tortador.CSAppraisalDoReq req = call.Body != null ? call.Body.appraisalDoReq : null;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (call.Role.Feature<MoneyRuns>())
            {
                if (req == null || req.itmeId != UnidentifiedMap || BagFeature.Count(call.Role, UnidentifiedMap) <= 0)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                    return;
                }
                BagFeature.Add(call.Role, UnidentifiedMap, -1, changed);
                BagFeature.Add(call.Role, TreasureMap, 1, changed);
            }
            Log.Line("treasure: " + call.Role.Name + " appraises a map");
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { appraisalRsp = new tortador.SCAppraisalRsp { id = TreasureMap } });
        }

        /// <summary>A treasure map's spot (GET_TREASURE_MAP_INFO) for a map the role holds.</summary>
        static void TreasureSpot(Call call)
        {
            tortador.CSGetTreasureMapInfoReq req = call.Body != null ? call.Body.getTreasureMapInfoReq : null;
            if (call.Role == null || req == null || req.id != TreasureMap || BagFeature.Count(call.Role, TreasureMap) <= 0)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.getTreasureMapInfoRsp = new tortador.SCGetTreasureMapInfoRsp();
            body.getTreasureMapInfoRsp.info = new tortador.TreasurePossition { scene = TreasureScene, scene_inx = call.Role.Country, x = TreasureSpotAt[0], y = TreasureSpotAt[1], z = TreasureSpotAt[2] };
            call.Reply(body);
        }

        /// <summary>Digs with a treasure map at the role's spot: the map is used up and its goods go to the bag.</summary>
        static void Dig(Call call)
        {
            tortador.CSDigTreasureReq req = call.Body != null ? call.Body.digTreasureReq : null;
            if (call.Role == null || req == null || req.id != TreasureMap || req.treasure_pos == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                return;
            }
            if (Math.Abs(req.treasure_pos.x - TreasureSpotAt[0]) > DigReach || Math.Abs(req.treasure_pos.z - TreasureSpotAt[2]) > DigReach)
            {
                Log.Line("treasure: " + call.Role.Name + " digs at " + req.treasure_pos.x + "," + req.treasure_pos.z + ", away from the spot");
                call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.digTreasureRsp = new tortador.SCDigTreasureRsp { EventType = DigItems };
            lock (call.Role)
            {
                if (BagFeature.Count(call.Role, TreasureMap) <= 0)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                    return;
                }
                BagFeature.Add(call.Role, TreasureMap, -1, changed);
                foreach (int[] g in TreasureGoods)
                {
                    BagFeature.Add(call.Role, g[0], g[1], changed);
                    body.digTreasureRsp.goods.Add(new tortador.TreasureGoods { id = g[0], num = g[1] });
                }
            }
            Log.Line("treasure: " + call.Role.Name + " digs up " + TreasureGoods.Length + " goods, coins " + BagFeature.Count(call.Role, BagFeature.Coin) + ", maps left " + BagFeature.Count(call.Role, TreasureMap));
            BagFeature.PushChange(call, changed);
            call.Reply(body);
        }

        static void ShakeInfo(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            GoldTree t = call.Role.Feature<GoldTree>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.UIinfoRsp = new tortador.SCUIinfoRsp();
            lock (t)
            {
                body.UIinfoRsp.rest_shake_count = Math.Max(0, DayShakes(call.Role) - t.Shaken);
            }
            call.Reply(body);
        }

        /// <summary>Shakes the tree shake_count times, each at its price, for its gold; refused past the day's shakes.</summary>
        static void Shake(Call call)
        {
            tortador.CSRequestShakeReq req = call.Body != null ? call.Body.RequestShakeReq : null;
            if (call.Role == null || req == null || req.shake_count <= 0)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                return;
            }
            GoldTree t = call.Role.Feature<GoldTree>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.ShakeResultsRsp = new tortador.SCShakeResultsRsp();
            int gold = 0;
            lock (t)
            {
                if (t.Shaken + req.shake_count > DayShakes(call.Role))
                {
                    Log.Line("goldtree: " + call.Role.Name + " cannot shake " + req.shake_count + ", " + t.Shaken + " of " + DayShakes(call.Role) + " shaken");
                    call.Fail(tortador.CS_ERRNO.ERRNO_SHAKEMONEY_OVERTIMES);
                    return;
                }
                int price = 0;
                for (int i = 0; i < req.shake_count; i++)
                {
                    price += Shakes[Math.Min(t.Shaken + i, Shakes.Length - 1)][0];
                }
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < price)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                if (price > 0)
                {
                    BagFeature.Add(call.Role, BagFeature.Diamond, -price, changed);
                }
                for (int i = 0; i < req.shake_count; i++)
                {
                    gold += Shakes[Math.Min(t.Shaken, Shakes.Length - 1)][1];
                    body.ShakeResultsRsp.shake_m.Add(1);
                    t.Shaken++;
                }
                BagFeature.Add(call.Role, BagFeature.Coin, gold, changed);
            }
            Log.Line("goldtree: " + call.Role.Name + " shook " + req.shake_count + " for " + gold + " coins, coins " + BagFeature.Count(call.Role, BagFeature.Coin) + ", " + t.Shaken + " shaken today");
            BagFeature.PushChange(call, changed);
            call.Reply(body);
        }
    }
}
