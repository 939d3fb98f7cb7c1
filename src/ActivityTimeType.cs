/// <summary> Activity time key passed to Lua. </summary>
public enum ActivityTimeType
{
    WorldBossRankTimes = 1
}
