/*
 * Adds a game object name and an optional parent name to position, rotation and scale data.
 */
using UnityEngine;

public class CutSceneTransformData : CutScenePositionData {
	public string m_goName;
	public string m_parentName;
	
	/// <summary>
	/// parentName defaults to null when it is omitted.
	/// </summary>
	public CutSceneTransformData(string goName, Vector3 pos, Vector3 rot, Vector3 scale, string parentName = null) : base(pos, rot, scale)
	{
		m_goName 		= goName;
		m_parentName	= parentName;
	}
}
