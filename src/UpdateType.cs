/// <summary> Kind of hot-update package. </summary>
public enum UpdateType
{
    Table = 0,
    DLL = 1,
    Lua = 2,
    MapFile = 3,
    MAX = 4
}
