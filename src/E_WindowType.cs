/// <summary> Window kind for the phalanx system. </summary>
public enum E_WindowType
{
    PhalanxWindow = 1
}
