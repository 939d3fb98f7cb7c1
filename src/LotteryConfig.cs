/// <summary> Lottery currency kinds. </summary>
public static class LotteryConfig
{
    /// <summary>
    /// Kinds run from Lottery_Currency1 = 1 to Lottery_Currency5 = 5, and no kind uses 0.
    /// </summary>
    public const int Lottery_Currency1 = 1;
    public const int Lottery_Currency2 = 2;
    public const int Lottery_Currency3 = 3;
    public const int Lottery_Currency4 = 4;
    public const int Lottery_Currency5 = 5;
}
