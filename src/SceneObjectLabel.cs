/*
 * These classes pair a scene entity or its data (scene object, NPC, field player, monster, pet)
 * with the Transforms of its UI labels, and cache a CharacterController taken from the entity's
 * GameObject, its mount or a caller-supplied one. Each class only holds state set in its
 * constructor; nothing here moves or updates the labels. The last-update position fields start at
 * Vector3.zero and are never written here. TriggerBtnData pairs a button name with a Lua file name
 * and function name.
 */
using System.Collections.Generic;
using UnityEngine;


/** 场景物件标签 **/
public class SceneObjectLabel
{
    public SceneObject m_so;//场景物件
    public Transform m_nameTrans;//名字标签
    public Transform m_moreLabelTrans;//附属标签
    public Dictionary<int, Transform> m_taskItemTrans;//收集物物件身上的任务标志
    public CharacterController m_cc;//角色控制器

    public SceneObjectLabel(SceneObject so, Transform name,Transform something_else = null,CharacterController cc = null)
    {
        this.m_so = so;
        this.m_nameTrans = name;
        this.m_moreLabelTrans = something_else;

		//判断一下是否是国家边境
		if (RealTimePVPSys.Instance.CheckIsCountryBorder())
		{
			// The task marker dictionary is created only when CheckIsCountryBorder returns true;
			// otherwise m_taskItemTrans stays null, so any reader must null-check it.
			m_taskItemTrans = new Dictionary<int,Transform>();
		}

        // A passed controller takes priority; otherwise GetComponent runs on the object's own
        // transform and yields null if none is attached.
        if (cc == null)
            this.m_cc = m_so.transform.GetComponent<CharacterController>();
        else
            this.m_cc = cc;
    }
}


/** 场景NPC标签 */
public class NPCTaskLabel
{
    public SceneNPC m_so;//场景物件
    public Transform m_taskLabelTrans;
    public Transform m_gantanhaoTrans;//任务标志
    public Transform m_wenhaoTrans;//任务未完成标志
    public CharacterController m_cc;//角色控制器

    public NPCTaskLabel(SceneNPC so, Transform tasklabel, Transform gantanhao, Transform wenhao)
    {
        this.m_so = so;
        this.m_taskLabelTrans = tasklabel;
        this.m_cc = m_so.transform.GetComponent<CharacterController>();
        m_gantanhaoTrans = gantanhao;
        m_wenhaoTrans = wenhao;
    }

    public bool IsActive()
    {
        // activeSelf reflects only the label's own flag, so this can return true even while a
        // parent object is inactive.
        return m_taskLabelTrans.gameObject.activeSelf;
    }
}


/** Player身上的UI Label **/
public class FieldPlayerLabel
{
    public CRTPVPPlayerData m_rtpvppd;//唯一的数据源PVP数据
    public Transform m_nameTrans;//名字标签
    public CharacterController m_cc;//角色控制器


    public Vector3 m_lastUpdatePos = Vector3.zero;//上次更新UI标签的位置

    public FieldPlayerLabel(CRTPVPPlayerData rtpvppd, Transform nameTrans)
    {
        m_rtpvppd = rtpvppd;
        m_nameTrans = nameTrans;

        // A mounted player's controller comes from the mount object, not the player's GameObject;
        // with neither present, m_cc stays null.
        if (rtpvppd.m_rtPlayer != null && rtpvppd.m_rtPlayer.MountSo != null)
        {
            m_cc = rtpvppd.m_rtPlayer.MountSo.GetComponent<CharacterController>();
        }
        else if(rtpvppd.m_gb != null)
        {
            m_cc = m_rtpvppd.m_gb.GetComponent<CharacterController>();
        }
    }

    //刷新CharacterController
    //角色控制器，当玩家换骑了坐骑之后，要重新刷新
    public void RefreshCharacterController()
    {
        // If neither the mount nor m_gb exists now, neither branch runs and m_cc keeps its
        // previous controller rather than being cleared.
        if (m_rtpvppd.m_rtPlayer != null && m_rtpvppd.m_rtPlayer.MountSo != null)
        {
            m_cc = m_rtpvppd.m_rtPlayer.MountSo.GetComponent<CharacterController>();
        }
        else if (m_rtpvppd.m_gb != null)
        {
            m_cc = m_rtpvppd.m_gb.GetComponent<CharacterController>();
        }
    }
}

/** 场景怪物标签 */
public class FieldMonsterLabel
{
	public RTObjectData m_rtMonsterData;//唯一的数据源
	public Transform m_nameTrans;//名字标签
	public CharacterController m_cc;//角色控制器
	public string m_nameStr;//名称，包括颜色标签
	public string m_nameStrNoColor;//名称，不包括颜色标签
	public int m_country = -1;//国家
	public Vector3 m_lastUpdatePos = Vector3.zero;//上次更新标签的位置

    public FieldMonsterLabel(RTObjectData rtMonsterData, Transform nameTrans)
    {
        m_rtMonsterData = rtMonsterData;
        m_nameTrans = nameTrans;
		// Without a GameObject, m_cc stays null and m_country stays -1 until set elsewhere.
		if (rtMonsterData.m_gb != null)
		{
			m_cc = rtMonsterData.m_gb.GetComponent<CharacterController>();
		}
	}
}

/** 宠物的标签 **/
public class FieldPetLabel
{
	public PetData m_petData;//唯一的数据源
	public Transform m_nameTrans;//名字标签
	public CharacterController m_cc;//角色控制器
	public string m_nameStr;//名称，包括颜色标签
	public string m_nameStrNoColor;//名称，不包括颜色标签
	public Vector3 m_lastUpdatePos = Vector3.zero;//上次更新标签的位置
    
    public FieldPetLabel(PetData petData, Transform nameTrans)
    {
        m_petData = petData;
        m_nameTrans = nameTrans;
		// Same as for monsters: a pet with no GameObject leaves m_cc null.
		if (m_petData.m_gb != null)
		{
			m_cc = m_petData.m_gb.GetComponent<CharacterController>();
		}
    }
}

public class TriggerBtnData 
{
	public string m_btnName = null;
	public string m_luaFileName = null;
	public string m_luaFunctionName = null;
	
	public TriggerBtnData(string btnName,string luaFileName,string luaFunctionName)
	{
		m_btnName = btnName;
		m_luaFileName = luaFileName;
		m_luaFunctionName = luaFunctionName;
	}
}
