/// <summary> Monster level tier. </summary>
public enum MONSTER_LEVEL
{
    NORMAL = 0
}
