// Stand-in of the game's servers: the logic server's download reward (the reward for downloading the
// assets package), asked as Lua commands (CS_LOGIC_CMD_CLIENT_LUA): download_reward_info answers whether
// the role has taken it ({["got"]=true} or {["got"]=false}), download_reward takes it once; taken again,
// its reply carries ERRNO_CMD_REPEAT.
namespace GameServer
{
    public class DownloadFeature : IFeature
    {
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
            Log.Line("download: role " + call.Role.Name + " takes the download reward");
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
