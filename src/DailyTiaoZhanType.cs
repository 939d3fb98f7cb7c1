//日常挑战类型
public enum DailyTiaoZhanType
{
    NanBei = 0,
    GuoGuan = 1,
    JiuMei = 2,
    DiaoYu = 3,
    HuanJing = 4,
    JingJiChang = 5,
    /// <summary>
    /// Max is one past the last type, equal to the six types above.
    /// </summary>
    Max = 6,
}
