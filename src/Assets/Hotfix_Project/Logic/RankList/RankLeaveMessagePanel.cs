/*
 * Runs the message board for the player picked in the rank list. It is a singleton registered in
 * Awake, with a pool of MessageItem rows cloned from a hidden template. SetEnable(true) takes the
 * player ID from RankPersonInfoMgr, resets the input and asks LeaveMessageMgr for the newest data.
 * The manager's events, subscribed in Start and removed in OnDestroy, then either rebuild the rows
 * or append a page. Dragging past the bottom requests the next page, and dragging past the top
 * rebuilds from cached data. A three-unit timer cooldown throttles these loads. Sending goes
 * through ServerMsgMgr, as a reply when m_strReplyID is set and as a new message otherwise.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class RankLeaveMessagePanel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Instance() returns null until the panel object has woken.
    /// </summary>
    static RankLeaveMessagePanel m_instance;
    Text m_textTotalMessage;
    InputField m_input;
    Text m_textPre;
    Button m_btnCancelInput;
    Toggle m_togPrivce;
    Button m_btnSend;
    Text m_textOwner;
    string m_strInput;
    //是否私密
    bool m_bPrivce;

    ulong m_uPlayerID;

    Transform m_tfItemParent;
    Transform m_tfTemplete;

    ScrollRect m_sr;
    ScrollRectHelper m_srHelp;

    Transform m_tfNoneFlag;

    /// <summary>
    /// Empty means the next send creates a new message. Any other value is the ID of the message
    /// being replied to, and it survives refreshes.
    /// </summary>
    string m_strReplyID = string.Empty;

    List<MessageItem> m_listMessageItem = new List<MessageItem>();
    /// <summary>
    /// True when scroll-triggered loads are allowed. DoCD clears it and a timer sets it back.
    /// </summary>
    bool m_bCooled = true;

    public static RankLeaveMessagePanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        m_textTotalMessage = transform.Find("Count/LabelNum").GetComponent<Text>();
        m_textOwner = transform.Find("Count/OwnerName").GetComponent<Text>();

        m_input = transform.Find("Operator/InputField").GetComponent<InputField>();
        m_input.onEndEdit.AddListener(OnInputEnd);
        m_input.onValueChanged.AddListener(OnInputChange);
        m_textPre = transform.Find("Operator/InputField/PreText").GetComponent<Text>();
        m_textPre.gameObject.SetActive(false);
        m_btnCancelInput = transform.Find("Operator/InputField/ButtonCanel").GetComponent<Button>();
        m_btnCancelInput.onClick.AddListener(CancelInput);
        m_togPrivce = transform.Find("Operator/Privacy").GetComponent<Toggle>();
        m_togPrivce.onValueChanged.AddListener(OnPrivce);
        m_togPrivce.gameObject.SetActive(false);
        m_btnSend = transform.Find("Operator/ButtonSend").GetComponent<Button>();
        m_btnSend.onClick.AddListener(OnSend);
        m_tfNoneFlag = transform.Find("SV0/bg/none");
        m_sr = transform.Find("SV0").GetComponent<ScrollRect>();
        m_sr.onValueChanged.AddListener(OnScrollValueChange);
        m_srHelp = m_sr.transform.GetComponent<ScrollRectHelper>();

        m_tfItemParent = transform.Find("SV0/Viewport/Content");
        m_tfTemplete = m_tfItemParent.Find("MessageItem");
        m_tfTemplete.gameObject.SetActive(false);

        // Pre-creates GameDefine.NUM_SCROLLSIGMENT hidden rows. Refresh reuses them before it
        // clones more.
        for (int i = 0; i < GameDefine.NUM_SCROLLSIGMENT; i++)
        {
            MessageItem item = NewMessageItem();
            item.gameObject.SetActive(false);
            m_listMessageItem.Add(item);
        }
    }
    /// <summary>
    /// Clears the flag and schedules a non-repeating timer of 3 that sets it back, which blocks
    /// OnScrollValueChange until then.
    /// </summary>
    void DoCD()
    {
        m_bCooled = false;
        Timer.Instance().AddTimer(3, false,
        () =>
        {
            m_bCooled = true;
        }, eTimerType.eTimerType_Normal);
    }
    /// <summary>
    /// Values below -SCROLL_DETA mean the list was dragged past its bottom end, and values above 1
    /// + SCROLL_DETA mean it was dragged past the top. At the bottom, a loading request is made
    /// only while the shown rows are fewer than the manager's total; otherwise notice 5104 is
    /// shown. At the top, the rows are rebuilt from cached data. Both paths start the cooldown.
    /// </summary>
    void OnScrollValueChange(Vector2 v2)
    {
        if (!m_bCooled)
        {
            return;
        }
        if (v2.y < -GameDefine.SCROLL_DETA)
        {
            DoCD();
            if ((ulong)m_listMessageItem.Count >= LeaveMessageMgr.Instance().GetCurTotoalCount())
            {
                m_srHelp.NoticeString(NoticeMgr.Instance().GetNoticeString(5104));
            }
            else
            {
                m_srHelp.ShowLoadingInfo();
                LeaveMessageMgr.Instance().RequestPlayerNextData(m_uPlayerID);
            }
        }
        else
        {
            if (v2.y > 1 + GameDefine.SCROLL_DETA)
            {
                DoCD();
                m_srHelp.ShowLoadingInfo();
                Refresh(LeaveMessageMgr.Instance().GetPlayerLeaveMessages(m_uPlayerID));
            }
        }
    }
    /// <summary>
    /// Ignored when the board belongs to the current player. Otherwise only the first row with a
    /// matching ID is updated.
    /// </summary>
    void OnMyFabulousChange(string strID, bool bLike)
    {
        if (LeaveMessageMgr.Instance().CurOwner == AccountInfoMgr.Instance().PlayerID)
        {
            return;
        }
        for (int i = 0; i < m_listMessageItem.Count; i++)
        {
            if (m_listMessageItem[i].GetDataID() == strID)
            {
                m_listMessageItem[i].RefreshLikeState(bLike);
                break;
            }
        }
    }
    /// <summary>
    /// Only public messages go through the manager's send cooldown, and notice 5107 aborts the
    /// send. A reply is sent only if the target message is still cached. If it is not, nothing is
    /// sent, but the input state below is reset anyway.
    /// </summary>
    void OnSend()
    {
        m_strInput = m_input.text;
        if (!m_bPrivce)
        {
            if (LeaveMessageMgr.Instance().IsInCD())
            {
                NoticeMgr.Instance().Notice(5107);
                return;
            }
            LeaveMessageMgr.Instance().DoCD();
        }
        if (m_strReplyID != string.Empty && m_strReplyID != string.Empty)
        {
            LeaveMessage msg = LeaveMessageMgr.Instance().GetLeaveMessage(m_uPlayerID, m_strReplyID);
            if (msg != null)
            {
                ServerMsgMgr.Instance().ReplyMessage(msg.uPlayerID, m_bPrivce, msg.bPrivce, m_strReplyID, msg.strName, msg.strContent, m_strInput);
            }
        }
        else
        {
            ServerMsgMgr.Instance().CreateNewMessage(m_uPlayerID, m_bPrivce, m_strInput);
        }
        m_togPrivce.isOn = false;
        m_bPrivce = false;
        m_strInput = string.Empty;
        m_strReplyID = string.Empty;
        m_input.text = string.Empty;
        m_btnCancelInput.gameObject.SetActive(false);
    }
    /// <summary>
    /// Marking a message private needs at least 1 gold. Otherwise notice 102 is shown and the
    /// toggle is switched back off, which raises this handler again with false.
    /// </summary>
    void OnPrivce(bool bSelect)
    {
        if (AccountInfoMgr.Instance().Gold < 1 && bSelect)
        {
            NoticeMgr.Instance().Notice(102);
            m_togPrivce.isOn = false;
            return;
        }
        m_bPrivce = bSelect;
    }
    /// <summary>
    /// Returns true for characters the input rejects: anything that is not a letter, digit,
    /// underscore or punctuation. A space or a symbol such as '$' is therefore rejected.
    /// </summary>
    bool CheckSingleChar(char c)
    {
        bool bRet = false;
        if (!char.IsLetter(c) && !char.IsNumber(c) && c != '_' && !char.IsPunctuation(c))
        {
            bRet = true;
        }
        return bRet;
    }
    /// <summary>
    /// Only the last character is checked, so typing "hi " trims the field back to "hi". Text
    /// pasted with a rejected character in the middle stays as it is. PreText is hidden while text
    /// remains and shown again when trimming leaves the field empty.
    /// </summary>
    void OnInputChange(string str)
    {
        if (str == string.Empty || str == string.Empty)
        {
            return;
        }
        int index = str.Length;
        char c = str[index - 1];
        if (CheckSingleChar(c))
        {
            str = str.Substring(0, index - 1);
            m_input.text = str;
        }
        m_btnCancelInput.gameObject.SetActive(true);
        if (str.Length > 0)
        {
            m_textPre.gameObject.SetActive(false);
        }
        else
        {
            m_textPre.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Also drops the reply target, so the next send becomes a new message.
    /// </summary>
    void CancelInput()
    {
        m_input.text = string.Empty;
        m_strReplyID = string.Empty;
        m_input.DeactivateInputField();
        m_textPre.gameObject.SetActive(false);
        m_btnCancelInput.gameObject.SetActive(false);
    }
    /// <summary>
    /// Switches back to the send-length limit and blanks the reply prefix once editing ends.
    /// </summary>
    void OnInputEnd(string str)
    {
        m_strInput = str;
        m_textPre.text = string.Empty;
        m_input.characterLimit = GameDefine.LIMIT_SEND_NUM;
    }
    void OnInputStart(string strID)
    {
        m_strReplyID = strID;
        LeaveMessage lg = LeaveMessageMgr.Instance().GetLeaveMessage(m_uPlayerID, strID);
        if (lg == null)
        {
            return;
        }
        if (lg.bPrivce)
        {
            if(AccountInfoMgr.Instance().PlayerID != lg.uPlayerID && AccountInfoMgr.Instance().PlayerID != lg.uReplyPlayID)
            {
                NoticeMgr.Instance().Notice(5103);
                m_strReplyID = string.Empty;
                return;
            }
        }
        string strReplyTo = "@" + lg.strName + ":";
        m_textPre.text = strReplyTo;
        m_input.ActivateInputField();
        m_input.characterLimit = GameDefine.LIMIT_REPLY_NUM;
        m_input.text = string.Empty;

        StartCoroutine(OnStartInputEvent());
    }
    /// <summary>
    /// Runs OnInputChange on whatever text the field holds at the end of the frame. With an empty
    /// field, it returns at once.
    /// </summary>
    IEnumerator OnStartInputEvent()
    {
        yield return new WaitForEndOfFrame();
        OnInputChange(m_input.text);
    }
	/// <summary>
	/// Each subscription here is removed in OnDestroy, so the manager never calls back into a
	/// destroyed panel.
	/// </summary>
	void Start ()
    {
        LeaveMessageMgr.Instance().m_eventMyFabulousChange += OnMyFabulousChange;
        LeaveMessageMgr.Instance().m_eventDataChange += OnDataChange;
        LeaveMessageMgr.Instance().m_eventNewData += OnAddNewData;
    }

    void OnDestroy()
    {
        LeaveMessageMgr.Instance().m_eventMyFabulousChange -= OnMyFabulousChange;
        LeaveMessageMgr.Instance().m_eventDataChange -= OnDataChange;
        LeaveMessageMgr.Instance().m_eventNewData -= OnAddNewData;
    }
	
	void Update () 
	{
	}
    void InitListItem()
    {
        for (int i = 0; i < m_listMessageItem.Count; i++)
        {
            m_listMessageItem[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The owner ID is read before new data is requested, so incoming events match this board. The
    /// "none" marker stays up until rows arrive, and DoCD blocks scroll loads right after opening.
    /// Disabling clears the draft, the private flag and the reply target, but not the field text.
    /// </summary>
    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            InitListItem();
            m_srHelp.JudgeBottomShowOrHide();
            m_uPlayerID = RankPersonInfoMgr.Instance().PlayerID;
            m_tfNoneFlag.gameObject.SetActive(true);
            DoCD();
            m_textTotalMessage.text = string.Empty;
            m_togPrivce.isOn = false;
            m_textPre.gameObject.SetActive(false);
            m_btnCancelInput.gameObject.SetActive(false);
            m_textOwner.text = RankPersonInfoMgr.Instance().Name + "的留言板";
            LeaveMessageMgr.Instance().RequestPlayerNewData();
        }
        else
        {
            m_strInput = string.Empty;
            m_bPrivce = false;
            m_strReplyID = string.Empty;
        }
    }
    /// <summary>
    /// Clones the hidden template under the list content. Resetting the scale to one keeps the copy
    /// at template size after it is parented.
    /// </summary>
    MessageItem NewMessageItem()
    {
        GameObject objItem = Instantiate(m_tfTemplete.gameObject);
        objItem.transform.SetParent(m_tfItemParent);
        objItem.transform.localScale = Vector3.one;
        objItem.gameObject.SetActive(true);
        MessageItem item = objItem.AddComponent<MessageItem>();
        return item;
    }
    public void Refresh()
    {
    }
    /// <summary>
    /// Reuses pooled rows first and clones more when the list is longer. Surplus rows are destroyed
    /// and removed; for example, 10 rows and 4 messages leave rows 0–3 and destroy rows 4–9. A
    /// pending reply is re-run through OnInputStart to recheck access and restore the prefix. The
    /// typed text is saved and put back, because OnInputStart empties it.
    /// </summary>
    public void Refresh(List<LeaveMessage> listData)
    {
        if(listData == null)
        {
            return;
        }
        m_textTotalMessage.text = LeaveMessageMgr.Instance().GetCurTotoalCount().ToString();
        int iItemCount = m_listMessageItem.Count;
        int i = 0;
        for (; i < listData.Count; i++)
        {
            if (i < iItemCount)
            {
                m_listMessageItem[i].gameObject.SetActive(true);
                m_listMessageItem[i].SetData(listData[i]);
            }
            else
            {
                MessageItem item = NewMessageItem();
                item.SetData(listData[i]);
                m_listMessageItem.Add(item);
            }
        }
        if (i < iItemCount)
        {
            for (int x = i; x < iItemCount; x++)
            {
                Destroy(m_listMessageItem[x].gameObject);
            }
            m_listMessageItem.RemoveRange(i, iItemCount - i);
        }
        m_tfNoneFlag.gameObject.SetActive(m_listMessageItem.Count <= 0);
        if (m_strReplyID != string.Empty && m_strReplyID != string.Empty)
        {
            string strText = m_input.text;
            OnInputStart(m_strReplyID);
            m_input.text = strText;
        }
        m_srHelp.JudgeBottomShowOrHide();
        StartCoroutine(ShowData());
    }
    /// <summary>
    /// Events for other players' boards are ignored.
    /// </summary>
    void OnDataChange(ulong uPlayerID)
    {
        if(uPlayerID != m_uPlayerID)
        {
            return;
        }
        Refresh(LeaveMessageMgr.Instance().GetPlayerLeaveMessages(m_uPlayerID));
    }
    /// <summary>
    /// Appends a freshly cloned row per message and leaves the existing rows untouched.
    /// </summary>
    void OnAddNewData(ulong uPlayerID, List<LeaveMessage> listData)
    {
        if (uPlayerID != m_uPlayerID)
        {
            return;
        }
        m_textTotalMessage.text = LeaveMessageMgr.Instance().GetCurTotoalCount().ToString();
        for (int i = 0; i < listData.Count; i++)
        {
            MessageItem item = NewMessageItem();
            item.SetData(listData[i]);
            m_listMessageItem.Add(item);
        }
        m_tfNoneFlag.gameObject.SetActive(m_listMessageItem.Count <= 0);
        StartCoroutine(ShowData());
    }
    /// <summary>
    /// Waits for the end of the frame so layout has settled before the bottom check and each row's
    /// RefreshData.
    /// </summary>
    IEnumerator ShowData()
    {
        yield return new WaitForEndOfFrame();
        m_srHelp.JudgeBottomShowOrHide();
        int i = 0;
        while (i < m_listMessageItem.Count)
        {
            m_listMessageItem[i++].RefreshData();
        }
    }
    /// <summary>
    /// Sets only the ID, with no access check or prefix. The next Refresh sees the non-empty ID and
    /// runs OnInputStart.
    /// </summary>
    public void PreSetReplyID(string strReplyID)
    {
        m_strReplyID = strReplyID;
    }
}
