/*
 * Creates mineral scene objects from RTMineralData, returning null for the wrong type or a missing
 * table row. A registered ID is re-initialised and returned. A new ID is built through the
 * inherited CreateGameObject, its colliders are enabled, RTMineralAI and RTMineral are attached,
 * the Player layer is set, and the object is registered.
 */
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// 实时物体管理类
/// </summary>
public class RTMineralMgr : RTBaseObjectMgr
{

    public override RTObject CreateObject(RTObjectData objectData, Transform rootTrans)
    {
        RTMineralData oData = objectData as RTMineralData;
        if (oData == null || oData.m_tableData == null)
        {
            return null;
        }

        // Re-initialising here keeps a single GameObject per ID across repeated create calls.
        if (m_objects.ContainsKey(objectData.m_ID))
        {
            m_objects[objectData.m_ID].Init(oData);
            return m_objects[objectData.m_ID];
        }

        GameObject go = CreateGameObject(oData.m_tableData.model, oData.m_tableData.monsterName,
            rootTrans, oData.m_bornPos, oData.m_scale,
            new Vector3(oData.m_tableData.bornPos1.x, oData.m_tableData.bornPos1.y, oData.m_tableData.bornPos1.z));
        if (go != null)
        {
            TortaDorTools.SetActive(go, true);
            TortaDorTools.GetOrAddComponent<AnimMgr>(go).Init();
            Collider[] findCollider = go.GetComponentsInChildren<Collider>();
            foreach (Collider p in findCollider)
            {
                p.enabled = true;
            }
            //挂载AI代码
            TortaDorTools.GetOrAddComponent<RTMineralAI>(go);
			RTMineral ai = TortaDorTools.GetOrAddComponent<RTMineral>(go);
			ai.Init(oData);
            // The layer change and registration happen only on the successful-load path, after
            // ai.Init.
            go.layer = LayerMask.NameToLayer("Player");
            AddObject(objectData.m_ID, ai);
			return ai;
		}

        return null;
	}
}
