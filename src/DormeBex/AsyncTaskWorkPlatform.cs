namespace DormeBex
{
    /// <summary>Platform an asynchronous task runs on; iOS checks file lengths instead of MD5s.</summary>
    public enum AsyncTaskWorkPlatform
    {
        Android = 0,
        IOS = 1,
        Other = 2,
    }
}
