// Stand-in for the AnySDK channel SDK (namespace anysdk) and its connector SdkConectorAny: there is no channel, store, share or analytics service here, so each call logs what it was asked; sign-in is never made and a purchase stays unpaid.
using System.Collections.Generic;
using UnityEngine;

namespace anysdk
{
    public class AnySDK
    {
        private static AnySDK m_instance;

        public static AnySDK getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new AnySDK();
            }
            return m_instance;
        }

        /// <summary>The channel that the package was made for: none here.</summary>
        public string getChannelId()
        {
            return string.Empty;
        }
    }

    public class AnySDKParam
    {
        private string m_value;

        public AnySDKParam(string value)
        {
            m_value = value;
        }

        public AnySDKParam(Dictionary<string, string> values)
        {
            m_value = AnySDKAnalytics.Join(values);
        }

        public override string ToString()
        {
            return m_value;
        }
    }

    public class AnySDKAnalytics
    {
        private static AnySDKAnalytics m_instance;

        public static AnySDKAnalytics getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new AnySDKAnalytics();
            }
            return m_instance;
        }

        public void setSessionContinueMillis(long millis)
        {
            Debug.Log("[AnySDKAnalytics] setSessionContinueMillis " + millis);
        }

        public void setCaptureUncaughtException(bool capture)
        {
            Debug.Log("[AnySDKAnalytics] setCaptureUncaughtException " + capture);
        }

        public void startSession()
        {
            Debug.Log("[AnySDKAnalytics] startSession");
        }

        public void stopSession()
        {
            Debug.Log("[AnySDKAnalytics] stopSession");
        }

        public void logEvent(string eventId, Dictionary<string, string> values)
        {
            Debug.Log("[AnySDKAnalytics] logEvent " + eventId + " " + Join(values));
        }

        public void callFuncWithParam(string functionName, AnySDKParam param)
        {
            Debug.Log("[AnySDKAnalytics] " + functionName + " " + param);
        }

        internal static string Join(Dictionary<string, string> values)
        {
            List<string> pairs = new List<string>();
            if (values != null)
            {
                foreach (KeyValuePair<string, string> pair in values)
                {
                    pairs.Add(pair.Key + "=" + pair.Value);
                }
            }
            return "{" + string.Join(", ", pairs) + "}";
        }
    }

    public class AnySDKCrash
    {
        private static AnySDKCrash m_instance;

        public static AnySDKCrash getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new AnySDKCrash();
            }
            return m_instance;
        }

        public void reportException(string message, string exception)
        {
            Debug.Log("[AnySDKCrash] reportException " + message + " | " + exception);
        }

        public void setUserIdentifier(string identifier)
        {
            Debug.Log("[AnySDKCrash] setUserIdentifier " + identifier);
        }
    }
}

/// <summary>The connector between the client and AnySDK's user, pay and share services.</summary>
public class SdkConectorAny
{
    private static SdkConectorAny m_instance;

    public static SdkConectorAny Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new SdkConectorAny();
            }
            return m_instance;
        }
    }

    public static void Init()
    {
        Debug.Log("[AnySDK] Init");
    }

    /// <summary>No account service here: the player is never signed in through the channel.</summary>
    public static void Login()
    {
        Debug.Log("[AnySDK] Login: not signed in");
    }

    public static void Logout()
    {
        Debug.Log("[AnySDK] Logout");
    }

    public static void ShowCenter()
    {
        Debug.Log("[AnySDK] ShowCenter");
    }

    public static void SwitchAccount()
    {
        Debug.Log("[AnySDK] SwitchAccount: not signed in");
    }

    public static void ShowExit()
    {
        Debug.Log("[AnySDK] ShowExit");
    }

    public static void submitLoginGameRole(string dataType)
    {
        Debug.Log("[AnySDK] submitLoginGameRole " + dataType);
    }

    /// <summary>No store here: nothing is charged, the order stays unpaid and no pay result comes back.</summary>
    public static void Buy(string platformId, string productId, string productName, ushort price, int count, string extendData, string pluginId)
    {
        Debug.Log("[AnySDK] Buy " + productId + " (" + productName + ") x" + count + " price " + price + " platform " + platformId + " plugin " + pluginId + " extend " + extendData + ": unpaid");
    }

    /// <summary>WeChat is not installed here.</summary>
    public static bool isWXAppInstalled()
    {
        return false;
    }

    public void share(string url, string text)
    {
        Debug.Log("[AnySDK] share " + url + " " + text);
    }

    public void ShareWeixinFriend(string url, string text)
    {
        Debug.Log("[AnySDK] ShareWeixinFriend " + url + " " + text);
    }

    public void ShareWeixinCircle(string url, string text)
    {
        Debug.Log("[AnySDK] ShareWeixinCircle " + url + " " + text);
    }
}
