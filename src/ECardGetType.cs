/// <summary> Stage of the card get window: the lottery opens it with 1, a task's reward with 2; a pet's
/// stages count from ECT_Pet (the window reads the stage of a pet as its value % 10). </summary>
public enum ECardGetType
{
    ECT_Unlock = 0,
    ECT_Pet = 10,
    ECT_LevelUp = 1,
    ECT_StarUp = 2
}
