/*
 * Holds a mount's scene data: the owner, the mount id, and the table row looked up for that id.
 * The scene object id is the owner's role id.
 */
using zenrelin;

/// <summary>
/// 坐骑的数据
/// </summary>
public class SceneMountData : SceneObjectData
{
    public ResMount m_tableData;
    public SceneObjectIDType m_ObjectIdType = SceneObjectIDType.Mount;
	public MountSys.CMountInfo m_mountInfo = new MountSys.CMountInfo();//坐骑信息
    /// <summary>
    /// 主角自身坐骑数据
    /// </summary>
    public SceneMountData()
	{
        m_mountInfo.m_resID = MountSys.Instance.EquipMountID;
		m_mountInfo.m_ownerRid = CAccMgr.Instance.RID;
        m_ID = CAccMgr.Instance.RID;
        m_tableData = MountSys.GetResMount(m_mountInfo.m_resID);
    }

    /// <summary>
    /// 别人的坐骑数据 
    /// </summary>
    /// <param name="ownerRid"></param>
    /// <param name="mountID"></param>
    public SceneMountData(long ownerRid, int mountID)
    {
        m_mountInfo.m_resID = mountID;
        m_mountInfo.m_ownerRid = ownerRid;
        m_ID = ownerRid;
        m_tableData = MountSys.GetResMount(m_mountInfo.m_resID);
    }
}
