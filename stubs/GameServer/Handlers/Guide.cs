// Stand-in of the game's servers: the new-player guide's step rewards (CS_LOGIC_CMD_GUIDE_REWARD, sent when a
// guide step that carries a reward runs). Each role's rewarded steps (module, step) are kept; a step is
// rewarded once, asked again the reply carries ERRNO_GUIDE_ALREADY_REWARDED. The rewards are the server's own
// copy of the rewarded steps' items (rows/ResGuideStepConditionList.tasks2.json, params 9 and 10), given
// through the bag (BAG_CHANGE); a step it has none for grants nothing. The guide's progress itself is the
// client's saved value (CLIENT_STORE_SET/GET, type 2, in City.cs).
using System.Collections.Generic;

namespace GameServer
{
    public class GuideFeature : IFeature
    {
        class State
        {
            public HashSet<string> Rewarded = new HashSet<string>();
        }

        // The rewarded steps' items: "module,guide" -> {item id, count}.
        static readonly Dictionary<string, int[]> Rewards = new Dictionary<string, int[]>
        {
            { "2,1", new[] { BagFeature.Coin, 50 } },   // module 2 (the level chase), its step 1
        };

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_GUIDE_REWARD, Reward);
        }

        static void Reward(Call call)
        {
            tortador.CSGuideRewardReq req = call.Body.guideRewardReq;
            State s = call.Role.Feature<State>();
            string key = req.module + "," + req.id;
            lock (s)
            {
                if (!s.Rewarded.Add(key))
                {
                    call.Reply(null, tortador.CS_ERRNO.ERRNO_GUIDE_ALREADY_REWARDED);
                    return;
                }
            }
            int[] item;
            if (Rewards.TryGetValue(key, out item))
            {
                List<tortador.BagItem> changed = new List<tortador.BagItem>();
                lock (call.Role.Feature<BagFeature.State>())
                {
                    BagFeature.Add(call.Role, item[0], item[1], changed);
                }
                BagFeature.PushChange(call, changed);
            }
            Log.Line("guide: role " + call.Role.Name + " rewarded for guide " + key + " (step " + req.step + ")");
            call.Reply();
        }
    }
}
