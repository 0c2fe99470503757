/*
 * Quit confirmation panel whose Awake stores this instance for Instance(), wires ButtonOK to
 * Application.Quit, and wires ButtonCancel to hide the panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 退出游戏的确认界面
/// </summary>
public class QuitPanel : UIPanel
{
    private static QuitPanel m_instance;

    public static QuitPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        Button btnOK = transform.Find("ButtonOK").GetComponent<Button>();
        btnOK.onClick.AddListener(() =>
        {
            // Has no effect when running in the Unity editor.
            Application.Quit();
        });

        Button btnCancel = transform.Find("ButtonCancel").GetComponent<Button>();
        btnCancel.onClick.AddListener(() =>
        {
            SetEnable(false);
        });
    }
}
