/*
 * Keeps the red-packet exchange broadcasts received so far, skipping any whose id is already
 * stored. It turns the roll flag on once at least one broadcast is held.
 */
using System.Collections.Generic;

/// <summary>
/// 红包兑换播报: 收到的兑换消息, 按 ID 去重; 有消息后播报开始滚动
/// </summary>
public class ExchangeHongBaoNewMgr
{
    private static ExchangeHongBaoNewMgr m_instance = null;
    private List<ExchangeHongBaoNew> m_listNews = new List<ExchangeHongBaoNew>();

    public bool m_rollMoveToggle = false;       // 播报是否滚动

    public static ExchangeHongBaoNewMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ExchangeHongBaoNewMgr();
        }
        return m_instance;
    }

    public void SetData(List<ExchangeHongBaoNew> listNews)
    {
        for (int i = 0; i < listNews.Count; i++)
        {
            uint uID = listNews[i].id;
            // The check runs against the growing list, so repeats inside one batch are dropped
            // too: ids [5,5,6] add only 5 and 6.
            if (!m_listNews.Exists(n => n.id == uID))
            {
                m_listNews.Add(listNews[i]);
            }
        }
        m_rollMoveToggle = m_listNews.Count > 0;
    }

    // 给出一份拷贝: 播报面板拿新旧两份比较条数, 看有没有新消息
    public List<ExchangeHongBaoNew> GetHBNewsList()
    {
        return new List<ExchangeHongBaoNew>(m_listNews);
    }
}
