/// <summary>
/// Plain record of one activity pop-up entry, holding the fields the pop-up list stores and that
/// its constructor fills from its arguments.
/// </summary>
public class ActivityPopItem
{
    public int m_id;

    public int m_rank;

    public string m_name = "";

    public bool m_skip;

    public int m_sysID;

    public int m_actID;

    public ActivityPopItem(int id, int rank, string name, bool skip, int sys_id, int act_id)
    {
        this.m_id = id;
        this.m_rank = rank;
        this.m_name = name;
        this.m_skip = skip;
        this.m_sysID = sys_id;
        this.m_actID = act_id;
    }
}
