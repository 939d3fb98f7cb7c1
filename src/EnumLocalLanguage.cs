/// <summary>
/// Local language codes; the final num member equals their count, eight.
/// </summary>
public enum EnumLocalLanguage
{
    kr,
    vn,
    tw,
    zn,
    oscn,
    idn,
    tl,
    jp,
    num
}
