/*
 * A lazily created singleton holding three charm lists. Each setter replaces its list with the one
 * it is given, then raises the matching event if one is assigned, so the UI can read the list
 * through its getter. The events are plain public delegate fields, so assigning one replaces
 * earlier listeners.
 */
using System.Collections.Generic;

/// <summary>
/// 送礼排行数据: 本周魅力榜, 上周魅力榜, 魅力名人堂
/// </summary>
public class GiftRankingDataMgr
{
    // 本周魅力榜的一行
    public class CharmThisWeekSingleData
    {
        public ulong m_lPlayerID;
        public string m_strName;
        public ushort m_nHeadIcon;
        public uint m_nCharmValue;
    }

    private static GiftRankingDataMgr m_instance = null;
    private List<CharmThisWeekSingleData> m_listThisWeekCharm = new List<CharmThisWeekSingleData>();
    private List<msg_class.thirdrank> m_listLastWeekCharm = new List<msg_class.thirdrank>();
    private List<msg_class.firstrank> m_listHallOfFameCharm = new List<msg_class.firstrank>();

    public delegate void EventThisWeekReceive();
    /// <summary>
    /// All three events share this delegate type despite its name.
    /// </summary>
    public EventThisWeekReceive m_eventThisWeekReceive;
    public EventThisWeekReceive m_eventLastWeekReceive;
    public EventThisWeekReceive m_eventHallOfFameReceive;

    public static GiftRankingDataMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GiftRankingDataMgr();
        }
        return m_instance;
    }

    public void SetThisWeekCharm(List<CharmThisWeekSingleData> listData)
    {
        // Keeps the caller's list itself, not a copy; later changes to that list show through the
        // getter.
        m_listThisWeekCharm = listData;
        if (m_eventThisWeekReceive != null)
        {
            m_eventThisWeekReceive();
        }
    }

    public List<CharmThisWeekSingleData> GetThisWeekCharm()
    {
        return m_listThisWeekCharm;
    }

    public void SetLastWeekCharm(List<msg_class.thirdrank> listData)
    {
        m_listLastWeekCharm = listData;
        if (m_eventLastWeekReceive != null)
        {
            m_eventLastWeekReceive();
        }
    }

    public List<msg_class.thirdrank> GetLastWeekCharm()
    {
        return m_listLastWeekCharm;
    }

    public void SetHallOfFameCharm(List<msg_class.firstrank> listData)
    {
        m_listHallOfFameCharm = listData;
        if (m_eventHallOfFameReceive != null)
        {
            m_eventHallOfFameReceive();
        }
    }

    public List<msg_class.firstrank> GetHallOfFameCharm()
    {
        return m_listHallOfFameCharm;
    }

    public void Clear()
    {
        // Swaps in new empty lists rather than clearing the old ones, so lists returned earlier
        // keep their rows; no event is raised.
        m_listThisWeekCharm = new List<CharmThisWeekSingleData>();
        m_listLastWeekCharm = new List<msg_class.thirdrank>();
        m_listHallOfFameCharm = new List<msg_class.firstrank>();
    }
}
