/// <summary> Auto-attack modes, as AutoAttackSys.AutoAttackType values. </summary>
public static class AA_Type
{
    public const AutoAttackSys.AutoAttackType NONE = AutoAttackSys.AutoAttackType.AAT_None;
}
