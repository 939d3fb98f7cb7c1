/// <summary> Map the map window shows, numbered like the mini-map region keys: the king cities are 110 + country (1 Jin Ling, 2 Chi Yan, 3 Qing Qiu), the border 114, the main city 115, the monster maps 250 + country and Nan Tian Men 306; the guild territory has no region (-1). </summary>
public enum MapEnum
{
    Guild = -1,
    None = 0,
    JinLingGuo = 111,
    ChiYanGuo = 112,
    QingQiuGuo = 113,
    BianJing = 114,
    HuaGuoShan = 115,
    YouMing_jl = 251,
    YouMing_cy = 252,
    YouMing_qq = 253,
    NanTianMen = 306
}
