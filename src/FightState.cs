/// <summary> Fight state of a creature: leisure or fighting. </summary>
public enum FightState
{
    Leisure = 0,
    Fight = 1,
    Battle = 2,
    AUTO = 3,
    Normal = Leisure
}
