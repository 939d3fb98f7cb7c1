/// <summary> Dungeon difficulty selection. </summary>
public enum FuBenSelectDifficultType
{
    Sd = 0
}
