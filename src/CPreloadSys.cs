/*
 * Collects and starts loading the assets a scene will need, based on the current game mode, the
 * requested map, the player's and opponents' gear and skills, and whether a cutscene is running.
 * PreLoadGameScene drives the main pass: it decides the game type, fills m_monsterDic from map
 * spawn points or cards, and then queues monster, player, friend and common effect assets into
 * m_preloadAssetsLs. It then loads that list either asynchronously through CABLoadSys or one item
 * at a time through ResourceMgr. StartLoadingOnBg later loads the monster batches that were held
 * back. For real-time PvP and similar modes, callers queue CRTPVPLoadItem entries, and SysUpdate's
 * CheckLoadRTPVPRess loads them one at a time in the order they were added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using tools.MapData;

public class CPreloadSys : ISystem
{
    /// <summary>
    /// Set in Init, so any use of this static before the system is initialised sees null.
    /// </summary>
    public static CPreloadSys Instance;

    /// <summary>
    /// 通用特效预加载列表
    /// </summary>
    public string[] m_commonFXNameArray = new string[]{
        "hit_effect",
        "hit_death",
        "fx_chushen_01",
        "boss_xuanyun",
        "fx_fujiangchuxian",
        "fx_qte_tishi_juese_01",
        "fx_inscene",
        "fx_jinengdianji_ui",
        "fx_gongjidianji_ui",
        "fujiangzhaohuan",
        "fx_toushiche",
        "fx_toushiche_baozha",
        "fx_juma_baozha",
        "16jingtou_jian3",
        "fx_xiaoguai_kuangbao",
        "fx_boss_kuangbao",
        "fx_boss_wumian",
        "fx_boss_MOmian"
        };

    /// <summary>
    /// 剧情预加载列表
    /// </summary>
    private string[] m_cutsceneFXNameArray = new string[]{
        "hit_effect",
        "hit_death",
        "fx_chushen_01",
        "fx_jingtousuduxian_01",
        "fx_xinshou_huangguang",
        "fx_jinengtishi1",
        "fx_long_houjiao",
        "fx_jineng_lengque"
        };

    /// <summary>
    /// 剧情预加载地图元素列表
    /// </summary>
    private string[] m_cutsceneMapItemArray = new string[]{
        "Warning_Circle",
        };

    /// <summary>
    /// 国家战预加载特效列表
    /// </summary>
    private string[] m_countryFightFXNameArray = new string[]{
       "fx_gongjidianji_ui",
       "fx_jineng_lengque"
        };

    /// <summary>
    /// Names queued as RT_UIItem rather than RT_SkillItem, only when the game type is real-time
    /// PvP.
    /// </summary>
    private string[] m_countryCommonFXNameArray = new string[]{
       "fx_jiaoxiaguang"
        };

    /// <summary>
    /// 通用低polry场景预加载列表
    /// </summary>
    public string[] m_commonSmallOB = new string[]{
        "DropItem",
        "DropGold",
        "arrow1",
        "arrow2",
        "Warning_Rectangle",
        "Warning_Circle",
        "Warning_Line",
        "fx_youjunquan",
        "fx_dasheng_chugun",
        "fx_qitiandasheng_chongkan"
        };
    /// <summary>
    /// Fight UI items loaded by InitUI in every mode except real-time PvP, which uses
    /// countryUIItemArray instead.
    /// </summary>
    public string[] UIItemArrary = new string[] {
        "DamageLabel",
        "monsterHP1",
        "monsterHP2",
        "monsterChatItem",
        "pick_label",
        "level_name_title",
        "PlayerDamageLabel",
        "cardCreatureDamageLabel",
        "drop_tip"
        };

	/// <summary>
	/// Loaded by InitUI only for real-time PvP and only outside a cutscene.
	/// </summary>
	public string[] countryUIItemArray = new string[] {
		"DamageLabel",
        "DamageLabel_pvp",
        "PlayerDamageLabel",
        "PlayerDamageLabel_pvp",
		"label_crown",  //对方头顶的王冠预加载
        "pick_label"
		};

    /// <summary>
    /// Cleared at the start of each PreLoadGameScene pass along with the other per-scene
    /// collections.
    /// </summary>
    private List<string> m_needLoadFXNameLs = new List<string>();
    private Dictionary<RessType, List<string>> m_heroDefendenceDic = new Dictionary<RessType, List<string>>();
    /// <summary>
    /// Reported through m_preloadDone; reset to false at the start of PreLoadGameScene and set to
    /// true once loading has been handed off or finished.
    /// </summary>
    private bool _m_preloadDone = false;

    /// <summary>
    /// Resource names gathered for one monster id by GetMonsterRessByID: its model, the effects of
    /// its attacks, and its sound names.
    /// </summary>
    private class CMosterRess
    {
        public int m_id;
        public string m_modelName;
        public List<string> m_fxNameLs;
        public List<string> m_soudsNameLs;
        public CMosterRess(int id, string modelName, List<string> fxNameLs, List<string> soudsNameLs)
        {
            m_id = id;
            m_modelName = modelName;
            m_fxNameLs = fxNameLs;
            m_soudsNameLs = soudsNameLs;
        }
    }
  
    //copy monster 
    private Dictionary<int, Dictionary<int, CMosterRess>> m_monsterDic = new Dictionary<int, Dictionary<int,CMosterRess>>();
    /// <summary>
    /// Deduplicated by RessKey in AddPreloadAsset, so the first storage type queued for a key is
    /// the one kept.
    /// </summary>
    private List<CABItemLoad> m_preloadAssetsLs = new List<CABItemLoad>();

    /// <summary>
    /// Persists between scenes. PreLoadGameScene only overwrites it in the PvP state or when the
    /// map has items, so otherwise the previous scene's value stays.
    /// </summary>
    private GameType m_currentGameType;

    /// <summary>
    /// Registers the singleton after the base initialisation.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    /// <summary>
    /// Runs the real-time PvP load queue once per system update tick.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();
        CheckLoadRTPVPRess();
    }

    /// <summary>
    /// Read-only view of the preload flag. In the all-asset-bundle path it becomes true when the
    /// asynchronous load is started, not when it finishes.
    /// </summary>
    public bool m_preloadDone
    {
        get { return _m_preloadDone; }
    }

    //场景ui
    public void InitUI()
    {
        // The world boss case is chosen before the cutscene check, so a world boss map always
        // opens the world boss fight layout.
        switch (m_currentGameType)
        {
            case GameType.TYPE_WorldBoss:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, (int)FightUIIndex.FUI_worldboss, "", null);
                break;
            default:
                {
                    if (CutSceneSys.Instance.CheckIsInCutScene())     //剧情副本只预加载战斗面板，和剧情界面
                    {
                        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
                        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.newbie_pic_ui_window, RessType.RT_GuideWindow, RessStorgeType.RST_Never);
                        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.cutscene_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
                        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.guide_ui_window, RessType.RT_GuideWindow, RessStorgeType.RST_Never);
                    }
                    else if (m_currentGameType == GameType.TYPE_RTPVP) //国家战
                    {
                        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.juxianzhuang_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
                        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.task_collection_ui_window, RessType.RT_Window, RessStorgeType.RST_Never);
                        for (int i = 0; i < countryUIItemArray.Length; i++)
                        {
                            ResourceMgr.InitAsset(RessType.RT_FightUIItem, countryUIItemArray[i]);
                        }
                    }
                    else //其他预加载
                    {                      
                        // Outside cutscenes and real-time PvP, the play window is opened with the
                        // common layout instead of being only registered.
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true, (int)FightUIIndex.FUI_common);
                    }
                }
                break;
        }

        // The extra fight windows are registered only when no cutscene is running and real-time
        // memory clearing is not fully enabled. Both flags must be true for the skip to happen.
        if (!CutSceneSys.Instance.CheckIsInCutScene())
        {
            if (GameRoot.Clear_Memory_RealTime && Constants.CLEAR_MEMORY_REALTIME)  //实时内存清除(该清除请勿预加载)
            {
            }
            else
            {
                //出生面板，内存清除影响
                if (m_currentGameType != GameType.TYPE_RTPVP)
                {
                    TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.pause_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
                    TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
                }
                // 国家战关闭任务面板
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.task_collection_ui_window, RessType.RT_Window, RessStorgeType.RST_Never);                
                //剧情界面
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.plot_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
                //通用引导界面
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.guide_ui_window, RessType.RT_GuideWindow, RessStorgeType.RST_Never);
                //传送提示面板
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.nav_tip_window, RessType.RT_CommonWindow, RessStorgeType.RST_Never);
                //战斗内NPC对话
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.task_npc_ui_window, RessType.RT_Window, RessStorgeType.RST_Never);
                //升级
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.tip_lvlup_ui_window, RessType.RT_Window, RessStorgeType.RST_Never);
                //传送点界面
                TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.transfer_npc_ui_window, RessType.RT_Window, RessStorgeType.RST_Never);

            }
        }
        
        // Raised after the windows are registered, so handlers of this event find them already in
        // the window table.
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowPlayUIWindow, false);

        // Real-time PvP loads its UI items earlier in the cutscene/PvP branch from
        // countryUIItemArray.
        if (m_currentGameType != GameType.TYPE_RTPVP)
        {
            //预加载战斗等UI用到的图片
            for (int i = 0; i < UIItemArrary.Length; i++)
            {
                ResourceMgr.InitAsset(RessType.RT_FightUIItem, UIItemArrary[i]);
            }
        }

        //创建一批无用的伤害实例，让其预先分配内存
        GameObject[] nullLabelArray = new GameObject[10];       
        // All ten labels are activated before any is deactivated, so ten separate live instances
        // exist at the same time. This relies on DamageLabel having been initialised just above,
        // or by an earlier call.
        for (int i = 0; i < 10; i++)
        {
            nullLabelArray[i] = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "DamageLabel") as GameObject;
            nullLabelArray[i].SetActive(true);
        }       
        for (int i = 0; i < 10; i++)
        {
            nullLabelArray[i].SetActive(false);
        }       
        // Only the local array is dropped. The GameObjects are not destroyed and stay in the
        // scene, inactive.
        nullLabelArray = null;
    }

    /// <summary>
    /// Main-city variant of InitUI's registration block. It registers the plot, guide, nav tip, NPC
    /// dialogue, level-up and transfer windows, with no game-type checks.
    /// </summary>
    public void InitMainCityUI()
    {
        //剧情界面
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.plot_ui_window, RessType.RT_FightWindow, RessStorgeType.RST_Never);
        //通用引导界面
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.guide_ui_window, RessType.RT_GuideWindow, RessStorgeType.RST_Never);
        //传送提示面板
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.nav_tip_window, RessType.RT_CommonWindow, RessStorgeType.RST_Never);

        //战斗内NPC对话
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.task_npc_ui_window, RessType.RT_Window, RessStorgeType.RST_Never);
        //升级
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.tip_lvlup_ui_window, RessType.RT_Window, RessStorgeType.RST_Never);
        //传送点界面
        TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.transfer_npc_ui_window, RessType.RT_Window, RessStorgeType.RST_Never);
    }

    /// <summary>
    /// Main entry for a scene load. It resets per-scene state, picks the game type, gathers
    /// monster, player, friend, common and table assets into m_preloadAssetsLs, and starts loading
    /// them. The order matters because the gathering steps read m_currentGameType and m_monsterDic.
    /// </summary>
    public void PreLoadGameScene()
    {
        TortaDorTools.LogCampTime("Preload GameScene");

        // The clears must happen before any gathering, because AddPreloadAsset deduplicates
        // against whatever is already in the list.
        m_needLoadFXNameLs.Clear();
        m_heroDefendenceDic.Clear();
        m_preloadAssetsLs.Clear();
        m_rtPVPLoadItemLs.Clear();
        _m_preloadDone = false;

        ReqMap reqMap = LoadingState.m_reqmap;

        // The PvP state check comes first so that a PvP scene with no map data can still continue
        // past the early return below.
        if (GameRoot.Instance.GetCurStateType() == JalvoLiaStateType.PVPState)
        {
            m_currentGameType = GameType.TYPE_PVP;
        }

        // With no map data, only PvP goes on. Any other mode returns here with the done flag still
        // false and nothing queued.
        if (reqMap == null || reqMap.m_mapItemList == null)
        {
            if (m_currentGameType != GameType.TYPE_PVP)
            {
                return;
            }
        }

        if (reqMap != null && reqMap.m_mapItemList != null)
        {
            // The game type comes from the first map item, so it overrides the PvP value set above
            // whenever map items exist.
            m_currentGameType = (GameType)reqMap.m_mapItemList[0].m_GameType;
        }

        // Monster gathering is skipped only when the request says real-time PvP. A null request,
        // as in PvP, still runs it, and InitMonster then takes the PvP card path.
        if (reqMap == null || reqMap.m_GameType != (int)GameType.TYPE_RTPVP)
        {
            // InitMonster must run before the two calls after it, because both read m_monsterDic,
            // which InitMonster rebuilds.
            InitMonster(); //monster生成关卡脚本数据之后进行，故可靠。
            PreLoadEnterNeedMonster();            //小怪资源，需要进入即加载
            PreLoadPlotNeedMonster();             //剧情界面需要加载的怪物资源
        }

        //玩家
        switch (GameState.GetGameType())
        {
            case GameType.TYPE_PVP: //切磋形式，自己是从资源表当前配置中获得装备数据，需要特殊判断
                PreloadPvpPlayerFX();
                break;
            case GameType.TYPE_RTPVP:
                // If the request is not real-time PvP, every current real-time PvP player is
                // preloaded as well as the local player. If it is, only the local player's weapons
                // are handled.
                if (reqMap == null || reqMap.m_GameType != (int)GameType.TYPE_RTPVP)  //不是主城，跨服战也要预加载对手信息
                {
                    PreLoadRTPVPPlayerFX();//国家战，跨服副本内此时只需预加载自己的模型特效，其他人特效在自己进入时加载
                }
                else
                {
                    LoadPlayerSelfFx();	//主城需要加载国家外形的自身武器和模型
                }
                break;
            default:
                PreloadPlayerFX();
                break;
        }

        //通用特效
        PreloadCommonFx();

        //伙伴
        PreLoadFriendFx();

        //预加载数值表资源
        if (reqMap == null || reqMap.m_GameType != (int)GameType.TYPE_RTPVP)
        {
            PreLoadResourceData();
        }

        // There are two load paths. The all-bundle path hands the whole list to CABLoadSys
        // asynchronously. The other path initialises each item synchronously through ResourceMgr
        // before the flag is set.
        if (TortaDorTools.CheckLoadAllAB())
        {
            _m_preloadDone = true;
            // The callback only logs the end time; completion is not tracked beyond that.
            CABLoadSys.Instance.StartLoadAync(m_preloadAssetsLs, delegate()
            {
                TortaDorTools.LogCampTime("Preload GameScene");
            });//预加载
        }
        else
        {
            TortaDorTools.LogCampTime("Preload Ress");
            for (int i = 0; i < m_preloadAssetsLs.Count; i++)
            {
                CABItemLoad data = m_preloadAssetsLs[i];
                ResourceMgr.InitAsset(data.m_ressKey.m_type, data.m_ressKey.m_ressName, data.m_ressStore);
            }
            TortaDorTools.LogCampTime("Preload Ress");
            _m_preloadDone = true;
            TortaDorTools.LogCampTime("Preload GameScene");
        }

        // Player sounds use the fixed sound table id 101, and are skipped whenever the request is
        // real-time PvP.
        if (reqMap == null || reqMap.m_GameType != (int)GameType.TYPE_RTPVP)
        {
            //玩家音效
            PreLoadPlayerSounds(101);
        }
    }

    /// <summary>
    /// 预加载数值表资源
    /// </summary>
    private void PreLoadResourceData()
    {
        //小怪相关
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResRateDropList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResLevelCorrectList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResConstantList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterModelList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterDropList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(0);
        GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBossHPList>(0);
    }

    /// <summary>
    /// Adds an asset to the scene preload list only if no entry with an equal RessKey (type plus
    /// name) is already there. For example, queuing "hit_effect" as RT_SkillItem twice leaves one
    /// entry, with the storage type of the first call. The search is a linear scan of the list.
    /// </summary>
    private void AddPreloadAsset(string name, RessType ressType, RessStorgeType storeType)
    {
        RessKey key = new RessKey(ressType, name);
        if (m_preloadAssetsLs.Find(findValue => { return findValue.m_ressKey.Equals(key); }) == null)
        {
            m_preloadAssetsLs.Add(new CABItemLoad(key, storeType));
        }
    }

    /// <summary>
    /// Queues models and effects for the monster batches meant for scene entry, and preloads every
    /// batch's sounds straight away through SoundManager.
    /// </summary>
    private void PreLoadEnterNeedMonster()
    {
        foreach (KeyValuePair<int, Dictionary<int, CMosterRess>> kp in m_monsterDic)
        {
            Dictionary<int, CMosterRess> monsterDic = kp.Value;
            // Batches with keys 101 and below load on entry. When all bundles are loaded, every
            // batch is queued here, including those above 101.
            if (kp.Key <= 101 || TortaDorTools.CheckLoadAllAB())    
            {
                foreach (KeyValuePair<int, CMosterRess> mkp in monsterDic)
                {
                    CMosterRess mRess = mkp.Value;

                    AddPreloadAsset(mRess.m_modelName, RessType.RT_MonsterPrefab, ResourceMgr.GetCacheStoreType());

                    if (!CutSceneSys.Instance.CheckIsInCutScene() || (mRess.m_id == 19010 && mRess.m_id == 22001))//教程关卡小怪只需预加载自身，不加载技能
                    {
                        for (int i = 0; i < mRess.m_fxNameLs.Count; i++)
                        {
                            AddPreloadAsset(mRess.m_fxNameLs[i], RessType.RT_SkillItem, ResourceMgr.GetCacheStoreType());
                        }
                    }
                }
            }

            //怪物音效在进入关卡时直接加载
            foreach (KeyValuePair<int, CMosterRess> mkp in monsterDic)
            {
                CMosterRess mRess = mkp.Value;
                if (!CutSceneSys.Instance.CheckIsInCutScene() || (mRess.m_id == 19010 && mRess.m_id == 22001))//教程关卡小怪只需预加载自身，不加载技能的声音
                {
                    SoundManager.instance.PreLoadGameStateSounds(mRess.m_soudsNameLs, -1);
                }
            }
        }
    }

    /// <summary>
    /// 剧情界面需要用到的怪物资源加载
    /// </summary>
    private void PreLoadPlotNeedMonster()
    {
        // Cutscene scenes skip plot monsters entirely.
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }

        List<int> idLs = CPlotSys.Instance.GetPlotEnterNeedMonsterIDLs();
        for (int i = 0; i < idLs.Count; i++)
        {
            // The cast assumes the monster table has an entry for every id the plot system
            // returns.
            ResMonster monsterData = (ResMonster)ResourceSys.Instance.GetEntry<ResMonsterList>(idLs[i]);
            AddPreloadAsset(monsterData.modelPath, RessType.RT_MonsterPrefab, ResourceMgr.GetCacheStoreType());
            CMonsterCache.Instance.AddCache(monsterData.modelPath);
        }
    }

    /// <summary>
    /// Background pass for the monster batches with keys above 101, plus the plot system's
    /// background monsters. It does nothing unless all asset bundles are in use.
    /// </summary>
    public void StartLoadingOnBg()
    {
        if (!TortaDorTools.CheckLoadAllAB())
        {
            return;
        }

        // A local list with its own duplicate checks, separate from m_preloadAssetsLs, so an asset
        // already queued at scene entry can appear here again.
        List<CABItemLoad> loadItem = new List<CABItemLoad>();
        //predear monster 从后面关卡开始预加载，而且资源至少预加载前面1，2个关卡 --目前是循环预加载所有Monster 如果要预加载当前关卡的话需要修改
        foreach (KeyValuePair<int, Dictionary<int, CMosterRess>> kp in m_monsterDic)
        {
            if (kp.Key > 101) //小于101的关卡怪物已经在进入关卡即预加载，此处预先加载后续关卡的怪物资源
            {
                foreach (KeyValuePair<int, CMosterRess> mkp in kp.Value)
                {
                    CMosterRess mRess = mkp.Value;
                    RessKey key = new RessKey(RessType.RT_MonsterPrefab, mRess.m_modelName);
                    if (loadItem.Find(findValue => { return findValue.m_ressKey.Equals(key); }) == null)
                    {
                        // The batch key is passed as the third constructor argument.
                        loadItem.Add(new CABItemLoad(key, ResourceMgr.GetCacheStoreType(), kp.Key));
                    }
                    for (int i = 0; i < mRess.m_fxNameLs.Count; i++)
                    {
                        RessKey skillKey = new RessKey(RessType.RT_SkillItem, mRess.m_fxNameLs[i]);
                        if (loadItem.Find(findValue => { return findValue.m_ressKey.Equals(skillKey); }) == null)
                        {
                            loadItem.Add(new CABItemLoad(skillKey, ResourceMgr.GetCacheStoreType(), kp.Key));
                        }
                    }
                }
            }
        }

        // Sorts in ascending m_sort order by subtraction. The values involved are small batch
        // keys, so the difference does not overflow.
        loadItem.Sort(delegate(CABItemLoad x, CABItemLoad y)
            {
                return x.m_sort - y.m_sort;
            });

        //剧情界面需要用到的怪物资源加载
        List<int> idLs = CPlotSys.Instance.GetPlotBgNeedMonsterIDLs();
        for (int i = 0; i < idLs.Count; i++)
        {
            ResMonster monsterData = (ResMonster)ResourceSys.Instance.GetEntry<ResMonsterList>(idLs[i]);
            loadItem.Add(new CABItemLoad(new RessKey(RessType.RT_MonsterPrefab, monsterData.modelPath), ResourceMgr.GetCacheStoreType()));
            CMonsterCache.Instance.AddCache(monsterData.modelPath);
        }

        CABLoadSys.Instance.StartLoadAync(loadItem);
    }


    /// <summary>
    /// Builds the resource record for one monster id. It reads the monster's data and walks each
    /// attack's skill to collect distinct effect and sound names. It also registers the model and
    /// effects with CMonsterCache. A monster at BigBoss quality or above also stores its id as the
    /// plot boss id in the UI temp data pool.
    /// </summary>
    private CMosterRess GetMonsterRessByID(int monsterID)
    {
        string modelName;
        List<string> fxNameLs = new List<string>();
        List<string> soundLs = new List<string>();
        MonsterData data = new MonsterData(monsterID);
        if (data.m_quality >= (int)MonsterQuality.BigBoss)
        {
            UITempDataPool.InsetData(EnumUITempData.ETD_PlotBossID, data.m_ID);
        }
        modelName = data.m_modelPath;
        // The death voice is always the first sound in the list, because the list is empty at this
        // point.
        if (!soundLs.Contains(data.m_deadVoise))//怪物的死亡音效
        {
            soundLs.Add(data.m_deadVoise);
        }
        for (int i = 0; i < data.m_attackList.Count; i++)    //生成技能列表（包括combo）
        {
            // The skill is fetched through the combo manager with a zero second argument, instead
            // of through the player skill path.
            CSkill skillData = CComboMgr.GetOrAddCSkillValue(data.m_attackList[i].m_skill.m_id, 0); //直接不使用GetSkillPStruct（进入UI创建）因为怪物的手数未知

            for (int j = 0; j < skillData.m_cfx.Count; j++)
            {
                if (!fxNameLs.Contains(skillData.m_cfx[j].m_fxName))
                {
                    fxNameLs.Add(skillData.m_cfx[j].m_fxName);
                }
            }
            for (int j = 0; j < skillData.m_sound.Count; j++)
            {
                if (!soundLs.Contains(skillData.m_sound[j].m_soundName))
                {
                    soundLs.Add(skillData.m_sound[j].m_soundName);
                }
            }
            for (int j = 0; j < skillData.m_attckedInfoList.Count; j++)
            {
                if (!fxNameLs.Contains(skillData.m_attckedInfoList[j].m_attInfo.m_hitFx))
                {
                    fxNameLs.Add(skillData.m_attckedInfoList[j].m_attInfo.m_hitFx);
                }
            }
            for (int j = 0; j < skillData.m_hitSoundNameLs.Count; j++)
            {
                if (!soundLs.Contains(skillData.m_hitSoundNameLs[j]))
                {
                    soundLs.Add(skillData.m_hitSoundNameLs[j]);
                }
            }
        }
        // The cache registration happens for each call, but AddMonsterLoad only calls this for ids
        // not yet in the same batch.
        CMonsterCache.Instance.AddCache(modelName, fxNameLs);
        return new CMosterRess(monsterID, modelName, fxNameLs, soundLs);
    }

    /// <summary>
    /// Rebuilds m_monsterDic for the current scene. Team dungeons and PvP use their own sources,
    /// and other modes read spawn points from the map request. After that, either the tutorial
    /// monsters or the player's fight cards are added.
    /// </summary>
    private void InitMonster()
    {
        m_monsterDic.Clear();
        ReqMap reqMap = LoadingState.m_reqmap;
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)//组队副本预加载
        {
            InitTeamFubenMonster();
        }
        else if (GameState.GetGameType() == GameType.TYPE_PVP)
        {
            InitPvpMonster();
        }
        else if (reqMap != null)
        {
            for (int i = 0; i < reqMap.m_mapItemList.Count; i++)
            {
                ReqMapItem item = reqMap.m_mapItemList[i];
                // Only spawn-type points produce monsters. The batch key combines the pass and the
                // batch, so pass 1 batch 3 gives key 103, which the 101 threshold then treats as
                // background loading.
                if (item.m_pointType == (int)MapElementType.BORN
                    || item.m_pointType == (int)MapElementType.POINT_ONCE_NORMAL
                    || item.m_pointType == (int)MapElementType.POINT_ROAR
                    || item.m_pointType == (int)MapElementType.POINT_ONCE_ELITE
                    || item.m_pointType == (int)MapElementType.POINT_ONCE_BOSS
                    || item.m_pointType == (int)MapElementType.POINT_NPC_PLOT)
                {
                    AddMonsterLoad(item.m_pass * 100 + item.m_batch, item.m_id);
                }
            }
        }
        // In a cutscene, the two fixed monster ids go into batch 0. Batch 0 is at or below 101, so
        // they load on entry.
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            AddMonsterLoad(0, 19010);
            AddMonsterLoad(0, 22001);
        }
        else
        {
            //关卡怪物选择卡牌 104--108  不随着关卡调整，一直缓存
            for (int i = 0; i < CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count; i++)
            {
                CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self)[i]);
                AddMonsterLoad(102, card.m_monsterID);
            }
        }
    }
    /// <summary>
    /// Team dungeons preload passes 1 and 2, each with ten batches.
    /// </summary>
    private void InitTeamFubenMonster()
    {
        AddTeamFubenMonster(1);
        AddTeamFubenMonster(2);
    }
    /// <summary>
    /// Walks the own and enemy card lists as one combined index. With 3 own cards and 2 enemy
    /// cards, indexes 0 to 2 read own cards, and indexes 3 and 4 read enemy cards at 0 and 1. All
    /// of them go into batch 102.
    /// </summary>
    private void InitPvpMonster()
    {
        CCardSys.CCard card = null;
        int cardNum_self = CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self).Count;
        int cardNum_enemy = CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.enemy).Count;
        for (int i = 0; i < cardNum_self + cardNum_enemy; i++)
        {
            if (i < cardNum_self)
            {
                card = CCardSys.Instance.GetEnableCardByID(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.self)[i]);
            }
            else
            {
                card = CCardSys.Instance.GetEnemyCard(CCardSys.Instance.GetCurrentFightCardLs(PVPTeam.enemy)[i - cardNum_self]);
            }
            // Enemy cards come from a separate lookup and may be null; null cards are skipped.
            if (card != null)
            {
                AddMonsterLoad(102, card.m_monsterID);
            }
        }
    }
    /// <summary>
    /// Adds each id in the list to the given batch, creating the batch on first use. An id already
    /// in that batch is kept, and its resources are not rebuilt. The same id can still appear under
    /// different batch keys.
    /// </summary>
    private void AddMonsterLoad(int loadPatch, List<int> idLs)
    {
        if (!m_monsterDic.ContainsKey(loadPatch))
        {
            m_monsterDic.Add(loadPatch, new Dictionary<int, CMosterRess>());
        }
        Dictionary<int, CMosterRess> monsterDic = m_monsterDic[loadPatch];
        for (int i = 0; i < idLs.Count; i++)
        {
            int id = idLs[i];
            if (!monsterDic.ContainsKey(id))
            {
                monsterDic.Add(id, GetMonsterRessByID(id));
            }
        }
        m_monsterDic[loadPatch] = monsterDic;
    }

    /// <summary>
    /// Single-id form of the list overload above, with the same first-added-wins rule.
    /// </summary>
    private void AddMonsterLoad(int loadPatch, int id)
    {
        if (!m_monsterDic.ContainsKey(loadPatch))
        {
            m_monsterDic.Add(loadPatch, new Dictionary<int, CMosterRess>());
        }
        Dictionary<int, CMosterRess> monsterDic = m_monsterDic[loadPatch];
        if (!monsterDic.ContainsKey(id))
        {
            monsterDic.Add(id, GetMonsterRessByID(id));
        }
        m_monsterDic[loadPatch] = monsterDic;
    }

    #region Fx

    /// <summary>
    /// Preload player fx
    /// </summary>
    private void PreloadPlayerFX()
    {
        EquipData weaponData = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
        if (EquipSys.CheckEquipAvailable(weaponData))
        {
            PreLoadWeapon(weaponData.m_equipID.equip_id, null, CClothesSys.Instance.getCurClothesId(), ResourceMgr.GetCacheStoreType(), null, CAccMgr.Instance.Profession);
        }
        weaponData = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);
        if (EquipSys.CheckEquipAvailable(weaponData))
        {
            PreLoadWeapon(weaponData.m_equipID.equip_id, null, CClothesSys.Instance.getCurClothesId(), ResourceMgr.GetCacheStoreType(), null, CAccMgr.Instance.Profession);
        }
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            PreloadPlayerFX((int)PlayerWeaponSet.Defaule_Sword,
                PSkillSys.Instance.GenTutorialSkills((int)PlayerWeaponSet.Defaule_Sword));
            PreloadPlayerFX((int)PlayerWeaponSet.Defaule_Rod,
                PSkillSys.Instance.GenTutorialSkills((int)PlayerWeaponSet.Defaule_Rod));
        }
    }

    /// <summary>
    /// Groups every passive skill description by skill id, skipping id 0. Each row becomes a
    /// SkillInfo whose level is taken from the row. A skill tree is then built per id, with that id
    /// used as the weapon set. Only the effect names are queued, with RST_Never, and the collected
    /// sounds are dropped.
    /// </summary>
    private void  PreloadPlayerSkillFX()
    {
        List<string> ls = new List<string>();
        
        var tb = ResourceSys.Instance.GetTable<NewResPassiveSkillDescList>();

        Dictionary<int, List<SkillInfo>> test = new Dictionary<int, List<SkillInfo>>();
        foreach(var entry in tb.Values)
        {
            NewPassiveSkillDesc tb_val = entry as NewPassiveSkillDesc;
            if (tb_val.ID.id == 0)
                continue;
            if (!test.ContainsKey(tb_val.ID.id))
                test.Add(tb_val.ID.id, new List<SkillInfo>());

            SkillInfo newSkill = new SkillInfo();
            newSkill.id = tb_val.ID.id;
            newSkill.adv = tb_val.ID.Level;
            test[tb_val.ID.id].Add(newSkill);
        }

        foreach(var item in test)
        {
            List<PSkillSys.PSkillTree> tt = new List<PSkillSys.PSkillTree>();
            PSkillSys.Instance.InitSkillWithSkillList(tt, item.Value, item.Key);

            List<string> skillFXList = new List<string>();
            List<string> soundlist = new List<string>();
            GetSkillInfo(ref skillFXList, ref soundlist, item.Key, tt, false, 0);
            ls.AddRange(skillFXList);
        }
        
        for (int i = 0; i < ls.Count; i++)
        {
            AddPreloadAsset(ls[i], RessType.RT_SkillItem, RessStorgeType.RST_Never);
        }
    }
    /// <summary>
    /// Preload player fx
    /// </summary>
    /// 跨服战预加载特效大类
    public void PreloadCountryBorderWeaopon(int weaponID, int clothId)
    {      
            // Resolves the profession from the clothing id and loads the weapon with no skill
            // list, so its full skill set is used.
            PreLoadWeapon(weaponID, null, clothId, ResourceMgr.GetCacheStoreType(), null, CClothesSys.Instance.GetProfessionByAvatar(clothId));                     
    }

    /// <summary>
    /// Preload Pvp Player FX
    // 这个函数用于PVP时预加载己方的武器
    /// </summary>
    private void PreloadPvpPlayerFX()
    {
        EquipData data = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
        if (EquipSys.CheckEquipAvailable(data))
        {
            PreLoadWeapon(data.m_equipID.equip_id, null, CClothesSys.Instance.getCurClothesId(), ResourceMgr.GetCacheStoreType(), null, CClothesSys.Instance.GetProfessionByAvatar(CClothesSys.Instance.getCurClothesId()));
        }

        PVPSys.EnemyInfo enemyInfo = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
        // The enemy's secondary weapon is not preloaded here; only the main weapon is read from
        // the enemy detail.
        EquipData enemyData = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, enemyInfo.data, true);
        if (EquipSys.CheckEquipAvailable(enemyData))
        {
            PreLoadWeapon(enemyData.m_equipID.equip_id, enemyInfo.data.mainweaponSkills, enemyInfo.base_data.avtar, RessStorgeType.RST_Never, null, CClothesSys.Instance.GetProfessionByAvatar(enemyInfo.base_data.avtar));
        }
    }
    /// <summary>
    /// Preload RTPVP Player FX
    /// </summary>
    private void PreLoadRTPVPPlayerFX()
    {
        if (RealTimePVPSys.Instance.m_data != null)
        {
            List<CRTPVPPlayerData> playerDataLs = RealTimePVPSys.Instance.m_data.GetCurrentPlayers(false, true);
            for (int i = 0; playerDataLs != null && i < playerDataLs.Count; i++)
            {
                PreloadRTPVPPlayerData(playerDataLs[i]);               
            }
        }
        PreloadPlayerFX();
    }


    /// <summary>
    /// PreLoadSelfMian and FuWeapon
    /// </summary>
    public void LoadPlayerSelfFx()
    {
        CRTPVPLoadItem data = new CRTPVPLoadItem(CAccMgr.Instance.RID, null);
        EquipData weaponData = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal, true);
        if (EquipSys.CheckEquipAvailable(weaponData))
        {
            PreLoadWeapon(weaponData.m_equipID.equip_id, null, CClothesSys.Instance.getCurClothesId(), ResourceMgr.GetCacheStoreType(), data, CAccMgr.Instance.Profession);
        }
        weaponData = EquipSys.Instance.GetSecondaryWeapon(WeaponSwapType.Normal);
        if (EquipSys.CheckEquipAvailable(weaponData))
        {
            PreLoadWeapon(weaponData.m_equipID.equip_id, null, CClothesSys.Instance.getCurClothesId(), ResourceMgr.GetCacheStoreType(), data, CAccMgr.Instance.Profession);
        }
    }

    /// <summary>
    /// Sends an asset either to immediate initialisation, when there is no load item, or into the
    /// given load item to be loaded later by the queue.
    /// </summary>
    private void LoadAsset(RessType rt, string ressName, RessStorgeType storeType, CRTPVPLoadItem loadItem = null)
    {
        if (loadItem == null)
        {
            ResourceMgr.InitAsset(rt, ressName, storeType);
        }
        else
        {
            loadItem.AddItem(ressName, rt, storeType);
        }
    }

    //预加载武器的技能特效、模型及动画控制器
    private void PreLoadWeapon(int weaponID, List<SkillInfo> skillInfoLs, int avatar,
        RessStorgeType storeType = RessStorgeType.RST_Never, CRTPVPLoadItem loadItem = null, int prefession = 0)
    {
        ResItem weaponConfig = EquipSys.GetEquipConfig(weaponID);
        // An unknown weapon id returns before anything is gathered.
        if (weaponConfig == null)
        {
            return;
        }
        int weaponSet = weaponConfig.set;
        //武器特效
        if (skillInfoLs == null)//如果没有武器数据，则默认预加载全武器
        {
            // The sex is derived from the avatar, so the weapon sounds match the body type being
            // loaded.
            PreloadPlayerFX(weaponSet, null, storeType, CClothesSys.Instance.GetSexByAvatar(avatar), loadItem, false, prefession);
        }
        else
        {
            List<PSkillSys.PSkillTree> skillTreeLs = new List<PSkillSys.PSkillTree>();
            PSkillSys.Instance.InitSkillWithSkillList(skillTreeLs, skillInfoLs, weaponSet);
            PreloadPlayerFX(weaponSet, skillTreeLs, storeType, CClothesSys.Instance.GetSexByAvatar(avatar), loadItem, false, prefession);
        }
        

        //武器模型
        string controlName = "";
        if (!string.IsNullOrEmpty(weaponConfig.model[0]))
        {
            LoadAsset(RessType.RT_Weanpon, weaponConfig.model[0], RessStorgeType.RST_Never, loadItem);
            controlName = weaponConfig.model[0].Split('_')[0];
        }
        else if (!string.IsNullOrEmpty(weaponConfig.model[1]))
        {
            LoadAsset(RessType.RT_Weanpon, weaponConfig.model[1], RessStorgeType.RST_Never, loadItem);
            controlName = weaponConfig.model[1].Split('_')[0];
        }
        if(!string.IsNullOrEmpty(controlName))
        {
            LoadAsset(RessType.RT_WeanponController, controlName, RessStorgeType.RST_Never, loadItem);
        }
    }

    /// <summary>
    /// Loads only the clothing model for the avatar, when a model name exists.
    /// </summary>
    private void PreLoadModelAndWing(int avatar, int winLv, int wingAdv, bool winHide, CRTPVPLoadItem loadItem = null)
    {
        string modelName = CClothesSys.getClothesModelName(avatar);
        if (!string.IsNullOrEmpty(modelName))
        {
            LoadAsset(RessType.RT_Hero, modelName, RessStorgeType.RST_Never, loadItem);
        }
    }


    //向服务器请求到的对手数据中，包含外形和技能，此方法是进行预加载的请求。
    private void PreloadRTPVPPlayer(Opponent basicInfo, DetailInfo detailInfo, CRTPVPLoadItem loadItem = null)
    {
        PreLoadModelAndWing(basicInfo.avtar, detailInfo.wing.lev, detailInfo.wing.adv,     //此处翅膀模型未使用。
            detailInfo.wing.hide, loadItem);

        //武器
        EquipData weaponData = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, detailInfo, true);
        if (EquipSys.CheckEquipAvailable(weaponData))
        {
            PreLoadWeapon(weaponData.m_equipID.equip_id, detailInfo.mainweaponSkills, basicInfo.avtar, RessStorgeType.RST_Never, loadItem, CClothesSys.Instance.GetProfessionByAvatar(basicInfo.avtar));
        }
        weaponData = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, detailInfo, true);
        if (EquipSys.CheckEquipAvailable(weaponData))
        {
            PreLoadWeapon(weaponData.m_equipID.equip_id, detailInfo.secondaryweaponSkills, basicInfo.avtar, RessStorgeType.RST_Never, loadItem, CClothesSys.Instance.GetProfessionByAvatar(basicInfo.avtar));
        }
    }
    /// <summary>
    /// Same steps as PreloadRTPVPPlayer, but reading the cached real-time PvP player record.
    /// </summary>
    private void PreloadRTPVPPlayerData(CRTPVPPlayerData playerData, CRTPVPLoadItem loadItem = null)
    {
        PreLoadModelAndWing(playerData.Avatar, playerData.WingLevel, playerData.WingAdv, playerData.WingHide, loadItem);
        EquipData weaponData = playerData.MainWeapon;
        if (EquipSys.CheckEquipAvailable(weaponData))
        {
            PreLoadWeapon(weaponData.m_equipID.equip_id, playerData.m_mainSkill, playerData.Avatar, RessStorgeType.RST_Never, loadItem, CClothesSys.Instance.GetProfessionByAvatar(playerData.Avatar));
        }
        weaponData = playerData.FuWeapon;
        if (EquipSys.CheckEquipAvailable(weaponData))
        {
            PreLoadWeapon(weaponData.m_equipID.equip_id, playerData.m_secondaryweaponSkills, playerData.Avatar, RessStorgeType.RST_Never, loadItem, CClothesSys.Instance.GetProfessionByAvatar(playerData.Avatar));
        }
    }

    /// <summary>
    /// Walks the combo chain for one skill key through m_nextAttack, and adds distinct effect names
    /// and sound names to the two lists. In the real-time PvP state, each effect name gets a "_di"
    /// suffix, and names containing "qte" or "wushuang" after that are skipped. The "X" key also
    /// reads a second combo with index 5 from the global weapon list.
    /// </summary>
    private void InitFXLs(ref List<string> ls, ref List<string> soundsLs, PSkillSys.PSkill skill, int weaponKey, string key, List<PSkillSys.PSkillTree> skillList = null, bool isCutScene = false, int prefession = 0)
    {
        if (skill != null)
        {
            CCombo combo = null;
            // The combo source depends on the inputs. A cutscene uses the given tree through the
            // weapon lookup, a non-null tree uses the skill-list lookup, and otherwise the global
            // weapon list is used.
            if (isCutScene)
            {
                combo = CComboMgr.GetComboByWeaponAndKey(skillList, weaponKey, key, 0, "self", false);
            }
            else if (skillList != null)
            {
                combo = CComboMgr.GetComboBySkillLs(skillList, weaponKey, key);
            }
            else
            {
                combo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponKey, key, 0, "self", false);
            }
            while (combo != null)
            {
                for (int i = 0; i < combo.m_skill.m_cfx.Count; i++)
                {
                    string fx = combo.m_skill.m_cfx[i].m_fxName;
                    if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState())
                    {
                        fx += "_di";
                        if (fx.Contains("qte") || fx.Contains("wushuang"))
                        {
                            continue;
                        }
                    }

                    if (!ls.Contains(fx))
                    {
                        ls.Add(fx);
                    }
                }
                for (int i = 0; i < combo.m_skill.m_sound.Count; i++)
                {
                    if (!soundsLs.Contains(combo.m_skill.m_sound[i].m_soundName))
                    {
                        string soundName = combo.m_skill.m_sound[i].m_soundName;
                        // A purely numeric sound name is a battle sound table id. It is expanded
                        // to that profession's sound names, and the id itself is not added.
                        if (TortaDorTools.IsNumString(soundName))
                        {
                            // view Sheet run battle and get random play sound
                            AddSoundToList(soundName,ref soundsLs, prefession);
                        }
                        else
                        {
                            soundsLs.Add(soundName);
                        }
                    }
                }
                for (int i = 0; i < combo.m_skill.m_hitSoundNameLs.Count; i++)
                {
                    if (!soundsLs.Contains(combo.m_skill.m_hitSoundNameLs[i]))
                    {
                        soundsLs.Add(combo.m_skill.m_hitSoundNameLs[i]);
                    }
                }

                combo = combo.m_nextAttack;
            }

            // The extra combo's effects get "_di" in real-time PvP but no qte or wushuang filter.
            // Its non-numeric sound names are added without a duplicate check.
            if (key == "X")
            {
                combo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponKey, key, 5, "self", false);
                if (combo != null)
                {
                    for (int i = 0; i < combo.m_skill.m_cfx.Count; i++)
                    {
                        string fx = combo.m_skill.m_cfx[i].m_fxName;
                        if (RealTimePVPSys.Instance != null && RealTimePVPSys.Instance.CheckIsRTPVPState())
                        {
                            fx += "_di";
                        }
                        if (!ls.Contains(fx))
                        {
                            ls.Add(fx);
                        }
                    }
                    for (int i = 0; i < combo.m_skill.m_sound.Count; i++)
                    {
                        string soundName = combo.m_skill.m_sound[i].m_soundName;
                        if (TortaDorTools.IsNumString(soundName))
                        {
                            AddSoundToList(soundName, ref soundsLs, prefession);
                        }
                        else
                        {
                            soundsLs.Add(soundName);
                        }
                    }
                    for (int i = 0; i < combo.m_skill.m_hitSoundNameLs.Count; i++)
                    {
                        if (!soundsLs.Contains(combo.m_skill.m_hitSoundNameLs[i]))
                        {
                            soundsLs.Add(combo.m_skill.m_hitSoundNameLs[i]);
                        }
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// Expands a numeric battle sound id into the sound names for one profession. Professions are
    /// 1-based, so profession 2 reads entry 1. A profession of 0, or one beyond the entry count,
    /// adds nothing. Nested numeric names are dropped, not expanded again. The name must be
    /// numeric, because int.Parse throws on anything else.
    /// </summary>
    public void AddSoundToList(string name, ref List<string> soundsLs,int prefession = 0)
    {
        int soundID = int.Parse(name);

        ResBattleSound tabdata = (ResBattleSound)ResourceSys.Instance.GetEntry<ResBattleSoundList>(soundID);

        if (tabdata == null)
        {
            return;
        }

        if (tabdata.profession.Count != 0)
        {
            for (int j = 0; j < tabdata.profession.Count; j++)
            {
                if (j == prefession - 1)
                {
                    List<string> soundNameList = new List<string>();
                    soundNameList.AddRange(tabdata.profession[j].sound);

                    for (int i = 0; i < soundNameList.Count; i++)
                    {
                        if (!TortaDorTools.IsNumString(soundNameList[i]))
                        {
                            soundsLs.Add(soundNameList[i]);
                        }
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Collects effects and sounds for skill keys "1" through "9" and "X", ten keys in total. It
    /// then queues the effects, preloads the sounds, and preloads the player's die and air-down
    /// sounds.
    /// </summary>
    public void PreloadPlayerFX(int weaponSet, List<PSkillSys.PSkillTree> skillTree = null, RessStorgeType storeType = RessStorgeType.RST_Never, int sex = -1, CRTPVPLoadItem loadItem = null, bool isCutScene = false, int prefession  = 0)
    {
        List<string> keyLs = new List<string>();
        for (int i = 1; i <= 9; i++)
        {
            keyLs.Add(i.ToString());
        }
        keyLs.Add("X");   

        List<string> skillFXList = new List<string>();
        List<string> soundlist = new List<string>();
        for (int i = 0; i < keyLs.Count; i++)
        {
            string key = keyLs[i];
            int weaponKey = 0;
            // Keys "4" and "8" look up skills under the armor weapon set instead of the given
            // weapon set. For example, key "4" with a sword set searches Armor.
            if (keyLs[i] == "8" || keyLs[i] == "10" || keyLs[i] == "4")//passiveSkill means armor, no kind
            {
                weaponKey = (int)PlayerWeaponSet.Armor;
            }
            else
            {
                weaponKey = weaponSet;
            }
            PSkillSys.PSkill pSkillData = null;
            if (skillTree != null)
            {
                pSkillData = PSkillSys.Instance.GetSkillByWeaponAndKey(skillTree, weaponKey, keyLs[i]);//预加载所需数据，此处为Null，导致预加载的特效以及音效数据内容为空
            }

            // When the given tree has no skill for a key, key 5 falls back to the dodge skill, key
            // 8 to the QTE skill, and the rest to the global weapon list.
            if (pSkillData == null)
            {
                if (keyLs[i] == "5")//dodge
                {
                    pSkillData = PSkillSys.Instance.m_dodgeSkill.data;
                }
                else if (keyLs[i] == "8")//qte
                {
                    pSkillData = PSkillSys.Instance.m_qteSkill.data;
                }
                else
                {
                    pSkillData = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponKey, keyLs[i]);
                }
            }
            if (pSkillData != null)
            {
                if (isCutScene)
                {
                    InitFXLs(ref skillFXList, ref soundlist, pSkillData, weaponKey, keyLs[i], skillTree, isCutScene, prefession);
                }
                else
                {
                    InitFXLs(ref skillFXList, ref soundlist, pSkillData, weaponKey, keyLs[i], null, false, prefession);
                }
               
            }
        }
        // With no load item, effects go into the scene preload list with the given storage type.
        // With a load item, they are deferred into it instead.
        if (loadItem == null)
        {
            for (int i = 0; i < skillFXList.Count; i++)
            {
                AddPreloadAsset(skillFXList[i], RessType.RT_SkillItem, storeType);
            }
        }
        else
        {
            for (int i = 0; i < skillFXList.Count; i++)
            {                
                loadItem.AddItem(skillFXList[i], RessType.RT_SkillItem, storeType);
            }
        }
        
        // A sex of -1 means it was not specified. Cutscenes then use 1, and otherwise the
        // account's sex is used.
        if (sex == -1)
        {
            if (CutSceneSys.Instance.CheckIsInCutScene())//剧情副本加载男性声音
            {
                sex = 1;
            }
            else
            {
                sex = CAccMgr.Instance.Sex;
            }
        }

        //武器音效
        SoundManager.instance.PreLoadGameStateSounds(soundlist, sex, ResourceMgr.GetCacheStoreType());

        //玩家受击音效,此处。
        int m_profession = 1;
        if (!CutSceneSys.Instance.CheckIsInCutScene())//剧情副本加载男性声音 ,写死加载男性声音
        {
            m_profession = CAccMgr.Instance.Profession;
        }
        PreLoadPlayerDieHitSound((int)BattleDieHitSoundID.SoundID_Die, m_profession);
        PreLoadPlayerDieHitSound((int)BattleDieHitSoundID.SoundID_AirDown, m_profession);
    }

    /// <summary>
    /// Preload friend fx
    /// </summary>
    private void PreLoadFriendFx()
    {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            return;
        }
        //预加载友军特效
        if (FriendSys.getInstance().GetCurrentFriend() == null)
        {
            return;
        }
        int weapon = 0;
        int avatar = 0;
        // Starts as an empty list, not null, so a mystery companion still takes PreLoadWeapon's
        // skill-tree branch. Each key then falls back to the global skill sources.
        List<SkillInfo> mainSkillInfo = new List<SkillInfo>();
        if (FriendSys.getInstance().IsMisteryOnfight())//神秘人是主城形象数据
        {
            MysticInfo friend = (MysticInfo)FriendSys.getInstance().GetCurrentFriend();
            weapon = friend.weapon;
            avatar = friend.avatar;
            PreLoadModelAndWing(avatar, friend.wing_lev, friend.wing_adv, friend.wing_hide);
        }
        else
        {
            ExpeditionOpponent friend = (ExpeditionOpponent)FriendSys.getInstance().GetCurrentFriend();
            weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, friend.detailInfo, true).m_equipID.equip_id;
            avatar = friend.basicInfo.avtar;
            mainSkillInfo = friend.detailInfo.mainweaponSkills;
            PreLoadModelAndWing(avatar, friend.detailInfo.wing.lev, friend.detailInfo.wing.adv, friend.detailInfo.wing.hide);
        }
        PreLoadWeapon(weapon, mainSkillInfo, avatar, RessStorgeType.RST_Never, null, CClothesSys.Instance.GetProfessionByAvatar(avatar));
    }

    /// <summary>
    /// Preload public fx
    /// </summary>
    private void PreloadCommonFx()
    {
        if (CutSceneSys.Instance.CheckIsInCutScene())
        {
            TortaDorTools.LogCampTime("cutsceneFX");
            for (int i = 0; i < m_cutsceneFXNameArray.Length; i++)
            {
                AddPreloadAsset(m_cutsceneFXNameArray[i], RessType.RT_SkillItem, ResourceMgr.GetCacheStoreType());
            }
            for(int i=0;i< m_cutsceneMapItemArray.Length;i++)
            {
                AddPreloadAsset(m_cutsceneMapItemArray[i], RessType.RT_MapElement, ResourceMgr.GetCacheStoreType());
            }
            TortaDorTools.LogCampTime("cutsceneFX");
        }
        else if (m_currentGameType == GameType.TYPE_RTPVP)
        {
            for(int i=0;i< m_countryFightFXNameArray.Length;i++)
            {
                AddPreloadAsset(m_countryFightFXNameArray[i], RessType.RT_SkillItem, ResourceMgr.GetCacheStoreType());
            }
            for (int i = 0; i < m_countryCommonFXNameArray.Length; i++)
            {
                AddPreloadAsset(m_countryCommonFXNameArray[i], RessType.RT_UIItem, ResourceMgr.GetCacheStoreType());
            }
        }
        else
        {
            TortaDorTools.LogCampTime("commonFX");
            for (int i = 0; i < m_commonFXNameArray.Length; i++)
            {
                AddPreloadAsset(m_commonFXNameArray[i], RessType.RT_SkillItem, ResourceMgr.GetCacheStoreType());
            }
            TortaDorTools.LogCampTime("commonFX");

            TortaDorTools.LogCampTime("commonSmallOB");
            for (int i = 0; i < m_commonSmallOB.Length; i++)
            {
                AddPreloadAsset(m_commonSmallOB[i], RessType.RT_MapElement, ResourceMgr.GetCacheStoreType());
            }
            TortaDorTools.LogCampTime("commonSmallOB");
        }
        
        PreLoadCommonSounds();
    }

    /// <summary>
    /// Preload common sound
    /// </summary>
    private void PreLoadCommonSounds()
    {
        List<string> commonSoundLs = new List<string>();
        commonSoundLs.Add("hit_effect");
        commonSoundLs.Add("scene_dropitem");
        commonSoundLs.Add("scene_dropmoney");
        commonSoundLs.Add("scene_pickitem");
        commonSoundLs.Add("scene_pickmoney");
        commonSoundLs.Add("male_hited");

        commonSoundLs.Add("Battle_Monster_Trap_Bomb_1");
        commonSoundLs.Add("Battle_Monster_Trap_Bomb_2");

        SoundManager.instance.PreLoadGameStateSounds(commonSoundLs, -1, ResourceMgr.GetCacheStoreType());
    }

    /// <summary>
    /// preload player sounds
    /// </summary>
    public void PreLoadPlayerSounds(int soundId, bool isInit = false)
    {
        List<string> soundList = new List<string>();

        ResBattleSound _data = (ResBattleSound)ResourceSys.Instance.GetEntry<ResBattleSoundList>(soundId);

        if (_data != null && _data.profession.Count != 0)
        {
            for (int i = 0; i < _data.profession.Count; i++)
            {
                if (_data.profession[i].sound.Count != 0)
                {
                    soundList.AddRange(_data.profession[i].sound);
                }
            }
            if (!isInit)
            {
                SoundManager.instance.PreLoadPlaySoundSounds(soundList, -1, ResourceMgr.GetCacheStoreType());
            }
        }
    }



    /// <summary>
    /// preload DieHit audio
    /// </summary>
    //profession 职业 成就数值为零，此职业默认为剑术。
    public void PreLoadPlayerDieHitSound(int id, int profession = -1)
    {
        List<string> soundList = new List<string>();

        ResBattleSound _data = (ResBattleSound)ResourceSys.Instance.GetEntry<ResBattleSoundList>(id);

        if (_data != null && _data.profession.Count != 0)
        {
            for (int i = 0; i < _data.profession.Count; i++)
            {
                if ((i + 1) == profession)
                {
                    soundList.AddRange(_data.profession[i].sound);
                }
            }

            SoundManager.instance.PreLoadGameStateSounds(soundList, -1, ResourceMgr.GetCacheStoreType());
        }
    }

    #endregion Fx

    #region Next Pass

    /// <summary>
    /// Preload all team fuben monster
    /// </summary>
    private void AddTeamFubenMonster(int pass)
    {
        for (int i = 0; i < 10; i++)
        {
            AddMonsterLoad(pass * 100 + i, GameRoot.GetGameSystem<CTeamFuBenSys>().GetMosnterByBatch((pass - 1) * 10 + i));
        }
    }

    /// <summary>
    /// Preload next pass
    /// </summary>
    public void PreLoadNextPass(int pass)
    {
    }

    #endregion Next Pass
    #region 国家争霸战预加载
    /// <summary>
    /// Processes the real-time PvP queue from the head. A state of -1 starts the head's load, 0
    /// waits for the next tick, and 1 removes the head and goes straight on to the next item. This
    /// way only one item loads at a time, in the order it was added.
    /// </summary>
    private void CheckLoadRTPVPRess()
    {
        if (m_rtPVPLoadItemLs != null && m_rtPVPLoadItemLs.Count > 0)
        {
            //加载中
            if (m_rtPVPLoadItemLs[0].m_loadingState == 0)
            {
                return;
            }
            //加载过
            if (m_rtPVPLoadItemLs[0].m_loadingState == 1)
            {
                m_rtPVPLoadItemLs.RemoveAt(0);
                // The recursion lets several finished items leave the queue in one tick, until it
                // reaches one that is not finished.
                CheckLoadRTPVPRess();
                return;
            }

            if (m_rtPVPLoadItemLs[0].m_loadingState == -1)
            {
                m_rtPVPLoadItemLs[0].BeginLoad();
            }
        }
    }


    /// <summary>
    /// Cleared at the start of PreLoadGameScene, so queued entries from an earlier scene are
    /// dropped.
    /// </summary>
    private List<CRTPVPLoadItem> m_rtPVPLoadItemLs = new List<CRTPVPLoadItem>();
    /// <summary>
    /// One queued unit of deferred loading, such as a player, scene object, flag label or pet, tied
    /// to an id and an optional completion callback.
    /// </summary>
    public class CRTPVPLoadItem
    {
        public long m_rid;
        public Action m_loadDoneCallBack = null;
        public int m_loadingState = -1; //-1未开始  0加载中  1加载完成
        public List<CABItemLoad> m_needLoadItemLs = new List<CABItemLoad>();
        public CRTPVPLoadItem(long rid,Action loadDoneCallBack)
        {
            m_rid = rid;
            m_loadDoneCallBack = loadDoneCallBack;
            m_loadingState = -1;
            m_needLoadItemLs.Clear();
        }

        /// <summary>
        /// Marks the item as loading and hands its list to CABLoadSys. The done callback runs
        /// before the state becomes 1, so the queue moves on only after the callback has returned.
        /// </summary>
        public void BeginLoad()
        {
            m_loadingState = 0;
            CABLoadSys.Instance.StartLoadAync(m_needLoadItemLs, delegate()
           {
               if (m_loadDoneCallBack != null)
               {
                   m_loadDoneCallBack();
               }
               m_loadingState = 1;
           });
        }

        /// <summary>
        /// Adds an asset to this item's list only if no entry with an equal RessKey is already
        /// there.
        /// </summary>
        public void AddItem(string name, RessType ressType, RessStorgeType storeType)
        {
            RessKey key = new RessKey(ressType, name);
            if (m_needLoadItemLs.Find(findValue => { return findValue.m_ressKey.Equals(key); }) == null)
            {
                m_needLoadItemLs.Add(new CABItemLoad(key, storeType));
            }
        }
    }


    /// <summary>
    /// Queues a server-described opponent. All model and weapon assets are gathered into one load
    /// item keyed by the opponent's rid.
    /// </summary>
    public void AddRTPVPLoadItem(Opponent basicInfo ,DetailInfo detailInfo,Action loadDoneCallBack)
    {
        CRTPVPLoadItem data = new CRTPVPLoadItem(basicInfo.rid, loadDoneCallBack);
        PreloadRTPVPPlayer(basicInfo, detailInfo, data);
        m_rtPVPLoadItemLs.Add(data);
    }

    /// <summary>
    /// Queues a real-time PvP player's model and weapon controllers, but not their skill effects.
    /// On the country border map, the model name gets a "_di" suffix.
    /// </summary>
    public void AddRTPVPLoadItem(CRTPVPPlayerData playerData,Action loadDoneCallBack)
    {
        CRTPVPLoadItem data = new CRTPVPLoadItem(playerData.m_rid, loadDoneCallBack);
        string modelName = CClothesSys.getClothesModelName(playerData.Avatar);
        if(RealTimePVPSys.Instance.CheckIsCountryBorder())
        {
            modelName= TortaDorString.LinkString(modelName, "_di");
        }
        data.m_needLoadItemLs.Add(new CABItemLoad(new RessKey(RessType.RT_Hero, modelName), RessStorgeType.RST_Never));

        EquipData weaponData = playerData.MainWeapon;
        string weaponResName = GetWeaponName(weaponData);
        EquipData fuweaponData = playerData.FuWeapon;
        string fuWeaponResName = GetWeaponName(fuweaponData);

        if (!string.IsNullOrEmpty(weaponResName))
        {
            // The controller name is the weapon model name up to the first underscore, with a sex
            // prefix added. For example, "spear02_a" on a sex-1 avatar gives "anim_male_spear02";
            // any other sex value gives the female prefix.
            string weaponControlRes = weaponResName.Split('_')[0];
            if(CClothesSys.Instance.GetSexByAvatar(playerData.Avatar) == 1)
            {
                weaponControlRes = TortaDorString.LinkString("anim_male_", weaponControlRes);
            }
            else
            {
                weaponControlRes = TortaDorString.LinkString("anim_female_", weaponControlRes);
            }
            data.m_needLoadItemLs.Add(new CABItemLoad(new RessKey(RessType.RT_WeanponController, weaponControlRes), RessStorgeType.RST_Never));
        }
        if (!string.IsNullOrEmpty(fuWeaponResName))
        {
            string fuWeaponControlRsedName = fuWeaponResName.Split('_')[0];
            if (CClothesSys.Instance.GetSexByAvatar(playerData.Avatar) == 1)
            {
                fuWeaponControlRsedName = TortaDorString.LinkString("anim_male_", fuWeaponControlRsedName);
            }
            else
            {
                fuWeaponControlRsedName = TortaDorString.LinkString("anim_female_", fuWeaponControlRsedName);
            }
            data.m_needLoadItemLs.Add(new CABItemLoad(new RessKey(RessType.RT_WeanponController, fuWeaponControlRsedName), RessStorgeType.RST_Never));
        }
       

        m_rtPVPLoadItemLs.Add(data);
    }

    /// <summary>
    /// Builds a skill tree for each weapon and gathers its effects through GetSkillInfo, using a
    /// profession derived from the avatar. The out parameter is bound to the same list object as
    /// skillFXList, so clears and appends through either name act on one list.
    /// </summary>
    private void GetRTPVPPlayerSkillInfo(EquipData mainWeapon, List<SkillInfo> mainSkillInfos, 
        EquipData secondWeapon, List<SkillInfo> secondSkillInfo, int avatar, out List<string> skillfxInfo)
    {
        List<PSkillSys.PSkillTree> pskillTree = new List<PSkillSys.PSkillTree>();
        PSkillSys.Instance.InitSkillWithSkillList(pskillTree, mainSkillInfos, mainWeapon.m_tableData.set);

        List<string> skillFXList = new List<string>();
        List<string> soundlist = new List<string>();
        skillfxInfo = skillFXList;
        skillfxInfo.Clear();
        GetSkillInfo(ref skillFXList, ref soundlist, mainWeapon.m_tableData.set, pskillTree, false, CClothesSys.Instance.GetProfessionByAvatar(avatar));
        skillfxInfo.AddRange(skillFXList);
        skillFXList.Clear();
        pskillTree.Clear();

        PSkillSys.Instance.InitSkillWithSkillList(pskillTree, secondSkillInfo, secondWeapon.m_tableData.set);
        GetSkillInfo(ref skillFXList, ref soundlist, secondWeapon.m_tableData.set, pskillTree, false, CClothesSys.Instance.GetProfessionByAvatar(avatar));
        skillfxInfo.AddRange(skillFXList);

    }

    /// <summary>
    /// Same per-key skill lookup as PreloadPlayerFX, with the same armor mapping and fallbacks. It
    /// only fills the two lists through InitFXLs and loads nothing.
    /// </summary>
    private void GetSkillInfo(ref List<string> skillFXList, ref List<string> soundsLs, int weaponSet, List<PSkillSys.PSkillTree> skillTree,bool isCutScene, int prefession)
    {
        List<string> keyLs = new List<string>();
        for (int i = 1; i <= 9; i++)
        {
            keyLs.Add(i.ToString());
        }
        keyLs.Add("X");
        for (int i = 0; i < keyLs.Count; i++)
        {
            string key = keyLs[i];
            int weaponKey = 0;
            if (keyLs[i] == "8" || keyLs[i] == "10" || keyLs[i] == "4")//passiveSkill means armor, no kind
            {
                weaponKey = (int)PlayerWeaponSet.Armor;
            }
            else
            {
                weaponKey = weaponSet;
            }
            PSkillSys.PSkill pSkillData = null;
            if (skillTree != null)
            {
                pSkillData = PSkillSys.Instance.GetSkillByWeaponAndKey(skillTree, weaponKey, keyLs[i]);
            }
            if (pSkillData == null)
            {
                if (keyLs[i] == "5")//dodge
                {
                    pSkillData = PSkillSys.Instance.m_dodgeSkill.data;
                }
                else if (keyLs[i] == "8")//qte
                {
                    pSkillData = PSkillSys.Instance.m_qteSkill.data;
                }
                else
                {
                    pSkillData = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponKey, keyLs[i]);
                }
            }
            if (pSkillData != null)
            {
                if (isCutScene)
                {
                    InitFXLs(ref skillFXList, ref soundsLs, pSkillData, weaponKey, keyLs[i], skillTree, isCutScene, prefession);
                }
                else
                {
                    InitFXLs(ref skillFXList, ref soundsLs, pSkillData, weaponKey, keyLs[i], null, false, prefession);
                }
            }
        }
    }

    /// <summary>
    /// Returns the weapon model name from slot 0, or from slot 1 if slot 0 is empty. If the data,
    /// its table row or its model array is null, or both slots are empty, it returns "".
    /// </summary>
    public string GetWeaponName(EquipData data)
    {
        string weaponResName = "";
        if (data != null && data.m_tableData != null && data.m_tableData.model != null)
        {
            if (!string.IsNullOrEmpty(data.m_tableData.model[0]))
            {
                weaponResName = data.m_tableData.model[0];
            }
            else if (!string.IsNullOrEmpty(data.m_tableData.model[1]))
            {
                weaponResName = data.m_tableData.model[1];
            }
        }
        return weaponResName;
    }

    /// <summary>
    /// Queues a real-time scene object's monster model and a country controller named from the last
    /// underscore-separated part of the model name. For example, "npc_guard" gives
    /// "anim_guard_country".
    /// </summary>
    public void AddRTPVPLoadItem(RTObjectData rtObData, Action loadDoneCallBack)
    {
        if (rtObData == null || rtObData.m_tableData == null)
        {
            return;
        }

        string modelName = rtObData.m_tableData.model;
        // The queue id is the hash of the object's id, not a role id.
        CRTPVPLoadItem data = new CRTPVPLoadItem(rtObData.m_ID.GetHashCode(), loadDoneCallBack);
        data.m_needLoadItemLs.Add(new CABItemLoad(new RessKey(RessType.RT_MonsterPrefab, modelName), RessStorgeType.RST_Never));

        string[] modelNames = modelName.Split('_');
        if (modelNames.Length >= 1)
        {
            string controlName = modelNames[modelNames.Length - 1];
            string controllerPath = TortaDorString.LinkString("anim_" + controlName, "_country");
            data.m_needLoadItemLs.Add(new CABItemLoad(new RessKey(RessType.RT_MonsterUIController, controllerPath), RessStorgeType.RST_Never));
        }

        m_rtPVPLoadItemLs.Add(data);
    }

	//拉旗标部分
	public void AddRTPVPHeadLabelLoadItem(RTHeadLabelObjectData rtObData, Action loadDoneCallBack)
	{
		if (rtObData == null || rtObData.m_roleInfo == null)
		{
			return;
		}
		
		CRTPVPLoadItem data = new CRTPVPLoadItem(rtObData.m_roleInfo.rid + rtObData.m_roleInfo.country * 100000, loadDoneCallBack);
		data.m_needLoadItemLs.Add(new CABItemLoad(new RessKey(RessType.RT_MonsterPrefab, rtObData.m_modelName), RessStorgeType.RST_Never));
		
		m_rtPVPLoadItemLs.Add(data);
	}


    #endregion

    #region maincity

    /// <summary>
    /// Adds a model entry, and an animation controller entry when a controller name is found, to a
    /// list the caller owns. Nothing is loaded here; the caller decides when to start the load.
    /// </summary>
    public void AddMainCityLoadItem(SceneObjectData data, bool isPlayer, int sex, RessType modelResType, RessType animRessType, string aninName, List<CABItemLoad> itemLoadList)
    {
        CABItemLoad modelABItemLoad = new CABItemLoad(new RessKey(modelResType, data.m_model), RessStorgeType.RST_Never);
        itemLoadList.Add(modelABItemLoad);
        string animControlName = null;
        if (isPlayer)
        {
            // Players get a controller name built from the animation name and sex; other objects
            // get a monster controller name. Both ask for the UI animator type.
            animControlName = TortaDorTools.GetPlayerAnimName(aninName, sex, PlayerAnimatorType.UI);
        }
        else
        {
            animControlName = TortaDorTools.GetMosnterAnimatorName(aninName, PlayerAnimatorType.UI);
        }

        if (animControlName != null)
        {
            CABItemLoad animABItemLoad = new CABItemLoad(new RessKey(animRessType, animControlName), RessStorgeType.RST_Never);
            itemLoadList.Add(animABItemLoad);
        }
    }

    /// <summary>
    /// Starts loading one window straight away, outside the queue. callBack is invoked directly
    /// when the load finishes, so it must not be null.
    /// </summary>
    public void AddRTWindowItem(string windowName, RessType windowType, Action callBack)
    {
        List<CABItemLoad> itemLoadList = new List<CABItemLoad>();
        CABItemLoad animABItemLoad = new CABItemLoad(new RessKey(windowType, windowName), RessStorgeType.RST_Never);
        itemLoadList.Add(animABItemLoad);
        CABLoadSys.Instance.StartLoadAync(itemLoadList, delegate()
        {
            callBack();
        });
    }

    /// <summary>
    /// 加载宠物
    /// </summary>
    /// <param name="petData"></param>
    /// <param name="loadDoneCallBack"></param>
    public void AddPetLoadItem(PetData petData, Action loadDoneCallBack)
    {
        if (petData == null)
        {
            return;
        }

        CRTPVPLoadItem data = new CRTPVPLoadItem(petData.m_petKey.GetHashCode(), loadDoneCallBack);
        data.m_needLoadItemLs.Add(new CABItemLoad(new RessKey(RessType.RT_Pet, petData.m_modelPath), RessStorgeType.RST_Never));
        data.m_needLoadItemLs.Add(new CABItemLoad(new RessKey(RessType.RT_PetAinmController, petData.m_animalCtrlName), RessStorgeType.RST_Never));

        m_rtPVPLoadItemLs.Add(data);
    }
    #endregion
}
