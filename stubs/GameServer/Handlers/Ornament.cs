// Stand-in of the game's servers: the role's ornaments (the client's WeaponSys, OrnamentWindow). A role owns the six
// ornaments 1001..1006 at level 0; they reach the client in the character data (CWS_INFO's shipin_Info, id and
// level each) and again when the ornament window asks (SHIPIN_INFO). Strengthening one (SHIPIN_STRENGT) raises it a
// level for its level's coins (taken from the bag, pushed as BAG_CHANGE before the reply; short: ERRNO_GOLD_LESS; an
// ornament not owned or at the top level: COMMON_ERROR); the one-key strengthening (onekeystreng) raises it level by
// level while the coins last. The reply (sp_strengthRsp) is the ornament's new level. The catalogue is the server's
// copy of tools/start-tables/rows/ResWeaponList.growth58.json and ResWeaponStrongList.growth58.json (each ornament its
// own set; no level costs a material).
using System.Collections.Generic;

namespace GameServer
{
    public class OrnamentFeature : IFeature
    {
        // level -> the coins that strengthen it to the next level (the top level has no row)
        static readonly Dictionary<int, int> Costs = new Dictionary<int, int>
        {
            { 0, 100 },
        };

        static readonly int[] Ornaments = { 1001, 1002, 1003, 1004, 1005, 1006 };

        public class State
        {
            public SortedDictionary<int, int> Levels;
        }

        /// <summary>The role's ornaments and their levels, all six at level 0 on first use.</summary>
        static SortedDictionary<int, int> Of(Role role)
        {
            State s = role.Feature<State>();
            if (s.Levels == null)
            {
                s.Levels = new SortedDictionary<int, int>();
                foreach (int id in Ornaments)
                {
                    s.Levels[id] = 0;
                }
            }
            return s.Levels;
        }

        static tortador.SCShiPinInfoRsp Info(Role role)
        {
            tortador.SCShiPinInfoRsp rsp = new tortador.SCShiPinInfoRsp();
            if (role != null)
            {
                lock (role.Feature<State>())
                {
                    foreach (KeyValuePair<int, int> o in Of(role))
                    {
                        rsp.infos.Add(new tortador.ShiPinInfo { id = o.Key, lev = o.Value });
                    }
                }
            }
            return rsp;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_CWS_INFO, (call, body) => body.shipin_Info = Info(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SHIPIN_INFO, call => call.Reply(new tortador.SCPackageBody { shipin_Info = Info(call.Role) }));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_SHIPIN_STRENGT, Strengthen);
        }

        /// <summary>One level (or, one-key, every level the coins pay for) for the ornament's level's coins.</summary>
        static void Strengthen(Call call)
        {
            tortador.CSShiPinStrengthReq req = call.Body != null ? call.Body.spStrength : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            int level;
            lock (call.Role.Feature<State>())
            {
                SortedDictionary<int, int> levels = Of(call.Role);
                int cost;
                if (!levels.TryGetValue(req.id, out level) || !Costs.TryGetValue(level, out cost))
                {
                    Log.Line("ornament: " + call.Role.Name + " cannot strengthen " + req.id + " (level " + level + ")");
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                lock (call.Role.Feature<BagFeature.State>())
                {
                    int coins = BagFeature.Count(call.Role, BagFeature.Coin);
                    if (coins < cost)
                    {
                        Log.Line("ornament: " + call.Role.Name + " cannot strengthen " + req.id + ": coins " + coins + ", needs " + cost);
                        call.Fail(tortador.CS_ERRNO.ERRNO_GOLD_LESS);
                        return;
                    }
                    do
                    {
                        BagFeature.Add(call.Role, BagFeature.Coin, -cost, changed);
                        coins -= cost;
                        level++;
                    }
                    while (req.onekeystreng && Costs.TryGetValue(level, out cost) && coins >= cost);
                }
                levels[req.id] = level;
            }
            Log.Line("ornament: " + call.Role.Name + " strengthened " + req.id + " to level " + level + ", coins " + BagFeature.Count(call.Role, BagFeature.Coin));
            BagFeature.PushChange(call, changed);
            call.Reply(new tortador.SCPackageBody { sp_strengthRsp = new tortador.SCShiPinStrengthRsp { infos = new tortador.ShiPinInfo { id = req.id, lev = level } } });
        }
    }
}
