/*
 * Keeps mount scene objects in step with their riders. For the local player and other players,
 * mount-state and mount-selection changes go through BaseHandleMountStausChange or
 * HandleMountSelectChange. These unbind any existing mount with MountSys.EndMountInScene, reset
 * its drive info, switch the rider to an off-mount behavior, destroy the mount and recreate it
 * through CreateMountByPlayerType. In the country-war scenes, riders are CRTPVPPlayerData entries
 * from RealTimePVPSys and mounts are built by CreateMountForCreature instead. Mounts are found in
 * the mount manager by a SceneObjectID made of the owner's rid and the Mount type. Lookup helpers
 * return the local player's object, another player's object, or the mount while riding.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>场景管理</summary>
public partial class SceneManager : ISystem
{
    public void CreateMountInCountry(long rid, SceneMountData mountData)
    {
        // Acts only on the country border. The mount is built only when the pvp player exists, has
        // a nonzero equipped mount, and that mount equals the data's resource ID. For example,
        // equipped 0 or a mismatched ID creates nothing.
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            var pvpplayer = RealTimePVPSys.Instance.m_data.GetPlayerByRid(rid);
            if (pvpplayer != null && pvpplayer.EquipMountID != 0 && pvpplayer.EquipMountID == mountData.m_mountInfo.m_resID)
            {
                CreateMountForCreature(mountData, pvpplayer.m_rtPlayer);
            }
        }
    }
    //给creature创建mount
    private SceneObject CreateMountForCreature(SceneMountData mountData, Creature creature)
    {
        SceneObject mount = null;
        // Returns null without creating anything when the game state does not allow mounts, the
        // creature is null, or the mount resource ID is 0.
        if (!MountSys.Instance.CheckIsCanMountGameState() || creature == null || mountData.m_mountInfo.m_resID == 0)
        {
            //不是在可以乘坐坐骑的game状态
            //或者玩家不在
            return mount;
        }
        // The lookup ID uses the owner rid stored in the mount info, so an existing mount for that
        // owner is returned instead of creating a second one.
        SceneMountManager mountManager = m_sceneObjectMgrArray[(int)SceneObjectType.Mount] as SceneMountManager;
        SceneObjectID mountID = new SceneObjectID();
        mountID.rid = mountData.m_mountInfo.m_ownerRid;
        mountID.type = SceneObjectIDType.Mount;
        mount = mountManager.GetSceneObject(mountID);
        // Creates the scene root nodes if the mount root has not been registered yet. Creation
        // below still needs that root to be non-null.
        if (!m_sceneObjectRoots.ContainsKey(SceneObjectType.Mount))
        {
            //坐骑根节点未初始化
            CreateSceneNode();
        }
        if (mount == null && m_sceneObjectRoots[SceneObjectType.Mount] != null)
        {
            //坐骑还不存在，创建
            mount = mountManager.CreateObject(mountData, m_sceneObjectRoots[SceneObjectType.Mount].transform, creature.transform, SceneType.MainCity);
            if (mount != null)
            {
                // After creation the mount is bound to the creature, the rider's idle animation is
                // switched to the mount-specific one, and MountEnter starts immediately.
                MountSys.StartMountInScene(mount.gameObject, creature.gameObject, m_sceneObjectRoots[SceneObjectType.Mount].transform);
                if (creature.m_animMgr != null)
                {
                    creature.m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre(mountData.m_mountInfo.m_resID));
                }
                mount.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountEnter);
                mountData.m_mountInfo.Init(creature);
                CRTPVPPlayerData pvpplayer = RealTimePVPSys.Instance.m_data.GetPlayerByRid(creature.m_rid);
                if (pvpplayer != null)
                {
                    // Asks for the pvp player's HP bar to be added or updated with its current
                    // IsShowHP flag. This is skipped when the creature's rid has no pvp entry.
                    EventSys.Instance.AddEvent(EEventType.Country_PlayerAddOrUpdateHP, pvpplayer, pvpplayer.IsShowHP);
                }
            }
        }
        return mount;
    }
    /// <summary>得到角色父transform（根据场景类型）</summary>
    private Transform GetPlayerParentTrans(long playerRid)
    {
        // The local player's rid selects the Self root and every other rid the Player root. This
        // choice is used only by the final branch, for scenes not matched below.
        SceneObjectType t = SceneObjectType.Self;
        if (playerRid != CAccMgr.Instance.RID)
            t = SceneObjectType.Player;
        Transform parentTrans = null;
        // World boss scenes use a GameObject found by the name AutoAdd, and the result is null if
        // it is absent.
        if (m_curSceneType == SceneType.WorldBoss)
        {
            GameObject autoAdd = GameObject.Find("AutoAdd");
            if (autoAdd != null) parentTrans = autoAdd.transform;
        }
        else if (m_curSceneType == SceneType.GuildWar_AttackCity || m_curSceneType == SceneType.GuildWar_Battle || m_curSceneType == SceneType.CountryWangCheng ||
        m_curSceneType == SceneType.CountryEnemyWangCheng || m_curSceneType == SceneType.CountryMonsterMap || m_curSceneType == SceneType.CountryEnumyMonsterMap || m_curSceneType == SceneType.CountryBorder ||
        m_curSceneType == SceneType.CountryNanTianMen)
        {
            // Guild war and country scenes prefer the cached scene root, then a search by
            // SCENENODENAME, then AutoAdd. The result may still be null.
            GameObject autoAdd = m_sceneRootNode;
            if (autoAdd == null)
            {
                autoAdd = GameObject.Find(SCENENODENAME);
                if (autoAdd == null) autoAdd = GameObject.Find("AutoAdd");
            }
            if (autoAdd != null) parentTrans = autoAdd.transform;
        }
        else
        {
            // Other scenes return null when no root is registered for that type.
            if (m_sceneObjectRoots.ContainsKey(t))
            {
                parentTrans = m_sceneObjectRoots[t].transform;
            }
        }
        return parentTrans;
    }
    public SceneObject GetSelfSceneObject()
    {
        SceneObjectType t = SceneObjectType.Self;
        SceneObjectID objectID = new SceneObjectID();
        objectID.rid = CAccMgr.Instance.RID;
        SceneObject currScene = null;
        // Main city and dungeons find the local player by tag, and guild war scenes ask the Self
        // manager by rid. All other scenes, including the listed country ones, find it by tag only
        // when RealTimePVPSys reports the country border; otherwise they return null.
        switch (m_curSceneType)
        {
            case SceneType.MainCity:
            case SceneType.Dungeon:
            case SceneType.WilfareDungeon:
                GameObject gbSeft = GameObject.FindWithTag(SelfGameObjectTag);
                if (gbSeft != null)
                {
                    currScene = gbSeft.GetComponent<SceneSelf>();
                }
                break;
            case SceneType.GuildWar_AttackCity:
            case SceneType.GuildWar_Battle:
                currScene = m_sceneObjectMgrArray[(int)t].GetSceneObject(objectID);
                break;
            case SceneType.CountryBorder:
            case SceneType.CountryWangCheng:
            case SceneType.CountryEnemyWangCheng:
            case SceneType.CountryEnumyMonsterMap:
            case SceneType.CountryMonsterMap:
            case SceneType.CountryNanTianMen:
            default:
                if (RealTimePVPSys.Instance.CheckIsCountryBorder())
                {
                    gbSeft = GameObject.FindWithTag(SelfGameObjectTag);
                    if (gbSeft != null)
                    {
                        currScene = gbSeft.GetComponent<SceneSelf>();
                    }
                }
                break;
        }
        return currScene;
    }

    private void HandleMountStausSelfChange(bool isMount, bool isManual)
    {
        // A manual change records the choice and sends the up/down request before updating the
        // scene. A non-manual change only updates the scene.
        if (isManual)
        {
            //网络请求上/下坐骑
            MountSys.Instance.SelfOnMountRecord = isMount;
            if (isMount)
            {
                //上坐骑,刷新默认上的坐骑
                MountSys.Instance.EquipMountID = MountSys.Instance.GetUpMountId();
            }
            // Shows a tip and stops before any scene change when no mount is equipped or the
            // favourite list is null or empty. For example, EquipMountID is 0 when GetUpMountId
            // returned 0.
            if (MountSys.Instance.EquipMountID == 0 || MountSys.Instance.LoveMountsId == null || MountSys.Instance.LoveMountsId.Count == 0)
            {
                WindowRoot.ShowTips(2000542);
                return;
            }
            if (CPlayer.GetSelf().m_player != null)
            {
                CPlayer.GetSelf().m_player.TriggerAttackInterruptStealth();
            }
            // The request uses 1 for mounting and 2 for dismounting.
            MountSys.Instance.MountUpDown(isMount ? 1 : 2, MountSys.Instance.EquipMountID);
        }
        SceneObjectID mountID = new SceneObjectID();
        mountID.rid = CAccMgr.Instance.RID;
        mountID.type = SceneObjectIDType.Mount;
        SceneObject self = GetSelfSceneObject();
        Transform playerTrans = GetPlayerParentTrans(CAccMgr.Instance.RID);
        // Shared unbind and recreate step. When mounting, it rebuilds the local player's mount
        // through CreateSelfMount.
        BaseHandleMountStausChange(mountID, self, playerTrans, isMount);
        if (!isMount)
        {
            //下坐骑
            if (self != null)
            {
                //刷新自己的动画
                LoadModelSys.Instance.RefreshPlayerTrans(self.transform);
            }
            //停止坐骑音效
            MountSys.Instance.StopMountSound();
        }
        else if (self != null && self.MountSo != null && GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.GameState)
        {
            //刷新自己的坐骑速度
            self.MountSo.m_data.m_mountInfo.Init(CPlayer.GetSelf().m_player);
        }
        // Set only after the scene objects are rebuilt. GetSelfGB reads this flag to choose
        // between the mount object and the player object.
        MountSys.Instance.m_selfOnMount = isMount;
        SceneSelfManager selfManager = m_sceneObjectMgrArray[(int)SceneObjectType.Self] as SceneSelfManager;
        // Position is synced before SelfEnterScene and MountCallBackActive are raised.
        selfManager.SyncSelfPos();
        EventSys.Instance.AddEvent(EEventType.SelfEnterScene, self);
        EventSys.Instance.AddEventNow(EEventType.MountCallBackActive);
    }
    /// <summary>处理其他玩家上坐骑/下坐骑</summary>
    public void HandleMountStausPlayerChange(long playerRid, bool isMount)
    {
        // Does nothing without a Player root. That root's transform is the parent the rider
        // returns to when a mount is unbound.
        if (m_sceneObjectRoots.ContainsKey(SceneObjectType.Player) && m_sceneObjectRoots[SceneObjectType.Player] != null)
        {
            Transform playerTrans = m_sceneObjectRoots[SceneObjectType.Player].transform;
            SceneObjectID playerID = new SceneObjectID();
            playerID.rid = playerRid;
            playerID.type = SceneObjectIDType.Player;
            SceneObjectID mountID = new SceneObjectID();
            mountID.rid = playerRid;
            mountID.type = SceneObjectIDType.Mount;
            SceneObject oth = (m_sceneObjectMgrArray[(int)SceneObjectType.Player] as ScenePlayerManager).GetSceneObject(playerID);
            BaseHandleMountStausChange(mountID, oth, playerTrans, isMount);
            EventSys.Instance.AddEvent(EEventType.PlayerEnterScene, oth);
        }
    }

    private void BaseHandleMountStausChange(SceneObjectID mountObjID, SceneObject playerSo, Transform playerRootTrans, bool isMount)
    {
        // Returns early when no mount manager exists.
        if (m_sceneObjectMgrArray[(int)SceneObjectType.Mount] == null)
        {
            //不在游戏场景，不继续操作
            return;
        }
        SceneMountManager mountManager = m_sceneObjectMgrArray[(int)SceneObjectType.Mount] as SceneMountManager;
        SceneObject mountObj = mountManager.GetSceneObject(mountObjID);
        // Without a rider object nothing changes, even if a mount exists.
        if (playerSo != null)
        {
            // Mounting always ends with a newly created mount: an existing one is unbound and
            // destroyed first, then CreateMountByPlayerType builds a new one.
            if (isMount)
            {
                //上坐骑
                if (mountObj == null)
                {
                    //坐骑已移除情况
                    CreateMountByPlayerType(mountObjID.rid, playerSo);
                }
                else
                {
                    //切换状态成骑乘待机
                    mountObj.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle);
                    //解除坐骑和玩家的绑定关系
                    MountSys.EndMountInScene(mountObj.gameObject, playerSo.gameObject, playerRootTrans);
                    // MountNow and MountSo are cleared before the destroy. After that,
                    // GetObjectByRid returns the rider instead of the mount.
                    playerSo.MountNow = false;
                    playerSo.MountSo = null;
                    //解除坐骑的驱动设置
                    (mountObj as SceneMount).m_data.m_mountInfo.Reset();
                    //切换状态成idle
                    playerSo.ActivationBehaviorImmediate(playerSo.TransferBehaviorOffMount(playerSo.GetCurBehaviorType()));
                    //销毁旧的坐骑
                    mountManager.DestroyObject(mountObjID);

                    //创建坐骑
                    CreateMountByPlayerType(mountObjID.rid, playerSo);
                }
            }
            else
            {
                //下坐骑
                if (mountObj != null)
                {
                    //切换状态成骑乘待机
                    mountObj.ActivationBehaviorImmediate(SceneObjectBehaviorType.MountIdle);
                    //解除坐骑和玩家的绑定关系
                    MountSys.EndMountInScene(mountObj.gameObject, playerSo.gameObject, playerRootTrans);
                    playerSo.MountNow = false;
                    playerSo.MountSo = null;
                    //解除坐骑的驱动设置
                    (mountObj as SceneMount).m_data.m_mountInfo.Reset();
                    //切换状态成idle
                    playerSo.ActivationBehaviorImmediate(playerSo.TransferBehaviorOffMount(playerSo.GetCurBehaviorType()));
                    //销毁旧的坐骑
                    mountManager.DestroyObject(mountObjID);
                }
            }
        }
    }

    //其他玩家乘骑在国战的请求
    //isLeave：标识离开，不用刷新国战角色的血量
    public void HandleMountStausPlayerChangeInCountry(long playerRid, bool isMount, bool isLeave = false)
    {
        // Country version. The rider must have a pvp entry with a GameObject, otherwise nothing
        // happens.
        SceneObjectID mountID = new SceneObjectID();
        mountID.rid = playerRid;
        mountID.type = SceneObjectIDType.Mount;

        CRTPVPPlayerData pvpplayer = RealTimePVPSys.Instance.m_data.GetPlayerByRid(playerRid);
        if (pvpplayer != null && pvpplayer.m_gb != null)
        {
            Transform playerTrans = GetPlayerParentTrans(playerRid);
            SceneMountManager mountManager = m_sceneObjectMgrArray[(int)SceneObjectType.Mount] as SceneMountManager;
            SceneObject mountObj = mountManager.GetSceneObject(mountID);
            if (isMount)
            {
                //上坐骑
                if (mountObj == null)
                {
                    //坐骑已移除情况
                    CreateMountForCreature(new SceneMountData(playerRid, pvpplayer.EquipMountID), pvpplayer.m_rtPlayer);
                }
                else
                {
                    //解除坐骑和玩家的绑定关系
                    MountSys.EndMountInScene(mountObj.gameObject, pvpplayer.m_gb, playerTrans);
                    // Unlike BaseHandleMountStausChange, only MountSo is cleared before the old
                    // mount is destroyed.
                    pvpplayer.m_rtPlayer.MountSo = null;
                    //销毁旧的坐骑
                    mountManager.DestroyObject(mountID);

                    //创建坐骑
                    CreateMountForCreature(new SceneMountData(playerRid, pvpplayer.EquipMountID), pvpplayer.m_rtPlayer);
                }
                // isLeave suppresses the HP update. When dismounting, the update is also sent only
                // if a mount was actually removed.
                if (!isLeave)
                    EventSys.Instance.AddEvent(EEventType.Country_PlayerAddOrUpdateHP, pvpplayer, pvpplayer.IsShowHP);
            }
            else
            {
                //下坐骑
                if (mountObj != null)
                {
                    //解除坐骑和玩家的绑定关系
                    MountSys.EndMountInScene(mountObj.gameObject, pvpplayer.m_gb.gameObject, playerTrans);
                    pvpplayer.m_rtPlayer.MountSo = null;
                    //销毁旧的坐骑
                    mountManager.DestroyObject(mountID);
                    if (!isLeave)
                        EventSys.Instance.AddEvent(EEventType.Country_PlayerAddOrUpdateHP, pvpplayer, pvpplayer.IsShowHP);
                }
            }
        }
    }

    private void HandleMountSelectChange(long playerRid, int mountID)
    {
        SceneObjectID playerObjID = new SceneObjectID();
        playerObjID.rid = playerRid;
        // The ID type is Self for the local player's rid and Player for any other rid.
        playerObjID.type = CAccMgr.Instance.RID == playerRid ? SceneObjectIDType.Self : SceneObjectIDType.Player;
        SceneObjectID mountObjID = new SceneObjectID();
        mountObjID.rid = playerRid;
        mountObjID.type = SceneObjectIDType.Mount;
        SceneObject playerSo = null;
        if (CAccMgr.Instance.RID == playerRid)
        {
            playerSo = GetSelfSceneObject();
        }
        else
        {
            // For another player, the new mount ID is stored on the live ScenePlayer. If there is
            // none, it is stored on the matching ScenePlayerData in m_sceneDataArray[2], stopping
            // at the first match.
            playerSo = (m_sceneObjectMgrArray[(int)SceneObjectType.Player] as ScenePlayerManager).GetSceneObject(playerObjID);
            if (playerSo != null)
            {
                (playerSo as ScenePlayer).m_data.m_mountID = mountID;
            }
            else if (m_sceneDataArray.Length > 2)
            {
                for (int i = 0; i < m_sceneDataArray[2].Count; ++i)
                {
                    ScenePlayerData d = m_sceneDataArray[2][i] as ScenePlayerData;
                    if (d != null && d.m_ID == playerRid)
                    {
                        d.m_mountID = mountID;
                        break;
                    }
                }
            }
        }
        //ID已匹配，不再操作了
        if (playerSo != null && playerSo.MountSo != null && playerSo.MountSo.m_data.m_ID == mountID)
        {
            return;
        }
        SceneMountManager mountManager = m_sceneObjectMgrArray[10] as SceneMountManager;
        SceneObject mountObj = mountManager.GetSceneObject(mountObjID);
        Transform playerTrans = GetPlayerParentTrans(playerRid);
        if (playerSo != null)
        {
            if (mountObj != null)
            {
                //解除坐骑和玩家的绑定关系
                MountSys.EndMountInScene(mountObj.gameObject, playerSo.gameObject, playerTrans);
                playerSo.MountNow = false;
                playerSo.MountSo = null;
                //解除坐骑的驱动设置
                (mountObj as SceneMount).m_data.m_mountInfo.Reset();
                //切换状态成idle
                playerSo.ActivationBehaviorImmediate(playerSo.TransferBehaviorOffMount(playerSo.GetCurBehaviorType()));
                //销毁旧的坐骑
                mountManager.DestroyObject(mountObjID);
            }
            //创建坐骑
            CreateMountByPlayerType(playerRid, playerSo);
            EventSys.Instance.AddEvent(EEventType.PlayerEnterScene, playerSo);
        }
    }

    private void HandleMountSelectChangeInCountry(long playerRid, int mountID)
    {
        SceneObjectID mountObjID = new SceneObjectID();
        mountObjID.rid = playerRid;
        mountObjID.type = SceneObjectIDType.Mount;

        SceneMountManager mountManager = m_sceneObjectMgrArray[(int)SceneObjectType.Mount] as SceneMountManager;
        SceneObject mountObj = mountManager.GetSceneObject(mountObjID);
        //ID已匹配，不再操作了
        if (mountObj != null && mountID == (mountObj as SceneMount).m_data.m_ID)
        {
            return;
        }
        Transform playerTrans = GetPlayerParentTrans(playerRid);
        CRTPVPPlayerData pvpplayer = RealTimePVPSys.Instance.m_data.GetPlayerByRid(playerRid);
        if (pvpplayer != null && pvpplayer.m_gb != null)
        {
            if (mountObj != null)
            {
                //解除坐骑和玩家的绑定关系
                MountSys.EndMountInScene(mountObj.gameObject, pvpplayer.m_gb, playerTrans);
                pvpplayer.m_rtPlayer.MountSo = null;
                //销毁旧的坐骑
                mountManager.DestroyObject(mountObjID);
                // The HP update is sent here only when an old mount was removed;
                // CreateMountForCreature may send another one.
                EventSys.Instance.AddEvent(EEventType.Country_PlayerAddOrUpdateHP, pvpplayer, pvpplayer.IsShowHP);
            }
            // The new selection is stored and the Invisible flag cleared before creation, so
            // CreateMountForCreature builds the chosen mount from EquipMountID.
            pvpplayer.EquipMountID = mountID;
            if (pvpplayer.Invisible)
            {
                pvpplayer.Invisible = false;
            }
            //创建坐骑
            CreateMountForCreature(new SceneMountData(playerRid, pvpplayer.EquipMountID), pvpplayer.m_rtPlayer);
        }
    }

    private void CreateMountByPlayerType(long playerRid, SceneObject playerSo)
    {
        // The local player's rid goes to CreateSelfMount and every other rid to CreatePlayerMount.
        if (CAccMgr.Instance.RID == playerRid)
        {
            //自己
            CreateSelfMount(playerSo);
        }
        else
        {
            CreatePlayerMount(playerRid, playerSo);
        }
    }

    void InitSelfGB()
    {
        m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
    }

    /// <summary>得到自己的go</summary>
    public GameObject GetSelfGB()
    {
        // While the local player rides, the mount object represents them, and the result is null
        // if the mount is missing. Otherwise the tagged player object is cached in m_selfGB and
        // searched again only when that reference compares equal to null, which Unity also reports
        // for destroyed objects.
        if (MountSys.Instance.m_selfOnMount)
        {
            SceneMountManager mountManager = m_sceneObjectMgrArray[(int)SceneObjectType.Mount] as SceneMountManager;
            SceneObjectID mountID = new SceneObjectID();
            mountID.rid = CAccMgr.Instance.RID;
            mountID.type = SceneObjectIDType.Mount;
            SceneObject go = mountManager.GetSceneObject(mountID);
            if (go != null)
            {
                return go.gameObject;
            }
            return null;
        }
        else
        {
            if (m_selfGB == null)
            {
                m_selfGB = GameObject.FindWithTag(SelfGameObjectTag);
            }
            return m_selfGB;
        }
    }

    /// <summary>得到自己或者其他玩家的go</summary>
    public GameObject GetPlayerByRid(long rid)
    {
        if (rid == CAccMgr.Instance.RID)
        {
            return GetSelfGB();
        }
        // Other players go through GetObjectByRid, so a riding player yields the mount's
        // GameObject.
        var sceneObject = GetObjectByRid(rid);
        if (sceneObject != null)
            return sceneObject.gameObject;
        return null;
    }
    /// <summary>得到其他玩家的对象（骑乘时为坐骑）</summary>
    public SceneObject GetObjectByRid(long rid)
    {
        SceneObjectType t = SceneObjectType.Player;
        SceneObjectID objectID = new SceneObjectID();
        objectID.rid = rid;
        objectID.type = SceneObjectIDType.Player;
        var scene = m_sceneObjectMgrArray[(int)t].GetSceneObject(objectID);
        if (scene != null)
        {
            // The mount is returned only when MountNow is true and MountSo is set. Otherwise the
            // player object is returned, or null if it was not found.
            if (scene.MountNow && scene.MountSo != null)
                return scene.MountSo;
        }
        return scene;
    }
    /// <summary>得到玩家的坐骑</summary>
    public SceneObject GetMountByRid(long rid)
    {
        // Returns null when no mount manager exists.
        if (m_sceneObjectMgrArray[(int)SceneObjectType.Mount] != null)
        {
            SceneObjectID mountID = new SceneObjectID();
            mountID.rid = rid;
            mountID.type = SceneObjectIDType.Mount;
            return m_sceneObjectMgrArray[(int)SceneObjectType.Mount].GetSceneObject(mountID);
        }
        return null;
    }

    /// <summary>得到其他玩家</summary>
    public ScenePlayer GetScenePlayerByRid(long rid)
    {
        SceneObjectType t = SceneObjectType.Player;
        SceneObjectID objectID = new SceneObjectID();
        objectID.rid = rid;
        objectID.type = SceneObjectIDType.Player;
        // The as cast returns null for a missing player or for an object that is not a
        // ScenePlayer.
        return m_sceneObjectMgrArray[(int)t].GetSceneObject(objectID) as ScenePlayer;
    }

    //场景类型对应游戏状态类型
    private Dictionary<SceneType, JalvoLiaStateType> m_scene_stateMap = new Dictionary<SceneType, JalvoLiaStateType>();
    //场景类型对应UI类型
    private Dictionary<SceneType, TortaDorWindowEnum> m_scene_UIMap = new Dictionary<SceneType, TortaDorWindowEnum>();
    //请求进入场景成功后的回调集合
    private Dictionary<SceneType, System.Action<tortador.SCPackage, SceneType>> m_onReqEnterSceneSuc = new Dictionary<SceneType, System.Action<tortador.SCPackage, SceneType>>();

    //场景根节点
    Dictionary<SceneObjectType, GameObject> m_sceneObjectRoots = new Dictionary<SceneObjectType, GameObject>();
    /// <summary>
    /// The root, manager and data arrays have 11 slots each, indexed by casting SceneObjectType to
    /// int.
    /// </summary>
    GameObject[] m_sceneObjectRootArray = new GameObject[11];
    //场景对象管理器
    SceneObjectManager[] m_sceneObjectMgrArray = new SceneObjectManager[11];
    //场景数据
    List<SceneObjectData>[] m_sceneDataArray = new List<SceneObjectData>[11];
    //ut用的
    Dictionary<string, List<GameObject>> m_hitObjs = new Dictionary<string, List<GameObject>>();
    float m_syncSelfPositionInterval = 1f;
    //场景中规定的点
    Dictionary<SceneType, Vector3> m_bornPoints = new Dictionary<SceneType, Vector3>();
    public Vector3 m_worldBossNPCPoint = Vector3.zero;
    public Vector3 m_worldBossNPCEuler = new Vector3(0, 168, -5.5f);
    public float m_worldBossNPCScale = 1.5f;
    public Vector3 m_selfLastPos = Vector3.zero;
    public bool m_showOtherPeople = true;
    //MainCity名字朝向
    public Vector3 MainCityNameCameraEular = new Vector3(41f, 57f, 0);
    //国战和宗族领地名字朝向
    public Vector3 GuildTerrioryNameCameraEular = new Vector3(41f, 90f, 0);
    //场景系统规定区域
    Dictionary<int, List<Vector3>> m_sysAreas = new Dictionary<int, List<Vector3>>();//里面的值依次是：位置、圆心、半径
    //掩藏“返回城市”所拥有的collider集合
    Dictionary<int, List<bool>> m_sceneColliderStates = new Dictionary<int, List<bool>>();//存储的是每个场景中的四个碰撞体的状态，默认false并且长度等于4
    /// <summary>
    /// Maps a source scene type to actions keyed by target scene type.
    /// </summary>
    Dictionary<SceneObjectData.SceneType, Dictionary<SceneObjectData.SceneType, System.Action>> m_crossSceneNavMap = new Dictionary<SceneObjectData.SceneType, Dictionary<SceneObjectData.SceneType, System.Action>>();
    float m_navDelay = 0.3f;

    int m_CurRod = 1;
    List<int> fishIDs = new List<int>();

    Vector3 m_enterTerritoryPos = Vector3.zero;
    /// <summary>场景需调整的点</summary>
    public List<Vector3> m_safeColliderPosList = new List<Vector3>();
}
