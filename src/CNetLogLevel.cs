/// <summary>
/// 游戏日志等级
/// </summary>
public enum CNetLogLevel
{
    /// <summary>
    /// Spaced by 100, with LogException at 300 ranking below LogError at 400.
    /// </summary>
    Log          = 100,
    LogWarning   = 200,
    LogException = 300,
    LogError     = 400,
};
