/*
 * Animation action holding any number of CutSceneAnimationData entries. They are copied in order
 * from the params array into a new list, and m_type is set to Animation.
 */
using System.Collections.Generic;
	
public class CutSceneTriggeredData_Animation : CutSceneTriggeredData {
    public List<CutSceneAnimationData> m_data;
	
	public CutSceneTriggeredData_Animation(params CutSceneAnimationData[] pars)
	{
		m_data = new List<CutSceneAnimationData>();
		for(int i = 0; i < pars.Length; i++)		
			m_data.Add(pars[i]);
		
		m_type = CutSceneTriggeredType.Animation;
	}
}
