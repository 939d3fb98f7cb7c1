// Stand-in of the game's servers: the logic server's tasks, the daily activity tasks and the find-back of
// yesterday's missed activities. It keeps each role's tasks and answers from them:
// - the tasks in the player's INFO at login and on TASK_INFO (SCTaskInfoRsp: the finished ones not yet handed
//   in, the accepted ones with their progress, the activity chests taken today);
// - a goal is reached when the role holds the items it names (its progress followed on every bag change and
//   pushed as TASK_CHANGE, or TASK_FINISH once reached), or, for the daily tasks, by logging in and handing in
//   main tasks on the day, or, for a talk, once the task is taken (the talk at its commit NPC hands it in),
//   or, for a plot talk, once the client reports its plot played (TASK_TALKED with the plot's id), or, for
//   a collection, by the collections of its type made while it is taken (COLLECTION: the quality found,
//   refused with ERRNO_TASK_NO_TASK when no task taken wants that type; ROLE_STATUS_CHANGE: a collection's
//   prepare bar shown to the others in the city view as VIEW_STATUS), or, for a kill, by the monsters of
//   its kind a dungeon's finish reports killed while it is taken (PWORLD_FINISH's killMonsterIDs; Dungeon.cs
//   answers it, this feature adds its part: the progress pushed before that reply), or, for a dungeon goal, by a
//   win of its level reported there while it is taken;
// - branch tasks are offered at their NPC (canAccept; pushed with progress -1 once the task before them is
//   handed in) and taken with TASK_ACCEPT (refused with ERRNO_TASK_NO_TASK when not offered); a task taken with an
//   item (its row's acceptItem: the bounty order's task) takes one from the bag (refused with ERRNO_ITEM_LESS);
// - TASK_COMMIT hands a task in: refused with ERRNO_TASK_NO_FINISH while its goal is not reached, else its
//   reward reaches the role (items through the bag, pushed as BAG_CHANGE; experience pushed as
//   ROLE_LEVEL_CHANGE) and the task it opens is pushed (TASK_CHANGE) before the reply;
// - TASK_ACTIVE_REWARD gives an activity chest once the day's activity reaches its threshold; GET_ACTIVE_REWARD
//   gives the daily window's chest of the same rows once, by the window's points: each activity's points
//   (rows/ResCampaignList.*.json's activePoint) times its count of DAY_ACTIVE_INFO, its chests taken listed there
//   (hasRecReward);
// - its part of DAY_ACTIVE_INFO (the daily window's activities; Activity.cs answers it) gives the times done
//   today of the daily tasks (handed in), of the trials (Activity.cs's runs of its type) and of the team dungeon
//   (TeamFuben.cs's runs), and a daily task handed in pushes its activity's new count (ACTIVE_TIMES_CHANGE);
// - the daily state belongs to the server's day (World.Today: it begins at the daily reset, 5:00 of the
//   server's clock): a new day starts the daily tasks, their counts and the chests over;
// - TASK_YES_FIN_TIMES lists the activities of the role's previous day with how often they were done (their
//   runs that day and the attempts found back since), and TASK_EXP_RETRIEVE gives back missed experience as
//   the daily window shows it: one attempt for a row, every missed attempt for all; free at the free share, or
//   in full for diamonds (refused with ERRNO_DIAMOND_LESS when the role has too few);
// - experience raises the role's level by the experience each level needs (rows/ResPlayerList.tasks.json);
// - the level chase: the INFO tells a role the zone's highest level (find_exp), and FIND_EXP_FIND buys a share
//   of the experience from the role's level at the day's start up to it, once a day a way, for its coins or
//   diamonds (rows/ResExpFindlist.tasks.json; refused with ERRNO_GOLD_LESS / ERRNO_DIAMOND_LESS).
// - the loop tasks (rows/*.tasks3.json): from level 2 the role has the Merchant's rounds (type 6, its progress the
//   rounds handed in) and its round (type 7, a kill goal; handed in, it starts over while rounds are left);
//   TASK_ONEKEY_FINISH finishes the rounds left at once for 10 diamonds a round (refused with
//   ERRNO_DIAMOND_LESS; ERRNO_TASK_NO_TASK when the rounds aren't the role's): the rounds' task's reward and each
//   round's left (50 coins and 50 experience, the last round double) reach the role, and the daily window's
//   activity 23 counts done (ACTIVE_TIMES_CHANGE).
// - the week's loop tasks (rows/ResTaskList.dungeon3.json), given with the loop tasks: the Merchant's week (type 10,
//   its progress the week's errands handed in; the week starts on Monday at the daily reset) and its errand (type
//   11, a kill goal), which TASK_GENERATE_HOOP_TASK (hoop type 92, the daily window's activity 41) makes while the
//   week's errands are left (refused with ERRNO_TASK_NO_TASK once they are done or before the week's task is given;
//   one made and not handed in is answered again), pushed before the reply and named in the INFO's hoop tasks; the
//   daily window's activity 41 counts the week's errands handed in (DAY_ACTIVE_INFO, ACTIVE_TIMES_CHANGE).
// The escort's task (EscortFeature.TaskId) is Escort.cs's: its part of the task list, its accept and hand-in; the
// guild collection's task line is GuildActivity.cs's: its part of the task list, its hand-in.
// The catalogue is the server's own copy of tools/start-tables/rows/*.tasks.json, *.npc.json and *.bounty59.json. The server's
// clock (World.Now) is the machine's, plus the hours written in the file named by the environment variable
// GAMESERVER_CLOCK_FILE (read at each request), so that a run can cross the daily reset.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class TaskFeature : IFeature
    {
        // ---------------------------------------------------------------- the server's catalogue

        // Goals (the rows' completeType): hold Times of item Param; log in on the day; hand in Times main tasks
        // on the day.
        public const int GoalHoldItem = 20;
        public const int GoalLogin = 21;
        public const int GoalCommitMain = 22;
        // Talk to the task's commit NPC: reached once the task is taken; the talk at that NPC hands it in.
        public const int GoalTalk = 23;
        // A plot talk at the task's NPC (the client's completeType 62): reached once TASK_TALKED reports plot Param.
        public const int GoalPlotTalk = 62;
        // Collect Times things of collection type Param (the client's completeType 80) while the task is taken.
        public const int GoalCollect = 80;
        // Kill Times monsters Param in the dungeons while the task is taken (the client's rows: completeType 24).
        public const int GoalKill = 24;
        // Win the dungeon level Param while the task is taken (the client's completeType 1, TCT_Dungeon).
        public const int GoalDungeon = 1;
        // The rounds of a loop task handed in (the loop's main task, type 6).
        public const int GoalRounds = 0;
        // The week's errands handed in this week (the week's task, type 10; its row's completeType is 0).
        public const int GoalWeekErrands = 10;
        // The quality a collection finds (the lowest; the client's wheel stops on it).
        const int CollectQuality = 1;

        class Def
        {
            public int Id;
            public int Type;          // 4 a main task, 2 a daily activity task, 1 a branch task taken at its NPC,
                                      // 6 a loop's rounds, 7 a loop's round, 10 the week's errands, 11 a week's errand
            public int Pre;           // a branch task is offered once this one is handed in (0: from the start)
            public int Goal;
            public int Param;
            public int Times;
            public int Active;        // activity points it gives when handed in (daily tasks)
            public int Exp;
            public int[][] Items;     // {item id, count}
            public int Next;          // the task it opens when handed in
            public int Order;         // the item one of which taking it costs (its row's acceptItem; 0: none)
        }

        static readonly Def[] Defs =
        {
            new Def { Id = 1001, Type = 4, Goal = GoalHoldItem, Param = 200001, Times = 7, Exp = 300, Items = new[] { new[] { BagFeature.Coin, 200 } }, Next = 1003 },
            new Def { Id = 1003, Type = 4, Goal = GoalPlotTalk, Param = 1, Times = 1, Exp = 100, Items = new[] { new[] { BagFeature.Coin, 100 } }, Next = 1002 },
            new Def { Id = 1002, Type = 4, Goal = GoalHoldItem, Param = 200102, Times = 1, Exp = 500, Items = new[] { new[] { BagFeature.Coin, 100 } } },
            new Def { Id = 2001, Type = 2, Goal = GoalLogin, Times = 1, Active = 20, Exp = 100, Items = new[] { new[] { BagFeature.Coin, 50 } } },
            new Def { Id = 2002, Type = 2, Goal = GoalCommitMain, Times = 1, Active = 30, Exp = 100, Items = new[] { new[] { BagFeature.Coin, 50 } } },
            new Def { Id = 3001, Type = 1, Goal = GoalTalk, Times = 1, Exp = 100, Items = new[] { new[] { BagFeature.Coin, 100 } } },
            new Def { Id = 3003, Type = 1, Goal = GoalCollect, Param = 4, Times = 1, Exp = 50, Items = new[] { new[] { BagFeature.Coin, 100 } } },
            new Def { Id = 3004, Type = 1, Pre = 3003, Goal = GoalKill, Param = 30001, Times = 2, Exp = 50, Items = new[] { new[] { BagFeature.Coin, 100 } } },
            new Def { Id = 3002, Type = 1, Pre = 3001, Goal = GoalTalk, Times = 1, Exp = 50, Items = new[] { new[] { BagFeature.Coin, 100 } } },
            new Def { Id = 3005, Type = 1, Pre = 1003, Goal = GoalCollect, Param = 5, Times = 1, Exp = 50, Items = new[] { new[] { BagFeature.Coin, 100 } } },
            new Def { Id = 3006, Type = 1, Goal = GoalKill, Param = 30001, Times = 2, Exp = 50, Items = new[] { new[] { BagFeature.Coin, 100 } }, Order = 800001 },
            new Def { Id = 3007, Type = 1, Pre = 3005, Goal = GoalDungeon, Param = 10101, Times = 1, Exp = 50, Items = new[] { new[] { BagFeature.Coin, 100 } } },
            new Def { Id = 4001, Type = 6, Goal = GoalRounds, Times = 3, Exp = 100, Items = new[] { new[] { BagFeature.Coin, 100 } } },
            new Def { Id = 4002, Type = 7, Goal = GoalKill, Param = 30001, Times = 2, Exp = 50, Items = new[] { new[] { BagFeature.Coin, 50 } } },
            new Def { Id = 4101, Type = 10, Goal = GoalWeekErrands, Times = 3, Items = new int[0][] },
            new Def { Id = 4102, Type = 11, Goal = GoalKill, Param = 30001, Times = 2, Exp = 80, Items = new[] { new[] { BagFeature.Coin, 80 } } },
        };

        // The first main task a new role has.
        const int FirstTask = 1001;

        // The loop tasks: the rounds' task and its round, offered from level LoopLevel; the daily window's activity.
        const int LoopMain = 4001;
        const int LoopRound = 4002;
        const int LoopLevel = 2;
        const int LoopCampaign = 23;
        // The week's loop tasks, given with the loop tasks: the week's task and its errand, made on the client's ask
        // (hoop type WeekHoop).
        const int WeekTotal = 4101;
        const int WeekErrand = 4102;
        const int WeekHoop = 92;
        const int WeekCampaign = 41;
        // A round's reward ({coins, experience}, rows/ResLevelRewardList.tasks3.json) times its round's rate
        // (rows/ResTaskItemsList.tasks3.json), and the diamonds a round left costs to finish at once (constant 501332).
        static readonly int[] RoundReward = { 50, 50 };
        static readonly int[] RoundRate = { 1, 1, 2 };
        const int OneKeyCost = 10;

        // Activity chests 1..5: {activity needed, item id, count}.
        static readonly int[][] Chests =
        {
            new[] { 20, BagFeature.Coin, 100 }, new[] { 50, BagFeature.Coin, 200 }, new[] { 80, BagFeature.Coin, 300 },
            new[] { 100, BagFeature.Coin, 400 }, new[] { 120, BagFeature.Coin, 500 },
        };

        // Find-back: activity type -> {attempts a day, diamonds an attempt, experience an attempt, its campaign}
        // (rows/ResCampaignList.tasks.json's attentNum, ResRetrieveList.tasks.json; TaskYesFindSys.ChangeResCamId).
        static readonly Dictionary<int, int[]> FindBack = new Dictionary<int, int[]>
        {
            { 1, new[] { 3, 10, 200, 2 } },   // Experiment
            { 7, new[] { 2, 20, 300, 6 } },   // TeamPworld
        };
        // The daily window's activities (rows/ResCampaignList.*.json) and the times the role did them today:
        // the trials (2: the money activity of type 2 it opens, DailyWindow.OnItemClick), the team dungeon (6:
        // TeamFuben.cs's runs), and the daily tasks (44), the daily tasks handed in today.
        const int TrialsCampaign = 2, TeamCampaign = 6, TrialsType = 2;
        const int DailyTasksCampaign = 44;
        // The daily window's points of an activity done (rows/ResCampaignList.*.json's activePoint; the others none).
        static readonly Dictionary<int, int> CampaignPoints = new Dictionary<int, int> { { 1, 10 }, { 2, 10 }, { 3, 10 }, { 6, 10 }, { LoopCampaign, 10 } };

        // The share of the experience a free find-back gives, and a paid one, in percent.
        const int FreePercent = 50;
        const int CostPercent = 100;

        // The experience each level needs to reach the next (index: the level); the last level is the highest.
        static readonly int[] LevelExp = { 0, 100, 1000, 2000, 3000, 4000, 5000 };

        // The level chase's ways: {cost item, cost, experience share in percent, times a day, seconds between}.
        static readonly Dictionary<int, int[]> Chase = new Dictionary<int, int[]>
        {
            { 1, new[] { BagFeature.Coin, 100, 50, 1, 0 } },
            { 2, new[] { BagFeature.Diamond, 20, 100, 1, 0 } },
            { 3, new[] { BagFeature.Diamond, 50, 150, 1, 0 } },
        };

        static Def Find(int id)
        {
            foreach (Def d in Defs)
            {
                if (d.Id == id)
                {
                    return d;
                }
            }
            return null;
        }

        // ---------------------------------------------------------------- a role's tasks

        public class State
        {
            public bool Started;
            public List<int> Accepted = new List<int>();          // main tasks taken, not handed in
            public HashSet<int> Done = new HashSet<int>();        // main tasks handed in
            public HashSet<int> Talked = new HashSet<int>();      // plots the client reported played
            public Dictionary<int, int> Collected = new Dictionary<int, int>();   // collections or kills made for each task taken
            public int Day = int.MinValue;                        // the day the daily part below belongs to
            public int Logins;                                    // logins on that day
            public int MainCommits;                               // main tasks handed in on that day
            public HashSet<int> DailyDone = new HashSet<int>();   // daily tasks handed in on that day
            public HashSet<int> Chests = new HashSet<int>();      // activity chests taken on that day
            public HashSet<int> DayChests = new HashSet<int>();   // the daily window's chests taken on that day
            public int CreatedDay;                                // the day the role began
            public Dictionary<int, int> Retrieved = new Dictionary<int, int>();   // attempts found back, by type, for the previous day
            public int RetrievedFor = int.MinValue;               // the previous day they belong to
            public int DayLevel;                                  // the role's level at the day's start
            public int YesterdayLevel;                            // and at the previous day's start
            public Dictionary<int, int> Chased = new Dictionary<int, int>();   // level chase ways used that day
            public bool LoopOffered;                              // the loop tasks were given
            public int Rounds;                                    // the loop's rounds handed in
            public int Week = int.MinValue;                       // the week the errands below belong to
            public int WeekErrands;                               // the week's errands handed in that week
        }

        /// <summary>The role's tasks, with the first main task on first use and the daily part of today.</summary>
        static State S(Role role)
        {
            State s = role.Feature<State>();
            lock (s)
            {
                if (!s.Started)
                {
                    s.Started = true;
                    s.Accepted.Add(FirstTask);
                    s.CreatedDay = World.DayOf(DateTimeOffset.FromUnixTimeSeconds(role.CreateTime));
                }
                int today = World.Today();
                if (s.Day != today)
                {
                    s.YesterdayLevel = s.Day == today - 1 ? s.DayLevel : role.Level;
                    s.Day = today;
                    s.Logins = 0;
                    s.MainCommits = 0;
                    s.DailyDone.Clear();
                    s.Chests.Clear();
                    s.DayChests.Clear();
                    s.DayLevel = role.Level;
                    s.Chased.Clear();
                }
                // weeks from Monday (day 0 of World.DayOf is a Thursday)
                if (s.Week != (today + 3) / 7)
                {
                    s.Week = (today + 3) / 7;
                    s.WeekErrands = 0;
                }
                if (s.RetrievedFor != today - 1)
                {
                    s.RetrievedFor = today - 1;
                    s.Retrieved.Clear();
                }
            }
            return s;
        }

        /// <summary>How far the role is with a task's goal now; -1 for a branch task offered, not taken.</summary>
        static int Progress(Role role, State s, Def d)
        {
            if (d.Type == 1 && !s.Accepted.Contains(d.Id))
            {
                return -1;
            }
            switch (d.Goal)
            {
                case GoalHoldItem:
                    return Math.Min(BagFeature.Count(role, d.Param), d.Times);
                case GoalLogin:
                    return Math.Min(s.Logins, d.Times);
                case GoalCommitMain:
                    return Math.Min(s.MainCommits, d.Times);
                case GoalTalk:
                    return d.Times;
                case GoalRounds:
                    return Math.Min(s.Rounds, d.Times);
                case GoalWeekErrands:
                    return Math.Min(s.WeekErrands, d.Times);
                case GoalPlotTalk:
                    return s.Talked.Contains(d.Param) ? d.Times : 0;
                case GoalCollect:
                case GoalKill:
                case GoalDungeon:
                    int n;
                    s.Collected.TryGetValue(d.Id, out n);
                    return Math.Min(n, d.Times);
            }
            return 0;
        }

        /// <summary>
        /// The tasks the role has now: tasks taken, the daily tasks not yet handed in today, and the branch tasks
        /// offered (not taken, not handed in, their previous task handed in).
        /// </summary>
        static List<Def> Current(State s)
        {
            List<Def> list = new List<Def>();
            foreach (int id in s.Accepted)
            {
                list.Add(Find(id));
            }
            foreach (Def d in Defs)
            {
                if (d.Type == 2 && !s.DailyDone.Contains(d.Id))
                {
                    list.Add(d);
                }
                else if (d.Type == 1 && !s.Accepted.Contains(d.Id) && !s.Done.Contains(d.Id) && (d.Pre == 0 || s.Done.Contains(d.Pre)))
                {
                    list.Add(d);
                }
            }
            return list;
        }

        static tortador.SCTaskInfoRsp Info(Role role)
        {
            State s = S(role);
            tortador.SCTaskInfoRsp rsp = new tortador.SCTaskInfoRsp();
            lock (s)
            {
                foreach (Def d in Current(s))
                {
                    int p = Progress(role, s, d);
                    if (p < 0)
                    {
                        rsp.canAccept.Add(d.Id);
                    }
                    else if (p >= d.Times)
                    {
                        rsp.finished.Add(d.Id);
                    }
                    else
                    {
                        rsp.accepted.Add(new tortador.TaskStat { id = d.Id, progress = p });
                    }
                }
                rsp.activeAward.AddRange(s.Chests);
                if (s.Accepted.Contains(WeekErrand))
                {
                    rsp.currhoopTaskInfo.Add(new tortador.HoopTaskInfo { type = WeekHoop, id = WeekErrand });
                }
            }
            EscortFeature.TaskInfo(role, rsp);
            GuildActivityFeature.TaskInfo(role, rsp);
            return rsp;
        }

        // The progress last told to each connection's role, so that only changes are pushed.
        class Told
        {
            public Dictionary<int, int> Progress = new Dictionary<int, int>();
        }

        /// <summary>
        /// Pushes the tasks whose progress differs from what the client was last told: TASK_FINISH for those
        /// now reached, TASK_CHANGE for the others (a new task, or progress made or lost).
        /// </summary>
        static void PushChanges(Call call)
        {
            Role role = call.Role;
            State s = S(role);
            Told told = role.Feature<Told>();
            tortador.SCTaskChangeRsp change = new tortador.SCTaskChangeRsp();
            tortador.SCTaskFinishRsp finish = new tortador.SCTaskFinishRsp();
            lock (s)
            {
                foreach (Def d in Current(s))
                {
                    int p = Progress(role, s, d);
                    int old;
                    if (told.Progress.TryGetValue(d.Id, out old) && old == p)
                    {
                        continue;
                    }
                    told.Progress[d.Id] = p;
                    if (p >= d.Times)
                    {
                        finish.ids.Add(d.Id);
                    }
                    else
                    {
                        change.tasks.Add(new tortador.TaskStat { id = d.Id, progress = p });
                    }
                }
            }
            if (change.tasks.Count > 0)
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.taskChange = change;
                call.Push(tortador.CS_CMD.CS_LOGIC_CMD_TASK_CHANGE, body);
            }
            if (finish.ids.Count > 0)
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.taskFinish = finish;
                call.Push(tortador.CS_CMD.CS_LOGIC_CMD_TASK_FINISH, body);
            }
        }

        /// <summary>What the client was told with the whole list: the progress of each task in it.</summary>
        static void RememberTold(Role role)
        {
            State s = S(role);
            Told told = role.Feature<Told>();
            lock (s)
            {
                told.Progress.Clear();
                foreach (Def d in Current(s))
                {
                    told.Progress[d.Id] = Progress(role, s, d);
                }
            }
        }

        /// <summary>Adds experience to the role and pushes its new experience and level.</summary>
        public static void AddExp(Call call, int exp)
        {
            Role role = call.Role;
            int level = role.Level, top = WorldLevel(call.World, role);
            lock (role)
            {
                role.Exp += exp;
                while (role.Level < LevelExp.Length - 1 && role.Exp >= LevelExp[role.Level])
                {
                    role.Exp -= LevelExp[role.Level];
                    role.Level++;
                }
            }
            // From its level the role has the loop tasks (pushed below).
            bool offered = false;
            if (role.Level >= LoopLevel)
            {
                State s = S(role);
                lock (s)
                {
                    if (!s.LoopOffered)
                    {
                        s.LoopOffered = offered = true;
                        s.Accepted.Add(LoopMain);
                        s.Accepted.Add(LoopRound);
                        s.Accepted.Add(WeekTotal);
                    }
                }
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.roleLevelChange = new tortador.SCRoleLevelChange();
            body.roleLevelChange.exp = (int)role.Exp;
            body.roleLevelChange.level = role.Level;
            call.Push(tortador.CS_CMD.CS_LOGIC_CMD_ROLE_LEVEL_CHANGE, body);
            if (role.Level != level)
            {
                FriendFeature.PushAttr(call.World, role);
            }
            if (role.Level > top)
            {
                // A new highest level of the zone: its roles' level chase follows.
                PushChase(call.World, call.World.RolesOf(role.Sid));
            }
            if (offered)
            {
                PushChanges(call);
            }
        }

        // ---------------------------------------------------------------- requests

        public void Register(Dispatcher d)
        {
            World world = d.World;
            s_clock = new System.Threading.Timer(_ =>
            {
                // At the daily reset each role online is told its level chase of the new day.
                int today = World.Today();
                try
                {
                    if (today != s_day && s_day != int.MinValue)
                    {
                        world.Zones.ForEach(z => PushChase(world, world.RolesOf(z.Sid)));
                    }
                }
                catch (Exception e)
                {
                    Log.Line("task: clock: " + e.Message);
                }
                s_day = today;
            }, null, 1000, 1000);
            // The player's INFO at the city's entry: a login of the day, and the role's tasks.
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) =>
            {
                if (call.Role == null)
                {
                    return;
                }
                State s = S(call.Role);
                lock (s)
                {
                    s.Logins++;
                }
                body.taskInfo = Info(call.Role);
                RememberTold(call.Role);
                body.find_exp = ChaseInfo(call.World, call.Role);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_INFO, call =>
            {
                if (call.Role == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER);
                    return;
                }
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.taskInfo = Info(call.Role);
                RememberTold(call.Role);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_COMMIT, Commit);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_ACCEPT, Accept);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_TALKED, Talked);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_COLLECTION, Collect);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ROLE_STATUS_CHANGE, StatusChange);
            // A dungeon's finish (Dungeon.cs answers it): the monsters it killed count for the kill tasks taken, a win
            // for the dungeon tasks taken that want its level.
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_PWORLD_FINISH, (call, body) =>
            {
                tortador.CSPworldFinishReq req = call.Body != null ? call.Body.pworldFinishReq : null;
                if (call.Role != null && req != null)
                {
                    Killed(call, req.killMonsterIDs, req.status == 1 ? req.mapID : 0);
                }
            });
            // The daily window's activities: the tasks' part of the answer (Activity.cs answers it).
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
                body.activeTimesRsp.activeTimes.AddRange(ActiveTimes(call.Role).activeTimes);
                State s = S(call.Role);
                lock (s)
                {
                    body.activeTimesRsp.hasRecReward.AddRange(s.DayChests);
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GET_ACTIVE_REWARD, DayChest);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_ACTIVE_REWARD, ActiveReward);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_YES_FIN_TIMES, call =>
            {
                if (call.Role == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER);
                    return;
                }
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.yesTaskFinishedTimes = Yesterday(call.Role);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_EXP_RETRIEVE, Retrieve);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_FIND_EXP_FIND, ChaseFind);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_ONEKEY_FINISH, OneKeyFinish);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TASK_GENERATE_HOOP_TASK, GenerateHoop);
            // Holding items is a goal: every change of the bag may move a task.
            BagFeature.Changed += call =>
            {
                if (call.Role != null)
                {
                    PushChanges(call);
                }
            };
        }

        /// <summary>The daily window's activities with the times the role did them today.</summary>
        static tortador.SCActiveTimesRsp ActiveTimes(Role role)
        {
            State s = S(role);
            tortador.SCActiveTimesRsp rsp = new tortador.SCActiveTimesRsp();
            lock (s)
            {
                rsp.activeTimes.Add(new tortador.activeTimesItem { active_id = TrialsCampaign, times = Did(role, TrialsCampaign, false) });
                rsp.activeTimes.Add(new tortador.activeTimesItem { active_id = TeamCampaign, times = Did(role, TeamCampaign, false) });
                rsp.activeTimes.Add(new tortador.activeTimesItem { active_id = DailyTasksCampaign, times = s.DailyDone.Count });
                rsp.activeTimes.Add(new tortador.activeTimesItem { active_id = LoopCampaign, times = s.Done.Contains(LoopMain) ? 1 : 0 });
                rsp.activeTimes.Add(new tortador.activeTimesItem { active_id = WeekCampaign, times = s.WeekErrands });
            }
            return rsp;
        }

        /// <summary>The times the role did a find-back's activity today, or the day before.</summary>
        static int Did(Role role, int campaign, bool before)
        {
            if (campaign == TeamCampaign)
            {
                return TeamFubenFeature.Runs(role, before);
            }
            ActivityFeature.MoneyRuns runs = role.Feature<ActivityFeature.MoneyRuns>();
            lock (runs)
            {
                return before ? runs.UsedYesterday(TrialsType) : runs.UsedToday(TrialsType);
            }
        }

        /// <summary>Takes a branch task the role is offered; its progress (or its goal reached) is pushed before the reply.</summary>
        static void Accept(Call call)
        {
            tortador.CSTaskAcceptReq req = call.Body != null ? call.Body.taskAccept : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            if (req.id == EscortFeature.TaskId)
            {
                EscortFeature.Accept(call);
                return;
            }
            State s = S(call.Role);
            Def d = Find(req.id);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                if (d == null || d.Type != 1 || !Current(s).Contains(d) || s.Accepted.Contains(d.Id))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                    return;
                }
                if (d.Order > 0 && BagFeature.Count(call.Role, d.Order) <= 0)
                {
                    Log.Line("task: " + call.Role.Name + " has no " + d.Order + " to take " + d.Id);
                    call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                    return;
                }
                if (d.Order > 0)
                {
                    BagFeature.Add(call.Role, d.Order, -1, changed);
                }
                s.Accepted.Add(d.Id);
            }
            Log.Line("task: " + call.Role.Name + " took " + d.Id + (d.Order > 0 ? " for a " + d.Order : ""));
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            PushChanges(call);
            call.Reply();
        }

        /// <summary>A plot talk played: the tasks it is the goal of are reached (pushed before the reply).</summary>
        static void Talked(Call call)
        {
            tortador.CSTaskTalkedReq req = call.Body != null ? call.Body.taskTalked : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            State s = S(call.Role);
            lock (s)
            {
                s.Talked.Add(req.talk_id);
            }
            Log.Line("task: " + call.Role.Name + " talked " + req.talk_id);
            PushChanges(call);
            call.Reply();
        }

        /// <summary>
        /// A collection of the request's type: it counts for the tasks taken that collect that type, up to their goal
        /// (their progress pushed before the reply), and the reply gives the quality found; a collection once the
        /// goal is reached (the client's prepare bar ends twice: its behaviour's LastExcute runs again the next
        /// frame) finds the same and counts nothing more.
        /// </summary>
        static void Collect(Call call)
        {
            tortador.CSCollectionReq req = call.Body != null ? call.Body.collectionReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            State s = S(call.Role);
            bool wanted = false;
            lock (s)
            {
                foreach (int id in s.Accepted)
                {
                    Def d = Find(id);
                    if (d.Goal == GoalCollect && d.Param == req.type)
                    {
                        wanted = true;
                        if (Progress(call.Role, s, d) < d.Times)
                        {
                            int n;
                            s.Collected.TryGetValue(id, out n);
                            s.Collected[id] = n + 1;
                        }
                    }
                }
            }
            if (!wanted)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            Log.Line("task: " + call.Role.Name + " collected type " + req.type);
            PushChanges(call);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.collectionRsp = new tortador.SCCollectionRsp { val = CollectQuality };
            call.Reply(body);
        }

        /// <summary>
        /// The role's action state: a collection's prepare bar (type 2) starting (action 1) or ending (0) is shown to
        /// the others in the city view (VIEW_STATUS collecting, the action as its data).
        /// </summary>
        static void StatusChange(Call call)
        {
            tortador.CSRoleStatusChangeReq req = call.Body != null ? call.Body.roleStatusChangeReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER);
                return;
            }
            if (req.type == 2)
            {
                tortador.SCActivityViewStatus status = new tortador.SCActivityViewStatus { rid = (int)call.Role.Rid, status = 4, statusData = req.action };
                foreach (Conn c in CityFeature.Others(call.World, call.Role))
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_VIEW_STATUS, new tortador.SCPackageBody { viewStatusRsp = status });
                }
            }
            Log.Line("task: " + call.Role.Name + " status " + req.type + " action " + req.action);
            call.Reply();
        }

        /// <summary>Monsters killed: each counts for the kill tasks taken that want its kind; a level won (0: none) for
        /// the dungeon tasks taken that want it (their progress pushed).</summary>
        static void Killed(Call call, List<int> monsters, int won)
        {
            State s = S(call.Role);
            int counted = 0;
            bool pushed = false;
            lock (s)
            {
                foreach (int id in s.Accepted)
                {
                    Def d = Find(id);
                    if (d.Goal == GoalDungeon && won == d.Param && Progress(call.Role, s, d) < d.Times)
                    {
                        int w;
                        s.Collected.TryGetValue(id, out w);
                        s.Collected[id] = w + 1;
                        Log.Line("task: " + call.Role.Name + " won " + won + " for " + id);
                        pushed = true;
                    }
                    if (d.Goal != GoalKill)
                    {
                        continue;
                    }
                    foreach (int m in monsters)
                    {
                        if (m == d.Param && Progress(call.Role, s, d) < d.Times)
                        {
                            int n;
                            s.Collected.TryGetValue(id, out n);
                            s.Collected[id] = n + 1;
                            counted++;
                        }
                    }
                }
            }
            if (counted > 0)
            {
                Log.Line("task: " + call.Role.Name + " killed " + counted + " for tasks");
            }
            if (counted > 0 || pushed)
            {
                PushChanges(call);
            }
        }

        static void Commit(Call call)
        {
            tortador.CSTaskCommitReq req = call.Body != null ? call.Body.taskCommit : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            if (req.id == EscortFeature.TaskId)
            {
                EscortFeature.Commit(call);
                return;
            }
            if (GuildActivityFeature.IsCollectTask(req.id))
            {
                GuildActivityFeature.CommitCollectTask(call, req.id);
                return;
            }
            Role role = call.Role;
            State s = S(role);
            Def d = Find(req.id);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                if (d == null || !Current(s).Contains(d))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                    return;
                }
                int p = Progress(role, s, d);
                if (p < d.Times)
                {
                    Log.Line("task: " + role.Name + " cannot hand in " + d.Id + ": " + p + "/" + d.Times);
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_FINISH);
                    return;
                }
                if (d.Type == 2)
                {
                    s.DailyDone.Add(d.Id);
                }
                else if (d.Type == 11)
                {
                    // A week's errand counts for the week's task; the client asks for the next.
                    s.Accepted.Remove(d.Id);
                    s.Collected.Remove(d.Id);
                    s.WeekErrands++;
                }
                else if (d.Type == 7)
                {
                    // A round counts for the rounds' task; the next round is the same errand while rounds are left.
                    s.Rounds++;
                    s.Collected.Remove(d.Id);
                    if (s.Rounds >= Find(LoopMain).Times)
                    {
                        s.Accepted.Remove(d.Id);
                    }
                }
                else
                {
                    s.Accepted.Remove(d.Id);
                    s.Done.Add(d.Id);
                    if (d.Type == 4)
                    {
                        s.MainCommits++;
                    }
                    if (d.Next > 0 && !s.Done.Contains(d.Next) && !s.Accepted.Contains(d.Next))
                    {
                        s.Accepted.Add(d.Next);
                    }
                }
                role.Feature<Told>().Progress.Remove(d.Id);
                lock (role.Feature<BagFeature.State>())
                {
                    foreach (int[] it in d.Items)
                    {
                        BagFeature.Add(role, it[0], it[1], changed);
                    }
                }
            }
            Log.Line("task: " + role.Name + " handed in " + d.Id + ", coins " + BagFeature.Count(role, BagFeature.Coin) + ", exp +" + d.Exp);
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            AddExp(call, d.Exp);
            if (d.Type != 7)
            {
                PushChanges(call);
            }
            if (d.Type == 2 || d.Type == 11)
            {
                // The daily tasks' activity counts one more today, the week's errands one more this week.
                tortador.SCPackageBody active = new tortador.SCPackageBody();
                active.activeTimesRsp = new tortador.SCActiveTimesRsp();
                lock (s)
                {
                    active.activeTimesRsp.activeTimes.Add(d.Type == 2 ? new tortador.activeTimesItem { active_id = DailyTasksCampaign, times = s.DailyDone.Count }
                        : new tortador.activeTimesItem { active_id = WeekCampaign, times = s.WeekErrands });
                }
                call.Push(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVE_TIMES_CHANGE, active);
            }
            call.Reply();
            if (d.Type == 7)
            {
                // The next round (the same errand) after the reply, whose handling drops the round handed in.
                PushChanges(call);
            }
        }

        /// <summary>
        /// Makes the week's errand (hoop type 92) while the week's task is taken and its errands are left; the errand
        /// is pushed (TASK_CHANGE) before the reply names it.
        /// </summary>
        static void GenerateHoop(Call call)
        {
            tortador.CSTaskGenerateHoopTaskReq req = call.Body != null ? call.Body.taskGenerateHoopTaskReq : null;
            if (call.Role == null || req == null || req.hoopTaskType != WeekHoop)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            State s = S(call.Role);
            lock (s)
            {
                if (!s.Accepted.Contains(WeekTotal) || Progress(call.Role, s, Find(WeekTotal)) >= Find(WeekTotal).Times)
                {
                    Log.Line("task: " + call.Role.Name + " has no week's errand left");
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                    return;
                }
                if (!s.Accepted.Contains(WeekErrand))
                {
                    s.Accepted.Add(WeekErrand);
                }
            }
            Log.Line("task: " + call.Role.Name + " was given the week's errand " + WeekErrand);
            PushChanges(call);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.taskGenerateHoopTaskRsp = new tortador.SCTaskGenerateHoopTaskRsp { hoopTaskID = WeekErrand };
            call.Reply(body);
        }

        /// <summary>The day's activity: the points of the daily tasks handed in today.</summary>
        static int Activity(State s)
        {
            int sum = 0;
            foreach (int id in s.DailyDone)
            {
                sum += Find(id).Active;
            }
            return sum;
        }

        static void ActiveReward(Call call)
        {
            tortador.CSTaskActiveRewardReq req = call.Body != null ? call.Body.taskActiveReward : null;
            if (call.Role == null || req == null || req.id < 1 || req.id > Chests.Length)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            State s = S(call.Role);
            int[] chest = Chests[req.id - 1];
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                if (s.Chests.Contains(req.id))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_REWARD_ALREADY_PICK);
                    return;
                }
                if (Activity(s) < chest[0])
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ACTIVE_LESS);
                    return;
                }
                s.Chests.Add(req.id);
                lock (call.Role.Feature<BagFeature.State>())
                {
                    BagFeature.Add(call.Role, chest[1], chest[2], changed);
                }
            }
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        /// <summary>The daily window's points: each activity's points times its count today.</summary>
        static int DayPoints(Role role)
        {
            List<tortador.activeTimesItem> done = new List<tortador.activeTimesItem>(ActiveTimes(role).activeTimes);
            done.AddRange(ActivityFeature.ActiveTimes(role).activeTimesRsp.activeTimes);
            int sum = 0;
            foreach (tortador.activeTimesItem a in done)
            {
                int points;
                if (CampaignPoints.TryGetValue(a.active_id, out points))
                {
                    sum += points * a.times;
                }
            }
            return sum;
        }

        static void DayChest(Call call)
        {
            tortador.CSActiveGetRewardReq req = call.Body != null ? call.Body.activeGetRewardReq : null;
            if (call.Role == null || req == null || req.id < 1 || req.id > Chests.Length)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            int points = DayPoints(call.Role);
            State s = S(call.Role);
            int[] chest = Chests[req.id - 1];
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                if (s.DayChests.Contains(req.id))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_REWARD_ALREADY_PICK);
                    return;
                }
                if (points < chest[0])
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ACTIVE_LESS);
                    return;
                }
                s.DayChests.Add(req.id);
                lock (call.Role.Feature<BagFeature.State>())
                {
                    BagFeature.Add(call.Role, chest[1], chest[2], changed);
                }
            }
            Log.Line("task: " + call.Role.Name + " takes the daily chest " + req.id + " at " + points + " points");
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        // ---------------------------------------------------------------- find-back

        /// <summary>
        /// The previous day's activities and how often the role did them, with its level then; a role that
        /// did not exist then has none to find back. Attempts found back count as done.
        /// </summary>
        static tortador.SCTaskFinishedTimes Yesterday(Role role)
        {
            State s = S(role);
            tortador.SCTaskFinishedTimes rsp = new tortador.SCTaskFinishedTimes();
            Dictionary<int, int> did = new Dictionary<int, int>();
            foreach (KeyValuePair<int, int[]> f in FindBack)
            {
                did[f.Key] = Did(role, f.Value[3], true);
            }
            lock (s)
            {
                rsp.level = s.YesterdayLevel;
                if (s.CreatedDay < s.Day)
                {
                    foreach (KeyValuePair<int, int[]> f in FindBack)
                    {
                        int back;
                        s.Retrieved.TryGetValue(f.Key, out back);
                        rsp.items.Add(new tortador.taskFinishTimesItem { type = f.Key, times = Math.Min(f.Value[0], did[f.Key] + back) });
                    }
                }
            }
            return rsp;
        }

        static void Retrieve(Call call)
        {
            tortador.CSRetrieveExpReq req = call.Body != null ? call.Body.retrieveExpReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_NO_CREATE_USER);
                return;
            }
            Role role = call.Role;
            State s = S(role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int exp = 0;
            lock (s)
            {
                // As the daily window shows it (TaskYesFindSys): a row's button finds back one missed attempt, for
                // one attempt's price and reward; the all buttons every missed attempt of every row.
                int cost = 0;
                Dictionary<int, int> types = new Dictionary<int, int>();
                foreach (tortador.taskFinishTimesItem it in Yesterday(role).items)
                {
                    int[] f = FindBack[it.type];
                    if ((req.is_all || it.type == req.type) && it.times < f[0])
                    {
                        int missed = req.is_all ? f[0] - it.times : 1;
                        types[it.type] = missed;
                        cost += missed * f[1];
                        exp += missed * f[2] * (req.is_free ? FreePercent : CostPercent) / 100;
                    }
                }
                if (types.Count == 0)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_REWARD_ALREADY_PICK);
                    return;
                }
                if (!req.is_free)
                {
                    lock (role.Feature<BagFeature.State>())
                    {
                        if (BagFeature.Count(role, BagFeature.Diamond) < cost)
                        {
                            Log.Line("task: " + role.Name + " cannot find back for " + cost + " diamonds");
                            call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                            return;
                        }
                        BagFeature.Add(role, BagFeature.Diamond, -cost, changed);
                    }
                }
                foreach (KeyValuePair<int, int> t in types)
                {
                    int back;
                    s.Retrieved.TryGetValue(t.Key, out back);
                    s.Retrieved[t.Key] = back + t.Value;
                }
            }
            Log.Line("task: " + role.Name + " found back " + exp + " exp");
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            AddExp(call, exp);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.yesTaskFinishedTimes = Yesterday(role);
            call.Reply(body);
        }
            // ---------------------------------------------------------------- the level chase

        /// <summary>The highest level among the roles of the caller's zone.</summary>
        static int WorldLevel(World world, Role role)
        {
            int top = role.Level;
            foreach (Role r in world.RolesOf(role.Sid))
            {
                top = Math.Max(top, r.Level);
            }
            return top;
        }

        /// <summary>The experience from the role's level at the day's start up to the zone's highest level.</summary>
        static long ChaseExp(State s, int world)
        {
            long sum = 0;
            for (int l = s.DayLevel; l < world; l++)
            {
                sum += LevelExp[l];
            }
            return sum;
        }

        static tortador.SCFindExpInfo ChaseInfo(World world, Role role)
        {
            State s = S(role);
            tortador.SCFindExpInfo info = new tortador.SCFindExpInfo();
            lock (s)
            {
                info.fall_out_level = WorldLevel(world, role);
                info.day_level = s.DayLevel;
                foreach (KeyValuePair<int, int> used in s.Chased)
                {
                    info.times.Add(new tortador.FindExpTimes { type = used.Key, times = used.Value });
                }
            }
            return info;
        }

        static System.Threading.Timer s_clock;
        static int s_day = int.MinValue;

        /// <summary>Each of the roles online its level chase (FIND_EXP_INFO).</summary>
        static void PushChase(World world, List<Role> roles)
        {
            foreach (Role r in roles)
            {
                if (world.OnlineConn(r) != null)
                {
                    world.PushTo(r, tortador.CS_CMD.CS_LOGIC_CMD_FIND_EXP_INFO, new tortador.SCPackageBody { find_exp = ChaseInfo(world, r) });
                }
            }
            Log.Line("task: level chase pushed to the roles online");
        }

        static void ChaseFind(Call call)
        {
            tortador.CSFindExpFind req = call.Body != null ? call.Body.findExpFind : null;
            int[] way;
            if (call.Role == null || req == null || !Chase.TryGetValue(req.type, out way))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            Role role = call.Role;
            State s = S(role);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int exp;
            lock (s)
            {
                int used;
                s.Chased.TryGetValue(req.type, out used);
                exp = (int)(ChaseExp(s, WorldLevel(call.World, role)) * way[2] / 100);
                if (used >= way[3] || exp <= 0 || role.Level >= WorldLevel(call.World, role))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_REWARD_ALREADY_PICK);
                    return;
                }
                lock (role.Feature<BagFeature.State>())
                {
                    if (BagFeature.Count(role, way[0]) < way[1])
                    {
                        call.Fail(way[0] == BagFeature.Coin ? tortador.CS_ERRNO.ERRNO_GOLD_LESS : tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                        return;
                    }
                    BagFeature.Add(role, way[0], -way[1], changed);
                }
                s.Chased[req.type] = used + 1;
            }
            Log.Line("task: " + role.Name + " chased " + exp + " exp for " + way[1] + " of " + way[0]);
            BagFeature.PushChange(call, changed);
            AddExp(call, exp);
            call.Reply();
        }

        /// <summary>
        /// Finishes the loop's rounds left at once: their price in diamonds taken, the rounds' task's reward and each
        /// round's left given, both loop tasks handed in, the daily window's activity counted.
        /// </summary>
        static void OneKeyFinish(Call call)
        {
            tortador.CSTaskOneKeyFinishReq req = call.Body != null ? call.Body.taskOneKeyFinishReq : null;
            if (call.Role == null || req == null || req.id != LoopMain)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                return;
            }
            Role role = call.Role;
            State s = S(role);
            Def main = Find(LoopMain);
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int coins = main.Items[0][1];
            int exp = main.Exp;
            int left;
            lock (s)
            {
                if (!s.Accepted.Contains(LoopMain))
                {
                    Log.Line("task: " + role.Name + " has no rounds to finish");
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                    return;
                }
                left = main.Times - Math.Min(s.Rounds, main.Times);
                for (int r = s.Rounds + 1; r <= main.Times; r++)
                {
                    coins += RoundReward[0] * RoundRate[r - 1];
                    exp += RoundReward[1] * RoundRate[r - 1];
                }
                lock (role.Feature<BagFeature.State>())
                {
                    if (BagFeature.Count(role, BagFeature.Diamond) < left * OneKeyCost)
                    {
                        Log.Line("task: " + role.Name + " cannot finish " + left + " rounds for " + left * OneKeyCost + " diamonds");
                        call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                        return;
                    }
                    if (left > 0)
                    {
                        BagFeature.Add(role, BagFeature.Diamond, -left * OneKeyCost, changed);
                    }
                    BagFeature.Add(role, BagFeature.Coin, coins, changed);
                }
                s.Rounds = main.Times;
                s.Accepted.Remove(LoopMain);
                s.Accepted.Remove(LoopRound);
                s.Collected.Remove(LoopRound);
                s.Done.Add(LoopMain);
                role.Feature<Told>().Progress.Remove(LoopMain);
                role.Feature<Told>().Progress.Remove(LoopRound);
            }
            Log.Line("task: " + role.Name + " finished " + left + " rounds at once, coins " + BagFeature.Count(role, BagFeature.Coin) + ", exp +" + exp);
            BagFeature.PushChange(call, changed);
            AddExp(call, exp);
            tortador.SCPackageBody active = new tortador.SCPackageBody();
            active.activeTimesRsp = new tortador.SCActiveTimesRsp();
            active.activeTimesRsp.activeTimes.Add(new tortador.activeTimesItem { active_id = LoopCampaign, times = 1 });
            call.Push(tortador.CS_CMD.CS_LOGIC_CMD_ACTIVE_TIMES_CHANGE, active);
            call.Reply();
        }
    }
}
