/// <summary>
/// Constant-table ids of the experience find-back (ConstantsData.GetValue). The ids are not named
/// by any file the client has; 0 reads as a missing row (value 0).
/// </summary>
public static class ConstantEnum
{
    /// <summary>Level from which the find-back applies.</summary>
    public const int FINDEXP_VIP_LEVEL = 0;

    /// <summary>Levels subtracted from the fall-out level.</summary>
    public const int FINDEXP_SUB = 0;
}
