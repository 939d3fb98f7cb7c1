/*
 * Describes what the user picked when watching another role. m_type records which constructor
 * built it: 0 with a touched Transform, 1 with a world position, or a caller-given type (default
 * 2) with a UI position.
 */
using UnityEngine;

public class CWatchPeopleData
{
	public CWatchPeopleData(Transform trans, CRoleInfo roleId, Transform dragCameraTrans = null)
	{
		m_type = 0;
		m_selectRoleInfo = roleId;
		m_touchTrans = trans;
        m_dragCameraTrans = dragCameraTrans;
	}
	
	public CWatchPeopleData(Vector3 pos, CRoleInfo roleId)
	{
		m_type = 1;
		m_selectRoleInfo = roleId;
		m_3dPos = pos;
	}

    /// <summary>
    /// The UI position is stored in m_3dPos, the same field the world-position constructor uses, so
    /// m_type tells readers how to interpret it.
    /// </summary>
    public CWatchPeopleData(CRoleInfo roleId, Vector3 uiPos, int type = 2)
    {
        m_type = type;
        m_selectRoleInfo = roleId;
        m_3dPos = uiPos;
    }

	public int m_type;

	public Transform m_touchTrans = null; 

    public CRoleInfo m_selectRoleInfo = null;

    public Transform m_dragCameraTrans;

    public Vector3 m_3dPos = Vector3.zero;
	
}
