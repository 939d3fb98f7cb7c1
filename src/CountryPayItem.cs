/// <summary>
/// Regulation entry of one country salary kind (CountrySalaryType, table Country/country_pay).
/// </summary>
public class CountryPayItem
{
    /// <summary>The CountrySalaryType value the entry belongs to.</summary>
    public int m_id;

    public string m_name;
}
