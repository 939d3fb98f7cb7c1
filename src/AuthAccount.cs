/// <summary>
/// Login-stage account helper of LoginAuthSys. Signing in goes through the platform SDKs and the
/// login window; this helper only records that the account stage was set up.
/// </summary>
public class AuthAccount
{
    public bool m_inited;

    public void Init()
    {
        m_inited = true;
    }
}
