/// <summary>
/// 副本的状态
/// </summary>
public enum DailyStateType
{
    /// <summary>
    /// 可以 点击进入
    /// </summary>
    DST_CanGoahead = 0,
    // 等级不满足要求
    DST_LowLevel = 1,
    // 军团等级不满足
    DST_LowGuildLevel = 2,
    // 不在副本 开启的时间段
    DST_NotInTime = 3,
    /// <summary>
    /// Zero, the default value, is DST_CanGoahead, which permits entry.
    /// </summary>
    DST_Finished = 4,
    //未知的状态
    DST_Unkonw = 5,

}
