/*
 * Builds and keeps in sync the scene objects for country-war creatures. CreateObject turns
 * RTCountryCreatureData into a GameObject through the overridden CreateGameObject, then attaches
 * animation, collision, AI and creature components and registers the RTCountryWarCreature under
 * the data's ID. Calling CreateObject again for a registered ID only re-initialises the existing
 * creature. SyncCWCreature applies a server guard sync: registered guards get their hp and group
 * refreshed, and the others are passed to RealTimeMonsterSys to be created.
 */
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// 实时物体管理类
/// </summary>
public class RTCountryCreatureMgr : RTBaseObjectMgr
{
    /// <summary>
    /// The model is looked up first as a monster prefab and then as a map element; if neither
    /// returns an object, the model name is logged and null is returned.
    /// </summary>
    public override GameObject CreateGameObject(string model, string name, Transform rootTrans, Vector3 pos, Vector3 scale, Vector3 rotation)
    {
        GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, model, RessStorgeType.RST_Never, true);
        if (go == null)
        {
            go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, model, RessStorgeType.RST_Never, true);
            if (go == null)
            {
                CDebug.LogError("no this model " + model);
                return null;
            }
        }

        Transform trans = go.transform;
        // Parenting is done first, so the world position set next is kept, while scale and Euler
        // angles are applied relative to rootTrans.
        trans.parent = rootTrans;//设置到地图节点底下
        trans.position = pos;
        trans.localScale = scale;
        trans.localEulerAngles = rotation;

        return go;
    }

    public override RTObject CreateObject(RTObjectData objectData, Transform rootTrans)
    {
        RTCountryCreatureData oData = objectData as RTCountryCreatureData;
        if (oData == null || oData.m_tableData == null)
        {
            return null;
        }

        // An ID that is already registered is re-initialised in place, so creating the same ID
        // again reuses its GameObject.
        if (m_objects.ContainsKey(objectData.m_ID))
        {
            m_objects[objectData.m_ID].Init(oData);

            return m_objects[objectData.m_ID];
        }

        // Rotation comes from the table's bornPos1 vector, while position and scale come from the
        // per-instance data.
        GameObject go = CreateGameObject(oData.m_tableData.model, oData.m_tableData.monsterName,
            rootTrans, oData.m_bornPos, oData.m_scale,
            new Vector3(oData.m_tableData.bornPos1.x, oData.m_tableData.bornPos1.y, oData.m_tableData.bornPos1.z));
        if (go != null)
        {
            TortaDorTools.SetActive(go, true);
            TortaDorTools.GetOrAddComponent<AnimMgr>(go).Init();
            // Only colliders on active children are found here, whereas the renderer searches
            // below also include inactive children; every renderer found is switched off, so the
            // creature starts hidden.
            Collider[] findCollider = go.GetComponentsInChildren<Collider>();
            foreach (Collider p in findCollider)
            {
                p.enabled = true;
            }
            MeshRenderer[] findMeshRender = go.GetComponentsInChildren<MeshRenderer>(true);
            foreach (MeshRenderer item in findMeshRender)
            {
                item.enabled = false;
            }
            SkinnedMeshRenderer[] findSkinnedMeshRender = go.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer item in findSkinnedMeshRender)
            {
                item.enabled = false;
            }
            // Attack components are added only to a Bon_Weapon child that already has a
            // BoxCollider.
            Transform goWeapon = TortaDorUITools.GetTrans(go.transform, "Bon_Weapon");
            if (goWeapon != null && TortaDorTools.GetComponent<BoxCollider>(goWeapon.gameObject) != null)
            {
                TortaDorTools.GetOrAddComponent<AttackItemCtrl>(goWeapon.gameObject);
                TortaDorTools.GetOrAddComponent<AttackCollision>(goWeapon.gameObject);
            }
            Transform goMeshRenderer = TortaDorUITools.GetTrans(go.transform, "MeshRenderer");
            if (goMeshRenderer != null)
            {
                TortaDorTools.GetOrAddComponent<ShaderController>(goMeshRenderer.gameObject).StartTransparent(false);
            }
            TortaDorTools.GetOrAddComponent<RTCountryWarAI>(go);
            RTCountryWarCreature ai = TortaDorTools.GetOrAddComponent<RTCountryWarCreature>(go);
			ai.Init (oData);

            TortaDorTools.InitMonsterAnimator(go, oData.m_tableData.model, PlayerAnimatorType.Country, null);

            AddObject(objectData.m_ID, ai);

			return ai;
		}

        return null;
	}


    /// <summary>
    /// Only a registered entry that is an RTCountryWarCreature is refreshed; unknown IDs are
    /// ignored.
    /// </summary>
    void RefreshCountryCreature(ResRTMonsterID id, long svrHp, CountryWarSys.CountryWarGroup svrGroup)
    {
        RTObjectID key = new RTObjectID(id);

        if (m_objects.ContainsKey(key))
        {
            if (m_objects[key] as RTCountryWarCreature != null)
            {
                (m_objects[key] as RTCountryWarCreature).RefreshCreature(svrHp, svrGroup);
            }
        }
    }
	
	public void SyncCWCreature(SCCWarGuardSync syncInfo)
	{
		if(syncInfo != null)
		{
			// A null message is ignored; otherwise each guard is matched by an ID built from the
			// fixed first argument 4 and the guard's id.
			int count = syncInfo.guards.Count;
			for(int i = 0; i < count; ++i)
			{
				RTObjectID tempid = new RTObjectID(new ResRTMonsterID(4, syncInfo.guards[i].id));
				if(m_objects.ContainsKey(tempid))
				{
					(m_objects[tempid] as RTCountryWarCreature).RefreshCreature(syncInfo.guards[i].hp, (CountryWarSys.CountryWarGroup)syncInfo.guards[i].belong);
				}
				else
				{
					// A guard that is not registered is created from its server entry instead of
					// being refreshed.
					RealTimeMonsterSys.Instance.CreateCWCreature_FromSvr(syncInfo.guards[i]);
				}
			}
		}
	}
}
