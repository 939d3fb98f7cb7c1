// Stand-in of the game's servers: the logic server's activities. The gold tree: each role's shakes of the day
// (SHAKEMONEY_UIINFO gives the shakes left, by the role's VIP level); a shake (SHAKEMONEY_SHAKE) costs the
// day's next price in diamonds (the first shakes free) and brings its gold (the shake's output times its crit,
// here always 1), pushed as BAG_CHANGE before the reply; refused past the day's shakes
// (ERRNO_SHAKEMONEY_OVERTIMES) or with too few diamonds. The catalogue is the server's copy of the rows the
// client ships (tools/start-tables/rows/ResBuytimesList.store.json sys 2, ResVIPList.store.json goldentimes).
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

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SHAKEMONEY_UIINFO, ShakeInfo);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SHAKEMONEY_SHAKE, Shake);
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
