/// <summary>
/// Monster AI kinds. AI 13 is the wood target (CMonster), so the trap and bomber kinds keep clear of it.
/// </summary>
public class MonsterAI
{
    /// <summary>AI kind of a monster (the monster table ai column).</summary>
    public enum MonsterAIType
    {
        MAT_Trap = 12,
        MAT_BomberMan = 14,
        MAT_SCAPEGOAT = 15,
        MAT_SEAL_TOMBSTONE = 16,
        MAT_FUBENCITYGATE = 17,
    }
}
