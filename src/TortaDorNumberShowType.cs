/// <summary> How a number is shown. </summary>
public static class TortaDorNumberShowType
{
    public const int NST_None = 0;
}
