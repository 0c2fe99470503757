/*
 * Runs an exchange panel that shows the player's nHongBao value, the used exchange count against
 * the table's maxtimes, and one HBExchangeItem per stall entry of row 1 of the HbExchange table.
 * Enabling it sends m_newid to the server, rebuilds the items and copies the news list from
 * ExchangeHongBaoNewMgr. Every frame, RollContent moves three ticker rows and a target point
 * upward. A row that passes the top jumps back to the bottom and is refilled from the news list,
 * all three rows sharing m_index. LateUpdate halts the ticker while a row sits near y=0, and
 * attribute events from AccountInfoMgr keep the two texts current.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using msg_class;

public class MyHongBaoPanel : UIPanel 
{       
    /// <summary>
    /// Clones made so far; RefreshPanel reuses clone i for stall i and only creates clones past
    /// this count.
    /// </summary>
    private List<HBExchangeItem> m_listItem = new List<HBExchangeItem>();
    /// <summary>
    /// Both the x step between items and each item's share of the content width.
    /// </summary>
    private const int Item_Width = 260;

    /// <summary>
    /// Help link taken from the table row in RefreshPanel; OnHow opens whatever is stored here.
    /// </summary>
    private string m_strUrl = string.Empty;

    /// <summary>
    /// Assigned in Awake, so Instance() returns null until the panel has woken.
    /// </summary>
    private static MyHongBaoPanel m_instance;
    private Text m_textHongBaoBi;
    private Transform m_tfTemplate;
    private Transform m_tfParent;
    private Text m_textTimes;
    private RectTransform m_rectParentRoll;
    private Transform m_tfRollParent;
    private Transform m_tfRoll_1;
    private Transform m_tfRoll_2;
    private Transform m_tfRoll_3;
    private Transform m_tfTarget;
    private Text m_textRollContent_1;
    private Text m_textRollContent_2;
    private Text m_textRollContent_3;
    private float m_rollSizeDeltaY;
    private float m_rollPosYOffset_1;
    /// <summary>
    /// Negated, this gives the top limit of 80 that a row climbs to before wrapping.
    /// </summary>
    private float m_rollPosYOffset_2 = -80;
    /// <summary>
    /// The bottom position a row or the target point jumps back to; reaching it exactly is what the
    /// wrap checks test for.
    /// </summary>
    private float m_rollPosYOffset_3 = -160;
    private float m_rollSizeDeltaY_2;
    private float m_rollSizeDeltaY_3;

    /// <summary>
    /// Units per second, scaled by Time.deltaTime.
    /// </summary>
    private float rollSpeed = 35f;
    /// <summary>
    /// True means the rows may move; LateUpdate sets it false and a timer callback sets it true
    /// again.
    /// </summary>
    private bool m_bRollPause = true;
    /// <summary>
    /// Latest y of rows 1–3, read by LateUpdate; m_y4 is the target point's y and later takes the
    /// marker values 0 and 50.
    /// </summary>
    private float m_y1;
    private float m_y2;
    private float m_y3;
    private float m_y4;

    /// <summary>
    /// The target point moves only until it first wraps and is never moved again after that.
    /// </summary>
    private bool targetPointMove = true;

    /// <summary>
    /// News count taken at row 1's last wrap and passed with the next news request; it stays 0
    /// until the first wrap.
    /// </summary>
    private uint m_newid ;
    /// <summary>
    /// Shared by all rows: row 1 shows item m_index, row 2 item m_index+1 and row 3 item m_index+2.
    /// </summary>
    private int m_index;
    /// <summary>
    /// Count before the refetch in RollContent, compared with the new count to tell whether the
    /// list changed.
    /// </summary>
    private int m_listLength;

    List<ExchangeHongBaoNew> m_listHBNews = new List<ExchangeHongBaoNew>();

    public static MyHongBaoPanel Instance()
    {
        return m_instance;
    }

    public MyHongBaoPanel()
    {

    }

    void Awake()
    {
        m_instance = this;
        // The template button sits inside the scroll content, so clones share its parent and
        // layout.
        m_tfParent = transform.Find("one/Scroll View/Viewport/Content");
        m_tfTemplate = m_tfParent.Find("ButtonExchange");

        Button btnQuestion = transform.Find("one/ButtonHow").GetComponent<Button>();
        btnQuestion.onClick.AddListener(OnHow);
        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(OnClose);
        Button btnRecord = transform.Find("one/ButtonLog").GetComponent<Button>();
        btnRecord.onClick.AddListener(OnLog);
        m_textHongBaoBi = transform.Find("one/HongBaoBi").GetComponent<Text>();
        m_textTimes = transform.Find("one/LeftTimes").GetComponent<Text>();

        m_rectParentRoll = transform.Find("Roll").GetComponent<RectTransform>();
        m_tfRollParent = transform.Find("Roll/Viewport").transform;
        m_tfRoll_1 = transform.Find("Roll/Viewport/Img1").transform;
        // Rows and target stay hidden until RollContent first fills them.
        m_tfRoll_1.gameObject.SetActive(false);
        m_tfRoll_2 = transform.Find("Roll/Viewport/Img2").transform;
        m_tfRoll_2.gameObject.SetActive(false);
        m_tfRoll_3 = transform.Find("Roll/Viewport/Img3").transform;
        m_tfRoll_3.gameObject.SetActive(false);
        m_tfTarget = transform.Find("Roll/Viewport/TargetPoint").transform;
        m_tfTarget.gameObject.SetActive(false);
        m_textRollContent_1 = transform.Find("Roll/Viewport/Img1/content").GetComponent<Text>();
        m_textRollContent_2 = transform.Find("Roll/Viewport/Img2/content").GetComponent<Text>();
        m_textRollContent_3 = transform.Find("Roll/Viewport/Img3/content").GetComponent<Text>();

        m_rollSizeDeltaY = m_rectParentRoll.sizeDelta.y;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable) 
        {

            // The request goes out before the list is read, so the copy taken below reflects the
            // manager's state at this moment.
            ServerMsgMgr.Instance().ExchangeHongBaoNews(m_newid);

            RefreshPanel ();
            m_listHBNews = ExchangeHongBaoNewMgr.Instance().GetHBNewsList();
            
        }
    }

    void Start()
    {
        GameDefine.UIScreenReset(transform);
        // Removed again in OnDestroy, so the texts only follow attribute changes while the panel
        // exists.
        AccountInfoMgr.Instance().m_eventAttrChange += OnAttrChange;
    }

    void Update()
    {
        RollContent();
    }

    void LateUpdate()
    {
        // Runs after RollContent has moved the rows; a row within one unit of y=0 stops all rows
        // and schedules a callback that lets them move again. The condition is checked, and a
        // callback added, on each frame it holds.
        if (m_y1 > -1 && m_y1 < 1 || m_y2 > -1 && m_y2 < 1 || m_y3 > -1 && m_y3 < 1)
        {
            m_bRollPause = false;
            Timer.Instance().AddTimer(1, false, () =>
            {
                m_bRollPause = true;
            }, eTimerType.eTimerType_Normal);
        }
    }

    /// <summary>
    /// Moves the rows and refills any row that wrapped this frame; it only runs while rolling is
    /// allowed and the manager's m_rollMoveToggle is set.
    /// </summary>
    void RollContent()
    {
        if (m_bRollPause && ExchangeHongBaoNewMgr.Instance().m_rollMoveToggle)
        {
            if (targetPointMove)
            {
                // The target climbs until y reaches 20, then takes the value -160. For example,
                // y=19.5 with dt=0.02 becomes 20.2, and on the next frame it becomes -160.
                m_y4 = m_tfTarget.localPosition.y < 20 ? m_tfTarget.localPosition.y + rollSpeed * Time.deltaTime : m_rollPosYOffset_3; 
                m_tfTarget.localPosition = new Vector3(0, m_y4, 0);
            }

            // Fires once when the target wraps. m_y4 is set to 0, which makes the row 2 and row 3
            // blocks below fill both rows in this same frame.
            if(m_y4 == m_rollPosYOffset_3)
            {
                m_listHBNews = ExchangeHongBaoNewMgr.Instance().GetHBNewsList();
                m_y4 = 0;
                targetPointMove = false;
            }

          
            // Each row climbs by rollSpeed·dt while below 80, then jumps to -160. For example,
            // 79.5 becomes 80.2, and on the next frame it becomes -160. A full pass covers 240
            // units, about 6.9 s.
            m_y1 = m_tfRoll_1.localPosition.y < -m_rollPosYOffset_2 ? m_tfRoll_1.localPosition.y + rollSpeed * Time.deltaTime : m_rollPosYOffset_3;
            m_y2 = m_tfRoll_2.localPosition.y < -m_rollPosYOffset_2 ? m_tfRoll_2.localPosition.y + rollSpeed * Time.deltaTime : m_rollPosYOffset_3;
            m_y3 = m_tfRoll_3.localPosition.y < -m_rollPosYOffset_2 ? m_tfRoll_3.localPosition.y + rollSpeed * Time.deltaTime : m_rollPosYOffset_3;

            m_tfRoll_1.localPosition = new Vector3(0, m_y1, 0);
            m_tfRoll_2.localPosition = new Vector3(0, m_y2, 0);
            m_tfRoll_3.localPosition = new Vector3(0, m_y3, 0);
           
            // Row 1 wrapped this frame; it advances to the next news entry.
            if(m_y1 == m_rollPosYOffset_3)
            {

                m_listLength = m_listHBNews.Count;

                m_listHBNews = ExchangeHongBaoNewMgr.Instance().GetHBNewsList();
                // Remembered for the next SetEnable request.
                m_newid = (uint)m_listHBNews.Count;

                if (m_listHBNews.Count > 0)
                {
                    if (!m_tfRoll_1.gameObject.activeSelf)
                    {
                        m_tfRoll_1.gameObject.SetActive(true);
                    }

                    // An unchanged count steps to the next entry; a changed count restarts from
                    // the first entry.
                    if (m_listLength == m_listHBNews.Count)
                    {
                        m_index++;
                    }
                    else
                    {
                        m_index = 0;
                    }

                    // Wraps past the end. With 5 entries, index 4 steps to 5 and resets to 0.
                    if(m_index > m_listHBNews.Count - 1 || m_index <0)
                    {
                        m_index = 0;
                    }
                    m_textRollContent_1.text = "<color=white>" + m_listHBNews[m_index].roleName + "</color> <color=#ff5f5f>兑换了" + m_listHBNews[m_index].exchangermb + "元</color>";
                }

            }

            // Row 2 is filled on its own wrap or on the one-time initial fill marked by m_y4 == 0.
            if (m_y2 == m_rollPosYOffset_3 || m_y4 == 0)
            {
                if (!m_tfRoll_2.gameObject.activeSelf)
                {
                    m_tfRoll_2.gameObject.SetActive(true);
                }

                if (m_listHBNews.Count > 1)
                {
                    // This keeps m_index+1 in range, and resetting the shared index also shifts
                    // what row 1 shows next. For example, with 3 entries, index 2 resets to 0 and
                    // row 2 shows entry 1.
                    if(m_index > m_listHBNews.Count - 2 )
                    {
                        m_index = 0;
                    }
                    m_textRollContent_2.text = "<color=white>" + m_listHBNews[m_index+1].roleName + "</color> <color=#ff5f5f>兑换了" + m_listHBNews[m_index+1].exchangermb + "元</color>";
                }
            }


            if (m_y3 == m_rollPosYOffset_3 || m_y4 == 0)
            {
                // Refetched before the count check, so the index test and the read use the same
                // list.
                m_listHBNews = ExchangeHongBaoNewMgr.Instance().GetHBNewsList();

                if (!m_tfRoll_3.gameObject.activeSelf)
                {
                    m_tfRoll_3.gameObject.SetActive(true);
                }

                if (m_listHBNews.Count > 2)
                {
                    if (m_index > m_listHBNews.Count - 3)
                    {
                        m_index = 0;
                    }
                    m_textRollContent_3.text = "<color=white>" + m_listHBNews[m_index + 2].roleName + "</color> <color=#ff5f5f>兑换了" + m_listHBNews[m_index + 2].exchangermb + "元</color>";
                }

                // Clears the 0 marker so rows 2 and 3 afterwards refill only on their own wraps.
                m_y4 = 50;
            }

        }
    }

    void OnDestroy()
    {
        AccountInfoMgr.Instance().m_eventAttrChange -= OnAttrChange;
    }

    void RefreshPanel()
    {                     
        m_textHongBaoBi.text = AccountInfoMgr.Instance().m_attr.nHongBao.ToString();     

        // All values on this panel come from table row 1.
        Protohbexchange tableHB = Singleton<ProtoManager>.instance.ProtoHbExchangeTable.get((int)(1));

        m_textTimes.text = AccountInfoMgr.Instance().m_attr.nExchangeTimes + "/" + tableHB.maxtimes;


        RectTransform rectParent = m_tfParent.GetComponent<RectTransform>();
        Vector2 sizeDelta = rectParent.sizeDelta;
        // The content width fits every stall. For example, 4 stalls give 4 × 260 = 1040.
        sizeDelta.x = tableHB.stall.Count * Item_Width;
        rectParent.sizeDelta = sizeDelta;
        // Scrolls the content back to its start on each refresh.
        m_tfParent.localPosition = Vector3.zero;
        m_strUrl = tableHB.urlhelp;


        // The template is active only while clones are made and is hidden again at the end, so it
        // never shows as an item.
        m_tfTemplate.gameObject.SetActive(true);
        int nCount = m_listItem.Count;
        for (int i = 0; i < tableHB.stall.Count; i++)
        { 
            // Existing clones are reactivated and given the new stall id but keep the position
            // they were created at.
            if(i < nCount)
            {
                m_listItem[i].gameObject.SetActive(true);
                m_listItem[i].SetID(tableHB.stall[i]);

            }
            else
            {
                HBExchangeItem item = GetExChangeItem();
                item.SetID(tableHB.stall[i]);

                // A new clone is placed at its slot. For example, stall 2 goes to x=520.
                item.transform.localPosition = new Vector3(i * Item_Width, 0, 0);
                m_listItem.Add(item);
            }
        }

        m_tfTemplate.gameObject.SetActive(false);
    }

    HBExchangeItem GetExChangeItem()
    {
        GameObject objItem = GameObject.Instantiate(m_tfTemplate.gameObject);
        objItem.SetActive(true);
        // Passing false keeps the template's local layout instead of its world position under the
        // new parent.
        objItem.transform.SetParent(m_tfParent, false);
        objItem.transform.localScale = m_tfTemplate.localScale;

        // A fresh HBExchangeItem is added to each clone rather than taken from the template.
        HBExchangeItem item = objItem.AddComponent<HBExchangeItem>();

        return item;
    }

    void OnAttrChange(msg_class.kv msgKV)
    {
        // Only the balance and exchange-count attributes touch this panel; every other key is
        // ignored.
        switch ((ePlayerAttr)msgKV.key)
        {
            case ePlayerAttr.attr_hongbao:
                {
                    m_textHongBaoBi.text = AccountInfoMgr.Instance().m_attr.nHongBao.ToString();
                    break;
                }
            case ePlayerAttr.attr_exchange_times:
                {
                    Protohbexchange tableHB = Singleton<ProtoManager>.instance.ProtoHbExchangeTable.get((int)(1));
                    m_textTimes.text = AccountInfoMgr.Instance().m_attr.nExchangeTimes + "/" + tableHB.maxtimes;
                    break;
                }
            default:
                break;
        }
    }
    void OnHow()
    {
        // Opens the link stored by the last RefreshPanel.
        Application.OpenURL(m_strUrl);
    }
    void OnLog()
    {
        FireChangeRecordPanel.Instance().SetEnable(true);
    }
    void OnClose()
    {
        SetEnable(false);
    }
}
