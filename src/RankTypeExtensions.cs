/// <summary>The int a RankType stands for, as the rank window compares it with its state.</summary>
public static class RankTypeExtensions
{
    public static int GetIntValue(this RankType rankType)
    {
        return (int)rankType;
    }
}
