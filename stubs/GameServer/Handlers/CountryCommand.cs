// Stand-in of the game's servers: the country's command (the rest of CountryFeature, Country.cs). The command
// channel's two speaker seats and its commander (ChatCommandWindow): an office holder of jobs 1, 3, 5 or 7 takes a
// seat, or one held by a lower office, or leaves his own (CHAT_SET_SPOKER, index 0); a speaker sets the commander
// (CHAT_SET_COMMANDER), who steps down (CHAT_UNSET_COMMANDER); each change is pushed to the country's online roles
// (SC_LOGIC_CMD_CHAT_SET_SPOKER, SC_LOGIC_CMD_CHAT_SET_COMMANDER) and the seats are told at login (CHAT_INFO). An
// office with the gag right (ResCountryJobList's gag: silences a day) silences a role with no office in the
// country's chat for an hour (CHAT_COUNTRY_SILENT; one silenced already is refused with its end,
// ERRNO_CHAT_COUNTRY_IN_SILENT); Chat.cs refuses that role's country talk until then. The guard's five commanders
// (the country management's commander tab): the king is the first; he appoints the others (VOICE_COMMANDER_POSITION_CHANGE
// type 1), removes one (2) or moves one up or down (3, 4), and a commander steps down (5); the list is
// VOICE_SHOW_COMMANDER_LIST, each changed role is pushed its place (SC_LOGIC_CMD_VOICE_NOTICE_COMMANDER_POS_CHANGE).
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class CountryFeature
    {
        // The offices that may sit in the command channel (CChatSys.CheckMyJobHasSpeakPermissionInCommander) and
        // the silences a day of those with the gag right (ResCountryJobList: gag).
        static readonly int[] SpeakJobs = { 1, 3, 5, 7 };
        static readonly Dictionary<int, int> GagJobs = new Dictionary<int, int> { { King, 1 }, { 2, 1 } };
        const int SilenceSeconds = 3600;

        public class Command
        {
            public Role[] Spokers = new Role[2];
            public Role Commander;
            // The guard's commanders 2-5 (the king is the first).
            public Dictionary<int, Role> Guards = new Dictionary<int, Role>();
        }

        public class Silence
        {
            public int Until;     // silenced in the country's chat until then
            public int Day = int.MinValue;
            public int Given;     // silences given that day
        }

        void RegisterCommand(Dispatcher d)
        {
            d.AddTo(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_INFO, (call, body) =>
            {
                if (call.Role == null || body.chatInfo == null)
                {
                    return;
                }
                lock (s_countries)
                {
                    Command c = CommandOf(call.Role);
                    foreach (Role r in c.Spokers)
                    {
                        body.chatInfo.country_spoker.Add(Spoker(r));
                    }
                    body.chatInfo.country_commander = Spoker(c.Commander);
                    Silence s = SilenceOf(call.Role);
                    body.chatInfo.country_times = s.Given;
                    body.chatInfo.country_silent = s.Until;
                }
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_SET_SPOKER, SetSpoker);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_SET_COMMANDER, SetCommander);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_UNSET_COMMANDER, UnsetCommander);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_COUNTRY_SILENT, Silent);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VOICE_SHOW_COMMANDER_LIST, call =>
            {
                tortador.SCVoiceCommanderList rsp = new tortador.SCVoiceCommanderList();
                if (call.Role != null)
                {
                    lock (s_countries)
                    {
                        Country country = Of(call.Role.Sid, call.Role.Country);
                        foreach (KeyValuePair<int, Role> g in Guards(country, CommandOf(call.Role)))
                        {
                            rsp.commander_member_list.Add(Guard(call.World, country, g.Value, g.Key));
                        }
                    }
                }
                call.Reply(new tortador.SCPackageBody { voiceCommanderList = rsp });
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VOICE_COMMANDER_POSITION_CHANGE, ChangeGuard);
        }

        static Command CommandOf(Role r)
        {
            lock (s_countries)
            {
                return Of(r.Sid, r.Country).Seats;
            }
        }

        static Silence SilenceOf(Role r)
        {
            Silence s = r.Feature<Silence>();
            if (s.Day != World.Today())
            {
                s.Day = World.Today();
                s.Given = 0;
            }
            return s;
        }

        /// <summary>Until when the role is silenced in its country's chat (unix seconds; past when it is not).</summary>
        public static int SilencedUntil(Role r)
        {
            lock (s_countries)
            {
                return SilenceOf(r).Until;
            }
        }

        static tortador.ChatSpokerInfo Spoker(Role r)
        {
            return new tortador.ChatSpokerInfo { rid = r == null ? 0 : r.Rid, name = r == null ? "" : r.Name };
        }

        static void PushCountry(World w, Role of, tortador.CS_CMD cmd, tortador.SCPackageBody body)
        {
            foreach (Role r in w.RolesOf(of.Sid))
            {
                Conn conn = w.OnlineConn(r);
                if (r.Country == of.Country && conn != null)
                {
                    Dispatcher.Push(conn, cmd, body);
                }
            }
        }

        static void SetSpoker(Call call)
        {
            tortador.CSChatSetSpokerReq req = call.Body != null ? call.Body.chatSetSpoker : null;
            if (call.Role == null || req == null || req.index < 0 || req.index > 2)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            List<int> changed = new List<int>();
            Command c;
            lock (s_countries)
            {
                Country country = Of(call.Role.Sid, call.Role.Country);
                c = country.Seats;
                int job = JobOf(country, call.Role);
                Role holder = req.index > 0 ? c.Spokers[req.index - 1] : null;
                if (req.index > 0 && (Array.IndexOf(SpeakJobs, job) < 0 || (holder != null && JobOf(country, holder) != 0 && JobOf(country, holder) < job)))
                {
                    Log.Line("country: " + call.Role.Name + "'s speaker seat " + req.index + " refused");
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                for (int i = 0; i < 2; i++)
                {
                    if (c.Spokers[i] == call.Role)
                    {
                        c.Spokers[i] = null;
                        changed.Add(i + 1);
                    }
                }
                if (req.index > 0)
                {
                    c.Spokers[req.index - 1] = call.Role;
                    changed.Add(req.index);
                }
                Log.Line("country: " + call.Role.Name + (req.index > 0 ? " takes speaker seat " + req.index : " leaves the speaker seat"));
            }
            call.Reply();
            foreach (int index in changed)
            {
                PushCountry(call.World, call.Role, tortador.CS_CMD.SC_LOGIC_CMD_CHAT_SET_SPOKER, new tortador.SCPackageBody
                {
                    chatSetSpoker = new tortador.SCChatSetSpoker { index = index, spoker = Spoker(c.Spokers[index - 1]) },
                });
            }
        }

        static void SetCommander(Call call)
        {
            tortador.CSChatSetCommanderReq req = call.Body != null ? call.Body.chatSetCommander : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role target = call.World.RoleOf(call.Role.Sid, req.rid);
            lock (s_countries)
            {
                Command c = CommandOf(call.Role);
                if (Array.IndexOf(c.Spokers, call.Role) < 0 || target == null || target.Country != call.Role.Country || Array.IndexOf(c.Spokers, target) >= 0)
                {
                    Log.Line("country: " + call.Role.Name + "'s commander " + req.rid + " refused");
                    call.Fail(target == null ? tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST : tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                c.Commander = target;
                Log.Line("country: " + call.Role.Name + " sets " + target.Name + " commander of country " + target.Country);
            }
            call.Reply();
            PushCountry(call.World, call.Role, tortador.CS_CMD.SC_LOGIC_CMD_CHAT_SET_COMMANDER, new tortador.SCPackageBody
            {
                chatSetCommander = new tortador.SCChatSetCommander { commander = Spoker(target) },
            });
        }

        static void UnsetCommander(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            lock (s_countries)
            {
                Command c = CommandOf(call.Role);
                if (c.Commander != call.Role)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                c.Commander = null;
                Log.Line("country: " + call.Role.Name + " steps down as commander");
            }
            call.Reply();
            PushCountry(call.World, call.Role, tortador.CS_CMD.SC_LOGIC_CMD_CHAT_SET_COMMANDER, new tortador.SCPackageBody
            {
                chatSetCommander = new tortador.SCChatSetCommander { commander = Spoker(null) },
            });
        }

        static void Silent(Call call)
        {
            tortador.CSChatCountrySilent req = call.Body != null ? call.Body.chatCountrySilent : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role target = call.World.RoleOf(call.Role.Sid, req.rid);
            int now = (int)World.Now().ToUnixTimeSeconds();
            lock (s_countries)
            {
                Country country = Of(call.Role.Sid, call.Role.Country);
                int gags;
                Silence mine = SilenceOf(call.Role);
                if (!GagJobs.TryGetValue(JobOf(country, call.Role), out gags) || target == null || target.Country != call.Role.Country
                    || JobOf(country, target) != 0 || mine.Given >= gags)
                {
                    Log.Line("country: " + call.Role.Name + "'s silence of " + req.rid + " refused");
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                Silence theirs = SilenceOf(target);
                if (theirs.Until > now)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_CHAT_COUNTRY_IN_SILENT, new tortador.SCPackageBody
                    {
                        chatCountrySilentTime = new tortador.SCChatCountrySilentTime { rid = target.Rid, to_time = theirs.Until },
                    });
                    return;
                }
                theirs.Until = now + SilenceSeconds;
                mine.Given++;
                Log.Line("country: " + call.Role.Name + " silences " + target.Name + " in the country's chat for " + SilenceSeconds + " seconds");
            }
            call.Reply();
        }

        /// <summary>The guard's commanders by type: the king first (the caller holds the lock).</summary>
        static SortedDictionary<int, Role> Guards(Country country, Command c)
        {
            SortedDictionary<int, Role> all = new SortedDictionary<int, Role>(c.Guards);
            if (country.King != null)
            {
                all[1] = country.King;
            }
            return all;
        }

        static tortador.VoiceCommanderMember Guard(World w, Country country, Role r, int type)
        {
            return new tortador.VoiceCommanderMember
            {
                commander_type = type, role_name = r.Name, is_online = w.OnlineConn(r) != null ? 1 : 0, job = JobOf(country, r),
                level = r.Level, avtar = r.Model, rid = r.Rid,
            };
        }

        static void ChangeGuard(Call call)
        {
            tortador.CSVoiceCommanderPositionChange req = call.Body != null ? call.Body.voiceCommanderPositionChange : null;
            if (call.Role == null || req == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role target = call.World.RoleOf(call.Role.Sid, req.rid);
            tortador.SCVoiceCommanderPositionChange rsp = new tortador.SCVoiceCommanderPositionChange();
            // Each role whose place changed, with its new type (0: none).
            Dictionary<Role, int> told = new Dictionary<Role, int>();
            lock (s_countries)
            {
                Country country = Of(call.Role.Sid, call.Role.Country);
                Command c = country.Seats;
                int from = -1;
                foreach (KeyValuePair<int, Role> g in c.Guards)
                {
                    from = g.Value == target ? g.Key : from;
                }
                bool king = country.King == call.Role;
                bool ok = target != null && target.Country == call.Role.Country;
                if (req.change_type == 1)
                {
                    ok = ok && king && from < 0 && target != country.King && req.new_commander_type >= 2 && req.new_commander_type <= 5
                        && !c.Guards.ContainsKey(req.new_commander_type);
                }
                else if (req.change_type == 3 || req.change_type == 4)
                {
                    ok = ok && king && from >= 2 && req.new_commander_type >= 2 && req.new_commander_type <= 5;
                }
                else
                {
                    ok = ok && from >= 2 && (req.change_type == 2 ? king : req.change_type == 5 && target == call.Role);
                }
                if (!ok)
                {
                    Log.Line("country: " + call.Role.Name + "'s commander change " + req.change_type + " of " + req.rid + " refused");
                    call.Fail(tortador.CS_ERRNO.ERRNO_COUNTRY_JOB_NOT_MATCH);
                    return;
                }
                if (req.change_type == 1)
                {
                    c.Guards[req.new_commander_type] = target;
                    told[target] = req.new_commander_type;
                }
                else if (req.change_type == 3 || req.change_type == 4)
                {
                    Role other;
                    c.Guards.Remove(from);
                    if (c.Guards.TryGetValue(req.new_commander_type, out other))
                    {
                        c.Guards[from] = other;
                        told[other] = from;
                    }
                    c.Guards[req.new_commander_type] = target;
                    told[target] = req.new_commander_type;
                }
                else
                {
                    c.Guards.Remove(from);
                    told[target] = 0;
                }
                // The whole list (an appointment's reply replaces the client's list).
                foreach (KeyValuePair<int, Role> g in Guards(country, c))
                {
                    rsp.commander_member_list.Add(Guard(call.World, country, g.Value, g.Key));
                }
                foreach (KeyValuePair<Role, int> t in told)
                {
                    Log.Line("country: " + t.Key.Name + " is now commander " + t.Value + " of country " + t.Key.Country);
                }
            }
            call.Reply(new tortador.SCPackageBody { voiceCommanderPositionChange = rsp });
            foreach (KeyValuePair<Role, int> t in told)
            {
                Conn conn = call.World.OnlineConn(t.Key);
                if (conn != null)
                {
                    Dispatcher.Push(conn, tortador.CS_CMD.SC_LOGIC_CMD_VOICE_NOTICE_COMMANDER_POS_CHANGE, new tortador.SCPackageBody
                    {
                        voiceCommanderPosChangeNotice = new tortador.SCVoiceCommanderPosChangeNotice { new_commander_type = t.Value },
                    });
                }
            }
        }
    }
}
