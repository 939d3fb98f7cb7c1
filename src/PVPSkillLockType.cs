/// <summary> How a PVP target got locked. </summary>
public enum PVPSkillLockType
{
    None = 0,
    Manually = 1,
    LevelLimit = 2,
    Friend = 3,
    Auto = 4
}
