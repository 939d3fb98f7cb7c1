/// <summary> Shape tier of a creature (CreatureData shapes; above the third is large). </summary>
public enum CreatureShapeType
{
    LargeMonster = 3
}
