/*
 * Plain data holder for one role's identity and display values. The two constructors differ only
 * in whether the zone ID is set. m_country is never set by a constructor and stays 0 unless
 * assigned directly.
 */
using UnityEngine;

public class CRoleInfo {

    public CRoleInfo(int roleId, string roleName, int level, int ico, int type, int vip )
    {
        m_roleId = roleId;
        m_roleName = roleName;
        m_roleLevel = level;
        m_roleIco = ico;
        m_watchType = type;
        m_vipLevel = vip;
    }

    /// <summary>
    /// Same as the six-argument form, but also records the zone ID, which otherwise keeps its
    /// default of 0.
    /// </summary>
    public CRoleInfo(int roleId, string roleName, int level, int ico, int type, int vip, int zid)
    {
        m_roleId = roleId;
        m_roleName = roleName;
        m_roleLevel = level;
        m_roleIco = ico;
        m_watchType = type;
        m_vipLevel = vip;
        this.m_zid = zid;
    }
    //角色ID
    public int m_roleId;
    //区服ID
    public int m_zid = 0;
    //角色名称
    public string m_roleName = "";
    //角色等级
    public int m_roleLevel;
    //角色头像
    public int m_roleIco;
    //角色资料类型
    public int m_watchType;
    //角色Vip等级
    public int m_vipLevel;
    //阵营
    public int m_country = 0;

    public CRoleInfo() {

    }
}
