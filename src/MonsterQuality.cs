/// <summary>
/// Monster quality (the monster table quality column). From MQ_BOSS (Constants.BOSS_MIN_QUALITY,
/// 5) up a monster is a boss; BigBoss marks the bosses the plot UI records; world bosses are 6.
/// </summary>
public enum MonsterQuality
{
    MQ_BOSS = 5,
    BigBoss = 5,
    MQ_WORLD_BOSS = 6,
}
