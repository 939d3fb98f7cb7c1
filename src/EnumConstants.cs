using UnityEngine;

/// <summary>
/// 全局常数
/// </summary>
public enum EnumConstants
{
	/// <summary>
	/// EC_NON is 0 and is the default of the enum, so it stands for no constant.
	/// </summary>
	EC_NON = 0,

    /// <summary>
    /// Each value is an ID whose leading digits mark a group, such as 10xxx or 20xxx. Gaps are
    /// simply unused IDs, and names go by value rather than by position.
    /// </summary>
    EC_GoldLotteryFreeNums      = 10001,   // 再获取金币免费次数
    EC_GoldLotteryCD            = 10002,   // 金币再获取CD
    EC_GoldDrawTenSaleOff       = 10003,   // 金币十连抽打折
    EC_DiamondLotteryCD         = 10004,   // 钻石再获取CD
    EC_DiamondTenSaleOff        = 10005,   // 钻石十连抽打折
    EC_DrawCardInitRate         = 10006,   // 抽卡初始概率
    EC_DrawCardAddRate          = 10007,   // 抽卡的比例
    EC_LotteryCardRateLow       = 10008,   // 抽出(重复+1)卡概率
    EC_LotteryCardRateHigh      = 10009,   // 抽出(重复+1)卡概率
    EC_LotteryGoldPrice         = 10010,   // 金币转盘价格
    EC_LotteryDiamondPrice      = 10011,   //钻石转盘价格
    EC_PlotProtectTime          = 10015,   // 剧情怪物无敌时间
    EC_GuideProtectTime         = 10016,   // 剧情引导还有多少时间
    EC_LotterySoulBoxPrice      = 10022,   // 抽取魂匣价格
    EC_OpenSoulBoxVIPLv         = 10023,   // 开寄魂匣VIP等级
    // 1.战斗相关  20xxx
    EC_KnifeChargeMinDis = 20001,    // 刀-蓄力砍最短范围
    EC_KnifeChargeMaxDis = 20002,    // 刀-蓄力砍最长范围
    EC_FanAttackDis = 20003,    // 刀-顺劈
    EC_DoubleKnifeMinDis = 20004,    // 双刀-蓄力最小范围
    EC_DoubleKnifeMaxDis = 20005,    // 双刀-蓄力最大范围
    EC_ArcherMaxAttDis = 20006,    // 射箭-最大距离
    EC_ChargeTimeCoef = 20007,

    EC_GloveChargeMinDis = 20009,    // 拳套-蓄力最小范围
    EC_GloveChargeMaxDis = 20010,    // 拳套-蓄力最大范围
	EC_GunAttackDic		 = 20011,		//枪-远程攻击距离
    EC_GunExplodeTime    = 20012,    //枪-子弹爆炸时间

    // 2.聊天相关  30xxx
    EC_ChatWorldFreeTime = 30001,    // 世界聊天免费时间
    EC_ChatWorldCost = 30002,    // 世界聊天消耗价格

    EC_ChatWorldTimeVal = 30004,     // 世界聊天限制时间间隔

    // 3.商店系统刷新时间  4xxxx
    EC_StoreLv1	    = 40001,          // 等级非限制商店刷新时间
    EC_StoreLv2		= 40002,          // 37等级开启商店刷新时间
    EC_StoreLv3		= 40003,          // 3星武器商店刷新时间
    EC_StoreLv4		= 40004,          // 15等级商店刷新时间
    EC_StoreArena   = 40005,			// 竞技场商店
    EC_StoreException = 40006,          // 异形商店（金币商店）
    /// <summary>
    /// This ID sits in the 40xxx store group, yet it is named for real-time PvP.
    /// </summary>
    EC_RTPvp1V1Server = 40017,

    // 4.召唤卡牌模块   5xxxx
    EC_CardCreatureLifeTime	        = 50001,        // 生物生存默认时间
    EC_CardCreatureFollowDis        = 50002,        // 角色者与召唤生物的距离
    EC_CardOpenTeamCount1Lv         = 50003,        // 开启第1个召唤师的玩家的等级
    EC_CardOpenTeamCount2Lv         = 50004,        // 开启第2个召唤师的玩家的等级
    EC_CardOpenTeamCount3Lv         = 50005,        // 开启第3个召唤师的玩家的等级
    EC_CardOpenTeamCount4Lv         = 50006,        // 开启第4个召唤师的玩家的等级
    EC_CardOpenTeamCount5Lv         = 50007,        // 开启第5个召唤师的玩家的等级
    EC_CardAttackCoef               = 50008,        // 召唤生物的攻击系数
    EC_CardAttackCoef2              = 50009,        // 最后一只召唤生物打持久战的系数
    EC_CardShowTimeInPvP            = 50010,        // 在PVP里召唤卡牌生物现身时间
    EC_FuBenTimeChangColorValue     = 50011,        // 界面时间变红值
    EG_ArrowDiatance                = 50012,        //目标箭头显示的距离
    EG_CardRandomVideoRate          = 50015,        // 随机掉卡的概率
    //掉落相关 6xxxx
    EC_CoinID                   = 60001,           // 玩家属性的ID 表示角色经验
    EC_TiliID                   = 60002,           // 玩家属性的ID 表示体力stamina物品ID，用于战斗一段减stamina个
    EC_DiamondID                = 60003,           // 玩家属性的ID 表示离破钻石数量
    EC_EXPID                    = 60004,           // 玩家属性的ID 角色经验显示id与32001一致
    EC_VIPPointsID              = 60005,           // 玩家属性的ID VIP点
    EC_ArenaCoinID              = 60006,           // 竞技场勇者币
    EC_ExpeditionCoinID         = 60007,           // 远征货币
    EC_GuildMedalID             = 60008,           // 公会勋章
    EC_Petal                    = 60009,           // 祥瑞
    EC_ZhuanpanJifen            = 60010,           // 转盘积分
    EC_RTPvpServer				= 60011,           // 巅峰货币
    EC_BiaoYinID                = 60012,          // 镖银
    EC_CountryTreasury			= 60013,		   // 国库
    EC_DuoBaoJiFen              = 60014,           // 夺宝积分
    
	//战力计算标准  7万+
	EC_RoleBasicCombatVaule				=70001,            // 角色基础为爷
	EC_RoleEveryLvAddCombat				=70002,            // 角色等级每提升1级＝8战力值
	EC_RoleEveryCardLvAddCombat			=70003,             // 英雄每提升1级＝7战力值
	EC_RoleEveryCardStarLvAddCombat		=70004,             // 英雄每提升一星＝35战力值
	EC_RoleMaxLv						=70005,             // 重生前角色最大等级
    EC_RoleAttackCoef1                  =70006,             // 攻击系数1
    EC_RoleAttackCoef2                  =70007,             // 攻击系数2
    ET_RoleHitCoef                      =70008,             // 连击数的增加
	ET_ScoreGradeC						=70009,             // 评价C
	ET_ScoreGradeB						=70010,             // 评价B
	ET_ScoreGradeA						=70011,             // 评价A
	ET_ScoreGradeS						=70012,             // 评价S

    // 杂项 8xxxx
    // 玩家怪物数值调整
    EC_PlayerMonsterHPRatio = 80005, // 玩家面对怪物的自身Hp系数
    EC_PlayerMonsterAttRatio = 80006,//玩家面对怪物的自身攻击系数
    EC_ActivityGoldCustomRatio = 80007, // 自选金币活动获得比例
    EC_ActivityGoldAdvanceRatio = 80008, // 进阶金币活动获得比例
    EC_ActivityGoldBossRatio = 80009, // 进阶金币活动获得比例
    EC_ActivityGoldMonsterDisappear = 80010, // 金币活动怪物消失的时间
    EC_ActivityGoldMonsterCustomDropNum = 80015, // 自选金币怪物杀死掉落的个数
    EC_ActivityGoldMonsterAdvanceDropNum = 80016, // 自选金币怪物杀死掉落的个数
    EC_ActivityGoldMonsterSuraDropNum = 80017, // 自选金币怪物杀死掉落的个数
    EC_ExpedtionMonsetLv = 80020, // 远征怪物等级
    EC_ExpedtionMonsterDiff = 80021, // 远征怪物等级差

    // 战斗部分的
    EC_HideMonsterLifeTime = 100001, // 隐藏在场景的怪出现的时间 
    EC_PvpHeroColliderScale = 100010,//pvp玩家武器收放比例

	/// <summary>
	/// This is the only entry here without the EC_ prefix. Its ID is 500003.
	/// </summary>
	RenderSettingsParam = 500003,			//渲染设置

	EC_ChargeSkillMinDamagePercent = 130001 ,//蓄力快捷键初始伤害比例.

	EC_MonsterRageRate			  = 140001,			//普通怪斩杀比例
	EC_MonsterRageAttAdv		  = 140002,			//普通怪斩杀强加攻击增幅
	EC_JingYinRageRate			  = 140003,			//精英怪斩杀比例
	EC_JingYinRageAttAdv		  = 140004,			//精英怪斩杀攻击增幅
	EC_BossRageRate				  = 140005,			//BOSS怪斩杀比例
	EC_BossRageAttAdv1			  = 140006,			//BOSS怪斩杀普通攻击增幅
	EC_BossRageAttAdv2			  = 140007,			//BOSS怪斩杀怒气攻击增幅
	EC_MonsterinvincibleTime	  = 140008,			//怪物（非BOSS）斩杀无敌时间
	EC_PABodyValueRecoveryTime	  = 140009,			//PA神体值回复时间

	/// <summary>
	/// The 150xxx entries tune rage and QTE behaviour. The min and max rage-per-hit IDs sit next to
	/// each other at 150002 and 150003.
	/// </summary>
	EC_MaxRageValue				  = 150001,			//怒气最大值
	EC_MinSingleAttRageValue	  = 150002,			//单次攻击怒气(10%伤害)
	EC_MAXSingleAttRageValue	  = 150003,			//单次攻击怒气(100%伤害)
	EC_QteExtraRageValue		  = 150004,			//qte额外怒气
	EC_QteTrggerRate			  = 150005,			//qte触发概率
    EC_QTEOpenLevel               = 150006,         // QTE开启等级
	EC_QTETriggerMaxHp			  = 150007,			//QTE触发最大血量
	EC_QTETriggerMinHp			  = 150008,			//QTE触发最小血量
	EC_QTECD					  = 150009,			//QTE再触发时间
	EC_AdsorptionTime			  = 150010,			//飞行吸附串场时间
	EC_FemaleStropStartHeight	  = 150011,			//少女飞行吸附开始高度

	/// <summary>
	/// EC_PABodyValueRecovery is 170001, while its recovery-time partner is 140009 in a separate
	/// group.
	/// </summary>
	EC_PABodyValueRecovery		  = 170001,			//PA神体值回复
	EC_PVPHpMultiple			  = 180001,			//pvp血量倍数
	EC_PowerSupressNum			  = 180002,			//怪物蓄力治疗数值
	EC_PowerSupressLow			  = 180003,			//怪物蓄力出现血量最小值
	EC_PowerSupressHigh			  = 180004,			//怪物蓄力出现血量最大值
	EC_PowerStartRatio			  = 180005,			//蓄力出现血量比例
	EC_PowerAttRatio			  = 180009,			//蓄力出现概率

    EC_PauseOpebLv                = 190022,        // 暂停功能开放等级

    // 公会系统
    EC_GuildRecruitInterval     = 220001,         // 公会招募时效
    EC_CreateGuildGold          = 220002,         // 公会创建花费的金币
    EC_CreateGuildDiamond       = 220003,         // 公会创建花费的钻石
    EC_GuildNameLength          = 220004,         // 公会名字长度
    EC_GuildAnnounceLength      = 220005,         // 公会通告长度
    EC_GuildDiceTime            = 220009,         // 公会骰子次数
    EC_GuildDiceBuyTimes        = 220010,         // 公会骰子额外购买次数限制
    EC_GuildDiceBuyCost         = 220011,         // 公会骰子额外购买花费
    EC_GuildBootyStartTime      = 220015,         // 公会打宝活动开始时间
    EC_GuildBootyEndTime        = 220016,         // 公会打宝活动结束时间
    EC_GuildTreasureTowerOpenLv = 220017,         // 公会宝藏塔开启等级
    EC_GuildMineOpenLv          = 220018,         // 公会金矿开启等级
    EC_GuildRaidOpenLv          = 220019,         // 公会冲击开启等级
	EC_GuildWarOpenLv			= 800718, 		  // 公会战开启等级
    EC_GuildCangbaogeFloor1     = 220020,         // 公会藏宝阁初始每个奖励出现的最大等级差距
    EC_GuildCangbaogeFloor2     = 220021,         // 公会藏宝阁赤壁外层每个奖励出现的最大等级差
    EC_GuildCangbaogeFloor3     = 220022,         // 公会藏宝阁赤壁内层每个奖励出现的最大等级差
    EC_GuildCangbaogeFloor4     = 220023,         // 公会藏宝阁核心层每个奖励出现的最大等级差
    EC_GuildBootyOpenLv         = 220024,         // 公会打宝爵位要求    
    EC_GuildCangbaogeJump       = 220032,         // 公会藏宝阁随机投骰子点数
    EC_GuildShopOpenLv          = 220033,         // 公会商店爵位要求
    EC_GuildDonateOpenLv        = 220040,         // 公会捐献爵位要求
    EC_GuildDonateCount         = 220041,         // 公会捐献限制次数

    // 破境
    EC_WB_OpenLv                                = 800001,       // 世界boss开启这批
    EC_WB_BeginTime                             = 800002,       // 世界boss开始时间 
    EC_WB_AC_TOTAL_TIME                         = 800003,       // 世界boss总时间
    EC_WB_First_BroadCast_TIME                  = 800004,       // 世界boss第一次广播
    EC_WB_2ND_BROADCAST_TIME                    = 800005,       // 世界boss第二次广播
    EC_WB_3IRD_BROADCAST_TIME                   = 800006,       // 世界boss第三次广播
    EC_WB_4TH_BROADCAST_TIME                    = 800007,       // 世界boss第四次广播
    EC_WB_5TH_BROADCAST_TIME                    = 800008,       // 世界boss第五次广播
    EC_WB_6TH_BROADCAST_TIME                    = 800009,       // 世界boss第六次广播
    EC_WB_RESURRECTION_TIME                     = 800010,       // 世界boss复活时间
    EC_WB_BUY_RESURRECTION_DIAMONDS_NUM         = 800011,       // 世界boss复活买钻石
    EC_WB_CHANGE_DEF_RATE                       = 800012,       // 世界boss换药赢的金箱子几率
    EC_WB_KillerBoss_PRIZE_TIMES          = 800023,       // 世界boss终结奖励次数
    EC_WB_BOSS_HP_NUM                           = 800024,       //世界boss血量放大倍数

    EC_CHIBI_SceneBuffTime = 100002, // 激活赤壁buff以后 持续的时间 

    // 虚幻蓬莱
    EC_SNATCH_REFRESH_DIAMOND = 800025, // 锦盒的钻石刷新价格	
    EC_SNATCH_FRERESH_CD = 800026, // 赌盒刷新的CD
    EC_SNATCH_BUY_HOUR = 800027, // 购买几小时招财进宝的VIP等级
    EC_SNATCH_MAX_AVOID = 800028, // 玩家避免被抢夺的最大次数
    EC_SNATCH_AFTER_SNATCHED = 800029, // 玩家被抢夺后随机避免被抢夺的CD 最大时间
    EC_SNATCH_OP_A = 800030, // 有益buff加血的速度
    EC_SNATCH_OP_K = 800031, // 有害buff加血的速度
    EC_SNATCH_HP_NUM = 800032, // 玩家的固定HP
    EC_SNATCH_GAME_TIME = 800033, // 游戏时常

    //======================================================================================
    //请把武器buff的表id，由小到大，写在一起，buff的表有没有，max和min都写一条记录，有几个buff就写几个min和max。
    //武器经验加成240004 武器冷却（冲刺）buff 240007...
    //从这里开始是buff对应的刻度ID
	Buff_MinMoveSpeedAdd			= 501000,
	Buff_MaxMoveSpeedAdd			= 501001,
	Buff_MinBloodReturnCoef			= 501002,
	Buff_MaxBloodReturnCoef			= 501003,
	//最小减速敏感度
	Buff_MinReduceCtl				= 501004,
	//最大减速敏感度
	Buff_MaxReduceCtl				= 501005,
	//最小额外攻击速度
	Buff_MinAttackSpeed				= 501006,
	//最大额外攻击速度
	Buff_MaxAttackSpeed				= 501007,
	//玩家受到远程攻击的播放打击音效时间.
	Player_HitSoundIntervalTime		= 501008,

	//膜拜订单第一次价格被乘的系数
	Worship_FirstCode				= 501010,
	//膜拜订单第二次价格被乘的系数
	Worship_SecondCode				= 501011,
	//膜拜玩家蛋第一次价格被乘的系数
	Worship_EggFirstCode			= 501012,
	//膜拜玩家蛋第二次价格被乘的系数
	Worship_EggSecondCode			= 501013,
	//背面攻击范围系数
	BackAttackAngle					= 501014,
	//背面攻击倍数
	BackAttackCoeff					= 501015,
	//国家变更时间
	CountryChangeTime				= 501076,
	//国家PK功能的开启等级
	CountryPKLevel					= 501080,
	//国家个人功绩每日最高值
	CountryDayFeatNum				= 501088,
	//国家捐献冷却时间
	CountryDonateTime				= 501089,
	//国家决斗消息发送次数上限
	CountryNoticeLimit				= 501090,
	//国家谣言药品ID
	CountryMedicineItemID			= 501098,
	/// <summary>
	/// CountryStealthID is 501099, next to the medicine item ID. The stealth duration follows it at
	/// 501101.
	/// </summary>
	CountryStealthID				= 501099,
	//国家隐身术延续时间
	CountryStealthTime				= 501101,
	//国家ComBO连击时延续时间
	CountryComboDuration			= 501108,
	//国家战场每次刷新时显示的最大玩家数量
	MainCityMaxDisplayPlayerNum		= 501116,
	//玩家即将出现在主角附近时被遮挡的距离
	MainCityMinDisplayDis			= 501117,
	//主城战场随机刷新的时间
	MainCityRefreshTime				= 501118,

	//低级战书的收集数量
	LowBookCount					= 501110,
	//中级战书的收集数量
	MiddleBookCount					= 501111,
	//低级战书可领取的俸禄数量
	LowBookSalary					= 501113,
	//中级战书可领取的俸禄数量
	MiddleBookSalary				= 501115,
	//高级战书可领取的俸禄数量
	SuperBookSalary					= 501114,
	//国家锁定人物的自动距离
	CountryAutoLockDis              = 501207,
	//国家锁定人物的手动距离
	CountryManuallyLockDis          = 501208,
	//公会捐献返回物品的概率
	GuildDonateRewardCount          = 501209,
    //国家领地内丢骰子冷却时间（单位：秒）
    CountryBorderRollCD             = 501232,

    // 公会桃园
    GuildPeachPartyPerEatMax        = 501020,         // 个人最大桃子数量
    GuildPeachPartyPerEatTime       = 501021,         // 个人吃桃子的时间
    GuildPeachPartyLastTime         = 501028,     // 桃园活动持续时间
    PrimaryPeachPartyExpCount       = 501022,     // 初级桃园获得经验数量
    MediumPeachPartyExpCount        = 501023,     // 中级桃园获得经验数量
    AdvancePeachPartyExpCount       = 201023,     // 高级桃园获得经验数量
    PrimaryPeachPartyDiamond        = 501025,     // 初级桃园获得钻石数量
    MediumPeachPartyDiamond         = 501026,     // 中级桃园获得钻石数量
    AdvancePeachPartyDiamond        = 501027,     // 高级桃园获得钻石数量
    GuildPeachPartyOpenLevel        = 501312,        // 公会桃园活动开启等级.
	//公会镖车护送等级.s
	GuildYabiaoGuardOpenLevel		= 501325,
	WorldBossWarnOpenLevel			= 501364,        // 世界Boss首杀告警推送开启等级
	//下载清理的最低等级.
	DownloadMinLevel				= 501365,
	CountryCardRedPointLevel		= 501370,			// 解锁国家卡牌红色提示的等级限制
    UnlockWeaponLevel               = 501371,           // 解锁武器的等级限制
	/// <summary>
	/// This entry's ID is 80061, in the 8xxxx group, even though it is listed among the 501xxx
	/// entries.
	/// </summary>
	EquipShengPinVipLevel			= 80061,			//装备升品VIP等级
	EquipInheritCloseTime			= 501500,			//装备升品继承关闭的时间

	/// <summary>
	/// The 5015xx IDs cover chat interval and guild convene timing.
	/// </summary>
	HostChatInterval				= 501514,
	PlayerConvenedLevel				= 501515,			//玩家聚义召唤角色的等级。
	CoveneLaseTime					= 501516,			//聚义召唤后，帮会战结束前，玩家穿越聚义厅的持续时间.
	CoveneCooldownTime				= 501517, 			//玩家群体聚义的冷却时间。没回到此时间，以及帮战结束时间后，c、¢才生效.

	//拍卖详细.
	RankPerPageCount				= 501529,              //页签内每页的显示人数
	//角色重命名所需钻石.
	RoleReNameByDiamondCount		= 501532,
	//公会重命名所需物品.
	GuildReNameCardItemID			= 501534,
	//公会重命名消耗钻石.
	GuildReNameDiamondCount			= 501536,

	//帝王榜中每页人数.
	ThroneRankPerPageCount			= 501547,
	//国库每增加指定数量的个人贡献，基金会增加1万.
	KingFundPerIncreaseCount		= 501548,
	//报名角逐的基础消耗.
	KingCampaignApplyCost			= 501549,
  // 无敌持续时间
  InvincibleTime                = 501720,
  //怪物到宠物多远会被吸住
  PetFightDistance              =501831,      
  //公会集会开启等级.
  GuildCollectOpenLevel         =501910,      
  //公会集会加入等级.
  GuildCollectJoinLevel         =501911,      
  //宠物战斗在离玩家近的时候减伤系数
  PetCoEfficient                =501817,
  //未解锁状态下宠物战斗的时候减伤系数
  PetCoEfficient2               =501832,
  //宠物伤害上限
  PetMaxDamagePercent           =501838,
  //团队buff在玩法里面的id
  TeamBuff1Id                   =501739,
  //团队buff在王座里面的id
  TeamBuff2Id                   =501740,
  //团队buff在其他地方的id
  TeamBuff3Id                   =501741,
  //卡牌PVP召唤冷却时间
  EC_PVPCardColdTime            =50016,
  //强化经验折算比例
  EC_QH_Percent                 =90001,
  //强化回收折算比例
  EC_QHHC_Percent               =90002,
  //蟠桃会开启所需道具(初级,中级,高级依次加1)
  penny_need_item               =501029,
  //主城准备期时长(加准备类型)
  EC_MS_BandustBeginTime        =510000,
  //主城山洞准备期时长
  EC_MS_CaveBeginTime           =510200,
  //主城BOSS领奖准备期时长
  EC_MS_BOSS_AwardPrepareTime   =510201,
  //世界聊天每日次数
  DailyWorldTalkTimes           =30005,
  //冲锋技能冷却
  AssultCD                      =20013,
  //装备红色精炼起始等级
  EC_EquipUpgradeRed            =90003,
  //新武器红点开启等级
  EC_NewWeaponRedOpenLevel      =90004,
  //装备觉醒所需VIP等级
  equipJueXingVipLevel          =90005,
  //装备进阶所需VIP等级
  equipJinJieVipLevel           =90006,
  //技能800011的冷却
  EC_800011_SkillCDId           =800034,
  //组队副本等待时间
  EC_TeamFuben_WaitTime         =501950,
  //公会集会开启时间
  GuildCollectOpeningTime       =501912,
  //公会押运信息开启等级
  GuildYabiaoInfoOpenLevel      =220042,
  //公会副本免费次数
  EC_FubenOfFre                 =220043,
  //公会副本可购买次数
  EC_FubenByBuy                 =220044,
  //公会副本buff最少公会人数
  EC_FubenNearZero              =220045,
  //公会副本buff每次增加
  EC_FubenBufferAdd             =220046,
  //公会副本buff上限
  EC_FubenBufferMax             =220047,
  //公会矿采集金钱(按矿类型依次加1)
  EC_COMM_HARVEST_MONEY_R2      =220050,
  //公会矿采集比例
  EC_COMM_HARVEST_RATE          =220055,
  //蟠桃会奖励(初级,中级,高级依次加1)
  penny_peach_award             =501032,
};
