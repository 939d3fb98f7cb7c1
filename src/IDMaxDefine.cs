/// <summary>
/// Id limits and fixed text ids.
/// </summary>
public class IDMaxDefine
{
    /// <summary>Text ids of the update window.</summary>
    public static class SYSTEM_MAX_ENUM
    {
        public const int UPDATE_PROGRESS = 2;
        public const int UPDATE_UPZIP = 3;
    }
}
