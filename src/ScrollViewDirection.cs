/// <summary>
/// Direction a TortaDorScollView (and TortadorMultiplyLimitScrollView) lays its items out and drags.
/// </summary>
public enum ScrollViewDirection
{
    SVD_Vertical,
    SVD_Horizontal,
}
