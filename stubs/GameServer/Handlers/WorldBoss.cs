// Stand-in of the game's servers: the world boss (WorldBossSys). Each zone has one world boss a day, open from
// StartHour:00 for Length seconds on the server's clock (UTC). The server keeps its HP, the damage each role
// has done to it and the roles in its fight, and answers: the boss's state (WORLDBOSS_INFO, also in the login
// INFO: start of day's fight, its length, the boss's level while it is open and alive, else 0, its HP, the top
// ten and the role's own rank), entering or leaving its fight (WORLDBOSS_ENTERORLEAVE: entering when it is not
// open is refused), reported damage (WORLDBOSS_DAMAGE, a batch of none as on a fighter's fall is taken as it is: taken off the HP, ranked by the share of the boss's HP each role took; the role's rank is pushed
// (NOTIFYRANK), the HP and top ten to everyone in the fight (HPSYN, TOPRANK)); the blow that kills the boss ends
// the fight: END is pushed to everyone in it with the ranking, the killer and the top fighter (kept for the zone:
// each INFO after names it, whose statue the waiting areas show), and each fighter gets coins, the
// first of the ranking FirstPrize, the others Prize (BAG_CHANGE_PUSH). A fighter's death (WORLDBOSS_DEAD) keeps it
// down for ReviveSeconds (row 800010), the time the INFO gives as left_fuhuo while it lasts; a revive
// (WORLDBOSS_FUHUO) of type 1 (free) is taken once that time has passed, one of type 2 (bought) at once for
// ReviveDiamonds diamonds (row 800011); too early or too few diamonds is refused. At the boss's hour the roles in the
// main city are told that it has begun (WORLDBOSS_START, the server's clock looked at each second).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class WorldBossFeature : IFeature
    {
        public const int StartHour = 20;
        public const int Length = 1800;
        public const int BossLevel = 50;
        public const long MaxHp = 10000;
        const int Coins = 100000;
        const int FirstPrize = 500;
        const int Prize = 200;
        const int ReviveSeconds = 10;
        const int ReviveDiamonds = 10;
        const int Diamonds = 100030;

        class Boss
        {
            public int Day = int.MinValue;
            public int Started = int.MinValue;   // the day its begin was told
            public long Hp;
            public string LastShot = "";
            // The top fighter of the zone's last won fight (its statue), kept across days.
            public tortador.statue_info First;
            public Dictionary<long, long> Damage = new Dictionary<long, long>();
            public Dictionary<long, Role> Roles = new Dictionary<long, Role>();
            public HashSet<long> Inside = new HashSet<long>();
            // When each fallen fighter may revive (unix seconds).
            public Dictionary<long, long> DownUntil = new Dictionary<long, long>();
        }

        static readonly Dictionary<int, Boss> s_bosses = new Dictionary<int, Boss>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_INFO, call => call.Reply(new tortador.SCPackageBody { worldbossInfoRsp = Info(call.Role) }));
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) => body.worldbossInfoRsp = Info(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_ENTERORLEAVE, EnterOrLeave);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_DAMAGE, Damage);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_DEAD, Dead);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_FUHUO, Revive);
            World world = d.World;
            s_clock = new System.Threading.Timer(_ => { try { Clock(world); } catch (Exception e) { Log.Line("worldboss: clock: " + e.Message); } }, null, 1000, 1000);
        }

        static System.Threading.Timer s_clock;

        /// <summary>Once a day, as the boss opens: WORLDBOSS_START to the roles in the main city.</summary>
        static void Clock(World world)
        {
            foreach (Zone z in world.Zones)
            {
                Boss b = Of(z.Sid);
                tortador.SCWorldBossStartRsp start = new tortador.SCWorldBossStartRsp();
                lock (b)
                {
                    if (!IsOpen(b) || b.Started == b.Day)
                    {
                        continue;
                    }
                    b.Started = b.Day;
                    start.hp_skill.AddRange(new int[] { 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 });
                    start.boss_lv = BossLevel;
                    start.cur_boss_hp = b.Hp;
                    start.start_time = StartHour * 3600;
                    start.end_time = Length;
                }
                List<Conn> city = CityFeature.InMainCity(world, z.Sid);
                foreach (Conn c in city)
                {
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_START, new tortador.SCPackageBody { worldbossStartRsp = start });
                }
                Log.Line("worldboss: begins, told " + city.Count + " roles in the main city");
            }
        }

        /// <summary>The zone's boss of today (a new one, full HP, at each new day).</summary>
        static Boss Of(int sid)
        {
            Boss b;
            lock (s_bosses)
            {
                if (!s_bosses.TryGetValue(sid, out b))
                {
                    b = new Boss();
                    s_bosses.Add(sid, b);
                }
            }
            int day = World.Today();
            if (b.Day != day)
            {
                b.Day = day;
                b.Hp = MaxHp;
                b.LastShot = "";
                b.Damage.Clear();
                b.Roles.Clear();
                b.Inside.Clear();
                b.DownUntil.Clear();
            }
            return b;
        }

        /// <summary>Whether the day's fight is on now: in its hours and the boss alive.</summary>
        static bool IsOpen(Boss b)
        {
            long second = World.Now().ToUnixTimeSeconds() % 86400;
            return b.Hp > 0 && second >= StartHour * 3600 && second < StartHour * 3600 + Length;
        }

        /// <summary>The ranking by damage, most first.</summary>
        static List<tortador.world_rank> Ranking(Boss b)
        {
            List<long> rids = new List<long>(b.Damage.Keys);
            rids.Sort((x, y) => b.Damage[y] != b.Damage[x] ? b.Damage[y].CompareTo(b.Damage[x]) : x.CompareTo(y));
            List<tortador.world_rank> ranks = new List<tortador.world_rank>();
            for (int i = 0; i < rids.Count; i++)
            {
                ranks.Add(new tortador.world_rank { rank = i + 1, name = b.Roles[rids[i]].Name, damage = (float)b.Damage[rids[i]] / MaxHp });
            }
            return ranks;
        }

        static tortador.world_rank RankOf(List<tortador.world_rank> ranks, Role role)
        {
            tortador.world_rank mine = ranks.Find(r => r.name == role.Name);
            return mine ?? new tortador.world_rank { rank = 0, name = role.Name, damage = 0 };
        }

        static tortador.SCWorldBossInfoRsp Info(Role role)
        {
            tortador.SCWorldBossInfoRsp info = new tortador.SCWorldBossInfoRsp();
            if (role == null)
            {
                return info;
            }
            Boss b = Of(role.Sid);
            lock (b)
            {
                List<tortador.world_rank> ranks = Ranking(b);
                info.start_time = StartHour * 3600;
                info.end_time = Length;
                info.boss_lv = IsOpen(b) ? BossLevel : 0;
                info.cur_boss_hp = b.Hp;
                info.max_hp = (int)MaxHp;
                info.hp_skill.AddRange(new int[] { 1, 2, 1, 2, 1, 2, 1, 2, 1, 2 });
                info.ranks.AddRange(ranks.GetRange(0, Math.Min(10, ranks.Count)));
                info.my_rank = RankOf(ranks, role);
                info.infos = b.First;
                long until;
                if (b.DownUntil.TryGetValue(role.Rid, out until) && until > World.Now().ToUnixTimeSeconds())
                {
                    info.left_fuhuo = (int)until;
                }
            }
            return info;
        }

        static void EnterOrLeave(Call call)
        {
            Boss b = Of(call.Role.Sid);
            lock (b)
            {
                if (call.Body.worldbossenterOrLeaveRsp != null && call.Body.worldbossenterOrLeaveRsp.enter)
                {
                    if (!IsOpen(b))
                    {
                        Log.Line("worldboss: " + call.Role.Name + " refused, the boss is not open");
                        call.Fail(tortador.CS_ERRNO.COMMON_UNDEFINED);
                        return;
                    }
                    b.Inside.Add(call.Role.Rid);
                    b.Roles[call.Role.Rid] = call.Role;
                    Log.Line("worldboss: " + call.Role.Name + " entered, boss hp " + b.Hp + "/" + MaxHp);
                }
                else
                {
                    b.Inside.Remove(call.Role.Rid);
                    Log.Line("worldboss: " + call.Role.Name + " left");
                }
            }
            call.Reply();
        }

        static void Damage(Call call)
        {
            Boss b = Of(call.Role.Sid);
            int damage = call.Body.worldbossdamageReq != null ? call.Body.worldbossdamageReq.damage : 0;
            List<Conn> inside = new List<Conn>();
            tortador.SCPackageBody top;
            tortador.SCPackageBody hp;
            tortador.SCPackageBody end = null;
            List<tortador.world_rank> ranks;
            lock (b)
            {
                if (!IsOpen(b) || !b.Inside.Contains(call.Role.Rid) || damage < 0)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_UNDEFINED);
                    return;
                }
                if (damage == 0)
                {
                    call.Reply();
                    return;
                }
                long taken = Math.Min(damage, b.Hp);
                b.Hp -= taken;
                long had;
                b.Damage.TryGetValue(call.Role.Rid, out had);
                b.Damage[call.Role.Rid] = had + taken;
                ranks = Ranking(b);
                Log.Line("worldboss: " + call.Role.Name + " did " + taken + ", boss hp " + b.Hp + ", rank " + RankOf(ranks, call.Role).rank);
                top = new tortador.SCPackageBody { worldbosstoprankRsp = new tortador.SCWorldBossTopRankRsp() };
                top.worldbosstoprankRsp.ranks.AddRange(ranks.GetRange(0, Math.Min(10, ranks.Count)));
                hp = new tortador.SCPackageBody { worldbossHpsynRsp = new tortador.SCWorldBossHPsynRsp { left_hp = b.Hp } };
                foreach (long rid in b.Inside)
                {
                    Conn c = call.World.OnlineConn(b.Roles[rid]);
                    if (c != null)
                    {
                        inside.Add(c);
                    }
                }
                if (b.Hp == 0)
                {
                    b.LastShot = call.Role.Name;
                    end = new tortador.SCPackageBody { worldbossEndRsp = new tortador.SCWorldBossEndRsp { isSuccess = true, last_shotname = b.LastShot } };
                    end.worldbossEndRsp.ranks.AddRange(ranks.GetRange(0, Math.Min(10, ranks.Count)));
                    tortador.world_rank first = ranks[0];
                    Role firstRole = b.Roles[FirstRid(b)];
                    b.First = new tortador.statue_info { rid = (int)firstRole.Rid, name = firstRole.Name, lev = firstRole.Level, avatar = CityFeature.StarterCostume(firstRole.Model) };
                    end.worldbossEndRsp.infos = b.First;
                    Log.Line("worldboss: killed by " + b.LastShot + ", first " + first.name);
                }
            }
            call.Reply();
            foreach (Conn c in inside)
            {
                // each one's own place, which the blow may have moved (the result shows the prizes of the place)
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_NOTIFYRANK,
                    new tortador.SCPackageBody { worldbossrankRsp = new tortador.SCWorldBossRankRsp { my_rank = RankOf(ranks, c.Role) } });
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_HPSYN, hp);
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_TOPRANK, top);
            }
            if (end != null)
            {
                foreach (Conn c in inside)
                {
                    Role r = c.Role;
                    List<tortador.BagItem> changed = new List<tortador.BagItem>();
                    BagFeature.Add(r, Coins, RankOf(ranks, r).rank == 1 ? FirstPrize : Prize, changed);
                    tortador.SCPackageBody bag = new tortador.SCPackageBody { bagChangePush = new tortador.SCBagChangePush() };
                    bag.bagChangePush.items.AddRange(changed);
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_BAG_CHANGE_PUSH, bag);
                    Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_WORLDBOSS_END, end);
                }
            }
        }

        static void Dead(Call call)
        {
            Boss b = Of(call.Role.Sid);
            lock (b)
            {
                b.DownUntil[call.Role.Rid] = World.Now().ToUnixTimeSeconds() + ReviveSeconds;
            }
            Log.Line("worldboss: " + call.Role.Name + " falls, down for " + ReviveSeconds + " s");
            call.Reply();
        }

        static void Revive(Call call)
        {
            Boss b = Of(call.Role.Sid);
            bool bought = call.Body.worldbossFuhuoReq != null && call.Body.worldbossFuhuoReq.type == 2;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (b)
            {
                long until;
                b.DownUntil.TryGetValue(call.Role.Rid, out until);
                if (!bought && until > World.Now().ToUnixTimeSeconds())
                {
                    Log.Line("worldboss: " + call.Role.Name + "'s revive refused, still down");
                    call.Fail(tortador.CS_ERRNO.COMMON_UNDEFINED);
                    return;
                }
                if (bought && BagFeature.Count(call.Role, Diamonds) < ReviveDiamonds)
                {
                    Log.Line("worldboss: " + call.Role.Name + "'s bought revive refused, too few diamonds");
                    call.Fail(tortador.CS_ERRNO.COMMON_UNDEFINED);
                    return;
                }
                if (bought)
                {
                    BagFeature.Add(call.Role, Diamonds, -ReviveDiamonds, changed);
                }
                b.DownUntil.Remove(call.Role.Rid);
            }
            Log.Line("worldboss: " + call.Role.Name + " revives" + (bought ? " for " + ReviveDiamonds + " diamonds" : ""));
            call.Reply();
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
        }

        /// <summary>The rid of the role first in damage.</summary>
        static long FirstRid(Boss b)
        {
            long best = 0;
            long most = -1;
            foreach (KeyValuePair<long, long> kv in b.Damage)
            {
                if (kv.Value > most || (kv.Value == most && kv.Key < best))
                {
                    best = kv.Key;
                    most = kv.Value;
                }
            }
            return best;
        }
    }
}
