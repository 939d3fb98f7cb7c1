/// <summary> Whose shadows are drawn. </summary>
public enum ShadowLevel
{
    AllPlayer = 0,
    PlayerSelf = 1,
    Off = 2
}
