/*
 * Counts down from a set value: setting Value stamps the TimerSys time, and reading it subtracts
 * the time passed since then, never going below zero.
 */
using UnityEngine;

public class TimeCount
{
	private double m_curTime = 0 ;//获取现在的时间
	private double m_count = 0 ; //倒计时时间
	
	public double Value
	{
		get
		{
			//还剩下的减掉经过的时间
			double passTime = TimerSys.Instance.GetCurrentDoubleTime() - m_curTime;
			double lessTime = m_count - passTime;
			// If 10 is set at time 100, reading at 104 gives 6 and reading at 112 gives 0.
			if(lessTime <= 0)
				return 0;
			else
				return lessTime;
		}
		set
		{
			m_count = value;
			m_curTime = TimerSys.Instance.GetCurrentDoubleTime();
		}
	}
}
