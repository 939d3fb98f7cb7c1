/*
 * Runs the shared download-and-unzip flow for table data, and Init tags the results as
 * UpdateType.Table; Release and EndUpdate add nothing to the base.
 */
using UnityEngine;

public class UpdateConfig : UpdateBase
{
	public override void Init(int current,int totalIndex, string version,string downloadPath)
    {
        base.Init(current, totalIndex, version, downloadPath);
        m_updateType = UpdateType.Table;
    }
    public override void Release()
    {
        base.Release();
    }
    public override void BeginUpdate(XGameUpdateData.UpdateInfo updateInfo, System.Action<int, int, string, string> endCallBack)
    {
        // The base call comes first because it stores the entry, callback and paths that the
        // download reads.
        base.BeginUpdate(updateInfo, endCallBack);
        DownloadUpdateFiles();
    }
    public override void EndUpdate()
    {
        base.EndUpdate();
    }
}
