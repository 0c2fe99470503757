/*
 * Leaderboard panel for one rank type. Enabling it asks RankMgr for data, and RankMgr's
 * data-change event drives RefreshData, which fills a pooled list of RankFaceItem rows cloned from
 * a hidden template. RefreshData also records the player's 1-based position. The Go button passes
 * that position to CenterToSelected to scroll the list to the player's row.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class FacescorePanel : UIPanel
{
    /// <summary>
    /// Rank type sent to RankMgr and compared against every data-change notification.
    /// </summary>
    ushort m_uType = 143;

    static FacescorePanel m_instance;
    public FacescorePanel()
    {
    }
    public static FacescorePanel Instance()
    {
        return m_instance;
    }

    Transform m_tfModelCtrl;
    Transform m_tfViewPort;
    Transform m_tfParent;
    Transform m_tfTemplate;
    ScrollRect m_sr;

    Text m_textSelfScore;
    Text m_textSelfRank;

    /// <summary>
    /// 1-based rank of the player in the last data received; 0 means the player is not on the list.
    /// </summary>
    int m_nSelfRank;

    Button m_btnGo;

    List<RankFaceItem> m_listRankItems = new List<RankFaceItem>();

    void Awake()
    {
        m_instance = this;

        Button btnReturn = transform.Find("ButtonBack").GetComponent<Button>();
        btnReturn.onClick.AddListener(delegate() {
            SetEnable(false);
        });

        m_tfModelCtrl = transform.Find("bg/ModelCtrl");
        Toggle tglBox = m_tfModelCtrl.Find("Toggle").GetComponent<Toggle>();
        m_tfModelCtrl.gameObject.SetActive(false);

        m_sr = transform.Find( "bg/Scroll View" ).GetComponent<ScrollRect>();

        m_tfViewPort = m_sr.transform.Find( "Viewport" );

        m_tfParent = transform.Find("bg/Scroll View/Viewport/Content");
        m_tfTemplate = m_tfParent.Find("RankFaceItem");
        // The template stays hidden; only its clones become visible rows.
        m_tfTemplate.gameObject.SetActive(false);

        m_textSelfScore = transform.Find("bg/SelfInfo/TotalNum").GetComponent<Text>();
        m_textSelfRank = transform.Find("bg/SelfInfo/RankNum").GetComponent<Text>();

        m_btnGo = transform.Find("bg/SelfInfo/ButtonGo").GetComponent<Button>();
        m_btnGo.onClick.AddListener(GoToSelfRank);

        // Subscribed in Awake and removed in OnDestroy, so updates arrive even while the panel is
        // hidden; RefreshData filters them by type.
        RankMgr.Instance().m_eventDataChange += RefreshData;
    }

    void Start()
    {
        GameDefine.UIScreenReset(transform);
    }

    void OnDestroy()
    {
        RankMgr.Instance().m_eventDataChange -= RefreshData;
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            RankMgr.Instance().RequestRankData(m_uType);
        }
    }

    void GoToSelfRank()
    {
        // Nothing to scroll to when the player is not ranked.
        if (m_nSelfRank == 0)
        {
            return;
        }
        CenterToSelected(m_nSelfRank);
    }

    RankFaceItem NewRankFaceItem()
    {
        GameObject obj = (GameObject)GameObject.Instantiate(m_tfTemplate.gameObject);
        obj.gameObject.SetActive(true);
        obj.transform.SetParent(m_tfParent);
        // Set after SetParent so that rows keep unit scale under the content node.
        obj.transform.localScale = Vector3.one;
        RankFaceItem item = obj.AddComponent<RankFaceItem>();

        return item;
    }

    public void RefreshData(ushort uType)
    {
        if(m_uType != uType)
        {
            return;
        }
        List<RankDataBase> listData = RankMgr.Instance().GetData(uType);

        // Rows are pooled: all are hidden, the first nNum are reused for the leading entries, and
        // further entries create new rows, so the pool only grows.
        int nNum = m_listRankItems.Count;
        bool bSelfInRank = false;

        for (int i = 0; i < m_listRankItems.Count; i++)
        {
            m_listRankItems[i].gameObject.SetActive(false);
        }

        m_nSelfRank = 0;
        if (null != listData)
        {
            for (int i = 0; i < listData.Count; i++)
            {
                if (i < nNum)
                {
                    m_listRankItems[i].gameObject.SetActive(true);
                    // Assumes every entry of this rank type is a RankFace.
                    m_listRankItems[i].SetData((RankFace)listData[i]);
                }
                else
                {
                    RankFaceItem item = NewRankFaceItem();
                    item.SetData((RankFace)listData[i]);
                    m_listRankItems.Add(item);
                }

                // Position i maps to rank i + 1; for example, the fifth entry shows 5.
                if (listData[i].uRoleID == AccountInfoMgr.Instance().PlayerID)
                {
                    bSelfInRank = true;
                    m_textSelfRank.text = (i + 1).ToString();
                    m_nSelfRank = i + 1;
                }
            }
        }
        if (!bSelfInRank)
        {
            m_textSelfRank.text = "未上榜";
        }

        // The score comes from the local account rather than the rank data, so it is shown even
        // when the player is unranked.
        m_textSelfScore.text = AccountInfoMgr.Instance().m_attr.nFaceScore.ToString();
    }

    void CenterToSelected(int nRank)
    {
        RankFaceItem item = m_listRankItems[nRank - 1];
        RectTransform rtfItem = item.GetComponent<RectTransform>();
        RectTransform rtfPort = m_tfViewPort.GetComponent<RectTransform>();
        // Integer count of rows that fit in the viewport; for example, a 600-high viewport with
        // 100-high rows gives 6.
        int nMaxShowNum = (int)rtfPort.rect.height / (int)rtfItem.rect.height;
        int nIndex = nRank - 1;
        float nNormal = 0f;
        // Rows within the first screen scroll to the top (1), rows in the last screen scroll to
        // the bottom (0), and other rows use a proportional position; for example, index 20 of 50
        // rows gives 1 - 20/50 = 0.6.
        if (nIndex < nMaxShowNum)
        {
            nNormal = 1f;
        }
        else if (nIndex > m_listRankItems.Count - nMaxShowNum)
        {
            nNormal = 0f;
        }
        else
        {
            nNormal = 1 - (float)nIndex / (float)m_listRankItems.Count;
        }
        m_sr.verticalNormalizedPosition = nNormal;
    }
}
