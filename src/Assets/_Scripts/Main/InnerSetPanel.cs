/*
 * In-game settings dialog with sound and music toggles, continue and close buttons, and an exit
 * button. The toggles are kept as the inverse of AudioMgr's mute flags: a change writes the flag,
 * and each show or hide reads it back through Refresh. The exit button is hidden in one room type
 * unless the player is observing. Pressing it either leaves observer mode or opens a confirmation
 * whose accept action asks the server to leave the room.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏内的设置界面
/// </summary>
public class InnerSetPanel : UIPanel
{

    private static InnerSetPanel m_instance;                     // 保存唯一的静态实例

    private Toggle m_tgSound;                                    // 声音的Toggle
    private Toggle m_tgMusic;                                    // 音乐的Toggle
    private Button m_btnExit;                                    // 退出的按钮

    public static InnerSetPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        Transform tfClose = transform.Find("one/ButtonClose");
        Button btnClose = tfClose.GetComponent<Button>();
        // Close and Continue both just hide the panel.
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });

        m_btnExit = transform.Find("one/btnCtrl/ButtonExit").GetComponent<Button>();
        m_btnExit.onClick.AddListener(OnExitClick);

        Transform tfContinue = transform.Find("one/btnCtrl/ButtonContinue");
        Button btnContinue = tfContinue.GetComponent<Button>();
        btnContinue.onClick.AddListener(() =>
        {
            SetEnable(false);
        });

        Transform tfSound = transform.Find("one/ToggleSound");
        m_tgSound = tfSound.GetComponent<Toggle>();
        m_tgSound.onValueChanged.AddListener(OnSoundValueChanged);

        Transform tfMusic = transform.Find("one/ToggleMusic");
        m_tgMusic = tfMusic.GetComponent<Toggle>();
        m_tgMusic.onValueChanged.AddListener(OnMusicValueChanged);
    }


    void Start()
    {
        
    }

        
    void Update()
    {
        
    }

    /// <summary>
    /// 声音选中状态更改
    /// </summary>
    private void OnSoundValueChanged(bool bSelect)
    {
        // A checked toggle means audible, so mute is its negation.
        AudioMgr.Instance().SoundMute = !bSelect;
    }

    /// <summary>
    /// 音乐选中状态更改
    /// </summary>
    private void OnMusicValueChanged(bool bSelect)
    {
        AudioMgr.Instance().MusicMute = !bSelect;
    }

    //每次打开不是隐藏，刷新状态
    override public void SetEnable(bool bEnable)
    {
        // Refresh runs on hide as well as on show, so the toggles always match AudioMgr when the
        // panel next appears.
        base.SetEnable(bEnable);

        Refresh();
    }

    //刷新
    private void Refresh()
    {
        //开关
        m_tgMusic.isOn = !AudioMgr.Instance().MusicMute;
        m_tgSound.isOn = !AudioMgr.Instance().SoundMute;

        // In a ZDMATCH room a player cannot exit from here; an observer of such a room still can.
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_ZDMATCH
            && !ObserverMgr.Instance().InObserver)
        {
            m_btnExit.gameObject.SetActive(false);
        }
        else
        {
            m_btnExit.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 当是退出房间的时候，红包与比赛房间弹出提示框
    /// </summary>
    private void OnExitClick()
    {
        // Observers leave observing straight away, without a confirmation.
        if (ObserverMgr.Instance().InObserver)
        {
            ServerMsgMgr.Instance().ExitObserver();
            SetEnable(false);
            return;
        }

        // Hongbao and shengcun rooms use confirmation text 7004, and every other room uses 7009.
        // Both paths send the same leave request when accepted.
        if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO 
            || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
        {
            SurePanel.Instance().SetInfo(7004, () =>
            {
                ServerMsgMgr.Instance().RequestLeaveRoom();
            });
            // The settings panel closes before the confirmation opens, so the two are not on
            // screen together.
            SetEnable(false);
            SurePanel.Instance().SetEnable(true);
        }
        else
        {
            SurePanel.Instance().SetInfo(7009, () =>
            {
                ServerMsgMgr.Instance().RequestLeaveRoom();
            });
            SetEnable(false);
            SurePanel.Instance().SetEnable(true);
        }
    }

}
