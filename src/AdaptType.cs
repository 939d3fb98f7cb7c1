/// <summary>
/// none is 1, so default(AdaptType) is 0 and matches no member.
/// </summary>
public enum AdaptType
{
    /// <summary>
    /// 标准适配
    /// </summary>
    none = 1,
    
    /// <summary>
    /// 中度适配
    /// </summary>
    normal,
    
    /// <summary>
    /// 重度适配
    /// </summary>
    rigid
}
