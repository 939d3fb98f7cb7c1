// Stand-in of the game's servers: the role's titles. Its part of the player's info at login (INFO) is the
// title message: the titles activated (with their get time) and the one worn. Activating a title
// (TITLE_ACTIVE) checks its condition on the role's state: a title of holding items needs them in the bag
// (ERRNO_ITEM_LESS when short), one of owning an equipment needs it worn (COMMON_ERROR otherwise); wearing one (TITLE_SET) needs it activated (COMMON_ERROR otherwise); hiding
// (TITLE_HIDE) keeps the role's choice. The catalogue is the server's copy of the title rows the client
// ships (tools/start-tables/rows/ResChengHaoList.growth.json: typeId 1 param_2 of item param_1 held, typeId 2
// equipment param_1 owned).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class GrowthFeature : IFeature
    {
        // title id -> {its condition type, param_1, param_2}
        static readonly Dictionary<int, int[]> Titles = new Dictionary<int, int[]>
        {
            { 301, new[] { 2, 800002, 0 } },
            { 302, new[] { 1, 200101, 10 } },
        };

        public class State
        {
            public Dictionary<int, int> Actived = new Dictionary<int, int>();
            public int Current;
            public int Hide;
        }

        public void Register(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_INFO, (call, body) => body.titleInfoRsp = TitleInfo(call.Role));
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TITLE_DATA, call =>
            {
                tortador.SCPackageBody body = new tortador.SCPackageBody();
                body.titleInfoRsp = TitleInfo(call.Role);
                call.Reply(body);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TITLE_ACTIVE, TitleActive);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TITLE_SET, TitleSet);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_TITLE_HIDE, call =>
            {
                tortador.CSTitleHideReq req = call.Body != null ? call.Body.titleHideReq : null;
                if (call.Role == null || req == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                State s = call.Role.Feature<State>();
                lock (s)
                {
                    s.Hide = req.hide;
                }
                call.Reply();
            });
        }

        static tortador.SCTitleInfoRsp TitleInfo(Role role)
        {
            tortador.SCTitleInfoRsp rsp = new tortador.SCTitleInfoRsp();
            if (role != null)
            {
                State s = role.Feature<State>();
                lock (s)
                {
                    foreach (KeyValuePair<int, int> t in s.Actived)
                    {
                        rsp.actived.Add(new tortador.activeTitle { id = t.Key, gettime = t.Value });
                    }
                    rsp.current = s.Current;
                    rsp.hide = s.Hide;
                }
            }
            return rsp;
        }

        static void TitleActive(Call call)
        {
            tortador.CSTitleActiveReq req = call.Body != null ? call.Body.titleActiveReq : null;
            int[] cond;
            if (call.Role == null || req == null || !Titles.TryGetValue(req.id, out cond))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = call.Role.Feature<State>();
            int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            lock (s)
            {
                if (cond[0] == 1)
                {
                    int has;
                    lock (call.Role.Feature<BagFeature.State>())
                    {
                        has = BagFeature.Count(call.Role, cond[1]);
                    }
                    if (has < cond[2])
                    {
                        Log.Line("title: " + call.Role.Name + " cannot activate " + req.id + ": " + has + " of " + cond[1] + ", needs " + cond[2]);
                        call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                        return;
                    }
                }
                else
                {
                    bool owns;
                    lock (call.Role.Feature<EquipFeature.State>())
                    {
                        owns = EquipFeature.Worn(call.Role).Exists(e => e.equip_id == cond[1]);
                    }
                    if (!owns)
                    {
                        Log.Line("title: " + call.Role.Name + " cannot activate " + req.id + ": no " + cond[1]);
                        call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                        return;
                    }
                }
                if (!s.Actived.ContainsKey(req.id))
                {
                    s.Actived[req.id] = now;
                }
                now = s.Actived[req.id];
            }
            Log.Line("title: " + call.Role.Name + " activated " + req.id);
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.titleActiveRsp = new tortador.SCTitleActiveRsp { gettime = now };
            call.Reply(body);
        }

        static void TitleSet(Call call)
        {
            tortador.CSTitleSetReq req = call.Body != null ? call.Body.titleSetReq : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            State s = call.Role.Feature<State>();
            lock (s)
            {
                if (!s.Actived.ContainsKey(req.id))
                {
                    Log.Line("title: " + call.Role.Name + " cannot wear " + req.id + ": not activated");
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                s.Current = req.id;
            }
            Log.Line("title: " + call.Role.Name + " wears " + req.id);
            call.Reply();
        }
    }
}
