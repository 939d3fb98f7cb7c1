/*
 * Copies a scene building's table row into the scene-object fields: identity, model, position,
 * signpost effect name and duration, and scene type.
 */
using UnityEngine;

public class SceneBuildingData : SceneObjectData
{
    public string m_effect; // 路牌特效
    public float m_duration; // 特效持续时间
	public int m_sceneType; // 场景类型
    /// <summary>
    /// Takes the position from the first bornPos entry, so the row needs at least one entry.
    /// </summary>
    public SceneBuildingData(zenrelin.ResSceneBuilding building)
    {
        m_ID = building.ID;
        m_name = building.name;
        m_model = building.model;
        m_pos = Vector3Util.Vector3(building.bornPos[0]);
        m_effect = building.effectname;
        m_duration = building.effectduration;
		m_sceneType = building.scenetype;
    }

    /// <summary>
    /// Same copy as above, except the caller's position is used and bornPos is never read.
    /// </summary>
    public SceneBuildingData(zenrelin.ResSceneBuilding building, Vector3 pos)
    {
        m_ID = building.ID;
        m_name = building.name;
        m_model = building.model;
        m_pos = pos;
        m_effect = building.effectname;
        m_duration = building.effectduration;
		m_sceneType = building.scenetype;
    }
}
