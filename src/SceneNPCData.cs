/*
 * Carries the display data for an NPC or a player-like figure. It is built either from an NPC
 * table row or from explicit values such as VIP level, guild and title.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

/// <summary>
/// npc数据.
/// </summary>
public class SceneNPCData : SceneObjectData
{
    public float m_scale;
    public List<string> m_sound;
    public string m_chatContent;
    public int m_chatAnim;
    public int m_openSys;
    public string m_npcClickMaterial;
    public int m_VIP;
    public string m_guildName;
    public bool m_isHideTitle;
    public List<Vector3> m_bornPos = new List<Vector3>();
    public Vector3 m_stablePos;      //前端表现的NPC中，npc的默认位置
    public Vector3 m_stableRotation; //前端表现的场景中，npc的默认朝向
    public Vector3 m_focusPosition;  //前端表现的场景中，焦点的位置
    public Vector3 m_focusRotation;  //前端表现的场景中，焦点的朝向
    public int m_monsterID;   //战斗配置中默认的怪物id
    public bool m_needClickFx;   //怪物是否需要点击特效
    public int m_sceneType; // 场景类型
    public int m_titleID = -1;    //称号
    public float m_lodScale = 1;

	/// <summary>
	/// Leaves every field at its default, so titleID stays -1 and lodScale stays 1.
	/// </summary>
	public SceneNPCData()
	{
		
	}

    public SceneNPCData(zenrelin.ResNPC rn)
    {
        m_ID = rn.ID;
        m_name = rn.name;
        m_model = rn.model;
        m_monsterID = rn.monsterID;
        // Picks one spawn point at random. The int overload of Random.Range excludes the upper
        // bound, so with 3 entries the index is 0, 1 or 2, and an empty list throws here.
        int bornIndex = Random.Range(0, rn.bornPos.Count);
        m_pos = Vector3Util.Vector3(rn.bornPos[bornIndex]);
        m_scale = rn.scale;
        m_sound = rn.sound;
        m_chatContent = rn.chatContent;
        m_chatAnim = rn.chatAnim;
        m_openSys = rn.openSystem;
        rn.bornPos.ForEach(x => m_bornPos.Add(Vector3Util.Vector3(x)));
        // bornPos entries are read by slot: 0 is the default position, 1 the default rotation, 2
        // the focus position, 3 the focus rotation. Absent slots become zero.
        int count = rn.bornPos.Count;
        m_stablePos = count > 0 ? Vector3Util.Vector3(rn.bornPos[0]) : Vector3.zero;
        m_stableRotation = count > 1 ? Vector3Util.Vector3(rn.bornPos[1]) : Vector3.zero;
        m_focusPosition = count > 2 ? Vector3Util.Vector3(rn.bornPos[2]) : Vector3.zero;
        m_focusRotation = count > 3 ? Vector3Util.Vector3(rn.bornPos[3]) : Vector3.zero;
        m_needClickFx = rn.clickfx == 1;
		m_sceneType = rn.scenetype;
        m_lodScale = rn.lodScale;
    }

    /// <summary>
    /// Any hideTitle other than 1 shows the title. The bornPos-derived fields stay zero and the
    /// list stays empty.
    /// </summary>
    public SceneNPCData(long id, string name, string model, float scale, int vipLevel, string guildName, int titleID, int hideTitle, int sceneType = 0)
    {
        m_ID = id;
        m_name = name;
        m_model = model;
        m_scale = scale;
        m_VIP = vipLevel;
        m_guildName = guildName;
        m_titleID = titleID;
        m_isHideTitle = hideTitle == 1;
        m_sceneType = sceneType;
    }
}
