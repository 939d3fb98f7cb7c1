using UnityEngine;
/// <summary>
/// 更新资源包: downloads and unzips the "AssetsBundle" patch package into the available path,
/// like the other kinds; UpdateType names no kind for it, so it reports UpdateType.MAX.
/// </summary>
public class UpdateStreamingAssets : UpdateBase
{
    public override void Init(int current, int totalIndex, string version, string downloadPath)
    {
        base.Init(current, totalIndex, version, downloadPath);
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
        base.EndUpdate();
    }
}
