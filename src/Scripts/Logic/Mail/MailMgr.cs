/*
 * Holds the current mail list, newest first by creation time, and notifies listeners through two
 * delegates. SetMails and AddMails replace mails by id and raise the info-change delegate once per
 * batch. SetMailState updates one mail and raises the state-change delegate. OpenAllMails only
 * sends requests to the server and changes no local state.
 */
using System.Collections.Generic;

/// <summary>
/// 邮件管理: 收到的邮件, 状态变化, 一键领取
/// </summary>
public class MailMgr
{
    private static MailMgr m_instance = null;
    private List<MailInfo> m_listMails = new List<MailInfo>();

    public delegate void EventMailInfoChange();
    public EventMailInfoChange m_eventMailInfoChange;
    public delegate void EventMailStateChange(ulong nID, eMailState state);
    public EventMailStateChange m_eventMailStateChange;

    public static MailMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new MailMgr();
        }
        return m_instance;
    }

    // 全部邮件 (登录时)
    public void SetMails(List<MailInfo> listMails)
    {
        // Clearing first turns AddMails into a full replace, and the info-change delegate still
        // fires.
        m_listMails.Clear();
        AddMails(listMails);
    }

    // 新到的邮件, 同 ID 的换成新的; 新的排在前面
    public void AddMails(List<MailInfo> listMails)
    {
        for (int i = 0; i < listMails.Count; i++)
        {
            ulong nID = listMails[i].m_nMainID;
            // Any stored mail with the same id is removed first, so an update replaces it instead
            // of duplicating it. An incoming mail in DELETE state therefore just removes the old
            // copy.
            m_listMails.RemoveAll(m => m.m_nMainID == nID);
            if (listMails[i].m_eMailState != eMailState.eMailState_DELETE)
            {
                m_listMails.Add(listMails[i]);
            }
        }
        // Sorts in descending order: times 100, 300, 200 become 300, 200, 100. List.Sort is not
        // stable, so mails with equal times may swap places.
        m_listMails.Sort((x, y) => y.m_uCreateTimeInSec.CompareTo(x.m_uCreateTimeInSec));
        MailInfoChange();
    }

    public List<MailInfo> GetMails()
    {
        return m_listMails;
    }

    public MailInfo GetMail(ulong nID)
    {
        return m_listMails.Find(m => m.m_nMainID == nID);
    }

    // 一封邮件的状态变了; 删除的从列表里去掉
    public void SetMailState(ulong nID, eMailState state)
    {
        MailInfo mi = GetMail(nID);
        if (mi == null)
        {
            return;
        }

        mi.m_eMailState = state;
        if (state == eMailState.eMailState_DELETE)
        {
            // The state is written before removal, so the state-change listeners are told DELETE
            // after the mail is already gone from GetMails.
            m_listMails.Remove(mi);
        }

        if (m_eventMailStateChange != null)
        {
            m_eventMailStateChange(nID, state);
        }
    }

    public void MailInfoChange()
    {
        if (m_eventMailInfoChange != null)
        {
            m_eventMailInfoChange();
        }
    }

    // 一键领取: 有附件没领的都领 (操作 0), 没附件的新邮件标为已读 (操作 2)
    public void OpenAllMails()
    {
        List<ulong> listGet = new List<ulong>();
        List<ulong> listRead = new List<ulong>();
        for (int i = 0; i < m_listMails.Count; i++)
        {
            MailInfo mi = m_listMails[i];
            // A mail with items already in GetReward, or a mail without items that is no longer
            // NEW, goes into neither list.
            if (mi.m_listItems.Count > 0 && mi.m_eMailState != eMailState.eMailState_GetReward)
            {
                listGet.Add(mi.m_nMainID);
            }
            else if (mi.m_listItems.Count == 0 && mi.m_eMailState == eMailState.eMailState_NEW)
            {
                listRead.Add(mi.m_nMainID);
            }
        }

        if (listGet.Count > 0)
        {
            ServerMsgMgr.Instance().OperateMailList(listGet, 0);
        }
        if (listRead.Count > 0)
        {
            ServerMsgMgr.Instance().OperateMailList(listRead, 2);
        }
    }
}
