/// <summary>
/// Each member returns a fixed 0 or empty string.
/// </summary>
class iOSSettings
{
    // iOS function define
    public static long _GetStorageFreeSize()
    {
        return 0;
    }
	
	// Get IDFA
    public static string _GetIDFA()
    {
        return "";
    }

    // Get IDFV
    public static string _GetIDFV()
    {
        return "";
    }
}
