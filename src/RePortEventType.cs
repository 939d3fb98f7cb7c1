/// <summary> Event reported through EEventType.RePortEvent. </summary>
public enum RePortEventType
{
    Type_Employ = 0,
    Type_Qte = 1,
    Type_BuyXiuluo = 2,
    Type_Switch = 3,
    Type_WeaponSkillUse = 4
}
