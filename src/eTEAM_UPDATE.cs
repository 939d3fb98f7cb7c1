/// <summary>
/// What changed in a teammate's data: one bit per field, combined into the change mask
/// TeammateData builds.
/// </summary>
[System.Flags]
public enum eTEAM_UPDATE : uint
{
    alive = 1,
    hp = 1 << 1,
    linkStatus = 1 << 2,
    level = 1 << 3,
    typeStatus = 1 << 4,
    name = 1 << 5,
    safeStatus = 1 << 6,
    posStatus = 1 << 7,
    fight = 1 << 8,
}
