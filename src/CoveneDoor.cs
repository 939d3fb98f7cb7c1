/*
 * Holds one door's state: expiry timestamp, owner id, job and name, type, destination scene,
 * country map and position, and the Transform of its effect. The copy constructor copies every
 * field, and the effect Transform is shared by reference, so Clear on either copy destroys the
 * same effect object. Clear zeroes the fields of that one struct value and destroys the effect
 * once, nulling the reference afterwards.
 */
using UnityEngine;
using tortador;
using ProtoBuf;
using System;

/// <summary>
/// 门状态
/// </summary>
public struct CoveneDoor
{
    public long m_runoutTS;//消失时间戳
    public long m_rid;//门主角色id
    public int m_type;//门类型
    public int m_scene;//目的地
    public int m_countryMapID;//国家地图ID
    public int m_job;//门主职业
    public string m_name;//门主名字
    public Transform m_fxTrans;//门特效
    public Vector3 m_pos;//门目的地

	/// <summary>
	/// 构造函数
	/// </summary>
    public CoveneDoor(CoveneDoor door)
    {
        m_runoutTS = door.m_runoutTS;
        m_rid = door.m_rid;
        m_type = door.m_type;
        m_scene = door.m_scene;
        m_job = door.m_job;
        m_countryMapID = door.m_countryMapID;
        m_name = door.m_name;
        // Vector3 is a struct, so this is an ordinary value copy.
        m_pos = new Vector3(door.m_pos.x, door.m_pos.y, door.m_pos.z);
        m_fxTrans = door.m_fxTrans;
    }
    /// <summary>
    /// 清除数据
    /// </summary>
    public void Clear()
    {
        m_runoutTS = 0;
        m_rid = 0;
        m_type = 0;
        m_scene = 0;
        m_job = 0;
        m_countryMapID = 0;
        m_name = "";
        m_pos = Vector3.zero;
        if(null != m_fxTrans)
        {
            // The effect is detached first because Destroy takes effect at the end of the frame;
            // until then it would stay under its old parent.
            m_fxTrans.parent = null;
            UnityEngine.Object.Destroy(m_fxTrans.gameObject);
            m_fxTrans = null;
        }
    }
}
