/*
 * Trigger controller that sets the scene's fog density to 0.01 on Init when its type is
 * ESTT_ChangeSettings; other types change nothing.
 */
using UnityEngine;

/// <summary>
/// 改变环境设置触发器
/// </summary>
public class SceneTriggerChangeSettings : SceneTriggerController {

	public override void Init(int id, int type, int pass, int batch, int triggerTime)
	{
		base.Init (id, type, pass, batch, triggerTime);

		if(type == (int)SceneTriggerSys.eSceneTriggerType.ESTT_ChangeSettings)
		{
			RenderSettings.fogDensity = 0.01f;
		}
	}
}
