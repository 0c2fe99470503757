/*
 * Maps a channel ID string to an app key through a fixed static table that is shared by all
 * instances and is never changed after it is built.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChannelAppKey : MonoBehaviour
{
    //0 - 局域网     1 - 正式      !0 渠道

    static Dictionary<string, string> m_dicAppKey = new Dictionary<string, string> { 
        {"0000", "0"},
        {"1", "YOUR_APP_KEY_1"},

        {"000033", "YOUR_APP_KEY_2"},
        {"000054", "YOUR_APP_KEY_3"},
        {"000020", "YOUR_APP_KEY_4"},
        {"000023", "YOUR_APP_KEY_5"},
        {"13744", "YOUR_APP_KEY_6"},
        {"160136", "YOUR_APP_KEY_7"},
        {"000066", "YOUR_APP_KEY_8"},
        {"0", "YOUR_APP_KEY_9"},
    };

    public static string GetAppKey(string strID)
    {
        if (m_dicAppKey.ContainsKey(strID))
        {
            return m_dicAppKey[strID];
        }

        // Only an exact key match counts; any unknown ID returns an empty string instead of
        // throwing.
        return string.Empty;
    }
}
