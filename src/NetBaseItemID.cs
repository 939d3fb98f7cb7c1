/// <summary> Item ids of base currencies. </summary>
public enum NetBaseItemID
{
    NBI_Exp = 1,
    NBI_Gold = 2
}
