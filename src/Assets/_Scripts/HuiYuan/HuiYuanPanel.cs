/*
 * Member-info sub-panel that keeps the last instance to wake as a static singleton and shows or
 * hides itself by toggling its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 会员信息的显示面板
/// </summary>
public class HuiYuanPanel : SubPanel
{
    /// <summary>
    /// Set in Awake, so Instance() returns null until a panel has woken.
    /// </summary>
    private static HuiYuanPanel m_instance;                     // 保存唯一的静态实例

    public static HuiYuanPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }

    public override void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
    }

        
    void Start()
    {
        
    }

        
    void Update()
    {
        
    }

    public override void RefreshUsedFlag()
    {
    }
}
