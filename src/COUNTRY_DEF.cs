/// <summary>
/// Country job constants.
/// </summary>
public static class COUNTRY_DEF
{
    /// <summary>Job of a country member without an office.</summary>
    public const int CURRENTJOB_GENERAL = 0;
}
