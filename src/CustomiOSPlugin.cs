/*
 * Decides whether a server address is used as IPv4 or IPv6, from a string of the form host&&type.
 * getIPType starts with the input host and InterNetwork, and changes both outputs only when the
 * part after && reads ipv6.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

public class CustomiOSPlugin
{
    [DllImport("__Internal")]
    extern static private string getIPv6(string mHost, string mPort);

    //return IPV6 or IPV4;
    private static string GetIPv6(string mHost, string mPort)
    {
        // Returns the host with an ipv4 tag, so getIPType splits it into [host, ipv4] and keeps
        // the IPv4 defaults.
        return mHost + "&&ipv4";
    }

    public static void getIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
    {
        mIPType = AddressFamily.InterNetwork;
        newServerIp = serverIp;
        // Any exception is swallowed, leaving the defaults set above.
        try
        {
            string mIPv = GetIPv6(serverIp, serverPorts);
            if (!String.IsNullOrEmpty(mIPv))
            {
                string[] m_StrTemp = Regex.Split(mIPv, "&&");
                if (m_StrTemp != null && m_StrTemp.Length >= 2)
                {
                    string IPType = m_StrTemp[1];
                    if (IPType == "ipv6")
                    {
                        newServerIp = m_StrTemp[0];
                        mIPType = AddressFamily.InterNetworkV6;
                    }
                }
            }

        }
        catch (Exception)
        {
        }
    }
}
