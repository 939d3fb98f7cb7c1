/// <summary> Kind of fight the player entered. TYPE_None (0, also None and TYPE_NULL) is no fight; the kinds are numbered from 1, as the power-suppress table of CFightInfoSys is (FightTypeNUm = 13). </summary>
public enum FightType
{
    TYPE_None = 0,
    TYPE_Guild_FuBen = 1,
    TYPE_Fuben = 2,
    TYPE_Activity_Exp = 3,
    TYPE_Activity_Money = 4,
    TYPE_Activity_Protect_Girl = 5,
    TYPE_Activity_Equip = 6,
    TYPE_Activity_Expedition = 7,
    TYPE_GuildWar = 8,
    TYPE_RTPVP = 9,
    TYPE_TeamFuBen = 10,
    FIGHT_MIAN_CITY = 11,
    TYPE_WorldBoss = 12,
    None = TYPE_None,
    TYPE_NULL = TYPE_None
}
