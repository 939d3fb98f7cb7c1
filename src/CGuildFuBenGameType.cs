/// <summary> Guild dungeon difficulty. </summary>
public enum CGuildFuBenGameType
{
    GFBGT_Easy = 1,
    GFBGT_Mid = 2,
    GFBGT_Hard = 3
}
