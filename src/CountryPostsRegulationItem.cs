/// <summary>
/// Regulation entry of one country post (CountryJob, table Country/country_posts).
/// </summary>
public class CountryPostsRegulationItem
{
    /// <summary>The CountryJob value the entry belongs to.</summary>
    public int m_id;

    public string m_name;
}
