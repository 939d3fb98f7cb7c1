/// <summary> Status of a guild dungeon level. </summary>
public enum CGuildFuBenLevelStatus
{
    Lock = 0,
    Attack = 1,
    ReceiveAward = 2
}
