/// <summary>
/// Monster kinds (the monster table type column, compared with MonsterData.m_type as int): 0 a
/// normal monster, 1 a boss; helpers and broken-bone kinds have their own numbers.
/// </summary>
public static class MonsterType
{
    public const int MT_Monster = 0;
    public const int MT_HELPER = 6;
    public const int MT_BROKEN_BONE = 8;
}
