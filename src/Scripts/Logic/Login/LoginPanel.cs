/*
 * Drives the login screen. Refresh chooses between two layouts: a self-model layout with account
 * and password fields plus guest, register, recover and WeChat buttons, and an other-model layout
 * with quick start and platform login buttons. Awake must run first, because it finds the children
 * by fixed hierarchy paths and wires every handler; SetEnable, SetAccountAndPwd and ErrorResult
 * rely on those cached references. Guest and account logins record the mode in AccountInfoMgr and
 * send RoleLogin through ServerMsgMgr, while platform logins go to ThirdInterFace. The m_bSecWord
 * flag links Refresh, CheckPassword and OnLogAccount so a remembered password hash is reused
 * rather than hashed again.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class LoginPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that awoke last; Instance() returns null before any Awake has
    /// run.
    /// </summary>
    private static LoginPanel m_instance;

    private Transform m_tfErrorAccount;
    private Transform m_tfErrorPwd;

    private InputField m_ipAccount;
    private InputField m_ipPwd;

    private Transform m_btnWeiXinTf;

    /// <summary>
    /// True while the password field holds the mask written by Refresh, which means the stored
    /// MemberPwd is sent unchanged. CheckPassword and SetAccountAndPwd clear it so that typed text
    /// gets hashed.
    /// </summary>
    private bool m_bSecWord;

	private Transform m_tfSelfModel;
	private Transform m_tfOtherModel;


	private Button m_btnOtherModelFast;
	private Button m_btnOtherAccountLogin;

    Transform m_tfLogo;

    public static LoginPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_tfSelfModel = transform.Find("SelfModel");
        m_tfOtherModel = transform.Find("OtherModel");

        m_btnOtherModelFast = m_tfOtherModel.Find("QuickStart").GetComponent<Button>();
        m_btnOtherModelFast.onClick.AddListener(QuickStart);
        m_btnOtherAccountLogin = m_tfOtherModel.Find("AccountLogin").GetComponent<Button>();
        m_btnOtherAccountLogin.onClick.AddListener(OtherAccountLogin);



        Button btnBegin = transform.Find("SelfModel/BeginGame").GetComponent<Button>();
        btnBegin.onClick.AddListener(LoginGuest);

        Button btnRegister = transform.Find("SelfModel/ButtonRegister").GetComponent<Button>();
        btnRegister.onClick.AddListener(OnRegister);

        Button btnLogAccount = transform.Find("SelfModel/ButtonLogAccount").GetComponent<Button>();
        btnLogAccount.onClick.AddListener(OnLogAccount);



        Button btnGetBack = transform.Find("SelfModel/ButtonGetBack").GetComponent<Button>();
        btnGetBack.onClick.AddListener(OnGetBack);

        Button btnWeiXin = transform.Find("SelfModel/ButtonWeiXinLogin").GetComponent<Button>();
        btnWeiXin.onClick.AddListener(OnWeiXinLogin);

        // Kept so Refresh can hide the WeChat button when the app is not installed.
        m_btnWeiXinTf = transform.Find("SelfModel/ButtonWeiXinLogin");

        m_ipAccount = transform.Find("SelfModel/InputAccount").GetComponent<InputField>();
        m_ipAccount.onEndEdit.AddListener(CheckAccount);

        m_ipPwd = transform.Find("SelfModel/InputPassword").GetComponent<InputField>();
        m_ipPwd.onEndEdit.AddListener(CheckPassword);

        m_tfErrorAccount = transform.Find("SelfModel/AccInfo");
        // Both hints start hidden; CheckAccount, CheckPassword and ErrorResult switch them on and
        // off later.
        m_tfErrorAccount.gameObject.SetActive(false);

        m_tfErrorPwd = transform.Find("SelfModel/PwdInfo");
        m_tfErrorPwd.gameObject.SetActive(false);



        


        m_tfLogo = transform.Find("BG/Logo");
    }

    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }



    /// <summary>
    /// Uses the GuestID already stored in AccountInfoMgr and sends empty member ID, password and
    /// last argument.
    /// </summary>
    void LoginGuest()
    {
        string guestID = AccountInfoMgr.Instance().GuestID;

        AccountInfoMgr.Instance().LoginModel = GameDefine.LOGIN_TAG_GUEST;
        ServerMsgMgr.Instance().RoleLogin(guestID,
            AccountInfoMgr.Instance().LoginModel, string.Empty, string.Empty,
            string.Empty);

    }

    void OnLogAccount()
    {
        string strAccount = m_ipAccount.text;
        // A too-short account only shows the account hint and sends nothing; the password length
        // is not checked on this path.
        if (strAccount.Length < GameDefine.MIN_ACCOUNT_LENGTH)
        {
            CheckAccount(strAccount);
            return;
        }

        string strPwd = m_ipPwd.text;
        // When the flag is false the field holds plain text, so its md5 hash replaces MemberPwd.
        // When it is true the field holds only the mask, and the earlier MemberPwd is sent
        // instead.
        if (!m_bSecWord)
        {
            strPwd = Util.md5(strPwd);
            AccountInfoMgr.Instance().MemberPwd = strPwd;
        }

        AccountInfoMgr.Instance().MemberID = strAccount;

        AccountInfoMgr.Instance().LoginModel = GameDefine.LOGIN_TAG_ACCOUNT;
        ServerMsgMgr.Instance().RoleLogin(string.Empty,
            GameDefine.LOGIN_TAG_ACCOUNT, AccountInfoMgr.Instance().MemberID, AccountInfoMgr.Instance().MemberPwd,
            string.Empty);

    }

	/// <summary>
	/// Sends the same request as LoginGuest, but passes the guest constant directly instead of
	/// reading the mode back from AccountInfoMgr.
	/// </summary>
	void QuickStart()
	{
		string guestID = AccountInfoMgr.Instance().GuestID;
		
	
		AccountInfoMgr.Instance().LoginModel = GameDefine.LOGIN_TAG_GUEST;
		ServerMsgMgr.Instance().RoleLogin(guestID,
		                                  GameDefine.LOGIN_TAG_GUEST, string.Empty, string.Empty,
		                                  string.Empty);
	}

	/// <summary>
	/// Records the platform mode, then hands the login itself to ThirdInterFace; OnWeiXinLogin does
	/// exactly the same.
	/// </summary>
	void OtherAccountLogin()
	{
		AccountInfoMgr.Instance().LoginModel = GameDefine.LOGIN_TAG_PLATFORM;
		ThirdInterFace.Instance().Login();
	}
	

    void OnWeiXinLogin()
    {
        AccountInfoMgr.Instance().LoginModel = GameDefine.LOGIN_TAG_PLATFORM;
        ThirdInterFace.Instance().Login();
    }

    /// <summary>
    /// Opens RegisterPhonePanel in registration mode without binding; OnGetBack differs only in the
    /// operation type it sets.
    /// </summary>
    void OnRegister()
    {
        RegisterPhonePanel.Instance().SetDoBind(false);
        RegisterPhonePanel.Instance().SetEnable(true);
        RegisterPhonePanel.Instance().SetOperType((int)RegisterPhonePanel.enOperType.en_reg);
    }

    void OnGetBack()
    {
        RegisterPhonePanel.Instance().SetDoBind(false);
        RegisterPhonePanel.Instance().SetEnable(true);
        RegisterPhonePanel.Instance().SetOperType((int)RegisterPhonePanel.enOperType.en_get_back);
    }

    /// <summary>
    /// Showing the panel always reruns Refresh, so the layout and field contents are rebuilt on
    /// every open.
    /// </summary>
    public void SetEnable(bool b)
    {
        gameObject.SetActive(b);
        if (b)
        {
            Refresh();
        }
    }

    /// <summary>
    /// Clearing m_bSecWord makes the next OnLogAccount hash strPwd, so strPwd must be plain text,
    /// not a stored hash.
    /// </summary>
    public void SetAccountAndPwd(string strAccount, string strPwd)
    {
        m_ipAccount.text = strAccount;
        m_ipPwd.text = strPwd;
        m_bSecWord = false;
    }

    void Refresh()
    {
		
		// SelfPackage decides which layout is shown; the logo is visible only together with the
		// other-model layout.
		bool selfPackage = ThirdInterFace.Instance().SelfPackage;
		m_tfLogo.gameObject.SetActive(!selfPackage);
        if (!selfPackage)
		{
			m_tfOtherModel.gameObject.SetActive(true);


            // For these three channel IDs the quick start button is hidden, leaving only the
            // platform login button.
            if (ThirdInterFace.Instance().GetChannelID() == "000033" || ThirdInterFace.Instance().GetChannelID() == "000054" || ThirdInterFace.Instance().GetChannelID() == "160136")
            {
                m_btnOtherModelFast.gameObject.SetActive(false);
            }
            else
            {
                m_btnOtherModelFast.gameObject.SetActive(true);
            }

			m_tfSelfModel.gameObject.SetActive(false);
		}
		else
		{

			m_tfOtherModel.gameObject.SetActive(false);

			m_tfSelfModel.gameObject.SetActive(true);

			if (SdkConectorAny.isWXAppInstalled())
			{
				m_btnWeiXinTf.gameObject.SetActive(true);
			}
			else
			{
				m_btnWeiXinTf.gameObject.SetActive(false);
			}
			
			m_tfErrorAccount.gameObject.SetActive(false);
			m_tfErrorPwd.gameObject.SetActive(false);
			
			m_ipAccount.text = AccountInfoMgr.Instance().MemberID;
			// A stored hash is never placed in the field. A non-empty one becomes a fixed mask,
			// and m_bSecWord is then set so that OnLogAccount reuses the hash.
			if (AccountInfoMgr.Instance().MemberPwd != string.Empty)
			{
				m_ipPwd.text = "**********";
			}
			else
			{
				m_ipPwd.text = string.Empty;
			}
			
			m_bSecWord = true;
		}
		
    }

    /// <summary>
    /// 0 changes nothing, -1 shows the account hint, -2 shows the password hint, and any other code
    /// is only logged.
    /// </summary>
    public void ErrorResult(short sResult)
    {
        switch (sResult)
        {
            case 0: break;
            case -1:
                m_tfErrorAccount.gameObject.SetActive(true);
                break;
            case -2:
                m_tfErrorPwd.gameObject.SetActive(true);
                break;
            default:
                Debugger.LogError("Receive error login result is " + sResult);
                break;
        }
    }

    void CheckAccount(string strAccount)
    {
        m_tfErrorAccount.gameObject.SetActive(strAccount.Length < GameDefine.MIN_ACCOUNT_LENGTH);
    }

    /// <summary>
    /// Runs whenever editing ends, so after any edit the next account login hashes whatever text
    /// the field then holds.
    /// </summary>
    void CheckPassword(string strPwd)
    {
        m_bSecWord = false;

        m_tfErrorPwd.gameObject.SetActive(strPwd.Length < GameDefine.MIN_PWD_LENGTH);
    }
}
