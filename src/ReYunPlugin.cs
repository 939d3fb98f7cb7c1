/*
 * Static hooks for init, register, login and event reporting that receive a key, channel, user ID
 * or event name and branch on the current platform.
 */
using UnityEngine;

public class ReYunPlugin
{
    public static void Init(string key, string channelID)
    {
        switch (Application.platform)
        {
        }
    }

    public static void Register(string uid)
    {
        switch (Application.platform)
        {
        }
    }

    public static void Login(string uid)
    {
        switch (Application.platform)
        {
        }
    }

    public static void SentEvent(string eventName)
    {
        switch (Application.platform)
        {
        }
    }
}
