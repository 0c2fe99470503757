/*
 * Tracks the daily wish: today's reward and whether it has been claimed, tomorrow's candidate list
 * and chosen index, and the cost of a refresh. InitData sets all of it and raises m_eventUpdate.
 * TommrowSelectChanged and SelectListChanged raise m_eventSelectListChange, and HaveGetReward
 * raises m_eventCurStateChange.
 */
using System.Collections.Generic;
using msg_class;

/// <summary>
/// 每日祝福: 今天的祝福奖励, 明天的三选一, 刷新的花费
/// </summary>
public class DailyWishMgr
{
    private static DailyWishMgr m_instance = null;

    public delegate void EventWishOperate();
    public EventWishOperate m_eventSelectListChange;     // 明天的可选列表或选择变了
    public EventWishOperate m_eventCurStateChange;       // 今天的奖励状态变了
    public EventWishOperate m_eventUpdate;               // 全部刷新

    public int TodayReward = 0;             // 今天的祝福奖励物品 (0 没有)
    public int TodayRewardNum = 0;
    public bool HasReceive = false;         // 今天的奖励已领
    public int TommrowSelect = 0;           // 明天选了第几个 (1 起, 0 没选)
    public int RefreshCost = 0;             // 刷新可选列表的花费

    private List<ShowItem> m_listSelect = new List<ShowItem>();

    public static DailyWishMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new DailyWishMgr();
        }
        return m_instance;
    }

    public void Init()
    {
        Reset();
    }

    public void Reset()
    {
        TodayReward = 0;
        TodayRewardNum = 0;
        HasReceive = false;
        TommrowSelect = 0;
        RefreshCost = 0;
        m_listSelect.Clear();
    }

    // 服务器的祝福数据: 今天的奖励, 明天的可选, 是否已领, 明天选的第几个, 刷新花费
    public void InitData(itemdata wishItem, List<itemdata> listPool, ushort uIsGet, ushort uSelectID, ushort uRefreshGold)
    {
        // The item's protoid becomes TodayReward; 0 is read as "no reward" by NeedNotice.
        TodayReward = (int)wishItem.protoid;
        TodayRewardNum = wishItem.num;
        // Only the value 1 counts as received.
        HasReceive = uIsGet == 1;
        TommrowSelect = uSelectID;
        RefreshCost = uRefreshGold;
        SetSelectList(listPool);

        if (m_eventUpdate != null)
        {
            m_eventUpdate();
        }
    }

    // 明天的祝福选好了
    public void TommrowSelectChanged(ushort uSelectID)
    {
        TommrowSelect = uSelectID;
        if (m_eventSelectListChange != null)
        {
            m_eventSelectListChange();
        }
    }

    // 明天的可选列表刷新了
    public void SelectListChanged(List<itemdata> listPool)
    {
        SetSelectList(listPool);
        // The choice is cleared because its index referred to the old list.
        TommrowSelect = 0;
        if (m_eventSelectListChange != null)
        {
            m_eventSelectListChange();
        }
    }

    // 今天的奖励领到了
    public void HaveGetReward()
    {
        HasReceive = true;
        if (m_eventCurStateChange != null)
        {
            m_eventCurStateChange();
        }
    }

    public List<ShowItem> GetSelectList()
    {
        // Returns the internal list itself. SetSelectList clears and refills this same object, so
        // a held reference sees later changes.
        return m_listSelect;
    }

    // 红点: 今天有奖励没领
    public bool NeedNotice()
    {
        // With no reward (0), no notice is shown even if HasReceive is false.
        return TodayReward != 0 && !HasReceive;
    }

    void SetSelectList(List<itemdata> listPool)
    {
        // Each ShowItem gets only an id and a count; its exchange and price fields keep their
        // defaults.
        m_listSelect.Clear();
        for (int i = 0; i < listPool.Count; i++)
        {
            ShowItem item = new ShowItem();
            item.nID = (int)listPool[i].protoid;
            item.nNum = listPool[i].num;
            m_listSelect.Add(item);
        }
    }
}
