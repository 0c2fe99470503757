/*
 * Account registration form with account, password and confirmation fields, each paired with a
 * hint text. While enabled, it subscribes to AccountInfoMgr's register-check and register-result
 * events and unsubscribes on disable. Finishing the account field runs local checks and, if they
 * pass, asks the server whether the name is free. OK reruns all three checks and registers with an
 * MD5 of the password. A successful result either relogs in bind mode or opens the login panel
 * pre-filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class RegisterPanel : UIPanel
{
    static RegisterPanel m_instance;

    //帐号提示
    Text m_textAccountInfo;
    //密码提示
    Text m_textPwdInfo;
    //密码确定提示
    Text m_textPwdSureInfo;

    //帐号输入
    InputField m_ipAccount;
    //密码输入
    InputField m_ipPwd;
    //密码确定
    InputField m_ipPwdSure;

    /// <summary>
    /// Set through SetDoBind; selects which success branch RegistResult takes.
    /// </summary>
    bool m_bBind;

    public static RegisterPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        Button btnOK = this.transform.Find("ButtonOK").GetComponent<Button>();
        btnOK.onClick.AddListener(OnOK);

        Button btnCancel = this.transform.Find("ButtonCancel").GetComponent<Button>();
        btnCancel.onClick.AddListener(OnCancel);

        Button btnClose = this.transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            this.SetEnable(false);
        });

        m_ipAccount = this.transform.Find("InputAccount").GetComponent<InputField>();
        m_ipAccount.onEndEdit.AddListener(OnEndAccount);

        m_ipPwd = this.transform.Find("InputPassword").GetComponent<InputField>();
        m_ipPwd.onEndEdit.AddListener(OnEndPwd);

        m_ipPwdSure = this.transform.Find("InputPasswordSure").GetComponent<InputField>();
        m_ipPwdSure.onEndEdit.AddListener(OnEndPwdSure);

        m_textAccountInfo = this.transform.Find("AccInfo").GetComponent<Text>();
        m_textPwdInfo = this.transform.Find("PwdInfo").GetComponent<Text>();
        m_textPwdSureInfo = this.transform.Find("SureInfo").GetComponent<Text>();
    }

    /// <summary>
    /// Only the width is changed, scaled by the screen aspect. For example, a 1920x1080 screen
    /// gives 1536 * 1920 / 1080 ≈ 2730.7.
    /// </summary>
    void Start()
    {
        float width = 1536;
        float adapterWidth = 0f;
        float adapterHeight = 0f;
        adapterWidth = Screen.width;
        adapterHeight = Screen.height;

        RectTransform rect = this.transform.GetComponent<RectTransform>();
        Vector2 vec = rect.sizeDelta;
        vec.x = width * adapterWidth / adapterHeight;
        rect.sizeDelta = vec;

    }

    void Update()
    {
    }

    public void SetDoBind(bool bBind)
    {
        m_bBind = bBind;
    }

    void OnOK()
    {
        // The checks short-circuit, so the first failing one stops the rest and only its hint text
        // is updated.
        if (CheckAccount(m_ipAccount.text) &&
            CheckPassword(m_ipPwd.text) &&
            CheckSurePassword(m_ipPwdSure.text))
        {
            // The hashed password, not the typed one, is stored in AccountInfoMgr and sent along
            // with an empty third argument.
            string strPwd = LuaFramework.Util.md5(m_ipPwd.text);
            AccountInfoMgr.Instance().MemberID = m_ipAccount.text;
            AccountInfoMgr.Instance().MemberPwd = strPwd;
            ServerMsgMgr.Instance().DoRegistAccount(m_ipAccount.text, strPwd, string.Empty);
        }
    }
    void OnCancel()
    {
        this.SetEnable(false);
    }

    /// <summary>
    /// Runs on every enable, so each opening starts with empty inputs and hints.
    /// </summary>
    void Refresh()
    {
        m_ipAccount.text = string.Empty;
        m_ipPwd.text = string.Empty;
        m_ipPwdSure.text = string.Empty;

        m_textAccountInfo.text = string.Empty;
        m_textPwdInfo.text = string.Empty;
        m_textPwdSureInfo.text = string.Empty;
    }


    override public void SetEnable(bool b)
    {
        base.SetEnable(b);

        if (b)
        {
            // Handlers are attached only while the panel is shown and detached on disable, so
            // results reach the form only while it is visible.
            AccountInfoMgr.Instance().m_eventRegitCheckResult += CheckRegistResult;
            AccountInfoMgr.Instance().m_eventRegitResult += RegistResult;
            Refresh();
        }
        else
        {
            AccountInfoMgr.Instance().m_eventRegitCheckResult -= CheckRegistResult;
            AccountInfoMgr.Instance().m_eventRegitResult -= RegistResult;
        }
    }

    /// <summary>
    /// Returns true if any character is not a letter, digit or underscore, and false for an empty
    /// string. For example, "ab-1" returns true. char.IsLetter accepts any Unicode letter, not only
    /// ASCII.
    /// </summary>
    bool CheckOtherChar(string strCheck)
    {
        if (strCheck == string.Empty || strCheck == string.Empty)
        {
            return false;
        }

        bool b = false;
        foreach (char c in strCheck)
        {
            if (!char.IsLetter(c) && !char.IsNumber(c) && c != '_')
            {
                b = true;
            }
        }

        return b;
    }

    /// <summary>
    /// False for an empty string; otherwise true only when the first character is a letter.
    /// </summary>
    bool CheckFirstChar(string strCheck)
    {
        if (strCheck == string.Empty || strCheck == string.Empty)
        {
            return false;
        }

        return char.IsLetter(strCheck[0]);
    }

    /// <summary>
    /// Checks run in order: minimum length, disallowed characters, leading letter. The first
    /// failure writes its notice into the account hint. For example, "1abcdef" passes the first two
    /// checks but fails the third. On success this method leaves the hint unchanged.
    /// </summary>
    bool CheckAccount(string strAccount)
    {
        if (strAccount.Length < GameDefine.MIN_ACCOUNT_LENGTH)
        {
            m_textAccountInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6001).content;
            return false;
        }

        if (CheckOtherChar(strAccount))
        {
            m_textAccountInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6002).content;
            return false;
        }

        if (!CheckFirstChar(strAccount))
        {
            m_textAccountInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6003).content;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Uses the same minimum length as the account, and on success writes a confirming hint as
    /// well.
    /// </summary>
    bool CheckPassword(string strPwd)
    {
        if (strPwd.Length < GameDefine.MIN_ACCOUNT_LENGTH)
        {
            m_textPwdInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6005).content;
            return false;
        }

        m_textPwdInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6008).content;
        return true;
    }

    bool CheckSurePassword(string strPwdSure)
    {
        if (strPwdSure.Length < GameDefine.MIN_ACCOUNT_LENGTH)
        {
            m_textPwdSureInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6005).content;
            return false;
        }

        // Compared against the live password field, so editing the password after confirming
        // changes the result.
        if (strPwdSure != m_ipPwd.text)
        {
            m_textPwdSureInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6006).content;
            return false;
        }

        m_textPwdSureInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6009).content;
        return true;
    }

    /// <summary>
    /// The server availability check is sent only after the local checks pass; its answer arrives
    /// in CheckRegistResult.
    /// </summary>
    void OnEndAccount(string strAccount)
    {
        bool b = CheckAccount(strAccount);

        if (b)
        {
            ServerMsgMgr.Instance().CheckRegisterAccount(strAccount);
        }
    }

    void OnEndPwd(string strPwd)
    {
    }

    void OnEndPwdSure(string strPwdSure)
    {
    }

    /// <summary>
    /// 0 writes notice 6007 into the account hint; any other value writes 6004.
    /// </summary>
    void CheckRegistResult(short sResult)
    {
        if (sResult == 0)
        {
            m_textAccountInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6007).content;
        }
        else
        {
            m_textAccountInfo.text = ProtoManager.instance.ProtoNoticeTable.get(6004).content;
        }
    }

    /// <summary>
    /// Runs only on result 0 for either mode; other results post notice 6014. The success callbacks
    /// run after the notice is dismissed and read the account and password still in the inputs,
    /// which stay filled because Refresh runs only on enable. In bind mode, the guest id is cleared
    /// and the login model set before logging out.
    /// </summary>
    void RegistResult(short sResult)
    {
        if (sResult == 0)
        {
            if (m_bBind)
            {
                AccountInfoMgr.Instance().GuestID = string.Empty;
                AccountInfoMgr.Instance().LoginModel = GameDefine.LOGIN_TAG_ACCOUNT; ;
                NoticePanel.Instance().SetNotice(ProtoManager.instance.ProtoNoticeTable.get(6010).content, () =>
                {
                    LoginPanel.Instance().SetAccountAndPwd( m_ipAccount.text, m_ipPwd.text);
                    this.SetEnable(false);
                    ServerMsgMgr.Instance().RequestLogOut();
                });
            }
            else
            {
                NoticePanel.Instance().SetNotice(ProtoManager.instance.ProtoNoticeTable.get(6010).content, () =>
                {
                    LoginPanel.Instance().SetEnable(true);
                    LoginPanel.Instance().SetAccountAndPwd(m_ipAccount.text, m_ipPwd.text);
                    this.SetEnable(false);
                });

            }
        }
        else
        {
            NoticeMgr.Instance().Notice(6014);
        }
    }

    public bool IsBindMode()
    {
        return m_bBind;
    }
}
