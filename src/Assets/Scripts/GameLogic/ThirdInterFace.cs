/*
 * Connects the game to an SDK layer and an analytics wrapper through one scene-level instance. It
 * caches the distribution channel ID and forwards login, session, payment, item and level events.
 * Init reads the channel ID from PlayerPrefs, asks AnySDK for it when the stored value is empty,
 * and may clear the self-package flag. It then initialises PublicSdkManager, whose callback starts
 * the first session. Most event methods pack their arguments into a string dictionary keyed by
 * field name before forwarding, and several also report the event to UmengStatistics.
 */
using UnityEngine;
using System.Collections.Generic;
using anysdk;
using xc;

public class ThirdInterFace : MonoBehaviour 
{
    /// <summary>
    /// Assigned in Awake, so Instance() returns null until this component has awoken; if several
    /// exist, the last one to wake wins.
    /// </summary>
    private static ThirdInterFace m_instance = null;
    /// <summary>
    /// Empty until Init runs; SetPlayerData compares it against fixed ID strings, so calling that
    /// before Init always skips the SDK.
    /// </summary>
    private string m_strChannelID = string.Empty;
    /// <summary>
    /// Starts true and only Init sets it to false; nothing in this class sets it back to true.
    /// </summary>
    private bool m_bSelf = true;

    /// <summary>
    /// The three login fields are only stored here; SetLoginData overwrites all of them and
    /// ResetLoginData clears them to empty strings.
    /// </summary>
    private string m_strUID = string.Empty;
    private string m_strName = string.Empty;
    private string m_strToken = string.Empty;

    public static ThirdInterFace Instance()
    {
        return m_instance;
    }

    public bool SelfPackage
    {
        get { return m_bSelf; }
        set { m_bSelf = value; }
    }

    void Awake()
    {
        m_instance = this;
    }

    public string ThirdUID
    {
        get { return m_strUID; }
        set { m_strUID = value; }
    }
    public string ThirdName
    {
        get { return m_strName; }
        set { m_strName = value; }
    }
    public string ThirdToken
    {
        get { return m_strToken; }
        set { m_strToken = value; }
    }

    public void SetLoginData(string strUID, string strName, string strToken)
    {
        m_strUID = strUID;
        m_strName = strName;
        m_strToken = strToken;
    }
    public void ResetLoginData()
    {
        m_strUID = string.Empty;
        m_strName = string.Empty;
        m_strToken = string.Empty;
    }

    public void SetPlayerData(string dataType)
    {
        // Only these three channel IDs forward player data; for any other ID, including an empty
        // one, the call does nothing.
        if (m_strChannelID == "000033" || m_strChannelID == "000023" || m_strChannelID == "000054")
        {
            PublicSdkManager.Instance.setPlayerData(dataType);
        }
    }
    //登陆游戏
    public void Login()
    {
        // The SDK calls back SdkLoginSuccess with the account on success, or SdkLoginCancel, which
        // returns the game to the login state.
        PublicSdkManager.Instance.Login(SdkLoginSuccess, SdkLoginCancel);
    }
    //退出游戏
    public void LoginOut()
    {
        UmengStatistics.Instance().ProfileSignOut();
        PublicSdkManager.Instance.LogOut();
        ChatMgr.Instance.ChatLogOut();
    }

    public void SdkLoginSuccess(string Account)
    {
        // Sends the SDK account to the server tagged as a platform login, with the remaining three
        // login arguments left empty.
        ServerMsgMgr.Instance().RoleLogin(Account, GameDefine.LOGIN_TAG_PLATFORM, string.Empty, string.Empty, string.Empty);
    }

    public void SdkLoginCancel()
    {
        GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Login);
    }

    //初始化
    public void Init()
    {
		// Caching the ID in PlayerPrefs means the SDK is asked only when no non-empty value has
		// been stored yet.
		m_strChannelID = PlayerPrefs.GetString(GameDefine.KEY_CHANNELID, string.Empty);
		if(m_strChannelID == string.Empty || m_strChannelID == string.Empty)
		{
			m_strChannelID = GetChannelID();
			PlayerPrefs.SetString(GameDefine.KEY_CHANNELID, m_strChannelID);
		}

        // Any channel not in this list keeps SelfPackage at its default of true.
        if (m_strChannelID == "000020" || m_strChannelID == "13744" || m_strChannelID == "000033" || m_strChannelID == "000023" || m_strChannelID == "000054" || m_strChannelID == "160136" || m_strChannelID == "000066")
        {
            SelfPackage = false;
        }
        
        // SdkInitOk is passed as the completion callback, so the first session starts only after
        // SDK initialisation succeeds.
        PublicSdkManager.Instance.Init(SdkInitOk);
    }

    void SdkInitOk()
    {
        StartSession();
    }

    //获取ChanelID
    public string GetChannelID()
    {
        return AnySDK.getInstance().getChannelId();
    }
    //启动SDK会话（用户进入游戏调用）
    public void StartSession()
    {
        PublicSdkManager.Instance.startSession();
    }
    //停止SDK会话（用户退出游戏调用）
    public void StopSession()
    {
        PublicSdkManager.Instance.stopSession();
    }
    /// <summary>
    /// Unity calls this on pause and resume, so time spent in the background falls between a
    /// stopped session and a newly started one.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused) // 切到后台
        {
            StopSession();
        }
        else // 回到游戏
        {
            StartSession();
        }
    }

    public void SetAccount(string Account_Id,
                           string Account_Name,
                           AccountType Account_Type,
                           string Account_Level,
                           string Account_Age,
                           AccountOperate Account_Operate,
                           AccountGender Account_Gender,
                           string Server_Id)
    {
        // The analytics sign-in is recorded before the SDK receives the account details.
        UmengStatistics.Instance().ProfileSignIn(Account_Id);

        Dictionary<string, string> extraInfoMap = new Dictionary<string, string>();
        extraInfoMap.Add("Account_Id", Account_Id);
        extraInfoMap.Add("Account_Name", Account_Name);

        // Enum arguments are sent as their integer value in text, so an enum member whose value is
        // 2 becomes "2".
        extraInfoMap.Add("Account_Type", System.Convert.ToString((int)Account_Type));
        extraInfoMap.Add("Account_Level", Account_Level);
        extraInfoMap.Add("Account_Age", Account_Age);
        extraInfoMap.Add("Account_Operate", System.Convert.ToString((int)Account_Operate));
        extraInfoMap.Add("Account_Gender", System.Convert.ToString((int)Account_Gender));
        extraInfoMap.Add("Server_Id", Server_Id);
        PublicSdkManager.Instance.SetAccount(extraInfoMap);
        PublicSdkManager.Instance.SetCrashUserIdentifier(Account_Id);
    }

    public void SetChargeRequest(string Order_Id,
                                 string Product_Name,
                                 string Currency_Amount,
                                 string Currency_Type,
                                 string Payment_Type,
                                 string Virtual_Currency_Amount)
    {
        Dictionary<string, string> extraInfoMap = new Dictionary<string, string>();
        extraInfoMap.Add("Order_Id", Order_Id);
        extraInfoMap.Add("Product_Name", Product_Name);

        extraInfoMap.Add("Currency_Amount", Currency_Amount);
        extraInfoMap.Add("Currency_Type", Currency_Type);
        extraInfoMap.Add("Payment_Type", Payment_Type);
        extraInfoMap.Add("Virtual_Currency_Amount", Virtual_Currency_Amount);
        PublicSdkManager.Instance.SetChargeRequest(extraInfoMap);
    }
    public void SetChargeSuccess(string Order_Id, ushort uMoney, ushort uGold, string strPayMent)
    {
        // Amounts reach analytics as ushort, and the payment-type string is mapped to an analytics
        // value by GetPSFromTypeString; the SDK receives only the order ID.
        UmengStatistics.Instance().Pay(uMoney, UmengStatistics.Instance().GetPSFromTypeString(strPayMent), uGold);
        PublicSdkManager.Instance.SetChargeSuccess(Order_Id);
    }
    public void SetChargeFail(string Order_Id, string Fail_Reason)
    {
        Dictionary<string, string> extraInfoMap = new Dictionary<string, string>();
        extraInfoMap.Add("Order_Id", Order_Id);
        extraInfoMap.Add("Fail_Reason", Fail_Reason);
        PublicSdkManager.Instance.SetChargeFail(extraInfoMap);
    }

    public void PurChase(string Item_Id, string Item_Type, string Item_Count, string Virtual_Currency, string Currency_Type)
    {
        // int.Parse and double.Parse throw on text that is not a number, and that happens before
        // the SDK call, so nothing is forwarded. For example, Item_Count "3" and Virtual_Currency
        // "150" become 3 and 150.0.
        UmengStatistics.Instance().Buy(Item_Id, int.Parse(Item_Count), double.Parse(Virtual_Currency));

        Dictionary<string, string> extraInfoMap = new Dictionary<string, string>();
        extraInfoMap.Add("Item_Id", Item_Id);
        extraInfoMap.Add("Item_Type", Item_Type);

        extraInfoMap.Add("Item_Count", Item_Count);
        extraInfoMap.Add("Virtual_Currency", Virtual_Currency);
        extraInfoMap.Add("Currency_Type", Currency_Type);
        PublicSdkManager.Instance.PurChase(extraInfoMap);
    }

    public void Reward(string Item_Id, string Item_Type, string Item_Count, string Use_Reason)
    {
        // Only item ID "2" is also recorded as an analytics bonus; its count is parsed as a
        // double, so "50" becomes 50.0 and non-numeric text throws before the SDK call.
        if (Item_Id == "2")
        {
            UmengStatistics.Instance().Bonus(double.Parse(Item_Count),
                UmengStatistics.Instance().GetBSFromTypeString(Use_Reason));
        }

        Dictionary<string, string> extraInfoMap = new Dictionary<string, string>();
        extraInfoMap.Add("Item_Id", Item_Id);
        extraInfoMap.Add("Item_Type", Item_Type);

        extraInfoMap.Add("Item_Count", Item_Count);
        extraInfoMap.Add("Use_Reason", Use_Reason);
        PublicSdkManager.Instance.Reward(extraInfoMap);
    }

    public void StartLevel(string Level_Id, string Seq_Num)
    {
        UmengStatistics.Instance().StartLevel(Level_Id);
        Dictionary<string, string> extraInfoMap = new Dictionary<string, string>();
        extraInfoMap.Add("Level_Id", Level_Id);

        extraInfoMap.Add("Seq_Num", Seq_Num);
        PublicSdkManager.Instance.StartLevel(extraInfoMap);
    }
    public void FinishLevel(string Level_Id)
    {
        UmengStatistics.Instance().FinishLevel(Level_Id);
        // Unlike StartLevel and FailLevel, this passes the level ID straight to the SDK without
        // building a dictionary.
        PublicSdkManager.Instance.FinishLevel(Level_Id);
    }
    public void FailLevel(string Level_Id, string Fail_Reason)
    {
        UmengStatistics.Instance().FailLevel(Level_Id);
        Dictionary<string, string> extraInfoMap = new Dictionary<string, string>();
        extraInfoMap.Add("Level_Id", Level_Id);
        extraInfoMap.Add("Fail_Reason", Fail_Reason);
        PublicSdkManager.Instance.FailLevel(extraInfoMap);
    }
    public void ReportException(string message, string exception)
    {
        PublicSdkManager.Instance.ReportException(message, exception);
    }
}
