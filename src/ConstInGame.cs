/// <summary>
/// In-game constants of the dungeon chapters.
/// </summary>
public static class ConstInGame
{
    /// <summary>Difficulty key of the elite (xiu luo) level of a dungeon stage.</summary>
    public const int CHAPTER_DIFFICULTY_LEVEL_SURA_VALUE = 2;
}
