/*
 * Builds scene building objects from resource table entries and registers them with this manager.
 * Main city buildings are created right away, or after an asynchronous bundle load when
 * TortaDorTools.CheckLoadAllAB() is true and a model name is set. Either way they finish in
 * CreateSceneBuilding, which initializes the SceneBuilding component, makes it clickable,
 * registers it and raises BuildingEnterScene. Country border portals take their position from the
 * map item and are created synchronously. When no model is configured, a portal's box collider is
 * sized from the portal's capsule collider.
 */
using UnityEngine;
using System.Collections.Generic;
using tools;
using tortador;
using zenrelin;

public class SceneBuildingManager : SceneObjectManager
{
	public override void CreateMainCityBuildingObject(long id, Transform rootTrans)
	{
		ResSceneBuilding resBuilding = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResSceneBuildingList>((double)id) as ResSceneBuilding;

		SceneBuildingData data = new SceneBuildingData(resBuilding);

		SceneObjectID sceneObjectId = new SceneObjectID();
		sceneObjectId.rid = id;

		// worldPos is computed before any asynchronous load starts, so the deferred creation uses
		// rootTrans as it stood when this method was called.
		Vector3 worldPos = rootTrans.TransformPoint(data.m_pos);
		sceneObjectId.type = SceneObjectIDType.Building;

        // Bundle items are collected and loaded first only when both conditions hold. An empty
        // model name skips loading and goes straight to creation.
        if (TortaDorTools.CheckLoadAllAB() && data.m_model != "")
        {
            List<CABItemLoad> cabItems = new List<CABItemLoad>();
            CPreloadSys.Instance.AddMainCityLoadItem(data, false, 1, RessType.RT_MonsterPrefab, RessType.RT_MonsterUIController, "", cabItems);
            CABLoadSys.Instance.StartLoadAync(cabItems, () =>
                {
                    CreateSceneBuilding(data, rootTrans, worldPos, sceneObjectId);
                });
        }
        else
        {
            CreateSceneBuilding(data, rootTrans, worldPos, sceneObjectId);
        }
	}

    private void CreateSceneBuilding(SceneBuildingData data, Transform rootTrans, Vector3 worldPos, SceneObjectID sceneObjectId)
    {
        GameObject go = CreateObject(data.m_model, data.m_ID.ToString(), rootTrans, worldPos, Vector3.one, Vector3.one);

        // A failed creation leaves nothing registered and raises no event.
        if (go == null)
        {
            return;
        }
        SceneBuilding sb = go.GetOrAddComponent<SceneBuilding>();
        sb.Init(data, sceneObjectId);

        sb.SetCanBeClicked(true);
        go.tag = "Building";
        go.layer = LayerMask.NameToLayer("Player");

        // Registration happens before the event, so the building is already in this manager when
        // BuildingEnterScene is handled.
        AddObject(sb.GetID(), sb);
        EventSys.Instance.AddEvent(EEventType.BuildingEnterScene, sb);
    }
	/// <summary>
	/// Returns null when the resource entry is missing or the object isn't created. Unlike main
	/// city buildings, the portal isn't made clickable and raises no enter event.
	/// </summary>
	public override SceneObject CreateCountryBorderPortal(MapData.ReqMapItem reqMapItem, Transform rootTrans, GameObject portalGo)
	{
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		ResSceneBuilding buildingRes = resSys.GetEntry<ResSceneBuildingList>((double)reqMapItem.m_id) as ResSceneBuilding;
		if(buildingRes == null)
		{
			return null;
		}
		
		Vector3 localPos = Vector3Util.Vector3(reqMapItem.m_position);
		SceneBuildingData data = new SceneBuildingData(buildingRes, localPos);
		
		SceneObjectID sceneObjectId = new SceneObjectID();
		sceneObjectId.rid = reqMapItem.m_id;
		
		Vector3 worldPos = rootTrans.TransformPoint(localPos);
		sceneObjectId.type = SceneObjectIDType.Building;
		
		GameObject go = CreateObject(buildingRes.model, data.m_ID.ToString(), rootTrans, worldPos, Vector3.one, Vector3.one);
		if(go == null)
		{
			return null;
		}

		//创建边境传送门的SceneBuilding对象
		SceneBuilding sb = go.GetOrAddComponent<SceneBuilding>();
		sb.Init(data, sceneObjectId);
		
		go.tag = "Building";
		go.layer = LayerMask.NameToLayer("Player");
		
		if(buildingRes.model == "")
		{
			//如果地编中，key_scene_building.csv配置的模型名称为空时，则创建边境传送门时，在Building对象上创建一个box和CharacterController；以此箱子当碰撞盒，防止人通过；
			//此处，实际上是基于传送门的碰撞盒来创建box碰撞盒及角色控制器CharactorController的，这样做是为了同一坐标点上有单个碰撞盒生效，不会出现叠优问题；
			//地编中配置场景碰撞盒时，可以配置0点上的碰撞盒，也可以配置传送门一样的坐标的碰撞，两处配置都可以生效，但最终只会有一处碰撞盒生效；
			BoxCollider bc = go.GetComponent<BoxCollider>();
			CapsuleCollider portalCapsuleCollider = portalGo.GetComponent<CapsuleCollider>();
			// Box x and z take the capsule radius and y takes its height. For example, radius 0.5
			// and height 2 give size (0.5, 2, 0.5), and the center matches the capsule's.
			bc.size = new Vector3(portalCapsuleCollider.radius, portalCapsuleCollider.height, portalCapsuleCollider.radius);
			bc.center = portalCapsuleCollider.center;
			
			CharacterController characterController = go.GetComponent<CharacterController>();
			characterController.height = bc.size.y;
			characterController.radius = 0;//<=0时不会有碰撞盒,这样处理是为了Building能处于场景类其它的碰撞盒上，类比Collection n Door的碰撞盒；
		}
		
		AddObject(sb.GetID(), sb);
		return sb;
	}
}
