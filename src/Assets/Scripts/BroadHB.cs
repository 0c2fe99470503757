/*
 * Shows big red-envelope notices on the Broadcast scrolling bar, with its own static instance,
 * after turning a "name|amount" string into a coloured sentence.
 */
using UnityEngine;

// 红包广播: 大红包公告从右向左滚动, 一条按次数播完后通知要下一条 (播法与系统广播相同)
public class BroadHB : Broadcast
{
    private static BroadHB m_instanceHB = null;

    // 大红包公告: "玩家名|元宝数" 拆开来播 (说法与房间里的红包公告相同)
    private const string StrBigHB = "恭喜玩家<color=#3DFFE7FF>{0}</color>获得了<color=#E7FF0EFF>{1}</color>个元宝";

    public static new BroadHB Instance()
    {
        return m_instanceHB;
    }

    void Awake()
    {
        m_instanceHB = this;
        Init();
    }

    public override void BroadString(string strNotice, int nRepet)
    {
        // Needs at least one '|'; text after a second '|' is dropped.
        string[] parts = strNotice.Split('|');
        base.BroadString(string.Format(StrBigHB, parts[0], parts[1]), nRepet);
    }
}
