/*
 * Runs the shared download-and-unzip flow for Lua packages, and Init tags the results as
 * UpdateType.Lua; Release and EndUpdate add nothing to the base.
 */
using UnityEngine;
public class UpdateLua : UpdateBase
{
    public override void Init(int current,int totalIndex, string version,string downloadPath)
    {
        base.Init(current, totalIndex, version, downloadPath);
        m_updateType = UpdateType.Lua;
    }
    public override void Release()
    {
        base.Release();
    }
    public override void BeginUpdate(XGameUpdateData.UpdateInfo updateInfo, System.Action<int, int, string, string> endCallBack)
    {
        // Must run before DownloadUpdateFiles, which reads the entry and paths this call stores.
        base.BeginUpdate(updateInfo, endCallBack);
        DownloadUpdateFiles();
    }
    public override void EndUpdate()
    {
        base.EndUpdate();
    }
}
