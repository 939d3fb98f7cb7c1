/// <summary>
/// What the tool tips window shows for another player's fashion system: their summary and details
/// (as received when looking at them).
/// </summary>
public class CsysDataItem
{
    public tortador.Opponent m_basic;
    public tortador.DetailInfo m_detailInfo;

    public CsysDataItem(tortador.Opponent basic, tortador.DetailInfo detailInfo)
    {
        m_basic = basic;
        m_detailInfo = detailInfo;
    }
}
