// Stand-in of the game's servers: chat. It keeps the zone's world history and each role's world messages
// of the day and private messages, and answers: the chat info at login (CHAT_INFO: world times, world and
// private history), a world message (CHAT_WORLD, pushed to every online role of the zone, the sender too,
// as CHAT_WORLD_PUSH), a talk message (CHAT_TALK, by target: world, country and team pushed to the zone's
// online roles, private to the target and the sender), a private message (CHAT_PRIVATE, pushed only to its
// receiver as CHAT_PRIVATE_PUSH; the sender shows its own copy), a guild message (CHAT_SOCIAL, text or voice,
// pushed to the guild's online members, the sender too, as CHAT_SOCIATY_PUSH) and which roles are online
// (ROLE_IS_ONLINE). An empty text message, a private message to no known role or a guild message from a role in
// no guild is refused.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class ChatFeature : IFeature
    {
        const int HistoryLimit = 24;

        class State
        {
            public int WorldTimes;
            public int Day;
            public List<tortador.ChatMessage> Private = new List<tortador.ChatMessage>();
        }

        static readonly Dictionary<int, List<tortador.ChatMessage>> s_world = new Dictionary<int, List<tortador.ChatMessage>>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_INFO, Info);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_WORLD, World);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_TALK, Talk);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_PRIVATE, Private);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_ROLE_IS_ONLINE, IsOnline);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_CHAT_SOCIAL, Social);
        }

        static State Of(Role r)
        {
            State s = r.Feature<State>();
            int day = GameServer.World.Today();
            if (s.Day != day)
            {
                s.Day = day;
                s.WorldTimes = 0;
            }
            return s;
        }

        static List<tortador.ChatMessage> WorldOf(int sid)
        {
            List<tortador.ChatMessage> list;
            if (!s_world.TryGetValue(sid, out list))
            {
                list = new List<tortador.ChatMessage>();
                s_world.Add(sid, list);
            }
            return list;
        }

        static void Keep(List<tortador.ChatMessage> list, tortador.ChatMessage m)
        {
            list.Add(m);
            if (list.Count > HistoryLimit)
            {
                list.RemoveAt(0);
            }
        }

        /// <summary>A message as the server stamps it: its sender's role, the kind and text the client sent.</summary>
        static tortador.ChatMessage Message(Role r, int target, int type, string msg, byte[] voice, int voiceTime, int voiceLength)
        {
            tortador.ChatMessage m = new tortador.ChatMessage();
            m.target = target;
            m.type = type;
            m.rid = (int)r.Rid;
            m.icon = r.Model;
            m.name = r.Name;
            m.level = r.Level;
            m.country = r.Country;
            m.msg = msg ?? "";
            m.voice = voice;
            m.voice_time = voiceTime;
            m.voice_length = voiceLength;
            return m;
        }

        /// <summary>A message for the log: its text in quotes, or a voice message's seconds and bytes.</summary>
        static string Said(tortador.ChatMessage m)
        {
            return m.type == 2 ? "voice " + m.voice_time + "s (" + m.voice.Length + " bytes)" : "\"" + m.msg + "\"";
        }

        static bool Empty(int type, string msg, byte[] voice)
        {
            return type == 2 ? (voice == null || voice.Length == 0) : string.IsNullOrEmpty(msg);
        }

        /// <summary>The online connections of the zone's roles (all, or one role's).</summary>
        static List<Conn> Online(World world, int sid, long rid = 0)
        {
            List<Conn> conns = new List<Conn>();
            foreach (Role r in world.RolesOf(sid))
            {
                if (rid != 0 && r.Rid != rid)
                {
                    continue;
                }
                Conn c = world.OnlineConn(r);
                if (c != null)
                {
                    conns.Add(c);
                }
            }
            return conns;
        }

        static void Info(Call call)
        {
            if (call.Role == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                return;
            }
            tortador.SCChatInfoRsp info = new tortador.SCChatInfoRsp();
            lock (s_world)
            {
                State s = Of(call.Role);
                info.world_times = s.WorldTimes;
                info.world_history.AddRange(WorldOf(call.Role.Sid));
                info.private_history.AddRange(s.Private);
            }
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.chatInfo = info;
            call.Reply(body);
        }

        static void World(Call call)
        {
            tortador.CSChatWorldReq req = call.Body != null ? call.Body.chatWorld : null;
            if (call.Role == null || req == null || Empty(req.type, req.msg, req.voice))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.ChatMessage m = Message(call.Role, 1, req.type, req.msg, req.voice, req.voice_time, req.voice_length);
            lock (s_world)
            {
                Of(call.Role).WorldTimes++;
                Keep(WorldOf(call.Role.Sid), m);
            }
            call.Reply();
            tortador.SCChatWorldPush push = new tortador.SCChatWorldPush
            {
                type = m.type, rid = m.rid, icon = m.icon, name = m.name, level = m.level, vip = m.vip,
                country = m.country, country_job = m.country_job, msg = m.msg, voice = m.voice,
                voice_time = m.voice_time, voice_length = m.voice_length,
            };
            List<Conn> to = Online(call.World, call.Role.Sid);
            Log.Line("chat: world from " + call.Role.Name + " " + Said(m) + " to " + to.Count + " roles");
            foreach (Conn c in to)
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_CHAT_WORLD_PUSH, new tortador.SCPackageBody { chatWorld = push });
            }
        }

        /// <summary>
        /// A talk message (position links and the country, team and room channels): pushed as TALK_PUSH_NEW
        /// when it is a position link (type 10), else as TALK_PUSH, to the zone's online roles, or to the
        /// private target and the sender.
        /// </summary>
        static void Talk(Call call)
        {
            tortador.CSChatTalkReq req = call.Body != null ? call.Body.chatTalk : null;
            if (call.Role == null || req == null || Empty(req.type, req.msg, req.voice))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            // The country's chat (target 7) is closed to a role silenced there (CountryCommand.cs).
            if (req.target == 7 && CountryFeature.SilencedUntil(call.Role) > GameServer.World.Now().ToUnixTimeSeconds())
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_CHAT_COUNTRY_IN_SILENT, new tortador.SCPackageBody
                {
                    chatCountrySilentTime = new tortador.SCChatCountrySilentTime { rid = call.Role.Rid, to_time = CountryFeature.SilencedUntil(call.Role) },
                });
                return;
            }
            List<Conn> to;
            if (req.target == 11)
            {
                if (call.World.RoleOf(call.Role.Sid, req.torid) == null)
                {
                    call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                    return;
                }
                to = Online(call.World, call.Role.Sid, req.torid);
            }
            else
            {
                to = Online(call.World, call.Role.Sid);
            }
            tortador.ChatMessage m = Message(call.Role, req.target, req.type, req.msg, req.voice, req.voice_time, req.voice_length);
            call.Reply();
            tortador.CS_CMD cmd = req.type == 10 ? tortador.CS_CMD.SC_LOGIC_CMD_CHAT_TALK_PUSH_NEW : tortador.CS_CMD.SC_LOGIC_CMD_CHAT_TALK_PUSH;
            Log.Line("chat: talk (target " + req.target + ") from " + call.Role.Name + " " + Said(m) + " to " + to.Count + " roles");
            foreach (Conn c in to)
            {
                Dispatcher.Push(c, cmd, new tortador.SCPackageBody { chatTalkPush = new tortador.SCChatTalkPush { msg = m } });
            }
        }

        static void Private(Call call)
        {
            tortador.CSChatPrivateReq req = call.Body != null ? call.Body.chatPrivate : null;
            if (call.Role == null || req == null || Empty(req.type, req.msg, req.voice))
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            Role target = call.World.RoleOf(call.Role.Sid, req.rid);
            if (target == null)
            {
                call.Fail(tortador.CS_ERRNO.ERRNO_ROLE_NOT_EXIST);
                return;
            }
            tortador.ChatMessage m = Message(call.Role, 11, req.type, req.msg, req.voice, req.voice_time, req.voice_length);
            lock (s_world)
            {
                Keep(Of(target).Private, m);
            }
            call.Reply();
            tortador.SCChatPrivatePush push = new tortador.SCChatPrivatePush
            {
                type = m.type, rid = m.rid, icon = m.icon, name = m.name, level = m.level, vip = m.vip,
                country = m.country, country_job = m.country_job, msg = m.msg, voice = m.voice,
                voice_time = m.voice_time, voice_length = m.voice_length,
            };
            List<Conn> to = Online(call.World, call.Role.Sid, target.Rid);
            Log.Line("chat: private from " + call.Role.Name + " to " + target.Name + " \"" + m.msg + "\"" + (to.Count > 0 ? "" : " (offline, kept)"));
            foreach (Conn c in to)
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_CHAT_PRIVATE_PUSH, new tortador.SCPackageBody { chatPrivate = push });
            }
        }

        static void Social(Call call)
        {
            tortador.CSChatSocialdReq req = call.Body != null ? call.Body.chatSocial : null;
            GuildFeature.Guild g = call.Role == null ? null : GuildFeature.Of(call.Role);
            if (req == null || g == null || Empty(req.type, req.msg, req.voice))
            {
                call.Fail(g == null ? tortador.CS_ERRNO.ERROR_GUILD_NOT_EXIST : tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.ChatMessage m = Message(call.Role, 0, req.type, req.msg, req.voice, req.voice_time, req.voice_length);
            List<Conn> to = new List<Conn>();
            lock (s_world)
            {
                foreach (Role r in g.Members)
                {
                    Conn c = call.World.OnlineConn(r);
                    if (c != null)
                    {
                        to.Add(c);
                    }
                }
            }
            call.Reply();
            tortador.SCChatSocialPush push = new tortador.SCChatSocialPush
            {
                type = m.type, rid = m.rid, icon = m.icon, name = m.name, level = m.level, vip = m.vip,
                country = m.country, country_job = m.country_job, msg = m.msg, voice = m.voice,
                voice_time = m.voice_time, voice_length = m.voice_length,
            };
            Log.Line("chat: guild from " + call.Role.Name + " " + Said(m) + " to " + to.Count + " roles");
            foreach (Conn c in to)
            {
                Dispatcher.Push(c, tortador.CS_CMD.CS_LOGIC_CMD_CHAT_SOCIATY_PUSH, new tortador.SCPackageBody { chatSocial = push });
            }
        }

        static void IsOnline(Call call)
        {
            tortador.SCRoleIsOnline rsp = new tortador.SCRoleIsOnline();
            if (call.Role != null && call.Body != null && call.Body.roleIsOnline != null)
            {
                foreach (long rid in call.Body.roleIsOnline.rids)
                {
                    if (Online(call.World, call.Role.Sid, rid).Count > 0)
                    {
                        rsp.onlines.Add(rid);
                    }
                }
            }
            call.Reply(new tortador.SCPackageBody { roleIsOnline = rsp });
        }
    }
}
