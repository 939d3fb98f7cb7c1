/// <summary> How a number is shown. </summary>
public static class TortaDorNumberShowType
{
    /// <summary> As it is: the limit of WindowRoot.GetShowNumber above which a number is shortened (to "W"), which no
    /// count reaches. </summary>
    public const int NST_None = int.MaxValue;
}
