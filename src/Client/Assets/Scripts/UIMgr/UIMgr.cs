/*
 * Collects the UIPanel components under this object and hides or closes them as a group. InitRes
 * fills the stored list and hides every panel in it. CloseAllUI and ResetRes then work only over
 * that list, so a panel added under the root after InitRes is not covered until InitRes runs
 * again.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 界面的显隐管理: 挂在界面根节点上, 管理其下所有的界面 (UIPanel)
/// </summary>
public class UIMgr : MonoBehaviour
{
    private static UIMgr m_instance;

    private List<UIPanel> m_listPanel = new List<UIPanel>();

    public static UIMgr Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }

    /// <summary>
    /// 收集根节点下的界面, 开始时全部隐藏, 由流程需要时再打开
    /// </summary>
    public void InitRes()
    {
        // GetComponentsInChildren with no argument skips inactive children, so a panel that is
        // inactive here is not collected.
        foreach (UIPanel panel in GetComponentsInChildren<UIPanel>())
        {
            // The Contains check keeps a repeated InitRes from adding the same panel twice.
            if (!m_listPanel.Contains(panel))
            {
                m_listPanel.Add(panel);
            }
        }
        for (int i = 0; i < m_listPanel.Count; ++i)
        {
            m_listPanel[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭所有打开的界面 (退出登录)
    /// </summary>
    public void CloseAllUI()
    {
        for (int i = 0; i < m_listPanel.Count; ++i)
        {
            if (m_listPanel[i] != null && m_listPanel[i].gameObject.activeSelf)
            {
                // Only panels that are showing are closed, and they go through SetEnable(false);
                // ResetRes instead deactivates every stored object directly.
                m_listPanel[i].SetEnable(false);
            }
        }
    }

    /// <summary>
    /// 重新开始: 界面回到未打开的状态
    /// </summary>
    public void ResetRes()
    {
        for (int i = 0; i < m_listPanel.Count; ++i)
        {
            if (m_listPanel[i] != null)
            {
                m_listPanel[i].gameObject.SetActive(false);
            }
        }
    }
}
