/*
 * Shows replies to the player's messages in a scrolling list and pages them in from
 * LeaveMessageMgr. Opening the panel blanks the total, shows the empty flag and requests the
 * newest replies. The manager answers through m_eventInserNewReply, which rebuilds the whole list.
 * Scrolling past the bottom requests the next page, which arrives through m_eventNewReplyData and
 * is appended. Both handlers drop data while the panel is hidden, and both end in RefreshCount,
 * which sets the total and the empty flag from the item list; Awake subscribes the handlers and
 * OnDestroy removes them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 回复我的留言: 打开时拉取最新的回复, 滑到底部时拉取下一段
/// </summary>
public class MessageReplyPanel : UIPanel
{
    private static MessageReplyPanel m_instance;

    Text m_textTotal;
    Transform m_tfItemParent;
    Transform m_tfTemplete;
    Transform m_tfNoneFlag;
    ScrollRect m_sr;
    /// <summary>
    /// True while a next-page request may be sent. Each bottom pull clears it and a 3-second timer
    /// sets it back, so the many scroll events of one drag send a single request.
    /// </summary>
    bool m_bCooled = true;

    List<MessageItem> m_listMessageItem = new List<MessageItem>();

    public static MessageReplyPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textTotal = transform.Find("Count/LabelNum").GetComponent<Text>();

        m_sr = transform.Find("SV0").GetComponent<ScrollRect>();
        m_sr.onValueChanged.AddListener(OnScrollValueChange);
        m_tfItemParent = transform.Find("SV0/Viewport/Content");
        m_tfTemplete = m_tfItemParent.Find("MessageItem");
        // The template stays hidden under Content as the source for clones; NewMessageItem
        // activates each clone.
        m_tfTemplete.gameObject.SetActive(false);
        m_tfNoneFlag = transform.Find("SV0/bg/none");

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });

        LeaveMessageMgr.Instance().m_eventInserNewReply += Refresh;
        LeaveMessageMgr.Instance().m_eventNewReplyData += OnAddReplyData;
    }

    void OnDestroy()
    {
        LeaveMessageMgr.Instance().m_eventInserNewReply -= Refresh;
        LeaveMessageMgr.Instance().m_eventNewReplyData -= OnAddReplyData;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            m_textTotal.text = string.Empty;
            m_tfNoneFlag.gameObject.SetActive(true);
            // The blank total and raised empty flag stay until the reply arrives and RefreshCount
            // corrects them.
            LeaveMessageMgr.Instance().RequestReplyNewData();
        }
    }

    void OnScrollValueChange(Vector2 v2)
    {
        if (!m_bCooled)
        {
            return;
        }
        // normalizedPosition.y falls below 0 only when the content is dragged past its bottom, so
        // this fires on an overscroll deeper than the threshold.
        if (v2.y < -GameDefine.SCROLL_DETA)
        {
            m_bCooled = false;
            Timer.Instance().AddTimer(3.0f, false, () => { m_bCooled = true; }, eTimerType.eTimerType_Normal);

            // With 20 items shown and a total of 35, the next page is requested; at 35 of 35 a
            // notice is shown instead.
            if ((ulong)m_listMessageItem.Count < LeaveMessageMgr.Instance().GetTotalReplyMeCount())
            {
                LeaveMessageMgr.Instance().RequestReplyNextData();
            }
            else
            {
                NoticeMgr.Instance().Notice(5104);
            }
        }
    }

    MessageItem NewMessageItem()
    {
        GameObject go = GameObject.Instantiate(m_tfTemplete.gameObject) as GameObject;
        go.SetActive(true);
        go.transform.SetParent(m_tfItemParent);
        go.transform.localScale = Vector3.one;
        return go.AddComponent<MessageItem>();
    }

    //首次拉取或有新回复: 刷新全部
    void Refresh(List<LeaveMessage> listData)
    {
        // Data that arrives while the panel is hidden is dropped; the next SetEnable(true)
        // requests it again.
        if (!gameObject.activeSelf)
        {
            return;
        }

        // Existing items are reused by index and only missing ones are cloned, so 3 items and 5
        // replies clone 2.
        for (int i = 0; i < listData.Count; i++)
        {
            if (i >= m_listMessageItem.Count)
            {
                m_listMessageItem.Add(NewMessageItem());
            }
            m_listMessageItem[i].gameObject.SetActive(true);
            m_listMessageItem[i].SetData(listData[i]);
        }
        // Surplus items are removed from the end so RemoveAt never shifts an index still to be
        // visited; 5 items and 3 replies destroy item 4, then item 3.
        for (int i = m_listMessageItem.Count - 1; i >= listData.Count; i--)
        {
            GameObject.Destroy(m_listMessageItem[i].gameObject);
            m_listMessageItem.RemoveAt(i);
        }
        RefreshCount();
    }

    //拉取到下一段回复: 添加在后面
    void OnAddReplyData(List<LeaveMessage> listData)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }

        // Next-page replies always get new clones appended after the current items; nothing is
        // reused or removed.
        for (int i = 0; i < listData.Count; i++)
        {
            MessageItem item = NewMessageItem();
            item.SetData(listData[i]);
            m_listMessageItem.Add(item);
        }
        RefreshCount();
    }

    void RefreshCount()
    {
        m_textTotal.text = LeaveMessageMgr.Instance().GetTotalReplyMeCount().ToString();
        // The empty flag follows the items on screen, not the server total.
        m_tfNoneFlag.gameObject.SetActive(m_listMessageItem.Count <= 0);
        for (int i = 0; i < m_listMessageItem.Count; i++)
        {
            m_listMessageItem[i].RefreshData();
        }
    }
}
