/// <summary> Combat input message; its int value is also the key of the pressed button. </summary>
public enum SkillMessageType
{
    Skill01 = 0,
    Skill02 = 1,
    Skill03 = 2,
    Clear = 3,
    ReleaseSkillBtn = 4,
    ChangeWeapon1 = 5,
    Resurrect = 6,
    NormalAttack = 7,
    Dodge = 8,
    Country_Prepare = 9,
    CallCard = 10,
    Charge = 11,
    ChangeWeapon2 = 12,
    SKILL_INTERRUPT = 13
}
