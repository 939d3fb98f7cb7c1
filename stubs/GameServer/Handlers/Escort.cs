// Stand-in of the game's servers: the country's escort (CountryYaBiaoSys). It keeps each role's escort car (its
// quality, from 1, and whether it is insured) and answers: the escort's info (ESCORT_INFO: the role's car, no cars on
// the road), the guilds guarding the day's departures (ESCORT_PROTECT_INFO, with the cars set off from each and the
// guards the role's guild has left; ESCORT_PROTECT_OPEN: a guild's leader or vice leader takes its country's, one a
// day), a refresh of the car's
// quality (ESCORT_REFRESH_QUALITY: for the diamonds of ResConstantList.country.json's 501320, one quality up to 5;
// refused with ERRNO_DIAMOND_LESS when the role has fewer) and its insurance (ESCORT_BUY_INSURANCE, for 501321
// diamonds, refused likewise; once). The escort itself is the task of constant 81104 (task 81104,
// rows/ResTaskList.capital.json; Task.cs hands its part of the task list, its accept and its hand-in here): offered
// once a day from the escort time (5:00, CountryYaBiaoSys.IsInYunBiaoTime) until the day's last departure (20:00,
// rows/ResDepartureTimeList.country.json), taken with TASK_ACCEPT: the car sets off (ESCORT_START_NOTIFY: the car,
// its quality, insurance and start; the zone's online roles are told of the car on the road, ESCORT_NOTIFY, and
// those in its capital see it there) and arrives TravelSeconds later (ESCORT_FINISHED_NOTIFY, the task pushed as
// finished, TASK_FINISH); TASK_COMMIT then gives the reward: the base of rows/ResLevelRewardList.country.json (300
// coins at level 1) times the car quality's rate (rows/ResTaskItemsList.country.json), into the bag.
// The cars on the road are listed in ESCORT_INFO (the client asks at login) and pushed again (ESCORT_NOTIFY) to a role
// ready in a capital (its area's CHANLLENGE_READY, after the scene change that drops the client's cars), so a role
// entering a capital after a car set off sees it there.
// A role of another country strikes a car (ESCORT_ATTACK, each blow ResCarList's Damage): its HP drops and is pushed to
// the zone's online roles (ESCORT_HP_NOTIFY with the striker's rid); at 0 it is robbed and takes no more blows.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class EscortFeature : IFeature
    {
        // ResConstantList.country.json: the refresh's and the insurance's price in diamonds; ResCarList.country.json's
        // best quality.
        const int RefreshCost = 20, InsuranceCost = 50, BestQuality = 5;

        // The escort's task (ResConstantList.capital.json's 81104 names it), the car's journey, the escort's hours
        // (seconds of the server's day), the base reward in coins and the rates by quality.
        public const int TaskId = 81104;
        const int TravelSeconds = 60;
        const int OpensAt = 18030, LastDeparture = 72000;
        const int BaseCoins = 300;
        // ResCarList.country.json: every car's HP.
        const int CarHp = 1000;
        static readonly double[] Rates = { 0, 1.0, 1.5, 2.0, 3.0, 5.0 };

        public class State
        {
            public int Quality = 1;
            public bool Safe;
            // The day of the escort taken (World.Today's), its car (0: none on the road) and when it set off.
            public int Day;
            public int CarId;
            public long Start;
            public bool Arrived, Rewarded;
        }

        static int s_cars = 3000;
        // The cars on the road by id, with their owners.
        static readonly Dictionary<int, KeyValuePair<Role, tortador.EscortCarInfo>> s_road = new Dictionary<int, KeyValuePair<Role, tortador.EscortCarInfo>>();

        // rows/ResDepartureTimeList.country.json: the day's departures, each of its country (id 1..3 of country 1..3,
        // bail 0); a guild guards one a day. The guilds guarding, and the cars set off, by zone, day and departure.
        const int Departures = 3, GuardsADay = 1;
        static readonly Dictionary<string, GuildFeature.Guild> s_guards = new Dictionary<string, GuildFeature.Guild>();
        static readonly Dictionary<string, int> s_setOff = new Dictionary<string, int>();

        static string Departure(int sid, int id)
        {
            return sid + "/" + World.Today() + "/" + id;
        }

        /// <summary>The departures guarded today by the guild in the zone.</summary>
        static int Guarded(int sid, GuildFeature.Guild g)
        {
            int n = 0;
            for (int id = 1; id <= Departures; id++)
            {
                GuildFeature.Guild by;
                n += g != null && s_guards.TryGetValue(Departure(sid, id), out by) && by == g ? 1 : 0;
            }
            return n;
        }

        /// <summary>The cars set off today from the departures the guild guards in the zone (the guild2 part's salary).</summary>
        public static int CarsGuarded(int sid, GuildFeature.Guild g)
        {
            int n = 0;
            lock (s_guards)
            {
                for (int id = 1; id <= Departures; id++)
                {
                    GuildFeature.Guild by;
                    int cars;
                    if (s_guards.TryGetValue(Departure(sid, id), out by) && by == g && s_setOff.TryGetValue(Departure(sid, id), out cars))
                    {
                        n += cars;
                    }
                }
            }
            return n;
        }

        /// <summary>
        /// ESCORT_PROTECT_INFO: today's departures of the zone with the guild guarding each ("" none) and the cars set off
        /// from it, and the guards the role's guild has left today.
        /// </summary>
        static void ProtectInfo(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            GuildFeature.Guild g = GuildFeature.Of(call.Role);
            tortador.SCGuildEscortProtectInfoRsp rsp = new tortador.SCGuildEscortProtectInfoRsp();
            lock (s_guards)
            {
                for (int id = 1; id <= Departures; id++)
                {
                    GuildFeature.Guild by;
                    int cars;
                    s_guards.TryGetValue(Departure(call.Role.Sid, id), out by);
                    s_setOff.TryGetValue(Departure(call.Role.Sid, id), out cars);
                    rsp.items.Add(new tortador.CarriageItem { id = id, name = by != null ? by.Name : "", num = cars });
                }
                rsp.rest_times = g != null ? GuardsADay - Guarded(call.Role.Sid, g) : 0;
            }
            rsp.sallary = g != null ? GuildActivityFeature.SalaryLeft(call.Role.Sid, g) : 0;   // the guild2 part's
            call.Reply(new tortador.SCPackageBody { guildEscortProtectInfoRsp = rsp });
        }

        /// <summary>
        /// ESCORT_PROTECT_OPEN: the role's guild (its leader or vice leader) guards its country's departure today; refused
        /// for a departure already guarded (ERROR_ESCORT_PROTECT_HAS_OPENED) or a guild with no guard left.
        /// </summary>
        static void ProtectOpen(Call call)
        {
            tortador.CSEscortProtectOpen req = call.Body != null ? call.Body.escortProtectOpen : null;
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            if (g == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_HAVE_NO_GUILD);
                return;
            }
            if (GuildFeature.JobOf(g, call.Role) > GuildFeature.ViceLeader || req.id != call.Role.Country)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            lock (s_guards)
            {
                if (s_guards.ContainsKey(Departure(call.Role.Sid, req.id)))
                {
                    call.Fail(tortador.CS_ERRNO.ERROR_ESCORT_PROTECT_HAS_OPENED);
                    return;
                }
                if (Guarded(call.Role.Sid, g) >= GuardsADay)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                s_guards[Departure(call.Role.Sid, req.id)] = g;
            }
            Log.Line("escort: \"" + g.Name + "\" guards departure " + req.id);
            call.Reply();
        }

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_INFO, Info);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_PROTECT_INFO, ProtectInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_PROTECT_OPEN, ProtectOpen);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_REFRESH_QUALITY, Refresh);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_BUY_INSURANCE, Insure);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_ATTACK, Attack);
            d.AddTo(tortador.CS_CMD.CS_CHANLLENGE_READY, (call, body) =>
            {
                Role role = PortalFeature.RoleOf(call);
                int aid = PortalFeature.AreaOf(call.Conn);
                Conn logic = role != null ? call.World.OnlineConn(role) : null;
                tortador.SCEscortNotify notify = new tortador.SCEscortNotify();
                lock (s_road)
                {
                    foreach (KeyValuePair<Role, tortador.EscortCarInfo> on in s_road.Values)
                    {
                        if (role != null && on.Key.Sid == role.Sid)
                        {
                            notify.cars.Add(on.Value);
                        }
                    }
                }
                if (logic != null && aid >= 1 && aid <= 3 && notify.cars.Count > 0)
                {
                    Dispatcher.Push(logic, tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_NOTIFY, new tortador.SCPackageBody { escortNotify = notify });
                    Log.Line("escort: " + role.Name + ", ready in area " + aid + ", is told of " + notify.cars.Count + " cars on the road");
                }
            });
        }

        /// <summary>The HP of car id on the road (full when none).</summary>
        static int Hp(int car)
        {
            lock (s_road)
            {
                KeyValuePair<Role, tortador.EscortCarInfo> on;
                return s_road.TryGetValue(car, out on) ? on.Value.hp : CarHp;
            }
        }

        /// <summary>
        /// ESCORT_ATTACK: a blow of a role of another country on a car on the road; its HP (none below 0) is pushed to
        /// the zone's online roles. Refused for a car not on the road, robbed already, or of the role's own country.
        /// </summary>
        static void Attack(Call call)
        {
            tortador.CSEscortAttack req = call.Body != null ? call.Body.escortAttack : null;
            if (call.Role == null || req == null || req.damage <= 0)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role owner;
            int hp;
            lock (s_road)
            {
                KeyValuePair<Role, tortador.EscortCarInfo> on;
                if (!s_road.TryGetValue(req.car_id, out on) || on.Key.Sid != call.Role.Sid || on.Value.country == call.Role.Country || on.Value.hp <= 0)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                on.Value.hp = hp = Math.Max(0, on.Value.hp - req.damage);
                owner = on.Key;
            }
            call.Reply();
            tortador.SCPackageBody push = new tortador.SCPackageBody
            {
                escortHPNotify = new tortador.SCEscortHPNotity { car_id = req.car_id, hp = hp, rid = call.Role.Rid },
            };
            int told = 0;
            foreach (Role r in call.World.RolesOf(call.Role.Sid))
            {
                Conn c = call.World.OnlineConn(r);
                if (c != null)
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_HP_NOTIFY, push);
                    told++;
                }
            }
            Log.Line("escort: " + call.Role.Name + " strikes " + owner.Name + "'s car " + req.car_id + " for " + req.damage + ", hp " + hp
                + (hp == 0 ? ", it is robbed" : "") + ", told to " + told + " roles");
        }

        static tortador.SCEscortUserInfo UserInfo(State s)
        {
            return new tortador.SCEscortUserInfo { quality = s.Quality, is_safe = s.Safe, car_id = s.CarId, start_time = s.Start, hp = Hp(s.CarId) };
        }

        /// <summary>
        /// The escort's part of a task list (Task.cs): offered while no escort was taken today in the escort's hours,
        /// taken (progress 0) while the car is on the road, finished once it arrived and not yet handed in.
        /// </summary>
        public static void TaskInfo(Role role, tortador.SCTaskInfoRsp rsp)
        {
            State s = role.Feature<State>();
            lock (s)
            {
                if (s.Day != World.Today())
                {
                    int second = (int)(World.Now().ToUnixTimeSeconds() % 86400);
                    if (second > OpensAt && second < LastDeparture)
                    {
                        rsp.canAccept.Add(TaskId);
                    }
                }
                else if (s.Arrived && !s.Rewarded)
                {
                    rsp.finished.Add(TaskId);
                }
                else if (!s.Arrived)
                {
                    rsp.accepted.Add(new tortador.TaskStat { id = TaskId, progress = 0 });
                }
            }
        }

        static tortador.SCPackageBody UserNotify(State s)
        {
            return new tortador.SCPackageBody
            {
                escortUserNotify = UserInfo(s),
            };
        }

        /// <summary>TASK_ACCEPT of the escort's task: the car sets off, and arrives TravelSeconds later.</summary>
        public static void Accept(Call call)
        {
            Role role = call.Role;
            State s = role.Feature<State>();
            tortador.SCTaskInfoRsp offered = new tortador.SCTaskInfoRsp();
            TaskInfo(role, offered);
            int car;
            lock (s)
            {
                if (!offered.canAccept.Contains(TaskId))
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_TASK_NO_TASK);
                    return;
                }
                s.Day = World.Today();
                s.CarId = car = System.Threading.Interlocked.Increment(ref s_cars);
                s.Start = World.Now().ToUnixTimeSeconds();
                s.Arrived = s.Rewarded = false;
            }
            lock (s_guards)
            {
                int cars;
                s_setOff.TryGetValue(Departure(role.Sid, role.Country), out cars);
                s_setOff[Departure(role.Sid, role.Country)] = cars + 1;
            }
            Log.Line("escort: " + role.Name + "'s car " + car + " sets off, quality " + s.Quality + (s.Safe ? ", insured" : ""));
            call.Push(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_START_NOTIFY, UserNotify(s));
            call.Push(tortador.CS_CMD.CS_LOGIC_CMD_TASK_CHANGE, new tortador.SCPackageBody
            {
                taskChange = new tortador.SCTaskChangeRsp { tasks = { new tortador.TaskStat { id = TaskId, progress = 0 } } },
            });
            call.Reply();
            World world = call.World;
            // The car on the road: every online role of the zone is told (ESCORT_NOTIFY); those in the capital see it.
            tortador.SCEscortNotify notify = new tortador.SCEscortNotify();
            tortador.EscortCarInfo info = new tortador.EscortCarInfo
            {
                car_id = car, quality = s.Quality, name = role.Name, is_safe = s.Safe, start_time = s.Start,
                country = role.Country, rid = role.Rid, hp = CarHp, level = role.Level,
            };
            lock (s_road)
            {
                s_road[car] = new KeyValuePair<Role, tortador.EscortCarInfo>(role, info);
            }
            notify.cars.Add(info);
            int told = 0;
            foreach (Role r in world.RolesOf(role.Sid))
            {
                Conn c = world.OnlineConn(r);
                if (c != null)
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_NOTIFY, new tortador.SCPackageBody { escortNotify = notify });
                    told++;
                }
            }
            Log.Line("escort: " + told + " roles told of " + role.Name + "'s car " + car);
            System.Threading.Tasks.Task.Delay(TravelSeconds * 1000).ContinueWith(t =>
            {
                lock (s)
                {
                    if (s.CarId != car)
                    {
                        return;
                    }
                    s.Arrived = true;
                    s.CarId = 0;
                }
                lock (s_road)
                {
                    s_road.Remove(car);
                }
                Log.Line("escort: " + role.Name + "'s car " + car + " arrives");
                world.PushTo(role, tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_FINISHED_NOTIFY, UserNotify(s));
                world.PushTo(role, tortador.CS_CMD.CS_LOGIC_CMD_TASK_FINISH, new tortador.SCPackageBody
                {
                    taskFinish = new tortador.SCTaskFinishRsp { ids = { TaskId } },
                });
            });
        }

        /// <summary>TASK_COMMIT of the escort's task: the reward of the car's quality once it arrived.</summary>
        public static void Commit(Call call)
        {
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int coins;
            lock (s)
            {
                if (s.Day != World.Today() || !s.Arrived || s.Rewarded)
                {
                    call.Fail(s.Arrived ? tortador.CS_ERRNO.ERRNO_TASK_NO_TASK : tortador.CS_ERRNO.ERRNO_TASK_NO_FINISH);
                    return;
                }
                s.Rewarded = true;
                coins = (int)(BaseCoins * Rates[s.Quality]);
                s.Quality = 1;
                s.Safe = false;
            }
            BagFeature.Add(call.Role, BagFeature.Coin, coins, changed);
            Log.Line("escort: " + call.Role.Name + " is rewarded " + coins + " coins");
            BagFeature.PushChange(call, changed);
            call.Reply();
        }

        static void Info(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            State s = call.Role.Feature<State>();
            tortador.SCEscortInfo info;
            lock (s)
            {
                info = new tortador.SCEscortInfo { userInfo = UserInfo(s) };
            }
            lock (s_road)
            {
                foreach (KeyValuePair<Role, tortador.EscortCarInfo> on in s_road.Values)
                {
                    if (on.Key.Sid == call.Role.Sid)
                    {
                        info.cars.Add(on.Value);
                    }
                }
            }
            call.Reply(new tortador.SCPackageBody { escortInfo = info });
        }

        /// <summary>Takes the diamonds from the role, or refuses the request (false) when it has fewer.</summary>
        static bool Pay(Call call, int diamonds, List<tortador.BagItem> changed)
        {
            if (BagFeature.Count(call.Role, BagFeature.Diamond) < diamonds)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                return false;
            }
            BagFeature.Add(call.Role, BagFeature.Diamond, -diamonds, changed);
            return true;
        }

        static void Refresh(Call call)
        {
            tortador.CSEscortRefreshQuality req = call.Body != null ? call.Body.escortRefreshQuality : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int quality;
            lock (s)
            {
                if (s.Quality >= BestQuality)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (!Pay(call, RefreshCost, changed))
                {
                    Log.Line("escort: " + call.Role.Name + "'s refresh refused, too few diamonds");
                    return;
                }
                s.Quality++;
                quality = s.Quality;
            }
            Log.Line("escort: " + call.Role.Name + " refreshes the car to quality " + quality);
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { escortRefreshQuality = new tortador.SCEscortRefreshQuality { quality = quality } });
        }

        static void Insure(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = call.Role.Feature<State>();
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s)
            {
                if (s.Safe)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                if (!Pay(call, InsuranceCost, changed))
                {
                    Log.Line("escort: " + call.Role.Name + "'s insurance refused, too few diamonds");
                    return;
                }
                s.Safe = true;
            }
            Log.Line("escort: " + call.Role.Name + " insures the car");
            BagFeature.PushChange(call, changed);
            call.Reply();
        }
    }
}
