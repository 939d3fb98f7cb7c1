/// <summary> Kind of main-city scene object. Values 1 to 10 have a root object in the scene; the manager array (11 slots) holds the self manager at Self (slot 1, as SceneManager also reads it by number), the other players' manager at Player (OtherPlayer names the same slot), and NPC, Building, Collection and Mount at the slots SceneManager also reads by number (3, 5, 6, 10); SceneObjectMount names the mount manager's slot too (SceneManager reads it under both names). </summary>
public enum SceneObjectType
{
    None = 0,
    Self = 1,
    Player = 2,
    NPC = 3,
    Collider = 4,
    Building = 5,
    Collection = 6,
    RTMonster = 8,
    KingStatue = 9,
    Mount = 10,
    SystemPostion = 11,
    Pos = 12,
    CountryPortal = 13,
    SceneObjectMount = Mount,
    OtherPlayer = Player,
    SelfData = Self,
    OtherNPC = NPC
}
