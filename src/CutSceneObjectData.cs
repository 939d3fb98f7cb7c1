/*
 * Adds a resource name and RessType to the transform data of a named object; parentName stays null
 * unless it is given.
 */
using UnityEngine;

public class CutSceneObjectData : CutSceneTransformData {
	public string m_resName;			
	public RessType m_type;
	
	public CutSceneObjectData(string goName, Vector3 pos, Vector3 rot, Vector3 scale, string resName, RessType resType, string parentName = null) 
		: base (goName, pos, rot, scale, parentName)
	{
		m_resName 	= resName;
		m_type		= resType;
	}
}
