/*
 * Creates collection objects in the scene from resource entries and groups them so a collectable
 * instance can be picked. CreateCollectionObject builds the object and either starts an enter
 * animation sequence (modelled entries) or sizes colliders (model-less ones). It then registers
 * the object and files it in m_countryCollectionMap under a key derived from its id.
 * FindCanCollectObject reads that map and prefers clickable members. Clear empties both the base
 * registry and the map. CreateCollectionShowObject repeats the setup but uses a different Init
 * flag and does not file the object in the map.
 */
using UnityEngine;
using tools;
using tortador;
using zenrelin;
using System.Collections.Generic;

public class SceneCollectionManager : SceneObjectManager
{
	/// <summary>
	/// Groups collections by a key of (id % 10, id with its last two digits zeroed). Only
	/// CreateCollectionObject fills it and only Clear empties it.
	/// </summary>
	private Dictionary<CountryCollectionID, List<SceneCollection>> m_countryCollectionMap = new Dictionary<CountryCollectionID, List<SceneCollection>>();

	/// <summary>
	/// Returns null when the resource entry is missing or the object isn't created.
	/// </summary>
	public override SceneObject CreateCollectionObject(long id, Transform rootTrans)
	{
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		ResSceneCollection resData = resSys.GetEntry<ResSceneCollectionList>((double)id) as ResSceneCollection;
		if(resData == null)
		{
			return null;
		}

		SceneCollectionData data = new SceneCollectionData(resData);

		SceneObjectID sceneObjectId = new SceneObjectID();
		sceneObjectId.rid = id;
		sceneObjectId.type = SceneObjectIDType.Collection;

		Vector3 worldPos = rootTrans.TransformPoint(data.m_stablePos);

		GameObject go = CreateObject(data.m_model, data.m_ID.ToString(), rootTrans, 
		                             worldPos, 
		                             Vector3.one * resData.scale, 
		                             data.m_stableRotation);

		if(NullUtil.IsNull(go))
		{
			return null;
		}

		go.tag = "Collection";
		go.layer = LayerMask.NameToLayer(tortador.Constants.NPC_USE_LAYER);

		SceneCollection sc = go.GetOrAddComponent<SceneCollection>();
		sc.Init(data, sceneObjectId, true);
		sc.SetCanBeClicked(false);
		TortaDorTools.InitMonsterAnimator(go, data.m_model, PlayerAnimatorType.Country, null);
		//play EnterScene action
		if (data.m_model != "")
		{
			AnimMgr anim = go.GetOrAddComponent<AnimMgr>();



			//最简单的动作队列
			sc.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>() {
				{ SceneObjectBehaviorType.PlayerEnter1, 1},
				{ SceneObjectBehaviorType.PlayerIdle1, 2},
				{ SceneObjectBehaviorType.PlayerLeave1, 1},
			});
			//将各动作排序插入动作队列
			sc.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>() {
				{ new List<SceneObjectBehaviorType>{ SceneObjectBehaviorType.PlayerEnter1, SceneObjectBehaviorType.PlayerIdle1}, SceneObjectBehaviorType.PlayerIdle1},
				{ new List<SceneObjectBehaviorType>{ SceneObjectBehaviorType.PlayerEnter1, SceneObjectBehaviorType.PlayerIdle1}, SceneObjectBehaviorType.PlayerLeave1},
				//											  当前动作				动作完成后播放的动作
			});
			// For modelled collections, the shader controller and activation are handled in the
			// callback given with PlayerEnter1. Model-less collections are activated directly
			// below.
			sc.ActivationBehavior(SceneObjectBehaviorType.PlayerEnter1, () =>
			                      {			         
					sc.AddShaderController();
					if (sc.CanSetActive())
						sc.SetActive(true);
			});
		}
		else
		{
			if(sc.CanSetActive())
				sc.SetActive(true);
			//boxCollider值不能设为0，要不然会不能显示
			BoxCollider box = go.GetComponent<BoxCollider>();
			if(box != null)
			{
				// Box size comes from the third bornPos entry, and its center is raised by half
				// the scaled height. For example, scale 2 and size.y 3 give center (0, 3, 0).
				box.size = Vector3Util.Vector3(resData.bornPos[2]);
				//这段代码也会让同坐标上的其他值设置无效
				//resData.scale 是等比的
				box.center = new Vector3(0, resData.scale *  box.size.y * 0.5f, 0);
			}
			//CharacterController值不能设为0，要不然会不能生效（不会有碰撞）
			CharacterController cc = go.GetComponent<CharacterController>();
			if(cc != null)
			{
				cc.height = box.size.y;
                // Controller radius is half the larger of box x and y, and Radius stores it
                // scaled. For example, box (2, 4, z) with scale 1.5 gives cc.radius 2 and Radius
                // 3.
                cc.radius = Mathf.Max(box.size.x, box.size.y) * 0.5f;
                sc.Radius = cc.radius * resData.scale;
			}
		}
		AddObject(sc.GetID(), sc);

		// Only objects that got this far are filed in the map; the early returns above leave them
		// out.
		AddCountryCollection((int)id, sc);
		return sc;
	}

	/// <summary>
	/// Uses the same lookup and setup as CreateCollectionObject with these differences: it
	/// initializes with false, never sets the object active itself, skips the monster animator
	/// setup, and does not file the object in m_countryCollectionMap.
	/// </summary>
	public override SceneObject CreateCollectionShowObject(long id, Transform rootTrans)
	{
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		ResSceneCollection resData = resSys.GetEntry<ResSceneCollectionList>((double)id) as ResSceneCollection;
		SceneCollectionData data = new SceneCollectionData(resData);
		
		SceneObjectID sceneObjectId = new SceneObjectID();
		sceneObjectId.rid = id;
		sceneObjectId.type = SceneObjectIDType.Collection;
		
		Vector3 worldPos = rootTrans.TransformPoint(data.m_stablePos);
		
		GameObject go = CreateObject(data.m_model, data.m_ID.ToString(), rootTrans, 
		                             worldPos, 
		                             Vector3.one * resData.scale, 
		                             data.m_stableRotation);
		
		if(NullUtil.IsNull(go))
		{
			return null;
		}
		
		go.tag = "Collection";
		go.layer = LayerMask.NameToLayer(tortador.Constants.NPC_USE_LAYER);
		
		SceneCollection sc = go.GetOrAddComponent<SceneCollection>();
		sc.Init(data, sceneObjectId, false);
		sc.SetCanBeClicked(false);
		//play EnterScene action
		if (data.m_model != "")
		{
			AnimMgr anim = go.GetOrAddComponent<AnimMgr>();
			
			
			//最简单的动作队列
			sc.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>() {
				{ SceneObjectBehaviorType.PlayerEnter1, 1},
				{ SceneObjectBehaviorType.PlayerIdle1, 2},
				{ SceneObjectBehaviorType.PlayerLeave1, 1},
			});
			//将各动作排序插入动作队列
			sc.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>() {
				{ new List<SceneObjectBehaviorType>{ SceneObjectBehaviorType.PlayerEnter1, SceneObjectBehaviorType.PlayerIdle1}, SceneObjectBehaviorType.PlayerIdle1},
				{ new List<SceneObjectBehaviorType>{ SceneObjectBehaviorType.PlayerEnter1, SceneObjectBehaviorType.PlayerIdle1}, SceneObjectBehaviorType.PlayerLeave1},
				//											  当前动作				动作完成后播放的动作
			});
			sc.ActivationBehavior(SceneObjectBehaviorType.PlayerEnter1, () =>
			                      {			         
					sc.AddShaderController();
			});
		}
		else
		{
			//boxCollider值不能设为0，要不然会不能显示
			BoxCollider box = go.GetComponent<BoxCollider>();
			box.size = Vector3Util.Vector3(resData.bornPos[2]);
			//这段代码也会让同坐标上的其他值设置无效
			//resData.scale 是等比的
			box.center = new Vector3(0, resData.scale * box.size.y * 0.5f, 0);
			//CharacterController值不能设为0，要不然会不能生效（不会有碰撞）
			CharacterController cc = go.GetComponent<CharacterController>();
			cc.height = box.size.y;
            // Here the controller radius is the full larger of box x and y, not half of it.
            cc.radius = Mathf.Max(box.size.x, box.size.y);
		}
		AddObject(sc.GetID(), sc);
		return null;
	}


	/// <summary>
	/// Clears the base registry and the country map together, so no removed SceneCollection stays
	/// grouped.
	/// </summary>
	public override void Clear()
	{
		base.Clear();
		m_countryCollectionMap.Clear();
	}

	private void AddCountryCollection(int _id, SceneCollection sc)
	{
		// Key example: id 12345 gives country 5 (the last digit) and collID 12300 (the last two
		// digits zeroed).
		int country = _id % 10;
		int collID = _id - _id % 100;
		CountryCollectionID countryCollID = new CountryCollectionID();
		countryCollID.country = country;
		countryCollID.collID = collID;
		if(!m_countryCollectionMap.ContainsKey(countryCollID))
		{
			m_countryCollectionMap.Add(countryCollID, new List<SceneCollection>());
		}
		m_countryCollectionMap[countryCollID].Add(sc);
	}

	/// <summary>
	/// The result depends on the group. With several members, it returns the rid of a random
	/// clickable member. With one member, it returns _id if that member is clickable. It returns -1
	/// when no member is clickable, and _id unchanged when the group is unknown.
	/// </summary>
	public int FindCanCollectObject(int _id) 
	{
		int country = _id % 10;
		int collID = _id - _id % 100;
		CountryCollectionID countryCollID = new CountryCollectionID();
		countryCollID.country = country;
		countryCollID.collID = collID;
		List<SceneCollection> scList = null;
		if(m_countryCollectionMap.TryGetValue(countryCollID, out scList))
		{
			if(scList.Count > 1)
			{
				// The comparison moves clickable entries before non-clickable ones, so the
				// clickable entries form a prefix. The list stored in the map is reordered in
				// place.
				scList.Sort(
					(sc1, sc2) => 
				{
					if(sc1.CanClick && !sc2.CanClick)
						return -1;
					else if(!sc1.CanClick && sc2.CanClick)
						return 1;
					else return 0;
				});

				// lastIdx ends at the last index of that prefix, or stays -1 when the first entry
				// isn't clickable.
				int lastIdx = -1;
				for(int i = 0; i < scList.Count; i++)
				{
					if(!scList[i].CanClick)
						break;
					lastIdx = i;
				}

				if(lastIdx < 0)
					return -1;
				// Random.Range with int bounds excludes the upper bound, so lastIdx + 1 lets every
				// prefix entry be picked; with three clickable members, indices 0 to 2 are
				// possible. The chosen rid is narrowed to int.
				return (int)(scList[UnityEngine.Random.Range(0, lastIdx + 1)].GetID().rid);
			}
			else 
			{
				// With exactly one member, _id is returned as given rather than that member's rid.
				if(scList[0].CanClick)
					return _id;
				else 
					return -1;
			}
		}
		return _id;
	}

	/// <summary>
	/// Dictionary key type. Value equality on both fields lets a freshly built key find an existing
	/// entry.
	/// </summary>
	private class CountryCollectionID
	{
		public int country;
		public int collID;
		/// <summary>
		/// collID is a multiple of 100 and country is 0 to 9 for non-negative ids, so the sum
		/// differs for every key built here. For example, 12300 + 5 = 12305.
		/// </summary>
		public override int GetHashCode()
		{
			return country + collID;
		}
		public override bool Equals(System.Object obj)
		{
			if(obj is CountryCollectionID)
			{
				CountryCollectionID cc = (CountryCollectionID)obj;
				return (cc.country == country && 
				        cc.collID == collID);
			}
			return false;
		}
		/// <summary>
		/// The reference check covers both-null and same-instance cases first. The object casts
		/// keep the null tests from recursing into this operator.
		/// </summary>
		public static bool operator == (CountryCollectionID obj, CountryCollectionID obj1)
		{
			// If both are null, or both are same instance, return true.
			if (System.Object.ReferenceEquals(obj, obj1))
			{
				return true;
			}
			
			// If one is null, but not both, return false.
			if (((object)obj == null) || ((object)obj1 == null))
			{
				return false;
			}
			
			return obj.Equals(obj1);
		}
		
		public static bool operator != (CountryCollectionID obj, CountryCollectionID obj1)
		{
			return !(obj == obj1);
		}
	}

	/// <summary>
	/// While DownLoadSys reports assets not ready, any model name containing the given fragment is
	/// swapped for a fixed fallback model name. Otherwise the name passes through unchanged.
	/// </summary>
	protected override string CheckAndReplaceToDefaultModeName(string modelName)
	{
		if(!DownLoadSys.Instance.CheckIsAssetsReady() && modelName.Contains("monster_biaoche"))
		{
			return "monster_biaoche_jin_qi";
		}
		return modelName;
	}
}
