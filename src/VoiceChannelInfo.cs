/*
 * Holds what is known about the current voice channel: role names, channel and speak type, the
 * host, and an outTS value with a flag telling whether it was pulled. Defaults are empty or zero,
 * except speak_type, which starts at 1.
 */
using System.Collections.Generic;
using tortador;

public class VoiceChannelInfo
{
    public string host_name;
    public List<string> role_name;
    public int channel_type;
    public int speak_type;
    public long outTS;
    public long host_rid;
    public bool has_pull_outTS;

    public VoiceChannelInfo()
    {
        host_name = "";
        host_rid = 0;
        role_name = new List<string>();
        channel_type = 0;
        speak_type = 1;
        outTS = 0;
        has_pull_outTS = false;
    }
    
	public void SetData(SCVoiceEnterChannel voiceEnterChannel)
	{
		// The pulled flag is reset only when the channel type changes, so re-entering the same
		// type keeps the earlier outTS.
		if(channel_type != voiceEnterChannel.channel_type)
		{
			has_pull_outTS = false;
		}

		// Keeps the message's own list rather than a copy.
		role_name = voiceEnterChannel.role_name_list;
		channel_type = voiceEnterChannel.channel_type;
        speak_type = voiceEnterChannel.speak_type;
	}
	
	public void SetData(int channelType)
	{
		role_name.Clear();
		channel_type = channelType;
	}

    public void SetHostData(string hostName, long rid)
    {
        host_name = hostName == null ? "" : hostName;
        host_rid = rid;
    }
}
