/// <summary>Logging entry points the Lua side calls through WrapSys.</summary>
public static class Util
{
    public static void Log(string str)
    {
        CDebug.Log(str);
    }

    public static void LogError(string str)
    {
        CDebug.LogError(str);
    }

    public static void LogWarning(string str)
    {
        CDebug.LogWarning(str);
    }
}
