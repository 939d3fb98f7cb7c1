// Stand-in of the game's servers: the country war (the rest of CountryFeature, Country.cs, which takes the
// declaration). The war's clock (each second): at the war's start (its gm_war_time, the second full hour after the
// declaration on its day, Country.cs) both countries' online roles are told (SC_LOGIC_CMD_CWAR_BEGIN) and the
// declared country's capital (area bedeclare, CountryWarSys.CountryWarZoneType) holds the war's guards
// (rows/ResCWarGuardList.cwar.json), first its defenders' (group 2); 30 minutes later (the client's own length,
// CountryWarSys.CountryWarBeginPush) it ends.
// A role ready in the war's capital (its area's CHANLLENGE_READY) is sent the guards (SC_LOGIC_CMD_CWAR_GUARD_SYNC on
// the area connection: id, hp, side); a blow on a guard (CS_LOGIC_CMD_CWAR_ATTACK_GUARD, the damage the client
// counts, its row's hp_per) takes its hp, and at 0 the guard is taken: it changes side, its hp full again (the
// client's RTCountryWarCreature.RefreshCreature); the guard is synced again to the roles in the capital. A blow of a
// role of the war on a role of the other side in the capital (CHANLLENGE_NORMAL_ATTACK_DAMAGE, Pvp.cs hands it on)
// takes the hp the role entered with; at 0 it is a kill and a death, counted for each and pushed to both
// (SC_LOGIC_CMD_CWAR_KILL_OR_DEAD). The area's heartbeat of a role that finds itself at war tells whether its area is
// (areaStatus.in_cwar).
// At the end the attackers (group 1) win when they hold the guard whose row's own_win is 1; the loser's treasury pays
// the winner the declaration's cost (501307, as much as it holds); both countries' online roles are told
// (SC_LOGIC_CMD_CWAR_END: is_win for the attackers, each side's killers, the treasuries' change) and the war is
// cleared, so a new one may be declared, and kept in the zone's history (CWAR_HISTORY).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class CountryFeature
    {
        // rows/ResCWarGuardList.cwar.json: guard id -> hp, the side's win when held (own_win).
        static readonly Dictionary<int, int[]> GuardRows = new Dictionary<int, int[]> { { 1, new[] { 3000, 1 } } };
        // The war lasts 30 minutes (CountryWarSys.CountryWarBeginPush: WarEndTime = WarStartTime + 30).
        const int WarSeconds = 30 * 60;

        class Fight
        {
            public int Sid;
            public bool Begun;
            public Dictionary<int, tortador.CWarGuard> Guards = new Dictionary<int, tortador.CWarGuard>();
            // Each fighter's kills and deaths by rid, and its role.
            public Dictionary<long, int[]> Counts = new Dictionary<long, int[]>();
            public Dictionary<long, Role> Fighters = new Dictionary<long, Role>();
        }

        static readonly Dictionary<tortador.SCCWarInfo, Fight> s_fights = new Dictionary<tortador.SCCWarInfo, Fight>();
        // The zone's wars that ended, by sid.
        static readonly Dictionary<int, List<tortador.CWarHistory>> s_history = new Dictionary<int, List<tortador.CWarHistory>>();
        static System.Threading.Timer s_warClock;

        void RegisterWar(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CWAR_HISTORY, History);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CWAR_ATTACK_GUARD, AttackGuard);
            d.AddTo(tortador.CS_CMD.CS_CHANLLENGE_READY, (call, body) =>
            {
                Role role = PortalFeature.RoleOf(call);
                if (role != null)
                {
                    SyncGuards(role.Sid, PortalFeature.AreaOf(call.Conn), call.Conn);
                }
            });
            d.AddTo(tortador.CS_CMD.CS_AREA_CMD_HEARTBEAT, (call, body) =>
            {
                // (asked by a role that finds itself in the war's capital)
                Role role = PortalFeature.RoleOf(call);
                if (call.Body != null && call.Body.areaStatus != null)
                {
                    body.areaStatus = new tortador.SCAreaStatus { in_cwar = role != null && Running(role.Sid, PortalFeature.AreaOf(call.Conn)) != null };
                    Log.Line("country: " + (role != null ? role.Name : "?") + "'s heartbeat in the war, " + (body.areaStatus.in_cwar ? "at war" : "no war"));
                }
            });
            World world = d.World;
            s_warClock = new System.Threading.Timer(_ => { try { WarClock(world); } catch (Exception e) { Log.Line("country: war clock: " + e.Message); } }, null, 1000, 1000);
        }

        /// <summary>The war going on in area aid (the declared country's capital) of zone sid, or null.</summary>
        static tortador.SCCWarInfo Running(int sid, int aid)
        {
            lock (s_countries)
            {
                if (aid < 1 || aid > 3)
                {
                    return null;
                }
                tortador.SCCWarInfo war = Of(sid, aid).War;
                return war != null && war.bedeclare == aid && war.status == 2 ? war : null;
            }
        }

        /// <summary>The war's part for role r in its CWAR_INFO: its own kills and deaths, the guards' full hp.</summary>
        static tortador.SCCWarInfo WarOf(tortador.SCCWarInfo war, Role r)
        {
            if (war == null)
            {
                return null;
            }
            tortador.SCCWarInfo info = new tortador.SCCWarInfo
            {
                declare = war.declare, bedeclare = war.bedeclare, gm_war_time = war.gm_war_time, status = war.status,
            };
            info.groups.AddRange(war.groups);
            Fight f;
            if (s_fights.TryGetValue(war, out f))
            {
                int[] n;
                if (f.Counts.TryGetValue(r.Rid, out n))
                {
                    info.kill_num = n[0];
                    info.dead_num = n[1];
                }
                foreach (tortador.CWarGuard g in f.Guards.Values)
                {
                    info.guards_hp.Add(new tortador.CWarGuard { id = g.id, hp = g.hp, belong = g.belong, max_hp = g.max_hp });
                }
            }
            return info;
        }

        static void WarClock(World world)
        {
            long now = World.Now().ToUnixTimeSeconds();
            List<KeyValuePair<tortador.SCCWarInfo, Fight>> begin = new List<KeyValuePair<tortador.SCCWarInfo, Fight>>();
            List<KeyValuePair<tortador.SCCWarInfo, Fight>> end = new List<KeyValuePair<tortador.SCCWarInfo, Fight>>();
            lock (s_countries)
            {
                foreach (KeyValuePair<string, Country> e in s_countries)
                {
                    tortador.SCCWarInfo war = e.Value.War;
                    if (war == null || war.bedeclare.ToString() != e.Key.Substring(e.Key.IndexOf('/') + 1))
                    {
                        continue;
                    }
                    Fight f;
                    if (!s_fights.TryGetValue(war, out f))
                    {
                        f = new Fight { Sid = int.Parse(e.Key.Substring(0, e.Key.IndexOf('/'))) };
                        s_fights[war] = f;
                    }
                    if (!f.Begun && now >= war.gm_war_time)
                    {
                        f.Begun = true;
                        war.status = 2;
                        foreach (KeyValuePair<int, int[]> row in GuardRows)
                        {
                            f.Guards[row.Key] = new tortador.CWarGuard { id = row.Key, hp = row.Value[0], max_hp = row.Value[0], belong = 2 };
                        }
                        begin.Add(new KeyValuePair<tortador.SCCWarInfo, Fight>(war, f));
                    }
                    else if (f.Begun && now >= war.gm_war_time + WarSeconds)
                    {
                        end.Add(new KeyValuePair<tortador.SCCWarInfo, Fight>(war, f));
                    }
                }
            }
            foreach (KeyValuePair<tortador.SCCWarInfo, Fight> w in begin)
            {
                int told = PushToWar(world, w.Value.Sid, w.Key, tortador.CS_CMD.SC_LOGIC_CMD_CWAR_BEGIN, new tortador.SCPackageBody { cwarBegin = new tortador.SCCWarBegin() });
                Log.Line("country: the war of country " + w.Key.declare + " on country " + w.Key.bedeclare + " begins, told to " + told + " roles");
                SyncGuards(w.Value.Sid, w.Key.bedeclare, null);
            }
            foreach (KeyValuePair<tortador.SCCWarInfo, Fight> w in end)
            {
                End(world, w.Key, w.Value);
            }
        }

        /// <summary>Pushes cmd to the online roles of the war's countries; returns how many.</summary>
        static int PushToWar(World world, int sid, tortador.SCCWarInfo war, tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            int told = 0;
            foreach (Role r in world.RolesOf(sid))
            {
                if ((r.Country == war.declare || r.Country == war.bedeclare) && world.OnlineConn(r) != null)
                {
                    world.PushTo(r, cmd, body);
                    told++;
                }
            }
            return told;
        }

        /// <summary>
        /// The guards of the war in area aid, pushed to the area connection only (a role just ready there) or to every
        /// role in the area (only null).
        /// </summary>
        static void SyncGuards(int sid, int aid, Conn only)
        {
            tortador.SCCWarGuardSync sync = new tortador.SCCWarGuardSync();
            lock (s_countries)
            {
                tortador.SCCWarInfo war = Running(sid, aid);
                Fight f;
                if (war == null || !s_fights.TryGetValue(war, out f))
                {
                    return;
                }
                foreach (tortador.CWarGuard g in f.Guards.Values)
                {
                    sync.guards.Add(new tortador.CWarGuard { id = g.id, hp = g.hp, belong = g.belong, max_hp = g.max_hp });
                }
            }
            List<Conn> conns = only != null ? new List<Conn> { only } : PortalFeature.ConnsIn(aid);
            foreach (Conn conn in conns)
            {
                Dispatcher.Push(conn, tortador.CS_CMD.SC_LOGIC_CMD_CWAR_GUARD_SYNC, new tortador.SCPackageBody { cwarGuardSync = sync });
            }
            Log.Line("country: the guards of area " + aid + " (" + string.Join(", ", sync.guards.ConvertAll(g => g.id + ": hp " + g.hp + ", side " + g.belong))
                + ") synced to " + conns.Count + " roles");
        }

        /// <summary>A blow on a guard of the war in the role's area: its hp taken; at 0 it changes side at full hp.</summary>
        static void AttackGuard(Call call)
        {
            tortador.CSCWarAttackGuard req = call.Body != null ? call.Body.cwarAttackGuard : null;
            Role role = PortalFeature.RoleOf(call);
            int aid = PortalFeature.AreaOf(call.Conn);
            if (role == null || req == null || req.damage <= 0)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            long hp;
            int side;
            lock (s_countries)
            {
                tortador.SCCWarInfo war = Running(role.Sid, aid);
                Fight f;
                tortador.CWarGuard g = null;
                int group = war != null ? Group(war, role.Country) : 0;
                if (war == null || !s_fights.TryGetValue(war, out f) || !f.Guards.TryGetValue(req.id, out g) || group == 0 || g.belong == group)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                g.hp = Math.Max(0, g.hp - req.damage);
                if (g.hp == 0)
                {
                    g.belong = group;
                    g.hp = g.max_hp;
                }
                hp = g.hp;
                side = g.belong;
            }
            call.Reply();
            Log.Line("country: " + role.Name + " strikes guard " + req.id + " for " + req.damage + ", hp " + hp + ", side " + side);
            SyncGuards(role.Sid, aid, null);
        }

        /// <summary>
        /// A role's blows in an area (CHANLLENGE_NORMAL_ATTACK_DAMAGE with no duel of its own): in the war's capital, on a
        /// role of the other side, they take its hp; its fall is a kill and a death (KILL_OR_DEAD to both). False when the
        /// role's area is at no war.
        /// </summary>
        public static bool WarDamage(Call call)
        {
            tortador.CSChanllengeNormalAttackDamage req = call.Body != null ? call.Body.chanllengeNormalAttackDamage : null;
            Role role = PortalFeature.RoleOf(call);
            int aid = PortalFeature.AreaOf(call.Conn);
            tortador.SCCWarInfo war = role != null ? Running(role.Sid, aid) : null;
            if (war == null || req == null)
            {
                return false;
            }
            call.Reply();
            foreach (tortador.DamageInfo di in req.damages)
            {
                Role target = call.World.RoleOf(role.Sid, di.targetRid);
                // (a fallen role, struck again, falls no second time)
                if (target == null || di.hpChanged <= 0 || Group(war, target.Country) == 0 || Group(war, target.Country) == Group(war, role.Country)
                    || PortalFeature.Hurt(target, 0) == 0)
                {
                    continue;
                }
                long left = PortalFeature.Hurt(target, di.hpChanged);
                Conn conn = PortalFeature.ConnOf(target);
                if (left < 0)
                {
                    continue;
                }
                tortador.SCPackageBody push = new tortador.SCPackageBody
                {
                    chanllengeNormalAttackDamage = new tortador.SCChanllengeNormalAttackDamage { rid = role.Rid, skill = req.skill },
                };
                push.chanllengeNormalAttackDamage.damages.Add(new tortador.DamageInfo { targetRid = target.Rid, hpChanged = di.hpChanged, curHP = left, isCrit = di.isCrit });
                if (conn != null)
                {
                    Dispatcher.Push(conn, tortador.CS_CMD.CS_CHANLLENGE_NORMAL_ATTACK_DAMAGE_PUSH, push);
                }
                Log.Line("country: " + role.Name + " strikes " + target.Name + " in the war for " + di.hpChanged + ", hp " + left);
                if (left != 0)
                {
                    continue;
                }
                int[] killer, dead;
                lock (s_countries)
                {
                    Fight f = s_fights[war];
                    killer = Count(f, role);
                    dead = Count(f, target);
                    killer[0]++;
                    dead[1]++;
                }
                call.Push(tortador.CS_CMD.SC_LOGIC_CMD_CWAR_KILL_OR_DEAD, new tortador.SCPackageBody
                {
                    cwarKillDeadSync = new tortador.SCCWarKillDeadSync { kill_num = killer[0], dead_num = killer[1] },
                });
                if (conn != null)
                {
                    Dispatcher.Push(conn, tortador.CS_CMD.SC_LOGIC_CMD_CWAR_KILL_OR_DEAD, new tortador.SCPackageBody
                    {
                        cwarKillDeadSync = new tortador.SCCWarKillDeadSync { kill_num = dead[0], dead_num = dead[1] },
                    });
                }
                Log.Line("country: " + role.Name + " kills " + target.Name + " in the war, kills " + killer[0] + ", deaths " + killer[1]);
            }
            return true;
        }

        static int Group(tortador.SCCWarInfo war, int country)
        {
            tortador.CWarCountryGroup g = war.groups.Find(x => x.country == country);
            return g != null ? g.group : 0;
        }

        /// <summary>The role's kills and deaths in the war (the caller holds the lock).</summary>
        static int[] Count(Fight f, Role r)
        {
            int[] n;
            if (!f.Counts.TryGetValue(r.Rid, out n))
            {
                n = new int[2];
                f.Counts[r.Rid] = n;
                f.Fighters[r.Rid] = r;
            }
            return n;
        }

        static void End(World world, tortador.SCCWarInfo war, Fight f)
        {
            tortador.SCCWarEnd end = new tortador.SCCWarEnd();
            tortador.CWarHistory past;
            lock (s_countries)
            {
                Country declare = Of(f.Sid, war.declare);
                Country declared = Of(f.Sid, war.bedeclare);
                if (declare.War != war)
                {
                    return;
                }
                bool win = false;
                foreach (tortador.CWarGuard g in f.Guards.Values)
                {
                    win |= GuardRows[g.id][1] == 1 && g.belong == 1;
                }
                Country loser = win ? declared : declare, winner = win ? declare : declared;
                int spoils = Math.Min(DeclareCost, loser.Treasury);
                loser.Treasury -= spoils;
                winner.Treasury += spoils;
                end.is_win = win;
                end.country.Add(new tortador.CWarEndCountry { country = war.declare, tresury = spoils });
                end.country.Add(new tortador.CWarEndCountry { country = war.bedeclare, tresury = spoils });
                foreach (KeyValuePair<long, int[]> e in f.Counts)
                {
                    if (e.Value[0] > 0)
                    {
                        Role r = f.Fighters[e.Key];
                        (Group(war, r.Country) == 1 ? end.red_kill : end.blue_kill).Add(new tortador.CWarKillInfo { country = r.Country, name = r.Name, num = e.Value[0] });
                    }
                }
                end.red_kill.Sort((a, b) => b.num - a.num);
                end.blue_kill.Sort((a, b) => b.num - a.num);
                declare.War = null;
                declared.War = null;
                s_fights.Remove(war);
                past = new tortador.CWarHistory { declare = war.declare, bedeclare = war.bedeclare, is_win = win, start_time = war.gm_war_time };
                past.groups.AddRange(war.groups);
                List<tortador.CWarHistory> list;
                if (!s_history.TryGetValue(f.Sid, out list))
                {
                    list = new List<tortador.CWarHistory>();
                    s_history[f.Sid] = list;
                }
                list.Add(past);
            }
            int told = PushToWar(world, f.Sid, war, tortador.CS_CMD.SC_LOGIC_CMD_CWAR_END, new tortador.SCPackageBody { cwarEnd = end });
            Log.Line("country: the war of country " + war.declare + " on country " + war.bedeclare + " ends, " + (end.is_win ? "won" : "lost")
                + " by the attackers, " + end.country[0].tresury + " of the treasury to the winner, told to " + told + " roles");
        }

        /// <summary>The zone's wars that ended (CWAR_HISTORY), the oldest first (the client turns them round).</summary>
        static void History(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCCWarHistory rsp = new tortador.SCCWarHistory();
            lock (s_countries)
            {
                List<tortador.CWarHistory> list;
                if (s_history.TryGetValue(call.Role.Sid, out list))
                {
                    rsp.history.AddRange(list);
                }
            }
            call.Reply(new tortador.SCPackageBody { cwarHistory = rsp });
        }
    }
}
