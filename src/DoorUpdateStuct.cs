/*
 * Pairs a door with a time value and a needs-update flag.
 */
using UnityEngine;

#region 移动怪物
public class DoorUpdateStuct
{
    public CDoor door = null;
    public float time;
    public bool m_needUpdate;

    public DoorUpdateStuct()
    {
    }
}
#endregion
