/// <summary> Item quality colours. </summary>
public enum QualityType
{
    BLUE = 1,
    PURPLE = 2,
    ORANGE = 3
}
