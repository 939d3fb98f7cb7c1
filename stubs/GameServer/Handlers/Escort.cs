// Stand-in of the game's servers: the country's escort (CountryYaBiaoSys). It keeps each role's escort car (its
// quality, from 1, and whether it is insured) and answers: the escort's info (ESCORT_INFO: the role's car, no cars on
// the road), the guilds guarding the departures (ESCORT_PROTECT_INFO: none has taken one), a refresh of the car's
// quality (ESCORT_REFRESH_QUALITY: for the diamonds of ResConstantList.country.json's 501320, one quality up to 5;
// refused with ERRNO_DIAMOND_LESS when the role has fewer) and its insurance (ESCORT_BUY_INSURANCE, for 501321
// diamonds, refused likewise; once).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class EscortFeature : IFeature
    {
        // ResConstantList.country.json: the refresh's and the insurance's price in diamonds; ResCarList.country.json's
        // best quality.
        const int RefreshCost = 20, InsuranceCost = 50, BestQuality = 5;

        public class State
        {
            public int Quality = 1;
            public bool Safe;
        }

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_INFO, Info);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_PROTECT_INFO, call =>
            {
                call.Reply(new tortador.SCPackageBody { guildEscortProtectInfoRsp = new tortador.SCGuildEscortProtectInfoRsp() });
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_REFRESH_QUALITY, Refresh);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ESCORT_BUY_INSURANCE, Insure);
        }

        static tortador.SCEscortUserInfo UserInfo(State s)
        {
            return new tortador.SCEscortUserInfo { quality = s.Quality, is_safe = s.Safe, car_id = 0, start_time = 0 };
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
