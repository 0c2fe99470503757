/*
 * First step of phone registration or password recovery. It takes a phone number and an SMS code,
 * asks the server for the code with a 60-second resend countdown, and submits both. OnOK stores
 * the phone as the account manager's MemberID and the code in m_strSmscode. The server's answer
 * arrives through the registration-check event, which SetEnable subscribes only while the panel is
 * shown. On success CheckRegistResult opens RegisterPasswordPanel, passes it the bind flag, the
 * code and the operation type, and hides this panel; failures only set info texts.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using LuaFramework;

public class RegisterPhonePanel : UIPanel
{
    static RegisterPhonePanel m_instance;
    public Text m_textAccountInfo;
    Text m_textPwdSureInfo;
    Text m_ButontextLeftTime;
    InputField m_ipAccount;
    /// <summary>
    /// Its text is what OnOK sends as the SMS code.
    /// </summary>
    InputField m_ipPwdSure;
    /// <summary>
    /// The send button's label as set in the scene; it is captured in Awake so the countdown can
    /// append to it and later restore it.
    /// </summary>
    string m_SaveNormalString;
    string m_strSmscode;
    bool m_bBind;
    /// <summary>
    /// Sent unchanged in RequestSmscode and DoPhoneRegist and passed on to RegisterPasswordPanel;
    /// enOperType defines 0 and 1.
    /// </summary>
    ushort m_uOperType;
    // 操作类型: 注册 / 找回密码
    public enum enOperType
    {
        en_reg = 0,
        en_get_back = 1
    }

    int m_nTimerID;
    /// <summary>
    /// Seconds left before another code may be requested; 0 or less lets OnSendMessage send.
    /// </summary>
    int m_nReTime;  // 倒计时

    public RegisterPhonePanel()
    {
    }

    public static RegisterPhonePanel Instance()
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

        // 发送验证码按钮
        Button sendMsgBtn = this.transform.Find("ButtonSendMessage").GetComponent<Button>();
        sendMsgBtn.onClick.AddListener(OnSendMessage);
        this.m_ButontextLeftTime =
            sendMsgBtn.transform.Find("Text").GetComponent<Text>();
        // Read before any countdown changes the label, so it holds the plain caption.
        this.m_SaveNormalString = m_ButontextLeftTime.text;


        // inputaccount
        m_ipAccount = this.transform.Find("InputAccount").GetComponent<InputField>();
        m_ipAccount.onEndEdit.AddListener(OnEndAccount);

        // inputpassword
        m_ipPwdSure = this.transform.Find("InputPasswordSure").GetComponent<InputField>();
        m_ipPwdSure.onEndEdit.AddListener(OnEndPwdSure);

        // infoagain
        m_textAccountInfo = this.transform.Find("AccInfo").GetComponent<Text>();
        m_textPwdSureInfo = this.transform.Find("SureInfo").GetComponent<Text>();
    }

    void OnEnable()
    {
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
        dis.x = width * screenwidth / screenheight;
        rectTransform.sizeDelta = dis;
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
        if (CheckAccount(m_ipAccount.text) && CheckSurePassword(m_ipPwdSure.text))
        {     
            // The code is copied only after both checks pass, so an OK that fails keeps the
            // previous value.
            m_strSmscode = m_ipPwdSure.text;
            // MemberID is set before the server answers; RegisterPasswordPanel later sends it as
            // the account.
            AccountInfoMgr.Instance().MemberID = m_ipAccount.text;
            ServerMsgMgr.Instance().DoPhoneRegist(m_ipAccount.text, m_strSmscode, m_uOperType);
        }
    }
    /// <summary>
    /// 取消按钮
    /// </summary>
    void OnCancel()
    {
        this.SetEnable(false);
    }

    // 发送消息
    void OnSendMessage()
    {
        // 验证码
        if (0 >= m_nReTime && CheckAccount(m_ipAccount.text))
        {
            // 第一次发送间隔60s
            m_nReTime = 60;
            // 设置可用状态
            Button okBtn = this.transform.Find("ButtonSendMessage").GetComponent<Button>();
            okBtn.interactable = false;
            // Repeating 1-second timer; its ID is kept so reflashTime can remove it.
            m_nTimerID = Timer.Instance().AddTimer(1f, true, () =>
            {
                reflashTime();
            }, eTimerType.eTimerType_Normal);

            ServerMsgMgr.Instance().RequestSmscode(m_ipAccount.text, m_uOperType);
        }
    }

    // 刷新时间
    void reflashTime()
    {
        // Trace: the first tick shows (60) and lowers the count to 59; the tick that shows (0)
        // re-enables the button, removes the timer and restores the label at once, about 61
        // seconds after the press.
        m_ButontextLeftTime.text = m_SaveNormalString + "(" + m_nReTime.ToString() + ")";
        if (m_nReTime <= 0)
        {
            Button okBtn = this.transform.Find("ButtonSendMessage").GetComponent<Button>();
            okBtn.interactable = true;
            Timer.Instance().RemoveTimer(m_nTimerID);
            m_ButontextLeftTime.text = m_SaveNormalString;
        }
        else
        {
            --m_nReTime;
        }
    }

    void Refresh()
    {
        m_ipAccount.text = string.Empty;
        m_ipPwdSure.text = string.Empty;
        m_textAccountInfo.text = string.Empty;
        m_textPwdSureInfo.text = string.Empty;
    }

    public override void SetEnable(bool b)
    {
        base.SetEnable(b);
        if (b == true)
        {
            // 注册结果
            AccountInfoMgr.Instance().m_eventRegitCheckResult += CheckRegistResult;
            this.Refresh();
        }
        else
        {
            // 注册结果
            AccountInfoMgr.Instance().m_eventRegitCheckResult -= CheckRegistResult;
        }
    }

    bool CheckOtherChar(string strCheck)
    {
        // Empty text counts as having no other characters and returns false.
        if (strCheck == string.Empty || strCheck == string.Empty)
        {
            return false;
        }
        bool bResult = false;
        foreach(char c in strCheck)
        {
            // One character that Char.IsNumber rejects is enough: "138a" gives true and "13800"
            // gives false.
            if (!Char.IsNumber(c))
            {
                bResult = true;
            }
        }

        return bResult;
    }

    bool CheckAccount(string strAccount)
    {
        // Length is checked first, so a short string that also has letters gets the length notice,
        // not the character notice.
        if (strAccount.Length < GameDefine.MIN_PHONE_LENGTH)
        {
            m_textAccountInfo.text =
                        Singleton<ProtoManager>.instance.ProtoNoticeTable[6001].content;
            return false;
        }

        if (CheckOtherChar(strAccount))
        {
            m_textAccountInfo.text =
                        Singleton<ProtoManager>.instance.ProtoNoticeTable[6002].content;
            return false;
        }

        return true;
    }

    bool CheckSurePassword(string strPwdSure)
    {
        // Only the length of the code is checked here; its content is left to the server.
        if (strPwdSure.Length < GameDefine.MIN_ACCOUNT_LENGTH)   // 长度小于最小帐号长度
        {
            m_textPwdSureInfo.text =
                        Singleton<ProtoManager>.instance.ProtoNoticeTable[6005].content;
            return false;
        }

        m_textPwdSureInfo.text =
                    Singleton<ProtoManager>.instance.ProtoNoticeTable[6009].content;

        return true;
    }

    void OnEndAccount(string strAccount)
    {
    }

    void OnEndPwdSure(string strPwdSure)
    {
    }

    // 返回结果
    void CheckRegistResult(short sResult)
    {
        // 成功、重复手机号、失败、验证码错误、验证码过时
        if (sResult == 0)
        {
            m_textAccountInfo.text =
                Singleton<ProtoManager>.instance.ProtoNoticeTable[6007].content;

            // The password panel is enabled before its setters run; its Refresh touches only the
            // UI text, so the bind flag, code and type set afterwards are kept.
            RegisterPasswordPanel.Instance().SetEnable(true);
            // 绑定时为bind
            RegisterPasswordPanel.Instance().SetDoBind(m_bBind);
            RegisterPasswordPanel.Instance().SetSmsCode(m_strSmscode);
            RegisterPasswordPanel.Instance().SetOperType(m_uOperType);
            // Hiding this panel also unsubscribes this handler.
            SetEnable(false);
        }
        else if(sResult == -1)
        {
            m_textAccountInfo.text =
                Singleton<ProtoManager>.instance.ProtoNoticeTable[6004].content;
        }
        else if (sResult == -2)
        {
            m_textPwdSureInfo.text =
                Singleton<ProtoManager>.instance.ProtoNoticeTable[6018].content;
        }
        else if (sResult == -3)
        {
            m_textPwdSureInfo.text =
                Singleton<ProtoManager>.instance.ProtoNoticeTable[6019].content;
        }
        else
        {
            m_textAccountInfo.text =
                Singleton<ProtoManager>.instance.ProtoNoticeTable[5003].content;
        }
    }

    public void SetOperType(ushort uType)
    {
        m_uOperType = uType;
    }

    public bool IsBindMode()
    {
        return m_bBind;
    }
}
