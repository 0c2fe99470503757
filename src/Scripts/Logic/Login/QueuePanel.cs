/*
 * Login queue panel. RefreshNum opens it and shows the waiting count, and the quit button leaves
 * the queue and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 登录排队界面: 显示前面排队的人数, 可退出排队
/// </summary>
public class QueuePanel : UIPanel
{
    private static QueuePanel m_instance;

    Text m_textNum;

    public static QueuePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textNum = transform.Find("Num").GetComponent<Text>();

        Button btnQuit = transform.Find("ButtonQuit").GetComponent<Button>();
        btnQuit.onClick.AddListener(() =>
        {
            ServerMsgMgr.Instance().QuitQueue();
            SetEnable(false);
        });
    }

    public void RefreshNum(int nNum)
    {
        // Each count update opens the panel, so no separate open call is needed.
        SetEnable(true);
        m_textNum.text = nNum.ToString();
    }
}
