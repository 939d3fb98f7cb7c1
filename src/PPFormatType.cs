/// <summary> Format of a player profile text. </summary>
public enum PPFormatType
{
    PPFT_breif = 0
}
