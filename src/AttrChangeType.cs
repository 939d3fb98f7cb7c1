/// <summary>
/// Lists three kinds of attribute change: none, from an attack, or from a buff.
/// </summary>
public enum AttrChangeType
{
    None,
    Attack,
    Buff,
}
