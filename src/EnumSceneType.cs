/// <summary>
/// Scene kinds numbered from zero in order, so EST_Dradera equals three.
/// </summary>
public enum EnumSceneType
{
    EST_MainCity = 0,
    EST_BattleScene,
    EST_WorldBoss,
    EST_Dradera,
}
