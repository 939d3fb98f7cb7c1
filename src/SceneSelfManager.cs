/*
 * Creates the local player's scene object and keeps its weapon, clothing mesh, suit effects and
 * idle animation in step with game events. CreateObject picks a spawn position from a map born
 * point, a position saved per scene in PlayerPrefs, or an explicit target. It then builds the
 * object and fills a ScenePlayerData from the account, equipment, clothes, title and guild
 * systems. After that it registers behaviors, adds the object to the base manager and calls
 * SetWeapon. Init must run first so the event handlers can rerun SetWeapon, swap the mesh on a
 * clothes refresh and toggle suit effects. The rest of the public methods forward to the shared
 * m_self and mostly do nothing while it is null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Scene self manager, manager current player
/// </summary>
public class SceneSelfManager : SceneObjectManager
{
    /// <summary>
    /// The current player's scene object, assigned by either create method. Every event handler and
    /// forwarding method reads it.
    /// </summary>
    public SceneSelf m_self = null;
    /// <summary>
    /// Model name last applied to the player. CreateObject sets it, so a clothes refresh that
    /// reports the same model leaves the mesh untouched.
    /// </summary>
    private string m_lastAvatarName = "";
    /// <summary>
    /// Null until a player object exists; otherwise the data passed to m_self.Init.
    /// </summary>
    public ScenePlayerData SelfData
    {
        get
        {
            if (m_self != null)
                return m_self.SelfData;
            return null;
        }
    }

    /// <summary>
    /// Init
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Both weapon events call SetWeapon with auto set to true, so the animator takes the
        // ChangeWeaponInScene path instead of the ForceInit that creation uses.
        EventSys.Instance.AddHander(EEventType.WeaponChange, (p, p1, p2) => { SetWeapon(true); });
        EventSys.Instance.AddHander(EEventType.UnloadWeapon, (p, p1, p2) => { SetWeapon(true); } );//unload weapon
        EventSys.Instance.AddHander(EEventType.UI_Msg_ClothesChangeRefresh, ChangeCloths);
        EventSys.Instance.AddHander(EEventType.Dradera_Msg_ShowFishHidenDradera, (eventid, p1, p2) => { SelfIdle(p1); });
        // The payload is cast straight to bool; true hides the suit effect root.
        EventSys.Instance.AddHander(EEventType.CountryZonePlayerFXController, (eventid, p1, p2) => { ShowEquipSuitFX((bool)p1); });
    }

    //如果钓鱼结束过程中隐藏聚贤居，那么玩家要播放聚贤居的动作
    void SelfIdle(object p1)
    { 
        // Only a boolean true payload plays an idle; the mounted idle is chosen when MountSys
        // reports the player is on a mount.
        if(p1 is bool && (bool)p1){
            if(MountSys.Instance.m_selfOnMount)
            {
                m_self.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1);
            }else{
                m_self.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfIdle1);
            }
        }
    }


    public override SceneObject CreateObject(Transform rootTrans)
    {
        // A zero target means no explicit position, so the spawn point is chosen from map data and
        // saved positions.
        return CreateObject(rootTrans, Vector3.zero);  
    }
    void SetWeapon(bool auto = false)
    {
        // Needs m_self, so CreateObject calls this only after the object is built and registered.
        if (m_self == null) return;
        AnimatorControllerMgr animatorCtr =  m_self.gameObject.GetOrAddComponent<AnimatorControllerMgr>();
        // The controller's identity, level, sex, wing and profession fields are refreshed only
        // when the player is not at a country border; otherwise the existing values are kept.
        if (RealTimePVPSys.Instance.CheckIsCountryBorder() == false)
        {
            animatorCtr.m_isInScene = true;
            animatorCtr.m_isSelf = true;
            animatorCtr.m_level = CAccMgr.Instance.Level;
            animatorCtr.m_playerId = CAccMgr.Instance.RID;
            animatorCtr.RoleSex = CAccMgr.Instance.Sex;
            animatorCtr.m_wingHide = CClothesSys.Instance.m_wingHide;
            animatorCtr.m_prefession = CAccMgr.Instance.Profession;
        }
        
        if (auto)
        {
            animatorCtr.ChangeWeaponInScene();
        }
        else
        {
            animatorCtr.ForceInit();
        }

        // Resets the rider and, when present, the mount to idle after the weapon swap.
        if (m_self.MountSo != null)
        {
            m_self.MountSo.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle);
            m_self.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMountIdle1);
        }
        else
        {
            m_self.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfIdle1);
        }

        if (SelfData != null)
        {
            SelfData.m_weaponSet = EquipSys.Instance.GetCurMainWeaponSet();
        }
        // Drops any attack in progress because it may rely on the previous weapon.
        PlayerController pc = TortaDorTools.GetComponent<PlayerController>(m_self.gameObject);
        if(pc != null)
        {
            pc.ClearCurAttack();
        }
        // In the game state navmesh work is stopped. In the main city, path search is stopped only
        // for event-driven swaps (auto true).
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            EventSys.Instance.AddEventNow(EEventType.StopPlayerNavmeshWork, null);
            // While the player is stealthed, the current weapon's left and right prefabs are
            // switched on. Those that exist are passed to OnChangeWeaponInStealth, and nothing is
            // passed if neither exists.
            if (m_self.m_player != null && m_self.m_player.m_isStealth)
            {
                List<GameObject> show = new List<GameObject>();
                WeaponObject go = animatorCtr.GetCurrentUseWeaponObject();
                if (go != null)
                {

                    if (go.m_weaponLeftPrefab != null)
                    {
                        go.m_weaponLeftPrefab.SetActive(true);
                        show.Add(go.m_weaponLeftPrefab);
                    }

                    if (go.m_weaponRightPrefab != null)
                    {
                        go.m_weaponRightPrefab.SetActive(true);
                        show.Add(go.m_weaponRightPrefab);
                    }

                    if (show.Count > 0)
                    {
                        m_self.m_player.OnChangeWeaponInStealth(show);
                    }
                }
            }
        }

        else if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState && auto)
        {
            EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath,1);
        }

        ShowSuitFXInScene(m_self.gameObject.transform);
    }

    private void ChangeCloths(EEventType eventId, System.Object param1, System.Object param2)
    {
        // Runs only when the clothes system's model name differs from the last applied one, so
        // repeated refresh events with unchanged clothes cost nothing.
        if (m_self != null && GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName() != m_lastAvatarName)
        {
            if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
            {
                EventSys.Instance.AddEventNow(EEventType.StopPlayerNavmeshWork, null);
            }
            else if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.MainCityState)
            {
                EventSys.Instance.AddEventNow(EEventType.Dradera_Msg_StopSearchPath, 1);
            }

            // Recorded before loading, so the same model is not loaded again on the next refresh.
            m_lastAvatarName = GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName();
            // A temporary hero instance supplies the new avatar, mesh and materials, and it is
            // destroyed after they are copied.
            GameObject armyHero = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, m_lastAvatarName, RessStorgeType.RST_Never, false);
            armyHero.transform.localScale = Vector3.one;
            // Includes every transform under the player, including the root, so bone matching
            // searches the whole hierarchy.
            Transform[] trans = m_self.transform.GetComponentsInChildren<Transform>();
            SkinnedMeshRenderer playerRender = GetPlayerSkinnedMeshRenderer(m_self.transform);
            SkinnedMeshRenderer clothRender = GetPlayerSkinnedMeshRenderer(armyHero.transform);
            List<Transform> bones = new List<Transform>();
            // Each clothing bone is matched by name against the current hierarchy, and the first
            // match takes the clothing bone's local pose. Clothing bones with no matching name are
            // bound to the player's root bone, so the bones array stays aligned with the mesh.
            for (int i = 0; i < clothRender.bones.Length; i++)
            {
                int boneCount = bones.Count;
                for (int j = 0; j < trans.Length; j++)
                {
                    if (clothRender.bones[i].name == trans[j].name)
                    {
                        trans[j].localPosition = clothRender.bones[i].localPosition;
                        trans[j].localScale = clothRender.bones[i].localScale;
                        trans[j].localRotation = clothRender.bones[i].localRotation;
                        bones.Add(trans[j]);
                        break;
                    }
                }
                if (bones.Count == boneCount)
                {
                    bones.Add(playerRender.rootBone != null ? playerRender.rootBone : m_self.transform);
                }
            }

            // Avatar, mesh, bone array and materials are swapped together; a mesh paired with a
            // bone array of a different length would skin incorrectly.
            m_self.GetComponent<Animator>().avatar = armyHero.GetComponent<Animator>().avatar;
            playerRender.sharedMesh = clothRender.sharedMesh;
            playerRender.bones = bones.ToArray();
            playerRender.materials = clothRender.materials;
            ResourceAdaptImp.Instance.Destroy(RessType.RT_Hero,armyHero,null);

        }

    }
    private SkinnedMeshRenderer GetPlayerSkinnedMeshRenderer(Transform trans)
    { 
        // Renderers whose names contain "weapon" or "chibang" are skipped. The last remaining
        // renderer in hierarchy order is returned, or null if none is left.
        SkinnedMeshRenderer playerRender = null;
        // Passing true also searches inactive children.
        SkinnedMeshRenderer[] renders = trans.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int i = 0; i < renders.Length; i++)
        { 
            if(!renders[i].name.Contains("weapon") && !renders[i].name.Contains("chibang")) 
            {
                playerRender = renders[i];
            }
        }
        return playerRender;
    }

    private Vector3 GetSelfLastPos(SceneType type)
    {
        // Keys combine the account UID, an axis tag and the scene name, so each account keeps a
        // separate position per scene.
        string scene_name = SceneManager.Instance.GetSceneName(type);
        string sUID = CAccMgr.Instance.UID.ToString();
        string startx = sUID+ "startposx" + scene_name;
        string starty = sUID + "startposy" + scene_name;
        string startz = sUID + "startposz" + scene_name;
        // PlayerPrefs.GetFloat returns 0 for a missing key, so a player with no saved position
        // reads (0, 0, 0).
        float x = PlayerPrefs.GetFloat(startx);
        float y = PlayerPrefs.GetFloat(starty);
        float z = PlayerPrefs.GetFloat(startz);

        if (type == SceneType.MainCity)
		{
            // The main city falls back to the scene born point when there is no save at (0, 0, 0).
            // It also falls back when x is within 1 of 30.57 and y within 1 of 42.75, or when z is
            // below -50. For example, a saved (30.0, 43.5, 10) falls back, while (35, 43, 10) is
            // used as is.
            if ((x.Equals(0f) && y.Equals(0f) && z.Equals(0f)) || (Mathf.Abs(x - 30.57f) <= 1f && Mathf.Abs(y - 42.75f) <= 1f) ||  z < -50f)
            {
                return SceneManager.Instance.SceneBornPoints;
            }
		}

        // Other scene types get no fallback, so a missing save yields the origin.
        return new Vector3(x, y, z);
    }

    public SceneObject CreateObject(Transform rootTrans, Vector3 toPos, SceneBornType type = SceneBornType.Common)
    {
        System.Collections.Generic.List<tools.MapData.ReqMapItem> lstPlayerPoint = new System.Collections.Generic.List<tools.MapData.ReqMapItem>();
        SceneManager.GetMapItem(ref lstPlayerPoint, PointType.PT_Player);
        // Without a player point in the map data, no player is created.
        if (lstPlayerPoint.Count <= 0) return null;

        string avatarName = GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName();
        m_lastAvatarName = avatarName;
        // The born type picks the point at index (int)type - 1. For example, a type value of 2
        // uses the second point, and null is returned if the list has fewer than two entries or
        // that slot is null.
        if (lstPlayerPoint.Count <= (int)type - 1 || lstPlayerPoint[(int)type - 1] == null)
            return null;

        tools.MapData.ReqMapItem playerBronPoint = lstPlayerPoint[(int)type - 1];
        Vector3 pos = Vector3Util.Vector3(playerBronPoint.m_position);

        // In the main city the saved position replaces the map point. In a guild territory it is
        // used only when re-entering from a guild territory; otherwise the scene born point is
        // used.
        if (SceneManager.Instance.m_curSceneType == SceneType.MainCity)
        {
            pos = GetSelfLastPos(SceneType.MainCity);
        }
        else if (SceneManager.Instance.m_curSceneType == SceneType.GuildTerritory)
        {
            if (SceneManager.Instance.m_lastSceneType == SceneType.GuildTerritory)
            {
                pos = GetSelfLastPos(SceneType.GuildTerritory);
            }
            else {
                pos = SceneManager.Instance.SceneBornPoints;
            }
        }

        // A non-zero target overrides every other choice, which means the exact origin can never
        // be requested as a target.
        if (toPos != Vector3.zero)
        {
            pos = toPos;
        }
        // Scale and rotation always come from the map point, even when the position came from
        // elsewhere.
        GameObject go = CreateObject(avatarName, "player", rootTrans, pos, Vector3Util.Vector3(playerBronPoint.m_scale), Vector3Util.Vector3(playerBronPoint.m_rotation));
        if (go == null) return null;
        
        go.tag="Player";
        go.layer=LayerMask.NameToLayer("Player");

        Creature.CorrectHeight(go.transform);

        TortaDorUITools.GetTrans(go.transform, "MeshRenderer");
        go.GetOrAddComponent<ShaderController>(); 
        AnimMgr animMgr1 = go.GetOrAddComponent<AnimMgr>();
        animMgr1.Init();
        animMgr1.m_playerId = CAccMgr.Instance.RID;

        // m_self is set before Init, so SelfData and the forwarding methods see this object as
        // soon as it is added.
        m_self = go.GetOrAddComponent<SceneSelf>();
      
        ScenePlayerData data = new ScenePlayerData();
        data.m_ID = CAccMgr.Instance.RID;
        data.m_name = CAccMgr.Instance.Name;
        data.m_model = CClothesSys.Instance.getCurClothesModelName();
        // m_pos records the map point's position, not the possibly overridden pos used for the
        // object.
        data.m_pos = Vector3Util.Vector3(playerBronPoint.m_position);
        data.m_VIP = VipSys.Instance.GetVipLv();
        data.m_wingHide = CClothesSys.Instance.m_wingHide;
        data.m_weaponSet = EquipSys.Instance.GetMainWeaponSet();
        data.m_prefession = CAccMgr.Instance.Profession;
        ShowSuitFXInScene(go.transform);

        // Title ID 0 is stored when no title is equipped or it has no resource data.
        CPlayerTitleSys.CTitleData ttData = CPlayerTitleSys.Instance.GetCurEquipTitle();
        if (ttData != null && ttData.m_resData != null)
        {
            data.m_titleID = ttData.m_resData.ID;
        }
        else
        {
            data.m_titleID = 0;
        }
        data.m_isHideTitle = CPlayerTitleSys.Instance.m_hideShowTitle;

        data.m_fuwenBufID = CFuWenSys.Instance.GetSelfFuWenDragBuffID();

        if (GuildSys.Instance.getGuildInfo() != null)
        {
            data.m_guildName = GuildSys.Instance.getGuildInfo().name;
        }
        if (EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal) != null)
        {
            data.m_weapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_equipID.equip_id;
        }
        data.m_avatar = CClothesSys.Instance.getCurClothesId();
        data.m_moveSpeed = 0f;
        SceneObjectID objId = new SceneObjectID();
        objId.rid = CAccMgr.Instance.RID;
        objId.type = SceneObjectIDType.Self;

        m_self.Init(data,objId);
        // Each behavior is paired with a number handed to InsertBehaviorsToSlot; mounted and
        // unmounted move and idle share the same numbers.
        m_self.InsertBehaviorsToSlot(new Dictionary<SceneObjectBehaviorType, int> {
            { SceneObjectBehaviorType.SelfEnter1, 1},
            { SceneObjectBehaviorType.SelfMove1, 7},
            { SceneObjectBehaviorType.SelfIdle1, 6},
            { SceneObjectBehaviorType.SelfMountMove1, 7},
            { SceneObjectBehaviorType.SelfMountIdle1, 6},
            { SceneObjectBehaviorType.SelfMountStandby1, 8},
            { SceneObjectBehaviorType.SelfLeave1, 1},
            { SceneObjectBehaviorType.FishSitDown,  2},
            { SceneObjectBehaviorType.FishStand,  8},
            { SceneObjectBehaviorType.FishStop,  2},
            { SceneObjectBehaviorType.FishRisetothebait,  21},
            { SceneObjectBehaviorType.FishCast, 9},
            { SceneObjectBehaviorType.FishFinishUp, 2},
            { SceneObjectBehaviorType.FishStopStand, 2},             
            { SceneObjectBehaviorType.PlayerMove1, 2},
            { SceneObjectBehaviorType.MainCityPrepare, 2},
        });

        // Each group of behaviors is paired with one behavior. For example, the enter, idle, move
        // and fish-finish group maps to SelfIdle1, and FishSitDown maps to FishCast.
        m_self.AddBehaviorTransToQueue(new Dictionary<List<SceneObjectBehaviorType>, SceneObjectBehaviorType>{
            { new List<SceneObjectBehaviorType>{ SceneObjectBehaviorType.SelfEnter1, SceneObjectBehaviorType.SelfIdle1, SceneObjectBehaviorType.SelfMove1, SceneObjectBehaviorType.FishFinishUp, SceneObjectBehaviorType.PlayerMove1, SceneObjectBehaviorType.MainCityPrepare},
                SceneObjectBehaviorType.SelfIdle1},
            { new List<SceneObjectBehaviorType>{ SceneObjectBehaviorType.FishRisetothebait, SceneObjectBehaviorType.FishCast}, SceneObjectBehaviorType.FishStand },
            { new List<SceneObjectBehaviorType>{ SceneObjectBehaviorType.FishSitDown }, SceneObjectBehaviorType.FishCast },
            { new List<SceneObjectBehaviorType>{ SceneObjectBehaviorType.FishStop}, SceneObjectBehaviorType.FishStopStand},
        });

        // The enter behavior starts before registration and before SetWeapon, which resets to an
        // idle afterwards.
        m_self.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfEnter1);

       
        AddObject(objId, m_self);
        // Called without auto, so the animator controller is force-initialised for the new object.
        SetWeapon();
        return m_self;
    }

    /// <summary>
    /// Wraps an already placed object as a SceneCountrySelf. It sets no behaviors and makes no
    /// weapon set-up call, and its position is read from the object.
    /// </summary>
    public SceneObject CreateObjectWithExistGameObject(GameObject go,Transform rootTrans,SceneBornType type = SceneBornType.Common)
    {
        AnimMgr animMgr1 = go.GetOrAddComponent<AnimMgr>();
        animMgr1.Init();
        animMgr1.m_playerId = CAccMgr.Instance.RID;


        ScenePlayerData data = new ScenePlayerData();
        data.m_ID = CAccMgr.Instance.RID;
        data.m_name = CAccMgr.Instance.Name;
        data.m_model = CClothesSys.Instance.getCurClothesModelName();
        data.m_pos = go.transform.position;
        data.m_VIP = VipSys.Instance.GetVipLv();
        data.m_wingHide = CClothesSys.Instance.m_wingHide;
        CPlayerTitleSys.CTitleData ttData = CPlayerTitleSys.Instance.GetCurEquipTitle();
        if (ttData != null && ttData.m_resData != null)
        {
            data.m_titleID = ttData.m_resData.ID;
        }
        else
        {
            data.m_titleID = 0;
        }

        data.m_fuwenBufID = CFuWenSys.Instance.GetSelfFuWenDragBuffID();

        if (GuildSys.Instance.getGuildInfo() != null)
        {
            data.m_guildName = GuildSys.Instance.getGuildInfo().name;
        }
        if (EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal) != null)
        {
            data.m_weapon = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_equipID.equip_id;
        }
        data.m_avatar = CClothesSys.Instance.getCurClothesId();
        data.m_moveSpeed = 0f;
        SceneObjectID objId = new SceneObjectID();
        objId.rid = CAccMgr.Instance.RID;
        objId.type = SceneObjectIDType.Self;
        m_self = go.GetOrAddComponent<SceneCountrySelf>();
        m_self.Init(data, objId);
        AddObject(objId, m_self);

        ShowSuitFXInScene(m_self.gameObject.transform);
        return m_self;
    }

    public bool IsSelfMoved()
    {
        // NullUtil.IsNull is used here instead of the plain null test the other methods use.
        if (NullUtil.IsNull(m_self)) return false;
        return m_self.IsMoved();
    }

    public void SyncSelfPos()
    {
        if (m_self != null)
        {
            m_self.SyncPos();
        }
    }

    public override void Clear()
    {
        // Releases the player before the base manager clears its registered objects.
        if (m_self != null)
        {
            m_self.Release();
        }
        base.Clear();
    }

    public void EnableSelfFishAnimation(int state,int index)
    {
        if (m_self != null)
        {
            m_self.HanleSelfStartFish(state,index);
        }
    }

    public void EnableSelfGoToPos(Vector3 pos , float radius = 0f)
    {
        if (m_self != null)
        {
            m_self.HandleSelfGoToPos(pos,radius);
        }
    }

    public Vector3 ToFishPlaceLine()
    {
        // Unlike its neighbours, this forwards without checking m_self.
        return m_self.HanldeToPlace();
    }

    public bool ToPointPosition(Vector3 vec)
    {
        if (m_self != null)
        {
            // When a mount exists, the mount's transform is moved instead of the player's. Returns
            // false only when there is no player.
            if (m_self.MountSo != null)
            {
                m_self.MountSo.transform.position = vec;
            }
            else
            {
                m_self.transform.position = vec;
            }
            return true;
        }
        return false;
    }

    public bool IsSelfNavMove()
    {
        if (m_self != null)
        {
            // Reports the mount's navigation flag only when the player is mounted and the mount
            // object exists; otherwise the player's own flag is read. True only when the flag
            // equals 1.
            if (m_self.MountNow && m_self.MountSo != null)
            {
                return m_self.MountSo.IsNavLook == 1;
            }
            else
            {
                return m_self.IsNavLook == 1;
            }
        }
        return false;
    }

    public void ShowOrHideBlobShadow(bool state)
    {
        // Forwards without checking m_self.
        m_self.ShowOrHideBlobShadow(state);
    }

    public Vector3 GetSelfPos()
    {
        if (m_self != null)
        {
            // Local position, relative to the parent set by ChangeSelfParentRoot; zero when there
            // is no player.
            return m_self.transform.localPosition;
        }
        return Vector3.zero;
    }

    public void ChangeSelfParentRoot(Transform parent, bool isReset = false)
    {
        if (null != m_self)
        {
            m_self.transform.parent = parent;
            // With isReset the player snaps to the new parent's origin with no rotation; otherwise
            // the assignment keeps the world pose.
            if (isReset)
            {
                m_self.transform.localPosition = Vector3.zero;
                m_self.transform.localRotation = Quaternion.identity;
            }
        }
    }

    public void AddTransform(Transform child)
    {
        if (null != m_self && null != child)
        {
            // Attaches the child at the player's origin with unit scale; its rotation is left as
            // it was.
            child.parent = m_self.transform;
            child.localPosition = Vector3.zero;
            child.localScale = Vector3.one;
        }
    }

    private void ShowSuitFXInScene(Transform trans)
    {
        if (null == trans) return;
        // The lowest star level across all equipment selects the suit effect; the same transform
        // is passed as both model and effect parent.
        int minStarLevel = TortaDorUITools.GetAllEquipMinStarLevel();
        TortaDorUITools.AddSuitFxToPlayerModel(trans, trans, minStarLevel, true);
    }

    private void ShowEquipSuitFX(bool isThishide)
    {
        if (m_self != null)
        {
            // Looks for the "fx_suit_root" transform that ShowSuitFXInScene attaches; nothing
            // happens when it is absent.
            Transform equipsuitFX = TortaDorUITools.GetTrans(m_self.transform, "fx_suit_root");
            if (null != equipsuitFX) TortaDorUITools.SetActive(equipsuitFX, !isThishide);
        }
    }
}
