/// <summary>
/// Monster table kinds.
/// </summary>
public class MonsterTable
{
    /// <summary>Kind of a monster (the monster table type column; 0 normal, 1 boss, 3 trap, 4 dragon).</summary>
    public enum MTType
    {
        SPIDER = 5,
    }
}
