/// <summary> Which version string Version returns. </summary>
public enum VersionType
{
    PackageVersion = 0,
    App = 1,
    Resource = 2,
    PublishedAppVersion = 3
}
