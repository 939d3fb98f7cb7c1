/// <summary>
/// Log severity levels with implicit values zero to six, plain log first, exception last.
/// </summary>
public enum BuglyLogSeverity
{
	Log,
	LogDebug,
	LogInfo,
	LogWarning,
	LogAssert,
	LogError,
	LogException
}
