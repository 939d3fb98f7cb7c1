/// <summary>
/// Holds client switches sent by the server: whether payment is enabled, the payment callback URL
/// and which main city map to use. InitData sets them from a package, and they are read through the
/// public getters and the static Instance assigned in Init.
/// </summary>
public class CSvrConfigSys : ISystem
{
    public static CSvrConfigSys Instance;

    #region Field
    private bool _m_canPay = false;                     //是否可付费
    private string m_strCallBackUrl = "";

    public bool m_canPay
    {
        get { return _m_canPay; }
    }


    private EnumMaincityType m_maincityType = EnumMaincityType.Default;

    /// <summary>
    /// 主城类型 
    /// 默认主城地图 
    /// EnumMaincityType.Snow 雪景主城地图
    /// EnumMaincityType.Bak1 预留扩展
    /// EnumMaincityType.Bak2 预留扩展
    /// EnumMaincityType.Bak3 预留扩展
    /// </summary>
    public EnumMaincityType GetCurrentMainCityType()
    {
        return m_maincityType;
    }

    public string CallBackUrl
    {
        get
        {
            return m_strCallBackUrl;
        }
    }

    public enum EnumMaincityType
    {
        Default = 0,           
        Snow = 1,           
        Bak1 = 2,           
        Bak2 = 3,           
        Bak3 = 4,           
    }

    #endregion

    #region Method
    public override void Init()
    {
        base.Init();
        Instance = this;
    }

    public override void Reset()
    {
        base.Reset();
        // Only the payment flag is cleared; the callback URL and main city type keep their last
        // values until InitData runs again.
        _m_canPay = false;
    }

    public void InitData(tortador.SCPackage msg)
    {
        // A package missing its body or client switch leaves every previous value untouched.
        if( msg == null || msg.body == null || msg.body.clientSwitch == null ) return;

        _m_canPay = msg.body.clientSwitch.hasPay;

        // The URL is the server's notify_url with the SDK platform suffix appended.
        m_strCallBackUrl = msg.body.clientSwitch.notify_url + DataEyeStaticSys.GetSDKPlatformCallBackUrl();

        m_maincityType = msg.body.clientSwitch.main_city_type;
    }


    #endregion
}
