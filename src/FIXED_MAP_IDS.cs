/// <summary> Fixed map ids. </summary>
public enum FIXED_MAP_IDS
{
    MAP_JUNTUAN = 1
}
