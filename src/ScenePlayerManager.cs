/*
 * Keeps the scene objects for other players, keyed by a SceneObjectID built from a server rid and
 * an id type, and adds, updates, moves and removes them. CreateObject is the entry point. If the
 * id is already registered, it compares the incoming ScenePlayerData with the stored data and
 * syncs the weapon, clothes, wing, pet, buff and scene-state changes onto the existing
 * ScenePlayer. Otherwise CreateScenePlayerObject builds a new player, either at once or after an
 * asset-bundle preload. That method sets up the animator, behaviours and navigation, and registers
 * the player through AddObject. DestroyObject removes the dictionary entry only after the player's
 * own Release callback fires.
 */
using UnityEngine; 
using System; 
using System.Collections.Generic; 
using tortador;
using zenrelin;
public class ScenePlayerManager : SceneObjectManager
{


		bool m_showOrHiden = true;

        public override void Init()
        {
     
			base.Init();
     
    
		}
        public override void Release()
        {

            base.Release();
		}
		
		
		public override void AddObject(SceneObjectID key, SceneObject value)
        {
			
			base.AddObject (key, value);
		}
		
		public override void  DelObject(SceneObjectID key)
		{
			base.DelObject (key);
		}
		
		public override void Clear()
		{
			base.Clear ();
		}
		/// <summary>
		/// Ids that are not registered, and entries that are not ScenePlayer, are ignored. The
		/// position goes to AddPos with false, so the player's behaviour decides how it moves
		/// there.
		/// </summary>
		public override void PlayerMove(SceneObjectID id, Vector3 pos) {
			if(!m_objects.ContainsKey(id)) {
				return;
			}
			ScenePlayer sp = m_objects[id] as ScenePlayer;
			if(sp != null) {
				sp.AddPos(pos ,false);
			}
		}
		

		/// <summary>
		/// Runs every entry through CreateObject with the default MainCity scene type and no
		/// callback, and drops the results. Entries that hit existing players become updates.
		/// </summary>
		public override void CreateObjects(List<SceneObjectData> objectDatas, Transform rootTrans)
		{
           
			for(int i=0; i<objectDatas.Count; i++)
			{
				CreateObject(objectDatas[i], rootTrans);
			}
		}

		/// <summary>
		/// Works as create-or-update. For a known id it returns the existing player only when one
		/// of the identity fields checked at the end changed, and returns null otherwise. For a new
		/// id it returns the built player on the synchronous path. On the preload path the return
		/// value is set only if the load callback has already run, so callers that need the player
		/// should pass createSucCB.
		/// </summary>
		public override SceneObject CreateObject(SceneObjectData objectData, Transform rootTrans, SceneType type = SceneType.MainCity, Action<SceneObject> createSucCB = null)
		{			
			SceneObjectID id = new SceneObjectID();
			id.rid = objectData.m_ID;
            // Player data may carry its own id type. Any other data is keyed as Player, and the
            // lookups by long rid further down always use Player.
            id.type = objectData is ScenePlayerData ? (objectData as ScenePlayerData).m_ObjectIdType : SceneObjectIDType.Player;
			// A registered id whose value is null also falls through to the null return without
			// being rebuilt.
			if(m_objects.ContainsKey(id))
			{
				if(m_objects[id] != null)
				{
			        ScenePlayer objSp = m_objects[id] as ScenePlayer;
					ScenePlayerData data = objectData as ScenePlayerData;
				    if (data.m_weapon != objSp.m_data.m_weapon)
				    {
				        SyncChangeWeapon(objectData, m_objects[id].transform);
                        objSp.m_data.m_weapon = data.m_weapon;

				    }
				    if (data.m_avatar != objSp.m_data.m_avatar)
				    {
				        SyncChangeCloths(objectData, m_objects[id].transform);
				        objSp.m_data.m_avatar = data.m_avatar;
				    }

				    // Shown wing level rule: when m_wingUse is 0 or equals m_winLev, the real
				    // level and advance are stored. Otherwise m_wingUse becomes the stored level,
				    // and the advance is set from m_winLev / 10.
				    if (data.m_winLev != objSp.m_data.m_winLev || data.m_wingUse != objSp.m_data.m_wingUse ||
				        data.m_wingHide != objSp.m_data.m_wingHide)
				    {
				        SyncChangeWing(objectData, m_objects[id].transform);
				        if (data.m_wingUse == 0 || data.m_wingUse == data.m_winLev) //如果对外显示等级为0 或者为翅膀等级
				        {
				            objSp.m_data.m_winLev = data.m_winLev;
				            objSp.m_data.m_winAdv = data.m_winAdv;
				        }
				        else
				        {
				            objSp.m_data.m_winLev = data.m_wingUse;
				            objSp.m_data.m_winAdv = data.m_winLev / 10;
				        }

				        objSp.m_data.m_wingHide = data.m_wingHide;
				    }
				    // Buffs are re-initialised on every update, whether or not the list changed.
				    CBuffSys.Instance.InitUIPlayerBuff(data.m_buffList, objSp);

				    // Peach animations react only to transitions. A change into state 1 plays
				    // animation 1, and a change out of state 1 plays animation 3. The new state is
				    // stored afterwards, at the assignment below the branch, so the comparison
				    // sees the old value.
				    if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
				    {
				        if (objSp.m_data.m_peachState != 1 &&
				            data.m_peachState == 1)
				        {
				            objSp.ShowEatPeachAnimation(1);
				        }
				        else if (objSp.m_data.m_peachState == 1 &&
				                 data.m_peachState != 1)
				        {
				            objSp.ShowEatPeachAnimation(3);
				        }
				    }
				    else if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
				    {
				        // In the main city a collect state of 1 restarts the prepare behaviour on
				        // every update that carries it, not only when the state changes.
				        objSp.m_data.m_collectState = data.m_collectState;
				        if (data.m_collectState == 1)
				        {
				            objSp.StartMainCityPrepare(-1, false);
				        }
				    }
				    objSp.m_data.m_peachState = data.m_peachState;

				    // The pet is rebuilt when one side has pets and the other has none, or when
				    // the first pets differ in id, level or name. For example, stored [id 7, lev
				    // 3] and incoming [id 7, lev 4] triggers CreatePet. Short-circuiting keeps
				    // data.m_petInfo.pets[0] from being read when the incoming list is empty,
				    // because that case is caught by the first clause.
				    if (
				        (objSp.m_data.m_petInfo.pets.Count > 0 && data.m_petInfo.pets.Count <= 0)
				        || (objSp.m_data.m_petInfo.pets.Count <= 0 && data.m_petInfo.pets.Count > 0) ||
				        ((objSp.m_data.m_petInfo.pets.Count > 0 &&
				          (objSp.m_data.m_petInfo.pets[0].pet_id != data.m_petInfo.pets[0].pet_id
				           || (objSp.m_data.m_petInfo.pets[0].pet_lev != data.m_petInfo.pets[0].pet_lev)
				           || (objSp.m_data.m_petInfo.pets[0].name != data.m_petInfo.pets[0].name))
				        )))
				    {
				        objSp.m_data.m_petInfo.pets.Clear();
				        objSp.m_data.m_petInfo.pets.AddRange(data.m_petInfo.pets);
				        PetSys.Instance.CreatePet(objSp.m_data, objSp);
				    }
				    else
				    {
				        // The list is still copied here, so pets after the first stay current even
				        // though the shown pet is not rebuilt.
				        objSp.m_data.m_petInfo.pets.Clear();
				        objSp.m_data.m_petInfo.pets.AddRange(data.m_petInfo.pets);
				    }

				    // Only this group of fields raises PlayerEnterScene again and makes the method
				    // return the existing player. Updates that change only weapon, clothes, wings,
				    // pets or states return null.
				    if (data.m_VIP != objSp.m_data.m_VIP || data.m_countryJob != objSp.m_data.m_countryJob ||
				        data.m_peerage != objSp.m_data.m_peerage || data.m_country != objSp.m_data.m_country ||
				        data.m_level != objSp.m_data.m_level || data.m_titleID != objSp.m_data.m_titleID ||
				        data.m_guildName != objSp.m_data.m_guildName)
				    {
				        objSp.m_data.m_VIP = data.m_VIP;
				        objSp.m_data.m_countryJob = data.m_countryJob;
				        objSp.m_data.m_peerage = data.m_peerage;
				        objSp.m_data.m_level = data.m_level;
				        objSp.m_data.m_titleID = data.m_titleID;
				        objSp.m_data.m_guildName = data.m_guildName;
				        objSp.m_data.m_country = data.m_country;
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerEnterScene, objSp);
				        return objSp;
				    }
				}
                return null;
			}
            ScenePlayerData playerData = objectData as ScenePlayerData;
			// The model name is appended to the hero prefab folder. This path is passed to the
			// base CreateObject overload below.
			string playerModel = string.Concat("Prefab/Player/Hero/" , playerData.m_model);

            Vector3 dataBornPoint;
            // Born point selection. A zero position uses the scene's born point. A position whose
            // components all exceed 100 is treated as server units and divided by 100, so (2500,
            // 300, 1800) becomes (25, 3, 18). Anything else is used as is with y raised by 1, so
            // (50, 3, 20) becomes (50, 4, 20).
            if (playerData.m_pos.Equals(Vector3.zero))
            {
                dataBornPoint = SceneManager.Instance.SceneBornPoints;
            }
            else if (isServerPos(playerData.m_pos))
            {
                dataBornPoint = new Vector3(playerData.m_pos.x/100, playerData.m_pos.y/100, playerData.m_pos.z/100);
            }
            else
            {
                dataBornPoint = new Vector3(playerData.m_pos.x, playerData.m_pos.y + 1f, playerData.m_pos.z);
            }
         
            EquipData weapon = null;
            // Weapon id 0 means no weapon was sent, so the profession's default equipment from
            // AuthCharacter is used instead.
            if (playerData.m_weapon == 0)
            {
                weapon = AuthCharacter.Instance.GetCharacterData(playerData.m_prefession).m_equipData;
            }
            else
            {
                weapon = new EquipData(playerData.m_weapon);
            }
            string weaponName = TortaDorTools.GetWeaponName(weapon.m_tableData);
            // The sex derived from the avatar, together with the weapon name, decides which hero
            // bundles the preload list requests.
            int role_sex = CClothesSys.Instance.GetSexByAvatar(playerData.m_avatar);
            ScenePlayer sp = null;
            // When all asset bundles are in use and a model is named, the bundles are loaded
            // first. The player is then created, announced and handed to createSucCB inside the
            // load callback.
            if (TortaDorTools.CheckLoadAllAB() && playerData.m_model != "")
            {
                List<CABItemLoad> cabItemLoads = new List<CABItemLoad>();
                CPreloadSys.Instance.AddMainCityLoadItem(playerData, true, role_sex, RessType.RT_Hero, RessType.RT_Hero, weaponName, cabItemLoads);
				
				CABLoadSys.Instance.StartLoadAync (cabItemLoads, () => {
                    sp = CreateScenePlayerObject(playerData, rootTrans, dataBornPoint, objectData,weapon, id);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerEnterScene, sp);
                    if (createSucCB != null)
					{
						createSucCB(sp);
					}
				});
            }
            else
            {
                // On the synchronous path the creation and callback order is the same, but it
                // happens before the method returns.
                sp = CreateScenePlayerObject(playerData, rootTrans,dataBornPoint, objectData, weapon, id);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerEnterScene, sp);
                if (createSucCB != null)
                {
                    createSucCB(sp);
                }
            }

		    return sp;
		}

        /// <summary>
        /// Builds the GameObject, configures its components and behaviours, and registers it under
        /// id. It returns null without registering anything if the model could not be instantiated.
        /// </summary>
        private ScenePlayer CreateScenePlayerObject(ScenePlayerData data, Transform rootTrans, Vector3 bornPoint, SceneObjectData objectData, EquipData weapon,SceneObjectID id)
        {
            ScenePlayer sp = null;
            GameObject gameObj = CreateObject(data.m_model, data.m_ID.ToString(), rootTrans, bornPoint, data.m_scale, data.m_rotation);
            if (gameObj == null)
            {
                return null;
            }
            gameObj.tag = "Enemy";

            TortaDorUITools.GetTrans(gameObj.transform, "MeshRenderer");

            AnimMgr animMgr = TortaDorTools.GetOrAddComponent<AnimMgr>(gameObj);
            animMgr.m_playerId = objectData.m_ID;
            AnimatorControllerMgr animatorCtrl = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(gameObj);
            ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
            animatorCtrl.m_weapon = weapon;
            // The weapon table's set value is written back into the player data, so later readers
            // of m_weaponSet see the chosen weapon.
            data.m_weaponSet = weapon.m_tableData.set;
            animatorCtrl.m_isInScene = true;
            animatorCtrl.m_isSelf = false;
            animatorCtrl.m_playerId = objectData.m_ID;
            animatorCtrl.m_level = data.m_level;
            // This uses the same shown-wing rule as the update path. Here the advance comes from
            // the shown level divided by 10.
            if (data.m_wingUse == 0 || data.m_wingUse == data.m_winLev)//如果对外显示等级为0 或者为翅膀等级
            {
                animatorCtrl.m_wingLev = data.m_winLev;
                animatorCtrl.m_wingAdv = data.m_winAdv;
            }
            else
            {
                animatorCtrl.m_wingLev = data.m_wingUse;
                animatorCtrl.m_wingAdv = animatorCtrl.m_wingLev / 10;
            }
            animatorCtrl.m_wingHide = data.m_wingHide;
            animatorCtrl.m_clothesHoleLevel = data.m_clothesHoleLevel;
            animatorCtrl.m_elseClothesId = data.m_avatar;
            // If the avatar entry is missing, RoleSex and m_prefession keep whatever the
            // controller already held.
            ResAvatar avatarData = resSys.GetEntry<ResAvatarList>(data.m_avatar) as ResAvatar;

            if (avatarData != null)
            {
                animatorCtrl.RoleSex = avatarData.sex;
                animatorCtrl.m_prefession = avatarData.profession;
            }
            sp = TortaDorTools.GetOrAddComponent<ScenePlayer>(gameObj);
            sp.Init(data,id);
            TortaDorTools.HidePlayerPartilce(gameObj);

            CBuffSys.Instance.InitUIPlayerBuff(data.m_buffList, sp);

            // Each behaviour type is registered with the number shown as its slot value.
            sp.InsertBehaviorsToSlot(
                 new Dictionary<SceneObjectBehaviorType, int>
                {
                    {SceneObjectBehaviorType.PlayerEnter1, 1 },
                    {SceneObjectBehaviorType.PlayerMove1, 3 },
                    {SceneObjectBehaviorType.PlayerIdle1, 2 },
                    {SceneObjectBehaviorType.PlayerMountMove1, 3 },
                    {SceneObjectBehaviorType.PlayerMountIdle1, 2 },
                    {SceneObjectBehaviorType.PlayerMountStandby1, 6 },
                    {SceneObjectBehaviorType.PlayerLeave1, 1 },
                    {SceneObjectBehaviorType.PlayerFishSitdown, 1 },//钓鱼
                    {SceneObjectBehaviorType.PlayerFishStand, 1 },
                    {SceneObjectBehaviorType.PlayerFishStop, 1 },
                    {SceneObjectBehaviorType.PlayerFishCast, 1 },
                    {SceneObjectBehaviorType.PlayerFishFinishup, 1 },
                    {SceneObjectBehaviorType.MainCityPrepare, 2},
                }
            );
            // Maps groups of finishing behaviours to the behaviour named after them. Enter, move,
            // fish-finishup and main-city prepare lead to idle. The fishing chain reads Sitdown,
            // then Cast, then Stand, and Stop, then Finishup, then Idle.
            sp.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>
                {
                    {
                        new List<SceneObjectBehaviorType>
                        {
                            SceneObjectBehaviorType.PlayerFishFinishup,
                            SceneObjectBehaviorType.PlayerEnter1,
                            SceneObjectBehaviorType.PlayerMove1,
							SceneObjectBehaviorType.MainCityPrepare
                        },
                        SceneObjectBehaviorType.PlayerIdle1
                    },
                    {
                       new List<SceneObjectBehaviorType>
                       {
                          SceneObjectBehaviorType.PlayerFishCast, 
                       },SceneObjectBehaviorType.PlayerFishStand
                    },
                    {
                        new List<SceneObjectBehaviorType>
                        {
                            SceneObjectBehaviorType.PlayerFishSitdown,
                        },SceneObjectBehaviorType.PlayerFishCast
                    },
                    {
                       new List<SceneObjectBehaviorType>
                       {
                          SceneObjectBehaviorType.PlayerFishStop, 
                       },SceneObjectBehaviorType.PlayerFishFinishup
                    },
                });
            // Clicks stay off until the enter behaviour completes. Special players skip that
            // behaviour, so this method never turns clicks on for them and never adds the shader
            // controller.
            sp.SetCanBeClicked(false);
            // The player is registered before any behaviour starts, so lookups by id already find
            // it while the enter animation runs.
            AddObject(id, sp);
            sp.ShowOrHidenPlayer(SceneManager.Instance.IsShowPlayer());
             if (data.m_isSpecialPlayer)
             {
                 sp.ActivationBehavior(SceneObjectBehaviorType.PlayerIdle1);
             }
             else
             {
                 // Fishing (state 1) takes precedence over collecting when the enter behaviour
                 // finishes in the main city.
                 sp.ActivationBehavior(SceneObjectBehaviorType.PlayerEnter1, () =>
                 {
                     sp.AddShaderController();
                     sp.SetCanBeClicked(true);
                     if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
                     {
                         if (data.m_state == 1)
                         {
                             sp.HanleSelfStartFish(2, 1);
                         }
                         else if (data.m_collectState == 1)
                         {
                             sp.StartMainCityPrepare(-1, false);
                         }
                     }
                 });
             }

            // In the main city, movement goes through a NavMeshAgent. Its avoidance, braking,
            // repathing, off-mesh-link traversal and rotation updates are all switched off here.
            if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
            {
                NavMeshAgent agent = TortaDorTools.GetOrAddComponent<NavMeshAgent>(sp.gameObject);
                agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
                agent.avoidancePriority = 99;
                agent.autoTraverseOffMeshLink = false;
                agent.autoBraking = false;
                agent.autoRepath = false;
                agent.updateRotation = false;
            }

            // A player who arrives in the guild territory already in peach state 1 gets the eating
            // animation one second later, through the timer system.
            if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory && data.m_peachState == 1)
            {
          
                TimerSys.Instance.AddTimerEventByLeftTime(()=>{
                    sp.ShowEatPeachAnimation(1);
                }, 1.0f);
            }

            return sp;
        }

        /// <summary>
        /// True only when every component exceeds 100, because x * 0.01 &gt; 1 means x &gt; 100.
        /// Any negative or small component makes the position count as local.
        /// </summary>
        private bool isServerPos(Vector3 pos)
        {
            if (pos.x * 0.01f > 1 && pos.y * 0.01f > 1 && pos.z * 0.01f > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the base sync first, then recomputes the shown wing level and advance with the same
        /// rule as creation, and redraws the wing through RefreshWing.
        /// </summary>
        public override void SyncChangeWing(SceneObjectData data, Transform root)
        {
            base.SyncChangeWing(data, root);
            if (data != null && root != null)
			{
                ScenePlayerData playerData = data as ScenePlayerData;
			    Transform actorTransform = root;
				if(actorTransform != null)
				{
                    AnimatorControllerMgr animatorCtrl = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(actorTransform.gameObject);
				    if (playerData.m_wingUse == 0 || playerData.m_wingUse == playerData.m_winLev)//如果对外显示等级为0 或者为翅膀等级
				    {
				        animatorCtrl.m_wingLev = playerData.m_winLev;
				        animatorCtrl.m_wingAdv = playerData.m_winAdv;
				    }
                    else
                    {
                        animatorCtrl.m_wingLev = playerData.m_wingUse;
				        animatorCtrl.m_wingAdv = animatorCtrl.m_wingLev / 10;
                    }
				    animatorCtrl.m_wingHide = playerData.m_wingHide;
				    animatorCtrl.RefreshWing();                    
				}
			}
        }

        /// <summary>
        /// Uses the same weapon choice as creation, with id 0 falling back to the profession
        /// default. The result is stored on the animator controller of the given root.
        /// </summary>
        public override void SyncChangeWeapon(SceneObjectData data, Transform root)
        {
            base.SyncChangeWeapon(data, root);
			ScenePlayerData playerData = data as ScenePlayerData;

			if (root != null) {
                
                AnimatorControllerMgr animatorCtrl = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(root.gameObject);
                EquipData weapon = null;
                if (playerData.m_weapon == 0)
                {
                    weapon = AuthCharacter.Instance.GetCharacterData(playerData.m_prefession).m_equipData;
                }
                else
                {
                    weapon = new EquipData(playerData.m_weapon);
                }

                animatorCtrl.m_weapon = weapon;
                animatorCtrl.m_isInScene = true;
                animatorCtrl.m_isSelf = false;
				
			}
        }
        /// <summary>
        /// Swaps the outfit by instantiating the hero template for m_model and grafting its body
        /// mesh onto the existing skeleton. The template is destroyed at the end.
        /// </summary>
        public override void SyncChangeCloths(SceneObjectData data, Transform root) {
            if(root == null) {
                return;
            }
        	
        	base.SyncChangeCloths(data, root);
			ScenePlayerData playerData = data as ScenePlayerData;
        	
        	// load hero model;
            GameObject heroObject = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, playerData.m_model); 
        	if(heroObject == null) {
        		return;
        	}
			
			Transform heroTranform = root;
        	
			//标准化下模型大小
			heroObject.transform.localScale = Vector3.one;

            //提取骨骼
            Transform[] myBones = heroTranform.GetComponentsInChildren<Transform>();


            //找到角色需要改变的装扮
            SkinnedMeshRenderer myMesh = heroTranform.GetComponentInChildren<SkinnedMeshRenderer>();
            SkinnedMeshRenderer thatMesh = null;

            SkinnedMeshRenderer[] SkinnedmeshRenderers = heroObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);

            // The loop keeps overwriting, so the last renderer whose name lacks "weapon" is the
            // one used.
            for (int i = 0; i < SkinnedmeshRenderers.Length; i++)
            {
                if (!SkinnedmeshRenderers[i].name.Contains("weapon"))
                {
                    thatMesh = SkinnedmeshRenderers[i];
                }
            }

            if (thatMesh == null)
                return;

            List<Transform> boneList = new List<Transform>();
            // Bones are matched by name. Bones missing on the existing skeleton are bound to its
            // root bone, so the bone array stays aligned with the source mesh.
            for (int j = 0; j < thatMesh.bones.Length; j++)
            {
                int boneCount = boneList.Count;
                for (int k = 0; k < myBones.Length; k++)
                {
                    if (thatMesh.bones[j].name == myBones[k].name)
                    {
                        // The matched bone takes the template bone's local pose, so the new mesh
                        // binds to a skeleton posed like its own.
                        myBones[k].localPosition = thatMesh.bones[j].localPosition;
                        myBones[k].localScale = thatMesh.bones[j].localScale;
                        myBones[k].localRotation = thatMesh.bones[j].localRotation;
                        boneList.Add(myBones[k]);
                        break;
                    }
                }
                if (boneList.Count == boneCount)
                {
                    boneList.Add(myMesh != null && myMesh.rootBone != null ? myMesh.rootBone : heroTranform);
                }
            }

            // The animator avatar is swapped together with the mesh, so animation targets the
            // grafted skeleton. The root must have an Animator component for this line to work.
            heroTranform.GetComponent<Animator>().avatar = heroObject.GetComponent<Animator>().avatar;

            if (myMesh != null)
            {
                myMesh.sharedMesh = thatMesh.sharedMesh;
                myMesh.bones = boneList.ToArray();
                myMesh.materials = thatMesh.materials;
            }

            //销毁替换模板对象
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Hero,heroObject);
        }
        
        
        /// <summary>
        /// The model record is removed from LoadModelSys at once. The dictionary entry stays until
        /// the player's Release callback calls ReadyForDestroyObject.
        /// </summary>
        public override void DestroyObject(SceneObjectID id)
		{
			if(!m_objects.ContainsKey(id)) {
				return;
			}
		  (m_objects[id] as ScenePlayer).Release(()=>{
				ReadyForDestroyObject(id);
			});
            LoadModelSys.Instance.RemovePlayerModel(id.rid);
		}
			
		
		void ReadyForDestroyObject(SceneObjectID id)
		{
			base.DestroyObject(id); 
		}

        //钓鱼
        public void PlayerFishEnable(long id, int state, int fish=1)
        {
            SceneObjectID objID = new SceneObjectID();
            objID.rid = id;
            objID.type = SceneObjectIDType.Player;
            if (!m_objects.ContainsKey(objID))
                return;
            (m_objects[objID] as ScenePlayer).HanleSelfStartFish(state, fish);
        }

        /// <summary>
        /// Only state 5 is handled. An eatState of 1 plays animation 1 only while the guild peach
        /// party is open, and an eatState of 2 plays animation 3.
        /// </summary>
        public void ShowOtherPlayerEatPeachAnim(long id, int state, int eatState)
        {
            if (5 != state)
                return;

            SceneObjectID objID = new SceneObjectID();
            objID.rid = id;
            objID.type = SceneObjectIDType.Player;
            if (!m_objects.ContainsKey(objID))
                return;

            ScenePlayer scenePlayer = m_objects[objID] as ScenePlayer;
            if (1 == eatState &&
                 null != GuildSys.Instance &&
                 GuildSys.Instance.IsPeachPartyOpen())
            {
                scenePlayer.ShowEatPeachAnimation(1);//可食用
            }
            else if (2 == eatState)
            {
                scenePlayer.ShowEatPeachAnimation(3);//不可食用
            }
        }

        /// <summary>
        /// 显示、隐藏玩家
        /// </summary>
        public void ShowOrHidenPlayers(bool state)
        {
            var playerEnumerator = m_objects.GetEnumerator();
            ScenePlayer scenePlayer = null;
            while (playerEnumerator.MoveNext())
            {
                scenePlayer = playerEnumerator.Current.Value as ScenePlayer;
                if (scenePlayer != null) scenePlayer.ShowOrHidenPlayer(state); 
            }
        }

        /// <summary>
        /// 显示、隐藏玩家阴影
        /// </summary>
        public void ShowOrHidePlayerBlobShadows(bool state)
        {
            var playerEnumerator = m_objects.GetEnumerator();
            ScenePlayer scenePlayer = null;
            while (playerEnumerator.MoveNext())
            {
                scenePlayer = playerEnumerator.Current.Value as ScenePlayer;
                if (scenePlayer != null)
                {
                    scenePlayer.ShowOrHideBlobShadow(state);
                }
            }
        }

        /// <summary>
        /// 刷新采集状态
        /// </summary>
        public void ChangePlayerCollectStatus(int rid, int stateData)
        {
            SceneObjectID id = new SceneObjectID();
            id.rid = rid;
            id.type = SceneObjectIDType.Player;
            SceneObject sceneObject;
            if (!m_objects.TryGetValue(id, out sceneObject))
            {
                return;
            }

            if (stateData == 1)
            {
                (sceneObject as ScenePlayer).StartMainCityPrepare(-1, false);
            }
        }

        /// <summary>
        /// The pet is destroyed by its master's rid, and only if the key is still registered. The
        /// player entry itself is kept.
        /// </summary>
        public void DestroyPet(SceneObjectID key)
        {
            SceneObject sceneObject;
            if (m_objects.TryGetValue(key, out sceneObject))
            {
                PetSys.Instance.DestroyObjectByMasterID(key.rid);
            }
        }
     
	   
	  }
