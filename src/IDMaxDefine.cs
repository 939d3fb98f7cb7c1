/// <summary>
/// Id limits and fixed text ids.
/// </summary>
public class IDMaxDefine
{
    /// <summary>Text ids of the update window (ResUpdateTxtList ids UpdateSys leaves free).</summary>
    public static class SYSTEM_MAX_ENUM
    {
        public const int UPDATE_PROGRESS = 4;
        public const int UPDATE_UPZIP = 11;
    }
}
