/*
 * Awake looks up child objects by fixed names and wires the buttons. SetData stores a LeaveMessage
 * and reads the like state from LeaveMessageMgr. RefreshData then fills in the texts, private
 * markers and button visibility by comparing the author, the board owner and the replied-to player
 * with the current player. Clicks only send requests through ServerMsgMgr; the display changes
 * only when RefreshLikeState or SetData is called again. A reply click goes up the hierarchy
 * through SendMessageUpwards.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 留言板上的一条留言: 头像、名字、时间、内容(私密留言只给相关的人看), 回复的原文;
/// 点此条留言回复它; 点赞/取消点赞, 删除(板主或作者), 删除此人的全部留言(板主), 举报(别人的留言)
/// </summary>
public class MessageItem : MonoBehaviour
{
    private LeaveMessage m_data;
    private bool m_bLike = false;

    private Image m_imgIcon;
    private HeadIconItem m_hItem;
    private Text m_textName;
    private Text m_textTime;
    private Text m_textContent;
    private Transform m_tfReply;
    private Text m_textReply;
    private Transform m_tfPrivate;
    private Text m_textLikeNum;
    private Transform m_tfLikeOn;
    private Button m_btnDelete;
    private Button m_btnDeleteAll;
    private Button m_btnReport;

    void Awake()
    {
        // Children are found by name; if one is renamed, Find returns null and the chained
        // GetComponent call throws.
        m_imgIcon = transform.Find("Icon").GetComponent<Image>();
        m_textName = transform.Find("Name").GetComponent<Text>();
        m_textTime = transform.Find("Time").GetComponent<Text>();
        m_textContent = transform.Find("Content").GetComponent<Text>();
        m_tfReply = transform.Find("Reply");
        m_textReply = m_tfReply.Find("Text").GetComponent<Text>();
        m_tfPrivate = transform.Find("Private");

        Button btnLike = transform.Find("Like").GetComponent<Button>();
        btnLike.onClick.AddListener(OnClickLike);
        m_textLikeNum = btnLike.transform.Find("Num").GetComponent<Text>();
        m_tfLikeOn = btnLike.transform.Find("On");

        m_btnDelete = transform.Find("Delete").GetComponent<Button>();
        m_btnDelete.onClick.AddListener(OnClickDelete);
        m_btnDeleteAll = transform.Find("DeleteAll").GetComponent<Button>();
        m_btnDeleteAll.onClick.AddListener(OnClickDeleteAll);
        m_btnReport = transform.Find("Report").GetComponent<Button>();
        m_btnReport.onClick.AddListener(OnClickReport);

        // The Button on the item's own root treats a click on the item as "reply".
        transform.GetComponent<Button>().onClick.AddListener(OnClickReply);
    }

    public void SetData(LeaveMessage data)
    {
        m_data = data;
        // The like state comes from the manager's record of what this player has liked, not from
        // the message itself.
        m_bLike = LeaveMessageMgr.Instance().IsMyFabalousItem(data.strID);
        RefreshData();
    }

    public string GetDataID()
    {
        return m_data == null ? string.Empty : m_data.strID;
    }

    /// <summary>
    /// 自己点赞状态变化: 赞数跟着加减
    /// </summary>
    public void RefreshLikeState(bool bLike)
    {
        // The count changes only when the state really changes, so passing the same state twice
        // does not count twice: 4 likes and true twice gives 5. An unlike stops at 0.
        if (m_data != null && bLike != m_bLike)
        {
            if (bLike)
            {
                m_data.uFabulousNum++;
            }
            else if (m_data.uFabulousNum > 0)
            {
                m_data.uFabulousNum--;
            }
        }
        m_bLike = bLike;
        RefreshLike();
    }

    public void RefreshData()
    {
        if (m_data == null)
        {
            return;
        }
        // These ids decide below what text is readable and which buttons are shown.
        ulong uSelf = AccountInfoMgr.Instance().PlayerID;
        ulong uOwner = LeaveMessageMgr.Instance().CurOwner;
        bool bMine = m_data.uPlayerID == uSelf;

        m_textName.text = m_data.strName;
        m_textTime.text = GameDefine.GetDateTime(m_data.uDate);
        m_tfPrivate.gameObject.SetActive(m_data.bPrivce);

        // 私密留言只有板主、作者和被回复的人能看
        bool bCanRead = !m_data.bPrivce || bMine || uOwner == uSelf || m_data.uReplyPlayID == uSelf;
        // Text the player may not read is replaced by notice string 5103.
        m_textContent.text = bCanRead ? m_data.strContent : NoticeMgr.Instance().GetNoticeString(5103);

        m_tfReply.gameObject.SetActive(m_data.bReply);
        if (m_data.bReply)
        {
            // The reply's own private flag is checked with the same rules as the message.
            bool bCanReadReply = !m_data.bReplyPrivce || bMine || uOwner == uSelf || m_data.uReplyPlayID == uSelf;
            m_textReply.text = "@" + m_data.strReplyName + ":" + (bCanReadReply ? m_data.strReplyContent : NoticeMgr.Instance().GetNoticeString(5103));
        }

        // The head icon item is created once and reused on later refreshes.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imgIcon.transform);
        }
        // The icon value is passed to the head icon item cast to short.
        m_hItem.SetData(m_data.uPlayerID, (short)m_data.uIcon);

        // Delete shows for the author or the board owner. Delete-all shows only to the owner, on
        // other people's messages. Report shows on any message the player did not write.
        m_btnDelete.gameObject.SetActive(bMine || uOwner == uSelf);
        m_btnDeleteAll.gameObject.SetActive(!bMine && uOwner == uSelf);
        m_btnReport.gameObject.SetActive(!bMine);
        RefreshLike();
    }

    private void RefreshLike()
    {
        m_tfLikeOn.gameObject.SetActive(m_bLike);
        m_textLikeNum.text = m_data == null ? "0" : m_data.uFabulousNum.ToString();
    }

    // 所在的留言板开始回复这条留言
    void OnClickReply()
    {
        if (m_data == null)
        {
            return;
        }
        // SendMessageUpwards calls OnInputStart, with the message id, on components of this object
        // and of its ancestors.
        SendMessageUpwards("OnInputStart", m_data.strID);
    }

    void OnClickLike()
    {
        if (m_data == null)
        {
            return;
        }
        // Requests the opposite of the current state; m_bLike and the count change only when
        // RefreshLikeState is called later.
        ServerMsgMgr.Instance().FabulousMessage(m_data.strID, !m_bLike);
    }

    void OnClickDelete()
    {
        if (m_data == null)
        {
            return;
        }
        // The delete request names both the current board owner and the message id.
        ServerMsgMgr.Instance().RequestDelLeaveMessage(LeaveMessageMgr.Instance().CurOwner, m_data.strID);
    }

    void OnClickDeleteAll()
    {
        if (m_data == null)
        {
            return;
        }
        // Targets every message by this message's author, identified by the author's player id.
        ServerMsgMgr.Instance().RequestDelAllMessageWithPlayerID(m_data.uPlayerID);
    }

    void OnClickReport()
    {
        if (m_data == null)
        {
            return;
        }
        // The report names the board owner and the message id.
        ServerMsgMgr.Instance().ComplaintPlayerMessage(LeaveMessageMgr.Instance().CurOwner, m_data.strID);
    }
}
