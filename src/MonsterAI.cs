/// <summary>Monster AI kinds.</summary>
public class MonsterAI
{
    /// <summary>
    /// AI kind of a monster (the monster table ai column, MonsterData.m_aiType). The first three
    /// match AIId; 13 is the wood target (CMonster checks it by number).
    /// </summary>
    public enum MonsterAIType
    {
        MAT_MELEE = 1,
        MAT_RANGED = 2,
        MAT_BOSS = 3,
        MAT_MISTERYMAN = 5,
        MAT_CARD = 6,
        MAT_STONE_THROWER = 7,
        MAT_CITYGATE = 8,
        MAT_STANDING_BARREL = 9,
        MAT_SABOTEURS = 10,
        MAT_DRAGON_IN_GUIYU = 11,
        MAT_TRAP = 12,
        MAT_WOOD = 13,
        MAT_BomberMan = 14,
        MAT_SCAPEGOAT = 15,
        MAT_SEAL_TOMBSTONE = 16,
        MAT_FUBENCITYGATE = 17,
        MAT_Trap = MAT_TRAP,
    }
}
