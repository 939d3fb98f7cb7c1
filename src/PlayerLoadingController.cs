/*
 * Builds, shows and tears down another player's model in real-time PvP and country scenes.
 * SetLoadingLevel is the entry point: once the player's resources are loaded it runs InitModel,
 * which creates or reuses the avatar object, places it, attaches the player components and calls
 * UpdateWeaponModel. The inherited m_loadingLevel holds a four-bit visibility mask that
 * ShowPlayerView splits into model, weapon, skill and blood (HP label) toggles. 15 shows
 * everything and 0 hides it. SetIsLeave, DeletePlayer and DisablePlayer destroy the instance, and
 * m_isLeave then pins any later loading level to 0.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using zenrelin;

public class PlayerLoadingController : CreatureLoadingController
{
    #region 参数

    private bool m_isLeave;                                         //表示其是否离开
    private CRTPVPPlayerData m_playerData;                           //player的数据
    private CRTPVPPlayer m_crtPlayer;
    private bool m_isLoadingModel;                                  //防止重复的加载

    /// <summary>
    ///  武器需要等待加载后才能获取下来所以等待3帧
    /// </summary>
    private const int WaitForLoadWeaponFrame = 3;
    /// <summary>
    /// Weapon attachment points, looked up by name at the end of InitModel. LoadLevelWeaponState
    /// only touches weapon renderers once both have been found.
    /// </summary>
    private Transform m_weaponNodeLeftTrans;
    private Transform m_weaponNodeRightTrans;
    /// <summary>
    /// 是否进入Ready状态
    /// </summary>
    private bool m_isReady = false;
    /// <summary>
    /// 加载后是否已显示模型
    /// </summary>
    private bool m_isShowAfterLoading = false;
    #endregion 参数

    #region 初始化

    /// <summary>
    /// Only stores the data. The model is built later, by SetLoadingLevel, when a non-zero level
    /// arrives and the player's resources are loaded.
    /// </summary>
    public PlayerLoadingController(CRTPVPPlayerData playerData)
    {
        m_playerData = playerData;
    }

    /// <summary>
    /// 是否进入Ready状态
    /// </summary>
    public bool IsReady
    {
        // Read by InitModel: a player that is not yet ready when its model is built is made
        // invincible for 5 seconds.
        get { return m_isReady;}
        set { m_isReady = value; }
    }
    /// <summary>
    /// 初始化模型
    /// </summary>
    private void InitModel()
    {
        // A non-null m_rtPlayer marks a reused player. InitModel then updates it instead of
        // initialising it, and skips the HP-init callback.
        bool isReuse = false;
        if (m_playerData == null)
        {
            return;
        }
        //复用的处理
        if (m_playerData.m_rtPlayer != null)
        {
            isReuse = true;
        }
        // Returns without building anything when the avatar id has no resource entry.
        ResAvatar res = ResourceSys.Instance.GetEntry<ResAvatarList>(m_playerData.Avatar) as ResAvatar;

        if (res == null)
        {
            return;
        }

        var playerGb = m_playerData.m_gb;
        var playerPrefebName = res.prefeb;
        //国境场景使用_di模型
        if (RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            playerPrefebName = TortaDorString.LinkString(res.prefeb, "_di");
        }

        // An existing GameObject from the player data is wrapped as is. Otherwise a new instance
        // is created and named after the player.
        if (playerGb == null)
        {
            InstanceObject obj = ResourceMgr.GetInstanceOfAsset(RessType.RT_Hero, playerPrefebName, RessStorgeType.RST_Never);
            if (obj == null)
            {
                return;
            }
            m_instanceObject = obj;
            m_instanceObject.m_GameObject.name = m_playerData.m_playerData.m_name;
            playerGb = m_instanceObject.m_GameObject;
        }
        else
        {
            m_instanceObject = new InstanceObject(RessType.RT_Hero, playerPrefebName, playerGb);
        }

        var mapItem = RealTimePVPSys.Instance.m_data.GetMapItem(m_playerData.m_index);
        // If the player's index has no map slot, the instance just created or wrapped is destroyed
        // and nothing more is set up.
        if (mapItem == null)
        {
            m_instanceObject.Destroy();
            return;
        }

        ((GameState)GameRoot.Instance.GetState(JalvoLiaStateType.GameState)).m_currentGame.m_gameTool.
                                    InitGBPosition(playerGb, mapItem);

        // Placement from the map item is the default. A non-zero server position overrides it
        // together with the server direction. Vector3.zero counts as no server position.
        if (m_playerData.m_svrPos != Vector3.zero )
        {
            playerGb.transform.position = m_playerData.m_svrPos;
            playerGb.transform.eulerAngles = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(m_playerData.m_direction);
        }
        // When a multi-player PvP system exists, the object goes through its auto-attack removal.
        // Otherwise only a solo match adds it as a focus target.
        if (MultiPlayerPVPBaseSys.Instance)
        {
            MultiPlayerPVPBaseSys.Instance.RemoveAutoAttackObj(m_playerData, m_instanceObject.m_GameObject);
        }
        else if (RealTimePVPSys.Instance.CheckIsSolo())
        {
            // A one-on-one fight has no multi-player system: the other fighter is the one to attack.
            CAutoFocusTarget.m_monsterTarget.Add(m_instanceObject.m_GameObject);
            m_instanceObject.m_GameObject.tag = "Enemy";
        }
        //这里的类型转换属于一定会安全的部分
        var oldPvpPlayerData = m_playerData.m_playerData as RTPVPPlayerData;
        // If the cast fails, the model stays placed but receives no player components, weapon or
        // HP setup.
        if (oldPvpPlayerData == null)
        {
            return;
        }
        oldPvpPlayerData.m_ID = m_playerData.m_rid;
        var mainWeapon = m_playerData.MainWeapon;
        Transform animTra = TortaDorUITools.GetTrans(playerGb.transform, "MeshRenderer");

        //安全的组件添加
        var animPlayer = TortaDorTools.GetOrAddComponent<AnimMgr>(playerGb);
        var rtpvpPlayerController = TortaDorTools.GetOrAddComponent<RTPVPPlayerController>(playerGb);
        //调整程序之间的关系m_rtPlayer;
        var rtpvpPlayer = TortaDorTools.GetOrAddComponent<CRTPVPPlayer>(playerGb);
        // Hurt level scales with country job: for example, job 3 gives 300.
        rtpvpPlayer.m_hurtLevel = m_playerData.m_countryJob*100;
        m_crtPlayer = rtpvpPlayer;
        m_crtPlayer.m_sex = CClothesSys.Instance.GetSexByAvatar(m_playerData.Avatar);
        m_crtPlayer.m_profession = CClothesSys.Instance.GetProfessionByAvatar(m_playerData.Avatar);
        // A reused player refreshes its data and drops combos registered under its role name. A
        // new player runs a full Init.
        if (isReuse)
        {
            rtpvpPlayer.UpdateData(oldPvpPlayerData);
            CComboMgr.RemoveComboByName(m_playerData.RoleName);
        }
        else 
        {
            rtpvpPlayer.Init(oldPvpPlayerData);
        }
        rtpvpPlayer.SetWeapon(mainWeapon);
        if (!IsReady)
        {
            rtpvpPlayer.SetIsInvincible(true);
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                rtpvpPlayer.SetIsInvincible(false);
            }, 5f);
        }
        // The transforms for the player's group come from the PvP map data and are handed over
        // together with the new components.
        var selfScwssvrRes = RealTimePVPSys.Instance.m_data.GetTransByGroup((int)m_playerData.m_group);
        m_playerData.InitPlayer(rtpvpPlayer, rtpvpPlayerController, playerGb,selfScwssvrRes);
        rtpvpPlayer.m_creatureData.m_name = m_playerData.RoleName;
        // Runs after m_crtPlayer is set, so the weapon change also reaches the new player
        // component.
        UpdateWeaponModel();

        //做一个初始化血量计算的CallBack
        if (RealTimePVPSys.Instance.m_otherPeopleInitCallBack != null && !isReuse)
        {
            // Fires only on first creation, never for a reused player.
            RealTimePVPSys.Instance.m_otherPeopleInitCallBack(rtpvpPlayer.m_creatureData);
        }

        TortaDorTools.GetOrAddComponent<UIButtonMessage>(m_instanceObject.m_GameObject).mTweenScaleOpen = false;
        // One frame later, a player that arrived with zero or less HP plays its death animation
        // and is reported dead, except in CEFZB mode. The call does nothing if the creature or its
        // animator is gone by then.
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
        {
            if (oldPvpPlayerData.m_currentHP <= 0 && RealTimePVPSys.Instance.m_currentRTPTPType != RealTimePVPSys.EnumRTPVPType.CEFZB)
            {
                var creature = RealTimePVPSys.Instance.m_data.GetCreatureByRid(m_playerData.m_rid);
                if (creature == null || creature.m_animMgr == null || creature.m_animMgr.m_animator == null)
                {
                    return;
                }
                creature.m_animMgr.PlayDeath();
                EventSys.Instance.AddEventNow(EEventType.RTBattle_AddDeathPeople, m_playerData.m_rid);
            }
        }, 1);

        // The delay lets particles spawned by the weapon load exist before they are hidden.
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
        {
            TortaDorTools.HidePlayerPartilce(m_instanceObject.m_GameObject);
        }, WaitForLoadWeaponFrame);

        //获取武器挂点位置
        m_weaponNodeLeftTrans = TortaDorUITools.GetTrans(m_instanceObject.m_GameObject.transform, "weaponNodeLeft");
        m_weaponNodeRightTrans = TortaDorUITools.GetTrans(m_instanceObject.m_GameObject.transform, "weaponNodeRight");
        //创建好对象后，如果有服务器传入的速度信息，则赋予其移动状态
        if (m_playerData.m_initSvrStatusInfo != null
            && m_playerData.m_initSvrStatusInfo.state == 2
            && m_playerData.m_initSvrStatusInfo.speed > 0)
        {
            // Server state 2 with a positive speed makes a player created mid-move start moving at
            // once, in the server's direction.
            rtpvpPlayer.CreatureState = Creature.CreatureGameState.CGS_Move;
            rtpvpPlayer.m_speed = m_playerData.m_initSvrStatusInfo.speed;

            // The speed bonus is floored at 1: 0.5 becomes 1, while 1.3 stays 1.3.
            rtpvpPlayer.m_speedBonus = m_playerData.m_initSvrStatusInfo.speedbonus >= 1f
                                 ? m_playerData.m_initSvrStatusInfo.speedbonus
                                 : 1f;
            rtpvpPlayer.transform.localEulerAngles = RealTimePVPSys.Instance.m_move.GetEulerAnglesByDirection(m_playerData.m_initSvrStatusInfo.dir);
            // The stored quaternion is kept in step with the rotation just applied.
            rtpvpPlayer.m_quaternion = Quaternion.Euler(rtpvpPlayer.transform.localEulerAngles);
        }
    }

    /// <summary>
    /// 更换了avatar
    /// </summary>
    public void UpdateModel(string m_lastAvatarName)
    {
        // Swaps the avatar onto the existing object instead of rebuilding it. A temporary model is
        // instantiated, and its bone poses, mesh, materials and Animator avatar are copied over
        // before it is destroyed. Does nothing before a model exists.
        if (m_instanceObject.m_GameObject == null)
        {
            return;
        }
        GameObject modelGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, m_lastAvatarName, RessStorgeType.RST_Never);

        modelGo.transform.localScale = Vector3.one;

        // Inactive children are included, so bones on disabled nodes can still be matched.
        Transform[] bones = m_instanceObject.m_GameObject.transform.GetComponentsInChildren<Transform>(true);

        SkinnedMeshRenderer oldRenderer = GetPlayerSkinnedMeshRenderer(m_instanceObject.m_GameObject.transform);
        SkinnedMeshRenderer equipRenderer = GetPlayerSkinnedMeshRenderer(modelGo.transform);

        // The list must end with exactly one entry per equip bone, in the equip renderer's order,
        // because the mesh's bone weights index into the bones array by position.
        List<Transform> boneTfList = new List<Transform>();
        // Bones are matched by name; equip bones with no same-named bone on the current model are
        // bound to its root bone, so the new bone list stays aligned with the mesh.
        for (int j = 0; j < equipRenderer.bones.Length; j++)
        {
            int boneCount = boneTfList.Count;
            for (int i = 0; i < bones.Length; i++)
            {
                if (equipRenderer.bones[j].name == bones[i].name)
                {
                    // The matched bone takes the new model's local pose, so the new avatar's
                    // proportions apply to the kept skeleton.
                    bones[i].localPosition = equipRenderer.bones[j].localPosition;
                    bones[i].localScale = equipRenderer.bones[j].localScale;
                    bones[i].localRotation = equipRenderer.bones[j].localRotation;
                    boneTfList.Add(bones[i]);
                    break;
                }
            }
            if (boneTfList.Count == boneCount)
            {
                boneTfList.Add(oldRenderer.rootBone != null ? oldRenderer.rootBone : m_instanceObject.m_GameObject.transform);
            }
        }
        // Only the renderer and the skeleton objects are kept. The Animator avatar, mesh, bone
        // list and materials all come from the new model.
        m_instanceObject.m_GameObject.GetComponent<Animator>().avatar = modelGo.GetComponent<Animator>().avatar;
        oldRenderer.sharedMesh = equipRenderer.sharedMesh;
        oldRenderer.bones = boneTfList.ToArray();
        oldRenderer.materials = equipRenderer.materials;

        // The temporary model is released once its data has been copied.
        ResourceAdaptImp.Instance.Destroy(RessType.RT_Hero, modelGo);

        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
        {
            TortaDorTools.HidePlayerPartilce(m_instanceObject.m_GameObject);
        }, WaitForLoadWeaponFrame);
    }

    public void UpdateWeaponModel()
    {
        // Rebuilds the AnimatorControllerMgr from the player's current weapon, sex and wing data,
        // so it also serves when those change. Does nothing before a model exists.
        if (m_instanceObject.m_GameObject == null)
        {
            return;
        }
        //武器的处理
        if (m_crtPlayer != null)
        {
            m_crtPlayer.ChangeWeapon();
        }
        // Remove is called on the existing manager before the same or a new component is
        // configured.
        AnimatorControllerMgr oldAnimatorControllerMgr = m_instanceObject.m_GameObject.GetComponent<AnimatorControllerMgr>();
        if (oldAnimatorControllerMgr != null)
        {
            oldAnimatorControllerMgr.Remove();
        }
        ResAvatar res = ResourceSys.Instance.GetEntry<ResAvatarList>(m_playerData.Avatar) as ResAvatar;

        AnimatorControllerMgr animatorMgr = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(m_instanceObject.m_GameObject);
        animatorMgr.m_isSelf = false;
        animatorMgr.m_weapon = m_playerData.MainWeapon;
        animatorMgr.RoleSex = res.sex;
        animatorMgr.m_wingAdv = m_playerData.WingAdv;
        animatorMgr.m_wingLev = m_playerData.WingLevel;
        animatorMgr.m_wingHide = m_playerData.WingHide;
        animatorMgr.m_weaponType = m_playerData.GetPlayerStatus(RealTimePVPSys.EnumPlayerStatus.EPS_WeaponChange);
        // All fields are set before ForceInit and ChangeWeaponInScene, so both calls see the new
        // values.
        animatorMgr.ForceInit();
        animatorMgr.ChangeWeaponInScene();
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
        {
            TortaDorTools.HidePlayerPartilce(m_instanceObject.m_GameObject);
        }, WaitForLoadWeaponFrame);
    }

    #endregion 初始化

    #region 外部接口

    /// <summary>
    /// 根据状态光圈显示或者隐藏
    /// </summary>
    /// <param name="level"></param>
    public void ShowPlayerView(int level)
    {
        if (m_instanceObject.m_GameObject == null)
        {
            return;
        }
        if (m_crtPlayer == null)
        {
            return;
        }
        // Repeating the last applied level does nothing. Callers force a refresh by resetting
        // m_loadingLevel to 0 first.
        if (m_loadingLevel == level)
        {
            return;
        }
        // A dead player keeps its current visuals but still records the new level below.
        if (m_crtPlayer.CreatureState != Creature.CreatureGameState.CGS_Death)
        {
            // Level bits: bit 3 is model, bit 2 weapon, bit 1 skill, bit 0 blood, and any non-zero
            // level activates child objects. For example, 10 (1010) shows model and skill and
            // hides weapon and blood.
            LoadLevelModelState(((level >> 3) & 1) == 1);
            LoadLevelWeaponState(((level >> 2) & 1) == 1);
            LoadLevelSkillState(((level >> 1) & 1) == 1);
            LoadLevelBloodState((level & 1) == 1);
            LoadLevelObjState(level > 0);
        }
        m_loadingLevel = level;
    }

    public void ShowOrHideMeshRender(bool isShow)
    {
        // One-shot: shows or hides model and weapon only while the level is 15, and only the first
        // time. InitModel's caller resets m_isShowAfterLoading whenever a model is built.
        if (m_loadingLevel == 15 && !m_isShowAfterLoading)
        {
            LoadLevelModelState(isShow);
            LoadLevelWeaponState(isShow);
            m_isShowAfterLoading = true;
        }
    }

    /// <summary>
    /// 设置加载level，方便优化
    /// </summary>
    /// <param name="level">0 表示全部false,15表示全部true</param>
    public override void SetLoadingLevel(int level, bool isForceUpdate = false)
    {
        // A leaving player, or one whose resources are not loaded, is always driven to level 0.
        if (m_isLeave || !m_playerData.m_isResourceLoaded)
        {
            level = 0;
        }
        //作为旁观者进入是如果level为0那么直接退出，因为没必要进行处理
        if (m_instanceObject.m_GameObject == null
            && (level == 0))
        {
            return;
        }

        if (level != 0
            && m_playerData.m_isResourceLoaded
            && (m_instanceObject.m_GameObject) == null)
        {
            // The first non-zero level after loading builds the model. LoadLevelBloodState(true)
            // sees level 0 and turns everything on, then model and weapon are hidden again. The
            // delayed show 0.1 s later only applies if the level is 15 by then.
            InitModel();
            LoadLevelBloodState(true);
            //初始进入的时候需要隐藏模型
            LoadLevelModelState(false);
            LoadLevelWeaponState(false);
            m_isShowAfterLoading = false;
            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                if (m_instanceObject.m_GameObject != null)
                {
                    ShowOrHideMeshRender(true);
                }
            }, 0.1f);
        }
        // Stored before the invisibility handling, so ShowPlayerView(0) below returns early when
        // level is already 0.
        m_loadingLevel = level;
        // An invisible player is hidden now and shown at full level once HideTime is reached. It
        // stays hidden if it has left, lost its model or is already at 15.
        if (m_playerData.Invisible)
        {
            ShowPlayerView(0);
            TimerSys.Instance.AddTimerEventByDestTime(delegate()
            {
                if (m_instanceObject.m_GameObject != null
                    && (!m_isLeave)
                    && m_loadingLevel != 15)
                {
                    ShowPlayerView(15);
                }
            }, m_playerData.HideTime);
        }
        else if (m_instanceObject.m_GameObject != null && isForceUpdate)
        {
            // Resetting to 0 gets past ShowPlayerView's same-level guard, so a forced update
            // reapplies the level. A forced level of 0 still stops at that guard.
            m_loadingLevel = 0;
            ShowPlayerView(level);
        }
    }

    /// <summary>
    /// True only when the local player's fight logic, viewed as a PlayerController, currently
    /// targets the creature with this rid. False when the local player or its fight logic is
    /// missing.
    /// </summary>
    private bool CheckIsLockedTarget(long rid)
    {
        if (CPlayer.GetSelf().m_player != null && CPlayer.GetSelf().m_player.m_fightLogic != null)
        {
            Creature target = (CPlayer.GetSelf().m_player.m_fightLogic as PlayerController).TargetCreature;
            if (target != null && rid == target.m_rid)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Leaving restores full view, removes the HP label, and destroys the model along with its
    /// registration. m_isLeave then makes SetLoadingLevel force level 0. Either way, m_needSetPos
    /// is raised on an existing player.
    /// </summary>
    public void SetIsLeave(bool isLeave)
    {
        if (isLeave)
        {
            ShowPlayerView(15);
            LoadLevelBloodState(false);
            DeletePlayer();//跨服切换时隐藏Player，去死亡拉取了
        }
        if (m_crtPlayer != null)
        {
            m_crtPlayer.m_needSetPos = true; 
        }
        this.m_isLeave = isLeave;

    }

    #endregion 外部接口

    #region 内部处理

    protected override void LoadLevelModelState(bool state)
    {

        base.LoadLevelModelState(state);
    }

    protected override void LoadLevelWeaponState(bool state)
    {
        // m_renderers comes from the base controller. Renderers whose name contains fx_pian_mo_01
        // are left untouched. A null entry makes the array be fetched again from the model, and
        // the loop continues on it at the next index.
        if (m_renderers != null)
        {
            bool needRefreshRenderer = false;
            for (int i = 0; i < m_renderers.Length; i++)
            {
                if (m_renderers[i] != null && !m_renderers[i].name.Contains("fx_pian_mo_01"))
                {
                    m_renderers[i].enabled = state;
                }
                else if (m_renderers[i] == null)
                {
                    needRefreshRenderer = true;
                }
                if (needRefreshRenderer && m_instanceObject.m_GameObject != null)
                {
                    m_renderers = m_instanceObject.m_GameObject.GetComponentsInChildren<Renderer>(true);
                }
            }
        }

        // Weapon-node renderers are handled only after InitModel has found both nodes.
        if (m_weaponNodeLeftTrans == null || m_weaponNodeRightTrans == null)
        {
            return;
        }
        if (m_weaponNodeRightTrans != null && m_weaponNodeLeftTrans != null)
        {
            // The Renderer lookups also return the SkinnedMeshRenderers, so skinned weapon parts
            // are set by both passes with the same state.
            var socredSkinnedMeshRenderersRight = m_weaponNodeRightTrans.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            var socredSkinnedMeshRenderersLeft = m_weaponNodeLeftTrans.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            var meshRenderersRight = m_weaponNodeRightTrans.GetComponentsInChildren<Renderer>(true);
            var meshRenderersLeft = m_weaponNodeLeftTrans.GetComponentsInChildren<Renderer>(true);
            for (int i = 0, len = socredSkinnedMeshRenderersLeft.Length; i < len; i++)
            {
                socredSkinnedMeshRenderersLeft[i].enabled = state;
            }
            for (int i = 0, len = socredSkinnedMeshRenderersRight.Length; i < len; i++)
            {
                socredSkinnedMeshRenderersRight[i].enabled = state;
            }
            for (int i = 0, len = meshRenderersRight.Length; i < len; i++)
            {
                meshRenderersRight[i].enabled = state;
            }
            for (int i = 0, len = meshRenderersLeft.Length; i < len; i++)
            {
                meshRenderersLeft[i].enabled = state;
            }
        }
        return;
    }

    protected override void LoadLevelSkillState(bool state)
    {
        base.LoadLevelSkillState(state);
    }
    protected override void LoadLevelBloodState(bool state)
    {
        if (m_playerData == null)
        {
            return;
        }
        // A player with zero or less HP always has its HP bar flagged hidden before the label
        // event is sent.
        if (m_playerData.m_playerData.m_currentHP <= 0)
        {
            m_playerData.IsShowHP = false;
        }
        if (state)
        {
            // Showing blood on a fully hidden player (level 0) first turns on model, weapon and
            // objects, and records level 15.
            if (m_loadingLevel == 0)
            {
                LoadLevelModelState(true);
                LoadLevelWeaponState(true);
                LoadLevelObjState(true);
                m_loadingLevel = 15;
            }
            EventSys.Instance.AddEventNow(EEventType.Country_PlayerAddOrUpdateHP, m_playerData, m_playerData.IsShowHP);
        }
        else
        {
            EventSys.Instance.AddEventNow(EEventType.Country_PlayerRemoveHP, m_playerData);
        }
        return;
    }

    /// <summary>
    /// 这里要包含的处理有：单个物体的状态禁止和控制器的禁止
    /// </summary>
    /// <param name="state"></param>
    protected override void LoadLevelObjState(bool state)
    {
        // Only direct children are toggled. Names containing Particle System or fx are skipped, so
        // effects keep their own state. The CRTPVPPlayer component is enabled or disabled along
        // with them.
        if (m_instanceObject.m_GameObject != null)
        {
            for (int i = 0; i < m_instanceObject.m_GameObject.transform.childCount; i++)
            {
                Transform tmpTrans = m_instanceObject.m_GameObject.transform.GetChild(i);
                if (!tmpTrans.name.Contains("Particle System") && !tmpTrans.name.Contains("fx"))
                {
                    tmpTrans.gameObject.SetActive(state);
                }
            }
        }
        if (m_crtPlayer != null)
        {
            m_crtPlayer.enabled = state;
        }
    }

    /// <summary>
    /// 删除创建的和m_event中添加的
    /// </summary>
    public void DeletePlayer()
    {
        // Fight data is cleared before the model is destroyed. The player is then unregistered by
        // rid and the zone removal event is raised, even when no instance exists.
        if (m_instanceObject != null)
        {
            ClearPlayerAttackInfo();
            m_instanceObject.Destroy();
        }
        RealTimePVPSys.Instance.m_data.RemovePlayer(m_playerData.m_rid);
        EventSys.Instance.AddEvent(EEventType.CountryZonePlayerRemove, m_playerData.m_rid);
    }

    /// <summary>
    /// 表面禁用
    /// </summary>
    public void DisablePlayer()
    {
        // Unlike DeletePlayer, this keeps the player registered in the PvP data. Only the model
        // goes, and m_isLeave blocks reloading through SetLoadingLevel.
        ClearPlayerAttackInfo();
        m_instanceObject.Destroy();
        m_isLeave = true;
    }

    /// <summary>
    /// 其他处理
    /// </summary>
    private void ClearPlayerAttackInfo()
    {
        // Nothing is cleared before a model has been built, since m_crtPlayer is only set in
        // InitModel.
        if (m_crtPlayer != null)
        {
            m_crtPlayer.m_fightLogic.PVPCleanData();
        }
    }

    /// <summary>
    ///   根据状态光圈显示或者隐藏
    /// </summary>
    /// <param name="state"></param>
    public void RefreshHeadLabel(bool state)
    {
        // Sends the same HP label events as LoadLevelBloodState, without touching the loading
        // level or the visuals.
        if (m_playerData == null)
        {
            return;
        }
        if (state)
        {
            EventSys.Instance.AddEventNow(EEventType.Country_PlayerAddOrUpdateHP, m_playerData, m_playerData.IsShowHP);
        }
        else
        {
            EventSys.Instance.AddEventNow(EEventType.Country_PlayerRemoveHP, m_playerData);
        }
    }
    #endregion 内部处理
}
