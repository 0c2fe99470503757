/*
 * Password-change dialog: Awake wires three input fields, three notice labels and the buttons, and
 * OK checks the old, new and repeated password, then sends both passwords to the server as MD5
 * hashes. Opening the panel through SetEnable(true) clears every field and subscribes OnResult to
 * the account manager's modify-password event, and closing it unsubscribes the handler. OnResult
 * closes the panel on result 0; any other result shows a failure notice and leaves the panel open
 * for another try. The static field keeps the live instance so other code can reach it.
 */
using Protocol;
using UnityEngine;
using UnityEngine.UI;

public class ModifyPanel : UIPanel
{
    private static ModifyPanel m_instance;

    private Text m_textOldInfo;
    private Text m_textPwdInfo;
    private Text m_textPwdSureInfo;
    private InputField m_ipPwdOld;
    private InputField m_ipPwd;
    private InputField m_ipPwdSure;

    private bool m_bBind = false;

    public static ModifyPanel Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        // Each new instance replaces the static reference, so Instance() returns the one that ran
        // Awake most recently, and null before any has.
        m_instance = this;

        //// button event 
        Button buttonOK = transform.Find("ButtonOK").GetComponent<Button>();
        buttonOK.onClick.AddListener(OnOK);
        Button buttonCancel = transform.Find("ButtonCancel").GetComponent<Button>();
        buttonCancel.onClick.AddListener(OnCancel);
        Button buttonClose = transform.Find("ButtonClose").GetComponent<Button>();
        buttonClose.onClick.AddListener(() => { SetEnable(false); });

        // Account events
        m_ipPwdOld = transform.Find("InputOld").GetComponent<InputField>();
        m_ipPwdOld.onEndEdit.AddListener(OnEndAccount);
        m_ipPwd = transform.Find("InputPassword").GetComponent<InputField>();
        m_ipPwd.onEndEdit.AddListener(OnEndPwd);
        m_ipPwdSure = transform.Find("InputPasswordSure").GetComponent<InputField>();
        m_ipPwdSure.onEndEdit.AddListener(OnEndPwdSure);

        // notice of account and password
        m_textOldInfo = transform.Find("OldInfo").GetComponent<Text>();
        m_textPwdInfo = transform.Find("PwdInfo").GetComponent<Text>();
        m_textPwdSureInfo = transform.Find("SureInfo").GetComponent<Text>();
    }
    void Start()
    {
       float standWidth = 1536.0f;  //设计的宽度
       float screenWidth = 0.0f; //屏幕实际宽度
       float screenHeight = 0.0f; //屏幕实际高度

       screenWidth = UnityEngine.Screen.width;
       screenHeight = UnityEngine.Screen.height;

       var panelTrans = this.transform.GetComponent<RectTransform>();
       Vector2 newSizeDelta = panelTrans.sizeDelta;
       // Scales the design width by the screen aspect ratio and keeps the height; for example, a
       // 1920x1080 screen gives 1536 * 1920 / 1080 ≈ 2730.7.
       newSizeDelta.x = (standWidth * screenWidth / screenHeight);
       panelTrans.sizeDelta = newSizeDelta;
    }
    void Update()
    {}

    public void SetDoBind(bool bBind)
    {
       m_bBind = bBind;
    }

    private void OnOK()
    {
        // The && chain stops at the first failed check, so the later fields keep their previous
        // notice text until the earlier ones pass.
        if (CheckOldPwd(m_ipPwdOld.text) && CheckPassword(m_ipPwd.text) && CheckSurePassword(m_ipPwdSure.text))
        {
            // Both passwords are hashed before they are sent, and the old password's hash goes
            // first in the request.
            string newpassword = LuaFramework.Util.md5(m_ipPwd.text);
            string password = LuaFramework.Util.md5(m_ipPwdOld.text);
            ServerMsgMgr.Instance().RequsetModifyPwd(password, newpassword);
        }
    }
    private void OnCancel()
    {
         SetEnable(false);
    }

    void Refresh()
    {
        m_ipPwdOld.text = string.Empty;
        m_ipPwd.text = string.Empty;
        m_ipPwdSure.text = string.Empty;
        m_textOldInfo.text = string.Empty;
        m_textPwdInfo.text = string.Empty;
        m_textPwdSureInfo.text = string.Empty;
    }

    override public void SetEnable(bool b)
    {
        base.SetEnable(b);

        if (b)
        {
            // Pairing += on open with -= on close means results are handled only while the panel
            // is shown; enabling twice without closing would subscribe twice.
            AccountInfoMgr.Instance().m_eventModifyPwd += OnResult;
            Refresh();
        }
        else
        {
            AccountInfoMgr.Instance().m_eventModifyPwd -= OnResult;
        }
    }

    // check
    private bool CheckOldPwd(string strPwd)
    {
        // Any string shorter than the minimum, including an empty one, fails and writes notice
        // 6005 under the old-password field.
        if (strPwd.Length < GameDefine.MIN_ACCOUNT_LENGTH)
        {
            ProtonoticeMgr table = Singleton<ProtoManager>.instance.ProtoNoticeTable;
            m_textOldInfo.text = table.get(6005).content;
            return false;
        }

        return true;
    }
    private bool CheckPassword(string strPwd)
    {
        if (strPwd.Length < GameDefine.MIN_ACCOUNT_LENGTH)
        {
            ProtonoticeMgr table = Singleton<ProtoManager>.instance.ProtoNoticeTable;
            m_textPwdInfo.text = table.get(6005).content;
            return false;
        }

        // On success the label is not cleared; it is set to a different notice text.
        m_textPwdInfo.text = (Singleton<ProtoManager>.instance.ProtoNoticeTable.get(6008).content);

        return true;
    }
    private bool CheckSurePassword(string strPwdSure)
    {
        if (strPwdSure.Length < GameDefine.MIN_ACCOUNT_LENGTH)
        {
            ProtonoticeMgr table = Singleton<ProtoManager>.instance.ProtoNoticeTable;
            m_textPwdSureInfo.text = table.get(6005).content;
            return false;
        }

        // The comparison reads the new-password field as it is now, so editing that field after
        // typing the confirmation changes the outcome.
        if (strPwdSure != m_ipPwd.text)
        {
            m_textPwdSureInfo.text = (Singleton<ProtoManager>.instance.ProtoNoticeTable.get(6006).content);
            return false;
        }

        m_textPwdSureInfo.text = (Singleton<ProtoManager>.instance.ProtoNoticeTable.get(6009).content);

        return true;
    }

    // Events of edit
    private void OnEndAccount(string strAccount)
    {}
    private void OnEndPwd(string strPwd)
    {}
    private void OnEndPwdSure(string strPwdSure)
    {}

    void OnResult(ushort uResult)
    {
        // Only 0 counts as success, and closing here also unsubscribes this handler through
        // SetEnable.
        if (uResult == 0)
        {
            NoticeMgr.Instance().Notice(6016);
            SetEnable(false);
        }
        else
        {
            NoticeMgr.Instance().Notice(6015);
        }
    }

}
