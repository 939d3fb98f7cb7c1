/// <summary> Kind of statue worship: king, arena or charm. </summary>
public enum WorshipType
{
    KING_WORSHIP = 0,
    MEILI_WORSHIP = 1,
    ARENA_WORSHIP = 2
}
