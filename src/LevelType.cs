/// <summary> Level kind reported to DataEye on level completion. </summary>
public enum LevelType
{
    Battle_PVP = 0,
    CountryBorder = 1,
    RealTimeTeamFuben = 2,
    Level_TaiXu = 3,
    level_PetHuanJing = 4,
    Level_WorldBoss = 5
}
