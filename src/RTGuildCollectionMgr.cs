/*
 * Creates guild-collection scene objects from RTGuildCollectionData. An ID that is already
 * registered is re-initialised and returned. A new ID gets a GameObject from the inherited
 * CreateGameObject, with its colliders enabled, RTGuildCollectionAI and RTGuildCollection
 * attached, the Player layer set, and the object registered.
 */
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// 实时物体管理类
/// </summary>
public class RTGuildCollectionMgr : RTBaseObjectMgr
{

    public override RTObject CreateObject(RTObjectData objectData, Transform rootTrans)
    {
        RTGuildCollectionData oData = objectData as RTGuildCollectionData;
        if (oData == null || oData.m_tableData == null)
        {
            return null;
        }

        // Reusing the registered object means repeated creation for one ID never builds a second
        // GameObject.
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
            TortaDorTools.GetOrAddComponent<RTGuildCollectionAI>(go);
			RTGuildCollection ai = TortaDorTools.GetOrAddComponent<RTGuildCollection>(go);
			ai.Init(oData);
            // Registration happens only after a successful load and Init; a null GameObject leads
            // to the null return below.
            go.layer = LayerMask.NameToLayer("Player");
            AddObject(objectData.m_ID, ai);
			return ai;
		}

        return null;
	}
}
