/*
 * Charge-select panel whose Awake stores this instance for Instance() and wires ButtonClose to
 * hide the panel via SetEnable(false).
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 充值选择界面
/// </summary>
public class ChargeSelectPanel : UIPanel
{
    private static ChargeSelectPanel m_instance;

    /// <summary>
    /// Returns null until the panel's Awake has run.
    /// </summary>
    public static ChargeSelectPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });
    }
}
