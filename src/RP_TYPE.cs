/// <summary> Red point kind. </summary>
public enum RP_TYPE
{
    SCENE = 0
}
