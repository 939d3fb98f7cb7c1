/*
 * Runs the shared download-and-unzip flow for map files, and Init tags the results as
 * UpdateType.MapFile.
 */
using UnityEngine;
/// <summary>
/// 更新地图文件
/// </summary>
public class UpdateMapFile : UpdateBase
{
    public override void Init(int current, int totalIndex, string version, string downloadPath)
    {
        base.Init(current, totalIndex, version, downloadPath);
        // Without this line, the callback would report the base default, UpdateType.MAX.
        m_updateType = UpdateType.MapFile;
    }
    public override void Release()
    {
        base.Release();
    }
    public override void BeginUpdate(XGameUpdateData.UpdateInfo updateInfo, System.Action<int, int, string, string> endCallBack)
    {
        base.BeginUpdate(updateInfo, endCallBack);
        // Starts the coroutine, so the result arrives later through the callback.
        DownloadUpdateFiles();
    }
    public override void EndUpdate()
    {
        base.EndUpdate();
    }
}
