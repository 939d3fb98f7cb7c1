/// <summary> Prepare state of a creature in a country war. </summary>
public enum CreaturePrepareType
{
    CreaturePrepareType_Country = 0,
    CreaturePrepareType_Monster = 2
}
