/*
 * Wraps static methods of one Java activity class through Unity's AndroidJavaClass, so C# can read
 * screen brightness, an IMEI string and free storage size, and can set brightness. Each wrapper
 * re-creates the shared class handle if it is null, then calls the Java method by name and returns
 * its typed result.
 */
using UnityEngine;

public class AndroidSettings
{
    private static AndroidJavaClass m_ajo = new AndroidJavaClass("com.tortador.main_activity.TortaDorMainActivity");

    public static float getScreenBrightness()
    {
        if (m_ajo == null) m_ajo = new AndroidJavaClass("com.tortador.main_activity.TortaDorMainActivity");
        return m_ajo.CallStatic<float>("getScreenBrightness");
    }
    public static void setScreenBrightness(int param)
    {
        if (m_ajo == null) m_ajo = new AndroidJavaClass("com.tortador.main_activity.TortaDorMainActivity");
        // The int goes to Java unchanged; nothing here checks its range.
        m_ajo.CallStatic("setScreenBrightness", param);
    }

    public static string GetIMEI() {
        if (m_ajo == null) m_ajo = new AndroidJavaClass("com.tortador.main_activity.TortaDorMainActivity");
        return m_ajo.CallStatic<string>("getIMEI");
    }

    public static long _GetStorageFreeSize() {
        if (m_ajo == null) m_ajo = new AndroidJavaClass("com.tortador.main_activity.TortaDorMainActivity");
        return m_ajo.CallStatic<long>("GetStorageFreeSize");
    }
}
