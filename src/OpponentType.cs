/// <summary> Kind of opponent. </summary>
public enum OpponentType
{
    WORSHIP = 0
}
