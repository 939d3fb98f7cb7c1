/// <summary> Guild job. </summary>
public enum GuildJob
{
    vice_master = 1
}
