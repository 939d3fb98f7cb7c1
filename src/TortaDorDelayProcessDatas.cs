/// <summary>
/// Describes a pending action: a ProcessDelegate paired with an optional condition, an event type
/// and a remaining run count. Each instance takes the next number from a shared static counter and
/// uses it as its hash code. Process runs the action once and decrements the count, or sets the
/// count to zero when there is no action.
/// </summary>
delegate void ProcessDelegate();

class TortaDorDelayProcessData
{
    /// <summary>
    /// Shared across all instances and incremented by every constructor, so no two instances
    /// created in one run get the same m_index.
    /// </summary>
    private static int INDEX = 0;
    public ConditionDelegate m_condition;
    public EEventType m_eventType;
    public ProcessDelegate m_process;
    /// <summary>
    /// All three constructors overwrite this default; the count passed in defaults to 1.
    /// </summary>
    public int m_processTimes = -1;
    public int m_index;


    public TortaDorDelayProcessData(ConditionDelegate condition, EEventType eventType, ProcessDelegate process, int processTimes = 1)
    {
        m_condition = condition;
        m_eventType = eventType;
        m_process = process;
        m_processTimes = processTimes;
        m_index = INDEX++;
    }


    /// <summary>
    /// The condition stays null in this form, and m_eventType stays at its default in the form
    /// below.
    /// </summary>
    public TortaDorDelayProcessData(EEventType eventType, ProcessDelegate process, int processTimes = 1)
    {
        m_eventType = eventType;
        m_process = process;
        m_processTimes = processTimes;
        m_index = INDEX++;
    }

    public TortaDorDelayProcessData(ConditionDelegate condition, ProcessDelegate process, int processTimes = 1)
    {
        m_condition = condition;
        m_process = process;
        m_processTimes = processTimes;
        m_index = INDEX++;
    }

    public override int GetHashCode()
    {
        return m_index;
    }

    public bool Equals(TortaDorDelayProcessData pd)
    {
        // Compares event type, condition, action and count; m_index is left out. Two separately
        // created instances can therefore be Equal while having different hash codes.
        return pd.m_eventType == m_eventType && pd.m_condition == m_condition && pd.m_process == m_process && pd.m_processTimes == m_processTimes;
    }

    public override bool Equals(object pd)
    {
        if (pd == null)
        {
            return false;
        }

        if (!(pd is TortaDorDelayProcessData))
        {
            return false;
        }

        return Equals((TortaDorDelayProcessData)pd);
    }

    /// <summary>
    /// With a count of 3, three calls run the action three times and leave the count at 0. A null
    /// action sets the count straight to 0 without running anything.
    /// </summary>
    public void Process()
    {
        if (m_process != null)
        {
            m_process();
            m_processTimes--;
        }
        else
        {
            m_processTimes = 0;
        }
    }
}
