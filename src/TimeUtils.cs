/// <summary>
/// 时间换算常量.
/// </summary>
public class TimeUtils
{
    // Multiply milliseconds by this to get seconds.
    public const float MILLISECOND_TO_SECOND = 0.001f;
}
