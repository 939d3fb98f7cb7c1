/// <summary> Kind of voice chat channel, one per channel class (host, guild, country; None is voice off); the int value is sent when asking to speak. </summary>
public enum EnumVoiceChannelType
{
    None = 0,
    Host = 1,
    Guild = 2,
    Country = 3
}
