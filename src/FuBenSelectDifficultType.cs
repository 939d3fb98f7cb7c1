/// <summary> Dungeon difficulty selection: Sd, the elite (shura) difficulty, whose win uses one of the day's elite runs. </summary>
public enum FuBenSelectDifficultType
{
    Sd = 4
}
