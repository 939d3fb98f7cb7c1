using System;
using UnityEngine;

/// <summary>
/// 场景触发器基础
/// </summary>
public class SceneTriggerController : MonoBehaviour
{
	// 脚本参数
	#region
	/// <summary>
	/// id
	/// </summary>
	public int m_id;
	
		/// <summary>
		/// 类型
		/// </summary>
		public int m_type;
		
		/// <summary>
		/// 关
		/// </summary>
		public int m_pass;
		
		/// <summary>
		/// 批
		/// </summary>
		public int m_batch;
		
		/// <summary>
		/// 触发时间
		/// </summary>
		public int m_triggerTime;
	#endregion

	#region 自定义脚本参数

	/// <summary>
	/// 开始过场动画后玩家变更的位置
	/// </summary>
	[HideInInspector]
	public string       m_startAnimPos = "";

	/// <summary>
	/// 结束过场动画后玩家恢复的位置
	/// </summary>
	[HideInInspector]
	public string       m_endAnimPos = "";

	/// <summary>
	/// 播放过场动画的摄像头名字
	/// </summary>
	[HideInInspector]
	public string       m_targetCameraAnim = "";

	/// <summary>
	/// 移除场景触发器
	/// </summary>
	[HideInInspector]
	public int          m_needRemoveTriggerType = -1;

	/// <summary>
	/// 在过场中隐藏身体条与HUD类型
	/// </summary>
	[HideInInspector]
	public int          m_hideFightUIType = -1;

	/// <summary>
	/// 在过场中隐藏桥类型
	/// </summary>
	[HideInInspector]
	public int          m_hideDoorType = -1;

	/// <summary>
	/// 爆炸开发名字
	/// </summary>
	[HideInInspector]
	public string       m_explodeFxName = "";

	/// <summary>
	/// 播放过场动画隐藏场景物体类型
	/// </summary>
	[HideInInspector]
	public int          m_hideSceneObjectType = -1;

		/// <summary>
		/// 是否播放剧情过场动画
		/// </summary>
		public bool         m_isNeedPlot = true;

	/// <summary>
	/// 过场结束引起玩家解锁
	/// </summary>
	[HideInInspector]
	public bool         m_needResetMonsterState = false;

	/// <summary>
	/// 过场结束恢复攻击摇杆状态
	/// </summary>
	[HideInInspector]
	public bool         m_isResetAutoAdd = false;

	/// <summary>
	/// 过场结束发送摄像头过场播放中断信息
	/// </summary>
	[HideInInspector]
	public bool         m_isSendPlayAnimEnd = false;

	/// <summary>
	/// 是否不让客户端活动
	/// </summary>
	[HideInInspector]
	public bool         m_isDontPlayInScene = false;

	/// <summary>
	/// 是否等摄像机动画和过场动画同时结束才能结束剧情
	/// </summary>
	[HideInInspector]
	public bool         m_isWaitForCameraAnimEnd = false;

	/// <summary>
	/// 是否等触发门开后，才移除触发盒子
	/// </summary>
	[HideInInspector]
	public bool         m_isWaitForDoor = false;

	/// <summary>
	/// 是否在过场结束的时候启用门
	/// </summary>
	[HideInInspector]
	public bool         m_isEnableDoor = false;

	/// <summary>
	/// 是否需要设置自动寻门
	/// </summary>
	[HideInInspector]
	public bool         m_isNeedTriggerAutoDoor = false;

	/// <summary>
	/// 是否是播放动画中
	/// </summary>
	public bool         m_isInAnim;

	#endregion

	/// <summary>
	/// 初始化额外场景触发器类型特殊属性
	/// </summary>
	/// <param name="startPos">Start position.</param>
	/// <param name="endPos">End position.</param>
	/// <param name="targetCameraAnim">Target camera animation.</param>
	public virtual void InitSceneTriggerTypeInfo(string startPos = "",
	                                             string endPos = "",
	                                             string targetCameraAnim = "",
	                                             int needRemoveTrigger = -1,
	                                             bool resetMonsterState = false,
	                                             bool isResetAutoAdd = false,
	                                             bool isSendPlayAnimEnd = false,
	                                             int hideFightUIType = (int)SceneTriggerSys.HideFightUIType.HFUIT_None,
	                                             string explodeFxName = "",
	                                             int hideDoorType = (int)SceneTriggerSys.HideDoorType.HDT_None,
	                                             int hideSceneObjectType = (int)SceneTriggerSys.HideSceneObjectType.HSOT_None,
	                                             bool dontPlayInScene = false,
	                                             bool waitForCameraAnimEnd = false,
	                                             bool isWaitForDoor = false,
	                                             bool enableDoor = false,
	                                             bool needTriggerAutoDoor = false,
	                                             bool needPlot = true,
	                                             bool inAnim = false)
	{
		// 脚本属性
		m_startAnimPos = startPos;
		m_endAnimPos = endPos;
		m_targetCameraAnim = targetCameraAnim;
		m_needRemoveTriggerType = needRemoveTrigger;
		m_needResetMonsterState = resetMonsterState;
		m_isResetAutoAdd = isResetAutoAdd;
		m_isSendPlayAnimEnd = isSendPlayAnimEnd;
		m_hideFightUIType = hideFightUIType;
		m_explodeFxName = explodeFxName;
		m_hideDoorType = hideDoorType;
		m_hideSceneObjectType = hideSceneObjectType;
		m_isDontPlayInScene = dontPlayInScene;
		m_isWaitForCameraAnimEnd = waitForCameraAnimEnd;
		m_isWaitForDoor = isWaitForDoor;
		m_isEnableDoor = enableDoor;
		m_isNeedTriggerAutoDoor = needTriggerAutoDoor;
		m_isNeedPlot = needPlot;
		m_isInAnim = inAnim;
	}

	private void Start()
	{

	}

	/// <summary>
	/// 设置触发器的属性
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="type">Type.</param>
	/// <param name="pass">Pass.</param>
	/// <param name="batch">Batch.</param>
	/// <param name="triggerTime">Trigger time.</param>
	public virtual void Init(int id, int type, int pass, int batch, int triggerTime)
	{
		m_id = id;
		m_type = type;
		m_pass = pass;
		m_batch = batch;
		m_triggerTime = triggerTime;
	}


	/// <summary>
	/// 重设场景触发
	/// </summary>
	public virtual void Reset()
	{
	}


	/// <summary>
	/// 播放动画
	/// </summary>
	protected virtual void PlayAnimation()
	{
	}
}
