/// <summary>
/// 热云统计 (ReYun analytics bridge): plain, it reports nowhere; no file of the game calls it beyond
/// GameRoot adding it.
/// </summary>
public class ReYunDataSys : ISystem
{
    public static ReYunDataSys Instance = null;

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        base.Init();
        Instance = this;
    }
}
