/// <summary> Guild job level. </summary>
public enum EGuildJobLV
{
    EGJL_Owner = 1,
    EGJL_ViceOwner = 2
}
