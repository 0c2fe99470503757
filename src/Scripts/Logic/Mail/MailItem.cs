/*
 * Shows one row of the mail list. SetMailID looks the mail up in MailMgr, positions the row by its
 * list index, and sets the title, remaining time and state flags; a click opens the mail in
 * MailItemPanel. SetIndex has to run before SetMailID for the position to use the right index.
 * ChangeState can also be called on its own later to refresh just the flags.
 */
using UnityEngine;
using UnityEngine.UI;
using BestHTTP.JSON;

public class MailItem : MonoBehaviour
{

    Transform tfFlagNew;
    Transform tfFlagOpend;
    Transform tfFlagHasItem;
    Text m_textTitle;
    Text m_textLeftTime;

    /// <summary>
    /// 指的是邮件列表的下标
    /// </summary>
    int m_nIndex;
    /// <summary>
    /// Zero until SetMailID runs; OnClickItem and GetMailID use it to find the mail again.
    /// </summary>
    ulong m_nMailID;
    void Awake()
    {
        tfFlagNew = transform.Find("State/Flag0");
        tfFlagOpend = transform.Find("State/Flag1");
        tfFlagHasItem = transform.Find("State/Flag2");
        m_textTitle = transform.Find("Title").GetComponent<Text>();

        m_textLeftTime = transform.Find("LeftTime").GetComponent<Text>();

        Button btn = transform.GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            OnClickItem();
        });
    }

    public void SetIndex(int nIndex)
    {
        m_nIndex = nIndex;
    }

    public void SetMailID(ulong nID)
    {
        m_nMailID = nID;
        MailInfo mi = MailMgr.Instance().GetMail(nID);
        // When no mail exists for the ID the row is hidden, and its position, title and time text
        // are left as they were.
        if (mi == null)
        {
            ChangeState(eMailState.eMailState_DELETE);
            return;
        }

        Vector3 v = transform.localPosition;
        // Rows are 130 units apart going downward; for example, index 3 gives y = -390.
        v.y = -130 * m_nIndex;
        transform.localPosition = v;

        ChangeState(mi.m_eMailState);
        m_textTitle.text = mi.m_strMailTitle;

        // Shows whole days when at least one day remains, otherwise whole hours. For example,
        // 90000 s shows 1 day and 7200 s shows 2 hours. A value of zero leaves the previous text
        // in place.
        if (mi.m_uDelTimeInSec > 0)
        {
            ulong timeLeft = mi.m_uDelTimeInSec;
            ulong hoursZheng = timeLeft/60/60/24;
            ulong hoursYu = (timeLeft/60/60)%24;
            if (hoursZheng >0)
            {
                m_textLeftTime.text = hoursZheng + "天";
            }else
            {
                m_textLeftTime.text = hoursYu + "小时";
            }
              
        }

    }

    void OnClickItem()
    {
        MailInfo  mi = MailMgr.Instance().GetMail(m_nMailID);
        if (mi != null)
        {
            MailItemPanel.Instance().ShowMail(mi);
        }
    }

    public ulong GetMailID()
    {
        return m_nMailID;
    }

    public void ChangeState(eMailState state)
    {
        // Every flag is cleared first so that each state shows only its own flags; the row is
        // reactivated unless the state is DELETE.
        gameObject.SetActive(true);
        tfFlagNew.gameObject.SetActive(false);
        tfFlagOpend.gameObject.SetActive(false);
        tfFlagHasItem.gameObject.SetActive(false);
        switch (state)
        {
            case eMailState.eMailState_NEW:
                {
                    tfFlagNew.gameObject.SetActive(true);
                    // Looks the mail up again to read its item list, so in the NEW state m_nMailID
                    // must belong to an existing mail.
                    MailInfo mi = MailMgr.Instance().GetMail(m_nMailID);
                    if (mi.m_listItems.Count > 0)
                    {
                        tfFlagHasItem.gameObject.SetActive(true);
                    }
                }
                break;
            case eMailState.eMailState_READ_NO_DELETE:
                {
                    tfFlagOpend.gameObject.SetActive(true);
                }
                break;
            case eMailState.eMailState_OPEN_NOGETITEM:
                {
                    tfFlagOpend.gameObject.SetActive(true);
                    tfFlagHasItem.gameObject.SetActive(true);
                }
                break;
            case eMailState.eMailState_DELETE:
                {
                    gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

}
