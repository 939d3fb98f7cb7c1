/// <summary> Portrait resolution. </summary>
public enum EnumResolutionType
{
    Medium = 0,
    Big = 1,
    Small = 2
}
