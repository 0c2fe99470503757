/*
 * Keeps a static handle to the wait panel, set when Unity calls Awake.
 */
using UnityEngine;

/// <summary>
/// 等待界面: 显示期间挡住其它界面的操作
/// </summary>
public class WaitPanel : UIPanel
{
    private static WaitPanel m_instance;

    public static WaitPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }
}
