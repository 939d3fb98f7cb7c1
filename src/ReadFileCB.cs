/// <summary>
/// 读文件回调: called with the bytes of a file read (null when it could not be read).
/// </summary>
public delegate void ReadFileCB(byte[] data);
