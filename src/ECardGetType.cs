/// <summary> Stage of the card get window. </summary>
public enum ECardGetType
{
    ECT_Unlock = 0,
    ECT_Pet = 1,
    ECT_LevelUp = 2,
    ECT_StarUp = 3
}
