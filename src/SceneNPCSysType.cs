/// <summary> Kind of system NPC the scene manager creates. </summary>
public enum SceneNPCSysType
{
    WorldBossNPC = 0,
    HongBao = 1,
    ChunJieHongBao = 2
}
