/// <summary>
/// Callback with the result of reading a file (CABLoadSys.GetTargetFileMD5 passes the file's MD5).
/// </summary>
public delegate void ReadWWW(string result);
