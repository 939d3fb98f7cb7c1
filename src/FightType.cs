/// <summary> Kind of fight the player entered; keys of the power-suppress table in CFightInfoSys. </summary>
public enum FightType
{
    TYPE_None = 0,
    TYPE_NULL = 1,
    None = 2,
    TYPE_Guild_FuBen = 3,
    TYPE_Fuben = 4,
    TYPE_Activity_Exp = 5,
    TYPE_Activity_Money = 6,
    TYPE_Activity_Protect_Girl = 7,
    TYPE_Activity_Equip = 8,
    TYPE_Activity_Expedition = 9,
    TYPE_GuildWar = 10,
    TYPE_RTPVP = 11,
    TYPE_TeamFuBen = 12,
    FIGHT_MIAN_CITY = 13,
    TYPE_WorldBoss = 14
}
