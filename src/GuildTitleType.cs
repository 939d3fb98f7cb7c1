/// <summary> Guild job as the server stores it; lower values rank higher. </summary>
public enum GuildTitleType
{
    None = 0,
    Leader = 1,
    ViceLeader = 2,
    Elder = 3,
    Member = 4,
    Max = 5,
    LeaderMan = Leader,
    VICE_LEADER = ViceLeader
}
