/// <summary> AI id of a monster (table ai column). </summary>
public enum AIId
{
    AI_melee = 1,
    AI_ranged = 2,
    AI_boss = 3,
    AI_stance = 4
}
