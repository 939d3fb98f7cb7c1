/*
 * Transform data for a cut-scene box collider; it adds nothing and passes every argument to
 * CutSceneTransformData.
 */
using UnityEngine;

public class CutSceneBoxColliderData : CutSceneTransformData {
	public CutSceneBoxColliderData(string goName, Vector3 pos, Vector3 rot, Vector3 scale, string parentName = null) : base (goName, pos, rot, scale, parentName)
	{
	}
}
