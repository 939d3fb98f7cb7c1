/// <summary>
/// 资源存储方式: whether a loaded asset is kept for good or freed once nothing uses it.
/// </summary>
public enum RessStorgeType
{
    RST_Never = 0,
    RST_Always,
}
