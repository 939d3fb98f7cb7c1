/// <summary> Skill button index. </summary>
public enum ESkillButtonType
{
    Defense = 0,
    Special_1 = 1,
    Special_2 = 2,
    Special_3 = 3,
    Att = 4,
    Peerless = 5,
    Special_4 = 6
}
