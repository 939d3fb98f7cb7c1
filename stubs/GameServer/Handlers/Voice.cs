// Stand-in of the game's servers: the voice channels' side on the logic server. It keeps each channel room of a
// zone (the host room, one per guild, one per country; RTVoiceChatSys.GenRoomID), who is in it, who is on its
// mic and its speak mode (1 in order, 2 free), and answers entering a channel (VOICE_ENTER_CHANNEL: the role
// leaves the room it was in, and the reply gives the channel's speakers and mode). Entering the guild channel
// without a guild is refused. The voice itself goes through the voice SDK, not this server.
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
        }

        class State
        {
            public string Room;
        }

        static readonly object s_lock = new object();
        static readonly Dictionary<string, Room> s_rooms = new Dictionary<string, Room>();

        public void Register(Dispatcher d)
        {
            d.On(tortador.CS_CMD.CS_LOGIC_CMD_VOICE_ENTER_CHANNEL, Enter);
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
    }
}
