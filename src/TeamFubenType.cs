/// <summary> Kind of team dungeon: equipment or pet. </summary>
public enum TeamFubenType
{
    Pet = 1,
    Equip = 2
}
