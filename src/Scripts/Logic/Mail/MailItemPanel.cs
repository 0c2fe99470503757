/*
 * Shows a single mail in a popup, filled by ShowMail. A normal mail gets its text and attached
 * item icons. A mail whose title marks a team invitation instead has its JSON body parsed and
 * shows agree and refuse buttons. The action button, the close button and both invite answers
 * report to the server through ServerMsgMgr.OperateMailList with an operation code and then hide
 * the panel. m_info must be set by ShowMail before any handler runs, and the two team ID fields
 * are filled only on the invite path.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using BestHTTP.JSON;

public class MailItemPanel : UIPanel
{
    Transform m_tfItemParent;
    Transform m_tfButtonFlagHas;
    Transform m_tfButtonFlagNo;
    private MailInfo m_info;
    Text m_textTitle;
    Text m_textContent;
    Button m_btnDo;
    Text m_textFujian;
    Image m_imgSplitLine;

    Button m_btnZDInviteAgree;
    Button m_btnZDInviteRefuse;
    private ulong m_uZhanduiId;
    private ulong m_uZhanduiLeader;

    /// <summary>
    /// Loaded once in Awake; NewUIItem clones it for each attached item.
    /// </summary>
    private UnityEngine.Object m_objItem;

    static MailItemPanel m_instance;

    public static MailItemPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_objItem = Resources.Load("UI/UIItem");

        m_btnDo = transform.Find("ButtonDo").GetComponent<Button>();
        m_btnDo.onClick.AddListener(OnDo);
        m_btnDo.gameObject.SetActive(false);
        m_tfButtonFlagHas = transform.Find("ButtonDo/LabelHasItem");
        m_tfButtonFlagNo = transform.Find("ButtonDo/LabelNoItem");

        Button m_btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        m_btnClose.onClick.AddListener(OnClose);

        m_textTitle = transform.Find("bg/Title").GetComponent<Text>();
        m_textContent = transform.Find("bg/Content").GetComponent<Text>();

        m_tfItemParent = transform.Find("bg/ItemContainer");
        m_textFujian = transform.Find("bg/Text").GetComponent<Text>();
        m_imgSplitLine = transform.Find("bg/Image").GetComponent<Image>();


        m_btnZDInviteAgree = transform.Find("BtnAgreeZDInvite").GetComponent<Button>();
        m_btnZDInviteAgree.onClick.AddListener(AgreeZDInvite);
        m_btnZDInviteAgree.gameObject.SetActive(false);
        m_btnZDInviteRefuse = transform.Find("BtnRefuseZDInvite").GetComponent<Button>();
        m_btnZDInviteRefuse.onClick.AddListener(RefuseZDInvite);
        m_btnZDInviteRefuse.gameObject.SetActive(false);


    }

    /// <summary>
    /// Sends operation 0 for the current mail, then hides the panel; both invite answers also
    /// finish here.
    /// </summary>
    void OnDo()
    {
        List<ulong> listIDs = new List<ulong>();
        listIDs.Add(m_info.m_nMainID);
        ServerMsgMgr.Instance().OperateMailList(listIDs, 0);
        SetEnable(false);
    }

    void OnClose()
    {
        List<ulong> listIDs = new List<ulong>();
        listIDs.Add(m_info.m_nMainID);
        // The code depends only on whether the mail carries items: 1 when it has items, 2 when it
        // has none.
        if (m_info.m_listItems.Count > 0)
        {
            ServerMsgMgr.Instance().OperateMailList(listIDs, 1);
        }
        else
        {
            ServerMsgMgr.Instance().OperateMailList(listIDs, 2);
        }
        // Closing an invite counts as refusing it. After the code chosen above, this sends the
        // refusal and then, through OnDo, operation 0 as well.
        if (m_info.m_strMailTitle == "战队邀请")
        {
            RefuseZDInvite();
        }

        SetEnable(false);
    }

    /// <summary>
    /// Each clone gets a new UIItem component and has its scale reset to one.
    /// </summary>
    private UIItem NewUIItem()
    {
        GameObject obj = Object.Instantiate(m_objItem as GameObject) as GameObject;
        UIItem uiItem = obj.AddComponent<UIItem>();
        uiItem.transform.localScale = Vector3.one;
        return uiItem;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
    }




    private void ShowZDInviteMail(MailInfo mi)
    {
        // Walks the children from last to first and destroys each old item icon; invite mails show
        // no items.
        for (int i = m_tfItemParent.childCount; i > 0; --i)
        {
            Destroy(m_tfItemParent.GetChild(i - 1).gameObject);
        }

        m_btnDo.gameObject.SetActive(false);
        m_textFujian.gameObject.SetActive(false);
        m_btnZDInviteAgree.gameObject.SetActive(true);
        m_btnZDInviteRefuse.gameObject.SetActive(true);

        // The body must be a JSON object with these four keys. The two IDs are parsed as ulong and
        // are sent later by AnswerInvite.
        object decObj = Json.Decode(mi.m_strMailMainInfo);
        Dictionary<string, object> decDic = (Dictionary<string, object>)decObj;
        string zhanduiName = decDic["zhanduiname"].ToString();
        string inviteName = decDic["invitename"].ToString();
        string zhanduiid = decDic["zhanduiid"].ToString();
        string zhanduileader = decDic["zhanduileaderid"].ToString();
        m_uZhanduiId = ulong.Parse(zhanduiid);
        m_uZhanduiLeader = ulong.Parse(zhanduileader);

        m_textContent.text = "<color=#B621EC>" + inviteName + "</color>\n诚邀您加入战队:<color=#2198EC>【" + zhanduiName + "】</color>\n你愿意加入吗？";
    }
    
    private void AgreeZDInvite()
    {
       AnswerInvite(0);
    }

    private void RefuseZDInvite()
    {
        AnswerInvite(1);
    }
    
    /// <param name="answerId">0是同意 1是拒绝</param>
    private void AnswerInvite(ushort answerId)
    {
        ServerMsgMgr.Instance().ZDInviteAnswer(answerId, m_uZhanduiId, m_uZhanduiLeader);
        OnDo();
    }

    public void ShowMail(MailInfo info)
    {
        m_info = info;
        m_textTitle.text = info.m_strMailTitle;
        if (info.m_strMailTitle == "战队邀请")
        {
            ShowZDInviteMail(info);
        }
        else
        {
            ShowNormalMail(info);
        }


        // Both layouts share the action button labels, which are switched by whether the mail
        // carries items.
        if (info.m_listItems.Count>0)
        {
            m_tfButtonFlagHas.gameObject.SetActive(true);
            m_tfButtonFlagNo.gameObject.SetActive(false);
        }else
        {
            m_tfButtonFlagHas.gameObject.SetActive(false);
            m_tfButtonFlagNo.gameObject.SetActive(true);
        }

        SetEnable(true);
    }

    private void ShowNormalMail(MailInfo info)
    {
        m_btnDo.gameObject.SetActive(true);
        m_textFujian.gameObject.SetActive(true);
        m_btnZDInviteAgree.gameObject.SetActive(false);
        m_btnZDInviteRefuse.gameObject.SetActive(false);

        m_textContent.text = info.m_strMailMainInfo;


        for (int i = m_tfItemParent.childCount; i > 0; --i)
        {
            Destroy(m_tfItemParent.GetChild(i - 1).gameObject);
        }

        for (int i = 0; i < info.m_listItems.Count; i++)
        {
            UIItem uiItemIdle = NewUIItem();
            uiItemIdle.transform.SetParent(m_tfItemParent);
            uiItemIdle.transform.localScale = Vector3.one;
            // Icons sit in a single row 180 units apart; for example, the third item is placed at
            // x = 360.
            uiItemIdle.transform.localPosition = new Vector3(180 * i, 0, 0);
            // Each icon gets the item count together with the item data that ItemsMgr returns for
            // the item ID.
            uiItemIdle.SetItemData(info.m_listItems[i].nNum, ItemsMgr.Instance().GetItemData(info.m_listItems[i].nID));

        }
    }
}
