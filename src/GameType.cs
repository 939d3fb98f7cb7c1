/// <summary> Kind of battle scene a level runs; reqmap files store it as m_GameType. </summary>
public enum GameType
{
    TYPE_ActivityExp = 0,
    TYPE_BeautyGirl1 = 1,
    TYPE_BeautyGirl2 = 2,
    TYPE_CutScene = 3,
    TYPE_Convoy = 4,
    TYPE_WorldBoss = 5,
    TYPE_Defend = 6,
    TYPE_Blood = 7,
    TYPE_TeamFuBen = 8,
    TYPE_PVP = 9,
    TYPE_GuildWarBattle = 10,
    TYPE_GuildAttackCity = 11,
    TYPE_GuildDestroy = 12,
    TYPE_GuildKillBoss = 13,
    TYPE_RTPVP = 14,
    TYPE_ActivityGold = 15,
    TYPE_GuildWarAttackCity = 16,
    TYPE_Guide = 17,
    TYPE_Expedition = 18,
    TYPE_Snatch = 19,
    TYPE_YunBiao = 20,
    TYPE_Tower = 21,
    TYPE_Guard = 22,
    TYPE_Normal = 23,
    TYPE_BeautyGirl = 24
}
