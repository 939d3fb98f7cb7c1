using UnityEngine;

/// <summary>
/// 发送事件处理游戏内管理设置的场景交互
/// </summary>
public class SceneTriggerSendEvent : SceneTriggerController
{
	/// <summary>
	/// 事件类型
	/// </summary>
	public int m_eventType = -1;

	/// <summary>
	/// 设置事件类型
	/// </summary>
	/// <param name="type">Type.</param>
	public void InitEventType(int type = -1)
	{
		m_eventType = type;
	}

	public override void Init (int id, int type, int pass, int batch, int triggerTime)
	{
		base.Init (id, type, pass, batch, triggerTime);

		EventSys.Instance.AddHander(EEventType.LevelAgain, delegate(EEventType eventId, object p1, object p2){
			
			HandleLevlAgain();
		});
		
		// Reacts to the camera-end event that names its own target animation, and hides its box then.
		EventSys.Instance.AddHander(EEventType.MoveCameraEnd, delegate(EEventType eventId, object p1, object p2){
			
			HandleCameraAnimEnd((string)p1);
		});

		// 没有玩家入场景剧情的话直接开启渲染
		if(CPlotSys.Instance.HasCurrentTypeTrigger(CPlotSys.PlotTriggerType.PTT_PlayerInscene) == false)
		{
			StartHandleEvent((int)CPlotSys.PlotStatusType.PST_End);
		}

		EventSys.Instance.AddHander(EEventType.ScenePlotOver, delegate(EEventType eventId, object p1, object p2){
			
			StartHandleEvent((int)p1);
		});
	}

	/// <summary>
	/// Handles the levl again.
	/// </summary>
	private void HandleLevlAgain()
	{
		NGUITools.SetActive(this.transform.gameObject, true);
	}

	/// <summary>
	/// Handles the camera anim end.
	/// </summary>
	/// <param name="animName">Animation name.</param>
	private void HandleCameraAnimEnd(string animName)
	{
		if (animName != m_targetCameraAnim)
		{
			return;
		}

		// 显示场景物件
		SceneTriggerSys.Instance.SetPlayerStartPos(false);

		// 关闭该触发盒子
		NGUITools.SetActive(this.transform.gameObject, false);
		
		EventSys.Instance.AddEventNow(EEventType.SceneTriggerDelayInitDoor);
	}

	private void StartHandleEvent(int type)
	{
		if(type == (int)CPlotSys.PlotStatusType.PST_End)
		{
			// 设置玩家过场开始坐标
			SetPlayStartPosition();

			// 播放摄像头动画
			if (m_targetCameraAnim != "")
			{
				EventSys.Instance.AddEventNow (EEventType.MoveCamera, m_targetCameraAnim, false);
			}

			// 播放爆炸效果
			EventSys.Instance.AddEventNow(EEventType.SceneTriggerExplode);
		}
	}

	private void SetPlayStartPosition()
	{
		if (m_startAnimPos != "")
		{
			SceneTriggerSys.Instance.SetPlayerTransform (m_startAnimPos, true);
		}
	}

	/// <summary>
	/// 当删除场景的时候，取消事件监听，否则会造成无效的监听
	/// </summary>
	private void OnDestroy()
	{
		EventSys.Instance.RemoveHander(this);
	}
}
