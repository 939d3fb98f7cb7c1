/// <summary> Which list the guild window shows. </summary>
public enum GuildScrollViewType
{
    GSVT_Activity = 0,
    GSVT_Log = 1,
    GSVT_Member = 2,
    GSVT_Approval = 3
}
