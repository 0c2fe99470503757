/*
 * Runs a three-page panel with a game-statistics page, a results-log page and a Horno page, each
 * in its own scroll view and selected by a grouped toggle. Awake wires the toggles, caches each
 * page's content parent and empty marker, and creates the statistics container once. Refresh shows
 * the selected page, destroys log and Horno entries from earlier refreshes, and asks the server
 * for that page's data. Log and Horno replies arrive through one-shot event handlers that build
 * entries and resize the content. SetEnable must be called to subscribe ReceiveData and select the
 * starting page.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameInfoPanel : MonoBehaviour
{
    /// <summary>
    /// Each index from 0 to PAGENUM-1 needs a matching Label/ToggleN and SVN child, or Find returns
    /// null and Awake throws.
    /// </summary>
    private const int PAGENUM = 3;

    //单例
    private static GameInfoPanel m_instance;
    /// <summary>
    /// Returns the instance whose Awake ran last, or null before any has run.
    /// </summary>
    public static GameInfoPanel Instance()
    {
        return m_instance;
    }

    //界面
    private int m_nIndex = 0;

    List<Transform> m_listScroeView = new List<Transform>();
    List<Transform> m_listParent = new List<Transform>();
    List<Transform> m_listNoneFlag = new List<Transform>();

    List<Toggle> m_listTog = new List<Toggle>();
    Object m_objLog = null;
    Object m_objHorno = null;
    List<HornoContainer> m_listHorno = new List<HornoContainer>();
    List<LogContainer> m_listLog = new List<LogContainer>();
    GameTotalContainer m_containerGameTotal = null;

    void Awake()
    {
        m_instance = this;

        ToggleGroup group = transform.Find("Label").GetComponent<ToggleGroup>();
        for (int i = 0; i < PAGENUM; i++)
        {
            Toggle tog = transform.Find("Label/Toggle" + i).GetComponent<Toggle>();
            tog.group = group;

            // The for-loop variable is shared across iterations, so each lambda needs this copy to
            // capture its own page index rather than the final value of i.
            int index = i;
            tog.onValueChanged.AddListener((bool bSelect) => {
                // Only the toggle that turns on triggers a refresh, so the toggle the group
                // switches off is ignored and one switch refreshes once.
                if (bSelect)
                {
                    m_nIndex = index;
                    Refresh();
                }
            });
            m_listTog.Add(tog);

            Transform tranScroll = transform.Find("SV" + i);
            Transform tranNone = tranScroll.Find("none");
            Transform parent = tranScroll.Find("Viewport/Content");

            m_listNoneFlag.Add(tranNone);
            m_listParent.Add(parent);
            m_listScroeView.Add(tranScroll);
        }

        Object objGameData = Resources.Load("UI/GameTotalContainer");
        GameObject go = Instantiate(objGameData) as GameObject;
        m_containerGameTotal = go.AddComponent<GameTotalContainer>();
        // The statistics container stays permanently under page 0's content, and Refresh never
        // destroys it.
        go.transform.SetParent(m_listParent[0]);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        // The prefabs are loaded once and cloned per entry; if a load yields null, the New methods
        // return null and no entries are built.
        m_objLog = Resources.Load("UI/LogContainer");
        m_objHorno = Resources.Load("UI/HornoContainer");
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);

        if (bEnable)
        {
            AccountInfoMgr.Instance().m_eventReceiveGameInfo += ReceiveData;
            // When HonorEnale is false, the Horno toggle is hidden and a stored page index of 2
            // falls back to page 0.
            if (!Singleton<ProtoManager>.instance.HonorEnale)
            {
                m_listTog[2].gameObject.SetActive(false);
                if (m_nIndex > 1)
                {
                    m_nIndex = 0;
                }
            }
            for (int i = 0; i < PAGENUM; i++)
            {
                if (i == m_nIndex)
                {
                    // Setting isOn on a toggle that is already on raises no change event, so
                    // Refresh is called directly here.
                    m_listTog[i].isOn = true;
                    Refresh();
                }
                else
                {
                    m_listTog[i].isOn = false;
                }
            }
        }
        else
        {
            // Unsubscribes so that a hidden panel stops forwarding game info.
            AccountInfoMgr.Instance().m_eventReceiveGameInfo -= ReceiveData;
        }
    }
    //接收数据
    void ReceiveData(List<GameInfoData> listData)
    {
        if (m_containerGameTotal != null)
        {
            m_containerGameTotal.ReceiveData(listData);
        }
    }
    //刷新界面
    void Refresh()
    {
        for (int i = 0; i < PAGENUM; i++)
        {
            m_listScroeView[i].gameObject.SetActive(i == m_nIndex);
        }

        //战绩界面
        for (int i = 0; i < m_listLog.Count; i++)
        {
            Destroy(m_listLog[i].gameObject);
        }
        m_listLog.Clear();

        //荣耀界面
        for (int i = 0; i < m_listHorno.Count; i++)
        {
            Destroy(m_listHorno[i].gameObject);
        }
        m_listHorno.Clear();
        switch (m_nIndex)
        {
            case 0:	//游戏统计
                RefreshGameCountInfo();
                break;
            case 1:	//战绩
                RefreshPlayLog();
                break;
            case 2:	//荣耀
                RefreshHorno();
                break;
            default:
                // An index outside 0 to 2 is only logged and no page data is requested.
                Debugger.LogError("gameinfopanel select error index is " + m_nIndex);
                break;
        }
    }

    #region 游戏统计
    void RefreshGameCountInfo()
    {
        //请求游戏信息
        ServerMsgMgr.Instance().RequestGameInfo();

        m_containerGameTotal.SetEnable(true);

        //执行动画
        m_containerGameTotal.Refresh(AccountInfoMgr.Instance().m_attr);

    }
    #endregion

    #region 战绩

    //刷新战绩
    void RefreshPlayLog()
    {
        // Removing the handler before adding it keeps a single subscription across repeated
        // refreshes, and the handler removes itself on the first reply.
        AccountInfoMgr.Instance().m_eventReceiveGameResultLog -= OnReceiveGameResultLog;
        AccountInfoMgr.Instance().m_eventReceiveGameResultLog += OnReceiveGameResultLog;
        ServerMsgMgr.Instance().GetGameResultLog();
    }
    void OnReceiveGameResultLog(List<LogResult> listData)
    {
        AccountInfoMgr.Instance().m_eventReceiveGameResultLog -= OnReceiveGameResultLog;

        //修改大小
        RectTransform cotent = m_listParent[1].GetComponent<RectTransform>();
        Vector2 sizeDat2 = cotent.sizeDelta;
        // Each log row takes 160 units, so 5 entries give a content height of 800. Resetting
        // localPosition then scrolls back to the top.
        sizeDat2.y = listData.Count * 160;
        cotent.sizeDelta = sizeDat2;
        m_listParent[1].localPosition = Vector3.zero;

        //暂时先倒序一下
        listData.Reverse();

        // Counts only the rows actually created, so row positions stay contiguous when a container
        // cannot be made.
        int nArrI = 0;
        for (int i = 0; i < listData.Count; i++)
        {
            LogContainer logbar = NewLogContainer();
            if (logbar != null)
            {
                logbar.SetData(listData[i], nArrI, true);
                m_listLog.Add(logbar);
                nArrI++;
            }
        }
        m_listNoneFlag[1].gameObject.SetActive(listData.Count == 0);
    }

    private LogContainer NewLogContainer()
    {
        if (m_objLog == null)
        {
            return null;
        }
        GameObject go = Instantiate(m_objLog) as GameObject;
        LogContainer ret = go.AddComponent<LogContainer>();
        ret.transform.SetParent(m_listParent[1]);
        ret.transform.localScale = Vector3.one;
        return ret;
    }
    #endregion

    #region 荣耀
    HornoContainer NewHornoCon()
    {
        if (m_objHorno == null)
        {
            return null;
        }
        GameObject obj = Instantiate(m_objHorno) as GameObject;
        HornoContainer ret = obj.AddComponent<HornoContainer>();
        ret.transform.SetParent(m_listParent[2]);
        ret.transform.localScale = Vector3.one;
        return ret;
    }

    void RefreshHorno()
    {
        AccountInfoMgr.Instance().m_eventReceiveHornorInfo -= OnReceiveHorno;
        AccountInfoMgr.Instance().m_eventReceiveHornorInfo += OnReceiveHorno;
        ServerMsgMgr.Instance().GetGradeScore();
    }

    void OnReceiveHorno(List<HornoData> listData)
    {
        AccountInfoMgr.Instance().m_eventReceiveHornorInfo -= OnReceiveHorno;

        int nIndex = 0;
        for (int i = 0; i < listData.Count; i++)
        {
            HornoContainer hc = NewHornoCon();
            if (hc != null)
            {
                hc.SetData(listData[i].uMatchID, listData[i].uGradeID, listData[i].uStar, nIndex);
                m_listHorno.Add(hc);
                nIndex++;
            }
        }

        //修改大小
        Transform parent = m_listParent[2];
        RectTransform cotent = parent.GetComponent<RectTransform>();
        Vector2 sizeDat2 = cotent.sizeDelta;
        // Entries fill rows of three, and each row is 650 units tall. The expression is a ceiling
        // division: 7 entries give 2 full rows plus 1 partial row, so the height is 3 × 650 =
        // 1950.
        sizeDat2.y = ((listData.Count / 3) + (listData.Count % 3 == 0 ? 0 : 1)) * 650;
        cotent.sizeDelta = sizeDat2;
        parent.localPosition = Vector3.zero;

        //是否为空
        m_listNoneFlag[2].gameObject.SetActive(listData.Count == 0);
    }

    #endregion
}
