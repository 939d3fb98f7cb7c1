/// <summary> Item ids of base currencies: experience is item 100040 and coins item 100000, as the rewards
/// carry them (HandleTaskResultWindow.ExpID, the bag's coins). </summary>
public enum NetBaseItemID
{
    NBI_Exp = 100040,
    NBI_Gold = 100000
}
