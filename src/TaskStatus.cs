/*
 * TaskStatus holds one task's looked-up definition, its state, progress and star. SetData resolves
 * the definition by id and derives the state from the finished flag and the sign of progress;
 * SetFinished and SetProgress update it later. TaskItemData pairs a type with a quality.
 */
using UnityEngine;

public class TaskItemData
{
	public int type;

	public int quality;

	public TaskItemData(int _type, int _quality)
	{
		type = _type;
		quality = _quality;
	}
}
public class TaskStatus
{
	public zenrelin.Task m_task;

	public int m_progress;

	public TaskStateType m_state = TaskStateType.TST_Unknow;

	public int m_star = 1;

	public TaskStatus(int id, bool finished, int progress = 0, int star = -1)
	{
		SetData(id, finished, progress);
	}

	public TaskStatus()
	{
	}

	/// <summary>
	/// Copies all four fields; the m_task reference is shared, not duplicated.
	/// </summary>
	public void clone(TaskStatus other)
	{
		m_task = other.m_task;
		m_state = other.m_state;
		m_progress = other.m_progress;
		m_star = other.m_star;
	}

	/// <summary>
	/// Resets only the task and state; m_progress and m_star keep their values.
	/// </summary>
	public void Clear()
	{
		m_task = null;
		m_state = TaskStateType.TST_Unknow;
	}

	public void SetData(int id, bool finished, int progress = 0, int star = -1)
	{
		m_task = (zenrelin.Task)ResourceSys.Instance.GetEntry<zenrelin.ResTaskList>(id);
		// An unknown id leaves m_task null and state, progress and star unchanged.
		if (m_task == null)
		{
			return;
		}
		if (finished)
		{
			progress = m_task.completeTimes;
			m_state = TaskStateType.TST_Finished;
		}
		else
		{
			// A negative progress means not accepted: SetData(id, false, -1) gives TST_Unaccept
			// with m_progress 0.
			m_state = ((progress >= 0) ? TaskStateType.TST_Accepted : TaskStateType.TST_Unaccept);
		}
		// Zero or negative keeps the current star, 1 on a new instance.
		if (star > 0)
		{
			m_star = star;
		}
		m_progress = Mathf.Max(progress, 0);
	}

	public void SetFinished()
	{
		// No effect when no definition was loaded.
		if (m_task != null)
		{
			m_state = TaskStateType.TST_Finished;
			m_progress = m_task.completeTimes;
		}
	}

	public void SetProgress(int progress)
	{
		if (progress >= 0)
		{
			m_state = TaskStateType.TST_Accepted;
		}
		else
		{
			m_state = TaskStateType.TST_Unaccept;
		}
		m_progress = Mathf.Max(progress, 0);
	}
}
