/// <summary>
/// Direction a TortaDorLimitScrollView lays its items out and drags.
/// </summary>
public enum LimitScrollViewDirection
{
    SVD_Vertical,
    SVD_Horizontal,
}
