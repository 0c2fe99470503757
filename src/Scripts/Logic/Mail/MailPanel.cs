/*
 * Lists mails in a scroll view using a fixed pool of 100 MailItem rows, built once in Awake from a
 * template child. RefreshUI binds the first rows to MailMgr's mails, counts the ones not deleted
 * for the counter and the empty marker, and sizes the content to fit. It runs in Start, each time
 * the panel is shown, and on MailMgr's info change event. The state change event only updates rows
 * bound to the changed mail.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MailPanel : UIPanel
{
    /// <summary>
    /// 邮件列表中显示多少封邮件
    /// </summary>
    const int m_nMailListCount = 100;
    Transform m_tfParent;
    Transform m_tfMailItemTemplate;
    Transform m_tfNoneFlag;
    Text m_textCount;
    static MailPanel m_instance;
    /// <summary>
    /// Filled in Awake; after RefreshUI, row i shows mail i from MailMgr's list.
    /// </summary>
    List<MailItem> m_listMailItems = new List<MailItem>();

    public static MailPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
        Transform tfOpenAll = transform.Find("bg/OpenAllMail");
        Button btnOpenAll = tfOpenAll.GetComponent<Button>();
        btnOpenAll.onClick.AddListener(OnOpenAllMails);

        Button buttonClose = transform.Find("ButtonClose").GetComponent<Button>();
        buttonClose.onClick.AddListener(() =>
        {
            SetEnable(false);
        });

        m_tfParent = transform.Find("bg/Scroll View/Viewport/Content");
        m_tfMailItemTemplate = m_tfParent.Find("MailItemTemplate");
        m_tfNoneFlag = transform.Find("bg/none");

        for (int i = 0; i < m_nMailListCount; i++)
        {
            // Each row is a clone of the template with its pivot at the top, so MailItem's -130
            // per index offset stacks rows downward from the top edge.
            GameObject objMail = GameObject.Instantiate(m_tfMailItemTemplate.gameObject) as GameObject;
            objMail.transform.SetParent(m_tfParent, false);
            objMail.transform.localScale = Vector3.one;
            (objMail.GetComponent<RectTransform>()).pivot = new Vector2(0.5f, 1f);
            MailItem mailItem = objMail.AddComponent<MailItem>();
            // Called with ID 0 before the index is set; the row's visibility depends on what
            // MailMgr returns for that ID.
            mailItem.SetMailID(0);
            mailItem.SetIndex(i);
            m_listMailItems.Add(mailItem);
        }

        m_tfMailItemTemplate.gameObject.SetActive(false);
        m_tfNoneFlag.gameObject.SetActive(false);

        m_textCount = transform.Find("bg/TextCount").GetComponent<Text>();

    }

    void Start()
    {
        RefreshUI();
        // Subscribed here and removed in OnDestroy; removing a new delegate for the same method
        // and instance detaches the one added here.
        MailMgr.Instance().m_eventMailInfoChange += new MailMgr.EventMailInfoChange(EventMailInfoChange);
        MailMgr.Instance().m_eventMailStateChange += new MailMgr.EventMailStateChange(EventMailStateChange);
    }
    void OnDestroy()
    {
        MailMgr.Instance().m_eventMailInfoChange -= new MailMgr.EventMailInfoChange(EventMailInfoChange);
        MailMgr.Instance().m_eventMailStateChange -= new MailMgr.EventMailStateChange(EventMailStateChange);
    }

    void RefreshUI()
    {

        m_tfMailItemTemplate.gameObject.SetActive(false);

        List<MailInfo> list = MailMgr.Instance().GetMails();
        // Mails beyond the pool size are not shown; for example, 130 mails fill all 100 rows.
        int nCount = Mathf.Min (list.Count,m_nMailListCount);
        int validsCount = 0;
        for (int i = 0; i < nCount; i++)
        {
            m_listMailItems[i].SetMailID(list[i].m_nMainID);
            if (list[i].m_eMailState != eMailState.eMailState_DELETE)
            {
                validsCount++;
            }
        }
        m_tfNoneFlag.gameObject.SetActive(validsCount == 0);

        // Fixed maximum that matches the pool size; for example, 12 live mails show "12/100".
        m_textCount.text = (validsCount) + "/100";


        RectTransform rt = m_tfParent.GetComponent<RectTransform>();
        Vector2 sizeDelta = rt.sizeDelta;
        // The height follows MailItem's 130 unit spacing and also counts deleted mails, so 5 bound
        // rows give a height of 650.
        sizeDelta.y = nCount * 130;
        rt.sizeDelta = sizeDelta;
        //摆在顶头
        m_tfParent.localPosition = Vector3.zero;
    }

    void OnOpenAllMails()
    {
        MailMgr.Instance().OpenAllMails();
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            RefreshUI();
        }
    }

    void EventMailInfoChange()
    {
        RefreshUI();
    }

    void EventMailStateChange(ulong nID, eMailState state)
    {
        // Every row bound to the ID is updated, not only the first one found.
        for (int i = 0; i < m_listMailItems.Count; i++)
        {
            if (m_listMailItems[i].GetMailID() == nID)
            {
                m_listMailItems[i].ChangeState(state);
            }
        }
    }

}
