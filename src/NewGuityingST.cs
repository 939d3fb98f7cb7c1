/// <summary> Guide step state. </summary>
public enum NewGuityingST
{
    Target = 0
}
