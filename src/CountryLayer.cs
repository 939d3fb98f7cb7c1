/// <summary> Map id of a country border layer: countries 1 to 3, the monster centre and Nan Tian Men. </summary>
public enum CountryLayer
{
    eCountry2 = 0,
    eCountry1 = 1,
    eCountry3 = 3,
    eMonsterCenter = 4,
    eNanTianMen = 5
}
