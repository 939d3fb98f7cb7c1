/// <summary> Country map kind. </summary>
public enum MAPTYPE
{
    Jin = 1,
    Chi = 2,
    Qing = 3
}
