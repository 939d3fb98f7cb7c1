/// <summary> Map id (CountryMapID) of a country border layer: the king cities of countries 1 to 3, the border (monster centre, 101) and Nan Tian Men (102); monster maps are 11 to 13. </summary>
public enum CountryLayer
{
    eCountry1 = 1,
    eCountry3 = 3,
    eMonsterCenter = 101,
    eNanTianMen = 102
}
