/// <summary> Fight UI variant. </summary>
public enum FightUIIndex
{
    FUI_worldboss = 0,
    FUI_common = 1
}
