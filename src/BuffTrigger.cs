/// <summary>
/// Holds a buff id and its level, which starts at 1.
/// </summary>
public class BuffTrigger
{
    public int m_buffId;
    public int m_buffLevel = 1;
    public BuffTrigger() { }
     
}
