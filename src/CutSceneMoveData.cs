/*
 * Plain record of an object name, start and end positions and a duration, with no constructor.
 */
using UnityEngine;

public class CutSceneMoveData {
	public string 	m_goName;
	public Vector3 	m_fromPos;
	public Vector3 	m_toPos;			
	public float 	m_duration;
}
