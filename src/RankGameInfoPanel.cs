/*
 * Shows a viewed player's stats, game logs and honors as three tabbed pages. Each page is a scroll
 * view SV0 to SV2 with a toggle Label/Toggle0 to Label/Toggle2. m_nIndex holds the current page;
 * selecting a toggle sets it and calls Refresh. Refresh shows only that page's scroll view,
 * destroys the log and honor entries it built earlier, and rebuilds the page from
 * RankPersonInfoMgr data. The stats page reuses one GameTotalContainer made in Awake, while logs
 * and honors are cloned from prefabs loaded there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 查看其他玩家时的游戏信息页: 游戏统计 / 战绩 / 荣耀, 数据来自 RankPersonInfoMgr
/// </summary>
public class RankGameInfoPanel : UIPanel
{
    private const int PAGENUM = 3;

    private static RankGameInfoPanel m_instance;

    /// <summary>
    /// Current page: 0 stats, 1 logs, 2 honors, matching the switch in Refresh.
    /// </summary>
    private int m_nIndex = 0;

    List<Transform> m_listScroeView = new List<Transform>();
    List<Transform> m_listParent = new List<Transform>();
    List<Transform> m_listNoneFlag = new List<Transform>();
    List<Toggle> m_listTog = new List<Toggle>();

    /// <summary>
    /// These prefabs are loaded once in Awake and cloned for each entry on every refresh.
    /// </summary>
    Object m_objLog = null;
    Object m_objHorno = null;
    List<LogContainer> m_listLog = new List<LogContainer>();
    List<HornoContainer> m_listHorno = new List<HornoContainer>();
    /// <summary>
    /// The stats page keeps this one container for the panel's lifetime; it is refreshed, never
    /// rebuilt.
    /// </summary>
    GameTotalContainer m_containerGameTotal = null;

    public static RankGameInfoPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        ToggleGroup group = transform.Find("Label").GetComponent<ToggleGroup>();
        for (int i = 0; i < PAGENUM; i++)
        {
            Toggle tog = transform.Find("Label/Toggle" + i).GetComponent<Toggle>();
            tog.group = group;

            // A copy of i for the closure; the shared loop variable would read 3 by the time a
            // toggle fires.
            int index = i;
            tog.onValueChanged.AddListener((bool bSelect) =>
            {
                if (bSelect)
                {
                    m_nIndex = index;
                    Refresh();
                }
            });
            m_listTog.Add(tog);

            Transform tranScroll = transform.Find("SV" + i);
            m_listNoneFlag.Add(tranScroll.Find("none"));
            m_listParent.Add(tranScroll.Find("Viewport/Content"));
            m_listScroeView.Add(tranScroll);
        }

        // Built once, under the content of page 0.
        GameObject go = Instantiate(Resources.Load("UI/GameTotalContainer")) as GameObject;
        m_containerGameTotal = go.AddComponent<GameTotalContainer>();
        go.transform.SetParent(m_listParent[0]);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        m_objLog = Resources.Load("UI/LogContainer");
        m_objHorno = Resources.Load("UI/HornoContainer");
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            // With honors switched off, the third tab is hidden and a remembered honor page falls
            // back to stats.
            if (!Singleton<ProtoManager>.instance.HonorEnale)
            {
                m_listTog[2].gameObject.SetActive(false);
                if (m_nIndex > 1)
                {
                    m_nIndex = 0;
                }
            }
            // Turning the chosen toggle on can call Refresh through its handler. The call below
            // covers a toggle that was already on and so raised no change.
            for (int i = 0; i < PAGENUM; i++)
            {
                m_listTog[i].isOn = (i == m_nIndex);
            }
            Refresh();
        }
    }

    /// <summary>
    /// 被查看玩家的数据到来后刷新当前页
    /// </summary>
    public void Refresh()
    {
        for (int i = 0; i < PAGENUM; i++)
        {
            m_listScroeView[i].gameObject.SetActive(i == m_nIndex);
        }

        // Log and honor entries are destroyed on every refresh, whichever page is shown, so each
        // page rebuilds from current data.
        for (int i = 0; i < m_listLog.Count; i++)
        {
            Destroy(m_listLog[i].gameObject);
        }
        m_listLog.Clear();
        for (int i = 0; i < m_listHorno.Count; i++)
        {
            Destroy(m_listHorno[i].gameObject);
        }
        m_listHorno.Clear();

        switch (m_nIndex)
        {
            case 0: //游戏统计
                RefreshGameCountInfo();
                break;
            case 1: //战绩
                RefreshPlayLog();
                break;
            case 2: //荣耀
                RefreshHorno();
                break;
            default:
                break;
        }
    }

    void RefreshGameCountInfo()
    {
        m_containerGameTotal.SetEnable(true);
        // Attributes are passed first; the game list is passed only when it is present.
        m_containerGameTotal.Refresh(RankPersonInfoMgr.Instance().m_attr);
        List<GameInfoData> listData = RankPersonInfoMgr.Instance().ListGameInfo;
        if (listData != null)
        {
            m_containerGameTotal.ReceiveData(listData);
        }
    }

    void RefreshPlayLog()
    {
        List<LogResult> listData = RankPersonInfoMgr.Instance().ListGameLog;
        // A missing list is treated as empty so the none marker is shown.
        if (listData == null)
        {
            listData = new List<LogResult>();
        }

        RectTransform cotent = m_listParent[1].GetComponent<RectTransform>();
        Vector2 size = cotent.sizeDelta;
        // Content height is 160 per log, so 5 logs give 800; resetting the position shows the list
        // from its start.
        size.y = listData.Count * 160;
        cotent.sizeDelta = size;
        m_listParent[1].localPosition = Vector3.zero;

        for (int i = 0; i < listData.Count; i++)
        {
            GameObject go = Instantiate(m_objLog) as GameObject;
            LogContainer logbar = go.AddComponent<LogContainer>();
            logbar.transform.SetParent(m_listParent[1]);
            logbar.transform.localScale = Vector3.one;
            logbar.SetData(listData[i], i, true);
            m_listLog.Add(logbar);
        }
        m_listNoneFlag[1].gameObject.SetActive(listData.Count == 0);
    }

    void RefreshHorno()
    {
        List<HornoData> listData = RankPersonInfoMgr.Instance().ListGameHorno;
        if (listData == null)
        {
            listData = new List<HornoData>();
        }

        for (int i = 0; i < listData.Count; i++)
        {
            GameObject go = Instantiate(m_objHorno) as GameObject;
            HornoContainer hc = go.AddComponent<HornoContainer>();
            hc.transform.SetParent(m_listParent[2]);
            hc.transform.localScale = Vector3.one;
            hc.SetData(listData[i].uMatchID, listData[i].uGradeID, listData[i].uStar, i);
            m_listHorno.Add(hc);
        }

        Transform parent = m_listParent[2];
        RectTransform cotent = parent.GetComponent<RectTransform>();
        Vector2 size = cotent.sizeDelta;
        // Honors sit three to a row, with rows rounded up at 650 each. 7 honors make 3 rows and a
        // height of 1950; none gives 0.
        size.y = ((listData.Count / 3) + (listData.Count % 3 == 0 ? 0 : 1)) * 650;
        cotent.sizeDelta = size;
        parent.localPosition = Vector3.zero;

        m_listNoneFlag[2].gameObject.SetActive(listData.Count == 0);
    }
}
