/// <summary> World boss states, as WorldBossSys.EnumState values. </summary>
public static class WorldBossState
{
    public const WorldBossSys.EnumState InFight = WorldBossSys.EnumState.ES_Normal;
}
