/// <summary> Quality colours of items and monsters (1 white, 2 green, 3 blue, 4 purple, 5 orange); orange monsters are bosses (Constants.BOSS_MIN_QUALITY). </summary>
public enum QualityType
{
    BLUE = 3,
    PURPLE = 4,
    ORANGE = 5
}
