/*
 * Adds an id, a level and a talk id to cut-scene object data; the remaining arguments pass
 * unchanged to CutSceneObjectData.
 */
using UnityEngine;

public class CutSceneMonsterData : CutSceneObjectData {
	
	public int m_id;
	public int m_lv;
	public int m_talkID;

	public CutSceneMonsterData(int id, int lv, string goName, Vector3 pos, Vector3 rot, Vector3 scale, int talkID, string resName, RessType resType, string parentName = null) 
		: base(goName, pos, rot, scale, resName, resType, parentName)
	{
		m_id 	= id;
		m_lv 	= lv;
		m_talkID= talkID;
	}
}
