/// <summary>
/// 军阶类型
/// </summary>
public enum EnumCountryCommander
{
    /// <summary>
    /// None is 0 and is the default. The ranks are 1 to 5.
    /// </summary>
    None = 0,
    Commander1 = 1,//千卒
    Commander2 = 2,//百卒
    Commander3 = 3,//伍卒
    Commander4 = 4,//什卒
    Commander5 = 5,//士卒
    /// <summary>
    /// Max is one past the last rank, so valid ranks are greater than None and less than Max.
    /// </summary>
    Max= 6,
}
