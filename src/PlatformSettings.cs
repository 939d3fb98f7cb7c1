/*
 * Routes device queries to the bridge that matches Application.platform: iOS calls go to
 * iOSSettings and Android calls go to AndroidSettings. Any other platform gets an empty string or
 * zero. GetDeviceIdentifier returns the IDFA on iOS and the IMEI on Android.
 */
using UnityEngine;

class PlatformSettings
{
    public static string GetIDFA()
    {
        // Starts as an empty string, so platforms other than iOS get "" rather than null.
        string strResult = "";

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            strResult = iOSSettings._GetIDFA();
        }

        return strResult;
    }

    public static string GetIMEI()
    {
        string strResult = "";

        if (Application.platform == RuntimePlatform.Android)
        {
            strResult = AndroidSettings.GetIMEI();
        }

        return strResult;
    }

    public static string GetIDFV()
    {
        string strResult = "";

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            strResult = iOSSettings._GetIDFV();
        }

        return strResult;
    }

    public static string GetMac()
    {
        // Returns the same fixed string on every platform without asking the device.
        return "00:00:00:00:00:00:00:00";
    }

    public static string GetDeviceIdentifier()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return GetIDFA();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            return GetIMEI();
        }

        return "";
    }

    public static long GetStorageFreeSize()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return iOSSettings._GetStorageFreeSize();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            return AndroidSettings._GetStorageFreeSize();
        }

        // Platforms other than iOS and Android report zero free space.
        return 0;
    }
}
