/// <summary> Fight kinds, as FightType values. </summary>
public static class FIGHT_TYPE
{
    public const FightType FT_NONE = FightType.TYPE_None;
}
