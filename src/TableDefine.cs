public enum AssetPathType
{
	InitiallyAssetsBundlePath,
	TargetAssetsBundlPath,				//实际下载下来保存的路径，在这个地址取得
}

public enum AssetsPackageState
{
	None,				//接受下载路径返回的状态
	ReadFileEnd		= 1, //每次检查后都会写入版本号在硬盘里
	DownLoadStart	= 2,	//下载资源
	DownLoadStop	= 3,	//下载资源暂停
	DownLoadComplete = 4,	//下载资源完成
	DecompressStart	= 5,	//解压缩
	DecompresFail	=6,		//解压失败
	AssetsReady		= 7,	//生成可用资源的表格
	AssetsCheck     = 8,	//资源MD5校验
}

/// <summary>
/// Only None is numbered; a member inserted mid-list shifts every later value.
/// </summary>
public enum ChatMessageType
{
	None = 0,
	World,				//世界
	Country,			//国家
	Sociaty,			//工会
	Command,			//命令输入
	Private,			//私聊
	ChatSystem,			//聊天系统的文字显示，（命令的显示，各种提示）字体颜色甚至说话人 传进来的都有可能是不同的
	System,				//系统提示
    RTPVPRoom,          //组队房间
    Host,				//中心服提示消息
    Silent,				//沉默频道
    Team, //组队聊天
}

public enum BossClearType
{
	None,
	One,	//清除当前单个Boss
	All,	//清除全部Boss 
	Max,
}

public enum BuffCauseType
{
	None = 0,		//不存在
	Skill,			//技能
	Card,			//卡牌
	Equip,			//装备
	Suit,			//套装
	Avatar_Wing,	//羽翼
	Phalanx,        //阵法
	Damage,         //伤害!!!!不能被免疫
}

//移除buff类型
public enum BuffRemoveType
{
	Type0,
	Portal,	//传送可移除buff
	RTPVP,	//RTPVP结束可移除的buffer
}

public enum CardRelationProperty
{
	HP,					//气血
	Attack,				//攻击
	PhysicDefend,		//物理防
	MagicDefend,		//法术防
	Hit,				//命中
	Dodge,				//闪避
	Crit,				//暴击
	HP_Add_Ratio,		//气血比例加成
	Anger_Add_Ratio,	//怒气比例加成
	Attack_Add_Ratio,	//攻击比例加成
	PhysicDefend_Add_Ratio,  //物理防比例加成
	MagicDefend_Add_Ratio,	//法术防比例加成
	Hit_Add_Ratio,		//命中比例加成
	Dodge_Add_Ratio,	//闪避比例加成
	Crit_Add_Ratio,		//暴击比例加成
}

public enum CangJingGeState
{
	CS_NON		=	0,
	CS_BROKEN	=   1,
	CS_NORMAL	= 	2,
	CS_GRAND	=	3,
}

public enum ClientStoreType
{
	CST_Plot = 1,
	CST_NewPlayerGuide = 2,
	CST_OpenFunction = 3,	//保存界面上是否有惊叹号的
	CST_CountryBorderData = 4,  //保存国界数据
	CST_QuestionnaireState = 5, //保存用户是否回答了问卷调查的标记
    CST_PlayerTelAndQQState = 6,//保存用户反馈中是否填写了电话和QQ信息
	/// <summary>
	/// Set far apart from the 1 to 6 range used by the other store types.
	/// </summary>
	CST_DownLoadState = 1001,			//下载完毕信息
}

public enum CoveneType
{
	CT_Country = 1,
	CT_Guild = 2,
}

/// <summary>
/// Starting at -1 leaves zero to a real type, so default(CollectionActType) is CAT_SCHEDULE, not
/// CAT_NON.
/// </summary>
public enum CollectionActType
{
	/// <summary>
	/// 默认为空
	/// </summary>
	CAT_NON = -1,                   //类型为空
	/// <summary>
	/// 采集物-采集计时
	/// </summary>
	CAT_SCHEDULE = 0,				//类型为进度显示
	/// <summary>
	/// 采集物-对话
	/// </summary>
	CAT_DIALOG = 1,
	CAT_COLLECT = 2,                //采集完成之后消失
	CAT_FIRE = 3,                   //一直显示采集！不消失
    /// <summary>
	/// 采集物-入队显示采集图标
    /// </summary>
	CAT_RTMONSTER_COLLECT = 4,
    /// <summary>
    /// 采集物-人员指定泡马灯
    /// </summary>
    CAT_PAOMADENG = 5,
	/// <summary>
	/// 显示浮动文字（ShowTaskCenterReminder上显示的文字！）
	/// </summary>
    SetShowText = 6, 
    
}

/// <summary>
/// Max is 4 here, so valid countries are 1 to 3; None is the zero default.
/// </summary>
public enum Country
{
	None = 0,

	JinLing = 1,

	ChiYan = 2,

	QingQiu = 3,

	Max,
}

/// <summary>
/// No access modifier, so this enum is internal to its assembly.
/// </summary>
enum CountryType
{
	None = 0,

	SelfCountry = 1,

	EnemyCountry = 2,

	Max,
}

public enum CountryPrepareType
{
	CPT_TransportWangCheng = 0,
	CPT_Collect = 1,
	CPT_Fire = 2,
	CPT_Mount = 3,
	CPT_DigTreasure = 4,
	// The collection window reports a finished prepare under these names (sending the server its request):
	// they are the collect and fire prepares TaskCollectionSys starts for its progress bar.
	CPT_Paper = CPT_Collect,
	CPT_HalfPaper = CPT_Fire,
	CPT_TransportHuaGuoShan = 100,
	CPT_RTMonster = 101,
}

/// <summary>
/// Sized (int)Full + 1 = 3 entries, one per state 0 to 2; a state added after Full needs this
/// argument changed.
/// </summary>
[Regulations((int)CountryStateType.Full + 1, typeof(CountryStateRegulationItem))]
[TextTable("Country", "country_state")]
[BinTable("Country", "country_state")]
public enum CountryStateType
{
	Custom = 0,

	Recommend = 1,

	Full = 2,
}

public enum CountryWatchState
{
	Custom = 0,

	Appoint = 1,
}

/// <summary>
/// Sized by Max = 9, covering None through Officer8; Max must stay the last member.
/// </summary>
[Regulations((int)CountryJob.Max, typeof(CountryPostsRegulationItem))]
[TextTable("Country", "country_posts")]
[BinTable("Country", "country_posts")]
public enum CountryJob
{
	None = 0,

	Officer1 = 1,

	Officer2 = 2,

	Officer3 = 3,

	Officer4 = 4,

	Officer5 = 5,

	Officer6 = 6,

	Officer7 = 7,

	Officer8 = 8,

	Max,
}

/// <summary>
/// Two entries, Job (0) and Peerages (1); a new salary type after Peerages needs this argument
/// changed.
/// </summary>
[Regulations((int)CountrySalaryType.Peerages + 1, typeof(CountryPayItem))]
[TextTable("Country","country_pay")]
[BinTable("Country", "country_pay")]
public enum CountrySalaryType
{
	Job = 0,

	Peerages = 1,
}

public enum CountryBorderAliveType
{
    /// <summary>
    /// 资金
    /// </summary>
    Money = 2,
    /// <summary>
    /// 钱
    /// </summary>
    Diamond = 3,
}
