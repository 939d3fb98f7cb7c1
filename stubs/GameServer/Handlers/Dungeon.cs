// Stand-in of the game's servers: the dungeons (pworld). Each role's levels: cleared or not, the stars of its
// conditions, the fights of the day. Its part of the login INFO (pworldDataRsp.pworld) and PWORLD_DATA list them
// by chapter. A start (PWORLD_START) takes the level's stamina (StoreFeature.Power, pushed as BAG_CHANGE item
// 100010) and a fight of the day, refused with too little stamina (ERRNO_POWER_LESS) or no fights left
// (ERRNO_PWORLD_CHALLENGETIMES_LIMIT); it answers the fight's random seeds. A finish (PWORLD_FINISH, status 1 a
// win) clears the level with the stars its conditions give (won; within 120 s; keeping 50% of the HP, from the
// time and HP the client reports; the best of each kept, a star's 10 coins on its first reaching) and grants the
// level's coins and items into the bag (pushed before the reply, which lists them and names the experience), the
// first win also three sweep tickets (item 100080). A sweep (PWORLD_SWEEP) of a level cleared with three stars grants the same for each time, for
// the stamina, a sweep ticket and a fight of the day each time; too little stamina is refused (ERRNO_POWER_LESS);
// a missing ticket costs 5 diamonds (ResConstantList 10024), refused without them (ERRNO_DIAMOND_LESS). The catalogue is the server's copy of the client's rows
// (tools/start-tables/rows/ResMapList.combat.json, ResMapList.revive.json, ResChapterList.combat.json).
// A loss (status 0: the hero fell, or the lose window's return) settles nothing and leaves the fight on, for a revive.
// A quit midway (PWORLD_QUIT) ends the fight unsettled. A revive of the fallen role (PWORLD_REVIVE) is free below
// level 10; from level 10 a fight has two, for 20 and 40 diamonds (HandleLevelEndWindow.ShowReviveCost), refused
// past them (ERRNO_TIMES_LIMIT) or short of the price (ERRNO_DIAMOND_LESS). A chapter's star box (PWORLD_GETREWARD,
// difficulty 1-4) gives its reward once, when every level of the chapter of that difficulty is cleared (two normal
// levels, difficulty 1, and Bandit Camp's hard one, 2), listed in the data as the chapter's badges.
// The elite levels (difficulty 4, ResMapList.paths59.json) share the day's elite runs: ten (CFuBenSys.SHRUA_BASE_TIME)
// and those bought, listed in the data (shura_used_times, shura_buy_times); a start with none left is refused
// (ERRNO_PWORLD_CHALLENGETIMES_LIMIT), a win or each sweep uses one. Their win brings Fire Runes, into the rune bag
// (RuneFeature.Give: FUWEN_ADD). PWORLD_BUY_SWEEP_TIMES buys elite runs for diamonds (ResBuytimesList sys 4 by the
// buys today, up to the VIP level's elitetimes, ResVIPList), refused past them (ERRNO_TIMES_LIMIT) or short of the
// price (ERRNO_DIAMOND_LESS).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class DungeonFeature : IFeature
    {
        public class Level
        {
            public int Chapter;
            public int Difficult = 1;
            public int Consume;
            public int Times;
            public int Coins;
            public int Exp;
            public int[][] Items;
        }

        // level id -> its chapter, stamina, fights a day, coins, experience and items {id, count} of a win (the
        // items its monsters drop: fb_1_1's two bandits an Iron Ore each, fb_1_2's chief one, ResRateDropList.combat.json)
        static readonly Dictionary<int, Level> Levels = new Dictionary<int, Level>
        {
            { 10101, new Level { Chapter = 101, Consume = 6, Times = 5, Coins = 50, Exp = 20, Items = new[] { new[] { 200001, 2 } } } },
            { 10102, new Level { Chapter = 101, Consume = 6, Times = 5, Coins = 80, Exp = 30, Items = new[] { new[] { 200001, 1 } } } },
            // Bandit Camp's hard difficulty (ResMapList.revive.json), its win also a Saddle Leather (its CopyId)
            { 20102, new Level { Chapter = 101, Difficult = 2, Consume = 6, Times = 5, Coins = 100, Exp = 40, Items = new[] { new[] { 200001, 1 }, new[] { 830901, 1 } } } },
            // the elite levels (ResMapList.paths59.json)
            { 40101, new Level { Chapter = 101, Difficult = Elite, Consume = 6, Times = EliteRuns, Coins = 100, Exp = 40, Items = new[] { new[] { RuneFeature.FireRune, 2 } } } },
            { 40102, new Level { Chapter = 101, Difficult = Elite, Consume = 6, Times = EliteRuns, Coins = 150, Exp = 60, Items = new[] { new[] { RuneFeature.FireRune, 2 } } } },
        };

        // the elite difficulty, the elite runs a day (CFuBenSys.SHRUA_BASE_TIME), the elite runs' price in diamonds
        // by the buys today (ResBuytimesList sys 4) and the buys a day by VIP level (ResVIPList elitetimes, the VIP
        // points each level needs)
        const int Elite = 4, EliteRuns = 10;
        static readonly int[] EliteRunPrices = { 20 };
        static readonly int[] EliteBuys = { 1, 2, 3 }, VipPointNeed = { 0, 100, 500 };

        public class State
        {
            // level id -> the stars of its three conditions (1 met), once cleared
            public Dictionary<int, int[]> Cleared = new Dictionary<int, int[]>();
            // level id -> fights today
            public Dictionary<int, int> Fights = new Dictionary<int, int>();
            public int Day = -1;
            public int Fighting;
            // revives in the fight
            public int Revives;
            // chapter id -> its star boxes (difficulty 1-4) taken
            public Dictionary<int, bool[]> Boxes = new Dictionary<int, bool[]>();
            // elite runs used and bought today
            public int EliteUsed, EliteBought;
        }

        // chapter id -> its star boxes' rewards {id, count} by difficulty 1-4 (ResChapterList.combat.json)
        static readonly Dictionary<int, int[][]> ChapterRewards = new Dictionary<int, int[][]>
        {
            { 101, new[] { new[] { BagFeature.Coin, 100 }, new[] { BagFeature.Coin, 200 }, new[] { BagFeature.Coin, 300 }, new[] { BagFeature.Coin, 400 } } },
        };
        static readonly int[] RevivePrices = { 20, 40 };
        const int ReviveLevel = 10;

        static State Of(Role role)
        {
            State s = role.Feature<State>();
            int today = World.Today();
            if (s.Day != today)
            {
                s.Day = today;
                s.Fights.Clear();
                s.EliteUsed = 0;
                s.EliteBought = 0;
            }
            return s;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                if (call.Role != null && body.pworldDataRsp != null)
                {
                    Fill(call.Role, body.pworldDataRsp);
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_DATA, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.pworldDataRsp = new tortador.SCPworldDataRsp();
                Fill(call.Role, body.pworldDataRsp);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_START, Start);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_FINISH, Finish);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_SWEEP, Sweep);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_QUIT, Quit);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_REVIVE, Revive);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_GETREWARD, GetReward);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_SWEEP_TIMES, BuyEliteRuns);
            // The fight window's pause (and its end): nothing the server keeps changes.
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_PAUSE, call => call.Reply());
        }

        /// <summary>The role's levels by chapter, each with its state (cleared), stars and fights of the day.</summary>
        static void Fill(Role role, tortador.SCPworldDataRsp rsp)
        {
            State s = Of(role);
            lock (s)
            {
                rsp.shura_used_times = s.EliteUsed;
                rsp.shura_buy_times = s.EliteBought;
                Dictionary<int, tortador.PworldData> chapters = new Dictionary<int, tortador.PworldData>();
                foreach (KeyValuePair<int, Level> l in Levels)
                {
                    tortador.PworldData chapter;
                    if (!chapters.TryGetValue(l.Value.Chapter, out chapter))
                    {
                        chapter = new tortador.PworldData { chapterID = l.Value.Chapter };
                        chapters[l.Value.Chapter] = chapter;
                        bool[] boxes;
                        s.Boxes.TryGetValue(l.Value.Chapter, out boxes);
                        for (int i = 0; i < 4; i++)
                        {
                            chapter.badge.Add(new tortador.Badge { typeID = i + 1, status = boxes != null && boxes[i] ? 1 : 0 });
                        }
                        rsp.pworld.Add(chapter);
                    }
                    int[] stars;
                    s.Cleared.TryGetValue(l.Key, out stars);
                    int fights;
                    s.Fights.TryGetValue(l.Key, out fights);
                    tortador.Map map = new tortador.Map { mapID = l.Key, status = stars != null ? 1 : 0, time = fights };
                    for (int i = 0; i < 3; i++)
                    {
                        map.star.Add(new tortador.Star { status = stars != null ? stars[i] : 0 });
                    }
                    chapter.maps.Add(map);
                }
            }
        }

        /// <summary>Takes count stamina; false (nothing taken) when the role has less.</summary>
        static bool TakeStamina(Role role, int count, List<tortador.BagItem> changed)
        {
            StoreFeature.Power p = role.Feature<StoreFeature.Power>();
            lock (p)
            {
                if (p.Num < count)
                {
                    return false;
                }
                p.Num -= count;
                changed.Add(new tortador.BagItem { id = StoreFeature.Stamina, num = p.Num });
                return true;
            }
        }

        static void Start(Call call)
        {
            int id = call.Body.pworldStartReq.mapID;
            Level level;
            if (call.Role == null || !Levels.TryGetValue(id, out level))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_PWORLD_DIFFICULT_MAP_LIMIT);
                return;
            }
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                int fights;
                s.Fights.TryGetValue(id, out fights);
                if (fights >= level.Times || (level.Difficult == Elite && s.EliteUsed >= EliteRuns + s.EliteBought))
                {
                    Log.Line("dungeon: " + call.Role.Name + " has no fights left in " + id);
                    call.Fail(tortador.CS_ERRNO.ERRNO_PWORLD_CHALLENGETIMES_LIMIT);
                    return;
                }
                if (!TakeStamina(call.Role, level.Consume, changed))
                {
                    Log.Line("dungeon: " + call.Role.Name + " has too little stamina for " + id);
                    call.Fail(tortador.CS_ERRNO.ERRNO_POWER_LESS);
                    return;
                }
                s.Fights[id] = fights + 1;
                s.Fighting = id;
                s.Revives = 0;
            }
            Log.Line("dungeon: " + call.Role.Name + " starts " + id);
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.pworldStartRsp = new tortador.SCPworldStartRsp();
            body.pworldStartRsp.friendInfo = new tortador.ExpeditionOpponent();
            body.pworldStartRsp.mysticInfo = new tortador.MysticInfo();
            Random r = new Random(id);
            for (int i = 0; i < 10; i++)
            {
                body.pworldStartRsp.random.Add(r.Next(1, 10000));
            }
            // the win's coins, dropped by the level's monsters as they fall (DropItemsMgr's value drop)
            body.pworldStartRsp.mapDropItem.Add(new tortador.CSItem { id = BagFeature.Coin, num = level.Coins });
            call.Reply(body);
        }
    
        // The level's star conditions (ResMapList.combat.json): won; won within this many seconds; won keeping this
        // percent of the HP.
        const int StarTime = 120, StarHp = 50, StarCoins = 10, Tickets = 3;
        // The diamonds a missing sweep ticket costs (ResConstantList 10024).
        const int TicketDiamonds = 5;

        /// <summary>The coins and items of one win of level into the bag, listed in items.</summary>
        static void Grant(Call call, Level level, List<tortador.CSItem> items, List<tortador.BagItem> changed)
        {
            BagFeature.Add(call.Role, BagFeature.Coin, level.Coins, changed);
            items.Add(new tortador.CSItem { id = BagFeature.Coin, num = level.Coins });
            foreach (int[] it in level.Items)
            {
                if (RuneFeature.IsRune(it[0]))
                {
                    RuneFeature.Give(call, it[0], it[1]);
                }
                else
                {
                    BagFeature.Add(call.Role, it[0], it[1], changed);
                }
                items.Add(new tortador.CSItem { id = it[0], num = it[1] });
            }
        }

        static void Finish(Call call)
        {
            tortador.CSPworldFinishReq req = call.Body.pworldFinishReq;
            Level level;
            State s = Of(call.Role);
            // a loss settles nothing: the lose window's return reports it again (sendFuBenLoseFinishFightReq)
            if (!Levels.TryGetValue(req.mapID, out level) || (s.Fighting != req.mapID && req.status == 1))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_PWORLD_DIFFICULT_MAP_LIMIT);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.pworldFinishRsp = new tortador.SCPworldFinishRsp { mapID = req.mapID, status = req.status == 1 ? 0 : 1 };
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                if (req.status == 1)
                {
                    s.Fighting = 0;
                    int[] stars = new[] { 1, req.used_time <= StarTime ? 1 : 0, req.hp >= StarHp ? 1 : 0 };
                    int[] had;
                    bool first = !s.Cleared.TryGetValue(req.mapID, out had);
                    for (int i = 0; i < 3; i++)
                    {
                        // curr: met in this fight; status: 1 reached now (its reward granted), 2 reached before, 3 not
                        bool before = !first && had[i] == 1;
                        int status = stars[i] == 1 ? (before ? 2 : 1) : (before ? 2 : 3);
                        tortador.CSItem reward = new tortador.CSItem { id = BagFeature.Coin, num = StarCoins };
                        body.pworldFinishRsp.starCond.Add(new tortador.starReward { typeID = i + 1, curr = stars[i], status = status, items = reward });
                        if (status == 1)
                        {
                            BagFeature.Add(call.Role, BagFeature.Coin, StarCoins, changed);
                        }
                        if (before)
                        {
                            stars[i] = 1;
                        }
                    }
                    s.Cleared[req.mapID] = stars;
                    if (level.Difficult == Elite)
                    {
                        s.EliteUsed++;
                    }
                    Grant(call, level, body.pworldFinishRsp.dropItems, changed);
                    if (first)
                    {
                        // the first win brings sweep tickets
                        BagFeature.Add(call.Role, 100080, Tickets, changed);
                        body.pworldFinishRsp.additionalItems.Add(new tortador.CSItem { id = 100080, num = Tickets });
                    }
                    body.pworldFinishRsp.exp = level.Exp;
                    Log.Line("dungeon: " + call.Role.Name + " won " + req.mapID + " in " + req.used_time + " s with " + req.hp +
                        "% HP, stars " + string.Join("", stars) + ", " + level.Coins + " coins");
                }
                else
                {
                    Log.Line("dungeon: " + call.Role.Name + " lost " + req.mapID);
                }
            }
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            call.Reply(body);
        }

        static void Sweep(Call call)
        {
            tortador.CSPworldSweepReq req = call.Body.pworldSweepReq;
            Level level;
            State s = Of(call.Role);
            int[] stars;
            if (!Levels.TryGetValue(req.mapID, out level) || !s.Cleared.TryGetValue(req.mapID, out stars) || stars[0] + stars[1] + stars[2] < 3)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_PWORLD_NOT_THREE_STAR);
                return;
            }
            int times = Math.Max(1, req.sweepTimes);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.pworldSweepRsp = new tortador.SCPworldSweepRsp { rewardTimes = 1 };
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                int fights;
                s.Fights.TryGetValue(req.mapID, out fights);
                if (fights + times > level.Times || (level.Difficult == Elite && s.EliteUsed + times > EliteRuns + s.EliteBought))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_PWORLD_CHALLENGETIMES_LIMIT);
                    return;
                }
                // the tickets missing are paid in diamonds (notice_tips_ui_window asks first)
                int tickets = Math.Min(times, BagFeature.Count(call.Role, 100080));
                int diamonds = (times - tickets) * TicketDiamonds;
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < diamonds)
                {
                    Log.Line("dungeon: " + call.Role.Name + " cannot pay " + diamonds + " diamonds for missing sweep tickets");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                if (!TakeStamina(call.Role, level.Consume * times, changed))
                {
                    Log.Line("dungeon: " + call.Role.Name + " has too little stamina to sweep " + req.mapID + " " + times + " times");
                    call.Fail(tortador.CS_ERRNO.ERRNO_POWER_LESS);
                    return;
                }
                BagFeature.Add(call.Role, 100080, -tickets, changed);
                if (diamonds > 0)
                {
                    BagFeature.Add(call.Role, BagFeature.Diamond, -diamonds, changed);
                }
                s.Fights[req.mapID] = fights + times;
                if (level.Difficult == Elite)
                {
                    s.EliteUsed += times;
                }
                for (int i = 0; i < times; i++)
                {
                    tortador.Sweep one = new tortador.Sweep { exp = level.Exp };
                    Grant(call, level, one.dropItems, changed);
                    body.pworldSweepRsp.items.Add(one);
                }
            }
            Log.Line("dungeon: " + call.Role.Name + " swept " + req.mapID + " " + times + " times");
            BagFeature.PushChange(call, changed);
            call.Reply(body);
        }
    
        static void Quit(Call call)
        {
            State s = Of(call.Role);
            lock (s)
            {
                Log.Line("dungeon: " + call.Role.Name + " quits " + s.Fighting);
                s.Fighting = 0;
            }
            call.Reply();
        }

        static void Revive(Call call)
        {
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                if (s.Fighting == 0)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_PWORLD_DIFFICULT_MAP_LIMIT);
                    return;
                }
                if (call.Role.Level >= ReviveLevel)
                {
                    if (s.Revives >= RevivePrices.Length)
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                        return;
                    }
                    int price = RevivePrices[s.Revives];
                    if (BagFeature.Count(call.Role, BagFeature.Diamond) < price)
                    {
                        Log.Line("dungeon: " + call.Role.Name + " cannot revive for " + price + " diamonds");
                        call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                        return;
                    }
                    BagFeature.Add(call.Role, BagFeature.Diamond, -price, changed);
                }
                s.Revives++;
            }
            Log.Line("dungeon: " + call.Role.Name + " revives in " + s.Fighting);
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            call.Reply();
        }

        static void BuyEliteRuns(Call call)
        {
            int times = Math.Max(1, call.Body.pworldBuySweeptimesReq.times);
            State s = Of(call.Role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                int points = BagFeature.Count(call.Role, StoreFeature.VipPoints), vip = 0;
                while (vip + 1 < VipPointNeed.Length && VipPointNeed[vip + 1] <= points)
                {
                    vip++;
                }
                if (s.EliteBought + times > EliteBuys[vip])
                {
                    Log.Line("dungeon: " + call.Role.Name + " cannot buy more elite runs today");
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                int price = 0;
                for (int i = 0; i < times; i++)
                {
                    price += EliteRunPrices[Math.Min(s.EliteBought + i, EliteRunPrices.Length - 1)];
                }
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < price)
                {
                    Log.Line("dungeon: " + call.Role.Name + " cannot buy an elite run for " + price + " diamonds");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Diamond, -price, changed);
                s.EliteBought += times;
            }
            Log.Line("dungeon: " + call.Role.Name + " bought " + times + " elite runs");
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        static void GetReward(Call call)
        {
            tortador.CSPworldGetrewardReq req = call.Body.pworldGetrewardReq;
            int[][] rewards;
            State s = Of(call.Role);
            if (!ChapterRewards.TryGetValue(req.chapterID, out rewards) || req.difficultID < 1 || req.difficultID > 4)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_PWORLD_DIFFICULT_MAP_LIMIT);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int[] reward = rewards[req.difficultID - 1];
            lock (s)
            {
                bool[] boxes;
                if (!s.Boxes.TryGetValue(req.chapterID, out boxes))
                {
                    boxes = new bool[4];
                    s.Boxes[req.chapterID] = boxes;
                }
                if (boxes[req.difficultID - 1])
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                foreach (KeyValuePair<int, Level> l in Levels)
                {
                    if (l.Value.Difficult == req.difficultID && l.Value.Chapter == req.chapterID && !s.Cleared.ContainsKey(l.Key))
                    {
                        call.Fail(tortador.CS_ERRNO.ERRNO_PWORLD_NOT_THREE_STAR);
                        return;
                    }
                }
                boxes[req.difficultID - 1] = true;
                BagFeature.Add(call.Role, reward[0], reward[1], changed);
            }
            Log.Line("dungeon: " + call.Role.Name + " takes chapter " + req.chapterID + "'s box " + req.difficultID);
            BagFeature.PushChange(call, changed);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.pworldGetrewardRsp = new tortador.SCPworldGetrewardRsp { reward = new tortador.CSItem { id = reward[0], num = reward[1] } };
            call.Reply(body);
        }
    }
}
