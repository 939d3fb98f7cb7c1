/// <summary> Kind of main-city scene object. Values 1 to 10 have a root object in the scene; the manager array (11 slots) holds Player (the self manager), OtherPlayer, NPC, Building, Collection and Mount. </summary>
public enum SceneObjectType
{
    None = 0,
    Player = 1,
    OtherPlayer = 2,
    NPC = 3,
    Building = 4,
    Collection = 5,
    Mount = 6,
    Collider = 7,
    Self = 8,
    RTMonster = 9,
    KingStatue = 10,
    SystemPostion = 11,
    Pos = 12,
    CountryPortal = 13,
    SceneObjectMount = 14,
    SelfData = Player,
    OtherNPC = NPC
}
