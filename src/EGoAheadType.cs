/// <summary> Go-ahead (jump) kind of a resource guide entry. </summary>
public enum EGoAheadType
{
    EGA_OpenGuildCultivateUI = 1,
    EGA_OpenGuildUpRaceWindow = 2,
    EGA_OpenGuildTransferWindow = 3,
    EGA_OpenGuildLevelUI = 4,
    EGA_OpenRecharge = 5
}
