/// <summary> How strongly a worship code counts: worship levels 1 and 2 and egg levels 1 and 2. </summary>
public enum WorshipCodeLevel
{
    None = 0,
    Level1 = 1,
    Level2 = 2,
    EggLevel1 = 3,
    EggLevel2 = 4
}
