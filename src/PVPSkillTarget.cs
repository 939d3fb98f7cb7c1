/// <summary> Kind of target a PVP skill is locked on. </summary>
public enum PVPSkillTarget
{
    None = 0,
    Player = 1,
    Monster = 2
}
