/*
 * Wraps the AnySDK platform behind a singleton component that Instance creates on first use.
 * Account, login, sharing and payment calls go to SdkConectorAny. Session, event and charge
 * reports go to AnySDKAnalytics, and crash data goes to AnySDKCrash. Init and Login store the
 * caller's delegate in a public field and then start the platform call; nothing in this class
 * invokes those delegates. Init also sets the analytics session timeout and uncaught-exception
 * capture, so it should run before sessions start.
 */
using UnityEngine;
using anysdk;
using System.Collections.Generic;

public class PublicSdkManager : MonoBehaviour
{
    /// <summary>
    /// Each of these holds only the most recent callback, because every Init or Login call
    /// overwrites it.
    /// </summary>
    public OnSdkInitSuccess sdkInitSuccess;
    public OnSdkLoginSuccess sdkLoginSuccess;
    public OnSdkLoginCancel sdkLoginCancel;

    public delegate void OnSdkInitSuccess();
    public delegate void OnSdkLoginSuccess(string json);
    public delegate void OnSdkLoginCancel();

    public delegate void OnSdkBuyNowCallback();

    private static GameObject container;
    private static PublicSdkManager _instance = null;
    /// <summary>
    /// The first access builds a GameObject named PublicSdkManager and attaches this component to
    /// it. Later accesses return that same component. Unity's overloaded == makes a destroyed
    /// instance compare as null, so a new object is built after destruction.
    /// </summary>
    public static PublicSdkManager Instance
    {
        get
        {
            if (_instance == null)
            {
                container = new GameObject();
                container.name = "PublicSdkManager";
                _instance = container.AddComponent(typeof(PublicSdkManager)) as PublicSdkManager;
            }
            return _instance;
        }
    }

    void Awake()
    {
    }

    void Start()
    {
    }

    public void setPlayerData(string dataType)
    {

        SdkConectorAny.submitLoginGameRole(dataType);
    }

    public void setShareData(string url, string text)
    {
        SdkConectorAny.Instance.share(url, text);
    }

    public void ShareToWeixinFriend(string url, string text)
    {
        SdkConectorAny.Instance.ShareWeixinFriend(url, text);
    }

    public void ShareToWeixinCircle(string url, string text)
    {
        SdkConectorAny.Instance.ShareWeixinCircle(url, text);
    }

    public void Init(OnSdkInitSuccess aSdkInitSuccess)
    {
        sdkInitSuccess = aSdkInitSuccess;
        SdkConectorAny.Init();
        // MAX_HEART_BEAT is treated as seconds and multiplied by a long, so 30 becomes 30000 ms
        // without any risk of int overflow.
        AnySDKAnalytics.getInstance().setSessionContinueMillis(GameDefine.MAX_HEART_BEAT * 1000L);
        AnySDKAnalytics.getInstance().setCaptureUncaughtException(true);
    }

    public void Login(OnSdkLoginSuccess aSdkLoginSuccess, OnSdkLoginCancel onCancel)
    {
        sdkLoginSuccess = aSdkLoginSuccess;
        sdkLoginCancel = onCancel;
        SdkConectorAny.Login();
       
    }

   public void LogOut()
    {
        SdkConectorAny.Logout();
    }

    public void ShowCenter()
    {
        SdkConectorAny.ShowCenter();
    }

    public void SwitchAccount()
    {
        SdkConectorAny.SwitchAccount();
    }

    public void Buy(string platformid, string orderid, int nID, string payDes, string pluginId, OnSdkBuyNowCallback aCallback, ushort sell_rmb)
    {
        // Product id and description come from the charge table row for nID, the price comes from
        // sell_rmb and the quantity is fixed at 1. If no row exists for nID, the error is logged
        // and the platform is never called.
        Protocharge curCharge = Singleton<ProtoManager>.instance.ProtoChargeTable.get(nID);

        if (curCharge == null)
        {
            Debugger.LogError("error chargeID is " + nID);
            return;
        }
        SdkConectorAny.Buy(platformid, curCharge.productid, curCharge.describe, sell_rmb,1, payDes, pluginId);
    }

    public void ShowPausePage()
    {
 
    }

    public void ShowExitPage()
    {
        SdkConectorAny.ShowExit();
    }



    public void startSession()
    {
       
        AnySDKAnalytics.getInstance().startSession();
        
    }

  
    public void stopSession()
    { 
        AnySDKAnalytics.getInstance().stopSession();
    
    }
    public void LogEvent(string eventID, Dictionary<string, string> paramMap)
    {
       
        AnySDKAnalytics.getInstance().logEvent(eventID, paramMap);
    }
    public void SetAccount(Dictionary<string, string> paramMap)
    {

        // Wraps the map in an AnySDKParam and calls the analytics plugin function by its string
        // name. The charge, purchase and level methods below follow the same pattern, each with
        // its own function name.
        AnySDKParam pa = new AnySDKParam(paramMap);
         AnySDKAnalytics.getInstance().callFuncWithParam("setAccount", pa);
    }

    public void SetChargeRequest(Dictionary<string, string> paramMap)
    {
        AnySDKParam pa = new AnySDKParam(paramMap);
         AnySDKAnalytics.getInstance().callFuncWithParam("onChargeRequest", pa);
    }
    public void SetChargeSuccess(string orderID)
    {
        // Passes the order id as a single string parameter rather than a map.
        AnySDKParam pa = new AnySDKParam(orderID.ToString());
        AnySDKAnalytics.getInstance().callFuncWithParam("onChargeSuccess", pa);
    }

    public void SetChargeFail(Dictionary<string, string> paramMap)
    {
        AnySDKParam pa = new AnySDKParam(paramMap);
        AnySDKAnalytics.getInstance().callFuncWithParam("onChargeFail", pa);
    }
    public void PurChase(Dictionary<string, string> paramMap)
    {
        AnySDKParam pa = new AnySDKParam(paramMap);
        AnySDKAnalytics.getInstance().callFuncWithParam("onPurchase", pa);
    }

    public void Reward(Dictionary<string, string> paramMap)
    {
        AnySDKParam pa = new AnySDKParam(paramMap);
         AnySDKAnalytics.getInstance().callFuncWithParam("onPurchase", pa);
    }

    public void StartLevel(Dictionary<string, string> paramMap)
    {
        AnySDKParam pa = new AnySDKParam(paramMap);
         AnySDKAnalytics.getInstance().callFuncWithParam("startLevel", pa);
    }

    public void FinishLevel(string Strparam)
    {
        // Like onChargeSuccess, finishLevel takes a single string parameter instead of a map.
        AnySDKParam pa = new AnySDKParam(Strparam);
         AnySDKAnalytics.getInstance().callFuncWithParam("finishLevel", pa);
    }

    public void FailLevel(Dictionary<string, string> paramMap)
    {
        AnySDKParam pa = new AnySDKParam(paramMap);
         AnySDKAnalytics.getInstance().callFuncWithParam("failLevel", pa);
    }

    public void ReportException(string message, string exception)
    {
         AnySDKCrash.getInstance().reportException(message,exception);
    }

    public void SetCrashUserIdentifier(string identifier)
    {
        AnySDKCrash.getInstance().setUserIdentifier(identifier);
    }
}
