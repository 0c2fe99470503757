/*
 * Revive countdown: SetRelive shows the killer's name and the time left, Update counts down by
 * frame time and updates the whole seconds shown, and when the time runs out the panel hides and
 * asks the server to revive once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 复活界面: 显示被谁吃掉, 倒计时结束后请求复活
/// </summary>
public class RelivePanel : UIPanel
{
    private static RelivePanel m_instance;

    Text m_textName;
    Text m_textTime;

    float m_fLeftTime = 0f;

    public static RelivePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textName = transform.Find("Name").GetComponent<Text>();
        m_textTime = transform.Find("Time").GetComponent<Text>();
    }

    public void SetRelive(string strKiller, float fTime)
    {
        m_fLeftTime = fTime;
        m_textName.text = strKiller;
        // Rounds up so the display reads 3 for 2.3 seconds and never shows 0 while time remains.
        m_textTime.text = ((int)System.Math.Ceiling(m_fLeftTime)).ToString();
        SetEnable(true);
    }

    void Update()
    {
        // A count of zero or less means idle. This is also what stops a second revive request
        // after the countdown ends.
        if (m_fLeftTime <= 0f)
        {
            return;
        }

        m_fLeftTime -= Time.deltaTime;
        if (m_fLeftTime > 0f)
        {
            m_textTime.text = ((int)System.Math.Ceiling(m_fLeftTime)).ToString();
            return;
        }

        // Zeroing the time before the request makes the revive fire only once per SetRelive.
        m_fLeftTime = 0f;
        SetEnable(false);
        ServerMsgMgr.Instance().RecoverLife();
    }
}
