/*
 * Panel singleton: Awake stores the most recently awakened instance, and Instance() returns null
 * until then.
 */
using UnityEngine;

/// <summary>
/// 充值结果查询中的等待界面, 支付结果或服务器的充值结果到来时关闭
/// </summary>
public class QueryWaitPanel : UIPanel
{
    private static QueryWaitPanel m_instance;

    public static QueryWaitPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }
}
