/// <summary>
/// Record of a cut-scene character.
/// </summary>
public class CharacterRecord
{
    /// <summary>AI kind of a cut-scene character.</summary>
    public enum AITYPE
    {
        GROUND_MELEE = 1,
        BOSS_NORMAL = 2,
    }
}
