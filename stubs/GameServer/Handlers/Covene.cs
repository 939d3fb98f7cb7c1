// Stand-in of the game's servers: the convene call (CoveneSys, HandleShowCoveneWindow). It keeps each role's
// cool-down of its guild call and answers: the cool-downs (CHAT_CALL_ROLE_COOLDOWN) and the call itself
// (CHAT_CALL_ROLE: a guild's leader or vice leader only, for one convene order taken from the bag; the call, with
// the caller's place, is pushed to the guild's online members and the caller as SC_LOGIC_CMD_CHAT_CALL_ROLE, open
// for five minutes; the next call waits the cool-down). The country call (type 1) is the king's (his office's call_role),
// for one country convene order, pushed to the country's online roles; its cool-down is its own.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class CoveneFeature : IFeature
    {
        // CoveneSys.GetCoveneCostItemID / GetCoveneCostItemCount: a guild call (CoveneType.CT_Guild, 2) takes one
        // item 810002.
        const int GuildCall = 2;
        const int GuildOrder = 810002;
        // A country call (CoveneType.CT_Country, 1) takes one item 810001.
        const int CountryCall = 1;
        const int CountryOrder = 810001;
        const int OpenSeconds = 300;
        const int CooldownSeconds = 600;

        public class State
        {
            public long GuildCallEnds;   // when the role's next guild call may go (unix seconds)
            public long CountryCallEnds; // when the role's next country call may go (unix seconds)
        }

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_CALL_ROLE_COOLDOWN, Cooldown);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_CALL_ROLE, Call);
        }

        static void Cooldown(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCChatCallRoleCoolDown rsp = new tortador.SCChatCallRoleCoolDown();
            long ends = call.Role.Feature<State>().GuildCallEnds;
            if (ends > World.Now().ToUnixTimeSeconds())
            {
                rsp.call_role_cooldown_info.Add(new tortador.ChatCallRoleCooldown { call_role_type = GuildCall, call_role_cooldownTS = (int)ends });
            }
            ends = call.Role.Feature<State>().CountryCallEnds;
            if (ends > World.Now().ToUnixTimeSeconds())
            {
                rsp.call_role_cooldown_info.Add(new tortador.ChatCallRoleCooldown { call_role_type = CountryCall, call_role_cooldownTS = (int)ends });
            }
            call.Reply(new tortador.SCPackageBody { chatCallRoleCooldown = rsp });
        }

        static void Call(Call call)
        {
            tortador.CSChatCallRole req = call.Body != null ? call.Body.chatCallRole : null;
            if (req != null && req.type == CountryCall && call.Role != null)
            {
                CallCountry(call, req);
                return;
            }
            GuildFeature.Guild g = call.Role != null ? GuildFeature.Of(call.Role) : null;
            if (req == null || req.type != GuildCall || g == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            int job = GuildFeature.JobOf(g, call.Role);
            State state = call.Role.Feature<State>();
            long now = World.Now().ToUnixTimeSeconds();
            if (job != GuildFeature.Leader && job != GuildFeature.ViceLeader)
            {
                call.Fail(tortador.CS_ERRNO.ERROR_GUILD_JOB_INVILID);
                return;
            }
            if (state.GuildCallEnds > now)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            if (BagFeature.Count(call.Role, GuildOrder) < 1)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            BagFeature.Add(call.Role, GuildOrder, -1, changed);
            state.GuildCallEnds = now + CooldownSeconds;
            BagFeature.PushChange(call, changed);
            call.Reply();
            tortador.SCChatCallRole push = new tortador.SCChatCallRole
            {
                area_id = req.area_id,
                countrymapID = req.countrymapID,
                pos = new tortador.Possition { x = req.pos != null ? req.pos.x : 0, y = req.pos != null ? req.pos.y : 0, z = req.pos != null ? req.pos.z : 0 },
                outTS = now + OpenSeconds,
                rid = call.Role.Rid,
                type = req.type,
                name = call.Role.Name,
                job = job,
            };
            List<Conn> members = GuildFeature.Online(call.World, g, r => true);
            Log.Line("guild: " + call.Role.Name + " convenes \"" + g.Name + "\" to scene " + req.area_id + ", " + members.Count + " online");
            foreach (Conn c in members)
            {
                Dispatcher.Push(c, tortador.CS_CMD.SC_LOGIC_CMD_CHAT_CALL_ROLE, new tortador.SCPackageBody { chatCallRole = push });
            }
        }

        /// <summary>The king's call to his country's online roles, for one country convene order.</summary>
        static void CallCountry(Call call, tortador.CSChatCallRole req)
        {
            State state = call.Role.Feature<State>();
            long now = World.Now().ToUnixTimeSeconds();
            if (!CountryFeature.IsKing(call.Role))
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                return;
            }
            if (state.CountryCallEnds > now)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            if (BagFeature.Count(call.Role, CountryOrder) < 1)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ITEM_LESS);
                return;
            }
            List<tortador.BagItem> changed = new List<tortador.BagItem>();
            BagFeature.Add(call.Role, CountryOrder, -1, changed);
            state.CountryCallEnds = now + CooldownSeconds;
            BagFeature.PushChange(call, changed);
            call.Reply();
            tortador.SCChatCallRole push = new tortador.SCChatCallRole
            {
                area_id = req.area_id,
                countrymapID = req.countrymapID,
                pos = new tortador.Possition { x = req.pos != null ? req.pos.x : 0, y = req.pos != null ? req.pos.y : 0, z = req.pos != null ? req.pos.z : 0 },
                outTS = now + OpenSeconds,
                rid = call.Role.Rid,
                type = req.type,
                name = call.Role.Name,
                job = CountryFeature.King,
            };
            List<Conn> roles = new List<Conn>();
            foreach (Role r in call.World.RolesOf(call.Role.Sid))
            {
                Conn c = call.World.OnlineConn(r);
                if (c != null && r.Country == call.Role.Country)
                {
                    roles.Add(c);
                }
            }
            Log.Line("country: king " + call.Role.Name + " convenes country " + call.Role.Country + " to scene " + req.area_id + ", " + roles.Count + " online");
            foreach (Conn c in roles)
            {
                Dispatcher.Push(c, tortador.CS_CMD.SC_LOGIC_CMD_CHAT_CALL_ROLE, new tortador.SCPackageBody { chatCallRole = push });
            }
        }
    }
}
