/// <summary> Combat input message; its int value is also the key of the pressed button and, for the buttons with a cooldown (normal attack to ReleaseSkillBtn), the index into PlayerControllerBase.m_skillStartTime (11 slots). </summary>
public enum SkillMessageType
{
    NormalAttack = 0,
    Skill01 = 1,
    Skill02 = 2,
    Skill03 = 3,
    Charge = 4,
    Dodge = 5,
    ReleaseSkillBtn = 6,
    ChangeWeapon1 = 7,
    ChangeWeapon2 = 8,
    CallCard = 9,
    Resurrect = 10,
    Clear = 11,
    Country_Prepare = 12,
    SKILL_INTERRUPT = 13
}
