/// <summary>
/// 更新管理类更新管理类
/// </summary>
public class CUpdateManager
{
    /// <summary>
    /// The updater component that will fetch and unpack the entry held in m_updateInfo.
    /// </summary>
    public UpdateBase m_updateBase;
    public XGameUpdateData.UpdateInfo m_updateInfo;
    public int m_gameEnum;
    public string m_version;
    /// <summary>
    /// Only stores the four arguments; it does not start an update itself.
    /// </summary>
    public CUpdateManager(UpdateBase updateBase, XGameUpdateData.UpdateInfo updateInfo,string version, int gameEnum)
    {
        m_updateBase = updateBase;
        m_updateInfo = updateInfo;
        m_version = version;
        m_gameEnum = gameEnum;
    }
}
