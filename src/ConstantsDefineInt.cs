/// <summary>
/// Constant-table ids of the country war info window (ConstantsData.GetValue). The ids are not
/// named by any file the client has; 0 reads as a missing row (value 0).
/// </summary>
public static class ConstantsDefineInt
{
    public const int CDI_CZKSJ = 0;
    public const int CDI_CZKSZL = 0;
    public const int CDI_YXCZKJ = 0;
    public const int CDI_TermOpenCZDZ = 0;
}
