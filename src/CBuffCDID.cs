/// <summary>
/// Buffcd组建ID
/// </summary>
public class CBuffCDID
{
    int m_buffID;
    Creature m_parentCreature;

    public CBuffCDID(int buffID, Creature parentCreature)
    {
        this.m_buffID = buffID;
        this.m_parentCreature = parentCreature;
    }

    /// <summary>
    /// Two IDs match when they have the same buff ID and the same creature; the object override
    /// uses this too, so instances can key dictionaries and sets.
    /// </summary>
    public bool Equals(CBuffCDID clone)
    {
        return this.m_buffID == clone.m_buffID && this.m_parentCreature == clone.m_parentCreature;
    }

    /// <summary>
    /// Equal pairs give equal sums, and the int addition wraps rather than throwing in an unchecked
    /// context.
    /// </summary>
    public override int GetHashCode()
    {
        return this.m_buffID + this.m_parentCreature.GetHashCode();
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        CBuffCDID cbuffcd = obj as CBuffCDID;

        if (cbuffcd == null)
        {
            return false;
        }

        return Equals(cbuffcd);
    }
}
