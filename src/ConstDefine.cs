/// <summary>
/// Constants of the new-player guide.
/// </summary>
public static class ConstDefine
{
    /// <summary>Length of the index suffix of main-city building button names.</summary>
    public const int CWindButtonSuffix = 4;
}
