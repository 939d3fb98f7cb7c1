/*
 * Runs one PVP battle as a game state. Init registers event handlers once, and each handler
 * returns early unless PVP is the current state. Enter rebuilds the scene: it sets up the camera,
 * preloads assets, clears targets, builds the AutoAdd root, then both fighters, sounds and UI, and
 * starts timed coroutines that reveal the player. initPlayer builds each side from PVPSys enemy
 * info and scales MaxHP by the ratio of the two combat values. Card summon events go through
 * HandCallCard to InitMonsterCommom, and the enemy pet dictionary is shared by InitEnemyPetDic,
 * the pet event handlers and Leave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class PVPState : BaseGameState
{
   
    /// <summary>
    /// Set by initPlayer to the self avatar; HandCallCard reads its Creature and Leave clears its
    /// trigger flag.
    /// </summary>
    public GameObject m_self;							
    /// <summary>
    /// Set by initPlayer to the enemy avatar before InitEnemyPetDic runs, because next-pet creation
    /// needs it.
    /// </summary>
    public GameObject m_enemy;                                          
    /// <summary>
    /// Holds the most recently summoned enemy card creature, set from InitMonsterCommom.
    /// </summary>
    public GameObject m_currEnemyCardGB;                                 

    /// <summary>
    /// Found by name in Enter, which works because initPlayer names the self avatar "Player".
    /// </summary>
    Transform m_playerTrans;							
    /// <summary>
    /// Parent of every spawned fighter and pet; Enter destroys it so the next battle starts empty.
    /// </summary>
    GameObject m_autoAddGBRoot;

    /// <summary>
    /// Slot 0 is the self avatar and 1 the enemy avatar (initPlayer); slot 2 is the self card
    /// creature and 3 the enemy one (InitMonsterCommom).
    /// </summary>
    [HideInInspector] public Vector3[] player_pos = new Vector3[4] { new Vector3(66.81f, 73.08f, 14.66f), new Vector3(69.08f, 73.08f, 17.38f), new Vector3(64.82f, 73.08f, 15.68f), new Vector3(67.49f, 73.08f, 18.69f) };
    /// <summary>
    /// Rotation for each slot, indexed the same way as player_pos; pets placed by InitGBPosition
    /// also take these rotations.
    /// </summary>
    [HideInInspector] public Vector3[] player_rot = new Vector3[4] { new Vector3(0f, 45f, 0f), new Vector3(0f, -135f, 0f), new Vector3(0f, 80f, 1f), new Vector3(0f, -150f, 0f) };
    /// <summary>
    /// Scale for each slot, also applied to pets at the same index.
    /// </summary>
    [HideInInspector] public Vector3[] player_sca = new Vector3[4] { new Vector3(1f, 1f, 1f), new Vector3(1f, 1f, 1f), new Vector3(1f, 1f, 1f), new Vector3(1f, 1f, 1E+00f) };


    /// <summary>
    /// Pet spawn points, used only when InitGBPosition is called with isPet true; rotation and
    /// scale still come from the player arrays.
    /// </summary>
    [HideInInspector]
    public Vector3[] pet_pos = new Vector3[4] { new Vector3(53.75f, 16.3f, 43.81f), new Vector3(59.352f, 16.03f, 43.81f), new Vector3(55.04f, 15.99f, 47.6f), new Vector3(57.5f, 16f, 48.44f) };
    

    /// <summary>
    /// Fight UI item assets preloaded one by one in InitUI.
    /// </summary>
    private string[] UIItemArrary = new string[3]{"DamageLabel", "monsterHP1", "monsterHP2"};	

    /// <summary>
    /// Passed as list_index to each summoned card's AI; only SetSummonCardIndex changes it.
    /// </summary>
    int m_summonCardIndex;		

    /// <summary>
    /// One-shot enemy summon permit, used up by CheckPVPSummonCardCD and restored by InitData on
    /// each Enter.
    /// </summary>
    public bool m_isEnemySummonCardAvailable = true;		
    float m_enemySummonCardCD;		//召唤CD

    /// <summary>
    /// Enemy pets keyed by owner rid plus pet id; filled by InitEnemyPetDic and emptied in Leave.
    /// </summary>
    Dictionary<PetSys.RTPetKey, tortador.Pet> m_enemyPetInfoDic = new Dictionary<PetSys.RTPetKey, tortador.Pet>();

    #region 数据初始化

    public override void Init()
    {
        //进出场动画结束后事件注册
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PlayerPVPInSceneOver, (eventId, p1, p2) =>
        {
            // Starts buffs only after the entry animation reports that it has finished.
            InsceneOver();
        });
        //注册事件
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_CallCard, (eventId, p1, p2) =>
        {
            // Handlers stay registered across states, so summons from other states are ignored
            // here.
            if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.PVPState)
            {
                return;
            }
            HandCallCard((int)p1, (Creature)p2);
        });

        EventSys.Instance.AddHander(EEventType.Pet_OtherPlayerDeathCoolDown, (eventId, p1, p2) =>
        {
            if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.PVPState)
            {
                return;
            }

            // Only a pet of this battle's enemy triggers creation of the enemy's next pet.
            if (m_enemyPetInfoDic.ContainsKey((PetSys.RTPetKey)p1))
            {
                PetSys.Instance.CreateOtherPlayerNextActivePet(m_enemy, m_enemyPetInfoDic);
            }
        });

        EventSys.Instance.AddHander(EEventType.Pet_PVPOtherPlayerNextPetGoUp, (eventId, p1, p2) =>
        {
            if (GameRoot.Instance.GetCurStateType() != JalvoLiaStateType.PVPState)
            {
                return;
            }

            // Brings up the enemy's next pet from the same dictionary whenever this event fires
            // during PVP.
            PetSys.Instance.CreateOtherPlayerNextActivePet(m_enemy, m_enemyPetInfoDic);
        });
    }

    public override void Enter()
    {
        //回收内存
        GC.Collect();

        //进场界面
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_InsceneAnim, true);

        // Removes the previous battle's fighters and pets. DestroyImmediate is needed because
        // InitAutoAddRoot later searches by name, and a deferred Destroy would still let that
        // search find the old root.
        if (GetAutoAddRoot() != null)
        {
            GameObject.DestroyImmediate(GetAutoAddRoot());
        }

        //卡牌每次PVP前先随机，开战后均不变
        CCardSys.Instance.InitEnemyCard();

        //初始化变量
        InitData();
        //初始化声音
        InitSounds();
        //初始化场景
        InitGameScene();
        // Loading progress climbs to 1 once the scene has been built and UI has been registered.
        m_progressValue = 0.8f;

        m_progressValue = 0.9f;
        //UI 注册
        InitUI();

        m_progressValue = 1;


        // Restores normal speed in case an earlier state left time scaled.
        Time.timeScale = 1f;
        // Buffs are initialised after both fighters exist, and they only start on the
        // PlayerPVPInSceneOver event.
        CBuffSys.Instance.InitBuff();

        GameRoot.Instance.SetFPS(GameRoot.ms_gameFPS);

        // Started by name, so renaming the coroutine silently breaks the reveal.
        StartCoroutine("DelayShowInsecne");//延时放出主角

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.MoveCamera, "body_jinchang_pvp", true);

        //放入场动画
        m_playerTrans = GameObject.Find("Player").transform;
        // Hides the player's children, except the camera animator, until DelayShowPlayer shows
        // them about 1.1 seconds later.
        SetPlayerAcitve(m_playerTrans, false);
        // Moves the level state from entry animation to countdown while the reveal coroutines run.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_CountDown, true);

        //UI
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, true, 0);
        
       
        // base.Enter runs only after the whole PVP setup is done.
        base.Enter();

        m_progressValue = 1;
    }

    //延时进场
    System.Collections.IEnumerator DelayShowInsecne()
    {
        // One second after Enter, PlayerInScene is raised immediately rather than queued.
        yield return new WaitForSeconds(1f);
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.PlayerInScene);

        StartCoroutine("DelayShowPlayer");    //延时显示主角
    }


    System.Collections.IEnumerator DelayShowPlayer()
    {
        // A further 0.1 seconds later the avatar appears and the entry sound plays.
        yield return new WaitForSeconds(0.1f);
        SetPlayerAcitve(m_playerTrans, true);
        SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Inscene);

    }

    /// <summary>
    /// Toggles only direct children; the CameraAnimatorMgr child is skipped so camera animation
    /// keeps running while the avatar is hidden.
    /// </summary>
    void SetPlayerAcitve(Transform trans, bool flag)
    {
        if (trans != null)
        {
            foreach (Transform a in trans)
            {
                if (a.name != "CameraAnimatorMgr")
                {
                    a.gameObject.SetActive(flag);
                }
            }
        }
    }

    void InitData()
    {
        // Called on every Enter, so the enemy gets a fresh summon permit each battle.
        m_isEnemySummonCardAvailable = true;
    }

    void InsceneOver()
    {
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.BuffStart);
    }

    #endregion

    #region 流程

    public override void Leave()
    {
        base.Leave();
        // Puts the self's MaxHP total scale back to 1, the neutral factor, after initPlayer scaled
        // it.
        CPlayer.GetSelf().SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, 1, AttrChangeType.None, 0);


        CCardSys.Instance.ClearEnemyCard();
        SoundManager.instance.UnloadSounds();
        GameRoot.Instance.SetFPS(GameRoot.ms_uiFPS);

        if (m_self != null)
        {
            CapsuleCollider enemy_trigger = m_self.GetComponent<CapsuleCollider>();
            if (enemy_trigger != null)
            {
                // Reverts the trigger that initPlayer set on the self collider.
                enemy_trigger.isTrigger = false;
            }
        }

        // Emptied so pet events from the next battle cannot match this enemy's pets.
        m_enemyPetInfoDic.Clear();
    }


    public override JalvoLiaStateType GetStateType()
    {
        return JalvoLiaStateType.PVPState;
    }

    #endregion

    #region 游戏场景最初始化

    void InitGameScene()
    {
        // The camera is placed at a fixed spot facing the arena before the fighters spawn.
        TortaDorTools.GetOrAddComponent<FollowCamera>(GameObject.Find("MainCameraGB")).Init();
        FollowCamera.m_CameraPosition = new Vector3(66.81f, 76.33f, 7.41f);
        FollowCamera.m_CameraEulerAngles = new Vector3(34.71f, 0, 0);

        PreLoadGameScene();

        //目标管理器
        GameTargetManager.CreateInstance().clear();

        // Must run before initPlayer, because InitGBPosition parents every fighter to this root.
        InitAutoAddRoot();			///AutoAdd 节点
        // The target lists are static, so they are cleared to drop objects left over from the last
        // battle.
        CAutoFocusTarget.m_monsterTarget.Clear();
        CAutoFocusTarget.m_playerTarget.Clear();
        CAutoFocusTarget.m_friendTarget.Clear();
        CAutoFocusTarget.m_friendIncludeSelfTarget.Clear();

        // The self avatar is added before the enemy; both go into these lists and the target
        // manager.
        initPlayer("Prefab/Player/Hero/", PVPTeam.self);
        initPlayer("Prefab/Player/Hero/", PVPTeam.enemy);
    }

    void PrintAttribute(string text, CreatureData data)
    {
        CDebug.LogError(text + " m_maxHP" + data.m_maxHP + " m_physicalAttack" + data.m_physicalAttack + " m_physicalDefense" + data.m_physicalDefense
            + " m_magicDefense" + data.m_magicDefense + " m_hit" + data.m_hit + " m_dodge" + data.m_dodge + " m_crit" + data.m_crit);
    }

    /// <summary>
    /// 获取对战具体信息
    /// </summary>
    string GetAvatarPrefab(bool is_self)
    {
        // The default clothes name is kept for the enemy when its avatar id has no resource entry.
        string avatarPrefab = GameRoot.DefalutClothesName;
        if (is_self)
        {
            avatarPrefab = GameRoot.GetGameSystem<CClothesSys>().getCurClothesModelName();
        }
        else
        {
            int avatarId = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo().base_data.avtar;

            ResAvatar avatarEntry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(avatarId) as ResAvatar;
            if (avatarEntry != null)
            {
                avatarPrefab = avatarEntry.prefeb;
            }
        }
        return avatarPrefab;
    }

    /// <summary>
    /// 出现双方玩家对象
    /// </summary>
    void initPlayer(string path, PVPTeam team_id)
    {
        GameObject player = null;
        bool isSelf = (team_id == PVPTeam.self);

        // Only the self avatar bundle uses the cache store type; the enemy avatar is never stored.
        RessStorgeType bundleStoreType = RessStorgeType.RST_Never;
        if (isSelf)
        {
            bundleStoreType = ResourceMgr.GetCacheStoreType();
        }
        //Avatar脚底光效
        string explosion_particle = isSelf ? "fx_youjunquan" : "fx_direnquan";
        path += GetAvatarPrefab(isSelf);

        // Instantiated from the same prefab name that GetAvatarPrefab gives for this side.
        player = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, GetAvatarPrefab(isSelf), bundleStoreType, false, null);
        player.name = isSelf ? "Player" : "Enemy";
        // Layer names must exist in the project, or NameToLayer returns -1.
        player.layer = (isSelf ? LayerMask.NameToLayer("Player") : LayerMask.NameToLayer("Enemy"));

        GameObject explosion = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, explosion_particle, RessStorgeType.RST_Never, false, null);
        explosion.transform.parent = player.transform;
        explosion.transform.localPosition = Vector3.zero;

        // The manual PlayerController is removed so that the PVPAIController added below drives
        // this avatar.
        GameObject.Destroy(player.GetComponent<PlayerController>());
        TortaDorTools.GetOrAddComponent<ShaderController>(TortaDorUITools.GetTrans(player.transform, "MeshRenderer").gameObject);

        player.AddComponent<AnimMgr>();

        //查询对方的服装,武器，角色类型信息.
        PVPSys.EnemyInfo enemy_info = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
        CPlayer cp = player.AddComponent<CPlayer>();

        var aiController = TortaDorTools.GetOrAddComponent<PVPAIController>(player);
        // The AI level is the account level for self and the enemy's recorded level otherwise.
        aiController.Init(team_id, team_id == PVPTeam.self ? CAccMgr.Instance.Level : enemy_info.base_data.level);

        AnimatorControllerMgr animatorControllerMgr = TortaDorTools.GetOrAddComponent<AnimatorControllerMgr>(player);
        animatorControllerMgr.m_isSelf = false;
        animatorControllerMgr.m_wingAdv = enemy_info.data.wing.adv;
        animatorControllerMgr.m_wingLev = enemy_info.data.wing.lev;
        animatorControllerMgr.m_wingHide = enemy_info.data.wing.hide;

        animatorControllerMgr.m_clothesHoleLevel = enemy_info.data.avatar.pos_lev;
        animatorControllerMgr.m_elseClothesId = enemy_info.data.avatar.id;

        if (team_id == PVPTeam.self)
        {
            animatorControllerMgr.RoleSex = CAccMgr.Instance.Sex;

        }
        else
        {
            ResAvatar avatar = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(enemy_info.base_data.avtar) as ResAvatar;
            if (avatar != null)
            {
                animatorControllerMgr.RoleSex = avatar.sex;
            }
        }
        animatorControllerMgr.m_isSelf = isSelf;
        animatorControllerMgr.m_weapon = GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon();

        // Both avatars are triggers during battle; Leave turns this off again for the self avatar.
        CapsuleCollider cc = TortaDorTools.GetOrAddComponent<CapsuleCollider>(player);
        cc.isTrigger = true;

        cp.Init(isSelf);
        cp.type = isSelf ? PointType.Self : PointType.Monster;

        int enemy_combat_value;
        int our_combat_value;

        if (isSelf)
        {
            // The self attributes come from the account, while the enemy gets attributes built
            // from PVPSys data and its profession is taken from its avatar.
            CAttributeDataMgr.AddSelfAttribute(false);
        }
        else
        {
            cp.m_creatureData = CAttributeDataMgr.AddDefenderAttribute(enemy_info.base_data, enemy_info.data);
            cp.m_profession = CClothesSys.Instance.GetProfessionByAvatar(enemy_info.base_data.avtar);
            cp.m_rid = enemy_info.base_data.rid;
        }
     

        //策划要求, 血量战力=总战力
        our_combat_value = CombatValue.GetCurrentTotalAttackCombat() - CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat) + CombatValue.GetCurrentFightCardTeamCombat();
        enemy_combat_value = 0;

        //为了平衡数值战力，按双方战力比例调整HP
        if (PVPSys.m_needWin)
        {
            PVPSys.m_needWin = false;
            enemy_combat_value = (int)(our_combat_value / ConstantsData.GetValue(50016));
        }
        else
        {
            enemy_combat_value = enemy_info.base_data.fight;
        }

        // The suppression row is chosen by the higher of the two levels, for example account 30
        // against enemy 25 selects row 30.
        int enemy_level = CAccMgr.Instance.Level > enemy_info.base_data.level ? CAccMgr.Instance.Level : enemy_info.base_data.level;
        int enemy_suppress_coef = ((ResScoreSuppress)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResScoreSuppressList>(enemy_level)).Hpcoef;

        if (isSelf)
        {
            // Self MaxHP scale is (our/enemy ratio, clamped) raised to constant 50014, times
            // Hpcoef. With combat 10000 against 5000, a clamp up to 2, an exponent of 1 and Hpcoef
            // 1, the scale is 2.
            cp.m_creatureData.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, Mathf.Pow(GetRotio(our_combat_value, enemy_combat_value), ConstantsData.GetValue(50014)) * enemy_suppress_coef, AttrChangeType.None, 0);
        }
        else
        {
            // The enemy uses the inverse ratio, so in that example it gets 0.5 before clamping.
            cp.m_creatureData.SetValue(CreatureAttributeType.MaxHP, CreatureAttributeValueType.TotalScale, Mathf.Pow(GetRotio(enemy_combat_value, our_combat_value), ConstantsData.GetValue(50014)) * enemy_suppress_coef, AttrChangeType.None, 0);
        }

        // HP starts full at the newly scaled maximum.
        cp.m_creatureData.m_currentHP = (long)cp.m_creatureData.m_maxHP;

        GameTargerData data = new GameTargerData();
        data.m_creature = cp;
        GameTargetManager.CreateInstance().insert(data);

        // Slot 0 for self and slot 1 for the enemy, snapped to the ground.
        InitGBPosition(player, isSelf ? 0 : 1, true);

        if (isSelf)
        {
            m_self = player;
            CAutoFocusTarget.m_playerTarget.Add(player);
            CAutoFocusTarget.m_friendIncludeSelfTarget.Add(player);
  

            // The camera animator object is created only for the self side and is bound to its
            // transform.
            GameObject cameraAniGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, "CameraAnimatorMgr", RessStorgeType.RST_Never, false, null);
            MoveCameraEvent mvEvent = cameraAniGB.AddComponent<MoveCameraEvent>();
            mvEvent.Init(player.transform);
        }
        else
        {
            m_enemy = player;
            CAutoFocusTarget.m_monsterTarget.Add(player);
        }

        //宠物

        if (isSelf)
        {
            PetSys.Instance.CreateMainActivePet();
        }
        else
        {
            // The enemy pet dictionary is filled only when pet data exists; m_enemy has already
            // been set above.
            if (enemy_info.data.pet != null)
            {
                InitEnemyPetDic(enemy_info.base_data.rid, enemy_info.data.pet.pets);
            }
         }
    }

    /// <summary>
    /// Divides the first value by the second and clamps the result to the range given by constants
    /// 180007 and 180008.
    /// </summary>
    float GetRotio(int combat_value1, int combat_value2)
    {
        float rotio = ConstantNumValue.Float1.m_value;

        float rotioRange1 = ConstantsData.GetValue(180007);
        float rotioRange2 = ConstantsData.GetValue(180008);
        // Float division by a zero second value with a positive first value gives infinity, which
        // the upper clamp then caps.
        rotio = combat_value1 * 1.0f / combat_value2;

        if (rotio < rotioRange1)
        {
            rotio = rotioRange1;
        }
        if (rotio > rotioRange2)
        {
            rotio = rotioRange2;
        }

        return rotio;
    }



    void InitGBPosition(GameObject gb, int index, bool is_adapt = true, bool isPet = false)
    {
        Transform trans = gb.transform;
        // Parenting under AutoAdd lets Enter remove every fighter in one destroy.
        trans.parent = m_autoAddGBRoot.transform;
        if (isPet)
        {
            trans.position = pet_pos[index];
        }
        else
        {
            trans.position = player_pos[index];
        }
        trans.localScale = player_sca[index];
        trans.localEulerAngles = player_rot[index];

        // Casts a ray from 30 units above straight down for up to 100 units, against the Ground
        // layer only; on a miss the table height stays.
        if (is_adapt)
        {
            //进行GroundMesh判断后
            Ray ray = new Ray(trans.position + new Vector3(0, 30, 0), new Vector3(0, -1, 0));
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit, 100f, 1 << LayerMask.NameToLayer("Ground")))
            {
                Vector3 v = trans.position;
                // Only height changes, so x and z keep the slot position.
                v.y = hit.point.y;
                trans.position = v;
            }
        }
    }
    /// <summary>
    ///在此场景中，所有的 AutoAdd 根节点
    /// </summary>
    void InitAutoAddRoot()
    {
        // An existing AutoAdd object in the scene is reused; otherwise an empty one is created.
        m_autoAddGBRoot = GameObject.Find("AutoAdd");
        if (m_autoAddGBRoot == null)
        {
            m_autoAddGBRoot = new GameObject();
            m_autoAddGBRoot.name = "AutoAdd";
        }
    }

    public GameObject GetAutoAddRoot()
    {
        return m_autoAddGBRoot;
    }

    void InitSounds()
    {
        SoundManager.instance.InitSounds(EnumSceneType.EST_BattleScene);
    }

    //初始化场景UI
    void InitUI()
    {
        //战斗
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.pvp_play_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
        // Both the play window and the result window are registered up front, and Enter then shows
        // the play window.
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.pvp_result_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
      

        for (int i = 0; i < UIItemArrary.Length; i++)
        {
            ResourceMgr.InitAsset(RessType.RT_FightUIItem, UIItemArrary[i], RessStorgeType.RST_Never);
        }
    }
    #endregion

    #region 初始化游戏路线上的物件

    void PreLoadGameScene()
    {
        CPreloadSys.Instance.PreLoadGameScene();
    }

    /// <summary>
    /// 绘制怪信息
    /// </summary>
    GameObject InitMonsterCommom(MonsterData monsterData, tools.MapData.ReqMapItem reqMapItem, bool isHide, int index, PVPTeam team_id)
    {
        GameObject gb = null;

        //加载怪物，通过怪物编号

        gb = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath, RessStorgeType.RST_Never, monsterData.m_type == 2, null);
        string enemyName = gb.name;
        gb.SetActive(true);

        int self_index;

        // Self cards stand at slot 2 and enemy cards at slot 3, without the ground raycast that
        // avatars get.
        if (team_id == PVPTeam.self)
        {
            self_index = 2;
        }
        else
        {
            self_index = 3;

            // Only enemy cards are recorded as the current enemy card object.
            SetCurrEnemyCardGB(gb);
        }

        gb.transform.position = player_pos[self_index];
        gb.transform.localScale = player_sca[self_index];
        gb.transform.localEulerAngles = player_rot[self_index];
        TortaDorTools.GetOrAddComponent<AnimMgr>(gb);

        Transform tran = TortaDorUITools.GetTrans(gb.transform, "Bon_Weapon");
        // Attack components go on the weapon bone only when it already has a BoxCollider.
        if (tran != null && TortaDorTools.GetComponent<BoxCollider>(tran.gameObject) != null)
        {
            TortaDorTools.GetOrAddComponent<AttackItemCtrl>(tran.gameObject);
            TortaDorTools.GetOrAddComponent<AttackCollision>(tran.gameObject);
        }

        if (monsterData.m_type == 2)
        {
            TortaDorTools.GetOrAddComponent<CCardCreture>(gb).Init(monsterData, team_id);
            // The CardCreature tag marks summoned cards apart from avatars.
            gb.tag = "CardCreature";
        }
        PVPCardAIController ai_component = TortaDorTools.GetOrAddComponent<PVPCardAIController>(gb);
        if (ai_component != null)
        {
            // The team and list index decide which side this card's AI fights for.
            ai_component.SetTeam(team_id);
            ai_component.list_index = index;
        }

        TortaDorTools.InitMonsterAnimator(gb, enemyName, PlayerAnimatorType.All);

        Transform colliderGameObject = TortaDorUITools.GetTrans(gb.transform, "MeshRenderer");
        if (colliderGameObject != null)
        {
            TortaDorTools.GetOrAddComponent<ShaderController>(colliderGameObject.gameObject);
        }

        return gb;
    }

    #endregion

    #region 卡牌和双方AI点注册

    public void SetSummonCardIndex(int index)
    {
        m_summonCardIndex = index;
    }

    public void SetCurrEnemyCardGB(GameObject gb)
    {
        m_currEnemyCardGB = gb;
    }
    #endregion

    #region 卡牌召唤相关

    void HandCallCard(int card_id, Creature fromCreature)
    {
        // The team comes from the calling creature's fight logic, not from the event sender.
        PVPTeam team_id = fromCreature.m_fightLogic.m_PVPTeamID;

        CCardSys.CCard cardInfo = null;
        Creature onwerCreature = null;

        // A card id absent from that team's callable list does nothing.
        if (CCardSys.Instance.GetCanCallCardLs(team_id).Contains(card_id))
        {
            if (team_id == PVPTeam.self)
            {
                cardInfo = CCardSys.Instance.GetEnableCardByID(card_id);
                // onwerCreature is that team's avatar and receives the summon buff, while
                // fromCreature becomes the card's owner.
                onwerCreature = m_self.GetComponent<Creature>();
            }
            else
            {
                cardInfo = CCardSys.Instance.GetEnemyCard(card_id);
                onwerCreature = m_enemy.GetComponent<Creature>();
            }

            if (cardInfo != null)
            {
                MonsterData monsterData = new MonsterData(cardInfo.m_monsterID, 1, cardInfo);

                GameObject callCardGb = InitMonsterCommom(monsterData, null, false, m_summonCardIndex, team_id);
                Creature callCardCreature = callCardGb.GetComponent<Creature>();
                callCardCreature.m_cardOwnerCreature = fromCreature;

                // The card system is told which team used which card only after the creature
                // exists.
                CCardSys.Instance.HandleCallCardCreature(team_id, card_id);

                CBuffSys.Instance.HandleSummonCardBuff(onwerCreature, cardInfo);

                SoundManager.instance.PlaySounds(EnumFightCommonSounds.UI_Summon_Lieutenant_1);
                if (team_id != PVPTeam.self)
                {
                    // Stores a time equal to game time plus constant 50010 plus a random float
                    // from 2 to 5 seconds.
                    m_enemySummonCardCD = GameRoot.m_gameTime + ConstantsData.GetValue(50010) + UnityEngine.Random.Range(2f, 5f);
                }
            }
        }
    }

    public bool CheckPVPSummonCardCD(PVPTeam team)
    {
        // The self team never gets permission from here.
        if (team == PVPTeam.self)
        {
            return false;
        }

        if (m_isEnemySummonCardAvailable)
        {
            // The first enemy check after Enter returns true and consumes the permit, so every
            // later check returns false.
            m_isEnemySummonCardAvailable = false;
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region 宠物相关

    public void InitEnemyPetDic(long rid, List<tortador.Pet> petInfoList)
    {
        for (int i = 0; i < petInfoList.Count; i++)
        {
            PetSys.RTPetKey key = new PetSys.RTPetKey(rid, petInfoList[i].pet_id);
            // Pets already present under the same rid and pet id are skipped, so repeated lists
            // add no duplicates.
            if (!m_enemyPetInfoDic.ContainsKey(key))
            {
                m_enemyPetInfoDic.Add(key, petInfoList[i]);
            }
        }
        // Requires m_enemy to be set, because the next active pet is created for that object.
        PetSys.Instance.CreateOtherPlayerNextActivePet(m_enemy, m_enemyPetInfoDic);
    }

    #endregion
}
