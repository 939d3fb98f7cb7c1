/// <summary>
/// Regulation entry of one country state (CountryStateType, table Country/country_state).
/// </summary>
public class CountryStateRegulationItem
{
    /// <summary>The CountryStateType value the entry belongs to.</summary>
    public int m_id;

    public string m_name;
}
