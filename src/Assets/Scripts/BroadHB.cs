using UnityEngine;

// 红包广播: 大红包公告从右向左滚动, 一条按次数播完后通知要下一条 (播法与系统广播相同)
public class BroadHB : Broadcast
{
    private static BroadHB m_instanceHB = null;

    public static new BroadHB Instance()
    {
        return m_instanceHB;
    }

    void Awake()
    {
        m_instanceHB = this;
        Init();
    }
}
