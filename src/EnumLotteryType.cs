public enum EnumLotteryType
{
    /// <summary>
    /// Starting at 1 means 0 matches no draw type.
    /// </summary>
    Lottery_Gold = 1,//铜钱抽奖
    Lottery_Diamond,//钻石抽奖
}
