// Stand-in of the game's servers: the logic server's download reward (the reward for downloading the
// assets package), asked as Lua commands (CS_LOGIC_CMD_CLIENT_LUA): download_reward_info answers whether
// the role has taken it ({["got"]=true} or {["got"]=false}), download_reward takes it once; taken again,
// its reply carries ERRNO_CMD_REPEAT. Taking it brings its items to the bag (pushed as BAG_CHANGE before the
// reply): the server's copy of the client's rows ResConstantList.activity.json 341000 on (5000 coins, 2 Spirit
// Beads).
using System.Collections.Generic;

namespace GameServer
{
    public class DownloadFeature : IFeature
    {
        // The reward's items: {item id, count}.
        static readonly int[][] Reward = { new[] { BagFeature.Coin, 5000 }, new[] { 200211, 2 } };

        class State
        {
            public bool Got;
        }

        public void Register(Dispatcher d)
        {
            d.OnLua("download_reward_info", call => Reply(call, call.Role.Feature<State>().Got ? "{[\"got\"]=true}" : "{[\"got\"]=false}", 0));
            d.OnLua("download_reward", Take);
        }

        static void Take(Call call)
        {
            State s = call.Role.Feature<State>();
            if (s.Got)
            {
                Reply(call, "{}", (int)tortador.CS_ERRNO.ERRNO_CMD_REPEAT);
                return;
            }
            s.Got = true;
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            foreach (int[] item in Reward)
            {
                BagFeature.Add(call.Role, item[0], item[1], changed);
            }
            Log.Line("download: role " + call.Role.Name + " takes the download reward, coins " + BagFeature.Count(call.Role, BagFeature.Coin));
            BagFeature.PushChange(call, changed);
            Reply(call, "{}", 0);
        }

        static void Reply(Call call, string body, int err)
        {
            tortador.SCPackageBody b = new tortador.SCPackageBody();
            b.clientLuaRsp = new tortador.SCClientLuaRsp();
            b.clientLuaRsp.cmd = call.Body.clientLuaReq.cmd;
            b.clientLuaRsp.body = body;
            b.clientLuaRsp.err = err;
            call.Reply(b);
        }
    }
}
