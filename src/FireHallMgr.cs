/*
 * Keeps the room opening times for each mode and the red-packet exchange log. The request methods
 * ask ServerMsgMgr for data. Replies arrive through AddData, which updates or adds an entry by
 * mode and id and raises m_eventDataChange. The log arrives through GetFireChangeData, which
 * stores it and passes it to FireChangeRecordPanel when that panel exists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 火拼大厅: 各模式房间的开放时间 (moneywar_time), 红包兑换记录
/// </summary>
public class FireHallMgr
{
    private static FireHallMgr m_instance = null;
    private List<FireActivety> m_listData = new List<FireActivety>();
    private List<FireChangeRecord> m_listChangeRecord = new List<FireChangeRecord>();

    public delegate void EventDataChange();
    public EventDataChange m_eventDataChange;

    public static FireHallMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new FireHallMgr();
        }
        return m_instance;
    }

    public void Init()
    {
        Reset();
    }

    public void Reset()
    {
        m_listData.Clear();
        m_listChangeRecord.Clear();
    }

    // 向服务器要开放时间
    public void RequestFireData()
    {
        ServerMsgMgr.Instance().MoneyWarTime();
    }

    // 一个房间的开放时间: 同模式同 ID 的换成新的
    public void AddData(FireActivety data)
    {
        // The key is the pair of mode and id, so the same id under two modes makes two entries.
        int nIndex = m_listData.FindIndex(a => a.uModel == data.uModel && a.uID == data.uID);
        if (nIndex >= 0)
        {
            m_listData[nIndex] = data;
        }
        else
        {
            m_listData.Add(data);
        }

        if (m_eventDataChange != null)
        {
            m_eventDataChange();
        }
    }

    // 模式 byModel 下 ID 为 nID 的房间; nID 为 0 时取这个模式的第一个
    public FireActivety GetDataWithModel(byte byModel, int nID)
    {
        for (int i = 0; i < m_listData.Count; i++)
        {
            // With nID 0, any id matches, so the first entry added for that mode is returned.
            if (m_listData[i].uModel == byModel && (nID == 0 || m_listData[i].uID == nID))
            {
                return m_listData[i];
            }
        }
        return null;
    }

    // 记下今天看过生存模式的引导
    public void SetGuide0(string strDate)
    {
        // Stores the given date string under GameDefine.KEY_GUIDEACTIVE0 in PlayerPrefs.
        PlayerPrefs.SetString(GameDefine.KEY_GUIDEACTIVE0, strDate);
    }

    // 向服务器要红包兑换记录
    public void RequestFireChangeData()
    {
        ServerMsgMgr.Instance().RequestExchangeLog();
    }

    // 兑换记录到了: 交给记录面板, 没有记录时给空
    public void GetFireChangeData(List<FireChangeRecord> listRecord)
    {
        // The caller's list is stored as is, not copied.
        m_listChangeRecord = listRecord;
        if (FireChangeRecordPanel.Instance() != null)
        {
            // The panel is updated only when FireChangeRecordPanel.Instance() returns an instance;
            // otherwise the log is only stored.
            FireChangeRecordPanel.Instance().RefreshData(m_listChangeRecord.Count > 0 ? m_listChangeRecord : null);
        }
    }
}
