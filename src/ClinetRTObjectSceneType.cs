/// <summary> Scene kinds of a client real-time object, as RTObjectData.RTObjectSceneType values: Normal is the country border. </summary>
public static class ClinetRTObjectSceneType
{
    public const RTObjectData.RTObjectSceneType Normal = RTObjectData.RTObjectSceneType.CountryBorder;
}
