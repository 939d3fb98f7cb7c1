using UnityEngine;

/// <summary>
/// All is 0, so it is the default tag.
/// </summary>
public enum DatEyePlayerTag
{
		All,
		Active,
		Paid,
}

public enum DataEyeDownloadState
{
	PauseDownload,
	BeginDownload,
	CompleteDownload,
}

/// <summary>
/// Members take implicit values from 0, so inserting one shifts the value of every later tag.
/// </summary>
public enum DataEyeEvent_Join
{
	DataEye_Fuben_Ex,
	DataEye_Weapon_Ex,//神器
	DataEye_Streng_Ex,//强化
	DataEye_Skill_Ex,//技能
	DataEye_Fujiang_Ex,//副将
	DataEye_jinjichang_Ex,//竞技场
	DataEye_nanzhengbeizhan_Ex,//南征北战
	DataEye_jiumei_Ex,//酒美人
	DataEye_baoshi_Ex,//钓鱼
	DataEye_guoguanzhanjiang_Ex,//过关战将
	DataEye_qiangduo_Ex,//抢夺
	DataEye_shenshou_Ex,//神兽
	DataEye_zhenfa_Ex,//阵法
	DataEye_zhuduifuben_Ex,//主队副本
	DataEye_chelunzhan_Ex,//车轮战
	DataEye_WorldBoss_Ex,//世界BOSS
	DateEye_PVP_Ex,//跨服争霸
	DataEye_fujiangjuexing,//副将觉醒
	DataEye_BattleWar,//国战

	DataEye_Team,		//组队战
	DataEye_TeamFuben_Easy,	//简单普通组队战副本
	DataEye_TeamFuben_Normal,	//普通普通组队战副本
	DataEye_TeamFuben_Diffcult,//困难普通组队战副本
	DataEye_TeamFuben_Crazy,	//疯狂普通组队战副本
	DataEye_RealTimeTeamFuben,	//实时组队战副本
}

/// <summary>
/// Values are implicit from 0, so the three skill buff tags are 0 to 2.
/// </summary>
public enum DataEyeEvent_TTT
{
		TTT_skill_buff1,		//技能buff1
		TTT_skill_buff2,		//技能buff2
		TTT_skill_buff3,		//技能buff3
	TTT_buy_Times,//购买体力使用次数
	TTT_Relive_Times,//复活次数	万里长城 天下第一坛 天罚孤鸿 资源战 这种复活玩的战斗次数(用活动ID区分)
          TTT_ReSet_Times,//重新刷新次数	日常战斗里刷新对手次数(用活动id区分活动别)
}
