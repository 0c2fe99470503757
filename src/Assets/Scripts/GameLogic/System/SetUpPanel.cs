/*
 * Settings panel with a game tab and an account tab. The game tab covers music and sound mute,
 * continuous spray, voice listening mode and the team-invite option. The account tab shows the
 * login id and, depending on login mode, enables registration or password change and offers
 * logout. Each enable resets to the game tab and syncs every check mark and the voice dropdown
 * from AudioMgr and AccountInfoMgr. It also asks the server for the stored config. SetConfigData
 * applies that config to the team dropdown, and changing the team dropdown sends config key 1 with
 * the chosen index.
 */
using Protocols;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SetUpPanel : UIPanel {

    private static SetUpPanel m_instance;

    public static SetUpPanel Instance()
    {
        return m_instance;
    }

    private Transform m_tfAccountPanel;
    private Transform m_tfGamePanel;

    private Transform m_tfAudioBkCheck;
    private Transform m_tfAudioSoundCheck;
    private Transform m_tfContinuitySprayCheck;

    private InputField m_inputAccount;
    private InputField m_inputPassword;
    private Button m_btnReg ;
    private Button m_btnModify;
    private Button m_btnLogOff;

    private Toggle m_togGame;
    private Toggle m_togAccount;

    private Dropdown m_ddTeamSetting;
    private Dropdown m_ddVoiceSetting;
    private List<SetUpData> m_listData = new List<SetUpData>();

    /// <summary>
    /// Team-invite option index shown in the team dropdown; 0 when the server sends no entries.
    /// </summary>
    private int m_teamState_Value = 0;

    /// <summary>
    /// Config key from the last server entry; it starts at 1.
    /// </summary>
    private int m_teamState_Key = 1;



    void Awake()
    {
        m_instance = this;

        // The cancel button and the audio buttons below are optional in the prefab; a missing one
        // just gets no listener.
        Transform btnOk = transform.Find("Cancel");
        if (btnOk != null)
        {
            Button btnOKClick = btnOk.GetComponent<Button>();
            btnOKClick.onClick.AddListener(Cancel);
        }

        m_togAccount = transform.Find("SelectSet/ToggleAccount").GetComponent<Toggle>();
        // Toggles fire on both on and off, so only the newly selected tab switches panels.
        m_togAccount.onValueChanged.AddListener((bool bSelect) => { if (bSelect) { OnAccountClick(); } });

        m_togGame = transform.Find("SelectSet/ToggleGame").GetComponent<Toggle>();
        m_togGame.onValueChanged.AddListener((bool bSelect) => { if (bSelect) { OnGameClick(); } });

        m_tfAccountPanel = transform.Find("Account");
        m_tfGamePanel = transform.Find("ScrollView/Viewport/Content/Game");

        UnityEngine.Transform tfAudioBk = transform.Find("ScrollView/Viewport/Content/Game/Audio/AudioBkCheckBox");
        if (tfAudioBk != null)
        {
            Button btnMusic = tfAudioBk.GetComponent<Button>();
            btnMusic.onClick.AddListener(OnClickAudioBk);
        }

        Transform tfAudioSound = transform.Find("ScrollView/Viewport/Content/Game/Audio/AudioSoundCheckBox");
        if (tfAudioSound != null)
        {
            Button btnSound = tfAudioSound.GetComponent<Button>();
            btnSound.onClick.AddListener(OnClickAudioSound);
        }

        m_tfAudioBkCheck = transform.Find("ScrollView/Viewport/Content/Game/Audio/AudioBkCheckBox/Check");
        m_tfAudioSoundCheck = transform.Find("ScrollView/Viewport/Content/Game/Audio/AudioSoundCheckBox/Check");


        Transform tfBtnContinuitySpray = transform.Find("ScrollView/Viewport/Content/Game/Btn/ContinuitySpray");
        if (tfBtnContinuitySpray != null)
        {
            Button btnSound = tfBtnContinuitySpray.GetComponent<Button>();
            btnSound.onClick.AddListener(OnClickContinuitySpray);
        }
        m_tfContinuitySprayCheck = transform.Find("ScrollView/Viewport/Content/Game/Btn/ContinuitySpray/Check");

        // 账户界面
        m_inputAccount = m_tfAccountPanel.Find("InputAccount").GetComponent<InputField>();
        m_inputPassword = m_tfAccountPanel.Find("InputPassword").GetComponent<InputField>();

        m_btnReg = m_tfAccountPanel.Find("ButtonRegist").GetComponent<Button>();
        m_btnReg.onClick.AddListener(OnRegister);

        m_btnModify = m_tfAccountPanel.Find("ButtonModify").GetComponent<Button>();
        m_btnModify.onClick.AddListener(OnModify);

        m_btnLogOff = m_tfAccountPanel.Find("ButtonLogOff").GetComponent<Button>();
        m_btnLogOff.onClick.AddListener(OnLogOff);

        // The account panel starts hidden; the game panel is the default view.
        m_tfAccountPanel.gameObject.SetActive(false);

        m_ddVoiceSetting = transform.Find("ScrollView/Viewport/Content/Game/Voice/Dropdown").GetComponent<Dropdown>();
        m_ddVoiceSetting.onValueChanged.AddListener(ClickVoiceSettingDropdown);
        m_ddTeamSetting = transform.Find("ScrollView/Viewport/Content/Game/TeamInvite/Dropdown").GetComponent<Dropdown>();
        m_ddTeamSetting.onValueChanged.AddListener(ClickTeamSettingDropdown);
    }

    /// <summary>
    /// 取消
    /// </summary>
    void Cancel()
    {
        SetEnable(false);
    }

    void OnAccountClick()
    {
        m_tfAccountPanel.gameObject.SetActive(true);
        m_tfGamePanel.gameObject.SetActive(false);
        RefreshAccount();
    }

    #region "账户"
    public void RefreshAccount()
    {
        m_inputAccount.text = AccountInfoMgr.Instance().AccountID;

        // Guest and platform logins can register a bound phone account but cannot change a
        // password, so the password field is blanked. Any other login mode shows the stored
        // password and allows changing it.
        if (AccountInfoMgr.Instance().LoginModel == GameDefine.LOGIN_TAG_GUEST)
        {
            m_btnReg.interactable = true;
            m_btnModify.interactable = false;
            m_inputPassword.text = string.Empty;
        }
        else if (AccountInfoMgr.Instance().LoginModel == GameDefine.LOGIN_TAG_PLATFORM)
        {
            m_btnReg.interactable = true;
            m_btnModify.interactable = false;
            m_inputPassword.text = string.Empty;
        }
        else
        {
            m_btnReg.interactable = false;
            m_btnModify.interactable = true;
            m_inputPassword.text = AccountInfoMgr.Instance().MemberPwd;
        }
    }

    void OnRegister()
    {
        RegisterPhonePanel.Instance().SetDoBind(true);
        RegisterPhonePanel.Instance().SetEnable(true);
        RegisterPhonePanel.Instance().SetOperType(0);
    }

    void OnModify()
    {
        ModifyPanel.Instance().SetEnable(true);
    }

    /// <summary>
    /// 注销
    /// </summary>
    private void OnLogOff()
    {
        // Platform logins also log out through the third-party interface before the server logout
        // request.
        if (AccountInfoMgr.Instance().LoginModel == GameDefine.LOGIN_TAG_PLATFORM)
        {
            ThirdInterFace.Instance().LoginOut();
        }
        ServerMsgMgr.Instance().RequestLogOut();
        SetEnable(false);
    }
    #endregion

    #region "游戏"

    void OnGameClick()
    { 
        m_tfAccountPanel.gameObject.SetActive(false);
        m_tfGamePanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击背景音
    /// </summary>
    void OnClickAudioBk()
    {
        AudioMgr.Instance().MusicMute = !AudioMgr.Instance().MusicMute;
        CheckMusicMute();
    }

    /// <summary>
    /// 刷新
    /// </summary>
    void CheckMusicMute()
    {
        // The check mark is shown when music is not muted.
        m_tfAudioBkCheck.gameObject.SetActive(!AudioMgr.Instance().MusicMute);
    }

    void OnClickAudioSound()
    {
        AudioMgr.Instance().SoundMute = !AudioMgr.Instance().SoundMute;
        CheckSoundMute();
    }

    void CheckSoundMute()
    {
        m_tfAudioSoundCheck.gameObject.SetActive(!AudioMgr.Instance().SoundMute);   
    }

    void OnClickContinuitySpray()
    {
        AccountInfoMgr.Instance().ContinuitySpray = !AccountInfoMgr.Instance().ContinuitySpray;
        CheckContinuitySpray();
    }

    void CheckContinuitySpray()
    {
        // Unlike the audio marks, this mark is shown when the option is on.
        m_tfContinuitySprayCheck.gameObject.SetActive(AccountInfoMgr.Instance().ContinuitySpray);   
    }

    #region 语音聊天设置
    /// <summary>
    /// 刷新
    /// </summary>
    void CheckVoiceType()
    {
        m_ddVoiceSetting.value = (int)AccountInfoMgr.Instance().VoiceListenType;
    }
    void SendTeamInviteType(int key, int value)
    {
        ServerMsgMgr.Instance().SetConfig(key, value);
    }
    void ClickVoiceSettingDropdown(int index)
    {
        // Dropdown index 0 selects open, 1 selects Wi-Fi only and 2 selects closed; any other
        // index leaves the setting unchanged.
        switch (index)
        {
            //免费开放WIFI语音无线
            case 0:
                AccountInfoMgr.Instance().VoiceListenType = eVoiceListenType.eVoiceListenType_Open;
                break;
            //免费开放WIFI语音
            case 1:
                AccountInfoMgr.Instance().VoiceListenType = eVoiceListenType.eVoiceListenType_Wifi;
                break;
            //不开启WIFI语音
            case 2:
                AccountInfoMgr.Instance().VoiceListenType = eVoiceListenType.eVoiceListenType_Close;
                break;
        }
    }
    #endregion

    #region 组队邀请
    void ClickTeamSettingDropdown(int index)
    {
        // Sends the team-invite setting as config key 1 with the dropdown index as its value.
        SendTeamInviteType(1,index);
    }
    public void SetConfigData(List<SetUpData> list)
    {
        m_listData = list;
        if (m_listData.Count == 0)
        {
            m_teamState_Value = 0;
        }

        else
        {
            // Each entry overwrites the previous one, so the last entry in the list decides both
            // the value and the key.
            for (int i = 0; i < m_listData.Count; i++)
            {
                m_teamState_Value = m_listData[i].teamConfigState_value;
                m_teamState_Key = m_listData[i].teamConfigState_key;
            }
        }
        // An empty list resets the dropdown to option 0.
        m_ddTeamSetting.value = m_teamState_Value;
    }
    #endregion
    #endregion

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);

        if (bEnable)
        {
            // Runs first so the panel always opens on the game tab before the check marks are
            // synced.
            SetPanel();
            CheckContinuitySpray();

            CheckMusicMute();
            CheckSoundMute();
            CheckVoiceType();

            // Asks the server for the stored config; the team dropdown shows its current value
            // until new config arrives through SetConfigData.
            ServerMsgMgr.Instance().GetConfig();
        }
    }

    public bool IsEnable()
    {
        // Reads only this object's own active flag; inactive parents are ignored.
        return this.gameObject.activeSelf;
    }

    void SetPanel()
    {
        // The account tab is shown only when SelfPackage is true.
        bool bResult = !ThirdInterFace.Instance().SelfPackage;
        if (bResult)
        {
            m_togAccount.gameObject.SetActive(false);
        }
        else
        {
            m_togAccount.gameObject.SetActive(true);
        }

        // Turning the game toggle on fires its listener, which runs OnGameClick; the panels are
        // also set directly below.
        m_togGame.isOn = true;
        m_togAccount.isOn = false;
        m_tfGamePanel.gameObject.SetActive(true);
        m_tfAccountPanel.gameObject.SetActive(false);
    }

    void Start () {
	
	}
	
	void Update () {
	
	}
}
