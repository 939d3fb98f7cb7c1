/// <summary> Map the map window shows. </summary>
public enum MapEnum
{
    None = 0,
    HuaGuoShan = 1,
    Guild = 2,
    BianJing = 3,
    NanTianMen = 4,
    JinLingGuo = 5,
    ChiYanGuo = 6,
    QingQiuGuo = 7,
    YouMing_jl = 8,
    YouMing_cy = 9,
    YouMing_qq = 10
}
