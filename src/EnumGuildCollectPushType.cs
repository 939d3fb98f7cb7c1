/// <summary> Guild collect push kind. </summary>
public enum EnumGuildCollectPushType
{
    GuildCollectPushType_DataChange = 1,
    GuildCollectPushType_NoticeOpen = 2
}
