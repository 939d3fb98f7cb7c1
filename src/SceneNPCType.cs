/// <summary> Main-city NPC kind, used as NPC id for transfer NPCs. </summary>
public enum SceneNPCType
{
    MainCityTransfer = 1,
    WangChengTransfer = 2
}
