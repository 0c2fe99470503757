/*
 * Second step of phone registration or password reset. It takes a new password twice, checks it,
 * and sends its MD5 hash to the server together with the account manager's MemberID and the SMS
 * code. RegisterPhonePanel opens this panel and passes it the bind flag, the code and the
 * operation type through SetDoBind, SetSmsCode and SetOperType before OK is pressed.
 * SetEnable(true) subscribes OnResult to the registration result event and clears the fields;
 * SetEnable(false) unsubscribes it. A successful result hands the account and the plain password
 * to LoginPanel once the user confirms a notice.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class RegisterPasswordPanel : UIPanel
{
    /// <summary>
    /// Set in Awake, so Instance() returns null until this panel's Awake has run, and a later
    /// instance replaces it.
    /// </summary>
    static RegisterPasswordPanel m_instance;
    Text m_textOldInfo;
    Text m_textPwdInfo;
    Text m_textPwdSureInfo;
    InputField m_ipPwdOld;
    InputField m_ipPwd;
    InputField m_ipPwdSure;
    /// <summary>
    /// SMS code from the phone step; it stays empty unless SetSmsCode is called, and it is sent
    /// unchanged with the request.
    /// </summary>
    string m_strSmscode = string.Empty;
    /// <summary>
    /// When true, a successful result switches to account login and logs out instead of reopening
    /// the login panel.
    /// </summary>
    bool m_bBind;
    /// <summary>
    /// 0 selects registration in OnOK; any other value selects password reset.
    /// </summary>
    ushort m_uOperType;

    public RegisterPasswordPanel()
    {
    }

    public static RegisterPasswordPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        // 屏幕OK按钮
        Button okBtn = this.transform.Find("ButtonOK").GetComponent<Button>();
        okBtn.onClick.AddListener(OnOK);

        // 取消按钮
        Button cancelBtn = this.transform.Find("ButtonCancel").GetComponent<Button>();
        cancelBtn.onClick.AddListener(OnCancel);

        // 请示关闭按钮
        Button closeBtn = this.transform.Find("ButtonClose").GetComponent<Button>();
        closeBtn.onClick.AddListener(delegate()
        {
            this.SetEnable(false);
        });

        // inputpassword
        m_ipPwd = this.transform.Find("InputPassword").GetComponent<InputField>();
        m_ipPwd.onEndEdit.AddListener(OnEndPwd);

        // inputpassword
        m_ipPwdSure = this.transform.Find("InputPasswordSure").GetComponent<InputField>();
        m_ipPwdSure.onEndEdit.AddListener(OnEndPwdSure);

        // infoagain
        m_textOldInfo = this.transform.Find("OldInfo").GetComponent<Text>();
        m_textPwdInfo = this.transform.Find("PwdInfo").GetComponent<Text>();
        m_textPwdSureInfo = this.transform.Find("SureInfo").GetComponent<Text>();
    }

    void Start()
    {
        float width = 1536;
        float screenwidth = 0;
        float screenheight = 0;

        screenwidth = Screen.width;
        screenheight = Screen.height;
        // 设置背景宽度为当前屏幕宽度
        RectTransform rectTransform = this.GetComponent<RectTransform>();
        Vector2 dis = rectTransform.sizeDelta;
        // Scales the fixed 1536 by the screen aspect ratio and leaves the height unchanged; on a
        // 1920x1080 screen, 1536*1920/1080 gives about 2730.7.
        dis.x = width * screenwidth / screenheight;
        rectTransform.sizeDelta = dis;
    }

    void Update()
    {
    }

    public void SetSmsCode(string strSmsCode)
    {
        m_strSmscode = strSmsCode;
    }

    public void SetDoBind(bool bBind)
    {
        m_bBind = bBind;
    }

    void OnOK()
    {
        // && short-circuits, so if the first password is too short the confirmation check does not
        // run and its info text keeps its old value.
        if (CheckPassword(m_ipPwd.text) && CheckSurePassword(m_ipPwdSure.text))
        {
            // Only the MD5 hash is sent; the plain text stays in m_ipPwd so LoginPanel can be
            // filled after success.
            string strValue = Util.md5(m_ipPwd.text);
            if (m_uOperType == 0)
            {
                // 进行注册
                ServerMsgMgr.Instance().DoRegistAccount(AccountInfoMgr.Instance().MemberID, strValue,
                    m_strSmscode);
            }
            else
            {
                // 重置密码
                ServerMsgMgr.Instance().RequestResetPwd(AccountInfoMgr.Instance().MemberID,
                strValue, m_strSmscode);

            }
        }
    }
    /// <summary>
    /// 取消按钮
    /// </summary>
    void OnCancel()
    {
        this.SetEnable(false);
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    void Refresh()
    {
        m_ipPwd.text = string.Empty;
        m_ipPwdSure.text = string.Empty;
        m_textOldInfo.text = string.Empty;
        m_textPwdInfo.text = string.Empty;
        m_textPwdSureInfo.text = string.Empty;
    }

    public override void SetEnable(bool b)
    {
        base.SetEnable(b);
        // The handler is added on show and removed on hide, so results arrive only while the panel
        // is visible; calls should alternate, because two true calls add OnResult twice.
        if (b == true)
        {
            // 注册结果
            AccountInfoMgr.Instance().m_eventRegitResult += OnResult;
            // Clears both inputs and all info texts each time the panel opens.
            this.Refresh();
        }
        else
        {
            // 注册结果
            AccountInfoMgr.Instance().m_eventRegitResult -= OnResult;
        }
    }

    bool CheckOldPwd(string strPwd)
    {
        if (strPwd.Length < GameDefine.MIN_ACCOUNT_LENGTH)
        {
            m_textOldInfo.text =
                        Singleton<ProtoManager>.instance.ProtoNoticeTable[6005].content;
            return false;
        }

        return true;
    }

    bool CheckPassword(string strPwd)
    {
        if (strPwd.Length < GameDefine.MIN_ACCOUNT_LENGTH)
        {
            m_textPwdInfo.text =
                        Singleton<ProtoManager>.instance.ProtoNoticeTable[6005].content;
            return false;
        }
        else
        {
            // A passing password still gets a notice text, which replaces any earlier error shown
            // there.
            m_textPwdInfo.text =
                        Singleton<ProtoManager>.instance.ProtoNoticeTable[6008].content;
        }

        return true;
    }

    bool CheckSurePassword(string strPwdSure)
    {
        if (strPwdSure.Length < GameDefine.MIN_ACCOUNT_LENGTH)   // 长度小于最小帐号长度
        {
            m_textPwdSureInfo.text =
                        Singleton<ProtoManager>.instance.ProtoNoticeTable[6005].content;
            return false;
        }

        // Exact string equality against the first field's current text.
        if (strPwdSure != m_ipPwd.text)
        {
            m_textPwdSureInfo.text =
                        Singleton<ProtoManager>.instance.ProtoNoticeTable[6006].content;
            return false;
        }
        else
        {
            m_textPwdSureInfo.text =
                        Singleton<ProtoManager>.instance.ProtoNoticeTable[6009].content;
        }

        return true;
    }

    void OnEndAccount(string strAccount)
    {
    }

    void OnEndPwd(string strPwd)
    {
    }

    void OnEndPwdSure(string strPwdSure)
    {
    }

    void OnResult(short uResult)
    {
        // 0 is success; any other code only raises notice 6014 and leaves the panel open.
        if (uResult == 0)
        {
            //绑定的话需要退出重新登录下
            if (m_bBind)
            {
                // Guest ID and login mode change at once, before the notice is confirmed, so they
                // are set even if the callback never runs.
                AccountInfoMgr.Instance().GuestID = string.Empty;
                AccountInfoMgr.Instance().LoginModel = GameDefine.LOGIN_TAG_ACCOUNT;
                NoticePanel.Instance().SetNotice(Singleton<ProtoManager>.instance.ProtoNoticeTable[6010].content,
                   delegate ()
                   {
                       // Runs only when the notice is confirmed; m_ipPwd.text still holds the
                       // plain password here because Refresh clears it only on the next enable.
                       LoginPanel.Instance().SetAccountAndPwd(AccountInfoMgr.Instance().MemberID,
                           m_ipPwd.text);
                       SetEnable(false);
                        //这里退出了要显示登录界面
                        ServerMsgMgr.Instance().RequestLogOut();
                        
                   });
            }
            else
            {
                NoticePanel.Instance().SetNotice(Singleton<ProtoManager>.instance.ProtoNoticeTable[6010].content,
                    delegate()
                    {
                        // 回退到登录页面
                        LoginPanel.Instance().SetEnable(true);
                        // Reopens LoginPanel with the account and password already filled in, then
                        // hides this panel.
                        LoginPanel.Instance().SetAccountAndPwd(AccountInfoMgr.Instance().MemberID,
                            m_ipPwd.text);
                        SetEnable(false);
                    });
            }
        }
        else
        {
            NoticeMgr.Instance().Notice(6014);
        }
    }

    public void SetOperType(ushort uType)
    {
        m_uOperType = uType;
    }
}
