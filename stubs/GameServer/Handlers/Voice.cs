// Stand-in of the game's servers: the voice channels' side on the logic server. It keeps each channel room of a
// zone (the host room, one per guild, one per country; RTVoiceChatSys.GenRoomID), who is in it, who is on its
// mic and its speak mode (1 in order, 2 free), and answers entering a channel (VOICE_ENTER_CHANNEL: the role
// leaves the room it was in, and the reply gives the channel's speakers and mode). Entering the guild channel
// without a guild is refused. A guild room's leader or vice leader (GuildVoiceChatChannel.ShowSet) switches its
// speak mode (VOICE_SWITCH_SPEAK_MODE), which the members who enter next are told; a guild room's leader or vice
// leader, or any role in its country's room, calls the channel's members (VOICE_CALL_ROLE: the client registers no
// push for the call, so it is logged, and the room's call waits its cool-down of five minutes, VOICE_CALL_ROLE_CD
// giving when it ends). A gift to the host channel's anchor (VOICE_ANCHOR_GIFT) is refused: nothing makes a role the
// anchor (no anchor's mike request is sent by the client). The host channel's time (VOICE_UPLOAD, a half minute
// each) is counted for its role. The voice itself goes through the voice SDK, not this server.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class VoiceFeature : IFeature
    {
        const int HostChannel = 1;
        const int GuildChannel = 2;
        const int CountryChannel = 3;
        const int SpeakInOrder = 1;

        class Room
        {
            public List<Role> Members = new List<Role>();
            public List<string> Speakers = new List<string>();
            public int SpeakType = SpeakInOrder;
            public long CallOutTS;   // when the room's members may be called again (unix seconds)
        }

        class State
        {
            public string Room;
            public int HostHalfMinutes;
        }

        const int CallCoolDown = 300;

        static readonly object s_lock = new object();
        static readonly Dictionary<string, Room> s_rooms = new Dictionary<string, Room>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VOICE_ENTER_CHANNEL, Enter);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VOICE_SWITCH_SPEAK_MODE, SwitchMode);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VOICE_CALL_ROLE, CallRole);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VOICE_CALL_ROLE_CD, CallCD);
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VOICE_ANCHOR_GIFT, call =>
            {
                Log.Line("voice: " + (call.Role != null ? call.Role.Name : "?") + "'s gift refused: the host channel has no anchor");
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
            });
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VOICE_UPLOAD, call =>
            {
                if (call.Role == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_USER_OFFLINE);
                    return;
                }
                State s = call.Role.Feature<State>();
                lock (s_lock)
                {
                    s.HostHalfMinutes++;
                }
                call.Reply();
            });
        }

        /// <summary>The room of the role's channel of that type, or null when it has none.</summary>
        static string RoomOf(Role r, int type)
        {
            switch (type)
            {
                case HostChannel:
                    return r.Sid + "/host";
                case GuildChannel:
                    GuildFeature.Guild g = GuildFeature.Of(r);
                    return g == null ? null : r.Sid + "/guild_" + g.Id;
                case CountryChannel:
                    return r.Sid + "/country_" + r.Country;
            }
            return null;
        }

        static void Enter(Call call)
        {
            tortador.CSVoiceEnterChannel req = call.Body != null ? call.Body.voiceEnterChannel : null;
            string key = call.Role == null || req == null ? null : RoomOf(call.Role, req.channel_type);
            if (key == null)
            {
                call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                return;
            }
            tortador.SCVoiceEnterChannel rsp = new tortador.SCVoiceEnterChannel();
            int count;
            lock (s_lock)
            {
                State s = call.Role.Feature<State>();
                Room old;
                if (s.Room != null && s.Room != key && s_rooms.TryGetValue(s.Room, out old))
                {
                    old.Members.Remove(call.Role);
                    old.Speakers.Remove(call.Role.Name);
                }
                Room room;
                if (!s_rooms.TryGetValue(key, out room))
                {
                    room = new Room();
                    s_rooms.Add(key, room);
                }
                if (!room.Members.Contains(call.Role))
                {
                    room.Members.Add(call.Role);
                }
                s.Room = key;
                rsp.channel_type = req.channel_type;
                rsp.speak_type = room.SpeakType;
                rsp.role_name_list.AddRange(room.Speakers);
                count = room.Members.Count;
            }
            Log.Line("voice: " + call.Role.Name + " enters channel " + req.channel_type + " (" + key + ", " + count + " in it)");
            tortador.SCPackageBody body = new tortador.SCPackageBody();
            body.voiceEnterChannel = rsp;
            call.Reply(body);
        }

        /// <summary>The role's room when it is in the channel of that type and may set it (a guild room: its leader or
        /// vice leader), else null. Called under s_lock.</summary>
        static Room SettableRoom(Role r, int type)
        {
            string key = RoomOf(r, type);
            Room room;
            if (key == null || r.Feature<State>().Room != key || !s_rooms.TryGetValue(key, out room))
            {
                return null;
            }
            if (type == GuildChannel)
            {
                GuildFeature.Guild g = GuildFeature.Of(r);
                int job;
                if (g == null || !g.Jobs.TryGetValue(r.Rid, out job) || job > GuildFeature.ViceLeader)
                {
                    return null;
                }
            }
            return room;
        }

        static void SwitchMode(Call call)
        {
            tortador.CSVoiceChangeSpeakMode req = call.Body != null ? call.Body.voiceChangeSpeakMode : null;
            Room room;
            lock (s_lock)
            {
                room = call.Role == null || req == null || req.channel_type != GuildChannel ? null : SettableRoom(call.Role, req.channel_type);
                if (room == null || (req.speak_type != SpeakInOrder && req.speak_type != 2))
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                room.SpeakType = req.speak_type;
            }
            Log.Line("voice: " + call.Role.Name + " sets channel " + req.channel_type + "'s speak mode " + req.speak_type);
            call.Reply(new tortador.SCPackageBody
            {
                voiceChangeSpeakMode = new tortador.SCVoiceChangeSpeakMode { channel_type = req.channel_type, speak_type = req.speak_type },
            });
        }

        static void CallRole(Call call)
        {
            tortador.CSVoiceCallRole req = call.Body != null ? call.Body.voiceCallRole : null;
            long now = World.Now().ToUnixTimeSeconds();
            int members;
            lock (s_lock)
            {
                Room room = call.Role == null || req == null || req.channel_type == HostChannel ? null : SettableRoom(call.Role, req.channel_type);
                if (room == null || room.CallOutTS > now)
                {
                    call.Fail(room == null ? tortador.CS_ERRNO.COMMON_ERROR : tortador.CS_ERRNO.ERRNO_TIMES_LIMIT);
                    return;
                }
                room.CallOutTS = now + CallCoolDown;
                members = room.Members.Count;
            }
            Log.Line("voice: " + call.Role.Name + " calls channel " + req.channel_type + " (" + members + " in it), next call in " + CallCoolDown + "s");
            call.Reply();
        }

        static void CallCD(Call call)
        {
            tortador.CSVoiceCallRoleCD req = call.Body != null ? call.Body.voiceCallRoleCD : null;
            tortador.SCVoiceCallRoleCD rsp = new tortador.SCVoiceCallRoleCD();
            lock (s_lock)
            {
                Room room = call.Role == null || req == null ? null : SettableRoom(call.Role, req.channel_type);
                if (room == null)
                {
                    call.Fail(tortador.CS_ERRNO.COMMON_ERROR);
                    return;
                }
                rsp.outTS = room.CallOutTS;
            }
            call.Reply(new tortador.SCPackageBody { voiceCallRoleCD = rsp });
        }
    }
}
