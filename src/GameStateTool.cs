/*
 * Builds the scene's map contents from the loaded map description in LoadingState.m_reqmap.
 * InitReqMapItem must run first: it groups the map items by PointType into m_reqMapItemDic, which
 * most Init methods read, while a few scan the raw item list instead. Each Init method
 * instantiates a prefab for its point type, attaches behaviour components, places the object under
 * the AutoAdd root through InitGBPosition, and often registers it with GameTargetManager or a
 * game-mode system. InitMonsterCommom is the shared spawn path for monsters, summoned cards,
 * hidden monsters and bosses, and picks AI components by m_aiType. The lookup tables keyed by pass
 * and batch are filled during init and emptied by Clear, so call order matters: InitFubenDoor
 * reads what initStropTriggerBox and InitPortal stored.
 */
using UnityEngine;
using tortador;
using tools.MapData;
using System.Collections.Generic;
using zenrelin;
using System.Text;

/// <summary>
/// Holds the per-map spawn state that the Init methods share: the grouped map items, the scene
/// root, the current player object and the pass/batch lookup tables.
/// </summary>
public class GameStateTool
{

    /// <summary>
    /// Empties only the three pass/batch lookup tables. m_reqMapItemDic, m_hasCallCardIDLs, the
    /// cached root and the player object are kept, so a new map still needs InitReqMapItem to
    /// rebuild the grouping.
    /// </summary>
    public void Clear()
    {
        LinePointDic.Clear();
        m_isHaveStropTrigger.Clear();
        m_portalDic.Clear();
    }
    /// <summary>
    /// Map items grouped by their point type. Each list keeps the order of LoadingState.m_reqmap,
    /// so "first item" lookups such as initPlayer's depend on the order of the map data.
    /// </summary>
    private Dictionary<PointType, List<ReqMapItem>> m_reqMapItemDic = new Dictionary<PointType, List<ReqMapItem>>();
    /// <summary>
    /// Card ids summoned by the self team, each stored once. GetCallCardIDLs hands out this same
    /// list, not a copy.
    /// </summary>
    public List<int> m_hasCallCardIDLs = new List<int>();
    /// <summary>
    /// InitPortal fills this with pass + 1 as the key, and only for level-1 portals. When two such
    /// portals share a pass, the first one keeps its id.
    /// </summary>
    public Dictionary<int, int> m_portalDic = new Dictionary<int, int>();    //key为关卡pass，value为传送门id
    /// <summary>
    /// Key is pass * 1000 + batch; for example, pass 3, batch 2 gives 3002. The key stays distinct
    /// only while batch is below 1000. Only the first trigger box for a key is stored.
    /// </summary>
    public Dictionary<int, Transform> m_isHaveStropTrigger = new Dictionary<int, Transform>();//是否有关卡触发点在当前batch
    /// <summary>
    /// Key is pass * 100 + batch, a different multiplier from m_isHaveStropTrigger; for example,
    /// pass 3, batch 2 gives 302. Values are the Line_Point transforms in map order.
    /// </summary>
    public Dictionary<int, List<Transform>> LinePointDic=new Dictionary<int, List<Transform>>();

    /// <summary>
    /// Assigned in InitReqMapItem. The card and cut-scene branches of InitMonsterCommom,
    /// CheckPlotTrigger and CheckShowBossHP use it, so InitReqMapItem has to run before any of
    /// them.
    /// </summary>
    private EventSys m_eventSys;
    //初始化地图下所有生物信息
    //地图中的怪物信息
    public void InitReqMapItem()
    {
        // The grouping is rebuilt from scratch on every call. The loop condition checks reqMap for
        // null, so a missing map leaves the dictionary empty and every later Init method spawns
        // nothing for its point type.
        m_eventSys = EventSys.Instance;
        m_reqMapItemDic.Clear();
        ReqMap reqMap = LoadingState.m_reqmap;
        for (int i = 0; reqMap != null && i < reqMap.m_mapItemList.Count; ++i)
        {
            ReqMapItem reqmapitem = reqMap.m_mapItemList[i];
            List<ReqMapItem> list = null;
            // Get-or-create for the list of this point type, so each type gets exactly one list
            // and items are appended in map order.
            if (m_reqMapItemDic.ContainsKey((PointType)reqmapitem.m_pointType))
            {
                list = m_reqMapItemDic[(PointType)reqmapitem.m_pointType];
            }
            else
            {
                list = new List<ReqMapItem>();
                m_reqMapItemDic.Add((PointType)reqmapitem.m_pointType, list);
            }
            list.Add(reqmapitem);
            m_reqMapItemDic[(PointType)reqmapitem.m_pointType] = list;
        }
        // The PVP system learns whether this map has a safe area, judged by whether any item had
        // the PT_RTPVPSafeAreaDoor type. Nothing is set when no RealTimePVPSys instance exists.
        if (RealTimePVPSys.Instance != null)
        {
            if (m_reqMapItemDic.ContainsKey(PointType.PT_RTPVPSafeAreaDoor))
            {
                RealTimePVPSys.Instance.m_data.SetHasSafeArea(true);
            }
            else
            {
                RealTimePVPSys.Instance.m_data.SetHasSafeArea(false);
            }
        }
    }
    //根据卡牌表的位置信息处理召唤卡牌生物
    public void HandCallCard(int card_id, Creature fromCreature)
    {
        // Without a summoner or its fight logic there is no team to spawn for, so the call does
        // nothing.
        if ((null == fromCreature) || (null == fromCreature.m_fightLogic))
        {
            return;
        }

        PVPTeam team_id = fromCreature.m_fightLogic.m_PVPTeamID;

        CCardSys.CCard card = null;
        // A card is summoned only if its id is in the team's callable list. Otherwise nothing
        // happens and no event fires.
        if (CCardSys.Instance.GetCanCallCardLs(team_id).Contains(card_id))
        {
            // The success event is posted before the creature is spawned and before the card
            // system updates its state.
            EventSys.Instance.AddEventNow(EEventType.CardCallSucc, null);
            card = CCardSys.Instance.GetEnableCardByID(card_id);
            // The card creature goes through the shared spawn path with no map item and index 0,
            // on the summoner's team, carrying the summoner's m_cardBuffDamage. The MonsterData
            // built from the card is what gives the MAT_CARD branch its m_cardData.
            GameObject onGameObject = InitMonsterCommom(new MonsterData(card.m_monsterID, CAccMgr.Instance.Level, card), null, false, 0, team_id, fromCreature.m_creatureData.m_cardBuffDamage);
            Creature cc = onGameObject.GetComponent<Creature>();
            cc.m_cardOwnerCreature = fromCreature;

            // The card system and buff system are updated only after the creature exists and is
            // linked back to its summoner through m_cardOwnerCreature.
            CCardSys.Instance.HandleCallCardCreature(team_id, card_id);
            CBuffSys.Instance.HandleSummonCardBuff(fromCreature, card);

            // Only self-team summons are recorded, each card id once, however many times it is
            // called.
            if (team_id == PVPTeam.self)
            {
                if (!m_hasCallCardIDLs.Contains(card_id))
                {
                    this.m_hasCallCardIDLs.Add(card_id);
                }
            }
        }
    }

    /// <summary>
    /// Returns the live list, so changes a caller makes show up in later calls.
    /// </summary>
    public List<int> GetCallCardIDLs()
    {
        return this.m_hasCallCardIDLs;
    }

    //初始化生物类属性
    public void InitCreture(GameObject gb, ReqMapItem reqMapItem, MonsterData monsterData = null, PointType type = PointType.PT_NONE)
    {
        // The object must already carry a Creature, because this reads it with GetComponent rather
        // than adding it. The creature's point type comes from the map item unless an override is
        // passed; InitPlayerByMapItem passes PT_Player. It then registers a GameTargerData with
        // the item's pass and batch and places the object with ground snapping on.
        Creature creature = TortaDorTools.GetComponent<Creature>(gb);
        if (type == PointType.PT_NONE)
        {
            creature.type = (PointType)reqMapItem.m_pointType;
        }
        else
        {
            creature.type = type;
        }
        creature.batch = reqMapItem.m_batch;
        creature.pass = reqMapItem.m_pass;
        creature.m_cutSceneBatch = reqMapItem.m_cutSceneBatch;
        // This registration with GameTargetManager is how the creature becomes a tracked target
        // for its pass and batch.
        GameTargerData gameTargetData = new GameTargerData();
        gameTargetData.m_creature = creature;
        gameTargetData.batch = reqMapItem.m_batch;
        gameTargetData.pass = reqMapItem.m_pass;
        GameTargetManager.CreateInstance().insert(gameTargetData);
        // Passing monsterData makes InitGBPosition multiply the map scale by the model scale.
        InitGBPosition(gb, reqMapItem, monsterData: monsterData);
    }

    /// <summary>
    /// Backing field for m_autoAddGBRoot. Unity's overloaded null check makes a destroyed root read
    /// as null, so the getter then searches again.
    /// </summary>
    private GameObject _m_autoAddGBRoot = null;
    /// <summary>
    /// Lazily finds the scene object named "AutoAdd" whenever the cached root is null. In real-time
    /// PVP the root is renamed, so once that cache is lost the search by name no longer finds it.
    /// </summary>
    private GameObject m_autoAddGBRoot
    {
        get
        {
            if (null == _m_autoAddGBRoot)
            {
                _m_autoAddGBRoot = GameObject.Find("AutoAdd");
            }
            return _m_autoAddGBRoot;
        }
        set
        {
            _m_autoAddGBRoot = value;
        }
    }
    public void InitAutoAddRoot()
    {
        // Reading the property here can itself trigger a search by name. After the cached root is
        // destroyed, the setter stores a second search result, which removes one more leftover
        // root before a new one is created.
        if (m_autoAddGBRoot != null)
        {
            GameObject.DestroyImmediate(m_autoAddGBRoot);
        }
        m_autoAddGBRoot = GameObject.Find("AutoAdd");
        if (m_autoAddGBRoot != null)
        {
            GameObject.DestroyImmediate(m_autoAddGBRoot);
        }
        // The new root parents every object placed through InitGBPosition, so calling this
        // destroys everything spawned under the previous root.
        m_autoAddGBRoot = new GameObject();
        m_autoAddGBRoot.name = "AutoAdd";
        // In real-time PVP state the root takes a different name, which the "AutoAdd" lookup in
        // the getter will not match.
        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            m_autoAddGBRoot.name = "Dradera3D_ui_window";
        }
    }
    public GameObject GetAutoAddRoot()
    {
        return m_autoAddGBRoot;
    }

    //初始化位置
    public void InitGBPosition(GameObject gb)
    {
        // Does nothing when either the object or the root is missing. Otherwise it reparents and
        // drops the object onto the ground, keeping its current x and z.
        if (gb != null && m_autoAddGBRoot != null)
        {
            Transform gbTrans = gb.transform;
            gbTrans.parent = m_autoAddGBRoot.transform;
            SetGBPosition(gbTrans);
        }
    }

    /// <summary>
    /// Places the object from the map item. It is parented first, then given the world position,
    /// the local rotation and the local scale, which is multiplied by m_modelScale when monsterData
    /// is given. Without a root the object is left untouched. is_adapt set to false skips the
    /// ground snap, which trigger boxes and line points use to keep the authored height.
    /// </summary>
    public void InitGBPosition(GameObject gb, ReqMapItem reqMapItem, bool is_adapt = true,MonsterData monsterData=null)
    {
        Transform gbTrans = gb.transform;
        if (m_autoAddGBRoot!=null)
        {
            gbTrans.parent = m_autoAddGBRoot.transform;
            gbTrans.position = new Vector3(reqMapItem.m_position.x, reqMapItem.m_position.y, reqMapItem.m_position.z);
            if (monsterData == null)
            {
                gbTrans.localScale = new Vector3(reqMapItem.m_scale.x, reqMapItem.m_scale.y, reqMapItem.m_scale.z);
            }
            else
            {
                // Example: a map scale of (1,2,1) with m_modelScale 1.5 gives a local scale of
                // (1.5,3,1.5).
                gbTrans.localScale = new Vector3(reqMapItem.m_scale.x, reqMapItem.m_scale.y, reqMapItem.m_scale.z) * monsterData.m_modelScale;
            }
            gbTrans.localEulerAngles = new Vector3(reqMapItem.m_rotation.x, reqMapItem.m_rotation.y, reqMapItem.m_rotation.z);

            if (is_adapt==false)
            {
                return;
            }
            SetGBPosition(gbTrans);
        }
    }

    private void SetGBPosition(Transform trans)
    {
        // The ray starts 30 units above the object and points straight down with a length of 100,
        // so it finds ground from 30 above to 70 below the object, and only on the "Ground" layer.
        // Example: an object at y=5 over ground at y=2 casts from y=35, hits at 2 and moves to
        // y=2. When nothing is hit the position stays as it was.
        Ray ray = new Ray(trans.position + new Vector3(0f, 30f, 0f), new Vector3(0f, -1f,0f));
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit, 100.0f, (1 << LayerMask.NameToLayer("Ground"))))
        {
            Vector3 newPosition = trans.position;
            newPosition.y = hit.point.y;
            trans.position = newPosition;
        }
    }

    /// <summary>
    /// Spawns the current helper friend as a scripted character standing in front of the boss. Its
    /// appearance data comes from a MysticInfo when IsMisteryOnfight is true, otherwise from an
    /// ExpeditionOpponent. The method returns early when there is no friend, no boss or no model.
    /// </summary>
    public void InitFriend(Creature bossCreature)
    {
        object curfriendBase = FriendSys.getInstance().GetCurrentFriend();
        if (curfriendBase == null)
        {
            return;
        }
        if (bossCreature == null)
        {
            return;
        }
        string modelName = "";
        int level = 1;
        int weaponID = 0;
        // -1 is the wing default that reaches the animator when the friend data is missing.
        int wing_adv = -1;
        int wing_lev = -1;
        bool wing_hide = false;
        string dragFxName = "";

        if (FriendSys.getInstance().IsMisteryOnfight())
        {
            MysticInfo info = (MysticInfo)FriendSys.getInstance().GetCurrentFriend();
            if (info != null)
            {
                modelName = CClothesSys.getClothesModelName(info.avatar);
                level = info.level;
                weaponID = info.weapon;
                wing_adv = info.wing_adv;
                wing_lev = info.wing_lev;
                wing_hide = info.wing_hide;
            }
        }
        else
        {//用于远征好友
            ExpeditionOpponent info = (ExpeditionOpponent)FriendSys.getInstance().GetCurrentFriend();
            if (info != null)
            {
                modelName = CClothesSys.getClothesModelName(info.basicInfo.avtar);
                EquipData weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, info.detailInfo, true, true);
                level = info.basicInfo.level;
                weaponID = weapon.m_equipID.equip_id;
                // When wing.use is 0 or equals wing.lev, the stored adv and lev are used.
                // Otherwise adv is derived by integer division: lev 37 gives adv 3.
                if (info.detailInfo.wing.use == 0 || info.detailInfo.wing.use == info.detailInfo.wing.lev)
                {
                    wing_adv = info.detailInfo.wing.adv;
                    wing_lev = info.detailInfo.wing.lev;
                }
                else
                {
                    wing_lev = info.detailInfo.wing.lev;
                    wing_adv = info.detailInfo.wing.lev / 10;
                }
                dragFxName = CFuWenSys.CheckDragBuffFxName(info.detailInfo);
            }
        }
        GameObject friendPlayerGb = null;
        if (null != modelName)
        {
            friendPlayerGb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, modelName, RessStorgeType.RST_Never, false);
        }

        // If the hero model fails to instantiate, no friend is created and no UI head data is
        // sent.
        if (friendPlayerGb == null)
        {
            return;
        }

        Transform rendererTrans = TortaDorUITools.GetTrans(friendPlayerGb.transform, "MeshRenderer");
        AnimMgr anim = TortaDorTools.GetOrAddComponent<AnimMgr>(friendPlayerGb);

        // The friend is placed only when the model has a "MeshRenderer" child and the root and the
        // boss transform exist. Otherwise it stays wherever the prefab put it.
        if (rendererTrans != null && m_autoAddGBRoot != null && bossCreature != null && bossCreature.transform != null)
        {
            //重新设置朋友坐标
            Transform friendTrans = friendPlayerGb.transform;
            friendTrans.parent = m_autoAddGBRoot.transform;
            friendTrans.localScale = Vector3.one;

            Transform bossTrans = bossCreature.transform;
            // The boss's yaw is turned into its forward vector on the XZ plane (sin, cos). The
            // friend stands EC_CardCreatureFollowDis units along it. Example: yaw 90° gives dir
            // (1,0,0), so the friend is placed that distance along +x from the boss.
            float angle = (bossTrans.localEulerAngles.y * Mathf.Deg2Rad);
            Vector3 dir = new Vector3(Mathf.Sin(angle), 0, Mathf.Cos(angle));
            Vector3 friendNewPos = bossTrans.position + (dir.normalized) * (ConstantsData.GetValue(EnumConstants.EC_CardCreatureFollowDis));
            friendTrans.position = friendNewPos;
            // The friend's yaw is the boss's minus 180, so it faces back toward the boss. Its
            // rotation is then set again as a pure yaw quaternion from that angle.
            friendTrans.localEulerAngles = new Vector3(0, bossTrans.localEulerAngles.y - 180, 0);
            Quaternion newQ = Quaternion.Euler(0, friendTrans.localEulerAngles.y, 0);
            friendTrans.localRotation = newQ;
        }

        FriendPlayerCtrl ctrl = TortaDorTools.GetOrAddComponent<FriendPlayerCtrl>(friendPlayerGb);
        AnimatorControllerMgr animController = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(friendPlayerGb);
        // The animator is set up as a non-self character with the friend's weapon, level, wing and
        // drag-effect values gathered above.
        animController.m_isSelf = false;
        animController.m_weapon = new EquipData(weaponID, 0);
        animController.m_level = level;

        animController.m_wingAdv = wing_adv;
        animController.m_wingLev = wing_lev;
        animController.m_wingHide = wing_hide;
        animController.m_fuwenDragFxName = dragFxName;


        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        string guildName = "";
        // The default name is a text-table entry. Only the expedition branch below replaces the
        // name, guild, VIP and title, so a mystic friend keeps these defaults.
        string otherFriendName = TextData.GetText(400460);
        int VipLevel = 0;
        int titleID = 0;

        bool hideTitle = false;
        if (FriendSys.getInstance().IsMisteryOnfight())
        {
            MysticInfo misteryManOpponent = (MysticInfo)FriendSys.getInstance().GetCurrentFriend();
            ResAvatar res = (ResAvatar)resSys.GetEntry<ResAvatarList>(misteryManOpponent.avatar);
            if(res!=null)
            {
            animController.RoleSex = res.sex;
            }
        }
        else
        {
            ExpeditionOpponent opponent = (ExpeditionOpponent)FriendSys.getInstance().GetCurrentFriend();
            if(opponent!=null)
            {
            ResAvatar res = (ResAvatar)resSys.GetEntry<ResAvatarList>(opponent.basicInfo.avtar);
            if(res!=null)
            {
            animController.RoleSex = res.sex;
            }
            guildName = opponent.basicInfo.guildName;
            otherFriendName = opponent.basicInfo.name;
            VipLevel = opponent.basicInfo.vip;
            if (opponent.detailInfo.titleInfo != null)
            {
                titleID = opponent.detailInfo.titleInfo.current;
                // A titleInfo.hide value of 1 hides the title; any other value shows it.
                hideTitle = opponent.detailInfo.titleInfo.hide == 1 ? true : false;
            }
        }
        }

        CFriend friendCreature = TortaDorTools.GetOrAddComponent<CFriend>(friendPlayerGb);
        // A camera rig is created for the friend and bound to its transform before the friend and
        // controller are initialised.
        GameObject friendPlayerCameraGb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, "CameraAnimatorMgr", RessStorgeType.RST_Never, false);
        if (friendPlayerCameraGb != null)
        {
            MoveCameraEvent camera = friendPlayerCameraGb.AddComponent<MoveCameraEvent>();
            camera.Init(friendPlayerGb.transform);
        }
        friendCreature.Init();
        ctrl.InitFriendInScene();

        // Head data for the UI. m_nameTrans is left null and the friend creature is attached, then
        // the data is sent immediately as a UI_Msg_AddPlayerMonsterHeadData event.
        CFightInfoSys.CEnemyMonsterData monsterdata = new CFightInfoSys.CEnemyMonsterData();
        monsterdata.m_nameTrans = null;
        monsterdata.m_creature = friendCreature;
        monsterdata.m_name = otherFriendName;
        monsterdata.m_guildName = guildName;
        monsterdata.m_VIPLevel = VipLevel;
        monsterdata.m_titleID = titleID;
        monsterdata.m_hideTitle = hideTitle;

        EventSys eventsys = GameRoot.GetGameSystem<EventSys>();
        eventsys.AddEventNow(EEventType.UI_Msg_AddPlayerMonsterHeadData, monsterdata);
    }

    /// <summary>
    /// 关卡触发点物体
    /// </summary>
    public void InitGuiyuObject()
    {
        GameObject gb = null;
        // Each of the two point types gets its own prefab and trigger component, initialised with
        // the item's id, trigger type, pass, batch and trigger time. Both are placed without
        // ground snapping, so the authored height is kept.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_GuiyuStarisTrigger) && i < m_reqMapItemDic[PointType.PT_GuiyuStarisTrigger].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_GuiyuStarisTrigger][i];
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "guiyuloutitriggerbox", RessStorgeType.RST_Never);
            TortaDorTools.GetOrAddComponent<StarisTriggerCollider>(gb).Init(reqMapItem.m_id, reqMapItem.m_triggerType, reqMapItem.m_pass, reqMapItem.m_batch, reqMapItem.m_triggerTime);
            InitGBPosition(gb, reqMapItem, false);
        }
        
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_GuiyuElevaltorTrigger) && i < m_reqMapItemDic[PointType.PT_GuiyuElevaltorTrigger].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_GuiyuElevaltorTrigger][i];
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "guiyuElevaltortirgger", RessStorgeType.RST_Never);
            TortaDorTools.GetOrAddComponent<SceneTriggerObjectBinder>(gb).Init(reqMapItem.m_id, reqMapItem.m_triggerType, reqMapItem.m_pass, reqMapItem.m_batch, reqMapItem.m_triggerTime);
            InitGBPosition(gb, reqMapItem, false);
        }
    }


    /// <summary>
    /// 关卡触发点物体
    /// </summary>
    public void InitTriggerData()
    {

        GameObject gb = null;
        // Each scene trigger is skipped when its prefab fails to load. It is positioned without
        // ground snapping before TriggerController.Init receives the id, pass and batch.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.SceneTriggerId) && i < m_reqMapItemDic[PointType.SceneTriggerId].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.SceneTriggerId][i];
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "scenetrigger", RessStorgeType.RST_Never);
            if (gb != null && reqMapItem != null)
            {
                TriggerController ctrl = TortaDorTools.GetOrAddComponent<TriggerController>(gb);
                InitGBPosition(gb, reqMapItem, false);
                ctrl.Init(reqMapItem.m_id, reqMapItem.m_pass, reqMapItem.m_batch);
            }
        }
    }

    /// <summary>
    /// 关卡触发点物体
    /// </summary>
    public void InitTriggerCollider()
    {

        GameObject gb = null;
        // Trigger colliders get pass, batch and trigger type, and keep the map height because
        // ground snapping is off.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.SceneTriggerCollider) && i < m_reqMapItemDic[PointType.SceneTriggerCollider].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.SceneTriggerCollider][i];
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "SceneTriggerCollider", RessStorgeType.RST_Never);
            TortaDorTools.GetOrAddComponent<TriggerCollider>(gb).Init(reqMapItem.m_pass, reqMapItem.m_batch, reqMapItem.m_triggerType);
            InitGBPosition(gb, reqMapItem, false);

        }
    }


    /// <summary>
    /// 检查关卡是否有传送门
    /// </summary>
    public bool CheckPortal(int pass)
    {
        // Because InitPortal stores pass + 1, this returns true for pass p when a level-1 portal
        // sits in pass p - 1. InitFubenDoor relies on that, so InitPortal has to run before
        // initDoor.
        if (m_portalDic.ContainsKey(pass))
        {
            return true;
        }
        return false;
    }
    public void InitPortal()
    {
        if (!m_reqMapItemDic.ContainsKey(PointType.PT_Portal)) return;
        List<ReqMapItem> reqMapItemList = m_reqMapItemDic[PointType.PT_Portal];
        List<bool> isPortalToChapterLs = new List<bool>();

        //一次循环确定哪些传送门只是单一说明性质的
        for (int i = 0; i < reqMapItemList.Count; i++)
        {
            bool temp = false;
            for (int j = 0; j < reqMapItemList.Count; j++)
            {
                if (reqMapItemList[i].m_portalData.m_toPortalID == reqMapItemList[j].m_portalData.m_id)
                {
                    temp = true;
                    break;
                }
            }
            isPortalToChapterLs.Add(temp);
        }


        for (int i = 0; i < reqMapItemList.Count; i++)
        {
            ReqMapItem reqMapItem = reqMapItemList[i];

            GameObject gb = null;
            // Level-1 portals use the Portal_guiyu prefab and are recorded in m_portalDic under
            // the next pass. All other levels use the plain Portal prefab and are not recorded.
            if (reqMapItem.m_level == 1)
            {
                if (!m_portalDic.ContainsKey(reqMapItem.m_pass + 1))
                {
                    m_portalDic.Add(reqMapItem.m_pass + 1, reqMapItem.m_id);
                }
                gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Portal_guiyu", RessStorgeType.RST_Never);
            }
            else
            {
                gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Portal", RessStorgeType.RST_Never);
            }
            InitGBPosition(gb, reqMapItem);
            // GetComponent searches only gb itself, so CPortal is added to gb. The object needs a
            // Collider for this line to work.
            CPortal portal = TortaDorTools.GetOrAddComponent<CPortal>(gb.GetComponent<Collider>().gameObject);
            portal.Init(reqMapItem.m_portalData, gb, pass: reqMapItem.m_pass, level: reqMapItem.m_level, batch: reqMapItem.m_batch, hastarget: isPortalToChapterLs[i]);
            // Only level-0 portals get a PortalCollider, placed on their "Cube" child.
            if (reqMapItem.m_level == 0)
            {
                TortaDorTools.GetOrAddComponent<PortalCollider>(TortaDorUITools.GetTrans(gb.transform, "Cube").gameObject);
            }
            GameTargetManager.CreateInstance().AddPortal(portal);
            // Each game mode receives the portal only when its data says it has a portal target.
            // The team mode also switches on the portal's BoxCollider.
            if (GameState.GetGameType() == GameType.TYPE_WorldBoss && reqMapItem.m_portalData.m_hasPortalTarget)
            {
                WorldBossSys.Instance.InitPortal(portal);
            }

            if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity && reqMapItem.m_portalData.m_hasPortalTarget)
            {
                CGuildWarSys.Instance.InitPortal(portal);
            }
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen && reqMapItem.m_portalData.m_hasPortalTarget)
            {
                CTeamFuBenSys.Instance.InitPortal(portal, reqMapItem.m_portalData.m_id);
                BoxCollider boxColli = gb.GetComponent<BoxCollider>();
                if (boxColli != null)
                {
                    boxColli.enabled = true;
                }
            }

        }
    }

    //世界boss场景npc位置
    public void InitWorldBossNPC()
    {
        if (GameState.GetGameType() != GameType.TYPE_WorldBoss)
        {
            return;
        }
        // Only the scene manager's fields are set here; no object is spawned. With several items
        // the last one wins, and the scale is fixed at 1.5 whatever the map says.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_WorldBossNPC) && i < m_reqMapItemDic[PointType.PT_WorldBossNPC].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_WorldBossNPC][i];
            SceneManager.Instance.m_worldBossNPCPoint = new Vector3(reqMapItem.m_position.x, reqMapItem.m_position.y, reqMapItem.m_position.z);
            SceneManager.Instance.m_worldBossNPCEuler = new Vector3(reqMapItem.m_rotation.x, reqMapItem.m_rotation.y, reqMapItem.m_rotation.z);
            SceneManager.Instance.m_worldBossNPCScale = 1.5f;
        }
    }

    public bool CheckStropTriggerByPassAndBatch(int pass, int batch)
    {
        // Example: pass 2, batch 5 gives key 2005, matching the key that initStropTriggerBox
        // writes.
        int key = pass * 1000 + batch;
        if (m_isHaveStropTrigger.ContainsKey(key))
        {
            return true;
        }
        return false;
    }

    public Transform getStropTriggerTransByPassAndBatch(int pass, int batch)
    {
        // Returns null when no trigger box was registered for that pass and batch.
        if (CheckStropTriggerByPassAndBatch(pass, batch))
        {
            return m_isHaveStropTrigger[pass * 1000 + batch];
        }
        return null;
    }

    public void initStropTriggerBox()
    {
        GameObject gb = null;
        // Every box is made a trigger and placed at its map height. Only the first box per pass
        // and batch goes into m_isHaveStropTrigger, which InitFubenDoor later reads.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_StropTriggerBox) && i < m_reqMapItemDic[PointType.PT_StropTriggerBox].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_StropTriggerBox][i];
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "StropTriggerBox", RessStorgeType.RST_Never);
            gb.transform.GetComponent<BoxCollider>().isTrigger = true;
            TortaDorTools.GetOrAddComponent<StropTriggerBoxColider>(gb).InitPara(reqMapItem.m_pass, reqMapItem.m_batch);
            InitGBPosition(gb, reqMapItem, false);
            if (!m_isHaveStropTrigger.ContainsKey(reqMapItem.m_pass * 1000 + reqMapItem.m_batch))
            {
                m_isHaveStropTrigger.Add(reqMapItem.m_pass * 1000 + reqMapItem.m_batch, gb.transform);
            }
        }
        // The auto-attack search event is posted even when the map has no trigger boxes.
        EventSys.Instance.AddEventNow(EEventType.AutoAttackSearchStropTrigger, true);
    }

    public void initJumpTriggerBox()
    {
        if (!m_reqMapItemDic.ContainsKey(PointType.PT_JumpTriggerBox))
        {
            return;
        }
        GameObject gb = null;
        // Reuses the StropTriggerBox prefab but attaches a jump collider with the item's
        // destination point. These boxes are not added to m_isHaveStropTrigger.
        for (int i = 0; i < m_reqMapItemDic[PointType.PT_JumpTriggerBox].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_JumpTriggerBox][i];
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "StropTriggerBox", RessStorgeType.RST_Never);
            gb.transform.GetComponent<BoxCollider>().isTrigger = true;
            JumpTriggerBoxColider jumpCollider = TortaDorTools.GetOrAddComponent<JumpTriggerBoxColider>(gb);
            Vector3 destPoint = new Vector3(reqMapItem.m_jumpDestPoint.x, reqMapItem.m_jumpDestPoint.y, reqMapItem.m_jumpDestPoint.z);
            jumpCollider.InitPara(reqMapItem.m_pass, reqMapItem.m_batch, destPoint);
            InitGBPosition(gb, reqMapItem, false);
        }
    }

    public void initStropDoorFlag()
    {
        // Posts one UI_Msg_UpdateStropFlag event per stored trigger box whose object still exists,
        // so it only has an effect after initStropTriggerBox.
        foreach (Transform trans in m_isHaveStropTrigger.Values)
        {
            if (trans != null && trans.gameObject != null)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateStropFlag, trans.gameObject);
            }
        }
    }

    public List<Transform> getLinePointByPassBatch(int pass, int batch)
    {
        // Example: pass 3, batch 2 looks up key 302. A missing key returns a new empty list, so
        // anything added to that list is not stored.
        int key = pass * 100 + batch;
        if (LinePointDic.ContainsKey(key))
        {
            return LinePointDic[key];
        }
        return new List<Transform>();
    }

    public void initLinePoint()
    {
        GameObject gb = null;
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_LinePoint) && i < m_reqMapItemDic[PointType.PT_LinePoint].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_LinePoint][i];
            // Line points are empty GameObjects with no prefab. They are placed at the map
            // position without ground snapping.
            gb = new GameObject();
            gb.name = "Line_Point";
            InitGBPosition(gb, reqMapItem, false);
            // Each point is lowered 2.4 units below its map position; a map y of 10 ends at 7.6.
            gb.transform.position = gb.transform.position + new Vector3(0f, -2.4f, 0f);
            int key = reqMapItem.m_pass * 100 + reqMapItem.m_batch;
            if (LinePointDic.ContainsKey(key))
            {
                LinePointDic[key].Add(gb.transform);
            }
            else
            {
                LinePointDic[key] = new List<Transform>();
                LinePointDic[key].Add(gb.transform);
            }
        }
    }

    public void initBeautyGirlLevelBroken()
    {
        // Earlier registrations are cleared first, so calling this again does not pile up
        // duplicates in GameTargetManager.
        GameTargetManager.CreateInstance().ClearBeautyGirlBroken();
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_BeautyGirlBroken) && i < m_reqMapItemDic[PointType.PT_BeautyGirlBroken].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_BeautyGirlBroken][i];
            GameObject gb = null;
            GameTargerData gameTargetData = new GameTargerData();
            MonsterData monsterData = null;
            // In TYPE_BeautyGirl1 the level comes from the current money activity; otherwise it
            // comes from the map item.
            if (GameState.GetGameType() == GameType.TYPE_BeautyGirl1)
            {
                CMoneyActivitySys.CMoneyActivityItem data = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
                monsterData = new MonsterData(reqMapItem.m_id, data.m_monsterLevel);
            }
            else
            {
                monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level);
            }
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, monsterData.m_modelPath, RessStorgeType.RST_Never);
            CBeautyGrilBroken ctrl = TortaDorTools.GetOrAddComponent<CBeautyGrilBroken>(gb);
            Transform rendererTrans = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
            if (rendererTrans != null)
            {
                TortaDorTools.GetOrAddComponent<ShaderController>(rendererTrans.gameObject);
            }
            TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
            TortaDorTools.GetOrAddComponent<BeautyGrilBrokenAIController>(gb);
            // The controller is initialised before InitCreture registers and places the object,
            // and it is added to GameTargetManager last.
            ctrl.Init(monsterData, reqMapItem.m_pass, reqMapItem.m_batch);
            InitCreture(gb, reqMapItem, monsterData);
            GameTargetManager.CreateInstance().AddBeautyGirlBroken(ctrl);
        }
    }

    public void initBeautyGirlTombStone()
    {
        // Scans all PT_Monster items but spawns only those whose MonsterData has the
        // seal-tombstone AI. Index i counts within the PT_Monster list. The activity level applies
        // only in the protect-girl fight type.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Monster) && i < m_reqMapItemDic[PointType.PT_Monster].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_Monster][i];
            GameTargerData gameTargetData = new GameTargerData();
            MonsterData monsterData = null;
            if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl)
            {
                CMoneyActivitySys.CMoneyActivityItem data = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
                monsterData = new MonsterData(reqMapItem.m_id, data.m_monsterLevel, reqMapItem, 1);
            }
            else
            {
                monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level, reqMapItem);
            }
            if (monsterData.m_aiType == (int)MonsterData.MonsterAIType.MAT_SEAL_TOMBSTONE)
            {
                InitMonsterCommom(monsterData, reqMapItem, false, i);
            }
        }
    }

    public void initGuildFuBenCityDoor()
    {
        // Spawns at most one object: the first PT_Monster item that is boss quality with the
        // MAT_FUBENCITYGATE AI, after which the method returns. In guild fuben the HP comes from
        // the guild level data.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Monster) && i < m_reqMapItemDic[PointType.PT_Monster].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_Monster][i];
            GameTargerData gameTargetData = new GameTargerData();
            MonsterData monsterData = null;
            if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
            {
                GuildSys.CGuildFuBenLevel bendData = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
                monsterData = new MonsterData(reqMapItem.m_id, bendData.m_monsterLevel, reqMapItem, 1);
                monsterData.m_maxHP = bendData.m_BossHP;
                monsterData.m_currentHP = bendData.m_BossRemainHP;
            }
            else
            {
                monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level, reqMapItem);
            }
            if (monsterData.m_quality >= Constants.BOSS_MIN_QUALITY && monsterData.m_aiType == (int)MonsterData.MonsterAIType.MAT_FUBENCITYGATE)
            {
                InitMonsterCommom(monsterData, reqMapItem, false, i);
                return;
            }
        }
    }

    public void initGuildFuBenTouShiChe()
    {
        // The first loop spawns each NPC at level 1 with the chosen difficulty, registers it and
        // gives it a camera rig. Its scale is then forced to 0.8, replacing the map scale
        // InitCreture applied.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_NPC) && i < m_reqMapItemDic[PointType.PT_NPC].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_NPC][i];
            GameObject gb = null;
            GameTargerData gameTargetData = new GameTargerData();
            MonsterData monsterData = new MonsterData(reqMapItem.m_id, 1, reqMapItem, GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
            monsterData.SetNpcFlag(true);
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath, RessStorgeType.RST_Never);
            gb.SetActive(true);
            TouShiCheAttackCityCreature touShiChe = TortaDorTools.GetOrAddComponent<TouShiCheAttackCityCreature>(gb);
            TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
            TortaDorTools.GetOrAddComponent<ShaderController>(TortaDorUITools.GetTrans(gb.transform, "MeshRenderer").gameObject);
            TortaDorTools.GetOrAddComponent<TouShiCheAttackCityAIController>(gb);
            Transform weaponTrans = TortaDorUITools.GetTrans(gb.transform, "Bon_Weapon");
            if (weaponTrans != null && TortaDorTools.GetComponent<BoxCollider>(weaponTrans.gameObject) != null)
            {
                TortaDorTools.GetOrAddComponent<AttackItemCtrl>(weaponTrans.gameObject);
                TortaDorTools.GetOrAddComponent<AttackCollision>(weaponTrans.gameObject);
            }
            InitCreture(gb, reqMapItem, null);

            GameObject npcCameraGb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, "CameraAnimatorMgr", RessStorgeType.RST_Never);
            NPCMoveCameraEvent npccamera = npcCameraGb.AddComponent<NPCMoveCameraEvent>();
            npccamera.Init(gb.transform);

            touShiChe.Init(monsterData);
            gb.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            gb.tag = "NPC";
        }
        // The second loop spawns every boss-quality PT_Monster with the guild level's HP and
        // remaining HP. It reads the guild data whatever the fight type is.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Monster) && i < m_reqMapItemDic[PointType.PT_Monster].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_Monster][i];
            GuildSys.CGuildFuBenLevel bendData = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
            MonsterData monsterData = new MonsterData(reqMapItem.m_id, bendData.m_monsterLevel, reqMapItem, 1);
            monsterData.m_maxHP = bendData.m_BossHP;
            monsterData.m_currentHP = bendData.m_BossRemainHP;
            if (monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
            {
                InitMonsterCommom(monsterData, reqMapItem, false, i);
            }
        }
    }

    public void initGuildFuBenBoss()
    {
        // Spawns only boss-quality PT_Monster items. The guild HP overrides apply only when the
        // fight type is TYPE_Guild_FuBen.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Monster) && i < m_reqMapItemDic[PointType.PT_Monster].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_Monster][i];
            GameTargerData gameTargetData = new GameTargerData();
            MonsterData monsterData = null;
            if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
            {
                GuildSys.CGuildFuBenLevel bendData = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
                monsterData = new MonsterData(reqMapItem.m_id, bendData.m_monsterLevel, reqMapItem, 1);
                monsterData.m_maxHP = bendData.m_BossHP;
                monsterData.m_currentHP = bendData.m_BossRemainHP;
            }
            else
            {
                monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level, reqMapItem);
            }
            if (monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
            {
                InitMonsterCommom(monsterData, reqMapItem, false, i);
            }
        }
    }

    //以npc表为准
    public void initNPC()
    {
        // The level comes from the current fuben level data in fuben fights and from the map item
        // otherwise. The difficulty is always the fuben system's selected one.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_NPC) && i < m_reqMapItemDic[PointType.PT_NPC].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_NPC][i];
            GameObject gb = null;
            GameTargerData gameTargetData = new GameTargerData();
            MonsterData monsterData = null;
            if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
            {
                CFuBenSys.CFuBenLevel bendData = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
                monsterData = new MonsterData(reqMapItem.m_id, bendData.m_monsterLevel, reqMapItem, GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
            }
            else
            {
                monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level, reqMapItem, GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
            }
            monsterData.SetNpcFlag(true);
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath, RessStorgeType.RST_Never);
            // Fallback chain for a missing model: the monster table's modelPath for this id is
            // tried next, then a fixed prefab.
            if (gb == null)
            {
                Debug.LogError("GameStateTool.initNPC(),找不到NPC模型  modelPath:" + monsterData.m_modelPath);
                ResMonster res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(reqMapItem.m_id) as ResMonster;
                gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, res.modelPath, RessStorgeType.RST_Never);
                if (gb == null)
                {
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, "monster_boss_tangseng", RessStorgeType.RST_Never);
                }
            }

            WindowRoot.SetLayer(gb, 8);
            gb.SetActive(true);


            TortaDorTools.InitMonsterAnimator(gb, gb.name, PlayerAnimatorType.All);
            // In both BeautyGirl types the NPC is only placed, animated, tagged and given an
            // attached effect; it is neither registered nor initialised. The return ends the loop,
            // so only the first NPC item is spawned.
            if (GameState.GetGameType() == GameType.TYPE_BeautyGirl1 || GameState.GetGameType() == GameType.TYPE_BeautyGirl2)
            {
                InitGBPosition(gb, reqMapItem);
                         
                TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
                gb.tag = "NPC";

                GameObject gameObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "fx_fengying_diaochang", RessStorgeType.RST_Never);
                gameObj.transform.parent = gb.transform;
                gameObj.transform.localScale = Vector3.one;
                gameObj.transform.localPosition = Vector3.zero;
                return;
            }
            else
            {
                // For other modes: NPC controller, animation, shader on the renderer and NPC AI,
                // plus weapon attack parts when "Bon_Weapon" has a BoxCollider. InitCreture runs
                // before npcCtrl.Init, and a camera rig is bound to the NPC.
                CNpcPeople npcCtrl = TortaDorTools.GetOrAddComponent<CNpcPeople>(gb);

                TortaDorTools.GetOrAddComponent<AnimMgr>(gb);

                Transform rendererTrans = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
                if (rendererTrans != null)
                {
                    TortaDorTools.GetOrAddComponent<ShaderController>(rendererTrans.gameObject);
                }
                TortaDorTools.GetOrAddComponent<NpcAIController>(gb);
                Transform weaponTrans = TortaDorUITools.GetTrans(gb.transform, "Bon_Weapon");
                if (weaponTrans != null && TortaDorTools.GetComponent<BoxCollider>(weaponTrans.gameObject) != null)
                {
                    TortaDorTools.GetOrAddComponent<AttackItemCtrl>(weaponTrans.gameObject);
                    TortaDorTools.GetOrAddComponent<AttackCollision>(weaponTrans.gameObject);
                }

                InitCreture(gb, reqMapItem, null);

                GameObject npcCameraGb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, "CameraAnimatorMgr", RessStorgeType.RST_Never);
                NPCMoveCameraEvent npccamera = npcCameraGb.AddComponent<NPCMoveCameraEvent>();
                npccamera.Init(gb.transform);

                npcCtrl.Init(monsterData);
                gb.tag = "NPC";
            }
        }
    }

    public void InitHideMonster(ReqMapItem reqMapItem)
    {
        GameTargerData gameTargetData = new GameTargerData();
        // Runs only for a PT_HideMonster item in the current pass and batch. Each matching entry
        // in the fight's hidden-monster list with a non-zero id is spawned at this item's
        // position, with isHide set and index 0.
        if (reqMapItem.m_pointType == (sbyte)PointType.PT_HideMonster && GameState.instance.m_state.batch == reqMapItem.m_batch && GameState.instance.m_state.pass == reqMapItem.m_pass)
        {
            List<HideMonster> hidemonsterList = GameRoot.GetGameSystem<CFightInfoSys>().getHideMonsterList();

            for (int i = 0; i < hidemonsterList.Count; i++)
            {
                if (hidemonsterList[i].pass == GameState.instance.m_state.pass && hidemonsterList[i].batch == GameState.instance.m_state.batch && hidemonsterList[i].id != 0)
                {
                    MonsterData hideMonsterData = null;
                    // In fuben fights hidden monsters take the fuben level's monster level;
                    // otherwise they take the map item's level.
                    if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
                    {
                        CFuBenSys.CFuBenLevel bendData = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
                        hideMonsterData = new MonsterData(hidemonsterList[i].id, bendData.m_monsterLevel, reqMapItem, GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
                    }
                    else
                    {
                        hideMonsterData = new MonsterData(hidemonsterList[i].id, reqMapItem.m_level, reqMapItem, GameRoot.GetGameSystem<CFuBenSys>().m_selectDiffcult);
                    }
                    InitMonsterCommom(hideMonsterData, reqMapItem, true, 0);
                }
            }
        }
    }

    /// <summary>
    /// //处理国战玩家位置
    /// </summary>
    public void InitRTPVPPlayer(tools.MapData.ReqMapItem rmi)
    {
        RealTimePVPSys.Instance.m_data.AddMapPosition(rmi);
    }
    public void InitRTPVPSafeAreaDoor()
    {
        // Each safe-area door is placed with ground snapping. CSafeAreaDoor goes on its "collider"
        // child, and the door object is registered with the real-time team fuben system.
        if (m_reqMapItemDic.ContainsKey(PointType.PT_RTPVPSafeAreaDoor))
        {
            for (int i = 0; i < m_reqMapItemDic[PointType.PT_RTPVPSafeAreaDoor].Count; i++)
            {
                GameObject gameObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "RTPVP_DOOR", RessStorgeType.RST_Never);
                InitGBPosition(gameObj, m_reqMapItemDic[PointType.PT_RTPVPSafeAreaDoor][i]);
                TortaDorTools.GetOrAddComponent<CSafeAreaDoor>(TortaDorUITools.GetTrans(gameObj.transform, "collider").gameObject);
                //以下添加到关卡过关门里面
                RealTimeTeamFubenSys.Instance.AddSafeDoor(gameObj);
            }
        }
    }
    /// <summary>
    /// The current player object. InitPlayerByMapItem destroys and replaces it, and the dragon AI
    /// in InitMonsterCommom targets it.
    /// </summary>
    private GameObject m_playerGB=null;
    public GameObject GetPlayerGB()
    {
        return m_playerGB;
    }

    public CPlayer initPlayer()
    {
        // In real-time PVP all transfer points are registered first. On the battle-war map every
        // player point is registered and the player spawns at the first one. Elsewhere the points
        // are registered and the player spawns at the point whose m_id equals this account's
        // m_index. Either way the result is null when no point fits.
        if (GameState.GetGameType() == GameType.TYPE_RTPVP)//实时国战怪物
        {
            if (m_reqMapItemDic.ContainsKey(PointType.PT_RTPVPTransferPoint))
            {
                if (RealTimePVPSys.Instance.m_data !=null)
                {
                    List<tools.MapData.ReqMapItem> list = m_reqMapItemDic[PointType.PT_RTPVPTransferPoint];
                    if (list != null)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            RealTimePVPSys.Instance.m_data.AddTransferPoint(list[i]);
                        }
                    }
                }
            }
            if (RealTimePVPSys.Instance.CheckIsBattleWar())//只在战略要地里出生
            {
                if (m_reqMapItemDic.ContainsKey(PointType.PT_RTPVPPlayer))
                {
                    List<tools.MapData.ReqMapItem> list = m_reqMapItemDic[PointType.PT_RTPVPPlayer];
                    if (list != null)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            InitRTPVPPlayer(list[i]);
                        }
                        if (list.Count > 0)
                        {
                            return InitPlayerByMapItem(list[0]);
                        }
                    }
                }
                return null;
            }
            else//在非战略要地其他区域出生
            {
                if (m_reqMapItemDic.ContainsKey(PointType.PT_RTPVPPlayer))
                {
                    List<tools.MapData.ReqMapItem> list = m_reqMapItemDic[PointType.PT_RTPVPPlayer];
                    if (list != null)
                    {
                        if (RealTimePVPSys.Instance.m_data != null)
                        {
                            for (int i = 0; i < list.Count; i++)
                            {
                                InitRTPVPPlayer(list[i]);
                            }
                            for (int i = 0; i < list.Count; i++)
                            {
                                if (RealTimePVPSys.Instance.m_data.GetPlayerByRid(CAccMgr.Instance.RID).m_index == list[i].m_id)
                                {
                                    return InitPlayerByMapItem(list[i]);
                                }
                            }
                        }
                    }
                }
                return null;

            }
        }
        else//PTE和实时组队PVP
        {
            // The loop returns on its first pass, so the player spawns only at the first PT_Player
            // item. With no such item the result is null.
            for (int i = 0; (m_reqMapItemDic.ContainsKey(PointType.PT_Player) && i < m_reqMapItemDic[PointType.PT_Player].Count); i++)
            {
                ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_Player][i];
                return InitPlayerByMapItem(reqMapItem);
            }
        }
        return null;
    }
    private CPlayer InitPlayerByMapItem(tools.MapData.ReqMapItem reqMapItem)
    {
        // Any previous player object is destroyed first, so only one player object exists at a
        // time.
        if(m_playerGB!=null)
        {
            ResourceAdaptImp.Instance.DestroyQuick(RessType.RT_Hero, "Player", m_playerGB);
            m_playerGB = null;
        }
        GameTargerData gameTargetData = new GameTargerData();
        string name = "";
        // A cut scene uses a fixed model; otherwise the current clothes model is used. On the
        // country border the "_di" suffix is appended, so a model name N becomes N_di.
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            name = "houzi_01";
        }
        else
        {
            name = GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName();
        }

        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            name = name + "_" + "di";
        }

        m_playerGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, name, ResourceMgr.GetCacheStoreType());

        if (m_playerGB != null)
        {
            m_playerGB.name = "Player";
            m_playerGB.tag = "Player";
            Transform renderer = TortaDorUITools.GetTrans(m_playerGB.transform, "MeshRenderer");
            TortaDorTools.GetOrAddComponent<ShaderController>(renderer.gameObject);
            TortaDorTools.GetOrAddComponent<AnimMgr>(m_playerGB);
            TortaDorTools.GetOrAddComponent<PlayerController>(m_playerGB);

            // Set-up order: shader, animation, controller, then the animator as the self character
            // with the account's sex. CPlayer.Init(true) runs before auto-attack is re-initialised
            // with the new player.
            AnimatorControllerMgr animController = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(m_playerGB);
            animController.RoleSex = CAccMgr.Instance.Sex;
            animController.m_isSelf = true;
            CPlayer playerCtrl = TortaDorTools.GetOrAddComponent<CPlayer>(m_playerGB);
            playerCtrl.Init(true);

            AutoAttackSys.instance.ReInit(playerCtrl);

            // Registers the player as PT_Player whatever the item's own type, and drops it onto
            // the ground.
            InitCreture(m_playerGB, reqMapItem, null, PointType.PT_Player);
            //目前只有国战有这么做
            if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsCountryBorder())
            {
                TortaDorTools.GetOrAddComponent<NavMeshAgent>(m_playerGB);
                TortaDorTools.GetOrAddComponent<SceneCountrySelf>(m_playerGB);
            }

            // The camera prefab name depends on the LocalSys flag. The rig is bound to the
            // player's transform.
            string camerName = LocalSys.Instance.IsOverSeaSmallIOSPrePublish() ? "CameraAnimatorMgr_TW" : "CameraAnimatorMgr";
            GameObject playerCameraGb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, camerName, RessStorgeType.RST_Never);
            MoveCameraEvent camera = playerCameraGb.AddComponent<MoveCameraEvent>();
            camera.Init(m_playerGB.transform);

            // Guild inspire is enabled only outside cut scenes, by whichever guild system matches
            // the current fight or game type.
            if (!CutSceneSys.Instance.CheckIsInCutScene())
            {
                if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
                {
                    GameRoot.GetGameSystem<GuildSys>().EnableGuildInspire(playerCtrl);
                }
                else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
                {
                    CGuildWarSys.Instance.EnableGuildInspire(playerCtrl);
                }
            }

            return playerCtrl;
        }
        return null;
    }

    /// <summary>
    /// Shared spawn path for a monster from its MonsterData. It returns null at once if the prefab
    /// fails to load. Otherwise it enables colliders, sets up weapon and shader parts, adds the AI
    /// controller for m_aiType, and then runs one of three set-ups: helper card, regular monster,
    /// or city gate. Traps finish their set-up inside the switch. The helper flag is passed through
    /// to the asset loader.
    /// </summary>
    public virtual GameObject InitMonsterCommom(MonsterData monsterData, ReqMapItem reqMapItem, bool isHide, int index, PVPTeam team_id=PVPTeam.self, float buffCardDamage = 1.0f)
    {
        GameObject gb = null;
        string name = null;
        gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath, RessStorgeType.RST_Never, (monsterData.m_type==(sbyte)MonsterData.MonsterType.MT_HELPER));
        StringBuilder sb = new StringBuilder("Monster_");
        if (gb == null)
        {
            return null;
        }
        // The instance's name is kept for InitMonsterAnimator calls in the switch below.
        name = gb.name;
        gb.SetActive(true);
        if (isHide)
        {
            sb.Append(monsterData.m_ID);
            sb.Append("_");
            sb.Append(monsterData.m_quality);
            sb.Append("_");
            sb.Append(monsterData.m_level);
            sb.Append("_hide_");
            sb.Append(GameState.instance.m_state.pass);
        }
        else
        {
            sb.Append(monsterData.m_ID);
            sb.Append("_");
            sb.Append(monsterData.m_quality);
            sb.Append("_");
            sb.Append(monsterData.m_level);
            sb.Append("_");
            sb.Append(index);
        }

        {
            AnimMgr anim = TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
            // GetComponentsInChildren skips inactive children by default, so only colliders on
            // active objects are switched on.
            foreach (Collider item in gb.GetComponentsInChildren<Collider>())
            {
                item.enabled = true;
            }
        }
        {
            Transform weaponTrans = TortaDorUITools.GetTrans(gb.transform, "Bon_Weapon");
            if (weaponTrans != null && TortaDorTools.GetComponent<BoxCollider>(weaponTrans.gameObject) != null)
            {
                TortaDorTools.GetOrAddComponent<AttackItemCtrl>(weaponTrans.gameObject);
                TortaDorTools.GetOrAddComponent<AttackCollision>(weaponTrans.gameObject);
            }

            Transform rendererTrans;
            // Only guild-destroy city-gate bosses get this: up to three children named
            // "Citygate_Attackdoor1" to "3" each have their MeshRenderer put under a
            // ShaderController.
            if (GameState.GetGameType() == GameType.TYPE_GuildDestroy && monsterData.m_quality >= Constants.BOSS_MIN_QUALITY && monsterData.m_aiType == (sbyte)MonsterData.MonsterAIType.MAT_FUBENCITYGATE)
            {
                for (int i = 1; i <= 3; ++i)
                {
                    rendererTrans = TortaDorUITools.GetTrans(gb.transform, "Citygate_Attackdoor" + i);
                    if (rendererTrans != null)
                    {
                        Transform trans = TortaDorUITools.GetTrans(rendererTrans, "MeshRenderer");
                        if (trans != null)
                        {
                            TortaDorTools.GetOrAddComponent<ShaderController>(trans.gameObject).StartTransparent(false);
                        }
                    }
                }
            }
            // The main renderer is preferred. The tombstone's named child is used only when there
            // is no "MeshRenderer".
            rendererTrans = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
            if (rendererTrans != null)
            {
                TortaDorTools.GetOrAddComponent<ShaderController>(rendererTrans.gameObject).StartTransparent(false);
            }
            else if (monsterData.m_aiType == (sbyte)MonsterData.MonsterAIType.MAT_SEAL_TOMBSTONE)
            {
                rendererTrans = TortaDorUITools.GetTrans(gb.transform, "fyt_stone_hushi_01");
                if (rendererTrans != null)
                {
                    TortaDorTools.GetOrAddComponent<ShaderController>(rendererTrans.gameObject).StartTransparent(false);
                }
            }

            // AI types not listed here get no AI controller. Most branches also set up the
            // animator, but the mystery man, wood, trap, stone thrower, tombstone, gate, barrel
            // and saboteur branches do not.
            switch ((MonsterData.MonsterAIType)(monsterData.m_aiType))
            {
                case MonsterData.MonsterAIType.MAT_MELEE:
                    {
                        TortaDorTools.GetOrAddComponent<MeleeAIController>(gb);
                        TortaDorTools.InitMonsterAnimator(gb, name, PlayerAnimatorType.All);
                    }
                    break;
                case MonsterData.MonsterAIType.MAT_RANGED:
                    {
                        RangedAIController ctrl=TortaDorTools.GetOrAddComponent<RangedAIController>(gb);
                        ctrl.m_isCanNotMove = false;
                        TortaDorTools.InitMonsterAnimator(gb, name, PlayerAnimatorType.All);
                    }
                    break;
                case MonsterData.MonsterAIType.MAT_BOSS:
                    {
                        TortaDorTools.GetOrAddComponent<BossAIController>(gb);
                        TortaDorTools.InitMonsterAnimator(gb, name, PlayerAnimatorType.All);
                    }
                    break;
                case MonsterData.MonsterAIType.MAT_MISTERYMAN:
                    TortaDorTools.GetOrAddComponent<HiddenAIController>(gb);
                    break;
                case MonsterData.MonsterAIType.MAT_CARD:
                    // Card creatures need monsterData.m_cardData, which the card-based MonsterData
                    // from HandCallCard supplies. The head icon event carries the creature and the
                    // card id.
                    if (RealTimePVPSys.Instance.CheckIsRTPVPState())//实时国战特殊待机
                    {
                        TortaDorTools.GetOrAddComponent<RTPVPCardAIController>(gb);
                    }
                    else
                    {
                        TortaDorTools.GetOrAddComponent<CardAIController>(gb);
                    }
                    TortaDorTools.InitMonsterAnimator(gb, name, PlayerAnimatorType.All);
                    Creature creature = TortaDorTools.GetOrAddComponent<CCardCreture>(gb);
                    m_eventSys.AddEventNow(EEventType.UI_Msg_AddCardCallHeadIconInFight, creature, monsterData.m_cardData.m_id);
                    break;
                case MonsterData.MonsterAIType.MAT_WOOD:
                    {
                        TortaDorTools.GetOrAddComponent<WoodTargetAIController>(gb).InitPara();
                    }
                    break;
                // Traps are fully set up here: registered, placed, initialised with the item's
                // trap type and tagged "Enemy". The branches below skip MAT_TRAP.
                case MonsterData.MonsterAIType.MAT_TRAP:
                    {
                        TortaDorTools.GetOrAddComponent<TrapAIController>(gb);
                        CTrapCreature trapCreature = TortaDorTools.GetOrAddComponent<CTrapCreature>(gb);
                        InitCreture(gb, reqMapItem, monsterData);
                        trapCreature.Init(monsterData, reqMapItem.m_trapType);
                        gb.tag = "Enemy";
                    }
                    break;
                case MonsterData.MonsterAIType.MAT_STONE_THROWER:
                    {
                        TortaDorTools.GetOrAddComponent<StoneThrowerAIController>(gb).InitStoneThrowerFx();
                    }
                    break;
                case MonsterData.MonsterAIType.MAT_SEAL_TOMBSTONE:
                    {
                        TortaDorTools.GetOrAddComponent<SealTombStoneAIController>(gb);
                    }
                    break;
                case MonsterData.MonsterAIType.MAT_CITYGATE:
                case MonsterData.MonsterAIType.MAT_FUBENCITYGATE:
                    {
                        TortaDorTools.GetOrAddComponent<BeautyGrilBrokenAIController>(gb);
                    }
                    break;
                case MonsterData.MonsterAIType.MAT_STANDING_BARREL:
                    {
                        RangedAIController ctrl=TortaDorTools.GetOrAddComponent<RangedAIController>(gb);
                        ctrl.m_isCanNotMove = true;
                    }
                    break;
                case MonsterData.MonsterAIType.MAT_SABOTEURS:
                        TortaDorTools.GetOrAddComponent<SaboteursAIController>(gb);
                    break;
                case MonsterData.MonsterAIType.MAT_DRAGON_IN_GUIYU:
                    // One specific monster id gets the dragon AI, aimed at the current player if
                    // one exists. Other ids of this AI type get the stance AI.
                    if (monsterData.m_ID == 80001)
                    {
                        DragonAIController drgCtrl = TortaDorTools.GetOrAddComponent<DragonAIController>(gb);
                        if (m_playerGB != null)
                        {
                            drgCtrl.SetCurTarget(m_playerGB);
                        }
                    }
                    else
                    {
                        TortaDorTools.GetOrAddComponent<StanceAIController>(gb);
                        TortaDorTools.InitMonsterAnimator(gb, name, PlayerAnimatorType.All);
                    }
                    break;
            }

            // In a cut scene, any spawn with a non-zero cut-scene batch is reported as a cut-scene
            // target, except stone throwers.
            if (CutSceneSys.Instance.CheckIsInCutScene() && reqMapItem.m_cutSceneBatch != 0)
            {
                if (monsterData.m_aiType != (int)MonsterData.MonsterAIType.MAT_STONE_THROWER)//目标不可能出现除了boss的boss怪
                {
                    m_eventSys.AddEventNow(EEventType.CutSceneTargetTransrom, reqMapItem.m_cutSceneBatch, gb);
                }
            }

            // Helpers become card creatures on the team given by team_id. They are not
            // registered or positioned here, so with a null map item they stay where the prefab
            // puts them.
            if (monsterData.m_type == (sbyte)MonsterData.MonsterType.MT_HELPER)
            {
                CCardCreture creature = TortaDorTools.GetOrAddComponent<CCardCreture>(gb);
                creature.Init(monsterData, team_id);
                gb.tag = "CardCreature";

                // The scale is set uniformly to the model scale, and the summoner's card buff
                // damage is recorded as a buff-effect attribute.
                gb.transform.localScale = Vector3.one * monsterData.m_modelScale;
                monsterData.SetValue(CreatureAttributeType.CardBuffDamage, CreatureAttributeValueType.BuffEffect, buffCardDamage);
            }
            else if(monsterData.m_aiType != (int)MonsterData.MonsterAIType.MAT_CITYGATE&&
                            monsterData.m_aiType != (int)MonsterData.MonsterAIType.MAT_TRAP)
            {
                // Regular monsters, meaning anything that is neither city gate nor trap, get
                // CMonster. InitCreture places and registers them before CMonster.Init receives
                // the pass and batch.
                CMonster monsterCtrl = TortaDorTools.GetOrAddComponent<CMonster>(gb);

                InitCreture(gb, reqMapItem, monsterData);
                monsterCtrl.Init(monsterData, reqMapItem.m_pass, reqMapItem.m_batch);

                // A destroyIcon of 1 makes the UI show a door flag for this monster.
                if (monsterData.m_destroyIcon == 1)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateDoorFlag, monsterCtrl);
                }

                // Bosses are added to GameTargetManager before CheckNeedShowBossHPAndPlot, so its
                // one-boss checks count this boss. QTE is switched off after that.
                if (monsterData.m_quality >= (sbyte)MonsterData.MonsterQuality.MQ_BOSS)
                {
                    gb.tag = "Boss";
                    UITempDataPool.InsetData(EnumUITempData.ETD_PlotBossID, monsterData.m_ID);
                    GameTargetManager.CreateInstance().AddBoss(monsterCtrl);

                    CheckNeedShowBossHPAndPlot();
                    //boss出现关掉qte评论状态
                    CQTESys.Instance.SetQTEState(false);
                }
                else
                {
                    gb.tag = "Enemy";
                }


                if (monsterData.m_aiType == (int)MonsterData.MonsterAIType.MAT_SEAL_TOMBSTONE)
                {
                    CBaseGameType.m_sealTombStoneList.Add(monsterCtrl);
                }

                // World-boss quality monsters are handed to the world boss system in its own mode,
                // after being re-placed without ground snapping so the map height applies. In any
                // other mode they go to the guild war system.
                if (monsterData.m_quality == (sbyte)MonsterData.MonsterQuality.MQ_WORLD_BOSS)
                {
                    if(GameState.GetGameType() == GameType.TYPE_WorldBoss)
                    {
                        InitGBPosition(gb, reqMapItem, false, monsterData);
                        WorldBossSys.Instance.InitBossData(gb.GetComponent<CMonster>());
                    }
                    else
                    {
                        CGuildWarSys.Instance.InitBossData(gb.GetComponent<CMonster>());
                    }
                }
            }
            else if(monsterData.m_aiType != (int)MonsterData.MonsterAIType.MAT_TRAP)
            {
                ShanZhaiDoorCreature town = TortaDorTools.GetOrAddComponent<ShanZhaiDoorCreature>(gb);
                town.Init(monsterData, reqMapItem.m_pass, reqMapItem.m_batch);
                InitCreture(gb, reqMapItem, monsterData);
                if (monsterData.m_destroyIcon == 1)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateDoorFlag, town);
                }
            }
            return gb;
        }
    }

    public void CheckPlotTrigger()
    {
        // Acts only when exactly one boss is registered. The plot trigger fires at once, while the
        // friend-appearance event waits for any camera move to end.
        if (GameTargetManager.CreateInstance().GetBoss().Count == 1)
        {
            m_eventSys.AddEventNow(EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_BossAppear);
            if (TriggerController.IsCameraMoving())
            {
                // After the camera move, a timer of 1 re-reads the boss list and posts the friend
                // event only if there is still exactly one boss.
                TriggerController.SetMoveCameraEndCallback((p1, p2) =>
                {
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        List<Creature> bossLs = GameTargetManager.CreateInstance().GetBoss();
                        if (bossLs != null)
                        {
                            if (bossLs.Count == 1)
                            {
                                m_eventSys.AddEvent(EEventType.FriendHelpFightAppear, true, bossLs[0]);
                            }
                        }
                    }, 1);
                });

            }
            else
            {
                m_eventSys.AddEvent(EEventType.FriendHelpFightAppear, true, GameTargetManager.CreateInstance().GetBoss()[0]);
            }
        }
    }

    public void CheckShowBossHP()
    {
        // The boss HP bar is shown only while the game state counts exactly one boss.
        if (GameState.m_curBossTotalNum == 1)
        {
            m_eventSys.AddEventNow(EEventType.UI_Msg_ShowBossHP, true);
        }
    }

    public void CheckNeedShowBossHPAndPlot()
    {
        // Guard mode skips batch 1 entirely. Blood, Defend and Convoy show the HP bar before the
        // plot check, the listed activity and guild modes show only the HP bar, and every other
        // mode does nothing.
        switch (GameState.GetGameType())
        {
            case GameType.TYPE_Guard:
                {
                    if (GameState.instance.m_state.batch != 1)
                    {
                        CheckPlotTrigger();
                        CheckShowBossHP();
                    }
                    else
                    {
                        //npc离开显示商品前不显示boss血条和触发对白      
                    }
                }
                break;
            case GameType.TYPE_Blood:
            case GameType.TYPE_Defend:
            case GameType.TYPE_Convoy:
                {
                    CheckShowBossHP();
                    CheckPlotTrigger();
                }
                break;
            case GameType.TYPE_ActivityGold:
            case GameType.TYPE_ActivityExp:
            case GameType.TYPE_BeautyGirl1:
            case GameType.TYPE_BeautyGirl2:
            case GameType.TYPE_GuildDestroy:
            case GameType.TYPE_GuildAttackCity:
            case GameType.TYPE_GuildKillBoss:
                {
                    CheckShowBossHP();
                }
                break;
            case GameType.TYPE_Expedition:
            case GameType.TYPE_CutScene:
                {
                    //不走常规流程  无需做任何处理
                }
                break;
            default:
                break;
        }
    }

    public void initNPCPassDoor()
    {
        // Lowest-pass tracking starts at 100, so a door with pass 100 or above can never become
        // the first door. The strict "<" keeps the earliest door when passes tie. Example: passes
        // 3, 1, 2 select the pass-1 door.
        int smallPassDoorPass = 100;
        GameObject smallPassDoor = null;
        CNPCPassDoor smallestPassCDoor = null;
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_NPCPassDoor) && i < m_reqMapItemDic[PointType.PT_NPCPassDoor].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_NPCPassDoor][i];

            smallPassDoor = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Door", RessStorgeType.RST_Never);
            CNPCPassDoor npcDoor = TortaDorTools.GetOrAddComponent<CNPCPassDoor>(smallPassDoor);
            // The door's closing effect and its "Cube", "Cube1" and "Cube2" children are hidden.
            // The root BoxCollider becomes a trigger for NPCPassDoorColider.
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(smallPassDoor.transform, "Fx_Fence_close"), false);//因为护送npc的城门没有开门的动效了
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(smallPassDoor.transform, "Cube"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(smallPassDoor.transform, "Cube1"), false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(smallPassDoor.transform, "Cube2"), false);
            smallPassDoor.transform.GetComponent<BoxCollider>().isTrigger = true;
            TortaDorTools.GetOrAddComponent<NPCPassDoorColider>(smallPassDoor);
            if (reqMapItem.m_pass < smallPassDoorPass)
            {
                smallPassDoorPass = reqMapItem.m_pass;
                smallestPassCDoor = npcDoor;
            }
            // Each door records its batch, pass and level, then is registered with
            // GameTargetManager, placed with ground snapping, and added to the fuben system.
            npcDoor.m_data.batch = reqMapItem.m_batch;
            npcDoor.m_data.pass = reqMapItem.m_pass;
            npcDoor.m_data.level = reqMapItem.m_level;
            GameTargetManager.CreateInstance().AddNPCPassDoor(npcDoor);
            InitGBPosition(smallPassDoor, reqMapItem);
            GameRoot.GetGameSystem<CFuBenSys>().addNPCPassDoor(npcDoor);
        }
        // Only in Convoy mode is the lowest-pass door marked as the first door.
        if (GameState.GetGameType() == GameType.TYPE_Convoy && smallestPassCDoor != null)
            smallestPassCDoor.m_isFristDoor = true;

    }

    public void initDynamicBarrier()
    {
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_DynamicBarrier) && i < m_reqMapItemDic[PointType.PT_DynamicBarrier].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_DynamicBarrier][i];
            GameObject gb = null;
            // Levels 0 to 7 each choose a barrier prefab. Any other level loads nothing, and that
            // item is skipped.
            switch (reqMapItem.m_level)
            {
                case 0:
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "DynamicBarrier", RessStorgeType.RST_Never);
                    break;
                case 1:
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "DynamicBarrier_bridge", RessStorgeType.RST_Never);
                    break;
                case 2:
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "junmalan_01", RessStorgeType.RST_Never);
                    break;
                case 3:
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "box_01", RessStorgeType.RST_Never);
                    break;
                case 4:
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Mutong", RessStorgeType.RST_Never);
                    break;
                case 5:
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "caoduo", RessStorgeType.RST_Never);
                    break;
                case 6:
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Poche", RessStorgeType.RST_Never);
                    break;
                case 7:
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "jinshansidamen", RessStorgeType.RST_Never);
                    break;

            }
            if (gb != null)
            {
                // Barriers are snapped to the ground before their NavMesh obstacle is added.
                InitGBPosition(gb, reqMapItem);
                AddNavmeshObstacle(gb.transform);
            }
        }
    }

    /// <summary>
    /// 障碍物设置，效果等同于障碍物设置，但是没有爆炸特效
    /// </summary>
    public void InitDynamicBarrierNoFX()
    {
        // Same as initDynamicBarrier, but a single prefab is used whatever the level.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_DynamicBarrierNoFX) && i < m_reqMapItemDic[PointType.PT_DynamicBarrierNoFX].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_DynamicBarrierNoFX][i];
            GameObject gb = null;

            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "DynamicBarrierNoFX", RessStorgeType.RST_Never);

            if (gb != null)
            {
                InitGBPosition(gb, reqMapItem);
                AddNavmeshObstacle(gb.transform);
            }
        }
    }
    private void AddNavmeshObstacle(Transform trans)
    {
        // Obstacles are added only during a real-time team fuben with a current map, and only to a
        // "Cube" child. Carving cuts a hole of radius 0.5 and height 1 into the NavMesh.
        if (RealTimeTeamFubenSys.Instance != null
            && RealTimeTeamFubenSys.Instance.CurFightFubenMap != null)
        {
            var subTrans = TortaDorUITools.GetTrans(trans, "Cube");
            if (subTrans != null)
            {
                var obstacle = TortaDorTools.GetOrAddComponent<NavMeshObstacle>(subTrans.gameObject);
                obstacle.carving = true;
                obstacle.height = 1;
                obstacle.radius = 0.5f;
            }
        }
    }
    public List<Transform> InitBroken()
    {
        List<Transform> brokenGroup = new List<Transform>();
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_Broken) && i < m_reqMapItemDic[PointType.PT_Broken].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_Broken][i];
            GameObject gb = null;
            GameTargerData gameTargetData = new GameTargerData();
            MonsterData monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level);
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, monsterData.m_modelPath, RessStorgeType.RST_Never);
            if (null != gb)
            {
                // Scapegoat broken-bone objects are set up unless the fight is a fuben in chapter
                // 1 on an open level. The chapter and level checks run only when the earlier
                // conditions do not already decide it.
                if (monsterData.m_aiType == (sbyte)MonsterData.MonsterAIType.MAT_SCAPEGOAT && monsterData.m_type == (sbyte)MonsterData.MonsterType.MT_BROKEN_BONE)
                {
                    if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() != FightType.TYPE_Fuben || GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightChapter() != 1 || !GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData().m_isOpen)
                    {
                        Transform rendererTrans = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
                        if (rendererTrans != null)
                        {
                            TortaDorTools.GetOrAddComponent<ShaderController>(rendererTrans.gameObject);
                        }
                        TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
                        NoBoneCreatureBroken ctrl = TortaDorTools.GetOrAddComponent<NoBoneCreatureBroken>(gb);
                        TortaDorTools.GetOrAddComponent<BeautyGrilBrokenAIController>(gb);

                        ctrl.Init(monsterData, reqMapItem.m_pass, reqMapItem.m_batch);
                        InitCreture(gb, reqMapItem, monsterData);

                    }
                }
                else
                {
                    // Every other broken object gets the standard broken AI, is registered and
                    // placed, and is added to the returned list. Scapegoat objects are never in
                    // that list.
                    TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
                    TortaDorTools.GetOrAddComponent<BrokenAIController>(gb);
                    CBroken ctrl = TortaDorTools.GetOrAddComponent<CBroken>(gb);
                    ctrl.Init(monsterData);

                    InitCreture(gb, reqMapItem, monsterData);

                    brokenGroup.Add(gb.transform);
                }
            }
        }
        return brokenGroup;
    }

    public void InitStoneThrow()
    {
        // Stone throwers take their level from the map item. The component and AI with its effects
        // are added before Init, then InitCreture registers and places the thrower.
        for (int i = 0; m_reqMapItemDic.ContainsKey(PointType.PT_StoneThrower) && i < m_reqMapItemDic[PointType.PT_StoneThrower].Count; i++)
        {
            ReqMapItem reqMapItem = m_reqMapItemDic[PointType.PT_StoneThrower][i];
            GameObject gb = null;
            MonsterData monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level);
            gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath, RessStorgeType.RST_Never);
            CStoneThrowCreature ctrl = TortaDorTools.GetOrAddComponent<CStoneThrowCreature>(gb);
            TortaDorTools.GetOrAddComponent<AnimMgr>(gb);
            TortaDorTools.GetOrAddComponent<StoneThrowerAIController>(gb).InitStoneThrowerFx();

            ctrl.Init(monsterData);

            InitCreture(gb, reqMapItem, monsterData);
        }
    }

    public void InitCrow()
    {
        // Reads the raw map list, which must be loaded. A crow prefab is placed at every stone
        // thrower point, at map height, with CCrow on its first BoxCollider child.
        ReqMap reqMap = LoadingState.m_reqmap;
        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            ReqMapItem reqMapItem = reqMap.m_mapItemList[i];
            if (reqMapItem.m_pointType == (sbyte)PointType.PT_StoneThrower)
            {
                GameObject gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "npc@wuya", RessStorgeType.RST_Never);
                BoxCollider coll = gb.GetComponentInChildren<BoxCollider>();
                if(coll!=null)
                {
                    TortaDorTools.GetOrAddComponent<CCrow>(coll.gameObject);
                }
                InitGBPosition(gb, reqMapItem, false);
            }
        }
    }

    public void initDoor()
    {
        ReqMap reqMap = LoadingState.m_reqmap;
        int smallPassDoorPass = 100;
        GameObject smallPassDoor = null;
        CDoor smallestPassCDoor = null;
        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            ReqMapItem reqMapItem = reqMap.m_mapItemList[i];

            // Both fuben and team-fuben doors choose their prefab by level: 0 Door, 1 BossDoor, 2
            // DoorRight, 3 Door_guiyu, 4 BossDoor_guiyu.
            if (reqMapItem.m_pointType == (sbyte)PointType.PT_DoorInFuBen || reqMapItem.m_pointType == (sbyte)PointType.PT_TeamFuBenDoor)
            {
                if (reqMapItem.m_level == 1)
                {
                    smallPassDoor = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "BossDoor", RessStorgeType.RST_Never);
                }
                else if (reqMapItem.m_level == 0)
                {
                    smallPassDoor = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Door", RessStorgeType.RST_Never);
                }
                else if (reqMapItem.m_level == 2)
                {
                    smallPassDoor = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "DoorRight", RessStorgeType.RST_Never);
                }
                else if (reqMapItem.m_level == 3)
                {
                    smallPassDoor = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Door_guiyu", RessStorgeType.RST_Never);
                }
                else if (reqMapItem.m_level == 4)
                {
                    smallPassDoor = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "BossDoor_guiyu", RessStorgeType.RST_Never);
                }
                // Fuben doors get the full CDoor set-up and take part in the lowest-pass tracking.
                // Team doors go to the real-time door manager. Both are placed with ground
                // snapping after set-up.
                if(reqMapItem.m_pointType == (sbyte)PointType.PT_DoorInFuBen)
                {
                    InitFubenDoor(smallPassDoor, reqMapItem, ref smallestPassCDoor, ref smallPassDoorPass);
                }
                else
                {
                    InitRTTeamFubenDoor(smallPassDoor, reqMapItem);
                }
                InitGBPosition(smallPassDoor, reqMapItem);
            }
        }
        // As in initNPCPassDoor, the door with the lowest pass below 100 becomes the first door,
        // and only in Convoy mode.
        if (GameState.GetGameType() == GameType.TYPE_Convoy && smallestPassCDoor != null)
            smallestPassCDoor.m_isFristDoor = true;
    }

    private void InitFubenDoor(GameObject gb, ReqMapItem reqMapItem, ref CDoor smallPassDoor, ref int smallPass)
    {
        // Door colliders go on "Cube" and "Cube2", which must exist, and on "Cube1" only when it
        // is present.
        CDoor door = TortaDorTools.GetOrAddComponent<CDoor>(gb);
        TortaDorTools.GetOrAddComponent<DoorCollider>(TortaDorUITools.GetTrans(gb.transform, "Cube").gameObject);
        if (TortaDorUITools.GetTrans(gb.transform, "Cube1") != null)
        {
            TortaDorTools.GetOrAddComponent<DoorCollider>(TortaDorUITools.GetTrans(gb.transform, "Cube1").gameObject);
        }
        TortaDorTools.GetOrAddComponent<DoorCollider>(TortaDorUITools.GetTrans(gb.transform, "Cube2").gameObject);
        if (reqMapItem.m_pass < smallPass)
        {
            smallPass = reqMapItem.m_pass;
            smallPassDoor = door;
        }
        door.m_data.batch = reqMapItem.m_batch;
        door.m_data.pass = reqMapItem.m_pass;
        // A level-2 door (DoorRight) is stored as level 0.
        if (reqMapItem.m_level == 2)
            door.m_data.level = 0;
        else
            door.m_data.level = reqMapItem.m_level;
        // These flags read tables filled earlier, so initStropTriggerBox and InitPortal have to
        // run before initDoor for them to be set.
        if (CheckStropTriggerByPassAndBatch(reqMapItem.m_pass, reqMapItem.m_batch))
        {
            door.m_isHaveStropTrigger = true;
        }

        if (CheckPortal(reqMapItem.m_pass))
        {
            door.m_isHasPortal = true;
        }

        // Set only on the last batch of this door's pass, as reported by GetMaxBatch, and only
        // when the next pass holds a city gate. Example: a door at pass 2, batch 3 with max batch
        // 3 is flagged if pass 3 has a MAT_CITYGATE monster.
        if (CheckShanZaiDoorByPassAndBatch(reqMapItem.m_pass + 1) && GameTargetManager.CreateInstance().GetMaxBatch(reqMapItem.m_pass) == reqMapItem.m_batch)
        {
            door.m_isHaveShanZaiDoorInNextPass = true;
        }
        GameTargetManager.CreateInstance().AddDoor(door);
    }

    private void InitRTTeamFubenDoor(GameObject gb, ReqMapItem reqMapItem)
    {
        RTTeamFuBenDoor door = TortaDorTools.GetOrAddComponent<RTTeamFuBenDoor>(gb);
        int level = reqMapItem.m_level;
        // Same level remap as InitFubenDoor: level 2 becomes 0. The door is registered under its
        // pass and batch.
        if (reqMapItem.m_level == 2)
            level = 0;
        door.Init(reqMapItem.m_pass, reqMapItem.m_batch, level);
        RealTimeTeamFubenSys.Instance.m_rtTeamFubenDoorMgr.AddObject(reqMapItem.m_pass, reqMapItem.m_batch, door);
    }

    public bool CheckShanZaiDoorByPassAndBatch(int pass, int batch)
    {
        ReqMap reqMap = LoadingState.m_reqmap;
        // Builds a MonsterData for each PT_Monster item in the given pass and batch to read its AI
        // type. It returns true on the first city gate found.
        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            ReqMapItem reqMapItem = reqMap.m_mapItemList[i];
            GameTargerData gameTargetData = new GameTargerData();
            if (reqMapItem.m_pointType == (int)PointType.PT_Monster && reqMapItem.m_pass == pass && reqMapItem.m_batch == batch)
            {
                MonsterData monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level, reqMapItem);
                if (monsterData.m_aiType == (int)MonsterData.MonsterAIType.MAT_CITYGATE)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool CheckShanZaiDoorByPassAndBatch(int pass)
    {
        ReqMap reqMap = LoadingState.m_reqmap;
        // Same scan, but any batch of the pass counts.
        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            ReqMapItem reqMapItem = reqMap.m_mapItemList[i];
            GameTargerData gameTargetData = new GameTargerData();
            if (reqMapItem.m_pointType == (int)PointType.PT_Monster && reqMapItem.m_pass == pass)
            {
                MonsterData monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level, reqMapItem);
                if (monsterData.m_aiType == (int)MonsterData.MonsterAIType.MAT_CITYGATE)
                {
                    return true;
                }
            }
        }
        return false;
    }


    //根据当前batch和pass初始化怪物
    public void InitMonster()
    {
        // Spawns the monsters of the current state's pass and batch by scanning the raw map list.
        // Index i is the position in that list. InitHideMonster runs for every item and filters
        // the items itself.
        int defficult = GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult();
        ReqMap reqMap = LoadingState.m_reqmap;
        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            ReqMapItem reqMapItem = reqMap.m_mapItemList[i];
            GameTargerData gameTargetData = new GameTargerData();
            if (GameState.instance.m_state.batch == reqMapItem.m_batch && GameState.instance.m_state.pass == reqMapItem.m_pass)
            {
                if ((reqMapItem.m_pointType == (sbyte)PointType.PT_Monster || reqMapItem.m_pointType == (sbyte)PointType.PT_MONSTER_PLUS))
                { //怪物
                    MonsterData monsterData = null;
                    // The level comes from, in order: the world boss level, the guild-war boss
                    // level with its difficulty, level 1 in guild-war battle, the fuben level
                    // data, the guild fuben level, the activity item, and finally the map item
                    // with difficulty 1.
                    if (GameState.GetGameType() == GameType.TYPE_WorldBoss)
                    {
                        monsterData = new MonsterData(reqMapItem.m_id, WorldBossSys.Instance.GetWorldBossLv(), reqMapItem);
                    }
                    else if (GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
                    {
                        monsterData = new MonsterData(reqMapItem.m_id, CGuildWarSys.Instance.GetAttackCityBossLv(), reqMapItem,CGuildWarSys.Instance.GetAttackCityBossDiffcult());
                    }
                    else if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
                    {
                        monsterData = new MonsterData(reqMapItem.m_id,1, reqMapItem);
                    }
                   
                    else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Fuben)
                    {
                        CFuBenSys.CFuBenLevel bendData = GameRoot.GetGameSystem<CFuBenSys>().getCurrentFightLevelData();
                        monsterData = new MonsterData(reqMapItem.m_id, bendData.m_monsterLevel, reqMapItem, defficult);

                        // The correction row is looked up by monster level minus account level.
                        // Its values are per mille: maxHP 10000 with monsterHpAdd 200 becomes
                        // 12000. Current HP is reset to the new maximum.
                        ResLevelCorrect levelAdd = ResourceSys.Instance.GetEntry<ResLevelCorrectList>(monsterData.m_level - CAccMgr.Instance.Level) as ResLevelCorrect;
                        if (levelAdd != null)
                        {
                            monsterData.m_maxHP = monsterData.m_maxHP * (1 + levelAdd.monsterHpAdd * 0.001f);//添加调整系数
                            monsterData.m_currentHP = (long)monsterData.m_maxHP;
                            monsterData.m_physicalAttack = monsterData.m_physicalAttack * (1 + levelAdd.monsterAtkAdd * 0.001f);//添加调整系数
                        }
                    }
                    else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
                    {
                        GuildSys.CGuildFuBenLevel bendData = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
                        monsterData = new MonsterData(reqMapItem.m_id, bendData.m_monsterLevel, reqMapItem, 1);
                        if (monsterData.m_quality >= Constants.BOSS_MIN_QUALITY)
                        {
                            monsterData.m_maxHP = bendData.m_BossHP;
                            monsterData.m_currentHP = bendData.m_BossRemainHP;
                        }
                    }
                    else if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Exp ||
                        GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Money ||
                        GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Protect_Girl ||
                        GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Activity_Equip)
                    {
                        CMoneyActivitySys.CMoneyActivityItem data = GameRoot.GetGameSystem<CMoneyActivitySys>().getCurActivityItem();
                        monsterData = new MonsterData(reqMapItem.m_id, data.m_monsterLevel, reqMapItem, data.m_difficulty);
                    }

                    else
                    {
                        monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level, reqMapItem, 1);
                    }
                    // Tombstones and fuben city gates are left to their own init methods.
                    if (monsterData.m_aiType != (int)MonsterData.MonsterAIType.MAT_SEAL_TOMBSTONE && monsterData.m_aiType != (sbyte)MonsterData.MonsterAIType.MAT_FUBENCITYGATE)
                    {
                        // In GuildKillBoss, a second boss-quality monster ends the whole method
                        // once a boss is registered. The items after it, including their hidden
                        // monsters, are not processed.
                        if (monsterData.m_quality >= Constants.BOSS_MIN_QUALITY && GameTargetManager.CreateInstance().GetBoss().Count>0 &&GameState.GetGameType()== GameType.TYPE_GuildKillBoss)
                        {
                            return;
                        }
                        InitMonsterCommom(monsterData, reqMapItem, false, i);
                    }
                }
            }
            InitHideMonster(reqMapItem);
        }
    }
    //根据batch.pass
    public void InitMonster(int pass, int batch)
    {
        // Spawns every PT_Monster or PT_MONSTER_PLUS item of the given pass and batch with the
        // selected difficulty. Unlike InitMonster(), there are no type filters, level correction
        // or hidden monsters, and the level comes from the guild data only in guild fuben.
        ReqMap reqMap = LoadingState.m_reqmap;
        int defficult = GameRoot.GetGameSystem<CFuBenSys>().getSelectDiffcult();
        for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
        {
            ReqMapItem reqMapItem = reqMap.m_mapItemList[i];
            GameTargerData gameTargetData = new GameTargerData();
            if (batch == reqMapItem.m_batch && pass == reqMapItem.m_pass)
            {
                if ((reqMapItem.m_pointType == (int)PointType.PT_Monster || reqMapItem.m_pointType == (int)PointType.PT_MONSTER_PLUS))
                { //怪物
                    MonsterData monsterData = null;

                    if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen)
                    {
                        GuildSys.CGuildFuBenLevel bendData = GameRoot.GetGameSystem<GuildSys>().getCurFightGuildFuBenLevel();
                        monsterData = new MonsterData(reqMapItem.m_id, bendData.m_monsterLevel, reqMapItem, defficult);
                    }
                    else
                    {
                        monsterData = new MonsterData(reqMapItem.m_id, reqMapItem.m_level, reqMapItem, defficult);
                    }
                    InitMonsterCommom(monsterData, reqMapItem, false, i);
                }
            }

        }
    }

    public void InitCountryPortal()
    {
        // Existing portal info in SceneManager is cleared only when the map has country transfer
        // points. Each point gets a Portal prefab with ground snapping and a CountryPortal set up
        // with the item's id, and is then recorded in SceneManager.
        if (m_reqMapItemDic.ContainsKey(PointType.PT_Country_transPoint))
        {
            List<tools.MapData.ReqMapItem> reqMapItemList = m_reqMapItemDic[PointType.PT_Country_transPoint];
            SceneManager.Instance.ClearPortalInfo();
            for (int i = 0; i < reqMapItemList.Count; i++)
            {
                tools.MapData.ReqMapItem reqMapItem = reqMapItemList[i];
                GameObject gb = null;
                gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "Portal", RessStorgeType.RST_Never);
                InitGBPosition(gb, reqMapItem);
                CountryPortal portal = TortaDorTools.GetOrAddComponent<CountryPortal>(gb);
                portal.Init(reqMapItem.m_id);

                SceneManager.Instance.AddPortalInfo(reqMapItem, gb);
            }
        }
    }

}
