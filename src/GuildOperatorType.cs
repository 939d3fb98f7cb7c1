/// <summary> Operation a guild member may do. </summary>
public enum GuildOperatorType
{
    Transfer = 0,
    SetMember = 1,
    SetElder = 2,
    SetViceLeader = 3,
    Kick = 4,
    Disband = 5,
    Enroll = 6,
    Approval = 7,
    Assign = 8,
    Quit = 9
}
