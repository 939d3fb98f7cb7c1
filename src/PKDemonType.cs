/// <summary> Kind of demon PK. </summary>
public enum PKDemonType
{
    PLUNDER = 0
}
