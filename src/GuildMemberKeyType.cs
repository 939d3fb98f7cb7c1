/// <summary> Sort key of the guild member list. </summary>
public enum GuildMemberKeyType
{
    NAME = 0,
    LV = 1,
    FIGHT = 2,
    RECENT_LOGIN_TIME = 3,
    AVATAR = 4,
    job = 5,
    contribute = 6
}
