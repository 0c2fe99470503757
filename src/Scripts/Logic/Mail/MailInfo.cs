/*
 * One mail: id, state, title, body, create and delete times in seconds, and attached items.
 */
using System.Collections.Generic;

// 邮件
public class MailInfo
{
    public ulong m_nMainID;
    public eMailState m_eMailState;
    public string m_strMailTitle;
    public string m_strMailMainInfo;
    public ulong m_uCreateTimeInSec;
    public ulong m_uDelTimeInSec;
    public List<ShowItem> m_listItems = new List<ShowItem>();
}
