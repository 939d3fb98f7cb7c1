/// <summary> Kind of main-city scene object. Values 1 to 10 have a root object in the scene; the manager array (11 slots) holds Player (the self manager), OtherPlayer, NPC, Building, Collection and Mount, at the slots SceneManager also reads by number (1, 5, 6, 10). </summary>
public enum SceneObjectType
{
    None = 0,
    Player = 1,
    OtherPlayer = 2,
    NPC = 3,
    Collider = 4,
    Building = 5,
    Collection = 6,
    Self = 7,
    RTMonster = 8,
    KingStatue = 9,
    Mount = 10,
    SystemPostion = 11,
    Pos = 12,
    CountryPortal = 13,
    SceneObjectMount = 14,
    SelfData = Player,
    OtherNPC = NPC
}
