/// <summary>
/// Quantified player tags; DataEyeStaticSys.GetTag casts them to an index into m_strTDataEye.
/// </summary>
public enum DataEyeTag
{
    FuJiangA = 0,
    FuJiangB = 1,
}
