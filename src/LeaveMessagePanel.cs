/*
 * Runs the message board panel for the current account's player. It shows that player's messages
 * as MessageItem rows cloned from a hidden template, and sends new messages or replies through
 * ServerMsgMgr. LeaveMessageMgr owns the data: the panel subscribes to its events in Start,
 * rebuilds rows when data changes, appends rows when a further page arrives, and updates a row's
 * like state. SetEnable has to run before the list is used, because it sets the player ID that
 * every handler filters on and requests the first data. Overdragging the list at either end pages
 * or reloads it, limited by a three-second cooldown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class LeaveMessagePanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance() returns the most recently awakened panel and null before any has
    /// awakened.
    /// </summary>
    static LeaveMessagePanel m_instance;
    Text m_textTotalMessage;
    InputField m_input;
    Text m_textPre;
    Button m_btnCancelInput;
    Toggle m_togPrivce;
    Button m_btnSend;
    
    Text m_textOwner;
    Button m_btnViewReply;

    Transform m_tfItemParent;
    Transform m_tfTemplete;
    ScrollRect m_sr;
    ScrollRectHelper m_srHelp;

    /// <summary>
    /// Last typed or sent text; cleared after a send and when the panel is disabled.
    /// </summary>
    string m_strInput;
    /// <summary>
    /// Mirrors the privacy toggle; a private send skips the shared send cooldown in OnSend.
    /// </summary>
    bool m_bPrivce;
    /// <summary>
    /// ID of the message being replied to; empty means OnSend creates a new message instead of a
    /// reply.
    /// </summary>
    string m_strReplyID = String.Empty;
    /// <summary>
    /// Owner of the board being shown; set from the account in SetEnable and compared with event
    /// arguments so that events for other players are ignored.
    /// </summary>
    ulong m_uPlayerID;
    Transform m_tfNoneFlag;

    /// <summary>
    /// Row pool in display order; after Refresh, row i shows listData[i].
    /// </summary>
    List<MessageItem> m_listMessageItem = new List<MessageItem>();
    /// <summary>
    /// False during the three-second window started by DoCD, which blocks further scroll-triggered
    /// loads.
    /// </summary>
    bool m_bCooled = true;

    public static LeaveMessagePanel Instance()
    {
        return m_instance;
    }

	void Awake () 
    {
        m_instance = this;
        m_textTotalMessage = transform.Find("Count/LabelNum").GetComponent<Text>();
        m_textOwner = transform.Find("Count/OwnerName").GetComponent<Text>();
        m_input = transform.Find("Operator/InputField").GetComponent<InputField>();
        m_input.characterLimit = GameDefine.LIMIT_SEND_NUM;
        m_textPre = transform.Find("Operator/InputField/PreText").GetComponent<Text>();
        m_textPre.gameObject.SetActive(false);
        m_input.onEndEdit.AddListener(OnInputEnd);
        m_input.onValueChanged.AddListener(OnInputChange);
        m_btnCancelInput = transform.Find("Operator/InputField/ButtonCanel").GetComponent<Button>();
        m_btnCancelInput.onClick.AddListener(CancelInput);
        m_togPrivce = transform.Find("Operator/Privacy").GetComponent<Toggle>();
        m_togPrivce.onValueChanged.AddListener(OnPrivce);
        // The toggle starts hidden; OnSend and SetEnable still reset it, so its state does not
        // carry over between sends.
        m_togPrivce.gameObject.SetActive(false);
        m_btnSend = transform.Find("Operator/ButtonSend").GetComponent<Button>();
        m_btnSend.onClick.AddListener(OnSend);
        m_tfNoneFlag = transform.Find("SV0/bg/none");

        m_sr = transform.Find("SV0").GetComponent<ScrollRect>();
        m_sr.onValueChanged.AddListener(OnScrollValueChange);
        m_srHelp = m_sr.transform.GetComponent<ScrollRectHelper>();

        m_tfItemParent = transform.Find("SV0/Viewport/Content");
        m_tfTemplete = m_tfItemParent.Find("MessageItem");
        // The template stays inactive as the prototype; NewMessageItem clones it and activates
        // each clone.
        m_tfTemplete.gameObject.SetActive(false);

        m_btnViewReply = transform.Find("Count/ButtonViewReply").GetComponent<Button>();
        m_btnViewReply.onClick.AddListener(OnClickViewMyReply);

        // Pre-builds NUM_SCROLLSIGMENT hidden rows so the first Refresh can reuse them instead of
        // instantiating.
        for (int i = 0; i < GameDefine.NUM_SCROLLSIGMENT; i++)
        {
            MessageItem item = NewMessageItem();
            item.gameObject.SetActive(false);
            m_listMessageItem.Add(item);
        }
	}

    /// <summary>
    /// Starts the cooldown; the timer fires once after 3 seconds (non-repeating) and re-enables
    /// scroll loading.
    /// </summary>
    void DoCD()
    {
        m_bCooled = false;
        Timer.Instance().AddTimer(3.0f, false,
            delegate()
            {
                m_bCooled = true;
            }
            , eTimerType.eTimerType_Normal);
    }

    /// <summary>
    /// v2 is the ScrollRect normalized position, where y is 1 at the top and 0 at the bottom;
    /// values beyond those ends appear while the content is dragged elastically past its limits.
    /// </summary>
    void OnScrollValueChange(Vector2 v2)
    {
        if (!m_bCooled)
            return;
		// Overdrag below the bottom loads the next page unless every message is already shown, in
		// which case a notice appears instead; for example, 20 rows and a total count of 20 leave
		// nothing to fetch.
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
        else if (v2.y >= 1.0)
        {
            // At the top, a content offset below -50 means the list is pulled down, which reloads
            // the current data from the manager instead of requesting more.
            if (m_sr.content.localPosition.y < -50)
            {
                DoCD();
                m_srHelp.ShowLoadingInfo();
                Refresh(LeaveMessageMgr.Instance().GetPlayerLeaveMessages(m_uPlayerID));
            }
        }
	}

    void OnClickViewMyReply()
    {
        MessageReplyPanel.Instance().SetEnable(true);
    }

    /// <summary>
    /// Only the owner viewing their own board reacts; the first row whose data ID matches gets its
    /// like state updated and the search stops.
    /// </summary>
    void OnMyFabulousChange(string strID, bool bLike)
    {
        if (LeaveMessageMgr.Instance().CurOwner != AccountInfoMgr.Instance().PlayerID)
            return;

        for (int i = 0; i < m_listMessageItem.Count; i++)
        {
            if (m_listMessageItem[i].GetDataID() == strID)
            {
                m_listMessageItem[i].RefreshLikeState(bLike);
                break;
            }
        }
    }

    void OnSend()
    {
        m_strInput = m_input.text;
        // Public sends share LeaveMessageMgr's cooldown: while it runs, a notice is shown and
        // nothing is sent. Private sends bypass it.
        if (!m_bPrivce)
        {
            if (LeaveMessageMgr.Instance().IsInCD())
            {
                NoticeMgr.Instance().Notice(5107);
                return;
            }
            LeaveMessageMgr.Instance().DoCD();
        }
        // A reply needs the original message to pass on its author, privacy flag, name and text;
        // if the message is not found, nothing is sent but the input is still cleared below.
        if (m_strReplyID != String.Empty && m_strReplyID != string.Empty)
        {
            LeaveMessage lt = LeaveMessageMgr.Instance().GetLeaveMessage(m_uPlayerID,m_strReplyID);
            if (lt != null)
            {
                ServerMsgMgr.Instance().ReplyMessage(lt.uPlayerID, m_bPrivce, lt.bPrivce, m_strReplyID, lt.strName, lt.strContent, m_strInput);
            }
        }
        else
        {
            ServerMsgMgr.Instance().CreateNewMessage(m_uPlayerID, m_bPrivce, m_strInput);
        }
        
        // Resets all input state so the next send starts as a new public message.
        m_togPrivce.isOn = false;
        m_bPrivce = false;
        m_strInput = String.Empty;
        m_strReplyID = String.Empty;
        m_input.text = String.Empty;
        m_btnCancelInput.gameObject.SetActive(false);
    }

    void OnPrivce(bool bSelect)
    {
        m_bPrivce = bSelect;
    }

    /// <summary>
    /// Checks only the newest character; if CheckSingleChar rejects it, it is cut off and the
    /// shorter text is written back to the field. Example: "ab" followed by a space becomes "ab".
    /// </summary>
    void OnInputChange(string str)
    {   
        if (str == String.Empty || str == string.Empty)
        {
            return;
        }
        int nlength = str.Length;
        char c = str[nlength - 1];
        if (CheckSingleChar(c))
        {
            str = str.Substring(0, nlength - 1);
            m_input.text = str;
        }

        // The cancel button appears on any change; the prefix label shows only when the remaining
        // text is empty, as right after a reply is started.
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
	/// Drops both the text and any pending reply target and restores the normal length limit, so
	/// the next send is a new message.
	/// </summary>
	void CancelInput()
	{				
		m_input.text = String.Empty;
        m_strReplyID = String.Empty;
        m_input.DeactivateInputField();
        m_btnCancelInput.gameObject.SetActive(false);
        m_input.characterLimit = GameDefine.LIMIT_SEND_NUM;
	}
    /// <summary>
    /// Keeps the typed text and clears the reply prefix label, but leaves m_strReplyID as it is, so
    /// a following send is still a reply.
    /// </summary>
    void OnInputEnd(string str)
    {
        m_strInput = str;
        m_textPre.text = String.Empty;
        m_input.characterLimit = GameDefine.LIMIT_SEND_NUM;
    }

    /// <summary>
    /// Starts a reply to message strID. A private message is refused unless the current player
    /// wrote it or is its reply target, and a reply target of 0 lets anyone reply. On refusal the
    /// reply ID is cleared again.
    /// </summary>
    void OnInputStart(string strID)
    {
        m_strReplyID = strID;
        LeaveMessage lm = LeaveMessageMgr.Instance().GetLeaveMessage(m_uPlayerID,strID);
        if (lm.bPrivce && AccountInfoMgr.Instance().PlayerID != lm.uPlayerID && AccountInfoMgr.Instance().PlayerID != lm.uReplyPlayID && lm.uReplyPlayID != 0)
        {
            NoticeMgr.Instance().Notice(5103);
            m_strReplyID = String.Empty;
            return;
        }

        // The "@name:" prefix appears only in the label; it is not part of the sent text.
        string sPrez = "@"+ lm.strName + ":";

        m_textPre.text = sPrez;
        m_input.ActivateInputField();
        // Replies use their own length limit; CancelInput and OnInputEnd restore the normal one.
        m_input.characterLimit = GameDefine.LIMIT_REPLY_NUM;
        m_input.text = String.Empty;

        // Waits until the end of the frame, then runs OnInputChange so the prefix label and cancel
        // button match the emptied field.
        StartCoroutine(OnStartInputEvent());
    }

    IEnumerator OnStartInputEvent()
    {
        yield return new WaitForEndOfFrame();
        OnInputChange(m_input.text);
    }

	void Start () 
    {
        // Subscribed in Start and removed in OnDestroy, so events arrive even while the panel is
        // inactive; Refresh and OnAddNewData check activeSelf themselves.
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

    void Update()
    {
    }

    /// <summary>
    /// Enabling switches the panel to the account's own board, starts the scroll cooldown so
    /// scroll-triggered loads are ignored for three seconds, and requests fresh data, which arrives
    /// through the manager's events. Disabling clears pending input state.
    /// </summary>
    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            m_srHelp.JudgeBottomShowOrHide();
            m_tfNoneFlag.gameObject.SetActive(true);
            m_uPlayerID = AccountInfoMgr.Instance().PlayerID;
            DoCD();
            m_textTotalMessage.text = string.Empty;
            m_togPrivce.isOn = false;
            m_textOwner.text = AccountInfoMgr.Instance().Name + "的留言板";
            LeaveMessageMgr.Instance().RequestPlayerNewData();
            m_btnCancelInput.gameObject.SetActive(false);
        }
        else
        {
            m_strInput = String.Empty;
            m_bPrivce = false;
            m_strReplyID = String.Empty;
        }
    }

    MessageItem NewMessageItem()
    {
        // Clones the inactive template, activates the clone under the content parent, resets its
        // scale to 1 after reparenting, and attaches a new MessageItem component.
        GameObject go = GameObject.Instantiate(m_tfTemplete.gameObject) as GameObject;
        go.gameObject.SetActive(true);
        go.transform.SetParent(m_tfItemParent);
        go.transform.localScale = UnityEngine.Vector3.one;
        MessageItem item = go.AddComponent<MessageItem>();
        return item;
    }

    /// <summary>
    /// Maps listData onto the row pool: existing rows are reused in order, missing rows are created
    /// and surplus rows destroyed. Example: 10 rows and 12 messages reuse 10 and add 2; 10 rows and
    /// 4 messages reuse 4 and destroy 6. An inactive panel or a null list leaves everything
    /// unchanged.
    /// </summary>
    public void Refresh(List<LeaveMessage> listData)
    {
        if (!transform.gameObject.activeSelf)
            return;
        if (listData == null)
            return;

        m_textTotalMessage.text = LeaveMessageMgr.Instance().GetCurTotoalCount().ToString();

        int allCount = m_listMessageItem.Count;
        int i = 0;
        for (; i < listData.Count; i++)
        {   
            if (i < allCount)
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

        // RemoveRange runs after the loop so indexes stay valid while destroying; an empty
        // listData removes every row and turns on the none flag.
        if (i < allCount)
        {
            for (int n = i; n < allCount; n++)
            {
                GameObject.Destroy(m_listMessageItem[n].gameObject);
            }
            m_listMessageItem.RemoveRange(i, allCount - i);
        }

        m_tfNoneFlag.gameObject.SetActive(m_listMessageItem.Count <= 0);
        StartCoroutine(ShowData());
	}

    /// <summary>
    /// Reloads the full list for the current owner when the event concerns the player being shown.
    /// </summary>
    void OnDataChange(ulong uPlayerID)
    {
        if (uPlayerID != m_uPlayerID)
            return;
        Refresh(LeaveMessageMgr.Instance().GetPlayerLeaveMessages(LeaveMessageMgr.Instance().CurOwner));
    }

    /// <summary>
    /// Appends one new row per entry and leaves existing rows untouched, which suits paged data;
    /// listData must not be null.
    /// </summary>
    void OnAddNewData(ulong uPlayerID, List<LeaveMessage> listData)
    {
        if (!transform.gameObject.activeSelf)
            return;
        if (uPlayerID != m_uPlayerID)
            return;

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
    /// By the end of the frame, layout has placed the rows, so the bottom indicator and each row's
    /// displayed content can be updated.
    /// </summary>
    IEnumerator ShowData()
    {
        yield return new WaitForEndOfFrame();
        m_srHelp.JudgeBottomShowOrHide();
        int i = 0;
        while (i < m_listMessageItem.Count)
        {
            m_listMessageItem[i].RefreshData();
            ++i;
        }
    }

    /// <summary>
    /// Returns true for a character to reject: anything that is not a letter, digit, underscore or
    /// punctuation, such as a space or a symbol like '+'.
    /// </summary>
    bool CheckSingleChar(char c)
    {
        bool bResult = false;

        if (Char.IsLetter(c) || Char.IsNumber(c) || c == '_' || Char.IsPunctuation(c))
        { }
        else
            bResult = true;

        return bResult;
    }
}
