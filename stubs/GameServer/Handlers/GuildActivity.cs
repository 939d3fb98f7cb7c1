// Stand-in of the game's servers: the guild's activities (GuildSys, HandleGuildTreasureTowerWindow). It keeps each
// member's treasure tower of the day (its floor and grid, the dice left, thrown, given and bought, the floors'
// chests and the grids' prizes taken on the floor) and answers: the tower's data (GUILD_DICE_DATA), a throw
// (GUILD_DICE_START: one to six steps on; the grid reached pays its prize into the bag, scaled by its floor's
// rate; the start grid gives a throw instead; passing a floor's last grid opens the floor's chest), a floor's chest
// (GUILD_DICE_GET_REWARD: once, scaled by its floor's rate) and dice bought for diamonds (GUILD_DICE_BUY_TIMES:
// at most the day's buys, refused when short). The escort guard's salary (ESCORT_GIVE_SALARY, guild_salary_ui_window):
// the guild's leader or vice leader hands out, in coins, the pool of the day's cars set off from the departures the
// guild guards (Escort.cs's CarsGuarded, SalaryACar each; its ESCORT_PROTECT_INFO tells what is left), no more.
// The collection's time (GUILD_SET_COLLECTION_TIME, caiji_time_ui_window): the leader or vice leader picks one of
// the day's open times (ResConstantList.guild43b.json, 501900-501901), kept as the guild info's collect_time_id
// (-1: none) and pushed to the other online members (GUILD_COLLECTOIN_PUSH, its data changed). The collection
// itself: a clock (each second) opens it at the set time of the server's day (GUILD_COLLECTOIN_PUSH, NoticeOpen, its
// start; the guild info's collection_open_real_time and today_collected tell it to a member logging in) and closes
// it once it has lasted 501912 seconds. While it is open each member has the collection's task line (type 9,
// ResTaskList.guildmore.json: its part of the task list, TASK_CHANGE when it opens) and a member entering its
// capital's area sees the guild's ore there (AREA_CMD_ENTER's areaRTmonsterInfo, RT type 9); an ore gathered
// (AREA_CMD_RTMONSTER_FINISH) counts for the task taken (TASK_CHANGE, TASK_FINISH once reached; the ore's
// RTMONSTER_FINISH_PUSH), whose hand-in (TASK_COMMIT, from Task.cs) pays its ResLevelRewardList.guildmore.json row
// and gives the line's next task. The close (guildCollectClosePush: the ore gathered, the members who finished each
// level of the line) pays each member the ResGatherList.guild43d.json row for those who finished the first level
// (allItem; superItem besides to the leader and vice leader) into the bag; with none, no row.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class GuildActivityFeature : IFeature
    {
        // ResConstantList.guild2.json / .guild43b.json: the dice a day (220009, 5 as GuildSys counts the bought ones), the dice to buy a day (220010), a
        // bought die's diamonds (220011), each floor's prize rate (220020-220023).
        const int DiceADay = 5, DiceBuys = 5, DieDiamonds = 10;
        static readonly double[] FloorRates = { 1, 1.5, 2, 3 };
        const int Grids = 14;   // a floor's grids, the start (grid 0) among them (GuildSys.m_steps)

        // ResCangbaogeList.guild43b.json: each grid's row (1-13, grid 0 the start has none) and its prize; the
        // floors' chest (row 20, type 2).
        static readonly int[][] GridPrizes =
        {
            null, new[] { BagFeature.Coin, 20 }, new[] { 200001, 1 }, new[] { BagFeature.Coin, 30 }, new[] { 200201, 2 },
            new[] { BagFeature.Coin, 40 }, new[] { 200211, 2 }, new[] { BagFeature.Coin, 50 }, new[] { 200001, 2 },
            new[] { BagFeature.Coin, 60 }, new[] { 200201, 3 }, new[] { BagFeature.Coin, 80 }, new[] { 200211, 3 },
            new[] { BagFeature.Coin, 100 },
        };
        static readonly int[][] Chest = { new[] { BagFeature.Coin, 200 }, new[] { 200001, 2 } };

        static readonly Random Dice = new Random();

        /// <summary>A member's treasure tower of a day.</summary>
        public class Tower
        {
            public int Day = -1;
            public int Layer, Grid, Surplus, Times, Gift;
            public int[] Chests = new int[4];
            public int[] Taken = new int[Grids];
        }

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_DICE_DATA, call =>
            {
                if (call.Role == null || GuildFeature.Of(call.Role) == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                    return;
                }
                lock (s_lock)
                {
                    call.Reply(new tortador.SCPackageBody { guildDiceDataRsp = Data(Today(call.Role)) });
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_DICE_START, Throw);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_DICE_GET_REWARD, OpenChest);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_DICE_BUY_TIMES, BuyDice);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_GIVE_SALARY, GiveSalary);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUILD_SET_COLLECTION_TIME, SetCollectionTime);
            d.AddTo(tortador.CS_CMD.CS_AREA_CMD_ENTER, OreEnter);
            // The ore's fall (AREA_CMD_RTMONSTER_FINISH of type OreType) reaches Gather through TeamMap.cs, which registers the command.
            World world = d.World;
            s_clock = new System.Threading.Timer(_ => { try { CollectionClock(world); } catch (Exception e) { Log.Line("guild: collection clock: " + e.Message); } }, null, 1000, 1000);
        }

        // ResConstantList.guild43b.json: the open times (501900, 501901, seconds of the day) and how long (501912).
        static readonly int[] CollectionOpens = { 72000, 75600 };
        const int CollectionLasts = 1800;
        // ResGatherList.guild43d.json: each row's least gatherers, its allItem (item, count) and superItem (the leader's and
        // vice leader's besides).
        static readonly int[][] GatherRows =
        {
            new[] { 1, BagFeature.Coin, 50, GuildMedal, 1 }, new[] { 10, BagFeature.Coin, 100, GuildMedal, 2 },
            new[] { 30, BagFeature.Coin, 200, GuildMedal, 3 },
        };
        const int GuildMedal = 100130;
        // ResTaskList.guildmore.json: the task line ({task, ore to gather}) and its rewards' coins
        // (ResLevelRewardList.guildmore.json, type 9 + the index); the ore (RT type 9, id the capital) shown at once.
        static readonly int[][] CollectLine = { new[] { 9001, 1 }, new[] { 9002, 2 }, new[] { 9003, 3 } };
        static readonly int[] LineCoins = { 60, 80, 100 };
        internal const int OreType = 9;
        const int Ores = 3;

        /// <summary>A member's gathering of a day: the task of the line it has (its index), the ore gathered for it,
        /// the tasks of the line finished, the ore gathered in all.</summary>
        public class Gathering
        {
            public int Day = -1;
            public int Index, Progress, Finished, Total;
        }

        static Gathering GatheringOf(Role role)
        {
            Gathering g = role.Feature<Gathering>();
            if (g.Day != World.DayOf(World.Now()))
            {
                g.Day = World.DayOf(World.Now());
                g.Index = g.Progress = g.Finished = g.Total = 0;
            }
            return g;
        }

        /// <summary>Whether id is a task of the collection's line (Task.cs hands its commit here).</summary>
        public static bool IsCollectTask(int id)
        {
            return Array.Exists(CollectLine, t => t[0] == id);
        }

        /// <summary>The role's task of the collection's line while its guild's collection is open, as the task list
        /// tells it (Task.cs's INFO and TASK_INFO).</summary>
        public static void TaskInfo(Role role, tortador.SCTaskInfoRsp rsp)
        {
            GuildFeature.Guild guild = GuildFeature.Of(role);
            if (guild == null || CollectionOpenOf(guild) == 0)
            {
                return;
            }
            lock (s_lock)
            {
                Gathering g = GatheringOf(role);
                if (g.Index >= CollectLine.Length)
                {
                    return;
                }
                if (g.Progress >= CollectLine[g.Index][1])
                {
                    rsp.finished.Add(CollectLine[g.Index][0]);
                }
                else
                {
                    rsp.accepted.Add(new tortador.TaskStat { id = CollectLine[g.Index][0], progress = g.Progress });
                }
            }
        }

        static tortador.SCPackageBody LineTask(int index)
        {
            var change = new tortador.SCTaskChangeRsp();
            change.tasks.Add(new tortador.TaskStat { id = CollectLine[index][0], progress = 0 });
            return new tortador.SCPackageBody { taskChange = change };
        }

        /// <summary>The role of an area connection's call.</summary>
        static Role AreaRole(Call call)
        {
            Conn logic = call.Role == null && call.Account != null ? call.World.LogicConn(call.Account.Uid) : null;
            return call.Role ?? (logic != null ? logic.Role : null);
        }

        static void OreEnter(Call call, tortador.SCPackageBody body)
        {
            int aid = call.Body.areaEnter != null ? call.Body.areaEnter.aid : 0;
            Role role = AreaRole(call);
            GuildFeature.Guild guild = role != null ? GuildFeature.Of(role) : null;
            if (aid < 1 || aid > 3 || guild == null || CollectionOpenOf(guild) == 0 || role.Country != aid)
            {
                return;
            }
            body.areaRTmonsterInfo = new tortador.SCAreaRTmonsterInfo();
            for (int i = 1; i <= Ores; i++)
            {
                body.areaRTmonsterInfo.monsters.Add(new tortador.RTmonster
                {
                    type = OreType, id = aid, seq = i, pos = new tortador.Position { x = 4 * i, y = 0, z = 4 },
                });
            }
            Log.Line("guild: " + role.Name + " sees \"" + guild.Name + "\"'s ore in area " + aid);
        }

        internal static void Gather(Call call)
        {
            tortador.CSAreaRTmonsterFinishReq req = call.Body != null ? call.Body.areaRTmonsterFinishReq : null;
            Role role = AreaRole(call);
            GuildFeature.Guild guild = role != null ? GuildFeature.Of(role) : null;
            if (req == null || req.type != OreType || guild == null || CollectionOpenOf(guild) == 0)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCPackageBody task;
            lock (s_lock)
            {
                Gathering g = GatheringOf(role);
                if (g.Index >= CollectLine.Length || g.Progress >= CollectLine[g.Index][1])
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                    return;
                }
                g.Progress++;
                g.Total++;
                int id = CollectLine[g.Index][0];
                if (g.Progress >= CollectLine[g.Index][1])
                {
                    g.Finished++;
                    var finish = new tortador.SCTaskFinishRsp();
                    finish.ids.Add(id);
                    task = new tortador.SCPackageBody { taskFinish = finish };
                }
                else
                {
                    var change = new tortador.SCTaskChangeRsp();
                    change.tasks.Add(new tortador.TaskStat { id = id, progress = g.Progress });
                    task = new tortador.SCPackageBody { taskChange = change };
                }
                Log.Line("guild: " + role.Name + " gathers \"" + guild.Name + "\"'s ore (" + g.Progress + "/" + CollectLine[g.Index][1] + " of task " + id + ")");
            }
            Conn logic = call.World.OnlineConn(role);
            if (logic != null)
            {
                Dispatcher.Push(logic, task.taskFinish != null ? tortador.CS_CMD.CS_LOGIC_CMD_TASK_FINISH : tortador.CS_CMD.CS_LOGIC_CMD_TASK_CHANGE, task);
            }
            call.Reply();
            call.Push(tortador.CS_CMD.SC_AREA_CMD_RTMONSTER_FINISH_PUSH, new tortador.SCPackageBody
            {
                areaRTmonsterFinishPush = new tortador.SCAreaRTmonsterFinishPush { type = req.type, id = req.id, seq = req.seq, killer = role.Rid },
            });
        }

        /// <summary>TASK_COMMIT of a task of the collection's line: its reward once finished, then the line's next.</summary>
        public static void CommitCollectTask(Call call, int id)
        {
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int index, coins;
            lock (s_lock)
            {
                Gathering g = GatheringOf(call.Role);
                index = g.Index;
                if (index >= CollectLine.Length || CollectLine[index][0] != id || g.Progress < CollectLine[index][1])
                {
                    call.Fail(index < CollectLine.Length && CollectLine[index][0] == id ? tortador.CS_ERRNO.ERRNO_TASK_NO_FINISH : tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                    return;
                }
                g.Index++;
                g.Progress = 0;
                coins = LineCoins[index];
            }
            BagFeature.Add(call.Role, BagFeature.Coin, coins, changed);
            Log.Line("guild: " + call.Role.Name + " hands in the collection's task " + id + ", " + coins + " coins");
            BagFeature.PushChange(call, changed);
            GuildFeature.Guild guild = GuildFeature.Of(call.Role);
            if (index + 1 < CollectLine.Length && guild != null && CollectionOpenOf(guild) != 0)
            {
                call.Push(tortador.CS_CMD.CS_LOGIC_CMD_TASK_CHANGE, LineTask(index + 1));
            }
            call.Reply();
        }
        static System.Threading.Timer s_clock;
        // A guild's collection of the day: the day it opened, its start (unix seconds), closed.
        static readonly Dictionary<GuildFeature.Guild, long[]> s_collections = new Dictionary<GuildFeature.Guild, long[]>();

        /// <summary>The start of the guild's open collection (unix seconds), 0 when none is open.</summary>
        public static int CollectionOpenOf(GuildFeature.Guild g)
        {
            lock (s_lock)
            {
                long[] c;
                return s_collections.TryGetValue(g, out c) && c[0] == World.DayOf(World.Now()) && c[2] == 0 ? (int)c[1] : 0;
            }
        }

        /// <summary>1 when the guild's collection opened today.</summary>
        public static int CollectedToday(GuildFeature.Guild g)
        {
            lock (s_lock)
            {
                long[] c;
                return s_collections.TryGetValue(g, out c) && c[0] == World.DayOf(World.Now()) ? 1 : 0;
            }
        }

        static void CollectionClock(World world)
        {
            DateTimeOffset now = World.Now();
            long unix = now.ToUnixTimeSeconds();
            int second = (int)(unix % 86400), day = World.DayOf(now);
            var opened = new List<KeyValuePair<GuildFeature.Guild, int>>();
            var closed = new List<GuildFeature.Guild>();
            lock (s_lock)
            {
                foreach (var t in s_collectTimes)
                {
                    long[] c;
                    s_collections.TryGetValue(t.Key, out c);
                    int open = CollectionOpens[t.Value];
                    if ((c == null || c[0] != day) && second >= open && second < open + CollectionLasts)
                    {
                        s_collections[t.Key] = new long[] { day, unix - (second - open), 0 };
                        opened.Add(new KeyValuePair<GuildFeature.Guild, int>(t.Key, (int)(unix - (second - open))));
                    }
                    else if (c != null && c[2] == 0 && unix >= c[1] + CollectionLasts)
                    {
                        c[2] = 1;
                        closed.Add(t.Key);
                    }
                }
            }
            foreach (var o in opened)
            {
                Log.Line("guild: \"" + o.Key.Name + "\"'s collection opens (" + GuildFeature.Online(world, o.Key, r => true).Count + " online, at " + o.Value + ")");
                foreach (Conn c in GuildFeature.Online(world, o.Key, r => true))
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_COLLECTOIN_PUSH, new tortador.SCPackageBody
                    {
                        guildCollectStatuPush = new tortador.SCGuildCollectStatuPush { type = 2, time_id = CollectTimeOf(o.Key), time = o.Value },
                    });
                    int index;
                    lock (s_lock) index = GatheringOf(c.Role).Index;
                    if (index < CollectLine.Length)
                    {
                        Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_TASK_CHANGE, LineTask(index));
                    }
                }
            }
            foreach (GuildFeature.Guild g in closed)
            {
                // The ore gathered, and the members who finished each level of the task line.
                List<Role> members;
                lock (s_lock) members = new List<Role>(g.Members);
                int total = 0;
                int[] levels = new int[CollectLine.Length];
                lock (s_lock)
                {
                    foreach (Role m in members)
                    {
                        Gathering gm = GatheringOf(m);
                        total += gm.Total;
                        for (int i = 0; i < gm.Finished; i++) levels[i]++;
                    }
                }
                int[] row = null;
                foreach (int[] r in GatherRows)
                {
                    if (levels[0] >= r[0]) row = r;
                }
                Log.Line("guild: \"" + g.Name + "\"'s collection closes, " + total + " ore gathered, " + levels[0] + " gatherers");
                foreach (Role m in members)
                {
                    List<tortador.BagItem> changed = new List<tortador.BagItem>();
                    if (row != null)
                    {
                        BagFeature.Add(m, row[1], row[2], changed);
                        Log.Line("guild: \"" + g.Name + "\"'s collection closes, " + m.Name + " gets " + row[2] + " of " + row[1]);
                        if (GuildFeature.JobOf(g, m) <= GuildFeature.ViceLeader)
                        {
                            BagFeature.Add(m, row[3], row[4], changed);
                        }
                    }
                    Conn c = world.OnlineConn(m);
                    if (c == null) continue;
                    if (changed.Count > 0)
                    {
                        var body = new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush() };
                        body.bagChangePush.items.AddRange(changed);
                        Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, body);
                    }
                    var close = new tortador.SCPackageBody { guildCollectClosePush = new tortador.SCGuildCollectClosePush { total_num = total, treasury_num = 0 } };
                    close.guildCollectClosePush.level_nums.AddRange(levels);
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_COLLECTOIN_PUSH, close);
                }
            }
        }

        const int CollectionTimes = 2;
        static readonly Dictionary<GuildFeature.Guild, int> s_collectTimes = new Dictionary<GuildFeature.Guild, int>();

        /// <summary>The guild's collection time (an index of the open times), -1 when none is set.</summary>
        public static int CollectTimeOf(GuildFeature.Guild g)
        {
            lock (s_lock)
            {
                int id;
                return s_collectTimes.TryGetValue(g, out id) ? id : -1;
            }
        }

        static void SetCollectionTime(Call call)
        {
            tortador.CSGuildSetCollectionTimeReq req = call.Body != null ? call.Body.guildSetCollectionTimeReq : null;
            GuildFeature.Guild g = GuildFeature.Officer(call, GuildFeature.ViceLeader);
            if (g == null)
            {
                return;
            }
            if (req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            if (req.id < 0 || req.id >= CollectionTimes)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_lock)
            {
                s_collectTimes[g] = req.id;
            }
            Log.Line("guild: " + call.Role.Name + " sets \"" + g.Name + "\"'s collection to time " + req.id);
            call.Reply();
            foreach (Conn c in GuildFeature.Online(call.World, g, r => r != call.Role))
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_GUILD_COLLECTOIN_PUSH, new tortador.SCPackageBody
                {
                    guildCollectStatuPush = new tortador.SCGuildCollectStatuPush { type = 1, time_id = req.id },
                });
            }
        }

        // The coins a car set off under the guild's guard adds to its salary pool; what each guild paid today.
        const int SalaryACar = 100;
        static readonly Dictionary<GuildFeature.Guild, int[]> s_paid = new Dictionary<GuildFeature.Guild, int[]>();

        /// <summary>The guild's salary pool left today (the escort's ESCORT_PROTECT_INFO tells it).</summary>
        public static int SalaryLeft(int sid, GuildFeature.Guild g)
        {
            lock (s_lock)
            {
                int[] paid;
                int given = s_paid.TryGetValue(g, out paid) && paid[0] == World.Today() ? paid[1] : 0;
                return EscortFeature.CarsGuarded(sid, g) * SalaryACar - given;
            }
        }

        static void GiveSalary(Call call)
        {
            tortador.CSEscortGiveSalary req = call.Body != null ? call.Body.escortGiveSalary : null;
            GuildFeature.Guild g = GuildFeature.Officer(call, GuildFeature.ViceLeader);
            if (g == null)
            {
                return;
            }
            if (req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            var paidTo = new List<KeyValuePair<Role, int>>();
            int sum = 0;
            foreach (tortador.SalaryItem item in req.items)
            {
                Role r = g.Members.Find(m => m.Rid == item.rid);
                if (r == null || item.salary <= 0)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                paidTo.Add(new KeyValuePair<Role, int>(r, item.salary));
                sum += item.salary;
            }
            lock (s_lock)
            {
                if (sum > SalaryLeft(call.Role.Sid, g))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                int[] paid;
                if (!s_paid.TryGetValue(g, out paid) || paid[0] != World.Today())
                {
                    s_paid[g] = paid = new[] { World.Today(), 0 };
                }
                paid[1] += sum;
            }
            foreach (var p in paidTo)
            {
                List<tortador.BagItem> changed = new List<tortador.BagItem>();
                BagFeature.Add(p.Key, BagFeature.Coin, p.Value, changed);
                Log.Line("guild: " + call.Role.Name + " pays " + p.Key.Name + " a salary of " + p.Value);
                Conn c = call.World.OnlineConn(p.Key);
                if (p.Key == call.Role)
                {
                    BagFeature.PushChange(call, changed);
                }
                else if (c != null)
                {
                    var body = new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush() };
                    body.bagChangePush.items.AddRange(changed);
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, body);
                }
            }
            call.Reply();
        }

        static readonly object s_lock = new object();

        static Tower Today(Role role)
        {
            Tower t = role.Feature<Tower>();
            if (t.Day != World.Today())
            {
                t.Day = World.Today();
                t.Layer = 1;
                t.Grid = 0;
                t.Surplus = DiceADay;
                t.Times = t.Gift = 0;
                t.Chests = new int[4];
                t.Taken = new int[Grids];
            }
            return t;
        }

        static tortador.SCGuildDiceDataRsp Data(Tower t)
        {
            var rsp = new tortador.SCGuildDiceDataRsp
            {
                level = 1, fate = 0, layer = t.Layer, currGrid = t.Grid + 1,   // the client's grids count from 1
                gift_times = t.Gift, surplus_times = t.Surplus, times = t.Times,
            };
            rsp.rewardStatus.AddRange(t.Chests);
            rsp.diceGridRewardStatus.AddRange(t.Taken);
            for (int i = 0; i < Grids; i++)
            {
                rsp.diceGridInfos.Add(i);
            }
            return rsp;
        }

        static double Rate(int layer)
        {
            return FloorRates[Math.Min(layer, FloorRates.Length) - 1];
        }

        static void Throw(Call call)
        {
            if (call.Role == null || GuildFeature.Of(call.Role) == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int num;
            lock (s_lock)
            {
                Tower t = Today(call.Role);
                if (t.Surplus <= 0)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_GUILD_DICE_SURPLUS_TIMES_LESS);
                    return;
                }
                num = Dice.Next(1, 7);
                t.Surplus--;
                t.Times++;
                int steps = (t.Layer - 1) * Grids + t.Grid + num;
                int layer = steps / Grids + 1;
                t.Grid = steps % Grids;
                if (layer > t.Layer)
                {
                    // The floor passed opens its chest; the new floor's prizes are all to take again.
                    if (layer <= 5 && t.Chests[layer - 2] <= 0)
                    {
                        t.Chests[layer - 2] = 1;
                    }
                    t.Layer = layer;
                    t.Taken = new int[Grids];
                }
                t.Taken[t.Grid] = 1;
                if (t.Grid == 0)
                {
                    t.Gift++;
                    t.Surplus++;
                    Log.Line("guild: " + call.Role.Name + " throws " + num + ", floor " + t.Layer + " start, a die more");
                }
                else
                {
                    int[] prize = GridPrizes[t.Grid];
                    int count = (int)(prize[1] * Rate(t.Layer));
                    BagFeature.Add(call.Role, prize[0], count, changed);
                    Log.Line("guild: " + call.Role.Name + " throws " + num + ", floor " + t.Layer + " grid " + t.Grid
                        + ", " + count + " of item " + prize[0]);
                }
            }
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { guildDiceStartRsp = new tortador.SCGuildDiceStartRsp { num = num } });
        }

        static void OpenChest(Call call)
        {
            tortador.CSGuildDicegetrewardReq req = call.Body != null ? call.Body.guildDicegetrewardReq : null;
            if (call.Role == null || GuildFeature.Of(call.Role) == null || req == null || req.layer < 1 || req.layer > 4)
            {
                call.Fail(req == null || call.Role == null || GuildFeature.Of(call.Role) != null
                    ? tortador.CS_ERRNO.COMMON_ERROR : tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_lock)
            {
                Tower t = Today(call.Role);
                int status = t.Chests[req.layer - 1];
                if (status != 1)
                {
                    call.Fail(status == 2 ? tortador.CS_ERRNO.ERRNO_GUILD_DICE_GET_REWARD_ALREADY
                        : tortador.CS_ERRNO.ERRNO_GUILD_DICE_GET_REWARD_LIMIT);
                    return;
                }
                t.Chests[req.layer - 1] = 2;
                foreach (int[] r in Chest)
                {
                    BagFeature.Add(call.Role, r[0], (int)(r[1] * Rate(req.layer)), changed);
                }
                Log.Line("guild: " + call.Role.Name + " opens the tower's floor " + req.layer + " chest");
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        static void BuyDice(Call call)
        {
            tortador.CSGuildDicebuytimesReq req = call.Body != null ? call.Body.guildDicebuytimesReq : null;
            if (call.Role == null || GuildFeature.Of(call.Role) == null || req == null || req.times <= 0)
            {
                call.Fail(req == null || call.Role == null || GuildFeature.Of(call.Role) != null
                    ? tortador.CS_ERRNO.COMMON_ERROR : tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_lock)
            {
                Tower t = Today(call.Role);
                // As the client counts them (GuildSys.GetTreasureLeftBuyTimes).
                if (DiceBuys + DiceADay + t.Gift - (t.Surplus + t.Times) < req.times)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_GUILD_DICE_BUY_TIMES_LESS);
                    return;
                }
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < DieDiamonds * req.times)
                {
                    Log.Line("guild: " + call.Role.Name + "'s dice not bought, diamonds short");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                BagFeature.Add(call.Role, BagFeature.Diamond, -DieDiamonds * req.times, changed);
                t.Surplus += req.times;
                Log.Line("guild: " + call.Role.Name + " buys " + req.times + " dice");
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }
    }
}
