/// <summary> Result of a hot-update step (stored as int). </summary>
public enum UpdateCode
{
    UPDATE_NO_FILE = 0,
    UPDATE_SUCCESS = 1,
    UPDATE_UNZIP = 2,
    UPDATE_DOWNLOAD = 3,
    DOWNLOAD_CHECK = 4,
    UPDATE_DLL = 5
}
