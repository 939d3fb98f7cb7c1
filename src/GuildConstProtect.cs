/// <summary>
/// Guild dungeon constants.
/// </summary>
public class GuildConstProtect
{
    /// <summary>Kind of a guild dungeon level: sign-up, normal or boss.</summary>
    public enum eLevelType
    {
        sign = 1,
        nor = 2,
        boss = 3,
    }
}
