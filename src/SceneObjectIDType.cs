/// <summary> Kind of id in a SceneObjectID. </summary>
public enum SceneObjectIDType
{
    OtherNPC = 0,
    MainCityNPC = 1,
    Self = 2,
    Player = 3,
    Other = 4,
    WorldBossFirst = 5,
    Building = 6,
    Collection = 7,
    Mount = 8,
    Monster = 9,
    ArenaNPC = 10,
    MeiliNPC = 11,
    OtherPlayer = 12
}
