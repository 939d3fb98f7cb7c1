/*
 * Runs the shared download-and-unzip flow for DLL packages, and Init tags the results as
 * UpdateType.DLL.
 */
using UnityEngine;

public class UpdateDLL : UpdateBase
{
	public override void Init(int current,int totalIndex, string version,string downloadPath)
    {
        base.Init(current, totalIndex, version,downloadPath);
        m_updateType = UpdateType.DLL;
    }
    public override void Release()
    {
        base.Release();
    }
    public override void BeginUpdate(XGameUpdateData.UpdateInfo updateInfo, System.Action<int, int, string, string> endCallBack)
    {
        base.BeginUpdate(updateInfo, endCallBack);
        DownloadUpdateFiles();
    }
    public override void EndUpdate()
    {
        // ORs UPDATE_DLL into whatever code the download left, success or failure, before the base
        // invokes the callback.
        m_updateResult |= (int)UpdateCode.UPDATE_DLL;//DLL更新成功后必须重启游戏
        base.EndUpdate();
    }
}
