/*
 * Popup for an incoming team invitation. RefreshNotice opens it with the inviter and team names
 * and stores the team and leader ids. The accept and refuse buttons send those ids back to the
 * server with an answer code, then close the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZDInvitePanel : UIPanel
{
    private static ZDInvitePanel m_instance = null;

    Button m_btnClose = null;
    Button m_btnOK = null;
    Button m_btnNO = null;
    Text m_textNotice = null;

    /// <summary>
    /// Set by RefreshNotice and read by AnswerInvite; they keep the values from the last invitation
    /// shown.
    /// </summary>
    ulong m_uZhanduiId = 0;
    ulong m_uZhanduiLeader = 0;

    public static ZDInvitePanel Instance()
    {
        return m_instance;
    }

	void Awake()
    {
        m_instance = this;

        m_btnClose = transform.Find("BackGround/BtnClose").GetComponent<Button>();
        m_btnClose.onClick.AddListener(() => { Close(); });

        m_textNotice = transform.Find("BackGround/ContentImage/Text").GetComponent<Text>();

        m_btnOK = transform.Find("BackGround/BtnOK").GetComponent<Button>();
        m_btnOK.onClick.AddListener(AcceptZDInvite);

        m_btnNO = transform.Find("BackGround/BtnNO").GetComponent<Button>();
        m_btnNO.onClick.AddListener(RefuseZDInvite);

    }

    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
    }

    /// <summary>
    /// 刷新通知面板
    /// </summary>
    /// <param name="playerName">队长名字</param>
    /// <param name="zdName">战队名称</param>
    /// <param name="zdId">战队Id</param>
    /// <param name="zdLeader">战队队长Id</param>
    public void RefreshNotice(string playerName, string zdName, ulong zdId,ulong zdLeader)
    {
        SetEnable(true);
        m_uZhanduiId = zdId;
        m_uZhanduiLeader = zdLeader;
        // Rich-text color tags highlight the leader name and the team name.
        m_textNotice.text = "<color=#3DFFE7FF>" + playerName + "</color> 诚邀您加入 <color=#E7FF0EFF>" + zdName + "</color>,你愿意吗？";
    }

    void AcceptZDInvite()
    {
        // Answer code 0 is sent for accept and 1 for refuse.
        AnswerInvite(0);
    }

    void RefuseZDInvite()
    {
        AnswerInvite(1);
    }

    void AnswerInvite(ushort answerId)
    {
        ServerMsgMgr.Instance().ZDInviteAnswer(answerId, m_uZhanduiId, m_uZhanduiLeader);
        SetEnable(false);
    }

    void Close()
    {
        // The close button only hides the panel; no answer is sent.
        SetEnable(false);
    }

}
