/*
 * Plain holder for a cross-scene navigation request: destination scene, object type, id, position
 * and a bool callback.
 */
using System;
using UnityEngine;

public class CrossSceneNavData
{
    public SceneObjectData.SceneType m_destScene = SceneObjectData.SceneType.None;
    public SceneObjectType m_objType;
    public int m_id = -1;
    public int m_enemyCountry = -1;
    public Action<bool> m_cb;
    public Vector3 m_pos;
}
