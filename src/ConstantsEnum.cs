/// <summary>Constant-table ids named by their id (ConstantsData.GetValue).</summary>
public enum ConstantsEnum
{
    /// <summary>Longest king campaign declaration, in characters.</summary>
    ID_501551 = 501551,
}
