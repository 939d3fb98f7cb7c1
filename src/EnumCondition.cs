/// <summary> Function-open condition id. </summary>
public static class EnumCondition
{
    public const int Mount = 37;
}
