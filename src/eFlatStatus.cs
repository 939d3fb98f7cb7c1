/// <summary> Status of a guild dungeon map (flat), as the server sends it. </summary>
public enum eFlatStatus
{
    StatusBattle = 1
}
