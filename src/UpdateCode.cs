/// <summary>
/// Result of a hot-update step (stored as int), read by UpdateSys as UpdateResultCode flags: each
/// failure carries Failed (with its own bit), a library update carries Restart.
/// </summary>
public enum UpdateCode
{
    UPDATE_NO_FILE = UpdateResultCode.Nothing,
    UPDATE_SUCCESS = UpdateResultCode.Success,
    UPDATE_UNZIP = UpdateResultCode.Failed | 16,
    UPDATE_DOWNLOAD = UpdateResultCode.Failed | 32,
    DOWNLOAD_CHECK = UpdateResultCode.Failed | 64,
    UPDATE_DLL = UpdateResultCode.Restart
}
