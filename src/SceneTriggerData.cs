/*
 * Plain holder for a trigger's id, type, pass, batch and trigger time; SceneTriggerObjectBinder
 * sends one as the SceneTriggerInit event payload.
 */
using UnityEngine;

/// <summary>
/// 场景触发器数据
/// </summary>
public class SceneTriggerData
{
	// 信息
	#region
	public int m_id;

	public int m_type;

	public int m_pass;

	public int m_batch;

	public int m_triggerTime;
	#endregion

	public SceneTriggerData(int id, int type, int pass, int batch, int triggerTime)
	{
		m_id = id;
		m_type = type;
		m_pass = pass;
		m_batch = batch;
		m_triggerTime = triggerTime;
	}
}
