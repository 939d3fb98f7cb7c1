/// <summary> Kind of task collection item. </summary>
public enum EnumTaskItemType
{
    ETIT_NONE = 0,
    ETIT_INTELLIGENCE = 1,
    ETIT_POKERBOOK = 2,
    ETIT_EXPENSIVEBOOK = 3
}
