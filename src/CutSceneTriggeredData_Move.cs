/*
 * Move action that copies its params into a new list of CutSceneMoveData in order and sets m_type
 * to Move.
 */
using System.Collections.Generic;
	
public class CutSceneTriggeredData_Move : CutSceneTriggeredData {
    public List<CutSceneMoveData> m_data;
	
	public CutSceneTriggeredData_Move(params CutSceneMoveData[] pars)
	{
		m_data = new List<CutSceneMoveData>();
		for(int i = 0; i < pars.Length; i++)		
			m_data.Add(pars[i]);
		
		m_type = CutSceneTriggeredType.Move;
	}
}
