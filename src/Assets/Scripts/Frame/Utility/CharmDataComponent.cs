/*
 * Holds one player's charm data: charm value, total friendliness given, this-week and last-week
 * friendliness rankings, and gift records. Set methods store the lists received from the server
 * and invoke the matching event. AddCharmFriendly applies local gains to this week's ranking,
 * keeping it sorted and at most m_nMaxCharmDataListCount long. GetCharmData and
 * GetServerGiftRecordData only send requests through ServerMsgMgr; results come back through the
 * Set methods. Clear removes only the event subscribers, not the data.
 */
using System;
using System.Collections.Generic;

public class CharmDataComponent
{
    public class CharmFriendly : IComparable
    {
        public ulong m_lPlayerID;
        public ushort m_nIcon;
        public string m_strName;
        public uint m_nFriendly;

        /// <summary>
        /// Orders entries by friendliness, highest first. Equal values still return 1, never 0.
        /// Example: 50 against 30 gives -1, and 30 against 50 gives 1. A wrong argument type is
        /// rethrown as a plain Exception with the same message.
        /// </summary>
        public int CompareTo(object obj)
        {
            try
            {
                int result;
                if (m_nFriendly > ((CharmFriendly)obj).m_nFriendly)
                    result = -1;
                else
                    result = 1;

                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }


    /// <summary>
    /// Length cap applied only when AddCharmFriendly adds a new entry.
    /// </summary>
    private static int m_nMaxCharmDataListCount = 10;       //魅力榜、友爱榜数量

    private ulong m_lPlayerID;                              //玩家ID
    private uint m_nCharm;                                  //魅力值
    private uint m_nSelfToFriendly;                         //给予的友爱值
    private List<CharmFriendly> m_listThisWeekCharmFriendly = new List<CharmFriendly>();
    private List<CharmFriendly> m_listLastWeekCharmFriendly = new List<CharmFriendly>();

    public delegate void EventCharmFriendly(ulong playerID, eCharmListType type);
    public EventCharmFriendly m_eventCharmFriendly;

    public class GiftSingleInfo
    {
        public int m_nGiftID;
        public int m_nGiftCount;
    }

    public class GiftRecordInfo
    {
        public ulong m_lPlayerID;
        public ushort m_nIcon;
        public string m_strName;
        public List<GiftSingleInfo> m_listGifts= new List<GiftSingleInfo>();
        public uint m_giftTime;
    }
    /// <summary>
    /// Stays null until SetGiftRecordData is first called.
    /// </summary>
    private List<GiftRecordInfo> m_listRecordInfos;
    public delegate void EventGiftRecord();
    public EventGiftRecord m_eventGiftRecord;
    public ulong PlayerID
    {
        get { return m_lPlayerID; }
        set { m_lPlayerID = value; }
    }


    public uint Charm
    {
        get { return m_nCharm; }
        set { m_nCharm = value; }
    }

    public uint SelfToFriendly
    {
        get { return m_nSelfToFriendly; }
        set { m_nSelfToFriendly = value; }
    }

    /// <summary>
    /// Returns the stored list object itself, or null for any other list type.
    /// </summary>
    public List<CharmFriendly> GetCharmFriendly(eCharmListType type)
    {
        if (type == eCharmListType.eCharmListType_ThisWeek)
        {
            return m_listThisWeekCharmFriendly;
        }
        else if (type == eCharmListType.eCharmListType_LastWeek)
        {
            return m_listLastWeekCharmFriendly;
        }
        return null;
    }

    //获得信息包
    public void SetCharmFriendly(List<CharmFriendly> listData, uint nCharm, uint nFriendly, eCharmListType type)
    {
        Charm = nCharm;
        SelfToFriendly = nFriendly;

        if (type == eCharmListType.eCharmListType_ThisWeek)
        {
            m_listThisWeekCharmFriendly = listData;
        }
        else if (type == eCharmListType.eCharmListType_LastWeek)
        {
            m_listLastWeekCharmFriendly = listData;
        }
        if (m_eventCharmFriendly != null)
        {
            m_eventCharmFriendly(PlayerID, type);
        }
    }

    public void Clear()
    {
        m_eventCharmFriendly = null;
        m_eventGiftRecord = null;
    }

    //增加魅力值和亲密度
    public void AddCharmFriendly(ulong playerID, uint addCharm, uint addFriendly, ushort icon, string name)
    {
        Charm += addCharm;
        SelfToFriendly += addFriendly;
        bool isExist = false;
        for (int i = 0; i < m_listThisWeekCharmFriendly.Count; ++i)
        {
            if (m_listThisWeekCharmFriendly[i].m_lPlayerID == playerID)
            {
                // An existing entry gains only addFriendly and is re-sorted in place.
                m_listThisWeekCharmFriendly[i].m_nFriendly += addFriendly;
                m_listThisWeekCharmFriendly.Sort();
                isExist = true;
                break;
            }
        }
        if (!isExist)
        {
            CharmFriendly info = new CharmFriendly();
            info.m_lPlayerID = playerID;
            // A new entry starts from the updated running total SelfToFriendly, not from
            // addFriendly.
            info.m_nFriendly = SelfToFriendly;
            info.m_nIcon = icon;
            info.m_strName = name;
            m_listThisWeekCharmFriendly.Add(info);
            m_listThisWeekCharmFriendly.Sort();
            // Sorting comes first, so the removed entry is the lowest. Example: with 10 entries,
            // the 11th is added and sorted, and the lowest one is dropped.
            if (m_listThisWeekCharmFriendly.Count > m_nMaxCharmDataListCount)
            {
                m_listThisWeekCharmFriendly.RemoveAt(m_listThisWeekCharmFriendly.Count- 1);
            }
        }
        if (m_eventCharmFriendly != null)
        {
            m_eventCharmFriendly(PlayerID, eCharmListType.eCharmListType_ThisWeek);
        }
    }

    private int SortList(CharmFriendly obj0, CharmFriendly obj1)
    {
        if (obj0.m_nFriendly > obj1.m_nFriendly)
        {
            return -1;
        }
        return 1;
    }

    //获取魅力榜、友爱榜
    public void GetCharmData(eCharmListType type)
    {
        ServerMsgMgr.Instance().SendGetCharmInfo(PlayerID, (short)type);
    }

    //获取礼物获赠记录
    public void GetServerGiftRecordData()
    {
        ServerMsgMgr.Instance().SendGetGiftList();
    }

    public List<GiftRecordInfo> GetGiftRecordData()
    {
        return m_listRecordInfos;
    }

    /// <summary>
    /// Stores the list object and invokes the gift-record event.
    /// </summary>
    public void SetGiftRecordData(List<GiftRecordInfo> list)
    {
        m_listRecordInfos = list;
        if (m_eventGiftRecord != null)
        {
            m_eventGiftRecord();
        }
    }
}
