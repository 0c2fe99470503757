/*
 * Drives a Unity leaderboard panel from three selectors: model, rank category and child period.
 * The selectors are packed into one numeric rank key. RequestRank sends that key to RankMgr.
 * RefreshData is subscribed to RankMgr's data-change event; it drops keys that don't match the
 * current selection. Matching keys are drawn either into a fixed pool of RankItem rows, or into a
 * team (ZD) list whose items are rebuilt from a template on each history refresh. Awake must run
 * before SetEnable, because it finds every widget and builds the row pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;

public class RankPanel : UIPanel
{
    /// <summary>
    /// Count of pooled rows built in Awake. It is also the multiplier for the model part of the
    /// rank key.
    /// </summary>
    private const int m_nRankCount = 100;

    /// <summary>
    /// Filled once in Awake with one RankItem per row. Refreshes only toggle and rewrite these
    /// rows, never add to the list.
    /// </summary>
    private List<RankItem> m_listRankItems = new List<RankItem>();

    /// <summary>
    /// Row height, used both for row offsets in Awake and for the scroll content height in each
    /// refresh.
    /// </summary>
    private const float fItemHeight = 147f;
    /// <summary>
    /// Set in Awake, so Instance returns null until some RankPanel has woken.
    /// </summary>
    private static RankPanel m_instance;

    private Transform m_tfParent;
    private Transform m_tfTemplate;
    private Transform m_tfNormalRank;
    private Transform m_tfZDHistoryRank;
    private Transform m_tfZDHistoryRankItem;
    private GameObject m_objZDHisItem;
    private RectTransform m_rtZDHistoryRankItem;
    private GridLayoutGroup m_glgZDHistoryRankItem;
    private Transform m_tfNormalTitle;
    private Transform m_tfZDTitle;

    private Toggle m_tgModel1;
    private Toggle m_tgModel2;

    private Toggle m_tgRank1;
    private Toggle m_tgRank2;
    private Toggle m_tgRank3;
    private Toggle m_tgRank4;

    private Toggle m_tgChild1;
    private Toggle m_tgChild2;
    private Toggle m_tgChild3;
    private Text m_textChildInfo1;
    private Text m_textChildInfo2;
    private Text m_textChildInfo3;

    private Text m_textTitleAdd;
    private Text m_textTitleTotal;
    private Transform m_tfTitileGrade;
    private Transform m_tfNoneFlag;

    private Text m_textTitleRank;
    private Text m_textMyRank;

    /// <summary>
    /// These three fields are the current selection, combined into the rank key as model*100 +
    /// rank*10 + child. Their initial values match the toggles switched on in Awake.
    /// </summary>
    private ushort m_uCtrlModel = (ushort)CtrlModel.SINGLE;
    private ushort m_uCtrlRank = (ushort)CtrlRank.GRADE;
    private ushort m_uCtrlChild = (ushort)CtrlChild.CURRENT;

    public static RankPanel Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        // Both content views start hidden; RefreshChildTitle later shows one of them through
        // SetZDSeasonContent.
        m_instance = this;

        m_tfNormalRank = this.transform.Find("one/Scroll View").transform;
        m_tfNormalRank.gameObject.SetActive(false);
        m_tfZDHistoryRank = this.transform.Find("one/ZDHistoryRank").transform;
        m_tfZDHistoryRank.gameObject.SetActive(false);
        m_tfZDHistoryRankItem = transform.Find("one/ZDHistoryRank/RankContent/ScrollView/Viewport/Content");
        // Child 0 of the history content is the item template. It stays hidden and is never
        // destroyed, since the history refresh only deletes children from index 1.
        m_objZDHisItem = m_tfZDHistoryRankItem.GetChild(0).gameObject;
        m_objZDHisItem.gameObject.SetActive(false);
        m_tfZDHistoryRankItem.gameObject.SetActive(false);
        m_rtZDHistoryRankItem = m_tfZDHistoryRankItem.GetComponent<RectTransform>();
        m_glgZDHistoryRankItem = m_tfZDHistoryRankItem.GetComponent<GridLayoutGroup>();

        m_tfNormalTitle = transform.Find("one/Title/NormalTitle").transform;
        m_tfZDTitle = transform.Find("one/Title/ZDTitle").transform;
        m_textTitleRank = transform.Find("one/MyRank/RankText").GetComponent<Text>();
        m_textMyRank = transform.Find("one/MyRank/Text").GetComponent<Text>();
        var button = transform.Find("ButtonBack").GetComponent<Button>();
        // The back button only hides the panel; the selection fields keep their values for the
        // next SetEnable.
        button.onClick.AddListener(delegate ()
        {
            SetEnable(false);
        });        
        m_tgModel1 = transform.Find("CtrlModel/ToggleSingle").GetComponent<Toggle>();
        // Each toggle handler ignores deselect events and a reselect of the value already held, so
        // switching tabs sends one request and clicking the active tab sends none.
        m_tgModel1.onValueChanged.AddListener((bool bSelected) =>
        {
            if (bSelected)
            {
                if (m_uCtrlModel == (ushort)CtrlModel.SINGLE)
                {
                    return;
                }
                m_uCtrlModel = (ushort)CtrlModel.SINGLE;
                RequestRank();
            }
        });
        // Setting isOn here can fire the handler, but it returns early because the field already
        // holds SINGLE. So Awake sends no request.
        m_tgModel1.isOn = true;
        // Both model toggles are hidden, so the model stays at its initial value unless changed
        // elsewhere.
        m_tgModel1.gameObject.SetActive(false);
        m_tgModel2 = transform.Find("CtrlModel/ToggleGroup").GetComponent<Toggle>();
        m_tgModel2.onValueChanged.AddListener((bool bSelected) =>
        {
            if (bSelected)
            {
                if (m_uCtrlModel == (ushort)CtrlModel.GROUP)
                {
                    return;
                }
                m_uCtrlModel = (ushort)CtrlModel.GROUP;
                RequestRank();
            }
        });
        m_tgModel2.isOn = false;
        m_tgModel2.gameObject.SetActive(false);
        // Rank handlers call RefreshChildInfo before RequestRank, which resets the child to
        // CURRENT. A new category is therefore always requested for its current period.
        m_tgRank1 = transform.Find("one/CtrlRank/Toggle0").GetComponent<Toggle>();
        m_tgRank1.onValueChanged.AddListener((bool bSelected) =>
        {
            if (bSelected)
            {
                if (m_uCtrlRank == (ushort)CtrlRank.GRADE)
                {
                    return;
                }
                m_uCtrlRank = (ushort)CtrlRank.GRADE;
                RefreshChildInfo();
                RequestRank();
            }
        });
        m_tgRank1.isOn = true;
        m_tgRank2 = transform.Find("one/CtrlRank/Toggle1").GetComponent<Toggle>();
        m_tgRank2.onValueChanged.AddListener((bool bSelected) =>
        {
            if (bSelected)
            {
                if (m_uCtrlRank == (ushort)CtrlRank.HONOR)
                {
                    return;
                }
                m_uCtrlRank = (ushort)CtrlRank.HONOR;
                RefreshChildInfo();
                RequestRank();
            }
        });
        m_tgRank2.isOn = false;

        m_tgRank3 = transform.Find("one/CtrlRank/Toggle2").GetComponent<Toggle>();
        m_tgRank3.onValueChanged.AddListener((bool bSelected) =>
        {
            if (bSelected)
            {
                if (m_uCtrlRank == (ushort)CtrlRank.FIGHT)
                {
                    return;
                }
                m_uCtrlRank = (ushort)CtrlRank.FIGHT;
                RefreshChildInfo();
                RequestRank();
            }
        });
        m_tgRank3.isOn = false;
        // The FIGHT category toggle is hidden. Its case in RefreshChildInfo leaves the child
        // labels as they were.
        m_tgRank3.gameObject.SetActive(false);

        m_tgRank4 = transform.Find("one/CtrlRank/Toggle3").GetComponent<Toggle>();
        m_tgRank4.onValueChanged.AddListener((bool bSelected) =>
        {
            if (bSelected)
            {
                if (m_uCtrlRank == (ushort) CtrlRank.ORG)
                {
                    return;
                }
                m_uCtrlRank = (ushort) CtrlRank.ORG;
                RefreshChildInfo();
                RequestRank();
            }
        });
        m_tgRank4.isOn = false;
        // Child handlers keep the rank category and only retitle before requesting.
        m_tgChild1 = transform.Find("one/CtrlChild/Child0").GetComponent<Toggle>();
        m_tgChild1.onValueChanged.AddListener((bool bSelected) =>
        {
            if (bSelected)
            {
                if (m_uCtrlChild == (ushort)CtrlChild.CURRENT)
                {
                    return;
                }
                m_uCtrlChild = (ushort)CtrlChild.CURRENT;
                RefreshChildTitle();
                RequestRank();
            }
        });
        m_tgChild1.isOn = true;
        m_textChildInfo1 = m_tgChild1.transform.Find("Label").GetComponent<Text>();
        m_tgChild2 = transform.Find("one/CtrlChild/Child1").GetComponent<Toggle>();
        m_tgChild2.onValueChanged.AddListener((bool bSelected) =>
        {
            if (bSelected)
            {
                if (m_uCtrlChild == (ushort)CtrlChild.HISTORY)
                {
                    return;
                }
                m_uCtrlChild = (ushort)CtrlChild.HISTORY;
                RefreshChildTitle();
                RequestRank();
            }
        });
        m_tgChild2.isOn = false;
        m_textChildInfo2 = m_tgChild2.transform.Find("Label").GetComponent<Text>();

        m_tgChild3 = transform.Find("one/CtrlChild/Child2").GetComponent<Toggle>();
        m_tgChild3.onValueChanged.AddListener((bool bSelected) =>
       {
           if (bSelected)
           {
               if (m_uCtrlChild == (ushort)CtrlChild.ALL)
               {
                   return;
               }
               m_uCtrlChild = (ushort)CtrlChild.ALL;
               RefreshChildTitle();
               RequestRank();
           }
       });
        m_tgChild3.isOn = false;
        m_textChildInfo3 = m_tgChild3.transform.Find("Label").GetComponent<Text>();

        m_tfTitileGrade = transform.Find("one/Title/NormalTitle/Grade");
        m_textTitleAdd = transform.Find("one/Title/NormalTitle/DataText").GetComponent<Text>();
        m_textTitleTotal = transform.Find("one/Title/NormalTitle/Total").GetComponent<Text>();
        m_tfNoneFlag = transform.Find("one/NoneDataTip");
        m_tfParent = transform.Find("one/Scroll View/Viewport/Content");
        m_tfTemplate = m_tfParent.Find("Template");
        // Content is first sized for the full pool: 100 * 147 = 14700 units tall. Each refresh
        // then resizes it to the data.
        var rtParent = m_tfParent.GetComponent<RectTransform>();
        var sizeParent = rtParent.sizeDelta;
        sizeParent.y = m_nRankCount * fItemHeight;
        rtParent.sizeDelta = sizeParent;
        m_tfParent.localPosition = Vector3.zero;

        // Rows hang from a top pivot at y = -147*i - 30, so row 0 sits at -30 and row 2 at -324.
        // All start hidden until data arrives.
        for (int i = 0; i < m_nRankCount; ++i)
        {
            GameObject obj = GameObject.Instantiate(m_tfTemplate.gameObject);
            obj.transform.SetParent(m_tfParent, false);
            obj.transform.localScale = Vector3.one;
            var rtRect = obj.GetComponent<RectTransform>();
            rtRect.pivot = new Vector2(0.5f, 1);
            obj.transform.localPosition = new Vector3(0, -fItemHeight * i - 30, 0);
            obj.SetActive(false);
            var item = obj.AddComponent<RankItem>();
            m_listRankItems.Add(item);
        }
    }

    private void Start()
    {
        GameDefine.UIScreenReset(this.transform);
        // The subscription lives from Start to OnDestroy, so RankMgr.Instance() must be non-null
        // at both points.
        RankMgr.Instance().m_eventDataChange += RefreshData;
    }

    private void OnDestroy()
    {
        RankMgr.Instance().m_eventDataChange -= RefreshData;
    }

    /// <summary>
    /// On show, the template is hidden and the rank text reset. The child selector is reset to
    /// CURRENT through RefreshChildInfo, and data is requested for the rank category left from last
    /// time.
    /// </summary>
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            m_tfTemplate.gameObject.SetActive(false);
            m_textMyRank.text = "未上榜";
            RefreshChildInfo();
            RequestRank();
        }
    }

    private void ResetChildSelect()
    {
        // The field is set before the toggles. The Child0 handler then sees CURRENT already held
        // and returns, and the other two only see deselect events, so no extra request is sent.
        m_uCtrlChild = (ushort)CtrlChild.CURRENT;
        m_tgChild1.isOn = true;
        m_tgChild3.isOn = false;
        m_tgChild2.isOn = false;
    }

    private void RefreshChildTitle()
    {
        // For HONOR, the CURRENT and HISTORY periods show the add-column text and ALL shows the
        // total text. Both texts are loaded from notice ids every time.
        if( m_uCtrlRank == (ushort)CtrlRank.HONOR)
        {
            if (m_uCtrlChild == (ushort)CtrlChild.CURRENT)
            {
                m_textTitleAdd.gameObject.SetActive(true);
                m_textTitleTotal.gameObject.SetActive(false);
            }
            else if (m_uCtrlChild == (ushort)CtrlChild.HISTORY)
            {
                m_textTitleAdd.gameObject.SetActive(true);
                m_textTitleTotal.gameObject.SetActive(false);
            }
            else if (m_uCtrlChild == (ushort)CtrlChild.ALL)
            {
                m_textTitleAdd.gameObject.SetActive(false);
                m_textTitleTotal.gameObject.SetActive(true);
            }
            m_textTitleAdd.text = NoticeMgr.Instance().GetNoticeString(10005);
            m_textTitleTotal.text = NoticeMgr.Instance().GetNoticeString(10006);
            SetZDSeasonContent(false);
            SetZDTitle(false);
        }
        else if (m_uCtrlRank == (ushort)CtrlRank.ORG)
        {
            // For ORG, only the HISTORY period swaps in the team history view and blanks the
            // my-rank line. The team title shows for both periods.
            if (m_uCtrlChild == (ushort)CtrlChild.HISTORY)
            {
                SetZDSeasonContent(true);
                ShowTitleRank(string.Empty, string.Empty);
            }
            else
            {
                SetZDSeasonContent(false);
            }
            SetZDTitle(true);
        }
        else
        {
            m_textTitleAdd.gameObject.SetActive(false);
            m_textTitleTotal.gameObject.SetActive(false);
            SetZDSeasonContent(false);
            SetZDTitle(false);
        }
    }

    private void RefreshChildInfo()
    {
        // Title parts are hidden first; each case below switches on only what its category needs.
        m_tfTitileGrade.gameObject.SetActive(false);
        m_textTitleAdd.gameObject.SetActive(false);
        m_textTitleTotal.gameObject.SetActive(false);
        ResetChildSelect();
        RefreshChildTitle();
        // The child labels are set per category. FIGHT changes nothing, and an unknown value only
        // logs an error, leaving the previous labels.
        switch (m_uCtrlRank)
        {
            case (ushort)CtrlRank.GRADE:
                m_tgChild3.gameObject.SetActive(false);
                m_textChildInfo1.text = "当前赛季";
                m_textChildInfo2.text = "历史赛季";
                m_tfTitileGrade.gameObject.SetActive(true);
                break;
            case (ushort)CtrlRank.HONOR:
                m_tgChild3.gameObject.SetActive(true);
                m_textChildInfo1.text = "日排行";
                m_textChildInfo2.text = "周排行";
                m_textChildInfo3.text = "总排行";
                break;
            case (ushort)CtrlRank.FIGHT:
                break;
            case (ushort)CtrlRank.ORG:
                m_tgChild3.gameObject.SetActive(false);
                m_textChildInfo1.text = "当前赛季";
                m_textChildInfo2.text = "历史赛季";
                break;
            default:
                Debug.LogError("Get Error CtrlRank Index is " + m_uCtrlRank);
                break;
        }
    }

    private void RequestRank()
    {
        // Key packing: with model 0, rank 3 and child 1 the key is 31. The parts stay separate
        // only while child is below 10 and rank*10 is below 100.
        ushort uType = (ushort)(m_uCtrlModel * m_nRankCount + m_uCtrlRank * 10 + m_uCtrlChild);
        // The two team keys go to RequestZDRank; every other key goes to RequestRankData.
        if(uType == (ushort)RankType.SINGLE_ORG_CURRENT ||
            uType == (ushort)RankType.SINGLE_ORG_HISTORY )
        {
            RankMgr.Instance().RequestZDRank(uType);
        }
        else
        {
            RankMgr.Instance().RequestRankData(uType);
        }
    }

    public void RefreshData(ushort uType)
    {
        // The key is rebuilt from the live selection. Data for a tab the user has already left is
        // dropped, so a late reply can't overwrite the visible list.
        ushort uKey = (ushort)(m_uCtrlModel * m_nRankCount + m_uCtrlRank * 10 + m_uCtrlChild);
        if (uKey != uType)
        {
            return;
        }

        if (uType == (ushort)RankType.SINGLE_ORG_CURRENT ||
            uType == (ushort)RankType.SINGLE_ORG_HISTORY)
        {
            RefreshZDData(uType);
        }
        else
        {
            RefreshNormalData(uType);
        }
    }

    

    private void RefreshNormalData(ushort uType)
    {
        // A null list shows the no-data tip. An empty list hides the tip and just shows zero rows.
        List<RankDataBase> listData = RankMgr.Instance().GetData(uType);
        m_tfNoneFlag.gameObject.SetActive(listData == null);
        int nDataCount = 0;
        bool bFindInRank = false;

        // Every row is hidden first. This way rows left over from a longer previous list don't
        // stay visible.
        for (int i = 0; i < m_listRankItems.Count; ++i)
        {
            m_listRankItems[i].gameObject.SetActive(false);
        }
        if (listData != null)
        {
            nDataCount = listData.Count;
            // At most the first 100 entries are drawn. The player's rank is the list position plus
            // one, not a field of the entry.
            for (int i = 0; i < listData.Count && i < m_listRankItems.Count; ++i)
            {
                m_listRankItems[i].gameObject.SetActive(true);
                m_listRankItems[i].RefreshData(listData[i], null, null, m_uCtrlRank, m_uCtrlChild);
                if (listData[i].uRoleID == AccountInfoMgr.Instance().PlayerID)
                {
                    bFindInRank = true;
                    ShowTitleRank("我的排名:", (i + 1).ToString());
                }
            }
        }

        // If the player's id is not among the drawn rows, the rank line reads as not ranked.
        if (!bFindInRank)
        {
            ShowTitleRank("我的排名:", "未上榜");
        }

        RectTransform rtParent = m_tfParent.GetComponent<RectTransform>();
        Vector2 sizeParent = rtParent.sizeDelta;
        // Height is (count + 0.5) * 147, so 10 entries give 1543.5 and a null list gives 73.5. The
        // count is the full list length, not the number of rows drawn.
        sizeParent.y = (nDataCount + 0.5f) * fItemHeight;
        rtParent.sizeDelta = sizeParent;
        m_tfParent.localPosition = Vector3.zero;

    }

    private void RefreshZDData(ushort uType)
    {
        if (uType == (ushort)RankType.SINGLE_ORG_CURRENT)
        {
            // Team data is sorted ascending by uRankNum before drawing. A null result is passed
            // through unsorted.
            List<ZDRankBase> listData = null == RankMgr.Instance().GetZDData(uType) ? RankMgr.Instance().GetZDData(uType) : RankMgr.Instance().GetZDData(uType).OrderBy(b => { return b.uRankNum; }).ToList();
            m_tfNoneFlag.gameObject.SetActive(listData == null);
            int nDataCount = 0;
            bool bFindInRank = false;

            for (int i = 0; i < m_listRankItems.Count; ++i)
            {
                m_listRankItems[i].gameObject.SetActive(false);
            }
            if (listData != null)
            {
                nDataCount = listData.Count;
                for (int i = 0; i < listData.Count && i < m_listRankItems.Count; ++i)
                {
                    m_listRankItems[i].gameObject.SetActive(true);
                    m_listRankItems[i].RefreshData(null, listData[i], null, m_uCtrlRank, m_uCtrlChild);
                    // The team row is found by comparing with ZDMgr's own team id. The shown rank
                    // is the position after sorting plus one.
                    if (listData[i].uZDId == ZDMgr.Instance().GetMyID())
                    {
                        bFindInRank = true;
                        ShowTitleRank("战队排名:", (i + 1).ToString());
                    }
                }
            }

            if (!bFindInRank)
            {
                ShowTitleRank("战队排名:", "未上榜");
            }

            // Same sizing rule as the normal list: (count + 0.5) * 147.
            RectTransform rtParent = m_tfParent.GetComponent<RectTransform>();
            Vector2 sizeParent = rtParent.sizeDelta;
            sizeParent.y = (nDataCount + 0.5f) * fItemHeight;
            rtParent.sizeDelta = sizeParent;
            m_tfParent.localPosition = Vector3.zero;
        }
        else
        {
            //竞技排行历史的等级排行
            List<ZDHistoryRankBase> listHistoryData = null == RankMgr.Instance().GetZDHistoryData(uType)?RankMgr.Instance().GetZDHistoryData(uType) : RankMgr.Instance().GetZDHistoryData(uType).OrderBy(b => { return b.uRankNum; }).ToList();
            // Team history sorts the same way. The history item container is shown only when a
            // list exists.
            m_tfNoneFlag.gameObject.SetActive(listHistoryData == null);
            m_tfZDHistoryRankItem.gameObject.SetActive(listHistoryData != null);
            int nDataCount = 0;

            // The pooled normal rows are hidden here too, although the history view replaces them.
            for (int i = 0; i < m_listRankItems.Count; ++i)
            {
                m_listRankItems[i].gameObject.SetActive(false);
            }
            if (listHistoryData != null)
            {
                nDataCount = listHistoryData.Count;

                //销毁旧的item
                for (int i = 1; i < m_tfZDHistoryRankItem.childCount; ++i)
                {
                    // Unity's Destroy takes effect at the end of the frame, so childCount stays
                    // stable while this loop runs.
                    GameObject.Destroy(m_tfZDHistoryRankItem.GetChild(i).gameObject);
                }

              
                //刷新模板
                for (int i=0; i< listHistoryData.Count;++i)
                {
                    // One fresh clone per history record. SetParent keeps world space here, which
                    // is why scale and rotation are reset right after.
                    GameObject obj = GameObject.Instantiate(m_objZDHisItem);
                    obj.transform.SetParent(m_tfZDHistoryRankItem.transform);
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localEulerAngles = Vector3.zero;
                    obj.gameObject.SetActive(true);
                    ZDHistoryRankItem item = obj.gameObject.GetComponent<ZDHistoryRankItem>();
                    item.RefreshZDHisData(listHistoryData[i]);
                }
                //刷新模板大小  网格布局组
                float fbWidth = listHistoryData.Count * (m_glgZDHistoryRankItem.cellSize.x + m_glgZDHistoryRankItem.spacing.x);
                float fbHeight = m_glgZDHistoryRankItem.cellSize.y + m_glgZDHistoryRankItem.spacing.y;
                m_rtZDHistoryRankItem.sizeDelta = new Vector2(fbWidth,fbHeight);

            }
        }

    }
    /// <summary>
    /// Shows exactly one of the team history view and the normal scroll list.
    /// </summary>
    private void SetZDSeasonContent(bool bShow)
    {
        m_tfZDHistoryRank.gameObject.SetActive(bShow);
        m_tfNormalRank.gameObject.SetActive(!bShow);
    }
    /// <summary>
    /// Writes both parts of the rank line; the HISTORY case of ORG passes empty strings to blank
    /// it.
    /// </summary>
    private void ShowTitleRank(string strTitle, string rank)
    {
        m_textTitleRank.text = strTitle;
        m_textMyRank.text = rank;
    }
    /// <summary>
    /// Shows exactly one of the team title and the normal title.
    /// </summary>
    private void SetZDTitle(bool bShow)
    {
        m_tfZDTitle.gameObject.SetActive(bShow);
        m_tfNormalTitle.gameObject.SetActive(!bShow);
    }

}
