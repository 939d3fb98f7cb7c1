/*
 * Builds and registers the NPCs and player-like figures shown in the main city and country scenes,
 * keyed by SceneObjectID in the inherited m_objects table. The NPC create methods derive an ID and
 * spawn data, return null if that ID is already registered, then either preload asset bundles and
 * build the object in the load callback, or build it at once when bundle loading is off or the
 * model is empty. The builders create the GameObject, tag and layer it, attach SceneNPC or
 * ScenePlayer, and set behavior slots and transition queues. An id of 0 stands for the world-boss
 * first-place player, whose look and placement come from WorldBossSys and SceneManager.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using tortador;
using zenrelin;

public class SceneNPCManager : SceneObjectManager
{

    public override void Init()
    {
        base.Init();
    }

    public override void Release()
    {
        base.Release();
    }

    public override void Clear()
    {
        // The scene's NPCs leave with it: their name and task labels (NPCEnterScene's) go too.
        foreach (SceneObjectID id in new List<SceneObjectID>(m_objects.Keys))
        {
            // The loop runs over a copy of the keys, and every leave event is raised before
            // base.Clear runs.
            EventSys.Instance.AddEventNow(EEventType.NPCLeaveScene, id);
        }
        base.Clear();
    }
  
    /// <summary>
    /// Spawns a main-city NPC from its ResNPCList entry, or the world-boss first player when id is
    /// 0. Returns null if an object with the same rid and type exists. When bundles are preloaded,
    /// the object is built in the load callback, so the method returns null if that callback has
    /// not run by the time StartLoadAync returns. In either path NPCEnterScene, carrying canClick,
    /// is raised right after the object is built.
    /// </summary>
    public override SceneObject CreateMainCityNPCObject(long id, Transform rootTrans, bool canClick = false)
    {
        Vector3 worldPos;
        SceneNPCData snd = null;
        SceneObjectID sid = new SceneObjectID();
        sid.rid = id; 
        ResNPC rnd = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResNPCList>(id);

        int sex = 1;
        // Fetched for every id but read only on the id 0 path; it is also handed on to
        // CreateNPCObject.
        WorldBossSys.CACPlayer firstMan = WorldBossSys.Instance.GetLastFirstPlayer();

        if (id == 0)
        {
			// World-boss data comes from the first player's name, avatar, VIP level, guild and
			// title, and the figure stands at a fixed scene point rather than one relative to
			// rootTrans.
			snd = new SceneNPCData(id, firstMan.m_name, firstMan.m_avatar, SceneManager.Instance.m_worldBossNPCScale, firstMan.m_vipLevel, firstMan.m_guildName, firstMan.m_titleID, firstMan.m_hideTitle);
            
            // 明确世界boss出生位置
            worldPos = SceneManager.Instance.m_worldBossNPCPoint;
            sid.type = SceneObjectIDType.WorldBossFirst;
			// Only the world-boss figure takes its sex from data; every other NPC keeps the
			// default of 1.
			sex = firstMan.m_sex;
        }
        else
        {
            snd = new SceneNPCData(rnd);
            // Ordinary NPCs use the table's stable position, read as a point in rootTrans's local
            // space.
            worldPos = rootTrans.TransformPoint(snd.m_stablePos);

            sid.type = SceneObjectIDType.OtherNPC;
        }

        //判断是否存在?
        if (m_objects.ContainsKey(sid))
        {
            // The lookup uses SceneObjectID equality, so the same rid under a different type
            // counts as a separate key.
            return null;
        }

        bool isPlayerType = false;
        // Placeholder values; both branches below overwrite them.
        RessType mainType = RessType.RT_ActivityItem, mainLoadType = RessType.RT_Hero;
        ResItem equipData = null;
        string path;
        if (sid.type == SceneObjectIDType.WorldBossFirst)
        {
            // Uses the first player's own weapon data when present; otherwise looks up the default
            // weapon for the avatar and stores it back on m_weapon, when that object exists, so
            // later calls find it.
            if (firstMan.m_weapon != null && firstMan.m_weapon.m_tableData != null)
                equipData = firstMan.m_weapon.m_tableData;
            else
            {
                int weaponId = EquipSys.GetDefaultWeaponID(firstMan.m_avatarID);
                equipData = ResourceSys.Instance.GetEntry<ResItemsList>(weaponId);
                if (firstMan.m_weapon != null)
                    firstMan.m_weapon.m_tableData = equipData;
            }

            // For the player-type figure the preload path is the weapon name; ordinary NPCs pass
            // their model path.
            path = TortaDorTools.GetWeaponName(equipData);
            isPlayerType = true;
            mainType = RessType.RT_WeanponController;
            mainLoadType = RessType.RT_Hero;
        }
        else
        {
            path = snd.m_model;
            isPlayerType = false;
            mainType = RessType.RT_MonsterUIController;
            mainLoadType = RessType.RT_MonsterPrefab;
        }

        SceneNPC snp = null;
        // Preloading only happens when bundle loading is on and the model is non-empty; an empty
        // model is built at once.
        if (TortaDorTools.CheckLoadAllAB() && snd.m_model != "")
        {
            List<CABItemLoad> itemLoadList = new List<CABItemLoad>();
            CPreloadSys.Instance.AddMainCityLoadItem(snd, isPlayerType, sex, mainLoadType, mainType, path, itemLoadList);
            CABLoadSys.Instance.StartLoadAync(itemLoadList, () =>
            {
                // Assigns the captured local, which only affects the return value if this runs
                // before StartLoadAync returns.
                snp = CreateNPCObject(snd, rootTrans, worldPos, sid, firstMan, equipData, rnd, sex, id);
            

                EventSys.Instance.AddEvent(EEventType.NPCEnterScene, snp, canClick);
            });
        }
        else
        {
            snp = CreateNPCObject(snd, rootTrans, worldPos, sid, firstMan, equipData, rnd, sex, id);
            EventSys.Instance.AddEvent(EEventType.NPCEnterScene, snp, canClick);
        }

        return snp;
    }

    /// <summary>
    /// Builds and registers the NPC GameObject once its assets are available; returns null without
    /// registering anything if the GameObject could not be created.
    /// </summary>
    SceneNPC CreateNPCObject(SceneNPCData snd, Transform rootTrans, Vector3 worldPos, SceneObjectID sid,
        WorldBossSys.CACPlayer firstMan, ResItem equipData, ResNPC rnd, int sex, long id)
    {
        SceneNPC snp = null;
        // Named after the NPC's numeric ID, scaled uniformly by m_scale and turned to the stable
        // rotation.
        GameObject npcObj = CreateObject(snd.m_model, snd.m_ID.ToString(), rootTrans, worldPos, snd.m_scale * Vector3.one,
                snd.m_stableRotation);

        //准备数据
        if (npcObj != null)
        {
            npcObj.tag = "NPC";
            npcObj.layer = LayerMask.NameToLayer(Constants.NPC_USE_LAYER);
            TortaDorTools.HidePlayerPartilce(npcObj);

            // 添加对焦点
            GameObject focusobj = new GameObject();
            // Child holding the table's focus offset and rotation in the NPC's local space.
            focusobj.name = "focus";
            focusobj.transform.parent = npcObj.transform;
            Vector3 focusposi = new Vector3(snd.m_focusPosition.x, snd.m_focusPosition.y, snd.m_focusPosition.z);
            focusobj.transform.localPosition = focusposi;
            Vector3 focusrotate = new Vector3(snd.m_focusRotation.x, snd.m_focusRotation.y, snd.m_focusRotation.z);
            focusobj.transform.localEulerAngles = focusrotate;

            // 添加场景对象脚本
            snp = TortaDorTools.GetOrAddComponent<SceneNPC>(npcObj);
            // Skipped for the world-boss figure, whose animation fields go through
            // AnimatorControllerMgr in InitWorldBossNPC.
            if (TortaDorUITools.IsNeedChangeAnimator(snd.m_model) && id != 0)
            {
                TortaDorTools.InitMonsterAnimator(npcObj, snd.m_model);
            }

            if (snd.m_model != "")
            {
                // 添加动态加载的动画管理

                TortaDorTools.GetOrAddComponent<AnimMgr>(npcObj);
                snp.Init(snd, sid);
                snp.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>
                {
                    {SceneObjectBehaviorType.PlayerEnter1, 1},
                    {SceneObjectBehaviorType.PlayerLeave1, 1},
                    {SceneObjectBehaviorType.NPCStand1, 2}
                });
                // When PlayerEnter1 ends, the queue hands over to NPCStand1.
                snp.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>
                {
                    {new List<SceneObjectBehaviorType>()
                    {
                        SceneObjectBehaviorType.PlayerEnter1,
                    }, SceneObjectBehaviorType.NPCStand1}
                });
                // Clicks stay off until the enter behavior completes; its callback adds the shader
                // controller and only then enables clicking.
                snp.SetCanBeClicked(false);
                snp.ActivationBehavior(SceneObjectBehaviorType.PlayerEnter1, () =>
                {
                    //初始化shader相关属性
                    snp.AddShaderController();
                    snp.SetCanBeClicked(true);
                });
            }
            else
            {
                // Without a model there is no enter behavior, so the NPC is clickable at once and
                // its colliders are sized from bornPos[4]. Example: size (2, 3, 1) with scale 1.5
                // gives center y 2.25, height 3, radius 1 (half the larger of x and z) and Radius
                // 1.5.
                snp.Init(snd, sid);
                snp.SetCanBeClicked(true);
                BoxCollider boxCollider = npcObj.GetComponent<BoxCollider>();
                boxCollider.size = Vector3Util.Vector3(rnd.bornPos[4]);
                boxCollider.center = new Vector3(0, rnd.scale * boxCollider.size.y * 0.5f, 0);
                CharacterController characterController = npcObj.GetComponent<CharacterController>();
                characterController.height = boxCollider.size.y;
                characterController.radius = (boxCollider.size.x >= boxCollider.size.z ? boxCollider.size.x : boxCollider.size.z) * 0.5f;
                snp.Radius = characterController.radius * rnd.scale;
            }
            
            // Registered only when GetID returns an ID.
            if (snp.GetID() != null)
                AddObject(snp.GetID(), snp);
            
            // The world-boss figure gets its rotation, scale and appearance overridden after
            // registration.
            if (id == 0)
				InitWorldBossNPC(npcObj);
        }

        return snp;
    }

    /// <summary>
    /// Synchronous variant: no bundle preload and no NPCEnterScene event, the position comes from
    /// m_pos instead of m_stablePos, rotation starts at zero, and the animator swap applies to id 0
    /// as well.
    /// </summary>
    public override SceneObject CreateObject(long id, Transform rootTrans)
    {
        SceneNPCData snd = null;
        Vector3 worldPos;

        SceneObjectID sid = new SceneObjectID();
        sid.rid = id;

        if (id == 0)
        {
            WorldBossSys.CACPlayer firstMan = WorldBossSys.Instance.GetLastFirstPlayer();
			snd = new SceneNPCData(id, firstMan.m_name, firstMan.m_avatar, SceneManager.Instance.m_worldBossNPCScale, firstMan.m_vipLevel, firstMan.m_guildName, firstMan.m_titleID, firstMan.m_hideTitle);
            worldPos = SceneManager.Instance.m_worldBossNPCPoint;
            sid.type = SceneObjectIDType.WorldBossFirst;
        }
        else
        {
            ResNPC rnd = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResNPCList>(id);

            snd = new SceneNPCData(rnd);
            worldPos = rootTrans.TransformPoint(snd.m_pos);
            sid.type = SceneObjectIDType.OtherNPC;
        }

        //判断是否存在?
        if (m_objects.ContainsKey(sid))
        {
            return null;
        }

        //创建场景对象
        GameObject npcObj = CreateObject(snd.m_model, snd.m_ID.ToString(), rootTrans, worldPos, snd.m_scale * Vector3.one,
                Vector3.zero);
        // A failed GameObject creation returns null before anything is registered.
        if (NullUtil.IsNull(npcObj))
        {
            return null;
        }
        npcObj.tag = "NPC";
        npcObj.layer = LayerMask.NameToLayer(Constants.NPC_USE_LAYER);

        Transform partent = TortaDorUITools.GetTrans(npcObj.transform, "MeshRenderer");

        TortaDorTools.GetOrAddComponent<AnimMgr>(npcObj);

        //创建场景对象
        SceneNPC snn = TortaDorTools.GetOrAddComponent<SceneNPC>(npcObj);
        snn.Init(snd, sid);
        
		if (TortaDorUITools.IsNeedChangeAnimator(snd.m_model))
		{
			TortaDorTools.InitMonsterAnimator(npcObj, snd.m_model);
		}
		
        snn.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>
        {
            {SceneObjectBehaviorType.PlayerEnter1, 1},
            {SceneObjectBehaviorType.NPCStand1, 2},
            {SceneObjectBehaviorType.PlayerLeave1, 1}
        });
        snn.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>
        {
            {new List<SceneObjectBehaviorType>()
            {
                SceneObjectBehaviorType.PlayerEnter1,
            }, SceneObjectBehaviorType.NPCStand1}
        });

        // Clicks are gated on the enter behavior as in CreateNPCObject.
        snn.SetCanBeClicked(false);
        snn.ActivationBehavior(SceneObjectBehaviorType.PlayerEnter1, () =>
        {
            //初始化shader相关属性
            snn.AddShaderController();
            snn.SetCanBeClicked(true);
        });

        //添加到场景对象列表
        AddObject(snn.GetID(), snn);

        if (id == 0)
		{
			InitWorldBossNPC(npcObj);
		}

        return snn;
    }

    /// <summary>
    /// Builds a player-like figure from ScenePlayerData, preloading its hero and weapon bundles
    /// when bundle loading is on. As with the NPC paths, the result is null while a deferred build
    /// is still pending.
    /// </summary>
    public override SceneObject CreateObject(SceneObjectData objectData, Transform rootTrans, SceneType type = SceneType.MainCity, Action<SceneObject> createSucCB = null)
    {
        //判断是否已加载
        SceneObjectID sid = new SceneObjectID();
        sid.rid = objectData.m_ID;
        // The ID type comes from the player data itself; any other data type falls back to
        // OtherPlayer.
        sid.type = objectData is ScenePlayerData ? (objectData as ScenePlayerData).m_ObjectIdType : SceneObjectIDType.OtherPlayer;
        ScenePlayerData npcData = objectData as ScenePlayerData;
        string model = "Prefab/Player/Hero/" + npcData.m_model;
        ScenePlayer sp = null;

        // The spawn point sits one unit above the stored position.
        Vector3 bornPoint = new Vector3(npcData.m_pos.x, npcData.m_pos.y + 1, npcData.m_pos.z);
        int sex = 1;
        // Sex defaults to 1 and is replaced by the avatar sheet's value when the sheet is found.
        ResAvatar avataSheet = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(npcData.m_avatar);
        if (avataSheet != null)
        {
            sex = avataSheet.sex;
            int profession = avataSheet.profession;
        }

        EquipData weapon = null;

        // A weapon id of 0 falls back to the local character's equipment for the given profession.
        if (npcData.m_weapon == 0)
        {
            weapon = AuthCharacter.Instance.GetCharacterData(npcData.m_prefession).m_equipData;
        }
        else
        {
            weapon = new EquipData(npcData.m_weapon);
        }
        
        string nameWeapon = TortaDorTools.GetWeaponName(weapon.m_tableData);

        if (TortaDorTools.CheckLoadAllAB() && npcData.m_model != "")
        {
            List<CABItemLoad> itemLoadList = new List<CABItemLoad>();
            CPreloadSys.Instance.AddMainCityLoadItem(npcData, true, sex, RessType.RT_Hero, RessType.RT_Hero, nameWeapon, itemLoadList);
            CABLoadSys.Instance.StartLoadAync(itemLoadList, () =>
            {
                sp = CreatePlayerObject(npcData, rootTrans, bornPoint, objectData, weapon, avataSheet, sid);
            });
        }
        else
        {
            sp = CreatePlayerObject(npcData, rootTrans, bornPoint, objectData, weapon, avataSheet, sid);
        }
        return sp;
    }

    /// <summary>
    /// Creates the ScenePlayer figure and sets its animator data, wings, buffs and fishing
    /// behaviors, then raises PlayerEnterScene. Returns null if the GameObject could not be
    /// created.
    /// </summary>
    public ScenePlayer CreatePlayerObject(ScenePlayerData npcData, Transform rootTrans, Vector3 bornPoint, SceneObjectData objectData,
        EquipData weapon, ResAvatar avataSheet, SceneObjectID sid)
    {

        ScenePlayer sp = null;
        GameObject npcObj = CreateObject(npcData.m_model, npcData.m_ID.ToString(), rootTrans, bornPoint, npcData.m_scale,
                npcData.m_rotation);
        if (npcObj == null)
        {
            return null;
        }
        // Tagged Enemy, unlike the NPCs, and left on the layer CreateObject gave it.
        npcObj.tag = "Enemy";
        Transform meshRender = TortaDorUITools.GetTrans(npcObj.transform, "MeshRenderer");

        TortaDorTools.GetOrAddComponent<AnimMgr>(npcObj).m_playerId = objectData.m_ID;
        AnimatorControllerMgr animController = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(npcObj);
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();

        Transform trans = npcObj.transform;
        trans.localEulerAngles = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localPosition = Vector3.zero;
        animController.m_weapon = weapon; //装备
        // Writes the weapon's set back into the player data.
        npcData.m_weaponSet = weapon.m_tableData.set;
        animController.m_isInScene = true;
        animController.m_isSelf = false;
        animController.m_playerId = objectData.m_ID;
        animController.m_level = npcData.m_level;
        // A wing level in use of 0, or one equal to the owned level, keeps the stored level and
        // advance; otherwise the in-use level wins and the advance is derived from it. Example:
        // m_wingUse 30 with m_winLev 40 gives level 30 and advance 3.
        if (npcData.m_wingUse == 0 || npcData.m_wingUse == npcData.m_winLev)
        {
            animController.m_wingLev = npcData.m_winLev;
            animController.m_wingAdv = npcData.m_winAdv;
        }
        else
        {
            animController.m_wingLev = npcData.m_wingUse;
            animController.m_wingAdv = animController.m_wingLev / 10;
        }
        animController.m_wingHide = npcData.m_wingHide;
        animController.m_clothesHoleLevel = npcData.m_clothesHoleLevel;
        animController.m_elseClothesId = npcData.m_avatar; // 时装
        if (avataSheet != null)
        {
            animController.RoleSex = avataSheet.sex;
            animController.m_prefession = avataSheet.profession;
        }

        // 添加场景对象脚本
        sp = TortaDorTools.GetOrAddComponent<ScenePlayer>(npcObj);
        sp.IsHuaGuoShanNpcPlayer = true;
        sp.Init(npcData, sid);
        // Buffs are applied after Init, once the ScenePlayer has its data.
        CBuffSys.Instance.InitUIPlayerBuff(npcData.m_buffList, sp);

        sp.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>
        {
            {SceneObjectBehaviorType.PlayerEnter1, 1},
            {SceneObjectBehaviorType.PlayerMove1, 3},
            {SceneObjectBehaviorType.NPCStand1, 2},
            {SceneObjectBehaviorType.PlayerLeave1, 1},
            {SceneObjectBehaviorType.PlayerFishSitdown, 1},
            {SceneObjectBehaviorType.PlayerFishStand, 1},
            {SceneObjectBehaviorType.PlayerFishStop, 1},
            {SceneObjectBehaviorType.PlayerFishCast, 1},
            {SceneObjectBehaviorType.PlayerFishFinishup, 1},
        });
        //玩家钓鱼动作组合
        sp.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>
        {
            {new List<SceneObjectBehaviorType>()
            {
                // Fishing chain: Sitdown hands over to Cast, and Cast to Stand; Stop leads to
                // Finishup, which, like Enter and Move, ends in NPCStand1.
                SceneObjectBehaviorType.PlayerFishFinishup,
                SceneObjectBehaviorType.PlayerEnter1,
                SceneObjectBehaviorType.PlayerMove1,
            }, SceneObjectBehaviorType.NPCStand1},
            {new List<SceneObjectBehaviorType>()
            {
                SceneObjectBehaviorType.PlayerFishCast,
            }, SceneObjectBehaviorType.PlayerFishStand},
            {new List<SceneObjectBehaviorType>()
            {
                SceneObjectBehaviorType.PlayerFishSitdown,
            }, SceneObjectBehaviorType.PlayerFishCast},
            {new List<SceneObjectBehaviorType>
            {
                SceneObjectBehaviorType.PlayerFishStop,
            }, SceneObjectBehaviorType.PlayerFishFinishup}
        });

        // Starts directly in NPCStand1 with no enter behavior, and nothing here turns clicking
        // back on.
        sp.SetCanBeClicked(false);
        sp.ActivationBehavior(SceneObjectBehaviorType.NPCStand1, null);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerEnterScene, sp);

        return sp;
    }

    /// <summary>
    /// Country-scene variant of the main-city NPC path: always an ordinary NPC, with sex 1, monster
    /// load types and the model as preload path. It shares the duplicate check, deferred build and
    /// NPCEnterScene event.
    /// </summary>
    public override SceneObject CreateCountrySceneShowObject(long id, Transform rootTrans, bool canClick = false)
    {
        SceneNPCData snd = null;
        SceneObjectID sid = new SceneObjectID();
        sid.rid = id;
        ResNPC rnd = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResNPCList>(id);

        snd = new SceneNPCData(rnd);
        Vector3 worldPos = rootTrans.TransformPoint(snd.m_stablePos);
        sid.type = SceneObjectIDType.OtherNPC;

        //判断是否存在?
        if (m_objects.ContainsKey(sid))
        {
            return null;
        }

        SceneNPC snp = null;
        if (TortaDorTools.CheckLoadAllAB() && snd.m_model != "")
        {
            List<CABItemLoad> itemLoadList = new List<CABItemLoad>();
            CPreloadSys.Instance.AddMainCityLoadItem(snd, false, 1, RessType.RT_MonsterPrefab, RessType.RT_MonsterUIController, snd.m_model, itemLoadList);
            CABLoadSys.Instance.StartLoadAync(itemLoadList, () =>
            {
                snp = CreateShowObject(snd, rootTrans, worldPos, sid, rnd);
                EventSys.Instance.AddEvent(EEventType.NPCEnterScene, snp, canClick);
            });
        }
        else
        {
            snp = CreateShowObject(snd, rootTrans, worldPos, sid, rnd);
            EventSys.Instance.AddEvent(EEventType.NPCEnterScene, snp, canClick);
        }

        return snp;
    }

    /// <summary>
    /// Builds and registers a country-scene NPC without a focus child or world-boss handling. The
    /// enter callback only adds the shader controller, so the click flag stays as set before.
    /// </summary>
    SceneNPC CreateShowObject(SceneNPCData snd, Transform rootTrans, Vector3 worldPos, SceneObjectID sid, ResNPC rnd)
    {
        //创建场景对象
        GameObject npcObj = CreateObject(snd.m_model, snd.m_ID.ToString(), rootTrans, worldPos,
                snd.m_scale * Vector3.one,
                snd.m_stableRotation);
        if (NullUtil.IsNull(npcObj))
        {
            return null;
        }
        npcObj.tag = "NPC";
        npcObj.layer = LayerMask.NameToLayer(Constants.NPC_USE_LAYER);

        // 添加场景对象脚本
        SceneNPC snp = TortaDorTools.GetOrAddComponent<SceneNPC>(npcObj);
        snp.Init(snd, sid);

        if (TortaDorUITools.IsNeedChangeAnimator(snd.m_model))
        {
            TortaDorTools.InitMonsterAnimator(npcObj, snd.m_model);
        }

        if (snd.m_model != "")
        {
            // 添加动态加载的动画管理

            TortaDorTools.GetOrAddComponent<AnimMgr>(npcObj);

            snp.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int>
            {
                {SceneObjectBehaviorType.PlayerEnter1, 1},
                {SceneObjectBehaviorType.NPCStand1, 2},
                {SceneObjectBehaviorType.PlayerLeave1, 1}
            });
            snp.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>
            {
                {new List<SceneObjectBehaviorType>()
                {
                    SceneObjectBehaviorType.PlayerEnter1,
                }, SceneObjectBehaviorType.NPCStand1}
            });
            snp.SetCanBeClicked(false);
            snp.ActivationBehavior(SceneObjectBehaviorType.PlayerEnter1, () =>
            {
                //初始化shader相关属性
                snp.AddShaderController();
            });
        }
        else
        {
            // Without a model, the colliders are sized from bornPos[4], and the radius is the
            // larger of x and y, not halved. Example: size (2, 3, 1) with scale 1 gives center y
            // 1.5, height 3, radius 3. Radius is not set here.
            BoxCollider boxCollider = npcObj.GetComponent<BoxCollider>();
            boxCollider.size = Vector3Util.Vector3(rnd.bornPos[4]);
            boxCollider.center = new Vector3(0, rnd.scale * boxCollider.size.y * 0.5f, 0);
            CharacterController characterController = npcObj.GetComponent<CharacterController>();
            characterController.height = boxCollider.size.y;
            characterController.radius = (boxCollider.size.x >= boxCollider.size.y) ? boxCollider.size.x : boxCollider.size.y;
        }
        //添加到场景对象列表
        AddObject(snp.GetID(), snp);

        return snp;
    }

    /// <summary>
    /// Replaces the rotation and scale set at creation with SceneManager's world-boss values,
    /// copies the first player's weapon, wings, sex and outfit into AnimatorControllerMgr, then
    /// calls HandStatue.
    /// </summary>
    private void InitWorldBossNPC(GameObject npcObj)
    {
        npcObj.transform.localEulerAngles = SceneManager.Instance.m_worldBossNPCEuler;
        npcObj.transform.localScale = Vector3.one * SceneManager.Instance.m_worldBossNPCScale;
        WorldBossSys.CACPlayer firstMan = WorldBossSys.Instance.GetLastFirstPlayer();
        AnimatorControllerMgr animController = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(npcObj);
		animController.m_weapon = firstMan.m_weapon;            //装备

        animController.m_isInScene = true;
        animController.m_isSelf = false;
		animController.RoleSex = firstMan.m_sex;
		animController.m_wingAdv = firstMan.m_wingAdv;
		animController.m_wingLev = firstMan.m_wingLev;
		animController.m_wingHide = firstMan.m_wingHide;
		animController.m_clothesHoleLevel = firstMan.m_clothesHoleLevel;

        animController.m_worldBossNPCScale = SceneManager.Instance.m_worldBossNPCScale;
		animController.m_elseClothesId = firstMan.m_avatarID;

        HandStatue(npcObj);
    }

    public override void DestroyObject(SceneObjectID id)
    {
        base.DestroyObject(id);
    }

    /// <summary>
    /// Returns 0 for an unregistered ID; otherwise returns GetSys of the stored object, taken as a
    /// SceneNPC.
    /// </summary>
    public int GetNPCType(SceneObjectID id)
    {

        if (!m_objects.ContainsKey(id))
        {
            return 0;
        }
        SceneNPC snpc = m_objects[id] as SceneNPC;
        return snpc.GetSys();
    }
}
