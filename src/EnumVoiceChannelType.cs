/// <summary> Kind of voice chat channel; the int value is sent when asking to speak. One member per channel class (HostVoiceChatChannel, GuildVoiceChatChannel, CountryVoiceChatChannel). </summary>
public enum EnumVoiceChannelType
{
    None = 0,
    Host = 1,
    Guild = 2,
    Country = 3
}
