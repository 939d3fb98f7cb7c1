/// <summary> Buff kind (table buffkind column). </summary>
public enum BuffKind
{
    BK_DEBUFF = 1
}
