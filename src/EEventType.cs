using UnityEngine;

/// <summary>
/// Event type ids shared by every system that raises or handles events. Only the first five members
/// have explicit values. Each later member is one more than the member above it, so a member's
/// number depends on its position in this list.
/// </summary>
public enum EEventType
{
    /// <summary>
    /// Zero is the default value of the enum, so an event field that was never assigned reads as
    /// this member rather than as a real event.
    /// </summary>
    EventTypeNull = 0,                                       		//事件分配错误类型
    TableLoaded = 1,                             				    //通知配置表加载完成事件
    GamePause = 2,		                        				    //游戏暂停事件通知
    ChangeGameState = 3,                         			        //手动请求改变游戏状态
    /// <summary>
    /// This is the last explicit value. RequestPack becomes 5, SellPackItem 6, and so on by one.
    /// Inserting, removing or reordering any member below this line shifts the number of every
    /// member after it.
    /// </summary>
    AccGuestLogin = 4,
    /// <summary>
    /// From here on, numbers are positional. Add new members just above Count, so that values
    /// already stored or sent as integers keep their meaning.
    /// </summary>
    RequestPack,
    SellPackItem,
    /// <summary>
    /// Lua-side handlers that refer to events by number depend on this position staying fixed.
    /// </summary>
    LuaNetCallBack,

    GmExecute,
    ChangeGameStateForce,//强制gameState转换
    RefreshServerList,
    BuffStart,                                                      //触发BuffTrigger
    BuffInit,                                                        //buffTrigger 初始化
    BuffTrigger,                                                     //触发 buff
    BuffDieClear,                                                  //触发死亡后 清除部分buff buff
    BuffClear,                                                      //清除 buff
    BuffFxTimeRefresh,                                           //buff 特效持续时间刷新
    BuffIconInit,                                                    //buff icon 初始化
    BuffIconTimeRefresh,                                        //buff icon 时间刷新
    BuffIconClear,                                                    //平左方 buff icon 初始化
    BuffFxClear,                                                //清除buff特效
    BuffSkillClear,                                              //技能改成不可用，清除buff
    BuffClearAfterBossDie,                                  //boss 死亡后清除一部分buff
    ClearMeshDisapper,                                    //清除boss死亡后销毁的残影
    BuffPlayerInit,                                           //player 初始化时候 buff 事件
    BuffUIInitPlayer,                                       //UI 更cmd新player 的buff 列表
    BuffActivteCreatureWeaponDamageType,  //公会战 房间更新buff状态
    BuffClearFightLeave,                                  //离开公会战  buff 状态
    BuffInitMainCity,                                          //进入主城时候  buff状态
    ChargeSkillStart,
    ChargeSkillEnd,
    ChargeSkillDamage,
    ChangeSkillTarget,
    ChargeSkillBreak,
    PauseFrame,
    PauseFrameEnd,
    ConsumeSkillInit,
    ConsumeSkillListInit,
    ConsumeSkillChange,
    ConsumeChangeWeapon,
    WeaponAnim,
    ResetWeaponAnim,
    WeaponChange,
    UnloadWeapon,

    /// <summary>
    /// Blank lines and comments between members do not affect numbering. Only the order of the
    /// members does.
    /// </summary>
    GameStateEnter,

    CardChange,
    QTETrigger,
    QTEStart,
    QTEEnd,
    QTESkillStart,
    QTESkillAttacked,
    ChangeWeaponEnd,
    ChangeWeaponStart,
    ChangeWeaponBtnBg,
    MonsterSkillPosMoveStart,	// 怪物技能改变对象位置开始
    MonsterSkillPosMoveEnd,			// 怪物技能改变对象位置结束
    MonsterCallDeath,					// 怪物召唤, 怪死后模拟怀旧版技能结束的Msg
    MonsterCallBossStopDurtionTime,	// 怪物叫boss技能叫完，把boss时间减去怪的持续时间
    BossCollapseStart,
    BossCollapseEnd,
    ShakeCamera,
    MoveCamera,
    MoveCameraState,
    DragCamera,
    CameraReset,
    NPCMoveCamera,   // 移动拉镜头
    CullingCameraStart,//切换原始自己视角  剔除其他角色
    CullingCameraEnd,//剔除恢复
    ChangeTarget,
    InterruptAutoAttack,
    ChangeAutoAttackType,
    AutoAttackSearchDoor,
    InitFindWayByRecord,
    AutoAttackSearchStropTrigger,
    OpenStropTrigger,

    ShanZaiDoorShowEffect,
    ShanZaiDoorHideDoorFlag,

    PlayerInScene,
    PlayerInSceneOver,

    PlayerPVPInSceneOver,
    LevelLimitOver,  // 关卡-限时运镜结束

    FriendInSceneOver,// 好友助战

    LevelAgain,
    PlayerInSceneForXJ,//仙境在场景中事件

    UI_Msg_Attack,
    UI_Msg_Resurrect,
    UI_Msg_ShowBossHP,
    UI_Msg_ClearBossData,
    UI_Msg_UpdatePlayerHP,
    UI_Msg_UpdatePlayerHPBuff,
    UI_Msg_UpdatePlayerRage,
    UI_Msg_UpdateCreatureHP,
    UI_Msg_UpdateDamagePopup,
    UI_Msg_UpdatePickupPopup,
    UI_Msg_AddComboPopup,
    UI_Msg_AddCountryComboPopup,
    UI_Msg_HideComboPopup,
    UI_Msg_HideEasyTouch,
    UI_Msg_EasyTouchAlpha,


    UI_Msg_LevelUpSucceed,
    UI_Msg_LevelUpStarSucceed,
    UI_Msg_Weared,
    UI_Msg_RefreshFujiangView,
    UI_Msg_PeerlessBegin,
    UI_Msg_PeerlessEnd,
    UI_Msg_ShowParry,
    UI_Msg_BoomTimeUI,
    UI_Msg_RefreshMainUI,
    UI_Msg_RefreshMainBtns,

    UI_Msg_LevelLimitTime,//关卡限时刷新
    UI_Msg_LevelLimitTimePause,//关卡限时暂停
    UI_Msg_LevelLimitTimeRevive,//关卡限时复活
    UI_Msg_CardEffectAdd,//关卡添加角色buff
    UI_Msg_IfStopCameraMove,//停止签名玩家移动镜头
    UI_Msg_ShowBatch,

    UI_Msg_AttackCombatValueChange,
    UI_Msg_DefCombatValueChange,
    UI_Msg_GoldTreeReq,

    UI_Msg_ShowMonsterChat,

    UI_Msg_RefreshMainWindow,
    UI_Msg_ChangeMoneyAnim,
    UI_Msg_ShowLevelName,

    UI_Msg_RefreshPVPCardAndWeapon,
    UI_Msg_LotteryGoldFree,
    UI_Msg_LotteryDiamondFree,
    UI_Msg_LotteryDiamondHalf,
    UI_Msg_RefreshLottery,
    UI_Msg_RefreshSwitchWeapon,

    UI_Msg_RefreshStrongLabel,//刷新战斗里 战力加成词条

    UI_Msg_UpdateVipPoints,

    UI_Msg_ChatEmotionEnter,
    UI_Msg_ChatNewMsg,
    UI_Msg_SystemBroadNewMsgStop,
    UI_Msg_SystemBroadNewMsg,

    UI_Msg_CardUpdate,
    UI_Msg_CardInfoUpdate,//wujiangxinxi，武将信息，稀有度发生改变
    UI_Msg_CallCard,   //刷新招募界面
    UI_Msg_StoreBuyItem,//峡谷商城  战场商城
    UI_Msg_CloseRandomStore,

    UI_Msg_OpenNewFunction,
    UI_Msg_OpenSysWindow,
    UI_Msg_RefreshTaskWindow,
    UI_Msg_RefreshFirstSkillWindow,
    UI_Msg_RefreshSecondSkillWindow,
    UI_Msg_OnSkillPointChange,
    UI_Msg_RefreshRoleInfoWindow,//改变昵称

    UI_Msg_RefreshSaoDangTicketShow,
    UI_Msg_SendSaoDangTicketReq,
    UI_Msg_RefreshGoldTreeWindow,

    UI_Msg_LevelEndNetMsgSend,

    UI_Msg_VipLvUp,

    //远征
    UI_Msg_RefreshExpedition,

    UI_Msg_ClothesChangeRefresh,//改变衣服
    UI_Msg_FlowerNewMsg,
    UI_Msg_FriendAdd,
    UI_Msg_RefreshFriendList,
    UI_Msg_RefreshBlackList,
    UI_Msg_ReachFlowerWindow,
    UI_Msg_RefreshFriendAddTips,
    UI_Msg_FriendWindowClose,
    UI_Msg_RefreshSelectFriend,

    UI_Msg_CardEquipChange,   //此处暂时刷新战斗中卡牌Buff设置

    UI_Msg_EmailNewMsg,        //收到新邮件通知
    UI_Msg_CreateChrType,      //角色类型选择
	UI_Msg_CloseStoreWindow,
    UI_Msg_ResetExpeditionWindowPos,

    UI_Msg_ShowMainMenu,
    UI_Msg_BossRage,
    UI_Msg_ChatBubbleMsg,

    UI_Msg_UpdateAttackCombatValue, // 主界面战力数字刷新

    UI_Msg_UpdateDefCombatValue,

    UI_Msg_PlayerLvUp,

    UI_Msg_ShowKillMonsterNum,      //拯救任务  UI改动
    UI_Msg_ShowStropTips,           //增加提示
    UI_Msg_UpdateDoorFlag,

    UI_Msg_RefreshQianghuaTip,      //更新强化红点

    UI_Msg_UpdatePVPPlayWindowCardDetail,

    UI_Msg_UpdateStropFlag,

    UI_Msg_NewCardObtain,//刷新招募界面

    UI_Msg_TagMatchRefreshCardJoin,         //4原n比组队，刷新角色与卡牌上阵情况
    UI_Msg_TagMatchNewRecordComing,         //4原n比组队，新记录来啦
    UI_Msg_TagMatchStarOrEnd,               //发送4原n比开始/结束
    UI_Msg_TagMatchMainWindowRefresh,       //刷新4原n比主界面

    UI_Msg_ChangeRefiningStone,              //更改凝练石头

    UI_Msg_ConstellationCheckIfNeedRefreshTips,
    UI_Msg_GuildFuBenOpenCityPush,     //峡谷推送开启信息
    UI_Msg_GuildFuBenLevelFresh,       //小关卡开启或增加
    UI_Msg_GuildFuBenHaveOtherStart,   //收到开启关卡
    UI_Msg_GuildFuBenBuyTime,          //刷新峡谷次数UI
    UI_Msg_MoneyActivityMainWindowRefresh,  //刷新金币活动
    UI_Msg_BeautyActivityMainWindowRefresh, //刷新女优选主界面

    UI_Msg_RefreshJiuMeiWindow,             //刷新酒没界面的所有信息
    UI_Msg_RefreshCustomService,

    UI_Msg_CombatCardUpdate,        //appds验证发过来的卡牌计算出来的战力小于服务器战队里记录的最大值

    UI_Msg_ClearCamera,

    UI_Msg_ChangeSoulBoxIconId,

    UI_Msg_HideEasyJoyRoot,

    UI_Msg_AddPlayerMonsterHeadData, // 把player 操作的monster加入到 headBar 中

    UI_Msg_GuildFubenOpenLevelRefresh,//开启等级解锁刷新
    UI_Msg_RefreshShuraFuBenHasTimes,//修罗难度刷新次数
    UI_Msg_RefreshFuBenLevelShuraHasTimes,//修罗难度 等级次数刷新

	UI_Msg_PlayActPlayerActionAnim,

    UI_Msg_RefreshDailyWindow,

    UI_Msg_RefreshShoppingWindow,

    UI_Msg_RefreshZhanZhengIcon,            //刷新战争的Icon显示

    UI_Msg_RefreshMainWindowSendFlowersMsg,
    UI_Msg_RefreshShowSendFlowersMsg,
    UI_Msg_RefreshRecvSendFlowersMsg,

    UI_Msg_RefreshChatMainCityMsg,
    UI_Msg_RefreshPlayWindowChat,

    UI_Msg_OpenPackageSucc,

    UI_Msg_ShareSuccess,

    UI_Msg_ShowBuffTips,

    UI_Msg_OpenGuildMenuWindow,

    UI_Msg_GemMainWindowRefresh,
    UI_Msg_GemMainWindowHoleRefresh,


    UI_Msg_CardHunShiUpdate,
    UI_Msg_CardWakeUpdate,
    UI_Msg_PlayerLevelUpForGemsSys,

    UI_Msg_checkMainCityRedPoint, //检查红点
    UI_Msg_checkPvpRedPoint,      //检查pvp红点
    UI_Msg_InMainCityWindow,      //打开主城UI界面
    UI_Msg_InFullCoverageWindow,  //打开某界面，该界面是全覆盖/不透明的
    UI_Msg_handleRedPointOfWorldBoss, //界面改变时处理世界boss红点
    UI_Msg_handleRedPointOfGongHui, //界面改变时处理公会红点
    UI_Msg_handleRedPointOfTag, //界面改变时处理公会红点

    UI_Msg_ExpeditionSweep,             //远征扫荡
    UI_Msg_AddHidenMonsterCutdownTime,  //悬赏怪物时间

    UI_Msg_ConstellationMoneyChange,
        
    UI_Msg_HandleNewFunctionOpen,
    UI_Msg_LoginOut,

    UI_Msg_SysBtnAdaptPosition,

    UI_Msg_BackToEquipDescribute,

    UI_Msg_DelayShowLevelUpWhenSaoDang,

    UI_Msg_CloseWindow,//统一关闭所有UI接口

    UI_Msg_ClickMaincity2DLabel,//主城2Dui 标签 点击

    UI_Msg_PressMaincity2DLabel,//主城2Dui 标签 按住,

    UI_Msg_ChangeMainCityShenshouModel,

    UI_Msg_ShowBothSideGuild,//展示荣耀公会通知红点

    UI_Msg_SyncSysMsgToWebview,
    UI_Msg_ShowPlayUIWindow,
    UI_Msg_RefreshWeaponWindow,
    UI_Msg_UpdateMainWinTask,
    UI_Msg_UpdateTaskProgress, //打开UIWindow
    UI_Msg_HideOrShowOtherPeople,
    UI_Msg_ResourceToNewCombatValue,
    UI_Msg_RefreshNewCombatValueWindow,
    UI_Msg_HideJoysticButton,

    UI_Msg_RefreshErrorContent,           //转盘刷新错误提示
    UI_Msg_PlayInsceneAnim,
    UI_Msg_ShowObejectActBtn,
    UI_Msg_LockActBtn,
    UI_Msg_ShowTaskProgress,        //显示NPC任务进度
    UI_Msg_ClickTaskItem, //下一步

    UI_Msg_UpdateVoiceChatChannel,
    UI_Msg_TimeLimitedItemTimeOut,

    UI_Msg_Act20014ShowRedPoint,
    UI_Msg_ProgressbarRunsOver,  //进度条停止


    #region  --------dradera----------
    
    DRADERA_Msg_PlayerFishArea,//玩家进入 可钓鱼区域
    Dradera_Msg_StopSearchPath,//停止寻路

    AreaCollider,//区域碰撞器
    SceneCollider,//场景碰撞器

    Dradera_Msg_ShowFishHidenDradera,//隐藏钓鱼UI
    DradeRa_Msg_FishSceneEnable,//禁用场景 用于隐藏
    DradeRa_Msg_ToFishPlace,//飞到钓鱼区域
    Dradera_Msg_UpdateGrod,//更新鱼竿
    Dradera_Msg_ChangeAnim,//更变动画
    Dradera_Msg_ShowOrHidenLabel,//隐藏或显示任务标签
    Dradera_Msg_RefreshRedPoint,//刷新红点

    Dradera_Msg_JoystickEnable,//摇杆是否可用
    Dradera_Msg_JoystickVisible,
    Dradera_Msg_ToPlace,//寻路到任务区域
    Dradera_Msg_HidenAllLabel,//隐藏所有标签
    Dradera_Msg_UpdateAllTaskLabel,//更新Label 任务 给定区域
    Dradera_Msg_StartMainCityPrepare,//进入主城并钓鱼
    Dradera_Msg_ShowTaskFx,//显示任务特效
    Dradera_Msg_OnGetDownloadReward,//完成下载奖励
    Dradera_Msg_HideAreaColliderBtn,//隐藏 碰撞器

    Dradera_Msg_OnRefreshChaseLvl,//更新追击等级
    #endregion


    //安全类事件
    TimeUnlegalEvt,  //时间异常事件
    TimeNetReq,  //时间异常校验事件
    AttUnlegalEvt,  //数值异常事件

    UI_Msg_ExitGame,


    UI_Msg_SkillPri,//改变技能优先级
    #region  -----  羽蝶设置 ------
    UI_Msg_InitWingWell, //初始化 羽蝶魔井
    #endregion

    UI_Msg_ChangeModelInitDone,//切换模型初始化完成

    UI_Msg_OpenCheckInWin,//打开签到界面

    UI_Msg_StopCollection,

    UI_Msg_CountryPrepare, //王城战前奏

    UI_Msg_ChangeVoiceChatMode,//改变切换语音聊天模式

    #region  ------登录模块--------
    PlayerLoginFail, // 登录失败
    PlayerLogin, // 登录请求
    PlayerLoginSuc, // 登录 成功
    PlayerChangeServer, // 选服时间
    PlayerLoginToSvr,	// 游戏服务器认证请求
    PlayerLoginToSvrSuc, // 游戏服务器认证成功
    OnCloseSelectServerWindow,//关闭选服界面 打开游戏进入界面
    OnSelectServer,
    OpenCreateCharacterWindow, //打开创建角色界面
    RandChrName,            //   随机角色名字
    CreateCharacter,        //创建角色请求
    CreateCharacterSuc,     //创建角色成功请求
    #endregion

    //ui事件
    ExpeditionFinish,             //默然问剑
    UpdatePlayerInSceneLabel,      //更新PLAYERINSCENE标签Text
    RoleEquipChange,               //装备发送变化         
    BagChange,                  //背包发送变化   
    //场景事件
    EnterSceneState,// 进入场景状态机
    EndCreateScene,//场景创建完成
    SelfEnterScene,//自我进入场景
    SelfLeaveScene,//自己离开场景
    PlayerEnterScene,// 某玩家进入场景
    PlayerLeaveScene,// 某玩家离开场景
    NPCEnterScene,//某NPC进入场景
    NPCLeaveScene,
    BuildingEnterScene,//某建筑进入场景
    CollectionEnterScene,//某采集点进入场景
    LoadingStateFinish,//加载场景结束

    //交互事件
    SceneObjectClicked,//点击3D场景中的对象
    SceneBuildingClicked,//点击3D场景中的对象

    EnterStateFinish,// 进入状态机结束。

    PlayHasFlower99FX,//显示99朵花特效
    FuBenRefreshCondition,
    FuBenResurrectRefreshCondition,//复活倒计时

    // NPC事件
    NPCMoveIsReady,

    //NetEvent
    NetMsgMin,
    /// <summary>
    /// Moving any member between these two would pull it into a numeric range test built on them.
    /// </summary>
    NetMsgMax,

    // 通用的Message上报给UMeng事件列表
    RePortEvent,
    LuaWindowEv,

    SkillCDDisplay,
    ClearPressWhenPlayAnim,
    SkillWeaponAnim,//技能武器动画

    FriendHelpFightAppear,//显示好友助战形象
    FriendHelpFightBegin,//好友助战开始游戏
    FriendHelpFightEnd,//好友结束游戏

    CardCallSucc,//召唤成功

    #region  --------------过场动画----------
    CutSceneClearSubtitle,//清除字幕
    CutSceneSubtitle,//新字幕

    CutSceneInit, //初始化过场
    CutScenePlayerInit,  //player 初始化
    CutSceneCretureAnim,//角色过场自定义动画
    CutSceneTriggerDoor, //场景碰撞器出发
    CutSceneEnemyStateTrigger,//怪物初始化结束
    CutSceneMoveToPos,//触发 玩家移动到指定的位置
    CutSceneStaticObjectEvent,//静态物體出發事件
    CutSceneFightUI,//过场动画 打開 战斗UI
    CutScenePause,//暂停过场动画
    CutScenePauseState,//角色播放动画的暂停 暂停状态机
    CutSceneTargetTransrom,//某物体transrom 范围内触发自定义过场动画
    CutSceneTargetDeath,//某物体 死亡事件
    CutSceneClearMoveCamera,//移动战斗关闭 重置镜头
    CutSceneEnd,//结束
    CutSceneHideMeshRedner,//隐藏渲染 特定的角色

    CutSceneAnimState,//过场动画 状态机 调用

    CutSceneFlicker,//闪烁事件
    CutSceneCameraAnim,//过场动画自定义动画
    CutSceneBackGround,//过场动画 预留值 开启背景音乐
    CutSceneStopStoneThrowAnim,//停止钩子飞行
    CutSceneSkipOver,//播放动画技能结束
    CutSceneFxPause,//过场动画特效
    CutSceneSkip,//过场动画 跳过
    CutSceneSkipMonster,//过场动画跳过 特殊处理怪物 boss为10015
	CheckPlotTrigger, //世界boss检查
    ResetMonsterBornTime,//世界boss 提前打死怪物的情况
    #endregion
    // 技能相关
    // 请在这里插入与技能相关的消息
    UpdateMain2UI,  // buff更新，需要(从 PlayerBuffComponent 发送 被  UICtl 收到)更新UI


    // 关卡随机buff
    TiggerHitBuff,	// msg做击时
    TriggetCritBuff,	// msg暴击时
    TriggerDodgeBuff,	// msg闪避时
    TriggerCallCardBuff,// msg召唤时
    TriggerTimeReachBuff, // 时间到时触发
    TriggerBuffId,	// msg触发相应的Buff  , 关卡 buff
    TriggerBuffType,	// msg触发 种类型的Buff
    TriggerHPReturnBuff,// msg恢复HP buff


    NewGuideHasErr, // 新手引导出现错误
    UpdateEquipDetailWindow,//刷新装备详情界面
    NewPlayerSysInitFinished, //新手引导系统初始化完毕
    OpenedMainCity3DWindow, //主城3D界面打开完毕
    ScenePlotOver,

    InputController,

    ClearAllBatchMonster,

    NewGuideTaskBegin,
    NewGuideTaskComplete,
    NewGuideTaskFail,

    LevelBegin,
    LevelComplete,
    LevelFail,
    LevelBuyResurrection,
    LoginReportEvt,
    ReportBeforeLoginEvt,
    DataEyeLogin,
    DataEyeBtnClick,
    DataEyeTaskComplete,
    DataEyeApplicationQuit,
    LevelNext,

    JavaStart, //java插件准备

    Charge_btn_Gray, //更新充值按钮状态

    #region  ----------场景交互物件--------------
    ElevaltorTrigger, //电梯触发
    ElevaltorAnimEnd, //电梯动画执行结束

    StairsTrigger, //是否可以上楼事件

    /// <summary>
    /// This region stays open while the nested Trap region below opens and closes. Both close
    /// together after TrapTriggerBuffTime, so SceneTriggerInit falls outside them.
    /// </summary>
    PortalOpen,
    #region Trap
    TrapTrigger,  //陷阱触发
    PortalTrigger,

    TrapTriggerBuffTime,	//陷阱触发后Buff持续时间

    #endregion
    #endregion
    /// <summary>
    /// This member follows both #endregion lines and is not part of either group. The grouping has
    /// no effect on its value.
    /// </summary>
    SceneTriggerInit,
    SceneTriggerPlayerInSceneEnd,
    SceneTriggerTriggerCollider,
    SceneTriggerRemove,              // remove触发器本身

    SceneTriggerPlayedAnim,    //动画播放完成
    SceneTriggerHideFightUI,   //隐藏战斗界面
    SceneTriggerHideDoor, 			//隐藏/还原碰撞器
    SceneTriggerHideThisDoor, 		//隐藏/还原碰撞器
    SceneTriggerEnableTriggerCollider, //战斗区域碰撞器生效
    SceneTriggerDisableTriggerCollider, //战斗区域碰撞器失效
    SceneTriggerEnablePassAndBatchKushuFX, //开启大军压城库树的特效
    SceneTriggerStartKushuFX, //开启库树的特效
    SceneTriggerStopKushuFX, //单只库树死亡之后关闭它身上的特效
    SceneTriggerHideEnemy, // 隐藏除了boss以外的怪物
    SceneTriggerInScene,//场景内触发
    SceneTriggerDelayInitDoor,//延迟隐藏门，执行douinitstate状态机
    SceneTriggerExplode, // boss lv1备用爆炸事件
    SceneTriggerEnableDoor, // 开门
    SceneTriggerExitDoor, // 执行过场里的开门动画
    SceneTriggerInCutSceneAnim, // cutscene 动画执行结束
    SceneTriggerTrapCreature, //出发怪物的技能动画
    SceneTriggerClearBuff,    //清除buff
    SceneTriggerCameraFx,     //播放镜头特效

    SceneTrigger,
    SceneTriggerPlayAnim, // 播放动画
    SceneTriggerClearCamera,//恢复拉镜头

    TriggerCameraFx,  //场景动画触发开启关闭 镜头特效
    TriggerCheckCollider,//关闭收集碰撞器
    TriggerCheckColliderPassAndBatch,//开启大军压城碰撞器
    TriggerThuderStorm,//雷电特效
    TriggerHideObject,//隐藏旗子

    TriggerMovePlayerPos,//触发移动玩家
    TriggerSceneAnimEnd,//场景动画穿过藤条结束
    TriggerSceneAnimStart,//穿过藤条开始隐藏巨桶
    TriggerRemoveBatch,//触发器移除批次

    TriggerClearBatchMonster,//清除指定批次 怪物

    TriggerCameraChangeHeight,//改变 镜头高度
    TriggerCameraChangeAngle,//改变镜头角度

    TriggerInBattlePlotOver,//场景战斗结束
    TriggerAnimRemoveYunJing,//关闭云景

    StropEnd,//卡拉回 旧战斗模式 npc对话结束

    MoveCameraEnd,    //特殊镜头移动结束
    HideCallEnemy,			//召唤怪物出现后，把boss隐藏

    #region 委托事件
    AddEventOpenTime,
    #endregion

    #region 世界boss
    WorldBossHeroDie,
    WorldBossHeroDieAnimEnd,
    HideExtraJostickTrans,
    RecoveryExtraJostickTrans,
    WorldBossActivityBegin,
    WorldBossRestData, //世界boss活动开始

    ShowPlayerDieFx,
    HidePlayerDieFx,
    WorldBossUpdateRank, // msg更新伤害排名
    WorldBossUpdateHP,
    WorldBossEnterWarScene, // msg 请求进入世界boss场景
    WorldBossLeaveWarScene, // msg  请求离开world boss场景
    OpenNewWin,
    CloseWin,
    WorldBossUpdateSelfRank,
    WorldBossEnd,
    WorldBossDefStateChange,
    WorldBossEnterStateDone,
    GuildAttackCityRefreshProgress,

    #endregion


    #region 组队副本

    //动画
    TeamFuBenPassAnimal,//过场动画
    TeamFuBenRefreshPlayeUI,//玩家ui刷新
    TeamFubenRewardBoxInScene, // 开宝箱
    TeamFubenRewardBoxDie,
    TeamFubenFriendLoadOver,//好友加载完毕
    TeamFubenGoToScene,//进入下一关场景
    TeamFubenGoToScene_Friend,//好友进入到下一场景
    TeamFubenGameBegin,//副本开始
    TeamFubenGoNextPass,//换场支卡
    TeamFubenSetLayer,//设置副本层数
    TeamFubenPlayerDie,//玩家死亡
    #endregion

    #region 玩家升级

    PlayerExpUp,
    PlayerLevelUp,
    PlayerLevelUpFinish,
    PlayerNewSkill,  // 玩家学习了一个技能，有客户端半成品的开启的话再开启
    SetLevelStateType,//设置随机种子

    #endregion


    #region --- player 初始化
    OpenNewFunction,//开启新功能
    ForbidClickObject, // 禁止场景物件点击
    #endregion



    #region 卡牌阵型
    UpgradePhalanxPosSuc, // 升级阵型坑位成功
    ChangePhalanxCard,//改变阵型卡牌
    OneKeySetCard,//一键设置卡牌
    SaveSetCard,//保存设置卡牌
    GuideUIShowTimeEnd,//引导UI播放结束
    CardAdvSuc, //升级卡牌
    #endregion


    #region  战斗内组队副本UI
    TeamFuben_UI_MSG,
    #endregion


    ImageEffectStart,   //灰度开始
    ImageEffectEnd,       //灰度结束

    UI_Msg_RefreshMainUIRedPoint,//刷新主ui红点
    UI_Msg_CloseCardSelectWindow,      //关闭卡牌选择界面
    UI_Msg_CloseGetCardWindow,         //关闭兑換武将界面

    SelectQualityTips, //品质提示
    SwapWeapon, //交换武器

    //重连
    ReConnect_Equip,//重联装备
    NetReconnectSuccess, //重连成功

    //公会
    Guild_Transfer,
    Guild_NewApplicant, 					//新申请，服务器推送
    Guild_DelApplicant,					//除去顶端申请者，服务器推送
    Guild_PullGuildApproval,				//刷新审批列表，服务器推送
    Guild_OneKeyReject,					//一键拒绝吃瓜ui进入之前自己发了多久一键拒绝了，有可能有ui进入
    Guild_ApprovalApply,					//批准申请，服务器推送
    Guild_CanGainExpMemberChanged,		//宏图大展所在的公会人员变动，如果变更回原公会，那么查询列表与公会数据为空
    Guild_RenameGuild, 					//改名
    RrfreshGuildDonateWindow,

    //公会战
    GuildWarEnterStateDone,
    GuildWarStatus_Change,
    GuildWar_UI_Msg_UpdateMatchTime,
    GuildWar_UI_Msg_UpdateFightTime,
    GuildWar_UI_Msg_UpdateAttackCityPeopleNum,
    GuildWar_UI_Msg_UpdateAttackCityInspire,
    GuildWar_UI_Msg_UpdateAttackCitWaitTime,
    GuildWar_UI_Msg_UpdateAttackCityReviveTime,
    GuildWar_UI_Msg_UpdateBossHP,
    GuildWar_UI_Msg_UpdateOneRoundFightReport,  //给战报
    GuildWar_UI_Msg_UpdateBattleGuildInfo,
    GuildWar_UI_Msg_UpdateBattleEnterTitleSet,
    GuildWar_UI_Msg_UpdateAttackCityRank,
    GuildWar_UI_Msg_BattleTimeSort,
    GuildWar_UI_Msg_ShowBattleWaitWindowReportScroll,//战斗等待界面滚动战报
    GuildWar_UI_Msg_RefreshAttackCityResultWindowFinishTime,
    GuildWar_AttackCitySetCamera,
    GuildWar_AttackCityGameEnd,
    GuildWar_AttackCityPlayerDie,
    GuildWar_AttackCityPlayerDieAnimalEnd,
    GuildWar_EnemyInScene,
    GuildWar_EnemyInSceneOver,
    GuildWar_BattleSetCamera,
    GuildWar_PlayerInFightScene,
    GuildWar_BattleSingleTurnOver,

    GuildWarStatus_RefreshMainUI,   //进入比赛场
    GuildWar_OpenTime,              //刷新panel->开放时间
    GuildWar_EnterGame,             //跳转场景

    SysResetEvt5AM,

    UI_Msg_AddCardCallHeadIconInFight, //攻击城池时添加召唤卡牌ICON
    UI_Msg_HideAddCardCallHeadIconInFight,//隐藏添加召唤卡牌ICON

    //镖车
    YunBiao_Start, //mini map请求镖车数据
    YunBiao_GetReward, //刷新领取奖励按钮
    YunBiao_RecordsRefresh, //玩家发生镖车事件
    YunBiao_RedPoint,
    YunBiao_SucessGetNet,   //劫镖成功

    VipPoints_Change,
    TowerFightFinish,				//远征胜利次数通知
    TowerWindowEvent,
    FishWindowEvent,

    TimeLimit_lose_avatar,//TimeLimitItem 失效
    TimeLimit_refresh_avatar_window,//装备图标可选状态改变

    ActivityPopSysInit,
    ActivityPopSetSkipSuc,
    RTPVP_UI_ChangeAttr,
    RTPVP_SelfReady,
    RTPVP_SelfReadSuc,
    RTPVP_SelfReadFail,
    RTPVP_EnemyReadyDone,
    RTPVP_PlayerLeave,
    RTPVP_EnterSafeArea,
    RTPVP_LeaveSafeArea,
    RTPVP_SelfReadyAddBuff,
    RTPVP_ForceSendDamage,
    RTPVP_BattleBegin,

    RTSOLO_SelfReadyDone,		//自己进入团队合作或者困兽之斗场景
    RTSOLO_EnemyReadyDone,

    RTBattle_UpdateSelfData, //同步自己的的击杀数等
    RTBattle_UpdateTotalData, //更新击杀、sp数据
    RTBattle_PeopleLeave,//队友离开
    RTBattle_PeopleInWar,//某玩家进入场景
    RTBattle_Begin,//开始游戏
    RTBattle_UI_HideScoreBroad,
    RTBattle_ApplyRelive,//复活
    RTBattle_Result,//战斗结果
    RTBattle_PlayerEnter, // 玩家进入

    RTBattle_PlayComboKillTips,//播放killtips

    RTBattle_GameEndTime,

    RTBattle_ReliveBackToSafeArea, //回到复活点
    RTBattle_ReliveWaitTime, // 复活时间

    RTBattle_FirstJoinGame, //第一次加入游戏
    RTBattle_AddDeathPeople,//记录死亡的玩家 ，4v4->4v3, 减去死亡玩家的数量

    RTPVP_CloseConnect,

    RTBattle_TrrigerTrapAttackItemCtrl,
    RTBattle_ERRNO_BATTLE_NO_ROOM,//战局已解散
    RTBattle_WarEnd,

    RTBattle_AttrChangeNeedSync,

    WING_HIHDESTATUS_CHANGE,

    #region 符文
    UI_Msg_RefreshFuWenMainWindow,
    UI_Msg_RefreshFuWenMainWindowBag,
    UI_Msg_RefreshFuWenMainWindowTopRedPoint,
    #endregion
    /// <summary>
    /// 称号新增
    /// </summary>
    UI_Msg_TitleSet,  //称号激活更换界面刷新
    UI_Msg_TitleActive,//称号激活
    UI_UpdateMainUIPos,
    /// <summary>
    /// 称号功能代码结束
    /// </summary>
    Title_Change,//激活称号后，通知改变的头像

    UI_Msg_TaskItemSet,

    UI_Msg_ChangeCangjinggeState,

    UI_Msg_ChangeNPCTaskLabel,

    CrossServerPvp1v1Event,
    StartCrossServerPvp1v1Game, 	//跨服之战进入跨服之战场景
    EndCrossServerPvp1v1Game, 		//离开跨服之战场景

    CGG_HANDLE_MOVE,  //处理移动
    CGG_START_NAV, //开始导航
    CGG_FINISH_NAV, //导航结束,包括成功和失败
    CGG_AUTO_GO_TO_NPC, //自动走到某个npc身边
    CGG_AUTO_GO_TO_SYSNPC, //自动走到某个系统npc
    CGG_AUTO_GO_TO_SYSPOS, //自动走到系统坐标
    CGG_AUTO_GO_TO_POS, //自动走到自定义坐标
    CGG_AUTO_GO_TO_COLLECTION, //自动走到某个采集物身边
    CGG_AUTO_GO_TO_RTMONSTER, //自动走到rtmonster身边
    CGG_HANDLE_MOVE_TO_COLLECTION, //完成走到采集物所做的相应处理
    CGG_HANDLE_MOVE_TO_BUILDING, //完成走到建筑物所做的相应处理
    CGG_HANDLE_MOVE_TO_RTMONSTER, //完成走到rtmonster所做的相应处理
    CGG_AUTO_GO_TO_WANT_KingStatue, //前往查看皇帝行宫雕像
    CGG_TALK_TO_NPC_TASK, //和npc进行交谈,接取或者提交任务
    CGG_CHECK_NAV_SUCCESSFUL, //检测是否到达指定点
    CGG_NPC_TALK_START, //点击npc说话
    CGG_NPC_TALK_FINISH, // npc对话结束
    CGG_NPC_TALK_RECEIVE_REWARD, //npc对话结束并获得奖励

    CGG_UPDATE_LAST_MAINLINE, // 通知可导航NPC的Map更新任务信息（策划要求显示最后接取但未完成的主线任务）

    CGG_LOOK_AT_NPC, //转向npc

    CGG_AUTO_GO_TO_BUILDING, //自动导航到建筑物

    CGG_MEILI_WORSHIP, // 大波女将献花, 重置充值气泡
    CGG_ARENA_WORSHIP, // 破阵英豪献花, 重置充值气泡
    CGG_KING_WORSHIP, // 金主膜拜, 重置充值气泡

    CGG_MEILI_TOP3_DATA, // 大波女将献花, 前三名数据
    CGG_ARENA_TOP3_DATA, // 破阵英豪献花, 前三名数据
    CGG_KING_TOP3_DATA, // 金主膜拜, 前三名数据

    CGG_REFRESH_JXMATS, // 刷新场上的待收集的橘玄材料

    CGG_CHANGE_SHADOW_LEVEL, //改变阴影等级
    CGG_CHANGE_OBJECT_SHADOW, //改变物件阴影
    CGG_SCENE_CHANGE_SET_SHADOW_LEVEL, //单独改变场景层的阴影等级
    ShowClickBuildingEffect, //显示建筑点击特效
    CGG_PAUSE_SHADOW_CAM, //暂停渲染阴影
    CGG_RESUME_SHADOW_CAM, //恢复渲染阴影
    CGG_SHADOW_MESH_NEW_LAYER, //完成模型的new layer工作,需要转换layer
    CGG_SHADOW_PARTICLE_NEW_LAYER, //完成特效的new layer工作,需要转换layer
    CGG_SHADOW_HANDLE_SPECIAL_GAME_TYPE_LAYER, //由于update的问题,导致特殊类型的玩法关系到layer,需要特殊处理
    CGG_SHADOW_CHANGE_CAMERA_CULLINGMASK, //修改阴影相机的CullingMask

    ChangeLerpDistance,								//人物移动halflife Start
    LOD_Visible,									//人物移动halflife End

    MoveCameraPlayAnimSpeed,						//改变对话镜头播放播放动画的速度

    WorshipInfoUpate, //信息更新

    ShowNpcClickFx,									//为解决点击特效被阴影遮挡问题
    CloseNpcClickFx,								//关闭特效

    CutSceneTrigger,								// 剧情关卡 过场动画触发事件
    CutScenePlayBtn, //播放动画按钮
    EnableDragRotate,
    TestBuffState,
    // 经验日活动相关
    SET_EXP_ACTIVITY_CAMERA,


    CommandJobSuc,

    CountryRefreshInfo,//国家信息

    Country_Portal_Trigger,		//王城传送门触发
    Country_Player_Prepare_Start,//王城战前奏的开始的信息从网络收到 
    Coutnry_Player_Prepare_Finish,//服务器接受王城战 进度
    Coutnry_Player_Prepare_Finish_Self,//服务器接受王城战 进度====自己
    Coutnry_Player_Prepare_Finish_Task,//当可以提交的时候
    ChangeMainWindowType,//改变主界面玩法

    Country_Lock_Target, //状态机声明
    Country_remove_lock, //消除血条状态机声明
    Country_Die_removeLock,//王城战的怪死了，移除锁定光圈

    #region 国家战
    Country_PlayerAddOrUpdateHP,
    Country_PlayerRemoveHP,
    Country_PlayerHeadLabelAddOrUpdate,
    Country_PlayerHeadLabelRemove,
    #endregion

    #region 国家战RTMonsterHP
    Country_RTMonsterAddOrUpdateHP,
    Country_RTMonsterRemoveHP,
    #endregion

    #region 国家战的指挥官
    Country_ChangeCommanderInfo,
    #endregion
    //通用怪物血条
    RTMonsterDeath,
    RTMonsterHPHide, //隐藏血条


    Country_MonsterRefreshHp,

    ReturnToLotteryResult,

    UI_Msg_ReCaculateAttack,

    RTMonsterPathMoveEnd,					// 国家战，怪物直线运动到头噶掉

    RemoveRTBusinessCar,					// 把商人的车移除掉

    GuildLevelChange,						// 公会等级改变

    // 蟠桃会相关事件
    GuildPeachPartyAction,
    GuildPeachPartyChange,
    GuildEatOnePeachFinish,
    GuildPeachPartyGetInfo,


    ShowCloseWindowFX,						// 展现关闭窗口特效事件

    SkillLevelUp,							// 天赋升级
    SkillAdvUp,								// 天赋进阶
    /// <summary>
    /// WeaponChanged is a separate member from WeaponChange near the top, with a different number.
    /// A handler registered for one never receives the other.
    /// </summary>
    WeaponChanged,							// 武器更换
    SetSavedSceneCamera,				// 把logic里的镜头数值设置到scene里

    UI_Msg_ChangeCommander,//改变元帅

    UI_Msg_UpdateHostPhoto,

    CountryBoardAutoFight, //罗马边境自动战斗
    GoalMessage,//移动目标
    CountryBoardAutoFight_RefreshTarget, //自动战斗刷新目标
    CountryBoardAutoFight_ChangeMoveMethod,
    CountryBoardAutoFightUIRefresh,//刷新自动战斗UI
    PlayerStopAutoGoal,

    StopPlayerNavmeshWork,

    UI_Msg_UpdateMainChatWindowScrollCamera,//主界面聊天窗口的Camera;TextScroll;添加新聊天信息时更新改变

    BossDieBoomTime,//boss 死亡后3秒爆炸

    CountryBorderReadyMsg,//国家边境准备好了

    RefreshPricebagFx,//刷新特价宝箱的特效

    CountryWarCreatureDeath,//怪物死亡
    CountryWarSvrSyncGuard,

    CountryWarStart,//国家战开始
    CountryWarEnd,  //国家战结束

    CountryWarMoveToCWCreture,//移动至个人国家战怪物附近

    CountryWarDeclare,     //宣战
    CountryWarJoined,      //参与国家战
    CountryWarKillDeadSync, //死亡者击杀信息

    CountryZonePlayerFXController,
    CountryZonePlayerRemove,

    CountryYabiaoRob,    // 国家战 押镖劫镖

    /// <summary>
    /// GameStateLeave is a separate id from GameStateEnter, which is much higher up. Nothing in the
    /// numbering pairs them.
    /// </summary>
    GameStateLeave,    // 游戏状态离开

    KingStatueSyncHP, // 行宫雕像 服务器reqkingrecord待111kill 通知客户端播放动画发送怒气值
    KingStauteEndTime, // 行宫雕像 时间到
    MountSelectChangeInScene,
    MountFollowCameraRefresh,
    MountStatusWindowRefresh,
    MountStatusSelfChange,
    PlayerFishFinishUp,
    MountSelectChangeInCountryBorder,
    MountCallBackActive,
    MountLeftHandWeaponHide,

    #region  package data refresh
    AddEquipData,
    RemoveEquipData,
    AddPackData,
    RemovePackData,
    ModifyPackDataNum,
    AddAwardData,
    RemoveAwardData,
    #endregion

    RefreshKillerInfo,
    MallBuyItem,
    ChargeRequestSuc, // 充值请求的 回复 
    ChargeSuccess,	// 充值成功

    Fuben_SetArrowForDoorActive, //激活大门后 显示路径指示箭头
    InitDownFileSuc,   // 是否wifi下下载 点击确定

    CheckWifiOpenToDownload, //检查是否wifi 是否执行下载

    Close_NewbieWindow, //关闭新手引导

    DownloadFileSuc, // 下载成功
    DecompressDownFileSuc,//解压下载
    Msg_ShowTips, //显示TIps
    CheckDownloadAssetBundleLoaded, // 下载文件资源是否已经加载完毕了（起始城镇mesh及腾云）
    RefreshDownloadWindow,    // 刷新下载界面
    AutoAttack_Peerless,   //自动战斗，人物无双技能触发

    RefreshCoveneBtnActive, // 刷新主按钮的天书按钮是否激活
    RefreshKingCandidate, // 刷新皇帝选举界面的数据

    RefreshMount,               // 刷新坐骑
    RefreshMountEquip,           // 刷新坐骑装备

    PVEBossSkillEnd,  // boss技能结束
    AreaBossSyncHP, // 区域boss hp

    CollectGiftBoxSuc, // 领取礼包成功

    #region 组队
    UI_Msg_RefreshTeam,//刷新组队
    UI_Msg_UpdateTeamData,
    #endregion


    #region app 暂停或者继续
    OnApplicationBackground,
    OnApplicationForeground,
    #endregion

    #region 宠物
    PetEnterScene,
    PetLeaveScene,
    PetResetPos,   //宠物的复位
    PetCreateSucess,
    PetChange,

    Pet_Die,
    Pet_DeathCoolDown,
    Pet_OtherPlayerDeathCoolDown,
    Pet_PVPOtherPlayerNextPetGoUp,//pvp状态机

    PetAddOrUpdateHP,
    Pet_RemoveHP,

    Pet_UpScene,			// 场景内宠物上来了, 以播放特效(公会战此处处理)

    #endregion

    RefreshPetData,
    InitFightPetData,
    RefreshFightPetData,

    MiniMap_WorldBoss_Show,
    MiniMap_WorldBoss_Hide,

    RefreshTeamFubenTitle,  //刷新组队副本的标题
    UI_Msg_UpdateRTTeamFubenProgress,//刷新组队副本的第几关
    UI_Msg_UpdateRTTeamFubenReadyTime,//刷新组队副本的准备时间
    TeamFubenMonsterCreateSuc,  // 组队副本小怪创建成功

    // 藏宝图
    TreasureMap_DigFinish,  //挖宝完成动画
    TreasureMap_ClickDig,   //挖宝
    TreasureMap_DigResult,  //挖宝结果Win

    /// <summary>
    /// OnApplicationPause is separate from the background and foreground pair in the region above.
    /// Each has its own number.
    /// </summary>
    OnApplicationPause,

    UpdateWeekLoopTask,//刷新周循环任务Taskwindow
    GuildPanTaoHuiAuto,//大家来吃桃

    /// <summary>
    /// Count must stay the last member. Because numbering runs without gaps from 0, its value
    /// equals the number of members above it, EventTypeNull included. For example, if the list
    /// ended at AccGuestLogin, Count would be 5. A table sized by Count and indexed by event value
    /// covers every member only while Count is last and no member is given an explicit value out of
    /// sequence.
    /// </summary>
    Count,                                                   	//计数

}
