/// <summary> Kind of statue worship, the numbers the window compares and the server's rank type: arena (1, the arena scene), charm (2) and king (3, both the charm scene). </summary>
public enum WorshipType
{
    ARENA_WORSHIP = 1,
    MEILI_WORSHIP = 2,
    KING_WORSHIP = 3
}
