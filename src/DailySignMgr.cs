/*
 * Holds the seven-day sign-in state: the reward list, today's slot and whether today is signed.
 * InitData fills this from the server and raises m_eventForcesUpdate. HaveSign marks today as
 * signed and raises m_eventSignStateChange. Reset returns to an unsigned state with no data, which
 * NeedNotice treats as nothing to show.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 每日签到: 七天奖励, 今天是第几天, 今天签了没有
/// </summary>
public class DailySignMgr
{
    private static DailySignMgr m_instance = null;

    public delegate void EventSignStateChange(eSignState eState, UInt16 uIndex);
    public EventSignStateChange m_eventSignStateChange;
    public delegate void EventForcesUpdate();
    public EventForcesUpdate m_eventForcesUpdate;

    public int CurDays = 0;                                         // 今天对应的格子 (0 起)
    private eSignState m_eCurState = eSignState.eSignState_may;     // 今天的签到状态
    private bool m_bHasData = false;
    private List<ShowItem> m_listReward = new List<ShowItem>();     // 七天的奖励

    public static DailySignMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new DailySignMgr();
        }
        return m_instance;
    }

    public void Init()
    {
        Reset();
    }

    public void Reset()
    {
        CurDays = 0;
        m_eCurState = eSignState.eSignState_may;
        m_bHasData = false;
        m_listReward.Clear();
    }

    // 服务器的签到数据: 七天奖励, 今天是第几天 (1 起), 今天是否已签 (1 已签)
    public void InitData(List<msg_class.itemdata> listItems, UInt16 uTodaySign, UInt16 uIsSign)
    {
        // The reward list object is cleared and refilled, not replaced, so a list returned earlier
        // by GetListReward sees the new contents.
        m_listReward.Clear();
        for (int i = 0; i < listItems.Count; i++)
        {
            ShowItem item = new ShowItem();
            item.nID = (int)listItems[i].protoid;
            item.nNum = listItems[i].num;
            m_listReward.Add(item);
        }

        // The server's day is 1-based and CurDays is 0-based: day 3 gives 2, and day 0 is clamped
        // to 0. The ushort is promoted to int before the subtraction, so it cannot wrap.
        CurDays = Math.Max(0, uTodaySign - 1);
        // Any value other than 1 counts as not signed.
        m_eCurState = uIsSign == 1 ? eSignState.eSignState_already : eSignState.eSignState_may;
        m_bHasData = true;

        if (m_eventForcesUpdate != null)
        {
            m_eventForcesUpdate();
        }
    }

    // 签到成功: 签的是第几天 (1 起)
    public void HaveSign(UInt16 uDay)
    {
        // Results for any other day are ignored. For example, with CurDays 2, only uDay 3 is
        // accepted.
        if (uDay != CurDays + 1)
        {
            return;
        }

        m_eCurState = eSignState.eSignState_already;
        if (m_eventSignStateChange != null)
        {
            // The event gets the 0-based slot, not the 1-based day it was given.
            m_eventSignStateChange(m_eCurState, (UInt16)CurDays);
        }
    }

    public eSignState GetCurState()
    {
        return m_eCurState;
    }

    public List<ShowItem> GetListReward()
    {
        return m_listReward;
    }

    // 红点: 今天还能签
    public bool NeedNotice()
    {
        // Before InitData, no notice is shown even though the state starts as "may sign".
        return m_bHasData && m_eCurState == eSignState.eSignState_may;
    }
}
