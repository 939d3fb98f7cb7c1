// Stand-in of the game's servers: the worship of the top three (WorshipSys, WorshipWindow). It answers the city's
// top three (ARENA_TOPTHREE_INFO: the arena ranking's first three roles, ArenaFeature.Top, as type 3 with their
// starter costume), the worship counts (WORSHIP_INFO: each target's worships, eggs and popularity, and how often
// the asker worshipped and threw an egg today for that rank type) and a worship or an egg (WORSHIP_WORSHIP: once a
// day each for a rank type, of another role; the row of tools/start-tables/rows/ResWorshipList.social.json for the
// kind and the day's count, as WorshipWindow reads it, gives its cost in diamonds (the egg's 10), its coins and the
// popularity it moves; the target's new counts are pushed to the asker as SC_LOGIC_CMD_WORSHIP_WORSHIP before the
// reply). A second one the same day is refused with ERRNO_TIMES_LESS, too few diamonds with ERRNO_DIAMOND_LESS,
// the role itself as the target with ERRNO_CHANLLENGE_TARGET_ERROR.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class WorshipFeature : IFeature
    {
        const int ArenaTopType = 3;
        const int Worship = 0;
        // ResWorshipList.social.json by kind (worship, egg) and the day's count (times 0-3, 0 past 3):
        // {diamonds it costs, coins it gives, popularity it moves}.
        static readonly int[][] WorshipRows = { new[] { 0, 100, 10 }, new[] { 0, 100, 10 }, new[] { 10, 100, 10 }, new[] { 10, 100, 10 } };
        static readonly int[][] EggRows = { new[] { 10, 0, -10 }, new[] { 10, 0, -10 }, new[] { 10, 0, -10 }, new[] { 10, 0, -10 } };

        // A role's counts as a target (by rank type) and as a worshipper (today, by rank type).
        class State
        {
            public Dictionary<int, tortador.WorshipInfo> AsTarget = new Dictionary<int, tortador.WorshipInfo>();
            public int Day;
            public Dictionary<int, int> Worships = new Dictionary<int, int>();
            public Dictionary<int, int> Eggs = new Dictionary<int, int>();
        }

        static readonly object s_lock = new object();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ARENA_TOPTHREE_INFO, TopThree);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_WORSHIP_INFO, Info);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_WORSHIP_WORSHIP, Worshipped);
        }

        static State Of(Role r)
        {
            State s = r.Feature<State>();
            int day = World.Today();
            if (s.Day != day)
            {
                s.Day = day;
                s.Worships.Clear();
                s.Eggs.Clear();
            }
            return s;
        }

        static tortador.WorshipInfo Target(Role r, int rankType)
        {
            State s = Of(r);
            tortador.WorshipInfo info;
            if (!s.AsTarget.TryGetValue(rankType, out info))
            {
                info = new tortador.WorshipInfo { rid = r.Rid };
                s.AsTarget.Add(rankType, info);
            }
            return info;
        }

        static int Count(Dictionary<int, int> counts, int rankType)
        {
            int n;
            counts.TryGetValue(rankType, out n);
            return n;
        }

        static void TopThree(Call call)
        {
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.arenaTopthreeInfoRsp = new tortador.SCArenaTopthreeInfoRsp();
            if (call.Role != null)
            {
                List<Role> top = ArenaFeature.Top(call.World, call.Role.Sid, 3);
                for (int i = 0; i < top.Count; i++)
                {
                    Role r = top[i];
                    body.arenaTopthreeInfoRsp.info.Add(new tortador.TopthreeInfo
                    {
                        rank = i + 1, rid = (int)r.Rid, name = r.Name, level = r.Level, avatar = CityFeature.StarterCostume(r.Model),
                        country = r.Country, type = ArenaTopType,
                    });
                }
            }
            call.Reply(body);
        }

        static void Info(Call call)
        {
            tortador.CSWorshipInfo req = call.Body != null ? call.Body.worshipInfo : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.worshipInfo = new tortador.SCWorshipInfo();
            lock (s_lock)
            {
                foreach (long rid in req.rids)
                {
                    Role r = call.World.RoleOf(call.Role.Sid, rid);
                    body.worshipInfo.targets.Add(r != null ? Copy(Target(r, req.rank_type)) : new tortador.WorshipInfo { rid = rid });
                }
                State s = Of(call.Role);
                body.worshipInfo.worship = Count(s.Worships, req.rank_type);
                body.worshipInfo.egg = Count(s.Eggs, req.rank_type);
            }
            call.Reply(body);
        }

        static tortador.WorshipInfo Copy(tortador.WorshipInfo i)
        {
            return new tortador.WorshipInfo { rid = i.rid, worship = i.worship, egg = i.egg, value = i.value };
        }

        static void Worshipped(Call call)
        {
            tortador.CSWorshipWorship req = call.Body != null ? call.Body.worshipWorship : null;
            Role target = call.Role == null || req == null ? null : call.World.RoleOf(call.Role.Sid, req.rid);
            if (target == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                return;
            }
            bool worship = req.type == Worship;
            if (target == call.Role)
            {
                Log.Line("worship: " + call.Role.Name + " cannot worship itself, refused");
                call.Fail(tortador.CS_ERRNO.ERRNO_CHANLLENGE_TARGET_ERROR);
                return;
            }
            tortador.WorshipInfo info;
            int[] row;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            lock (s_lock)
            {
                State s = Of(call.Role);
                Dictionary<int, int> counts = worship ? s.Worships : s.Eggs;
                int times = Count(counts, req.rank_type);
                if (times >= 1)
                {
                    Log.Line("worship: " + call.Role.Name + " has " + (worship ? "worshipped" : "thrown an egg") + " today, refused");
                    call.Fail(tortador.CS_ERRNO.ERRNO_TIMES_LESS);
                    return;
                }
                row = (worship ? WorshipRows : EggRows)[times + 1 > 3 ? 0 : times + 1];
                if (BagFeature.Count(call.Role, BagFeature.Diamond) < row[0])
                {
                    Log.Line("worship: " + call.Role.Name + " has too few diamonds for " + row[0] + ", refused");
                    call.Fail(tortador.CS_ERRNO.ERRNO_DIAMOND_LESS);
                    return;
                }
                counts[req.rank_type] = times + 1;
                if (row[0] > 0)
                {
                    BagFeature.Add(call.Role, BagFeature.Diamond, -row[0], changed);
                }
                if (row[1] > 0)
                {
                    BagFeature.Add(call.Role, BagFeature.Coin, row[1], changed);
                }
                tortador.WorshipInfo t = Target(target, req.rank_type);
                if (worship)
                {
                    t.worship++;
                }
                else
                {
                    t.egg++;
                }
                t.value += row[2];
                info = Copy(t);
            }
            if (changed.Count > 0)
            {
                BagFeature.PushChange(call, changed);
            }
            Log.Line("worship: " + call.Role.Name + (worship ? " worships " : " throws an egg at ") + target.Name + " (rank type "
                + req.rank_type + ", popularity " + info.value + ")" + (row[1] > 0 ? ", " + row[1] + " coins" : "") + (row[0] > 0 ? " for " + row[0] + " diamonds" : ""));
            tortador.SCPackageBody push = new tortador.SCPackageBody();
            push.worshipWorshipPush = new tortador.SCWorshipInfoWorshipPush { info = info };
            call.Push(tortador.CS_CMD.SC_LOGIC_CMD_WORSHIP_WORSHIP, push);
            call.Reply();
        }
    }
}
