/*
 * Base record of position, rotation and scale vectors, each stored as passed.
 */
using UnityEngine;

public class CutScenePositionData {
	public Vector3 m_pos;
	public Vector3 m_rot;
	public Vector3 m_scale;
	
	public CutScenePositionData(Vector3 pos, Vector3 rot, Vector3 scale)
	{
		m_pos   = pos;
		m_rot   = rot;
		m_scale = scale;
	}
}
